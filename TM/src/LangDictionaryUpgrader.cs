/*
 * Brings the language dictionary stored in the database up to the newest version by applying
 * encrypted upgrade files in order. RunUpgrade reads the stored version through
 * GetLanguageVersion. For each hard-coded target newer than that version, it decrypts the matching
 * file from the lang folder under the startup path, passes it to the language loader, and records
 * the target as the new stored version. A progress window stays open for the whole run, and any
 * failure is logged, kept in Error and reported as false.
 */
using System;
using System.Collections.Generic;
using System.Text;
using VelvoVex;
using VelvoVex.SQL;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using TM.Server;

namespace TM
{
    public class LangDictionaryUpgrader
    {
        VelvoVex.EventLogger  UpgradeLog;
        /// <summary>
        /// Stays null until a RunUpgrade fails, and a later successful run does not clear it.
        /// </summary>
        Exception       error = null;

        Linkage                 L;
        
        public LangDictionaryUpgrader(Linkage link)
        {
            L = link;
            
            UpgradeLog = new VelvoVex.EventLogger(true, "tm-lang-updrade");
            UpgradeLog.LogEvent("---------------------------------------");
            UpgradeLog.LogEvent("Local Language Dictionary Upgrade");
            UpgradeLog.LogEvent("---------------------------------------");
        }

        /// <summary>
        /// Returns the last error
        /// </summary>
        public Exception Error
        {
            get { return error; }
        }

        public bool RunUpgrade()
        {
            string                              CurrentVersion;
            string                              CurrentFilename;

            UpdateMessage                       U = new UpdateMessage();
            MemoryStream                        MS = null;
            string                              StartupPath;
            ArrayList                           TargetVersions;
            VelvoVex.Tools.Language.LangLoader        LL;
            
            try
            {
                // Create Update window
                U.Label1 = Language.GetText("upd.langdict", "Upgrading Language Dictionary");
                U.Label2 = Language.GetText("upd.plswait..", "Please wait...");
                U.Show();
                // Lets the progress window paint before the blocking upgrade work starts.
                Application.DoEvents();

                StartupPath     = Application.StartupPath;
                TargetVersions  = new ArrayList();

                // Targets must stay in ascending order with the same zero-padded widths, because
                // each one is compared as a string with the stored version. For example, a stored
                // "00.000.003" runs only 004, 005 and 006.
                TargetVersions.Add("00.000.002");
                TargetVersions.Add("00.000.003");
                TargetVersions.Add("00.000.004");
                TargetVersions.Add("00.000.005");
                TargetVersions.Add("00.000.006");

                if (!StartupPath.EndsWith("\\"))
                    StartupPath += "\\";
                StartupPath += "lang\\";

                // An empty stored version sorts before every target, so every upgrade file is
                // applied.
                CurrentVersion = GetLanguageVersion();

                // Log
                UpgradeLog.LogEvent("Current Version: " + CurrentVersion);

                // Load the translation loader
                LL = new VelvoVex.Tools.Language.LangLoader(L.SqlCon);
                
                // Go through each upgrade
                foreach (string TargetVersion in TargetVersions)
                {
                    // Fixed-width digit groups make this string ordering agree with numeric
                    // ordering. A target with a wider group would not sort numerically.
                    if (CurrentVersion.CompareTo(TargetVersion) < 0)
                    {
                        // Log
                        UpgradeLog.LogEvent("Run Upgrade: " + TargetVersion);
                        
                        // Create file name
                        string s        = TargetVersion.Replace(".", "_");

                        // For example, "00.000.004" becomes
                        // <startup>\lang\tm_lang_upgrade_00_000_004.tmlang.
                        CurrentFilename = StartupPath + "tm_lang_upgrade_" + s + ".tmlang";
                        if (!File.Exists(CurrentFilename))
                        {
                            Console.WriteLine(CurrentFilename);
                            // A missing file aborts the run, but targets already applied keep
                            // their recorded version, so the next run resumes from this target.
                            throw new Exception("File Does not exist");
                        }

                        // Decrypt data
                        VelvoVex.FileEncryptor.FileEncryption     FE;
                        FE = new VelvoVex.FileEncryptor.FileEncryption();
                        MS = FE.DecryptFile(CurrentFilename);

                        // Run upgrade
                        LL.RunUpdate(MS);

                        // Close buffers
                        MS.Close();
                        // Cleared so the finally block does not close the stream a second time.
                        MS = null;

                        // Update database
                        VelvoVex.Flags    DbFlags = new VelvoVex.Flags(L);
                        // The flag is updated after each file rather than once at the end, so a
                        // failure in a later file leaves the version of the last file actually
                        // applied.
                        DbFlags.UpdateFlag("lang_dictionary_version", TargetVersion);

                        // Log
                        UpgradeLog.LogEvent("Upgrade Done.");

                    }
                }

                return true;
            }
            catch (Exception err)
            {
                UpgradeLog.LogEvent("---------------------------------------");
                UpgradeLog.LogEvent("Error:");
                UpgradeLog.LogEvent("---------------------------------------");
                UpgradeLog.LogEvent(CommonFunctions.ExceptionToString(err));
                Console.WriteLine(err.Message);
                error = err;
                tmError.Log(err, "LangDictionaryUpgrader");
                return false;
            }
            finally
            {
                // Runs on both success and failure. It closes any stream left open when an
                // exception occurs between decryption and the Close call.
                U.Close();
                Application.DoEvents();

                if (MS != null)
                    MS.Close();
            }
        }

        /// <summary>
        /// Returns the current language dictionary version from the database
        /// </summary>
        /// <returns>The stored version, or an empty string if none is set</returns>
        public string GetLanguageVersion()
        {
            string      CurrentVersion = string.Empty;
            
            try
            {
                string      sqlQuery;

                sqlQuery = "SELECT value FROM flags WHERE name = 'lang_dictionary_version'";

                VelvoVex.SQL.rrDbDataReader sqlReader = L.SqlCon.Query(sqlQuery);

                // Only the first row is read. With no row, the result stays as the empty string,
                // which makes RunUpgrade apply every target.
                if (sqlReader.Read())
                    CurrentVersion = sqlReader.GetString(0);
                sqlReader.Close();

                return CurrentVersion;
            }
            catch (Exception err)
            {
                UpgradeLog.LogEvent("Exception: Getting language version");
                UpgradeLog.LogEvent(err.Message);
                // RunUpgrade catches this wrapped exception, logs it and returns false.
                throw new Exception("Error Attemting to get the current language version", err);
            }
        }
    }
}
