/*
 * Wraps one database column of a parent data object. It holds the current value and a snapshot of
 * the last clean value, tracks whether the value is dirty, works out read-only state from the
 * parent's state and the column metadata, and keeps a bound form or grid control and the parent's
 * DataRow in step with the value. Every value change goes through the Value setter, which marks
 * the field dirty, blanks dependant fields, pushes the value out and raises ValueChanged, which
 * slave fields listen to. Validation combines the metadata rules with the BeforeValidate and
 * ValidationCheck events.
 */
using System;
using System.Collections;
using System.Text;
using System.Data;
using System.Windows.Forms;
using System.Drawing;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;

using VelvoVex.Controls;
using VelvoVex.Controls.DataGridCtrl;
using VelvoVex.Controls.LookupCtrl;
using VelvoVex.Controls.GroupBox;
using VelvoVex.Controls.MessageBox;

namespace VelvoVex.Data
{
	public class rrDataObjectField
	{
		public event System.EventHandler ValueChanged;
		public event System.EventHandler ReadOnlyChanged;

		public event System.EventHandler BeforeValidate;
		public event rrDataObjectFieldValidate ValidationCheck;

		public event rrDataObjectFieldValue SetFunctionControlledValue;
		public event rrDataObjectFieldValue SetDerivedEditableValue;


		protected void OnValueChanged()
		{
			if (ValueChanged != null)
			{
				ValueChanged(this, new System.EventArgs());
			}
		}

		protected void OnReadOnlyChanged()
		{
			if (ReadOnlyChanged != null)
			{
				ReadOnlyChanged(this, new System.EventArgs());
			}
		}

		protected void OnBeforeValidate()
		{
			if (BeforeValidate != null)
			{
				BeforeValidate(this, new System.EventArgs());
			}
		}

		/// <summary>
		/// With no handler attached the check passes; otherwise the handler's out value is the
		/// result, and with several handlers the last one invoked decides.
		/// </summary>
		protected bool OnValidationCheck()
		{
			bool retVal = false;
			if (ValidationCheck != null)
			{
				ValidationCheck(this, new EventArgs(), out retVal);
				return retVal;
			}
			return true;
		}

		/// <summary>
		/// Raises SetFunctionControlledValue only for a function-controlled field with unsaved
		/// changes, passing the current Value and returning the handler's result; every other case,
		/// including no handler, returns true.
		/// </summary>
		internal bool OnSetFunctionControlledValue()
		{
			if (FunctionControlledValue && IsDirty)
			{
				if (SetFunctionControlledValue != null)
				{
					return SetFunctionControlledValue(this, new EventArgs(), Value);
				}
				return true;
			}
			return true;
		}

		/// <summary>
		/// Same pattern as above for derived editable fields: only a dirty DerivedEditable field
		/// consults the handler, otherwise true.
		/// </summary>
		internal bool OnSetDerivedEditableValue()
		{
			if (DerivedEditable && IsDirty)
			{
				if (SetDerivedEditableValue != null)
				{
					return SetDerivedEditableValue(this, new EventArgs(), Value);
				}
				return true;
			}
			return true;
		}



		/// <summary>
		/// Owning data object; supplies State, the connections, DataRow, sibling Fields and the
		/// object-level Dirty the field propagates to.
		/// </summary>
		rrDataObject ParentObject;
		/// <summary>
		/// Column metadata behind most public properties; the Nullable, AllowNothing and InputMask
		/// setters write into it.
		/// </summary>
		private SQL.Data.RRColumnDetails rrColDetails;

		private bool read_only = false;
		private bool isdirty = false;

		private SQL.SqlConnection SqlCon
		{
			get { return ParentObject.SqlCon; }
		}

		private SQL.SqlConnection SqlTrans
		{
			get { return ParentObject.SqlTrans; }
		}

		/// <summary>
		/// Both start as DBNull; objLastValue is the value captured by Clean and restored by
		/// DbUndo.
		/// </summary>
		private object objValue = System.DBNull.Value;
		private object objLastValue = System.DBNull.Value;


