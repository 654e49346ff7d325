namespace Agent.Constants
{
	/// <summary>
	/// Profile Type.
	/// </summary>
   
    public enum ProfileType : int
    {
        /// <summary>
        /// Implicit values: AuditProfile 0, AlertProfile 1.
        /// </summary>
        AuditProfile,
        AlertProfile
    }
}
