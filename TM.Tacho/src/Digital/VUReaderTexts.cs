/*
 * String constants and a status enum for the VU reader screen. CodeLookups holds the language
 * tokens and DCLanguage the English defaults. The two classes line up member by member under
 * matching names, so each token has its default under the same name. The connecting text is the
 * one pair whose names differ: krConnectingTo against krConnectingToZenvaViaVuThroughSerialPort.
 */
namespace TM.Tacho.Digital
{
    /// <summary>The VU reader's state shown in its status line.</summary>
    public enum VuMessageState
    {
        /// <summary>
        /// No values are given, so the members take 0, 1 and 2 in declaration order.
        /// </summary>
        msgOK,
        msgCancelled,
        msgError
    }

    /// <summary>Language tokens of the VU reader's texts.</summary>
    public static class CodeLookups
    {
        public const string krClose = "vureader.close";
        public const string krConnectingTo = "vureader.connectingto";
        public const string krError = "vureader.error";
        public const string krProgressBar = "vureader.progressbar";
        public const string krStartButtonStart = "vureader.start";
        public const string krStartButtonStop = "vureader.stop";
        public const string krVuReaderProductName = "vureader.productname";
        public const string krVuStateError = "vureader.state.error";
        public const string krVuStateReady = "vureader.state.ready";
        /// <summary>
        /// Its English default in DCLanguage reads "Cancelled", not "Warning".
        /// </summary>
        public const string krVuStateWarning = "vureader.state.warning";
        public const string krZenvaViaUtilities = "vureader.utilities";
    }

    /// <summary>The VU reader's default (English) texts, used when the language file has none.</summary>
    public static class DCLanguage
    {
        public const string krClose = "Close";
        /// <summary>
        /// The % mark sits inside the text, and nothing in this class replaces it.
        /// </summary>
        public const string krConnectingToZenvaViaVuThroughSerialPort = "Connecting % to the VU through the serial port";
        public const string krError = "Error";
        public const string krProgressBar = "progressBar";
        public const string krStartButtonStart = "Start";
        public const string krStartButtonStop = "Stop";
        public const string krVuReaderProductName = "VU Reader";
        public const string krVuStateError = "Error";
        public const string krVuStateReady = "Ready";
        public const string krVuStateWarning = "Cancelled";
        public const string krZenvaViaUtilities = "Utilities";
    }
}
