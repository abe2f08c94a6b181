/*
 * Provides a lookup field: the user types into a text box, and a floating list form offers
 * matching rows from either a database table or an in-memory DataTable. A row picked in that list
 * comes back through ReturnedLookupValue and is written into Value. Value holds the value column;
 * the display code goes into the text box and the display text goes to an optional label. A
 * SetupLookup overload, or FormatControl/SetupLookupList working from column metadata, must run
 * before the list can open or a Value set from code can resolve its display fields. Flags record
 * which source is active, and staged Lookup_* fields carry a pick from the list into the Value
 * setter. Runtime filters are built by asking the owner for condition values through the
 * GetLookupConditionValues event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;

using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Controls.LookupCtrl
{
    #region rrLookupBox.cs - rrLookupBox Contorl, Default Controls

    /// <summary>
    /// rrLookupBox.cs:
    /// The rrLookupBox is a user control that contains a lookup combobox functionality.
    /// The control contains a text box and a drop down list that work together, using a lookup text box to obtain a target object, 
    /// if found in a list - the object is selected by clicking on it in the list.
    /// 
    /// This control will allow you to look up values from a database or a data table into text box fields.
    /// 
    /// Methods:
    /// SetupLookup(LookupDatabaseDetails) - Setups a lookup where the lookup values are obtained from a Database Table
    /// SetupLookup(LookupDataTableDetails) - Setups a lookup where the lookup values are obtained from a Data Table, not a database connection
    /// 
    /// Properties:
    /// OrderAscending - Gets or Sets the sorting order of the list to be displayed (set before setting up a lookup)
    /// MaxResults - Gets or Sets the maximum number of list results to be displayed
    /// Value - Gets or Sets the item the control is looking up
    /// 
    /// Events:
    /// GetLookupConditionValues - fires a event to obtain additional values for condition searches.
    /// 
    /// (/D) - Designer Related Items
    /// </summary>
    public class rrLookupBox : rrControl
    {
        #region LooupBox Class Variables

        /// <summary>
        /// Maximum results to be displayed within the list.
        /// This should not be changed inline to the documentation.
        /// </summary>
        private static int stMaxResults = 100;

        /// <summary>
        /// Maximum results to be displayed within the list.
        /// Default: 10.
        /// </summary>
        private int resultLimit = 10;

        /// <summary>
        /// Maximum results to be displayed within the list box.
        /// Default: 10.
        /// </summary>
        private int rowsDisplayed = 10;

        /// <summary>
        /// Order List Results Ascending or decending
        /// </summary>
        protected bool orderAscending = true;

        /// <summary>
        /// Container for the settings class object.
        /// </summary>
        private System.ComponentModel.Container components;

        /// <summary>
        /// The box the user types into; it shows DisplayCode, its TextChangedByUser opens the list,
        /// and its LookupOn flag decides whether typing does so.
        /// </summary>
        protected internal rrLookupTextBox txtBox;

        /// <summary>
        /// The form object that contains the lookup list.
        /// </summary>
        private frmLookupList rrResList;

        /// <summary>
        /// Has the lookup process been completed
        /// </summary>
        private bool LookupComplete;

        /// <summary>
        /// Is lookup in use
        /// </summary>
        protected bool lookupDbOn;

        /// <summary>
        /// Is lookup in use
        /// </summary>
        protected bool lookupDtOn;

        /// <summary>
        /// Is lookup in use
        /// </summary>
        protected bool lookupSet;

        /// <summary>
        /// Is the result $#,.##
        /// </summary>
        protected bool isNumeric;

        /// <summary>
        /// Backing store for DisplayCode, the text written into txtBox.
        /// </summary>
        private string sDisplayCode = string.Empty;

        /// <summary>
        /// Backing store for DisplayText, which is mirrored onto whichever display labels are
        /// attached.
        /// </summary>
        private string sDisplayText = string.Empty;

        /// <summary>
        /// True only around the Value assignment in rrResList_UpdateLookupText, so the Value setter
        /// takes the staged Lookup_* fields instead of querying the source again.
        /// </summary>
        private bool changedByLookup = false;

        /// <summary>
        /// Database lookup settings stored by SetupLookup(LookupDatabaseDetails); read whenever
        /// lookupDbOn is set, including table name and connection.
        /// </summary>
        private LookupDatabaseDetails LDbD;

        /// <summary>
        /// DataTable lookup settings stored by SetupLookup(LookupDataTableDetails); its LookupTable
        /// is searched with DataTable.Select when lookupDtOn is set.
        /// </summary>
        private LookupDataTableDetails LDtD;

        /// <summary>
        /// Settings handed to each new list form; DropList copies the current text, sizes and
        /// limits into it on every open.
        /// </summary>
        private LookupSettings LS;

        /// <summary>
        /// Runtime filters; SetupLookupSystem and SetupLookupDatabase add entries,
        /// GetDatabaseConditions turns each one into a WHERE term, and DropList passes the
        /// collection to the list form.
        /// </summary>
        private rrLookupConditionCollection _ConditionCollection = new rrLookupConditionCollection();

        /// <summary>
        /// Column whose value becomes Value; it is also the key column for every display and "is
        /// new" lookup.
        /// </summary>
        private string colValCode;

        /// <summary>
        /// Column shown in the text box; SetColoumnLookupNames falls back to colValCode when none
        /// is given.
        /// </summary>
        private string colDisCode;

        /// <summary>
        /// Column shown on the label; SetColoumnLookupNames falls back to colDisCode when none is
        /// given.
        /// </summary>
        private string colDisText;

        /// <summary>
        /// /D - Label control
        /// </summary>
        private Label lblDisplay;

        /// <summary>
        /// /D - Label control
        /// </summary>
        private rrLabel rrlblDisplay;

        /// <summary>
        /// Value to say if the value is new
        /// </summary>
        private bool _AllowNewValue = false;

        /// <summary>
        /// Backing store for ValueIsNew: true when the current Value has no matching row in the
        /// source.
        /// </summary>
        private bool _ValueIsNew = false;

        /// <summary>
        /// Staged "new" flag from a list pick, consumed by the Value setter and reset to false
        /// right after.
        /// </summary>
        private bool Lookup_ValueIsNew = false;

        /// <summary>
        /// Staged display code from a list pick; rrResList_UpdateLookupText clears it once Value
        /// has been set.
        /// </summary>
        private string Lookup_DisplayCode = string.Empty;

        /// <summary>
        /// Staged display text from a list pick; cleared together with Lookup_DisplayCode.
        /// </summary>
        private string Lookup_DisplayText = string.Empty;
        
        #endregion

        #region LookupBox Events

        /// <summary>
        /// Raised once per condition to ask the owner for filter values; requests from the list
        /// form are relayed through this same event.
        /// </summary>
        public event rrLookupCondtionHandler GetLookupConditionValues;

        /// <summary>
        /// With no subscriber, Values comes back null, and GetDatabaseConditions then writes "field
        /// = ''" (or '0' for a numeric column). The sender argument is not used; this control is
        /// always passed as sender.
        /// </summary>
        protected void OnGetLookupConditionValues(object sender, EventArgs e, string tableinstance, string field, out ArrayList Values)
        {
            if (GetLookupConditionValues != null)
            {
                GetLookupConditionValues(this, e, tableinstance, field, out Values);
            }
            else
            {
                Values = null;
            }
        }
        #endregion
        
        #region LookupBox Properties

        /// <summary>
        /// Maximum number of list results to be displayed.
        /// </summary>
        [DefaultValue(10)]
        public int MaxResults
        {
            get { return (resultLimit); }
            set
            {
                // The accepted range is 0 to stMaxResults (100), inclusive; a value outside it
                // shows a message and keeps the old limit, e.g. 150 leaves resultLimit unchanged.
                if (value < 0)
                {
                    rrMessageBox.Show("Invalid Max Result list limit. Must be more than 0.");
                    return;
                }
                if (value > stMaxResults)
                {
                    rrMessageBox.Show("Invalid Max Result list limit. Must be less than " + stMaxResults.ToString() + ".");
                    return;
                }

                resultLimit = value;
            }
        }

        /// <summary>
        /// Maximum number of rows displayed in the list.
        /// </summary>
        [DefaultValue(10)]
        public int MaxRowDisplay
        {
            get { return (rowsDisplayed); }
            set
            {
                rowsDisplayed = value;
                // True only when exactly one source flag is set, i.e. after a SetupLookup call;
                // before setup only rowsDisplayed changes.
                if ( (lookupDbOn || lookupDtOn) &&  !(lookupDbOn && lookupDtOn) )
                {
                    LS.MaxResults = value;

                }
            }
        }

        /// <summary>
        /// Set the use of Readonly for the control
        /// </summary>
        [DefaultValue(false)]
        public override bool ReadOnly
        {
            get { return base.ReadOnly; }
            set 
            { 
                // Forwards only real changes, keeping the inner text box and the base control in
                // the same read-only state.
                if (ReadOnly != value)
                {
                    txtBox.ReadOnly = value;
                    base.ReadOnly = value;
                }
            }
        }

        /// <summary>
        /// Value of the control
        /// </summary>
        [DefaultValue("")]
        public override object Value
        {
            get { return base.Value; }
            set
            {

                // set the value of the last selected value.
                string sVal = string.Empty;
                // Null is treated as the empty string, so assigning null clears the lookup just as
                // "" does. The change check that follows compares string forms, so an int 5 and
                // "5" count as equal.
                if (value != null)
                {
                    sVal = value.ToString();
                }

                // check the equailty.
                if (Value.ToString() != sVal )
                {
                    // construct event.
                    CancelEventArgs e = new CancelEventArgs();

                    // Call the current value handle.
                    OnBeforeValueChanged(this, e, value);

                    // SET VALUE could be refused here, e.Cancel.
                    if (e.Cancel == false)
                    {
                        ClientSettings.Log.LogEvent(Name + " : Value Changed to: ", sVal);
                        // Chooses where the display fields come from: false means code set Value
                        // directly, so they are resolved from the source; true means the list
                        // already supplied them.
                        if (changedByLookup == false)
                        {

                            // An empty value clears the code, text and new flag without touching
                            // the source.
                            if (sVal == string.Empty)
                            {
                                DisplayCode = string.Empty;
                                DisplayText = string.Empty;

                                ValueIsNew = false;
                            }
                            else  if ( LookupSet == true)
                            {
                                // Runs only after a SetupLookup; before setup a non-empty Value
                                // leaves the display fields as they were. Example: with value
                                // column "ID" and display column "CODE", Value "42" yields CODE
                                // where ID = '42'.
                                DisplayCode = GetNewDisplayCode(colDisCode, sVal);
                                // Must follow the DisplayCode line: when the text column equals
                                // the code column, GetNewDisplayText simply returns the
                                // DisplayCode just set here.
                                DisplayText = GetNewDisplayText(colDisText, sVal);

                                // True when no row has the value column equal to sVal, e.g. a
                                // free-typed code accepted under AllowNewValue.
                                ValueIsNew = CheckIfValueIsNewIn(sVal);
                            }
                        }
                        else
                        {
                            DisplayCode = Lookup_DisplayCode;
                            DisplayText = Lookup_DisplayText;

                            ValueIsNew = Lookup_ValueIsNew;

                            // Cleared here as well as by rrResList_UpdateLookupText, so a later
                            // Value set from code is never treated as a pick.
                            changedByLookup = false;
                        }

                        // set Value
                        BeforeValueChangeEventRun = true;
                        // The stored value is always the string form, even when a number was
                        // assigned.
                        base.Value = sVal;
                    }

                    // Before value changed event has now run.
                    BeforeValueChangeEventRun = false;
                }
                else
                {
                    // With an unchanged value, text the user typed without picking anything is
                    // discarded: reassigning DisplayCode writes the stored code back into txtBox.
                    if (txtBox.Text != DisplayCode)
                    {
                        DisplayCode = DisplayCode;
                    }
                }
            }
        }

        [Browsable(false)]
        [DefaultValue("")]
        public string DisplayCode
        {
            get { return (sDisplayCode); }
            set
            {

                ClientSettings.Log.LogEvent(Name + " : Display Code Changed to: ", value);
                // LookupOn is false during the write, so if the text box raises TextChangedByUser
                // for it, txtBox_TextChangedByUser does not open the list. It is forced back to
                // true afterwards, whatever it was before.
                LookupOn = false;

                txtBox.Text = value;

                sDisplayCode = value;
                LookupOn = true;
            }
        }

        [Browsable(false)]
        [DefaultValue("")]
        public string DisplayText
        {
            get
            {
                return (sDisplayText);
            }
            set
            {

                // The new text is also pushed to any attached Label or rrLabel.
                sDisplayText = value;

                // update display text.
                lblDisplay_UpdateText(value);
            }
        }

        [Browsable(false)]
        [DefaultValue(null)]
        public rrLookupConditionCollection ConditionCollection
        {
            get { return (_ConditionCollection); }
            set
            {
                // Replacing the collection changes the filters used by the next query and the next
                // list opened.
                _ConditionCollection = value;
            }
        }

        [DefaultValue(true)]
        public bool OrderAscending
        {
            get { return (orderAscending); }
            set
            {
                // Only the database list form receives this; the DataTable form is built without
                // it.
                orderAscending = value;
            }
        }

        [DefaultValue(32767)]
        public int MaxLength
        {
            get { return (txtBox.MaxLength); }
            set 
            {
                // A negative length is silently ignored and the old limit stays.
                if (value >= 0)
                {
                    txtBox.MaxLength = value;
                }
            }
        }

        [DefaultValue(false)]
        public bool AllowNewValue
        {
            get { return (_AllowNewValue); }
            set 
            { 
                // Copied onto each list form when DropList creates it.
                _AllowNewValue = value;
            }
        }

        [Browsable(false)]
        [DefaultValue(false)]
        public bool ValueIsNew
        {
            get { return (_ValueIsNew); }
            set
            {
                // Normally set by the Value setter; a direct set lasts until the next Value
                // change.
                _ValueIsNew = value;
            }
        }

        protected bool LookupOn
        {
            // The flag lives on the inner text box, which is where typing is detected.
            get { return (txtBox.LookupOn); }
            set 
            { 
                txtBox.LookupOn = value;
            }
        }

        [Browsable(false)]
        public LookupDatabaseDetails LookupDatabaseConfig
        {
            // Null until a database setup has run; a later DataTable setup does not clear it.
            get { return (LDbD); }
        }

        [Browsable(false)]
        public LookupDataTableDetails LookupDataTableConfig
        {
            get { return (LDtD); }
        }

        /// <summary>
        /// Boolean value for if this is an numeric field
        /// </summary>
        [DefaultValue(false)]
        public bool IsNumeric
        {
            get { return isNumeric; }
            // Drives the integer getters below and is copied onto each list form; FormatControl
            // turns it on only for numeric columns whose shown code is the value itself.
            set { isNumeric = value; }
        }

        /// <summary>
        /// int64 value for the outputted value
        /// </summary>
        [Browsable(false)]
        public Int64 GetValueInt64
        {
            get 
            { 
                if (IsNumeric && Value.ToString() != string.Empty)
                {
                    // Convert.ToInt64 parses the string Value. Text that is not a number throws
                    // while IsNumeric is on; an empty value (none chosen) gives 0 below.
                    return Convert.ToInt64(Value);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// int32 value for the outputted value
        /// </summary>
        [Browsable(false)]
        public Int32 GetValueInt32
        {
            get
            {
                if (IsNumeric && Value.ToString() != string.Empty)
                {
                    // Same rule as the Int64 getter, but the range is narrower: "3000000000"
                    // parses for Int64 and overflows here.
                    return Convert.ToInt32(Value);
                }
                else
                {
                    return 0;
                }
            }
        }

        /// <summary>
        /// int16 value for the outputted value
        /// </summary>
        [Browsable(false)]
        public Int16 GetValueInt16
        {
            get
            {
                if (IsNumeric && Value.ToString() != string.Empty)
                {
                    // Int16 holds -32768 to 32767, so "40000" throws OverflowException while
                    // "4000" converts.
                    return Convert.ToInt16(Value);
                }
                else
                {
                    return 0;
                }
            }
        }

        [DefaultValue(false)]
        public bool LookupSet
        {
            // Becomes true on the first successful SetupLookup and has no way back to false.
            get { return lookupSet; }
        }

        public override ContextMenu ContextMenu
        {
            get
            {
                return base.ContextMenu;
            }
            set
            {
                // Mirrored onto the text box, which covers the control, so right-clicking the text
                // shows the same menu.
                base.ContextMenu = value;
                txtBox.ContextMenu = value;
            }
        }

        /// <summary>
        /// Boolean value for if the text box border is shown
        /// </summary>
        [DefaultValue(true)]
        public bool ShowBorder
        {
            get 
            {
                // Pass-through to the inner text box; the control has no border of its own.
                return txtBox.ShowBorder;
            }
            set
            {
                txtBox.ShowBorder = value;
            }
        }
        #endregion

        #region Private Lookup Functions

        /// <summary>
        /// Returns NewValue unchanged when the display code column is the value column, so no query
        /// runs; otherwise it reads ColumnName from the active source. An empty colDisCode gives an
        /// empty code.
        /// </summary>
        private string GetNewDisplayCode(string ColumnName, string NewValue)
        {
            ClientSettings.Log.LogEvent(Name + " : GetNewDisplayCode() : ", NewValue);

            if (colDisCode != string.Empty)
            {
                if (colDisCode == colValCode)
                {
                    return (NewValue);
                }
                else if (lookupDbOn)
                {
                    return (GetLookupFromDB(ColumnName, NewValue));
                }
                else
                {
                    return (GetLookupFromDT(ColumnName, NewValue));
                }
            }

            return (string.Empty);
        }

        /// <summary>
        /// When the text column equals the code column, it returns the current DisplayCode instead
        /// of querying, so the Value setter must set DisplayCode first.
        /// </summary>
        private string GetNewDisplayText(string ColumnName, string NewValue)
        {
            ClientSettings.Log.LogEvent(Name + " : GetNewDisplayText() : ", NewValue);

            if (colDisText != string.Empty)
            {
                if (colDisText == colDisCode)
                {
                    return (DisplayCode);
                }
                else if (lookupDbOn)
                {
                    return (GetLookupFromDB(ColumnName, NewValue));
                }
                else
                {
                    return (GetLookupFromDT(ColumnName, NewValue));
                }
            }

            return (string.Empty);

        }

        /// <summary>
        /// Doubles single quotes so a value can be placed inside a quoted literal.
        /// </summary>
        private static string EscapeQuotes(string value)
        {
            // Example: O'Brien becomes O''Brien, which both SQL literals and DataTable.Select
            // expressions read back as one quote; null becomes "".
            return (value == null) ? string.Empty : value.Replace("'", "''");
        }

        /// <summary>
        /// Builds e.g. "SELECT CUST.NAME FROM CUST WHERE (CUST.ID = '7')" plus any runtime
        /// conditions, and returns the first column of the first row, or "" when nothing matches.
        /// The value is always quoted as text.
        /// </summary>
        private string GetLookupFromDB(string SearchFor, string NewValue)
        {
            string SQL;
            string RecordVAlue = string.Empty;

            SQL = "SELECT " + LDbD.SqlFromTable + "." + SearchFor;
            SQL = SQL + " FROM " + LDbD.SqlFromTable + " ";

            // GetDatabaseConditions(string) appends " AND " and the runtime filters to the key
            // test only when there are any.
            SQL += GetDatabaseConditions("WHERE (" + LDbD.SqlFromTable + "." + this.colValCode + " = '" + EscapeQuotes(NewValue) + "')");

            rrDbDataReader dbRes = sqlCon.Query(SQL);

            if (dbRes.Read())
            {
                RecordVAlue = dbRes.GetValue(0).ToString();
            }
            // Only the first row read is used; the reader is closed before returning.
            dbRes.Close();

            return (RecordVAlue);
        }

        /// <summary>
        /// Filters LookupTable with an expression such as "ID = '7'" and returns column SearchFor
        /// of the first matching row, or "" when no row matches.
        /// </summary>
        private string GetLookupFromDT(string SearchFor, string NewValue)
        {
            string sExpression = colValCode + " = '" + EscapeQuotes(NewValue) + "'";
            DataRow[] mapped = LDtD.LookupTable.Select(sExpression);

            if (mapped.Length != 0)
            {
                string value = (mapped[0])[SearchFor].ToString();

                return value;
            }

            return string.Empty;
        }
   
        /// <summary>
        /// The database check is used when lookupDbOn is set; otherwise the DataTable check runs.
        /// </summary>
        private bool CheckIfValueIsNewIn( string NewValue)
        {
            if (lookupDbOn)
            {
                return (CheckIfValueIsNewInDB(NewValue));
            }

            return (CheckIfValueIsNewInDT(NewValue));
        }


        /// <summary>
        /// RecordExits is given the table, the key column, the value and the runtime filters, and
        /// its answer is inverted: "new" means no such record.
        /// </summary>
        private bool CheckIfValueIsNewInDB(string newValue)
        {
            bool sReturn;

            if (sqlCon != null)
            {
                sReturn = sqlCon.RecordExits(LDbD.SqlFromTable, colValCode, newValue, GetDatabaseConditions());
            }
            else
            {
                throw new Exception("Error while checking to see if Value is new (rrLookupBox.cs Line: 347)");
            }

            return (!sReturn);
        }

        /// <summary>
        /// A value is new when no row in LookupTable has that key, using the same quoted Select
        /// expression as GetLookupFromDT.
        /// </summary>
        private bool CheckIfValueIsNewInDT(string newValue)
        {

            string sExpression = colValCode + " = '" + EscapeQuotes(newValue) + "'";
            DataRow[] mapped = LDtD.LookupTable.Select(sExpression);

            if (mapped.Length != 0)
            {
                return false;
            }

            return true;
       
        }

        #endregion

        #region LookupBox Public Functions

        /// <summary>
        /// constructor
        /// </summary>
        public rrLookupBox()
        {
            this._value = string.Empty;

            InitializeComponent();

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Anchors the text box to all four sides so it resizes with the control. It forwards the
        /// box's key, mouse and focus events, and hooks Leave and MouseLeave to close the list and
        /// VisibleChanged to keep the labels in step.
        /// </summary>
        private void InitializeComponent()
        {
            this.txtBox = new rrLookupTextBox();
            this.SuspendLayout();

            // txtBox
            this.txtBox.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.txtBox.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.txtBox.Location = new System.Drawing.Point(0, 0);
            this.txtBox.LookupOn = true;
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new System.Drawing.Size(232, 20);
            this.txtBox.TabIndex = 6;
            this.txtBox.Text = "";
            this.txtBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.txtBox_KeyDown);
            this.txtBox.TextChangedByUser += new rrLookupTextBoxEventHandler(this.txtBox_TextChangedByUser);
            this.txtBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.txtBox_MouseUp);
            this.txtBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.txtBox_MouseDown);
            this.txtBox.GotFocus += new System.EventHandler(this.txtBox_GotFocus);
            this.txtBox.LostFocus += new System.EventHandler(this.txtBox_LostFocus);

            // rrLookupBox
            this.Controls.Add(this.txtBox);
            this.Name = "rrLookupBox";
            this.Size = new System.Drawing.Size(232, 20);
            this.VisibleChanged += new System.EventHandler(this.rrLookupBox_VisibleChanged);
            this.MouseLeave += new System.EventHandler(this.rrLookupBox_MouseLeave);
            this.Leave += new System.EventHandler(this.rrLookupBox_Leave);

            this.ResumeLayout(false);
        }

        /// <summary>
        /// Typing opens the list only while LookupOn is true; the DisplayCode setter switches it
        /// off for its own writes.
        /// </summary>
        void txtBox_TextChangedByUser(object sender, EventArgs e, string TextValue)
        {
            if (LookupOn == true)
            {
                DropList(TextValue);
            }
        }

        /// <summary>
        /// Setups the rrLabel for lookup meta data
        /// </summary>
        /// <param name="DisplayLabel"></param>
        public void SetDisplayLabel(Label DisplayLabel)
        {
            // The label starts hidden and then follows the control's visibility through
            // lblDisplay_SetVisible; a Label and an rrLabel can both be attached and both receive
            // DisplayText.
            lblDisplay = DisplayLabel;
            lblDisplay.Visible = false;
        }

        /// <summary>
        /// Setups the rrLabel for lookup meta data
        /// </summary>
        /// <param name="DisplayLabel"></param>
        public void SetDisplayLabel(rrLabel DisplayLabel)
        {
            rrlblDisplay = DisplayLabel;
            rrlblDisplay.Visible = false;
        }

        /// <summary>
        /// Setups the rrLookupBox for lookup from a database table
        /// </summary>
        /// <param name="sLDbD"></param>
        public void SetupLookup(LookupDatabaseDetails sLDbD)
        {
            SetupLookup (sLDbD, null);
        }

        /// <summary>
        /// Setups the rrLookupBox for lookup from a database table
        /// </summary>
        /// <param name="DisplayLabel"></param>
        /// <param name="sLDbD"></param>
        public void SetupLookup(LookupDatabaseDetails sLDbD, Label DisplayLabel)
        {
            // A label passed here replaces any earlier Label; null keeps the current one.
            if (DisplayLabel != null)
            {
                lblDisplay = DisplayLabel;
                lblDisplay.Visible = false;
            }
            LDbD = sLDbD;

            // Exactly one source flag is set and the other is cleared, so every later branch picks
            // the database path.
            lookupDbOn = true;

            lookupDtOn = false;

            // we have all of the parrameters for the lookup through sql server
            // initialize connection internals.
            SetColoumnLookupNames(LDbD.ColValueCode, LDbD.ColDisplayCode, LDbD.ColDisplayText);
            // SetColoumnLookupNames runs before this, after the flags are set, because it writes
            // the filled-in column names back into the details of the active source.
            lookupSet = true;

            // The connection comes from the details; SetSqlConnection can replace it later.
            sqlCon = LDbD.sqlCon;
        }

        /// <summary>
        /// Setups the rrLookupBox for lookup from a Data Table
        /// </summary>
        /// <param name="sLDtD">A structure holding all the Data Table lookup information</param>
        public void SetupLookup(LookupDataTableDetails sLDtD)
        {
            SetupLookup(sLDtD, null);
        }

        public void SetupLookup(LookupDataTableDetails sLDtD, Label DisplayLabel)
        {
            if (DisplayLabel != null)
            {
                lblDisplay = DisplayLabel;
                lblDisplay.Visible = false;
            }

            // Inserts "*", "All", "All" into the first three columns of the caller's own table at
            // index 0, so the option is listed first. The table needs at least three columns that
            // accept these strings.
            if (sLDtD.AddAllOption)
            {
                DataRow newCurrentRow = sLDtD.LookupTable.NewRow();
                newCurrentRow[0] = "*";
                newCurrentRow[1] = "All";
                newCurrentRow[2] = "All";
                sLDtD.LookupTable.Rows.InsertAt(newCurrentRow, 0);
            }

            LDtD = sLDtD;
            lookupDtOn = true;
            lookupDbOn = false;

            // initialize lookup column internals.
            SetColoumnLookupNames(LDtD.ColValueCode, LDtD.ColDisplayCode, LDtD.ColDisplayText);
            lookupSet = true;
        }

        /// <summary>
        /// Fills in missing columns in a chain: ("ID", null, null) gives ID/ID/ID, and ("ID",
        /// "CODE", null) gives text column CODE. A null value column only shows a message, and the
        /// earlier names stay.
        /// </summary>
        private void SetColoumnLookupNames(string cValCode, string cDisplayCode, string cDisplayText)
        {
            if (cValCode == null )
            {
                rrMessageBox.Show(Name + " requires a lookup Value Column.", "Lookup Setup Error");
            }
            else
            {
                colValCode = cValCode;
                if (cDisplayCode == null)
                {
                    colDisCode = colValCode;
                }
                else
                {
                    colDisCode = cDisplayCode;
                }

                if (cDisplayText == null)
                {
                    colDisText = colDisCode;
                }
                else
                {
                    colDisText = cDisplayText;
                }
            }

            // Writes the completed names back into the active details object, so the list form
            // built from it sees the same columns.
            if (lookupDbOn)
            {
                LDbD.ColValueCode = colValCode;
                LDbD.ColDisplayCode = colDisCode;
                LDbD.ColDisplayText = colDisText;
            }
            else if (lookupDtOn)
            {
                LDtD.ColValueCode = colValCode;
                LDtD.ColDisplayCode = colDisCode;
                LDtD.ColDisplayText = colDisText;
            }
        }

        /// <summary>
        /// opens the search lookup list.
        /// </summary>
        protected bool DropList(string LookupText)
        {
            // Closes any open list first so only one list form exists, snapshots sizes and limits
            // into LS, and builds the form for the active source. It then hooks its three events,
            // places and shows it, and returns false if no source is set up or anything throws.
            try
            {
                #region DropList Variables

                // Close frmLookup if it is open.
                if (rrResList != null)
                {
                    CloseDropList();
                }

                LS.LookupText = txtBox.Text;
                LS.txtBoxWidth = txtBox.Width;
                LS.Width = this.Width;
                LS.Height = this.Height;
                LS.MaxResults = MaxResults;
                LS.MaxRowDisplay = MaxRowDisplay;
                LS.MaxLength = txtBox.MaxLength;

                // Gives the list form the form that holds this control as its owner.
                LS.OwnerForm = this.ParentForm;

                if (lookupDbOn)
                {
                    rrResList = new frmLookupList(LDbD, LS, ConditionCollection, OrderAscending, sqlCon, this);
                }
                else if (lookupDtOn)
                {
                    rrResList = new frmLookupList(LDtD, LS, ConditionCollection, this);
                }
                else
                {
                    rrMessageBox.Show("Lookup is not correctly Setup");
                    return (false);
                }

                rrResList.AllowNewValue = this.AllowNewValue;

                rrResList.IsNumeric = isNumeric;

                // These handlers are detached again in rrResList_UpdateLookupText or
                // CloseDropList.
                rrResList.ReturnedLookupValue +=new VelvoVex.Controls.LookupCtrl.rrLookupEventHandler(rrResList_UpdateLookupText);
                rrResList.ListEscaped +=new EventHandler(rrResList_ListEscaped);
                rrResList.GetLookupConditionValues += new VelvoVex.Controls.LookupCtrl.rrLookupCondtionHandler(rrResList_GetLookupConditionValues);
                // A new list starts with no pick, so an escape before a pick restores the previous
                // text.
                LookupComplete = false;

                System.Drawing.Point dropListFormPosition;
                dropListFormPosition = CalculateListPosition(rrResList.Width, rrResList.Height);
                rrResList.Location = dropListFormPosition;
                rrResList.Show();
                // Copies the caret and selection into the list's own text box so typing carries on
                // where it was.
                rrResList.txtBox.Select(txtBox.SelectionStart, txtBox.SelectionLength);

                #endregion

                return (true);
            }
            catch (Exception e)
            {
                rrMessageBox.Show(e.Message + "  :  " + e.StackTrace + "  :  " + e.Source, "Lookup load list error:");
                return false;
            }
        }

        /// <summary>
        /// Starts at the text box's screen position and keeps the list inside the working area of
        /// that screen: pushed right past the left edge, flipped above when the bottom overflows,
        /// pulled left when the right edge overflows.
        /// </summary>
        private System.Drawing.Point CalculateListPosition(int calW, int calH)
        {
            Rectangle screen = Screen.GetWorkingArea(this.PointToScreen(txtBox.Location));
            Point txtBoxLocation = this.PointToScreen(txtBox.Location);

            int xlocation = txtBoxLocation.X;
            int ylocation = txtBoxLocation.Y;

            #region screen resize checks (x,y)
            if (xlocation < screen.X)
            {
                xlocation = screen.X;
            }

            // Example: working area 0 to 1040 high, text box at y 1000, list 200 high, control 20
            // high: 1200 > 1040, so y becomes 1000 - 220 = 780.
            if (ylocation + calH > screen.Y + screen.Height)
            {
                ylocation = (ylocation - (calH + this.Height));
            }

            // Example: working width 1920, x 1800, list 300 wide: 2100 > 1920, so x becomes 1620.
            if (xlocation + calW > screen.X + screen.Width)
            {
                xlocation = screen.X + screen.Width - calW;
            }
            #endregion

            return (new System.Drawing.Point(xlocation, ylocation));
        }

        /// <summary>
        /// Handles a pick from the list. The before-change check runs with the chosen value code;
        /// if it is not cancelled, the display fields are staged, Value is set with changedByLookup
        /// on, and the staging is cleared. If it is cancelled, the text box goes back to its
        /// previous text.
        /// </summary>
        private void rrResList_UpdateLookupText(object sender, System.EventArgs e, string lValueCode, string lDisplayCode, string lDisplayText, Boolean NewValue)
        {
            try
            {

                // construct event.
                CancelEventArgs ce = new CancelEventArgs();

                // Call the current value handle.
                OnBeforeValueChanged(this, ce, lValueCode);

                // SET VALUE could be refused here, e.Cancel.
                if (ce.Cancel == false)
                {
                    ClientSettings.Log.LogEvent(Name + " : rrResList_UpdateLookupText");

                    Lookup_DisplayCode = lDisplayCode;
                    Lookup_DisplayText = lDisplayText;
                    Lookup_ValueIsNew = NewValue;

                    // Detaches the list's handlers once a pick is accepted; the repeat detach in
                    // CloseDropList does nothing then, because removing a handler that is not
                    // attached has no effect in C#.
                    rrResList.ReturnedLookupValue -= new VelvoVex.Controls.LookupCtrl.rrLookupEventHandler(rrResList_UpdateLookupText);
                    rrResList.ListEscaped -= new EventHandler(rrResList_ListEscaped);
                    rrResList.GetLookupConditionValues -= new VelvoVex.Controls.LookupCtrl.rrLookupCondtionHandler(rrResList_GetLookupConditionValues);

                    changedByLookup = true;
                    Value = lValueCode;
                    changedByLookup = false;

                    Lookup_DisplayCode = string.Empty;
                    Lookup_DisplayText = string.Empty;
                    Lookup_ValueIsNew = false;
                }
                else
                {
                    txtBox.SetPreviousValue();
                }

                // Marks the pick as done, so a later ListEscaped does not undo the text.
                LookupComplete = true;

                // Reset on both the accepted and the cancelled path.
                BeforeValueChangeEventRun = false;
            }
            catch (Exception f)
            {
                rrMessageBox.Show(f.Message, "rrLookup event error : UpdateLookupText");
            }
        }

        /// <summary>
        /// Only an escape before any pick restores the previous text and returns focus to the text
        /// box.
        /// </summary>
        private void rrResList_ListEscaped(object sender, System.EventArgs e)
        {
            ClientSettings.Log.LogEvent(Name + " : rrResList_ListEscaped");
            try
            {
                if (LookupComplete == false)
                {
                    txtBox.SetPreviousValue();
                    LookupComplete = true;
                    txtBox.Select();
                }
            }
            catch (Exception f)
            {
                rrMessageBox.Show(f.Message, "rrLookup event error : ListEscaped");
            }
        }

        /// <summary>
        /// looses the focus of the txtBox. 
        /// </summary>
        private void rrLookupBox_Leave(object sender, System.EventArgs e)
        {
            // Leaving the control closes any open list.
            try
            {
                if (rrResList != null)
                {
                    CloseDropList();
                }
            }
            catch (Exception f)
            {
                rrMessageBox.Show(f.Message, "rrLookup Error: Leave");
            }
        }

        /// <summary>
        /// leaves the entire UserControl.
        /// </summary>
        private void rrLookupBox_MouseLeave(object sender, System.EventArgs e)
        {
            // The open list also closes when the pointer leaves the control's area.
            try
            {
                if (rrResList != null)
                {
                    ClientSettings.Log.LogEvent(Name + "rrLookupBox_MouseLeave", "Close Form List");
                    CloseDropList();
                }
            }
            catch (Exception f)
            {
                rrMessageBox.Show(f.Message, "rrLookup Error: MouseLeave");
            }
        }

        /// <summary>
        /// Replaces the connection used for this control's queries and, for a database lookup, the
        /// one stored in the details given to later list forms.
        /// </summary>
        public void SetSqlConnection(SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
            if (lookupDbOn)
            {
                LDbD.sqlCon = sqlCon;
            }
        }

        /// <summary>
        /// Each label is optional, so each is null-checked and updated on its own.
        /// </summary>
        private void lblDisplay_UpdateText(string newDisplay)
        {
            if (lblDisplay != null)
            {
                lblDisplay.Text = newDisplay;
            }
            if (rrlblDisplay != null)
            {
                rrlblDisplay.Value = newDisplay;
            }
        }

        /// <summary>
        /// Attached labels follow the control's Visible state.
        /// </summary>
        private void lblDisplay_SetVisible()
        {
            if (lblDisplay != null)
            {
                lblDisplay.Visible = Visible;
            }
            if (rrlblDisplay != null)
            {
                rrlblDisplay.Visible = Visible;
            }
        }
        #endregion

        private void rrLookupBox_VisibleChanged(object sender, EventArgs e)
        {
            lblDisplay_SetVisible();
        }

        /// <summary>
        /// F4 or Down opens the list unless lookup is off or the control is read-only; only Down is
        /// marked handled. All other keys are passed to the control's OnKeyDown so its KeyDown
        /// subscribers see them, while F4 and Down are never forwarded.
        /// </summary>
        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            //when user presses down key or F4 open lookup
            switch (e.KeyCode)
            {
                case Keys.F4:
                case Keys.Down:
                    #region Trigger Key actions
                    {
                        if (LookupOn == true && ReadOnly == false)
                        {
                            txtBox.GetPreviousValue();
                            DropList(txtBox.Text);
                            if (e.KeyCode == Keys.Down)
                            {
                                e.Handled = true;
                            }
                        }
                    }
                    #endregion
                    break;
                default:
                    #region Forward Key Event To Default
                        OnKeyDown(e);
                    #endregion
                    break;
            }
        }

        /// <summary>
        /// Relays the list form's requests, so owners subscribe only on this control.
        /// </summary>
        void rrResList_GetLookupConditionValues(object sender, EventArgs e, string tableinstance, string field, out ArrayList Values)
        {
            OnGetLookupConditionValues(this, e, tableinstance, field, out Values);
        }

        public override void SetToolTip(string tip)
        {
            // ToolTip.RemoveAll clears every tip that ToolTip component holds, not just this
            // control's, before the new tip is set here and on the text box.
            tooltip.RemoveAll();
            tooltip.SetToolTip(this, tip);
            txtBox.SetToolTip(tip);
        }

        /// <summary>
        /// Sets up the lookup from column metadata with no table instance. IsNumeric is switched on
        /// only for a numeric column whose value and display code columns are the same; base
        /// formatting runs last.
        /// </summary>
        public override void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
        {
            #region setup lookup

            SetupLookupList(rrColDetails, sqlCon, string.Empty);

            if (rrColDetails.IsNumeric)
            {
                if (rrColDetails.LookupDetails.ValueCode == rrColDetails.LookupDetails.DisplayCode)
                {
                    IsNumeric = true;
                }
            }


            #endregion
            base.FormatControl(rrColDetails, sqlCon);

        }

        /// <summary>
        /// Dispatches on the lookup kind after applying the sort order; a missing lookup or lookup
        /// name, or an unknown kind, returns false and leaves the current setup unchanged.
        /// </summary>
        public bool SetupLookupList(RRColumnDetails rrColDetails, SqlConnection sqlCon, string dfTableInstance)
        {
            if (rrColDetails.Lookup != null && rrColDetails.LookupDetails.LookupName != null)
            {
                OrderAscending = rrColDetails.LookupDetails.OrderAsc;
                switch (rrColDetails.Lookup)
                {
                    case "STATIC":
                        return (SetupLookupStatic(rrColDetails.LookupDetails, sqlCon));
                    case "SYSTEM":
                        return (SetupLookupSystem(rrColDetails.LookupDetails, sqlCon, dfTableInstance));
                    case "DATABASE":
                        return (SetupLookupDatabase(rrColDetails.LookupDetails, sqlCon, dfTableInstance));
                    case "HIERARCHICAL":
                        return SetupLookupHierarchical(rrColDetails.LookupDetails, sqlCon);
                    default:
                        return false;
                }
            }


            return (false);
        }

        /// <summary>
        /// Loads the named static list into a DataTable, passing the user language and the default
        /// language, and installs it as a DataTable lookup. Errors are rethrown with the control
        /// name and the original exception as inner exception.
        /// </summary>
        private bool SetupLookupStatic(rrLookup Details, SqlConnection sqlCon)
        {
            try
            {
                LookupDataTableDetails LDtD = new LookupDataTableDetails();

                StaticLists sl = new StaticLists(sqlCon.DbConnection, ClientSettings.UserLanguage, ClientSettings.DefaultLanguage);

                LDtD.LookupTable = sl.GetDataTable(Details.LookupName, Details.OrderByCode, Details.ValueCode, Details.DisplayCode, Details.DisplayText);
                LDtD.ColValueCode = Details.ValueCode;
                LDtD.ColDisplayCode = Details.DisplayCode;
                LDtD.ColDisplayText = Details.DisplayText;

                SetupLookup(LDtD);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("SetupLookupStatic, " + Name + " Error : " + e.Message, e);
            }
        }
        /// <summary>
        /// Same pattern as the static list, but the table comes from HierarchicalLists using the
        /// whole lookup definition.
        /// </summary>
        private bool SetupLookupHierarchical(rrLookup Details, SqlConnection sqlCon)
        {
            try
            {
                LookupDataTableDetails LDtD = new LookupDataTableDetails();

                HierarchicalLists hl = new HierarchicalLists(sqlCon);

                LDtD.LookupTable = hl.GetDataTable(Details);
                LDtD.ColValueCode = Details.ValueCode;
                LDtD.ColDisplayCode = Details.DisplayCode;
                LDtD.ColDisplayText = Details.DisplayText;

                SetupLookup(LDtD);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("SetupLookupHierarchical, " + Name + " Error : " + e.Message, e);
            }
        }
        /// <summary>
        /// Only the first condition is used: type "V" passes its text to GetSystemLookup as a fixed
        /// filter, and any other type becomes a runtime condition tied to dfTableInstance.
        /// </summary>
        private bool SetupLookupSystem(rrLookup Details, SqlConnection sqlCon, string dfTableInstance)
        {
            try
            {
                string condition = string.Empty;

                if (Details.Conditions != null && Details.Conditions.Count > 0)
                {
                    rrLookupCondition ltabcon = Details.Conditions[0];
                    if (ltabcon.Type == "V")
                    {
                        condition = ltabcon.Condition;
                    }
                    else
                    {
                        ConditionCollection.Add(dfTableInstance, ltabcon.LookupField, ltabcon.Type, ltabcon.Condition);
                    }
                }

                LookupDataTableDetails LDtD = new LookupDataTableDetails();

                clsSystemLookups sl = new clsSystemLookups(sqlCon);

                LDtD.LookupTable = sl.GetSystemLookup(Details.LookupName, condition);
                LDtD.ColValueCode = Details.ValueCode;
                LDtD.ColDisplayCode = Details.DisplayCode;
                LDtD.ColDisplayText = Details.DisplayText;

                SetupLookup(LDtD);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("SetupLookupSystem, " + Name + " Error : " + e.Message, e);
            }
        }
        /// <summary>
        /// The select list always has the value column, plus the display code and text columns when
        /// they are non-empty and differ from it. Example: ID/ID/NAME gives "SELECT ID, NAME".
        /// </summary>
        private bool SetupLookupDatabase(rrLookup Details, SqlConnection sqlCon, string dfTableInstance)
        {
            try
            {
                LookupDatabaseDetails LDbD = new LookupDatabaseDetails();
                string sqlSELECT = "SELECT " + Details.ValueCode;
                if (Details.DisplayCode != string.Empty && Details.DisplayCode != Details.ValueCode)
                {
                    sqlSELECT += ", " + Details.DisplayCode;
                }
                if (Details.DisplayText != string.Empty && Details.DisplayText != Details.ValueCode)
                {
                    sqlSELECT += ", " + Details.DisplayText;
                }

                LDbD.sqlCon = sqlCon;
                LDbD.ColValueCode = Details.ValueCode;
                LDbD.ColDisplayCode = Details.DisplayCode;
                LDbD.ColDisplayText = Details.DisplayText;
                LDbD.SqlSELECT = sqlSELECT;
                LDbD.SqlFromTable = Details.LookupName;
                LDbD.SqlWHERE = string.Empty;

                if (Details.Conditions != null)
                {
                    foreach (rrLookupCondition lc in Details.Conditions)
                    {
                        // Type "F" conditions are resolved at query time through the event; type
                        // "V" ones are fixed into SqlWHERE, e.g. STATUS = A and TYPE = X give
                        // "WHERE STATUS = 'A' AND TYPE = 'X' ". Other types are skipped.
                        if (lc.Type == "F")
                        {
                            ConditionCollection.Add(dfTableInstance, lc.LookupField, lc.Type, lc.Condition);
                        }
                        if (lc.Type == "V")
                        {
                            LDbD.SqlWHERE += (LDbD.SqlWHERE == string.Empty) ? "WHERE " : "AND ";
                            LDbD.SqlWHERE += lc.LookupField + " = '" + EscapeQuotes(lc.Condition) + "' ";
                        }
                    }
                }

                SetupLookup(LDbD);
                return true;
            }
            catch (Exception e)
            {
                throw new Exception("SetupLookupDatabase, " + Name + " Error : " + e.Message, e);
            }
        }

        public override void SelectControl()
        {
            //Selecting the whole line will cause issues if you have added partial text,
            //so the caret is placed at the end of the text instead.
            txtBox.SelectionLength = 0;
            txtBox.SelectionStart = txtBox.Text.Length;
            txtBox.Select();
        }

        /// <summary>
        /// Generates a string of conditions to be used within a SQL DB SELECT statement
        /// </summary>
        /// <param name="sqlWhere">a string preffixed to the condition string to be used within a SQL SELECT statement</param>
        /// <returns></returns>
        internal string GetDatabaseConditions(string sqlWhere)
        {
            // With no runtime filters the prefix comes back unchanged; an empty prefix becomes
            // "WHERE " plus the filters, and any other prefix gets " AND " plus the filters.
            // Example: "WHERE (CUST.ID = '7') AND REGION IN ('N' ) ".
            string conditions = GetDatabaseConditions();
            if (conditions != string.Empty)
            {
                //Create a conditional string the is like "Condistion1 = 'Condition' AND ... ANDConditionX = 'Condition' AND ..., e.p.".
                if (sqlWhere == string.Empty)
                {
                    sqlWhere = "WHERE ";
                }
                else
                {
                    sqlWhere += " AND ";
                }
            }

            sqlWhere += conditions;

            return (sqlWhere);
        }

        private string GetDatabaseConditions()
        {
            string TableName = LDbD.SqlFromTable;

            string sqlWhere = string.Empty;
            #region Add WHERES
            // Each condition asks the owner for its values through the event. Multiple values
            // become "field IN ('a', 'b')". An empty list adds nothing for that field, and no
            // AND separator is written for it.
            foreach (rrLookupCondition ldc in ConditionCollection)
            {
                // The separator depends on what is already written, so a condition that added
                // nothing does not leave a dangling AND.
                string separator = (sqlWhere != string.Empty) ? " AND " : string.Empty;
                ArrayList dataToCheck;
                // The condition text is what is passed to the owner as the field argument,
                // alongside the table instance.
                OnGetLookupConditionValues(this, new EventArgs(), ldc.TableInstance, ldc.Condition, out dataToCheck);
                // Get DataType of ldc.LookupField
                bool isNumeric;
                string condValue;
                // Whether the filter column is numeric is read from the lookup table's column
                // setup, once per condition on every call.
                clsDbSetup dbs = new clsDbSetup(sqlCon, TableName);
                RRColumnDetails dbColDetails = dbs.GetRRColumnSetup(ldc.LookupField);
                isNumeric = dbColDetails.IsNumeric;
                condValue = string.Empty;
                if (dataToCheck != null)
                {
                    // Counts values so a comma goes before every value except the first, e.g.
                    // {"A","B"} gives "F IN ('A' , 'B' ) ".
                    int itemThisRun = 1;
                    #region add condition checks for multiple values
                    if (dataToCheck.Count > 0)
                    {
                        sqlWhere += separator + ldc.LookupField + " IN (";
                    }
                    foreach (object o in dataToCheck)
                    {
                        if (itemThisRun > 1)
                        {
                            sqlWhere += ", ";
                        }
                        condValue = o.ToString();
                        // Inside an IN list, an empty value becomes '0' for a numeric column
                        // instead of ''.
                        if (condValue == string.Empty && isNumeric)
                        {
                            condValue = "0";
                        }
                        sqlWhere += "'" + EscapeQuotes(condValue) + "' ";
                        itemThisRun++;
                    }
                    if (dataToCheck.Count > 0)
                    {
                        sqlWhere += ") ";
                    }
                    #endregion
                }
                else
                {
                    #region no conditions exist
                    // A null value list still filters, on an empty value: e.g. a numeric DEPT with
                    // no handler gives "DEPT = '0' ".
                    if (condValue == string.Empty && isNumeric)
                    {
                        condValue = "0";
                    }
                        sqlWhere += separator + ldc.LookupField + " = '" + EscapeQuotes(condValue) + "' ";
                    #endregion
                }
            }
            #endregion
            return (sqlWhere);
        }

        #region Dispose Events

        /// <summary>
        /// Detaches the three handlers, closes the form and clears rrResList so later null checks
        /// see no open list; a second call does nothing.
        /// </summary>
        private void CloseDropList()
        {
            if (rrResList != null)
            {
                rrResList.ReturnedLookupValue -= new VelvoVex.Controls.LookupCtrl.rrLookupEventHandler(rrResList_UpdateLookupText);
                rrResList.ListEscaped -= new EventHandler(rrResList_ListEscaped);
                rrResList.GetLookupConditionValues -= new VelvoVex.Controls.LookupCtrl.rrLookupCondtionHandler(rrResList_GetLookupConditionValues);
                rrResList.Close();
                rrResList = null;
            }
        }
        #endregion

        public override void SetContextMenu(ContextMenu menu)
        {
            // Goes through the ContextMenu property, which also sets the text box's menu, before
            // the text box's own and the base SetContextMenu.
            ContextMenu = menu;
            txtBox.SetContextMenu(menu);
            base.SetContextMenu(menu);
        }

        /// <summary>
        /// Mouse events on the text box, which fills the control, are re-raised on the control so
        /// handlers attached to it still fire.
        /// </summary>
        private void txtBox_MouseUp(object sender, MouseEventArgs e)
        {
            this.OnMouseUp(e);
        }

        private void txtBox_MouseDown(object sender, MouseEventArgs e)
        {
            this.OnMouseDown (e);
        }

        /// <summary>
        /// Focus changes of the inner text box are reported as the control's own.
        /// </summary>
        private void txtBox_GotFocus(object sender, EventArgs e)
        {
            this.OnGotFocus(e);
        }

        private void txtBox_LostFocus(object sender, EventArgs e)
        {
            this.OnLostFocus(e);
        }

        public override bool ShowValidationWarning
        {
            get
            {
                return base.ShowValidationWarning;
            }
            set
            {
                // Kept on the text box as well, since it is the part the user sees.
                base.ShowValidationWarning = value;
                txtBox.ShowValidationWarning = value;
            }
        }

    }

    /// <summary>
    /// A typed wrapper over CollectionBase for LookupColoumnWidth entries; Item casts the stored
    /// object, and an index outside the list throws ArgumentOutOfRangeException.
    /// </summary>
    public class rrLookupColumnWidthCollection : System.Collections.CollectionBase
    {
        public rrLookupColumnWidthCollection()
        {
        }


        public void Add(LookupColoumnWidth CW)
        {
            this.List.Add(CW);
        }


        public LookupColoumnWidth Item(int Index)
        {
            return ((LookupColoumnWidth)(this.List[Index]));
        }

    }

    #endregion
}
