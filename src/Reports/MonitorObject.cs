/*
 * Builds monitored-folder objects from Hashtable records and uses them to map file events to
 * folders. UpdateFolderMap builds an object for each record and stores it in
 * FolderManager.folderMap, linking every pair of objects whose local paths nest through their
 * subShares and parentShares sets. Each object keeps a local path, a share path and a device path;
 * the device path is worked out from the local path when the object is built. UpdateFileName
 * rewrites the device-path names in an event to local and share paths. CheckForSubShares follows
 * the nesting links down to the deepest folder that holds a file. File narrows matching to one
 * exact path.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Agent.Common;
using Agent.ProcessMonitor;

namespace Agent.Reports
{
    public class MonitorObject
    {

        /// <summary>
        /// Ids added and removed by AddProfileReference and RemoveProfileReference;
        /// IsFolderReferenced is true while this set holds any id.
        /// </summary>
        protected FapHashSet<long> referencedProfiles = new FapHashSet<long>();
        /// <summary>
        /// Ids of objects whose local path lies under this one. UpdateFolderMap compares each
        /// object with every other object, so this holds all nested descendants, not only direct
        /// children.
        /// </summary>
        public FapHashSet<long> subShares = new FapHashSet<long>();
        public FapHashSet<long> parentShares = new FapHashSet<long>();

        protected long id;
        protected Boolean isShare = false;
        protected String objectType;
        protected String sharePath;
        protected String localPath;
        protected String dosDevicePath;
        protected String shareName;
        protected String serverName;
        protected long serverID;
        /// <summary>
        /// Set only from a capServerID entry; when that entry is present, serverID stays 0.
        /// </summary>
        protected long capServerID;

        MonitorObject() { }

        /// <summary>
        /// LOCAL_PATH is required, or an ArgumentException is thrown. SHARE_ID is unboxed straight
        /// to long, so it must be present and hold a boxed long, or the cast throws. Every other
        /// key is optional, and its field keeps its default when the key is absent.
        /// </summary>
        protected MonitorObject(Hashtable objectInfo)
        {

            if (objectInfo.ContainsKey("LOCAL_PATH"))
            {
                this.localPath = (String)objectInfo["LOCAL_PATH"];
            }
            else
            {
                throw new ArgumentException();
            }

            this.id = (long)objectInfo["SHARE_ID"];

            if (objectInfo.ContainsKey("IS_SHARE"))
            {
                this.isShare = (bool)objectInfo["IS_SHARE"];
            }

            this.localPath = (String)objectInfo["LOCAL_PATH"];

            if (objectInfo.ContainsKey("LOCATION"))
            {
                this.sharePath = (String)objectInfo["LOCATION"];
            }

            if (objectInfo.ContainsKey("OBJECT_TYPE"))
            {
                this.objectType = (String)objectInfo["OBJECT_TYPE"];
            }

            // Server id sources in order: capServerID (stored in capServerID), then SERVER_ID,
            // then the data store's own server id.
            if (objectInfo.ContainsKey("capServerID"))
            {
                this.capServerID = (long)objectInfo["capServerID"];
            }
            else if (objectInfo.ContainsKey("SERVER_ID"))
            {
                this.serverID = (long)objectInfo["SERVER_ID"];
            }
            else
            {
                this.serverID = FapDataStore.getServerId();
            }

            if (objectInfo.ContainsKey("SHARE_NAME"))
            {
                this.shareName = (String)objectInfo["SHARE_NAME"];
            }

            if (objectInfo.ContainsKey("SERVER_NAME"))
            {
                this.serverName = (String)objectInfo["SERVER_NAME"];
            }

            this.updateDOSDevicePath();

            Agent.Log.Logger.FolderConfig.InfoFormat("CREATED folder object :: LocalPath : {0} ", this.localPath);

        }

        /// <summary>
        /// On failure the device path becomes the fixed non-null placeholder. Because of this, the
        /// null retry in isFileBelongsToThisFolder does not run again for this object.
        /// </summary>
        public void updateDOSDevicePath()
        {

            try
            {
                this.dosDevicePath = DeviceDriverUtil.GetFolderDevicePathFromLocalPath(this.localPath);
            }
            catch (System.Exception exp)
            {
                Agent.Log.Logger.FolderConfig.InfoFormat("Exception : {0}  ", exp);
                this.dosDevicePath = @"\\Error\";
            }

            Agent.Log.Logger.FolderConfig.InfoFormat("CREATED folder object :: LocalPath : {0} :: DosDevicePath : {1}", this.localPath, this.dosDevicePath);
        }

        public long ObjectId { get { return this.id; } }

        public String ObjectType { get { return this.objectType; } }

        public Boolean IsShare { get { return this.isShare; } }

        public String ShareName { get { return this.shareName; } }

        public String ServerName { get { return serverName; } }

        public long CapServerID { get { return capServerID; } }

        public long ServerID { get { return serverID; } }

        /// <summary>
        /// Reads OldFileName and NewFileName and treats a name starting with "\" as a device path.
        /// The device prefix is replaced by the local path, and then the local path by the share
        /// path, both case-insensitive. For example, with device "\Device\HarddiskVolume2\Data",
        /// local "D:\Data" and share "\\srv\data", the name "\Device\HarddiskVolume2\Data\a.txt"
        /// becomes "D:\Data\a.txt" and then "\\srv\data\a.txt".
        /// </summary>
        public virtual bool UpdateFileName(Event evt)
        {

            bool eventMapModified = false;

            try
            {

                String newFileNameObject = null;
                String oldFileNameObject = null;

                newFileNameObject = (String)evt.eventMap["NewFileName"];
                oldFileNameObject = (String)evt.eventMap["OldFileName"];

                if ((newFileNameObject == null) || (newFileNameObject.Equals("")))
                {
                    // An empty or missing new name falls back to the old one, so both branches
                    // below then rewrite the same name.
                    newFileNameObject = oldFileNameObject;
                }

                if (oldFileNameObject != null)
                {

                    if (oldFileNameObject.StartsWith(@"\"))
                    {

                        string temp = Regex.Replace(oldFileNameObject, Regex.Escape(this.dosDevicePath), this.localPath, RegexOptions.IgnoreCase);
                        evt.eventMap["OldFileName"] = temp;
                        evt.eventMap["OldSharePath"] = Regex.Replace(temp, Regex.Escape(this.localPath), this.sharePath, RegexOptions.IgnoreCase);
                        // NewSharePath is filled from the old name first, so it still has a value
                        // when the new name does not start with "\". The next branch overwrites it
                        // when the new name does.
                        evt.eventMap["NewSharePath"] = Regex.Replace(temp, Regex.Escape(this.localPath), this.sharePath, RegexOptions.IgnoreCase);

                    }

                }

                if (newFileNameObject != null)
                {

                    if (newFileNameObject.StartsWith(@"\"))
                    {

                        string temp = Regex.Replace(newFileNameObject, Regex.Escape(this.dosDevicePath), this.localPath, RegexOptions.IgnoreCase);
                        evt.eventMap["NewFileName"] = temp;
                        evt.eventMap["NewSharePath"] = Regex.Replace(temp, Regex.Escape(this.localPath), this.sharePath, RegexOptions.IgnoreCase);

                    }

                }

            }
            catch (System.Exception exp)
            {
                // Keys already written before the exception stay in the map.
                Agent.Log.Logger.FolderConfig.ErrorFormat("EXCEPTION :: Folder.UpdateFileName :: {0}", exp);
            }

            // Always false; the map is changed in place.
            return eventMapModified;
        }

        /// <summary>
        /// The map is replaced by an empty dictionary first and then filled as the list is walked.
        /// A record that fails to construct is logged and skipped. A later record with the same id
        /// replaces the earlier map entry.
        /// </summary>
        public static void UpdateFolderMap(List<Hashtable> allServerSharesList)
        {

            FolderManager.folderMap = new Dictionary<long, MonitorObject>();

            foreach (Hashtable hashtable in allServerSharesList)
            {
                try
                {
                    string sourceFolder = (String)hashtable["LOCAL_PATH"];
                    MonitorObject obj = new MonitorObject(hashtable);
                    foreach (KeyValuePair<long, MonitorObject> folder in FolderManager.folderMap)
                    {
                        // Nesting is tested both ways against every object already in the map, so
                        // the result does not depend on list order. Both sides are upper-cased and
                        // end in a single "\", so "C:\DATA" nests "C:\DATA\SUB" but not
                        // "C:\DATA2", and "C:\" nests "C:\DATA". Contains rather than StartsWith
                        // means a match anywhere in the path counts.
                        if (folder.Value.GetLocalPath().Contains(sourceFolder.ToUpperInvariant().TrimEnd('\\') + "\\"))
                        {
                            // The existing entry lies under the new object, so it becomes a
                            // sub-share of the new object.
                            obj.subShares.Add(folder.Key);
                            folder.Value.parentShares.Add(obj.ObjectId);
                            Agent.Log.Logger.FolderConfig.InfoFormat("subshare {0}:{1} added to {2}:{3}", folder.Key, folder.Value.GetLocalPath(), obj.ObjectId, obj.GetLocalPath());
                        }
                        else if (sourceFolder.ToUpperInvariant().Contains(folder.Value.GetLocalPath().TrimEnd('\\') + "\\"))
                        {
                            // The new object lies under the existing entry, so the roles are
                            // reversed.
                            folder.Value.subShares.Add(obj.ObjectId);
                            obj.parentShares.Add(folder.Key);
                            Agent.Log.Logger.FolderConfig.InfoFormat("subshare {0}:{1} added to {2}:{3}", obj.ObjectId, obj.GetLocalPath(), folder.Key, folder.Value.GetLocalPath());
                        }
                    }
                    FolderManager.folderMap[obj.id] = obj;
                }
                catch (System.Exception exp)
                {
                    Agent.Log.Logger.FolderConfig.ErrorFormat("MonitorObject:UpdateFolderMap : Error when creating folder object." + exp);
                }
            }
        }

        /// <summary>
        /// Tags the event with this object's id under FolderID; the return value is always false.
        /// </summary>
        public bool UpdateShareID(Event evt)
        {

            bool eventMapModified = false;

            evt.eventMap["FolderID"] = id;

            return eventMapModified;
        }

        /// <summary>
        /// Returns null, after logging, when no local path is set.
        /// </summary>
        public String GetVolumePath()
        {

            String volumePath = null;

            if (this.localPath != null) {
                volumePath = DeviceDriverUtil.GetDriveDevicePathFromLocalPath(this.localPath);
            } else {
                Agent.Log.Logger.FolderConfig.ErrorFormat("MonitorObject:GetVolumePath localPath is null");
            }

            Agent.Log.Logger.FolderConfig.InfoFormat("MonitorObject:GetVolumePath {0} {1}", this.localPath, volumePath);

            return volumePath;
        }

        public String GetLocalPath()
        {
            // Upper-cased so the nesting tests in UpdateFolderMap compare paths without regard to
            // case.
            return this.localPath.ToUpperInvariant();
        }

        public String GetDosDevicePath()
        {
            return this.dosDevicePath;
        }

        public void AddProfileReference(long profileId)
        {
            this.referencedProfiles.Add(profileId);
        }

        public void RemoveProfileReference(long profileId)
        {
            this.referencedProfiles.Remove(profileId);
        }

        public Boolean IsFolderReferenced()
        {
            return this.referencedProfiles.Count != 0;
        }

        public void PrintFolderReferenced()
        {

            Agent.Log.Logger.FolderConfig.InfoFormat("     Folder : {0} :: References", this.localPath);

            foreach (long profileId in referencedProfiles)
            {
                Agent.Log.Logger.FolderConfig.InfoFormat("       Profile ID :: {0}", profileId);
            }

        }

        /// <summary>
        /// A null device path is recomputed once, and the method returns false if it is still null.
        /// A path matches when it equals the device path or continues it after a "\". With
        /// "\Device\HarddiskVolume2\Data", the path "...\Data\x" matches but "...\DataX" does not.
        /// A device path that already ends in "\", such as a volume root, matches on a plain
        /// prefix.
        /// </summary>
        public virtual bool isFileBelongsToThisFolder(String path)
        {
            if (dosDevicePath == null)
            {
                updateDOSDevicePath();
                if (dosDevicePath == null)
                {
                    return false;
                }
            }

            if (path.StartsWith(dosDevicePath + "\\", StringComparison.OrdinalIgnoreCase) ||
                path.Equals(dosDevicePath, StringComparison.OrdinalIgnoreCase) ||
                (dosDevicePath.EndsWith("\\") && path.StartsWith(dosDevicePath, StringComparison.OrdinalIgnoreCase)))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Descends into the first sub-share, in set order, that contains filename, or also
        /// newfilename when isnewfile is true. It repeats from there until no sub-share matches,
        /// and returns the id of the deepest match. With D:\Data (id 1) over D:\Data\Sub (id 2), a
        /// file in Sub goes from 1 to 2, and 2 returns 2. Sub-share ids missing from folderMap are
        /// skipped.
        /// </summary>
        public long CheckForSubShares(String filename, String newfilename, bool isnewfile, Dictionary<long, MonitorObject> folderMap)
        {
            foreach (long subShare in subShares)
            {
                if (folderMap.ContainsKey(subShare) && (folderMap[subShare].isFileBelongsToThisFolder(filename) || ((isnewfile) && folderMap[subShare].isFileBelongsToThisFolder(newfilename))))
                {
                    return folderMap[subShare].CheckForSubShares(filename, newfilename, isnewfile, folderMap);
                }
            }
            return this.ObjectId;
        }
    }

    /// <summary>
    /// A monitored single file: the same record handling, but it matches only its own exact path.
    /// </summary>
    public class File : MonitorObject
    {

        public File(Hashtable fileInfo)
            : base(fileInfo)
        {

        }

        /// <summary>
        /// Only an exact, case-insensitive match counts, so paths under this one never match. There
        /// is no null retry here.
        /// </summary>
        public override bool isFileBelongsToThisFolder(String path)
        {
            if (path.Equals(dosDevicePath, StringComparison.OrdinalIgnoreCase))
                return true;
            else
                return false;
        }
    }
}
