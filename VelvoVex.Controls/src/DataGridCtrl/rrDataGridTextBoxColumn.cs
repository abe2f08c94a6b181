using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex.SQL;
using VelvoVex.SQL.Data;
using VelvoVex.Controls.TextCtrl;

namespace VelvoVex.Controls.DataGridCtrl
{
    /// <summary>
    /// Text column that, for multiline columns, sizes each row to the height of its text.
    /// </summary>
    public class rrDataGridTextBoxColumn : rrDataGridColumn
    {
        // IPv1
        bool multiline = false;
        /// <summary>
        /// Counts rows across GetMinimumHeight calls; each call is taken as the next row's height
        /// request.
        /// </summary>
        int currentIteration = 0; // else consistently changes the line height.
        //
        // About multiline:
        // Ultimately we would like to add the ability to 
        //      A) Read the string value
        //      B) Comeback with a height for the row
        // Trouble is... We don't know how wide the column is until AFTER this
        // event has taken place. If we know it, we could calculate the amount
        // of lines IN the string at runtime, determine the result lines;
        // determine the pixel height.
        // This would be handy for messages etc. where you want to be able to view the entire message.
        // Another way to do this is probably to implement some type of "IsMessageColumn" property that
        // we could use to check the width of the message and force the width ourselves

        bool overrideAutoWidth = false;

        public rrDataGridTextBoxColumn(rrDataGrid grid, RRColumnDetails rrcol, SqlConnection sqlCon)
            : base(grid, rrcol, sqlCon, new rrTextBox())
        {
            // For this version we check to see the base data type

            // IPv1
            if (rrcol.DbDataType == "text")
                multiline = true;
        } // rrDataGridTextBoxColumn(rrDataGrid, RRColumnDetails, SqlConnection)

        // IPv1
        public bool MultiLine
        {
            get { return multiline; }
            set { multiline = value; }
        } // public MultiLine

        public bool OverrideAutoWidth
        {
            get { return overrideAutoWidth; }
            set { overrideAutoWidth = value; }
        }

        public void ResetIterations()
        {
            currentIteration = 0;
        } // ResetIterations()

        protected override int GetMinimumHeight()
        {
            try
            {
                // IPv1
                if (!multiline)
                    return base.GetMinimumHeight();

                // The row count comes from the grid's currency manager; with no rows the default
                // height is used.
                System.Windows.Forms.CurrencyManager cm = (CurrencyManager)this.DataGridTableStyle.DataGrid.BindingContext[this.DataGridTableStyle.DataGrid.DataSource, this.DataGridTableStyle.DataGrid.DataMember];
                if (cm == null || cm.Count == 0)
                {
                    return base.GetMinimumHeight();
                }

                // Row index is currentIteration minus one, so the counter goes up before reading
                // the row.
                currentIteration++;
                base.GetMinimumHeight();
                int iHeight = CalcStringHeight(this.GetColumnValueAtRow(cm, currentIteration - 1).ToString());

                // After the last row the counter restarts so the next pass begins at row zero.
                if (currentIteration == cm.Count)
                    ResetIterations();

                return iHeight;
            }
            catch
            {
                return base.GetMinimumHeight();
            }
        }

        private int CalcStringHeight(string s)
        {
            StringFormat drawFormat = new StringFormat();

            try
            {
                // Measures wrapped text at the column width, so a long value in a narrow column
                // gives more lines.
                using (Graphics graphics = TextBox.CreateGraphics())
                {
                    SizeF stringSize = graphics.MeasureString(s, TextBox.Font, this.Width);
                    // The 5 at the end is to account for the border/padding added by the boarder etc. "fudge" factor.
                    return ((int)stringSize.Height) + 5;
                }
            }
            catch
            {
                return base.GetMinimumHeight();
            }
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum)
        {
            
            // Passes right alignment on to the five-argument overload.
            bool alignRight = false;
            if (this.Alignment == HorizontalAlignment.Right)
                alignRight = true;

            Paint(g, bounds, source, rowNum, alignRight);
        }

        protected override void Paint(Graphics g, Rectangle bounds, CurrencyManager source, int rowNum, Brush backBrush, Brush foreBrush, bool alignToRight)
        {
            // Multiline text is drawn with wrapping in the cell rectangle instead of the
            // single-line base painting.
            if (MultiLine)
            {
                string s = GetValue(source, rowNum).ToString();
                Font font = this.DataGridTableStyle.DataGrid.Font;

                // Create rectangle for drawing.
                RectangleF myRect = new RectangleF(bounds.X, bounds.Y, bounds.Width, bounds.Height);

                // Create formatting for text for transparancy support?
                StringFormat drawFormat = new StringFormat();

                // Setup the rectangle for rendering
                g.FillRectangle(backBrush, myRect);

                // Draw the text with our parameters.
                g.DrawString(s, font, foreBrush, myRect, drawFormat);
            }
            else
            {
                base.Paint(g, bounds, source, rowNum, backBrush, foreBrush, alignToRight);
            }
        } // Paint(Graphics, Rectangle, CurrencyManager, int, Brush, Brush, bool)
    } // public class rrDataGridTextBoxColumn : rrDataGridColumn
} // namespace VelvoVex.Controls.DataGridCtrl
