/*
 * Polls on a lowest-priority background thread every 1000 ms, asking one VUDevice whether its tool
 * is connected, and raises VUToolDetected or VUToolRemoved only when the answer differs from the
 * DeviceConnected value read just before the check. Separately, when the setting read at
 * construction allows, connect and disconnect events from the Valnenix device manager update the
 * Valnenix property and are passed on as ValnenixToolDetected and ValnenixToolRemoved. Start
 * builds the thread if needed and starts it. Stop sets a flag that the loop reads after each
 * sleep, waits for the loop, then drops the thread so the next Start makes a new one; Pause and
 * Resume wrap these two. The class also reads and writes the NoDriveTypeAutoRun policy value for
 * the current user and logs through VUDeviceListenerLogger.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Management;
using System.Drawing.Design;

using Microsoft.Win32;

/* SETTINGS    */
using VelvoVex;

/* OBJECTS     */
using TM.Objects;

/* TACHO       */

/* VALNENIX    */
using Valnenix.System;
using Valnenix.Files;
using Valnenix.digiDevice;

using TM.Settings;
using TM.Server;

namespace Zenvavia.VUTools
{
    /// <summary>
    /// Polls for the VU download tool on a background thread and relays Valnenix hardware events
    /// raised by the Valnenix device manager; either way, the host hears of them through the events
    /// declared below.
    /// </summary>
    public class VUDeviceListener
    {
        /// <summary>
        /// The polling thread. It is null before setUpThread runs and again after Stop, so each
        /// Start after a Stop builds a new Thread object, because a .NET thread can be started only
        /// once.
        /// </summary>
        private System.Threading.Thread systemThread;
        /// <summary>
        /// Set once in the constructor from tmSettings and never changed afterwards.
        /// </summary>
        private bool m_ListenValnenix = false;
        /// <summary>
        /// Set to true in the constructor; the loop tests it on every pass.
        /// </summary>
        private bool m_ListenVUDevice = false;
        /// <summary>
        /// Stop sets this to true and Start resets it to false. The loop exits the first time it
        /// sees true at the top of a pass.
        /// </summary>
        private bool threadStop = false;
        /// <summary>
        /// The sleep between polls. It is also the delay before runThread is entered again after an
        /// outer failure.
        /// </summary>
        private int m_IntervalMS = 1000;
        /// <summary>
        /// Replaced on each connect event and set to null on each disconnect event, so it holds at
        /// most the latest device.
        /// </summary>
        private ValnenixDevice m_Valnenix = null;
        /// <summary>
        /// Created once and kept for the listener's lifetime. The loop reads its DeviceConnected
        /// before each check as the earlier state.
        /// </summary>
        private VUDevice m_VUTool = null;

        /// <summary>
        /// True only after Pause has actually stopped a running thread. Resume acts only in that
        /// case, so calling Resume after a plain Stop does nothing.
        /// </summary>
        private bool m_Paused = false;

        /// <summary>
        /// The constructor only prepares the polling thread and never starts it; callers must call
        /// Start(). The Valnenix handlers are attached only when the setting allows, and nothing in
        /// this class detaches them.
        /// </summary>
        public VUDeviceListener()
        {
            System.Console.WriteLine("Instantiate VUDeviceListener");

            // The setting is read only here, so changing it later neither hooks nor unhooks the
            // Valnenix events for this instance.
            SetListenValnenix(TM.Settings.tmSettings.VUDeviceValnenixListener);
            SetListenVUDevice(true);

            // Stays null until the first DeviceConnected event arrives.
            m_Valnenix = null;
            m_VUTool = new VUDevice();

            if (ListenValnenix)
            {
                System.Console.WriteLine( "Hook Valnenix events");

                // Sets the request timeout for HID and serial devices globally, so every Valnenix
                // device in the process gets it, not only those seen here.
                global::Valnenix.digiDevice.DeviceManager.Settings.HIDDefaultRequestTimeout = 2;
                global::Valnenix.digiDevice.DeviceManager.Settings.SerialPortDefaultRequestTimeout = 2;

                // These handlers run on whatever thread the Valnenix library raises them on, not
                // on the polling thread, so subscribers must marshal to the UI thread themselves.
                global::Valnenix.digiDevice.DeviceManager.Devices.DeviceConnected +=
                    new Valnenix.digiDevice.DeviceConnectionEventHandler(this.ValnenixConnected);

                global::Valnenix.digiDevice.DeviceManager.Devices.DeviceDisconnected +=
                    new Valnenix.digiDevice.DeviceConnectionEventHandler(this.ValnenixDisconnected);
            }


            // Configure the thread
            this.setUpThread();
        }

