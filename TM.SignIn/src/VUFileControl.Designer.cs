namespace TM.SignIn
{
    partial class VUFileControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this._button = new VelvoVex.Controls.Button.rrButton();
            this._pbTacho = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this._pbTacho)).BeginInit();
            this.SuspendLayout();
            // 
            // _button
            // 
            this._button.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right;
            this._button.BackColor = System.Drawing.Color.WhiteSmoke;
            this._button.ButtonColour = System.Drawing.SystemColors.Control;
            this._button.Cursor = System.Windows.Forms.Cursors.Hand;
            this._button.FlatAppearance.BorderSize = 0;
            this._button.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this._button.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 16.65F, System.Drawing.FontStyle.Bold);
            this._button.FontAutoSize = true;
            this._button.FontAutoSizePercentage = 45F;
            this._button.ForeColor = System.Drawing.SystemColors.WindowText;
            this._button.Location = new System.Drawing.Point(601, 9);
            this._button.Name = "_button";
            this._button.Size = new System.Drawing.Size(150, 37);
            this._button.StGeorge = false;
            this._button.TabIndex = 7;
            this._button.Text = "Upload";
            this._button.UseDefaultScheme = false;
            this._button.UseVisualStyleBackColor = false;
            this._button.Click += new System.EventHandler(this._button_Click);
            // 
            // _pbTacho
            // 
            this._pbTacho.Location = new System.Drawing.Point(20, 16);
            this._pbTacho.Name = "_pbTacho";
            this._pbTacho.Size = new System.Drawing.Size(26, 26);
            this._pbTacho.TabIndex = 0;
            this._pbTacho.TabStop = false;
            this._pbTacho.Click += new System.EventHandler(this.pictureBox_Click);
            // 
            // VUFileControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.WhiteSmoke;
            this.Controls.Add(this._button);
            this.Controls.Add(this._pbTacho);
            this.Font = new System.Drawing.Font(System.Windows.Forms.Control.DefaultFont.FontFamily, 16F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "VUFileControl";
            this.Size = new System.Drawing.Size(773, 57);
            this.Load += new System.EventHandler(this.VUFileControl_Load);
            this.Click += new System.EventHandler(this.VUFileControl_Click);
            ((System.ComponentModel.ISupportInitialize)(this._pbTacho)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.PictureBox _pbTacho;
        private VelvoVex.Controls.Button.rrButton _button;
    }
}
