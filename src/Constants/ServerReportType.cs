namespace Agent.Constants
{
	/// <summary>
	/// Type Of Report.
	/// </summary>
	
    public enum ServerReportType : int
    {
        /// <summary>
        /// Implicit values 0, 1 and 2.
        /// </summary>
        StorageReport,
        FileInfoReport,
        FolderPermissions
    }
}
