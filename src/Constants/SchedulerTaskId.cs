/*
 * Numeric scheduler task IDs; no constant uses 101, so they are not contiguous.
 */
namespace Agent.Constants
{
    public static class SchedulerTaskId
    {
        public const int FAP_SERVER_AGENT_INFO_QUERY = 100;

        public const int REPORT_PROFILE_QUERY = 102;

        public const int FAP_SERVER_ALIVE_CHECK	= 103;
        
        public const int FAP_SERVER_RUN_REPORTS	= 104;
     
    }
}
