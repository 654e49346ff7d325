/*
 * Drives the startup pieces end to end: the tray menu's stop item, and volume plug and unplug
 * through a real bind mount. Tests share static state, so the assembly attribute below runs them
 * one at a time.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceProcess;
using System.Threading;
using System.Windows.Forms;
using Agent.Common.Helpers;
using Agent.Native;
using Agent.Reports;
using Agent.StartUp;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Agent.Tests
{
    public class StartUpTests
    {
        [Fact]
        public void StopMenuItemDetachesThePluggedDrivesAndStopsTheService()
        {
            // Sets up what a plug-in leaves: the bare "E:" recorded and its root "E:\" attached.
            FolderManager.USBDriveMap.Add("E:");
            FsMonitor.attachVolumes(new CaselessList { @"E:\" });
            // Started as a service is, from another folder than the one holding the icon file.
            string folder = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(Path.GetTempPath());
            NotifyIconApp app = NotifyIconApp.Instance;
            Directory.SetCurrentDirectory(folder);
            NotifyIcon icon = (NotifyIcon)Field(app, "notifyIcon");
            ToolStripMenuItem stopItem = (ToolStripMenuItem)Field(app, "stopAgentMenuItem");
            Assert.NotNull(icon.Icon);
            Assert.Contains(stopItem, icon.ContextMenuStrip.Items.Cast<ToolStripItem>());

            // StopService turns "E:" into "E:\", the form attached above, before detaching.
            stopItem.PerformClick();

            Assert.False(FltLib.IsAttached("FAPMonitor", @"E:\"));
            // An unseen service counts as running, so Stopped shows the item called Stop.
            Assert.Equal(ServiceControllerStatus.Stopped, new ServiceController("WelreRelDataSecurityPlus -AgentService").Status);
            // Remove ignores case, so "e:" clears "E:" and leaves the list empty for other tests.
            FolderManager.USBDriveMap.Remove("e:");
            Assert.Empty(FolderManager.USBDriveMap);
        }

        [Fact]
        public void PluggedVolumeIsAttachedAndRecordedUntilItIsUnplugged()
        {
            string source = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "usb-source-" + Guid.NewGuid())).FullName;
            string drive = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "usb-drive-" + Guid.NewGuid())).FullName;
            // Starts the volume watchers, which poll about once a second; here a drive name is the
            // mount point without its trailing separator.
            NotifyUSBEvents.NotifyPluginPlugOut();

            // Bind mounting needs root rights; Run fails the test on a nonzero exit.
            Run("mount", "--bind " + source + " " + drive);
            try
            {
                Assert.True(WaitFor(() => FolderManager.USBDriveMap.Contains(drive)));
                Assert.True(FltLib.IsAttached("FAPMonitor", drive + @"\"));
            }
            finally
            {
                // Unmounts even when an assertion failed, so no mount outlives the test.
                Run("umount", drive);
            }
            Assert.True(WaitFor(() => !FolderManager.USBDriveMap.Contains(drive)));
            Assert.False(FltLib.IsAttached("FAPMonitor", drive + @"\"));
        }

        static object Field(NotifyIconApp app, string name)
        {
            return typeof(NotifyIconApp).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(app);
        }

        static void Run(string command, string arguments)
        {
            using (Process process = Process.Start(new ProcessStartInfo(command, arguments) { UseShellExecute = false }))
            {
                process.WaitForExit();
                Assert.Equal(0, process.ExitCode);
            }
        }

        /// <summary>
        /// Polls up to 50 times at 100 ms, about five seconds, and checks once more so a late
        /// change still counts.
        /// </summary>
        static bool WaitFor(Func<bool> condition)
        {
            for (int i = 0; i < 50 && !condition(); i++)
                Thread.Sleep(100);
            return condition();
        }
    }
}
