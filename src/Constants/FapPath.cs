/*
 * Gives folder and file locations for configuration, scheduler, exclude rules, profiles, event
 * dumps and server reports, all relative with a leading ..\ so they resolve against the process's
 * current directory rather than the executable's folder.
 */
namespace Agent.Constants
{
	/// <summary>
	/// Relative folder and file locations used by the agent.
	/// </summary>
	public static class FapPath
	{
        public const string COMMON_CONF = @"..\conf";
        public const string CLUSTER_CONF_DIR = @"..\conf\clusterConf";
        public const string ALL_CONFIGURED_SHARES_LOC = @"..\conf\all_configured_shares.conf";
        public const string CLUSTER_CONFIGURED_SHARES_LOC = @"..\conf\cluster_configured_shares.conf";        
		public const string REPORTS_LIST_LOC = @"..\conf\reports_list.conf";

		public const string SCHEDULER_CONF_LOC = @"..\SchedulerTasks";
		/// <summary>
		/// Ends with a backslash, like the dump and report-status folders, so a file name can be
		/// appended directly: EVENT_DUMP_LOC + "a.log" gives ..\EventDump\a.log, whereas
		/// AUDIT_PROFILE_LOC + "a" would give ..\AuditProfilesa and needs Path.Combine.
		/// </summary>
		public const string SCHEDULER_DATA_LOC = @"..\SchedulerData\";
        public const string SCHEDULER_CONF_FILE = @"..\conf\SchedulerTasks.xml";        

		public const string EXCLUDE_CONF_LOC = @"..\ExcludeConf";
		public const string EXCLUDE_CONF_FILE = @"..\ExcludeConf\ExcludeConf.txt";

        public const string AUDIT_PROFILE_LOC = @"..\AuditProfiles";
        public const string ALERT_PROFILE_LOC = @"..\AlertProfiles";

		//event dump and raw event Dump
		public const string RAW_EVENT_DUMP_LOC = @"..\RawEventDump\";
        public const string EVENT_DUMP_LOC = @"..\EventDump\";
       
		//server report garbage memory flush
        public const string SERVER_REPORT_CONF_LOC      = @"..\ServerReportProfiles";
        public const string SERVER_REPORT_DUMP_LOC      = @"..\ServerReportDump";
        public const string SERVER_REPORT_STATUS_LOC    = @"..\ServerReportStatus\";
    }
}
