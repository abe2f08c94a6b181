/*
 * Modal notice showing a message and the long local date of a timestamp. It closes itself after
 * 2000 ms or when the button is pressed. Because the constructor ends with ShowDialog, creating
 * the form blocks the caller until it closes. Layout is proportional: a centred square panel sized
 * from the client width within fixed limits, a header strip from the client height, and the labels
 * positioned as percentages of the panel height.
 */
using System;

using TM.Settings;
using TM.SignIn;

namespace TM.SignIn {

public class frmChangedInfo : FormSignInBase	{

	#region Variable Declarations

	private System.Windows.Forms.Timer timer1;
	VelvoVex.Controls.TextCtrl.rrLabelBase _LabelMessage;
	private System.Windows.Forms.Panel panel1;
	VelvoVex.Controls.Button.rrButton _CancelBTN;
	VelvoVex.Controls.TextCtrl.rrLabelBase _LabelTimeStamp;

	private int _displayPeriod = 2000; //Period in MilliSeconds to Display Form

	
	//Percentage Sizes for Resizing Form

	private float _formWidthPercentage = 65f; //Percentage of Main Form Width to Display this Form as
	/// <summary>
	/// Bounds applied to the square panel side after the width and height fit; the minimum wins
	/// even when it is larger than the client height.
	/// </summary>
	private int _minSize = 250; //Min Width/Height for this form
	private int _maxSize = 600; //Max Width/Height for this form
	private float _labelHeightPercentage = 10f; //Height of the Message label as a Percentage of Panel Height
	private float _messagePositionPercentage = 38.4f; //Position of the Message label as a Percentage of Panel Height
	private float _timeStampPositionPercentage = 54.4f; //Position of the Time/Date Stamp as a Percentage of Panel Height

	private float _headerHeightPercentage = 9.836f; //Height of Button Holder as a Percentage of Form Height
	private float _buttonHeightPercentage = 55.556f; //Height of Button as a Persecntage of Button holder height
	private float _buttonWidthPercentage = 16.667f; //Width of Button as a Percentage of Form Width
	
	private System.Windows.Forms.Panel panel2;
	private System.ComponentModel.IContainer components;
		#endregion
		#region Constructors, Destructors & Initialisers

	/// <summary>
	/// Geometry is copied from the caller before texts and colours are set; ShowDialog comes last,
	/// so the constructor returns only once the form has closed.
	/// </summary>
	public frmChangedInfo(FormLoadInfo forminfo, string Message, System.DateTime TimeStamp) {
		
		this.InitializeComponent();

		this.SetLanguage();

		if(VelvoVex.ClientSettings.AppIcon != null) {
			this.Icon = VelvoVex.ClientSettings.AppIcon;
			}
		
		this.FormatForm(forminfo);
		
		this._LabelMessage.Text = Message;
		// ToLocalTime leaves Local values unchanged and treats other kinds as UTC; "D" is the long
		// date pattern of the current culture.
		this._LabelTimeStamp.Text = TimeStamp.ToLocalTime().ToString("D");
		
		this._CancelBTN.BackColor = DisplaySettings.ButtonColour;
		this._CancelBTN.ForeColor = DisplaySettings.ButtonTextColour;
		this._LabelMessage.ForeColor = DisplaySettings.TextColour;
		this._LabelTimeStamp.ForeColor = DisplaySettings.TextColour;

		// The timer starts before ShowDialog, so the countdown runs as soon as the dialog opens.
		this.timer1.Interval = this._displayPeriod;

		this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
		this.timer1.Start();
	
		this.ShowDialog();
		}

	protected override void Dispose(bool disposing) {
		if(disposing) {
			if (components != null) {
				components.Dispose();
				}
			}
		base.Dispose(disposing);
		}

