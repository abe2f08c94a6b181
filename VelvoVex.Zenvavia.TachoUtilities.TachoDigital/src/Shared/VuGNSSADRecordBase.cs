/*
 * Common part of vehicle unit GNSS records: a timestamp, then the card number and generation in
 * the driver slot and in the co-driver slot, read in that order. Records order by timestamp, a
 * null time first.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public abstract class VuGNSSADRecordBase : IReadable, IComparable<VuGNSSADRecordBase>
	{
    #region Serialised Fields
    public TimeReal TimeStamp;
    public FullCardNumberAndGeneration CardNumberAndGenDriverSlot;
    public FullCardNumberAndGeneration CardNumberAndGenCoDriverSlot;
    #endregion
		
    public virtual void Read(PackedAlignedReader r)
    {
      TimeStamp = TimeReal.Read(r, TimeReal.ETimeLength.DateTime);
      CardNumberAndGenDriverSlot = FullCardNumberAndGeneration.Read(r);
      CardNumberAndGenCoDriverSlot = FullCardNumberAndGeneration.Read(r);
    }
    
    public int CompareTo(VuGNSSADRecordBase other)
    {
    	return Nullable.Compare(TimeStamp.Time, other.TimeStamp.Time);
    }    
  }
}
