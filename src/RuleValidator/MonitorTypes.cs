namespace Agent.RuleValidator
{
	/// <summary>
	/// Set/Params for file-types specific configuration
	/// </summary>
	public enum MonitorTypes : int
	{
		/// <summary>
		/// Starts at 1, so both is 3.
		/// </summary>
		files = 1,
		folders,
		both 
	}
}
