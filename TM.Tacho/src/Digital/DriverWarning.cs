/*
 * Shows a fixed driver-warnings panel: a bold red title docked at the top over a pale red
 * background, with three panels each holding one placeholder label. The designer method builds
 * every child, and the paint override draws a red frame around the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TM.Tacho.Digital
{
	public class DriverWarning : UserControl 
	{
		private System.Windows.Forms.Panel infoPanel;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblTitle;
		private System.ComponentModel.Container components = null;

		public DriverWarning()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.infoPanel = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.lblTitle = new System.Windows.Forms.Label();
			this.infoPanel.SuspendLayout();
			this.panel2.SuspendLayout();
			this.panel3.SuspendLayout();
			this.SuspendLayout();
			// 
			// infoPanel
			// 
			this.infoPanel.Controls.Add(this.label1);
			this.infoPanel.Location = new System.Drawing.Point(48, 32);
			this.infoPanel.Name = "infoPanel";
			this.infoPanel.Size = new System.Drawing.Size(424, 72);
			this.infoPanel.TabIndex = 0;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.label2);
			this.panel2.Location = new System.Drawing.Point(0, 128);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(424, 88);
			this.panel2.TabIndex = 1;
			// 
			// panel3
			// 
			this.panel3.Controls.Add(this.label3);
			this.panel3.Location = new System.Drawing.Point(40, 240);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(424, 88);
			this.panel3.TabIndex = 2;
			// 
			// label1
			// 
			this.label1.Location = new System.Drawing.Point(168, 16);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(88, 40);
			this.label1.TabIndex = 0;
			this.label1.Text = "label1";
			// 
			// label2
			// 
			this.label2.Location = new System.Drawing.Point(216, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(88, 40);
			this.label2.TabIndex = 1;
			this.label2.Text = "label2";
			// 
			// label3
			// 
			this.label3.Location = new System.Drawing.Point(168, 24);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(88, 40);
			this.label3.TabIndex = 1;
			this.label3.Text = "label3";
			// 
			// lblTitle
			// 
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 16F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.lblTitle.ForeColor = System.Drawing.Color.Red;
			this.lblTitle.Location = new System.Drawing.Point(2, 2);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(532, 32);
			this.lblTitle.TabIndex = 3;
			this.lblTitle.Text = "Driver Warnings";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DriverWarning
			// 
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(255)), ((System.Byte)(192)), ((System.Byte)(192)));
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.infoPanel);
			this.Controls.Add(this.lblTitle);
			this.DockPadding.All = 2;
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.Name = "DriverWarning";
			this.Size = new System.Drawing.Size(536, 368);
			this.Load += new System.EventHandler(this.DriverWarning_Load);
			this.infoPanel.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel3.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		private void DriverWarning_Load(object sender, EventArgs e)
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint (e);

			// A new 2-pixel red pen is made on each paint and disposed once the four edges are
			// drawn, in the order top, right, bottom, left.
			Pen p = new Pen(Color.Red, 2);
			e.Graphics.DrawLine(p, 0, 0, this.Width, 0);
			e.Graphics.DrawLine(p, this.Width, 0, this.Width, this.Height);
			e.Graphics.DrawLine(p, 0, this.Height, this.Width, this.Height);
			e.Graphics.DrawLine(p, 0, 0, 0, this.Height);

			p.Dispose();
		}
	}
}
