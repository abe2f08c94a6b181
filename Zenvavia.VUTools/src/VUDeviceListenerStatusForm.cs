/*
 * Shows the state of one VUDeviceListener in a modal dialog and lets the user start or stop it,
 * run the driver installer, or open the log view. Both status refreshes read the listener directly
 * rather than keeping their own copy of its state. The listener's tool-detected and tool-removed
 * events arrive through two handler overloads, which queue a connection refresh onto the UI
 * thread. The form subscribes to these events in the constructor and unsubscribes in OnClosing.
 * Start, Stop and the installer each re-read IsRunning afterwards, so the buttons follow the
 * listener's real state.
 */
#region Using Statements
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using TM.Server;
using TM.Settings;
using VelvoVex;
#endregion

namespace Zenvavia.VUTools
{
	/// <summary>
	/// Modal dialog for one VUDeviceListener. It receives the listener's tool events only between
	/// construction and closing.
	/// </summary>
	public class VUDeviceListenerStatusForm : Form
	{
		#region Variables
		/// <summary>
		/// Shared with the caller. The form reads IsRunning, ListenValnenix and Valnenix and calls
		/// Start and Stop, but Dispose here does not dispose the listener.
		/// </summary>
		private VUDeviceListener vuListener;
		/// <summary>
		/// The same connection is handed to the installer and to the log form.
		/// </summary>
		private VelvoVex.SQL.SqlConnection sqlCon;
		private DigiVUInstaller digiVUInstaller;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lblTitle;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.Label lblStarted;
		private System.Windows.Forms.PictureBox picStarted;
		private System.Windows.Forms.GroupBox grpListener;
		private System.Windows.Forms.Button btnStop;
		private System.Windows.Forms.Button btnStart;
		private System.Windows.Forms.GroupBox grpConnection;
		private System.Windows.Forms.Label lblConnected;
		private System.Windows.Forms.PictureBox picConnected;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Label lblValnenixService;
		private System.Windows.Forms.Button btnDetailedLogging;
		private System.Windows.Forms.Label lblListening;
		private System.Windows.Forms.PictureBox picListening;
		#endregion

		#region Constructors
		/// <summary>
		/// Only LoadVUListenerStatus creates this form. InitializeComponent must run before the two
		/// status refreshes, because they set images and buttons on the designer-created controls.
		/// </summary>
		private VUDeviceListenerStatusForm(VUDeviceListener vuListener, VelvoVex.SQL.SqlConnection sqlCon)
		{
			this.sqlCon = sqlCon;
			this.vuListener = vuListener;
			InitializeComponent();

			// Set icon
			if (VelvoVex.ClientSettings.AppIcon != null)
			{
				this.Icon = VelvoVex.ClientSettings.AppIcon;
			}

			// Built once per dialog, using the application's startup folder together with the
			// connection.
			digiVUInstaller = new DigiVUInstaller(sqlCon, Application.StartupPath);

			// Subscribe to VU listener events
			this.vuListener.ValnenixToolDetected += new DigiDeviceConnectionHandler(vuListener_ValnenixToolDetected1);
			// Both events use the same handler name. The compiler picks the overload whose
			// parameters match each delegate type, so EventHandler binds to the two-argument
			// version.
			this.vuListener.ValnenixToolRemoved += new EventHandler(vuListener_ValnenixToolDetected1);
			// Start and Stop are disabled in the designer, so this first refresh is what enables
			// one of them.
			VUListenerStatusChanged();

			// The listening and connected icons start with no image, so this call is what first
			// fills them.
			ValnenixStatusChanged();
		}
		#endregion

		/// <summary>
		/// Shows the dialog modally. Any failure while building or showing it is logged and
		/// reported here and is not rethrown to the caller.
		/// </summary>
		public static void LoadVUListenerStatus(VUDeviceListener vuListener, VelvoVex.SQL.SqlConnection sqlCon)
		{
			VUDeviceListenerStatusForm vuListenerForm;

			try
			{
				vuListenerForm = new VUDeviceListenerStatusForm(vuListener, sqlCon);
				vuListenerForm.StartPosition = FormStartPosition.CenterScreen;
				// ShowDialog returns only after the form closes, so the caller is blocked here for
				// as long as the dialog is open.
				vuListenerForm.ShowDialog();
			}
			catch (Exception excp)
			{
				// The error is logged first and then shown, so the log keeps the full exception
				// while the user sees only its message.
				tmMessage.LogError(excp, "Loading VU listener");
				MessageBox.Show(excp.Message, "Loading VU listener");
			}
		}

