using System;
using System.Drawing;
using System.ComponentModel;

namespace VelvoVex.Controls.CheckBox
{
    /// <summary>
    /// Summary description for rrDataGridCheckBox.
    /// </summary>
    public class rrDataGridCheckBox : rrCheckBox
    {
        private System.ComponentModel.IContainer components;

        public rrDataGridCheckBox()
        {
            InitializeComponent();            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The box is centred from the control size at construction time; a grid that resizes the
        /// control later does not move it again.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();

            //The main c.height and c.width of rrCheckBox is set below to code below
            //which was used to align the rrtextbox.

            //can't get this to anchor insisde the datagrid
            //so leaving for now the datagrid sets the size of this control
            //take some off so the bar around it can be seen, if that ever anchores
            //properly you will notice a bar
            
            int pos_x = (this.Width / 2) - 6;
            int pos_y = (this.Height / 2) - 6;

            this.chk.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles)(System.Windows.Forms.AnchorStyles.None))));
            this.chk.Size = new System.Drawing.Size(13,13);
            this.chk.Location = new System.Drawing.Point(pos_x, pos_y);
            this.Name = "rrCheckBox";

            //this checkbox will never have any text and always have the checkalign same value
            this.Text = string.Empty;
            this.Value = false;
            

            this.ResumeLayout(false);

        }

        /// <summary>
        /// The text is cleared and the check centred after base formatting, because the base puts
        /// the column label into the text.
        /// </summary>
        public override void FormatControl(VelvoVex.SQL.Data.RRColumnDetails rrColDetails,
            VelvoVex.SQL.SqlConnection sqlCon)
        {

            base.FormatControl(rrColDetails, sqlCon);
            this.Text = string.Empty;
            this.CheckAlign = ContentAlignment.MiddleCenter;
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs e)
        {
            base.OnPaint(e);
            if (this.Width > 0 & this.Height > 0)
            {
                if (this.Enabled && !ReadOnly)
                {
                    //the control is enabled and NOT readonly. paint the control white.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Window, this.ClientRectangle);
                }
                else
                {
                    //the control is disabled or readonly. paint the control grey.
                    e.Graphics.FillRectangle(System.Drawing.SystemBrushes.Control, this.ClientRectangle);
                }

                Pen pen = new Pen(Color.FromArgb(127, 157, 185), 1);
                int xmax = this.Height - 1;
                int ymax = this.Width - 1;
                e.Graphics.DrawLine(pen, 0, 0, ymax, 0);
                e.Graphics.DrawLine(pen, 0, 0, 0, xmax);
                e.Graphics.DrawLine(pen, ymax, 1, ymax, xmax);
                e.Graphics.DrawLine(pen, 1, xmax, ymax, xmax);
            }
        }

        protected override System.Boolean ProcessCmdKey(ref System.Windows.Forms.Message msg, System.Windows.Forms.Keys keyData)
        {
            return base.ProcessCmdKey(ref msg, keyData);
        }

        /// <summary>
        /// The menu goes on the inner checkbox as well, since right-clicks land on the child
        /// control and not on this one.
        /// </summary>
        public override void SetContextMenu(System.Windows.Forms.ContextMenu menu)
        {
            chk.ContextMenu = menu;
            base.SetContextMenu(menu);
        }
    }
}