		// Dependancies & Functions

		private ArrayList _DependantFields = new ArrayList();
		/// <summary>
		/// Holds DbName strings of fields that ResetDependancies blanks whenever this field's value
		/// changes.
		/// </summary>
		public ArrayList DependantFields
		{
			get { return _DependantFields; }
			set { _DependantFields = value; }
		}

		/// <summary>
		/// Lets a primary key stay editable in Update state; the Write rules do not check it.
		/// </summary>
		private bool EditablePK = false;
		private bool functioncontrolledvalue = false;
		public bool FunctionControlledValue
		{
			get { return functioncontrolledvalue; }
			set { functioncontrolledvalue = value; }
		}

		private bool derivededitable = false;
		public bool DerivedEditable
		{
			get { return derivededitable; }
			set
			{
				derivededitable = value;
				ResetReadOnly();
			}
		}

		private bool derivededitablereadonly = false;
		public bool DerivedEditableReadOnly
		{
			get { return derivededitablereadonly; }
			set
			{
				if (derivededitablereadonly != value)
				{
					derivededitablereadonly = value;
					ResetReadOnly();
				}
			}
		}

		private bool inundo = false;

		private bool isslave = false;
		private rrDataObjectField Master;

		private bool frmcontrolongrid = false;
		private rrControl frmcontrol;
		public rrControl frmControl
		{
			get { return frmcontrol; }
		}

		public bool IsSlave
		{
			get { return isslave; }
		}

		public bool frmControlOnGrid
		{
			get { return frmcontrolongrid; }
		}

		/// <summary>
		/// Nesting counter behind read_only_set; the field is forced read-only while it is above
		/// zero.
		/// </summary>
		private int CountReadOnlySet = 0;


		// Constuctors
		public rrDataObjectField(RRColumnDetails rrcolumndetails, rrDataObject rrdObject)
			: this(rrcolumndetails, rrdObject, false) { }

		/// <summary>
		/// ParentObject and rrColDetails must be set before ResetReadOnly and SetToDefaultValue,
		/// because both read the parent's State, the connection and the column metadata.
		/// </summary>
		public rrDataObjectField(RRColumnDetails rrcolumndetails, rrDataObject rrdObject, bool EditablePrimaryKey)
		{
			ParentObject = rrdObject;
			rrColDetails = rrcolumndetails;

			EditablePK = EditablePrimaryKey;

			ResetReadOnly();

			// The default goes through the Value setter, so a default that differs from DBNull by
			// text or type calls Dirty and writes into the parent DataRow.
			SetToDefaultValue();
		}

		// Properties
		public object DefaultValue
		{
			get { return rrColDetails.DefaultValue; }
		}

		public object LastValue
		{
			get { return objLastValue; }
		}

		public bool InUndo
		{
			get { return inundo; }
		}

		public bool IsDirty
		{
			get { return isdirty; }
		}


		/// <summary>
		/// Compares upper-cased text, so true and "True" both count; DBNull is neither true nor
		/// false.
		/// </summary>
		public virtual bool ValueIsTrue
		{
			get
			{
				if (Value.ToString().ToUpper() == "TRUE")
				{
					return true;
				}
				return false;
			}
		}


		public virtual bool ValueIsFalse
		{
			get
			{
				if (Value.ToString().ToUpper() == "FALSE")
				{
					return true;
				}
				return false;
			}
		}


		/// <summary>
		/// Empty text and DBNull both count as empty; zero or false do not.
		/// </summary>
		public virtual bool ValueIsEmpty
		{
			get
			{
				if (Value.ToString() == string.Empty)
				{
					return true;
				}
				if (Value == System.DBNull.Value)
				{
					return true;
				}
				return false;
			}
		}


		#region Dirty / Undo / Edit / Operations

