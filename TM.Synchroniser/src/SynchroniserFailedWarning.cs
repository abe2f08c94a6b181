/*
 * Shows a modal, always-on-top dialog saying that data synchronisation failed, with the error text
 * in a read-only, scrolling box. The constructor builds the controls, sets the application icon
 * when one is configured, fills in the error text and localises the labels. It then opens the form
 * itself with ShowDialog, so creating the form blocks the caller until the user closes it.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace TM.Synchroniser
{
  #region SyncFailedWarning
  #region SynchroniserFailedWarning
  public class SynchroniserFailedWarning : System.Windows.Forms.Form
  {
    /// <summary>
    /// This button is both AcceptButton and CancelButton, with DialogResult Cancel, so Enter,
    /// Escape or a click all close the dialog.
    /// </summary>
    private System.Windows.Forms.Button DefaultButton;
    private System.Windows.Forms.Label InstructionsHeader;
    private System.Windows.Forms.TextBox errorDescription;
    private System.Windows.Forms.Label RevertToDefaultText;
    private System.ComponentModel.Container components;

    public SynchroniserFailedWarning(string operation, string error)
    {
      InitializeComponent();
      if (VelvoVex.ClientSettings.AppIcon != null) this.Icon = VelvoVex.ClientSettings.AppIcon;
      errorDescription.Text = error;
      errorDescription.ReadOnly = true;
      errorDescription.Multiline = true;
      errorDescription.ScrollBars = ScrollBars.Vertical;
      this.TopMost = true;

      // Runs after InitializeComponent so that the translated texts replace the designer defaults,
      // and before ShowDialog so that they are in place when the dialog appears.
      this.Localise();
      this.ShowDialog();
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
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
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.RevertToDefaultText = new System.Windows.Forms.Label();
      this.DefaultButton = new System.Windows.Forms.Button();
      this.InstructionsHeader = new System.Windows.Forms.Label();
      this.errorDescription = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // RevertToDefaultText
      // 
      this.RevertToDefaultText.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.RevertToDefaultText.Location = new System.Drawing.Point(16, 64);
      this.RevertToDefaultText.Name = "RevertToDefaultText";
      this.RevertToDefaultText.Size = new System.Drawing.Size(292, 21);
      this.RevertToDefaultText.TabIndex = 10;
      this.RevertToDefaultText.Text = "Description of error encountered:";
      // 
      // DefaultButton
      // 
      this.DefaultButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
      this.DefaultButton.BackColor = System.Drawing.SystemColors.Control;
      this.DefaultButton.Cursor = System.Windows.Forms.Cursors.Hand;
      this.DefaultButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.DefaultButton.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.DefaultButton.ForeColor = System.Drawing.SystemColors.WindowText;
      this.DefaultButton.Location = new System.Drawing.Point(160, 176);
      this.DefaultButton.Name = "DefaultButton";
      this.DefaultButton.Size = new System.Drawing.Size(80, 24);
      this.DefaultButton.TabIndex = 8;
      this.DefaultButton.Text = "Close";
      // 
      // InstructionsHeader
      // 
      this.InstructionsHeader.Anchor = (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
          | System.Windows.Forms.AnchorStyles.Right));
      this.InstructionsHeader.Font = new System.Drawing.Font("Verdana", 10F);
      this.InstructionsHeader.ForeColor = System.Drawing.Color.Navy;
      this.InstructionsHeader.Location = new System.Drawing.Point(16, 16);
      this.InstructionsHeader.Name = "InstructionsHeader";
      this.InstructionsHeader.Size = new System.Drawing.Size(368, 32);
      this.InstructionsHeader.TabIndex = 7;
      this.InstructionsHeader.Text = "Data synchronisation failed!";
      this.InstructionsHeader.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // errorDescription
      // 
      this.errorDescription.Anchor = ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right));
      this.errorDescription.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.errorDescription.Location = new System.Drawing.Point(16, 88);
      this.errorDescription.Name = "errorDescription";
      this.errorDescription.Size = new System.Drawing.Size(368, 80);
      this.errorDescription.TabIndex = 11;
      this.errorDescription.WordWrap = true;
      // 
      // SynchroniserFailedWarning
      // 
      this.AcceptButton = this.DefaultButton;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 14);
      this.BackColor = System.Drawing.SystemColors.Control;
      this.CancelButton = this.DefaultButton;
      this.ClientSize = new System.Drawing.Size(400, 206);
      this.Controls.Add(this.errorDescription);
      this.Controls.Add(this.RevertToDefaultText);
      this.Controls.Add(this.DefaultButton);
      this.Controls.Add(this.InstructionsHeader);
      this.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "SynchroniserFailedWarning";
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Data synchronisation failed!";
      this.ResumeLayout(false);

    }
    #endregion
    
    // Change the text for this form.
    private void Localise()
    {
      this.Text = VelvoVex.Language.GetText("g0381", "Data Synchronisation");
      
      InstructionsHeader.Text = VelvoVex.Language.GetText("iv0043", "An attempt to verify connection to database and check for synchronisation failed!.");
      RevertToDefaultText.Text = VelvoVex.Language.GetText("iv0044", "Description of error encountered:");
      DefaultButton.Text = VelvoVex.Language.GetText("g0040", "Close");
    }
  }
  #endregion
  #endregion
}
