namespace Agent.RuleValidator
{
	/// <summary>
	/// Set/Params for file-types specific configuration
	/// </summary>
	public enum AccessForms :int
	{
		/// <summary>
		/// Starts at 1, so network is 2.
		/// </summary>
		local = 1,
		network 
	}

}
