using System;

namespace Agent.Constants
{
    /// <summary>
    /// Enum to identify the type of request sent to the server.
    /// </summary>
    public enum RpcMsgType : int
    {
        /// <summary>
        /// Request IDs are implicit ordinals starting at 0. Add new ones only at the end, or
        /// existing IDs shift.
        /// </summary>
        SERVER_CONF = 0,
        REPORT_CONF,
        EXCLUDE_CONF,
        PROTOCOL_INFO,
        FA_REQ_SERVER_CONF,         //file info from server
        FA_REQ_REPORT_CONF,
        FA_REQ_EXCLUDE_CONF,
        SERVER_REPORT_CONF,
        TEST_COMMUNICATION,
        GENERATE_ONDEMAND_REPORT,
	ENABLE_DISABLE_DEBUGLOG
    }

}
