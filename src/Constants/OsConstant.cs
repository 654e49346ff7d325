/*
 * Text codes for four Windows versions; they are strings, not numeric versions.
 */
using System;

namespace Agent.Constants
{
    public static class OsConstant
    {
        public const String WindowsXP = "WINXP";
        public const String WindowsVista = "VISTA";
        public const String Windows8 = "WIN8";
        public const String Windows7 = "WIN7";
    }
}
