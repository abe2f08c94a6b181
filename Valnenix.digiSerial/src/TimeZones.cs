/*
 * Builds the time zone list. It starts with four fixed entries from resources with IDs 0 to 3,
 * then adds entries parsed from bytes laid out as an ID byte, name bytes and a terminating zero.
 */
using Microsoft.VisualBasic;
using System;
using Valnenix.System;

namespace Valnenix.digiSerial{

public class TimeZones : global::System.Collections.ArrayList
{
	
	internal TimeZones(byte[] b)
	{
		Add(new TimeZone(0, My.Resources.Resources.TimeZone0));
		Add(new TimeZone(1, My.Resources.Resources.TimeZone1));
		Add(new TimeZone(2, My.Resources.Resources.TimeZone2));
		Add(new TimeZone(3, My.Resources.Resources.TimeZone3));

		int id = 0;
		string name = "";
		
		for (int i = 0; i < b.Length; i++) {
			// For example, bytes {10, n1, 0} add ID 10 with a name from n1. An ID byte of 0 is
			// read as no entry, and a trailing entry without its zero is dropped.
			if (id == 0) {
				id = b[i];
			} else {
				if (b[i] == 0) {
					Add(new TimeZone(id, name));
					id = 0; name = "";
				} else {
					name += ByteArray.ToOctetString(b, i, 1);
				}
			}
		}
		
	}
}

}
