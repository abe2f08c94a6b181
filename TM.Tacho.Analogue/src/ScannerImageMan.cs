/*
 * Wraps one TWAIN scanning session: it picks the stored settings for a named scanner, opens the
 * TWAIN control, pushes those settings onto the source and collects scanned pages into an
 * ImageCollection. The constructor only loads settings from the database; LoadScanner must run
 * before Scan, because nearly every member reads scannerSession and treats null as "no scanner".
 * Scan clears counters, reapplies the settings, checks that the device is online and the feeder is
 * loaded, then calls scanPage repeatedly until the source returns no image or the shared stop flag
 * is set. Progress text reaches subscribers through ScannerProgressEvent, and the property getters
 * close the session when a TWAIN call throws.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;

using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;
using TM.Settings;
using TM.Server;

using DTI.ImageMan.Twain;

namespace TM.Tacho.Analogue
{
    /// <summary>
    /// Owns the TwainControl held in scannerSession. Dispose and Close both release it and set the
    /// field to null, so every later member sees the unavailable state.
    /// </summary>
    public class ScannerImageMan : IDisposable
    {
        #region Imports

        /// <summary>
        /// TWAIN capability ids that go through the long overload of AttemptToSet or straight to
        /// GetCapability. The hex literal and the trailing decimal comment are the same value.
        /// </summary>
        const int CAP_DUPLEX = 0x1012; // 4114
        const int CAP_DUPLEXENABLED = 0x1013; // 4115
        const int ICAP_OVERSCAN = 0x1149;
        const int ICAP_NOISEFILTER = 0x1148;
        const int ICAP_IMAGEFILTER = 0x1147;
        const int ICAP_AUTOMATICBORDERDETECTION = 0x1150;
        const int ICAP_AUTOMATICDESKEW = 0x1151;
        const int ICAP_AUTOMATICROTATE = 0x1152;
        const int ICAP_UNITS = 0x102;
        const int ICAP_PHYSICALWIDTH = 0x1111;
        const int ICAP_PHYSICALHEIGHT = 0x1112;
        const int ICAP_MINIMUMHEIGHT = 0x1130;
        const int ICAP_MINIMUMWIDTH = 0x1131;

        const int MSG_SET = 6;

        const int DAT_IMAGELAYOUT = 258;

        // noise filter
        const int TWOV_NONE = 0;
        /// <summary>
        /// Values for the overscan capability. setStandardProperties sends TWOV_ALL by default and
        /// again in both name-prefix branches.
        /// </summary>
        const int TWOV_AUTO = 1;
        const int TWOV_TOPBOTTOM = 2;
        const int TWOV_LEFTRIGHT = 3;
        const int TWOV_ALL = 4;

        // image filter
        const int TWIF_NONE = 0;
        /// <summary>
        /// Image-filter values. The default setup sends TWIF_HIGHPASS, and the name-prefix branches
        /// send TWIF_AUTO or TWIF_NONE.
        /// </summary>
        const int TWIF_AUTO = 1;
        const int TWIF_LOWPASS = 2;
        const int TWIF_BANDPASS = 3;
        const int TWIF_HIGHPASS = 4;

        // Halftone
        const int TWIF_TEXT = 3;
        const int TWIF_FINELINE = 4;

        // Noise
        const int TWNF_NONE = 0;
        /// <summary>
        /// Noise-filter values. The default setup sends TWNF_LONEPIXEL, and the name-prefix
        /// branches send TWNF_AUTO or TWNF_NONE.
        /// </summary>
        const int TWNF_AUTO = 1;
        const int TWNF_LONEPIXEL = 2;
        const int TWNF_MAJORITYRULE = 3;

        // Unit types
        const int TWUN_INCHES = 0;
        const int TWUN_CENTIMETERS = 1;
        const int TWUN_PICAS = 2;
        const int TWUN_POINTS = 3;
        const int TWUN_TWIPS = 4;
        const int TWUN_PIXELS = 5;

        // Duplex types
        const int TWDX_NONE = 0;
        const int TWDX_1PASSDUPLEX = 1;
        const int TWDX_2PASSDUPLEX = 2;

        /// <summary>
        /// A raw number cast to DataType so it can be passed where the library expects a DataType.
        /// It is used for the second, enumeration-typed overscan call in the name-prefix branches.
        /// </summary>
        const DataType TWTY_INT32_ENUMERATION = (DataType)0x402;

        /// <summary>
        /// Sequential layout keeps the fields in declared order, so the struct can be marshalled as
        /// a block of four ints.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct TW_FRAME
        {
            public int Left, Top, Right, Bottom;
        }

        [StructLayout(LayoutKind.Sequential)]
        public struct TW_IMAGELAYOUT
        {
            public TW_FRAME Frame;
            public uint DocumentNumber;
            public uint PageNumber;
            public uint FrameNumber;
        }
        #endregion

        #region private variables
        /// <summary>
        /// Set by Dispose(bool), so only the first call can dispose the session.
        /// </summary>
        private bool disposed;
        /// <summary>
        /// The name passed to the constructor. setStandardProperties compares it with the live
        /// source name and reselects when they differ.
        /// </summary>
        private string selectedScannerName;
        /// <summary>
        /// Filled by loadScanerSettings. On a load failure, or when no name was given, it is a
        /// default ScanSettings.
        /// </summary>
        private ScanSettings scannerSettings;
        private TwainControl scannerSession;
        private IWin32Window window;
        /// <summary>
        /// Null until the first Scan; each Scan replaces it with a new collection.
        /// </summary>
        private ImageCollection images;

        private string progressMessage = "";

        // operational
        private bool stop = false;
        /// <summary>
        /// Counts processed pages since the last Clear; processPage uses it to number pages and
        /// pick front or back.
        /// </summary>
        private int imageCount = 0;
        /// <summary>
        /// Caches only an Online result; see IsOnline.
        /// </summary>
        private ScannerOnline isOnline = ScannerOnline.Unknown;
        private bool sessionOpen = false;
        /// <summary>
        /// Copied from DuplexEnabled at the end of a successful setStandardProperties and passed
        /// into each new ImageCollection.
        /// </summary>
        private bool duplexSet = false;

        // source names
        private string[] scannerNames;
        /// <summary>
        /// Set to true once the properties have been applied while online; nothing in this class
        /// sets it back to false.
        /// </summary>
        private bool scanner_set = false;
        #endregion

        #region constructor
        /// <summary>
        /// Delegates to the string constructor, using the source's ScannerName.
        /// </summary>
        public ScannerImageMan(IWin32Window window, SqlConnection sqlCon, ScannerSource source)
            : this(window, sqlCon, source.ScannerName)
        {
        }


        /// <summary>
        /// Opens no TWAIN session; call LoadScanner before scanning. Only the settings are read,
        /// using sqlCon.
        /// </summary>
        public ScannerImageMan(IWin32Window window, SqlConnection sqlCon, string scannerName)
        {
            selectedScannerName = scannerName;
            this.window = window;

            loadScanerSettings(sqlCon);
        }
        #endregion

        #region IDisposable Members

        /// <summary>
        /// Dispose of object and all internal resources
        /// </summary>
        public void Dispose()
        {
	        Dispose(true);
	        GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Dispose of object and all internal resources
        /// </summary>
        private void Dispose(bool disposing)
        {
	        // When called from the finalizer, disposing is false, so only the flag is set and the
	        // managed TWAIN control is left alone.
	        if (!disposed)
	        {
		        if (disposing)
		        {
			        // cleanup your managed objects
			        if (scannerSession != null)
			        {
				        scannerSession.Dispose();
				        scannerSession = null;
			        }
		        }
	        }
	        disposed = true;
        }

        /// <summary>
        /// Calls the Dispose(bool disposing) method
        /// </summary>
        ~ScannerImageMan()
        {
	        Dispose(false);
        }
        #endregion

        #region public properties

        /// <summary>
        /// The name of the Source parameter to be used for scanning
        /// </summary>
        public string ScannerName
        {
            // Returns the product name of the source actually selected, not selectedScannerName.
            // It is empty when there is no session or no current source.
            get
            {
                return CurrentSourceName;
            }
        }
        #endregion

        #region public methods

        /// <summary>
        /// Clear all Images and reset operational properties
        /// </summary>
        public void Clear()
        {
            // images is null until Scan first runs, hence the check.
            if (images != null) { images.Clear(); }
	        progressMessage = "";
	        imageCount = 0;
	        stop = false;
        }
        #endregion

        #region Event handeling

        public event ScannerProgress ScannerProgressEvent;

        /// <summary>
        /// Raises the progress event with the text message of the progress
        /// </summary>
        /// <param name="message"></param>
        protected void OnScannerProgressEvent(string message)
        {
            // Raising only when subscribed avoids invoking a null delegate.
            if (ScannerProgressEvent != null)
		        ScannerProgressEvent(message);
        }

        #endregion

        #region load / select source

        /// <summary>
        /// A null name gets default settings. Any exception from the load is logged and replaced by
        /// defaults, so construction does not fail here.
        /// </summary>
        private void loadScanerSettings(SqlConnection sqlCon)
        {
            try
            {
                ScanSettingsList settings = ScanSettingsList.Load(sqlCon);
                if (selectedScannerName != null)
                {
                    scannerSettings = settings.GetSettings(selectedScannerName);
                }
                else
                {
                    scannerSettings = new ScanSettings();
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine("--------------------------------------------");
                Console.WriteLine("EXCEPTION : Scanner.loadScanerSettings() : ScanSettingsList.Load()");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine("--------------------------------------------");
                tmMessage.LogError(ex, "Scanner.loadScanerSettings() : ScanSettingsList.Load()");
                scannerSettings = new ScanSettings();
            }
        }

        public void LoadScanner()
        {
	        // Serialises session creation on this instance against any other code that locks it.
	        lock (this)
	        {
		        try
		        {
			        Console.WriteLine("LoadScanner()");
                    scannerSession = new TwainControl();
       		        sessionOpen = true;
			        // Applies database settings right away. If this throws, the catch below leaves
			        // scannerSession null.
			        setStandardProperties();
		        }
		        catch (Exception)
		        {
			        // Any failure, including the rethrow from setStandardProperties, leaves
			        // IsAvailable false and triggers the message box below.
			        scannerSession = null;
		        }
	        }

	        // Initialisation failed
	        if (scannerSession == null)
	        {
				rrMessageBox.Show(VelvoVex.Language.GetText("ta.alog.scnr.notwain", "Could not initialize TWAIN Scanning Software"));
	        }
        }

        public Identity CurrentIdentity
        {
			get
			{
				// Null when no session is open; otherwise the control's current source, which may
				// itself be null.
				if (scannerSession == null)
					return null;
				else
					return scannerSession.CurrentSource;
			}
        }

		#region availability checkers

		/// <summary>
		/// Check whether the scanner is available / the TWAIN control is open
		/// </summary>
		public bool IsAvailable
		{
			get
			{
				return scannerSession != null;
			}
		}

		public bool SessionOpen
		{
			get
			{
				return sessionOpen;
			}
		}
		#endregion

		#region Scanner sources

		/// <summary>
		/// Rebuilds scannerNames on each read, in the order Sources enumerates. Returns an empty
		/// array when Sources is null.
		/// </summary>
		public string[] SourceNames
		{
			get
			{
				Sources sources = scannerSession.Sources;
				if (sources != null)
				{
					scannerNames = new string[sources.Count];
					int i = 0;

					foreach (Identity id in sources)
					{
						scannerNames[i++] = id.ProductName;
					}

					return scannerNames;
				}
				else
					return new string[0];
			}
		}

		/// <summary>
		/// Matches ProductName by exact, case-sensitive equality, and the first match wins. With no
		/// match it logs a warning and leaves the current source unchanged. An exception shows a
		/// prompt asking whether the scanner is on.
		/// </summary>
		private void selectSourceByName(string scannerName)
		{
			try
			{
		        foreach (Identity id in scannerSession.Sources)
		        {
				    if (scannerName == id.ProductName)
				    {
					    scannerSession.CurrentSource = id;
					    return;
				    }
		        }
                tmMessage.LogWarning("Failed to set scanner source : " + scannerName, "", "Scanner", "Scanner.selectSourceByName");
                Console.WriteLine("Scanner.selectSourceByName() : NOT SET : " + scannerName);
			}
			catch (Exception ex)
			{
				tmMessage.LogError(ex, "Scanner.selectSourceByName");
                Console.WriteLine("EXCEPTION: " + ex.Message);
                Console.WriteLine("Scanner.selectSourceByName() : " + scannerName);
				rrMessageBox.Show(VelvoVex.Language.GetText("ta.alog.scn.isiton", "Is the scanner turned on?"));
			}
		}

		/// <summary>
		/// Get the name of the currently selected source
		/// </summary>
		public string CurrentSourceName
		{
			get
			{
				if ((scannerSession != null) && (scannerSession.CurrentSource != null))
				{
					return scannerSession.CurrentSource.ProductName;
				}
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// The version of the current TWAIN source
		/// </summary>
		public string CurrentSourceVersion
		{
			get
			{
				if ((scannerSession != null) && (scannerSession.CurrentSource != null))
				{
					// For example, MajorNum 3 and MinorNum 2 give "3.2".
					return scannerSession.CurrentSource.Version.MajorNum.ToString() + "." +
						   scannerSession.CurrentSource.Version.MinorNum.ToString();
				}
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// The TWAIN protocol version of the current TWAIN source
		/// </summary>
		public string CurrentTwainProtocol
		{
			get
			{
				if ((scannerSession != null) && (scannerSession.CurrentSource != null))
				{
					return scannerSession.CurrentSource.ProtocolMajor.ToString() + "." +
						   scannerSession.CurrentSource.ProtocolMinor.ToString();
				}
				else
					return string.Empty;
			}
		}

		/// <summary>
		/// Close the scanner
		/// </summary>
		public void Close()
		{
			// close TWAIN cloud
			try
			{
                Console.WriteLine("Close TWAIN Control");
				if (scannerSession != null)
				{
                    Console.WriteLine(" - close source");
					// The source is closed before the control is disposed. Afterwards the field is
					// null, so Dispose skips it.
					scannerSession.CloseSource();
                    
                    Console.WriteLine(" - dispose");
					scannerSession.Dispose();
                    
                    Console.WriteLine(" - set null");
					scannerSession = null;
					sessionOpen = false;
				}
			}
			catch (Exception ex)
			{
                Console.WriteLine("***********************************");
                Console.WriteLine("EXCEPTION : ScannerImageMan.Close()");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine();

				tmMessage.LogError(ex, "ScannerImageMan.Close()");
				// Even on failure the session reference is dropped, so members report no scanner.
				scannerSession = null;
			}
		}

		#endregion
		#endregion

		#region scanning
        /// <summary>
        /// Start scanning
        /// Loads as many pages as can be loaded
        /// - stops once all pages are scanned
        /// - stops if 'stop' boolean is set
        /// </summary>
        /// <returns>bool : Success</returns>
        public bool Scan()
        {
	        try
	        {
		        // Clear resets stop, so a Stop request made before Scan does not carry into this
		        // run.
		        Clear();
		        // Settings are reapplied on every scan; this also refreshes duplexSet before the
		        // collection below is built. A throw here lands in the catch and returns false.
		        setStandardProperties();
		        images = new ImageCollection(duplexSet, ScannerName);
				// Messages from the collection are forwarded unchanged as progress events.
				images.ImageCollectionMessage += new ScannerProgress(images_ImageCollectionMessage);
            	
                #region Check for paper in feeder and scanner online
		        // This queries the device unless an Online result is already cached.
		        if (!IsOnline && !stop)
		        {
					progressMessage = VelvoVex.Language.GetText("ta.alog.ensure.snr.on", "Please ensure the scanner is properly connected and switched on");
	                OnScannerProgressEvent(progressMessage);
	                // Lets the UI repaint the message before returning.
	                System.Windows.Forms.Application.DoEvents();

			        return false;
		        }

		        // paper load check???
		        if (scannerSettings.HasFeeder && !FeederLoaded && !stop)
		        {
					progressMessage = VelvoVex.Language.GetText("ta.alog.scnr.load.fdr", "Please load feeder");
	                OnScannerProgressEvent(progressMessage);
	                System.Windows.Forms.Application.DoEvents();

			        return false;
		        }
		        #endregion

		        if (stop)
		        {
					progressMessage = VelvoVex.Language.GetText("ta.alog.scnr.stpd", "Scanning was stopped!");
	                OnScannerProgressEvent(progressMessage);
			        return false;
		        }

				progressMessage = VelvoVex.Language.GetText("ta.alog.scnr.srtd", "Started Scanning");
	            OnScannerProgressEvent(progressMessage);

		        // Ends when scanPage gets no image or stop becomes true. Each page is handled
		        // completely before stop is checked again.
		        while (!stop)
		        {
			        if (!scanPage())
				        break;

		            // Pumps UI messages between pages, which is where a Stop button handler can
		            // run and set stop.
		            System.Windows.Forms.Application.DoEvents();
		        }

		        // Closing the source and setting stop mark the run as finished. The method still
		        // returns true when zero pages were scanned.
		        scannerSession.CloseSource();
		        stop = true;

		    	progressMessage = VelvoVex.Language.GetText("ta.alog.scnr.cmplt", "Scanning complete");
	            OnScannerProgressEvent(progressMessage);
		        return true;
	        }
	        catch (Exception ex)
	        {
		        tmMessage.LogError(ex, "Scanner.Scan");
		        Console.WriteLine(ex.StackTrace);

		        // The exception text becomes the visible progress message.
		        progressMessage = ex.Message;
                OnScannerProgressEvent(progressMessage);
                return false;
	        }
	        finally
	        {
        		Console.WriteLine("Scanning complete.");
	        }
        }

        /// <summary>
        /// return the image collection
        /// </summary>
        public ImageCollection Images
        {
	        get { return images; }
        }
		#endregion

		#region scanner properties

		#region Feeder / duplex capability checks
		/// <summary>
		/// Check whether the Current Source UseADF == true
		/// </summary>
		/// <returns>feeder capable (bool)</returns>
		public bool FeederEnabled
		{
			get
			{
				try
				{
					if (scannerSession == null)
						return false;

                    Console.WriteLine("Scanner : Check if FeederEnabled");
                    Console.WriteLine(" - panasonic cheat");
                    string scnName = ScannerName;

                    // These four exact product names skip the query and report a feeder.
                    if ((scnName == "Panasonic KV-S1025C KV-S1020C") ||
                        (scnName == "Panasonic KV-S202xC S204xC") ||
                        (scnName == "Panasonic KV-S2048C 46C 28C 26C") ||
                        (scnName == "Panasonic S Series (32 bit)"))
                    {
                        return true;
                    }

                    Console.WriteLine(" - get twainControl.UseADF");
					// For other sources the control's UseADF value is the answer.
					bool useFeeder = scannerSession.UseADF;
				    return useFeeder;
				}
				catch (Exception ex)
				{
                    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.FeederEnabled");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scaner.DuplexEnabled");
					// Any exception closes the session, so later calls see null and return false.
					Close();
					return false;
				}
			}
		}


		/// <summary>
		/// Check whether the Current Source CapDuplexEnabled == true
		/// </summary>
		/// <returns>duplex capable (bool)</returns>
		public bool DuplexEnabled
		{
			get
			{
				try
				{
					if (scannerSession == null)
						return false;

                    Console.WriteLine("Scanner : Check if DuplexEnabled");
                    Console.WriteLine(" - panasonic cheat");

                    string scnName = ScannerName;

                    // The same four names as in FeederEnabled report duplex without a query.
                    if ((scnName == "Panasonic KV-S1025C KV-S1020C") ||
                        (scnName == "Panasonic KV-S202xC S204xC") ||
                        (scnName == "Panasonic KV-S2048C 46C 28C 26C") ||
                        (scnName == "Panasonic S Series (32 bit)"))
                    {
                        return true;
                    }

                    Console.WriteLine(" - get use duplex");
					bool useDuplex = scannerSession.UseDuplex;
				    return useDuplex;
				}
				catch (Exception ex)
				{
				    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.DuplexEnabled");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scaner.DuplexEnabled");
					Close();

					return false;
				}
			}
		}

		/// <summary>
		/// Has duplex been set on the scanner
		/// get / set
		/// </summary>
		/// <returns>bool</returns>
		public bool Duplex
		{
			get
			{
				try
				{
					if (scannerSession == null)
						return false;

                    Console.WriteLine("Scanner : Check if Duplex");
                    Console.WriteLine(" - panasonic cheat");

                    string scnName = ScannerName;

                    if ((scnName == "Panasonic KV-S1025C KV-S1020C") ||
                        (scnName == "Panasonic KV-S202xC S204xC") ||
                        (scnName == "Panasonic KV-S2048C 46C 28C 26C") ||
                        (scnName == "Panasonic S Series (32 bit)"))
                    {
                        return true;
                    }

                    Console.WriteLine(" - twainControl.UseDuplex");

					object capability = null;
					DataType type = default(DataType);

                    Console.WriteLine(" - get capability");
					// A failed capability read counts as no duplex.
					if (!scannerSession.GetCapability(CAP_DUPLEX, ref capability, ref type))
						return false;

                    Console.WriteLine(" - read type");
                    Console.WriteLine(" - type : " + type.ToString());

					// Any DataType ordered at or below BOOL is treated as a plain integer, and
					// nonzero means duplex.
					if (type <= DataType.BOOL && ((int)capability != 0))
						return true;

					// The enumeration form counts as duplex when its current value is nonzero.
					if (capability is Enumeration && ((Enumeration)capability).Current != 0)
						return true;

					else
						return false;
				}
				catch (Exception ex)
				{
				    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.Duplex GET");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scanner.Duplex - GET");
					Close();

					return false;
				}
			}
			set
			{
				try
				{
					// Ignored when there is no session. Unlike the getters, a failure here is only
					// logged and the session stays open.
					if (scannerSession != null)
						scannerSession.UseDuplex = value;
				}
				catch (Exception ex)
				{
				    Console.WriteLine("******************************");
                    Console.WriteLine("EXCEPTION : Scanner.Duplex SET");
				    Console.WriteLine("Failed to set duplex to: " + value.ToString());
                    Console.WriteLine(ex.Message);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scanner.Duplex - set");
				}
			}
		}
		#endregion

		/// <summary>
		/// Is the feeder loaded ?
		/// </summary>
		public bool FeederLoaded
		{
			get
			{
				try
				{
					if (scannerSession == null)
						return false;

					object capability;
					DataType type;


					// A failed read counts as not loaded.
					if (!scannerSession.GetCapability(Capabilities.FEEDERLOADED, out capability, out type))
						return false;

					// Only a BOOL result with a nonzero value means paper is present.
					if (type == DataType.BOOL && ((int)capability != 0))
						return true;

					else
						return false;
				}
				catch (Exception ex)
				{
				    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.FeederLoaded");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scaner.DuplexEnabled");
					Close();

					return false;
				}
			}
		}

		/// <summary>
		/// Check whether the scanner is online
		/// </summary>
		public bool IsOnline
		{
			get
			{
				try
				{
					if (scannerSession == null)
					{
						// With no session, the cache is reset, so a later session queries afresh.
						isOnline = ScannerOnline.Unknown;
						return false;
					}

                    Console.WriteLine("Scanner : Check is online");
					// Only an Online result is cached, so once Online is stored the device is not
					// asked again until the session is gone or an exception resets the state. An
					// Offline result is queried again on the next call.
					if (isOnline == ScannerOnline.Online)
					{
	                    Console.WriteLine(" - use cached result : " + isOnline.ToString());

						if (isOnline == ScannerOnline.Online)
							return true;
						else
							return false;
					}

					// Writes the source's protocol and version to the console for diagnosis only;
					// the result does not depend on it.
					if (scannerSession.CurrentSource != null)
					{
						Console.WriteLine();
						Console.WriteLine("   TWAIN Version     : " + scannerSession.CurrentSource.ProtocolMajor.ToString() + "." +
																		   scannerSession.CurrentSource.ProtocolMinor.ToString());
						Console.WriteLine("   Panasonic Version : " + scannerSession.CurrentSource.Version.MajorNum.ToString() + "." +
																	   scannerSession.CurrentSource.Version.MinorNum.ToString());
						Console.WriteLine();
					}

					object capability;
					DataType type;

	                Console.WriteLine(" - get capability");
					// Online only when the read succeeds, the type is BOOL and the value is
					// nonzero. Every other outcome stores Offline.
					if (scannerSession.GetCapability(Capabilities.DEVICEONLINE, out capability, out type))
					{
						Console.WriteLine(" - type : " + type.ToString());

						if (type == DataType.BOOL && ((int)capability != 0))
						{
							isOnline = ScannerOnline.Online;
							return true;
						}
					}

					isOnline = ScannerOnline.Offline;
					return false;
				}
				catch (Exception ex)
				{
				    Console.WriteLine("********************************");
                    Console.WriteLine("EXCEPTION : Scaner.IsOnline GET");
                    Console.WriteLine(ex.Message);
                    Console.WriteLine(ex.StackTrace);
                    Console.WriteLine();

					tmMessage.LogError(ex, "Scanner.IsOnline");

					// An exception marks the scanner Offline and closes the session.
					isOnline = ScannerOnline.Offline;
					Close();

					return false;
				}
			}
		}

        public bool ScannerSet
        {
            get { return scanner_set; }
        }

		/// <summary>
		/// Takes the settings from the database and sets the scanner properties accordingly
		/// </summary>
		private void setStandardProperties()
		{
		    try
		    {
				Console.WriteLine("Set Scanner Properties : " + ScannerName);
				Console.WriteLine("--------------------------------------------------------------------");
				Console.WriteLine(scannerSession.AppName);

				// Reselects only when the live source differs from the requested name; a name with
				// no match leaves the current source.
				if (CurrentSourceName != selectedScannerName)
			    {
				    selectSourceByName(selectedScannerName);
			    }

			    scannerSession.UserInterface = default(UserInterfaces);

			    scannerSession.ShowIndicators = false;

				// When the device is not online, nothing is configured and scanner_set and
				// duplexSet keep their old values.
				if (IsOnline)
				{
					if (scannerSettings.ScanDuplex)
					{
						// Duplex is only switched on here, never off.
						scannerSession.UseDuplex = true;
					}

					// --- set these defaults on the source first ---
					scannerSession.ScaleUnit = Units.INCHES;
					scannerSession.PaperSize = PaperSizes.A5;
					scannerSession.UseADF = scannerSettings.HasFeeder;
					scannerSession.PixelType = PixelTypes.BlackWhite;
					scannerSession.Resolution = 400;
					scannerSession.Brightness = (float)scannerSettings.Brightness;
					scannerSession.Contrast = (float)scannerSettings.Contrast;
					// 32767 is the largest signed 16-bit value.
					scannerSession.MaxPages = 32767;

			    // Return values of AttemptToSet are ignored, so a refused capability does not stop
			    // setup. A later call on the same capability replaces an earlier one.
			    AttemptToSet(ICAP_OVERSCAN, TWOV_ALL, DataType.INT32); // remove edge border BEFORE trying to deskew ???
                AttemptToSet(Capabilities.PAPERDETECTABLE, false, DataType.BOOL); //n.b.  dont want it always telling me no paper present !!!
			    AttemptToSet(Capabilities.UIControllable, false, DataType.BOOL);
			    AttemptToSet(Capabilities.AUTOFEED, scannerSettings.HasFeeder, DataType.BOOL);
			    AttemptToSet(ICAP_AUTOMATICBORDERDETECTION, false, DataType.BOOL);

			    // The area comes from settings in left, top, right, bottom order, in inches.
			    if (scannerSettings.SetArea)
			    {
				    scannerSession.ScaleUnit = Units.INCHES;
				    scannerSession.SetScanArea(scannerSettings.AreaLeft, scannerSettings.AreaTop,
										       scannerSettings.AreaRight, scannerSettings.AreaBottom);
			    }

			    AttemptToSet(ICAP_NOISEFILTER, TWNF_LONEPIXEL, DataType.INT32);
			    AttemptToSet(ICAP_IMAGEFILTER, TWIF_HIGHPASS, DataType.INT32);

			    // The stored threshold plus the global offset; for example, 128 with an offset of
			    // 10 sends 138.
			    int threshold = scannerSettings.Threshold;
                
                // offset might be useful depending on the quality of the scan
                threshold += TM.Settings.tmSettings.ScannerSource.ThresholdOffset;

				AttemptToSet(Capabilities.Threshold, threshold, DataType.INT32);

			    if (scannerSettings.AutoBright)
			    {
				    // Sent only when AutoBright is true, so false is never pushed to the source.
				    AttemptToSet(Capabilities.AutomaticBrightness, scannerSettings.AutoBright, DataType.BOOL);
			    }

			    if (scannerSettings.Overscan)
			    {
				    AttemptToSet(ICAP_OVERSCAN, true, DataType.BOOL);
			    }

			    #region Fujitsu specific
			    // Keyed on the globally configured scanner name, not selectedScannerName, with a
			    // case-sensitive prefix test. It overrides the overscan, deskew, border and filter
			    // values set above.
			    if (tmSettings.ScannerSource.ScannerName.StartsWith("FUJITSU"))
			    {
				    AttemptToSet(ICAP_OVERSCAN, true, DataType.BOOL);
				    // Overscan is sent twice, first as BOOL and then as the enumeration type.
				    // Whichever the source accepts last stands.
				    AttemptToSet(ICAP_OVERSCAN, TWOV_ALL, TWTY_INT32_ENUMERATION);

				    AttemptToSet(ICAP_AUTOMATICDESKEW, true, DataType.BOOL);
				    AttemptToSet(ICAP_AUTOMATICBORDERDETECTION, true, DataType.BOOL);

				    AttemptToSet(ICAP_NOISEFILTER, TWNF_AUTO, DataType.INT32);
				    AttemptToSet(ICAP_IMAGEFILTER, TWIF_AUTO, DataType.INT32);
				    AttemptToSet(ICAP_IMAGEFILTER, TWIF_AUTO, DataType.INT32);
			    }

			    // This branch also replaces the stored brightness and contrast with 0, and the
			    // computed threshold with 150.
			    if (tmSettings.ScannerSource.ScannerName.StartsWith("Canon"))
			    {
				    AttemptToSet(ICAP_OVERSCAN, true, DataType.BOOL);
				    AttemptToSet(ICAP_OVERSCAN, TWOV_ALL, TWTY_INT32_ENUMERATION);

				    AttemptToSet(ICAP_AUTOMATICDESKEW, false, DataType.BOOL);
				    AttemptToSet(ICAP_AUTOMATICBORDERDETECTION, false, DataType.BOOL);

				    AttemptToSet(ICAP_NOISEFILTER, TWNF_NONE, DataType.INT32);
				    AttemptToSet(ICAP_IMAGEFILTER, TWIF_NONE, DataType.INT32);

				    scannerSession.Brightness = 0;
				    scannerSession.Contrast = 0;
				    AttemptToSet(Capabilities.Threshold, 150, DataType.INT32);
			    }
			    #endregion

				// Because it goes through DuplexEnabled, the four fixed product names always give
				// true.
				duplexSet = DuplexEnabled;
                scanner_set = true;
		        Console.WriteLine("Scanner.setProperties : Complete");
		        Console.WriteLine();
				}
			}
		    catch (Exception ex)
		    {
		        Console.WriteLine("*********************************");
                Console.WriteLine("EXCEPTION : Scanner.setProperties");
                Console.WriteLine(ex.Message);
                Console.WriteLine(ex.StackTrace);
                Console.WriteLine();

				tmMessage.LogError(ex, "Scanner.setProperties");
				rrMessageBox.Show(ex.Message);
                // Rethrows after the message box, so LoadScanner or Scan handle the failure.
                throw ex;
            }
        }

		/// <summary>
		/// Sets the capability, then reads it back to build a diagnostic text. That text is printed
		/// only when an exception occurs, and the read-back never changes the result. Returns
		/// whether the set call succeeded.
		/// </summary>
		private bool AttemptToSet(long capability, object capabilityValue, DataType type)
		{
			bool setSuccess = false;
			bool checkSuccess = false;
			string cap = string.Empty;
			object capVal = null;
			DataType dt = default(DataType);

			string crlf = Environment.NewLine;

			try
			{
				Console.WriteLine(" - SetCapability : " + capability.ToString() + " to : " + capabilityValue.ToString());
				setSuccess = scannerSession.SetCapability(capability, capabilityValue, type);
				if (!setSuccess)
				{
					cap += "   LastError: ";
					// The source's last condition code is recorded when the set is refused.
					cap += scannerSession.LastError.ConditionCode.ToString() + crlf;
				}

				// reads it back as a check
				cap += "   Check" + crlf;
				// The read-back uses the same capability id, and its result only goes into the
				// diagnostic text.
				checkSuccess = scannerSession.GetCapability(capability, ref capVal, ref dt);
				cap += "    get        : " + checkSuccess.ToString() + crlf;

				if (checkSuccess)
				{
					cap += "    value is   : " + capVal.ToString() + crlf;
					cap += "    type       : " + dt.ToString() + crlf;
				}
			}
			catch (Exception ex)
			{
				Console.WriteLine("   EXCEPTION");
				Console.WriteLine("   " + ex.Message);
				Console.WriteLine(cap);
				Console.WriteLine("   LastError: " + scannerSession.LastError.ConditionCode.ToString());
			}

			return setSuccess;
		}

		/// <summary>
		/// Converts the capabilities enum to its numeric id and reuses the long overload.
		/// </summary>
		private bool AttemptToSet(Capabilities capability, object capabilityValue, DataType type)
		{
		    Console.WriteLine(" - SetCapability : " + capability.ToString());
			return AttemptToSet((long)capability, capabilityValue, type);
		}
		#endregion


		public string ProgressMessage
		{
			get {return progressMessage;}
		}

		/// <summary>
		/// Setting true from the UI ends the scan loop after the current page finishes.
		/// </summary>
		public bool Stop
		{
			set {stop = value;}
			get {return stop;}
		}

		public int ImageCount
		{
			get {return imageCount;}
		}

		#region private scan prodcedures

		private bool scanPage()
		{
			// A null image from the source ends scanning.
			System.Drawing.Image im = scannerSession.ScanPage();
			if (im != null)
			{
				processPage(im);
				return true;
			}
			else
				return false;
		}

		private void processPage(System.Drawing.Image im)
		{
			try
			{
				images.Add(im);

				imageCount++;

				// Numbering assumes the sides alternate. For example, count 1 is page 1 front,
				// count 2 is page 1 back, and count 3 gives (3+1)/2 = 2, page 2 front.
				bool front = ((imageCount % 2) != 0);
				int pageNumber = ((imageCount + 1)/2);

				string sPage = VelvoVex.Language.GetText("words.scanned.page", "Scanned Page");
				if (front)
				{
					progressMessage = sPage + " " + pageNumber.ToString() + ":" + VelvoVex.Language.GetText("front", "front");
				}
				else
				{
					progressMessage = sPage + " " + pageNumber.ToString() + " " + VelvoVex.Language.GetText("back", "back");
				}

				OnScannerProgressEvent(progressMessage);
			}
			catch (Exception ex)
			{
				// A failure is logged and the loop continues; the page may already be in the
				// collection.
				tmMessage.LogError(ex, "Scanner.ProcessPage");
				Console.WriteLine(ex.ToString());
				Console.WriteLine(ex.StackTrace);
			}
		}

		private void scannerSession_ScanComplete(object sender, EventArgs e)
		{
			// Sets the shared flag so the Scan loop exits at its next check.
			stop = true;
		}

		private void scannerSession_ScanCancelled(object sender, EventArgs e)
		{
			stop = true;
		}

		private void images_ImageCollectionMessage(string message)
		{
			// Relays collection messages through this class's progress event.
			OnScannerProgressEvent(message);
		}
		#endregion
	}
}
