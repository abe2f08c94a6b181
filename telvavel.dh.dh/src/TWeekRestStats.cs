using System;
using System.Xml.Serialization;

namespace telvavel.dh.dh
{
	// Week rest statistics used after the run has ended, and may be
	// sent back to dhClient for use in the graphical weeks display.
	public class TWeekRestStats
	{
		public TWeekRestStats()
		{
		}

		/// <summary>
		/// Serialised as XML attributes rather than child elements.
		/// </summary>
		[XmlAttribute] 
		public int weekRestLength;
		
		[XmlAttribute] 
		public DateTime startRest;


	}
}
