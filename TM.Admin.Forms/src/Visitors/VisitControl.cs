/*
 * Shows one visit as a bold heading with the formatted date and company, over a label that fills
 * the rest with the notes one per line.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using VelvoVex;

namespace TM.Admin.Forms.Visitors
{
    /// <summary>
    /// One visit in frmView's month view: its date and company, then its notes, one a line.
    /// </summary>
    public class VisitControl : UserControl
    {
        public VisitControl(Linkage lnk, long prospectID, long noteID, DateTime date, string company, ArrayList notes, frmView view)
        {
            Label lblHeading = new Label();
            lblHeading.Dock = DockStyle.Top;
            lblHeading.Font = new System.Drawing.Font(Font, System.Drawing.FontStyle.Bold);
            lblHeading.Text = CommonFunctions.DateTimeToString(date) + "  " + company;
            Label lblNotes = new Label();
            lblNotes.Dock = DockStyle.Fill;
            lblNotes.Text = string.Join(Environment.NewLine, (string[])notes.ToArray(typeof(string)));
            Controls.Add(lblNotes);
            Controls.Add(lblHeading);
            // The height is one heading line plus one line per note, and at least one: a 20-pixel
            // heading with three notes gives 20 + 3 × 20 = 80.
            Height = lblHeading.Height + Math.Max(1, notes.Count) * lblHeading.Height;
        }
    }
}
