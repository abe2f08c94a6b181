/*
 * A card fault record whose fields are read entirely by CardFaultRecordBase; it adds ordering by
 * fault begin time, where a null time sorts before a set one.
 */
using System;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardFaultRecord : CardFaultRecordBase, IComparable<CardFaultRecord>
	{
    public override void Read(PackedAlignedReader r)
    {
      base.Read(r);
    }
    
    public int CompareTo(CardFaultRecord other)
    {
    	return Nullable.Compare(FaultBeginTime.Time, other.FaultBeginTime.Time);
    }
    public override string ToString()
    {
    	return string.Format("[CardFaultRecord: FaultType={0}, FaultBeginTime={1}, FaultEndTime={2}, FaultVehicleRegistration={3}]", new object [] {FaultType.ToString(), FaultBeginTime.ToString(), FaultEndTime.ToString(),FaultVehicleRegistration.ToString()});
			
    }
		
    
	}
}
