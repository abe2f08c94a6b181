/*
 * Extends a DataColumn so that its type, caption, default value, length limit and key settings
 * come from an RRColumnDetails record. It can also link the column to a form control and keep that
 * control's read-only state, tab stop, visibility, binding and value in line with the table's
 * DataAccessType, the user access level and the column's key role. The constructors take the
 * connection and access type from the owning rrDataTable, or use ReadOnly when none is given. They
 * then run SetupColumn and, where a control is passed, SetFormControl, which wires the control's
 * ValueChanged event. When the control's value changes, the column raises WriteColumnValueChanged
 * and raises ResetDependantField once per entry in DependantFields. Lookup controls ask the owning
 * rrDataTable for their condition values, and most descriptive properties and every SqlValue
 * overload forward to the details record.
 */
using System;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;

namespace VelvoVex.Data
{
    public class clsRRColumn : DataColumn
    {
        #region "Variables"

        /// <summary>
        /// Connection handed to controls when they load defaults, to grid columns, and to the table
        /// lookup used when building validation messages.
        /// </summary>
        private VelvoVex.SQL.SqlConnection sqlCon;

        /// <summary>
        /// Details record behind nearly every property of this class; SetupColumn assigns it, so
        /// properties such as PK or UserAccessLevel can only be read after construction has
        /// finished.
        /// </summary>
        private RRColumnDetails rrColDetails;
        /// <summary>
        /// Owning table; the lookup handlers cast it to rrDataTable, so when it holds a plain
        /// DataTable those handlers end up in their catch blocks.
        /// </summary>
        public System.Data.DataTable RRtable = null;
        /// <summary>
        /// Names of fields to reset when the linked control's value changes; each entry is turned
        /// into a string and raised through ResetDependantField.
        /// </summary>
        ArrayList _DependantFields = new ArrayList();

        string rrtablename = string.Empty;

        rrControl _rrFrmCtrl;
        rrDataGridColumn _rrDataGridColumn;

        /// <summary>
        /// When true, another column owns the control, so this column does not change its read-only
        /// state, binding or value, and does not relay its ValueChanged as WriteColumnValueChanged.
        /// </summary>
        bool _frmCtrl_shared;

        /// <summary>
        /// Set by SetupColumn for auto-increment or derived columns; nothing in this class clears
        /// it.
        /// </summary>
        bool alwaysreadonly;

        bool _Is_rrDataTableLink;

        /// <summary>
        /// Marks whether the column belongs to a linked table; SetControlReadOnly and
        /// CheckPKReadOnly read it when deciding whether a primary key control may be edited.
        /// </summary>
        internal bool Is_rrDataTableLink
        {
            get { return _Is_rrDataTableLink; }
            set
            {
                if (_Is_rrDataTableLink != value)
                {
                    _Is_rrDataTableLink = value;
                    // Any change of link state asks to unlock the control; the guards in
                    // SetControlReadOnly decide whether the change actually happens.
                    SetControlReadOnly(false);
                }
            }
        }

        bool isreport;

        #region "Database Access Variables"

        private VelvoVex.SQL.SqlConnection _TransSQL;

        internal VelvoVex.SQL.SqlConnection TransSQL
        {
            get { return _TransSQL; }
            set { _TransSQL = value; }
        }
        /// <summary>
        /// Holds the default for DateTime columns, because SetupColumn does not set
        /// DataColumn.DefaultValue for that type.
        /// </summary>
        private object _DateDefault = null;

        #endregion

        public bool AlwaysReadOnly { get { return alwaysreadonly; } }

        public string rrTableName { get { return rrtablename; } set { rrtablename = value; } }

        public rrDataGridColumn DataGridColumn { get { return _rrDataGridColumn; } }

        public bool IsReport { get { return isreport; } }

        #endregion

        #region "DataFormMgr - Private Methods"

