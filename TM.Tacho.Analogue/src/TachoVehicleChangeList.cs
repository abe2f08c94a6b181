/*
 * A UserControl that lists the vehicles of an AnalogueImage as stacked TachoVehicleChange rows,
 * with a single Add button. It follows the same pattern as the event list: SetAnaloguImage stores
 * the chart and rebuilds the rows, and rows report their selection through setCurrentTachoControl.
 * Adding and editing go through VehicleChangeForm, which is given the stored linkage and the
 * chart's start-of-duty date, and the rows are rebuilt afterwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using VelvoVex;
using TM.Objects.Tacho;

namespace TM.Tacho.Analogue
{
	/// <summary>
	/// The vehicles driven on a chart, one TachoVehicleChange row each, added and edited through
	/// VehicleChangeForm.
	/// </summary>
	public class TachoVehicleChangeList : UserControl
	{
		private Linkage L;
		private AnalogueImage anImg;
		private TachoVehicleChange currentControl;
		private Panel panVehicles;
		private Button btnInsert;

		public TachoVehicleChangeList()
		{
			panVehicles = new Panel { Dock = DockStyle.Fill, AutoScroll = true };
			// This control has no Edit button; EditEvent is public for callers outside it.
			btnInsert = new Button { Text = Language.GetText("word.add", "Add"), Dock = DockStyle.Bottom };
			btnInsert.Click += (s, e) => InsertEvent();
			Controls.Add(panVehicles);
			Controls.Add(btnInsert);
		}

		public void SetLinkage(Linkage link)
		{
			L = link;
		}

		public void SetAnaloguImage(AnalogueImage ai)
		{
			anImg = ai;
			reloadVehicles();
		}

		public bool ButtonsEnabled
		{
			// Changes are allowed only when there is a chart that is neither read-only nor
			// audited.
			get { return anImg != null && !anImg.ReadOnly && !anImg.IsAudited; }
		}

		public void SetButtons()
		{
			btnInsert.Enabled = ButtonsEnabled;
		}

		private void reloadVehicles()
		{
			panVehicles.SuspendLayout();
			panVehicles.Controls.Clear();
			currentControl = null;
			if (anImg != null)
			{
				int y = 0;
				foreach (AnalogueVehicle av in anImg.VehicleList)
				{
					// Deleted vehicles stay in VehicleList but get no row.
					if (av.IsDeleted)
						continue;
					TachoVehicleChange tvc = new TachoVehicleChange();
					tvc.SetAnalogueVehicle(av);
					tvc.SetVehicleList(this);
					tvc.Location = new Point(0, y);
					tvc.Width = panVehicles.ClientSize.Width;
					tvc.Anchor = AnchorStyles.Left | AnchorStyles.Right | AnchorStyles.Top;
					y += tvc.Height;
					panVehicles.Controls.Add(tvc);
				}
			}
			panVehicles.ResumeLayout();
			SetButtons();
		}

		internal void setCurrentTachoControl(TachoVehicleChange tvc)
		{
			if (currentControl != null && currentControl != tvc)
				currentControl.SetCurrentContol(false);
			// SetButtons is not called here, because Add does not depend on the selection.
			currentControl = tvc;
		}

		public void SelectFirstControl()
		{
			if (panVehicles.Controls.Count > 0)
				panVehicles.Controls[0].Focus();
		}

		public void SelectLastControl()
		{
			if (panVehicles.Controls.Count > 0)
				panVehicles.Controls[panVehicles.Controls.Count - 1].Focus();
		}

		/// <summary>Edits the current vehicle change in VehicleChangeForm.</summary>
		public void EditEvent()
		{
			if (currentControl == null || !ButtonsEnabled)
				return;
			AnalogueVehicle av = currentControl.analogueVehicle;
			using (VehicleChangeForm form = new VehicleChangeForm(L, anImg, anImg.StartDutyDate))
			{
				form.SetVehicle(av);
				form.ShowDialog(this);
				if (form.VehicleOk)
				{
					// Five values from the dialog are written onto the existing vehicle object.
					av.VehicleCode = form.VehicleCode;
					av.StartTime = form.StartTime;
					av.StartOdometer = form.StartOdometer;
					av.EndOdometer = form.EndOdometer;
					av.ActualDistance = form.ActualDistance;
					reloadVehicles();
				}
			}
		}

		public void InsertEvent()
		{
			if (!ButtonsEnabled)
				return;
			using (VehicleChangeForm form = new VehicleChangeForm(L, anImg, anImg.StartDutyDate))
			{
				// No vehicle is passed to the dialog, so it opens empty; VehicleList.Insert builds
				// the new entry from the five values.
				form.ShowDialog(this);
				if (form.VehicleOk)
				{
					anImg.VehicleList.Insert(form.VehicleCode, form.StartTime, form.StartOdometer, form.EndOdometer, form.ActualDistance);
					reloadVehicles();
				}
			}
		}
	}
}
