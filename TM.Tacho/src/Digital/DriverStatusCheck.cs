/*
 * Shows a modal dialog for a driver identification that carries a status warning, and lets the
 * user correct the matching employee record. After the designer controls are built, Prepare fills
 * the read-only driver fields and each Configure method shows a warning panel for one condition:
 * no site access, no department access, not current, card name mismatch or card date of birth
 * mismatch. When OK is pressed, UpdateEmployee writes every ticked correction to the employee
 * record in one commit. It then refreshes the identification from the database.
 */
using System;
using System.Windows.Forms;
using VelvoVex.SQL;
using TM.Objects.Tacho;
using VelvoVex;
using TM.Objects;
using TM.Settings;

namespace TM.Tacho.Digital
{
    public partial class DriverStatusCheck : Form
    {
        private SqlConnection sqlCon;
        private DriverIdentification cdd;

        /// <summary>
        /// Private, so the form is created only through PerformCheck. InitializeComponent must run
        /// before Prepare and the Configure calls, because they read and set designer controls.
        /// </summary>
        private DriverStatusCheck(SqlConnection sqlCon, DriverIdentification cdd)
        {
            this.sqlCon = sqlCon;
            this.cdd = cdd;

            InitializeComponent();

            if (ClientSettings.AppIcon != null) Icon = ClientSettings.AppIcon;
            StartPosition = FormStartPosition.CenterScreen;
            Prepare();
            ConfigureSite();
            ConfigureDepartment();
            ConfigureFinish();
            ConfigureMatch();
            ConfigureIssue();
        }

        /// <summary>
        /// True when any of the five checkboxes is ticked. UpdateEmployee uses this to skip the
        /// database entirely when nothing was chosen. A checkbox on a hidden panel cannot be ticked
        /// by the user, so it keeps its designer value.
        /// </summary>
        public bool DriverChangeRequested
        {
            get
            {
                if (this.ReinstateDriver) return true;
                if (this.MoveSite) return true;
                if (this.MoveDepartment) return true;
                if (this.MatchName) return true;
                if (this.MatchDob) return true;
                return false;
            }
        }

        public bool ReinstateDriver
        {
            get
            {
                return this.FinishCheckBox.Checked;
            }
        }

        public bool MoveSite
        {
            get
            {
                return this.SiteCheckBox.Checked;
            }
        }

        public bool MoveDepartment
        {
            get
            {
                return this.DeptCheckBox.Checked;
            }
        }

        public bool MatchName
        {
            get
            {
                return this.NameMatchCheckBox.Checked;
            }
        }

        public bool MatchDob
        {
            get
            {
                return this.DobMatchCheckBox.Checked;
            }
        }


        /// <summary>
        /// The dialog is shown only when StatusWarning is set. The method returns false on every
        /// path.
        /// </summary>
        public static bool PerformCheck(SqlConnection sqlCon,DriverIdentification cdd)
        {
            if (cdd.StatusWarning)
            {
                DriverStatusCheck DSC = new DriverStatusCheck(sqlCon,cdd);
                DSC.ShowDialog();
            }

            return false;
        }


        /// <summary>
        /// A null termination date is accepted. Otherwise the date must be on or after today's
        /// date, since time of day is dropped by Now.Date: a date of today passes and yesterday's
        /// fails.
        /// </summary>
        private static bool AcceptableTerminationDate(VelvoVex.rrNullableDateTime terminationDate)
        {
            if (terminationDate.IsNull) return true;
            if (terminationDate.Value >= DateTime.Now.Date) return true;
            return false;
        }

        private void Prepare()
        {
            Surname.Text = cdd.Surname;
            FirstName.Text = cdd.FirstName;
            DobPro.Text = cdd.DateOfBirth.ToShortDateString();
            SiteName.Text = cdd.SiteName;
            Department.Text = cdd.DeptartmentName;
            type.Text = cdd.EmployeeType.ToString();
        }

        private void OK_Click(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // A site move whose selected item has an empty ItemValue is refused with a message
                // and the form stays open. The finally block still restores the cursor.
                if (this.MoveSite && ((RTComboBoxItem)siteCb.SelectedItem).ItemValue == string.Empty)
                {
                    MessageBox.Show(p.co(1222192182));
                    return;
                }

                UpdateEmployee();

                Close();
            }
            finally
            {
                this.Cursor = Cursors.Default;
            }
        }

        private void UpdateEmployee()
        {
            if (!this.DriverChangeRequested) return;

            VelvoVex.Data.rrDbFilterCollection filters = new VelvoVex.Data.rrDbFilterCollection(sqlCon);
            filters.Add(p.co(1222183935), cdd.LkMemberCode, p.co(1222183821));
            // The employee is loaded by the identification's member code. If no lock is obtained,
            // a message is shown and nothing is written, though OK_Click still closes the form.
            TM.Objects.rrDataObjectEmployee employee = new rrDataObjectEmployee(sqlCon, filters, false);
            if (!employee.GotLock)
            {
                MessageBox.Show(p.co(1222192369));
                return;
            }

            // Reinstating is done by writing DBNull to the finish date.
            if (this.ReinstateDriver) employee.fFinishDate.Value = DBNull.Value;
            if (this.MoveSite)
            {
                RTComboBoxItem myItem = (RTComboBoxItem)siteCb.SelectedItem;
                employee.fLkSiteNo.Value = myItem.ItemValue;
            }
            if (this.MoveDepartment)
            {
                RTComboBoxItem myItem = (RTComboBoxItem)deptCb.SelectedItem;
                employee.Worker.fDepartment.Value = myItem.ItemValue;
            }
            // The name and date of birth corrections overwrite the record with the values read
            // from the card.
            if (this.MatchName)
            {
                employee.fFirstName.Value = cdd.CardFirstname;
                employee.fSurname.Value = cdd.CardSurname;
            }
            if (this.MatchDob)
            {
                employee.fDateOfBirth.Value = cdd.CardDateOfBirth;
            }

            employee.DbCommit();

            // Refreshing makes the caller's identification object reflect the values just
            // committed.
            cdd.Refresh(sqlCon);
        }

        private void ConfigureSite()
        {
            // The site list is loaded only when the driver's site is inaccessible. That is also
            // the only case in which the panel is shown.
            if (!cdd.AccessToSite)
            {
                RTComboBoxItem.ConfigureComboBox(siteCb);
                siteCb.DataSource = TMComboLists.SiteList(sqlCon, true);
            }
            SitePanel.Visible = !cdd.AccessToSite;
        }

        private void ConfigureDepartment()
        {
            if (!cdd.AccessToDept)
            {
                RTComboBoxItem.ConfigureComboBox(deptCb);
                deptCb.DataSource = TMComboLists.DepartmentList(sqlCon, true);
            }
            DeptPanel.Visible = !cdd.AccessToDept;
        }

        private void ConfigureFinish()
        {
            // Shows the reinstate panel only for drivers who are no longer current.
            FinishPanel.Visible = !cdd.IsCurrent;
        }

        private void ConfigureMatch()
        {
            // Card first name and surname are joined with a separator string for display.
            cardName.Text = cdd.CardFirstname + p.co(1222186210) + cdd.CardSurname;
            NameMatchPanel.Visible = !cdd.CardNameMatch;
        }

        private void ConfigureIssue()
        {
            cardDobText.Text = cdd.CardDateOfBirth.ToShortDateString();
            DobMatchPanel.Visible = !cdd.CardDobMatch;
        }
    }
}