        /// <summary>
        /// Copies the details record onto the DataColumn. DataType is set first because the
        /// default-value branches compare DataType.FullName. A numeric column that allows nulls
        /// becomes type Object; every other column takes AppDataType.
        /// </summary>
        private void SetupColumn(RRColumnDetails rrCD)
        {
            if (rrCD.AllowNull == true && rrCD.IsNumeric == true)
            {
                this.DataType = Type.GetType("System.Object");
            }
            else
            {
                this.DataType = rrCD.AppDataType;
            }
            this.Caption = rrCD.FriendlyName;
            this.ColumnName = rrCD.ColumnName;
            // Defaults are checked in order. A Boolean default of "1" becomes true, "0" or DBNull
            // becomes false, an empty numeric default becomes DBNull, and a DBNull default becomes
            // an empty string when AllowNothing is set. Anything else is copied as it is.
            if (DataType.FullName != "System.DateTime")
            {
                if (DataType.FullName == "System.Boolean" && rrCD.DefaultValue.ToString() == "1")
                {
                    this.DefaultValue = true;
                }
                else if (DataType.FullName == "System.Boolean" && rrCD.DefaultValue.ToString() == "0")
                {
                    this.DefaultValue = false;
                }
                else if (DataType.FullName == "System.Boolean" && rrCD.DefaultValue == System.DBNull.Value)
                {
                    this.DefaultValue = false;
                }
                else if (rrCD.IsNumeric && rrCD.DefaultValue.ToString() == string.Empty)
                {
                    this.DefaultValue = System.DBNull.Value;
                }
                else if (rrCD.DefaultValue == System.DBNull.Value && rrCD.AllowNothing == true)
                {
                    this.DefaultValue = string.Empty;
                }
                else
                {
                    this.DefaultValue = rrCD.DefaultValue;
                }
            }
            else
            {
                // DateTime columns keep their default aside in DateDefault and leave
                // DataColumn.DefaultValue untouched.
                this.DateDefault = rrCD.DefaultValue;
            }
            // MaxLength is only applied to String columns with a positive length, so a DataLength
            // of 0 leaves the column unlimited.
            if (DataType.FullName == "System.String" && rrCD.DataLength > 0)
            {
                this.MaxLength = rrCD.DataLength;
            }
            this.rrColDetails = rrCD;
            // Auto-increment and derived columns are flagged read-only permanently;
            // SetControlReadOnly also refuses to unlock them.
            if (rrCD.AutoIncrement || rrCD.Derived)
            {
                this.alwaysreadonly = true;
            }
            // Report columns skip AutoIncrement and Unique, so isreport must already be set when
            // this runs (see the isReport constructor).
            if (!IsReport)
            {
                AutoIncrement = rrCD.AutoIncrement;
                this.Unique = rrCD.IsUnique;
            }
        }

        #endregion

        #region "Constructors"

        /// <summary>
        /// Standalone column with no owning table; the access type is fixed at ReadOnly.
        /// </summary>
        public clsRRColumn(RRColumnDetails rrCD, VelvoVex.SQL.SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;

            this.DAT = DataAccessType.ReadOnly;
            SetupColumn(rrCD);
        }

        /// <summary>
        /// Takes the connection from the table's manager and the access type from the table.
        /// SetupColumn must run before any control is linked, because linking reads PK and
        /// UserAccessLevel from the details record.
        /// </summary>
        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
        }

        public clsRRColumn(RRColumnDetails rrCD, DataTable DT, VelvoVex.SQL.SqlConnection sqlCon)
        {
            this.sqlCon = sqlCon;
            this.DAT = DataAccessType.ReadOnly;
            this.RRtable = DT;

            this.SetupColumn(rrCD);
        }

        /// <summary>
        /// isreport is assigned before SetupColumn so that the report check inside it sees the
        /// flag.
        /// </summary>
        public clsRRColumn(RRColumnDetails rrCD, DataTable DT, VelvoVex.SQL.SqlConnection sqlCon, bool isReport)
        {
            this.sqlCon = sqlCon;
            this.DAT = DataAccessType.ReadOnly;
            this.RRtable = DT;
            this.isreport = isReport;
            this.SetupColumn(rrCD);
        }

