/*
 * Wraps a TwainDotNet session so a form can scan sheets with settings loaded per scanner from the
 * database. The constructor only loads those settings. LoadScanner opens a session hooked to the
 * parent form's window messages and pushes the settings to the device through
 * setStandardProperties. Scan rebuilds the image collection, checks the device, and starts an
 * asynchronous scan. When the session reports completion, its images are copied into Images, the
 * session is closed and ScanningComplete is raised. A null twainSession means no open session, and
 * many getters close the session when a device query throws, so LoadScanner must run again before
 * another Scan.
 */
namespace TM.Tacho.Analogue
{
    using VelvoVex;
    using VelvoVex.Controls.MessageBox;
    using VelvoVex.SQL;
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using TM.Server;
    using TM.Settings;
    using TwainDotNet;
    using TwainDotNet.TwainNative;
    using TwainDotNet.WinFroms;

    /// <summary>
    /// Owns at most one TWAIN session at a time in twainSession. Progress text is kept in
    /// progressMessage and raised through ScannerProgressEvent; the images of the last scan are
    /// kept in images.
    /// </summary>
    public class ScannerTwainDotNet : IDisposable
    {
        /// <summary>
        /// Capability identifiers that are cast to Capabilities for SetCapability and
        /// GetBoolCapability calls, followed by named option values for those capabilities.
        /// </summary>
        private const int CAP_DUPLEX = 0x1012;
        private const int CAP_DUPLEXENABLED = 0x1013;
        private const int ICAP_OVERSCAN = 0x1149;
        private const int ICAP_NOISEFILTER = 0x1148;
        private const int ICAP_IMAGEFILTER = 0x1147;
        private const int ICAP_AUTOMATICBORDERDETECTION = 0x1150;
        private const int ICAP_AUTOMATICDESKEW = 0x1151;
        private const int ICAP_AUTOMATICROTATE = 0x1152;
        private const int ICAP_UNITS = 0x102;
        private const int ICAP_PHYSICALWIDTH = 0x1111;
        private const int ICAP_PHYSICALHEIGHT = 0x1112;
        private const int ICAP_MINIMUMHEIGHT = 0x1130;
        private const int ICAP_MINIMUMWIDTH = 0x1131;
        private const int MSG_SET = 6;
        private const int DAT_IMAGELAYOUT = 0x102;
        private const int TWOV_NONE = 0;
        private const int TWOV_AUTO = 1;
        private const int TWOV_TOPBOTTOM = 2;
        private const int TWOV_LEFTRIGHT = 3;
        private const int TWOV_ALL = 4;
        private const int TWIF_NONE = 0;
        private const int TWIF_AUTO = 1;
        private const int TWIF_LOWPASS = 2;
        private const int TWIF_BANDPASS = 3;
        private const int TWIF_HIGHPASS = 4;
        private const int TWIF_TEXT = 3;
        private const int TWIF_FINELINE = 4;
        private const int TWNF_NONE = 0;
        private const int TWNF_AUTO = 1;
        private const int TWNF_LONEPIXEL = 2;
        private const int TWNF_MAJORITYRULE = 3;
        private const int TWUN_INCHES = 0;
        private const int TWUN_CENTIMETERS = 1;
        private const int TWUN_PICAS = 2;
        private const int TWUN_POINTS = 3;
        private const int TWUN_TWIPS = 4;
        private const int TWUN_PIXELS = 5;
        private const int TWDX_NONE = 0;
        private const int TWDX_1PASSDUPLEX = 1;
        private const int TWDX_2PASSDUPLEX = 2;
        /// <summary>
        /// Guards Dispose so the session is closed at most once through this path.
        /// </summary>
        private bool disposed;
        private string selectedScannerName;
        /// <summary>
        /// Per-scanner options from the database; loadScanerSettings assigns it on every path,
        /// falling back to defaults.
        /// </summary>
        private TM.Settings.ScanSettings scannerSettings;
        /// <summary>
        /// The open TWAIN session, or null when none is open; set to null by Close, Dispose and a
        /// failed LoadScanner.
        /// </summary>
        private Twain twainSession;
        /// <summary>
        /// Scan options handed to StartScanning; setStandardProperties replaces it with a new
        /// instance each time it runs.
        /// </summary>
        private TwainDotNet.ScanSettings twainSettings;
        private Form parentForm;
        /// <summary>
        /// Created fresh by each Scan call and filled when the session reports completion.
        /// </summary>
        private ImageCollection images;
        /// <summary>
        /// Set to true once StartScanning has been called, or by the Stop setter; Clear resets it
        /// to false.
        /// </summary>
        private bool stop;
        /// <summary>
        /// Running page counter used by processPage to label front and back sides; Clear resets it.
        /// </summary>
        private int imageCount;
        private bool sessionOpen;
        /// <summary>
        /// Whether the scan will be two-sided; computed in setStandardProperties and passed to the
        /// ImageCollection that Scan builds.
        /// </summary>
        private bool duplexSet;
        /// <summary>
        /// Becomes true once settings have been applied to an online device; nothing shown here
        /// sets it back to false.
        /// </summary>
        private bool scanner_set;

