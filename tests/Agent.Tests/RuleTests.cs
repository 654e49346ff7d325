/*
 * Builds rules from JSON text and checks validateEvent against hand-made events, one criterion
 * family per test. Events are bare Hashtables, so a key a test leaves out reads as null; cases
 * that touch the disk use fresh files under the temp folder.
 */
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Agent.Constants;
using Agent.ProcessMonitor;
using Agent.RuleValidator;
using Xunit;

namespace Agent.Tests
{
    public class RuleTests
    {
        /// <summary>
        /// Puts the criterion under rule.RULE_VARIABLE_NAME, the operation's number under
        /// condition.OBJECT_ID and valueJson unchanged, so a string value brings its own quotes and
        /// "null" gives no value.
        /// </summary>
        static Rule NewRule(string criteria, Operations operation, string valueJson)
        {
            return new Rule("{\"rule\":{\"RULE_VARIABLE_NAME\":\"" + criteria + "\"},\"condition\":{\"OBJECT_ID\":" + (int)operation + "},\"value\":" + valueJson + "}");
        }

        static Event NewEvent(params object[] keysAndValues)
        {
            Hashtable map = new Hashtable();
            for (int i = 0; i < keysAndValues.Length; i += 2)
                map[keysAndValues[i]] = keysAndValues[i + 1];
            return new Event(map);
        }

        /// <summary>
        /// A new GUID-named folder per file lets names like .hidden.doc repeat; the file holds the
        /// given count of zero bytes.
        /// </summary>
        static string TempFile(string name, int bytes)
        {
            string path = Path.Combine(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName, name);
            System.IO.File.WriteAllBytes(path, new byte[bytes]);
            return path;
        }

        [Fact]
        public void ListCriteriaMatchAnyItemAndEitherExtensionOfARename()
        {
            Rule extensions = NewRule("FileTypeExtension", Operations.In, "[\"doc\",\"xls\"]");
            // An extension list matches when either name of a rename has a listed extension, case
            // ignored: XLS matches xls.
            Assert.True(extensions.validateEvent(NewEvent("OldFileName", @"C:\Data\plan.txt", "NewFileName", @"C:\Data\plan.XLS")));
            Assert.False(extensions.validateEvent(NewEvent("OldFileName", @"C:\Data\plan.txt", "NewFileName", @"C:\Data\plan.txt")));

            Rule users = NewRule("UserSID", Operations.In, "{\"userObject\":[\"S-1-5-21-1\",\"S-1-5-21-2\"]}");
            Assert.True(users.validateEvent(NewEvent("UserSID", "S-1-5-21-2")));
            Assert.False(users.validateEvent(NewEvent("UserSID", "S-1-5-21-3")));
        }

        [Fact]
        public void NameAndPathCriteriaWithTheStringOperators()
        {
            Event rename = NewEvent("OldFileName", @"C:\Data\Plan.doc", "NewFileName", @"C:\Data\Budget.xls");

            // Budget.xls, the rename's new name, equals budget.xls with case ignored.
            Assert.True(NewRule("FileFolderName", Operations.IsEqual, "\"budget.xls\"").validateEvent(rename));
            Assert.False(NewRule("FileFolderName", Operations.NotEqual, "\"plan.doc\"").validateEvent(rename));
            Assert.True(NewRule("FileFolderName", Operations.Contains, "\"LAN\"").validateEvent(rename));
            Assert.False(NewRule("FileFolderName", Operations.DoesNotContain, "\"udg\"").validateEvent(rename));
            Assert.True(NewRule("LocalPath", Operations.StartsWith, @"""c:\\data""").validateEvent(rename));
            Assert.False(NewRule("LocalPath", Operations.DoesNotStartWith, @"""C:\\Data\\Plan""").validateEvent(rename));
            // Ends-with is expected to fail both ways: .doc ends only the old path, and .XLS ends
            // the new one, which defeats the negation.
            Assert.False(NewRule("LocalPath", Operations.EndsWith, "\".doc\"").validateEvent(rename));
            Assert.False(NewRule("LocalPath", Operations.DoesNotEndWith, "\".XLS\"").validateEvent(rename));
            // The JSON string "^win.*\\.exe$" decodes to ^win.*\.exe$, which winword.exe matches.
            Assert.True(NewRule("ImageFileName", Operations.MatchesRegex, @"""^win.*\\.exe$""").validateEvent(NewEvent("ImageFileName", "winword.exe")));
        }

        [Fact]
        public void FileSizeReadsTheFileAndPassesOneThatIsGone()
        {
            // The 2 MiB file is expected to exceed a value of 1 but not 2.
            string path = TempFile("big.bin", 2 * 1024 * 1024);
            Rule overOneMegabyte = NewRule("FileSize", Operations.GreaterThan, "1");

            Assert.True(overOneMegabyte.validateEvent(NewEvent("NewFileName", path)));
            Assert.False(NewRule("FileSize", Operations.GreaterThan, "2").validateEvent(NewEvent("NewFileName", path)));
            // A path with no file behind it passes the size rule rather than failing.
            Assert.True(overOneMegabyte.validateEvent(NewEvent("NewFileName", path + ".gone")));
        }

