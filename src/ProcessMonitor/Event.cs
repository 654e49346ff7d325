using System;
using System.Collections;
using System.IO;
using Agent.Constants;

namespace Agent.ProcessMonitor
{
    /// <summary>
    /// One file event from the driver, keyed by the EventVariable names.
    /// </summary>
    public class Event
    {
        /// <summary>
        /// A Hashtable, so an absent key reads as null.
        /// </summary>
        public Hashtable eventMap;

        public Event(Hashtable eventMap)
        {
            this.eventMap = eventMap;
        }

        public String UserSID()
        {
            return (String)eventMap[EventVariable.UserSID];
        }

        public String ImageFileName()
        {
            return (String)eventMap[EventVariable.ProcessName];
        }

        /// <summary>
        /// MonitorObject.UpdateFileName writes the local path under OldFileName.
        /// </summary>
        public String LocalPath()
        {
            return (String)eventMap[EventVariable.OldFileName];
        }

        /// <summary>
        /// The path after a rename or move, else "": single-path events carry their old path
        /// under NewFileName too.
        /// </summary>
        public String NewLocalPath()
        {
            String newPath = (String)eventMap[EventVariable.CurrentFileName];
            if (String.IsNullOrEmpty(newPath) || newPath.Equals(LocalPath()))
                return "";
            return newPath;
        }

        public String FileFolderName()
        {
            return LastPart(LocalPath());
        }

        public String NewFileName()
        {
            return LastPart(NewLocalPath());
        }

        public String FileTypeExtension()
        {
            return Extension(FileFolderName());
        }

        public String newFileTypeExtension()
        {
            return Extension(NewFileName());
        }

        /// <summary>
        /// The file where it now is, or null when no file is there.
        /// </summary>
        public FileInfo getFileInfo()
        {
            String path = (String)eventMap[EventVariable.CurrentFileName];
            if (String.IsNullOrEmpty(path))
                return null;
            FileInfo fileInfo = new FileInfo(path);
            return fileInfo.Exists ? fileInfo : null;
        }

        static String LastPart(String path)
        {
            if (path == null)
                return "";
            return path.Substring(path.LastIndexOfAny(new char[] { '\\', '/' }) + 1);
        }

        /// <summary>
        /// Without the dot, as the rule values are written ("doc").
        /// </summary>
        static String Extension(String name)
        {
            int dot = name.LastIndexOf('.');
            return dot < 0 ? "" : name.Substring(dot + 1);
        }
    }
}
