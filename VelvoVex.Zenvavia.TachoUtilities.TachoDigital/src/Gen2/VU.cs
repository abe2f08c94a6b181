/*
 * Parses a vehicle unit download into a list of typed blocks. Read loops until the reader reaches
 * its length, expecting each block to start with the header byte and an ID byte. It dispatches on
 * that ID to the matching block reader, collects the result in VuTreps, and records each block's
 * sequence number and kind in VuTrepTypes. When a header is missing, Read scans forward to the
 * next header with a defined ID. When a block reader throws, the failure goes into VuNotes and the
 * loop carries on from wherever the reader stopped. The finished object can be serialised to XML
 * or JSON.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2
{
    public class VU : IImage, VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.IVuImage
    {
        /// <summary>
        /// Every block in the stream is expected to begin with this byte, followed by one byte
        /// giving the block's ID.
        /// </summary>
        [XmlIgnore] public const byte VUFileHeaderByte = 0x76;


        // fields
        [XmlArrayItem(typeof (VuTrepOverview))]
        [XmlArrayItem(typeof (VuTrepActivities))]
        [XmlArrayItem(typeof (VuTrepEventsFaults))]
        [XmlArrayItem(typeof (VuTrepDetailedSpeed))]
        [XmlArrayItem(typeof (VuTrepTechnicalData))]
        [XmlArrayItem(typeof (VuTrepCardDownload))]
        [XmlArrayItem(typeof (VuTrep))]
        public ArrayList VuTreps;
        /// <summary>
        /// Free text collecting the resync, unexpected-ID and exception messages from Read, in the
        /// order they occur.
        /// </summary>
        public string VuNotes;
        public ImageFlags ImageFlags;
        /// <summary>
        /// Gets one entry for each block whose reader returned, holding the block's 1-based
        /// sequence number and a kind name.
        /// </summary>
        public List<TrepType> VuTrepTypes;
        // constructors
        public VU()
        {
        }

        /// <summary>
        /// Read uses this constructor. The parameterless one leaves every field unset;
        /// XmlSerializer needs a public parameterless constructor to create the object.
        /// </summary>
        public VU(ImageFlags imageFlags) {
            ImageFlags = imageFlags;
            VuNotes = "";
        }



        // methods
        public static VU Read(ImageFlags imageFlags, PackedAlignedReader r, bool readSig) {
            var whole = new VU(imageFlags) {VuTrepTypes = new List<TrepType>()};


            // whole and vu refer to the same object: blocks go into vu.VuTreps, while notes and
            // types go on whole.
            var vu = whole;
            vu.VuTreps = new ArrayList();
            // trepseq goes up once per loop pass, including passes that resync or fail, so a
            // TrepType Pos of 3 means the third pass, not the third block kept.
            var trepseq=0;
            while (r.Position < r.Length) {
                trepseq++;
                var b = r.ReadByte();
                // Stays 0 until an ID byte is read.
                var vuFileID = (VUTrepID) 0;
                if (b == VUFileHeaderByte)
                {
                    vuFileID = (VUTrepID) r.ReadByte();
                }
                else {
                    // Resync. The search reads on byte by byte from the current position and
                    // stops at a header byte whose following ID is defined.
                    vu.VuNotes += ("Missing header (bad recording or bad VU read): " + r.Position);
                    // position is just past the byte that was not a header.
                    var position = r.Position;
                    // Running off the end restarts the scan from the saved position. An exception
                    // in that scan is not caught and leaves Read.
                    try
                    {
                        // After a header byte whose ID is undefined, scanning resumes at the byte
                        // after that ID, so a header byte sitting in the ID position is not itself
                        // tried as a header.
                        while (!((b == VUFileHeaderByte) && (Enum.IsDefined(typeof(VUTrepID), vuFileID))))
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
                        r.Position = position;
                        while (!((b == VUFileHeaderByte) && (Enum.IsDefined(typeof(VUTrepID), vuFileID))))
                        {
                            b = r.ReadByte();
                            if (b == VUFileHeaderByte)
                            {
                                vuFileID = (VUTrepID)r.ReadByte();
                            }
                        }

                    }
                }
                if (b != VUFileHeaderByte) {
                    throw new DigitalTachoException("Not a VU file - wrong header");
                }
                
                // On the direct path the ID byte is used unchecked; an undefined ID falls to the
                // default case below, which adds a note.
                if ( !Enum.IsDefined(typeof (VUTrepID), vuFileID)) {
                    Console.WriteLine("Unexpected Trep ID ({0}) in VuTrep", vuFileID.ToString());
                }
                VuTrep trep = null;
                // prePosition is the offset just after the ID byte, where the block body starts;
                // only the exception note uses it.
                var prePosition = r.Position;
                try {
                    // Each generation's ID for a kind maps to the same reader; the overview,
                    // activity and technical data readers also receive the ID itself.
                    switch (vuFileID) {
                        case VUTrepID.Control:
                        case VUTrepID.Gen2Control:
                        case VUTrepID.Gen2v2Control:
                        {
                            trep = VuTrepOverview.Read(r, readSig, vuFileID);
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepOverview"
                            });
                            break;
                        }
                        case VUTrepID.Activity:
                        case VUTrepID.Gen2Activity:
                        case VUTrepID.Gen2v2Activity:
                        {
                            trep = new VuTrepActivities(VuTrepActivity.Read(r, readSig, vuFileID));
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepActivity"
                            });
                            break;
                        }
                        case VUTrepID.Events:
                        case VUTrepID.Gen2Events:
                        case VUTrepID.Gen2v2Events:
                        {
                            trep = VuTrepEventsFaults.Read(r, readSig);
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepEventsFaults"
                            });
                            break;
                        }
                        case VUTrepID.Speed:
                        case VUTrepID.Gen2Speed:
                        case VUTrepID.Gen2v2Speed:
                            trep = VuTrepDetailedSpeed.Read(r, readSig);
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepDetailedSpeed"
                            });
                            break;

                        case VUTrepID.Calibration:
                        case VUTrepID.Gen2Calibration:
                        case VUTrepID.Gen2v2Calibration:
                        {
                            trep = VuTrepTechnicalData.Read(r, readSig, vuFileID);
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepTechnicalData"
                            });
                            break;
                        }
                        case VUTrepID.CardDownload:
                            trep = VuTrepCardDownload.Read(imageFlags, r, readSig);
                            whole.VuTrepTypes.Add(new TrepType
                            {
                                Pos = trepseq,
                                TypeName = "VuTrepCardDownload"
                            });
                            break;
                        // Returns at once with the blocks read so far; bytes after this ID are not
                        // parsed.
                        case VUTrepID.OddballCrashDump:
                            // it is not possible to read the remainder of the file
                            return whole;

                        // An unknown ID adds nothing to VuTreps or VuTrepTypes; the next pass
                        // reads on from the byte after the ID and goes through the resync path
                        // unless that byte is a header.
                        default:
                        {
                            var s = ("Unexpected vuFileID: " + r.Position + " " + vuFileID);
                            whole.VuNotes += s ;
                            break;
                        }
                    }

                    if (trep != null) {
                        vu.VuTreps.Add(trep);
                    }
                } catch {

                    // The reader is not moved back to prePosition, so the next pass starts where
                    // the failed read stopped and resyncs if that byte is not a header.
                    var em = ("Exception at " + r.Position+ " reread from "+prePosition);
                    whole.VuNotes += em;
                }
            }
            // Reached once the reader's position reaches its length.
            return whole;
        }
        /// <summary>
        /// ns is passed through to the serialiser unchanged; it defaults to null.
        /// </summary>
        public string GetXML(string ns = null)
        {
            return GenericSerialiser.SerialiseObject( ESerialiser.xml,this,ns);
        }
        public string GetJson()
        {
            return GenericSerialiser.SerialiseObject(ESerialiser.json, this);

        }

        public ImageFlags GetImageFlags()
        {
            return ImageFlags;
        }

        /// <summary>
        /// Returns the live list, not a copy; it is null on an object built with the parameterless
        /// constructor.
        /// </summary>
        public ArrayList GetVuTreps()
        {
            return VuTreps;
        }

        public EImageType GetImageType()
        {
            return EImageType.VU;
        }

        public CardIccIdentification GetCardIccIdentification()
        {
            throw new NotImplementedException();
        }

        public CardDrivingLicenceInformation GetCardDrivingLicenceInformation()
        {
            throw new NotImplementedException();
        }

        public Identification GetIdentification()
        {
            throw new NotImplementedException();
        }
    }
}