		/// <summary>
		/// Returns false when already dirty, so ParentObject.Dirty runs once until Clean. A slave
		/// dirties only while the parent's State is past Read in enum order, a derived field only
		/// when DerivedEditable; any other field can.
		/// </summary>
		private bool CanDirty()
		{
			if (isdirty)
			{
				return false;
			}

			if (IsSlave)
			{
				if (ParentObject.State > rrDataObjectState.Read)
				{
					return true;
				}
				return false;
			}
			if (Derived)
			{
				if (DerivedEditable)
				{
					return true;
				}
				return false;
			}
			return true;
		}

		public void Dirty()
		{
			if (CanDirty())
			{
				isdirty = true;
				ParentObject.Dirty();
			}
		}

		/// <summary>
		/// Takes the current value as the new point DbUndo returns to.
		/// </summary>
		public void Clean()
		{
			isdirty = false;
			objLastValue = objValue;
		}

		/// <summary>
		/// InUndo is true while the old value is written back, so ValueChanged handlers can tell an
		/// undo from an edit; the setter cannot re-dirty an already dirty field, and Clean then
		/// clears the flag.
		/// </summary>
		public void DbUndo()
		{
			if (IsDirty == true)
			{
				inundo = true;
				Value = objLastValue;
				Clean();
				inundo = false;
			}
		}

		/// <summary>
		/// Follows the master's ValueChanged, copies its current value and recomputes read-only,
		/// which is true for slaves in Update and Write; a second call throws.
		/// </summary>
		public void SetAsSlave(rrDataObjectField master)
		{
			if (!IsSlave)
			{
				isslave = true;
				Master = master;
				Master.ValueChanged += new System.EventHandler(MasterField_ValueChanged);
				Value = Master.Value;
				ResetReadOnly();
			}
			else
			{
				throw new Exception("Set Slave Error: Field " + FriendlyName + " is already set as a slave!");
			}
		}

		#endregion Dirty / Undo / Edit / Operations


		#region Form Control / Label and Binding

		/// <summary>
		/// Formats the control from the metadata, copies ReadOnly, hides it for access level H,
		/// wires lookup conditions for controls chosen by class name, then binds it.
		/// </summary>
		public void SetFormControl(rrControl rrc)
		{
			frmcontrol = rrc;
			frmControl.FormatControl(rrColDetails, ParentObject.SqlTrans);
			frmControl.ReadOnly = this.ReadOnly;

			if (UserAccessLevel == "H")
			{
				frmControl.Visible = false;
			}

			string ctrltype = frmcontrol.GetType().Name;
			if (ctrltype == "rrLookupBox" || ctrltype == "rrDropDownBox")
			{
				SetupLookupConditionEvent();
			}

			BindControl();
		}


		public void SetFormControl(rrControl rrc, Label label)
		{
			SetFormControl(rrc);
			SetFormLabel(label);
		}

		public void SetFormControl(rrControl rrc, rrGroupHeader grpHeader)
		{
			SetFormControl(rrc);
			SetFormLabel(grpHeader);
		}

		/// <summary>
		/// Uses the label if present, otherwise the group header, otherwise the control alone.
		/// </summary>
		public void SetFormControl(rrControlBinding rrCB)
		{
			if (rrCB.Label != null)
			{
				SetFormControl(rrCB.Control, rrCB.Label);
			}
			else if (rrCB.grpHeader != null)
			{
				SetFormControl(rrCB.Control, rrCB.grpHeader);
			}
			else
			{
				SetFormControl(rrCB.Control);
			}
		}

		public void SetFormLabel(Label label)
		{
			label.Text = LabelText;

			if (UserAccessLevel == "H")
			{
				label.Visible = false;
			}
		}

		public void SetFormLabel(rrGroupHeader grpHeader)
		{
			grpHeader.HeaderText = LabelText;
			grpHeader.TextColour = SystemColors.ActiveCaption;

			if (UserAccessLevel == "H")
			{
				grpHeader.Visible = false;
			}
		}


