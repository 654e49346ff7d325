using System;
using System.Text;
using Agent.Native;

namespace Agent.Common
{
    /// <summary>
    /// Turns local paths into the NT device paths that the file-system driver reports.
    /// </summary>
    public static class DeviceDriverUtil
    {
        /// <summary>
        /// "C:\Data" gives the device of "C:", such as "\Device\HarddiskVolume3".
        /// </summary>
        public static String GetDriveDevicePathFromLocalPath(String path)
        {
            StringBuilder devicePath = new StringBuilder(260);
            if (Kernel32.QueryDosDevice(path.Substring(0, 2), devicePath, devicePath.Capacity) == 0)
            {
                throw new ArgumentException("No device for the drive of " + path);
            }
            return devicePath.ToString();
        }

        /// <summary>
        /// "C:\Data" gives "\Device\HarddiskVolume3\Data"; "E:\" keeps its trailing backslash.
        /// </summary>
        public static String GetFolderDevicePathFromLocalPath(String path)
        {
            return GetDriveDevicePathFromLocalPath(path) + path.Substring(2);
        }
    }
}
