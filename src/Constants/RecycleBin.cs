namespace Agent.Constants
{
	/// <summary>
    ///	Recycle Bin Folder names for different OS versions.
	/// </summary>
    public static class RecycleBin
    {
        /// <summary>
        /// Both names carry leading and trailing backslashes, so a substring match hits only a
        /// whole path segment.
        /// </summary>
        public const string FolderName2003 = @"\RECYCLER\";
        public const string FolderName2008R2 = @"\$RECYCLE.BIN\";
    }
}