		/// <summary>
		/// Slaves get the value pushed instead of a binding and return false; other fields clear
		/// old bindings and bind the control's Value to this field's Value.
		/// </summary>
		public bool BindControl()
		{
			if (frmControl == null)
			{
				return false;
			}

			if (IsSlave)
			{
				PushValue(Value);
				return false;
			}
			else
			{
				frmcontrol.DataBindings.Clear();
				frmcontrol.DataBindings.Add(new Binding("Value", this, "Value"));
				return true;
			}
		}


		/// <summary>
		/// Only the first call attaches: once any control is set, later calls do nothing. The flag
		/// lets UnBindGrid detach it.
		/// </summary>
		public void SetFormControl(rrDataGridColumn rrdgc)
		{
			if (frmControl == null)
			{
				frmcontrolongrid = true;
				SetFormControl(rrdgc.rrEditCtrl);
			}
		}

		/// <summary>
		/// Acts only on grid edit controls: ends the current edit, clears bindings and forgets the
		/// control so another grid column can attach.
		/// </summary>
		public void UnBindGrid()
		{
			if (frmcontrolongrid && frmcontrol != null)
			{
				frmControl.EndCurrentEdit();

				frmcontrol.DataBindings.Clear();
				frmcontrol = null;
			}
		}
		#endregion Form Controls / Label and Binding




		#region Fieldproperties

		public object Value
		{
			get { return objValue; }
			set
			{
				// The change test compares text and runtime type, so 5 (int) replacing "5"
				// (string), or "" replacing DBNull, is a change, while the same text and type does
				// nothing.
				if (objValue.ToString() != value.ToString() || objValue.GetType() != value.GetType())
				{
					ClientSettings.Log.LogEvent("Set Field Value " + FriendlyName, value.ToString());

					// After storing: mark dirty, blank dependant fields, push to control and
					// DataRow, then raise ValueChanged, which updates any slaves.
					objValue = value;
					Dirty();
					ResetDependancies();
					PushValue(value);

					OnValueChanged();
				}
			}
		}

		/// <summary>
		/// Maps DBNull to an empty string for columns that reject NULL but accept blanks; any other
		/// value passes through.
		/// </summary>
		private object CheckCleanValue(object val)
		{
			if (val == System.DBNull.Value && !Nullable && AllowNothing)
			{
				return string.Empty;
			}
			else
			{
				return val;
			}
		}

		public bool ReadOnly
		{
			get { return read_only; }
			set
			{
				// Acts only on change: updates the bound control and raises ReadOnlyChanged.
				if (read_only != value)
				{
					read_only = value;
					if (frmControl != null)
					{
						frmControl.ReadOnly = value;
					}
					OnReadOnlyChanged();
				}
			}
		}

		public SQL.Data.RRColumnTypes RRColumnType
		{
			get { return rrColDetails.RRColumnType; }
		}

		public string FriendlyName
		{
			get { return rrColDetails.FriendlyName; }
		}

		public bool Derived
		{
			get { return rrColDetails.Derived; }
		}

		public bool AutoIncrement
		{
			get { return rrColDetails.AutoIncrement; }
		}

		public bool IsUnique
		{
			get { return rrColDetails.IsUnique; }
		}

		public int DecimalPlaces
		{
			get { return rrColDetails.DecimalPlaces; }
		}

		public int MaxLength
		{
			get { return rrColDetails.DataLength; }
		}

		public bool Nullable
		{
			get { return rrColDetails.AllowNull; }
			set { rrColDetails.AllowNull = value; }
		}

		public bool AllowNothing
		{
			get { return rrColDetails.AllowNothing; }
			set { rrColDetails.AllowNothing = value; }
		}

		/// <summary>
		/// A lookup exists when the Lookup text is not empty, not the DBNull text and not null.
		/// </summary>
		public bool IsLookup
		{
			get
			{
				if (Lookup == string.Empty)
				{
					return false;
				}
				else if (Lookup == System.DBNull.Value.ToString())
				{
					return false;
				}
				else if (Lookup == null)
				{
					return false;
				}
				else
				{
					return true;
				}
			}
		}

