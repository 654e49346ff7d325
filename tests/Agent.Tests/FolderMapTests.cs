/*
 * Checks how share entries become the folder map and how an event's device path resolves against
 * it; Kernel32.QueryDosDevice maps C: to \Device\HarddiskVolume3. Each UpdateFolderMap call
 * replaces FolderManager.folderMap, so every test sees only the shares it loads.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Agent.Constants;
using Agent.ProcessMonitor;
using Agent.Reports;
using Microsoft.Win32;
using Xunit;

namespace Agent.Tests
{
    public class FolderMapTests
    {
        /// <summary>
        /// LOCATION carries the id, so share 2's files map under \\srv\share2; SERVER_ID is fixed
        /// at 7.
        /// </summary>
        internal static Hashtable Share(long id, string localPath)
        {
            return new Hashtable { { "SHARE_ID", id }, { "LOCAL_PATH", localPath }, { "LOCATION", @"\\srv\share" + id }, { "SERVER_ID", 7L } };
        }

        /// <summary>
        /// Share 2 lies inside share 1; share 3, C:\Data2, merely starts with the same text.
        /// </summary>
        internal static void MapDataSubAndData2()
        {
            MonitorObject.UpdateFolderMap(new List<Hashtable> { Share(1, @"C:\Data"), Share(2, @"C:\Data\Sub"), Share(3, @"C:\Data2") });
        }

        [Fact]
        public void EventUnderASubShareResolvesToItsLocalAndSharePaths()
        {
            MapDataSubAndData2();
            Dictionary<long, MonitorObject> map = FolderManager.folderMap;
            string devicePath = @"\Device\HarddiskVolume3\Data\Sub\plan.doc";

            Assert.True(map[1].isFileBelongsToThisFolder(devicePath));
            Assert.False(map[3].isFileBelongsToThisFolder(devicePath));
            // Resolution starts at the outer share and should land on the innermost, share 2.
            long folderId = map[1].CheckForSubShares(devicePath, null, false, map);
            Assert.Equal(2, folderId);

            // Only the device path is given; UpdateFileName turns it local and copies it to
            // NewFileName too.
            Event evt = new Event(new Hashtable { { "OldFileName", devicePath } });
            map[folderId].UpdateFileName(evt);
            map[folderId].UpdateShareID(evt);
            Assert.Equal(@"C:\Data\Sub\plan.doc", evt.eventMap["OldFileName"]);
            Assert.Equal(@"C:\Data\Sub\plan.doc", evt.eventMap["NewFileName"]);
            // LOCATION plus the part below the share: \\srv\share2 + \plan.doc.
            Assert.Equal(@"\\srv\share2\plan.doc", evt.eventMap["NewSharePath"]);
            Assert.Equal(2L, evt.eventMap["FolderID"]);
            Assert.Equal(@"\Device\HarddiskVolume3", map[2].GetVolumePath());

            map[2].AddProfileReference(5);
            Assert.True(map[2].IsFolderReferenced());
            map[2].RemoveProfileReference(5);
            Assert.False(map[2].IsFolderReferenced());
        }

        [Fact]
        public void ShareBelowADriveRootIsNestedInEitherOrder()
        {
            // A drive root's device path ends in a backslash, \Device\HarddiskVolume3\; share 2
            // must nest in it whichever entry comes first.
            foreach (Hashtable[] shares in new[] { new[] { Share(1, @"C:\"), Share(2, @"C:\Data") }, new[] { Share(2, @"C:\Data"), Share(1, @"C:\") } })
            {
                MonitorObject.UpdateFolderMap(shares.ToList());
                Assert.Equal(2, FolderManager.folderMap[1].CheckForSubShares(@"\Device\HarddiskVolume3\Data\plan.doc", null, false, FolderManager.folderMap));
            }
        }

        [Fact]
        public void EntryWithoutLocalPathIsLeftOutAndOneWithoutDriveMatchesNothing()
        {
            MonitorObject.UpdateFolderMap(new List<Hashtable> { new Hashtable { { "SHARE_ID", 9L } }, Share(1, @"C:\Data"), Share(4, "Data") });

            Assert.Equal(new long[] { 1, 4 }, FolderManager.folderMap.Keys.OrderBy(id => id));
            // "Data" yields the drive name "Da", for which QueryDosDevice answers 0, so the entry
            // is expected to carry \\Error\.
            Assert.Equal(@"\\Error\", FolderManager.folderMap[4].GetDosDevicePath());
            Assert.False(FolderManager.folderMap[4].isFileBelongsToThisFolder(@"\Device\HarddiskVolume3\Data\plan.doc"));
        }

        [Fact]
        public void FileMatchesOnlyItsOwnPath()
        {
            File file = new File(Share(5, @"C:\Data\plan.doc"));

            // Case is ignored, but a path below the file does not match.
            Assert.True(file.isFileBelongsToThisFolder(@"\device\harddiskvolume3\Data\plan.doc"));
            Assert.False(file.isFileBelongsToThisFolder(@"\Device\HarddiskVolume3\Data\plan.doc\stream"));
        }

        [Fact]
        public void EntryWithoutServerIdTakesTheStoredAgentId()
        {
            // The entry has no SERVER_ID, so the stored AgentId, 42, is taken.
            Registry.SetValue(RegText.PATH_FAP, RegText.KEY_FAP_AGENT_ID, 42);
            try
            {
                MonitorObject.UpdateFolderMap(new List<Hashtable> { new Hashtable { { "SHARE_ID", 1L }, { "LOCAL_PATH", @"C:\Data" } } });
                Assert.Equal(42, FolderManager.folderMap[1].ServerID);
            }
            finally
            {
                // Removes the AgentId so later tests find none stored.
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WelreRel\FAP", true))
                    key.DeleteValue(RegText.KEY_FAP_AGENT_ID);
            }
        }
    }
}
