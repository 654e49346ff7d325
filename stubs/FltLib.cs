// Stand-in for the filter manager (fltlib.dll and its driver), which these machines do not have.
// It keeps which filter is attached to which volume, letter case ignored, and answers with
// fltlib's HRESULTs.
using System;
using System.Collections.Generic;
using System.Text;

namespace Agent.Native
{
    public static class FltLib
    {
        public const int S_OK = 0;
        public const int ERROR_FLT_INSTANCE_ALTITUDE_COLLISION = unchecked((int)0x801F0011);
        public const int ERROR_FLT_INSTANCE_NOT_FOUND = unchecked((int)0x801F0015);

        static readonly HashSet<String> attached = new HashSet<String>(StringComparer.OrdinalIgnoreCase);

        public static int FilterAttach(String filterName, String volumeName, String instanceName, int createdInstanceNameLength, StringBuilder createdInstanceName)
        {
            lock (attached)
            {
                return attached.Add(filterName + "|" + volumeName) ? S_OK : ERROR_FLT_INSTANCE_ALTITUDE_COLLISION;
            }
        }

        public static int FilterDetach(String filterName, String volumeName, String instanceName)
        {
            lock (attached)
            {
                return attached.Remove(filterName + "|" + volumeName) ? S_OK : ERROR_FLT_INSTANCE_NOT_FOUND;
            }
        }

        public static bool IsAttached(String filterName, String volumeName)
        {
            lock (attached)
            {
                return attached.Contains(filterName + "|" + volumeName);
            }
        }
    }
}