        /// <summary>
        /// Linking happens last, after SetupColumn has filled the details that FormatControl relies
        /// on.
        /// </summary>
        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control);
        }

        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control, bool Control_shared)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control, Control_shared);
        }

        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control, Label ctrlLabel)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control, ctrlLabel);
        }

        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control, Label ctrlLabel, bool Control_shared)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control, ctrlLabel, Control_shared);
        }

        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control, VelvoVex.Controls.GroupBox.rrGroupHeader ctrlHeader)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control, ctrlHeader);
        }

        public clsRRColumn(RRColumnDetails rrCD, rrDataTable rrDT, rrControl Control, VelvoVex.Controls.GroupBox.rrGroupHeader ctrlHeader, bool Control_shared)
        {
            this.sqlCon = rrDT.rrDataMgr.SqlCon;
            this.DAT = rrDT.DAT;
            this.RRtable = rrDT;

            SetupColumn(rrCD);
            SetFormControl(Control, ctrlHeader, Control_shared);
        }

        #endregion

        #region "FrmControl Methods"


        /// <summary>
        /// Method used to link a control to this data table column. It will also set
        /// the Tabstop property based on DAT and also set the format of the
        /// data in the control based on the column details.
        /// </summary>
        public void SetFormControl(rrDataGridColumn rrColumn)
        {
            // Marks the grid column for special binding and then links its edit control, so grid
            // edits pass through the same formatting and events as a form control.
            this._rrDataGridColumn = rrColumn;
            rrColumn.SpecialBinding = true;
            
            SetFormControl(rrColumn.rrEditCtrl);
        }

        public void SetFormControl(rrControl Control)
        {
            SetFormControl(Control, false);
        }




        /// <summary>
        /// The control and the shared flag are stored before FormatControl runs, because
        /// FormatControl reads both of them.
        /// </summary>
        public void SetFormControl(rrControl Control, bool Control_shared)
        {
            this.rrFrmCtrl = Control;
            _frmCtrl_shared = Control_shared;

            FormatControl();
        }

        public void SetFormControl(rrControl Control, bool Control_shared, bool alwayshidden)
        {
            // Sets AlwaysHidden on the details record before linking; the AlwaysHidden property
            // reads its value from there.
            this.rrColDetails.AlwaysHidden = alwayshidden;
            SetFormControl(Control, Control_shared);
        }

        /// <summary>
        /// Method used to link a control and label to this data table column. 
        /// It will also set the Tabstop property based on DAT and also set 
        /// the format of the data in the control based on the column details.
        /// </summary>
        public void SetFormControl(rrControl Control, System.Windows.Forms.Label ctrlLabel)
        {
            SetFormControl(Control, ctrlLabel, false);
        }

        /// <summary>
        /// Method used to link a control and label to this data table column. 
        /// It will also set the Tabstop property based on DAT and also set 
        /// the format of the data in the control based on the column details. 
        /// It will set the label text with the column label.
        /// </summary>
        /// <remarks>
        /// If UserAccessLevel = H, will set label to visible false
        /// </remarks>
        public void SetFormControl(rrControl Control, Label ctrlLabel, bool Control_shared)
        {
            // The control is linked first, and then the label takes the details Label text; access
            // level "H" hides the label.
            SetFormControl(Control, Control_shared);

            if (ctrlLabel != null)
            {
                ctrlLabel.Text = this.LabelText;
                if (UserAccessLevel == "H")
                {
                    ctrlLabel.Visible = false;
                }
            }

        }

        public void SetFormControl(rrControl Control, Label ctrlLabel, bool Control_shared, bool alwayshidden)
        {
            SetFormControl(Control, ctrlLabel, Control_shared);
            // Unlike the overload without a label, this one writes AlwaysHidden after linking
            // instead of before.
            this.rrColDetails.AlwaysHidden = alwayshidden;
        }

        /// <summary>
        /// Method used to link a control and groupheader to this data table 
        /// column. It will also set the Tabstop property based on DAT and 
        /// also set the format of the data in the control based on the 
        /// column details.
        /// </summary>
        public void SetFormControl(rrControl Control, VelvoVex.Controls.GroupBox.rrGroupHeader ctrlHeader)
        {
            SetFormControl(Control, ctrlHeader, false);
        }

        /// <summary>
        /// Method used to link a control and groupheader to this data table 
        /// column. It will also set the Tabstop property based on DAT and 
        /// also set the format of the data in the control based on the 
        /// column details. It will set the header text with the column label.
        /// </summary>
        /// <remarks>
        /// If UserAccessLevel = H, will set groupheader to visible false
        /// </remarks>
        public void SetFormControl(rrControl Control, VelvoVex.Controls.GroupBox.rrGroupHeader ctrlHeader, bool Control_shared)
        {
            // Same as the label variant, except that the group header's HeaderText takes the label
            // text and access level "H" hides the header.
            SetFormControl(Control, Control_shared);

            if (ctrlHeader != null)
            {
                ctrlHeader.HeaderText = this.LabelText;
                if (UserAccessLevel == "H")
                {
                    ctrlHeader.Visible = false;
                }
            }
        }

        public void SetFormControl(rrControl Control, VelvoVex.Controls.GroupBox.rrGroupHeader ctrlHeader, bool Control_shared, bool alwayshidden)
        {
            SetFormControl(Control, ctrlHeader, Control_shared);
            this.rrColDetails.AlwaysHidden = alwayshidden;
        }

        /// <summary>
        /// Method used to set formatting of a control based on user access level.
        /// </summary>
        /// <remarks>
        /// If UserAccessLevel = R, makes control read only and sets the 
        /// control's tabstop to false. Any other level but W hides the control.
        /// </remarks>
        private void SetUserAccesslevel()
        {
            // A missing control or access level "W" leaves the control unchanged.
            if ((rrFrmCtrl != null) && UserAccessLevel != "W")
            {
                if ((UserAccessLevel == "R"))
                {
                    SetControlReadOnly(true);
                    rrFrmCtrl.TabStop = false;
                }
                else
                {
                    rrFrmCtrl.Visible = false;
                }
            }
        }

        /// <summary>
        /// Asks an unshared control to load the details record's raw default, using the connection.
        /// Returns false when there is no control, when the control is shared, or when DAT is
        /// WriteDataAdd; otherwise it returns the control's own result.
        /// </summary>
        public bool SetToDefaultValue()
        {
            if (rrFrmCtrl != null)
            {
                if ((frmCtrl_shared == false) && (!(DAT == DataAccessType.WriteDataAdd)))
                {
                    return (rrFrmCtrl.SetToDefaultValue(this.rrColDetails.DefaultValue, this.sqlCon));
                }
            }
            return false;
        }

        /// <summary>
        /// Method used to set formatting of a control based on DAT.
        /// </summary>
        /// <remarks>
        /// If DAT = ReadOnly or WriteDataAdd, makes control read only and sets 
        /// the control's tabstop to false. 
        /// Else If DAT = ReadWrite and control is the primary key, 
        /// It makes the control read only.
        /// </remarks>
        private void FormatControl()
        {
            // ReadOnly and WriteDataAdd lock the control and remove it from the tab order.
            // ReadWrite locks only a primary key control and leaves its tab stop as it is.
            // WriteDataAppend leaves the control untouched. Each call subscribes the handlers
            // again, so a column linked twice receives every change twice.
            if (rrFrmCtrl != null)
            {
                if (frmCtrl_shared == false)
                {
                    if (DAT == DataAccessType.ReadOnly)
                    {
                        SetControlReadOnly(true);
                        rrFrmCtrl.TabStop = false;
                    }
                    else if (DAT == DataAccessType.WriteDataAdd)
                    {
                        SetControlReadOnly(true);
                        rrFrmCtrl.TabStop = false;
                    }
                    else if (DAT == DataAccessType.ReadWrite && PK == true)
                    {
                        SetControlReadOnly(true);
                    }
                    // Only unshared controls relay their changes as WriteColumnValueChanged; the
                    // dependency reset below is wired for shared controls as well.
                    rrFrmCtrl.ValueChanged += this.OnWriteColumnValueChanged;
                }
                SetCatchCtrlChangeEvent();

                // The match is on the runtime class name, so a control type with any other name
                // gets no lookup wiring.
                if (rrFrmCtrl.GetType().Name == "rrLookupBox" || rrFrmCtrl.GetType().Name == "rrDropDownBox")
                {
                    SetupLookupConditionEvent();
                }
            }

        }

        /// <summary>
        /// Applies only to primary key columns. WriteDataAppend, or ReadWrite on an unlinked table,
        /// requests unlock; every other case requests lock. The result still passes through the
        /// guards in SetControlReadOnly.
        /// </summary>
        public void CheckPKReadOnly()
        {
            if (PK)
            {
                if (DAT == DataAccessType.WriteDataAppend)
                {
                    SetControlReadOnly(false);
                }
                else if ((DAT == DataAccessType.ReadWrite) && (!Is_rrDataTableLink))
                {
                    SetControlReadOnly(false);
                }
                else
                {
                    SetControlReadOnly(true);
                }
            }
        }

        /// <summary>
        /// Returns true only when it really changed ReadOnly. It refuses when there is no control,
        /// when the control is already in that state, or when the control is shared. It also
        /// refuses to unlock auto-increment, derived or "R"-level columns.
        /// </summary>
        public bool SetControlReadOnly(bool RO)
        {
            if (rrFrmCtrl != null)
            {
                if (rrFrmCtrl.ReadOnly == RO)
                {
                    return false;
                }

                if (frmCtrl_shared == true)
                {
                    return false;
                }

                if (!RO && this.AutoIncrement == true)
                {
                    return false;
                }

                if (!RO && this.Derived == true)
                {
                    return false;
                }

                if (!RO && UserAccessLevel == "R")
                {
                    return false;
                }

                // For a primary key, for example: DAT WriteDataAppend with RO false passes both
                // checks and unlocks the control. DAT ReadWrite on a linked table that is not
                // auto-increment, with RO true, returns false, so the control stays editable.
                if (this.PK)
                {
                    if ((!RO && !(DAT == DataAccessType.WriteDataAppend)) && (!Is_rrDataTableLink))
                    {
                        return false;
                    }
                    else if ((RO && DAT == DataAccessType.ReadWrite) && Is_rrDataTableLink && !AutoIncrement)
                    {
                        return false;
                    }
                }

                rrFrmCtrl.ReadOnly = RO;
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Binds the control's Value property to the named column through WinForms DataBindings.
        /// Shared controls are skipped. Adding a second Value binding to the same control throws,
        /// so call ClearBindControl before rebinding.
        /// </summary>
        public bool SetBindControl(DataTable dt)
        {
            // - Ensure form control has been set and bind 
            // the control to the data table column.

            if (rrFrmCtrl == null)
            {
                return false;
            }
            if (frmCtrl_shared == true)
            {
                return false;
            }
            rrFrmCtrl.DataBindings.Add("Value", dt, ColumnName);

            return true;
        }

        public bool SetBindControl(DataView dv)
        {
            // - Ensure form control has been set and bind 
            // the control to the data table column.

            if (rrFrmCtrl == null)
            {
                return false;
            }
            if (frmCtrl_shared == true)
            {
                return false;
            }
            // Binding through a DataView follows that view's sort and filter instead of the
            // table's raw rows.
            rrFrmCtrl.DataBindings.Add("Value", dv, ColumnName);

            return true;
        }

        public void ClearBindControl()
        {
            if (rrFrmCtrl != null)
            {
                // Clears every binding on the control, not only the Value binding.
                rrFrmCtrl.DataBindings.Clear();
            }
        }

        /// <summary>
        /// Returns DBNull when no control is linked, which SqlValue() then formats like any other
        /// null.
        /// </summary>
        public object frmCtrlValue()
        {
            if (rrFrmCtrl != null)
            {
                return rrFrmCtrl.Value;
            }
            else
            {
                return System.DBNull.Value;
            }
        }

        /// <summary>
        /// Shared controls are never written. The value is converted before the control check, so a
        /// null val throws even when no control is linked.
        /// </summary>
        public bool SetFrmCtrlValue(object val)
        {
            if (frmCtrl_shared == true)
            {
                return false;
            }

            object formattedValue = ConvertToCorrectFormat(val);
            if (rrFrmCtrl != null)
            {
                rrFrmCtrl.Value = formattedValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// val must not be null because GetType is called on it first. DBNull and values already of
        /// the column's type are returned as they are. Otherwise the conversion is chosen by the
        /// incoming value's own type name, and unlisted types pass through unchanged.
        /// </summary>
        private object ConvertToCorrectFormat(object val)
        {
            if (val.GetType().FullName == DataType.FullName)
            {
                return val;
            }
            else
            {
                if (val == System.DBNull.Value)
                {
                    return val;
                }
                else
                {
                    switch (val.GetType().FullName)
                    {
                        case "System.String":
                            return Convert.ToString(val);
                        case "System.Int16":
                            return Convert.ToInt16(val);
                        case "System.Int32":
                            return Convert.ToInt32(val);
                        case "System.Int64":
                            return Convert.ToInt64(val);
                        case "System.Boolean":
                            return Convert.ToBoolean(val);
                        default:
                            return val;
                    }
                }
            }
        }


        #endregion

        #region "SQL Value Method Calls"

        public string SqlValue()
        {
            // Formats the linked control's current value; DBNull is used when there is no control.
            return SqlValue(frmCtrlValue());
        }

        public string SqlValue(object val)
        {
            // All overloads pass straight to the details record, which decides the SQL literal
            // form.
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(string val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(DateTime val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(int val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(Int64 val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(decimal val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(DBNull val)
        {
            return this.rrColDetails.SqlValue(val);
        }

        public string SqlValue(bool val)
        {
            return rrColDetails.SqlValue(val);
        }

        #endregion

        #region "Property"

        public string FriendlyName
        {
            get
            {
                return this.rrColDetails.FriendlyName;
            }
        }

        public bool Nullable
        {
            get
            {
                return this.rrColDetails.AllowNull;
            }
        }

        public bool AllowNothing
        {
            get
            {
                return this.rrColDetails.AllowNothing;
            }
        }

        /// <summary>
        /// Null, empty and the DBNull text all count as "no lookup". The string == operator
        /// tolerates null, so the earlier comparisons do not throw before the null check is
        /// reached.
        /// </summary>
        public bool IsLookup
        {
            get
            {
                if ((Lookup == string.Empty))
                {
                    return false;
                }
                if ((Lookup == (System.DBNull.Value.ToString())))
                {
                    return false;
                }
                if ((Lookup == null))
                {
                    return false;
                }
                return true;
            }
        }

        public bool FirstCharOnly
        {
            get
            {
                if (RRColumnType == RRColumnTypes.FirstCharOnly)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool Derived
        {
            get
            {
                return rrColDetails.Derived;
            }
        }

        public int DecimalPlaces
        {
            get
            {
                return rrColDetails.DecimalPlaces;
            }
        }

        public string LabelText
        {
            get
            {
                return this.rrColDetails.Label;
            }
        }

        public string ToolTipText
        {
            get { return this.rrColDetails.Tooltip; }
        }

        public string HelpReference
        {
            get
            {
                return this.rrColDetails.HelpReference;
            }
        }

        public string Description
        {
            get
            {
                return this.rrColDetails.Description;
            }
        }

        public string UserAccessLevel
        {
            get
            {
                return this.rrColDetails.UserAccessLevel;
            }
        }

        public bool AlwaysHidden
        {
            get
            {
                return this.rrColDetails.AlwaysHidden;
            }
        }

        public int ColumnWidth
        {
            get
            {
                return rrColDetails.ColumnWidth;
            }
        }

        public string Lookup
        {
            get
            {
                return this.rrColDetails.Lookup;
            }
        }

        public rrLookup LookupDetails
        {
            get
            {
                return this.rrColDetails.LookupDetails;
            }
        }

        public string DbName
        {
            get
            {
                return this.rrColDetails.DbName;
            }
        }

        /// <summary>
        /// The column is a primary key only when the details record's RRColumnType is PK. FK is
        /// decided the same way.
        /// </summary>
        public bool PK
        {
            get
            {
                if (this.RRColumnType == RRColumnTypes.PK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public bool FK
        {
            get
            {
                if (this.RRColumnType == RRColumnTypes.FK)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        #endregion

        #region "Validation"

        /// <summary>
        /// Passes when no control is linked, or when the column allows nothing, allows null or
        /// auto-increments. Otherwise only the empty string fails; null passes because it is not
        /// equal to string.Empty.
        /// </summary>
        public bool validate(string val)
        {
            if (this.rrFrmCtrl == null)
            {
                return true;
            }

            if (this.AllowNothing || this.Nullable || AutoIncrement == true)
            {
                return true;
            }
            else
            {
                if (val == string.Empty)
                {
                    ReturnValidationMsg();
                    return false;
                }
                else
                {
                    return true;
                }
            }

        }

        /// <summary>
        /// Needs both an owning table (this.Table) and a linked control. The table name is looked
        /// up through the connection to get its friendly name. Always returns false, so callers can
        /// return its result directly.
        /// </summary>
        public bool ReturnValidationMsg()
        {
            VelvoVex.SQL.Data.clsDbSetup rrTable = new VelvoVex.SQL.Data.clsDbSetup(this.sqlCon, this.Table.TableName);
            VelvoVex.Controls.MessageBox.rrMessageBox.Show("Please enter the " + rrTable.GetRRTableSetup().FriendlyName + " " + this.FriendlyName + ".", "Validation");

            this.rrFrmCtrl.Focus();
            return false;
        }

        #endregion

        public DataGridColumnStyle GetDatagridColumnStyle(rrDataGrid grid)
        {
            return GetDatagridColumnStyle(grid, false);
        }
        /// <summary>
        /// Chooses the grid column class from the details DefaultControl. A drop-down also switches
        /// on Lookup, and any Lookup value other than STATIC, DATABASE or SYSTEM falls back to a
        /// text box column.
        /// </summary>
        public DataGridColumnStyle GetDatagridColumnStyle(rrDataGrid grid, bool BindToColumn)
        {
            DataGridColumnStyle dgTableStyle;
            rrDataGridColumn dgCol;

            switch (rrColDetails.DefaultControl)
            {
                case "rrCheckBox":

                    dgCol = new rrDataGridCheckBoxColumn(grid,rrColDetails, this.sqlCon);
                    break;

                case "rrNumericBox":

                    dgCol = new rrDataGridNumericColumn(grid,rrColDetails, this.sqlCon);
                    break;

                case "rrDateTime":

                    dgCol = new rrDataGridDateTimeColumn(grid,rrColDetails, this.sqlCon);
                    break;

                case "rrDropDownBox":

                    switch (Lookup)
                    {
                        case "STATIC":
                            dgCol = new rrDataGridDropDownStaticColumn(grid, rrColDetails, this.sqlCon);
                            break;

                        case "DATABASE":
                            dgCol = new rrDataGridDropDownDatabaseColumn(grid,rrColDetails, this.sqlCon);
                            break;
                        case "SYSTEM":
                            dgCol = new rrDataGridDropDownSystemColumn(grid,rrColDetails, this.sqlCon);
                            break;
                        default:
                            dgCol = new rrDataGridTextBoxColumn(grid, rrColDetails, this.sqlCon);
                            break;
                    }

                    break;

                default:
                    dgCol = new rrDataGridTextBoxColumn(grid,rrColDetails, this.sqlCon);
                    break;
            }
            // The grid column is named with DbName, not ColumnName, together with this column's
            // rrTableName.
            dgCol.rrColumnName = DbName;
            dgCol.rrTableName = rrTableName;

            // With BindToColumn set, the grid column's edit control replaces any control linked
            // before and gets the full FormatControl handling.
            if (BindToColumn)
            {
                SetFormControl(dgCol);
            }

            dgTableStyle = dgCol;

            // The details record has the final say over the style that is returned.
            return rrColDetails.GetDatagridColumnStyle(dgTableStyle);
        }

        #region "Dependency Update Methods"
        /// <summary>
        /// Raised once for each DependantFields entry when the linked control's value changes, with
        /// the field name as the third argument.
        /// </summary>
        public event rrColumnDependancyHandler ResetDependantField;

        protected void OnResetDependantField(System.EventArgs e, string dependantField)
        {
            if (ResetDependantField != null)
            {
                ResetDependantField(this, e, dependantField);
            }
        }

        public event EventHandler WriteColumnValueChanged;

        /// <summary>
        /// Its signature matches EventHandler so it can subscribe to the control directly; it
        /// raises the event again with this column as the sender in place of the control.
        /// </summary>
        protected void OnWriteColumnValueChanged(object sender, System.EventArgs e)
        {
            if (WriteColumnValueChanged != null)
            {
                WriteColumnValueChanged(this, e);
            }
        }

        private bool SetCatchCtrlChangeEvent()
        {
            if (rrFrmCtrl == null)
            {
                return false;
            }
            rrFrmCtrl.ValueChanged += ResetDependancies;

            return true;
        }

        /// <summary>
        /// Reads DependantFields at the time the event fires, so entries added after linking still
        /// take effect; an empty list raises nothing.
        /// </summary>
        private void ResetDependancies(object sender, System.EventArgs e)
        {
            foreach (object o in DependantFields)
            {
                this.OnResetDependantField(new System.EventArgs(), o.ToString());
            }
        }

        public ArrayList DependantFields
        {
            get { return _DependantFields; }
            set { _DependantFields = value; }
        }
        #endregion

        #region "Lookup Condition Events"

        /// <summary>
        /// The control is cast to rrLookupBox, so the condition request handler is attached before
        /// the dependants are registered.
        /// </summary>
        private void SetupLookupConditionEvent()
        {
            ((Controls.LookupCtrl.rrLookupBox)rrFrmCtrl).GetLookupConditionValues += rrLup_GetLookupConditionValues;
            SetupLookupDependants();
        }

        /// <summary>
        /// Returns the values the owning rrDataTable supplies for the requested table instance and
        /// field. If RRtable is not an rrDataTable, or the call throws, Values is null.
        /// </summary>
        private void rrLup_GetLookupConditionValues(object sender, System.EventArgs e, string tableinstance, string field, out System.Collections.ArrayList Values)
        {
            try
            {
                rrDataTable dt = (rrDataTable)this.RRtable;
                Values = dt.UpdateLookupCondition(sender, e, tableinstance, field);
            }
            catch
            {
                Values = null;
            }
        }

        /// <summary>
        /// Registers each condition of type "F" with the owning table, together with this column's
        /// name. Any exception, such as missing LookupDetails or a plain owning DataTable, is
        /// swallowed, leaving no dependants registered.
        /// </summary>
        private void SetupLookupDependants()
        {
            try
            {
                rrDataTable dt = (rrDataTable)this.RRtable;
                foreach (rrLookupCondition c in LookupDetails.Conditions)
                {
                    if (c.Type == "F")
                    {
                        dt.SetupLookupConditionOnChange(c.Condition, this.ColumnName);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        public bool IsNumeric
        {
            get { return rrColDetails.IsNumeric; }
        }

        /// <summary>
        /// Access mode copied in the constructor. FormatControl, CheckPKReadOnly,
        /// SetControlReadOnly and SetToDefaultValue all read it, but changing it later does not
        /// reformat a control that is already linked.
        /// </summary>
        internal DataAccessType DAT;

        public bool HasFrmControl
        {
            get
            {
                if (this.rrFrmCtrl != null)
                {
                    return true;
                }
                else { return false; }
            }
        }

        #region "Additional Object Columns"

        /// <summary>
        /// TableName of associated lookup column source.
        /// </summary>
        public string SqlTableInstance
        {
            get { return rrColDetails.sqlTableInstance; }
        }

        /// <summary>
        /// ColumnName of associated lookup column source.
        /// </summary>
        public string SqlFieldInstance
        {
            get { return rrColDetails.sqlFieldInstance; }
        }




        #endregion

        string _reportTableName;

        public string ReportTableName { get { return _reportTableName; } set { _reportTableName = value; } }

        /// <summary>
        /// Assigning through this setter skips FormatControl, so the control's read-only state and
        /// its event handlers are not set up.
        /// </summary>
        public rrControl rrFrmCtrl { get { return _rrFrmCtrl; } set { _rrFrmCtrl = value; } }

        public bool frmCtrl_shared { get { return _frmCtrl_shared; } }

        public object DateDefault { get {return _DateDefault;} set {_DateDefault = value;} }

        public RRColumnTypes RRColumnType { get { return rrColDetails.RRColumnType; } }
    }
}
