/*
 * Prints a multi-page report of workers signed in, visitors and workers who have left, from three
 * DataTables given to the constructor. Print asks the user for a printer, and the PrintDocument
 * (also exposed through Document) raises PrintPage once per page. Each page handler draws a page
 * label and then passes one vertical position y through the section printers in a fixed order:
 * workers in, visitors, then workers out. A section that runs out of room returns false, which
 * ends the page with HasMorePages set. Per-section row counters kept in fields let the next page
 * resume after the last row printed.
 */
using System;
using System.Drawing.Printing;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

namespace TM.SignIn
{
    public class ViewAllPrint
    {
        private DateTime m_reporttime;
        private DataTable m_dt_workers_in;
        private DataTable m_dt_workers_out;
        private DataTable m_dt_visitors;

        private PrintDocument m_printdoc;
        private Font fnt_std = new Font("Arial", 12);
        private Font fnt_title = new Font("Arial", 14, FontStyle.Bold);
        private Font fnt_headings = new Font("Arial", 20, FontStyle.Bold);
        private Brush brs = new SolidBrush(DisplaySettings.TextColour);
        private Pen pn = new Pen(DisplaySettings.TextColour, 1);

        /// <summary>
        /// Incremented on every PrintPage, so it holds the 1-based number of the page being drawn.
        /// </summary>
        private int page = 0;
        /// <summary>
        /// Progress counters for the three sections, kept across PrintPage calls. A value of -1
        /// means the heading is not drawn yet, 0 means the heading is drawn, and n means the first
        /// n rows are printed.
        /// </summary>
        private int maxinrow = -1;
        private int maxoutrow = -1;
        private int maxvisitorrow = -1;

        public ViewAllPrint(DateTime reporttime, DataTable dt_workers_in, DataTable dt_workers_out, DataTable dt_visitors)
        {
            m_reporttime = reporttime;
            m_dt_workers_in = dt_workers_in;
            m_dt_workers_out = dt_workers_out;
            m_dt_visitors = dt_visitors;

            m_printdoc = new PrintDocument();
            m_printdoc.DocumentName = VelvoVex.Language.GetText(ID.view_all_signed_in, ID.view_all_signed_in_printout_reference);
            // Every page of the printout is drawn by this handler.
            m_printdoc.PrintPage += new PrintPageEventHandler(m_printdoc_PrintPage);
        }

        public PrintDocument Document
        {
            get { return m_printdoc; }
        }

        public void Print()
        {
            PrintDialog dlg = new PrintDialog();
            // If the dialog is cancelled, nothing prints. Otherwise the chosen printer settings
            // replace the document's before printing starts.
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                m_printdoc.PrinterSettings = dlg.PrinterSettings;
                m_printdoc.Print();
            }
        }

