using System;
using System.Collections;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    /// <summary>
    /// A class to hold a deserialised data file from the VU
    /// </summary>
    public class VU : IImage
    {
        /// <summary>
        /// Constant VUFileHeaderByte 0x76
        /// </summary>
        [XmlIgnore]
        public const byte VUFileHeaderByte = 0x76;

        /// <summary>
        /// An ArrayList of VU trep objects.
        /// These should inherit from VuTrepBase.
        /// </summary>
        [XmlArrayItem(typeof(VuTrepOverview))]
        [XmlArrayItem(typeof(VuTrepActivity))]
        [XmlArrayItem(typeof(VuTrepEventsFaults))]
        [XmlArrayItem(typeof(VuTrepDetailedSpeed))]
        [XmlArrayItem(typeof(VuTrepTechnicalData))]
        [XmlArrayItem(typeof(VuTrepCardDownload))]
        [XmlArrayItem(typeof(VuTrep))]
        public ArrayList VuTreps;

        /// <summary>
        /// Any notes added to the object as it is deserialised,
        /// such as encountering unknown bytes.
        /// </summary>
        public string VuNotes;

        /// <summary>
        /// VU data file image flags
        /// </summary>
        public ImageFlags ImageFlags;

        #region Constructors

        /// <summary>
        /// Default constructor
        /// </summary>
        public VU()
        {
        }

        /// <summary>
        /// Parameterised constructor
        /// </summary>
        /// <param name="imageFlags">Image flags</param>
        public VU(ImageFlags imageFlags)
        {
            this.ImageFlags = imageFlags;
            this.VuNotes = string.Empty;
        }

        #endregion

        /// <summary>
        /// Reads a vu .ddd file into the current object.
        /// </summary>
        /// <param name="imageFlags">Image flags</param>
        /// <param name="r">The PackedAlignedReader</param>
        /// <param name="readSig">If to read signatures or not</param>
        /// <returns>The current object</returns>
        public static VU Read(ImageFlags imageFlags, PackedAlignedReader r, bool readSig)
        {
            VU vu = new VU(imageFlags);
            // A fresh list for each call, so a returned VU holds only the blocks from this read.
            vu.VuTreps = new ArrayList();

            // A value of -1 means no header byte is pending. Any other value is the position of
            // the last header byte seen.
            long headerPosition = -1;
            long packetStartPosition = r.Position;

            //Look for the headers
            while (r.Position < r.Length)
            {
                byte b = r.ReadByte();

                if (headerPosition != -1)
                {
                    if (Enum.IsDefined(typeof(VUTrepID), (int)b) == false)
                    {
                        //Sometimes a download can store junk in the gaps.
                        //Do not throw an exception, just absorb it for now.
                    }
                    headerPosition = -1;
                }

                if (headerPosition == -1 && b == VUFileHeaderByte)
                {
                    headerPosition = r.Position - 1;
                }
            }

            // The position must be restored, or the second loop would start at the end of the
            // stream and read nothing.
            r.Position = packetStartPosition;

            //Read the treps!
            while (r.Position < r.Length)
            {
                byte b = r.ReadByte();
                // Zero stands for no block ID read yet. The resync loops below test it with
                // Enum.IsDefined.
                VUTrepID vuFileID = (VUTrepID)0;

                if (b == VUFileHeaderByte)
                {
                    vuFileID = (VUTrepID)r.ReadByte();
                }
                else
                {
                    // we are out of sync
                    vu.VuNotes += "Missing header (bad recording or bad VU read): " + r.Position;
                    // Saved so the byte-by-byte scan below can start again from here if the first
                    // scan fails.
                    long packetStartAfterSyncLossPos = r.Position;
                    try
                    {
                        // Resync: read one byte at a time until a header byte with a defined
                        // block ID turns up. Running past the end throws, and the catch below
                        // handles that.
                        while (b != VUFileHeaderByte || 
                               Enum.IsDefined(typeof(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID), vuFileID) == false)
                        {
                            b = r.ReadByte();

                            if (b == VUFileHeaderByte)
                            {
                                vuFileID = (VUTrepID)r.ReadByte();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Rescan one byte at a time from the point where sync was lost. If this
                        // also runs past the end, the exception escapes VU.Read.
                        r.Position = packetStartAfterSyncLossPos;
                        while (b != VUFileHeaderByte ||
                               Enum.IsDefined(typeof(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID), vuFileID) == false)
                        {
                            b = r.ReadByte();

                            if (b == VUFileHeaderByte)
                            {
                                vuFileID = (VUTrepID)r.ReadByte();
                            }
                        }
                    }
                }

                // This only fails if neither path found a header byte. After the resync, b is
                // always the header byte.
                if (b != VUFileHeaderByte)
                {
                    throw new DigitalTachoException("Not a VU file - wrong header");
                }

                if (Enum.IsDefined(typeof(VUTrepID), vuFileID) == false)
                {
                    throw new DigitalTachoException(string.Format("Unexpected Trep ID ({0}) in VuTrep", vuFileID.ToString()));
                }

                VuTrep trep = null;

                // Saved only to be reported in the note if the block read fails.
                long packetStartPos = r.Position;
                try
                {
                    switch (vuFileID)
                    {
                        // Each block type has an old ID and a Gen2 ID, and both go to the same
                        // reader.
                        case VUTrepID.Control:
                        case VUTrepID.Gen2Control:
                            trep = VuTrepOverview.Read(r, readSig);
                            break;
                        case VUTrepID.Activity:
                        case VUTrepID.Gen2Activity:
                            trep = VuTrepActivity.Read(r, readSig);
                            break;
                        case VUTrepID.Events:
                        case VUTrepID.Gen2Events:
                            trep = VuTrepEventsFaults.Read(r, readSig);
                            break;
                        case VUTrepID.Speed:
                        case VUTrepID.Gen2Speed:
                            trep = VuTrepDetailedSpeed.Read(r, readSig);
                            break;
                        case VUTrepID.Calibration:
                        case VUTrepID.Gen2Calibration:
                            trep = VuTrepTechnicalData.Read(r, readSig);
                            break;
                        case VUTrepID.CardDownload:
                            trep = VuTrepCardDownload.Read(imageFlags, r, readSig);
                            break;
                        case VUTrepID.OddballCrashDump:
                            // This block ID ends the read at once. Any later bytes are ignored,
                            // and the blocks read so far are returned.
                            return vu;
                        default:
                            // An ID that is defined but has no case only adds a note. Reading then
                            // goes on from the byte after that ID.
                            string s = "Unexpected vuFileID: " + r.Position + " " + vuFileID;
                            vu.VuNotes += s;
                            break;
                    }

                    if (trep != null)
                    {
                        // Only blocks that parsed fully are added. A failed block leaves a note
                        // and adds nothing.
                        vu.VuTreps.Add(trep);
                    }
                }
                catch
                {
                    // A failing block is not retried. Reading goes on from wherever the reader
                    // stopped, and if that is not a header byte, the resync path runs.
                    string s = "Exception at " + r.Position + " reread from " + packetStartPos;
                    vu.VuNotes += s;
                }
            }

            return vu;
        }

        /// <summary>
        /// Generate an XML string of the current object
        /// </summary>
        /// <param name="ns">An optional XML namespace parameter</param>
        /// <returns>XML string</returns>
        public string GetXML(string ns = null)
        {
            return GenericSerialiser.SerialiseObject(ESerialiser.xml, this, ns);
        }

        /// <summary>
        /// Generate a Json string of the current object
        /// </summary>
        /// <returns>Json string</returns>
        public string GetJson()
        {
            return GenericSerialiser.SerialiseObject(ESerialiser.json, this);
        }

        /// <summary>
        /// Get the image flags
        /// </summary>
        /// <returns>Image flags associated with this data file</returns>
        public ImageFlags GetImageFlags()
        {
            return this.ImageFlags;
        }

        /// <summary>
        /// GetCardIccIdentification
        /// </summary>
        /// <returns>CardIccIdentification</returns>
        public CardIccIdentification GetCardIccIdentification()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetCardDrivingLicenceInformation
        /// </summary>
        /// <returns>CardDrivingLicenceInformation</returns>
        public CardDrivingLicenceInformation GetCardDrivingLicenceInformation()
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// GetIdentification
        /// </summary>
        /// <returns>Identification</returns>
        public Identification GetIdentification()
        {
            throw new NotImplementedException();
        }
    }
}
