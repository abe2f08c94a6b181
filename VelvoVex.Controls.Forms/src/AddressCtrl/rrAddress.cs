/*
 * A WinForms user control for editing one address: six text fields plus country and depot
 * drop-down lookups, with matches drawn from the address table. While focus is inside the control,
 * each field change runs LookupAddress. It builds a prefix query from every non-empty field,
 * stores the first ordered match in AddStr and shows it in a frmAddressLookup window beside the
 * first address line. Fill (Ctrl+F) copies AddStr into the fields and Clear (Ctrl+D) empties them,
 * both after saving the old values in PrevAddStr; Undo (Ctrl+U) writes that snapshot back. F2
 * opens a search form, and SaveAddressToDb inserts the current values as a new row. A connection
 * must be given through Setup or SqlCon before lookup, search or saving can reach the database.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System.Windows.Forms;

// tracking
using static VelvoVex.ClientSettings;

// controls
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.TextCtrl;

using VelvoVex.Controls.MessageBox;

// data
using VelvoVex.SQL;

namespace VelvoVex.Controls.Forms.AddressCtrl
{
	/// <summary>
	/// Summary description for rrAddress.
	/// </summary>
	public class rrAddress : System.Windows.Forms.UserControl
	{
		#region  *** Class Variables ***

		// design fields
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		// database
		private SqlConnection sqlCon = null;

		// internal fields
		private frmAddressLookup fAddLookup = null;
		/// <summary>
		/// Set true by SetAddressValues while it writes the fields, so the ValueChanged handlers'
		/// LookupAddress calls return at once instead of querying again and reopening the window.
		/// </summary>
		private bool LookupOff = false;
		/// <summary>
		/// Last match found by LookupAddress. It is replaced by an empty structure at the start of
		/// every lookup, and Fill copies it into the fields.
		/// </summary>
		private AddressStructure AddStr = new AddressStructure();
		/// <summary>
		/// Field values saved by SetPreviousAddress before Fill or Clear, and written back by Undo.
		/// Until the first snapshot all of its strings are null.
		/// </summary>
		private AddressStructure PrevAddStr = new AddressStructure();

		// winform fields
		protected rrTextBox _txtAdd1;
		protected rrTextBox _txtAdd2;
		protected rrTextBox _txtAdd3;
		protected rrTextBox _txtTown;
		protected rrTextBox _txtCounty;
		protected rrTextBox _txtPCode;
		protected System.Windows.Forms.Label _lblAdd1;
		protected System.Windows.Forms.Label _lblAdd2;
		protected System.Windows.Forms.Label _lblAdd3;
		protected System.Windows.Forms.Label _lblTown;
		protected System.Windows.Forms.Label _lblCounty;
		protected System.Windows.Forms.Label _lblPCode;
		protected System.Windows.Forms.Label _lblCountry;
		protected internal rrLabel lblCountryName;
		protected internal rrLabel lblDepotName;
		protected System.Windows.Forms.Label _lblDepot;
		private ContextMenu mnuOptions;
		private MenuItem mnuFill;
		private MenuItem mnuSearch;
		private MenuItem mnuClear;
		private MenuItem mnuSeperator;
		private MenuItem mnuCopy;
		private MenuItem mnuCut;
		private MenuItem mnuPaste;
		private MenuItem mnuSelectAll;
		private MenuItem mnuUndo;
		protected rrDropDownBox _ddbCountry;
		protected rrDropDownBox _ddbDepot;

		// lookup window settings
		private const int gap = 8;	
		/// <summary>
		/// Set by the context menu's Popup handler: true when the child under LastMousePosition was
		/// cast to rrControl without an exception. It decides whether the clipboard items are
		/// shown.
		/// </summary>
		private bool OnInputControl = false;
		/// <summary>
		/// The menu layout currently applied, so ConfigureMenuOptions changes item visibility only
		/// when OnInputControl differs from it.
		/// </summary>
		private bool SetupForControl = false;
		/// <summary>
		/// Client coordinates recorded by OnMouseMove and used at popup time to find the child
		/// under the pointer.
		/// </summary>
		private Point LastMousePosition;
		private rrControl OnControl = null;
		/// <summary>
		/// The default of 64 matches the designer's label width and the X position of the text
		/// boxes.
		/// </summary>
		private int _LabelWidth = 64;

		#endregion

		#region *** Class Properties ***

		/// <summary>
		/// These accessors are hidden from the designer's property grid. A setter only replaces the
		/// field reference; the control already in Controls stays where it is.
		/// </summary>
		[Browsable(false)]
		public rrTextBox txtPCode
		{
			get { return _txtPCode; }
			set { _txtPCode = value; }
		}

		[Browsable(false)]
		public Label lblPCode
		{
			get { return _lblPCode; }
			set { _lblPCode = value; }
		}
		
		[Browsable(false)]
		public rrTextBox txtCounty
		{
			get { return _txtCounty; }
			set { _txtCounty = value; }
		}
		
		[Browsable(false)]
		public Label lblCounty
		{
			get { return _lblCounty; }
			set { _lblCounty = value; }
		}

		[Browsable(false)]
		public rrTextBox txtTown
		{
			get { return _txtTown; }
			set { _txtTown = value; }
		}
		
		[Browsable(false)]
		public Label lblTown
		{
			get { return _lblTown; }
			set { _lblTown = value; }
		}

		[Browsable(false)]
		public rrTextBox txtAdd2
		{
			get { return _txtAdd2; }
			set { _txtAdd2 = value; }
		}

		[Browsable(false)]
		public rrTextBox txtAdd1
		{
			get { return _txtAdd1; }
			set { _txtAdd1 = value; }
		}

		[Browsable(false)]
		public rrTextBox txtAdd3
		{
			get { return _txtAdd3; }
			set { _txtAdd3 = value; }
		}

		[Browsable(false)]
		public Label lblDepot
		{
			get { return _lblDepot; }
			set { _lblDepot = value; }
		}

		[Browsable(false)]
		public Label lblCountry
		{
			get { return _lblCountry; }
			set { _lblCountry = value; }
		}

		[Browsable(false)]
		public rrDropDownBox ddbCountry
		{
			get { return _ddbCountry; }
			set { _ddbCountry = value; }
		}

		[Browsable(false)]
		public rrDropDownBox ddbDepot
		{
			get { return _ddbDepot; }
			set { _ddbDepot = value; }
		}

		[Browsable(false)]
		public Label lblAdd1
		{
			get { return _lblAdd1; }
			set { _lblAdd1 = value; }
		}

		[Browsable(false)]
		public Label lblAdd2
		{
			get { return _lblAdd2; }
			set { _lblAdd2 = value; }
		}

		[Browsable(false)]
		public Label lblAdd3
		{
			get { return _lblAdd3; }
			set { _lblAdd3 = value; }
		}
		#endregion

		#region *** Class Methods ***

		[Browsable(false)]
		[DefaultValue(null)]
		public SqlConnection SqlCon
		{
			get
			{
				return sqlCon;
			}
			// Passes the connection on to both drop-downs. Unlike Setup, it does not give them
			// their lookup tables.
			set
			{
				sqlCon = value;
				ddbCountry.SetSqlConnection(sqlCon);
				ddbDepot.SetSqlConnection(sqlCon);
			}
		}

		[DefaultValue(64)]
		public int LabelWidth
		{
			get { return _LabelWidth; }
			// A value equal to the current one, or not smaller than the control's Width, is
			// ignored silently. For example, with Width 240, setting 300 leaves the width at 64.
			set
			{
				if (_LabelWidth != value)
				{
					if (this.Width > value)
					{
						_LabelWidth = value;
						SetLabelWidth(value);
					}
				}
			}
		}

		/// <summary>
		/// Moves every input to newWidth + gap and stretches the five address text boxes and both
		/// name labels to the right edge. The post code box and the drop-downs keep their widths.
		/// Example with newWidth 100 and Width 240: text boxes move to X 108 with width 132, and
		/// the name labels move to 100+8+8+80 = 196 with width 44.
		/// </summary>
		private void SetLabelWidth(int newWidth)
		{
			_lblAdd1.Width = newWidth;
			_lblAdd2.Width = newWidth;
			_lblAdd3.Width = newWidth;
			_lblTown.Width = newWidth;
			_lblCounty.Width = newWidth;
			_lblPCode.Width = newWidth;
			_lblCountry.Width = newWidth;
			_lblDepot.Width = newWidth;

			_txtAdd1.Location = new Point(newWidth + gap, _txtAdd1.Location.Y);
			_txtAdd2.Location = new Point(newWidth + gap, _txtAdd2.Location.Y);
			_txtAdd3.Location = new Point(newWidth + gap, _txtAdd3.Location.Y);
			_txtTown.Location = new Point(newWidth + gap, _txtTown.Location.Y);
			_txtCounty.Location = new Point(newWidth + gap, _txtCounty.Location.Y);
			_txtPCode.Location = new Point(newWidth + gap, _txtPCode.Location.Y);

			_ddbCountry.Location = new Point(newWidth + gap, _ddbCountry.Location.Y);
			_ddbDepot.Location = new Point(newWidth + gap, _ddbDepot.Location.Y);

			lblCountryName.Location = new Point(newWidth + gap + gap + _ddbCountry.Width, lblCountryName.Location.Y);
			lblDepotName.Location = new Point(newWidth + gap + gap + _ddbDepot.Width, lblDepotName.Location.Y);

			_txtAdd1.Width = this.Width - _txtAdd1.Location.X;
			_txtAdd2.Width = this.Width - _txtAdd2.Location.X;
			_txtAdd3.Width = this.Width - _txtAdd3.Location.X;
			_txtTown.Width = this.Width - _txtTown.Location.X;
			_txtCounty.Width = this.Width - _txtCounty.Location.X;

			lblCountryName.Width = this.Width - lblCountryName.Location.X;
			lblDepotName.Width = this.Width - lblDepotName.Location.X;
		}

		/// <summary>
		/// Constructor
		/// </summary>
		public rrAddress()
		{
			// Ties each drop-down to the label that shows its display text; Setup makes the same
			// calls again.
			InitializeComponent();

			ddbCountry.SetDisplayLabel(lblCountryName);
			ddbDepot.SetDisplayLabel(lblDepotName);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			_lblDepot = new System.Windows.Forms.Label();
			this.mnuOptions = new System.Windows.Forms.ContextMenu();
			this.mnuFill = new System.Windows.Forms.MenuItem();
			this.mnuSearch = new System.Windows.Forms.MenuItem();
			this.mnuClear = new System.Windows.Forms.MenuItem();
			this.mnuUndo = new System.Windows.Forms.MenuItem();
			this.mnuSeperator = new System.Windows.Forms.MenuItem();
			this.mnuCopy = new System.Windows.Forms.MenuItem();
			this.mnuCut = new System.Windows.Forms.MenuItem();
			this.mnuPaste = new System.Windows.Forms.MenuItem();
			this.mnuSelectAll = new System.Windows.Forms.MenuItem();
			_txtPCode = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_lblPCode = new System.Windows.Forms.Label();
			_txtCounty = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_lblCounty = new System.Windows.Forms.Label();
			_txtTown = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_lblTown = new System.Windows.Forms.Label();
			_txtAdd2 = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_txtAdd1 = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_txtAdd3 = new VelvoVex.Controls.TextCtrl.rrTextBox();
			_lblCountry = new System.Windows.Forms.Label();
			_lblAdd1 = new System.Windows.Forms.Label();
			_lblAdd2 = new System.Windows.Forms.Label();
			_lblAdd3 = new System.Windows.Forms.Label();
			_ddbCountry = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			_ddbDepot = new VelvoVex.Controls.LookupCtrl.rrDropDownBox();
			lblCountryName = new VelvoVex.Controls.TextCtrl.rrLabel();
			lblDepotName = new VelvoVex.Controls.TextCtrl.rrLabel();
			this.SuspendLayout();
			// 
			// _lblDepot
			// 
			this._lblDepot.ContextMenu = this.mnuOptions;
			this._lblDepot.Location = new System.Drawing.Point(0, 168);
			this._lblDepot.Name = "_lblDepot";
			this._lblDepot.Size = new System.Drawing.Size(64, 24);
			this._lblDepot.TabIndex = 12;
			this._lblDepot.Text = "Depot";
			this._lblDepot.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// mnuOptions
			// 
			this.mnuOptions.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
																					   this.mnuFill,
																					   this.mnuSearch,
																					   this.mnuClear,
																					   this.mnuUndo,
																					   this.mnuSeperator,
																					   this.mnuCopy,
																					   this.mnuCut,
																					   this.mnuPaste,
																					   this.mnuSelectAll});
			this.mnuOptions.Popup += new System.EventHandler(this.mnuOptions_Popup);
			// 
			// mnuFill
			// 
			this.mnuFill.Index = 0;
			this.mnuFill.Text = "Fill";
			this.mnuFill.Click += new System.EventHandler(this.mnuFill_Click);
			// 
			// mnuSearch
			// 
			this.mnuSearch.Index = 1;
			this.mnuSearch.Text = "Search";
			this.mnuSearch.Click += new System.EventHandler(this.mnuSearch_Click);
			// 
			// mnuClear
			// 
			this.mnuClear.Index = 2;
			this.mnuClear.Text = "Clear";
			this.mnuClear.Click += new System.EventHandler(this.mnuClear_Click);
			// 
			// mnuUndo
			// 
			this.mnuUndo.Index = 3;
			this.mnuUndo.Text = "Undo";
			this.mnuUndo.Click += new System.EventHandler(this.mnuUndo_Click);
			// 
			// mnuSeperator
			// 
			this.mnuSeperator.Index = 4;
			this.mnuSeperator.Text = "-";
			this.mnuSeperator.Visible = false;
			// 
			// mnuCopy
			// 
			this.mnuCopy.Index = 5;
			this.mnuCopy.Text = "Copy";
			this.mnuCopy.Visible = false;
			this.mnuCopy.Click += new System.EventHandler(this.mnuCopy_Click);
			// 
			// mnuCut
			// 
			this.mnuCut.Index = 6;
			this.mnuCut.Text = "Cut";
			this.mnuCut.Visible = false;
			this.mnuCut.Click += new System.EventHandler(this.mnuCut_Click);
			// 
			// mnuPaste
			// 
			this.mnuPaste.Index = 7;
			this.mnuPaste.Text = "Paste";
			this.mnuPaste.Visible = false;
			this.mnuPaste.Click += new System.EventHandler(this.mnuPaste_Click);
			// 
			// mnuSelectAll
			// 
			this.mnuSelectAll.Enabled = false;
			this.mnuSelectAll.Index = 8;
			this.mnuSelectAll.Text = "Select All";
			this.mnuSelectAll.Visible = false;
			this.mnuSelectAll.Click += new System.EventHandler(this.mnuSelectAll_Click);
			// 
			// _txtPCode
			// 
			this._txtPCode.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
			this._txtPCode.ContextMenu = this.mnuOptions;
			this._txtPCode.Location = new System.Drawing.Point(64, 120);
			this._txtPCode.MaxLength = 10;
			this._txtPCode.Name = "_txtPCode";
			this._txtPCode.ShowValidationWarning = false;
			this._txtPCode.Size = new System.Drawing.Size(80, 20);
			this._txtPCode.TabIndex = 8;
			this._txtPCode.ValidationMessage = "";
			this._txtPCode.WordWrap = true;
			this._txtPCode.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtPCode_KeyDown);
			this._txtPCode.ValueChanged += new System.EventHandler(this.txtPCode_ValueChanged);
			// 
			// _lblPCode
			// 
			this._lblPCode.ContextMenu = this.mnuOptions;
			this._lblPCode.Location = new System.Drawing.Point(0, 120);
			this._lblPCode.Name = "_lblPCode";
			this._lblPCode.Size = new System.Drawing.Size(64, 24);
			this._lblPCode.TabIndex = 7;
			this._lblPCode.Text = "Post Code";
			this._lblPCode.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _txtCounty
			// 
			this._txtCounty.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._txtCounty.ContextMenu = this.mnuOptions;
			this._txtCounty.Location = new System.Drawing.Point(64, 96);
			this._txtCounty.MaxLength = 30;
			this._txtCounty.Name = "_txtCounty";
			this._txtCounty.ShowValidationWarning = false;
			this._txtCounty.Size = new System.Drawing.Size(176, 20);
			this._txtCounty.TabIndex = 6;
			this._txtCounty.ValidationMessage = "";
			this._txtCounty.WordWrap = true;
			this._txtCounty.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtCounty_KeyDown);
			this._txtCounty.ValueChanged += new System.EventHandler(this.txtCounty_ValueChanged);
			// 
			// _lblCounty
			// 
			this._lblCounty.ContextMenu = this.mnuOptions;
			this._lblCounty.Location = new System.Drawing.Point(0, 96);
			this._lblCounty.Name = "_lblCounty";
			this._lblCounty.Size = new System.Drawing.Size(64, 24);
			this._lblCounty.TabIndex = 5;
			this._lblCounty.Text = "County";
			this._lblCounty.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _txtTown
			// 
			this._txtTown.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._txtTown.ContextMenu = this.mnuOptions;
			this._txtTown.Location = new System.Drawing.Point(64, 72);
			this._txtTown.MaxLength = 30;
			this._txtTown.Name = "_txtTown";
			this._txtTown.ShowValidationWarning = false;
			this._txtTown.Size = new System.Drawing.Size(176, 20);
			this._txtTown.TabIndex = 4;
			this._txtTown.ValidationMessage = "";
			this._txtTown.WordWrap = true;
			this._txtTown.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtTown_KeyDown);
			this._txtTown.ValueChanged += new System.EventHandler(this.txtTown_ValueChanged);
			// 
			// _lblTown
			// 
			this._lblTown.ContextMenu = this.mnuOptions;
			this._lblTown.Location = new System.Drawing.Point(0, 72);
			this._lblTown.Name = "_lblTown";
			this._lblTown.Size = new System.Drawing.Size(64, 24);
			this._lblTown.TabIndex = 3;
			this._lblTown.Text = "Town";
			this._lblTown.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _txtAdd2
			// 
			this._txtAdd2.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._txtAdd2.ContextMenu = this.mnuOptions;
			this._txtAdd2.Location = new System.Drawing.Point(64, 24);
			this._txtAdd2.Name = "_txtAdd2";
			this._txtAdd2.ShowValidationWarning = false;
			this._txtAdd2.Size = new System.Drawing.Size(176, 20);
			this._txtAdd2.TabIndex = 1;
			this._txtAdd2.ValidationMessage = "";
			this._txtAdd2.WordWrap = true;
			this._txtAdd2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdd2_KeyDown);
			this._txtAdd2.ValueChanged += new System.EventHandler(this.txtAdd2_ValueChanged);
			// 
			// _txtAdd1
			// 
			this._txtAdd1.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._txtAdd1.ContextMenu = this.mnuOptions;
			this._txtAdd1.Location = new System.Drawing.Point(64, 0);
			this._txtAdd1.MaxLength = 30;
			this._txtAdd1.Name = "_txtAdd1";
			this._txtAdd1.ShowValidationWarning = false;
			this._txtAdd1.Size = new System.Drawing.Size(176, 20);
			this._txtAdd1.TabIndex = 0;
			this._txtAdd1.ValidationMessage = "";
			this._txtAdd1.WordWrap = true;
			this._txtAdd1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdd1_KeyDown);
			this._txtAdd1.ValueChanged += new System.EventHandler(this.txtAdd1_ValueChanged);
			// 
			// _txtAdd3
			// 
			this._txtAdd3.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this._txtAdd3.ContextMenu = this.mnuOptions;
			this._txtAdd3.Location = new System.Drawing.Point(64, 48);
			this._txtAdd3.Name = "_txtAdd3";
			this._txtAdd3.ShowValidationWarning = false;
			this._txtAdd3.Size = new System.Drawing.Size(176, 20);
			this._txtAdd3.TabIndex = 2;
			this._txtAdd3.ValidationMessage = "";
			this._txtAdd3.WordWrap = true;
			this._txtAdd3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtAdd3_KeyDown);
			this._txtAdd3.ValueChanged += new System.EventHandler(this.txtAdd3_ValueChanged);
			// 
			// _lblCountry
			// 
			this._lblCountry.ContextMenu = this.mnuOptions;
			this._lblCountry.Location = new System.Drawing.Point(0, 144);
			this._lblCountry.Name = "_lblCountry";
			this._lblCountry.Size = new System.Drawing.Size(64, 24);
			this._lblCountry.TabIndex = 9;
			this._lblCountry.Text = "Country";
			this._lblCountry.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblAdd1
			// 
			this._lblAdd1.ContextMenu = this.mnuOptions;
			this._lblAdd1.Location = new System.Drawing.Point(0, 0);
			this._lblAdd1.Name = "_lblAdd1";
			this._lblAdd1.Size = new System.Drawing.Size(64, 24);
			this._lblAdd1.TabIndex = 17;
			this._lblAdd1.Text = "Add Line 1";
			this._lblAdd1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblAdd2
			// 
			this._lblAdd2.ContextMenu = this.mnuOptions;
			this._lblAdd2.Location = new System.Drawing.Point(0, 24);
			this._lblAdd2.Name = "_lblAdd2";
			this._lblAdd2.Size = new System.Drawing.Size(64, 24);
			this._lblAdd2.TabIndex = 18;
			this._lblAdd2.Text = "Add Line 2";
			this._lblAdd2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _lblAdd3
			// 
			this._lblAdd3.ContextMenu = this.mnuOptions;
			this._lblAdd3.Location = new System.Drawing.Point(0, 48);
			this._lblAdd3.Name = "_lblAdd3";
			this._lblAdd3.Size = new System.Drawing.Size(64, 24);
			this._lblAdd3.TabIndex = 19;
			this._lblAdd3.Text = "Add Line 3";
			this._lblAdd3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// _ddbCountry
			// 
			this._ddbCountry.BackColor = System.Drawing.SystemColors.Window;
			this._ddbCountry.ContextMenu = this.mnuOptions;
			this._ddbCountry.Location = new System.Drawing.Point(64, 144);
			this._ddbCountry.Name = "_ddbCountry";
			this._ddbCountry.ShowValidationWarning = false;
			this._ddbCountry.Size = new System.Drawing.Size(80, 20);
			this._ddbCountry.TabIndex = 20;
			this._ddbCountry.ValidationMessage = "";
			// 
			// _ddbDepot
			// 
			this._ddbDepot.BackColor = System.Drawing.SystemColors.Window;
			this._ddbDepot.ContextMenu = this.mnuOptions;
			this._ddbDepot.Location = new System.Drawing.Point(64, 168);
			this._ddbDepot.Name = "_ddbDepot";
			this._ddbDepot.ShowValidationWarning = false;
			this._ddbDepot.Size = new System.Drawing.Size(80, 20);
			this._ddbDepot.TabIndex = 21;
			this._ddbDepot.ValidationMessage = "";
			// 
			// lblCountryName
			// 
			this.lblCountryName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.lblCountryName.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.lblCountryName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblCountryName.ContextMenu = this.mnuOptions;
			this.lblCountryName.Location = new System.Drawing.Point(152, 144);
			this.lblCountryName.Name = "lblCountryName";
			this.lblCountryName.ShowValidationWarning = false;
			this.lblCountryName.Size = new System.Drawing.Size(88, 20);
			this.lblCountryName.TabIndex = 22;
			this.lblCountryName.TabStop = false;
			this.lblCountryName.ValidationMessage = "";
			this.lblCountryName.Value = null;
			// 
			// lblDepotName
			// 
			this.lblDepotName.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right;
			this.lblDepotName.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
			this.lblDepotName.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.lblDepotName.ContextMenu = this.mnuOptions;
			this.lblDepotName.Location = new System.Drawing.Point(152, 168);
			this.lblDepotName.Name = "lblDepotName";
			this.lblDepotName.ShowValidationWarning = false;
			this.lblDepotName.Size = new System.Drawing.Size(88, 20);
			this.lblDepotName.TabIndex = 23;
			this.lblDepotName.TabStop = false;
			this.lblDepotName.ValidationMessage = "";
			this.lblDepotName.Value = null;
			// 
			// rrAddress
			// 
			this.ContextMenu = this.mnuOptions;
			this.Controls.Add(this.lblDepotName);
			this.Controls.Add(this.lblCountryName);
			this.Controls.Add(this._ddbDepot);
			this.Controls.Add(this._ddbCountry);
			this.Controls.Add(this._lblAdd3);
			this.Controls.Add(this._lblAdd2);
			this.Controls.Add(this._lblAdd1);
			this.Controls.Add(this._lblCountry);
			this.Controls.Add(this._txtAdd3);
			this.Controls.Add(this._lblDepot);
			this.Controls.Add(this._txtPCode);
			this.Controls.Add(this._lblPCode);
			this.Controls.Add(this._txtCounty);
			this.Controls.Add(this._lblCounty);
			this.Controls.Add(this._txtTown);
			this.Controls.Add(this._lblTown);
			this.Controls.Add(this._txtAdd2);
			this.Controls.Add(this._txtAdd1);
			this.Name = "rrAddress";
			this.Size = new System.Drawing.Size(240, 188);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rrAddress_KeyDown);
			this.Leave += new System.EventHandler(this.rrAddress_Leave);
			this.ResumeLayout(false);

		}
		#endregion

		#region *** Implementation Routines ***

		/// <summary>
		/// Returns true as soon as any one field is non-empty; false means there is nothing to
		/// save. Text boxes are tested by Text, drop-downs by Value.ToString().
		/// </summary>
		private bool CheckAddress()
		{
			// address1
			if (_txtAdd1.Text != string.Empty)
			{
				return true;
			}
			// address2
			if (_txtAdd2.Text != string.Empty)
			{
				return true;
			}
			// address3
			if (_txtAdd3.Text != string.Empty)
			{
				return true;
			}
			// town 
			if (_txtTown.Text != string.Empty)
			{
				return true;
			}
			// county
			if (_txtCounty.Text != string.Empty)
			{
				return true;
			}
			// pcode
			if (_txtPCode.Text != string.Empty)
			{
				return true;
			}
			// country
			if (ddbCountry.Value.ToString() != string.Empty)
			{
				return true;
			}
			// depot
			if (ddbDepot.Value.ToString() != string.Empty)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// First address line, post code and country must all be non-empty before an insert is
		/// attempted.
		/// </summary>
		private bool CheckPrimaryKeys()
		{
			// address1
			if (_txtAdd1.Text == string.Empty)
			{
				return false;
			}
			// pcode
			if (_txtPCode.Text == string.Empty)
			{
				return false;
			}
			// country
			if (ddbCountry.Value.ToString() == string.Empty)
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// Returns false only when there is no connection or the insert fails. A blank address, or
		/// one missing a key field, returns true without writing anything. Each text is passed
		/// through SqlFunc.Escape and placed inside quotes. An empty depot is written as SQL NULL.
		/// </summary>
		public bool SaveAddressToDb()
		{
			if (SqlCon == null)
			{
				return false;
			}
			bool success = true;

			if (CheckAddress() == false)
			{
				return true;
			}
			if (CheckPrimaryKeys() == false)
			{
				return true;
			}

			string SqlStr = "INSERT INTO address (add1, add2, add3, town, county, pcode, country, dept, created) VALUES ('" +
				SqlFunc.Escape(_txtAdd1.Text) + "', '" + SqlFunc.Escape(_txtAdd2.Text) + "', '" + SqlFunc.Escape(_txtAdd3.Text) + "', '" + SqlFunc.Escape(_txtTown.Text) + "', '" +
				SqlFunc.Escape(_txtCounty.Text) + "', '" + SqlFunc.Escape(_txtPCode.Text) + "', '" + SqlFunc.Escape(ddbCountry.Value.ToString()) + "', ";
			if (ddbDepot.Value.ToString() == string.Empty)
			{
				SqlStr += "NULL";
			}
			else
			{
				SqlStr += "'" + SqlFunc.Escape(ddbDepot.Value.ToString()) + "'";
			}
			// The created column gets the local clock, formatted with a 24-hour hour and seconds.
			SqlStr += ", '" + DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + "'" + ")";
			try
			{
				// The result comes from ExecuteNoReturn; any exception it raises is handled below.
				success = SqlCon.ExecuteNoReturn(SqlStr);
			}
			catch (Exception ex)
			{
				// handle duplicate record already exists
				System.Text.RegularExpressions.Regex r = new System.Text.RegularExpressions.Regex("duplicate", System.Text.RegularExpressions.RegexOptions.IgnoreCase);
				// Only an error whose message matches "duplicate" is shown to the user. Any
				// exception makes the result false.
				if (r.IsMatch(ex.Message))
				{
					MessageBox.rrMessageBox.Show(ex.Message, Name + ": Error");
				}
				success = false;

			}
			return success;
		}

		#region *** lookup routines ***

		/// <summary>
		/// Each field handler looks up only when focus is in this control or one of its inputs.
		/// Values set from outside without focus therefore do not open the lookup window.
		/// </summary>
		private void txtAdd1_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		private void txtAdd2_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		private void txtAdd3_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		private void txtTown_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		private void txtCounty_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		private void txtPCode_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == false)
			{
				return;
			}
			LookupAddress();
		}

		/// <summary>
		/// Whether or not a lookup runs, the name label is refreshed from the drop-down's
		/// DisplayText.
		/// </summary>
		private void rrLupCountry_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == true)
			{
				LookupAddress();
			}

			lblCountryName.Text = ddbCountry.DisplayText;
		}

		private void rrLupDepot_ValueChanged(object sender, EventArgs e)
		{
			if (HasFocus() == true)
			{
				LookupAddress();
			}

			lblDepotName.Text = ddbDepot.DisplayText;
		}
		
		/// <summary>
		/// Adds one case-insensitive prefix clause for each non-empty field, joined by AND, and
		/// keeps only the first row in the given order. Example: Address1 "12 Hi" and PostCode
		/// "AB1" give WHERE (add1 ILIKE '12 Hi%') AND (pcode ILIKE 'AB1%') ORDER BY ... LIMIT 1.
		/// When every field is empty it returns an empty string, because WHERE would otherwise have
		/// no condition.
		/// </summary>
		private string LookupSqlString()
		{
			string SqlStr;
			// Decides whether the next clause needs an AND in front, and whether any query is
			// returned at all.
			bool WasAdded = false;

			// build sql query
			SqlStr = "SELECT add1, add2, add3, town, county, pcode, country, dept FROM address WHERE ";
			if (Address1 != string.Empty)
			{
				SqlStr += " (add1 ILIKE '" + SqlFunc.Escape(Address1) + "%') ";
				WasAdded = true;
			}
			if (Address2 != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (add2 ILIKE '" + SqlFunc.Escape(Address2) + "%') ";
				WasAdded = true;
			}
			if (Address3 != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (add3 ILIKE '" + SqlFunc.Escape(Address3) + "%') ";
				WasAdded = true;
			}
			if (Town != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (town ILIKE '" + SqlFunc.Escape(Town) + "%') ";
				WasAdded = true;
			}
			if (County != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (county ILIKE '" + SqlFunc.Escape(County) + "%') ";
				WasAdded = true;
			}
			if (PostCode != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (pcode ILIKE '" + SqlFunc.Escape(PostCode) + "%') ";
				WasAdded = true;
			}
			if (Country != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (country ILIKE '" + SqlFunc.Escape(Country) + "%') ";
				WasAdded = true;
			}
			if (Depot != string.Empty)
			{
				if (WasAdded == true)
				{
					SqlStr += "AND ";
				}
				SqlStr += " (dept ILIKE '" + SqlFunc.Escape(Depot) + "%') ";
				WasAdded = true;
			}
			SqlStr += "ORDER BY add1, add2, add3, town, county, pcode, country, dept LIMIT 1";
			if (WasAdded == true)
			{
				return SqlStr;
			}
			else
			{
				return string.Empty;
			}

		}

		/// <summary>
		/// Returns true only when a row was found and passed to LoadLookupAddress. An empty query
		/// or no matching row closes any open window. With no connection, a message box is shown on
		/// every change that yields a query.
		/// </summary>
		private bool LookupAddress()
		{
			// check to turn off lookup routine
			if (LookupOff)
			{
				return false;
			}
			// clear address structure
			this.AddStr = new AddressStructure();

			string sql = LookupSqlString();

			if (sql != string.Empty)
			{
				// check against empty associated class
				if (SqlCon == null)
				{
					MessageBox.rrMessageBox.Show("Database Connection not Setup");
					return false;
				}
				rrDbDataReader SqlReader = SqlCon.Query(sql);

				if (SqlReader.Read() == true)
				{
					// load the structure
					AddStr.AddressLine1 = SqlReader.GetString(0);
					AddStr.AddressLine2 = SqlReader.GetString(1);
					AddStr.AddressLine3 = SqlReader.GetString(2);
					AddStr.Town = SqlReader.GetString(3);
					AddStr.County = SqlReader.GetString(4);
					AddStr.PostCode = SqlReader.GetString(5);
					AddStr.Country = SqlReader.GetString(6);
					// The depot column can be null and is mapped to an empty string;
					// SaveAddressToDb writes NULL for an empty depot. The other columns are read
					// with GetString directly.
					AddStr.Depot = SqlReader.IsDBNull(7) ? string.Empty : SqlReader.GetString(7);
					SqlReader.Close();

					// load the structure
					LoadLookupAddress(AddStr);
					return true;
				}
				else
				{
					SqlReader.Close();
					fAddLookup_Close();
				}
			}
			else
			{
				fAddLookup_Close();
			}
			return false;
		}

		/// <summary>
		/// If a window is open and CheckAgainstExistingAdd returns true for the match's first line,
		/// post code and country, that window stays. Otherwise it is replaced by a new one for this
		/// match.
		/// </summary>
		private void LoadLookupAddress(AddressStructure AddStr)
		{
			// check the address structure doesn't match
			if (fAddLookup != null)
			{
				if (fAddLookup.CheckAgainstExistingAdd(AddStr.AddressLine1, AddStr.PostCode, AddStr.Country) == false)
				{
					InitiateNewLookupAddress(AddStr);
				}
			}
			else
			{
				// no window yet so initiate the next search
				InitiateNewLookupAddress(AddStr);
			}
		}

		/// <summary>
		/// Closes any old window, opens a new one owned by the parent form, places it and shows it.
		/// Focus is then taken back so that typing continues in the fields.
		/// </summary>
		private void InitiateNewLookupAddress(AddressStructure AddStr)
		{
			// remove window if already exists
			fAddLookup_Close();
			
			// create lookup window
			fAddLookup = new frmAddressLookup(AddStr, this.ParentForm);

			// calculate a new location for the lookup window
			Point newLoc = CalculateCalendarPosition(fAddLookup.Width, fAddLookup.Height);
			fAddLookup.Location = newLoc;

			// show the window
			fAddLookup.Show();

			// bring back to input window focus
			this.Focus();

		}

		private void fAddLookup_Close()
		{
			if (fAddLookup != null)
			{
				fAddLookup.Close();
				fAddLookup = null;
			}
		}

		/// <summary>
		/// Starts at the screen point of txtAdd1's top-left corner, moved right by its width, and
		/// keeps the window inside the working area of the screen holding PointToScreen(Location).
		/// Example: area 0,0 to 1920x1040, txtAdd1 at screen (1700,1000) with width 176, window
		/// 300x200. X becomes 1876, Y moves up to 800, then X is pulled back to 1620.
		/// </summary>
		private Point CalculateCalendarPosition(int calW, int calH)
		{
			// get the current working area to prevent the window from going off screen
			Rectangle target = Screen.GetWorkingArea(this.PointToScreen(this.Location));

			// get the offset of the address textbox
			Point pLoc = this.PointToScreen(txtAdd1.Location );

			// calculate new x/y
			int newX = pLoc.X;
			int newY = pLoc.Y;

			// shift to next to the address1 box
			newX += this.txtAdd1.Width;

			// check not off sides of the screen
			if (newX < target.X)
			{
				newX = target.X;
			}
			// check for off the bottom of the screen
			if ((newY + calH) > (target.Y + target.Height))
			{
				// Rather than clamping to the bottom edge, the window is moved up by its full
				// height so that it sits above the line.
				newY -= calH;
			}
			// check for off the right of the screen
			if ((newX + calW) > (target.X + target.Width))
			{
				newX = ((target.X + target.Width) - calW);
			}
			return new Point(newX, newY);
		}
		#endregion

		#region *** key events ***
		/// <summary>
		/// When focus leaves the whole control the lookup window closes, which also disables Fill
		/// in the context menu.
		/// </summary>
		private void rrAddress_Leave(object sender, EventArgs e)
		{
			// remove the lookup window if open
			fAddLookup_Close();
		}

		/// <summary>
		/// Ctrl+F, Ctrl+D and Ctrl+U act only while a lookup window exists. F2 opens the search at
		/// any time, whatever modifiers are held. The return value becomes e.Handled in each key
		/// handler.
		/// </summary>
		private bool AddressKeyEvent(KeyEventArgs e)
		{
			bool handled = false;
			if ((fAddLookup != null) && (e.Control == true))
			{
				if (e.KeyCode == Keys.F)
				{
					LoadAddressLookup();
					handled = true;
				}
				else if (e.KeyCode == Keys.D)
				{
					ClearAddress();
					handled = true;
				}
				else if (e.KeyCode == Keys.U)
				{
					UndoAddressChange();
					handled = true;
				}
			}

			// check for search screen key
			if (e.KeyCode == Keys.F2)
			{
				 handled = true;
				 AddressSearch();
			}

			return handled;
		}

		/// <summary>
		/// The control itself and each of the six text boxes share this key handling.
		/// </summary>
		private void rrAddress_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtAdd1_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtAdd2_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtAdd3_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtTown_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtCounty_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		private void txtPCode_KeyDown(object sender, KeyEventArgs e)
		{
			e.Handled = AddressKeyEvent(e);
		}

		/// <summary>
		/// Saves the snapshot first, so that Undo can return to the values from before the fill.
		/// </summary>
		private void LoadAddressLookup()
		{
			// remember the original address
			SetPreviousAddress();
			// fill the address with lookup
			SetAddressValues(AddStr);
			fAddLookup_Close();
		}

		private void ClearAddress()
		{
			// remember the original address
			SetPreviousAddress();
			// clear the fields
			SetAddressValues(new AddressStructure());
			fAddLookup_Close();
		}

		/// <summary>
		/// No new snapshot is taken here, so repeating Undo writes the same values again.
		/// </summary>
		private void UndoAddressChange()
		{
			SetAddressValues(PrevAddStr);
			fAddLookup_Close();
		}

		/// <summary>
		/// Reads each input's Value as a string into the existing structure's fields.
		/// </summary>
		private void SetPreviousAddress()
		{
			PrevAddStr.AddressLine1 = _txtAdd1.Value.ToString();
			PrevAddStr.AddressLine2 = _txtAdd2.Value.ToString();
			PrevAddStr.AddressLine3 = _txtAdd3.Value.ToString();
			PrevAddStr.Town = _txtTown.Value.ToString();
			PrevAddStr.County = _txtCounty.Value.ToString();
			PrevAddStr.PostCode = _txtPCode.Value.ToString();
			PrevAddStr.Country = ddbCountry.Value.ToString();
			PrevAddStr.Depot = ddbDepot.Value.ToString();
		}

		/// <summary>
		/// LookupOff must be set before the writes and cleared after them, or each write would
		/// start a lookup and reopen the window. The active control is restored after the writes so
		/// that focus returns where it was.
		/// </summary>
		private void SetAddressValues(AddressStructure Addr)
		{
			// remember the currently active control
			Control ActiveControl = this.ActiveControl;
			LookupOff = true;
			txtAdd1.Value = Addr.AddressLine1;
			txtAdd2.Value = Addr.AddressLine2;
			txtAdd3.Value = Addr.AddressLine3;
			txtTown.Value = Addr.Town;
			txtCounty.Value = Addr.County;
			txtPCode.Value = Addr.PostCode;
			ddbCountry.Value = Addr.Country;
			ddbDepot.Value = Addr.Depot;
			fAddLookup_Close();
			// restore focus
			this.ActiveControl = ActiveControl;
			LookupOff = false;
		}
		#endregion

		/// <summary>
		/// True if the user control itself or any of its eight inputs has focus. Labels are not
		/// checked.
		/// </summary>
		private bool HasFocus()
		{
			if (this.Focused == true)
			{
				return true;
			}
			if (_txtAdd1.Focused == true)
			{
				return true;
			}
			if (_txtAdd2.Focused == true)
			{
				return true;
			}
			if (_txtAdd3.Focused == true)
			{
				return true;
			}
			if (_txtTown.Focused == true)
			{
				return true;
			}
			
			if (_txtCounty.Focused == true)
			{
				return true;
			}
			
			if (_txtPCode.Focused == true)
			{
				return true;
			}
			
			if (_ddbCountry.Focused == true)
			{
				return true;
			}
			
			if (_ddbDepot.Focused == true)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Stores the connection and configures both drop-down lookups on code and name columns.
		/// The depot lookup adds WHERE state = 'L'. The country lookup sets no SqlWHERE, so it gets
		/// that property's default.
		/// </summary>
		public void Setup(SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;

			// country lookup
			LookupDatabaseDetails dbDetails = new LookupDatabaseDetails();
			dbDetails.sqlCon = sqlCon;
			dbDetails.ColValueCode = "code";
			dbDetails.ColDisplayCode = "code";
			dbDetails.ColDisplayText = "name";
			dbDetails.SqlSELECT = "SELECT code, name";
			dbDetails.SqlFromTable = "country";


			ddbCountry.SetupLookup(dbDetails);
			ddbCountry.SetDisplayLabel(lblCountryName);

			// depot lookup
			dbDetails.sqlCon = sqlCon;
			dbDetails.ColValueCode = "code";
			dbDetails.ColDisplayCode = "code";
			dbDetails.ColDisplayText = "name";
			dbDetails.SqlSELECT = "SELECT code, name";
			dbDetails.SqlFromTable = "dept";
			dbDetails.SqlWHERE = "WHERE state = 'L'";

			ddbDepot.SetupLookup(dbDetails);
			ddbDepot.SetDisplayLabel(lblDepotName);
		}

		/// <summary>
		/// Changes the eight inputs only; labels are left as they are.
		/// </summary>
		public void SetReadOnly(bool ReadOnly)
		{
			_txtAdd1.ReadOnly = ReadOnly;
			_txtAdd2.ReadOnly = ReadOnly;
			_txtAdd3.ReadOnly = ReadOnly;
			_txtTown.ReadOnly = ReadOnly;
			_txtCounty.ReadOnly = ReadOnly;
			_txtPCode.ReadOnly = ReadOnly;
			_ddbCountry.ReadOnly = ReadOnly;
			_ddbDepot.ReadOnly = ReadOnly;
		}

		/// <summary>
		/// Also sets TabStop on the user control itself, so tabbing can skip the whole control.
		/// </summary>
		public void SetTabStop(bool TabStop)
		{
			this.TabStop = TabStop;
			_txtAdd1.TabStop = TabStop;
			_txtAdd2.TabStop = TabStop;
			_txtAdd3.TabStop = TabStop;
			_txtTown.TabStop = TabStop;
			_txtCounty.TabStop = TabStop;
			_txtPCode.TabStop = TabStop;
			_ddbCountry.TabStop = TabStop;
			_ddbDepot.TabStop = TabStop;
		}

		/// <summary>
		/// Read-only views of the current values through Value.ToString(); LookupSqlString builds
		/// its query from these.
		/// </summary>
		public string Address1
		{
			get
			{
				return _txtAdd1.Value.ToString();
			}
		}

		public string Address2
		{
			get
			{
				return _txtAdd2.Value.ToString();
			}
		}

		public string Address3
		{
			get
			{
				return _txtAdd3.Value.ToString();
			}
		}

		public string Town
		{
			get
			{
				return _txtTown.Value.ToString();
			}
		}

		public string County
		{
			get
			{
				return _txtCounty.Value.ToString();
			}
		}

		public string PostCode
		{
			get
			{
				return _txtPCode.Value.ToString();
			}
		}

		public string Country
		{
			get
			{
				return _ddbCountry.Value.ToString();
			}
		}

		public string Depot
		{
			get
			{
				return _ddbDepot.Value.ToString();
			}
		}

		/// <summary>
		/// Does nothing without a connection. The rrSearch constructor returns Completed and
		/// SearchFilters through out parameters. The row is then fetched with the add1, pcode and
		/// country filters joined by AND, and the first row found is loaded. No snapshot is taken
		/// here, and LookupOff is not set, so the field writes go through the normal ValueChanged
		/// handlers.
		/// </summary>
		private void AddressSearch()
		{
			if (SqlCon == null)
			{
				return;
			}
			// create headings
			ArrayList Headings = new ArrayList();
			Headings.Add("lookup_code");
			Headings.Add("add1");
			Headings.Add("add2");
			Headings.Add("town");
			Headings.Add("county");
			Headings.Add("dept");

			// initiate search
			bool Completed;
			VelvoVex.Data.rrDbFilterCollection SearchFilters;
			// The search runs over the address table keyed by lookup_code, with the six headings
			// listed above as columns.
			VelvoVex.Controls.Forms.Search.rrSearch frm = new VelvoVex.Controls.Forms.Search.rrSearch
				(SqlCon, null, "address", "lookup_code", "", Headings, "" , "", out Completed, out SearchFilters);
			
			if (Completed)
			{
				// sql statement to pull data
				VelvoVex.SQL.rrDbDataReader SqlReader;
				string SqlStr = "SELECT add1, add2, add3, town, county, pcode, country, dept FROM address WHERE " +
					SearchFilters.GetDbFilter("add1").ToSql() + " AND " + SearchFilters.GetDbFilter("pcode").ToSql() + 
					" AND " + SearchFilters.GetDbFilter("country").ToSql();
				SqlReader = SqlCon.Query(SqlStr);
				if (SqlReader.Read())
				{
					// load the details - note doesnt require country trigger
					txtAdd1.Value = SqlReader.GetString(0);
					txtAdd2.Value = SqlReader.GetString(1);
					txtAdd3.Value = SqlReader.GetString(2);
					txtTown.Value = SqlReader.GetString(3);
					txtCounty.Value = SqlReader.GetString(4);
					txtPCode.Value = SqlReader.GetString(5);
					// trigger up the country
					ddbCountry.Value = SqlReader.GetString(6);
					// set depot to emptystring if returns null - cant set string to null
					if (!SqlReader.IsDBNull(7))
					{
						ddbDepot.Value = SqlReader.GetString(7);
					}
					else
					{
						ddbDepot.Value = string.Empty;
					}
				}
				SqlReader.Close();
			}
		}
		#endregion

		#region Options Menu

		/// <summary>
		/// Writes an audit log entry, then picks the child under the last recorded mouse position.
		/// If that child cannot be cast to rrControl, OnControl is cleared and the clipboard items
		/// are hidden.
		/// </summary>
		private void mnuOptions_Popup(object sender, EventArgs e)
		{
			// audit
			Log.LogEvent("Activated Address Context Menu");

			try
			{
				Control child = this.GetChildAtPoint(LastMousePosition);
				OnControl = (rrControl) child;
				OnInputControl = true;
			}
			catch
			{
				OnControl = null;
				OnInputControl = false;
			}
			ConfigureMenuOptions();
		}

		/// <summary>
		/// This override runs only while the pointer is over this control's own surface, not over
		/// its child controls.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// catch for last mouse position
			LastMousePosition = new Point(e.X, e.Y);
			base.OnMouseMove (e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			base.OnMouseDown (e);

		}

		/// <summary>
		/// Fill is enabled only while a lookup window exists and is visible. The clipboard items
		/// and separator are shown or hidden together, and only when the layout changes.
		/// </summary>
		private void ConfigureMenuOptions()
		{
			// is the address lookup screen visible
			if ((fAddLookup != null) && (fAddLookup.Visible == true))
			{
				mnuFill.Enabled = true;
			}
			else
			{
				mnuFill.Enabled = false;
			}

			// configure according to control
			if (SetupForControl != OnInputControl)
			{
				if (OnInputControl)
				{
					// configure menu
					mnuSeperator.Visible = true;
					mnuCut.Visible = true;
					mnuCopy.Visible = true;
					mnuPaste.Visible = true;
					mnuSelectAll.Visible = true;
					SetupForControl = true;
				}
				else
				{
					// configure menu
					mnuSeperator.Visible = false;
					mnuCut.Visible = false;
					mnuCopy.Visible = false;
					mnuPaste.Visible = false;
					mnuSelectAll.Visible = false;
					SetupForControl = false;
				}
			}
		}


		#region click event

		private void mnuFill_Click(object sender, System.EventArgs e)
		{
			LoadAddressLookup();
		}

		private void mnuSearch_Click(object sender, System.EventArgs e)
		{
			AddressSearch();
		}

		private void mnuClear_Click(object sender, System.EventArgs e)
		{
			ClearAddress();
		}

		private void mnuUndo_Click(object sender, System.EventArgs e)
		{
			UndoAddressChange();
		}

		/// <summary>
		/// Copy, Cut and Paste act on the control chosen when the menu opened, and do nothing when
		/// that is null.
		/// </summary>
		private void mnuCopy_Click(object sender, System.EventArgs e)
		{
			if (OnControl != null)
			{
				OnControl.Copy();
			}
		}

		private void mnuCut_Click(object sender, System.EventArgs e)
		{
			if (OnControl != null)
			{
				OnControl.Cut();
			}
		}

		private void mnuPaste_Click(object sender, System.EventArgs e)
		{
			if (OnControl != null)
			{
				OnControl.Paste();
			}
		}

		private void mnuSelectAll_Click(object sender, System.EventArgs e)
		{
		
		}
		#endregion
		#endregion

		#region *** data structures ***

		/// <summary>
		/// A value type, so passing AddStr to LoadLookupAddress passes a copy. new
		/// AddressStructure() has every string null, and Clear writes those nulls into the inputs.
		/// </summary>
		public struct AddressStructure
		{
			public string AddressLine1;
			public string AddressLine2;
			public string AddressLine3;
			public string Town;
			public string County;
			public string PostCode;
			public string Country;
			public string Depot;
		}

		#endregion

	}
}
