/*
 * Numbers file and folder actions 1 to 15 as plain codes, not bit flags, so they must be compared
 * for equality: FILE_FOLDER_DELETED is 3, which is CREATED | MODIFIED, so a mask test would mix
 * them up.
 */
using System;

namespace Agent.Constants
{
    public static class ActionConstant
    {
        public const Int64 FILE_FOLDER_CREATED = 1;
        public const Int64 FILE_FOLDER_MODIFIED = 2;
        public const Int64 FILE_FOLDER_DELETED = 3;
        public const Int64 FILE_FOLDER_MOVED = 4;
        public const Int64 FILE_FOLDER_RENAMED = 5;
        public const Int64 FILE_FOLDER_OVERWRITTEN = 6;
        public const Int64 FILE_FOLDER_PERMISSION_CHANGE = 7;
        public const Int64 FILE_FOLDER_OWNER_CHANGE = 8;
        public const Int64 FILE_FOLDER_SACL_CHANGE = 9;
        public const Int64 FILE_FOLDER_READ = 10;
        public const Int64 FILE_FOLDER_READ_FAILED = 11;
        public const Int64 FILE_FOLDER_WRITE_FAILED = 12;
		public const Int64 FILE_FOLDER_DELETE_FAILED = 13;
        public const Int64 FILE_FOLDER_RESTORED = 14;
        public const Int64 FILETYPE_EXTENSION_CHANGE = 15;
    }
}
