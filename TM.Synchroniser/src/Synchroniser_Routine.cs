/*
 * Runs the client's data synchronisation against the central database and decides when scheduled
 * runs happen. A Synchroniser claims a devicelock row using the PID of its transaction connection.
 * It then passes one shared transaction through a fixed sequence of per-table sync classes,
 * commits, waits, releases the lock and updates the sync status. Any step that returns false ends
 * the run through Failed, which rolls back and updates the status. The full run and the sign-in
 * run follow this pattern, and two overloads wrap the full run with a progress form or error
 * boxes. SynchroniserEvent decides when a silent scheduled run is due, and otherwise may vacuum a
 * local PostgreSQL database.
 */
using System;
using System.Linq;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.Tools;

using TM.Server;
using TM.Settings;
using TM.Objects;


namespace TM.Synchroniser
{
  public class Synchroniser
  {
    // The names of the sync timings in the flags and the server registry.
    public const string SyncFailWarning = "SyncFailWarning", SyncFailDeny = "SyncFailDeny", SyncInterval = "SyncInterval", DynSyncInterval = "DynSyncInterval";

    /// <summary>
    /// This is the instance's own connection, built from the one passed in. It is used for the
    /// lock, the log and the server-log queries. Close sets it to null, after which SqlCon returns
    /// null.
    /// </summary>
    SqlConnection SqlConCentral;
    /// <summary>
    /// The per-run transaction connection, created anew at the start of each run. It is handed to
    /// every table sync that takes a transaction, and its ConnectionPID identifies this run in
    /// devicelock.
    /// </summary>
    SqlConnection SqlTransCentral;

    /// <summary>
    /// True only while this instance holds the device lock. It is set from the result of the lock
    /// claim, cleared by the unlock, and exposed as Running.
    /// </summary>
    bool Sync_Running = false;

    /// <summary>
    /// The PID written into devicelock.remote1 when a claim succeeds; the unlock matches rows on
    /// it.
    /// </summary>
    long SyncLock_PID;
    SynchroniserLog syncLog;
    SynchroniserStatus SyncState;
    bool AbortRequested;
    frmSyncProgress syncProgress;
    /// <summary>
    /// Counts retries after SyncAgainException over the whole life of this instance. It is never
    /// reset, so one instance gets at most three retries in total.
    /// </summary>
    int Attempt;
    
    public Synchroniser( SqlConnection sqlCon, SynchroniserStatus syncstate )
    {
      SqlConCentral = new SqlConnection(sqlCon, "Sync");
      SyncState = syncstate;
    }

    public void Close()
    {
      // The connection is closed only if it is open, and then the reference is dropped; any error
      // while closing is ignored.
      try
      {
        if( SqlCon != null && SqlCon.IsOpen )
        {
          SqlCon.Close();
          SqlConCentral = null;
        }
      }
      catch
      { }
    }

    public SqlConnection SqlCon
    {
      get
      {
        return SqlConCentral;
      }
    }

    public SqlConnection SqlTrans
    {
      get
      {
        return SqlTransCentral;
      }
    }

    public bool Running
    {
      get
      {
        return Sync_Running;
      }
    }

    public string LastError
    {
      get
      {
        // Only valid after a run has created syncLog; the server-down and blocked paths return
        // before it is created.
        return syncLog.ErrorMessage;
      }
    }

    public SynchroniserLog Log
    {
      get
      {
        return syncLog;
      }
    }

    public static int DownloadLimit
    {
      get
      {
        // Returns 800 when TMProxy.IctCompression is set and 200 otherwise; DownloadKeyLimit below
        // follows the same switch with 1500 and 500.
        if( TMProxy.IctCompression )
          return 800;
        else
          return 200;
      }
    }
    public static int DownloadKeyLimit
    {
      get
      {
        if( TMProxy.IctCompression )
          return 1500;
        else
          return 500;
      }
    }

