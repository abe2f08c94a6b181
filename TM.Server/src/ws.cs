using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using System.Timers;

namespace TM.Server {
    /// <summary>
    /// Session Manager for Main and Sync.  Remote Desktop is only loaded when
    /// needed.
    /// </summary>
    public class ws {
        #region Session Manager
        static WebSessionMono _wsMain;
        static WebSessionMono _wsSync;
        static WebSessionMono _wsRemoteD;


        /// <summary>
        /// Main and Sync are built once per process. In Local application mode the sync session is
        /// described as "Local".
        /// </summary>
        static ws() {
            string mainDescript = "Main";
            string syncDescript = "Sync";
            if (TM.Settings.tmSession.ApplicationMode == Settings.AppMode.Local) {
                syncDescript = "Local";
            }
            _wsMain = new WebSessionMono(mainDescript);
            _wsSync = new WebSessionMono(syncDescript);
        }

        public static WebSessionMono Main {
            get { return _wsMain; }
        }

        public static WebSessionMono Sync {
            get { return _wsSync; }
        }
        /// <summary>
        /// RemoteD is created on first access only.
        /// </summary>
        public static WebSessionMono RemoteD {
            get {
                if (_wsRemoteD == null)
                    _wsRemoteD = new WebSessionMono("RemoteD");
                return _wsRemoteD;
            }
        }

        public static void ResetSessions() {
            ws.Main.ResetSession();
            ws.Sync.ResetSession();
            // This tests the field, not the property, so resetting does not create a RemoteD
            // session that was never used.
            if (_wsRemoteD != null)
                ws.RemoteD.ResetSession();
        }
        #endregion
    }

    public class wsData {
        /// <summary>
        /// Sadly when the server receives a date=0 it will convert to a specific date, and
        /// thus the round trip fails, when the client expects date=0 and gets back 1/1/1900
        /// (specifc to TachoMate Client, is null, from Server)
        /// Thus I may need to add client and server comparison to date columns to behave like null
        /// in the server.
        /// </summary>
        private static DateTime nullUTCDate;
        private static DateTime nullLocalDate;

        static wsData() {
            nullUTCDate = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            nullLocalDate = new DateTime(2000, 1, 1, 0, 0, 0, DateTimeKind.Local);
        }
        /// <summary>
        /// Null Date handling between Client and Server!
        /// SQL Server is set to 1/1/1900 it doesnt have a null value
        /// PHP seems to be set to 1/1/2000? from the FMS web site
        /// TachoMate can set a date to 0/0/0000 we treat this as a null value.
        /// ====> The Server dates set to nullable types!!!! Not sure I actually like that
        /// </summary>
        public static DateTime NullDate {
            // This is the local-kind sentinel, but it still compares equal to the UTC one in
            // IsNullDate.
            get { return nullLocalDate; }
        }

        /// <summary>
        /// DateTime equality compares ticks only and ignores Kind. Both sentinel checks therefore
        /// match any 2000-01-01 00:00:00, and a genuine midnight on that date reads as null.
        /// </summary>
        public static bool IsNullDate(DateTime dt) {
            if (dt == DateTime.MinValue)
                return true;
            if (dt == nullUTCDate)
                return true;
            if (dt == nullLocalDate)
                return true;
            return false;
        }

        /// <summary>
        /// Sets Date to a null, WS_Base has a fetch client method that will
        /// check dates are null and set the server date to that of the client
        /// </summary>
        public static DateTime? GetNullDate(DateTime myDate) {
            if (IsNullDate(myDate))
                return null;
            return myDate;
        }
        /// <summary>
        /// These sentinel strings must stay in step with GetDateValue(string). Any other text goes
        /// to DateTime.Parse, which uses the current culture and throws FormatException if it
        /// cannot parse.
        /// </summary>
        public static DateTime? GetNullDate(string myDate) {
            switch (myDate) {
                case null:
                case "":
                case "0001-01-01 00:00:00":
                case "0002-01-01 00:00:00":
                case "0002-01-01 01:00:00":
                case "2000-01-01 01:00:00":
                    return null;
            }
            return DateTime.Parse(myDate);
        }
        public static object GetDateValue(DateTime myDate) {
            if (IsNullDate(myDate))
                return DBNull.Value;
            return myDate;
        }
        /// <summary>
        /// Non-sentinel strings are returned unparsed, so the database receives the text as given.
        /// </summary>
        public static object GetDateValue(string myDate) {
            switch (myDate) {
                case null:
                case "":
                case "0001-01-01 00:00:00":
                case "0002-01-01 00:00:00":
                case "0002-01-01 01:00:00":
                case "2000-01-01 01:00:00":
                    return DBNull.Value;
            }
            return myDate;
        }
        /// <summary>
        /// Cleans values prior to database write. Check class wsData for date values
        /// </summary>
        public static object GetValue(object val) {
            if (val == null)
                return DBNull.Value;
            return val;
        }
        /// <summary>
        /// Cleans values prior to a client read. Check class wsData for date values
        /// </summary>
        public static int? GetNullInt(int val) {
            // Both 0 and -1 mean no value, so a genuine 0 cannot be sent to the client.
            if (val == 0)
                return null;
            if (val == -1)
                return null;
            return val;
        }
        /// <summary>
        /// Some datasources require empty keys set to NULL instead of 0. 
        /// CleanKey will return DBNull.Value if 0 or -1 is given as a value
        /// </summary>
        /// <param name="val"></param>
        /// <returns></returns>
        public static object CleanKey(int val) {
            // Same 0 and -1 rule as GetNullInt, but the result goes to the database.
            if (val == 0)
                return DBNull.Value;
            if (val == -1)
                return DBNull.Value;
            return val;
        }

