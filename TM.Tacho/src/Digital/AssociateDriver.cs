/*
 * Links a driver card that matches no existing record to a member, either by creating a new driver
 * through the worker form or by attaching an existing worker whose name matches the card. Callers
 * use the static GetCardDriverDetails, which tries DriverIdentification.Create first and builds
 * the form only when that returns null. The private constructor fills read-only fields from the
 * card, then either links the logged-in worker after a Yes/No prompt or shows itself modally.
 * Click handlers store the linked member code in m_NewDriver, the constructor passes it out, and a
 * positive code triggers a second lookup.
 */
namespace TM.Tacho.Digital
{
	using System;
	using System.Windows.Forms;
	using VelvoVex;
	using VelvoVex.Controls.MessageBox;
	using VelvoVex.Data;
	using VelvoVex.SQL;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
	using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
	using TM.Admin.Forms.Worker;
	using TM.Objects;
	using TM.Objects.Tacho;
	using TM.Server;
	using TM.Settings;
	
	//***************************************************************************
	/// <summary>
	/// This form allows the user to create a driver in the system by asking for confirmation of
	/// Data taken from the driver card. This data is then passed to the new driver form.
	/// </summary>
	public class AssociateDriver : Form
	{
        /// <summary>
        /// Shared connection; each linking path opens its own transaction connection from it and
        /// uses this one for plain reads.
        /// </summary>
        private SqlConnection m_sqlCon;
        private CardIdentification m_CardId;
        private DriverCardHolderIdentification m_DriverId;
        /// <summary>
        /// Records the card against a member and checks whether a member already holds a smart
        /// card.
        /// </summary>
        private DriverCardIssueManager m_Man;
        /// <summary>
        /// Member code linked to the card; it stays 0 unless a linking path succeeds and is copied
        /// to the constructor's out parameter at the end.
        /// </summary>
        private int m_NewDriver;
        private Button m_btnPresetDriver;
        private TextBox m_esIdNumber;
        private TextBox m_esSurname;
        private TextBox m_esFirstName;
        private Button m_btnSelectDriver;
        private Button m_btnCreateDriver;
        private GroupBox groupBox1;
        private Label label5;
        private Label label4;
        private Label label3;
        private Label label2;
        private Label label1;
        private TextBox m_esDateOfBirth;
        private System.ComponentModel.Container components;
        /// <summary>
        /// Cleaned card names, set in PopulateDisplay and used for display, for the name check
        /// against an existing worker and as the new driver's names.
        /// </summary>
        private string m_FirstName;
        private string m_Surname;
        /// <summary>
        /// Birth date built from the card; both linking paths write it onto the employee record.
        /// </summary>
        private DateTime m_DateOfBirth;

        //*******************************************************************
        /// <summary>
        /// Constructs the new associate driver form.
        /// </summary>
        /// <param name="sqlCon">SQL Connection</param>
        /// <param name="id">Id Number off the driver card</param>
        /// <param name="driverId">driver card information</param>
        /// <param name="newDriver">returns the new drivers ID if a driver is added</param>
        private AssociateDriver(SqlConnection sqlCon, CardIdentification id, DriverCardHolderIdentification driverId, out int newDriver)
		{
            // The form runs its whole job inside this constructor, so every field the handlers
            // need is set before InitializeComponent and PopulateDisplay.
            m_sqlCon = sqlCon;
            m_DriverId = driverId;
            m_CardId = id;
            m_Man = new DriverCardIssueManager(sqlCon);

		    // An out parameter must be assigned on every path, so it starts at 0 before any prompt
		    // or dialog.
		    newDriver = 0;

			// Required for Win Form Designer support
			InitializeComponent();
			// add an icon if there is one
            if (ClientSettings.AppIcon != null)
            {
                this.Icon = ClientSettings.AppIcon;
            }

			// fill in details from the card
            PopulateDisplay();

			// Worker logins never see the form; after a Yes they go straight to linking their own
			// member code, using the same card and name checks as the Preset button.
			if (tmSession.AccessRights.IsWorker)
			{
                rrDialogResult res = rrMessageBox.Show(Language.GetText(LID.AssociateDriver, 1),
                                            Language.GetText(LID.AssociateWorker, 2), Buttons.YesNo);
                if (res == rrDialogResult.Yes)
                {
                    // A No answer, or a failed check, leaves m_NewDriver at 0, so the caller gets
                    // null.
                    this.m_NewDriver = AddSelectedDriver((long)tmSession.UserLkMemCode);
                }
                else
                {
                    newDriver = 0;
                }
			}
			else
			{
				// Language text is loaded only on this path because only here is the form
				// displayed.
				InitLanguage();

				this.ShowInTaskbar = false;
				this.TopMost = true;
				this.StartPosition = FormStartPosition.CenterScreen;
				// ShowDialog blocks until a handler closes the form, so m_NewDriver already holds
				// the result when the next statement runs.
				this.ShowDialog();
			}

            newDriver = this.m_NewDriver;
		}

