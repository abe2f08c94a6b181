/*
 * A flag that clears itself when read more than 1440 minutes after it was set, timed by the owning
 * DriverHours clock, which must be assigned before IsSet is used. Only the public fields take part
 * in XML serialization.
 */
namespace telvavel.dh.dh_07
{
	using System.Xml.Serialization;

	public class DayFlag
	{
		[XmlIgnore]
		public int TimeSet
		{
			get
			{
				return iTimeSet;
			}

			set
			{
				iTimeSet = value;
			}
		}

		[XmlIgnore]
		public bool IsSet
		{
			get
			{
				if (bSet && dh.TimeAbs - iTimeSet > 24 * 60)
				{
					bSet = false;
				}
				return bSet;
			}

			set
			{
				if (value)
				{
					iTimeSet = dh.TimeAbs;
				}
				bSet = value;
			}
		}

		public int iTimeSet = 0;
		public bool bSet = false;
		[XmlIgnore]
		internal DriverHours dh;

		public DayFlag(DriverHours dh)
		{
			this.dh = dh;
		}

		public DayFlag()
		{
		}
	}
}
