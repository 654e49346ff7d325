using System;
using Agent.Common.Helpers;
using Agent.Constants;
using Agent.Log;

namespace Agent.Native
{
    /// <summary>
    /// Attaches the file-system monitor's minifilter to volumes and detaches it again.
    /// </summary>
    public static class FsMonitor
    {
        /// <summary>
        /// The filter is the driver whose service key is RegText.PATH_FSMONITOR.
        /// </summary>
        static readonly String FILTER_NAME = RegText.PATH_FSMONITOR.Substring(RegText.PATH_FSMONITOR.LastIndexOf('\\') + 1);

        public static void attachVolumes(CaselessList volumes)
        {
            foreach (String volume in volumes)
            {
                int result = FltLib.FilterAttach(FILTER_NAME, volume, null, 0, null);
                Logger.Default.InfoFormat("FsMonitor.attachVolumes :: {0} :: {1} :: HRESULT 0x{2:X8}", FILTER_NAME, volume, result);
            }
        }

        public static void detachVolumes(CaselessList volumes)
        {
            foreach (String volume in volumes)
            {
                int result = FltLib.FilterDetach(FILTER_NAME, volume, null);
                Logger.Default.InfoFormat("FsMonitor.detachVolumes :: {0} :: {1} :: HRESULT 0x{2:X8}", FILTER_NAME, volume, result);
            }
        }
    }
}
