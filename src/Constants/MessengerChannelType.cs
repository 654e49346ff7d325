using System;

namespace Agent.Constants
{
	/// <summary>
	/// Enum for Messenger Channel Type.
	/// </summary>
	
	public enum MessengerChannelType:int
	{
		/// <summary>
		/// Implicit numbering: RPC 0, HTTP 1, HTTPS 2. Reordering changes the stored values.
		/// </summary>
		RPC = 0,
		HTTP,			  
		HTTPS
	}
}
