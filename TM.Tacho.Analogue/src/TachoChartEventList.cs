/*
 * A UserControl that lists the events of an AnalogueImage as stacked TachoChartEvent rows above a
 * bar of buttons. SetAnaloguImage stores the chart and rebuilds the rows. Each row reports its
 * selection through setCurrentTachoControl, which decides whether Edit and Delete are enabled.
 * Add, Edit and Delete go through frmEventEdit, together with the linkage that SetLinkage stored,
 * and rebuild the rows afterwards. The Auto, Manual and Mode-misuse controls only raise events for
 * the hosting form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using TM.Objects.Tacho;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// The events of a chart, one TachoChartEvent row each, with the buttons that analyse the chart
	/// (automatic or manual), add, edit and delete events and report mode misuse.
	/// </summary>
	public class TachoChartEventList : UserControl
	{
		private Linkage L;
		private AnalogueImage anImg;
		private TachoChartEvent currentControl;
		/// <summary>
		/// This is the crew state given to a newly proposed event; it stays DriverSingle until
		/// SetDefaultEventState changes it.
		/// </summary>
		private ActivityStates defaultEventState = ActivityStates.DriverSingle;
		/// <summary>
		/// The field starts at 0, so without a call to SetNewEventTime a new event is proposed at
		/// midnight.
		/// </summary>
		private int newEventMinutes;
		private Panel panEvents;
		private FlowLayoutPanel panButtons;
		private Button btnAuto, btnManual, btnInsert, btnEdit, btnDelete;
		private CheckBox chkModeMisuse;

		public event EventHandler AutoAnalyseClick;
		public event EventHandler ManualAnalyseClick;
		public event EventHandler ModeMisuseClick;

		public TachoChartEventList()
		{
			panEvents = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
			panButtons = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 30 };
			// Auto and Manual only pass the click on with this control as sender; the subscriber
			// does the analysis.
			btnAuto = button(Language.GetText("ta.alog.tcel.auto", "Auto"), (s, e) => { if (AutoAnalyseClick != null) AutoAnalyseClick(this, e); });
			btnManual = button(Language.GetText("ta.alog.tcel.manual", "Manual"), (s, e) => { if (ManualAnalyseClick != null) ManualAnalyseClick(this, e); });
			btnInsert = button(Language.GetText("word.add", "Add"), (s, e) => InsertEvent());
			btnEdit = button(Language.GetText("word.edit", "Edit"), (s, e) => EditEvent());
			btnDelete = button(Language.GetText("word.delete", "Delete"), (s, e) => deleteEvent());
			// button() adds each button to the bar as it is made, so the bar reads Auto, Manual,
			// Add, Edit, Delete, then this checkbox.
			chkModeMisuse = new CheckBox { Text = Language.GetText("ta.alog.tcel.misuse", "Mode misuse"), AutoSize = true };
			// This handler listens to Click rather than CheckedChanged, so SetDisplay setting
			// Checked does not raise ModeMisuseClick.
			chkModeMisuse.Click += (s, e) => { if (ModeMisuseClick != null) ModeMisuseClick(this, e); };
			panButtons.Controls.Add(chkModeMisuse);
			Controls.Add(panEvents);
			Controls.Add(panButtons);
		}

		private Button button(string text, EventHandler click)
		{
			Button b = new Button { Text = text, AutoSize = true };
			b.Click += click;
			panButtons.Controls.Add(b);
			return b;
		}

		public void SetLinkage(Linkage link)
		{
			L = link;
		}

		public void SetAnaloguImage(AnalogueImage ai)
		{
			anImg = ai;
			ReloadEvents();
		}

		public void SetDefaultEventState(ActivityStates state)
		{
			defaultEventState = state;
		}

		/// <summary>Events can be changed while the chart is held by this user and not audited.</summary>
		public bool ButtonsEnabled
		{
			get { return anImg != null && !anImg.ReadOnly && !anImg.IsAudited; }
		}

		public void SetButtons()
		{
			bool enabled = ButtonsEnabled;
			btnAuto.Enabled = btnManual.Enabled = btnInsert.Enabled = enabled;
			// Edit and Delete also need a selected row.
			btnEdit.Enabled = btnDelete.Enabled = enabled && currentControl != null;
			chkModeMisuse.Enabled = enabled;
		}

		public void SetDisplay()
		{
			// SetDisplay refreshes the checkbox and repaints the existing rows without rebuilding
			// them.
			if (anImg != null)
				chkModeMisuse.Checked = anImg.Events.ModeMisuseDetected;
			ReDrawControls();
		}

		/// <summary>One row per event of the chart, in time order.</summary>
		public void ReloadEvents()
		{
			panEvents.SuspendLayout();
			panEvents.Controls.Clear();
			// Rebuilding drops the selection, so Edit and Delete stay disabled until a row reports
			// itself again.
			currentControl = null;
			if (anImg != null)
			{
				int y = 0;
				foreach (AnalogueEvent ae in anImg.Events.EventList)
				{
					TachoChartEvent tce = new TachoChartEvent();
					tce.SetAnalogueEvent(ae);
					tce.SetEventList(this);
					// Each row is placed at the total height of the rows above it; for example,
					// three rows of height 20 sit at y 0, 20 and 40.
					tce.Location = new Point(0, y);
					// Each row starts at the panel's current width and is anchored left and right,
					// so it follows later resizing.
					tce.Width = panEvents.ClientSize.Width;
					tce.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
					y += tce.Height;
					panEvents.Controls.Add(tce);
				}
			}
			panEvents.ResumeLayout();
			SetButtons();
		}

		public void ReDrawControls()
		{
			foreach (Control c in panEvents.Controls)
				c.Invalidate();
		}

		internal void setCurrentTachoControl(TachoChartEvent tce)
		{
			// The previous row loses its current state only when a different row is chosen;
			// choosing the same row again leaves it as it is.
			if (currentControl != null && currentControl != tce)
				currentControl.SetCurrentContol(false);
			currentControl = tce;
			SetButtons();
		}

		public void SelectFirstControl()
		{
			if (panEvents.Controls.Count > 0)
				panEvents.Controls[0].Focus();
		}

		public void SelectLastControl()
		{
			if (panEvents.Controls.Count > 0)
				panEvents.Controls[panEvents.Controls.Count - 1].Focus();
		}

		/// <summary>The time (minutes from midnight) that the next added event starts at, e.g. from a click on the disc.</summary>
		public void SetNewEventTime(int minutes)
		{
			newEventMinutes = minutes;
		}

		/// <summary>Edits the current event in frmEventEdit; the chart keeps what the dialog gives back.</summary>
		public void EditEvent()
		{
			if (currentControl == null || !ButtonsEnabled)
				return;
			AnalogueEvent ae = currentControl.analogueEvent;
			using (frmEventEdit form = new frmEventEdit(L, anImg))
			{
				form.SetEvent(ae);
				form.ShowDialog(this);
				// Changes are applied only when the dialog reports EventOk; otherwise the event is
				// left untouched.
				if (form.EventOk)
				{
					// The values are written onto the existing event object, and the rows are then
					// rebuilt so they show the new values.
					ae.EventTime = form.EventTime;
					ae.Mode = form.Mode;
					ae.ActivityState = form.Crew;
					ReloadEvents();
				}
			}
		}

		public void InsertEvent()
		{
			if (!ButtonsEnabled)
				return;
			using (frmEventEdit form = new frmEventEdit(L, anImg))
			{
				// The proposal is an Available event at newEventMinutes past midnight on 1 January
				// 1900; for example, SetNewEventTime(570) gives 09:30.
				form.SetEvent(new AnalogueEvent(anImg.Events, AnalogueEventModes.Available, new DateTime(1900, 1, 1).AddMinutes(newEventMinutes), string.Empty, false, defaultEventState));
				form.ShowDialog(this);
				if (form.EventOk)
				{
					// The proposed object itself is not added; InsertNewEvent is given the
					// dialog's time, mode and crew.
					anImg.Events.InsertNewEvent(form.EventTime, form.Mode, form.Crew);
					ReloadEvents();
				}
			}
		}

		private void deleteEvent()
		{
			// Delete also requires the event's CanDelete; otherwise the click does nothing.
			if (currentControl != null && ButtonsEnabled && currentControl.analogueEvent.CanDelete)
			{
				currentControl.analogueEvent.Delete();
				ReloadEvents();
			}
		}
	}
}
