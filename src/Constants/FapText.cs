/*
 * Gathers the string keys for server and domain IDs, audit and alert profile fields, thresholds,
 * report schedules, file-information and storage reports, metadata, transport names and
 * include/exclude rules. Values mix upper snake case, lower snake case and mixed case, and some
 * differ from their identifier, such as TotalSize holding "Size" and Server_Conf holding
 * "Server_Reports_Configuration", so each key must be written exactly as defined here. Some values
 * equal keys in JsonKey or EventVariable, while others with the same identifier there do not.
 */
namespace Agent.Constants
{
    public static class FapText
    {
        /* Text for Common */
        public const string ServerID        = "SERVER_ID";
        public const string DomainID        = "DOMAIN_ID";
        public const string FAP_AGENT_VER   = "FapAgentVer";

        /** Audit Profile **/

        /* Audit Profile -- text */
        // Common
        public const string ProfileName     = "REPORTPROFILE_NAME";
        /// <summary>
        /// Its text "REPORTPROFILE_ID" differs from EventVariable.ProfileID ("ProfileID"), so the
        /// two classes' ProfileID keys are not interchangeable.
        /// </summary>
        public const string ProfileID       = "REPORTPROFILE_ID";
        public const string ActionList      = "ActionList";

        public const string FolderList      = "FolderList";
        public const string Monitor         = "MONITOR_TYPE";
        public const string FileTypeList    = "FileTypeList";
        public const string UserList        = "UserList";
        public const string IsEnabled       = "IS_ENABLED";
        public const string ProfileType     = "PROFILE_TYPE";

        /* Alert Profile -- text */
        //Common
        public const string AlertConfigurations     = "AlertConfigurations";
        public const string IsEmailNotificationEnabled = "IS_EMAIL_NOTIFY";
        public const string Severity                = "SEVERITY";

        /// <summary>
        /// Holds "THRESHOLD"; the lowercase Threshold key further down holds "threshold", and an
        /// ordinal comparison treats them as different keys.
        /// </summary>
        public const string Threshold_Conf          = "THRESHOLD";
        public const string IsThresholdEnabled      = "IS_THRESHOLD_ENABLED";
        public const string MessageFormat           = "MESSAGE_FORMAT";

        // Threhold
        public const string ThresholdCount          = "THRESH_COUNT";
        public const string ThresholdTime           = "TIME_INTERVAL";
       
        /* Report Profile -- text */
        public const string SourceType              = "SOURCE_TYPE";
        public const string Server_Conf             = "Server_Reports_Configuration";
        /// <summary>
        /// Differs from IsEnabled only by letter case, in both identifier and text ("is_enabled"
        /// versus "IS_ENABLED"); C# and ordinal string comparison keep them distinct.
        /// </summary>
        public const string isEnabled               = "is_enabled";
        public const string date                    = "date";
        public const string hour                    = "hour";
        public const string minute                  = "minute";
        public const string ScheduleFrequency       = "schedule_frequency";

        /* File Information Report */
        public const string FileType                = "file_type";
        public const string FileInfoConf            = "file_info_conf";
        
        /// <summary>
        /// These four values are spelled like four FileInfoType members, so Enum.Parse on
        /// "larger_than" gives FileInfoType.larger_than, value 4.
        /// </summary>
        public const string CreatedBefore           = "created_before";
        public const string ModifiedBefore          = "modified_before";
        public const string AccessedBefore          = "accessed_before";
        public const string LargerThan              = "larger_than";       
        /// <summary>
        /// Same text as EventVariable.ReportID, unlike the snake-case report keys around it.
        /// </summary>
        public const string ReportID                = "ReportID";
        public const string Threshold               = "threshold";
       
         /*Report */
        public const string ReportType              =     "report_type";
           
        /* common - Schedule */
        public const string DayOfTheWeek                =   "dayoftheweek";
        public const string ScheduleID                  =   "schedule_id";
        public const string ScheduleName                =   "schedule_name";
        public const string ReportStatus                =   "report_status";
        /// <summary>
        /// Mixed case, unlike the snake-case schedule keys beside it, so a lowercase spelling does
        /// not match it ordinally.
        /// </summary>
        public const string ReportGenerationID          =   "ReportGenerationID";
        
        /* Schedule --  Content Summary query text */
        public const string ScheduleInfo                =   "schedule_info";
        public const string CsStatus                    =   "cs_status";
        public const string StartTime                   =   "start_time";
        public const string EndTime                     =   "end_time";
        public const string CsCount                     =   "cs_count";

        /* Schedule --  Latest Data Image query text */
        public const string LssStartTime                =   "lss_start_time";
        public const string LssEndTime                  =   "lss_end_time";
        public const string LssGenerationID             =   "lss_generation_id";
        public const string LssCount                    =   "lss_count";
        public const string DataCount                   =   "data_count";
        public const string Status                      =   "status";
        /// <summary>
        /// Spelled "Report_Data", with capitals and an underscore, like "Meta_Data" above it.
        /// </summary>
        public const string ReportData                  =   "Report_Data";
        public const string PacketCount                 =   "packet_count";

        /* Data Format Text */

        // agent_class for HPU 
        public const string AgentClass                  =   "agent_class";

        /**  META DATA */
        public const string metadata                    =   "Meta_Data";
       
        /// <summary>
        /// Camel-case values, unlike the snake-case keys elsewhere in this class.
        /// </summary>
        public const string securityPermissions         =   "SecurityPermissions";
        public const string sharePermissions            =   "SharePermissions";

        //For storageReports
        public const string TotalSize                   =   "Size";                                    
        public const string FileCount                   =   "FileCount";
        public const string DirectoryCount              =   "DirectoryCount";
       

        //Common for folderPermissions and storage
        public const string ObjectType                  =   "ObjectType";
        public const string ObjectName                  =   "ObjectName";
        public const string ObjectId                    =   "ObjectId";

        /* Query  Text */
        public const string HTTP                        =    "http";
        /// <summary>
        /// Lowercase, so these match the MessengerChannelType member names HTTP, HTTPS and RPC only
        /// in a case-insensitive comparison.
        /// </summary>
        public const string HTTPS                       =    "https";
        public const string RPC                         =    "rpc";
       
         /* Exclude Conf  */
        public const string IncludeRuleList             =   "includeRuleList";
        public const string ExcludeRuleList             =   "excludeRuleList";

        /// <summary>
        /// Same text as JsonKey.LOCAL_PATH and JsonKey.LOCATION, so either class's constant gives
        /// the same key.
        /// </summary>
        public const string LocalPath                   =   "LOCAL_PATH";
        public const string Location                    =   "LOCATION";

    }
}