        /// <summary>
        /// Delegates to the name-based constructor using the source's configured scanner name.
        /// </summary>
        public ScannerTwainDotNet(Form parentForm, SqlConnection sqlCon, ScannerSource source) : this(parentForm, sqlCon, source.ScannerName)
        {
        }

        private string progressMessage = "";
        /// <summary>
        /// Cache used by IsOnline; Unknown until the device is first queried.
        /// </summary>
        private ScannerOnline isOnline = ScannerOnline.Unknown;

        /// <summary>
        /// Loads the settings only; no TWAIN session exists until LoadScanner is called.
        /// </summary>
        public ScannerTwainDotNet(Form parentForm, SqlConnection sqlCon, string scannerName)
        {
            this.selectedScannerName = scannerName;
            this.parentForm = parentForm;
            this.loadScanerSettings(sqlCon);
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The session is closed only on an explicit Dispose; the finalizer path just marks the
        /// object disposed and leaves the session alone.
        /// </summary>
        private void Dispose(bool disposing)
        {
            if (!this.disposed)
            {
                if (disposing && (this.twainSession != null))
                {
                    this.twainSession.CloseSession();
                    this.twainSession = null;
                }
                this.disposed = true;
            }
        }

        ~ScannerTwainDotNet()
        {
            this.Dispose(false);
        }

        // Properties
        public string ScannerName
        {
            get { return this.CurrentSourceName; }
        }

        // Methods
        public void Clear()
        {
            if (this.images != null)
            {
                this.images.Clear();
            }
            this.progressMessage = "";
            this.imageCount = 0;
            this.stop = false;
        }

        // Events
        public event ScannerProgress ScannerProgressEvent;

        /// <summary>
        /// Every progress message is written to the TWAIN log even when no handler is attached.
        /// </summary>
        protected void OnScannerProgressEvent(string message)
        {
            TwainLog.Log("ScanProgressMSG : " + message);
            if (this.ScannerProgressEvent != null)
            {
                this.ScannerProgressEvent.Invoke(message);
            }
        }
        public event EventHandler ScanningComplete;

        protected void OnScanningComplete(object sender, EventArgs e)
        {
            if (this.ScanningComplete != null)
            {
                this.ScanningComplete.Invoke(sender, e);
            }
        }
        /// <summary>
        /// A null scanner name, or any failure while loading the list, leaves default settings in
        /// place, so scannerSettings is usable afterwards.
        /// </summary>
        private void loadScanerSettings(SqlConnection sqlCon)
        {
            try
            {
                ScanSettingsList list = ScanSettingsList.Load(sqlCon);
                if (this.selectedScannerName != null)
                {
                    this.scannerSettings = list.GetSettings(this.selectedScannerName);
                }
                else
                {
                    this.scannerSettings = new TM.Settings.ScanSettings();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("--------------------------------------------");
                Console.WriteLine("EXCEPTION : Scanner.loadScanerSettings() : ScanSettingsList.Load()");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine("--------------------------------------------");
                tmMessage.LogError(exception, "Scanner.loadScanerSettings() : ScanSettingsList.Load()");
                this.scannerSettings = new TM.Settings.ScanSettings();
            }
        }

        /// <summary>
        /// Creates and opens the session, then applies the stored settings. Any failure, including
        /// the exception that setStandardProperties rethrows, closes what was opened and leaves
        /// twainSession null, so IsAvailable reports false.
        /// </summary>
        public void LoadScanner()
        {
            lock (this)
            {
                try
                {
                    Console.WriteLine("LoadScanner()");
                    this.twainSession = new Twain(new WinFormsWindowMessageHook(this.parentForm));
                    // Subscribed before OpenSession so that a completed scan is always routed to
                    // twainSession_ScanningComplete.
                    this.twainSession.ScanningComplete += new EventHandler(this.twainSession_ScanningComplete);
                    this.twainSession.OpenSession();

                    if (this.twainSession != null)
                    {
                        this.sessionOpen = true;
                        this.setStandardProperties();
                    }
                }
                catch (Exception exception)
                {
                    TwainLog.Log("EXCEPTION @ ScannerTwainDotNet.LoadScanner()");
                    TwainLog.Log(exception.Message);
                    TwainLog.Log(exception.StackTrace);
                    TwainLog.Log();

                    // If the Twain constructor itself threw, twainSession is still null here and
                    // there is no session to close.
                    if (this.twainSession != null)
                    {
                        this.twainSession.CloseSession();
                    }
                    this.twainSession = null;
                }
            }
        }

        /// <summary>
        /// Runs when the session finishes scanning. It copies every session image into the
        /// collection that Scan created, then closes the session, so handlers of ScanningComplete
        /// see IsAvailable as false and must call LoadScanner before scanning again.
        /// </summary>
        private void twainSession_ScanningComplete(object sender, EventArgs e)
        {
            TwainLog.Log("Scanning Complete");
            foreach (Image image in this.twainSession.Images)
            {
                Images.Add(image);
            }
            // Close runs before the event is raised because the session's images have already been
            // copied by this point.
            this.Close();
            this.OnScanningComplete(sender, e);
        }

        public TwainDotNet.TwainNative.Identity CurrentIdentity
        {
            get
            {
                if (this.twainSession == null)
                {
                    return null;
                }
                return this.twainSession.CurrentIdentity;
            }
        }

        public bool IsAvailable
        {
            get { return this.twainSession != null; }
        }

        public bool SessionOpen
        {
            get { return this.sessionOpen; }
        }

        /// <summary>
        /// Empty when no session is open, so callers can enumerate the result without a null check.
        /// </summary>
        public string[] SourceNames
        {
            get
            {
                if (this.twainSession != null)
                {
                    return (string[])this.twainSession.SourceNames;
                }
                return new string[] { };
            }
        }

        /// <summary>
        /// Asks the session to switch to the named source. An exception is logged and the user is
        /// asked whether the scanner is on, but nothing is rethrown, so setStandardProperties
        /// carries on with whatever source is current.
        /// </summary>
        private void selectSourceByName(string scannerName)
        {
            try
            {
                this.twainSession.SelectSource(scannerName);
                tmMessage.LogWarning("Failed to set scanner source : " + scannerName, "", "Scanner", "Scanner.selectSourceByName");
                Console.WriteLine("Scanner.selectSourceByName() : NOT SET : " + scannerName);
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "Scanner.selectSourceByName");
                Console.WriteLine("EXCEPTION: " + exception.Message);
                Console.WriteLine("Scanner.selectSourceByName() : " + scannerName);
                rrMessageBox.Show(Language.GetText("ta.alog.scn.isiton", "Is the scanner turned on?"));
            }
        }

        /// <summary>
        /// Non-empty only when a session is open and it reports a default source; the value
        /// returned is the product name of the current identity. setStandardProperties compares it
        /// with the configured name to decide whether to select a source.
        /// </summary>
        public string CurrentSourceName
        {
            get
            {
                if ((this.twainSession != null) && (this.twainSession.DefaultSourceName != null))
                {
                    return this.twainSession.CurrentIdentity.ProductName;
                }
                return string.Empty;
            }
        }

        public string CurrentSourceVersion
        {
            get
            {
                if (this.twainSession != null)
                {
                    return this.twainSession.DriverVersion.ToString();
                }
                return string.Empty;
            }
        }

        public string CurrentTwainProtocol
        {
            get
            {
                if (this.twainSession != null)
                {
                    return this.twainSession.TwainProtocol.ToString();
                }
                return string.Empty;
            }
        }

        /// <summary>
        /// Ends the session and clears twainSession. Exceptions are logged and not rethrown, and
        /// twainSession is null afterwards in both cases.
        /// </summary>
        public void Close()
        {
            try
            {
                Console.WriteLine("Close TWAIN Control");
                if (this.twainSession != null)
                {
                    Console.WriteLine(" - close source");
                    this.twainSession.CloseSession();
                    Console.WriteLine(" - set null");
                    this.twainSession = null;
                    this.sessionOpen = false;
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("***********************************");
                Console.WriteLine("EXCEPTION : ScannerImageMan.Close()");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine();
                tmMessage.LogError(exception, "ScannerImageMan.Close()");
                this.twainSession = null;
            }
        }

        /// <summary>
        /// Returns true as soon as StartScanning has been called, not when the pages are done; the
        /// images arrive later through the ScanningComplete handler. A false return means the
        /// device was offline, the feeder was empty, scanning had been stopped, or an exception
        /// occurred. In each case the reason is raised as progress text.
        /// </summary>
        public bool Scan()
        {
            try
            {
                this.Clear();
                // Settings must be applied first, because they rebuild twainSettings and compute
                // duplexSet, and the new ImageCollection reads duplexSet.
                this.setStandardProperties();
                this.images = new ImageCollection(this.duplexSet, this.ScannerName);
                this.images.ImageCollectionMessage += new ScannerProgress(this.images_ImageCollectionMessage);

                // If the session is gone, IsOnline returns false and the user is asked to check
                // the scanner.
                if ((!this.IsOnline) && (!this.stop))
                {
                    this.progressMessage = Language.GetText("ta.alog.ensure.snr.on", "Please ensure the scanner is properly connected and switched on");
                    this.OnScannerProgressEvent(this.progressMessage);
                    // Lets the form repaint so the message is shown before the method returns
                    // false.
                    Application.DoEvents();
                    return false;
                }

                // The feeder is checked only when the settings say this scanner has one.
                if (this.scannerSettings.HasFeeder && (!this.FeederLoaded && !this.stop))
                {
                    this.progressMessage = Language.GetText("ta.alog.scnr.load.fdr", "Please load feeder");
                    this.OnScannerProgressEvent(this.progressMessage);
                    Application.DoEvents();
                    return false;
                }

                if (this.stop)
                {
                    this.progressMessage = Language.GetText("ta.alog.scnr.stpd", "Scanning was stopped!");
                    this.OnScannerProgressEvent(this.progressMessage);
                    return false;
                }

                this.progressMessage = Language.GetText("ta.alog.scnr.srtd", "Started Scanning");
                this.OnScannerProgressEvent(this.progressMessage);

                twainSession.StartScanning(twainSettings);

                // From here on the stop flag reads true until Clear runs, which happens on the
                // next Scan.
                this.stop = true;

                this.progressMessage = Language.GetText("ta.alog.scnr.scancharts", "Scanning charts");
                this.OnScannerProgressEvent(this.progressMessage);

                return true;
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "Scanner.Scan");

                TwainLog.Log();
                TwainLog.Log("EXCEPTION @ Scanner.Scan");
                TwainLog.Log(exception.Message);
                TwainLog.Log(exception.StackTrace);

                // The exception text becomes the progress message, so listeners see the failure
                // instead of a stale status.
                this.progressMessage = exception.Message;
                this.OnScannerProgressEvent(this.progressMessage);
                return false;
            }

            finally
            {
                // Runs on every exit path, including the early returns above.
                Console.WriteLine("Scanning complete.");
            }
        }

        public ImageCollection Images
        {
            get { return this.images; }
        }

        /// <summary>
        /// Returns true without querying the device for the listed product names. Any other source
        /// is asked for CAP_AUTOFEED. A failing query closes the session and yields false.
        /// </summary>
        public bool FeederEnabled
        {
            get
            {
                try
                {
                    if (this.twainSession == null)
                    {
                        return false;
                    }
                    Console.WriteLine("Scanner : Check if FeederEnabled");
                    Console.WriteLine(" - panasonic cheat");
                    string s = this.ScannerName;
                    if ((((!(s == "Panasonic KV-S1025C KV-S1020C") && !(s == "Panasonic KV-S202xC S204xC")) && !(s == "Panasonic KV-S2048C 46C 28C 26C")) && !(s == "Panasonic S Series (32 bit)")))
                    {
                        Console.WriteLine(" - get twainControl.UseADF");
                        return this.twainSession.DataSource.GetBoolCapability(Capabilities.CAP_AUTOFEED);
                    }
                    return true;
                }
                catch (Exception exception)
                {
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.FeederEnabled");
                    Console.WriteLine(exception.Message);
                    Console.WriteLine(exception.StackTrace);
                    Console.WriteLine();
                    tmMessage.LogError(exception, "Scaner.DuplexEnabled");
                    this.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// Tries CAP_DUPLEX first and returns its answer when the query succeeds, even if that
        /// answer is false. CAP_DUPLEXENABLED is tried only when the first query throws. If both
        /// throw, the listed product names are treated as duplex-capable and any other source as
        /// not. Unlike the other capability getters here, a failure does not close the session.
        /// </summary>
        public bool DuplexEnabled
        {
            get
            {
                try
                {
                    if (this.twainSession == null)
                    {
                        return false;
                    }
                    Console.WriteLine("Scanner : Check if DuplexEnabled");
                    try
                    {
                        Console.WriteLine(" - get use Duplex");
                        return this.twainSession.DataSource.GetBoolCapability((Capabilities)CAP_DUPLEX);
                    }
                    catch (Exception exception)
                    {
                        Console.WriteLine("ERROR : " + exception.Message);
                    }
                    try
                    {
                        Console.WriteLine(" - get use DuplexEnabled");
                        return this.twainSession.DataSource.GetBoolCapability((Capabilities)CAP_DUPLEXENABLED);
                    }
                    catch (Exception exception2)
                    {
                        Console.WriteLine("ERROR : " + exception2.Message);
                    }
                    Console.WriteLine(" - panasonic cheat");
                    string s = this.ScannerName;
                    if ((((!(s == "Panasonic KV-S1025C KV-S1020C") && !(s == "Panasonic KV-S202xC S204xC")) && !(s == "Panasonic KV-S2048C 46C 28C 26C")) && !(s == "Panasonic S Series (32 bit)")))
                    {
                        Console.WriteLine(" - Capability unsupported");
                        return false;
                    }
                    return true;
                }
                catch (Exception exception3)
                {
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.DuplexEnabled");
                    Console.WriteLine(exception3.Message);
                    Console.WriteLine(exception3.StackTrace);
                    Console.WriteLine();
                    tmMessage.LogError(exception3, "Scaner.DuplexEnabled");
                    return false;
                }
            }
        }

        /// <summary>
        /// Gets or sets CAP_DUPLEX on the device. A failing read closes the session and returns
        /// false. A failing write is only logged, and with no session the setter does nothing.
        /// </summary>
        public bool Duplex
        {
            get
            {
                try
                {
                    if (this.twainSession == null)
                    {
                        return false;
                    }
                    Console.WriteLine("Scanner : Check if Duplex");
                    return this.twainSession.DataSource.GetBoolCapability((Capabilities)CAP_DUPLEX);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.Duplex GET");
                    Console.WriteLine(exception.Message);
                    Console.WriteLine(exception.StackTrace);
                    Console.WriteLine();
                    tmMessage.LogError(exception, "Scanner.Duplex - GET");
                    this.Close();
                    return false;
                }
            }
            set
            {
                try
                {
                    if (this.twainSession != null)
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)CAP_DUPLEX, value);
                    }
                }
                catch (Exception exception)
                {
                    Console.WriteLine("******************************");
                    Console.WriteLine("EXCEPTION : Scanner.Duplex SET");
                    Console.WriteLine("Failed to set duplex to: " + value.ToString());
                    Console.WriteLine(exception.Message);
                    Console.WriteLine();
                    tmMessage.LogError(exception, "Scanner.Duplex - set");
                }
            }
        }

        /// <summary>
        /// Scan consults this when the settings report a feeder. A failing query closes the
        /// session, so the next IsAvailable check is false.
        /// </summary>
        public bool FeederLoaded
        {
            get
            {
                try
                {
                    if (this.twainSession == null)
                    {
                        return false;
                    }
                    return this.twainSession.DataSource.GetBoolCapability(Capabilities.CAP_FEEDERLOADED);
                }
                catch (Exception exception)
                {
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.FeederLoaded");
                    Console.WriteLine(exception.Message);
                    Console.WriteLine(exception.StackTrace);
                    Console.WriteLine();
                    tmMessage.LogError(exception, "Scaner.DuplexEnabled");
                    this.Close();
                    return false;
                }
            }
        }

        /// <summary>
        /// An online result is cached after the first successful query; it is reset to Unknown only
        /// when there is no session, so a scanner switched off later still reads as online until the
        /// session is gone. An offline result is queried again on the next call.
        /// </summary>
        public bool IsOnline
        {
            get
            {
                try
                {
                    if (this.twainSession == null)
                    {
                        this.isOnline = ScannerOnline.Unknown;
                        return false;
                    }
                    Console.WriteLine("Scanner : Check is online");
                    // Only an Online answer is cached; Unknown and Offline query the device.
                    if (this.isOnline == ScannerOnline.Online)
                    {
                        Console.WriteLine(" - use cached result : " + this.isOnline.ToString());
                        if (this.isOnline == ScannerOnline.Online)
                        {
                            return true;
                        }
                        return false;
                    }
                    // Logs the protocol and driver versions from the current identity before the
                    // device query.
                    if (this.twainSession != null)
                    {
                        Console.WriteLine();
                        Console.WriteLine("   TWAIN Version     : " + this.twainSession.CurrentIdentity.ProtocolMajor.ToString() + "." + this.twainSession.CurrentIdentity.ProtocolMinor.ToString());
                        Console.WriteLine("   Panasonic Version : " + this.twainSession.CurrentIdentity.Version.MajorNum.ToString() + "." + this.twainSession.CurrentIdentity.Version.MinorNum.ToString());
                        Console.WriteLine();
                    }
                    // An Online answer is cached, while Offline is stored but causes another query
                    // on the next call.
                    bool online = this.twainSession.DataSource.GetBoolCapability(Capabilities.CAP_DEVICEONLINE);
                    if (online)
                    {
                        this.isOnline = ScannerOnline.Online;
                    }
                    else
                    {
                        this.isOnline = ScannerOnline.Offline;
                    }
                    return online;
                }
                catch (Exception exception)
                {
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.IsOnline GET");
                    Console.WriteLine(exception.Message);
                    Console.WriteLine(exception.StackTrace);
                    Console.WriteLine();
                    tmMessage.LogError(exception, "Scanner.IsOnline");
                    // Close sets twainSession to null, so the following call resets the cache to
                    // Unknown and returns false.
                    this.isOnline = ScannerOnline.Offline;
                    this.Close();
                    return false;
                }
            }
        }

        public bool ScannerSet
        {
            get { return this.scanner_set; }
        }

        /// <summary>
        /// Builds a new twainSettings and pushes device capabilities for the configured scanner.
        /// Everything after the source selection happens only when the device reports online.
        /// Offline, twainSettings holds only ShowTwainUI false, and duplexSet and scanner_set keep
        /// their earlier values. Any exception is shown to the user and rethrown, which LoadScanner
        /// and Scan catch.
        /// </summary>
        private void setStandardProperties()
        {
            try
            {
                Console.WriteLine("Set Scanner Properties : " + this.ScannerName);
                Console.WriteLine("--------------------------------------------------------------------");
                Console.WriteLine(this.twainSession.CurrentIdentity.Manufacturer);
                Console.WriteLine(this.twainSession.CurrentIdentity.ProductFamily);

                this.twainSettings = new TwainDotNet.ScanSettings();

                // The source is selected before any capability is set, so the capabilities land on
                // the configured scanner whenever the switch succeeds.
                if (this.CurrentSourceName != this.selectedScannerName)
                {
                    this.selectSourceByName(this.selectedScannerName);
                }
                this.twainSettings.ShowTwainUI = false;
                if (this.IsOnline)
                {
                    if (this.scannerSettings.ScanDuplex)
                    {
                        this.twainSettings.UseDuplex = true;
                    }
                    // The feeder flag goes both into twainSettings and, further down, into
                    // CAP_AUTOFEED, so the two stay consistent.
                    this.twainSettings.UseDocumentFeeder = this.scannerSettings.HasFeeder;
                    this.twainSettings.Resolution = ResolutionSettings.TachographScan;

                    this.twainSettings.Brightness = this.scannerSettings.Brightness;
                    this.twainSettings.Contrast = this.scannerSettings.Contrast;

                    // Generic capability values come first; the overscan, name-prefix and Canon
                    // branches further down write some of the same capabilities again, and the
                    // last write is the one left in place.
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, 4);
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_INDICATORS, false);
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_AUTOFEED, this.scannerSettings.HasFeeder);
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, false);

