/*
 * Opens worker calendar windows as MDI children of the linked main form, first checking how many
 * calendars are already open and whether the web server is reachable. The parameterless entry lets
 * the user pick a worker through a selection form and passes the chosen code to the overload. The
 * overload repeats both checks, maps the link code to a member code through the cache and shows a
 * maximized calendar. Web errors that carry an HTTP response, and other exceptions apart from the
 * rethrown case, become localized error boxes, and the cursor is reset on every exit.
 */
using System;
using System.Windows.Forms;
using VelvoVex;
using TM.Objects;
using TM.Objects.Tacho;
using TM.Settings;
using TM.Server;
using System.Data.SqlClient;
using TM.Tacho;
using TM.Admin.Forms.Company;
using TM.Admin.Forms.Worker;
using System.Net;
using VelvoVex.Data;

namespace TM.Tacho.WorkerCalendar
{
    public class clsCalendar
    {
        /// <summary>
        /// Supplies the SQL connection and the main form used as MDI parent and as the scope of the
        /// window count.
        /// </summary>
        private Linkage lnk;

        public clsCalendar(Linkage link)
        {
            lnk = link;
        }
        public void OpenCalendar()
        {
            if (!CheckWindowCountIsOk())
            {
                return;
            }
            DateTime lastUpload;
            if (!WebServerInfo.CheckServerIsUp(out lastUpload))
            {
                VelvoVex.Controls.MessageBox.rrMessageBox.Show(WebServerInfo.GetServerDownMessage(lastUpload));
                return;
            }
            int wcode;
            // The code arrives through the out parameter; a value of zero or below ends here with
            // no message.
            new frmSelectWorker(lnk.SqlCon, out wcode);

            if (wcode > 0)
            {
                // The overload runs the window-count and server checks again, so on this path each
                // runs twice.
                OpenCalendar(wcode);
            }

        }

        public void OpenCalendar(int lkMemCode)
        {
            int memCode;
            string sMessage;

            CalendarForm f;
            memCode = 0;

            try
            {
                if (!CheckWindowCountIsOk())
                {
                    return;
                }

                DateTime lastUpload;
                if (!WebServerInfo.CheckServerIsUp(out lastUpload))
                {
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(WebServerInfo.GetServerDownMessage(lastUpload));
                    return;
                }

                // A link code of zero or below falls through without opening anything or telling
                // the user.
                if (lkMemCode > 0)
                {
                    // A result of 0 means no member matched the link, which is reported with the
                    // WasDeleted text.
                    memCode = tmCache.GetMemberCode(lkMemCode, lnk.SqlCon);
                    if (memCode != 0)
                    {
                        f = new CalendarForm(lnk, memCode);
                        // A form whose constructor set LoadError is neither parented nor shown.
                        if (!f.LoadError)
                        {
                            f.MdiParent = lnk.MainForm;
                            f.WindowState = FormWindowState.Maximized;
                            f.Show();
                        }
                    }
                    else
                    {
                        VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText(Common.Tacho.MemLink.WasDeleted,
                            Common.Tacho.MemLink.WasDeleted_1));
                    }
                }
            }
            catch (WebException ex)
            {
                if (ex.Response is HttpWebResponse)
                {
                    HttpWebResponse response = (HttpWebResponse)ex.Response;

                    sMessage = Language.GetText(Common.MainForm.CommunicationError, Common.MainForm.CommunicationError_1, tmSettings.ServiceProductName);
                    sMessage += Environment.NewLine;
                    sMessage += Environment.NewLine;
                    sMessage += Language.GetText(Common.MainForm.CommunicationError_2, Common.MainForm.CommunicationError_3, response.StatusDescription);
                    // A 407 response appends a further paragraph to the same message rather than
                    // showing a separate box.
                    if (response.StatusCode == System.Net.HttpStatusCode.ProxyAuthenticationRequired)
                    {
                        //need to prompt for proxy details
                        sMessage += Environment.NewLine;
                        sMessage += Environment.NewLine;
                        sMessage += Language.GetText(Common.MainForm.CommunicationError_4, Common.MainForm.CommunicationError_5, tmSettings.ServiceProductName);
                    }

                    VelvoVex.Controls.MessageBox.rrErrorBox.Show(sMessage, Language.GetText(Common.Common.Error, Common.Common.Error_1), ex, tmSettings.ClientID);
                }
                else
                {
                    // This rethrow is not caught by the general handler below, so it reaches the
                    // caller after the finally block runs.
                    throw;
                }
            }
            catch (Exception ex)
            {
                Console.WriteLine(VelvoVex.CommonFunctions.ExceptionToString(ex));

                VelvoVex.Controls.MessageBox.rrErrorBox.Show(Language.GetText(Common.MainForm.CommunicationError, Common.MainForm.CommunicationError_1, tmSettings.ServiceProductName) + Environment.NewLine + Environment.NewLine + ex.Message, Language.GetText(Common.Common.Error, Common.Common.Error_1), ex, tmSettings.ClientID);
            }
            finally
            {
                // Runs on the early returns as well, so any cursor change made before them is
                // undone.
                VelvoVex.CommonFunctions.SetCursorToDefault();
            }
        }
        bool CheckWindowCountIsOk()
        {
            int i;
            int chCount = 0;
            // With no main form there are no MDI children to count, so no limit applies.
            if (lnk.MainForm == null)
            {
                return true;
            }
            foreach (Form f in lnk.MainForm.MdiChildren)
            {
                if (f is CalendarForm)
                {
                    chCount++;
                }
            }
            // Only CalendarForm children count: with 4 open a fifth is allowed, and with 5 open
            // the user is refused.
            if (chCount < 5)
            {
                return true;
            }
            else
            {
                {
                    // The same limit of 5 as the test above, inserted into the message text.
                    i = 5;
                    VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText(Common.Tacho.MemDetails.MaxWorkersHaveBeenOpened, Common.Tacho.MemDetails.MaxWorkersHaveBeenOpened_1, i.ToString()) + Environment.NewLine + Environment.NewLine + Language.GetText(Common.Tacho.MemDetails.ToContinueYouMust, Common.Tacho.MemDetails.ToContinueYouMust_1));
                    return false;
                }
            }
        }
    }
}
