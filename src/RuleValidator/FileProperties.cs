namespace Agent.RuleValidator
{
	/// <summary>
	/// Set/Params for file-types specific configuration
	/// </summary>
	public enum FileProperties : int
	{
		/// <summary>
		/// Starts at 1, running through isTemporary at 6.
		/// </summary>
		isHidden = 1,
		isEncrypted,
		isCompressed,
		isReadOnly,
		isSystem,
		isTemporary
	}
}
