/*
 * Small test window that drives a CardListener. Its buttons start and stop the polling thread, and
 * a card-inserted event shows a success message and then stops the listener.
 */
using System;

using System.Drawing;
using System.Windows.Forms;

using VelvoVex.Zenvavia.TachoUtilities;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Controls;
using VelvoVex.Controls.MessageBox;
using TM.Objects;
using TM.Server;

namespace TM.Tacho.Card
{
	/// <summary>
	/// Summary description for TestCardInserted.
	/// </summary>
	/// 
	public class frmTestCardInserted : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.Button btnStop;
		private System.ComponentModel.Container components = null;

        private CardListener cl;
		
		public frmTestCardInserted()
		{
			InitializeComponent();

            // The listener is created once with the form, so Start after Stop reuses it. The
            // handler is attached before any Start.
            cl = new CardListener();
            cl.CardInserted += new EventHandler(AfterSuccessfulCardInserted);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}


		#region Windows Form Designer generated code
		private void InitializeComponent()
		{
			this.btnStart = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();

			this.SuspendLayout();

			this.btnStart.Location = new System.Drawing.Point(24, 24);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(120, 23);
			this.btnStart.TabIndex = 0;
			this.btnStart.Text = "Start Card Listener";

			this.btnStop.Location = new System.Drawing.Point(24, 64);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(120, 23);
			this.btnStop.TabIndex = 1;
			this.btnStop.Text = "Stop Card Listener";
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);

			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(168, 118);			
			this.Controls.Add(this.btnStop);
			this.Controls.Add(this.btnStart);
			this.Name = "Test Card Inserted";
			this.Text = "Test Card Inserted";

			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);

			this.ResumeLayout(false);
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			cl.Start();
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			cl.Stop();
		}

		#endregion

		/// <summary>
		/// Runs on the listener's own thread, since CardListener raises CardInserted from its
		/// polling loop. Stop then ends that loop.
		/// </summary>
		private void AfterSuccessfulCardInserted(object sender, EventArgs args)
		{
			rrMessageBox.Show(VelvoVex.Language.GetText("UpdateSuccess", "File Uploaded Successfully."));
			cl.Stop();
		}
	}
}
