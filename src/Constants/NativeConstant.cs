/*
 * Win32 error 1060: the named service is not installed.
 */
using System;

namespace Agent.Constants
{
    public static class NativeConstant
    {
        public const Int32 ERROR_SERVICE_DOES_NOT_EXIST = 1060;
    }
}
