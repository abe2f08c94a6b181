/*
 * Holds the chart analyser's options and stores each one as a named flag through the Flags class.
 * Every option has a public default constant that serves as its field initializer, so a new
 * instance carries the defaults. Load builds an instance from the flags read over a given
 * connection and falls back to a default instance if any read throws. Save writes every option
 * back as a string, and GetEventState turns the stored event-state text back into an
 * ActivityStates value.
 */
using System;
using VelvoVex;
using VelvoVex.Controls.MessageBox;
using VelvoVex.SQL;

namespace TM.Objects.Tacho
{
    /// <summary>
    /// Applications settings for the Chart Analyser
    /// </summary>
    public class AnalyserSettings
    {
        #region Constants

        /// <summary>
        /// These are the flag names under which each option is stored. Load and Save must use the
        /// same name for an option, or the option will not round-trip.
        /// </summary>
        const string flagMinTraceLength = "anl_min_trace_length";
        const string flagShortValidPeriod = "anl_short_valid_period";
        const string flagStartPlace = "anl_start_place";
        const string flagEndPlace = "anl_end_place";
        const string flagEventState = "anl_event_state";
        const string flagAutoCorrect24Chart = "anl_auto_correct_24_chart";
        const string flagRemovePoaSymbol = "anl_remove_poa_symbol";
        const string flagAnalyseResizedImage = "anl_use_resized_image";
        const string flagRemoveShortRest = "anl_remove_short_rest";
        const string flagRemoveShortPOA = "anl_remove_short_poa";
        const string flagDefaultScanDate = "anl_default_scan_date";
        const string flagDriverSiteAsPlace = "anl_drv_site_as_place";

        public const int DefaultMinimumTraceLength = 60;
        public const int DefaultShortestValidPeriod = 30;
        public const string DefaultStartPlace = "";
        public const string DefaultEndPlace = "";
        public const ActivityStates DefaultEventState = ActivityStates.DriverSingle;
        public const bool DefaultAutoCorrect24Chart = true;
        public const bool DefaultAutoRemovePOASymbol = true;
        public const bool DefaultAnalyseResizedImage = true;
        public const bool DefaultRemoveShortRest = false;
        public const bool DefaultRemoveShortPOA = false;
        public const bool DefaultDriverSiteAsPlace = true;
        public const bool DefaultScanDate = true; 

        #endregion //Constants

        #region Variables

        int minimumTraceLength = DefaultMinimumTraceLength;
        int shortestValidPeriod = DefaultShortestValidPeriod;
        string startPlace = DefaultStartPlace;
        string endPlace = DefaultEndPlace;
        ActivityStates eventState = DefaultEventState;
        bool autoCorrect24Chart = DefaultAutoCorrect24Chart;
        bool autoRemovePOASymbol = DefaultAutoRemovePOASymbol;
        bool analyseResizedImage = DefaultAnalyseResizedImage;
        bool removeShortRest = DefaultRemoveShortRest;
        bool removeShortPOA = DefaultRemoveShortPOA;
        bool driverSiteAsPlace = DefaultDriverSiteAsPlace;

        #endregion //Variables

        #region Constructor

        public AnalyserSettings()
        {
        }
        #endregion //Constructor

        #region Public Properties

        public int MinimumTraceLength
        {
            get { return minimumTraceLength; }
            set { minimumTraceLength = value; }
        }

        public int ShortestValidPeriod
        {
            get { return shortestValidPeriod; }
            set { shortestValidPeriod = value; }
        }

        public string StartPlace
        {
            get { return startPlace; }
            set { startPlace = value; }
        }

        public string EndPlace
        {
            get { return endPlace; }
            set { endPlace = value; }
        }

        public ActivityStates EventState
        {
            get { return eventState; }
            set { eventState = value; }
        }

        public bool AutoCorrect24Chart
        {
            get { return autoCorrect24Chart; }
            set { autoCorrect24Chart = value; }
        }

        public bool AutoRemovePOASymbol
        {
            get { return autoRemovePOASymbol; }
            set { autoRemovePOASymbol = value; }
        }

        public bool AnalyseResizedImage
        {
            get { return analyseResizedImage; }
            set { analyseResizedImage = value; }
        }

        public bool RemoveShortRest
        {
            get { return removeShortRest; }
            set { removeShortRest = value; }
        }

        public bool RemoveShortPOA
        {
            get { return removeShortPOA; }
            set { removeShortPOA = value; }
        }

        public bool DriverSiteAsPlace
        {
            get { return driverSiteAsPlace; }
            set { driverSiteAsPlace = value; }
        }

        /// <summary>
        /// An auto-property with no initializer, so it is false on a new instance. Load sets it
        /// from flagDefaultScanDate.
        /// </summary>
        public bool DefaultAsScanDate { get; set; } 

