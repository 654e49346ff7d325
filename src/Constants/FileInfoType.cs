namespace Agent.Constants
{
	/// <summary>
	/// File information report type.
	/// </summary>
    public enum FileInfoType : int
    {
        /// <summary>
        /// Numbering starts at 1. The first four names match the FapText report field strings.
        /// </summary>
        created_before = 1, 
        accessed_before = 2, 
        modified_before = 3, 
        larger_than = 4,
        media_file       = 5,
        hidden           = 6
    }
}
