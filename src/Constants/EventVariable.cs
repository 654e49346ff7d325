/*
 * Names the string keys for event fields, from process and thread IDs and driver flags through
 * times, user, path, profile, alert and correlation fields. Most values equal their identifier,
 * but a few do not, and several share an identifier with keys in FapText while holding different
 * text, so the class a key comes from matters.
 */
namespace Agent.Constants
{
    public static class EventVariable
    {
        public const string ProcessID = "ProcessID";
        public const string ThreadID = "ThreadID";
        public const string AccessMask = "AccessMask";
        /// <summary>
        /// Inside this class the simple name AccessType binds to this string, not to the AccessType
        /// flags class, so code here would need Agent.Constants.AccessType to reach the flags.
        /// </summary>
        public const string AccessType = "AccessType";
        public const string IrpFlags = "IrpFlags";
        public const string Flags = "Flags";
        public const string FileAttributes = "FileAttributes";
        public const string Status = "Status";
        public const string CallbackMajorID = "CallbackMajorID";
        public const string CallbackMinorID = "CallbackMinorID";
        public const string TokenSource = "TokenSource";
        public const string IsSuccessEvent = "IsSuccessEvent";
        public const string IsFileNameAvailable = "IsFileNameAvailable";
        public const string IsValid = "IsValid";
        public const string IsRename = "IsRename";
        public const string IsDelete = "IsDelete";
        public const string IsDirectory = "IsDirectory";
		
		//only in alert event flow
        public const string CreationTime = "CreationTime";
        public const string LastAccessTime = "LastAccessTime";
        public const string LastWriteTime = "LastWriteTime";
        public const string OriginatingTime = "OriginatingTime";
        public const string CompletionTime = "CompletionTime";
        public const string UserSID = "UserSID";
        /// <summary>
        /// Identifier and value differ here: the key text is "NewFileName", and the same holds for
        /// ProcessName ("ImageFileName") and CurrentSharePath ("NewSharePath").
        /// </summary>
        public const string CurrentFileName = "NewFileName";
        public const string OldFileName = "OldFileName";
        public const string ProcessName = "ImageFileName";
        public const string ElevationType = "ElevationType";
        public const string ActionID = "ActionID";
        public const string ActionString = "ActionString";
        public const string CurrentSharePath = "NewSharePath";
        public const string OldSharePath = "OldSharePath";
        public const string FolderID = "FolderID";
        /// <summary>
        /// Holds "ProfileID", while FapText.ProfileID holds "REPORTPROFILE_ID", so the two are not
        /// interchangeable keys.
        /// </summary>
        public const string ProfileID = "ProfileID";
        public const string ProfileType = "ProfileType";
        public const string ReportID = "ReportID";
        public const string IsEmailNotificationEnabled = "IsEmailNotificationEnabled";
        /// <summary>
        /// Holds "Severity", while FapText.Severity holds "SEVERITY"; an ordinal string comparison
        /// treats them as different keys.
        /// </summary>
        public const string Severity = "Severity";
        public const string Abnormality = "Abnormality";
        public const string SuspiciousEvents = "SuspiciousEvents";
        public const string TUID = "TUID";
        public const string AlertDisplay = "AlertDisplay";
        public const string ThresholdCount = "ThresholdCount";
        public const string IsClusterEvent = "IsClusterEvent";
        public const string IsUSBEvent = "IsUSBEvent";
        public const string FileFolderName = "FileFolderName";
        public const string OwnerName = "OwnerName";
        public const string OwnerSID = "OwnerSID";
        public const string LocalPath = "LocalPath";
        public const string SharePath = "SharePath";
        public const string FileSize = "FileSize";
        public const string FileTypeExtension = "FileTypeExtension";
        public const string IsHidden = "IsHidden";
        public const string LUID = "LUID";
        public const string ClientIpList = "ClientIpList";
        public const string ClientHostList = "ClientHostList";
        public const string UserName = "UserName";
        public const string TargetPath = "TargetPath";
        public const string CorrelatedEvents = "CorrelatedEvents";
    }
}
