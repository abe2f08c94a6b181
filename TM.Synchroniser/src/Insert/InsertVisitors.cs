/*
 * Each method writes one kind of visitor record from server data and follows the same path: it
 * checks for the row through sqlTrans, then either opens and locks the existing row or creates a
 * new one, copies the server fields, and commits, rolling back if the commit fails. Visits,
 * visitors and logs find their local company key through tmCache, so the company must be written
 * before them, and a visitor must be written before its logs. Every failure, including a thrown
 * exception, comes back as false with the details in the SyncError out parameter.
 */
using System;
using VelvoVex;
using TM.Server.WebService4;
using TM.Server;
using TM.Objects.Visitors;
using VelvoVex.SQL;
using VelvoVex.Data;
using TM.Settings;

namespace TM.Synchroniser.Insert
{
    /// <summary>
    /// Writes visitor companies, visits, visitors and visitor logs from the server; an existing row
    /// is matched by f_ID and must be locked before editing.
    /// </summary>
    public class InsertVisitors
    {
        public InsertVisitors()
        {
        }

        /// <summary>
        /// Returns true only when DbCommit succeeds. A failed lock returns false before any field
        /// is changed, so the stored company stays as it was.
        /// </summary>
        public bool InsertCompany(WMVisit visit, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            // Created before the try so that every return path, the catch included, hands back a
            // non-null error labelled with this method.
            sError = new SyncError("Synchroniser.InsertVisitors.InsertCompany");
            try
            {
                ClientSettings.Log.LogEvent("Inserting company: " + visit.comp_id);
                rrDataObjectVisitCompany oVisitCompany;
                // The company id is compared unquoted, while visit, visitor and log ids below are
                // quoted as strings.
                if (sqlTrans.RecordExits("f_LkCompaniesId", "f_ID", visit.comp_id.ToString()))
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    // The filter passes comp_id as it is, while the existence check above passes
                    // its string form.
                    filter.Add("f_ID", visit.comp_id, "f_LkCompaniesId");
                    oVisitCompany = new rrDataObjectVisitCompany(sqlCon, sqlTrans, filter, false);
                    if (!oVisitCompany.GotLock)
                    {
                        sError.SetError(Language.GetText("LOCK", "LOCK_FAILED", visit.comp_id.ToString(),
                            oVisitCompany.LockMessage));
                        return false;
                    }
                }
                else
                {
                    // Online code and company letter are set only on a new row; an existing row
                    // keeps its values.
                    oVisitCompany = new rrDataObjectVisitCompany(sqlCon, sqlTrans);
                    oVisitCompany.f_ID.Value = visit.comp_id;
                    oVisitCompany.f_OnlineCode.Value = visit.online_code;
                    oVisitCompany.f_CompLetter.Value = visit.comp_letter;
                }
                // Turned off before the server values are copied, and f_Updated is also set to
                // false explicitly below.
                oVisitCompany.CheckUpdated = false;
                // Lets an empty company name be stored instead of failing validation.
                oVisitCompany.f_CompanyName.AllowNothing = true;
                oVisitCompany.f_CompanyName.Value = visit.comp_name;
                // Cleared flags mark the row as matching the server and not deleted.
                oVisitCompany.f_Updated.Value = false;
                oVisitCompany.f_Deleted.Value = false;

                // The object's last message becomes the sync error before DbRollback discards the
                // pending changes.
                if (!oVisitCompany.DbCommit())
                {
                    sError.SetError(oVisitCompany.LastInfoMessage);
                    oVisitCompany.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception x)
            {
                // Any exception, including one from a lookup or text call, becomes a sync error
                // with the exception attached. Nothing is rethrown here.
                sError.SetError(x.Message, x);
                return false;
            }
        }

