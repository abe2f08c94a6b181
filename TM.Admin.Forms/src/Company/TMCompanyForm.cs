/*
 * Shows company-wide settings from a WtdCompany object, lets the user edit them and writes them
 * back to the database. The constructor stores the connection and the company object, builds the
 * controls and then calls InitializeForm, which loads lookup lists through sqlCon and copies
 * wtdc's values into the controls. btnOK_Click checks the entered values, copies them back into
 * wtdc, sets ServerUpdate, saves through the same connection, reloads the company info and closes.
 * Cancel closes the form without writing anything. The form's methods share sqlCon and wtdc.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Data;
using VelvoVex.SQL;
using VelvoVex.Controls.Forms;

using Zenvavia.Model;
using TM.Server;
using TM.Objects;
using TM.Settings;

namespace TM.Admin.Forms.Company
{
	/// <summary>
	/// Summary description for TMCompanyForm.
	/// </summary>
	public class TMCompanyForm : Form
	{

		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.Label lbl_Opr_refPeriodDate;
		private System.Windows.Forms.NumericUpDown numDayHours;
		private System.Windows.Forms.DateTimePicker dateTimePicker1;
		private System.Windows.Forms.NumericUpDown numPeriodDays;
		private System.Windows.Forms.GroupBox groupBox10;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.CheckBox chk_setChartMode;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.ComboBox DefaultVehicleRule_ComboBox;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.ComboBox DefaultEmployMap_ComboBox;
		private System.Windows.Forms.Label label12;
		private System.Windows.Forms.CheckBox CheckPromptEmployMap;
		private System.Windows.Forms.Panel panel1;
		private Button btnOK;
		private Button btnCancel;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		/// <summary>
		/// The form uses this connection both to load the combo box lists and to save wtdc. No
		/// shown code opens, closes or disposes it.
		/// </summary>
		private SqlConnection sqlCon = null;
		/// <summary>
		/// The edits go straight into the object the caller passed in, because the field holds a
		/// reference to it. The caller therefore sees saved changes, and partial ones after a
		/// failed save.
		/// </summary>
		private WtdCompany wtdc = null;

		/// <summary>
		/// The MdiParent is set before InitializeComponent. The icon is copied only when a parent
		/// is given. wtdCompany must not be null, because InitializeForm reads it straight away.
		/// </summary>
		public TMCompanyForm(SqlConnection sqlCon, Form parentForm, WtdCompany wtdCompany)
		{
			this.sqlCon = sqlCon;
			this.MdiParent = parentForm;
			this.wtdc = wtdCompany;
			// The controls must exist before InitializeForm runs, because it writes into every one
			// of them.
			InitializeComponent();
			if (parentForm != null) this.Icon = parentForm.Icon;
			InitializeForm();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			// The base call also disposes the child controls that InitializeComponent added to the
			// form.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.label11 = new System.Windows.Forms.Label();
			this.label10 = new System.Windows.Forms.Label();
			this.groupBox10 = new System.Windows.Forms.GroupBox();
			this.numDayHours = new System.Windows.Forms.NumericUpDown();
			this.label2 = new System.Windows.Forms.Label();
			this.dateTimePicker1 = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.numPeriodDays = new System.Windows.Forms.NumericUpDown();
			this.label5 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.lbl_Opr_refPeriodDate = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.DefaultVehicleRule_ComboBox = new System.Windows.Forms.ComboBox();
			this.chk_setChartMode = new System.Windows.Forms.CheckBox();
			this.label12 = new System.Windows.Forms.Label();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.DefaultEmployMap_ComboBox = new System.Windows.Forms.ComboBox();
			this.CheckPromptEmployMap = new System.Windows.Forms.CheckBox();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.groupBox10.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numDayHours)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numPeriodDays)).BeginInit();
			this.groupBox5.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(5, 60);
			this.label11.Name = "label11";
			this.label11.Size = new System.Drawing.Size(128, 20);
			this.label11.TabIndex = 10;
			this.label11.Text = "Start reference period";
			this.label11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(5, 16);
			this.label10.Name = "label10";
			this.label10.Size = new System.Drawing.Size(128, 19);
			this.label10.TabIndex = 5;
			this.label10.Text = "Reference period";
			this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox10
			// 
			this.groupBox10.Controls.Add(this.label10);
			this.groupBox10.Controls.Add(this.label11);
			this.groupBox10.Controls.Add(this.numDayHours);
			this.groupBox10.Controls.Add(this.label2);
			this.groupBox10.Controls.Add(this.dateTimePicker1);
			this.groupBox10.Controls.Add(this.label3);
			this.groupBox10.Controls.Add(this.numPeriodDays);
			this.groupBox10.Controls.Add(this.label5);
			this.groupBox10.Controls.Add(this.label1);
			this.groupBox10.Controls.Add(this.lbl_Opr_refPeriodDate);
			this.groupBox10.Location = new System.Drawing.Point(12, 87);
			this.groupBox10.Name = "groupBox10";
			this.groupBox10.Size = new System.Drawing.Size(304, 173);
			this.groupBox10.TabIndex = 4;
			this.groupBox10.TabStop = false;
			this.groupBox10.Text = "Reference period settings";
			// 
			// numDayHours
			// 
			this.numDayHours.Location = new System.Drawing.Point(152, 16);
			this.numDayHours.Name = "numDayHours";
			this.numDayHours.Size = new System.Drawing.Size(48, 20);
			this.numDayHours.TabIndex = 6;
			this.numDayHours.Value = new System.Decimal(new int[] {
																	  26,
																	  0,
																	  0,
																	  0});
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(212, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(71, 19);
			this.label2.TabIndex = 7;
			this.label2.Text = "days";
			this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// dateTimePicker1
			// 
			this.dateTimePicker1.BackColor = System.Drawing.SystemColors.Control;
			this.dateTimePicker1.Checked = false;
			this.dateTimePicker1.CustomFormat = "yyyy-MM-dd";
			this.dateTimePicker1.Location = new System.Drawing.Point(152, 60);
			this.dateTimePicker1.Name = "dateTimePicker1";
			this.dateTimePicker1.ShowCheckBox = true;
			this.dateTimePicker1.Size = new System.Drawing.Size(146, 20);
			this.dateTimePicker1.TabIndex = 11;
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(5, 112);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(128, 21);
			this.label3.TabIndex = 13;
			this.label3.Text = "Driving limit counter";
			this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// numPeriodDays
			// 
			this.numPeriodDays.Location = new System.Drawing.Point(152, 112);
			this.numPeriodDays.Name = "numPeriodDays";
			this.numPeriodDays.Size = new System.Drawing.Size(48, 20);
			this.numPeriodDays.TabIndex = 14;
			this.numPeriodDays.Value = new System.Decimal(new int[] {
																		10,
																		0,
																		0,
																		0});
			// 
			// label5
			// 
			this.label5.Location = new System.Drawing.Point(152, 83);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(146, 20);
			this.label5.TabIndex = 12;
			this.label5.Text = "Last updated:";
			this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(152, 38);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(146, 20);
			this.label1.TabIndex = 9;
			this.label1.Text = "Last updated:";
			this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// lbl_Opr_refPeriodDate
			// 
			this.lbl_Opr_refPeriodDate.Location = new System.Drawing.Point(152, 135);
			this.lbl_Opr_refPeriodDate.Name = "lbl_Opr_refPeriodDate";
			this.lbl_Opr_refPeriodDate.Size = new System.Drawing.Size(146, 20);
			this.lbl_Opr_refPeriodDate.TabIndex = 15;
			this.lbl_Opr_refPeriodDate.Text = "Last updated:";
			this.lbl_Opr_refPeriodDate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(5, 16);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(133, 19);
			this.label8.TabIndex = 1;
			this.label8.Text = "Default rule set";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.DefaultVehicleRule_ComboBox);
			this.groupBox5.Controls.Add(this.label8);
			this.groupBox5.Controls.Add(this.chk_setChartMode);
			this.groupBox5.Location = new System.Drawing.Point(12, 12);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Size = new System.Drawing.Size(304, 69);
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Default vihicle rules settings";
			// 
			// DefaultVehicleRule_ComboBox
			// 
			this.DefaultVehicleRule_ComboBox.Location = new System.Drawing.Point(152, 16);
			this.DefaultVehicleRule_ComboBox.Name = "DefaultVehicleRule_ComboBox";
			this.DefaultVehicleRule_ComboBox.Size = new System.Drawing.Size(146, 21);
			this.DefaultVehicleRule_ComboBox.TabIndex = 2;
			// 
			// chk_setChartMode
			// 
			this.chk_setChartMode.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chk_setChartMode.Location = new System.Drawing.Point(5, 38);
			this.chk_setChartMode.Name = "chk_setChartMode";
			this.chk_setChartMode.Size = new System.Drawing.Size(236, 20);
			this.chk_setChartMode.TabIndex = 3;
			this.chk_setChartMode.Text = "Set chart mode for misuse and infringements";
			this.chk_setChartMode.UseVisualStyleBackColor = false;
			// 
			// label12
			// 
			this.label12.Location = new System.Drawing.Point(5, 16);
			this.label12.Name = "label12";
			this.label12.Size = new System.Drawing.Size(133, 19);
			this.label12.TabIndex = 1;
			this.label12.Text = "Default rule set";
			this.label12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.DefaultEmployMap_ComboBox);
			this.groupBox6.Controls.Add(this.label12);
			this.groupBox6.Controls.Add(this.CheckPromptEmployMap);
			this.groupBox6.Location = new System.Drawing.Point(12, 266);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Size = new System.Drawing.Size(304, 69);
			this.groupBox6.TabIndex = 5;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Default employ map settings";
			// 
			// DefaultEmployMap_ComboBox
			// 
			this.DefaultEmployMap_ComboBox.Location = new System.Drawing.Point(152, 16);
			this.DefaultEmployMap_ComboBox.Name = "DefaultEmployMap_ComboBox";
			this.DefaultEmployMap_ComboBox.Size = new System.Drawing.Size(146, 21);
			this.DefaultEmployMap_ComboBox.TabIndex = 2;
			// 
			// CheckPromptEmployMap
			// 
			this.CheckPromptEmployMap.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.CheckPromptEmployMap.Location = new System.Drawing.Point(5, 38);
			this.CheckPromptEmployMap.Name = "CheckPromptEmployMap";
			this.CheckPromptEmployMap.Size = new System.Drawing.Size(236, 20);
			this.CheckPromptEmployMap.TabIndex = 3;
			this.CheckPromptEmployMap.Text = "Prompt employ map on driver insert";
			this.CheckPromptEmployMap.UseVisualStyleBackColor = false;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnCancel);
			this.panel1.Controls.Add(this.btnOK);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 361);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(328, 47);
			this.panel1.TabIndex = 6;
			// 
			// btnOK
			// 
			this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnOK.Location = new System.Drawing.Point(160, 12);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnCancel.Location = new System.Drawing.Point(241, 12);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "&Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
			// 
			// TMCompanyForm
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.AutoScroll = true;
			this.ClientSize = new System.Drawing.Size(328, 408);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.groupBox6);
			this.Controls.Add(this.groupBox5);
			this.Controls.Add(this.groupBox10);
			this.MinimumSize = new System.Drawing.Size(336, 442);
			this.Name = "TMCompanyForm";
			this.Text = "Zenvavia Company";
			this.groupBox10.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numDayHours)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numPeriodDays)).EndInit();
			this.groupBox5.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Fills the controls from wtdc. Each combo box gets its list before its value is set, so
		/// SetValue can find the matching item.
		/// </summary>
		void InitializeForm()
		{
			// Localised captions are applied first, so they do not overwrite any value set below.
			this.SetupLanguageSettings();

			// StaticLists uses the form's connection to supply the lookup lists bound to both
			// combo boxes.
			VelvoVex.Controls.LookupCtrl.StaticLists staticList = 
				new VelvoVex.Controls.LookupCtrl.StaticLists(this.sqlCon);

			// The combo box is configured before DataSource is assigned, so the loaded items use
			// the RTComboBoxItem setup.
			RTComboBoxItem.ConfigureComboBox(this.DefaultVehicleRule_ComboBox);
			DefaultVehicleRule_ComboBox.DataSource = staticList.GetItemList("Default_Veh");

			RTComboBoxItem.ConfigureComboBox(this.DefaultEmployMap_ComboBox);
			DefaultEmployMap_ComboBox.DataSource = staticList.GetItemList("Default_EA");			
			
			// This runs only after both lists are bound. A value that is not in the list cannot be
			// selected.
			RTComboBoxItem.SetValue(this.DefaultVehicleRule_ComboBox,wtdc.DefaultVehRule);
			this.chk_setChartMode.Checked = wtdc.SetChartModeMissuseInfringe;
			
			// ReferencePeriod is stored seven times larger than the number shown, and btnOK_Click
			// multiplies by 7 again. For example, 182 shows as 26 and saves back as 182. Integer
			// division drops any remainder, so 185 also shows as 26 and saves as 182.
			this.numDayHours.Value = wtdc.ReferencePeriod/7;
			// The picker's check box records whether a start date exists. Leaving it unchecked
			// saves null.
			this.dateTimePicker1.Checked = wtdc.ReferencePeriodDate.HasValue;
			// With no start date, the picker keeps its default value. It stays unchecked, so that
			// value is not saved.
			if(wtdc.ReferencePeriodDate.HasValue)
				this.dateTimePicker1.Value = wtdc.ReferencePeriodDate.Value;
			RTComboBoxItem.SetValue(this.DefaultEmployMap_ComboBox,wtdc.DefaultEmployMap);
			this.CheckPromptEmployMap.Checked = wtdc.PromptEmployMap;
			// This control holds NightHoursAgreement, not a period length.
			this.numPeriodDays.Value = wtdc.NightHoursAgreement;
		}

		/// <summary>
		/// Each caption is looked up by key, with the designer text as the fallback. Only these
		/// five controls are localised here; all other captions keep their designer text.
		/// </summary>
		void SetupLanguageSettings()
		{
			this.groupBox10.Text = Language.GetText("groupBox10", "Reference period settings");
			this.label2.Text = Language.GetText("days", "days");
			this.label1.Text = Language.GetText("label1", "Last updated:");
			this.label5.Text = Language.GetText("label5", "Last updated:");
			this.lbl_Opr_refPeriodDate.Text = Language.GetText("lbl_Opr_refPeriodDate", "Last updated:");
		}
		#region Event Handlers 

		private void TMCompanyForm_Load(object sender, System.EventArgs e)
		{
            tmCompany.GetWtdCompanyInfo(sqlCon);
		}

		private void btnCancel_Click(object sender, System.EventArgs e)
		{
			// Nothing is copied into wtdc, so any edits on the form are discarded.
			this.Close();
		}

		private void btnOK_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Only the two values tested here are accepted. Anything else returns before wtdc
				// is touched.
				if (this.numDayHours.Value != 17 && this.numDayHours.Value != 26)
				{
					MessageBox.Show(Language.GetText("numDayHours", "Days for reference period has to be set at 14 or 26 days.!"));
					return;
				}

				// The rule is rejected when the selected value is the string "0". SelectedValue
				// must be non-null here, or ToString throws and the catch below handles it.
				if (this.DefaultVehicleRule_ComboBox.SelectedValue.ToString() == "0")
				{
					MessageBox.Show(Language.GetText("DefaultVehicleRule_ComboBox", "The vehicle rule for \"Unassigned vehical\" needs to be a nonzero value"));
					return;
				}
				// Fields are copied into wtdc only after both checks pass, so a rejected entry
				// leaves wtdc unchanged.
				wtdc.NightHoursAgreement = (int)this.numPeriodDays.Value;
				// The rule is stored as the string form of SelectedValue, the same value that was
				// checked against "0" above.
				wtdc.DefaultVehRule = this.DefaultVehicleRule_ComboBox.SelectedValue.ToString();
				wtdc.SetChartModeMissuseInfringe = this.chk_setChartMode.Checked;
				// Both accepted values fit in Int16. For example, 17 gives 119 and 26 gives 182.
				wtdc.ReferencePeriod = (Int16)(this.numDayHours.Value*7) ;
				if (this.dateTimePicker1.Checked)
                    wtdc.ReferencePeriodDate = this.dateTimePicker1.Value;
				else
                    wtdc.ReferencePeriodDate = null;
				
				// This value gets no check. A null SelectedValue throws here, after the fields
				// above have already been copied into wtdc.
				wtdc.DefaultEmployMap = this.DefaultEmployMap_ComboBox.SelectedValue.ToString();
				wtdc.PromptEmployMap = this.CheckPromptEmployMap.Checked;
				
				// The flag is set before Save so that Save persists it with this change.
				wtdc.ServerUpdate = true;
				// The same connection used to load the lists is used to save.
				wtdc.Save(sqlCon);
				
				// Neues Profil aus der DB lesen.
				tmCompany.GetWtdCompanyInfo(sqlCon, tmCompany.CompanyCode);

				// The form closes only if the save and the reload both complete without an
				// exception.
				this.Close();
			}
			catch(Exception ex)
			{
				// Any failure during validation, copying or saving is logged and shown. The form
				// then stays open, and wtdc may be partly updated.
				tmMessage.LogError(ex, "panel1_btnOK_OnClick");
				// The method name is added in front of the exception text so the shown message
				// identifies where it came from.
				MessageBox.Show("TMCompanyForm.panel1_btnOK_click():" + ex.Message);
			}
		}

		#endregion Event Handlers 
	}
}
