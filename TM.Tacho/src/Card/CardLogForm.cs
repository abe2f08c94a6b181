/*
 * Window that shows the text cached by CardReaderLog in a read-only box, scrolled to the end.
 * Refresh reloads the cache, Save writes that same cache to a text file the user picks, and Close
 * shuts the window. The log is read in the constructor and again only on Refresh, so entries
 * logged while the window is open appear only after a refresh.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using VelvoVex.Data;
using TM.Objects;
using TM.Server;

namespace TM.Tacho.Card
{
	/// <summary>
	/// Shows the card reader log.
	/// </summary>
	public class CardLogForm : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel panControls;
		private System.Windows.Forms.Button butClose;
		private System.Windows.Forms.Label labView;
		private System.Windows.Forms.Panel panSplit2;
		private System.Windows.Forms.TextBox richName;
		private System.Windows.Forms.Button butSave;
		private System.Windows.Forms.Button butRefresh;
		
		public CardLogForm()
		{
			// Required for Windows Form Designer support
			InitializeComponent();

			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
			Refresh();
		}

		private void butClose_Click(object sender, System.EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Replaces the text with the current cache and moves the caret to the end, so the newest
		/// lines are in view.
		/// </summary>
		private void Refresh()
		{
			richName.Text = CardReaderLog.GetCachedLog();
			richName.Select(richName.Text.Length, 0);
			richName.ScrollToCaret();
		}
		/// <summary>
		/// Repeats the move to the end once the form has loaded and been laid out.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			richName.Select(richName.Text.Length, 0);
			richName.ScrollToCaret();
			
		}
		private void butSave_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				SaveFileDialog saveFileDialog = new SaveFileDialog();
				// The suggested name embeds the current day as two-digit day, month and year.
				saveFileDialog.FileName = "CardReader_" + DateTime.Now.ToString("ddMMyy") + ".txt";
				saveFileDialog.DefaultExt = "txt";
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					return;
				}
				if (saveFileDialog.FileName == null || saveFileDialog.FileName == string.Empty)
				{
					return;
				}
				System.IO.StreamWriter sw = new System.IO.StreamWriter(saveFileDialog.FileName);
				sw.Write(CardReaderLog.GetCachedLog());
				sw.Close();	
			}
			catch (Exception exception)
			{
				// Any failure opening or writing the file is logged and shown to the user. The
				// finally block restores the cursor on every path, including cancel.
				tmMessage.LogError(exception, "Error saving log");
				MessageBox.Show(exception.Message, "Save");
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}

		}
		private void butRefresh_Click(object sender, System.EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				Refresh();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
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
			this.panControls = new System.Windows.Forms.Panel();
			this.butClose = new System.Windows.Forms.Button();
			this.labView = new System.Windows.Forms.Label();
			this.butRefresh = new System.Windows.Forms.Button();
			this.panSplit2 = new System.Windows.Forms.Panel();
			this.butSave = new System.Windows.Forms.Button();
			this.richName = new System.Windows.Forms.TextBox();
			this.panControls.SuspendLayout();
			this.panSplit2.SuspendLayout();
			this.SuspendLayout();
			// 
			// panControls
			// 
			this.panControls.Controls.Add(this.butClose);
			this.panControls.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panControls.Location = new System.Drawing.Point(0, 365);
			this.panControls.Name = "panControls";
			this.panControls.Size = new System.Drawing.Size(890, 50);
			this.panControls.TabIndex = 4;
			// 
			// butClose
			// 
			this.butClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.butClose.Location = new System.Drawing.Point(789, 12);
			this.butClose.Name = "butClose";
			this.butClose.Size = new System.Drawing.Size(87, 23);
			this.butClose.TabIndex = 0;
			this.butClose.Text = "Close";
			this.butClose.UseVisualStyleBackColor = true;
			this.butClose.Click += new System.EventHandler(this.butClose_Click);
			// 
			// labView
			// 
			this.labView.BackColor = System.Drawing.Color.White;
			this.labView.Dock = System.Windows.Forms.DockStyle.Top;
			this.labView.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labView.Location = new System.Drawing.Point(0, 0);
			this.labView.Name = "labView";
			this.labView.Size = new System.Drawing.Size(890, 40);
			this.labView.TabIndex = 3;
			this.labView.Text = "View";
			this.labView.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// butRefresh
			// 
			this.butRefresh.Location = new System.Drawing.Point(14, 15);
			this.butRefresh.Name = "butRefresh";
			this.butRefresh.Size = new System.Drawing.Size(87, 23);
			this.butRefresh.TabIndex = 2;
			this.butRefresh.Text = "Refresh";
			this.butRefresh.UseVisualStyleBackColor = true;
			this.butRefresh.Click += new System.EventHandler(this.butRefresh_Click);
			// 
			// panSplit2
			// 
			this.panSplit2.Controls.Add(this.butRefresh);
			this.panSplit2.Controls.Add(this.butSave);
			this.panSplit2.Dock = System.Windows.Forms.DockStyle.Top;
			this.panSplit2.Location = new System.Drawing.Point(0, 40);
			this.panSplit2.Name = "panSplit2";
			this.panSplit2.Size = new System.Drawing.Size(890, 53);
			this.panSplit2.TabIndex = 5;
			// 
			// butSave
			// 
			this.butSave.Location = new System.Drawing.Point(108, 15);
			this.butSave.Name = "butSave";
			this.butSave.Size = new System.Drawing.Size(87, 23);
			this.butSave.TabIndex = 1;
			this.butSave.Text = "Save";
			this.butSave.UseVisualStyleBackColor = true;
			this.butSave.Click += new System.EventHandler(this.butSave_Click);
			// 
			// richName
			// 
			this.richName.BackColor = System.Drawing.Color.White;
			this.richName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.richName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.richName.Location = new System.Drawing.Point(0, 93);
			this.richName.Multiline = true;
			this.richName.Name = "richName";
			this.richName.ReadOnly = true;
			this.richName.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.richName.Size = new System.Drawing.Size(890, 272);
			this.richName.TabIndex = 6;
			// 
			// CardLogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(890, 415);
			this.Controls.Add(this.richName);
			this.Controls.Add(this.panSplit2);
			this.Controls.Add(this.panControls);
			this.Controls.Add(this.labView);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "CardLogForm";
			this.Text = "View";
			this.panControls.ResumeLayout(false);
			this.panSplit2.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