	private void InitializeComponent() {

		this.components = new System.ComponentModel.Container();
		this.timer1 = new System.Windows.Forms.Timer(this.components);
		this._LabelMessage = new VelvoVex.Controls.TextCtrl.rrLabelBase();
		this.panel1 = new System.Windows.Forms.Panel();
		this._LabelTimeStamp = new VelvoVex.Controls.TextCtrl.rrLabelBase();
		this._CancelBTN = new VelvoVex.Controls.Button.rrButton();
		this.panel2 = new System.Windows.Forms.Panel();
		this.panel1.SuspendLayout();
		this.panel2.SuspendLayout();
		this.SuspendLayout();
		// 
		// _LabelMessage
		// 
		this._LabelMessage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this._LabelMessage.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
		this._LabelMessage.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold);
		this._LabelMessage.FontAutoSize = true;
		this._LabelMessage.FontAutoSizePercentage = 50F;
		this._LabelMessage.ForeColor = System.Drawing.Color.MediumBlue;
		this._LabelMessage.Location = new System.Drawing.Point(0, 103);
		this._LabelMessage.Name = "\u001fÛÉGºÏW¸à\u0016}¿®";
		this._LabelMessage.Size = new System.Drawing.Size(300, 27);
		this._LabelMessage.TabIndex = 0;
		this._LabelMessage.Text = "\n\u0002\u0012\u0007ã\u0011\u0007\u0010\u001f\r\u001fçÎæ°\u001bÔ}í©Å\u001e¿Ódß·ÒþüÅÎ|ý^\u0016Æ1\u0002";
		this._LabelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// panel1
		// 
		this.panel1.Controls.Add(this._LabelTimeStamp);
		this.panel1.Controls.Add(this._LabelMessage);
		this.panel1.Location = new System.Drawing.Point(202, 52);
		this.panel1.Name = "\u0004Û\u0018\u0003mòw´\u0002£á";
		this.panel1.Size = new System.Drawing.Size(300, 269);
		this.panel1.TabIndex = 3;

