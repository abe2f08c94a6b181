using System;
using System.Collections;
using System.Xml.Serialization;

namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    /// <summary>
    /// A Gen1 vehicle-unit download: the transfer blocks in the order they appear in the data, plus
    /// free-text notes on anything odd met while reading.
    /// </summary>
    public class VU : VelvoVex.Zenvavia.TachoUtilities.TachoDigital.IImage
    {

        [XmlIgnore]
        // used to mark the start of Trep data
        public const byte VUFileHeaderByte = 0x76;

        /// <summary>
        /// XmlSerializer only writes items of these listed types from the untyped ArrayList, so a
        /// new block type needs its own entry here or serialisation fails.
        /// </summary>
        [XmlArrayItem(typeof(VuTrepOverview))]
        [XmlArrayItem(typeof(VuTrepActivity))]
        [XmlArrayItem(typeof(VuTrepEventsFaults))]
        [XmlArrayItem(typeof(VuTrepDetailedSpeed))]
        [XmlArrayItem(typeof(VuTrepTechnicalData))]
        [XmlArrayItem(typeof(VuTrepCardDownload))]
        [XmlArrayItem(typeof(VuTrep))]
        public System.Collections.ArrayList VuTreps;

        public string VuNotes; // Used to add notes when something odd happens.

        public ImageFlags ImageFlags;

        public VU() { }
        public VU(ImageFlags imageFlags)
        {
            ImageFlags = imageFlags;
            // Notes start empty so they can be appended to. The parameterless constructor leaves
            // them null.
            VuNotes = "";
        }
        /// <summary>
        /// Reads blocks until the reader is exhausted. Each block is a 0x76 header byte, then an ID
        /// byte, then the block body and, if readSig is set, a 128-byte signature.
        /// </summary>
        public static VU Read(ImageFlags imageFlags, PackedAlignedReader r, bool readSig)
        {
            var res = new VU(imageFlags);
            res.VuTreps = new ArrayList();

            // Each pass consumes one header and one block. A block that throws is noted, and the
            // loop carries on from wherever the reader stopped.
            while (r.Position < r.Length)
            {
                Byte vuHeader = r.ReadByte();
                // Stays 0 unless an ID byte has been read after a header byte.
                VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID vuFileID = 0;
                if (vuHeader == VUFileHeaderByte)
                {
                    vuFileID = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID)r.ReadByte();
                }
                else
                {
                    // Normally we should be at the right position in the file for this header.
                    // If not, then we are either reading part of the hash, or we got out of sync at some point before.
                    // Lets walk through byte by byte until we find another header
                    // That should keep us synched.
                    res.VuNotes += "Missing header (bad recording or bad VU read): " + r.Position;

                    // Kept so the byte-by-byte scan below can restart here if the first scan
                    // runs off the end.
                    long startPos = r.Position;

                    try
                    {
                        while ((vuHeader != VUFileHeaderByte) || (!Enum.IsDefined(typeof(Shared.VUTrepID), vuFileID)))
                        {
                            // A header byte followed by an undefined ID does not stop the scan.
                            vuHeader = r.ReadByte();
                            if (vuHeader == VUFileHeaderByte)
                            {
                                vuFileID = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID)r.ReadByte();
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Fallback once the scan has thrown past the end: rescan one byte at a
                        // time from the first bad header. If this scan also reaches the end, the
                        // exception leaves Read.
                        r.Position = startPos;
                        while ((vuHeader != VUFileHeaderByte) || (!Enum.IsDefined(typeof(Shared.VUTrepID), vuFileID)))
                        {
                            vuHeader = r.ReadByte();
                            if (vuHeader == VUFileHeaderByte)
                            {
                                vuFileID = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID)r.ReadByte();
                            }
                        }
                    }
                }
                if (vuHeader != VUFileHeaderByte)
                {
                    throw new DigitalTachoException("Not a VU file - wrong header");
                }
                // An undefined ID right after a valid header is fatal. Only the resync path skips
                // such pairs.
                if (!Enum.IsDefined(typeof(Shared.VUTrepID), vuFileID))
                {
                    throw new DigitalTachoException(string.Format("Unexpected Trep ID ({0}) in VuTrep", vuFileID.ToString()));
                }

                VuTrep trep = null;

                // Recorded only for the note written if the block fails to parse.
                long candidateStartPos = r.Position;

                // Exception catching might need to be reviewed to 
                // deal with a file that has been corrupted somewhere along the way.
                try
                {

                    switch (vuFileID)
                    {
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.Control:
                            {
                                trep = VuTrepOverview.Read(r, readSig);
                                break;
                            }
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.Activity:
                            {
                                trep = VuTrepActivity.Read(r, readSig);
                                break;
                            }
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.Events:
                            {
                                trep = VuTrepEventsFaults.Read(r, readSig);
                                break;
                            }
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.Speed:
                            {
                                trep = VuTrepDetailedSpeed.Read(r, readSig);
                                break;
                            }
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.Calibration:
                            {
                                trep = VuTrepTechnicalData.Read(r, readSig);
                                break;
                            }
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.CardDownload:
                            {
                                trep = VuTrepCardDownload.Read(imageFlags, r, readSig);
                                break;
                            }
                        // A crash-dump block ends the read. Blocks already read are returned and
                        // any bytes after it are never examined.
                        case VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.VUTrepID.OddballCrashDump:
                            return res;
                        default:
                            {
                                string vuNotes = "Unexpected vuFileID: " + r.Position + " " + vuFileID;
                                res.VuNotes += vuNotes;
                                break;
                            }
                    }

                    // trep stays null only for the default case, so nothing is added for it.
                    if (trep != null)
                        res.VuTreps.Add(trep);
                }
                catch
                {
                    // A block that fails is noted rather than thrown. The next pass starts at the
                    // reader's current position, and the header check resyncs from there.
                    string vuNotes = "Exception at " + r.Position + " reread from " + candidateStartPos;
                    res.VuNotes += vuNotes;
                }

            }
            return res;
        }

        public string GetXML(string ns = null)
        {
            return Shared.GenericSerialiser.SerialiseObject(Shared.ESerialiser.xml, this, ns);
        }

        public string GetJson()
        {
            return Shared.GenericSerialiser.SerialiseObject(Shared.ESerialiser.json, this);
        }

        public ImageFlags GetImageFlags()
        {
            return ImageFlags;
        }
    }
}
