/*
 * Snapshots a DriverHours into an XML-serializable object and restores one from it. The
 * constructor copies into public fields the three epoch states, the infringements, the activities
 * from today, the rest logs, the rest compensation and the domestic HGV and PSV state.
 * DriverHours.Xml2File and Xml2String serialize that object. After deserialization, WriteBack
 * pushes the fields into a DriverHours in a fixed order: the first activity, then the epochs,
 * infringements, logs, compensation and domestic state, then the remaining activities.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	public class DHXmlSerializer
	{
		/// <summary>
		/// Restores the first saved activity: sets the current external activity id, then feeds the
		/// week epoch an Other activity lasting the activity's iWeek2Rest minutes at the current
		/// time.
		/// </summary>
		private static void copyAct(ref DriverHours reqDH, ref Activity act)
		{
			reqDH.activityExternal = act.activityExternal;
			reqDH.eWeek.activity(
				EDrive.Other, act.iWeek2Rest, ECrew.Single, reqDH.dtCurrentTime);
		}

		private static void getEpoch1(ref DriverHours reqDH, ref DHXmlSerializer_Ep ep)
		{
			// reset also runs resetExtras and zeroes iEpochNo, so the saved epoch number is
			// written afterwards.
			reqDH.ePeriod.reset(ep.iDrive, ep.iRest, ep.iOther, ep.activityExternal);
			reqDH.ePeriod.Epoch_Number = ep.iEpochNo;
		}

		private static void getEpoch2(ref DriverHours reqDH, ref DHXmlSerializer_Ep2 ep)
		{
			reqDH.eDay.reset(ep.iDrive, ep.iRest, ep.iOther, ep.activityExternal);
			reqDH.eDay.iExtDriveTimeOverall = ep.TimeOth;
			reqDH.eDay.iExtOtherTimeOverall = ep.iOtherExt;
			reqDH.eDay.Epoch_Number = ep.iEpochNo;
			reqDH.eDay.setXml(ep.xdays);
		}

		private static void getEpoch3(ref DriverHours reqDH, ref DHXmlSerializer_Ep3 ep)
		{
			reqDH.eWeek.reset(ep.iDrive, ep.iRest, ep.iOther, ep.activityExternal);
			reqDH.eWeek.iExtDayCount = ep.iExtDayCount;
			reqDH.eWeek.iShortDayRestCount = ep.iShortDayRestCount;
			reqDH.eWeek.iDriveLast = ep.iDriveLast;
			reqDH.eWeek.Epoch_Number = ep.iEpochNo;
			reqDH.eWeek.iWeek2Rest = ep.iWk2Rest;
			reqDH.eWeek.iWeeklyRest = ep.iXtraRest;
			reqDH.eWeek.setXml(ep.xdays);
            reqDH.weekRestStats.setFromXml(ep.wstats);
		}

		private static void copyInfringements(ref DriverHours reqDH, ref Infringements_Xml xml)
		{
			reqDH.infinge.setXml(xml);
		}

		/// <summary>
		/// Each log restorer returns without change on null, so the DriverHours keeps its existing
		/// log when the XML lacks that element.
		/// </summary>
		private static void copyDayRestsXml(ref DriverHours reqDH, ref DayRestLog_Xml xml)
		{
			if (xml == null)
				return;
			reqDH.dayRestLog.setXml(xml);
		}

        private static void copyDayRestsXml(ref DriverHours reqDH, ref DayRestLogV2_Xml xml)
        {
            if (xml == null)
                return;
            reqDH.dayRestLog.setXml(xml);
        }

        private static void copyWeekRestsXml(ref DriverHours reqDH, ref WeekRestLog_Xml xml)
        {
            if (xml == null)
                return;
            reqDH.weekRestLog.setXml(xml);
        }

		private static void copyRestCompensationXml(ref DriverHours reqDH, ref RestCompensation_Xml xml)
		{
			if (xml == null)
				return;
			reqDH.restCompensation.setXml(xml);
		}

		#region Variables

		[XmlElementAttribute("Time")]
		public int iTimeAbs = 0;
		[XmlArrayItem(typeof(bool))]
		[System.Xml.Serialization.XmlArray]
		private bool[] bInfinge = new bool[16];

		/// <summary>
		/// Legacy form of the day rest log; dayRestLogV2 holds the newer form, and the constructor
		/// writes both.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem(typeof(DayRestLog_Xml.DayRestLog_XmlNode))]
		public DayRestLog_Xml.DayRestLog_XmlNode[] dayRestLog;
        public DayRestLogV2_Xml dayRestLogV2;

        [System.Xml.Serialization.XmlArrayItem(typeof(WeekRestLog_Xml.WeekRestLog_XmlNode))]
        public WeekRestLog_Xml.WeekRestLog_XmlNode[] weekRestLog;

		public DHXmlSerializer_Ep ep1;
		public DHXmlSerializer_Ep2 ep2;
		public DHXmlSerializer_Ep3 ep3;
		public Infringements_Xml infringementsXML;
		public RestCompensation_Xml restCompensationXML;
		public telvavel.dh.dh_07.DomesticHgv.DomesticHgvXml domesticHgvXml;
		public telvavel.dh.dh_07.DomesticPsvXml domesticPsvXml;

		[System.Xml.Serialization.XmlArrayItem(typeof(Activity))]
		public Activity[] xmlActs;
		#endregion


		/// <summary>
		/// The parameterless constructor lets XmlSerializer create the instance while
		/// deserializing.
		/// </summary>
		public DHXmlSerializer()
		{
		}

		public DHXmlSerializer(DriverHours what)
		{
			iTimeAbs = what.TimeAbs;

			ep1 = new DHXmlSerializer_Ep(what.ePeriod);
			ep2 = new DHXmlSerializer_Ep2(what.eDay);
			ep3 = new DHXmlSerializer_Ep3(what.eWeek);

			// Infringements
			bInfinge = what.infinge.asBoolArray();

			// Acts
			Activity[] acts = what.activities.getActivitiesFromToday();
			// Copied into a new array so the snapshot does not share the array returned by
			// getActivitiesFromToday.
			xmlActs = new Activity[acts.Length];
			for (int i = 0; i < acts.Length; i++)
				xmlActs[i] = acts[i];

			dayRestLog = what.dayRestLog.getXml();
            dayRestLogV2 = what.dayRestLog.getXmlV2();

            weekRestLog = what.weekRestLog.getXml();

			restCompensationXML = new RestCompensation_Xml(what.restCompensation);

			infringementsXML = new Infringements_Xml(ref what.infinge);

			domesticHgvXml = what.domesticHgv.getXml();
			domesticPsvXml = what.domesticPsv.getXml();
		}

		/// <summary>
		/// Overwrites the state of reqDH; the DriverHours XML constructor calls it on a freshly
		/// built instance.
		/// </summary>
		public void WriteBack(DriverHours reqDH)
		{
			// When xmlActs is empty there is no first activity to replay.
			if (xmlActs.Length > 0)
				copyAct(ref reqDH, ref xmlActs[0]);

			//Inject EP1
			getEpoch1(ref reqDH, ref ep1);

			//Inject EP2
			getEpoch2(ref reqDH, ref ep2);

			//Inject EP3
			getEpoch3(ref reqDH, ref ep3);

			//Infringements
			reqDH.infinge.setFromBool(bInfinge);


			// The legacy form is applied first, so when V2 is present its setXml call runs last.
			copyDayRestsXml(ref reqDH, ref dayRestLog);
            if (dayRestLogV2 != null)
            {
                copyDayRestsXml(ref reqDH, ref dayRestLogV2);
            }
            

			copyWeekRestsXml(ref reqDH, ref weekRestLog);

			copyRestCompensationXml(ref reqDH, ref restCompensationXML);

			copyInfringements(ref reqDH, ref infringementsXML);

			// Domestic HGV export has to be tacked on after the EPs due to the epoch resets
			reqDH.domesticHgv.setXml(domesticHgvXml);

			reqDH.domesticPsv.setXml(domesticPsvXml);

			// Starts at 1 because element 0 was applied through copyAct; the rest are added with
			// add2 only after all counters are restored.
			for (int i = 1; i < xmlActs.Length; i++)
                reqDH.activities.add2(xmlActs[i]);

		}
	}
}
