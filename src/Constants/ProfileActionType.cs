namespace Agent.Constants
{
	/// <summary>
	/// Profile Action Type.
	/// </summary>
 
    public enum ProfileActionType: int
    {
        /// <summary>
        /// Explicit values, so they can be exchanged as numbers.
        /// </summary>
        UpdateAll = 0,
        Update    = 1,
        Disable   = 2,
        Delete    = 3
    
    }
}
