using log4net;

namespace Agent.Log
{
    /// <summary>
    /// The agent's log4net loggers, one for each part of the agent.
    /// </summary>
    public static class Logger
    {
        public static readonly ILog Default = LogManager.GetLogger("Default");
        public static readonly ILog ReportConfig = LogManager.GetLogger("ReportConfig");
        public static readonly ILog Event = LogManager.GetLogger("Event");
        public static readonly ILog FolderConfig = LogManager.GetLogger("FolderConfig");
    }
}
