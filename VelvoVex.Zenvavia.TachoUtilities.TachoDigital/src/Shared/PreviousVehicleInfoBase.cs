/*
 * Base for previous vehicle records: reads the vehicle registration and then the card withdrawal
 * time. Read is virtual so a derived record can read further fields after these two.
 */
using System;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public abstract class PreviousVehicleInfoBase : IReadable
	{
		#region Serialised Fields
    public VehicleRegistrationIdentification VehicleRegistrationIdentification;
    public TimeReal CardWithdrawalTime;
    #endregion
				
		public virtual void Read(PackedAlignedReader r)
    {
      this.VehicleRegistrationIdentification = VehicleRegistrationIdentification.Read(r);
      CardWithdrawalTime = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
    }
	}
}
