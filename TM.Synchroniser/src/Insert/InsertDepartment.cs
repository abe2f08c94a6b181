/*
 * Saves one downloaded department into tm_department through rrDataObjectDepartment. An existing
 * row, found by id, is loaded under a lock, and a failed lock ends the call; otherwise a new
 * object is created with the id. Fields are copied, then the server's parent department number is
 * resolved to a local link id through the cache on the transaction connection. A parent that
 * cannot be resolved rolls back and fails the call. The object is then committed, and a commit
 * failure rolls back and returns false with the object's last message.
 */
using System;
using TM.Server.WebService4;
using VelvoVex.Data;
using TM.Objects.Department;

namespace TM.Synchroniser.Insert
{
    public class InsertDepartment
    {
        #region Constructors
        public InsertDepartment()
        {
        }
        #endregion
        
        #region Methods
        /// <summary>
        /// Inserts a department into tm_department
        /// </summary>
        public bool Insert(VelvoVex.SQL.SqlConnection sqlCon, VelvoVex.SQL.SqlConnection sqlTrans, WMDepartment dept, out SyncError sError)
        {
            sError = new SyncError("Cannot save department");

            try
            {
                rrDataObjectDepartment dep;

                // The id is quoted for this existence check, while the filter below passes it
                // unquoted.
                if (sqlTrans.RecordExits(TbTmDepartment.Name, FieldTmDepartment.Id, "'" + dept.id + "'"))
                {
                    rrDbFilterCollection filters = new rrDbFilterCollection(sqlCon);
                    filters.Add(FieldTmDepartment.Id, dept.id, TbTmDepartment.Name);

                    dep = new rrDataObjectDepartment(sqlCon, sqlTrans, filters, false);

                    // A failed lock returns false before any field is written.
                    if (!dep.GotLock)
                    {
                        sError.SetError(VelvoVex.Language.GetText(
                            LanguageIndexTradGlobal.ErrLocked,
                            "Department Id=",
                            dept.id.ToString(),
                            dep.LockMessage
                        ));

                        return false;
                    }
                }
                else
                {
                    dep = new rrDataObjectDepartment(sqlCon, sqlTrans);
                    dep.f_ID.Value = dept.id;
                }

                // CheckUpdated is switched off on both the loaded and the new object before fields
                // are assigned.
                dep.CheckUpdated = false;

                dep.f_OnlineCode.Value = dept.online_code;
                dep.f_CompanyLetter.Value = dept.comp_letter;
                dep.f_Department.Value = dept.dept;
                dep.f_NightHoursAgreement.Value = dept.night_hours_agreement;
                dep.f_LastUpdate.Value = dept.last_update;

                // A parent of 0 means no parent and stores DBNull. Any other value must resolve to
                // a local id above zero; for example, parent 12 with no local mapping yields 0 or
                // less and the save fails.
                if(dept.parent != 0)
                {
                    long parent_id = TM.Settings.tmCache.GetDepartmentLkId(dept.parent, sqlTrans);

                    if(parent_id > 0)
                    {
                        dep.f_LK_Parent.Value = parent_id;
                    }
                    else
                    {
                        sError.SetError(VelvoVex.Language.GetText(
                            Message.Department.ParentNotFound, 
                            "Parent department not found, Id=",
                            dept.id.ToString(), 
                            dept.dept)
                        );
                        // The already-populated object is rolled back before the error is
                        // returned, so nothing from this department is committed.
                        dep.DbRollback();
                        return false;
                    }
                }
                else
                {
                    dep.f_LK_Parent.Value = System.DBNull.Value;
                }

                // A failed commit copies LastInfoMessage into the error and then rolls back.
                if (!dep.DbCommit())
                {
                    sError.SetError(dep.LastInfoMessage);
                    dep.DbRollback();
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                sError.SetError(ex.Message, ex);
                return false;
            }
        }
        #endregion
    }
}
