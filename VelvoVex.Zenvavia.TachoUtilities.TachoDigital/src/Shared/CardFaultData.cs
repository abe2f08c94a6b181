/*
 * Reads a card's fault area as two consecutive groups of noOfFaultsPerType records each. Records
 * whose fault type, begin time and end time values are all zero are dropped, and the rest are
 * sorted by begin time. A group is kept only if something remains, so CardFaultRecords may hold
 * zero, one or two lists, and a list's index does not tell which group it came from.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared
{
	public class CardFaultData
	{
    #region Serialised Fields
    public List<List<CardFaultRecord>> CardFaultRecords;
    #endregion
    #region Internal Fields
    private static List<CardFaultRecord> _internalList;
    #endregion
		
		#region Constructors
		public CardFaultData()
		{
		}
    
		public static CardFaultData Read(PackedAlignedReader r, int noOfFaultsPerType)
		{
    	var ret = new CardFaultData() { CardFaultRecords = new List<List<CardFaultRecord>>()};
    	
    	for (int i = 0; i < 2; i++)
    	{
    		var _internalList = new List<CardFaultRecord>();
    		for (var j = 0; j < noOfFaultsPerType; j++)
    		{
    			var newRec = new CardFaultRecord();
    			newRec.Read(r);
    			
    			// Check if record is valid - if all fields are invalid then not valid to add to list
    			if ((byte)newRec.FaultType.Val != 0 || newRec.FaultBeginTime.Val != 0 || newRec.FaultEndTime.Val != 0)
    			{
    				_internalList.Add(newRec);
    			}
    			_internalList.Sort();
    		}
    		if (_internalList.Count>0)
    		{
    			ret.CardFaultRecords.Add(_internalList);
    		}
    	}
    	return ret;
		}
		#endregion

    
		public override string ToString()
		{
			// The count shown is the number of group lists, not of records.
			var ret = string.Format("[CardFaultData: Number Of records:{0}]", CardFaultRecords !=null ? CardFaultRecords.Count().ToString() : "0") ;
			return ret;
		}		

    
	}
}