		private void vuListener_ValnenixToolDetected1(object sender, EventArgs e)
		{
			// BeginInvoke queues the refresh onto the form's UI thread, so a listener event raised
			// on another thread never touches the controls directly.
			this.BeginInvoke(new VUToolListenerDelegte(ValnenixStatusChanged));
		}

		/// <summary>
		/// The device argument is ignored. The refresh reads everything from the listener again
		/// instead.
		/// </summary>
		private void vuListener_ValnenixToolDetected1(object sender, EventArgs e, ValnenixDevice device)
		{
			this.BeginInvoke(new VUToolListenerDelegte(ValnenixStatusChanged));
		}

		private void btnStart_Click(object sender, EventArgs e)
		{
			// The cursor is restored even if Start throws. The exception itself is not caught
			// here.
			try
			{
				this.Cursor = Cursors.WaitCursor;
				// The refresh after Start reads IsRunning rather than assuming success. If Start
				// leaves the listener stopped, Start stays enabled.
				vuListener.Start();
				VUListenerStatusChanged();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		private void btnStop_Click(object sender, EventArgs e)
		{
			try
			{
				this.Cursor = Cursors.WaitCursor;
				vuListener.Stop();
				VUListenerStatusChanged();
			}
			finally
			{
				this.Cursor = Cursors.Default;
			}
		}

		/// <summary>
		/// Start and Stop are always set opposite to each other. For example, when IsRunning is
		/// true the icon shows a tick, Start is disabled and Stop is enabled.
		/// </summary>
		private void VUListenerStatusChanged()
		{
			if (vuListener.IsRunning)
			{
				picStarted.Image = Properties.Resources.tick;
				btnStart.Enabled = false;
				btnStop.Enabled = true;
			}
			else
			{
				picStarted.Image = Properties.Resources.cross;
				btnStart.Enabled = true;
				btnStop.Enabled = false;
			}
		}

		/// <summary>
		/// Valnenix may be null, so it is checked before DeviceConnnected is read. The warning
		/// label is shown whenever IsDigiConnectRunning returns true.
		/// </summary>
		private void ValnenixStatusChanged()
		{
			// Connection status
			if (vuListener.ListenValnenix)
			{
				picListening.Image = Properties.Resources.tick;
			}
			else
			{
				picListening.Image = Properties.Resources.cross;
			}

			// Communication established
			if (vuListener.Valnenix != null && vuListener.Valnenix.DeviceConnnected)
			{
				picConnected.Image = Properties.Resources.tick;
			}
			else
			{
				picConnected.Image = Properties.Resources.cross;
			}

			// Valnenix service : display warning
			lblValnenixService.Visible = tmFunctions.IsDigiConnectRunning();
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			this.Close();
		}
		/// <summary>
		/// Unsubscribing stops the listener from queuing refreshes onto this form after it closes
		/// and from holding a reference to it. A new delegate instance removes the earlier one
		/// because delegates compare by target and method.
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// Unsubscribe the event
			vuListener.ValnenixToolDetected -= new DigiDeviceConnectionHandler(vuListener_ValnenixToolDetected1);
			vuListener.ValnenixToolRemoved -= new EventHandler(vuListener_ValnenixToolDetected1);
		}
		private void lblValnenixService_Click(object sender, EventArgs e)
		{
		}

		private void btnInstaller_Click(object sender, EventArgs e)
		{
			try
			{
				// The cursor is reset in the finally block below, whatever the installer does.
				this.Cursor = Cursors.WaitCursor;
				// Start the installer
				if (digiVUInstaller.RunInstaller())
				{
					MessageBox.Show("Installation successful!", "Digi-VU installer result");
				}
				else
				{
					// On a false result, the message puts the installer's return code and error
					// text on separate lines.
					MessageBox.Show("Installation returned with: " + Environment.NewLine + "Return code = " + digiVUInstaller.InstallerReturnCode.ToString() + Environment.NewLine + digiVUInstaller.InstallerError, "Digi-VU installer result");
				}
			}
			catch (Exception excp)
			{
				tmMessage.LogError(excp, "Checking driver installer");
				MessageBox.Show(excp.Message, "Digi-VU installer result");
			}
			finally
			{
				// Runs whether the installer succeeded, failed or threw, so the listener state
				// shown stays current.
				VUListenerStatusChanged();
				this.Cursor = Cursors.Default;
			}
		}

		private void btnDetailedLogging_Click(object sender, EventArgs e)
		{
			// Opens the log form with the same connection. It is modal and TopMost, so this dialog
			// waits until it is closed.
			VUDeviceListenerLogForm fileImporter = new VUDeviceListenerLogForm(sqlCon);

			fileImporter.TopMost = true;
			fileImporter.StartPosition = FormStartPosition.CenterScreen;
			fileImporter.ShowDialog();
		}

		private void grpConnection_Enter(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// InitializeComponent never assigns components, so it stays null. Only base.Dispose does
		/// work here.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Designer layout. Start and Stop begin disabled and the service warning begins hidden,
		/// and the constructor's refreshes change these. All texts are left empty here.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblTitle = new System.Windows.Forms.Label();
			this.panel1 = new System.Windows.Forms.Panel();
			this.btnClose = new System.Windows.Forms.Button();
			this.lblStarted = new System.Windows.Forms.Label();
			this.picStarted = new System.Windows.Forms.PictureBox();
			this.grpListener = new System.Windows.Forms.GroupBox();
			this.btnDetailedLogging = new System.Windows.Forms.Button();
			this.btnStop = new System.Windows.Forms.Button();
			this.btnStart = new System.Windows.Forms.Button();
			this.grpConnection = new System.Windows.Forms.GroupBox();
			this.lblListening = new System.Windows.Forms.Label();
			this.picListening = new System.Windows.Forms.PictureBox();
			this.lblConnected = new System.Windows.Forms.Label();
			this.picConnected = new System.Windows.Forms.PictureBox();
			this.panel2 = new System.Windows.Forms.Panel();
			this.lblValnenixService = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picStarted)).BeginInit();
			this.grpListener.SuspendLayout();
			this.grpConnection.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.picListening)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.picConnected)).BeginInit();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// lblTitle
			// 
			this.lblTitle.BackColor = System.Drawing.Color.White;
			this.lblTitle.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblTitle.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblTitle.Location = new System.Drawing.Point(0, 0);
			this.lblTitle.Name = "lblTitle";
			this.lblTitle.Size = new System.Drawing.Size(338, 40);
			this.lblTitle.TabIndex = 1;
			this.lblTitle.Text = "";
			this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.btnClose);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panel1.Location = new System.Drawing.Point(0, 323);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(338, 50);
			this.panel1.TabIndex = 2;
			// 
			// btnClose
			// 
			this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnClose.Location = new System.Drawing.Point(251, 12);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 0;
			this.btnClose.Text = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// lblStarted
			// 
			this.lblStarted.AutoSize = true;
			this.lblStarted.Location = new System.Drawing.Point(6, 27);
			this.lblStarted.Name = "lblStarted";
			this.lblStarted.Size = new System.Drawing.Size(107, 13);
			this.lblStarted.TabIndex = 3;
			this.lblStarted.Text = "";
			// 
			// picStarted
			// 
			this.picStarted.Location = new System.Drawing.Point(210, 20);
			this.picStarted.Name = "picStarted";
			this.picStarted.Size = new System.Drawing.Size(20, 20);
			this.picStarted.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picStarted.TabIndex = 4;
			this.picStarted.TabStop = false;
			// 
			// grpListener
			// 
			this.grpListener.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpListener.Controls.Add(this.btnDetailedLogging);
			this.grpListener.Controls.Add(this.btnStop);
			this.grpListener.Controls.Add(this.btnStart);
			this.grpListener.Controls.Add(this.lblStarted);
			this.grpListener.Controls.Add(this.picStarted);
			this.grpListener.Location = new System.Drawing.Point(12, 3);
			this.grpListener.Name = "grpListener";
			this.grpListener.Size = new System.Drawing.Size(314, 93);
			this.grpListener.TabIndex = 5;
			this.grpListener.TabStop = false;
			this.grpListener.Text = "";
			// 
			// btnDetailedLogging
			// 
			this.btnDetailedLogging.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnDetailedLogging.Location = new System.Drawing.Point(175, 57);
			this.btnDetailedLogging.Name = "btnDetailedLogging";
			this.btnDetailedLogging.Size = new System.Drawing.Size(75, 23);
			this.btnDetailedLogging.TabIndex = 7;
			this.btnDetailedLogging.Text = "";
			this.btnDetailedLogging.UseVisualStyleBackColor = true;
			this.btnDetailedLogging.Click += new System.EventHandler(this.btnDetailedLogging_Click);
			// 
			// btnStop
			// 
			this.btnStop.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStop.Enabled = false;
			this.btnStop.Location = new System.Drawing.Point(94, 57);
			this.btnStop.Name = "btnStop";
			this.btnStop.Size = new System.Drawing.Size(75, 23);
			this.btnStop.TabIndex = 6;
			this.btnStop.Text = "";
			this.btnStop.UseVisualStyleBackColor = true;
			this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
			// 
			// btnStart
			// 
			this.btnStart.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.btnStart.Enabled = false;
			this.btnStart.Location = new System.Drawing.Point(13, 57);
			this.btnStart.Name = "btnStart";
			this.btnStart.Size = new System.Drawing.Size(75, 23);
			this.btnStart.TabIndex = 5;
			this.btnStart.Text = "";
			this.btnStart.UseVisualStyleBackColor = true;
			this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
			// 
			// grpConnection
			// 
			this.grpConnection.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.grpConnection.Controls.Add(this.lblListening);
			this.grpConnection.Controls.Add(this.picListening);
			this.grpConnection.Controls.Add(this.lblConnected);
			this.grpConnection.Controls.Add(this.picConnected);
			this.grpConnection.Location = new System.Drawing.Point(12, 102);
			this.grpConnection.Name = "grpConnection";
			this.grpConnection.Size = new System.Drawing.Size(314, 102);
			this.grpConnection.TabIndex = 6;
			this.grpConnection.TabStop = false;
			this.grpConnection.Text = "";
			this.grpConnection.Enter += new System.EventHandler(this.grpConnection_Enter);
			// 
			// lblListening
			// 
			this.lblListening.AutoSize = true;
			this.lblListening.Location = new System.Drawing.Point(6, 29);
			this.lblListening.Name = "lblListening";
			this.lblListening.Size = new System.Drawing.Size(139, 13);
			this.lblListening.TabIndex = 9;
			this.lblListening.Text = "";
			// 
			// picListening
			// 
			this.picListening.Location = new System.Drawing.Point(210, 23);
			this.picListening.Name = "picListening";
			this.picListening.Size = new System.Drawing.Size(20, 20);
			this.picListening.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picListening.TabIndex = 10;
			this.picListening.TabStop = false;
			// 
			// lblConnected
			// 
			this.lblConnected.AutoSize = true;
			this.lblConnected.Location = new System.Drawing.Point(6, 60);
			this.lblConnected.Name = "lblConnected";
			this.lblConnected.Size = new System.Drawing.Size(137, 13);
			this.lblConnected.TabIndex = 7;
			this.lblConnected.Text = "";
			// 
			// picConnected
			// 
			this.picConnected.Location = new System.Drawing.Point(210, 54);
			this.picConnected.Name = "picConnected";
			this.picConnected.Size = new System.Drawing.Size(20, 20);
			this.picConnected.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.picConnected.TabIndex = 8;
			this.picConnected.TabStop = false;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.grpListener);
			this.panel2.Controls.Add(this.grpConnection);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(0, 102);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(338, 221);
			this.panel2.TabIndex = 8;
			// 
			// lblValnenixService
			// 
			this.lblValnenixService.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(192)))), ((int)(((byte)(192)))));
			this.lblValnenixService.Dock = System.Windows.Forms.DockStyle.Top;
			this.lblValnenixService.Location = new System.Drawing.Point(0, 40);
			this.lblValnenixService.Name = "lblValnenixService";
			this.lblValnenixService.Size = new System.Drawing.Size(338, 62);
			this.lblValnenixService.TabIndex = 9;
			this.lblValnenixService.Text = "";
			this.lblValnenixService.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.lblValnenixService.UseMnemonic = false;
			this.lblValnenixService.Visible = false;
			this.lblValnenixService.Click += new System.EventHandler(this.lblValnenixService_Click);
			// 
			// VUDeviceListenerStatusForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(338, 373);
			this.Controls.Add(this.panel2);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.lblValnenixService);
			this.Controls.Add(this.lblTitle);
			this.Font = new System.Drawing.Font(Control.DefaultFont.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(342, 341);
			this.Name = "VUDeviceListenerStatusForm";
			this.Text = "";
			this.panel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.picStarted)).EndInit();
			this.grpListener.ResumeLayout(false);
			this.grpListener.PerformLayout();
			this.grpConnection.ResumeLayout(false);
			this.grpConnection.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.picListening)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.picConnected)).EndInit();
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