        #endregion //Public Properties

        #region Public Methods

        /// <summary>
        /// Loads all settings from the database
        /// </summary>
        public static AnalyserSettings Load(SqlConnection sqlCon)
        {
            AnalyserSettings loadedSettings = new AnalyserSettings();

            // An exception from any read throws away the values already read and returns a fresh
            // default instance, so the settings are never partly loaded.
            try
            {
                Flags fs = new Flags(sqlCon);

                // The numbers from GetFlagInt32 are stored without any range check.
                loadedSettings.MinimumTraceLength = fs.GetFlagInt32(flagMinTraceLength);
                loadedSettings.ShortestValidPeriod = fs.GetFlagInt32(flagShortValidPeriod);
                loadedSettings.StartPlace = fs.GetFlag(flagStartPlace);
                loadedSettings.EndPlace = fs.GetFlag(flagEndPlace);
                // The stored text is the enum name that Save wrote; GetEventState maps any text it
                // does not recognise to DriverSingle.
                loadedSettings.EventState = GetEventState(fs.GetFlag(flagEventState));
                loadedSettings.AutoCorrect24Chart = fs.GetFlagBool(flagAutoCorrect24Chart);
                loadedSettings.AutoRemovePOASymbol = fs.GetFlagBool(flagRemovePoaSymbol);
                loadedSettings.AnalyseResizedImage = fs.GetFlagBool(flagAnalyseResizedImage);
                // These lines assign the fields directly; the matching properties are plain
                // setters, so the effect is the same.
                loadedSettings.removeShortRest = fs.GetFlagBool(flagRemoveShortRest);
                loadedSettings.removeShortPOA = fs.GetFlagBool(flagRemoveShortPOA);
                loadedSettings.driverSiteAsPlace = fs.GetFlagBool(flagDriverSiteAsPlace);
                loadedSettings.driverSiteAsPlace = fs.GetFlagBool(flagDriverSiteAsPlace);
                // Unlike the other reads, this one uses the GetFlagBool overload, passing "*" and
                // DefaultScanDate.
                loadedSettings.DefaultAsScanDate = fs.GetFlagBool("*", flagDefaultScanDate, DefaultScanDate);

            }
            catch (Exception)
            {
                loadedSettings = new AnalyserSettings();
            }

            return loadedSettings;
        }

        /// <summary>
        /// Save all analyser settings to the database
        /// </summary>
        public void Save(SqlConnection sqlCon)
        {
            // Flags are written one at a time, so an exception part way through leaves the earlier
            // flags saved and the later ones unchanged.
            try
            {
                Flags fs = new Flags(sqlCon);

                fs.SaveFlag(flagMinTraceLength, MinimumTraceLength.ToString());
                fs.SaveFlag(flagShortValidPeriod, ShortestValidPeriod.ToString());
                fs.SaveFlag(flagStartPlace, StartPlace);
                fs.SaveFlag(flagEndPlace, EndPlace);
                // Enum and bool values are stored through ToString, for example "CoDriver" or
                // "True", which is the text Load reads back.
                fs.SaveFlag(flagEventState, EventState.ToString());
                fs.SaveFlag(flagAutoCorrect24Chart, AutoCorrect24Chart.ToString());
                fs.SaveFlag(flagRemovePoaSymbol, AutoRemovePOASymbol.ToString());
                fs.SaveFlag(flagAnalyseResizedImage, AnalyseResizedImage.ToString());
                fs.SaveFlag(flagRemoveShortRest, RemoveShortRest.ToString());
                fs.SaveFlag(flagRemoveShortPOA, RemoveShortPOA.ToString());
                fs.SaveFlag(flagDriverSiteAsPlace, DriverSiteAsPlace.ToString());
                fs.SaveFlag(flagDefaultScanDate, DefaultAsScanDate.ToString());

            }
            catch (Exception ex)
            {
                // The error is shown to the user and is not rethrown, so callers get no signal
                // that saving failed.
                rrMessageBox.Show(Language.GetText("anlset.save.err", 
                                    "Could not save the Analyser Settings!") + "\r\n\r\n" + ex.Message);
            }
        }

        public static ActivityStates GetEventState(string eventState)
        {
            // Matches the exact enum names that Save writes. Any other text, including null or an
            // empty flag, yields DriverSingle, the same value as DefaultEventState.
            switch (eventState)
            {
                case "DriverSingle":
                    return ActivityStates.DriverSingle;
                case "CoDriver":
                    return ActivityStates.CoDriver;
                case "DriverCrew":
                    return ActivityStates.DriverCrew;
            }

            return ActivityStates.DriverSingle;
        }

        #endregion //Public Methods

    }
}
