/*
 * Runs a modal wizard that finds the COM port of a VU download bay cable by comparing serial port
 * names before and after the cable is plugged in. SearchForVUComPort shows the form and returns
 * newPort once it closes. Each Next click moves the stage field through RemoveCable, ConnectCable,
 * then Confirm or Failed. Initialise sets the prompt text and the stage together. The ports
 * snapshot taken when leaving RemoveCable is what SearchForNewPort compares against.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;

namespace TM.Tacho.Digital
{
	/// <summary>
	/// Open a VU Download bay, allow the removal of a cable and then
	/// search for a new added cable.
	/// </summary>
	public class VUComPortConfigForm : System.Windows.Forms.Form
	{
		private System.Windows.Forms.Panel panBottom;
		private System.Windows.Forms.Button cancelButton;
		private System.Windows.Forms.Button nextButton;
		private System.Windows.Forms.Label title;
		private System.Windows.Forms.Label info;
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// Port names captured while the cable is unplugged; the baseline for finding the new port.
		/// </summary>
		private string[]			ports = new String[0];
		/// <summary>
		/// Result handed back to the caller; it stays empty if the search fails or the user cancels
		/// before a port is found.
		/// </summary>
		private string				newPort = String.Empty;
		private VUComPortConfigStages	stage = VUComPortConfigStages.RemoveCable;

		private VUComPortConfigForm()
		{
			InitializeComponent();
			Initialise(VUComPortConfigStages.RemoveCable);
		}

		/// <summary>
		/// The constructor is private, so this is the only way to run the wizard; it blocks until
		/// the dialog closes.
		/// </summary>
		public static string SearchForVUComPort()
		{
			VUComPortConfigForm newForm = new VUComPortConfigForm();
			newForm.StartPosition = FormStartPosition.CenterScreen;
			newForm.ShowDialog();
			return newForm.newPort;
		}

		private void nextButton_Click(object sender, System.EventArgs e)
		{
			NextStage();
		}
		private void cancelButton_Click(object sender, System.EventArgs e)
		{
			this.Close();

		}

		/// <summary>
		/// Always called with the stage being entered, so the prompt and the stage field never
		/// disagree.
		/// </summary>
		private void Initialise(VUComPortConfigStages ps)
		{
			switch(ps)
			{
				case VUComPortConfigStages.Failed:
					info.Text = "Sorry! The VU Server didn't find any changes in the com ports you have installed on your machine.";
					break;
				case VUComPortConfigStages.RemoveCable:
					info.Text = "Ensure the cable is disconnected from your download bay and then click <Next> to continue";
					break;
				case VUComPortConfigStages.ConnectCable:
					info.Text = "Reconnect your cable into the download bay and the server will search for new unique COM ports.";
					break;
				case VUComPortConfigStages.Confirm:
					info.Text = "Configuration complete - a new COM port ("; 
					info.Text += Environment.NewLine;
					info.Text += Environment.NewLine;
					info.Text += "Configuration complete - a new COM port (" + newPort;
					break;
			}
			this.stage=ps;
		}
		private void NextStage()
		{
			switch(this.stage)
			{
				// Next after a failure restarts from the unplugged step, so a fresh baseline is
				// taken.
				case VUComPortConfigStages.Failed:
					Initialise(VUComPortConfigStages.RemoveCable);
					break;
				case VUComPortConfigStages.RemoveCable:
					// Clearing newPort here means cancelling in a later step without a match
					// returns empty.
					newPort = String.Empty;
					ports = SerialPort.GetPortNames();
					Initialise(VUComPortConfigStages.ConnectCable);
					break;
				case VUComPortConfigStages.ConnectCable:
					// An empty result means no port appeared since the snapshot, which leads to
					// the Failed stage.
					newPort = SearchForNewPort();
					if(newPort != String.Empty)
					{
						Initialise(VUComPortConfigStages.Confirm);
					}
					else
						Initialise(VUComPortConfigStages.Failed);
					break;
				case VUComPortConfigStages.Confirm:
					this.Close();
					break;
			}
		}


		/// <summary>
		/// Returns the first current name missing from the snapshot; for example, a snapshot of
		/// {COM1, COM3} and current names {COM1, COM3, COM5} give COM5.
		/// </summary>
		private string SearchForNewPort()
		{
			//get new set of port names
			string[] newNames = System.IO.Ports.SerialPort.GetPortNames();
			//the new port is the first one not present before the cable was connected
			foreach( string newPort in newNames)
			{
				if(isPortNameInArray(newPort) == false)
				{
					return newPort;
				}
			}
			return string.Empty;
		}
		private bool isPortNameInArray(string port)
		{
			foreach(string ourPort in ports)
			{
				// Exact, case-sensitive string comparison with a linear scan of the snapshot.
				if(ourPort == port)
					return true;
			}
			return false;
		}

		#region dispose & InitializeComponent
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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.panBottom = new System.Windows.Forms.Panel();
			this.nextButton = new System.Windows.Forms.Button();
			this.cancelButton = new System.Windows.Forms.Button();
			this.title = new System.Windows.Forms.Label();
			this.info = new System.Windows.Forms.Label();
			this.panBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// panBottom
			// 
			this.panBottom.Controls.Add(this.cancelButton);
			this.panBottom.Controls.Add(this.nextButton);
			this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.panBottom.Location = new System.Drawing.Point(0, 243);
			this.panBottom.Name = "panBottom";
			this.panBottom.Size = new System.Drawing.Size(493, 40);
			this.panBottom.TabIndex = 0;
			// 
			// nextButton
			// 
			this.nextButton.Location = new System.Drawing.Point(14, 5);
			this.nextButton.Name = "nextButton";
			this.nextButton.Size = new System.Drawing.Size(96, 23);
			this.nextButton.TabIndex = 0;
			this.nextButton.Text = "< Next";
			this.nextButton.UseVisualStyleBackColor = true;
			this.nextButton.Click += new System.EventHandler(this.nextButton_Click);
			// 
			// cancelButton
			// 
			this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.cancelButton.Location = new System.Drawing.Point(383, 5);
			this.cancelButton.Name = "cancelButton";
			this.cancelButton.Size = new System.Drawing.Size(96, 23);
			this.cancelButton.TabIndex = 1;
			this.cancelButton.Text = "Cancel";
			this.cancelButton.UseVisualStyleBackColor = true;
			this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
			// 
			// title
			// 
			this.title.BackColor = System.Drawing.Color.White;
			this.title.Dock = System.Windows.Forms.DockStyle.Top;
			this.title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.title.Location = new System.Drawing.Point(0, 0);
			this.title.Name = "title";
			this.title.Size = new System.Drawing.Size(493, 40);
			this.title.TabIndex = 9;
			this.title.Text = "  COM Port Configuration";
			this.title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// info
			// 
			this.info.Location = new System.Drawing.Point(26, 60);
			this.info.Name = "info";
			this.info.Size = new System.Drawing.Size(418, 131);
			this.info.TabIndex = 10;
			this.info.Text = "Auto Detection of VU download bay (something like this).";
			// 
			// COMPortConfiguration
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(493, 283);
			this.Controls.Add(this.info);
			this.Controls.Add(this.title);
			this.Controls.Add(this.panBottom);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "COMPortConfiguration";
			this.Text = "VU ComPort Configuration";
			this.panBottom.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
