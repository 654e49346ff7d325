using System.Collections.Generic;
using Agent.Common.Helpers;

namespace Agent.Reports
{
    public class FolderManager
    {
        /// <summary>
        /// Monitored folders by SHARE_ID; MonitorObject.UpdateFolderMap replaces it whole.
        /// </summary>
        public static Dictionary<long, MonitorObject> folderMap = new Dictionary<long, MonitorObject>();

        /// <summary>
        /// Plugged-in drives, in the bare "E:" form.
        /// </summary>
        public static CaselessList USBDriveMap = new CaselessList();
    }
}