        /// <summary>
        /// Gets a driver on the system associted with the card.
		/// In the case that the driver was created or associated, the user will first be prompted,
		/// and may decide to abort and return null.
        /// </summary>
        /// <param name="sqlCon">SQL Connection</param>
        /// <param name="dcard">Card object, containing ID and driver information</param>
        /// <returns>DriverIdentification object found or null</returns>
        public static DriverIdentification GetCardDriverDetails(SqlConnection sqlCon, Card dcard)
        {
            // The cast requires Identification to be a DriverCardIdentification; any other card
            // type throws InvalidCastException here.
            CardIdentification id = dcard.Identification.CardIdentification;
            DriverCardHolderIdentification driverId = ((DriverCardIdentification)
                    dcard.Identification).DriverCardHolderIdentification;

            return GetCardDriverDetails(sqlCon, id, driverId);
        }

		/// <summary>
		/// Gets a driver on the system associted with the card.
		/// In the case that the driver was created or associated, the user will first be prompted,
		/// and may decide to abort and return null.
		/// </summary>
		/// <param name="sqlCon">SQL Connection</param>
		/// <param name="cardId">IDENTIFICATION object found off the card</param>
		/// <param name="driverId">driver card information</param>
		/// <returns>DriverIdentification object found or null</returns>
		public static DriverIdentification GetCardDriverDetails(SqlConnection sqlCon, CardIdentification cardId,
															    DriverCardHolderIdentification driverId)
		{
			DriverIdentification dr = null;
			// An existing link ends the call at once without any user interaction.
			dr = DriverIdentification.Create(sqlCon, cardId, driverId);

			if (dr != null)
			{
				return dr;
			}

            int driver = 0;
            // The instance is used only for its out value; all user interaction happens inside the
            // constructor.
            new AssociateDriver(sqlCon, cardId, driverId, out driver);
            
            if (driver > 0)
            {
                // After a successful link the same lookup is repeated; if it still returns null,
                // null is passed back to the caller.
                dr = DriverIdentification.Create(sqlCon, cardId, driverId);
            }

            return dr;
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is released here; the shared connection belongs to the
			// caller.
			if (disposing)
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.m_btnCreateDriver = new System.Windows.Forms.Button();
            this.m_esIdNumber = new System.Windows.Forms.TextBox();
            this.m_esSurname = new System.Windows.Forms.TextBox();
            this.m_esFirstName = new System.Windows.Forms.TextBox();
            this.m_btnPresetDriver = new System.Windows.Forms.Button();
            this.m_btnSelectDriver = new System.Windows.Forms.Button();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.m_esDateOfBirth = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_btnCreateDriver
            // 
            this.m_btnCreateDriver.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnCreateDriver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnCreateDriver.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnCreateDriver.Location = new System.Drawing.Point(40, 256);
            this.m_btnCreateDriver.Name = "m_btnCreateDriver";
            this.m_btnCreateDriver.Size = new System.Drawing.Size(75, 23);
            this.m_btnCreateDriver.TabIndex = 0;
            this.m_btnCreateDriver.Text = "&Create";
            this.m_btnCreateDriver.UseVisualStyleBackColor = true;
            this.m_btnCreateDriver.Click += new System.EventHandler(this.btnCreateDriver_Click);
            // 
            // m_esIdNumber
            // 
            this.m_esIdNumber.Location = new System.Drawing.Point(144, 40);
            this.m_esIdNumber.Name = "m_esIdNumber";
            this.m_esIdNumber.ReadOnly = true;
            this.m_esIdNumber.Size = new System.Drawing.Size(160, 21);
            this.m_esIdNumber.TabIndex = 1;
            this.m_esIdNumber.TextChanged += new System.EventHandler(this.esIdNumber_TextChanged);
            // 
            // m_esSurname
            // 
            this.m_esSurname.Location = new System.Drawing.Point(144, 64);
            this.m_esSurname.Name = "m_esSurname";
            this.m_esSurname.ReadOnly = true;
            this.m_esSurname.Size = new System.Drawing.Size(160, 21);
            this.m_esSurname.TabIndex = 2;
            // 
            // m_esFirstName
            // 
            this.m_esFirstName.Location = new System.Drawing.Point(144, 88);
            this.m_esFirstName.Name = "m_esFirstName";
            this.m_esFirstName.ReadOnly = true;
            this.m_esFirstName.Size = new System.Drawing.Size(160, 21);
            this.m_esFirstName.TabIndex = 3;
            // 
            // m_btnPresetDriver
            // 
            this.m_btnPresetDriver.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnPresetDriver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnPresetDriver.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnPresetDriver.Location = new System.Drawing.Point(128, 256);
            this.m_btnPresetDriver.Name = "m_btnPresetDriver";
            this.m_btnPresetDriver.Size = new System.Drawing.Size(75, 23);
            this.m_btnPresetDriver.TabIndex = 5;
            this.m_btnPresetDriver.Text = "&Preset";
            this.m_btnPresetDriver.UseVisualStyleBackColor = true;
            this.m_btnPresetDriver.Click += new System.EventHandler(this.AddSelectedDriver_Click);
            // 
            // m_btnSelectDriver
            // 
            this.m_btnSelectDriver.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.m_btnSelectDriver.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_btnSelectDriver.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_btnSelectDriver.Location = new System.Drawing.Point(216, 256);
            this.m_btnSelectDriver.Name = "m_btnSelectDriver";
            this.m_btnSelectDriver.Size = new System.Drawing.Size(75, 23);
            this.m_btnSelectDriver.TabIndex = 6;
            this.m_btnSelectDriver.Text = "&Cancel";
            this.m_btnSelectDriver.UseVisualStyleBackColor = true;
            this.m_btnSelectDriver.Click += new System.EventHandler(this.AddDriverCancel_Click);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.m_esDateOfBirth);
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(304, 238);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Driver Details ";
            // 
            // m_esDateOfBirth
            // 
            this.m_esDateOfBirth.Location = new System.Drawing.Point(132, 101);
            this.m_esDateOfBirth.Name = "m_esDateOfBirth";
            this.m_esDateOfBirth.ReadOnly = true;
            this.m_esDateOfBirth.Size = new System.Drawing.Size(160, 21);
            this.m_esDateOfBirth.TabIndex = 4;
            this.m_esDateOfBirth.TextChanged += new System.EventHandler(this.esDateOfBirth_TextChanged);
            // 
            // label1
            // 
            this.label1.Location = new System.Drawing.Point(24, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(100, 23);
            this.label1.TabIndex = 8;
            this.label1.Text = "ID Number";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label5
            // 
            this.label5.Location = new System.Drawing.Point(24, 152);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(280, 88);
            this.label5.TabIndex = 9;
            // 
            // label4
            // 
            this.label4.Location = new System.Drawing.Point(24, 64);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(100, 23);
            this.label4.TabIndex = 10;
            this.label4.Text = "Surname";
            this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label3
            // 
            this.label3.Location = new System.Drawing.Point(24, 112);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(100, 23);
            this.label3.TabIndex = 12;
            this.label3.Text = "Date of Birth";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.Location = new System.Drawing.Point(24, 88);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(100, 23);
            this.label2.TabIndex = 11;
            this.label2.Text = "First Name";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AssociateDriver
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
            this.ClientSize = new System.Drawing.Size(328, 289);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.m_btnSelectDriver);
            this.Controls.Add(this.m_btnPresetDriver);
            this.Controls.Add(this.m_esFirstName);
            this.Controls.Add(this.m_esSurname);
            this.Controls.Add(this.m_esIdNumber);
            this.Controls.Add(this.m_btnCreateDriver);
            this.Controls.Add(this.groupBox1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AssociateDriver";
            this.Text = "Associate Driver";
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        //*******************************************************************
        /// <summary>
        /// Fills in the driver form using the driver card data.
        /// </summary>
        private void PopulateDisplay()
        {
            // Names pass through CleanName before display, so the comparison in AddSelectedDriver
            // and the new driver record both use the cleaned form.
            this.m_FirstName = Settings.tmFunctions.CleanName(m_DriverId.CardHolderName.HolderFirstNames.Val);
            this.m_Surname = Settings.tmFunctions.CleanName(m_DriverId.CardHolderName.HolderSurname.Val);

            this.m_esIdNumber.Text = this.m_CardId.CardNumber.Val;
            this.m_esSurname.Text = this.m_Surname;
            this.m_esFirstName.Text = this.m_FirstName;
            int year = Convert.ToInt32(this.m_DriverId.CardHolderBirthDate.Year.Val);
            int month = Convert.ToInt32(this.m_DriverId.CardHolderBirthDate.Month.Val);
            int day = Convert.ToInt32(this.m_DriverId.CardHolderBirthDate.Day.Val);

            // If the card's year, month and day do not form a real date, for example 1980-02-30,
            // the DateTime constructor throws ArgumentOutOfRangeException, and since this runs
            // inside the form's constructor no form is built.
            this.m_DateOfBirth = new DateTime(year, month, day);
            this.m_esDateOfBirth.Text = this.m_DateOfBirth.ToLongDateString();

            // label5 has no designer text, so appending builds the explanation paragraph by
            // paragraph from empty.
            this.label5.Text += Language.GetText(LID.DriverCardorccNotFound, 1, Settings.tmSettings.ServiceProductName);

            this.label5.Text += System.Environment.NewLine;
            this.label5.Text += Language.GetText(LID.AssociateDriver, 4, Settings.tmSettings.ServiceProductName);
            this.label5.Text += System.Environment.NewLine;
            this.label5.Text += Language.GetText(LID.AssociateDriver, 5);
            this.label5.Text += System.Environment.NewLine;
            this.label5.Text += System.Environment.NewLine;

            this.label5.Text += Language.GetText(LID.AssociateDriver, 6);
        }

        //*******************************************************************
        /// <summary>
        /// Aborts the assocation.
        /// </summary>
        private void AddDriverCancel_Click(object b, EventArgs e)
        {
            // Cancel forces the result to 0, which GetCardDriverDetails turns into a null return.
            this.m_NewDriver = 0;
            this.Close();
        }

        //*******************************************************************
        /// <summary>
        /// Deals with the creation of a new driver. The new drivers
        /// are connected to the tacho card issue.
        /// </summary>
        private void btnCreateDriver_Click(object b, EventArgs e)
        {
            // On failure the form is not closed, so the user can try Create again, choose Preset
            // or cancel.
            int driver = AddNewDriver();
            if (driver > 0)
            {
                this.m_NewDriver = driver;
                this.Close();
            }
            // TopMost is set again whether or not the attempt succeeded.
            this.TopMost = true;
        }

        //*******************************************************************
        /// <summary>
        /// This button deals with the allocation of a driver to their tacho card.
        /// </summary>
        private void AddSelectedDriver_Click(object b, EventArgs e)
        {
            // Same flow as Create, but the member comes from the worker picker and must pass the
            // card and name checks.
            int driver = AddSelectedDriver();
            if (driver > 0)
            {
                this.m_NewDriver = driver;
                this.Close();
            }
            this.TopMost = true;
        }

        //*******************************************************************
        /// <summary>
        /// Adds a selected driver.
        /// </summary>
        /// <returns>The assocaited driver code or 0</returns>
        private int AddSelectedDriver()
        {
            int driver = 0;
            // frmSelectWorker returns the chosen member code through out. If nothing is picked,
            // driver stays 0, and the overload below then returns 0 without touching the database.
            new frmSelectWorker(this.m_sqlCon, out driver);
            
            // Widened to long to reach the overload that the worker-login path also calls.
            return AddSelectedDriver((long)driver);
        }

        //*******************************************************************
        /// <summary>
        /// Takes a driver from the database and allocates it to the current
        /// driver card.
        /// </summary>
        /// <param name="driver">The driver to allocate</param>
        /// <returns>The driver code of the driver</returns>
        private int AddSelectedDriver(long driver)
        {
            SqlConnection tCon = null;

            try 
            {
                // A code of 0 or less, as returned when nothing was picked, skips all database
                // work and returns 0.
                if (driver > 0)
                {
                    // ensure the driver isn't already associated with a card
                    if (this.m_Man.CheckCardType(driver, GenCommon.txSmartCard))
                    {
                        rrMessageBox.Show(Language.GetText(LID.DriverHasDigiCard, 2));
                        return 0;
                    }

                    // ensure the driver info of the selected driver matches driver
                    // info on card
                    string firstName = String.Empty;
                    string surName = String.Empty;
                    // The code is a long, so the formatted query contains only digits.
                    string query =
                        String.Format("SELECT RTRIM(fFirstName) as fFirstName, RTRIM(fSurname) as surName"
                                        + " FROM rrdmember where fLkMemberCode = {0} ", driver);
                    rrDbDataReader rd = m_sqlCon.Query(query);
                    // With no matching row both names stay empty, and the check below then
                    // compares empty values with the card names.
                    if (rd.Read())
                    {
                        firstName = rd[0].ToString();
                        surName = rd[1].ToString();
                    }
                    rd.Close();

                    // Both first name and surname are compared upper-cased after SafeSubString
                    // with length 2; either mismatch refuses the link with a message.
                    if ((tmFunctions.SafeSubString(firstName, 2).ToUpper()
                            != tmFunctions.SafeSubString(this.m_FirstName, 2).ToUpper())
                            || (tmFunctions.SafeSubString(surName, 2).ToUpper()
                            != tmFunctions.SafeSubString(this.m_Surname, 2).ToUpper()))
                    {
                        rrMessageBox.Show(Language.GetText(LID.DriverCardWorker, 1));
                        return 0;
                    }

                    // The filter selects the single employee record by member code so its birth
                    // date can be updated.
                    rrDbFilterCollection qc = new rrDbFilterCollection(m_sqlCon);
                    qc.Add(DataDic.GetDictionaryItem(DataDic.xcLkMemberCode), driver,
                           Language.GetText(LID.LMemberCode));

                    // Card record and employee update go through this connection so they share one
                    // transaction.
                    tCon = new SqlConnection(m_sqlCon, "AddSelectedDriver");
                    rrDataObjectEmployee emp = new rrDataObjectEmployee(m_sqlCon, tCon, qc, true);


                    // If the card cannot be recorded, the transaction is rolled back and 0
                    // returned, leaving the employee unchanged.
                    if (!m_Man.AddNewDigitalCard(driver, m_CardId, tCon))
                    {
                        string error = tCon.Error;
                        rrMessageBox.Show(Language.GetText(LID.ErrorUpdatingDatabase, 4, error));
                        tCon.Rollback();
                        return 0;
                    }
                    // The card's birth date replaces the stored one before the employee and then
                    // the transaction are committed.
                    emp.fDateOfBirth.Value = this.m_DateOfBirth;
                    emp.DbCommit();
                    tCon.Commit();
                    tCon.Close();

                    return (int)driver;
                }
                return 0;
            }
            catch (Exception exc)
            {
                // Any exception is logged, printed and shown to the user, and the method returns
                // 0.
                string str
                    = CommonFunctions.ExceptionToString(exc);
                tmMessage.LogError(exc, "AssociateDriver.AddSelectedDriver");
                Console.WriteLine(str);
                rrMessageBox.Show(str);
                return 0;
            }
            finally
            {
                // Runs on every exit, including the early returns inside the try.
                CommonFunctions.SetCursorToDefault();
            }
        }

        //*******************************************************************
        /// <summary>
        /// Shows the worker form to create a new driver and allocates the
        /// new driver to this card.
        /// </summary>
        /// <returns>The new driver code or 0</returns>
        private int AddNewDriver()
        {
            // Starts as null so the catch block can tell whether a connection exists to roll back.
            SqlConnection dCon = null;
            try
            {
                // a new driver
                dCon = new SqlConnection(m_sqlCon, "AddNewDriver");
                // The employee is created on the transaction connection and pre-filled from the
                // card before the worker form opens.
                rrDataObjectEmployee emp = new rrDataObjectEmployee(m_sqlCon, dCon);
                emp.DisplayNewAutoIncrement = false;
                emp.fSurname.Value = this.m_Surname;
                emp.fFirstName.Value = this.m_FirstName;
                emp.fDateOfBirth.Value = this.m_DateOfBirth;

                // New member - mobile by default
                emp.Worker.fMobileWorker.Value = true;
                // New drivers are also flagged as falling under EU rules by default.
                emp.Worker.fUnderEuRegs.Value = true;

                // The modal worker form lets the user review and save the prefilled record;
                // closing it without saving leaves nothing written.
                new frmWorker(m_sqlCon, null, emp)
                {
                    TopMost = true,
                    DisplaySutoGeneratedPin = false,
                    StartPosition = FormStartPosition.CenterScreen
                }.ShowDialog();
                

                // A save counts only if the object was written, is now in Update state and was not
                // rolled back; a cancelled form fails the first test.
                bool hasDriverBeenWritten = emp.WrittenToDb
                                            && (emp.State == rrDataObjectState.Update)
                                            && !emp.HasRolledBack;

                Console.WriteLine(@"DRIVER DATA OBJECT SAVE STATE : " + hasDriverBeenWritten);

                if (hasDriverBeenWritten)
                {
                    // Linking the card on the same connection means the commit below covers both
                    // the new employee and the card.
                    if (m_Man.AddNewDigitalCard(emp.fLkMemberCode.ToInt64(), m_CardId, dCon))
                    {
                        dCon.Commit();
                        dCon.Close();

                        return emp.fLkMemberCode.ToInt32();
                    }

                    // When the card cannot be recorded the error is shown and the connection is
                    // then closed without a commit.
                    string error = dCon.Error;

                    rrMessageBox.Show(Language.GetText(LID.ErrorUpdatingDatabase, 4, error));
                }
                else
                {
                    // Nothing saved, so the transaction opened for the employee is abandoned.
                    dCon.Rollback();
                }
                dCon.Close();
                return 0;
            }
            catch (Exception exc)
            {
                // The connection is rolled back and closed only if it was created before the
                // exception.
                if (dCon != null)
                {
                    dCon.Rollback();
                    dCon.Close();
                }

                string str =CommonFunctions.ExceptionToString(exc);
                tmMessage.LogError(exc, "AssociateDriver.AddNewDriver");
                Console.WriteLine(str);
                rrMessageBox.Show(str);

                return 0;
            }
            finally
            {
                CommonFunctions.SetCursorToDefault();
            }
        }

        //*******************************************************************
        /// <summary>
        /// Initialises the language strings one the form.
        /// </summary>
        private void InitLanguage()
        {
            // Replaces the designer's English captions with text from the language tables.
            this.Text = Language.GetText(LID.AssociateDriver, 1);
            this.label1.Text = Language.GetText(LID.IdNumber, 2);

            this.label2.Text = Language.GetText(LID.EmployeeForename);
            this.label3.Text = Language.GetText(LID.SearchResultsColumnDateOfBirth);
            this.label4.Text = Language.GetText(LID.EmployeeSurname);

            this.m_btnCreateDriver.Text = Language.GetText(LID.EmployeeForm);
            this.m_btnPresetDriver.Text = Language.GetText(LID.ToPresetDriver, 1);
            this.m_btnSelectDriver.Text = Language.GetText(LID.CancelRoadWorx);
        }

        /// <summary>
        /// handler
        /// </summary>
        private void esIdNumber_TextChanged(object b, EventArgs e)
        {

        }

        /// <summary>
        /// handler
        /// </summary>
        private void esDateOfBirth_TextChanged(object b, EventArgs e)
        {

        }

    }
}