        /// <summary>
        /// Writes one visit. It needs the visit's company to exist locally, or it fails with a
        /// SYNC_ERROR message.
        /// </summary>
        public bool InsertVisit(WMVisit visit, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertVisitors.InsertVisit");
            try
            {
                ClientSettings.Log.LogEvent("Inserting visit: " + visit.visit_id);
                rrDataObjectVisit oVisit;
                // The id is quoted with any single quotes doubled. For example, id 12 is checked
                // as '12'.
                if (sqlTrans.RecordExits("f_LkVisitsId", "f_ID", "'" + visit.visit_id.ToString().Replace("'", "''") + "'"))
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    // The lock filter uses the raw visit_id, while the check above uses the quoted
                    // text.
                    filter.Add("f_ID", visit.visit_id, "f_LkVisitsId");
                    oVisit = new rrDataObjectVisit(sqlCon, sqlTrans, filter, false);
                    if (!oVisit.GotLock)
                    {
                        sError.SetError(Language.GetText("LOCK", "LOCK_FAILED", visit.visit_id.ToString(),
                            oVisit.LockMessage));
                        return false;
                    }
                }
                else
                {
                    // A new visit gets its id, online code and company letter only here. An
                    // existing visit keeps its stored values for these fields.
                    oVisit = new rrDataObjectVisit(sqlCon, sqlTrans);
                    oVisit.f_ID.Value = visit.visit_id;
                    oVisit.f_OnlineCode.Value = visit.online_code;
                    oVisit.f_CompLetter.Value = visit.comp_letter;
                }
                // Disabled before the server fields are assigned, as in InsertCompany.
                oVisit.CheckUpdated = false;
                oVisit.f_Created.Value = visit.created;
                oVisit.f_VisitDate.Value = visit.visit_date;
                oVisit.f_Updated.Value = false;
                oVisit.f_Deleted.Value = false;
                // Visits link to the local company key; the company must be synchronised first,
                // and a key of 0 means it is missing.
                Int64 visitCompanyId = tmCache.GetVisitCompanyLkId(sqlTrans, visit.comp_id);
                oVisit.f_LkCompsId.Value = visitCompanyId;

                // This check comes after the field assignments but before the commit, so a missing
                // company leaves the object uncommitted.
                if (visitCompanyId == 0)
                {
                    // The message passes the server comp_id, so the missing company can be found
                    // in the report.
                    sError.SetError(Language.GetText("SYNC_ERROR", "Visit company id not found. Please refresh your data.", visit.comp_id.ToString()));
                    return false;
                }

                // Reached only with a non-zero company key. A commit failure is reported and
                // rolled back as in InsertCompany.
                if (!oVisit.DbCommit())
                {
                    sError.SetError(oVisit.LastInfoMessage);
                    oVisit.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception x)
            {
                sError.SetError(x.Message, x);
                return false;
            }
        }

        /// <summary>
        /// Writes one visitor. Like a visit, it needs its company already stored locally.
        /// </summary>
        public bool InsertVisitor(WMVisitPeople visitor, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertVisitors.InsertVisitor");
            try
            {
                ClientSettings.Log.LogEvent("Inserting visitor: " + visitor.id);
                rrDataObjectVisitor oVisitor;
                // The id is quoted the same way as in InsertVisit.
                if (sqlTrans.RecordExits("f_LkPeopleId", "f_ID", "'" + visitor.id.ToString().Replace("'", "''") + "'"))
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    filter.Add("f_ID", visitor.id, "f_LkPeopleId");
                    oVisitor = new rrDataObjectVisitor(sqlCon, sqlTrans, filter, false);
                    if (!oVisitor.GotLock)
                    {
                        sError.SetError(Language.GetText("LOCK", "LOCK_FAILED", visitor.id.ToString(),
                            oVisitor.LockMessage));
                        return false;
                    }
                }
                else
                {
                    oVisitor = new rrDataObjectVisitor(sqlCon, sqlTrans);
                    // Empty names are allowed only on the create branch. An existing visitor row
                    // uses whatever AllowNothing setting the loaded object has.
                    oVisitor.f_Name.AllowNothing = true;
                    oVisitor.f_ID.Value = visitor.id;
                    oVisitor.f_OnlineCode.Value = visitor.online_code;
                    oVisitor.f_CompLetter.Value = visitor.comp_letter;
                }

                oVisitor.CheckUpdated = false;
                // The server's last update time is stored as it comes.
                oVisitor.f_LastUpdate.Value = visitor.last_update;
                oVisitor.f_Name.Value = visitor.name;
                // Unlike companies and visits, the visitor's deleted flag comes from the server
                // instead of being cleared.
                oVisitor.f_Deleted.Value = visitor.deleted;
                oVisitor.f_Updated.Value = false;
                // The company is looked up from visitor.comp_id. A result of 0 stops the insert
                // after the fields are set but before the commit.
                Int64 visitCompanyId = tmCache.GetVisitCompanyLkId(sqlTrans, visitor.comp_id);
                oVisitor.f_LkCompsId.Value = visitCompanyId;

                if (visitCompanyId == 0)
                {
                    sError.SetError(Language.GetText("SYNC_ERROR","Visit company id not found. Please refresh your data.", visitor.comp_id.ToString()));
                    return false;
                }

                // Commit failure is handled the same way as in the other methods.
                if (!oVisitor.DbCommit())
                {
                    sError.SetError(oVisitor.LastInfoMessage);
                    oVisitor.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception x)
            {
                sError.SetError(x.Message, x);
                return false;
            }
        }

