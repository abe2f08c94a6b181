/*
 * A small panel that mirrors a SynchroniserStatus. SetSyncStatus copies the status's overdue and
 * offline flags, draws them, and subscribes to its change events so that later changes redraw the
 * panel. A click on the panel or on either picture runs a synchroniser pass on the stored link,
 * with a wait cursor shown meanwhile. SetSyncStatus must be called before any click, because the
 * run uses the link and status it stores.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using VelvoVex.Controls.MessageBox;

using TM.Settings;

namespace TM.Synchroniser
{
	public class SyncWatcher : System.Windows.Forms.UserControl
	{
		#region Private Member Variables


		// minimum flag variables
		private Linkage m_Link;
		private SynchroniserStatus m_SyncStatus;
		/// <summary>
		/// Copies of the status flags, re-read by the change handlers before each redraw.
		/// </summary>
		private bool m_fSyncOverdue;
		private bool m_fOffline;
		private System.Windows.Forms.ImageList imageList1;
		private System.Windows.Forms.PictureBox pictureBulb;
		private System.Windows.Forms.PictureBox pictureDown;
		private System.ComponentModel.IContainer components;
		#endregion Private Member Variables

		#region Constructor


		public SyncWatcher()
		{
			this.InitializeComponent();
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

		#endregion Constructor

		#region Code Added by Winforms Designer

		/// <summary>
		/// syncWatcher designer generated code - do not change.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.Resources.ResourceManager resources = new System.Resources.ResourceManager(typeof(SyncWatcher));
			this.pictureBulb = new System.Windows.Forms.PictureBox();
			this.pictureDown = new System.Windows.Forms.PictureBox();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.SuspendLayout();
			// 
			// pictureBulb
			// 
			this.pictureBulb.Location = new System.Drawing.Point(8, 8);
			this.pictureBulb.Name = "pictureBulb";
			this.pictureBulb.Size = new System.Drawing.Size(40, 40);
			this.pictureBulb.TabIndex = 0;
			this.pictureBulb.TabStop = false;
			this.pictureBulb.Click += new System.EventHandler(this.pictureBulb_DoubleClick);
			// 
			// pictureDown
			// 
			this.pictureDown.Anchor = ((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right));
			this.pictureDown.Location = new System.Drawing.Point(72, 8);
			this.pictureDown.Name = "pictureDown";
			this.pictureDown.Size = new System.Drawing.Size(40, 40);
			this.pictureDown.TabIndex = 2;
			this.pictureDown.TabStop = false;
			this.pictureDown.Click += new System.EventHandler(this.pictureDown_DoubleClick);
			// 
			// imageList1
			// 
			this.imageList1.ImageSize = new System.Drawing.Size(40, 40);
			this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// syncWatcher
			// 
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.pictureDown);
			this.Controls.Add(this.pictureBulb);
			this.Name = "syncWatcher";
			this.Size = new System.Drawing.Size(120, 54);
			this.Click += new System.EventHandler(this.syncWatcher_Click);
			this.ResumeLayout(false);

		}

		#endregion Code Added by Winforms Designer

		#region Public Methods


		/// <summary>
		/// A null status keeps the link but leaves the display as it was. Each call with a status
		/// adds the handlers again, so after two calls each change redraws twice.
		/// </summary>
		public void SetSyncStatus(Linkage link, SynchroniserStatus syncstate)
		{
			m_Link = link;

			if (syncstate != null)
			{
				m_SyncStatus = syncstate;
				m_fSyncOverdue = m_SyncStatus.SyncOverdue;
				m_fOffline = m_SyncStatus.Offline;

				UpdateDisplay();

				m_SyncStatus.SyncOverdueChanged += new
					System.EventHandler(this.OnSyncOverdueChanged);

				m_SyncStatus.OfflineChanged += new
					System.EventHandler(this.OnOfflineChanged);

			}
		}

		/// <summary>
		/// Here to update my display to show sync requirement
		/// </summary>
		private void UpdateDisplay()
		{
			// Either flag tints the panel; the pictures below show which flag is set.
			if (m_fOffline || m_fSyncOverdue)
			{
				this.BackColor = Color.RosyBrown; // baby pink
			}
			else
			{
				this.BackColor = Color.White;
			}
			// The bulb uses image 1 when overdue, else 0; the other picture uses 3 when offline,
			// else 2, so the list needs at least four images.
			if (m_fSyncOverdue)
			{
				this.pictureBulb.Image = (Bitmap)this.imageList1.Images[1];
			}
			else
			{
				this.pictureBulb.Image = (Bitmap)this.imageList1.Images[0];
			}

			if (m_fOffline)
			{
				this.pictureDown.Image = (Bitmap)this.imageList1.Images[3];
			}
			else
			{
				this.pictureDown.Image = (Bitmap)this.imageList1.Images[2];
			}

			this.Invalidate();
		}

		/// <summary>
		/// Draws a two-pixel navy border. The outer rectangle is Width-1 by Height-1 so its right
		/// and bottom edges stay inside, e.g. 119 by 53 at the default 120 by 54 size.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			int startx = 0;
			int starty = 0;
			int drawwidth = this.Width - 1;
			int drawheight = this.Height - 1;

			Pen drawpen = Pens.Navy;
			e.Graphics.DrawRectangle(drawpen, startx, starty,
				drawwidth, drawheight);

			// The inner rectangle is inset one pixel on each side: 117 by 51 at the default size.
			startx++;
			starty++;
			drawwidth -= 2;
			drawheight -= 2;
			e.Graphics.DrawRectangle(drawpen, startx, starty,
				drawwidth, drawheight);
		}


		/// <summary>
		/// The status raises this only when the value changes; the value is read back from the
		/// status.
		/// </summary>
		private void OnSyncOverdueChanged(object source, EventArgs e)
		{
			m_fSyncOverdue = m_SyncStatus.SyncOverdue;
			UpdateDisplay();
		}


		private void OnOfflineChanged(object source, EventArgs e)
		{
			m_fOffline = m_SyncStatus.Offline;
			UpdateDisplay();
		}



		#endregion Public Methods


		#region Event Handlers for Sync Object


		private void syncWatcher_Click(object sender, System.EventArgs e)
		{
			RunSynchroniser();
		}


		private void RunSynchroniser()
		{
			CommonFunctions.SetCursorToWait();
			// The cursor is reset only after the run returns and the synchroniser is closed; an
			// exception skips both.
			Synchroniser sync = new Synchroniser(m_Link.SqlCon, m_SyncStatus);
			sync.RunSynchroniser();
			sync.Close();
			CommonFunctions.SetCursorToDefault();
		}



		#endregion Event Handlers for Sync Object

		#region Event Handlers


		/// <summary>
		/// Wired to the picture's Click, so a single click on either picture starts a sync, as a
		/// click on the panel does.
		/// </summary>
		private void pictureBulb_DoubleClick(System.Object sender, System.EventArgs e)
		{
			RunSynchroniser();
		}

		private void pictureDown_DoubleClick(System.Object sender, System.EventArgs e)
		{
			RunSynchroniser();
		}


		#endregion Event Handlers
	}
}
