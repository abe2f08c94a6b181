/*
 * Draws a boolean column as a 12-pixel square outline, with a green tick when the value is true,
 * and edits it with an rrDataGridCheckBox. All three Paint overloads go to DrawCheck, so the
 * brushes and conditional formats of rrDataGridColumn are not used for these cells.
 */
using System;
using System.Windows.Forms;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.CheckBox;

namespace VelvoVex.Controls.DataGridCtrl
{
    public class rrDataGridCheckBoxColumn : rrDataGridColumn
    {
        private System.Drawing.Pen pCheckOutline = new System.Drawing.Pen(System.Drawing.Color.FromArgb(28, 81, 128), 1);
        private System.Drawing.Pen pCheckTick = new System.Drawing.Pen(System.Drawing.Color.FromArgb(33, 161, 33), 1);

        public rrDataGridCheckBoxColumn(rrDataGrid grid, RRColumnDetails rrcol, SQL.SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon, new rrDataGridCheckBox())
        {
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            DrawCheck(g, bounds, source, rowNum);
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, bool alignToRight)
        {
            DrawCheck(g, bounds, source, rowNum);
        }

        protected override void Paint(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum, System.Drawing.Brush backBrush, System.Drawing.Brush foreBrush, bool alignToRight)
        {
            DrawCheck(g, bounds, source, rowNum);
        }


        /// <summary>
        /// A cell is checked when its value's text is "true" in any letter case; DBNull and every
        /// other value draw an empty box.
        /// </summary>
        private void DrawCheck(System.Drawing.Graphics g, System.Drawing.Rectangle bounds, System.Windows.Forms.CurrencyManager source, int rowNum)
        {
            bool Check = false;

            if (this.GetColumnValueAtRow(source, rowNum).ToString().ToUpper() == "TRUE")
            {
                Check = true;
            }

            // Centres the square: a 40 by 20 cell at (0,0) gives x=14 and y=4, so the box spans 14
            // to 26 across and 4 to 16 down.
            int x = ((bounds.Width / 2) - 6) + bounds.X;
            int y = ((bounds.Height / 2) - 6) + bounds.Y;

            // The whole cell is painted white first, over any selection or row colour.
            g.FillRectangle(System.Drawing.Brushes.White, bounds);

            g.DrawLine(pCheckOutline, x, y, x + 12, y);
            g.DrawLine(pCheckOutline, x + 12, y, x + 12, y + 12);
            g.DrawLine(pCheckOutline, x, y + 12, x + 12, y + 12);
            g.DrawLine(pCheckOutline, x, y, x, y + 12);

            if (Check == true)
            {
                // Three short strokes and then three long ones, each one pixel apart, make a thick
                // tick inside the box.
                g.DrawLine(pCheckTick, x + 3, y + 5, x + 6, y + 8);
                g.DrawLine(pCheckTick, x + 3, y + 6, x + 5, y + 8);
                g.DrawLine(pCheckTick, x + 3, y + 7, x + 5, y + 9);

                g.DrawLine(pCheckTick, x + 9, y + 3, x + 4, y + 8);
                g.DrawLine(pCheckTick, x + 9, y + 4, x + 5, y + 8);
                g.DrawLine(pCheckTick, x + 9, y + 5, x + 5, y + 9);
            }
        }
    }
}