        /// <summary>
        /// In PHP timestamp data looks like 20080909112009
        /// </summary>
        /// <param name="myDate"></param>
        /// <returns></returns>
        public static string DateTimeToPhpTimestamp(DateTime myDate) {
            // HH is the 24-hour clock. For example, 9 Sep 2008 at 11:20:09 gives "20080909112009".
            return myDate.ToString("yyyyMMddHHmmss");
        }
        public static string SqlTimestampToPhpTimestamp(string myDate) {
            // Strips separators from SQL timestamp text. For example, "2008-09-09 11:20:09" gives
            // "20080909112009".
            return myDate.Replace("-", string.Empty).Replace(":", string.Empty).Replace(" ", string.Empty);
        }

        public static string ValueToSql(object val) {
            if (val == null)
                return "NULL";
            // Every non-null value becomes a quoted string literal with single quotes doubled, so
            // it's becomes 'it''s'. Numbers are quoted as well.
            return "'" + val.ToString().Replace("'", "''") + "'";
        }

        #region rrDataObjectField Manipulations

        /// <summary>
        /// Reads the value from the database empty can then be test for then the null values
        /// are then set to 0
        /// </summary>
        /// <param name="rrField"></param>
        /// <returns></returns>
        public static Int16 GetInt16(VelvoVex.Data.rrDataObjectField rrField) {
            if (!rrField.ValueIsEmpty)
                return rrField.ToInt16();
            // An empty field and a stored 0 both come back as 0.
            return (short)0;
        }
        public static Int16 GetInt16(Int16? i) {
            return (i == null ? (short)0 : (short)i);
        }
        public static Int32 GetInt32(VelvoVex.Data.rrDataObjectField rrField) {
            if (!rrField.ValueIsEmpty)
                return rrField.ToInt32();
            return 0;
        }
        public static Int32 GetInt32(Int32? i) {
            return (i == null ? 0 : (Int32)i);
        }
        public static Int64 GetInt64(VelvoVex.Data.rrDataObjectField rrField) {
            if (!rrField.ValueIsEmpty)
                return rrField.ToInt64();
            return 0;
        }
        public static DateTime GetDateTime(VelvoVex.Data.rrDataObjectField rrField) {
            if (!rrField.ValueIsEmpty)
                return rrField.ToDateTime();
            // An empty field maps to the UTC sentinel, which IsNullDate recognises, so a read
            // followed by GetDateValue writes DBNull again.
            return nullUTCDate;
        }
        public static DateTime GetDateTime(DateTime? dt) {
            if (dt == null)
                return nullUTCDate;
            return (DateTime)dt;
        }
        #endregion

        public static TM.Server.WebService4.WSString CreateWSString(string s) {
            TM.Server.WebService4.WSString st = new TM.Server.WebService4.WSString();
            st.DataValue = s;
            // ValueSet is true even when s is null, so a null argument is still flagged as
            // supplied.
            st.ValueSet = true;
            return st;
        }
        public static TM.Server.WebService4.WSInt CreateWSInt(int? i) {
            TM.Server.WebService4.WSInt wsi = new TM.Server.WebService4.WSInt();
            wsi.DataValue = i;
            wsi.ValueSet = true;
            return wsi;
        }
        public static TM.Server.WebService4.WSBool CreateWSBool(bool? b) {
            TM.Server.WebService4.WSBool wsi = new TM.Server.WebService4.WSBool();
            wsi.DataValue = b;
            wsi.ValueSet = true;
            return wsi;
        }
        public static TM.Server.WebService4.WSDateTime CreateWSDateTime(DateTime? d) {
            TM.Server.WebService4.WSDateTime wsdt = new TM.Server.WebService4.WSDateTime();
            wsdt.DataValue = d;
            wsdt.ValueSet = true;
            return wsdt;
        }
    }
    