		public string InputMask
		{
			get { return rrColDetails.InputMask; }
			set
			{
				if (rrColDetails.InputMask != value)
				{
					ClientSettings.Log.LogEvent(FriendlyName + " Set Input Mask", value);

					rrColDetails.InputMask = value;
					if (frmControl != null)
					{
						frmControl.InputMask = value;
					}
				}
			}
		}

		public string LabelText
		{
			get { return rrColDetails.Label; }
		}

		public string ToolTipText
		{
			get { return rrColDetails.Tooltip; }
		}

		public string HelpReference
		{
			get { return rrColDetails.HelpReference; }
		}

		public string Description
		{
			get { return rrColDetails.Description; }
		}

		public string UserAccessLevel
		{
			get { return rrColDetails.UserAccessLevel; }
		}

		public bool AlwaysHidden
		{
			get { return rrColDetails.AlwaysHidden; }
		}

		public int ColumnWidth
		{
			get { return rrColDetails.ColumnWidth; }
		}

		public string Lookup
		{
			get { return rrColDetails.Lookup; }
		}

		public rrLookup LookupDetails
		{
			get { return rrColDetails.LookupDetails; }
		}

		public string DbName
		{
			get { return rrColDetails.DbName; }
		}

		public Type DataType
		{
			get { return rrColDetails.AppDataType; }
		}

		public string SqlTableInstance
		{
			get { return rrColDetails.sqlTableInstance; }
		}

		public string SqlFieldInstance
		{
			get { return rrColDetails.sqlFieldInstance; }
		}

		public bool IsNumeric
		{
			get { return rrColDetails.IsNumeric; }
		}

