/*
 * A WinForms control that shows one tachograph file as a single 773-pixel-wide row. SetTachoImage
 * stores the file, picks a 16x16 icon and invalidates the control, so OnPaint then draws the row's
 * text and tick columns; until then the row paints nothing. Clicking the row or the icon toggles
 * the checkbox, and the checkbox writes its state back into the file's Marked flag. The
 * right-click menu raises the UploadFile, SaveFile or DeleteFile event with the stored file, and
 * subscribers are added or removed through lock-free compare-exchange loops.
 */
#region Using Statements

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


#endregion

namespace Zenvavia.VUTools
{
    public partial class VUFileControl : UserControl
    {
        #region Variables

        /// <summary>
        /// The file this row shows. It is set only by SetTachoImage and read by painting, the
        /// checkbox handler and the three menu handlers.
        /// </summary>
        private VUDeviceBaseFile vuFile;

        /// <summary>
        /// Backing fields for the three events. Each is null while it has no subscribers, and the
        /// Handler methods test for that before invoking.
        /// </summary>
        DigiVUFileDelegate UploadFileHandler ;
        DigiVUFileDelegate SaveFileHandler;
        DigiVUFileDelegate DeleteFileHandler;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkSelect;
        private System.Windows.Forms.PictureBox picTachoImage;
        private System.Windows.Forms.ContextMenuStrip cmsFile;
        private System.Windows.Forms.ToolStripMenuItem uploadFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem deleteFileToolStripMenuItem;

        #endregion

        #region Constructors

        public VUFileControl()
        {
            InitializeComponent();
        }
        #endregion

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Sets Tacho Image based on file type.
        /// </summary>
        /// -----------------------------------------------------------------------------
        public void SetTachoImage(VUDeviceBaseFile vuFile)
        {
            this.vuFile = vuFile;

            // DriverCardFile and VehicleDataFile share values with DriverCard and VehicleUnit, so
            // they match here too. Unknown, VU_RAM and VU_SRAM fall to default, which leaves
            // whatever icon an earlier call set.
            switch (vuFile.FileType)
            {
                case VUDeviceFileType.DriverCard:
                    picTachoImage.Image = Properties.Resources.TachoCard;
                    break;

                case VUDeviceFileType.VehicleUnit:
                case VUDeviceFileType.VDOSpecial:
                    picTachoImage.Image = Properties.Resources.DigiVu;
                    break;

                default:
                    break;
            }

            // Update
            Invalidate();
        }

		private void RemoveImage()
		{
			picTachoImage.Image = null;

			// Update
			Invalidate();
		}

        /// <summary>
        /// Row clicks and icon clicks only flip chkSelect, so this handler is the single place
        /// where the file's Marked flag is updated.
        /// </summary>
        private void chkSelect_CheckedChanged(object sender, EventArgs e)
        {
			vuFile.Marked = chkSelect.Checked;
        }

        private void VUFileControl_Load(object sender, EventArgs e)
        {
        }

		private void VUFileControl_Click(object sender, EventArgs e)
		{
			// Toggle mark file
			chkSelect.Checked = !chkSelect.Checked;
		}

        /// -----------------------------------------------------------------------------
        /// <summary>
        /// Paints tacho information
        /// </summary>
        /// -----------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

			PaintFileInformation(e.Graphics);
        }