        public bool ListenValnenix
        {
            get { return m_ListenValnenix; }
        }
        /// <summary>
        /// Private, and called only by the constructor, so callers cannot switch Valnenix listening
        /// after construction.
        /// </summary>
        private void SetListenValnenix(bool value) { m_ListenValnenix = value; }

        /// <summary>
        /// When this is false, each pass of the loop only sleeps.
        /// </summary>
        public bool ListenVUDevice
        {
            get { return m_ListenVUDevice; }
        }

        private void SetListenVUDevice(bool value) { m_ListenVUDevice = value; }

        /// <summary>
        /// The event arguments are ignored, so any disconnect clears the Valnenix property,
        /// whichever device left.
        /// </summary>
        private void ValnenixDisconnected(object sender, Valnenix.digiDevice.DeviceConnectionEventArgs e)
        {
            this.OnValnenixToolRemoved();
        }

        /// <summary>
        /// Hands the library's Device on so that OnValnenixToolDetected can wrap it.
        /// </summary>
        private void ValnenixConnected(object sender, Valnenix.digiDevice.DeviceConnectionEventArgs e)
        {
            this.OnValnenixToolDetected(e.Device);
        }

        /// <summary>
        /// Null before the first connect event and after any disconnect event.
        /// </summary>
        public ValnenixDevice Valnenix
        {
            get { return m_Valnenix; }
        }


        /// <summary>
        /// Always the same instance that the polling loop checks.
        /// </summary>
        public VUDevice VUTool
        {
            get { return m_VUTool; }
        }


