/*
 * Holds one infringement entry: a short id, two text fields and a timestamp.
 */
using System;

namespace TM.Tacho.Digital
{
	public struct InfringementRecord
	{
		public Int16 id;
		public String descript;
		public String details;
		public DateTime t;
	}
}
