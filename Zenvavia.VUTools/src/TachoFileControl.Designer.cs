namespace Zenvavia.VUTools
{
    partial class TachoFileControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.pbIcon = new System.Windows.Forms.PictureBox();
            this.lblImageId = new System.Windows.Forms.Label();
            this.lblDateDownloaded = new System.Windows.Forms.Label();
            this.lblDriverName = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // pbIcon
            // 
            this.pbIcon.Location = new System.Drawing.Point(3, 3);
            this.pbIcon.Name = "pbIcon";
            this.pbIcon.Size = new System.Drawing.Size(16, 16);
            this.pbIcon.TabIndex = 0;
            this.pbIcon.TabStop = false;
            this.pbIcon.Click += new System.EventHandler(this.pbIcon_Click);
            // 
            // lblImageId
            // 
            this.lblImageId.AutoEllipsis = true;
            this.lblImageId.Location = new System.Drawing.Point(43, 3);
            this.lblImageId.Name = "lblImageId";
            this.lblImageId.Size = new System.Drawing.Size(146, 23);
            this.lblImageId.TabIndex = 1;
            this.lblImageId.Text = "Image ID";
            this.lblImageId.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDateDownloaded
            // 
            this.lblDateDownloaded.AutoEllipsis = true;
            this.lblDateDownloaded.Location = new System.Drawing.Point(320, 3);
            this.lblDateDownloaded.Name = "lblDateDownloaded";
            this.lblDateDownloaded.Size = new System.Drawing.Size(79, 23);
            this.lblDateDownloaded.TabIndex = 2;
            this.lblDateDownloaded.Text = "Downloaded";
            this.lblDateDownloaded.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblDriverName
            // 
            this.lblDriverName.AutoEllipsis = true;
            this.lblDriverName.Location = new System.Drawing.Point(195, 3);
            this.lblDriverName.Name = "lblDriverName";
            this.lblDriverName.Size = new System.Drawing.Size(119, 23);
            this.lblDriverName.TabIndex = 3;
            this.lblDriverName.Text = "Driver Name";
            this.lblDriverName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TachoFileControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.lblDriverName);
            this.Controls.Add(this.lblDateDownloaded);
            this.Controls.Add(this.lblImageId);
            this.Controls.Add(this.pbIcon);
            this.Name = "TachoFileControl";
            this.Size = new System.Drawing.Size(663, 35);
            this.Load += new System.EventHandler(this.TachoFileControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbIcon;
        private System.Windows.Forms.Label lblImageId;
        private System.Windows.Forms.Label lblDateDownloaded;
        private System.Windows.Forms.Label lblDriverName;
    }
}