        //***
        // Start/Stop
        //***
        public bool IsRunning
        {
            get
            {
                // No thread exists before setUpThread runs or after Stop.
                if (systemThread == null)
                {
                    return false;
                }

                // Writes a log line on every read, so each Pause call adds one entry here.
                VUDeviceListenerLogger.Log("ThreadState : " + systemThread.ThreadState.ToString());

                // A thread marked IsBackground carries the Background flag even before it has
                // started, so a thread that is not alive is ruled out first.
                if (!systemThread.IsAlive)
                {
                    return false;
                }
                if ((systemThread.ThreadState & System.Threading.ThreadState.Background) == System.Threading.ThreadState.Background)
                {
                    return true;
                }
                if ((systemThread.ThreadState & System.Threading.ThreadState.Running) == System.Threading.ThreadState.Running)
                {
                    return true;
                }
                if ((systemThread.ThreadState & System.Threading.ThreadState.Running) == System.Threading.ThreadState.WaitSleepJoin)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Builds a thread only when none exists. Because of that, the calls from both the
        /// constructor and Start never replace a thread that is already running.
        /// </summary>
        private void setUpThread()
        {
            if (systemThread == null)
            {
                VUDeviceListenerLogger.Log("Setup systemThread");

                systemThread = new System.Threading.Thread(this.runThread);
                systemThread.Name = "VUDeviceListenerThread";
                // At the lowest priority, the scheduler favours other threads over the poll.
                systemThread.Priority = ThreadPriority.Lowest;
                // A background thread does not keep the process alive after the last foreground
                // thread ends, so the application can exit without calling Stop.
                systemThread.IsBackground = true;

                VUDeviceListenerLogger.Log("systemThread is set up");
            }
        }

        /// <summary>
        /// Repeated calls while the thread runs do nothing, because the thread is no longer
        /// Unstarted. After a Stop, setUpThread first creates a new thread.
        /// </summary>
        public void Start()
        {
            VUDeviceListenerLogger.Log("Start() : setUpThread");
            setUpThread();
            // Only a thread that has not been started yet is started here.
            if ((systemThread.ThreadState & System.Threading.ThreadState.Unstarted) == System.Threading.ThreadState.Unstarted)
            {
                // Reset before starting, so a thread created after an earlier Stop does not see
                // the old true value and exit at once.
                threadStop = false;
                systemThread.Start();
            }
        }

        /// <summary>
        /// Blocks the calling thread while it waits for the polling thread to leave its loop.
        /// </summary>
        public void Stop()
        {
            VUDeviceListenerLogger.Log();
            VUDeviceListenerLogger.Log("Stopping systemThread");

            threadStop = true;
            if (systemThread != null)
            {
                // Waits up to 3000 ms. Stop can arrive during a sleep of up to 1000 ms or during a
                // check, so the loop normally exits within one check plus one sleep. Reaching
                // Abort means a check or its event handlers ran for about 2000 ms or more.
                if (!systemThread.Join(3000))
                {
                    systemThread.Abort();
                    VUDeviceListenerLogger.Log("systemThread has been aborted");
                }

                // With the reference dropped, IsRunning reports false and the next Start builds a
                // new thread.
                systemThread = null;
            }
        }

        public bool Paused
        {
            get
            {
                return m_Paused;
            }
        }

        /// <summary>
        /// Does nothing unless IsRunning reports true. Otherwise it stops the thread, which can
        /// block for up to 3000 ms, and then marks the listener as paused.
        /// </summary>
        public void Pause()
        {
            VUDeviceListenerLogger.Log();
            VUDeviceListenerLogger.Log("Pause the VUDeviceListener thread");

            if (this.IsRunning)
            {
                Stop();
                // Set only after Stop has returned, so a Pause that throws inside Stop leaves the
                // listener not marked as paused.
                m_Paused = true;
                VUDeviceListenerLogger.Log("Pause");
            }
        }

        public void Resume()
        {
            if (m_Paused)
            {
                VUDeviceListenerLogger.Log("Resume the VUDeviceListener thread");
                // Start runs before the flag is cleared, so if Start throws, m_Paused stays true
                // and a later Resume tries again.
                Start();
                m_Paused = false;
            }
        }

        private void runThread()
        {
            try
            {
                // The conflict check runs once each time the thread body is entered, before any
                // polling.
                this.CheckDigiConnectConflict();

                // Both events are static. While this thread runs, the listener logs unhandled
                // exceptions from the whole process and from UI threads, not only from this
                // thread.
                AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
                // The flag is read once per pass, after the previous pass's sleep.
                while (threadStop == false)
                {
                    try
                    {
                        if (ListenVUDevice)
                        {
                            // Comparing the earlier state with the check's result turns a level
                            // into edges. For example, false then true raises Detected, true then
                            // true raises nothing, and true then false raises Removed, so a tool
                            // left plugged in is reported once, not every second.
                            bool preDeviceConnected = m_VUTool.DeviceConnected;

                            if (m_VUTool.CheckVUDeviceConnected())
                            {
                                if (preDeviceConnected == false)
                                {
                                    // Raised on the polling thread. The next poll waits until
                                    // every handler returns, and Stop's 3000 ms wait includes that
                                    // time.
                                    this.OnVUToolDetected();
                                }
                            }
                            else
                            {
                                if (preDeviceConnected)
                                {
                                    this.OnVUToolRemoved();
                                }
                            }
                        }
                    }
                    catch (Exception x)
                    {
                        // A failing check is logged and the loop carries on. The finally still
                        // sleeps, so a repeating error is logged at most once per interval.
                        VUDeviceListenerLogger.Log("Error : " + x.Message);
                    }
                    finally
                    {
                        VUDeviceListenerLogger.Log("Sleep");
                        System.Threading.Thread.Sleep(this.m_IntervalMS);
                    }
                }
                VUDeviceListenerLogger.Log("VUDeviceListener::runThread -> Thread stopped");
                VUDeviceListenerLogger.Log();
            }
            catch (Exception x)
            {
                VUDeviceListenerLogger.Log();
                VUDeviceListenerLogger.Log("Error : " + x.Message);
                VUDeviceListenerLogger.Log("VUDeviceListener::runThread -> Sleeping then restarting...");
                System.Threading.Thread.Sleep(m_IntervalMS);
                this.runThread();
            }
            finally
            {
                try
                {
                    // Removing with a new delegate instance works because delegates for the same
                    // method and target compare equal. The empty catch stops the finally from
                    // throwing.
                    AppDomain.CurrentDomain.UnhandledException -= new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
                    Application.ThreadException -= new ThreadExceptionEventHandler(Application_ThreadException);
                }
                catch (Exception) { }
            }
        }

        /// <summary>
        /// Handles the two process checks in tmFunctions independently, so both can log a warning
        /// in one call. Each process is asked to shut down and then checked again. Any exception is
        /// logged and swallowed, so polling starts whatever happens here.
        /// </summary>
        public void CheckDigiConnectConflict()
        {
            try
            {
                if (TM.Settings.tmFunctions.IsDigiConnectRunning())
                {
                    TM.Settings.tmFunctions.ShutdownDigiConnect();
                    // This second check picks the warning: one when the process is still running,
                    // another asking for a restart when it has stopped.
                    if (TM.Settings.tmFunctions.IsDigiConnectRunning())
                    {
                        TM.Server.tmMessage.LogWarning(
                            "Driver Card Tool",
                            "It appears you have a copy of Digi Connect PC running, and we couldn't shut it down automatically!\n\n" +
                            "To avoid conflicts in communication with the Driver Card Device, please ensure that all " +
                            "applications using the connected hardware are disabled.",
                            string.Empty, string.Empty,
                            TM.Settings.tmCompany.CompanyCode);
                    }
                    else
                    {
                        TM.Server.tmMessage.LogWarning(
                            "Driver Card Tool",
                            "It appears you have a copy of Digi Connect PC running\n and we shut it down automatically.\n\n" +
                            "Please then restart the application for connected hardware to function properly.",
                            string.Empty, string.Empty,
                            TM.Settings.tmCompany.CompanyCode);
                    }
                }

                // Same sequence as above, for the second process check.
                if (TM.Settings.tmFunctions.IsDigiAuthenticateConnectRunning())
                {
                    TM.Settings.tmFunctions.ShutdownDigiAuthenticate();
                    if (TM.Settings.tmFunctions.IsDigiAuthenticateConnectRunning())
                    {
                        TM.Server.tmMessage.LogWarning(
                            "Driver Card Tool",
                            "It appears you have a copy of Digi Authenticate running, and we couldn't shut it down automatically!\n\n" +
                            "To avoid conflicts in communication with the Driver Card Device, please ensure that all " +
                            "applications using the connected hardware are disabled.",
                            string.Empty, string.Empty,
                            TM.Settings.tmCompany.CompanyCode);
                    }
                    else
                    {
                        TM.Server.tmMessage.LogWarning(
                            "Driver Card Tool",
                            "It appears you have a copy of Digi Authenticate running\n and we shut it down automatically.\n\n" +
                            "Please then restart the application for connected hardware to function properly.",
                            string.Empty, string.Empty,
                            TM.Settings.tmCompany.CompanyCode);
                    }
                }
            }
            catch (System.Exception ex)
            {
                VUDeviceListenerLogger.Log("CheckDigiConnectConflict error");
                VUDeviceListenerLogger.Log( ex.Message);
                VUDeviceListenerLogger.Log(ex.StackTrace);
            }
        }

        /// <summary>
        /// Only logs; it neither rethrows nor ends the process. The outer catch keeps a failure
        /// during logging from leaving the handler.
        /// </summary>
        private void Application_ThreadException (object sender, ThreadExceptionEventArgs e)
        {
            try
            {
                VUDeviceListenerLogger.Log();
                VUDeviceListenerLogger.Log("Application_ThreadException");
                VUDeviceListenerLogger.Log("___________________________");

                if (e.Exception != null)
                {
                    VUDeviceListenerLogger.Log(e.Exception.Message);
                    VUDeviceListenerLogger.Log(e.Exception.StackTrace);
                    TM.Server.tmMessage.LogError(e.Exception, "Application_ThreadException");
                }
            }

            catch (Exception)
            {
                VUDeviceListenerLogger.Log("Application_ThreadException");
            }
        }

        private void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            try
            {
                VUDeviceListenerLogger.Log();
                VUDeviceListenerLogger.Log("CurrentDomain_UnhandledException");
                VUDeviceListenerLogger.Log("_______________________________");

                // ExceptionObject is typed as object. A value that is not an Exception logs only
                // the header lines.
                if (e.ExceptionObject != null && e.ExceptionObject is Exception)
                {
                    Exception ex = (Exception)e.ExceptionObject;
                    VUDeviceListenerLogger.Log( ex.Message);
                    VUDeviceListenerLogger.Log(ex.StackTrace);
                    TM.Server.tmMessage.LogError(ex, "CurrentDomain_UnhandledException");
                }
            }
            catch (Exception)
            {
                VUDeviceListenerLogger.Log("CurrentDomain_UnhandledException");
            }
        }

        public event EventHandler VUToolDetected;
        public event EventHandler VUToolRemoved;

        /// <summary>
        /// The null check skips raising when nobody is subscribed. A new EventArgs is passed each
        /// time.
        /// </summary>
        protected void OnVUToolDetected()
        {
            VUDeviceListenerLogger.Log("Running OnVUToolDetected");
            if (this.VUToolDetected != null)
            {
                this.VUToolDetected(this, new EventArgs());
            }
        }

        protected void OnVUToolRemoved()
        {
            VUDeviceListenerLogger.Log("Running : OnVUToolRemoved");
            if (this.VUToolRemoved != null)
            {
                this.VUToolRemoved(this, new EventArgs());
            }
        }


        /// <summary>
        /// The handler receives the sender, an empty EventArgs and the new ValnenixDevice wrapper.
        /// </summary>
        public event DigiDeviceConnectionHandler ValnenixToolDetected;
        public event EventHandler ValnenixToolRemoved;

        protected void OnValnenixToolDetected(Valnenix.digiDevice.Device device)
        {
            VUDeviceListenerLogger.Log("Running : OnValnenixToolDetected");

            // A new wrapper is made on every connect event. The Valnenix property keeps only the
            // latest device, so with two devices, removing either one clears it.
            m_Valnenix = new ValnenixDevice(device);

            if (this.ValnenixToolDetected != null)
            {
                this.ValnenixToolDetected(this, new EventArgs(), m_Valnenix);
            }
        }

        protected void OnValnenixToolRemoved()
        {
            VUDeviceListenerLogger.Log("Running : OnValnenixToolRemoved");

            // Cleared before the event is raised, so subscribers that read Valnenix during the
            // event see null.
            m_Valnenix = null;

            if (this.ValnenixToolRemoved != null)
            {
                this.ValnenixToolRemoved(this, new EventArgs());
            }
        }

        #region //***
                // Auto Run Drive
                //***

        private RegistryKey GetExplorerPoliciesKey(bool writable)
        {
            // Opens one key level per call, down to Policies\Explorer under the current user.
            // Writable access is needed for SetValue in SetDriveAutoRun. If a level is missing,
            // the chain throws; DisableDriveAutoRun and ResetDriveAutoRun catch and log that.
            return Registry.CurrentUser.OpenSubKey("Software", writable)
                .OpenSubKey("Microsoft", writable)
                .OpenSubKey("Windows", writable)
                .OpenSubKey("CurrentVersion", writable)
                .OpenSubKey("Policies", writable)
                .OpenSubKey("Explorer", writable);
        }

        public bool DriveAutoRun
        {
            get
            {
                // True only when the value equals 145, which is what SetDriveAutoRun(true) writes.
                // Any other number reads as false, and a missing value makes the cast throw.
                return (int)GetExplorerPoliciesKey(false).GetValue("NoDriveTypeAutoRun") == 145;
            }
        }

        public void SetDriveAutoRun(bool autoRunOn)
        {
            RegistryKey key = GetExplorerPoliciesKey(true);
            // Only these two numbers are ever written: 145 for true and 95 for false.
            int value = autoRunOn ? 145 : 95;
            key.SetValue("NoDriveTypeAutoRun", value);
        }

        /// <summary>
        /// Acts only when the policy currently reads as 145. It then writes 95 and records the
        /// change in settings.
        /// </summary>
        public void DisableDriveAutoRun(VelvoVex.SQL.SqlConnection sqlCon)
        {
            try
            {
                if (!DriveAutoRun)
                {
                    return;
                }

                // The registry is written before the settings call, so if SetVUDriveAutoPlay
                // throws, the policy stays changed but unrecorded.
                SetDriveAutoRun(false);
                TM.Settings.tmSettings.SetVUDriveAutoPlay(sqlCon, true);
            }
            catch (Exception ex)
            {
                // Both auto-run methods report errors only on the console, not through
                // VUDeviceListenerLogger.
                System.Console.WriteLine("DisableDriveAutoRun error");
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine(ex.StackTrace);
            }
        }

        /// <summary>
        /// Writes 145 back only when the policy does not already read 145 and
        /// tmSettings.VUDriveAutoPlayOff is true. It then records the change through
        /// SetVUDriveAutoPlay(false).
        /// </summary>
        public void ResetDriveAutoRun(VelvoVex.SQL.SqlConnection sqlCon)
        {
            try
            {
                if (DriveAutoRun)
                {
                    return;
                }

                if (!TM.Settings.tmSettings.VUDriveAutoPlayOff)
                {
                    return;
                }

                SetDriveAutoRun(true);
                TM.Settings.tmSettings.SetVUDriveAutoPlay(sqlCon, false);
            }
            catch (Exception ex)
            {
                System.Console.WriteLine("ResetDriveAutoRun error");
                System.Console.WriteLine(ex.Message);
                System.Console.WriteLine(ex.StackTrace);
            }
        }

        #endregion

    }
}