        /// <summary>
        /// Writes one visitor log. It checks the company key first and then the visitor key, so a
        /// missing company returns before the visitor lookup runs.
        /// </summary>
        public bool InsertVisitorLog(WMVisitLog visitLog, SqlConnection sqlCon, SqlConnection sqlTrans, out SyncError sError)
        {
            sError = new SyncError("Synchroniser.InsertVisitors.InsertVisitorLog");
            try
            {
                ClientSettings.Log.LogEvent("Inserting visitorLog: " + visitLog.id);
                rrDataObjectVisitorLog oVisitorLog;
                // The existence check looks in f_LkVisitorsId, and the filter below uses the same
                // table.
                if (sqlTrans.RecordExits("f_LkVisitorsId", "f_ID", "'" + visitLog.id.ToString().Replace("'", "''") + "'"))
                {
                    rrDbFilterCollection filter = new rrDbFilterCollection(sqlCon);
                    filter.Add("f_ID", visitLog.id, "f_LkVisitorsId");
                    oVisitorLog = new rrDataObjectVisitorLog(sqlCon, sqlTrans, filter, false);
                    if (!oVisitorLog.GotLock)
                    {
                        sError.SetError(Language.GetText("LOCK", "LOCK_FAILED", visitLog.id.ToString(),
                            oVisitorLog.LockMessage));
                        return false;
                    }
                }
                else
                {
                    // A new log gets its id, online code and company letter only here.
                    oVisitorLog = new rrDataObjectVisitorLog(sqlCon, sqlTrans);
                    oVisitorLog.f_ID.Value = visitLog.id;
                    oVisitorLog.f_OnlineCode.Value = visitLog.online_code;
                    oVisitorLog.f_CompLetter.Value = visitLog.comp_letter;
                }
                // Log rows keep CheckUpdated and the Updated flag as the object sets them.
                oVisitorLog.f_Description.Value = visitLog.descript;
                oVisitorLog.f_AtDateTime.Value = visitLog.at_date_time;
                // A key of 0 returns false with a SYNC_ERROR message that names the server
                // comp_id.
                Int64 visitCompanyId = tmCache.GetVisitCompanyLkId(sqlTrans, visitLog.comp_id);
                oVisitorLog.f_LkCompsId.Value = visitCompanyId;

                if (visitCompanyId == 0)
                {
                    sError.SetError(Language.GetText("SYNC_ERROR","Visit company id not found. Please refresh your data.", visitLog.comp_id.ToString()));
                    return false;
                }

                // A log needs both its company and its visitor stored locally; either key being 0
                // stops the insert.
                Int64 visitPeopleId = tmCache.GetVisitPeopleLkId(sqlTrans, visitLog.people_id);
                // Assigned before the check, just as the company key was. A 0 result returns
                // without committing, and that error names the log id, not the people id.
                oVisitorLog.f_LkPeopleId.Value = visitPeopleId;

                if (visitPeopleId == 0)
                {
                    sError.SetError(Language.GetText("SYNC_ERROR","Visit people id for VisitorLog not found. Please refresh your data.", visitLog.id.ToString()));
                    return false;
                }

                // Both keys are non-zero at this point, so the commit writes a log linked to a
                // stored company and visitor.
                if (!oVisitorLog.DbCommit())
                {
                    sError.SetError(oVisitorLog.LastInfoMessage);
                    oVisitorLog.DbRollback();
                    return false;
                }
                return true;
            }
            catch (Exception x)
            {
                // Exceptions are reported the same way as in the other three methods, with no
                // resync attempt.
                sError.SetError(x.Message, x);
                return false;
            }
        }
    }
}