		public bool HasFrmControl
		{
			get
			{
				if (frmcontrol != null)
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public bool PrimaryKey
		{
			get
			{
				if (RRColumnType == RRColumnTypes.PK)
				{
					return true;
				}
				return false;
			}
		}

		public bool ForeignKey
		{
			get
			{
				if (RRColumnType == RRColumnTypes.FK)
				{
					return true;
				}
				return false;
			}
		}


		#endregion Fieldproperties





		public void dbRead(object ovalue)
		{
			Value = CheckCleanValue(ovalue);
		}

		/// <summary>
		/// Picks the typed reader getter from the column's application type; other types throw, and
		/// every error, including that one, is rethrown with table and field names and the original
		/// as inner exception.
		/// </summary>
		public void dbRead(int index, rrDbDataReader dbReader)
		{
			try
			{
				object olddbvalue;
				if (dbReader.IsDBNull(index) == true)
				{
					olddbvalue = System.DBNull.Value;
				}
				else
				{
					switch (DataType.FullName)
					{
						case "System.Int16":
							olddbvalue = dbReader.GetInt16(index);
							break;

						case "System.Int32":
							olddbvalue = dbReader.GetInt32(index);
							break;

						case "System.Int64":
							olddbvalue = dbReader.GetInt64(index);
							break;

						case "System.Decimal":
							olddbvalue = dbReader.GetDecimal(index);
							break;

						case "System.DateTime":
							olddbvalue = dbReader.GetDateTime(index);
							break;

						case "System.Boolean":
							olddbvalue = dbReader.GetBoolean(index);
							break;

						case "System.String":
							olddbvalue = dbReader.GetString(index);
							break;

						default:
							throw new Exception("rrDataObjectField: dbRead: Could not Read Data From DB: '" + ParentObject.FriendlyName + "." + FriendlyName + "'");
					}
				}

				Value = CheckCleanValue(olddbvalue);
			}
			catch (Exception e)
			{
				throw new Exception("rrDataObjectField: dbRead: Could not Read Data From DB: '" + ParentObject.FriendlyName + "." + FriendlyName + "' :: " + e.Message, e);
			}
		}


		/// <summary>
		/// Numeric columns with a blank default become DBNull. Booleans are true only for exact
		/// TRUE or T, so lowercase "true" gives false. Other types resolve through
		/// Controls.Defaults; a blank result becomes DBNull only when the column is nullable and
		/// disallows blanks.
		/// </summary>
		public void SetToDefaultValue()
		{
			if (IsNumeric == true && DefaultValue.ToString() == string.Empty)
			{
				Value = System.DBNull.Value;
				return;
			}

			switch (DataType.FullName)
			{
				case "System.DateTime":
					Value = Controls.Defaults.GetDateDefault(DefaultValue, SqlCon);
					break;

				case "System.Boolean":
					if (DefaultValue.ToString() == "TRUE" || DefaultValue.ToString() == "T")
					{
						Value = true;
					}
					else
					{
						Value = false;
					}
					break;

				default:
					string retDefault = Controls.Defaults.GetDefault(DefaultValue.ToString(), SqlCon);
					if (retDefault == string.Empty && AllowNothing == false && Nullable == true)
					{
						Value = System.DBNull.Value;
					}
					else
					{
						Value = retDefault;
					}
					break;
			}
		}

		/// <summary>
		/// Every overload delegates to the column metadata to render a value as SQL text; this one
		/// renders the current Value.
		/// </summary>
		public string SqlValue()
		{
			return SqlValue(Value);
		}

		public string SqlValue(object val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(string val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(System.DateTime val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(int val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(long val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(decimal val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(System.DBNull val)
		{
			return rrColDetails.SqlValue(val);
		}

		public string SqlValue(bool val)
		{
			return rrColDetails.SqlValue(val);
		}




		string validation_message = string.Empty;
		public string ValidationMessage
		{
			get { return validation_message; }
		}

		/// <summary>
		/// Prefixes a heading to any failure message and reports it through the parent with a
		/// localised title.
		/// </summary>
		public bool Validate()
		{
			bool retValue = true;
			string msg = string.Empty;
			if (Validate(out msg) == false)
			{
				retValue = false;
				msg = "Validation: \r\n\r\n" + msg;
				ParentObject.SendInfoMessage(msg, Language.GetText("validation_error", "Validation Error"));
			}
			return retValue;
		}

		/// <summary>
		/// Resets messages, raises BeforeValidate and clears the control warning before anything
		/// else, then skips auto-increment, derived and slave fields.
		/// </summary>
		public bool Validate(out string msg)
		{
			msg = string.Empty;
			validation_message = string.Empty;

			OnBeforeValidate();

			if (frmControl != null)
			{
				frmControl.ShowValidationWarning = false;
				frmControl.ValidationMessage = string.Empty;
			}

			//Do not validate fields that are create by sql
			if (AutoIncrement == true)
			{
				return true;
			}

			if (Derived == true)
			{
				return true;
			}

			if (IsSlave == true)
			{
				return true;
			}

			// A value is required only when both NULL and blanks are disallowed.
			if (Nullable == false && AllowNothing == false)
			{
				if (ValueIsEmpty == true)
				{
					msg = Language.GetText("dof_empty_value", "Please enter a value for % %.", ParentObject.FriendlyName, FriendlyName);
					return ReturnValidationMsg(msg);
				}
			}

			// Uniqueness is queried only for changed, non-empty values, so an unchanged loaded
			// record is not matched against its own row.
			if (IsUnique == true && IsDirty == true && ValueIsEmpty == false)
			{
				if (SqlTrans.RecordExits(ParentObject.DbTableName, DbName, SqlValue()) == true)
				{ 
					msg = Language.GetText("dof_unique_const", "Unique Constraint. Value % already exists in % %!", Value.ToString(), ParentObject.FriendlyName, FriendlyName);
					return ReturnValidationMsg(msg);
				}
			}

			clsValidation cls = new clsValidation();

			// An input-mask failure returns false with the validator's text in msg but leaves
			// ValidationMessage and the control warning unset.
			if (!cls.ValidateInputMask(Value.ToString(), InputMask, out msg))
			{
				return false;
			}

			return OnValidationCheck();
		}

		/// <summary>
		/// Records the message and shows it on the control; always returns false so callers can
		/// return it directly.
		/// </summary>
		public bool ReturnValidationMsg(string msg)
		{
			validation_message = msg;

			if (frmControl != null)
			{
				frmControl.ShowValidationWarning = true;
				frmControl.ValidationMessage = msg;
			}

			return false;
		}
		

		

		/// <summary>
		/// Read and any other unlisted state are always read-only.
		/// </summary>
		protected virtual bool CalculateReadOnly()
		{
			switch (ParentObject.State)
			{
				case rrDataObjectState.Read:
					return true;

				case rrDataObjectState.Update:
					return CalculateReadOnly_Update();

				case rrDataObjectState.Write:
					return CalculateReadOnly_Write();

				default:
					return true;
			}
		}

		/// <summary>
		/// Any one rule makes the field read-only: auto-increment, a primary key not flagged
		/// editable, access level other than W, slave, derived but not editable or locked, or an
		/// outstanding SetReadOnly(true).
		/// </summary>
		protected virtual bool CalculateReadOnly_Update()
		{
			if (AutoIncrement == true)
			{
				return true;
			}
			if (PrimaryKey == true && EditablePK == false)
			{
				return true;
			}
			if (UserAccessLevel != "W")
			{
				return true;
			}
			if (IsSlave == true)
			{
				return true;
			}
			if (Derived == true)
			{
				if (DerivedEditable == false)
				{
					return true;
				}
				if (DerivedEditableReadOnly == true)
				{
					return true;
				}
			}
			if (read_only_set == true)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Same rules as Update except there is no primary-key check.
		/// </summary>
		protected virtual bool CalculateReadOnly_Write()
		{
			if (AutoIncrement)
			{
				return true;
			}
			if (UserAccessLevel != "W")
			{
				return true;
			}
			if (IsSlave == true)
			{
				return true;
			}
			if (Derived == true)
			{
				if (DerivedEditable == false)
				{
					return true;
				}
				if (DerivedEditableReadOnly == true)
				{
					return true;
				}
			}
			if (read_only_set == true)
			{
				return true;
			}
			return false;
		}

		public void ResetReadOnly()
		{
			ReadOnly = CalculateReadOnly();
		}

		private void SetupLookupConditionEvent()
		{
			((rrLookupBox)frmControl).GetLookupConditionValues += new rrLookupCondtionHandler(rrLup_GetLookupConditionValues);
			SetupLookupDependants();
		}

		/// <summary>
		/// Answers the lookup control with the current text of the parent field named by the
		/// condition; if that field is missing the lookup gets null instead of an error.
		/// </summary>
		private void rrLup_GetLookupConditionValues(object sender, System.EventArgs e, string tableinstance, string field, out ArrayList Values)
		{
			try
			{
				Values = new ArrayList();
				Values.Add(ParentObject.Fields[field].Value.ToString());
			}
			catch
			{
				Values = null;
			}
		}

		/// <summary>
		/// For each condition of type F, registers this field as a dependant of the named sibling,
		/// so changing the sibling blanks this field; errors are ignored.
		/// </summary>
		private void SetupLookupDependants()
		{
			try
			{
				foreach (rrLookupCondition c in LookupDetails.Conditions)
				{
					if (c.Type == "F")
					{
						ParentObject.Fields[c.Condition].DependantFields.Add(this.DbName);
					}
				}
			}
			catch
			{ }
		}


		/// <summary>
		/// Blanking goes through each dependant's Value setter, so it cascades to their own
		/// dependants and controls.
		/// </summary>
		private void ResetDependancies()
		{
			foreach (object dbName in DependantFields)
			{
				ParentObject.Fields[dbName.ToString()].Value = string.Empty;
			}
		}


		/// <summary>
		/// The control is updated only when it holds a different object reference; the parent's
		/// DataRow column named by DbName is written whenever a row exists.
		/// </summary>
		private void PushValue(object value)
		{
			if (frmcontrol != null)
			{
				if (frmcontrol.Value != value)
				{
					frmcontrol.Value = value;
				}
			}
			if (ParentObject.DataRow != null)
			{
				ParentObject.DataRow[DbName] = value;
			}
		}



		/// <summary>
		/// Chooses the grid column class from the default control, and for drop-downs from the
		/// lookup kind STATIC, DATABASE or SYSTEM, falling back to a text box; the column is then
		/// tagged with field and table names and styled by the metadata.
		/// </summary>
		public DataGridColumnStyle GetDatagridColumnStyle(rrDataGrid grid)
		{
			DataGridColumnStyle ret;
			rrDataGridColumn rrgc;

			switch (rrColDetails.DefaultControl)
			{
				case "rrCheckBox":
					rrgc = new rrDataGridCheckBoxColumn(grid, rrColDetails, SqlCon);
					break;
				case "rrNumericBox":
					rrgc = new rrDataGridNumericColumn(grid, rrColDetails, SqlCon);
					break;
				case "rrDateTime":
					rrgc = new rrDataGridDateTimeColumn(grid, rrColDetails, SqlCon);
					break;
				case "rrDropDownBox":
					switch (this.Lookup)
					{
						case "STATIC":
							rrgc = new rrDataGridDropDownStaticColumn(grid, rrColDetails, SqlCon);
							break;
						case "DATABASE":
							rrgc = new rrDataGridDropDownDatabaseColumn(grid, rrColDetails, SqlCon);
							break;
						case "SYSTEM":
							rrgc = new rrDataGridDropDownSystemColumn(grid, rrColDetails, SqlCon);
							break;
						default:
							rrgc = new rrDataGridTextBoxColumn(grid, rrColDetails, SqlCon);
							break;
					}
					break;
				default:
				{
					rrgc = new rrDataGridTextBoxColumn(grid, rrColDetails, SqlCon);
					rrgc.rrEditCtrl.ReadOnly = false;
					break;
				}
			}

			rrgc.rrColumnName = DbName;
			rrgc.rrTableName = ParentObject.DbTableName;
			ret = rrgc;

			ret = rrColDetails.GetDatagridColumnStyle(ret);

			return ret;
		}


		/// <summary>
		/// Goes through the setter, so the slave pushes the value out and raises its own
		/// ValueChanged.
		/// </summary>
		private void MasterField_ValueChanged(object sender, System.EventArgs e)
		{
			Value = Master.Value;
		}


		/// <summary>
		/// Calls nest: two calls with true give a count of 2, one false leaves 1 and the field
		/// stays read-only.
		/// </summary>
		public void SetReadOnly(bool ro)
		{
			read_only_set = ro;
			ResetReadOnly();
		}

		private bool read_only_set
		{
			get
			{
				if (CountReadOnlySet > 0)
				{
					return true;
				}
				return false;
			}
			set
			{
				if (value == true)
				{
					CountReadOnlySet++;
				}
				else
				{
					// A false at zero has no effect, so the count never goes negative.
					if (CountReadOnlySet > 0)
					{
						CountReadOnlySet--;
					}
				}
			}
		}



		#region ToFormat Values

		/// <summary>
		/// Non-empty dates use CommonFunctions.DateTimeToString; anything else, including DBNull,
		/// uses its own ToString.
		/// </summary>
		public override string ToString()
		{
			if (ValueIsEmpty == false)
			{
				if (DataType == typeof(System.DateTime))
				{
					return CommonFunctions.DateTimeToString(Value);
				}
			}
			return Value.ToString();
		}

		/// <summary>
		/// These Convert calls throw InvalidCastException when Value is DBNull.
		/// </summary>
		public bool ToBoolean()
		{
			return Convert.ToBoolean(Value);
		}

		public short ToInt16()
		{
			return Convert.ToInt16(Value);
		}

		public int ToInt32()
		{
			return Convert.ToInt32(Value);
		}

		public Int64 ToInt64()
		{
			return Convert.ToInt64(Value);
		}

		public DateTime ToDateTime()
		{
			return Convert.ToDateTime(Value);
		}

		public decimal ToDecimal()
		{
			return Convert.ToDecimal(Value);
		}
		#endregion ToFormat Values


	}
}
