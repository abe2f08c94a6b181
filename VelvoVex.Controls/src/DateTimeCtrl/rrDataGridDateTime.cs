using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VelvoVex.Controls.DateTimeCtrl
{
	/// <summary>
	/// Summary description for rrDataGridDateTime.
	/// </summary>
	public class rrDataGridDateTime : rrDateTime
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Creates a new instance of the rrDataGridDateTime Control.
		/// </summary>
		public rrDataGridDateTime() : this(true)
		{
		}

		/// <summary>
		/// Creates a new instance of the rrDataGridDateTime Control.
		/// </summary>
		public rrDataGridDateTime(bool ShowSeconds)
		{
			// Must run first: it configures the rrDate1 and rrTime1 members that ShowSeconds is
			// then applied to.
			InitializeComponent();
			
			// The parameterless constructor passes true, so seconds are shown by default.
			rrTime1.ShowSeconds = ShowSeconds;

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

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			// 
			// rrDate1
			// 
			this.rrDate1.AllowNullable = false;
			this.rrDate1.Location = new System.Drawing.Point(0, 0);
			this.rrDate1.Name = "rrDate1";
			this.rrDate1.ShowButton = false;
			this.rrDate1.Size = new System.Drawing.Size(134, 20);
			// 
			// rrTime1
			// 
			this.rrTime1.AllowNullable = false;
			this.rrTime1.Location = new System.Drawing.Point(134, 0);
			this.rrTime1.Name = "rrTime1";
			this.rrTime1.PaintLeftBorder = false;
			this.rrTime1.PaintRightBorder = true;
			this.rrTime1.ShowButton = false;
			this.rrTime1.Size = new System.Drawing.Size(50, 20);
			// 
			// rrDataGridDateTime
			// 
			this.AlwaysHideNullable = true;
			this.Gap = 0;
			this.Name = "rrDataGridDateTime";
			this.ShowNullable = false;

		}
		#endregion

	}
}