        private void m_printdoc_PrintPage(object sender, PrintPageEventArgs e)
        {
            page++;
            float y = e.MarginBounds.Y;
            float x = e.MarginBounds.X;

            e.Graphics.DrawString(VelvoVex.Language.GetText(ID.view_all_signed_in_printout_page_reference, ID.page, page.ToString()), fnt_std, brs, x, y);
            // On page 1 the heading adds a further 120 to y before any section starts.
            y += 30;

            if (page == 1)
            {
                string title = VelvoVex.Language.GetText(ID.view_all_signed_in_sub_title, ID.signin);

                e.Graphics.DrawString(title, fnt_headings, brs, x, y);
                y += 70;
                e.Graphics.DrawString(VelvoVex.CommonFunctions.DateTimeToString(m_reporttime), fnt_title, brs, x, y);
                y += 50;
            }

            // A section runs while its counter is below its row count. Once it has finished, the
            // counter equals the count, so later pages skip it. For an empty workers-in table, -1
            // < 0 still calls PrintPeople, which prints the heading with a count of 0. Empty
            // visitor and workers-out tables return true and leave their counters at -1.
            if (maxinrow < m_dt_workers_in.Rows.Count)
            {
                if (!PrintPeople(ref y, e))
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            if (maxvisitorrow < m_dt_visitors.Rows.Count)
            {
                if (!PrintVisitors(ref y, e))
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            if (maxoutrow < m_dt_workers_out.Rows.Count)
            {
                if (!PrintPeopleOut(ref y, e))
                {
                    e.HasMorePages = true;
                    return;
                }
            }

            // Resetting the counters when the run is complete lets a second print of the same
            // Document start again at page 1 with every heading.
            if (e.HasMorePages == false)
            {
                page = 0;
                maxinrow = -1;
                maxoutrow = -1;
                maxvisitorrow = -1;
            }
        }

        /// <summary>
        /// Draws a 10-unit square 4 below y, at 50 from the left margin for the left column or at
        /// 350 for the right column. Its right edge sits 5 short of where DrawString places text
        /// (65 or 365).
        /// </summary>
        private void DrawSignedInState(bool match, float y, PrintPageEventArgs e)
        {
            int x;
            int top = (int)y + 4;
            int size = 10;
            if (match)
            {
                x = e.MarginBounds.X + 50;
            }
            else
            {
                x = e.MarginBounds.X + 350;
            }
            e.Graphics.DrawRectangle(pn, x, top, size, size);
        }

        /// <summary>
        /// Lays text out in two columns: the left column at 65 and the right column at 365,
        /// flipping left after each call. y advances by 20 only after a right-column entry, so two
        /// calls in a row share one line. It returns false without drawing once y is past the
        /// bottom margin.
        /// </summary>
        private bool DrawString(string str, ref bool left, ref float y, PrintPageEventArgs e)
        {
            if (y > e.MarginBounds.Bottom)
            {
                return false;
            }

            float x;
            if (left)
            {
                x = e.MarginBounds.X + 65;
            }
            else
            {
                x = e.MarginBounds.X + 365;
            }
            e.Graphics.DrawString(str, fnt_std, brs, x, y);
            if(left)
            {
                left = false;
            }
            else
            {
                left = true;
                y += 20;
            }
            return true;
        }

        private bool PrintPeople(ref float y, PrintPageEventArgs e)
        {
            bool left = true;
            float x = e.MarginBounds.X;
            if (maxinrow == -1)
            {
                // The heading is drawn only while y is above the bottom margin plus 20. Otherwise
                // the section starts on the next page with its counter still at -1.
                if (y < (e.MarginBounds.Bottom + 20))
                {
                    e.Graphics.DrawString(VelvoVex.Language.GetText(ID.view_all_signed_in_subreport, ID.arrived), fnt_title, brs, x, y);
                    x = e.MarginBounds.X + 300;
                    e.Graphics.DrawString(m_dt_workers_in.Rows.Count.ToString(), fnt_title, brs, x, y);
                    y = y + 50;
                    maxinrow = 0;
                }
                else
                {
                    return false;
                }
            }
            // rownumber is 1-based, so rows up to maxinrow are the ones already printed on earlier
            // pages.
            int rownumber = 0;
            foreach (DataRow dr in m_dt_workers_in.Rows)
            {
                rownumber++;
                if (rownumber > maxinrow) // skip previously printed rows
                {
                    // Stops when y is within 30 of the bottom margin; for example, with Bottom
                    // 1000 the section breaks once y reaches 970. Because y grows only after a
                    // right-column entry, a break can only come before a new pair, so a pair is
                    // never split across pages.
                    if ((y + 50) >= (e.MarginBounds.Bottom + 20))
                    {
                        return false;
                    }
                    string str = dr["TM_Linkage_SCT_Driver_CardName"].ToString() + ", " + dr["TM_Linkage_SCT_Driver_FirstName"].ToString();
                    // Cards of type "S" get the separate-company text added after the name.
                    if (dr["TM_Linkage_SCT_Driver_CrewCardType"].ToString() == "S")
                    {
                        str += VelvoVex.Language.GetText(ID.card_part_of_separate_company, ID.separate_company);
                    }

                    // Passing left makes the box land in the same column as the name drawn next.
                    DrawSignedInState(left, y, e);
                    if (DrawString(str, ref left, ref y, e))
                    {
                        maxinrow++;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Leaves a gap before the next section. With five names, rows start at y, y, y+20,
            // y+20 and y+40, so y ends at the original y+90.
            y = y + 50;
            return true;
        }

        /// <summary>
        /// Uses the same paging scheme as PrintPeople, but draws no boxes and adds no gap after the
        /// last row, since this is the final section.
        /// </summary>
        private bool PrintPeopleOut(ref float y, PrintPageEventArgs e)
        {
            bool left = true;
            float x = e.MarginBounds.X;
            if (m_dt_workers_out.Rows.Count == 0)
            {
                return true;
            }

            if (maxoutrow == -1)
            {
                if (y < (e.MarginBounds.Bottom + 20))
                {
                    e.Graphics.DrawString(VelvoVex.Language.GetText(ID.view_all_signed_in_subreport, ID.left_site), fnt_title, brs, x, y);
                    x = e.MarginBounds.X + 300;
                    e.Graphics.DrawString(m_dt_workers_out.Rows.Count.ToString(), fnt_title, brs, x, y);
                    y = y + 50;
                    maxoutrow = 0;
                }
                else
                {
                    return false;
                }
            }
            int rownumber = 0;
            foreach (DataRow dr in m_dt_workers_out.Rows)
            {
                rownumber++;
                if (rownumber > maxoutrow) // skip previously printed rows
                {
                    if ((y + 50) >= (e.MarginBounds.Bottom + 20))
                    {
                        return false;
                    }
                    string str = dr["TM_Linkage_SCT_Driver_CardName"].ToString() + ", " + dr["TM_Linkage_SCT_Driver_FirstName"].ToString();
                    if (dr["TM_Linkage_SCT_Driver_CrewCardType"].ToString() == "S")
                    {
                        str += VelvoVex.Language.GetText(ID.card_part_of_separate_company, ID.separate_company);
                    }
                    if (DrawString(str, ref left, ref y, e))
                    {
                        maxoutrow++;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Each visitor takes one whole line: the Make value in the left column and the company
        /// text in the right column.
        /// </summary>
        private bool PrintVisitors(ref float y, PrintPageEventArgs e)
        {
            bool left;
            float x = e.MarginBounds.X;
            if (m_dt_visitors.Rows.Count == 0)
            {
                return true;
            }
            if (maxvisitorrow == -1)
            {
                if (y < (e.MarginBounds.Bottom + 20))
                {
                    e.Graphics.DrawString(VelvoVex.Language.GetText(ID.view_all_signed_in_subreport, ID.visitors), fnt_title, brs, x, y);
                    x = e.MarginBounds.X + 300;
                    e.Graphics.DrawString(m_dt_visitors.Rows.Count.ToString(), fnt_title, brs, x, y);
                    y = y + 50;
                    maxvisitorrow = 0;
                }
                else
                {
                    return false;
                }
            }
            int rownumber = 0;
            foreach (DataRow dr in m_dt_visitors.Rows)
            {
                rownumber++;
                if (rownumber > maxvisitorrow) // skip previously printed rows
                {
                    if ((y + 50) >= (e.MarginBounds.Bottom + 20))
                    {
                        return false;
                    }
                    string mk = dr["TM_Linkage_SCT_Visitors_Make"].ToString();
                    string str = dr["TM_Linkage_SCT_VisitorsCompDetails_Companyname"].ToString();
                    str = VelvoVex.Language.GetText(ID.visitor_from_company, ID.company, str);

                    // left is reset for every visitor, so the box and the Make value always go in
                    // the left column.
                    left = true;
                    DrawSignedInState(left, y, e);
                    if (DrawString(mk, ref left, ref y, e))
                    {
                        left = false;
                    }
                    // The counter counts a visitor only after the right-column text is drawn,
                    // since that call is the one that moves y to the next line.
                    if (DrawString(str, ref left, ref y, e))
                    {
                        maxvisitorrow++;
                    }
                }
            }
            y = y + 50;
            return true;
        }
    }
}
