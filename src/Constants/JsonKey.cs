/*
 * Names JSON configuration keys for the server ID, profile lists, exclude configuration, and
 * audit-profile folder, file-type, user, action and cluster fields. Several identifiers differ
 * from their text, so the value, not the name, is what appears in the JSON.
 */
namespace Agent.Constants
{
    #region Json Configuration
    public static class JsonKey
    {
        /** common */
        public const string ServerID                = "SERVER_ID";

        /* configuration */
        public const string AUDIT_PROFILES          = "auditProfiles";
        public const string ALERT_PROFILES          = "alertProfiles";

        /* Exclude Conf */
        public const string EXCLUDE_CONF_ID         = "EXCLUDE_CONF_ID";

        /* Audit Profile --- Configuration */
        public const string IS_SERVER_BASED         = "IS_SERVER_BASED";
        public const string SERVER_FOLDER_LIST      = "ServerFolderList";

        /// <summary>
        /// The identifier says folder but the key text is "SHARE_ID".
        /// </summary>
        public const string FOLDER_ID               = "SHARE_ID";
        public const string LOCATION                = "LOCATION";
        public const string LOCAL_PATH              = "LOCAL_PATH";
        public const string IS_SHARE                = "IS_SHARE";
        public const string SHARE_NAME              = "SHARE_NAME";
        public const string SERVER_NAME             = "SERVER_NAME";
        public const string OBJECT_TYPE             = "OBJECT_TYPE";


        /// <summary>
        /// The IS_ prefix exists only in the identifier; the text is "ALL_FILETYPES", and likewise
        /// "ALL_USERS", "ALL_SHARES" and "ALL_ACTIONS".
        /// </summary>
        public const string IS_ALL_FILETYPES        = "ALL_FILETYPES";
        public const string FILE_TYPES              = "FILE_TYPES";

        public const string IS_ALL_USERS            = "ALL_USERS";
        public const string IS_ALL_SHARES           = "ALL_SHARES";
        public const string IS_ALL_ACTIONS          = "ALL_ACTIONS";
        public const string ALL_CONFIGURED_SHARES   = "ALL_CONFIGURED_SHARES";

        public const string USERS                   = "USERS";
        public const string PROCESS_NAME            = "PROCESS_NAME";
        public const string REPORT_PROFILE_ACTION   = "REPORT_PROFILE_ACTION";
        public const string SYSTEM_FOLDERS          = "SYSTEM_FOLDERS";

        //Audit Profile :: Cluster 
        public const string CLUSTER_CONF            = "clusterConf";
        /// <summary>
        /// Text is "IS_CLUSTER_PROFILE", without the CAP of the identifier; capServerID and
        /// clusterCAPInfo below are camel case, unlike the upper-case keys above.
        /// </summary>
        public const string IS_CLUSTER_CAP_PROFILE  = "IS_CLUSTER_PROFILE";
        public const string capServerID             = "capServerID";
        public const string CLUSTER_CAP_INFO        = "clusterCAPInfo";
    }
    #endregion
}
