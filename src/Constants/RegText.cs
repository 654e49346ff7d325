/*
 * Holds two absolute registry key paths under HKEY_LOCAL_MACHINE, one for the agent's own settings
 * and one under the Services key for the FAPMonitor service, plus value names for use under them.
 */
namespace Agent.Constants
{
	/// <summary>
	/// Holds RegistryPath and KeyNames.
	/// </summary>
	public static class RegText
	{
        public const string PATH_FAP = @"HKEY_LOCAL_MACHINE\SOFTWARE\WelreRel\FAP";
        /// <summary>
        /// CurrentControlSet\Services is where Windows keeps each service's registration, so this
        /// is the FAPMonitor service's key.
        /// </summary>
        public const string PATH_FSMONITOR = @"HKEY_LOCAL_MACHINE\SYSTEM\CurrentControlSet\Services\FAPMonitor";

        public const string KEY_FAP_AGENT_ID = "AgentId";
        public const string KEY_FAP_AGENT_NAME = "AgentName";
        public const string KEY_DOMAIN_ID = "DomainId";
        public const string KEY_DOMAIN_NAME = "DomainName";
        
        public const string KEY_FAP_SERVER_NAME = "ServerName";
        public const string KEY_FAP_SERVER_PROT_IN = "Protocol";
        public const string KEY_FAP_SERVER_PORT = "Port";
        
        public const string KEY_FSMONITOR_VERSION = "Version";

        public const string KEY_FAP_SERVER_FQDN = "ServerFQDN";
        public const string KEY_FAP_SERVER_IP = "ServerIP";
        public const string KEY_FAP_UID = "UID";
	}
}