		/// <summary>
		/// Columns are laid out from left to right on one baseline, y = 4. For example, x goes 30 +
		/// 20 = 50 for the name, 200 for last activity, then 350 + 12 = 362 for the first tick.
		/// Ticks follow every 40 pixels (362, 402, … 642), and the download date is drawn at 682.
		/// </summary>
		private void PaintFileInformation(Graphics g)
		{
			// One rectangle is reused for every tick and only its Location moves; 16x16 matches
			// the icon size.
			Rectangle rect = new Rectangle(0, 0, 16, 16);
			Int32 x = 30;
			Int32 y = 4;

			// This guard keeps the row blank before SetTachoImage has supplied a file.
			if (vuFile == null)
			{
				return;
			}

			Brush brush = new SolidBrush(this.ForeColor);

			x += 20;	// Checkbox
			g.DrawString(vuFile.FriendlyName, this.Font, brush, x, y);
			x += 150;
			g.DrawString(vuFile.LastActivity.ToString(), this.Font, brush, x, y);

			// File types
			x += 150;
			x += 12;	// Column size

			// Tacho file
			if (vuFile.InZenvavia || vuFile.Archived)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			// x advances whether or not a tick was drawn, so each column stays at a fixed position
			// from row to row.
			x += 40;

			// Driver card
			if (vuFile.DriverCard)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver overview
			if (vuFile.Overview)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver activities
			if (vuFile.Activities > 0)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver events and faults
			if (vuFile.EventsFaults)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver speed page
			if (vuFile.Speed)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver technical data
			if (vuFile.Technical)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Driver VDO additional
			if (vuFile.VDOAdditional)
			{
				rect.Location = new Point(x, y);
				g.DrawImage(Properties.Resources.tick, rect);
			}
			x += 40;

			// Date added
			if (vuFile.DownloadDate != null)
			{
				g.DrawString(Convert.ToString(vuFile.DownloadDate), this.Font, brush, x, y);
			}

			// Cleanup
			brush.Dispose();
		}
		private void picTachoImage_Click(object sender, EventArgs e)
		{
			// Toggle mark file
			chkSelect.Checked = !chkSelect.Checked;
		}

