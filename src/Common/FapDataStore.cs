using System;
using Microsoft.Win32;
using Agent.Constants;

namespace Agent.Common
{
    public static class FapDataStore
    {
        /// <summary>
        /// The agent's id on the server (its SERVER_ID), stored as AgentId; 0 when not stored.
        /// </summary>
        public static long getServerId()
        {
            object agentId = Registry.GetValue(RegText.PATH_FAP, RegText.KEY_FAP_AGENT_ID, null);
            return agentId == null ? 0 : Convert.ToInt64(agentId);
        }
    }
}
