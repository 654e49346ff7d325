using System;
using System.Collections.Generic;
using System.Net;
using System.Net.NetworkInformation;
using Agent.Constants;

namespace Agent.ProcessMonitor.Monitors
{
    /// <summary>
    /// Finds the remote clients behind an event with no local process: those connected to this
    /// machine over SMB (mapped drives) or remote desktop.
    /// </summary>
    public class EventSourceResolver
    {
        public static readonly EventSourceResolver Instance = new EventSourceResolver();

        const int SMB_PORT = 445;
        const int RDP_PORT = 3389;

        EventSourceResolver() { }

        /// <summary>
        /// Sets ClientIpList and ClientHostList, comma-joined, each client once; "-" when none.
        /// </summary>
        public void GetSourceIP(Event evt)
        {
            List<String> clientIps = new List<String>();
            List<String> clientHosts = new List<String>();
            foreach (TcpConnectionInformation connection in IPGlobalProperties.GetIPGlobalProperties().GetActiveTcpConnections())
            {
                int port = connection.LocalEndPoint.Port;
                String clientIp = connection.RemoteEndPoint.Address.ToString();
                if (connection.State == TcpState.Established && (port == SMB_PORT || port == RDP_PORT) && !clientIps.Contains(clientIp))
                {
                    clientIps.Add(clientIp);
                    clientHosts.Add(HostName(connection.RemoteEndPoint.Address));
                }
            }
            evt.eventMap[EventVariable.ClientIpList] = clientIps.Count == 0 ? "-" : String.Join(",", clientIps);
            evt.eventMap[EventVariable.ClientHostList] = clientHosts.Count == 0 ? "-" : String.Join(",", clientHosts);
        }

        static String HostName(IPAddress address)
        {
            try
            {
                return Dns.GetHostEntry(address).HostName;
            }
            catch (Exception)
            {
                return address.ToString();
            }
        }
    }
}
