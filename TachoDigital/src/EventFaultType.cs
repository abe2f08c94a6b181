/*
 * Holds a one-byte event or fault type code read from a packed reader, plus a range grouping
 * derived from it.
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
	public class EventFaultType {
		[XmlAttribute] public TachoDigital.EventFaultTypeCode val;
		/// <summary>
		/// The range keeps only the high four bits of the code: a code of 0x23 yields 0x20, so
		/// every code from 0x20 to 0x2F shares one range.
		/// </summary>
		public TachoDigital.EventFaultTypeRange range { get { return (TachoDigital.EventFaultTypeRange) (((byte) val) & 0xF0); } }

		// Parameterless constructor required for XML serialization
		public EventFaultType() {}

		public static TachoDigital.EventFaultType Read(TachoDigital.PackedAlignedReader r) {
			TachoDigital.EventFaultType o = new TachoDigital.EventFaultType();
			o.val = (TachoDigital.EventFaultTypeCode) r.ReadByte();
			return o;
		} } }
