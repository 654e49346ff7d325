using System;
using Agent.Common.Helpers;
using Agent.Log;
using Agent.Native;
using Agent.Reports;

namespace Agent.Services
{
    public static class FsMonitorService
    {
        /// <summary>
        /// Detaches the monitor from the plugged-in drives, as the "E:\" roots that
        /// NotifyUSBEvents attached.
        /// </summary>
        public static void StopService()
        {
            Logger.Default.InfoFormat("STOPPING file system monitoring :: {0}", String.Join(",", FolderManager.USBDriveMap));
            CaselessList volumes = new CaselessList();
            foreach (String drive in FolderManager.USBDriveMap)
            {
                volumes.Add(drive + "\\");
            }
            FsMonitor.detachVolumes(volumes);
            Logger.Default.InfoFormat("File system monitoring STOPPED");
        }
    }
}