		private void uploadFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HandlerUploadFile();
		}

		private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HandlerSaveFile();
		}

		private void deleteFileToolStripMenuItem_Click(object sender, EventArgs e)
		{
			HandlerDeleteFile();
		}

		#region Events

		/// <summary>
		/// Upload files from digi-vu
		/// </summary>
		public event DigiVUFileDelegate UploadFile
		{
			// The loop reads the current list, builds the combined list, and stores it only if the
			// field still holds the list that was read. If another thread changed the field in
			// between, CompareExchange returns the newer list, and the loop retries from that
			// list.
			add
			{
				DigiVUFileDelegate temp = this.UploadFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
                     ref this.UploadFileHandler, comparand + value, comparand);
				} while ((object)temp != (object)comparand);
			}
			// Removal follows the same retry pattern. Removing a handler that was never added
			// leaves the list unchanged.
			remove
			{
				DigiVUFileDelegate temp = this.UploadFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
					 ref this.UploadFileHandler, comparand - value, comparand);
				} while ((object)temp != (object)comparand);
			}

		}

		/// <summary>
		/// Save file 
		/// </summary>
		public event DigiVUFileDelegate SaveFile
		{
			add
			{
				DigiVUFileDelegate temp = this.SaveFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
					 ref this.SaveFileHandler, comparand + value, comparand);
				} while ((object)temp != (object)comparand);
			}
			remove
			{
				DigiVUFileDelegate temp = this.SaveFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
					 ref this.SaveFileHandler, comparand - value, comparand);
				} while ((object)temp != (object)comparand);
			}

		}

		/// <summary>
		/// Delete file from digi-vu
		/// </summary>
		public event DigiVUFileDelegate DeleteFile
		{
			add
			{
				DigiVUFileDelegate temp = this.DeleteFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
					 ref this.DeleteFileHandler, comparand + value, comparand);
				} while ((object)temp != (object)comparand);
			}
			remove
			{
				DigiVUFileDelegate temp = this.DeleteFileHandler;
				DigiVUFileDelegate comparand;
				do
				{
					comparand = temp;
					temp = (DigiVUFileDelegate)System.Threading.Interlocked.CompareExchange(
				    ref this.DeleteFileHandler, comparand - value, comparand);
				} while ((object)temp != (object)comparand);
			}

		}

		/// <summary>
		/// The event receives vuFile, which is null if SetTachoImage has not been called.
		/// </summary>
		private void HandlerUploadFile()
		{
			if (this.UploadFileHandler != null)
			{
				this.UploadFileHandler(vuFile);
			}
		}

		private void HandlerSaveFile()
		{
			if (this.SaveFileHandler != null)
			{
				this.SaveFileHandler(vuFile);
			}
		}

		private void HandlerDeleteFile()
		{
			if (this.DeleteFileHandler != null)
			{
				this.DeleteFileHandler(vuFile);
			}
		}
		#endregion

		/// <summary>
		/// components owns cmsFile, because the menu was created with that container, so disposing
		/// the container releases the menu.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		/// <summary>
		/// The checkbox, the icon and the control itself all use cmsFile as their context menu, so
		/// a right-click anywhere on the row opens the same three commands. The checkbox at x = 3
		/// and the icon at x = 23 sit left of x = 50, where the painted columns begin.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.chkSelect = new System.Windows.Forms.CheckBox();
			this.picTachoImage = new System.Windows.Forms.PictureBox();
			this.cmsFile = new System.Windows.Forms.ContextMenuStrip(this.components);
			this.uploadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.deleteFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			((System.ComponentModel.ISupportInitialize)(this.picTachoImage)).BeginInit();
			this.cmsFile.SuspendLayout();
			this.SuspendLayout();
			// 
			// chkSelect
			// 
			this.chkSelect.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.chkSelect.AutoSize = true;
			this.chkSelect.ContextMenuStrip = this.cmsFile;
			this.chkSelect.Location = new System.Drawing.Point(3, 4);
			this.chkSelect.Name = "chkSelect";
			this.chkSelect.Size = new System.Drawing.Size(15, 14);
			this.chkSelect.TabIndex = 4;
			this.chkSelect.UseVisualStyleBackColor = true;
			this.chkSelect.CheckedChanged += new System.EventHandler(this.chkSelect_CheckedChanged);
			// 
			// picTachoImage
			// 
			this.picTachoImage.ContextMenuStrip = this.cmsFile;
			this.picTachoImage.Location = new System.Drawing.Point(23, 3);
			this.picTachoImage.Name = "picTachoImage";
			this.picTachoImage.Size = new System.Drawing.Size(16, 16);
			this.picTachoImage.TabIndex = 0;
			this.picTachoImage.TabStop = false;
			this.picTachoImage.Click += new System.EventHandler(this.picTachoImage_Click);
			// 
			// cmsFile
			// 
			this.cmsFile.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
				this.uploadFileToolStripMenuItem,
				this.saveFileToolStripMenuItem,
				this.deleteFileToolStripMenuItem});
			this.cmsFile.Name = "cmsFile";
			this.cmsFile.Size = new System.Drawing.Size(134, 70);
			// 
			// uploadFileToolStripMenuItem
			// 
			this.uploadFileToolStripMenuItem.Name = "uploadFileToolStripMenuItem";
			this.uploadFileToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.uploadFileToolStripMenuItem.Text = "";
			this.uploadFileToolStripMenuItem.Click += new System.EventHandler(this.uploadFileToolStripMenuItem_Click);
			// 
			// saveFileToolStripMenuItem
			// 
			this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
			this.saveFileToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.saveFileToolStripMenuItem.Text = "";
			this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileToolStripMenuItem_Click);
			// 
			// deleteFileToolStripMenuItem
			// 
			this.deleteFileToolStripMenuItem.Name = "deleteFileToolStripMenuItem";
			this.deleteFileToolStripMenuItem.Size = new System.Drawing.Size(133, 22);
			this.deleteFileToolStripMenuItem.Text = "";
			this.deleteFileToolStripMenuItem.Click += new System.EventHandler(this.deleteFileToolStripMenuItem_Click);
			// 
			// VUFileControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.WhiteSmoke;
			this.ContextMenuStrip = this.cmsFile;
			this.Controls.Add(this.chkSelect);
			this.Controls.Add(this.picTachoImage);
			this.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "VUFileControl";
			this.Size = new System.Drawing.Size(773, 22);
			this.Load += new System.EventHandler(this.VUFileControl_Load);
			this.Click += new System.EventHandler(this.VUFileControl_Click);
			((System.ComponentModel.ISupportInitialize)(this.picTachoImage)).EndInit();
			this.cmsFile.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

	}
}
