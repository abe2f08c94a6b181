/*
 * Holds a calendar date read as three BCD parts, year, month and day, and exposes them to XML as
 * one combined attribute.
 */
using System.Xml;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Configuration.Assemblies;
using System.Runtime.CompilerServices;
using System.Runtime.Versioning;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using System.Runtime.Remoting.Services;

namespace TachoDigital
{
	public class Datef {
		[XmlIgnore] public TachoDigital.BCDString year;
		[XmlIgnore] public TachoDigital.BCDString month;
		[XmlIgnore] public TachoDigital.BCDString day;
		/// <summary>
		/// Only this combined string reaches XML, since the parts carry XmlIgnore; parts with
		/// values 2024, 03 and 07 give 2024-03-07.
		/// </summary>
		[XmlAttribute] public string val {
			get { 
				return string.Format("{0}-{1}-{2}", year.val,month.val,day.val);
			}
			// The setter discards its input, so deserialising XML does not refill year, month or
			// day.
			set {}
		}

		// Parameterless constructor required for XML serialization
		public Datef() {}

		public static TachoDigital.Datef Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.Datef o = new TachoDigital.Datef();
			o.year = TachoDigital.BCDString.Read(r,4);
			o.month = TachoDigital.BCDString.Read(r,2);
			o.day = TachoDigital.BCDString.Read(r,2);
			return o;
} } }