    /// <summary>
    /// Creates a Crypted key to be passed into the web service.
    /// </summary>
    public class wsEncryption {

        public static byte[] IV = { 0x00, 0x01, 0x02, 0x03, 0x04, 0x05, 0x06, 0x07 };
        private static int wsETKeySize = 16;
        /// <summary>
        /// Triple DES provider for Web Encryption
        /// </summary>
        private static System.Security.Cryptography.TripleDESCryptoServiceProvider tripleDes = new System.Security.Cryptography.TripleDESCryptoServiceProvider();

        /// <summary>
        /// Encrypts the data
        /// </summary>
        /// <param name="data">This is the data that we want to 
        /// transform.
        /// 
        /// You would typically send a concatenated string
        /// </param>
        /// <param name="pass">The 16 byte key that we want to use
        /// in the encryption and decryption process</param>
        /// <returns></returns>
        static public string encrypt(string data, string pass) {
            try {
                int i;
                byte[] KeyByteArray = System.Text.Encoding.UTF8.GetBytes(data); //Our Encrypted Key 
                byte[] SecureKey = System.Text.Encoding.UTF8.GetBytes(pass); //Our strng secure key
                // The key is always 16 bytes. UTF-8 bytes of pass past the 16th are ignored, and
                // shorter passes are padded with zero bytes, so two passes sharing their first 16
                // bytes give the same key. Non-ASCII characters use more than one byte each.
                byte[] key = new byte[wsETKeySize];
                for (i = 0; i < wsETKeySize; i++) {
                    if (i < SecureKey.Length) {
                        //Valid data to encrypt with
                        key[i] = SecureKey[i];
                    } else {
                        //Blank data
                        key[i] = 0x00;
                    }
                }


                MemoryStream ms = new MemoryStream();

                CryptoStream cs = new CryptoStream(ms, tripleDes.CreateEncryptor(key, IV), CryptoStreamMode.Write);

                cs.Write(KeyByteArray, 0, KeyByteArray.Length);
                // FlushFinalBlock must run before ms.ToArray, or the last padded block is missing
                // from the result.
                cs.FlushFinalBlock();

                byte[] result = ms.ToArray();

                cs.Close();
                ms.Close();
                return Convert.ToBase64String(result);
            } catch (Exception ex) {
                throw new Exception("Encryption Failed: " + ex.Message, ex);
            }
        }

        /// <summary>
        /// Decrypt a string
        /// </summary>
        /// <param name="data">The string to decrypt</param>
        /// <param name="pass">This is the 16 byte key to use when decrypting</param>
        /// <returns></returns>
        static public string decrypt(string data, string pass) {
            try {
                byte[] SecureKey = System.Text.Encoding.UTF8.GetBytes(pass);
                // Input that is not valid Base64 throws here and is rewrapped by the catch below.
                byte[] KeyByteArray = Convert.FromBase64String(data);

                int i;
                byte[] key = new byte[wsETKeySize];
                for (i = 0; i < wsETKeySize; i++) {
                    if (i < SecureKey.Length) {
                        //Valid data to decrypt with
                        key[i] = SecureKey[i];
                    } else {
                        //Blank data
                        key[i] = 0x00;
                    }
                }

                MemoryStream ms = new MemoryStream();
                // Decryption only succeeds with a pass whose first 16 UTF-8 bytes match the ones
                // used by encrypt.
                CryptoStream cs = new CryptoStream(ms, tripleDes.CreateDecryptor(key, IV), CryptoStreamMode.Write);
                cs.Write(KeyByteArray, 0, KeyByteArray.Length);
                cs.FlushFinalBlock();
                string s = System.Text.Encoding.UTF8.GetString(ms.ToArray());
                cs.Close();
                ms.Close();


                return s;

            } catch (Exception ex) {
                // The original exception is kept as the inner exception, and its stack trace is
                // also copied into the message.
                throw new Exception("Decryption Failed: " + ex.Message + " Stack Trace : " + ex.StackTrace, ex);
            }
        }
    }
}
