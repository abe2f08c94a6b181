/*
 * Builds a guide window with no minimize or maximize box, holding a checkbox and a Close button
 * anchored to the bottom edge. It then swaps the checkbox caption for text looked up in
 * VelvoVex.Language.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using VelvoVex;
using DTI.ImageMan.Twain;


namespace TM.Tacho.Analogue {
	/// <summary>
	/// Guide window with a "don't show again" box; this class only exposes the box, and reading its
	/// state is left to the caller.
	/// </summary>
	public class frmChartGuide : System.Windows.Forms.Form	{
		private System.Windows.Forms.CheckBox chkDontShow;
		private System.Windows.Forms.Button btnClose;
		/// <summary>
		/// InitializeComponent never assigns this, so it stays null and Dispose skips it.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public frmChartGuide() {
			InitializeComponent();
			// Must run after InitializeComponent, because it writes to chkDontShow, which does not
			// exist before then.
			frmChartGuide_setLanguageText();
		}


    protected override void Dispose(bool disposing) {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

		private void InitializeComponent()
		{
			this.chkDontShow = new System.Windows.Forms.CheckBox();
			this.btnClose = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// chkDontShow
			// 
			this.chkDontShow.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left));
			this.chkDontShow.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.chkDontShow.Text = "Please don\'t show this guide again.";
			this.chkDontShow.Location = new System.Drawing.Point(16, 368);
			this.chkDontShow.Name = "chkDontShow";
			this.chkDontShow.Size = new System.Drawing.Size(304, 20);
			this.chkDontShow.TabIndex = 0;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right));
			this.btnClose.BackColor = System.Drawing.SystemColors.Control;
			this.btnClose.ForeColor = System.Drawing.SystemColors.WindowText;
			this.btnClose.Location = new System.Drawing.Point(544, 368);
			this.btnClose.Name = "btnClose";
			this.btnClose.TabIndex = 1;
			this.btnClose.Text = "Close";
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmChartGuide
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
			this.ClientSize = new System.Drawing.Size(632, 398);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.chkDontShow);
			this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmChartGuide";
			this.Text = "frmChartGuide";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// The designer text stays as the fallback when the language table has no entry for the
		/// key.
		/// </summary>
		private void frmChartGuide_setLanguageText() {
			chkDontShow.Text = VelvoVex.Language.GetText("tacho.anlg.frmchrtgd.nshow.guid", "Please don't show this guide again.");
		}

		private void btnClose_Click(object sender, System.EventArgs e) {
			// Close hides and disposes a modeless form, but only hides one shown with ShowDialog.
			this.Close();
		}
	}
}
