using System;
using System.Xml.Serialization;
using telvavel.dh.dh;

namespace telvavel.dh.dh_07
{
	/// <summary>Base class for epochs - starting methods.</summary>
	public abstract class Epoch : EpochBase
	{
		//only used by driverhours
		[XmlIgnore]
		protected DriverHours main;
		public Epoch(int iDrive, int iRest, int iOther, DriverHours main, long activityExternal) 
			: base(iDrive, iRest, iOther, activityExternal)
		{
			this.main = main;
		}

		/// <summary>Children implement this to extend the reset method.</summary>
		protected abstract void resetExtras();
		internal virtual void rePop(DHXmlSerializer xml)
		{}

		/// <summary>
		/// Restores totals, as on load. Unlike newEpoch, it sets the epoch number to 0, so callers
		/// set Epoch_Number afterwards.
		/// </summary>
		public void reset(int iDrive, int iRest, int iOther, long activityExternal)
		{
			this.iDrive = iDrive;
			this.iRest = iRest;
			this.iOther = iOther;
			this.activityExternal = activityExternal;

			resetExtras();
			iEpochNo = 0;
		}

		#region newEpoch methods

		/// <summary>
		/// Starts the next epoch. The pre-hook runs before the totals are replaced, so it can still
		/// read the old epoch's values.
		/// </summary>
		public void newEpoch(int iDrive, int iRest, int iOther, long activityExternal)
		{
			newEpochPreExtra();

			this.iDrive = iDrive;
			this.iRest = iRest;
			this.iOther = iOther;
			this.activityExternal = activityExternal;

			newEpochExtra();
			iEpochNo++;
		}

		/// <summary>children may wish to override this method, but it's not
		/// strictly necessary.</summary>
		protected virtual void newEpochPreExtra(){}

		/// <summary>children implement this to extend the newEpoch method.</summary>
		protected abstract void newEpochExtra();
		#endregion

abstract public void activity(EDrive drive, int iMinutes, ECrew crew, DateTime dt);
abstract public int getExcessDrive();
abstract public int getExcessRest();


	}
}
