/*
 * Provides a base window with a footer panel docked to the bottom that holds OK and Cancel
 * buttons. Derived forms reach the panel and buttons through protected fields. The constructor
 * copies the parent form's icon.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TM.Admin.Forms
{
    /// <summary>
    /// Base class for creating a form with the OK, Cancel button structure.
    /// </summary>
    public class ModelForm : Form
    {
        private System.ComponentModel.IContainer components = null;
        protected Panel FooterPanel;
        protected Button CancelButton;
        protected Button OkButton;

        /// <summary>
        /// Initializes a new instance of the ModelForm class.
        /// </summary>
        /// <param name="parentForm">The parent form.</param>
        public ModelForm(Form parentForm)
        {
            InitializeComponent();
            if (parentForm != null)
            {
                // With a null parent, the form keeps its default icon.
                Icon = parentForm.Icon;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Both buttons are anchored top-right inside the footer, so they stay at its right edge as
        /// the form widens.
        /// </summary>
        private void InitializeComponent()
        {
            this.FooterPanel = new System.Windows.Forms.Panel();
            this.CancelButton = new System.Windows.Forms.Button();
            this.OkButton = new System.Windows.Forms.Button();
            this.FooterPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // FooterPanel
            // 
            this.FooterPanel.Controls.Add(this.CancelButton);
            this.FooterPanel.Controls.Add(this.OkButton);
            this.FooterPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.FooterPanel.Location = new System.Drawing.Point(0, 244);
            this.FooterPanel.Name = "FooterPanel";
            this.FooterPanel.Size = new System.Drawing.Size(417, 47);
            this.FooterPanel.TabIndex = 7;
            // 
            // CancelButton
            // 
            this.CancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.CancelButton.Location = new System.Drawing.Point(330, 12);
            this.CancelButton.Name = "CancelButton";
            this.CancelButton.Size = new System.Drawing.Size(75, 23);
            this.CancelButton.TabIndex = 1;
            this.CancelButton.Text = "Cancel";
            this.CancelButton.UseVisualStyleBackColor = true;
            // 
            // OkButton
            // 
            this.OkButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.OkButton.Location = new System.Drawing.Point(249, 12);
            this.OkButton.Name = "OkButton";
            this.OkButton.Size = new System.Drawing.Size(75, 23);
            this.OkButton.TabIndex = 0;
            this.OkButton.Text = "Ok";
            this.OkButton.UseVisualStyleBackColor = true;
            // 
            // ModelForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(417, 291);
            this.Controls.Add(this.FooterPanel);
            this.Name = "ModelForm";
            this.Text = "ModelForm";
            this.FooterPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