        [Fact]
        public void CodeCriteriaMatchOnlyTheirOwnCode()
        {
            // A dot-led file name in a non-directory event with ActionID 2: property code 1 should
            // match it, code 5 not.
            Event hiddenFile = NewEvent("NewFileName", TempFile(".hidden.doc", 1), "IsDirectory", false, "ActionID", 2L);
            Assert.True(NewRule("FileProperty", Operations.IsEqual, "{\"OBJECT_ID\":1}").validateEvent(hiddenFile));
            Assert.False(NewRule("FileProperty", Operations.IsEqual, "{\"OBJECT_ID\":5}").validateEvent(hiddenFile));

            Assert.True(NewRule("ObjectType", Operations.IsEqual, "{\"OBJECT_ID\":2}").validateEvent(NewEvent("IsDirectory", true)));
            Assert.False(NewRule("ObjectType", Operations.IsEqual, "{\"OBJECT_ID\":1}").validateEvent(NewEvent("IsDirectory", true)));

            // ImageFileName "-" marks an event with no local process; access form 2 matches it, 1
            // does not.
            Assert.True(NewRule("AccessForm", Operations.IsEqual, "{\"OBJECT_ID\":2}").validateEvent(NewEvent("ImageFileName", "-")));
            Assert.False(NewRule("AccessForm", Operations.IsEqual, "{\"OBJECT_ID\":1}").validateEvent(NewEvent("ImageFileName", "-")));

            // The SIDs differ only in letter case and still count as the same owner for code 1.
            Event byOwner = NewEvent("UserSID", "S-1-5-21-1", "OwnerSID", "s-1-5-21-1");
            Assert.True(NewRule("OwnerSID", Operations.IsEqual, "{\"OBJECT_ID\":1}").validateEvent(byOwner));
            Assert.False(NewRule("OwnerSID", Operations.IsEqual, "{\"OBJECT_ID\":2}").validateEvent(byOwner));
        }

        [Fact]
        public void TimeCriteriaReadTheFileWhenTheEventHasNoTime()
        {
            string lastDay = "{\"INPUT\":1,\"PERIOD\":{\"VALUE\":24}}";
            // LastWriteTime "0" means the event has no time, so the rule reads the just-written
            // file's own, which lies within the window.
            Event justWritten = NewEvent("NewFileName", TempFile("new.doc", 1), "LastWriteTime", "0");

            Assert.True(NewRule("LastWriteTime", Operations.Within, lastDay).validateEvent(justWritten));
            Assert.False(NewRule("LastWriteTime", Operations.Before, lastDay).validateEvent(justWritten));
            Assert.True(NewRule("CreationTime", Operations.Before, lastDay).validateEvent(NewEvent("CreationTime", DateTime.Now.AddDays(-3).ToFileTime().ToString())));

            // The window is measured back from each check, not from when the rule was loaded.
            Rule lastHour = NewRule("LastAccessTime", Operations.Before, "{\"INPUT\":1,\"PERIOD\":{\"VALUE\":1}}");
            // Were the window fixed when the rule was built, the event, one hour before a check
            // made 50 ms later, would lie inside the window and Before would fail.
            System.Threading.Thread.Sleep(50);
            Assert.True(lastHour.validateEvent(NewEvent("LastAccessTime", DateTime.Now.AddHours(-1).ToFileTime().ToString())));
        }

        [Fact]
        public void ObjectIdDenyListTakesInTheSubShares()
        {
            FolderMapTests.MapDataSubAndData2();
            // Denying share 1 also denies its sub-share 2 but not share 3 at C:\Data2; the ids
            // refer to the map loaded just above.
            Rule deny = NewRule("ObjectId", Operations.In, "{\"sharesList\":[1]}");

            Assert.True(deny.validateEvent(NewEvent("FolderID", 2L)));
            Assert.False(deny.validateEvent(NewEvent("FolderID", 3L)));
        }

        [Fact]
        public void ClientIpListNamesTheSmbClientsOfEventsWithNoLocalProcess()
        {
            // Port 445 is the SMB port EventSourceResolver counts; binding it on Linux needs root
            // rights.
            TcpListener smb = new TcpListener(IPAddress.Loopback, 445);
            smb.Start();
            try
            {
                using (TcpClient client = new TcpClient("127.0.0.1", 445))
                using (TcpClient accepted = smb.AcceptTcpClient())
                {
                    Rule fromLoopback = NewRule("ClientIpList", Operations.IsEqual, "\"127.0.0.1\"");
                    Assert.True(fromLoopback.validateEvent(NewEvent("ImageFileName", "-")));
                    Assert.False(fromLoopback.validateEvent(NewEvent("ImageFileName", "winword.exe")));
                }
            }
            finally
            {
                smb.Stop();
            }
        }

        [Fact]
        public void BadRegexNullValueAndDirectoryMatchNothing()
        {
            // "([" is no valid pattern; the rule returns false instead of throwing.
            Assert.False(NewRule("ImageFileName", Operations.MatchesRegex, "\"([\"").validateEvent(NewEvent("ImageFileName", "a.exe")));

            // A JSON null leaves Rule.value null, and the rule then matches nothing.
            Rule noValue = NewRule("ImageFileName", Operations.IsEqual, "null");
            Assert.Null(noValue.value);
            Assert.False(noValue.validateEvent(NewEvent("ImageFileName", "a.exe")));

            string hiddenFolder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "." + Guid.NewGuid())).FullName;
            Assert.False(NewRule("FileProperty", Operations.IsEqual, "{\"OBJECT_ID\":1}").validateEvent(NewEvent("NewFileName", hiddenFolder, "IsDirectory", true, "ActionID", 2L)));
        }
    }
}
