/*
 * Holds a certificate's holder authorisation: a six-byte application identifier followed by an
 * equipment type. The static Read decodes those fields at the current stream position. The
 * instance override first lets the base class consume its part and then reuses the static Read to
 * fill this object.
 */
using System;
using System.Xml.Serialization;

using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;



using Newtonsoft.Json;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    public class CertificateHolderAuthorisation : CertificateContentBase
    {
        public byte[] TachographApplicationID;
        public EquipmentType EquipmentType;

        public CertificateHolderAuthorisation () {}

        public static  CertificateHolderAuthorisation Read (PackedAlignedReader r) {
            CertificateHolderAuthorisation certificateHolderAuthorisation = new CertificateHolderAuthorisation ();
            certificateHolderAuthorisation.TachographApplicationID = r.ReadBytes (6);
            certificateHolderAuthorisation.EquipmentType = EquipmentType.Read (r);
            return certificateHolderAuthorisation;
        }

        /// <summary>
        /// The Gen2 form: the same fields behind a certificate content header.
        /// </summary>
        public override void Read(PackedAlignedReader r, int? length)
        {
            // The base read must run first so that the stream sits at the application identifier
            // when the static Read begins.
            base.Read(r, length);
            var cha = Read(r);
            TachographApplicationID = cha.TachographApplicationID;
            EquipmentType = cha.EquipmentType;
        }

        public override string ToString ()
        {
            // The byte array prints as its type name, not its contents.
            return String.Format ("[CertificateHolderAuthorisation: TachographApplicationID={0}, EquipmentType={1}]", this.TachographApplicationID.ToString (), this.EquipmentType.ToString ()); 
        }

    }
}
