/*
 * Parses a vehicle unit download into a VU. A loop reads two header bytes per block: the fixed
 * byte 0x76, then a file ID. It hands the same reader to the matching block type's Read, which
 * consumes that block's bytes. Parsed blocks collect in vuTreps in file order. Problems go into
 * vuNotes as text instead of stopping the parse. When a block does not start with 0x76, the reader
 * scans forward for the next 0x76 followed by a defined VUFileID.
 */
namespace TachoDigital {
    using System;
    using System.Xml.Serialization;
    using System.Collections;
    /// <summary>
    /// VU file.
    /// </summary>
    public class VU {
        [XmlIgnore]
        public const byte VUFileHeaderByte = 0x76;  // 118					
        /// <summary>
        /// Each listed type lets XmlSerializer handle that element type in this untyped ArrayList,
        /// so a block type added to the switch in Read also needs an entry here to serialize.
        /// </summary>
        [XmlArrayItem(typeof(TachoDigital.VuTrepOverview))]
        [XmlArrayItem(typeof(TachoDigital.VuTrepActivity))]
        [XmlArrayItem(typeof(TachoDigital.VuTrepDetailedSpeed))]
        [XmlArrayItem(typeof(TachoDigital.VuTrepEventsFaults))]
        [XmlArrayItem(typeof(TachoDigital.VuTrepTechnicalData))]
        [XmlArrayItem(typeof(TachoDigital.VuTrep))]
        [XmlArrayItem(typeof(TachoDigital.VuTrepCardDownload))]
        public ArrayList vuTreps;
        // User defined fields
        public string vuNotes;
        public VU() {
            // Read appends every note to this string, so a VU parsed without problems ends with an
            // empty string rather than null.
            vuNotes = string.Empty;
        }
        /// <summary>
        /// Returns once the reader reaches its length, or at once on a crash-dump ID. An undefined
        /// ID straight after a 0x76 byte throws DigitalTachoException out of this method, while a
        /// block whose read fails is only noted and skipped.
        /// </summary>
        public static VU Read(PackedAlignedReader r, bool readSig) {
            byte header;
            VUFileID fileID;
            VuTrep trep;
            long sss;
            VU v = new VU();
            v.vuTreps = new ArrayList();
            // In some cases the structure is not perfectly aligned.
            // (an extra 00 in FSN 13x/14x/VU_20050101_20050109.ddd - 
            // PublicKey unsupported or just tracking incomplete)
            // Handle this by trying to seek onwards until we find a known header.
            while (r.Position < r.Length) {
                header = r.ReadByte();
                fileID = VUFileID.Empty;
                if (header == VUFileHeaderByte) {
                    fileID = (VUFileID) r.ReadByte();
                } else {
                    // The position is read after the stray byte was consumed, so the note points
                    // one byte past it.
                    v.vuNotes += "\n[!!!] Unaligned data at: " + r.Position;
                    sss = r.Position;
                    try {
                        // First scans on byte by byte from here. Running past the end throws,
                        // which switches to the byte-by-byte rescan below.
                        while(!(
                            header == VUFileHeaderByte &&
                            (Enum.IsDefined(typeof(VUFileID), (int) fileID))
                            )
                            ) {
                            header = r.ReadByte();
                            // A 0x76 followed by an undefined ID consumes both bytes, so the scan
                            // resumes after the ID byte.
                            if (header == VUFileHeaderByte) {
                                fileID = (VUFileID) r.ReadByte();
                            }
                        }
                    } catch (Exception) {
                        // Restarts from where the first scan began and walks one byte at a time.
                        // If no valid header is found before the end, the read exception escapes
                        // to the caller.
                        r.Position = sss;
                        while(!(
                            header == VUFileHeaderByte &&
                            (Enum.IsDefined(typeof(VUFileID), (int) fileID))
                            )
                            ) {
                            header = r.ReadByte();
                            if (header == VUFileHeaderByte) {
                                fileID = (VUFileID) r.ReadByte();
                            }
                        }
                    }
                }				
                if (header != VUFileHeaderByte)
                    throw new DigitalTachoException("Unknown data not FileSeg structure 0x76");
                // Only the direct path can fail here, since both scans exit only on a valid pair.
                // A 0x76 with an undefined ID therefore ends the whole parse rather than starting
                // a rescan.
                if (!Enum.IsDefined(typeof(VUFileID), (int) fileID))
                    throw new DigitalTachoException("Unknown FileID not in VUFileID enum");
                trep = null;
                sss = r.Position;
                try {
                    switch (fileID) {
                        case VUFileID.Control:
                            trep = VuTrepOverview.Read(r, readSig);
                            break;
                        case VUFileID.Activity:
                            trep = VuTrepActivity.Read(r, readSig);
                            break;
                        case VUFileID.Events:
                            trep = VuTrepEventsFaults.Read(r, readSig);
                            break;
                        case VUFileID.Speed:
                            trep = VuTrepDetailedSpeed.Read(r, readSig);
                            break;
                        case VUFileID.Calibration:
                            trep = VuTrepTechnicalData.Read(r, readSig);
                            break;
                        case VUFileID.CardDownload:
                            trep = VuTrepCardDownload.Read(r, readSig);
                            break;
                        // Any bytes after this ID are left unread and no note is added.
                        case VUFileID.OddballCrashDump:
                            return v;
                        // A defined ID with no reader here consumes no body bytes. The next loop
                        // pass reads what follows as a new header, going through the rescan if it
                        // does not start with 0x76.
                        default:
                            string notes = "[!!!] unsupported VUfileID at " + r.Position + ", type " + fileID;
                            v.vuNotes += notes;
                            break;
                    }
                    if (trep != null)
                        v.vuTreps.Add(trep);
                } catch {
                    string notes = "[!!!] couldn't read complete " + r.Position + " [ie signature] start of trep at: " + sss;
                    v.vuNotes += notes;
                }
            }
            return v;
        }
    }          
}
