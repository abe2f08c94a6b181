/*
 * Shows a small, borderless, fixed-size message window, centred on screen and kept above other
 * windows, with two lines of text that callers set through Label2 for the upper line and Label1
 * for the lower one.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM
{
	public class UpdateMessage : Form
	{
		private Label lbl2;
		private Label lbl1;
		
		private Container components = null;

		public UpdateMessage()
		{
			InitializeComponent();
			
			// To make sure its always above everything else!
			this.TopMost = true;
		}
		
		protected override void Dispose(bool disposing)
		{
			// Managed components are released only on an explicit Dispose call, not from the
			// finalizer, before the base form releases its own resources.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lbl2 = new System.Windows.Forms.Label();
			this.lbl1 = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// lbl2
			// 
			this.lbl2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbl2.Location = new System.Drawing.Point(24, 16);
			this.lbl2.Name = "lbl2";
			this.lbl2.Size = new System.Drawing.Size(280, 23);
			this.lbl2.TabIndex = 0;
			// 
			// lbl1
			// 
			this.lbl1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right)));
			this.lbl1.Location = new System.Drawing.Point(24, 48);
			this.lbl1.Name = "lbl1";
			this.lbl1.Size = new System.Drawing.Size(280, 23);
			this.lbl1.TabIndex = 1;
			// 
			// UpdateMessage
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.BackColor = System.Drawing.Color.Azure;
			this.ClientSize = new System.Drawing.Size(328, 84);
			this.Controls.Add(this.lbl1);
			this.Controls.Add(this.lbl2);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.MaximizeBox = false;
			this.MaximumSize = new System.Drawing.Size(328, 84);
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(328, 84);
			this.Name = "UpdateMessage";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "UpdateMessage";
			this.ResumeLayout(false);

		}
		#endregion

		#region Properties
		/// <summary>
		/// Bottom label
		/// </summary>
		public string Label1
		{
			get
			{
				return this.lbl1.Text;
			}
			set
			{
				this.lbl1.Text = value;
			}
		}

		/// <summary>
		/// Top label
		/// </summary>
		public string Label2
		{
			get
			{
				return this.lbl2.Text;
			}
			set
			{
				this.lbl2.Text = value;
			}
		}

		#endregion
	}
}
