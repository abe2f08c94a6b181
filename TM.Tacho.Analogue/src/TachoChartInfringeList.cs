/*
 * Shows the infringements of one analogue chart image as a filterable list. Initialise loads the
 * infringement types into the type dropdown, reads every infringement row into ChartInfringement
 * objects, and builds one control per row inside the scrolling panel. Detailed rows get a check
 * box bound to IsSet; the other rows get a navy label that acts as a section heading.
 * SetAnalogueImage copies the image's set flags into the objects, and SaveInfringementChanges
 * writes them back. Initialise must run before SetAnalogueImage, because a refresh on an empty
 * list reaches no row, and changing the type saves the flags before re-filtering.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// Summary description for ChartInfringeList.
	/// </summary>
	public class TachoChartInfringeList : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Connection passed to Initialise; its SqlCon runs both queries, so it must be set before
		/// either load runs.
		/// </summary>
		private VelvoVex.Linkage L;
		/// <summary>
		/// Image whose flags are shown; it stays null until SetAnalogueImage is called, and
		/// RefreshInfringementStates returns early while it is null.
		/// </summary>
		private TM.Objects.Tacho.AnalogueImage anImg;
		private System.Windows.Forms.Label lblInfringeCount;
		private System.Windows.Forms.Panel panList;
		private VelvoVex.Controls.LookupCtrl.rrDropDownBox ddbType;
		private System.Windows.Forms.Label lblType;
		private System.ComponentModel.Container components = null;
		/// <summary>
		/// Holds one ChartInfringement per database row, in query order; the same order sets the
		/// tab indexes of the created controls.
		/// </summary>
		private System.Collections.ArrayList infringeList = new System.Collections.ArrayList();
		/// <summary>
		/// Starts true, so loadControls creates its check boxes disabled unless SetReadOnly(false)
		/// runs before Initialise; calling SetReadOnly later updates the existing boxes.
		/// </summary>
		private bool  	readOnly = true;

		//-----------------------------------------------------------------------------------------
		public TachoChartInfringeList()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
			// Replaces the designer's label text with the current language's text, keeping the
			// English text as fallback.
			chartInfringement_SetText();
		}

		//-----------------------------------------------------------------------------------------
		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Nothing shown assigns components, so it is checked for null before it is
				// disposed.
				if(components != null)
				  	components.Dispose();
			}
			base.Dispose( disposing );
		}

		//-----------------------------------------------------------------------------------------
		private void InitializeComponent()
		{
			this.lblInfringeCount = new System.Windows.Forms.Label();
			this.panList = new System.Windows.Forms.Panel();
			this.ddbType = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			this.lblType = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lblInfringeCount
			// 
			this.lblInfringeCount.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lblInfringeCount.Location = new System.Drawing.Point(0, 256);
			this.lblInfringeCount.Name = "lblInfringeCount";
			this.lblInfringeCount.Size = new System.Drawing.Size(296, 24);
			this.lblInfringeCount.TabIndex = 3;
			this.lblInfringeCount.Text = "0 Infringements set";
			this.lblInfringeCount.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblInfringeCount.Visible = false;
			// 
			// panList
			// 
			this.panList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.panList.AutoScroll = true;
			this.panList.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panList.ForeColor = System.Drawing.SystemColors.ControlText;
			this.panList.Location = new System.Drawing.Point(0, 48);
			this.panList.Name = "panList";
			this.panList.Size = new System.Drawing.Size(296, 208);
			this.panList.TabIndex = 2;
			// 
			// ddbType
			// 
			this.ddbType.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.ddbType.BackColor = System.Drawing.SystemColors.Window;
			this.ddbType.Location = new System.Drawing.Point(0, 24);
			this.ddbType.Name = "ddbType";
			this.ddbType.ShowValidationWarning = false;
			this.ddbType.Size = new System.Drawing.Size(296, 20);
			this.ddbType.TabIndex = 1;
			this.ddbType.ValidationMessage = "";
			// 
			// lblType
			// 
			this.lblType.Location = new System.Drawing.Point(0, 0);
			this.lblType.Name = "lblType";
			this.lblType.Size = new System.Drawing.Size(120, 23);
			this.lblType.TabIndex = 0;
			this.lblType.Text = "Infringement type:";
			this.lblType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// ChartInfringeList
			// 
			this.BackColor = System.Drawing.SystemColors.Control;
			this.Controls.Add(this.lblType);
			this.Controls.Add(this.ddbType);
			this.Controls.Add(this.panList);
			this.Controls.Add(this.lblInfringeCount);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "TachoChartInfringeList";
			this.Size = new System.Drawing.Size(296, 280);
			this.ResumeLayout(false);

		}

		//-----------------------------------------------------------------------------------------
		public void Initialise(VelvoVex.Linkage link)
		{
			L = link;
			// Order matters: the type query fills the dropdown, the list query fills infringeList,
			// and loadControls then builds one control for each entry in it.
			loadInfringeTypes();
			loadInfringeList();
			// loadInfringeTypes sets the dropdown to All before the ValueChanged handler below is
			// attached, so that default does not trigger a save into an image that may not be set
			// yet.
			loadControls();
			//
			ddbType.ValueChanged += new EventHandler(ddbType_ValueChanged);
		}

		//-----------------------------------------------------------------------------------------
		public void SetAnalogueImage(TM.Objects.Tacho.AnalogueImage ai)
		{
			anImg = ai;
			// Pushes the new image's flags into the objects and check boxes at once.
			RefreshInfringementStates();
		}
		
		//-----------------------------------------------------------------------------------------
		private void loadInfringeTypes()
		{
			string strSql = "SELECT section, short_desc ";
				   strSql+= "FROM tg_chart_infringe_ml ";
				   // escapeSql doubles any quote so the language code stays inside the SQL
				   // literal, e.g. it's becomes it''s.
				   strSql+= "WHERE lan = '" + escapeSql(VelvoVex.Language.CurrentLangauge) + "' ";
				   // Only non-detailed rows are types, and their section value becomes the
				   // dropdown value that setDisplayedInfringements compares against.
				   strSql+= "AND detailed = False ORDER BY short_desc";
			// Get data
			System.Data.DataTable dtLook = L.SqlCon.QueryAsDataTable(strSql);
			// Add the All entry
			System.Data.DataRow	  dr = dtLook.NewRow();
			// Section "0" marks the All entry, which setDisplayedInfringements treats like an
			// empty value and uses to show every row.
			dr[0] = "0";
			dr[1] = "All";
			// Inserted at index 0 so All heads the dropdown whatever the ORDER BY returns.
			dtLook.Rows.InsertAt(dr, 0);
			// Setup dropdown
			VelvoVex.Controls.LookupCtrl.LookupDataTableDetails lookDetails;
			lookDetails					= new VelvoVex.Controls.LookupCtrl.LookupDataTableDetails();
			lookDetails.ColValueCode	= "section";
			lookDetails.ColDisplayCode	= "short_desc";
			lookDetails.LookupTable		= dtLook;
			ddbType.SetupLookup(lookDetails);
			// Set to all
			ddbType.Value = "0";
		}

		//-----------------------------------------------------------------------------------------
		private void loadInfringeList()
		{
			string strSql	= "";
			int		intId;
			string	strShortDesc;
			string	strSection;
			bool	blnDetailed;
			ChartInfringement infringe;
			// Cleared first so a repeated load does not append duplicates.
			infringeList.Clear();
			strSql+= "SELECT rec_id, short_desc, section, detailed ";
			strSql+= "FROM tg_chart_infringe_ml ";
			strSql+= "WHERE lan = '" + escapeSql(VelvoVex.Language.CurrentLangauge) + "' ";
			// Sorting by section keeps each section's rows together, and this order carries into
			// infringeList and the tab order of the controls.
			strSql+= "ORDER BY section, detailed DESC, rec_id";
			VelvoVex.SQL.rrDbDataReader sqldr = L.SqlCon.Query(strSql);
			while (sqldr.Read())
			{
				// Get the Id
				intId = sqldr.GetInt32(0);
				// Get the short desc
				strShortDesc = sqldr.GetString(1);
				// Get the section
				strSection = sqldr.GetString(2);
				// Get the detailed flag
				blnDetailed = sqldr.GetBoolean(3);
				// Create the infringent
				infringe = new ChartInfringement(intId, strShortDesc, strSection, blnDetailed);
				// Add it to the list
				infringeList.Add(infringe);
			}
			sqldr.Close();
		}

		//-----------------------------------------------------------------------------------------
		private static string escapeSql(string value)
		{
			// Null becomes an empty string, so the query compares against an empty language value
			// instead of throwing.
			if (value == null)
				return string.Empty;
			return value.Replace("'", "''");
		}
		
		//-----------------------------------------------------------------------------------------
		public void RefreshInfringementStates()
		{
			if (anImg == null)
				return;
			foreach (ChartInfringement infringe in infringeList)
			{
				// IsSet is assigned directly and ChartInfringement raises no change notification,
				// so the binding does not refresh the check box; the explicit Checked update below
				// does that.
				infringe.IsSet = anImg.InfringeList.IsSet(infringe.RecId);
				// Only detailed rows own a check box, since headings get labels, and no row has a
				// control until loadControls has run.
				if (infringe.Detailed && infringe.DisplayControl != null)
					((CheckBox) infringe.DisplayControl).Checked = infringe.IsSet;
			}
		}

		//-----------------------------------------------------------------------------------------
		public void SaveInfringementChanges()
		{
			foreach (ChartInfringement infringe in infringeList)
			{
				// Writes every row's flag back, headings and hidden rows included, so the image
				// receives the state of the whole list.
				anImg.InfringeList.SetInfringement(infringe.RecId, infringe.IsSet);
			}
		}

		//-----------------------------------------------------------------------------------------
		private void loadControls()
		{
			int margin = 5;
			int x = margin;
			int y = margin;
			int w = this.Width - (margin * 2);
			int h = 20;
			int tabIndex = 0;
			System.Windows.Forms.Control ctrl = null;
			foreach (ChartInfringement infringe in infringeList)
			{
				// Create a display control
				if (infringe.Detailed)
				{
					ctrl	= new CheckBox();
					CheckBox chk = (CheckBox) ctrl;
					chk.CheckAlign 		= ContentAlignment.MiddleRight;
					// Binds Checked to IsSet so that ticking a box updates the object that
					// SaveInfringementChanges later reads.
					chk.DataBindings.Add("Checked", infringe, "IsSet");
					// Read-only state is applied when the box is built; SetReadOnly changes it
					// afterwards.
					chk.Enabled			= !this.ReadOnly;
				}
				else
				{
					ctrl	= new Label();
					Label lbl = (Label) ctrl;
					lbl.TextAlign 		= ContentAlignment.MiddleLeft;
					lbl.ForeColor		= Color.Navy;
				}
				// Set size and position
				h = ((infringe.ShortDescription.Length / 40) + 1) * 20;
				w = panList.ClientSize.Width - (margin * 2);
				// Ensure correct text
				ctrl.Text			= infringe.ShortDescription;
				// Set position and size
				ctrl.Location		= new Point(x, y);
				// Height grows by 20 pixels for every 40 characters of description: 85 characters
				// give (85 / 40 + 1) * 20 = 60, and an empty description still gets 20.
				ctrl.Size			= new Size(w,h);
				// Top docking lets the panel stack the controls and size their width to fit it.
				ctrl.Dock			= DockStyle.Top;
				ctrl.TabIndex		= tabIndex;
				// Assign it to the infringement
				infringe.DisplayControl	= ctrl;
				// Add to controls
				panList.Controls.Add(ctrl);
				// Increment y pos
				y += h;
				y += margin;
				tabIndex++;
			}
		}

		//-----------------------------------------------------------------------------------------
		private void setDisplayedInfringements()
		{
			// The dropdown value is the selected section, and "0" stands for All.
			string strSecId = ddbType.Value.ToString();
			foreach (ChartInfringement infringe in infringeList)
			{
				// With a specific section selected, every heading is hidden and only that
				// section's detailed rows show; with All or no selection, every row shows.
				if (strSecId != string.Empty && strSecId != "0")
				{
					// Show header only if in section
					if (infringe.Detailed == false)
					{
						infringe.SetControlVisible(false);
					}
					else if (infringe.Section != strSecId)
					{
						infringe.SetControlVisible(false);
					}
					else
					{
						infringe.SetControlVisible(true);
					}
				}
				else
				{
					infringe.SetControlVisible(true);
				}
			}
		}

		//-----------------------------------------------------------------------------------------
		private void ddbType_ValueChanged(object sender, EventArgs e)
		{
			// Saves before the filter changes, so ticks made under the previous selection reach
			// the image.
			SaveInfringementChanges();
			setDisplayedInfringements();
		}
		
		//-----------------------------------------------------------------------------------------
		public bool ReadOnly
		{
			get {return readOnly;}
		}

		//-----------------------------------------------------------------------------------------
		public void SetReadOnly(bool ro)
		{
			readOnly = ro;
			// Ensure values cannot be changed
			foreach (System.Windows.Forms.Control ctrl in panList.Controls)
			{
				// Only check boxes are toggled, because heading labels have nothing to edit.
				if (ctrl is CheckBox)
					((CheckBox) ctrl).Enabled = !ro;
			}
		}
		
		//-----------------------------------------------------------------------------------------
		private void chartInfringement_SetText()
		{
			this.lblType.Text = VelvoVex.Language.GetText("btn.glob.inf.type:", "Infringement type:");
			this.lblInfringeCount.Text = VelvoVex.Language.GetText("btn.glob.inf.set", "0 Infringements set");
		}
	}

	//---------------------------------------------------------------------------------------------
	//---------------------------------------------------------------------------------------------
	//---------------------------------------------------------------------------------------------
	#region ChartInfringement Object
	
	/// <summary>
	/// Class to store information about an analogue chart infringiement.
	/// </summary>
	public class ChartInfringement
	{
		/// <summary>
		/// Tick state, loaded from the image by RefreshInfringementStates and changed through the
		/// check box binding.
		/// </summary>
		private bool	isSet;
		private int		recId;
		private string	shortDesc = string.Empty;
		private string	section = string.Empty;
		/// <summary>
		/// Detailed rows are checkable infringements, and the other rows are section headings.
		/// </summary>
		private bool	detailed;
		/// <summary>
		/// The control built for this row by loadControls; it is null until then.
		/// </summary>
		private System.Windows.Forms.Control ctrl;

		//-----------------------------------------------------------------------------------------
		public ChartInfringement(int recId, string shortDesc, string section, bool detailed)
		{
			this.recId			= recId;
			this.shortDesc		= shortDesc;
			this.section		= section;
			this.detailed		= detailed;
		}

		//-----------------------------------------------------------------------------------------
		public bool IsSet
		{
			get {return isSet;}
			set {isSet = value;}
		}

		//-----------------------------------------------------------------------------------------
		public int RecId
		{
			get {return recId;}
		}

		//-----------------------------------------------------------------------------------------
		public string ShortDescription
		{
			get {return shortDesc;}
		}

		//-----------------------------------------------------------------------------------------
		public string Section
		{
			get {return section;}
		}

		//-----------------------------------------------------------------------------------------
		public bool Detailed
		{
			get {return detailed;}
		}

		//-----------------------------------------------------------------------------------------
		public System.Windows.Forms.Control DisplayControl
		{
			get {return ctrl;}
			set {ctrl = value;}
		}

		//-----------------------------------------------------------------------------------------
		public void SetControlVisible(bool visible)
		{
			// Does nothing before a control is attached, so filtering before loadControls has no
			// effect.
			if (ctrl != null)
				ctrl.Visible = visible;
		}
	}
	
	#endregion
}
