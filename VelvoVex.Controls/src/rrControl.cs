/*
 * Base editor control for a single database column. It holds a value that starts as DBNull, a
 * read-only flag, and column details supplied through FormatControl. Setting Value raises a
 * cancellable BeforeValueChanged once, stores the value unless it is cancelled, raises
 * ValueChanged, and then commits any binding on "Value" through EndCurrentEdit. Cut, copy and
 * paste are gated by counters, and ReadOnly moves the cut and paste counters. Derived controls
 * supply SetToolTip, SelectAll and LoadScheme.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using VelvoVex;
using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.MessageBox;
using VelvoVex.Controls.TextCtrl;
using VelvoVex.Controls.Button;

namespace VelvoVex.Controls
{
	public class rrControl : System.Windows.Forms.UserControl
	{
		protected bool readOnly;
		protected SqlConnection sqlCon;              // the sql connection to use
		/// <summary>
		/// This is set only by FormatControl. SqlValue, Cut and Paste dereference it, so
		/// FormatControl must run before they are used.
		/// </summary>
		protected RRColumnDetails rrcolumndetails;	// what do we know about the database column data??

		/// <summary>
		/// FormatControl fills this from the column label, and SetLabel copies it to a label.
		/// </summary>
		public string LabelText=string.Empty;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components;

		// this value holds the data that this control represents
		protected object				_value	= DBNull.Value;

		public rrControl()
		{
			// Double buffering with all painting done in WM_PAINT reduces flicker on repaint.
			SetStyle (ControlStyles.FixedHeight    , true);
			SetStyle (ControlStyles.AllPaintingInWmPaint, true);
			SetStyle (ControlStyles.DoubleBuffer	 , true);

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();
		}

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Events
		public event System.EventHandler		ReadOnlyChanged;
		public event System.EventHandler		ValueChanged;
		public event rrValueChangeHandler		BeforeValueChanged;

		protected virtual void OnReadOnlyChanged (object sender, EventArgs e){
			if(ReadOnlyChanged != null) ReadOnlyChanged (sender, e);
		}

		protected void OnValueChanged (object sender, EventArgs e){
			if(ValueChanged != null) ValueChanged (sender, e);
		}

		/// <summary>
		/// fires the BeforeValueChanged event unless it has already been fired for this change
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		/// <param name="NewValue"></param>
		protected void OnBeforeValueChanged (object sender, CancelEventArgs e, object NewValue){
			// The guard stops a second firing when a derived setter calls this and then
			// base.Value. For example, rrState.Value fires the event and sets the flag, so
			// base.Value's own call is skipped, and the flag is reset afterwards. With no
			// subscribers the flag stays false.
			if(!BeforeValueChangeEventRun && BeforeValueChanged != null) 
			{
				BeforeValueChangeEventRun =true;
				BeforeValueChanged (sender, e, NewValue);
			}
		}

		protected bool BeforeValueChangeEventRun= false;
		#endregion

		// generic properties for all these controls
		[DefaultValue(false)]
		public virtual bool ReadOnly{
			get { return readOnly; }

			set {
				// Acting only on a real change keeps the counters balanced: true adds 1 to the cut
				// and paste counters, and false takes 1 away again.
				if (readOnly != value)
				{
					readOnly = value;
					SetEnableCut(!value);
					SetEnablePaste(!value);

					OnReadOnlyChanged(this,new EventArgs());
				}	
			}
		}

		public virtual object Value
		{
			get				{ return _value; }
			set {
				// On object this compares references, not contents. Assigning the same string
				// literal again does nothing, but an equal string built at run time, or a newly
				// boxed number, still counts as a change.
				if (_value != value)
				{
					CancelEventArgs e = new CancelEventArgs();
					OnBeforeValueChanged(this, e, value);
					if(!e.Cancel)
					{
						_value=value;
						OnValueChanged(this, new EventArgs());
					}
					// The flag is reset whether or not the change was cancelled, so the next
					// assignment raises the event again.
					BeforeValueChangeEventRun =false;		// reset this value ready for next time
					
					// The binding is committed even when the change was cancelled.
					EndCurrentEdit();
				}
								
			}
		}
		[Browsable(false)]
		public virtual string SqlValue
		{
			get	{ return rrColumnDetails.SqlValue(Value); }
		}

		[Browsable(false)]
		public RRColumnDetails rrColumnDetails
		{
			get { return rrcolumndetails; }
		}

		[Browsable(false)]
		public virtual bool ValueIsTrue
		{
			get{
				// The text is compared in upper case, so "true", "True" and a boolean true all
				// match.
				if(Value.ToString().ToUpper() == "TRUE") return true;
				else return false;
			}
		}
		[Browsable(false)]
		public virtual bool ValueIsFalse
		{
			get{
				if(Value.ToString().ToUpper() == "FALSE") return true;
				else return false;
			}
		}
		[Browsable(false)]
		public virtual bool ValueIsEmpty
		{
			get{
				// DBNull and an empty string both count as empty.
				if(Value.ToString() == string.Empty) return true;
				if(Value == DBNull.Value) return true;

				return false;
			}
		}
		string inputmask= string.Empty;
		[DefaultValue("")]
		public string InputMask
		{
			get	{ return inputmask; }
			set {
				inputmask = value;
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// rrUserControl
			// 
			this.Name = "rrUserControl";
			this.Size = new System.Drawing.Size(100, 20);

		}
		#endregion
	
		protected ToolTip tooltip= new ToolTip();
		public void SetLabel(System.Windows.Forms.Label label)
		{
			label.Text = LabelText;
		}

		public void SetLabel(rrLabel rrlabel)
		{
			rrlabel.Text = LabelText;
		}
		
		public virtual void SetToolTip(string tip)
		{
			
		}

		/// <summary>
		/// The order matters. The connection and column details are stored first, because setting
		/// the default assigns Value and raises its events. After that come the tooltip, read-only
		/// mode for auto-increment or derived columns, and the label text.
		/// </summary>
		public virtual void FormatControl(RRColumnDetails rrColDetails, SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
			rrcolumndetails =rrColDetails;

			SetToDefaultValue(rrColDetails.DefaultValue , sqlCon);

			if(rrColDetails.Tooltip != string.Empty) SetToolTip(rrColDetails.Tooltip);

			// Read-only is only ever switched on here, never back off.
			if(rrColDetails.AutoIncrement) ReadOnly = true;
			else if(rrColDetails.Derived) ReadOnly = true;

			LabelText = rrColDetails.Label;
		}

		public virtual bool SetToDefaultValue(object DefaultValue, SqlConnection sqlCon)
		{
			// A null or DBNull default gives an empty string rather than DBNull. Any other default
			// is resolved by Defaults.GetDefault using the connection.
			if(DefaultValue != null && DefaultValue != DBNull.Value)
			{
				Value = Defaults.GetDefault(DefaultValue.ToString(), sqlCon);
			} 
			else 
			{
				Value =  string.Empty;
			}

			// The result is true on every path.
			return true;
		}

		public virtual void SelectControl()
		{
			this.Select();
		}

		public virtual void SelectAll()
		{
		}

		protected override void OnKeyDown(System.Windows.Forms.KeyEventArgs e)
		{
			base.OnKeyDown (e);
			// Ctrl+A calls SelectAll, which does nothing here unless a derived control overrides
			// it.
			if(e.Control && e.KeyCode == Keys.A)
			{
				SelectAll();
			}
		}

		public void EndCurrentEdit()
		{
			try
			{
				// If a binding exists on the Value property, its binding manager commits the
				// current edit so the data source receives the value. Errors are only logged.
				if(this.DataBindings.Count >0 && this.DataBindings["Value"] !=null)
				{
					this.DataBindings["Value"].BindingManagerBase.EndCurrentEdit();
				}
			}catch(Exception e)
			{
				// some derived controls are NOT bound the value
				// so throws an error
				// in short.... ignore the error
				ClientSettings.Log.LogEvent("***********************************");
				string s= this.Name + " : Error on EndCurrentEdit()" ;
				ClientSettings.Log.LogEvent(s);

				s=CommonFunctions.ExceptionToString(e);
				ClientSettings.Log.LogEvent(s);
				ClientSettings.Log.LogEvent("***********************************");
			}
		}

		public virtual void SetContextMenu(ContextMenu menu)
		{
			this.ContextMenu = menu;
		}

		protected void SetEnableCopy(bool enable)
		{
			// Enabling takes 1 off the counter and disabling adds 1, and the feature is on while
			// the counter is 0 or less. Two disables need two enables: 2 becomes 1 and is still
			// off.
			if(enable) i_enable_copy--;
			else	   i_enable_copy++;
		}

		protected void SetEnableCut(bool enable)
		{
			if(enable) i_enable_cut--;
			else	   i_enable_cut++;
		}

		protected void SetEnablePaste(bool enable)
		{
			if(enable) i_enable_paste--;
			else	   i_enable_paste++;
		}

		int i_enable_cut = 0;
		int i_enable_copy =0;
		int i_enable_paste = 0;

		public bool EnableCut
		{
			get { 
				if(i_enable_cut > 0 ) return false;
				return true;
			}
		}

		public bool EnableCopy
		{
			get { 
				if(i_enable_copy >0 ) return false;
				return true;
			}
		}

		public bool EnablePaste
		{
			get { 
				if(i_enable_paste >0 ) return false;
				return true;
			}
		}


		public virtual void Cut()
		{
			// this method forces the nulls checks 
			// so in order for this to work, cut must be overidden
			if(EnableCut)
			{
				// The value goes to the clipboard first. It is then cleared to an empty string if
				// AllowNothing is set, otherwise to DBNull if AllowNull is set, otherwise it is
				// left as it was.
				Clipboard.SetDataObject(Value);
				if(rrColumnDetails.AllowNothing) Value = string.Empty;
				else if(rrColumnDetails.AllowNull) Value = DBNull.Value;	//sets the value to null
			}
		}

		public virtual void Copy()
		{
			if(EnableCopy) Clipboard.SetDataObject(Value);
		}

		public virtual void Paste()
		{
			if(EnablePaste)
			{
				try
				{
					// Data is read in the format named by AppDataType. If the clipboard has no
					// data in that format, GetData returns null and that null becomes the value.
					// Exceptions show a message box.
					Value =  Clipboard.GetDataObject().GetData(rrColumnDetails.AppDataType);
				}catch(Exception e)
				{
					MessageBox.rrMessageBox.Show("Paste Error \r\n\r\n" + e.Message, "Error:");
				}
			}
		}

		// ********************************************************
		// Warning colouring LOGIC STUFF
		// ********************************************************

		private bool show_validation_warning=false;
		private string validation_message= string.Empty;

		public virtual bool ShowValidationWarning
		{
			get{ return show_validation_warning;}
			set 
			{
				if(show_validation_warning != value)
				{
					show_validation_warning = value;
					// Repaints only when the warning state actually changes.
					this.Invalidate();
				}
			}
		}

		public string ValidationMessage
		{
			get{ return validation_message;}
			set { validation_message = value; }
		}

		// ********************************************************
		// default LOOK AND FEEL STUFF
		// ********************************************************

		private bool useDefaultScheme = true;

		protected override void OnLoad( System.EventArgs e )
		{
			base.OnLoad (e);
		
			// UseDefaultScheme is read only at load, so changing it afterwards does not restyle
			// the control.
			if(UseDefaultScheme) LoadScheme();
		}

		protected virtual void LoadScheme()
		{
			this.BackColor = rrColours.FormBackground;
		}

		[DefaultValue(true), Browsable(true)]
		public bool UseDefaultScheme
		{
			get
			{
				return useDefaultScheme;
			}
			set
			{
				useDefaultScheme = value;
			}
		}
	}
}
