/*
 * Builds the vehicle lookup for the admin forms. The constructor and the static search both take
 * the same field list from GetDefaultFields and a SQL-style filter string from
 * GetSearchDefaultFilter. That filter limits rows to the current company, can also limit them to a
 * media type, the user's permitted sites and a last-transaction date. SerachExistingVehicle passes
 * the filter to an rrSearch dialog and returns the chosen vehicle reference, or an empty string.
 * The NewForm overloads create frmVehicle editors from the connection and main form held by the
 * base class.
 */
using System;
using System.Collections;
using System.Data.OleDb;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;
using VelvoVex.Controls.Forms.Search;
using VelvoVex.Data;
using VelvoVex.Controls.MessageBox;

using TM.Objects;
using TM.Settings;

using Zenvavia.Model;
using TM.Server;

namespace TM.Admin.Forms.Vehicle
{
    public class clsVehicle : clsFormObject
    {
        #region Constructors
        public clsVehicle(SqlConnection sqlCon, Form mainForm)
            : base(sqlCon, mainForm, tmSettings.VehicleFormName, tmSettings.VehicleTableName)
        {
            // Both are set after the base constructor runs, so the inherited search starts with
            // the vehicle columns and a company filter that allows any media, with no chart mode
            // and no date limit.
            arrFields = GetDefaultFields();
            SearchFilter = GetSearchDefaultFilter(string.Empty, false, null);
        }

        /// <summary>
        /// A new list is built on each call, so each search gets its own copy.
        /// </summary>
        private static ArrayList GetDefaultFields()
        {
            return new ArrayList
            {
                tmSettings.VehicleReferenceField,
                tmSettings.VehicleTableName,
                tmSettings.VehicleDescriptionField,
                tmSettings.VehicleSiteIDField,
                tmSettings.VehicleHaulierIDField,
            };
        }

        /// <summary>
        /// Doubles single quotes so the value can sit inside a quoted SQL literal; for example
        /// can't becomes can''t. Null is returned as null.
        /// </summary>
        private static string EscapeSqlValue(string value)
        {
            return value == null ? value : value.Replace("'", "''");
        }

        /// <summary>
        /// The clause is built by appending text, starting with the company-code test followed by
        /// AND, so the media step that follows supplies the second operand.
        /// </summary>
        private static string GetSearchDefaultFilter(string vehicleMedia, bool chartMode, DateTime? activeDate)
        {
            string strFilter = string.Empty;
            strFilter += @"(" + tmSettings.VehicleCompanyCodeField + "='" + EscapeSqlValue(tmCompany.CompanyCode) + @"')";
            strFilter += " AND ";

            // An asterisk, or no media (the Find's default filter), means any media type. "(0=0"
            // opens an always-true group so the optional date clause can be appended with AND.
            if (vehicleMedia == "*" || vehicleMedia == string.Empty)
            {
                strFilter += "(0=0";
                if (activeDate != null)
                {
                    strFilter += " AND " + tmSettings.VehicleLastTransDateField + " BETWEEN '" + Convert.ToDateTime(activeDate).ToString("dd MMM yyyy HH:mm:ss") + @""" AND #12 Dec 2099#";
                }
                strFilter += ")";
            }
            else if (vehicleMedia != string.Empty)
            {
                // A specific media type, for example CARD, gives ([VehicleMedia]='CARD') after the
                // company test.
                strFilter += @"([VehicleMedia]='" + EscapeSqlValue(vehicleMedia) + @"')";
            }

            // The site restriction is appended after the media term, using the IN statement text
            // from the session's access rights.
            if (GetLimitedParameter(chartMode))
            {
                strFilter += " AND " + tmSession.AccessRights.GetSiteAccessInStatement();
            }
            if (activeDate != null)
            {
                strFilter += " AND " + tmSettings.VehicleLastTransDateField + " BETWEEN '" + Convert.ToDateTime(activeDate).ToString("dd MMM yyyy HH:mm:ss") + @""" AND #12 Dec 2099#";
            }
            


            return strFilter;
        }

        /// <summary>
        /// Returns true when site access is limited, unless chart mode is on and the user may chart
        /// any vehicle. For example, limited access with chart mode and ChartAnyVehicle gives
        /// false, so no site clause is added.
        /// </summary>
        private static bool GetLimitedParameter(bool chartMode)
        {
            if (tmSession.AccessRights.LimitedSiteAccess)
            {//if site access is limited
                if (!chartMode)
                {//if not in chart mode
                    return true;
                }
                else
                {//if in chart mode
                    if (!tmSession.AccessRights.ChartAnyVehicle)
                    {//if charting any vehicle is not allowed
                        return true;
                    }
                }
            }
            return false;
        }
        #endregion

        #region Overriden  Methods
        protected override bool Search(out rrDbFilterCollection dbfilters)
        {
            return base.Search(out dbfilters);
        }
        #endregion

        #region public  Methods


        public static string SerachExistingVehicle(Linkage L, string description, string tachoMedia, DateTime? activeDate)
        {
            // This overload searches outside chart mode.
            return SerachExistingVehicle(L, description, tachoMedia, activeDate, false);
        }

        public static string SerachExistingVehicle(Linkage L, string description, string tachoMedia, DateTime? activeDate, bool chartMode)
        {
            try
            {
                bool isClosed;
                rrDbFilterCollection dbfilters;
                // The filter and fields are rebuilt here because the method is static and has no
                // instance state to reuse.
                string defaultFilter = GetSearchDefaultFilter(tachoMedia, chartMode, activeDate);
                ArrayList arrDefaultFields = GetDefaultFields();

                new rrSearch(L.SqlCon, L.MainForm,
                            tmSettings.VehicleFormName,
                            tmSettings.VehicleTableName,
                            string.Empty, 
                            arrDefaultFields, 
                            description, 
                            defaultFilter,
                            out isClosed, 
                            out dbfilters);

                // A choice exists only when the dialog reports it closed; the reference value is
                // then read from the filters the dialog filled in.
                if (isClosed)
                {
                    return dbfilters.GetDbFilter(tmSettings.VehicleReferenceField).Value;
                }
                else
                {
                    return string.Empty;
                }
            }
            catch (System.Exception ex)
            {
                // A failure is logged, written to the console and shown to the user, then returned
                // as an empty string, the same value as a search with no choice.
                tmMessage.LogError(ex, System.Reflection.MethodBase.GetCurrentMethod().Name);
                Console.WriteLine(ex.Message);
                rrErrorBox.Show(Language.GetText("TM0254", "'Msg_ERR_Search_Vehicle'"), Language.GetText("TM0241", "'Msg_ERR_Title'"), ex, tmSettings.ClientID);
                return string.Empty;
            }
            finally
            {
                // Runs on every path, after a return or an error, so the cursor is always reset.
                CommonFunctions.SetCursorToDefault();
            }

        }

       

        #endregion

        #region Create new object
        public override frmAddEditObject_base NewForm()
        {
            // Null filters and ReadOnly false give an empty, editable form for a new vehicle.
            return new frmVehicle(sqlCon, mainForm, (rrDbFilterCollection)null, false);
        }

        public override frmAddEditObject_base NewForm(rrDbFilterCollection dbFilters, bool ReadOnly)
        {
            return new frmVehicle(sqlCon, mainForm, dbFilters, ReadOnly);
        }

        public override frmAddEditObject_base NewForm(rrDataObject rrdObject)
        {
            // The cast needs an rrDataObjectVehicle; any other rrDataObject type throws
            // InvalidCastException.
            return new frmVehicle(sqlCon, mainForm, (rrDataObjectVehicle)rrdObject);
        }
        #endregion
    }
}
