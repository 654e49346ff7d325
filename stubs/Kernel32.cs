// Stand-in for kernel32's QueryDosDevice, which these machines do not have. Drive "X:" maps to
// "\Device\HarddiskVolumeN", N being the letter's place in the alphabet (C: is 3).
using System;
using System.Text;

namespace Agent.Native
{
    public static class Kernel32
    {
        /// <summary>
        /// Returns the characters written with the two terminating nulls of kernel32's
        /// multi-string, or 0 when the name is no drive or the buffer is too small.
        /// </summary>
        public static int QueryDosDevice(String deviceName, StringBuilder targetPath, int max)
        {
            if (deviceName == null || deviceName.Length != 2 || deviceName[1] != ':')
                return 0;
            char letter = Char.ToUpperInvariant(deviceName[0]);
            if (letter < 'A' || letter > 'Z')
                return 0;
            String device = @"\Device\HarddiskVolume" + (letter - 'A' + 1);
            if (device.Length + 2 > max)
                return 0;
            targetPath.Clear().Append(device);
            return device.Length + 2;
        }
    }
}
