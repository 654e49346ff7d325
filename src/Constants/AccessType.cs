/*
 * Twelve access-type bit flags, each a distinct power of two from 0x1 to 0x800, so they combine
 * with bitwise OR and are tested with AND; for example Read | Write is 0x12, and (0x12 & Delete)
 * is 0.
 */
using System;

namespace Agent.Constants
{
    public static class AccessType
    {
        public const Int64 Create = 0x00000001;
        public const Int64 Write = 0x00000002;
        public const Int64 Delete = 0x00000004;
        public const Int64 MoveOrRename = 0x00000008;
        public const Int64 Read = 0x00000010;
        public const Int64 Overwrite = 0x00000020;
        public const Int64 PermissionChange = 0x00000040;
        public const Int64 OwnerChange = 0x00000080;
        public const Int64 SaclChange = 0x00000100;
        public const Int64 ReadDeny = 0x00000200;
        public const Int64 WriteDeny = 0x00000400;
        public const Int64 DeleteDeny = 0x00000800;
    }
}
