/*
 * Shows a system-tray icon for the agent whose one context-menu item stops it. A lazily created
 * singleton builds the icon and menu in its constructor; Show starts a foreground thread that
 * makes the icon visible, shows a ten-second balloon tip and runs a Windows Forms message loop,
 * and Hide aborts that thread and hides the icon. The menu item logs the request, stops the
 * monitoring service, then stops the agent's Windows service, waiting up to twenty seconds.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using Agent.Services;
using System.ServiceProcess;
using Agent.Log;

namespace Agent.StartUp
{
  public  sealed class NotifyIconApp : ApplicationContext
    {
        #region singleton

        private static object syncRoot = new Object();
        /// <summary>
        /// volatile makes the unlocked read in Instance see a fully constructed object once another
        /// thread has published it.
        /// </summary>
        private static volatile NotifyIconApp instance;

        public static NotifyIconApp Instance
        {
            get
            {
                // The outer check skips the lock once the instance exists; the inner check stops
                // two threads that both passed the outer one from each building an instance.
                if (instance == null)
                {
                    lock (syncRoot)
                    {
                        if (instance == null)
                            instance = new NotifyIconApp();
                    }
                }
                return instance;
            }
        }

        #endregion

        #region Fields

        /**FOLDER LOCATION OF THE ICON FROM WHERE THE APPLICATION RUNS*/
        const string ICON_PATH = "appicon.ico";

        /**TEXT DISPLAYED WHEN THE ICON IS PLACED OVER THE TASK BAR*/
        const string ICON_TEXT = "FAP Agent";

        const string STOP_MENU_ITEM_TEXT = "Stop DataSecurityPlus Agent";

        /**TEXT DISPLAYED WHEN THE BALOON TIP IS DIPSLAYED ******/
        const string ICON_BALLOON_TEXT = "DataSecurityPlus Agent Started...";

        /**TIME FOR WHICH THE BALLOON TIP SHOULD BE DISPLAYED IN MILLISECONDS*/
        const int ICON_BALLOON_DISP_TIME = 10000;

        /**THE NOTIFICATION ICON OBJECT*/
        private NotifyIcon notifyIcon;

        private ContextMenuStrip rightClickMenu;

        private ToolStripMenuItem stopAgentMenuItem;

        private Thread iconThread;

        #endregion

        #region constructor

        private NotifyIconApp()
        {
            try
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);

                this.stopAgentMenuItem = new ToolStripMenuItem();
                this.stopAgentMenuItem.Text = STOP_MENU_ITEM_TEXT;
                this.stopAgentMenuItem.Click += new EventHandler(StopFapAgent_Click);

                this.rightClickMenu = new ContextMenuStrip();
                this.rightClickMenu.Items.AddRange(new ToolStripItem[] { this.stopAgentMenuItem });

                this.notifyIcon = new NotifyIcon();
                // The icon is read from the executable's base directory, so it is found whatever
                // the current directory is; if the file cannot be loaded, the Icon constructor
                // throws and the catch below runs.
                this.notifyIcon.Icon = new Icon(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ICON_PATH));
                this.notifyIcon.Text = ICON_TEXT;
                this.notifyIcon.BalloonTipTitle = ICON_TEXT;
                this.notifyIcon.BalloonTipText = ICON_BALLOON_TEXT;
                this.notifyIcon.BalloonTipIcon = ToolTipIcon.Info;
                this.notifyIcon.ContextMenuStrip = this.rightClickMenu;

                this.notifyIcon.Click += new EventHandler(NotifyIcon_Click);
            }
            catch(Exception exp)
            {
                Console.WriteLine("\nException ----------{0}", exp.Message);
                // A half-built icon is dropped, so the null checks below see the failure.
                this.notifyIcon = null;
            }           
        }

        #endregion

        #region Function

        /**DISPLAY THE ICON*/
        public void Show()
        {
            try
            {
                // iconThread is never set back to null, even by Hide, so Show starts the thread at
                // most once per instance.
                if (this.iconThread == null)
                {
                    // A new Thread is a foreground thread by default, so while its message loop
                    // runs it keeps the process alive.
                    this.iconThread = new Thread(new ThreadStart(StartIconAppThread));
                    this.iconThread.Start();
                }                
            }
            catch (Exception exp)
            {
                Console.WriteLine("\nException ----------{0}", exp.Message);
            }
        }

        /**HIDE THE ICON*/
        public void Hide()
        {
            try
            {
                if (this.iconThread != null)
                {
                    this.iconThread.Abort();
                }

                this.IconVisible = false;
            }
            catch (Exception exp)
            {
                Console.WriteLine("\nException ----------{0}", exp.Message);
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Both accessors treat a null notifyIcon as hidden, so callers need no null check after a
        /// failed constructor.
        /// </summary>
        private Boolean IconVisible
        {
            get
            {
                if (this.notifyIcon != null)
                    return this.notifyIcon.Visible;
                else
                    return false;
            }
            set
            {
                if (this.notifyIcon != null)
                    this.notifyIcon.Visible = value;
            }
        }

        #endregion
        #region Events

        void StartIconAppThread()
        {
            if (this.notifyIcon != null)
            {
                this.IconVisible = true;
                this.notifyIcon.ShowBalloonTip(ICON_BALLOON_DISP_TIME);
            }
            // Application.Run with no form pumps messages on this thread until the thread is
            // aborted or Application.Exit or ExitThread is called.
            Application.Run();
        }

        /// <summary>
        /// Left-click does nothing; stopping is reached only through the context menu.
        /// </summary>
        void NotifyIcon_Click(object Sender, EventArgs e)
        {
        }

        void StopFapAgent_Click(object Sender, EventArgs e)
        {
            Logger.Default.InfoFormat("Received FAP Stop Event from Notify Icon Listener");
            FsMonitorService.StopService();
            StopFapAgentService();
        }

        #endregion

        #region Notify Icon Event

        /// <summary>
        /// Stop the agent Windows service
        /// </summary>
        private void StopFapAgentService()
        {
            Logger.Default.InfoFormat("STOPPING FAP Service...");


            // The name must match the installed service name exactly; ServiceController does not
            // check it until Stop is called, which then throws InvalidOperationException if no
            // such service exists.
            ServiceController SvcControl = new ServiceController("WelreRelDataSecurityPlus -AgentService");

            try
            {
                TimeSpan timeout = TimeSpan.FromMilliseconds(20000);
                SvcControl.Stop();
                // Waits up to 20000 ms; if the service has not reached Stopped by then, a
                // TimeoutException is thrown and logged, and Dispose still runs in finally.
                SvcControl.WaitForStatus(ServiceControllerStatus.Stopped,timeout);
            }
            catch (System.Exception exp)
            {
                Logger.Default.ErrorFormat("EXCEPTION :: NotifyIconApp.StopFapAgentService :: {0}", exp);
            }
            finally
            {
                SvcControl.Dispose();
            }
        }
        #endregion
    }
}
