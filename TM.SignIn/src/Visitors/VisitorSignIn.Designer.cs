namespace TM.SignIn.Visitors
{
    partial class VisitorSignIn
    {
        private System.ComponentModel.Container components = null;

        private void InitializeComponent()
        {
            this._button = new VelvoVex.Controls.Button.rrButton();
            this._panelDetails = new System.Windows.Forms.Panel();
            this._lblCompany = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this._lblLastEvent = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this._lblName = new VelvoVex.Controls.TextCtrl.rrLabelBase();
            this._panelDetails.SuspendLayout();
            this.SuspendLayout();
            // 
            // _button
            // 
            this._button.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this._button.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this._button.ButtonColour = System.Drawing.Color.FromArgb(137, 179, 253);
            this._button.FlatAppearance.BorderSize = 0;
            this._button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._button.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 12F, System.Drawing.FontStyle.Bold);
            this._button.FontAutoSize = true;
            this._button.FontAutoSizePercentage = 15F;
            this._button.Location = new System.Drawing.Point(504, 8);
            this._button.Name = "_button";
            this._button.Size = new System.Drawing.Size(80, 80);
            this._button.TabIndex = 2;
            this._button.Text = "Sign In";
            this._button.UseVisualStyleBackColor = false;
            this._button.Click += new System.EventHandler(this._button_Click);
            // 
            // _panelDetails
            // 
            this._panelDetails.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._panelDetails.Controls.Add(this._lblCompany);
            this._panelDetails.Controls.Add(this._lblLastEvent);
            this._panelDetails.Controls.Add(this._lblName);
            this._panelDetails.Location = new System.Drawing.Point(0, 0);
            this._panelDetails.Name = "_panelDetails";
            this._panelDetails.Size = new System.Drawing.Size(448, 100);
            this._panelDetails.TabIndex = 6;
            // 
            // _lblCompany
            // 
            this._lblCompany.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lblCompany.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
            this._lblCompany.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 12F);
            this._lblCompany.FontAutoSize = true;
            this._lblCompany.FontAutoSizePercentage = 60F;
            this._lblCompany.Location = new System.Drawing.Point(8, 48);
            this._lblCompany.Name = "_lblCompany";
            this._lblCompany.Size = new System.Drawing.Size(448, 20);
            this._lblCompany.TabIndex = 1;
            this._lblCompany.Text = "_lblCompany";
            this._lblCompany.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblLastEvent
            // 
            this._lblLastEvent.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lblLastEvent.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
            this._lblLastEvent.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 10F);
            this._lblLastEvent.FontAutoSize = true;
            this._lblLastEvent.FontAutoSizePercentage = 50F;
            this._lblLastEvent.Location = new System.Drawing.Point(8, 72);
            this._lblLastEvent.Name = "_lblLastEvent";
            this._lblLastEvent.Size = new System.Drawing.Size(448, 20);
            this._lblLastEvent.TabIndex = 2;
            this._lblLastEvent.Text = "_lblLastEvent";
            this._lblLastEvent.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _lblName
            // 
            this._lblName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this._lblName.BorderColour = System.Drawing.Color.FromArgb(127, 157, 185);
            this._lblName.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 15.9984F, System.Drawing.FontStyle.Bold);
            this._lblName.FontAutoSize = true;
            this._lblName.FontAutoSizePercentage = 33.33F;
            this._lblName.ForeColor = System.Drawing.Color.DarkBlue;
            this._lblName.Location = new System.Drawing.Point(8, 0);
            this._lblName.Name = "_lblName";
            this._lblName.Size = new System.Drawing.Size(448, 48);
            this._lblName.TabIndex = 0;
            this._lblName.Text = "_lblName";
            this._lblName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // VisitorSignIn
            // 
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.Controls.Add(this._panelDetails);
            this.Controls.Add(this._button);
            this.Name = "VisitorSignIn";
            this.Size = new System.Drawing.Size(600, 96);
            this._panelDetails.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private VelvoVex.Controls.TextCtrl.rrLabelBase _lblLastEvent;
        private VelvoVex.Controls.TextCtrl.rrLabelBase _lblName;
        private VelvoVex.Controls.Button.rrButton _button;
        private VelvoVex.Controls.TextCtrl.rrLabelBase _lblCompany;
        private System.Windows.Forms.Panel _panelDetails;
    }
}
