/*
 * Reads an array of certificates whose count and per-record size come from the base header. Each
 * certificate is read with that same size.
 */
using System;
using System.Collections.Generic;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
	/// <summary>
	/// Array of member state certificates.
	/// </summary>
	public class MemberStateCertificateArray : Shared.RecordArrayBase<Certificate>
	{
		public MemberStateCertificateArray ()
		{
		}

		public override void Read (PackedAlignedReader r)
		{
			base.Read (r);

			// A second instance copies the header values, and the loop takes its count and record
			// size from that copy.
			MemberStateCertificateArray msz = new MemberStateCertificateArray ();
			msz.NoOfRecords = this.NoOfRecords;
			msz.RecordSize = this.RecordSize;
			msz.RecordType = this.RecordType;

			Records = new List<Certificate> ();

			// Data
			for (int i = 0; i < msz.NoOfRecords; i++) {
				Certificate cert = new Certificate ();

				cert = Certificate.Read (r, msz.RecordSize);

				Records.Add (cert);
			}
		}
	}
}
