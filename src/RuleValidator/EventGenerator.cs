namespace Agent.RuleValidator
{
	/// <summary>
	/// Set/Params for file-types specific configuration
	/// </summary>
    public enum EventGenerator : int
	{
		/// <summary>
		/// Starts at 1, so others is 2.
		/// </summary>
		owner = 1,
		others 
	}

}
