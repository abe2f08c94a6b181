using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.UserControl
{
	/// <summary>
	/// Simpler base with a value and read-only flag but no data binding, cancel event or clipboard
	/// handling.
	/// </summary>
	public class rrUserControl : System.Windows.Forms.UserControl
	{
		private bool _readonly=false;
		private object _value =null;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public rrUserControl()
		{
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

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        #region Events
        public event System.EventHandler ReadOnly_Changed;
		public event System.EventHandler Value_Changed;


		protected void OnReadOnly_Changed(EventArgs e){
			if(ReadOnly_Changed != null) ReadOnly_Changed (this,e);
		}

		protected void OnValue_Changed(EventArgs e){
			if(Value_Changed != null) Value_Changed (this,e);
		}
		#endregion


		public bool ReadOnly{
			get { return _readonly; }
			set {
				if (_readonly != value){
					_readonly = value;
					OnReadOnly_Changed(new EventArgs());
				}	
			}
		}

		public object Value{
			get { return _value; }
			set {
				// Reference comparison, as in rrControl.Value.
				if (_value != value){
					_value = value;
					OnValue_Changed(new EventArgs());
				}
			}
		}

		public virtual void SetToolTip(string tip)
		{
			
		}

	}
}