    /*****************************************************
     Syncronisation Procedure
    *****************************************************/
    public bool RunSynchroniser( RunBy runby, SynchroniserProgress SyncProgress, bool silentMode)
    {
      // First checks that the web server is up and accepting data. Either refusal shows a message
      // unless the run is silent, logs a maintenance-blocked sync and returns false before syncLog
      // exists; the finally block still runs.
      DateTime MaintenanceEndTime = new DateTime();
      SyncTypes syncType = SyncTypes.All;
      try
      {
        ClientSettings.Log.LogEvent("Synchroniser invoked");

        if (!Server.WebServerInfo.CheckServerIsUp(out MaintenanceEndTime))
        {
          if (!silentMode)
          {
            VelvoVex.Controls.MessageBox.rrMessageBox.Show(TM.Server.WebServerInfo.GetServerDownMessage(MaintenanceEndTime));
          }

          SynchroniserLog.LogMaintenanceBlockedSync(SqlCon, runby, syncType);
          return false;
        }
        else if (!IsServerAcceptingData())
        {
          ClientSettings.Log.LogEvent("Data Syncronisation Blocked: Initial debugging for online updates error");

          if (!silentMode)
          {
            VelvoVex.Controls.MessageBox.rrMessageBox.Show(Language.GetText("iv0063", "Data syncronisation has been blocked until the next scheduled maintenance:") + "\n" +
                                        Language.GetText("iv0064", "If the problem persists please contact TelriVik support."),Language.GetText("g0381", "Data Synchronisation"));
          }

          SynchroniserLog.LogMaintenanceBlockedSync(SqlCon, runby, syncType);
          return false;
        }
        else
        {
         syncLog = new SynchroniserLog(SqlCon, runby, syncType, silentMode);
          // From this point the run is marked as running; the finally block clears the mark on
          // every exit.
          SyncState.SetSyncRunning(true);

          #region SyncProgress
          if (SyncProgress != null)
          {
            // Total major steps for the progress display: 82, or 85 in OneWorld mode.
            SyncProgress.TotalMajorActions = 82;
            if (tmSession.ApplicationMode == AppMode.OneWorld)
              SyncProgress.TotalMajorActions += 3;
          }
          #endregion

          Utilities.IllegalExitRoutine(SqlCon, true);
          
          // Open a transaction
          SqlTransCentral = new SqlConnection(SqlCon, "Data Synchronisation");
          
          // The transaction connection is created before the lock because the lock stores its PID.
          // The lock must be claimed before any table is touched; a false result, such as another
          // sync holding the lock, ends the run through Failed.
          if (!DevicePIDLock())
          {
            return Failed();
          }

          #region Client Commands
          // Process any commands sent by the web client
          ClientCommands clientCommands = new ClientCommands(this, SyncProgress);
          clientCommands.ProcessClientCommands();
          #endregion

          #region Site Region
          // Syncronise Region Settings
          Sync.SyncSiteRegion siteRegionSync = new Sync.SyncSiteRegion(this, SyncProgress, silentMode);
          // Each table sync that takes SqlTrans works in the same transaction, so their changes
          // are committed or rolled back together. The first sync that returns false ends the run
          // through Failed, and no later step runs.
          if (!siteRegionSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Site Area
          // Syncronise any changes with this device's site area.
          Sync.SyncSiteArea siteAreaSync = new Sync.SyncSiteArea(this, SyncProgress, silentMode);
          if (!siteAreaSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Sites
          // Syncronise any changes with this device's site
          Sync.SyncSites sitesSync = new Sync.SyncSites(this, SyncProgress, silentMode);
          if (!sitesSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Company
          // Syncronise any changes with the company setup parameters
          Sync.SyncCompany companySync = new Sync.SyncCompany(this, SyncProgress, silentMode);
          // The company sync is called without the transaction argument, unlike the syncs around
          // it.
          if (!companySync.Synchronise())
          {
            return Failed();
          }
          #endregion
          #region Departments
          // Syncronise any changes of department
          Sync.SyncDepartments deptsSync = new Sync.SyncDepartments(this, SyncProgress, silentMode);
          if (!deptsSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Market Sectors
          // Syncronise any changes of market sectors
          Sync.SyncMarketSector marketSectorSync = new Sync.SyncMarketSector(this, SyncProgress, silentMode);
          if (!marketSectorSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Customer Contracts
          // Syncronise any changes of customer contracts
          Sync.SyncCustomerContract customerContractSync = new Sync.SyncCustomerContract(this, SyncProgress, silentMode);
          if (!customerContractSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Worker Types
          // Syncronise any changes of worker types
          Sync.SyncWorkerTypes wktypesSync = new Sync.SyncWorkerTypes(this, SyncProgress, silentMode);
          if (!wktypesSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Agencies
          // Syncronise any changes of agencies
          Sync.SyncAgency agencySync = new Sync.SyncAgency(this, SyncProgress, silentMode);
          if (!agencySync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Members
          // Syncronise any changes of members
          Sync.SyncMember membersSync = new Sync.SyncMember(this, SyncProgress, silentMode);
          if (!membersSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region MemberTypeLnk
          // Syncronise any changes of Member Type Link Table
          Sync.SyncMemberTypeLnk memberTypeLNKSync = new Sync.SyncMemberTypeLnk(this, SyncProgress, silentMode);
          if (!memberTypeLNKSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Vehicles
          // Syncronise any changes of vehicles
          Sync.SyncVehicle vehicleSync = new Sync.SyncVehicle(this, SyncProgress, silentMode);
          if (!vehicleSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region Tacho Cards
          // Syncronise any changes with the card worker information
          Sync.Tacho.SyncCards tachoCardsSync = new Sync.Tacho.SyncCards(this, SyncProgress, silentMode);
          if (!tachoCardsSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion
          #region WtdWorker
          // Syncronise any changes with the wtdworker information
          Sync.SyncWtdWorker wtdWorkerSync = new Sync.SyncWtdWorker(this, SyncProgress, silentMode);
          if (!wtdWorkerSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion

          #region WTDNEW Times
          // Syncronise any changes of WTNEWTIMES data table (from server)
          Sync.SyncWtdNewTimes wtdNewTimesSync = new Sync.SyncWtdNewTimes(this, SyncProgress, silentMode);
          if (!wtdNewTimesSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion

          #region Leave Credits
          // Syncronise any changes of Leave Credits
          if (tmSession.ApplicationMode == AppMode.OneWorld)
          {
            // In this run, leave credits are synchronised only in OneWorld mode; the sign-in run
            // always includes them.
            Sync.SyncLeave leaveSync = new Sync.SyncLeave(this, SyncProgress, silentMode);
            if (!leaveSync.Synchronise(SqlTrans))
              return Failed();          
          }
          #endregion

          #region Visitors
          // Syncronise any changes of visitors
          Sync.SyncVisitors visitorSync = new Sync.SyncVisitors(this, SyncProgress, silentMode);
          if (!visitorSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion

          #region Tacho Infringement Chart details
          // Syncronise any changes to Tacho Infringments
          Sync.Tacho.SyncInfringe tachoInfringeSync = new Sync.Tacho.SyncInfringe(this, SyncProgress, silentMode);
          if (!tachoInfringeSync.Synchronise(SqlTrans))
          {
            return Failed();
          }

          Sync.Tacho.SyncChartInfringe tachoChartsInfringeSync = new Sync.Tacho.SyncChartInfringe(this, SyncProgress, silentMode);
          if (!tachoChartsInfringeSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion

          #region ValneNix Device Setup
          Sync.SyncValnenixDevice valnenixSettingsSync = new Sync.SyncValnenixDevice(this, SyncProgress, silentMode);
          if (!valnenixSettingsSync.Synchronise(SqlTrans))
          {
            return Failed();
          }
          #endregion

          #region Tacho Card Images
          // Syncronise any changes to any Tacho Cards Images
          Sync.Tacho.SyncCardImg tachoCardImgSync = new Sync.Tacho.SyncCardImg(this, SyncProgress, silentMode);
          // The card and chart image syncs, like the company sync, take no transaction argument.
          if (!tachoCardImgSync.Synchronise())
          {
            return Failed();
          }

          Sync.Tacho.SyncCardImgAnon tachoCardImgAnonSync = new Sync.Tacho.SyncCardImgAnon(this, SyncProgress, silentMode);
          if (!tachoCardImgAnonSync.Synchronise())
          {
            return Failed();
          }

          Sync.Tacho.SyncChartImg tachoChartImgSync = new Sync.Tacho.SyncChartImg(this, SyncProgress, silentMode);
          if (!tachoChartImgSync.Synchronise())
          {
            return Failed();
          }
          #endregion

          #region Client Accounting
          Sync.SyncClientAccounting clSync = new Sync.SyncClientAccounting(this, SyncProgress, silentMode);
          if (!clSync.Synchronise(this.SqlTrans))
            return Failed();
          #endregion

          #region Must Sync Flag
          // Remove the must sync flag from the company search table
          tmCompany.UpdateMustSync(SqlTrans, tmCompany.CompanyCode, false);
          #endregion

          // The must-sync flag is cleared through SqlTrans just above, so it is committed only
          // together with the table changes. The commit is skipped when no transaction is live.
          if (SqlTrans.TransactionLive)
          {
            SqlTrans.Commit();
          }
          
          #region SyncProgress
          if (SyncProgress != null)
          {
            // The five increments after the commit advance progress through the commit, unlock,
            // log end, overdue check and server-log update.
            SyncProgress.CurrentMajorAction++;
          }
          #endregion

          // Waits two seconds after the commit before releasing the lock.
          System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 2));

          // A failed unlock makes the whole run fail, even though the data is already committed.
          if (!DevicePIDUnLock())
          {
            return Failed();
          }
          #region SyncProgress
          if (SyncProgress != null)
          {
            SyncProgress.CurrentMajorAction++;
          }
          #endregion
          syncLog.EndLog(true);

          #region SyncProgress
          if (SyncProgress != null)
          {
            SyncProgress.CurrentMajorAction++;
          }
          #endregion
          SqlTrans.Close();

          SyncState.CheckSyncOverdue();
          #region SyncProgress
          if (SyncProgress != null)
          {
            SyncProgress.CurrentMajorAction++;
          }
          #endregion

          #region Logging end of sync
          string syncQry;

          syncQry = "SELECT max(TimeEvent) FROM SERVLOG WHERE " + Utilities.CentralDBKeys(tmCompany.CompanyCode);
          DateTime LastUpdate = SqlCon.QueryDateTime(syncQry);
          syncQry = "SELECT max(ID) FROM SERVLOG WHERE " + Utilities.CentralDBKeys(tmCompany.CompanyCode);
          int LastServLogID = SqlCon.QueryInt32(syncQry);

          syncLog.UpdateServerLogSyncComplete(0, 0);
          #endregion
          #region SyncProgress
          if (SyncProgress != null)
          {
            SyncProgress.CurrentMajorAction++;
          }
          #endregion


          // Only a fully successful run marks the client online and its vehicle data up to date.
          SyncState.SetOnline(true);
          SyncState.SetVehicleUpToDate(true);
          ClientSettings.Log.LogEvent("Synchroniser ended");
          ClientSettings.Log.LogEvent(" ");

          return true;
        }
      }
      catch (SyncAgainException Eskip)
      {
        // A SyncAgainException restarts the whole run. The live transaction is committed rather
        // than rolled back, so work done before the exception is kept. The log is then closed as
        // failed, the lock is released, and RunSynchroniser is called recursively. Retries happen
        // while Attempt is 0, 1 and 2, so the fourth SyncAgainException seen by an instance
        // returns false.
        Console.WriteLine("Sync Again Exception");
        Console.WriteLine(Eskip.Message);
        if (Attempt < 3)
        {
          Attempt++;
          
          if (SqlTrans.TransactionLive)
          {
            SqlTrans.Commit();
          }

          if (syncLog != null)
          {
            syncLog.EndLog(false);
            syncLog.LogError("", Eskip.Message, Eskip);
          }
          SyncState.SetSyncRunning(false);
          DevicePIDUnLock();
          // The recursive call runs its own finally block first, and then this call's finally
          // block clears the running state and unlocks once more.
          return RunSynchroniser(runby, SyncProgress, silentMode);
        }
        return false;
      }
      catch (Exception e)
      {
        // Any other error closes the log as failed and rolls back. If the error happened before
        // syncLog was created and the run is interactive, it is rethrown to the caller; otherwise
        // the method returns false.
        if (syncLog != null)
        {
          syncLog.EndLog(false);
          syncLog.LogError("tmSQLError", e.Message, e);
        }

        RollbackTransaction();

        if (syncLog == null && !silentMode)
          throw;

        return false;
      }
      finally
      {
        // Runs on every exit, including the early server checks and the returns through Failed.
        SyncState.SetSyncRunning(false);

        DevicePIDUnLock();
      }
    }

    public bool RunSynchroniser()
    {
      // Shows the progress form modally, passing it this instance, and returns its
      // CompletedSuccessfully value once the form closes. syncProgress is set only while the form
      // is open, which is what ShowSyncProgress checks.
      syncProgress = new frmSyncProgress(this, SyncProgressOptions.Synchroniser, SyncState);
      // Show progress
      syncProgress.ShowDialog();
      bool returnValue = syncProgress.CompletedSuccessfully;
      syncProgress = null;
      return returnValue;
    }

    public bool RunSynchroniser(RunBy runby, SynchroniserProgress SyncProgress)
    {
      string message;

      try
      {
        // Runs non-silently, so the inner call has already shown the server-down and blocked
        // messages. On false, this method adds an error box only when syncLog exists.
        bool result = RunSynchroniser(runby, SyncProgress, false);

        if (result == false)
        {
          if (syncLog != null)
          {
            // A lock conflict gets a short already-running message; any other failure shows the
            // error location and message taken from the log.
            if( syncLog.AlreadyRunning )
            {
              message = Language.GetText("g0384", "Synchroniser is already running.");
            }
            else
            {
              message = Language.GetText("iv0027", "Syncronisation failed:");
              message += Environment.NewLine;

              message += Language.GetText("iv0028", "Location: {0}", syncLog.ErrorLocation);
              message += Environment.NewLine;


              message += Environment.NewLine;
              message += syncLog.ErrorMessage;
            }
            VelvoVex.Controls.MessageBox.rrErrorBox.Show(message, Language.GetText("g0381", "Data Synchronisation"), syncLog.ErrorException, tmSettings.ClientID);
          }
        }

        return result;
      }
      catch (System.Threading.ThreadAbortException)
      {
        // A ThreadAbortException is treated as the user cancelling: it is logged and returns false
        // with no error box.
        SchedulerLogger.Log("User cancelled synchroniser");
        return false;
      }
      catch (Exception e)
      {
        // Errors that escape the inner run are shown here with their exception; this includes an
        // error rethrown before syncLog existed.
        message = Language.GetText("iv0027", "Syncronisation failed:");
        message += Environment.NewLine;
        message += Environment.NewLine;
        message += e.Message;
        VelvoVex.Controls.MessageBox.rrErrorBox.Show(message, Language.GetText("g0381", "Data Synchronisation"), e, tmSettings.ClientID);
        return false;
      }
    }

    // used to just upload and download signins
    public bool RunSignInSynchroniser( RunBy runby, SynchroniserProgress SyncProgress)
    {
      // Always runs silently, and covers only the site, department, member, member-type link,
      // worker, new-times, leave and visitor syncs. It uses the same lock, transaction and commit
      // pattern as the full run. It skips the web server maintenance check, and a server that is
      // not accepting data counts as success here, unlike in the full run.
      SyncTypes syncType = SyncTypes.SignIn;
      bool SilentMode = true;
      try
      {
        ClientSettings.Log.LogEvent("SignIn Synchroniser invoked");

        if (!IsServerAcceptingData())
        {
          ClientSettings.Log.LogEvent("Data Syncronisation Blocked: Initial debugging for online updates error");
          return true;
        }

        // The running state is set before syncLog and the transaction exist; the finally block
        // clears it on every path.
        SyncState.SetSyncRunning(true);

        #region SyncProgress
        if (SyncProgress != null)
        {
          // 45 major steps for the progress display.
          SyncProgress.TotalMajorActions = 45;
        }
        #endregion

        // Open the diagnostic log
        syncLog = new SynchroniserLog(SqlCon, runby, syncType, SilentMode);
        // Open a transaction
        SqlTransCentral = new SqlConnection(SqlCon, "SignInSync");

        // Make sure the PID lock on the device is up to date
        if (!DevicePIDLock())
        {
          return Failed();
        }

        #region Sites
        // Syncronise any changes with this device's site
        Sync.SyncSites sitesSync = new Sync.SyncSites(this, SyncProgress, SilentMode);
        if (!sitesSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion
        #region Departments
        // Syncronise any changes of department
        Sync.SyncDepartments deptsSync = new Sync.SyncDepartments(this, SyncProgress, SilentMode);
        if (!deptsSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region Members
        // Syncronise any changes of members
        Sync.SyncMember membersSync = new Sync.SyncMember(this, SyncProgress, SilentMode);
        if (!membersSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region MemberTypeLnk
        // Syncronise any changes of Member Type Link Table
        Sync.SyncMemberTypeLnk memberTypeLNKSync = new Sync.SyncMemberTypeLnk(this, SyncProgress, SilentMode);
        if (!memberTypeLNKSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region WtdWorker
        // Syncronise any changes with the wtdworker information
        Sync.SyncWtdWorker wtdWorkerSync = new Sync.SyncWtdWorker(this, SyncProgress, SilentMode);
        if (!wtdWorkerSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region WTDNEW Times
        // Syncronise any changes of WTNEWTIMES data table (from server)
        Sync.SyncWtdNewTimes wtdNewTimesSync = new Sync.SyncWtdNewTimes(this, SyncProgress, SilentMode);
        if (!wtdNewTimesSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region Leave Credits
        // Syncronise any changes of Leave Credits
        Sync.SyncLeave leaveSync = new Sync.SyncLeave(this, SyncProgress, SilentMode);
        // Here leave credits run regardless of application mode.
        if (!leaveSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        #region Visitors
        // Syncronise any changes of visitors
        Sync.SyncVisitors visitorSync = new Sync.SyncVisitors(this, SyncProgress, SilentMode);
        if (!visitorSync.Synchronise(SqlTrans))
        {
          return Failed();
        }
        #endregion

        if (SqlTrans.TransactionLive)
        {
          SqlTrans.Commit();
        }

        #region SyncProgress
        if (SyncProgress != null)
        {
          SyncProgress.CurrentMajorAction++;
        }
        #endregion

        // Wait two seconds then unlock the PID
        System.Threading.Thread.Sleep(new TimeSpan(0, 0, 0, 2));

        //  PID unlock and exit
        if (!DevicePIDUnLock())
        {
          return Failed();
        }
        #region SyncProgress
        if (SyncProgress != null)
        {
          SyncProgress.CurrentMajorAction++;
        }
        #endregion
        syncLog.EndLog(true);

        #region SyncProgress
        if (SyncProgress != null)
        {
          SyncProgress.CurrentMajorAction++;
        }
        #endregion
        SqlTrans.Close();

        #region LastSignInSync
        SyncState.CheckSyncOverdue();
        #endregion

        #region SyncProgress
        if (SyncProgress != null)
        {
          SyncProgress.CurrentMajorAction++;
        }
        #endregion

        // Unlike the full run, a successful sign-in sync neither clears the must-sync flag nor
        // marks vehicle data up to date.
        SyncState.SetOnline(true);

        ClientSettings.Log.LogEvent("Synchroniser ended");
        ClientSettings.Log.LogEvent(" ");

        return true;
      }
      catch (Exception e)
      {
        // syncLog is null if the exception is thrown before it is created, so it is only written
        // when it exists. The finally block releases the lock and clears the running state.
        if (syncLog != null)
          syncLog.LogError("SignInSyncing", e.Message, e);
        RollbackTransaction();
        return false;
      }
      finally
      {
        SyncState.SetSyncRunning(false);

        DevicePIDUnLock();
      }
    }

    // Tidy up after a failure
    bool Failed()
    {
      // The common failure path, whose result the run methods return directly. It closes the log
      // as failed, rolls back, rechecks whether sync is overdue and clears the running state. The
      // client is set offline only when the failure was not a lock conflict, so another sync
      // holding the lock does not mark it offline. Releasing the device lock is left to the
      // callers' finally blocks.
      if (syncLog != null)
      {
        syncLog.EndLog(false);
      }

      // Roll back the current transaction.
      RollbackTransaction();
      
      SyncState.CheckSyncOverdue();
      if (syncLog != null && !syncLog.AlreadyRunning)
        SyncState.SetOnline(false);      
      SyncState.SetSyncRunning(false);
      ClientSettings.Log.LogEvent("Synchroniser Failed");
      ClientSettings.Log.LogEvent(" ");
      return false;
    }

    // Roll back the current transaction.
    void RollbackTransaction()
    {
      // SqlTrans is null when a failure comes before the first run creates it. Any rollback or
      // disconnect error is ignored so that the failure path can continue.
      try
      {
        if (SqlTrans != null)
        {

          SqlTrans.Rollback();
          SqlTrans.Disconnect(true);
        }
      }
      catch
      { }
    }

    /// <summary>
    /// Claims the device lock by writing this transaction's connection PID into devicelock.remote1,
    /// but only on rows where remote2 is 'N'. Returns false when the update claims no row, which
    /// means another sync holds the lock.
    /// </summary>
    bool DevicePIDLock()
    {
      bool lockClaimed = false;
      try
      {
        string qry;

        // The PID of the transaction connection is stored, not that of SqlCon, so the lock names
        // the connection doing this run's work. The update itself is sent through SqlCon, not
        // SqlTrans.
        long pid = SqlTrans.ConnectionPID;
        qry = "UPDATE devicelock SET remote1 = " + pid.ToString() + ", lastupdate= now() WHERE remote2 =\'N\'";
        int claimed;
        // The claim counts only when the call succeeds and at least one row changed; a successful
        // call that changes no row is still a failed claim.
        lockClaimed = SqlCon.ExecuteNoReturn(qry, out claimed) && claimed > 0;

        Sync_Running = lockClaimed;
        // syncLog must already exist here. The conflict is recorded so that callers can report
        // AlreadyRunning.
        if (!lockClaimed)
        {
          //  Another sync is running
          syncLog.LogError("DevicePIDLock", Language.GetText("st0128", "Synchroniser is already running."), false);
          syncLog.LogSyncAlreadyRunning();
        }
        else
        {
          SyncLock_PID = pid;
        }
        return lockClaimed;
      }
      catch (Exception Elock)
      {
        // An error during the claim leaves SyncLock_PID unchanged and is reported as not claimed.
        syncLog.LogError("DevicePIDLock", Elock.Message, Elock);
        return false;
      }
    }

    bool DevicePIDUnLock()
    {
      try
      {
        // Release the device lock
        string qry = "UPDATE devicelock SET remote1=0, remote2=\'U\', lastupdate= now() WHERE remote1 = " + SyncLock_PID.ToString() + "";
        // Matches on SyncLock_PID, so only the row holding this instance's PID is changed: remote1
        // is cleared and remote2 set to 'U'. Errors are swallowed and returned as false, and the
        // success path treats that as a failed run.
        SqlCon.ExecuteNoReturn(qry);
        Sync_Running = false;
        return true;
      }
      catch (Exception)
      {
        return false;
      }
    }

    void ShowSyncProgress(bool b)
    {
      // Only affects the progress form opened by the parameterless RunSynchroniser; when that form
      // is not open, this does nothing.
      if (syncProgress != null)
      {
        syncProgress.TopMost = b;
        Console.WriteLine("Top on top " + b.ToString());
      }
    }

    /*******************************************************/
    public void Abort()
    {
      // Only records the request; nothing here stops a run that is in progress.
      AbortRequested = true;
    }

    public void Aborted()
    {
      try
      {
        // Does nothing unless this instance holds the lock. Otherwise it ends the log with a
        // cancellation reason and releases the lock, ignoring any error.
        if (!Running)
          return;

        syncLog.EndLog(false, "User cancelled sync");

        DevicePIDUnLock();  
      }
      catch
      { }
    }

    public static bool IsServerAcceptingData()
    {
      bool result = true;
      try
      {

        // Asks the web service whether it accepts data. If the call throws, the result is true, so
        // an unreachable service does not block synchronisation.
        TM.Server.WebService4.TGAccess_S webService = new TM.Server.WebService4.TGAccess_S();
        result = webService.IsAcceptingData("YOUR_SOFTWARE_CODE");
      }
      catch (Exception e)
      {
        ClientSettings.Log.LogEvent("IsServerAcceptingData: Service not available");
        ClientSettings.Log.LogEvent(e.Message);
        result = true;
      }

      return result;
    }
  }

  /***********************************************************
   * Synchroniser Scheduler
   **/
  public class SynchroniserEvent : VelvoVex.Controls.Timer.TimerEvent
  {
    private SynchroniserStatus SyncState = null;
    /// <summary>
    /// True only while RunVacuum is running, so this event does not start a second vacuum while one
    /// is in progress.
    /// </summary>
    private bool flagbVacuumRunning = false;

    public SynchroniserEvent(SynchroniserStatus syncstate)
    {
      SyncState = syncstate;
      // Get the sync interval
      SyncState.GetSyncInterval();
      // The interval is read once here and refreshed by CheckSyncSettings after each Main; IsReady
      // treats it as seconds.
      base.EventInterval = SyncState.SyncInterval;
    }

    #region Overrides TimerEvent

    /*   Called to check if event due to be run
     * 
     * 
     * 
     * Parameters
     * @dtNow : DateTime : Current date & Time local
     * 
     * @return : Boolean  true : is due to be run
     *                  false : not ready
    *********************************************************/
    private static string LastVacuumDateTimeFlag = "Database vacuum last occurred";
    public override bool IsReady(DateTime dtNow)
    {
      bool isready = false;
      try
      {
        SchedulerLogger.Log("Check if Data Sync is Ready?");
        // The base timer check must pass first. Then, in OneWorld mode or when there are items to
        // sync, a sync is due once the interval has passed since the last sync; otherwise it is
        // due only after 65 minutes. Example: with a 300-second interval and a last sync at
        // 10:00:00, a check at 10:05:01 returns true if items are pending, but without them
        // nothing is due until 11:05:01.
        isready = base.IsReady(dtNow);
        if (isready)
        {
          SyncState.CheckDatabaseConnection();

          DateTime lastSyncDateTime = SyncState.GetLastSyncTime();
          SchedulerLogger.Log("Last synced " + lastSyncDateTime.ToString("hh:mm:ss"));
          if (tmSession.ApplicationMode == AppMode.OneWorld || SyncState.ItemsToSync(tmCompany.CompanyCode))
          {
            if (lastSyncDateTime.AddSeconds(base.EventInterval) < dtNow) return true;
          }
          else if(lastSyncDateTime.AddMinutes(65) < dtNow)
          {
            return true;
          }

          // When no sync is due, a local database may be vacuumed instead; the vacuum runs inline
          // within this readiness check.
          if (ShouldVacuumDatabase(SyncState.SqlCon))
          {
            RunVacuum(SyncState.SqlCon);
          }
        }
        // Any path that does not return true above reports not ready, so the base timer check
        // alone never starts a sync.
        isready = false;
        return isready;
      }
      catch (Exception e)
      {
        // Errors are logged and treated as not ready.
        SchedulerLogger.Log();
        SchedulerLogger.Log("ERROR while checking readyness of Data Sync");
        SchedulerLogger.Log(CommonFunctions.ExceptionToString(e));
        Server.tmMessage.LogError(e, "Checking readyness of Data Sync");
        return false;
      }
      finally
      {
        SchedulerLogger.Log("isready @: " + DateTime.UtcNow.ToString("hh:mm:ss") + " =" + isready.ToString());
      }
    }

    /*   Called when due to be run and will execute the main functionalitity of
         the event. e.g to carry out backup.
     * 
     * Parameters
     * @dtNow : DateTime : Current date & Time local
    *******************************************************/
    public override void Main()
    {
      try
      {
        SchedulerLogger.Log("Check if Data Sync is Ready?");
        // Even when a sync is due, it runs only if SyncState.ShouldRunSync allows it. The run is
        // silent, attributed to the scheduler and has no progress display, and the new
        // Synchroniser is closed afterwards.
        if (SyncState.ShouldRunSync)
        {
          SchedulerLogger.Log("Data Sync to main DB");
          Synchroniser sync = new Synchroniser(SyncState.SqlCon, SyncState);
          sync.RunSynchroniser(RunBy.Scheduler, null, true);
          sync.Close();
        }
        // The interval is rechecked after every Main, whether or not a sync ran.
        CheckSyncSettings();
      }
      catch (Exception e)
      {
        SchedulerLogger.Log();
        SchedulerLogger.Log("Data Sync Failed");
        SchedulerLogger.Log(CommonFunctions.ExceptionToString(e));
        Server.tmMessage.LogError(e, "while Sync main Database");
      }
    }

    public void CheckSyncSettings()
    {
      try
      {
        SchedulerLogger.Log("Check for new Sync interval");
        SyncState.GetSyncInterval();
        int newInterval = SyncState.SyncInterval;

        // A zero or negative interval is ignored, and the previous interval stays in force.
        if (newInterval > 0)
        {
          base.EventInterval = newInterval;
        }
      }
      catch (Exception e)
      {
        SchedulerLogger.Log("Failed to check for new Sync interval");
        SchedulerLogger.Log(CommonFunctions.ExceptionToString(e));
      }
    }

    public bool ShouldVacuumDatabase(SqlConnection sqlCon)
    {
      // A vacuum is due only when the database server is this machine, no vacuum is running from
      // this event or as a vacuumdb process, and the last recorded vacuum is at least three whole
      // days old.
      if (!IsPostgreSQLLocal())
        return false;
      if (flagbVacuumRunning) return false;

      try
      {
        // A failure to list processes is ignored, and the check continues.
        if (System.Diagnostics.Process.GetProcessesByName("vacuumdb").Length != 0) return false;
      }
      catch { }

      DateTime lastDateRun = GetLastVacuumRunDateTime(sqlCon);
      TimeSpan timeDiff = DateTime.Now.Subtract(lastDateRun);
      // TimeSpan.Days counts whole days, so an age of 2 days 23 hours gives 2 and no vacuum.
      if (timeDiff.Days >= 3) return true;
      return false;
    }

    public bool IsPostgreSQLLocal()
    {
      string server = ClientSettings.Server;
      // An exact, case-sensitive comparison with the configured server name; any other value,
      // including a differently cased one, counts as remote.
      if (server == "127.0.0.1" || server == "localhost" || server == "server2008.local")
        return true;
      else
        return false;
    }

    private void RunVacuum(SqlConnection sqlCon)
    {
      flagbVacuumRunning = true;
      PostgreSQLUtilities vacuum = new PostgreSQLUtilities();
      try
      {
        vacuum.Vacumm("vacuumdb", true, true, "zenvavia", @"zenvavia\ZenvaVia");
      }
      catch (Exception e)
      {
        Server.tmMessage.LogError(e, "Database vacuum");
      }
      finally
      {
        // The run time is recorded even when the vacuum throws, so a failing vacuum is next tried
        // three days later rather than on every check.
        SetLastVacuumRunOccurDateTime(sqlCon);
        flagbVacuumRunning = false;
      }
    }

    private DateTime GetLastVacuumRunDateTime(SqlConnection sqlCon)
    {
      // Falls back to now when the flag cannot be read, which makes the age zero and puts off the
      // vacuum.
      DateTime defaultTime = DateTime.Now;
      DateTime res = defaultTime;

      try
      {
        Flags flagsUtils = new Flags(sqlCon);
        res = flagsUtils.GetFlagDateTime(LastVacuumDateTimeFlag);
      }
      catch (Exception)
      {
      }
      return res;
    }

    private void SetLastVacuumRunOccurDateTime(SqlConnection sqlCon)
    {
      try
      {
        Flags flagsUtils = new Flags(sqlCon);
        // Saved as local time in yyyy-MM-dd HH:mm:ss format; any error is ignored, leaving the
        // previous date in place.
        flagsUtils.SaveFlag(LastVacuumDateTimeFlag, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
      }
      catch (Exception)
      {
      }
    }

    #endregion

  }
}
