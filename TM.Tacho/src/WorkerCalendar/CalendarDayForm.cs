/*
 * Shows one worker's day in an MDI child window: a summary, a day chart, graph links, comments and
 * one row per activity record, with an editor below for new working-time events. GatherData drives
 * each load: refresh rebuilds recs, comments, graphList, summary and employMap from a web service
 * call and the wtd_time table. InitialiseControls then redraws panel7 from those fields, and the
 * editor rows in panel8 are reset. Day navigation, the toolbar Update button and a successful save
 * all go back through GatherData. Saving validates the panel8 rows in their collection order,
 * inserts them in one database transaction, then reloads the day.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

using VelvoVex;
using VelvoVex.SQL;
using TM.Settings;

namespace TM.Tacho.WorkerCalendar
{
    /// <summary>An MDI worker history showing a day's activities.</summary>
    public class CalendarDayForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Source of the SQL connection used for the employ map, the wtd_time query and the save
        /// transaction; also passed to each event row and to the analogue chart form.
        /// </summary>
        private Linkage link;
        private Int32 lk_code; /// lookup code in this case is the employee employee code, not employee id
        /// <summary>
        /// Worker code sent to the web service and used to build records; lk_code is derived from
        /// it once in the constructor.
        /// </summary>
        private Int32 mem_code;
        /// <summary>
        /// Day being shown; the navigation buttons move it by whole days, and every load reads it.
        /// </summary>
        private DateTime the_day;
        /// <summary>
        /// Set by the constructor, then replaced or cleared by refresh only when the worker is
        /// employed that day; otherwise the earlier value stays.
        /// </summary>
        private TM.Tacho.Story.StorySummary summary;
        /// <summary>
        /// Records drawn as rows and passed to the day chart; rebuilt by every refresh.
        /// </summary>
        private TM.Tacho.Story.StoryList recs;
        /// <summary>
        /// Distinct graph file values in order of first appearance, each shown as a link.
        /// </summary>
        private List<String> graphList;
        private TM.Objects.Tacho.EmployMap.EmployMap employMap;
        /// <summary>
        /// Day comments; refresh refills the list, and AddPlainTextCommentClick appends to it
        /// without a reload.
        /// </summary>
        private List<TM.Server.WebService4.TGComment> comments;
        private string memberName = string.Empty;
        private string siteName = string.Empty;
        private string workerCalendarText = VelvoVex.Language.GetText("10000000", "Worker calendar for");
        /// <summary>
        /// Extra vertical offset for the first control in panel7; GatherData sets it to 0 before
        /// each redraw.
        /// </summary>
        private int tacho_panel_y;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Button m_MoveEarlier;
        private System.Windows.Forms.Button m_MoveLater;
        private System.Windows.Forms.Button m_Close;
        private System.Windows.Forms.Label m_Title;
        private System.Windows.Forms.Label m_MemberName;
        private System.Windows.Forms.Label m_SiteName;
        private System.Windows.Forms.Panel panel6;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton toolStripUpdate;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Panel panel7;
        private System.Windows.Forms.Label m_EventQueueLabel;
        private System.Windows.Forms.Panel panel8;
        private WTDEventEditControl m_NewWTDEvent;
        private System.Windows.Forms.Panel panel9;
        private System.Windows.Forms.Button m_Update;
        private System.Windows.Forms.Button m_Reset;
        private System.ComponentModel.IContainer components;

        /// <summary>Constructor</summary>
        /// <param name="link"> software link</param>
        /// <param name="mem_code"> worker code</param>
        /// <param name="day">day to display</param>
        /// <param name="stysum">story summary</param>
        /// <param name="memname">comma seperated string of worker names</param>
        /// <param name="sitename">comma seperated string of workplaces</param>
        public CalendarDayForm(Linkage link, int mem_code, DateTime day, TM.Tacho.Story.StorySummary stysum, String memname, String sitename)
        {
            this.link = link;
            // Looked up once here and used by the wtd_time query and by saveNewWTDEvent; refresh
            // looks it up again separately for the employ map.
            this.lk_code = TM.Settings.tmCache.GetMemberLkCode(mem_code, link.SqlCon);
            this.mem_code = mem_code;
            this.memberName = memname;
            this.siteName = sitename;
            this.the_day = day;
            this.summary = stysum;

            InitializeComponent();

            // initialise the form
            setControlsLanguage();
            if (VelvoVex.ClientSettings.AppIcon != null)
                Icon = VelvoVex.ClientSettings.AppIcon;
            // Overwrites the title text that setControlsLanguage has just set.
            m_Title.Text = workerCalendarText + ", " + this.memberName;
            m_SiteName.Text = this.siteName;
            // Starts with only the new-events header visible below the splitter.
            collapseNewEvents();
            if (TM.Settings.tmSession.AccessRights.UserType != UserTypes.SuperAdmin)
                splitContainer1.Panel2.Enabled = true; // do not allow superadmin to change

            // Loads and draws the first day; a failed load can close the form before the
            // constructor returns.
            GatherData();
        }

        protected override void Dispose(  bool disposing  )
        {
            // Disposes the component container only when disposing, then lets the base form
            // dispose its controls.
            if (disposing) if (components != null) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. Docked controls stack in reverse add order: m_Title, m_SiteName,
        /// toolStrip1 and panel3 at the top, panel6 at the bottom, and splitContainer1 fills the
        /// rest. Panel2 starts disabled and keeps a fixed size when the form resizes, so panel7
        /// above takes any extra height.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CalendarDayForm));
            this.panel3 = new System.Windows.Forms.Panel();
            this.m_MoveEarlier = new System.Windows.Forms.Button();
            this.m_MemberName = new System.Windows.Forms.Label();
            this.m_MoveLater = new System.Windows.Forms.Button();
            this.m_Close = new System.Windows.Forms.Button();
            this.m_Title = new System.Windows.Forms.Label();
            this.m_SiteName = new System.Windows.Forms.Label();
            this.panel6 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripUpdate = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.panel7 = new System.Windows.Forms.Panel();
            this.m_EventQueueLabel = new System.Windows.Forms.Label();
            this.panel8 = new System.Windows.Forms.Panel();
            this.m_NewWTDEvent = new WTDEventEditControl();
            this.panel9 = new System.Windows.Forms.Panel();
            this.m_Update = new System.Windows.Forms.Button();
            this.m_Reset = new System.Windows.Forms.Button();
            this.panel3.SuspendLayout();
            this.panel6.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panel8.SuspendLayout();
            this.panel9.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel3
            // 
            this.panel3.BackColor = System.Drawing.Color.Gainsboro;
            this.panel3.Controls.Add(this.m_MoveEarlier);
            this.panel3.Controls.Add(this.m_MemberName);
            this.panel3.Controls.Add(this.m_MoveLater);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 80);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(624, 32);
            this.panel3.TabIndex = 16;
            // 
            // m_MoveEarlier
            // 
            this.m_MoveEarlier.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_MoveEarlier.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_MoveEarlier.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MoveEarlier.Image = ((System.Drawing.Image)(resources.GetObject("m_MoveEarlier.Image")));
            this.m_MoveEarlier.Location = new System.Drawing.Point(8, 5);
            this.m_MoveEarlier.Name = "m_MoveEarlier";
            this.m_MoveEarlier.Size = new System.Drawing.Size(136, 23);
            this.m_MoveEarlier.TabIndex = 7;
            this.m_MoveEarlier.Text = "Previous day";
            this.m_MoveEarlier.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.m_MoveEarlier.UseVisualStyleBackColor = true;
            this.m_MoveEarlier.Click += new System.EventHandler(this.moveEarlier);
            // 
            // m_MemberName
            // 
            this.m_MemberName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.m_MemberName.Font = new System.Drawing.Font("Microsoft Sans Serif", 14F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MemberName.Location = new System.Drawing.Point(168, -3);
            this.m_MemberName.Name = "m_MemberName";
            this.m_MemberName.Size = new System.Drawing.Size(298, 40);
            this.m_MemberName.TabIndex = 9;
            this.m_MemberName.Text = "Sat 7 Apr, 2012";
            this.m_MemberName.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // m_MoveLater
            // 
            this.m_MoveLater.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.m_MoveLater.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_MoveLater.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_MoveLater.Image = global::TM.Tacho.Images.LostMembers;
            this.m_MoveLater.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_MoveLater.Location = new System.Drawing.Point(482, 5);
            this.m_MoveLater.Name = "m_MoveLater";
            this.m_MoveLater.Size = new System.Drawing.Size(136, 23);
            this.m_MoveLater.TabIndex = 8;
            this.m_MoveLater.Text = "Later day";
            this.m_MoveLater.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.m_MoveLater.TextImageRelation = System.Windows.Forms.TextImageRelation.TextBeforeImage;
            this.m_MoveLater.UseVisualStyleBackColor = true;
            this.m_MoveLater.Click += new System.EventHandler(this.moveLater);
            // 
            // m_Close
            // 
            this.m_Close.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Close.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_Close.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Close.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_Close.Location = new System.Drawing.Point(524, 11);
            this.m_Close.Name = "m_Close";
            this.m_Close.Size = new System.Drawing.Size(88, 23);
            this.m_Close.TabIndex = 15;
            this.m_Close.Text = "Close";
            this.m_Close.UseVisualStyleBackColor = true;
            this.m_Close.Click += new System.EventHandler(this.closeForm);
            // 
            // m_Title
            // 
            this.m_Title.BackColor = System.Drawing.Color.White;
            this.m_Title.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_Title.Font = new System.Drawing.Font("Microsoft Sans Serif", 12.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Title.Location = new System.Drawing.Point(0, 0);
            this.m_Title.Name = "m_Title";
            this.m_Title.Size = new System.Drawing.Size(624, 35);
            this.m_Title.TabIndex = 17;
            this.m_Title.Text = "Worker calendar for";
            this.m_Title.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_SiteName
            // 
            this.m_SiteName.BackColor = System.Drawing.Color.White;
            this.m_SiteName.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_SiteName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F);
            this.m_SiteName.Location = new System.Drawing.Point(0, 35);
            this.m_SiteName.Name = "m_SiteName";
            this.m_SiteName.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_SiteName.Size = new System.Drawing.Size(624, 20);
            this.m_SiteName.TabIndex = 27;
            this.m_SiteName.Text = "Telephone";
            this.m_SiteName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panel6
            // 
            this.panel6.Controls.Add(this.m_Close);
            this.panel6.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel6.Location = new System.Drawing.Point(0, 392);
            this.panel6.Name = "panel6";
            this.panel6.Size = new System.Drawing.Size(624, 46);
            this.panel6.TabIndex = 28;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripUpdate});
            this.toolStrip1.Location = new System.Drawing.Point(0, 55);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.toolStrip1.Size = new System.Drawing.Size(624, 25);
            this.toolStrip1.TabIndex = 31;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // toolStripUpdate
            // 
            this.toolStripUpdate.Image = global::TM.Tacho.Images.Refresh;
            this.toolStripUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripUpdate.Name = "toolStripUpdate";
            this.toolStripUpdate.Size = new System.Drawing.Size(66, 22);
            this.toolStripUpdate.Text = "Update";
            this.toolStripUpdate.Click += new System.EventHandler(this.RefreshDay);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Location = new System.Drawing.Point(0, 112);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.WhiteSmoke;
            this.splitContainer1.Panel1.Controls.Add(this.panel7);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.m_EventQueueLabel);
            this.splitContainer1.Panel2.Controls.Add(this.panel8);
            this.splitContainer1.Panel2.Controls.Add(this.panel9);
            this.splitContainer1.Panel2.Enabled = false;
            this.splitContainer1.Size = new System.Drawing.Size(624, 280);
            this.splitContainer1.SplitterDistance = 124;
            this.splitContainer1.TabIndex = 32;
            // 
            // panel7
            // 
            this.panel7.AutoScroll = true;
            this.panel7.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel7.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel7.Location = new System.Drawing.Point(0, 0);
            this.panel7.Name = "panel7";
            this.panel7.Size = new System.Drawing.Size(624, 124);
            this.panel7.TabIndex = 15;
            // 
            // m_EventQueueLabel
            // 
            this.m_EventQueueLabel.BackColor = System.Drawing.Color.White;
            this.m_EventQueueLabel.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_EventQueueLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_EventQueueLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8F, System.Drawing.FontStyle.Bold);
            this.m_EventQueueLabel.Image = ((System.Drawing.Image)(resources.GetObject("m_EventQueueLabel.Image")));
            this.m_EventQueueLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_EventQueueLabel.Location = new System.Drawing.Point(0, 0);
            this.m_EventQueueLabel.Name = "m_EventQueueLabel";
            this.m_EventQueueLabel.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.m_EventQueueLabel.Size = new System.Drawing.Size(624, 25);
            this.m_EventQueueLabel.TabIndex = 28;
            this.m_EventQueueLabel.Text = "New events to insert...";
            this.m_EventQueueLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.m_EventQueueLabel.Click += new System.EventHandler(this.expandCollapseNewEvents);
            // 
            // panel8
            // 
            this.panel8.AutoScroll = true;
            this.panel8.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel8.Controls.Add(this.m_NewWTDEvent);
            this.panel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel8.ForeColor = System.Drawing.SystemColors.ActiveCaption;
            this.panel8.Location = new System.Drawing.Point(0, 0);
            this.panel8.Name = "panel8";
            this.panel8.Size = new System.Drawing.Size(624, 110);
            this.panel8.TabIndex = 15;
            // 
            // m_NewWTDEvent
            // 
            this.m_NewWTDEvent.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_NewWTDEvent.Location = new System.Drawing.Point(100, 31);
            this.m_NewWTDEvent.Name = "m_NewWTDEvent";
            this.m_NewWTDEvent.Size = new System.Drawing.Size(379, 23);
            this.m_NewWTDEvent.TabIndex = 0;
            this.m_NewWTDEvent.AddEvent += new System.EventHandler(this.AddEventControlToNew);
            this.m_NewWTDEvent.DeleteEvent += new System.EventHandler(this.DeleteEventControlFromNew);
            this.m_NewWTDEvent.Load += new System.EventHandler(this.m_NewWTDEvent_Load);
            // 
            // panel9
            // 
            this.panel9.BackColor = System.Drawing.Color.WhiteSmoke;
            this.panel9.Controls.Add(this.m_Update);
            this.panel9.Controls.Add(this.m_Reset);
            this.panel9.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel9.Location = new System.Drawing.Point(0, 110);
            this.panel9.Name = "panel9";
            this.panel9.Size = new System.Drawing.Size(624, 42);
            this.panel9.TabIndex = 29;
            // 
            // m_Update
            // 
            this.m_Update.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_Update.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Update.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_Update.Location = new System.Drawing.Point(100, 10);
            this.m_Update.Name = "m_Update";
            this.m_Update.Size = new System.Drawing.Size(88, 23);
            this.m_Update.TabIndex = 16;
            this.m_Update.Text = "Update";
            this.m_Update.UseVisualStyleBackColor = true;
            this.m_Update.Click += new System.EventHandler(this.saveNewWTDEvent);
            // 
            // m_Reset
            // 
            this.m_Reset.Cursor = System.Windows.Forms.Cursors.Hand;
            this.m_Reset.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_Reset.ForeColor = System.Drawing.SystemColors.WindowText;
            this.m_Reset.Location = new System.Drawing.Point(194, 10);
            this.m_Reset.Name = "m_Reset";
            this.m_Reset.Size = new System.Drawing.Size(88, 23);
            this.m_Reset.TabIndex = 15;
            this.m_Reset.Text = "Reset";
            this.m_Reset.UseVisualStyleBackColor = true;
            this.m_Reset.Click += new System.EventHandler(this.AddEmptyNewInserTReset);
            // 
            // CalendarDayForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(7, 16);
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(624, 438);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.toolStrip1);
            this.Controls.Add(this.panel6);
            this.Controls.Add(this.m_SiteName);
            this.Controls.Add(this.m_Title);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MinimumSize = new System.Drawing.Size(632, 472);
            this.Name = "CalendarDayForm";
            this.Text = "Worker calendar";
            this.Load += new System.EventHandler(this.Daily_Load);
            this.panel3.ResumeLayout(false);
            this.panel6.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panel8.ResumeLayout(false);
            this.panel9.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// Single entry point for loading a day. The constructor, both day buttons, the toolbar
        /// button and a save all call it. The cursor is restored in finally even if a step throws.
        /// </summary>
        private void GatherData()
        {
            try
            {
                CommonFunctions.SetCursorToWait();

                tacho_panel_y = 0;

                // Shows the day in the current culture's long date format, replacing the
                // placeholder text.
                m_MemberName.Text = this.the_day.ToLongDateString();

                // The order matters: refresh fills recs, comments and graphList, which
                // InitialiseControls reads. The new-event rows are then cleared for the new day.
                // A load that fails closes (and so disposes) the form, and nothing more is done.
                refresh();
                if (IsDisposed) return;
                InitialiseControls();
                AddEmptyNewInserTReset();
            }
            finally { CommonFunctions.SetCursorToDefault(); }
        } 

        /// <summary>
        /// Rebuilds every day field from scratch. Stories and comments from the service are kept
        /// only when the employ map shows the worker employed that day. Queued times from the
        /// service and rows from wtd_time are always added, so recs can be non-empty on a day
        /// without employment.
        /// </summary>
        private void refresh() /// Refreshes the events for this day
        {
            string msg;

            // The window is the local calendar day converted to UTC, ending one second before 24
            // hours later: at UTC+1, local midnight becomes 23:00 UTC the previous day and the end
            // becomes 22:59:59 UTC.
            DateTime dayBeg = the_day.Date;
            DateTime dayBegUtc = dayBeg.ToUniversalTime();
            DateTime dayEndUtc = dayBegUtc.AddSeconds(24 * 3600 - 1);

            // Fresh lists each time, so a reload never keeps rows or links from the previous day.
            recs = new TM.Tacho.Story.StoryList();
            graphList = new List<string>();
            comments = new List<TM.Server.WebService4.TGComment>();

            TM.Server.WebService4.TGAccess_S service = new TM.Server.WebService4.TGAccess_S();
            try
            {
                int w_lk_code = TM.Settings.tmCache.GetMemberLkCode(mem_code, link.SqlCon);
                // Employ map for this one day, used here and by InitialiseControls to choose the
                // empty-day message.
                employMap = TM.Objects.Tacho.EmployMap.EmployMap.CreateFromServer(link.SqlCon, w_lk_code, the_day, the_day);

                TM.Server.WebService4.TGWorkerCalendarDay myday = service.SelectWorkerCalendarDay(TM.Server.ws.Main.SessionId, mem_code, the_day);
                if (employMap.IsEmployed(the_day))
                {
                    foreach (TM.Server.WebService4.TGStory mystory in myday.StoryList)
                    {
                        TM.Tacho.Story.StoryBase  r = TM.Tacho.Story.StoryBase.Create(mystory);
                        // Stories that StoryBase.Create cannot convert are dropped.
                        if (r == null) continue;
                        // Daily place records contribute their C7 value to the graph links;
                        // addMemberToGraphHistory drops duplicates.
                        if (r.RecType == TM.Tacho.Story.StoryRecordTypes.PlaceDaily) addMemberToGraphHistory(r.C7); 
                        recs.Add(r);
                    }
                    foreach (TM.Server.WebService4.TGComment myComment in myday.CommentList)
                        comments.Add(myComment);
                    // A missing service summary clears the field, so the summary control then
                    // receives null.
                    if (myday.StorySummary != null)
                    {
                        this.summary = TM.Tacho.Story.StorySummary.Create(myday.StorySummary);
                    }
                    else this.summary = null;
                }

                // Set when any queued or stored WTD time is found; only then are durations filled
                // in below.
                bool there_are_queued = false;

                foreach (TM.Server.WebService4.WTDTime myTime in myday.WTDTimeQueuedList)
                {
                    there_are_queued = true;
                    // When no record exists yet, a NoneWork record at the start of the day is
                    // added first, so the day opens before the first queued time.
                    if (recs.Count == 0) recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, TM.Objects.WTDActivty.NoneWork, the_day.Date, true));

                    // The time is treated as UTC and converted to local time, like the stored
                    // times below.
                    DateTime qt = myTime.t.ToLocalTime();
                    TM.Objects.WTDActivty qAct = TM.Objects.WtdNewTime.GetWtdActivity(myTime.act);
                    // The last argument is true for times from the service queue and false for
                    // rows read from wtd_time below.
                    recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, qAct, qt, true));
                    // A Work event also adds a Worked record at the same instant, so one Work time
                    // yields two records.
                    if (qAct == TM.Objects.WTDActivty.Work) recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, TM.Objects.WTDActivty.Worked, qt, true));
                }

                // retrieve data from database
                msg = "SELECT wtd_at,wtd_event FROM wtd_time";
                // The query uses lk_code, not mem_code, with the same UTC bounds, and both ends
                // are inclusive.
                msg += " WHERE wtd_worker=" + SqlFunc.SqlValue(lk_code);
                msg += " AND wtd_at>=" + SqlFunc.SqlValue(dayBegUtc) + " AND wtd_at<=" + SqlFunc.SqlValue(dayEndUtc);
                rrDbDataReader dr = link.SqlCon.Query(msg);
                while (dr.Read())
                    {
                    there_are_queued = true;
                    if (recs.Count == 0) recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, TM.Objects.WTDActivty.NoneWork, the_day.Date, false));

                    DateTime qt = dr.GetDateTime(0).ToLocalTime();
                    TM.Objects.WTDActivty qAct = TM.Objects.WtdNewTime.GetWtdActivity(dr.GetString(1));
                    recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, qAct, qt, false));
                    if (qAct == TM.Objects.WTDActivty.Work) recs.Add(TM.Tacho.Story.StoryBase.CreateWTD(mem_code, TM.Objects.WTDActivty.Worked, qt, false));
                }
                dr.Close();

                /// append additional info
                if (there_are_queued)
                {
                    // Sorting merges service and database records into one time sequence before
                    // durations are taken from neighbouring records.
                    recs.Sort();
                    TM.Tacho.Story.StoryBase if_prev = null;
                    foreach (TM.Tacho.Story.StoryBase r in recs)
                    {
                        // For each activity, C5 becomes the whole minutes until the next record
                        // whenever either of the two is unprocessed: 08:00 followed by 09:30 gives
                        // "90". The int cast drops the fraction, so 89.9 minutes gives "89".
                        if (if_prev != null && if_prev is TM.Tacho.Story.Activity)
                            if (r.State != TM.Tacho.Story.StoryState.Processed || if_prev.State != TM.Tacho.Story.StoryState.Processed)
                                {
                                TimeSpan ts = r.AtTimeDate.Subtract(if_prev.AtTimeDate);
                                if_prev.C5 = ((int)(ts.TotalMinutes)).ToString();
                            }
                        if_prev = r;
                    }
                    TM.Tacho.Story.StoryBase r9 = (TM.Tacho.Story.StoryBase)recs.GetLast();
                    if (r9 is TM.Tacho.Story.Activity && r9.State != TM.Tacho.Story.StoryState.Processed)
                    {
                        // The last unprocessed activity runs to the_day plus one day: with the_day
                        // at midnight, a last event at 17:15 gets "405".
                        TimeSpan ts = the_day.AddDays(1).Subtract(r9.AtTimeDate);
                        r9.C5 = ((int)(ts.TotalMinutes)).ToString();
                    }

                }
            }
            catch (Exception err)
            {
                // Context text sent with the error, naming the worker and the UTC window.
                msg = "(on member=" + mem_code.ToString();
                msg += " period=" + dayBegUtc.ToString("yyyy-MM-dd HH:mm:ss");
                msg += ".." + dayEndUtc.ToString("yyyy-MM-dd HH:mm:ss") + ")";
                string w = null; bool z = false;
                // HandleException decides whether it handles the error. When the out flag z is
                // set, refresh runs again and rebuilds every list. Otherwise the message w is
                // shown and the form closes.
                if (TM.Server.ws.Main.HandleException(err, msg, false, out w, out z))
                {
                    // server could not retreive it, try again
                    if (z) refresh(); 
                    else
                    {
                        VelvoVex.Controls.MessageBox.rrMessageBox.Show(w);
                        this.Close();
                    }
                    // Handled errors never reach the error box below.
                    return;
                }

                // couldnt process anyway, notify Administrator
                msg = VelvoVex.Language.GetText("10000000", "10000037") + Environment.NewLine;
                msg += Environment.NewLine;
                msg += err.Message;
                // Errors that were not handled show an error box with the exception and client ID,
                // and then the form closes.
                VelvoVex.Controls.MessageBox.rrErrorBox.Show(msg, VelvoVex.Language.GetText("10000000", "10000001"), err, TM.Settings.tmSettings.ClientID);
                this.Close();
            }
        }

        /// <summary>
        /// Adds a graph value at most once. Empty values and the literal "Not Downloaded" are
        /// skipped, and nothing is added before refresh has created the list.
        /// </summary>
        private void addMemberToGraphHistory(string graphFile)
        {
            if (graphList == null) return;
            if (graphFile == string.Empty) return;
            if (graphFile == "Not Downloaded") return;
            foreach (string s in graphList)
                if (s == graphFile) return;
            graphList.Add(graphFile);
        }

        // ---- form methods

        private void InitialiseControls()
        {
            // Removes every control from the previous draw before rebuilding.
            panel7.Controls.Clear();
            // Any record, including the records built from queued or stored WTD times, leads to
            // the full layout.
            if (recs.Count > 0)
            {
                displayDayActivities();
            }
            else
            {
                Label l1 = new Label();
                int r = panel7.Width - 80;
                l1.Location = new Point(40, 40);
                l1.Size = new Size(r, 20);
                l1.BorderStyle = BorderStyle.None;
                l1.Font = new Font("Microsoft Sans Serif", 10, FontStyle.Bold, GraphicsUnit.Point, ((Byte)(0)));
                l1.ForeColor = Color.Red;
                // With no records, the red message depends on whether the employ map shows the
                // worker employed that day.
                if (employMap.IsEmployed(the_day))
                    l1.Text = VelvoVex.Language.GetText("1900000000", "1900000000");
                else
                    l1.Text = VelvoVex.Language.GetText("10000000", "10000000", TM.Settings.tmCompany.CompanyName);
                panel7.Controls.Add(l1);
            }
        }

        private Color mySoftBlue = Color.FromArgb(112, 128, 144);
        private Color myHardBlue = Color.FromArgb(0, 0, 85);
        private Color mySoftYellow = Color.FromArgb(221, 221, 221);

        /// <summary>
        /// Stacks controls from the top of panel7, moving fr_y down past each one. With
        /// tacho_panel_y at 0, the summary spans 40 to 150 and a 20 px spacer gives 170. The chart
        /// ends at 340, each graph link adds 22 and another spacer adds 20. Then come the
        /// add-comment link and each comment plus 20, with 20 more after the comments. Last are a
        /// 44-high header and one 22-high row per record.
        /// </summary>
        private void displayDayActivities()
        {
            int fr_x = 40;
            int earth_y = 22;
            int fr_y = fr_x + tacho_panel_y;
            int spacer_y = 20;
            int divheader_y = 22;
            int stack_y = earth_y;
            // Controls sit 40 px in from both sides; the Top, Left and Right anchors keep that
            // margin when the panel widens.
            int total_width = panel7.ClientSize.Width - (fr_x * 2);

            TachoEventSummaryControl tc5 = new TachoEventSummaryControl();
            tc5.Location = new System.Drawing.Point(fr_x, fr_y);
            tc5.Size = new System.Drawing.Size(total_width, earth_y * 5);
            tc5.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tc5.SetTachoEvent(this.summary);
            panel7.Controls.Add(tc5);
            fr_y = fr_y + tc5.Height;
            fr_y += spacer_y;

            TachoDayChartControl tdc1 = new TachoDayChartControl();
            tdc1.Location = new System.Drawing.Point(fr_x, fr_y);
            tdc1.Size = new System.Drawing.Size(total_width, 170);
            tdc1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            tdc1.SetTachoEvent(mem_code, memberName, siteName, the_day, recs);
            panel7.Controls.Add(tdc1);
            fr_y = fr_y + tdc1.Height;

            if (graphList != null && graphList.Count > 0)
            {
                foreach (string graphFile in graphList)
                {
                    LinkLabel graphLink = new LinkLabel();
                    graphLink.Location = new System.Drawing.Point(fr_x, fr_y);
                    graphLink.Size = new System.Drawing.Size(total_width, stack_y);
                    graphLink.Text = VelvoVex.Language.GetText("48", "49", graphFile);
                    graphLink.AutoSize = true;
                    // The tag holds the graph value that OpenAnalogClick converts to an integer
                    // key.
                    graphLink.Tag = graphFile;
                    graphLink.Click += new System.EventHandler(this.OpenAnalogClick);
                    panel7.Controls.Add(graphLink);
                    fr_y = fr_y + stack_y;
                }
            }
            fr_y = fr_y + spacer_y;
            LinkLabel mytextLink = new LinkLabel();
            mytextLink = new LinkLabel();
            mytextLink.Location = new System.Drawing.Point(fr_x, fr_y);
            mytextLink.Size = new System.Drawing.Size(total_width,stack_y);
            mytextLink.Text = VelvoVex.Language.GetText("10000000", "10000000");
            mytextLink.AutoSize = true;
            // Opens the comment dialog through AddPlainTextCommentClick.
            mytextLink.Click += new System.EventHandler(AddPlainTextCommentClick);
            panel7.Controls.Add(mytextLink);
            fr_y = fr_y + stack_y;

            if (comments != null && comments.Count > 0)
            {
                foreach (TM.Server.WebService4.TGComment myComment in comments)
                {
                    // Comments with empty text get no control and take no space.
                    if (myComment.comment != string.Empty)
                    {
                        StoryCommentControl scc = new StoryCommentControl();
                        scc.Location = new System.Drawing.Point(fr_x, fr_y);
                        scc.Size = new System.Drawing.Size(total_width, earth_y);
                        scc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
                        scc.SetComment(myComment);
                        panel7.Controls.Add(scc);
                        fr_y = fr_y + scc.Height;
                        fr_y = fr_y + spacer_y;
                    }
                }
                fr_y = fr_y + spacer_y;
            }

            TachoEventHeaderControl tc = new TachoEventHeaderControl();
            tc.Location = new System.Drawing.Point(fr_x, fr_y);
            tc.Size = new System.Drawing.Size(total_width, earth_y * 2);
            tc.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
            panel7.Controls.Add(tc);
            fr_y = fr_y + tc.Height;

            foreach (TM.Tacho.Story.StoryBase r in recs)
            {
                total_width = panel7.ClientSize.Width - (fr_x * 2);
                TachoEventControl tec1 = new TachoEventControl();
                tec1.Location = new System.Drawing.Point(fr_x, fr_y);
                tec1.Size = new System.Drawing.Size(total_width, divheader_y);
                tec1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right));
                // Each row receives the link and its own record.
                tec1.SetTachoEvent(link, r);
                panel7.Controls.Add(tec1);
                fr_y = fr_y + divheader_y;
            }
            // Adds a 40 px bottom margin with an empty label placed there, so panel7's scrollable
            // area reaches past the last row by that margin.
            fr_y = fr_y + fr_x;

            Label l1 = new Label();
            l1.Text = string.Empty;
            l1.Location = new Point(fr_x, fr_y);
            panel7.Controls.Add(l1);
            
        }

        private void moveEarlier(System.Object sender, System.EventArgs e)
        {
            // Shifts the day back by one and reloads everything; GatherData also resets any
            // unsaved new-event rows.
            the_day = the_day.AddDays(-1);
            GatherData();
        }

        private void moveLater(System.Object sender, System.EventArgs e)
        {
            // Same as moveEarlier, one day forward.
            the_day = the_day.AddDays(1);
            GatherData();
        }

        private void closeForm(System.Object sender, System.EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Opens the analogue chart for the clicked link as a sibling in the same MDI parent, but
        /// only when the new form reports that it got data. Convert.ToInt32 parses the Tag string,
        /// so a non-numeric value throws; the finally block still restores the cursor.
        /// </summary>
        private void OpenAnalogClick(System.Object sender, System.EventArgs e)
        {
            int mykey = 0;
            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                if (sender is LinkLabel)
                {
                    mykey = System.Convert.ToInt32(((LinkLabel)sender).Tag);
                    frmAnalogueChart a1 = new frmAnalogueChart(link, mykey, memberName, siteName);
                    if (a1.GotData)
                    {
                        a1.MdiParent = this.MdiParent;
                        a1.Show();
                    }
                }
            }
            finally
            {
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        /// <summary>
        /// Localised captions; the title and date label set here are later replaced by the
        /// constructor and GatherData.
        /// </summary>
        private void setControlsLanguage()
        {
            m_Title.Text = VelvoVex.Language.GetText("1900000000", "1900000000");
            m_Close.Text = VelvoVex.Language.GetText("1900000000", "Close");
            m_MemberName.Text = VelvoVex.Language.GetText("1900000000", "Sat 7 Apr, 2012");
            this.Text = VelvoVex.Language.GetText("1900000000", "Worker calendar");
            m_MoveLater.Text = VelvoVex.Language.GetText("1900000000", "Later day");
            m_MoveEarlier.Text = VelvoVex.Language.GetText("1900000000", "Previous day");
        }

        private void AddPlainTextCommentClick(object sender, EventArgs e)
        {
            // Adds the new comment to the in-memory list and redraws without calling refresh; a
            // null result from the dialog changes nothing.
            TM.Server.WebService4.TGComment comment = frmComment.NewComment(this.mem_code, the_day);
            if (comment != null)
            {
                comments.Add(comment);
                InitialiseControls();
            }
        }
        private void Daily_Load(object sender, EventArgs e)
        {
        }

        // ---- add event controls

        private void AddEventControlToNew(object sender, EventArgs e)
        {
            // Inserts a new row directly below the row that raised AddEvent. Rows lower than the
            // sender move down one row height, and their tab index rises by one. The new row
            // copies the sender's size, anchor, date and event code and gets the same handlers.
            WTDEventEditControl wtd1;

            Control ctl = (Control)sender;
            foreach(Control ct in this.panel8.Controls)
            {
                if (ct.Top > ctl.Top)
                {
                    ct.Top += ct.Height;
                    ct.TabIndex++;
                }
            }

            WTDEventEditControl wtd = (WTDEventEditControl)ctl;
            wtd1 = new WTDEventEditControl();
            // Placed one row height below the sender, using the new control's own height.
            wtd1.Location = new System.Drawing.Point(ctl.Location.X, ctl.Location.Y + wtd1.Height);
            wtd1.Size = ctl.Size;
            wtd1.Anchor = ctl.Anchor;
            wtd1.TabIndex = ctl.TabIndex + 1;

            wtd1.AddEvent += new System.EventHandler(this.AddEventControlToNew);
            wtd1.DeleteEvent += new System.EventHandler(this.DeleteEventControlFromNew);
            wtd1.ResetValues(wtd.EventTime.Date, wtd.EventCode);

            panel8.Controls.Add(wtd1);

            // Controls.Add appends at the end, so the new row is moved to just after the sender.
            // This keeps collection order equal to top-to-bottom order, which validateNewEvents
            // and saveNewWTDEvent iterate.
            int in1 = panel8.Controls.IndexOf(ctl);
            panel8.Controls.SetChildIndex(wtd1, in1 + 1);
        }

        private void DeleteEventControlFromNew(object sender, EventArgs e)
        {
            // One row always stays. With more than one row, the sender is removed, and rows below
            // move up one row and drop one tab index. A sole remaining row is reset to the_day
            // instead.
            if (panel8.Controls.Count > 1)
            {
                WTDEventEditControl wtd = (WTDEventEditControl)sender;
                foreach (Control ct in this.panel8.Controls)
                {
                    if (ct.Top > wtd.Top)
                    {
                        ct.Top -= ct.Height;
                        ct.TabIndex--;
                    }
                }

                // Handlers are detached before removal, so the removed row no longer calls back
                // into this form.
                wtd.AddEvent -= new System.EventHandler(this.AddEventControlToNew);
                wtd.DeleteEvent -= new System.EventHandler(this.DeleteEventControlFromNew);

                panel8.Controls.Remove(wtd);
            }
            else
            {
                ((WTDEventEditControl)sender).ResetValues(the_day);
            }
        }

        private void expandCollapseNewEvents(object sender, EventArgs e)
        {
            if (newEventsIsExpanded())
            {
                collapseNewEvents();
            }
            else
            {
                expandNewEvents();
            }
        }

        private bool newEventsIsExpanded()
        {
            // Expanded means more than 30 px below the splitter; collapsed leaves 25 px, the
            // height of the header label.
            return splitContainer1.Height - splitContainer1.SplitterDistance > 30;
        }

        private void expandNewEvents()
        {
            // Leaves 250 px for the editor: with a 280-high container, the distance becomes 30.
            int d1 = splitContainer1.Height - 250;
            splitContainer1.SplitterDistance = d1;
            m_EventQueueLabel.Image = global::TM.Tacho.Images.CollapseEventQueue;
        }

        private void collapseNewEvents()
        {
            // With a 280-high container the distance becomes 255, leaving only the 25 px header
            // label visible.
            int d1 = splitContainer1.Height - 25;
            splitContainer1.SplitterDistance = d1;
            m_EventQueueLabel.Image = global::TM.Tacho.Images.ExpandEventQueue;
        }

        // ---- validate new events
        private bool validateNewEvents()
        {
            // Checks rows in collection order, and the first row is never marked or checked. Each
            // later row is invalid if it lies in the future. Otherwise it is valid only when
            // strictly later than the previous compared row.
            WTDEventEditControl wtd, wtdLast;
            int i = 0;

            wtdLast = null;
            wtd = null;

            foreach (object c1 in this.panel8.Controls)
            {
                wtd = (WTDEventEditControl)((Control)c1);

                if (wtdLast != null)
                {
                    if (wtd.EventTime > DateTime.Now)
                    {
                        wtd.MarkValid(false);
                        i++;
                        // A future row skips the wtdLast update, so the next row is compared with
                        // the row before it: for 08:00, a future time, then 09:00, the 09:00 row
                        // is compared with 08:00.
                        continue;
                    }
                    else
                    {
                        bool b = (wtd.EventTime > wtdLast.EventTime);
                        wtd.MarkValid(b);
                        if (!b) i++;
                    }
                }
                wtdLast = wtd;
            }
            // True only when no row failed.
            return i == 0;
        }

        // ---- save new event controls

        private void saveNewWTDEvent(object sender, EventArgs e)
        {
            // Invalid rows are already marked, so nothing is saved.
            if (validateNewEvents() == false)
            {
                return;
            }

            try
            {
                Cursor = System.Windows.Forms.Cursors.WaitCursor;
                // All rows are inserted in one transaction, so either every row is committed or
                // none are.
                link.SqlCon.BeginTransaction();

                foreach (object c1 in this.panel8.Controls)
                {
                    WTDEventEditControl wtd = (WTDEventEditControl)((Control)c1);
                    TM.Objects.WTDActivty code = wtd.EventCode;
                    // Local times are stored as UTC, matching the UTC bounds that refresh uses on
                    // wtd_time.
                    DateTime time = wtd.EventTime.ToUniversalTime();
                    TM.Objects.WtdNewTime.Create(link.SqlCon, lk_code, code, time, true);
                } 
                link.SqlCon.Commit();

                // After the commit the editor is emptied and collapsed, then the day reloads so
                // the new rows are read back from wtd_time.
                this.AddEmptyNewInserTReset();
                this.collapseNewEvents();
                this.GatherData();
            }
            finally
            {
                // If an insert throws, Commit is never reached, so the live transaction is rolled
                // back here and the exception then leaves the handler.
                if (link.SqlCon.TransactionLive)link.SqlCon.Rollback(); 
                Cursor = System.Windows.Forms.Cursors.Default;
            }
        }

        private void AddEmptyNewInserTReset(object sender, EventArgs e)
        {
            // Reset button: clears the rows and collapses the editor.
            this.AddEmptyNewInserTReset();
            this.collapseNewEvents();
        }

        private void AddEmptyNewInserTReset()
        {
            // Walks from the last index down because rows are removed during the loop. With three
            // rows, indexes 2 and 1 are removed, and index 0, now the only row, is reset to
            // the_day.
            for (int i = panel8.Controls.Count - 1; i >= 0; i--)
            {
                this.DeleteEventControlFromNew(panel8.Controls[i], new EventArgs());
            }
        }

        private void RefreshDay(object sender, EventArgs e)
        {
            // The toolbar Update button reloads the current day.
            this.GatherData();
        }

        private void m_NewWTDEvent_Load(object sender, EventArgs e)
        {
            
        }
    }
}