		// 
		// _LabelTimeStamp
		// 
		this._LabelTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
		this._LabelTimeStamp.BorderColour = System.Drawing.Color.FromArgb(((System.Byte)(127)), ((System.Byte)(157)), ((System.Byte)(185)));
		this._LabelTimeStamp.Font = new System.Drawing.Font("Microsoft Sans Serif", 13.5F, System.Drawing.FontStyle.Bold);
		this._LabelTimeStamp.FontAutoSize = true;
		this._LabelTimeStamp.FontAutoSizePercentage = 50F;
		this._LabelTimeStamp.ForeColor = System.Drawing.Color.MediumBlue;
		this._LabelTimeStamp.Location = new System.Drawing.Point(0, 146);
		this._LabelTimeStamp.Name = "¢Û Ïdë¼oå¦M";
		this._LabelTimeStamp.Size = new System.Drawing.Size(300, 27);
		this._LabelTimeStamp.TabIndex = 1;
		this._LabelTimeStamp.Text = "\"\u0007\u001f\u0016ìéÄ\u0000±.');'²qþ<\u0012Ä¤=Ò¯Ëôs£Â\u0004\u001c\"\"OÚ¦ÈÇ³òÛ5¡½¸¿¦7";
		this._LabelTimeStamp.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
		// 
		// _CancelBTN
		// 
		this._CancelBTN.BackColor = System.Drawing.SystemColors.ControlLightLight;
		this._CancelBTN.ButtonColour = System.Drawing.SystemColors.Control;
		this._CancelBTN.Cursor = System.Windows.Forms.Cursors.Hand;
		this._CancelBTN.FlatAppearance.BorderSize = 0;
		this._CancelBTN.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
		this._CancelBTN.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.45F, System.Drawing.FontStyle.Bold);
		this._CancelBTN.FontAutoSize = true;
		this._CancelBTN.FontAutoSizePercentage = 45F;
		this._CancelBTN.ForeColor = System.Drawing.SystemColors.WindowText;
		this._CancelBTN.Location = new System.Drawing.Point(10, 9);
		this._CancelBTN.Name = "\u0007Û£Á´\u0002Ú\u001c9\u0011/^q";
		this._CancelBTN.Size = new System.Drawing.Size(120, 21);
		this._CancelBTN.StGeorge = false;
		this._CancelBTN.TabIndex = 4;
		this._CancelBTN.Text = "Okay";
		this._CancelBTN.UseDefaultScheme = false;
		this._CancelBTN.UseVisualStyleBackColor = false;
		this._CancelBTN.Click += new System.EventHandler(this._CancelBTN_Click);
		// 
		// panel2
		// 
		this.panel2.Controls.Add(this._CancelBTN);
		this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
		this.panel2.Location = new System.Drawing.Point(0, 0);
		this.panel2.Name = "íÛÿÆËµºt¤Ñ¨¨2";
		this.panel2.Size = new System.Drawing.Size(710, 39);
		this.panel2.TabIndex = 5;
		// 
		// FormChangedInformation
		// 
		this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
		this.BackColor = System.Drawing.SystemColors.ControlLightLight;
		this.ClientSize = new System.Drawing.Size(710, 258);
		this.Controls.Add(this.panel2);
		this.Controls.Add(this.panel1);
		this.MinimumSize = new System.Drawing.Size(448, 296);
		this.Name = "\u001dÛÿ÷¡¸±/~ÍÒµÁí[G \u001e²8L´â";
		this.ShowInTaskbar = false;
		this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
		this.Text = "\u001dÛÿ÷¡¸±/~ÍÒµÁí[G \u001e²8L´â";
		this.panel1.ResumeLayout(false);
		this.panel2.ResumeLayout(false);
		this.ResumeLayout(false);
		}
		
	private void _CancelBTN_Click(object sender, System.EventArgs e) {
		// The timer is stopped before Close so that a pending tick cannot act on the closing form.
		this.timer1.Stop();
		this.Close();
		}
	
	private void timer1_Tick(object sender, System.EventArgs e) {
		this.timer1.Stop();
		this.Close();
		}
	
	protected override void OnSizeChanged(System.EventArgs e) {
		base.OnSizeChanged(e);
		this.ResizeControls();
		}

	protected override void OnFullScreenModeChanged() {
		base.OnFullScreenModeChanged();
		this.ResizeControls();
		}
	
	/// <summary>
	/// The panel is resized first so that ResizeContents reads the new panel height.
	/// </summary>
	private void ResizeControls() {
		this.ResizePanel();
		this.ResizeContents();
		}

	/// <summary>
	/// With a 710x258 client: 710/100*65 = 461.5, cast to 461. That exceeds the height 258, so the
	/// side becomes 258. It is at least the minimum 250, so the side stays 258, and the panel sits
	/// at x (710-258)/2 = 226, y 0.
	/// </summary>
	private void ResizePanel() {
		if(!this.BaseFormLoaded) { return; }
		
		int panelSide;
		panelSide = (int)(((this.ClientRectangle.Width / 100f) * _formWidthPercentage));
		
		if(panelSide > this.ClientRectangle.Height) {
			panelSide = this.ClientRectangle.Height;
			}
		
		if(panelSide < this._minSize) {
			panelSide = this._minSize;
			}
		
		else if(panelSide > this._maxSize) {
			panelSide = this._maxSize;
			}
		
		this.panel1.Size = new System.Drawing.Size(panelSide, panelSide);
		
		int panelx = (this.ClientRectangle.Width - panelSide) / 2;
		int panely = (this.ClientRectangle.Height - panelSide) / 2;

		this.panel1.Location = new System.Drawing.Point(panelx, panely);
		}
	
	/// <summary>
	/// With a 710x258 client and a 258 panel: header 25, button height 13, button width 118, top 6,
	/// and the left edge reuses the same 6. Both labels get height 25, with tops 99 and 140; their
	/// X is left unchanged.
	/// </summary>
	private void ResizeContents() {
		if(!this.BaseFormLoaded) { return; }
		
		float clientWidth = this.ClientRectangle.Width;

		int headerHeight = (int)(((this.ClientRectangle.Height / 100f) * _headerHeightPercentage));

		this.panel2.Height = headerHeight;
				
		int buttonHeight = (int)(((headerHeight / 100f) * _buttonHeightPercentage));
		int buttonY, buttonWidth;
		
		int buttonTop;

		buttonWidth = (int)(((clientWidth / 100f) * _buttonWidthPercentage));

		buttonTop = (int)((headerHeight - buttonHeight) / 2);
		buttonY = buttonTop;

		this._CancelBTN.Size = new System.Drawing.Size(buttonWidth, buttonHeight);
		this._CancelBTN.Location = new System.Drawing.Point(buttonY, buttonTop);
		
		float panelheight = this.panel1.Height;
		
		int labelHeights;

		labelHeights = (int)(((panelheight / 100f) * _labelHeightPercentage));

		int labelpos1 = (int)(((panelheight / 100f) * _messagePositionPercentage));
		int labelpos2 = (int)(((panelheight / 100f) * _timeStampPositionPercentage));

		this._LabelMessage.Height = labelHeights;
		this._LabelTimeStamp.Height = labelHeights;
		
		this._LabelMessage.Location = new System.Drawing.Point(this._LabelMessage.Location.X, labelpos1);
		this._LabelTimeStamp.Location = new System.Drawing.Point(this._LabelTimeStamp.Location.X, labelpos2);
		}

	/// <summary>
	/// Key plus fallback text for the window title and the button caption.
	/// </summary>
	private void SetLanguage() {
		this.Text = VelvoVex.Language.GetText("410020", "official DCA Tachograph Planner");
		this._CancelBTN.Text = VelvoVex.Language.GetText("410021", "Okay");
		}
		#endregion
	}
}