                    // The area is built only when the settings ask for one; otherwise the new
                    // twainSettings keeps its default area.
                    if (this.scannerSettings.SetArea)
                    {
                        this.twainSettings.Area = new AreaSettings(Units.Inches, (float)this.scannerSettings.AreaTop, (float)this.scannerSettings.AreaLeft, (float)this.scannerSettings.AreaBottom, (float)this.scannerSettings.AreaRight);
                    }
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 2);
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 4);

                    // The effective threshold is the scanner's stored value plus a global offset;
                    // for example 140 plus an offset of 20 gives 160 in twainSettings.
                    int threshold = scannerSettings.Threshold;
                    threshold += tmSettings.ScannerSource.ThresholdOffset;

                    this.twainSettings.Threshold = threshold;



                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_BITDEPTHREDUCTION, 0);
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_PIXELTYPE, 0);

                    // Passes the threshold now in twainSettings to the device.
                    twainSession.DataSource.NegotiateThreshold(this.twainSettings);



                    // Bounds the local value to 0 through 255 before it is printed; for example
                    // 250 plus an offset of 10 is shown as 255.
                    if (threshold < 0)
                    {
                        threshold = 0;
                    }

                    if (threshold > 255)
                    {
                        threshold = 255;
                    }

                    Console.WriteLine(" TWAIN threshold : {0}", threshold);

                    if (this.scannerSettings.Overscan)
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                    }

                    // This prefix test upper-cases the globally configured scanner name rather
                    // than selectedScannerName, so it matches regardless of case. Its capability
                    // values replace the generic ones set above.
                    if (TM.Settings.tmSettings.ScannerSource.ScannerName.ToUpper().StartsWith("FUJITSU") || (TM.Settings.tmSettings.ScannerSource.ScannerName.ToUpper().StartsWith("WIA-FI")))
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICDESKEW, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 1);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 1);

                    }

                    // This prefix test is case-sensitive and also reads the global name. Besides
                    // device capabilities it replaces brightness, contrast and threshold in the
                    // twainSettings that StartScanning later receives.
                    if (TM.Settings.tmSettings.ScannerSource.ScannerName.StartsWith("Canon"))
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICDESKEW, false);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, false);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 0);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 0);

                        this.twainSettings.Brightness = 0;
                        this.twainSettings.Contrast = 0;
                        this.twainSettings.Threshold = 150;
                    }

                    // Two-sided scanning needs both the stored setting and a device that reports
                    // duplex support; if either is false, the ImageCollection is built for
                    // single-sided pages.
                    this.duplexSet = this.scannerSettings.ScanDuplex && this.DuplexEnabled;
                    this.scanner_set = true;

                    Console.WriteLine("Scanner.setProperties : Complete");
                    Console.WriteLine();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("*********************************");
                Console.WriteLine("EXCEPTION : Scanner.setProperties");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine();
                tmMessage.LogError(exception, "Scanner.setProperties");
                rrMessageBox.Show(exception.Message);
                // After logging and showing the message, the exception propagates to the caller.
                throw exception;
            }
        }

        /// <summary>
        /// Follows the same steps as setStandardProperties, but also logs several capabilities,
        /// writes the threshold straight to CAP_THRESHOLD, and sets automatic brightness when
        /// enabled. It derives duplexSet from the device alone, ignoring the stored duplex setting.
        /// It does not fill UseDuplex, UseDocumentFeeder, Resolution, Brightness or Contrast in
        /// twainSettings.
        /// </summary>
        private void checkProperties()
        {
            try
            {
                Console.WriteLine("Check Scanner Properties : " + this.ScannerName);
                Console.WriteLine("--------------------------------------------------------------------");
                Console.WriteLine(this.twainSession.CurrentIdentity.Manufacturer);
                Console.WriteLine(this.twainSession.CurrentIdentity.ProductFamily);

                this.twainSettings = new TwainDotNet.ScanSettings();

                if (this.CurrentSourceName != this.selectedScannerName)
                {
                    this.selectSourceByName(this.selectedScannerName);
                }

                // This query runs before the online check, so a device that fails it goes straight
                // to the catch block, which shows the message and rethrows.
                Console.WriteLine(" UIControllable : {0}", this.twainSession.DataSource.GetBoolCapability(Capabilities.CAP_UICONTROLLABLE));

                if (this.IsOnline)
                {
                    Console.WriteLine("Is Online");

                    Console.WriteLine(" Duplex : {0}", this.twainSession.DataSource.GetBoolCapability((Capabilities)CAP_DUPLEX));
                    Console.WriteLine(" DuplexEnabled : {0}", this.twainSession.DataSource.GetBoolCapability((Capabilities)CAP_DUPLEXENABLED));
                    Console.WriteLine(" FeederEnabled : {0}", this.twainSession.DataSource.GetBoolCapability(Capabilities.CAP_FEEDERENABLED));

                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, 4);
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_INDICATORS, false);
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_AUTOFEED, this.scannerSettings.HasFeeder);
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, false);

                    if (this.scannerSettings.SetArea)
                    {
                        this.twainSettings.Area = new AreaSettings(Units.Inches, (float)this.scannerSettings.AreaTop, (float)this.scannerSettings.AreaLeft, (float)this.scannerSettings.AreaBottom, (float)this.scannerSettings.AreaRight);
                    }
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 2);
                    this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 4);

                    int threshold = scannerSettings.Threshold;
                    threshold += tmSettings.ScannerSource.ThresholdOffset;

                    this.twainSettings.Threshold = threshold;
                    this.twainSession.DataSource.SetCapability(Capabilities.CAP_THRESHOLD, threshold);

                    if (this.scannerSettings.AutoBright)
                    {
                        this.twainSession.DataSource.SetCapability(Capabilities.CAP_AUTOMATICBRIGHTNESS, this.scannerSettings.AutoBright);
                    }

                    if (this.scannerSettings.Overscan)
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                    }

                    if (TM.Settings.tmSettings.ScannerSource.ScannerName.ToUpper().StartsWith("FUJITSU") || (TM.Settings.tmSettings.ScannerSource.ScannerName.ToUpper().StartsWith("WIA-FI")))
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICDESKEW, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 1);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 1);
                    }

                    if (TM.Settings.tmSettings.ScannerSource.ScannerName.StartsWith("Canon"))
                    {
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_OVERSCAN, true);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICDESKEW, false);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_AUTOMATICBORDERDETECTION, false);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_NOISEFILTER, 0);
                        this.twainSession.DataSource.SetCapability((Capabilities)ICAP_IMAGEFILTER, 0);

                        this.twainSettings.Brightness = 0;
                        this.twainSettings.Contrast = 0;
                        this.twainSettings.Threshold = 150;
                    }

                    // Unlike setStandardProperties, the stored ScanDuplex setting is not consulted
                    // here.
                    this.duplexSet = this.DuplexEnabled;
                    this.scanner_set = true;

                    Console.WriteLine("Scanner.setProperties : Complete");
                    Console.WriteLine();
                }
            }
            catch (Exception exception)
            {
                Console.WriteLine("*********************************");
                Console.WriteLine("EXCEPTION : Scanner.checkProperties");
                Console.WriteLine(exception.Message);
                Console.WriteLine(exception.StackTrace);
                Console.WriteLine();
                tmMessage.LogError(exception, "Scanner.checkProperties");
                rrMessageBox.Show(exception.Message);
                throw exception;
            }
        }

        public string ProgressMessage
        {
            get { return this.progressMessage; }
        }

        /// <summary>
        /// Setting this before calling Scan has no lasting effect, because Scan calls Clear first.
        /// </summary>
        public bool Stop
        {
            get
            {
                return this.stop;
            }
            set
            {
                this.stop = value;
            }
        }

        /// <summary>
        /// Counts the collection rather than imageCount, so it reflects images added by the
        /// completion handler too.
        /// </summary>
        public int ImageCount
        {
            get
            {
                return this.images.Count;
            }
        }

        /// <summary>
        /// Adds one page and raises a caption naming its sheet and side. Odd counts are fronts and
        /// even counts are backs, with the sheet number equal to (count + 1) / 2. For example,
        /// count 1 gives sheet 1 front, 2 gives sheet 1 back, and 3 gives sheet 2 front. Errors are
        /// logged and swallowed so one bad page does not end the run.
        /// </summary>
        private void processPage(Image im)
        {
            try
            {
                this.images.Add(im);
                this.imageCount++;
                bool isFront = (this.imageCount % 2) != 0;
                int sheet = (this.imageCount + 1) / 2;
                string caption = Language.GetText("words.scanned.page", "Scanned Page");
                if (isFront)
                {
                    this.progressMessage = caption + " " + sheet.ToString() + ":" + Language.GetText("front", "front");
                }
                else
                {
                    this.progressMessage = caption + " " + sheet.ToString() + " " + Language.GetText("back", "back");
                }
                this.OnScannerProgressEvent(this.progressMessage);
            }
            catch (Exception exception)
            {
                tmMessage.LogError(exception, "Scanner.ProcessPage");
                Console.WriteLine(exception.ToString());
                Console.WriteLine(exception.StackTrace);
            }
        }

        /// <summary>
        /// Marks the run as finished so the stop flag reads true.
        /// </summary>
        private void scannerSession_ScanComplete(object sender, EventArgs e)
        {
            this.stop = true;
        }

        /// <summary>
        /// A cancelled scan is treated like a finished one and also sets the stop flag.
        /// </summary>
        private void scannerSession_ScanCancelled(object sender, EventArgs e)
        {
            this.stop = true;
        }

        /// <summary>
        /// Relays messages from the image collection to this class's progress listeners, which are
        /// also logged on the way.
        /// </summary>
        private void images_ImageCollectionMessage(string message)
        {
            this.OnScannerProgressEvent(message);
        }

        /// <summary>
        /// Four integer edges of a frame.
        /// </summary>
        public struct TW_FRAME
        {
            public int Left;
            public int Top;
            public int Right;
            public int Bottom;
        }

        /// <summary>
        /// A frame together with the document, page and frame numbers that go with it.
        /// </summary>
        public struct TW_IMAGELAYOUT
        {
            public ScannerTwainDotNet.TW_FRAME Frame;
            public uint DocumentNumber;
            public uint PageNumber;
            public uint FrameNumber;
        }
    }
}
