namespace Agent.Constants
{
	/// <summary>
	/// Message format sent by agent to server.
	/// </summary>
	public enum AgentToServerMsgType : int
	{
		// to get the protocol,ip,port of the server
		REQ_AGENT_SERVER_INFO,

		//request for XML report config list during initialisation of agent 				
		REQ_REPORT_PROFILES,

		//request for exclude Configuration during initialisation of agent 				
		REQ_EXCLUDE_CONF,

		// client sends the audit data
		SEND_AUDIT_DATA,

		//update the HttpCommunication status to server when HttpCommunication used by agent is changed
		UPDATE_HTTPCOMMUNICATION
	}
}
