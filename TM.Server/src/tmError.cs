using System;

namespace TM.Server {
    /// <summary>011's name for sending an error to the server: the same as tmMessage.LogError.</summary>
    public class tmError {
        public static void Log(Exception x, string location) {
            tmMessage.LogError(x, location);
        }

        public static void Log(Exception x, string location, string compCode) {
            tmMessage.LogError(x, location, compCode);
        }
    }
}
