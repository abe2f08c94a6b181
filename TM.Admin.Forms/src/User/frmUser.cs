/*
 * Edits one user record. The constructors build or take an rrDataObjectUser, and SetObject ties
 * its name, contact, login, password, member type and worker option fields to the form's controls,
 * then loads the site lists and hooks the record's events. Two list boxes split sites: listBox2
 * holds sitesList, rows read from the qwmDbUserLoginSite view for this login, domain and company.
 * listBox1 holds Login.SitesAccessList, and the attach and detach buttons move entries between the
 * two lists. Before a save, OnBeforeValidate checks the names, rights, member type and password.
 * For a new record it also sends the whole user to the service through TGAccess_S.CreateUser and
 * copies the returned codes back. OnStateChanged and SetDefaultButtons keep the site lists locked
 * unless the record is new or held under lock.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TM.Settings;
using TM.Synchroniser;
using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using static VelvoVex.ClientSettings;
using VelvoVex.Controls;
using VelvoVex.Controls.Forms;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.CheckBox;

using TM.Objects;

using TGAccess_S = TM.Server.WebService4.TGAccess_S;
using WMUser = TM.Server.WebService4.WMUser;
using WMMember = TM.Server.WebService4.WMMember;
using WMLogin = TM.Server.WebService4.WMLogin;
using WMWorkerOpts = TM.Server.WebService4.WMWorkerOpts;
using WMMemberTypeLnk = TM.Server.WebService4.WMMemberTypeLnk;
using WTDSiteAccess = TM.Server.WebService4.WTDSiteAccess;

using TM.Server;
using static TM.Server.ws;

using VelvoVex.Controls.MessageBox;

namespace TM.Admin.Forms.User
{
	public class frmUser : frmAddEditObject_base
	{
		#region UI Members

		private Button btnAttachSite;
		private Label label8;
		private Label label9;
		private Label label10;
		/// <summary>
		/// Bound in SetObject to fLkSiteNo, the user's site; the worker access rights go through
		/// dbSitesRights instead.
		/// </summary>
		private rrDropDownBox dbAccessRights;
		private Button btnRemoveSite;
		/// <summary>
		/// Shows the sites attached to the login (Login.SitesAccessList); a double-click detaches
		/// the selected one.
		/// </summary>
		private ListBox listBox1;
		private Button btnDelete;
		/// <summary>
		/// Shows the sites in sitesList that can still be attached; a double-click attaches the
		/// selected one.
		/// </summary>
		private ListBox listBox2;
		private Label label12;
		private rrTextBox tbConfirmpassword;
		private rrDropDownBox dbMemberType;
		private rrDropDownBox dbSitesRights;
		private Label label13;
		private Label label14;
		private Label label15;
		private rrTextBox tbPassword;
		private Label label16;
		private rrTextBox tbLoginCode;
		private Label lblSelectedSites;
		private Label label18;
		private rrTextBox tbPhone;
		private rrTextBox tbEmail;
		private Label label19;
		private rrTextBox tbSurname;
		private rrTextBox tbFirstname;
		#region UI Fields
		private GroupBox gbUserDetails;
		private GroupBox gbAccess;
		private GroupBox grSitesAccessRights;
		private rrCheckBox chkChartAdminRights;
		private Label lblAvailableSites;
		private Label lblSitesAccessListEmptyMessage;
		private rrCheckBox chkChartAnyVehicle;
		private rrCheckBox chkChartAnyWorker;
		#endregion
		#region Designer
		private System.ComponentModel.Container components = null;
		#endregion
		#endregion

		#region Variables
		private SynchroniserStatus syncStatus;
		private bool _readOnly;
		private rrDataObjectUser DataUser;
		/// <summary>
		/// Re-entry guard for OnBeforeValidate, true only while that handler is running its checks.
		/// </summary>
		private bool _IgnoreSecurityCheck;
		/// <summary>
		/// Sites offered for attaching: LoadSitesLists fills it, btnMove_Click removes from it, and
		/// btnRemove_Click adds back to it and sorts it.
		/// </summary>
		private ArrayList sitesList;
		/// <summary>
		/// Holds the last SetDefaultButtons argument so that the selection handlers cannot
		/// re-enable a button while the lists are locked.
		/// </summary>
		private bool _listsReadOnly;
		#endregion

		#region Constructors
		/// <summary>
		/// Loads the record through the given filters. InitializeComponent must run before
		/// SetObject, because SetObject binds fields to the controls it creates.
		/// </summary>
		public frmUser(SqlConnection sqlCon, Form mainForm, rrDbFilterCollection dbFilters, bool ReadOnly, SynchroniserStatus syncstate)
			: base(sqlCon, mainForm)
		{
			syncStatus = syncstate;
			InitializeComponent();
			SetObject(dbFilters, ReadOnly);
			tmStyle.SetFormStyle(this);
		}

		/// <summary>
		/// Takes a user object built by the caller, with the same call order as the other
		/// constructor.
		/// </summary>
		public frmUser(SqlConnection sqlCon, Form mainForm, rrDataObjectUser User, SynchroniserStatus syncstate)
			: base(sqlCon, mainForm)
		{
			syncStatus = syncstate;
			InitializeComponent();
			SetObject(User);
			tmStyle.SetFormStyle(this);
		}
		#endregion

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Auto Generated Methods
		// We use this if the form is initialised with a DbFilter
		private void SetObject(rrDbFilterCollection DbFilters, bool ReadOnly)
		{
			SetObject(new rrDataObjectUser(sqlCon, DbFilters, ReadOnly));
		}

		/// <summary>
		/// Order matters here. Fields are bound before the site lists load, because the list query
		/// reads the login code and domain. The membership read-only block at the end must follow
		/// UpdateDeleteState, which may have enabled btnDelete.
		/// </summary>
		private void SetObject(rrDataObjectUser User)
		{
			DataUser = User;
			SetDataObject(DataUser);

			// Read-only membership locks the whole record; the password fields and archive button
			// are locked again further down.
			if (tmCompany.MembershipReadOnly)
			{
				this.DataObject.SetReadOnly(true);
			}

			// Each SetFormControl call pairs a record field with its control and its caption
			// label; the three check boxes take no label.
			DataUser.fFirstName.SetFormControl(tbFirstname, label14);
			DataUser.fSurname.SetFormControl(tbSurname, label13);
			DataUser.fLkSiteNo.SetFormControl(dbAccessRights, label12);
			DataUser.fEmail.SetFormControl(tbEmail, label19);
			DataUser.fPhone.SetFormControl(tbPhone, label18);
			DataUser.Login.fLoginCode.SetFormControl(tbLoginCode, label16);
			DataUser.Login.fPassword.SetFormControl(tbPassword, label15);
			DataUser.Login.fConfirmPassword.SetFormControl(tbConfirmpassword, label10);
			DataUser.MemberTypeLink.fTypeCode.SetFormControl(dbMemberType, label8);
			DataUser.Login.WorkerOptions.fAccessRights.SetFormControl(dbSitesRights, label9);
			DataUser.Login.WorkerOptions.fChartAdminRights.SetFormControl(chkChartAdminRights);
			DataUser.Login.WorkerOptions.fChartAnyVehicle.SetFormControl(chkChartAnyVehicle);
			DataUser.Login.WorkerOptions.fChartAnyWorker.SetFormControl(chkChartAnyWorker);

			// if this is a new record we do not want it to wait for 
			// items to changed before we do the first check.
			if (DataUser.State == rrDataObjectState.Write)
			{
				// A new record is checked at once instead of waiting for a field to change.
				DataUser.CheckUpdated = false;
				DataUser.MemberTypeLink.CheckUpdated = false;
				DataUser.Login.CheckUpdated = false;
				DataUser.Login.WorkerOptions.CheckUpdated = false;

				// Only new records listen for state changes; the handler turns change checks back
				// on once the record is saved.
				DataUser.StateChanged += new EventHandler(OnStateChanged);
			}

			// Hooked for every record, new or existing, so edits also pass the name, rights, type
			// and password checks before saving.
			DataUser.BeforeValidate += new CancelEventHandler(OnBeforeValidate);
			// Changing the member type re-runs showHideMembershipGroup so that the admin rights
			// box follows the current selection.
			DataUser.MemberTypeLink.fTypeCode.ValueChanged += new EventHandler(onComboBoxIndexChanged);

			// These need DataUser already set: the lists use the login's fields, and
			// UpdateDeleteState asks CanDeleteUser.
			LoadSitesLists();
			updateSitesAccessListState();
			UpdateDeleteState();

			if (tmCompany.MembershipReadOnly)
			{
				DataUser.Login.fPassword.SetReadOnly(true);
				DataUser.Login.fConfirmPassword.SetReadOnly(true);
				btnDelete.Enabled = false;
			}

			showHideMembershipGroup();
			SetLanguage();
		}
		#endregion

		#region Event methods
		/// <summary>
		/// Raised by the record only for new records, but also called once directly from
		/// LoadSitesLists to set the initial button state.
		/// </summary>
		void OnStateChanged(object sender, EventArgs e)
		{
			// Once the record is no longer new, the password field follows _readOnly and change
			// checks are turned back on.
			if (DataUser.State != rrDataObjectState.Write)
			{
				DataUser.Login.fPassword.SetReadOnly(_readOnly);

				// when an item is edited and then saved 
				// we make sure it shows all the changes
				DataUser.CheckUpdated = true;
				DataUser.MemberTypeLink.CheckUpdated = true;
				DataUser.Login.CheckUpdated = true;
				DataUser.Login.WorkerOptions.CheckUpdated = true;
			}

			// The site lists stay editable only for a new record, or a normal record this form
			// holds the lock on.
			if ((DataUser.State == rrDataObjectState.Write) ||
				((DataUser.GotLock) && (DataUser.State == rrDataObjectState.Update)))
			{
				// SetDefaultButtons takes a lock flag, so false here enables both lists and both
				// move buttons.
				SetDefaultButtons(false);
			}
			else
			{
				SetDefaultButtons(true);
			}
		}

		/// <summary>
		/// Cancelling e stops the save. The checks run in order and stop at the first failure, so a
		/// blank surname cancels before the password is looked at.
		/// </summary>
		void OnBeforeValidate(object sender, CancelEventArgs e)
		{
			// If we are already in the validate method we return to stop
			// it from looping
			if (_IgnoreSecurityCheck)
			{
				return;
			}

			// Set before the field checks below, because Validate() on a field can raise
			// BeforeValidate again; the flag makes that nested call return at once. Every exit
			// path clears it, or later saves would skip all checks.
			_IgnoreSecurityCheck = true;

			// The || short-circuits, so when the first name fails, the surname is not validated in
			// this pass.
			if ((!DataUser.fFirstName.Validate()) ||
				(!DataUser.fSurname.Validate()))
			{
				e.Cancel = true;
				_IgnoreSecurityCheck = false;
				return;
			}

			if (!DataUser.Login.WorkerOptions.fAccessRights.Validate())
			{
				e.Cancel = true;
				_IgnoreSecurityCheck = false;
				return;
			}

			if (!DataUser.MemberTypeLink.fTypeCode.Validate())
			{
				e.Cancel = true;
				_IgnoreSecurityCheck = false;
				return;
			}



			string ValidatePasswordMSG;

			// ValidatePassword reads the text boxes directly, and it runs for edits and archiving
			// as well as for new records.
			if (!ValidatePassword(out ValidatePasswordMSG))
			{
				e.Cancel = true;
				_IgnoreSecurityCheck = false;
				rrMessageBox.Show(ValidatePasswordMSG, Language.GetText(Name, "str_error_encrypting_password"));
				return;
			}

			// Existing users stop here: only a new record is created through the online service,
			// so edits never call CreateUser.
			if (DataUser.State != rrDataObjectState.Write)
			{
				_IgnoreSecurityCheck = false;
				return;
			}

			// A new record already flagged as archived is not sent to the service.
			if (DataUser.fDeleted.ValueIsTrue)
			{
				_IgnoreSecurityCheck = false;
				return;
			}


			try
			{
				Log.LogEvent("validate start");
				// All four parts of WMUser are created up front, because the assignments below
				// write into each of them.
				TGAccess_S intAccess = new TGAccess_S();

				WMUser muser = new WMUser();
				muser.member = new WMMember();
				muser.memberType = new WMMemberTypeLnk();
				muser.login = new WMLogin();
				muser.workerOpts = new WMWorkerOpts();

				muser.member.comp_code = tmCompany.CompanyCode;
				muser.member.c_name = DataUser.fFirstName.ToString();
				muser.member.s_name = DataUser.fSurname.ToString();
				muser.member.email = DataUser.fEmail.ToString();
				muser.member.title = DataUser.fTitle.ToString();
				muser.member.phone = DataUser.fPhone.ToString();
				muser.member.fax = DataUser.fFax.ToString();
				muser.member.gender = DataUser.fGender.ToString();
				muser.member.employee_number = DataUser.fEmployeeNumber.ToString();
				// The local lookup value is mapped through tmCache.GetSiteNo before being sent,
				// the same mapping used for each attached site below.
				muser.member.site_no = tmCache.GetSiteNo(DataUser.fLkSiteNo.ToInt32(), sqlCon);

				// The encryption key is the company code followed by the session id, e.g. company
				// "AB" and session 42 give "AB42", so the service must be called with the same
				// session id, as CreateUser is below.
				string id = (tmCompany.CompanyCode) + (Main.SessionId).ToString();

				// Only the encrypted password is sent; the confirmation text is used only by
				// ValidatePassword.
				muser.login.epword = wsEncryption.encrypt(DataUser.Login.fPassword.ToString(), id);
				muser.login.domain = DataUser.Login.fDomain.ToString();

				muser.memberType.service_type = DataUser.MemberTypeLink.fServiceType.ToString();
				muser.memberType.type_code = DataUser.MemberTypeLink.fTypeCode.ToString();

				muser.workerOpts.domain = DataUser.Login.WorkerOptions.fDomain.ToString();
				muser.workerOpts.comp_letter = tmCompany.CompanyLetter;
				muser.workerOpts.online_code = tmCompany.CompanyCode;
				muser.workerOpts.timezone = DataUser.Login.WorkerOptions.fTimezone.ToString();
				muser.workerOpts.preferred_distance_unit = DataUser.Login.WorkerOptions.fPreferredDistanceUnit.ToString();
				muser.workerOpts.chart_admin_rights = DataUser.Login.WorkerOptions.fChartAdminRights.ToBoolean();
				muser.workerOpts.chart_any_vehicle = DataUser.Login.WorkerOptions.fChartAnyVehicle.ToBoolean();
				muser.workerOpts.chart_any_worker = DataUser.Login.WorkerOptions.fChartAnyWorker.ToBoolean();
				// The access right is read as Int64 and mapped to a department id, and that id is
				// what the service receives.
				muser.workerOpts.access_rights = tmCache.GetDepartmentId(DataUser.Login.WorkerOptions.fAccessRights.ToInt64(), sqlCon);

				// GetDepartmentId returning 0 means the chosen access right has no match in the
				// cache; the save is cancelled before anything is sent.
				if (muser.workerOpts.access_rights == 0)
				{
					DataUser.SendInfoMessage(Language.GetText(Name, "str_missing_default_access_rights"));
					e.Cancel = true;
					_IgnoreSecurityCheck = false;
					return;
				}

				int index = 0;
				// The array is sized from the list up front; the loop fills it in list order, one
				// entry per attached site.
				muser.siteAccessList = new WTDSiteAccess[DataUser.Login.SitesAccessList.Count];

				foreach (SiteAccess site in DataUser.Login.SitesAccessList)
				{
					muser.siteAccessList[index] = new WTDSiteAccess();

					muser.siteAccessList[index].site_no = tmCache.GetSiteNo(site.LkSiteNo, sqlCon);
					muser.siteAccessList[index].domain = DataUser.Login.fDomain.ToString();
					muser.siteAccessList[index].comp_code = tmCompany.CompanyCode;
					muser.siteAccessList[index].created = DateTime.UtcNow;

					// Any site that maps to 0 cancels the whole save, so a user is never created
					// with only part of the chosen sites.
					if (muser.siteAccessList[index].site_no == 0)
					{
						DataUser.SendInfoMessage(Language.GetText(Name, "str_missing_site_access_rights"));
						e.Cancel = true;
						_IgnoreSecurityCheck = false;
						return;
					}

					index++;
				}

				// The returned object replaces the one sent, and the codes assigned by the service
				// are read from it below.
				muser = intAccess.CreateUser(Main.SessionId, muser);

				// The same fixed date is written as the last update on all four records.
				DateTime dt = new DateTime(2000, 1, 1);

				// The login code from the service goes into both fLoginCode and fLkLoginCode, so
				// that the two fields hold the same value.
				DataUser.fMemberCode.Value = muser.member.mem_code;
				DataUser.Login.fLoginCode.Value = muser.login.login_code;
				DataUser.Login.fLkLoginCode.Value = muser.login.login_code;
				DataUser.MemberTypeLink.fLinkId.Value = muser.memberType.lnk_id;
				DataUser.MemberTypeLink.fServiceType.Value = muser.memberType.service_type;

				// Creation dates are taken from the service's reply rather than set locally.
				DataUser.fCreationDate.Value = muser.member.creation_date;
				DataUser.Login.fCreationDate.Value = muser.login.creation_date;

				DataUser.fLastUpdate.Value = dt;
				DataUser.MemberTypeLink.fLastUpdate.Value = dt;
				DataUser.Login.fLastUpdate.Value = dt;
				DataUser.Login.WorkerOptions.fLastUpdate.Value = dt;

				// The four update flags are cleared together so the records do not count as
				// changed after the service call.
				DataUser.fUpdated.Value = false;
				DataUser.MemberTypeLink.fUpdated.Value = false;
				DataUser.Login.fUpdated.Value = false;
				DataUser.Login.WorkerOptions.fUpdated.Value = false;

				// The login code assigned by the service is shown to the user as the PIN.
				rrMessageBox.Show(new string[]{Language.GetText(Name, "str_name_and_access_rights_saved"),
												string.Empty,
                        						"PIN: " + Language.GetText(Name, "str_pin_valid_if_admin_login", muser.login.login_code),
												string.Empty},
								Language.GetText(Name, "str_team_user_successfully_created"));

				// Reached only after CreateUser returned and the results were copied. e.Cancel is
				// left as it was, so the save proceeds.
				_IgnoreSecurityCheck = false;
			}
			catch (Exception ex)
			{
				// An exception anywhere in the block shows the error box, cancels the save and
				// clears the guard. This includes the tmCache lookups, the encryption and the
				// service call.
				rrErrorBox.Show(ex.Message,
							Language.GetText(Name, "str_adding_team_user_error"),
							ex,
							tmSettings.ClientID);

				e.Cancel = true;
				_IgnoreSecurityCheck = false;
			}
		}

		/// <summary>
		/// Builds sitesList from the view, rebinds both lists, syncs the buttons through
		/// OnStateChanged, and subscribes to list changes. It is called once from SetObject; a
		/// second call would add a second SiteAccessListChanged handler.
		/// </summary>
		void LoadSitesLists()
		{
			sitesList = new ArrayList();

			// The login code and domain go in through SqlValue(); the company code is quoted with
			// doubled single quotes.
			string query = "SELECT * FROM qwmDbUserLoginSite WHERE login_code = " + DataUser.Login.fLoginCode.SqlValue()
				+ " AND domain_name = " + DataUser.Login.fDomain.SqlValue()
				+ " AND comp_code = '" + (tmCompany.CompanyCode ?? string.Empty).Replace("'", "''") + "'";
			query += " ORDER BY siteName";

			rrDbDataReader reader = sqlCon.Query(query);

			while (reader.Read())
			{
				SiteAccess thisSite = new SiteAccess();
				// Column 0 is read as the site number and column 1 as its name, so the view must
				// keep that column order.
				thisSite.LkSiteNo = reader.GetInt32(0);
				thisSite.Name = reader.GetString(1);

				sitesList.Add(thisSite);
			}

			reader.Close();

			// The selected list is bound to Login.SitesAccessList and the available list to the
			// sitesList just built.
			rebindSelectedSitesList();
			rebindAvailableSitesList();
			// Runs the state handler once by hand so the list buttons match the current state
			// before any state change happens.
			OnStateChanged(this, new EventArgs());

			// Runs after OnStateChanged, which may have enabled the buttons, so the read-only
			// membership lock takes effect last.
			if (tmCompany.MembershipReadOnly) 
			{
				btnAttachSite.Enabled = false;
				btnRemoveSite.Enabled = false;
				listBox1.Enabled = false;
				listBox2.Enabled = false;
			}

			//events

			DataUser.Login.SiteAccessListChanged += new EventHandler(OnSitesListChanged);
		}

		/// <summary>
		/// Handles both the attach button and a double-click on listBox2. The selected site is
		/// added to the login and dropped from sitesList. With no selection, only the empty message
		/// is refreshed.
		/// </summary>
		void btnMove_Click(object sender, EventArgs e)
		{
			Log.LogEvent("Move the selected site to the selected sites list.");

			if (listBox2.SelectedItem != null)
			{
				SiteAccess thisSite = (SiteAccess)listBox2.SelectedItem;
				DataUser.Login.AddSiteAccess(thisSite.LkSiteNo, thisSite.Name, true);
				// Moved before the item leaves the list so the selection steps back one row; from
				// row 0 it becomes -1, which clears it.
				listBox2.SelectedIndex--;

				// thisSite is the very instance bound from sitesList, so ArrayList.Remove finds
				// it.
				sitesList.Remove(thisSite);

				rebindAvailableSitesList();
			}

			// Runs whether or not a site was moved, so the empty message tracks listBox1's item
			// count after each click.
			updateSitesAccessListState();
		}

		/// <summary>
		/// Handles both the detach button and a double-click on listBox1. A copy with the same
		/// number and name returns to sitesList, and the login drops the site by its number.
		/// </summary>
		void btnRemove_Click(object sender, EventArgs e)
		{
			Log.LogEvent("Remove the selected site from the sites list.");

			if (listBox1.SelectedItem != null)
			{
				SiteAccess availibleSite = (SiteAccess)listBox1.SelectedItem;

				// A new SiteAccess is built from the selected one instead of re-adding the
				// attached instance to sitesList.
				SiteAccess thisSite = new SiteAccess(availibleSite.LkSiteNo, availibleSite.Name);

				sitesList.Add(thisSite);

				// Sorting keeps a returned site in order among the available ones and relies on
				// SiteAccess instances being comparable.
				sitesList.Sort();

				// The selection steps back before the site is removed, for the same reason as in
				// btnMove_Click.
				listBox1.SelectedIndex--;

				rebindAvailableSitesList();

				// Removing the site raises SiteAccessListChanged, which rebinds the selected list
				// through OnSitesListChanged.
				DataUser.Login.RemoveSiteAcces(availibleSite.LkSiteNo);
			}
			updateSitesAccessListState();
		}

		void OnSitesListChanged(object sender, EventArgs e)
		{
			rebindSelectedSitesList();
		}

		void rebindSelectedSitesList()
		{
			Log.LogEvent("rebindSelectedSitesList");
			Log.LogEvent("SelectedIndex = " + listBox1.SelectedIndex.ToString());
			// Clearing DataSource first makes the list pick up changes to the same collection; an
			// empty list is left unbound.
			listBox1.DataSource = null;

			// With DataSource null and not set again, listBox1 has no items, so
			// updateSitesAccessListState shows the empty message.
			if (DataUser.Login.SitesAccessList.Count > 0)
			{
				listBox1.DataSource = DataUser.Login.SitesAccessList;
				listBox1.DisplayMember = "Name";
				listBox1.ValueMember = "LkSiteNo";
			}

			Log.LogEvent("SelectedIndex = " + listBox1.SelectedIndex.ToString());
		}

		void rebindAvailableSitesList()
		{
			Log.LogEvent("rebindAvailableSitesList");
			Log.LogEvent("SelectedIndex = " + listBox2.SelectedIndex.ToString());
			// Same reset as for the selected list; an empty sitesList leaves listBox2 unbound and
			// empty.
			listBox2.DataSource = null;

			if (sitesList.Count > 0)
			{
				listBox2.DataSource = sitesList;
				listBox2.DisplayMember = "Name";
				listBox2.ValueMember = "LkSiteNo";
			}

			Log.LogEvent("SelectedIndex = " + listBox2.SelectedIndex.ToString());
		}

		/// <summary>
		/// A true state locks the site lists and both move buttons; the selection handlers check
		/// the same flag.
		/// </summary>
		void SetDefaultButtons(bool state)
		{
			_listsReadOnly = state;
			bool buttonsAction = !state;

			listBox1.Enabled = buttonsAction;
			listBox2.Enabled = buttonsAction;
			btnRemoveSite.Enabled = buttonsAction;
			btnAttachSite.Enabled = buttonsAction;
		}

		void onItemSelected(object sender, EventArgs e)
		{
			// The attach button turns on only when an available site is selected and the lists are
			// not locked.
			if ((listBox2.SelectedIndex > -1) && (!_listsReadOnly))
			{
				btnAttachSite.Enabled = true;
			}
			else
			{
				btnAttachSite.Enabled = false;
			}
		}

		void onDefaultItemSelected(object sender, EventArgs e)
		{
			if ((listBox1.SelectedIndex > -1) && (!_listsReadOnly))
			{
				btnRemoveSite.Enabled = true;
			}
			else
			{
				btnRemoveSite.Enabled = false;
			}
		}

		/// <summary>
		/// The error message is discarded here; btnDelete_Click calls CanDeleteUser again and shows
		/// its message.
		/// </summary>
		private void UpdateDeleteState()
		{
			string errorMessage = null;
			// Archiving is offered only for a saved record that CanDeleteUser allows.
			if ((DataUser.State == rrDataObjectState.Update)&&(DataUser.CanDeleteUser(out errorMessage)))
			{
				btnDelete.Enabled = true;
			}
			else
			{
				btnDelete.Enabled = false;
			}
		}

		// Archives the user

		void btnDelete_Click(object sender, EventArgs e)
		{
			string errorMessage = null;

			rrDialogResult result = rrMessageBox.Show(Language.GetText(Name, "str_archive_user_question"), Language.GetText(Name, "btn_archive"), Buttons.YesNo);

			// Archiving goes through OnBeforeValidate like any save, so it is cancelled if the
			// password boxes fail ValidatePassword's rules.
			if (result == rrDialogResult.Yes)
			{
				// check if a user is able to be deleted
				if (DataUser.CanDeleteUser(out errorMessage))
				{
					// archive the user
					DataUser.fDeleted.Value = true;
					// Archiving is saved through the normal OK path, so BeforeValidate runs with
					// the archived flag set.
					btnOk.PerformClick();
				}
				else
				{
					// fDeleted is left unchanged when archiving is refused; the message from
					// CanDeleteUser gives the reason.
					DataUser.SendInfoMessage(errorMessage, Language.GetText(Name, "btn_archive"));
				}
			}
		}



		#region Password Validation Methods
		/// <summary>
		/// Rules in order: not empty, 6 to 12 characters, allowed by IsValidPassword, and equal to
		/// the confirmation. The first one broken sets the message and returns false.
		/// </summary>
		private bool ValidatePassword(out string validateMSG)
		{
			validateMSG = string.Empty;

			if (tbPassword.ValueIsEmpty)
			{
				validateMSG = Language.GetText(Name, "msg_val_enter_password");
				tbPassword.Select();
				return false;
			}

			// The limits are inclusive: a 6 or 12 character password passes.
			if (tbPassword.Text.Length < 6)
			{
				validateMSG = Language.GetText(Name, "msg_val_6char_pass");
				tbPassword.Select();
				return false;
			}

			if (tbPassword.Text.Length > 12)
			{
				validateMSG = Language.GetText(Name, "msg_val_12char_pass");
				tbPassword.Select();
				return false;
			}

			if (!CommonFunctions.IsValidPassword(tbPassword.Text))
			{
				validateMSG = Language.GetText(Name, "msg_password_alphanum");
				tbPassword.Select();
				return false;
			}


			// The != comparison is ordinal, so case and trailing spaces must match exactly. A
			// mismatch also focuses tbPassword, not the confirmation box.
			if (tbPassword.Text != tbConfirmpassword.Text)
			{
				validateMSG = Language.GetText(Name, "str_val_match_password");
				tbPassword.Select();
				return false;
			}
			return true;

		}
		#endregion
		#region Language methods
		/// <summary>
		/// Captions are looked up by the form's Name and a key. The arrows are joined to the
		/// translated attach and detach texts, giving the attach text followed by " &gt;" and
		/// "&lt;" followed by the detach text.
		/// </summary>
		void SetLanguage()
		{
			btnAttachSite.Text = Language.GetText(Name, "btn_attach");
			btnAttachSite.Text += " >";

			btnRemoveSite.Text = "<";
			btnRemoveSite.Text += Language.GetText(Name, "btn_detach");

			btnDelete.Text = Language.GetText(Name, "btn_archive");
			lblAvailableSites.Text = Language.GetText(Name, "name_surname");
			lblSelectedSites.Text = Language.GetText(Name, "name_firstname");
			lblSitesAccessListEmptyMessage.Text = Language.GetText(Name, "str_works_for");
			gbUserDetails.Text = Language.GetText(Name, "grp_details");
			gbAccess.Text = Language.GetText(Name, "grp_access");
			grSitesAccessRights.Text = Language.GetText(Name, "grp_siteaccess");
		}
		#endregion

		/// <summary>
		/// The ordinal comparison against "WORKER" means any other spelling or case, such as
		/// "worker", still shows the admin rights box.
		/// </summary>
		void showHideMembershipGroup()
		{
			bool visable = false;

			// The admin rights check box is hidden only for the WORKER member type and shown for
			// every other type.
			if (DataUser.MemberTypeLink.fTypeCode.Value.ToString() != "WORKER")
			{
				visable = true;
			}
			chkChartAdminRights.Visible = visable;
		}

		void onComboBoxIndexChanged(object sender, EventArgs e)
		{
			showHideMembershipGroup();
		}

		private void updateSitesAccessListState()
		{
			// The empty message shows only while no site is attached.
			lblSitesAccessListEmptyMessage.Visible = listBox1.Items.Count == 0;
		}
		#endregion

		#region UI Components
		/// <summary>
		/// Creates and positions every control and wires the click and double-click handlers for
		/// the site buttons, list boxes and archive button. It also sets positions and tab order
		/// for the inherited btnOk, btnCancel, btnNotes and NoteToolBar. Layout is suspended while
		/// the controls are added and resumed at the end.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmUser));
			this.btnRemoveSite = new Button();
			this.lblSelectedSites = new Label();
			this.lblAvailableSites = new Label();
			this.label12 = new Label();
			this.dbAccessRights = new rrDropDownBox();
			this.btnDelete = new Button();
			this.listBox1 = new ListBox();
			this.btnAttachSite = new Button();
			this.listBox2 = new ListBox();
			this.grSitesAccessRights = new GroupBox();
			this.label10 = new Label();
			this.tbConfirmpassword = new rrTextBox();
			this.dbSitesRights = new rrDropDownBox();
			this.dbMemberType = new rrDropDownBox();
			this.label9 = new Label();
			this.label8 = new Label();
			this.gbUserDetails = new GroupBox();
			this.gbAccess = new GroupBox();
			this.label15 = new Label();
			this.tbPassword = new rrTextBox();
			this.label16 = new Label();
			this.tbLoginCode = new rrTextBox();
			this.label13 = new Label();
			this.label14 = new Label();
			this.tbSurname = new rrTextBox();
			this.tbFirstname = new rrTextBox();
			this.label19 = new Label();
			this.tbEmail = new rrTextBox();
			this.chkChartAdminRights = new rrCheckBox();
			this.lblSitesAccessListEmptyMessage = new Label();
			this.label18 = new Label();
			this.tbPhone = new rrTextBox();
			this.chkChartAnyVehicle = new rrCheckBox();
			this.chkChartAnyWorker = new rrCheckBox();
			this.grSitesAccessRights.SuspendLayout();
			this.gbUserDetails.SuspendLayout();
			this.gbAccess.SuspendLayout();
			this.SuspendLayout();
			// 
			// IconList
			// 
			this.IconList.ImageStream = (ImageListStreamer)(resources.GetObject("IconList.ImageStream"));
			this.IconList.Images.SetKeyName(0, "");
			// 
			// NoteToolBar
			// 
			this.NoteToolBar.Location = new Point(144, 455);
			this.NoteToolBar.Size = new Size(314, 26);
			this.NoteToolBar.TabIndex = 33;
			// 
			// btnCancel
			// 
			this.btnCancel.Location = new Point(594, 455);
			this.btnCancel.Size = new Size(105, 25);
			this.btnCancel.TabIndex = 35;
			// 
			// btnOk
			// 
			this.btnOk.Location = new Point(474, 455);
			this.btnOk.Size = new Size(106, 25);
			this.btnOk.TabIndex = 34;
			// 
			// btnNotes
			// 
			this.btnNotes.Size = new Size(96, 22);
			this.btnNotes.TabIndex = 37;
			// 
			// btnRemoveSite
			// 
			this.btnRemoveSite.Cursor = Cursors.Hand;
			this.btnRemoveSite.Enabled = false;
			this.btnRemoveSite.ForeColor = SystemColors.WindowText;
			this.btnRemoveSite.Location = new Point(295, 73);
			this.btnRemoveSite.Name = "btnRemoveSite";
			this.btnRemoveSite.Size = new Size(104, 25);
			this.btnRemoveSite.TabIndex = 29;
			this.btnRemoveSite.Text = "btnRemoveSite";
			this.btnRemoveSite.UseVisualStyleBackColor = true;
			this.btnRemoveSite.Click += new EventHandler(this.btnRemove_Click);
			// 
			// lblSelectedSites
			// 
			this.lblSelectedSites.Location = new Point(405, 17);
			this.lblSelectedSites.Name = "lblSelectedSites";
			this.lblSelectedSites.Size = new Size(154, 21);
			this.lblSelectedSites.TabIndex = 30;
			this.lblSelectedSites.Text = "lblSelectedSites";
			this.lblSelectedSites.TextAlign = ContentAlignment.BottomLeft;
			// 
			// lblAvailableSites
			// 
			this.lblAvailableSites.Location = new Point(6, 17);
			this.lblAvailableSites.Name = "lblAvailableSites";
			this.lblAvailableSites.Size = new Size(154, 21);
			this.lblAvailableSites.TabIndex = 26;
			this.lblAvailableSites.Text = "lblAvailableSites";
			this.lblAvailableSites.TextAlign = ContentAlignment.BottomLeft;
			// 
			// label12
			// 
			this.label12.Location = new Point(6, 65);
			this.label12.Name = "label12";
			this.label12.Size = new Size(154, 22);
			this.label12.TabIndex = 5;
			this.label12.Text = "label12";
			this.label12.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// dbAccessRights
			// 
			this.dbAccessRights.BackColor = SystemColors.Control;
			this.dbAccessRights.Location = new Point(166, 65);
			this.dbAccessRights.Name = "dbAccessRights";
			this.dbAccessRights.ShowValidationWarning = false;
			this.dbAccessRights.Size = new Size(176, 20);
			this.dbAccessRights.TabIndex = 6;
			this.dbAccessRights.ValidationMessage = "";
			// 
			// btnDelete
			// 
			this.btnDelete.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.btnDelete.Cursor = Cursors.Hand;
			this.btnDelete.Enabled = false;
			this.btnDelete.ForeColor = SystemColors.WindowText;
			this.btnDelete.Location = new Point(16, 457);
			this.btnDelete.Name = "btnEditSites";
			this.btnDelete.Size = new Size(112, 25);
			this.btnDelete.TabIndex = 36;
			this.btnDelete.Text = "btnEditSites";
			this.btnDelete.UseVisualStyleBackColor = true;
			this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
			// 
			// listBox1
			// 
			this.listBox1.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.listBox1.Location = new Point(405, 41);
			this.listBox1.Name = "listBox1";
			this.listBox1.Size = new Size(280, 121);
			this.listBox1.TabIndex = 31;
			this.listBox1.DoubleClick += new EventHandler(this.btnRemove_Click);
			// 
			// btnAttachSite
			// 
			this.btnAttachSite.Cursor = Cursors.Hand;
			this.btnAttachSite.Enabled = false;
			this.btnAttachSite.ForeColor = SystemColors.WindowText;
			this.btnAttachSite.Location = new Point(295, 41);
			this.btnAttachSite.Name = "btnAttachSite";
			this.btnAttachSite.Size = new Size(104, 24);
			this.btnAttachSite.TabIndex = 28;
			this.btnAttachSite.Text = "btnAttachSite";
			this.btnAttachSite.UseVisualStyleBackColor = true;
			this.btnAttachSite.Click += new EventHandler(this.btnMove_Click);
			// 
			// listBox2
			// 
			this.listBox2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.listBox2.Location = new Point(9, 41);
			this.listBox2.Name = "listBox2";
			this.listBox2.Size = new Size(280, 121);
			this.listBox2.TabIndex = 27;
			this.listBox2.DoubleClick += new EventHandler(this.btnMove_Click);
			// 
			// grSitesAccessRights
			// 
			this.grSitesAccessRights.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left)));
			this.grSitesAccessRights.Controls.Add(this.lblSitesAccessListEmptyMessage);
			this.grSitesAccessRights.Controls.Add(this.lblAvailableSites);
			this.grSitesAccessRights.Controls.Add(this.lblSelectedSites);
			this.grSitesAccessRights.Controls.Add(this.listBox2);
			this.grSitesAccessRights.Controls.Add(this.listBox1);
			this.grSitesAccessRights.Controls.Add(this.btnRemoveSite);
			this.grSitesAccessRights.Controls.Add(this.btnAttachSite);
			this.grSitesAccessRights.Location = new Point(12, 264);
			this.grSitesAccessRights.Name = "grSitesAccessRights";
			this.grSitesAccessRights.Size = new Size(696, 177);
			this.grSitesAccessRights.TabIndex = 25;
			this.grSitesAccessRights.TabStop = false;
			this.grSitesAccessRights.Text = "grSitesAccessRights";
			// 
			// label10
			// 
			this.label10.Location = new Point(6, 65);
			this.label10.Name = "label10";
			this.label10.Size = new Size(154, 22);
			this.label10.TabIndex = 16;
			this.label10.Text = "label10";
			this.label10.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbConfirmpassword
			// 
			this.tbConfirmpassword.BackColor = SystemColors.Control;
			this.tbConfirmpassword.Location = new Point(166, 65);
			this.tbConfirmpassword.Name = "tbConfirmpassword";
			this.tbConfirmpassword.PasswordChar = '*';
			this.tbConfirmpassword.ShowValidationWarning = false;
			this.tbConfirmpassword.Size = new Size(176, 20);
			this.tbConfirmpassword.TabIndex = 17;
			this.tbConfirmpassword.ValidationMessage = "";
			this.tbConfirmpassword.WordWrap = true;
			// 
			// dbSitesRights
			// 
			this.dbSitesRights.BackColor = SystemColors.Control;
			this.dbSitesRights.Location = new Point(509, 39);
			this.dbSitesRights.Name = "dbSitesRights";
			this.dbSitesRights.ShowValidationWarning = false;
			this.dbSitesRights.Size = new Size(176, 20);
			this.dbSitesRights.TabIndex = 21;
			this.dbSitesRights.ValidationMessage = "";
			// 
			// dbMemberType
			// 
			this.dbMemberType.BackColor = SystemColors.Control;
			this.dbMemberType.Location = new Point(509, 15);
			this.dbMemberType.Name = "dbMemberType";
			this.dbMemberType.ShowValidationWarning = false;
			this.dbMemberType.Size = new Size(177, 20);
			this.dbMemberType.TabIndex = 19;
			this.dbMemberType.ValidationMessage = "";
			// 
			// label9
			// 
			this.label9.Location = new Point(349, 39);
			this.label9.Name = "label9";
			this.label9.Size = new Size(154, 22);
			this.label9.TabIndex = 20;
			this.label9.Text = "label9";
			this.label9.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new Point(349, 15);
			this.label8.Name = "label8";
			this.label8.Size = new Size(154, 22);
			this.label8.TabIndex = 18;
			this.label8.Text = "label8";
			this.label8.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// gbUserDetails
			// 
			this.gbUserDetails.Controls.Add(this.tbSurname);
			this.gbUserDetails.Controls.Add(this.tbFirstname);
			this.gbUserDetails.Controls.Add(this.label18);
			this.gbUserDetails.Controls.Add(this.label14);
			this.gbUserDetails.Controls.Add(this.tbPhone);
			this.gbUserDetails.Controls.Add(this.label13);
			this.gbUserDetails.Controls.Add(this.dbAccessRights);
			this.gbUserDetails.Controls.Add(this.label12);
			this.gbUserDetails.Controls.Add(this.label19);
			this.gbUserDetails.Controls.Add(this.tbEmail);
			this.gbUserDetails.Location = new Point(12, 12);
			this.gbUserDetails.Name = "gbUserDetails";
			this.gbUserDetails.Size = new Size(696, 96);
			this.gbUserDetails.TabIndex = 0;
			this.gbUserDetails.TabStop = false;
			this.gbUserDetails.Text = "gbUserDetails";
			// 
			// gbAccess
			// 
			this.gbAccess.Controls.Add(this.chkChartAnyWorker);
			this.gbAccess.Controls.Add(this.label16);
			this.gbAccess.Controls.Add(this.chkChartAnyVehicle);
			this.gbAccess.Controls.Add(this.tbLoginCode);
			this.gbAccess.Controls.Add(this.tbPassword);
			this.gbAccess.Controls.Add(this.chkChartAdminRights);
			this.gbAccess.Controls.Add(this.label15);
			this.gbAccess.Controls.Add(this.tbConfirmpassword);
			this.gbAccess.Controls.Add(this.label10);
			this.gbAccess.Controls.Add(this.label8);
			this.gbAccess.Controls.Add(this.label9);
			this.gbAccess.Controls.Add(this.dbMemberType);
			this.gbAccess.Controls.Add(this.dbSitesRights);
			this.gbAccess.Location = new Point(12, 114);
			this.gbAccess.Name = "gbAccess";
			this.gbAccess.Size = new Size(696, 144);
			this.gbAccess.TabIndex = 11;
			this.gbAccess.TabStop = false;
			this.gbAccess.Text = "gbAccess";
			// 
			// label15
			// 
			this.label15.Location = new Point(6, 41);
			this.label15.Name = "label15";
			this.label15.Size = new Size(154, 22);
			this.label15.TabIndex = 14;
			this.label15.Text = "label15";
			this.label15.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbPassword
			// 
			this.tbPassword.BackColor = SystemColors.Control;
			this.tbPassword.Location = new Point(166, 41);
			this.tbPassword.Name = "tbPassword";
			this.tbPassword.PasswordChar = '*';
			this.tbPassword.ShowValidationWarning = false;
			this.tbPassword.Size = new Size(176, 20);
			this.tbPassword.TabIndex = 15;
			this.tbPassword.ValidationMessage = "";
			this.tbPassword.WordWrap = true;
			// 
			// label16
			// 
			this.label16.Location = new Point(6, 17);
			this.label16.Name = "label16";
			this.label16.Size = new Size(154, 22);
			this.label16.TabIndex = 12;
			this.label16.Text = "label16";
			this.label16.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbLoginCode
			// 
			this.tbLoginCode.BackColor = SystemColors.Control;
			this.tbLoginCode.Location = new Point(166, 17);
			this.tbLoginCode.Name = "tbLoginCode";
			this.tbLoginCode.ShowValidationWarning = false;
			this.tbLoginCode.Size = new Size(176, 20);
			this.tbLoginCode.TabIndex = 13;
			this.tbLoginCode.ValidationMessage = "";
			this.tbLoginCode.WordWrap = true;
			// 
			// label13
			// 
			this.label13.Location = new Point(6, 41);
			this.label13.Name = "label13";
			this.label13.Size = new Size(154, 22);
			this.label13.TabIndex = 3;
			this.label13.Text = "label13";
			this.label13.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// label14
			// 
			this.label14.Location = new Point(6, 17);
			this.label14.Name = "label14";
			this.label14.Size = new Size(154, 22);
			this.label14.TabIndex = 1;
			this.label14.Text = "label14";
			this.label14.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbSurname
			// 
			this.tbSurname.BackColor = SystemColors.Control;
			this.tbSurname.Location = new Point(166, 41);
			this.tbSurname.Name = "tbSurname";
			this.tbSurname.ShowValidationWarning = false;
			this.tbSurname.Size = new Size(176, 20);
			this.tbSurname.TabIndex = 4;
			this.tbSurname.ValidationMessage = "";
			this.tbSurname.WordWrap = true;
			// 
			// tbFirstname
			// 
			this.tbFirstname.BackColor = SystemColors.Control;
			this.tbFirstname.Location = new Point(166, 17);
			this.tbFirstname.Name = "tbFirstname";
			this.tbFirstname.ShowValidationWarning = false;
			this.tbFirstname.Size = new Size(177, 20);
			this.tbFirstname.TabIndex = 2;
			this.tbFirstname.ValidationMessage = "";
			this.tbFirstname.WordWrap = true;
			// 
			// label19
			// 
			this.label19.Location = new Point(349, 17);
			this.label19.Name = "label19";
			this.label19.Size = new Size(154, 22);
			this.label19.TabIndex = 7;
			this.label19.Text = "label19";
			this.label19.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbEmail
			// 
			this.tbEmail.BackColor = SystemColors.Control;
			this.tbEmail.Location = new Point(509, 17);
			this.tbEmail.Name = "tbEmail";
			this.tbEmail.ShowValidationWarning = false;
			this.tbEmail.Size = new Size(176, 20);
			this.tbEmail.TabIndex = 8;
			this.tbEmail.ValidationMessage = "";
			this.tbEmail.WordWrap = true;
			// 
			// chkChartAdminRights
			// 
			this.chkChartAdminRights.BackColor = SystemColors.Control;
			this.chkChartAdminRights.Label = "chkChartAdminRights";
			this.chkChartAdminRights.Location = new Point(349, 63);
			this.chkChartAdminRights.Name = "chkChartAdminRights";
			this.chkChartAdminRights.ShowValidationWarning = false;
			this.chkChartAdminRights.Size = new Size(248, 20);
			this.chkChartAdminRights.TabIndex = 22;
			this.chkChartAdminRights.ValidationMessage = "";
			// 
			// lblSitesAccessListEmptyMessage
			// 
			this.lblSitesAccessListEmptyMessage.BackColor = SystemColors.Window;
			this.lblSitesAccessListEmptyMessage.Location = new Point(413, 65);
			this.lblSitesAccessListEmptyMessage.Name = "lblSitesAccessListEmptyMessage";
			this.lblSitesAccessListEmptyMessage.Size = new Size(258, 24);
			this.lblSitesAccessListEmptyMessage.TabIndex = 32;
			this.lblSitesAccessListEmptyMessage.Text = "lblSitesAccessListEmptyMessage";
			this.lblSitesAccessListEmptyMessage.Visible = false;
			// 
			// label18
			// 
			this.label18.Location = new Point(349, 41);
			this.label18.Name = "label18";
			this.label18.Size = new Size(154, 22);
			this.label18.TabIndex = 9;
			this.label18.Text = "label18";
			this.label18.TextAlign = ContentAlignment.MiddleLeft;
			// 
			// tbPhone
			// 
			this.tbPhone.BackColor = SystemColors.Control;
			this.tbPhone.Location = new Point(509, 41);
			this.tbPhone.Name = "tbPhone";
			this.tbPhone.ShowValidationWarning = false;
			this.tbPhone.Size = new Size(176, 20);
			this.tbPhone.TabIndex = 10;
			this.tbPhone.ValidationMessage = "";
			this.tbPhone.WordWrap = true;
			// 
			// chkChartAnyVehicle
			// 
			this.chkChartAnyVehicle.BackColor = SystemColors.Control;
			this.chkChartAnyVehicle.Label = "chkChartAnyVehicle";
			this.chkChartAnyVehicle.Location = new Point(349, 87);
			this.chkChartAnyVehicle.Name = "chkChartAnyVehicle";
			this.chkChartAnyVehicle.ShowValidationWarning = false;
			this.chkChartAnyVehicle.Size = new Size(248, 20);
			this.chkChartAnyVehicle.TabIndex = 23;
			this.chkChartAnyVehicle.ValidationMessage = "";
			// 
			// chkChartAnyWorker
			// 
			this.chkChartAnyWorker.BackColor = SystemColors.Control;
			this.chkChartAnyWorker.Label = "chkChartAnyWorker";
			this.chkChartAnyWorker.Location = new Point(349, 111);
			this.chkChartAnyWorker.Name = "chkChartAnyWorker";
			this.chkChartAnyWorker.ShowValidationWarning = false;
			this.chkChartAnyWorker.Size = new Size(248, 20);
			this.chkChartAnyWorker.TabIndex = 24;
			this.chkChartAnyWorker.ValidationMessage = "";
			// 
			// frmUser
			// 
			this.AutoScaleBaseSize = new Size(6, 14);
			this.AutoScroll = true;
			this.ClientSize = new Size(722, 495);
			this.Controls.Add(this.btnDelete);
			this.Controls.Add(this.grSitesAccessRights);
			this.Controls.Add(this.gbUserDetails);
			this.Controls.Add(this.gbAccess);
			this.MinimumSize = new Size(730, 500);
			this.Name = "frmUser";
			this.Text = "frmUser";
			this.Controls.SetChildIndex(this.NoteToolBar, 0);
			this.Controls.SetChildIndex(this.btnCancel, 0);
			this.Controls.SetChildIndex(this.btnOk, 0);
			this.Controls.SetChildIndex(this.btnNotes, 0);
			this.Controls.SetChildIndex(this.gbAccess, 0);
			this.Controls.SetChildIndex(this.gbUserDetails, 0);
			this.Controls.SetChildIndex(this.grSitesAccessRights, 0);
			this.Controls.SetChildIndex(this.btnDelete, 0);
			this.grSitesAccessRights.ResumeLayout(false);
			this.gbUserDetails.ResumeLayout(false);
			this.gbUserDetails.PerformLayout();
			this.gbAccess.ResumeLayout(false);
			this.gbAccess.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
