/*
 * Parses a Gen1 vehicle unit download into a list of transfer blocks. Each block starts with the
 * header byte 0x76 followed by an ID byte. Read picks the matching block parser for that ID and
 * stores the result in VuTreps, and records the block's sequence number and type name in
 * VuTrepTypes. The block's raw bytes, minus the signature, go into Data. When a header is missing,
 * Read scans forward to the next valid header. Failures in a single block are appended to VuNotes,
 * so the remaining blocks can still be read.
 */
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using Newtonsoft.Json;


namespace VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1
{
    using System;
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
    using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;

    /// <summary>
    /// Base of every transfer block: Data holds the bytes the block's parser consumed, and
    /// Signature holds its 128 signature bytes when they were read.
    /// </summary>
    public class VuTrep
    {
        [XmlIgnore]
        public byte[] Signature;
        [XmlIgnore]
        public byte[] Data;

        /// <summary>
        /// Signature itself is left out of XML, so this Base64 form is what XML output carries; the
        /// setter discards its value, so reading XML back never restores Signature.
        /// </summary>
        public string ValString
        {
            get { return Signature == null ? null : Convert.ToBase64String(Signature); }
            set { /* leave blank */}
        }
    }

    public class VU : IImage, IVuImage
    {
        [XmlIgnore]
        public const byte VUFileHeaderByte = 0x76;

        /// <summary>
        /// The XmlArrayItem list tells XmlSerializer which concrete block types may appear in the
        /// untyped ArrayList.
        /// </summary>
        [JsonProperty, XmlArrayItem(typeof(VuTrepOverview))]
        [XmlArrayItem(typeof(VuTrepActivities))]
        [XmlArrayItem(typeof(VuTrepEventsFaults))]
        [XmlArrayItem(typeof(VuTrepDetailedSpeed))]
        [XmlArrayItem(typeof(VuTrepTechnicalData))]
        [XmlArrayItem(typeof(VuTrepCardDownload))]
        [XmlArrayItem(typeof(VuTrep))]
        public ArrayList VuTreps;

        public string VuNotes;

        public ImageFlags ImageFlags;

        /// <summary>
        /// Gets one entry per stored block, pairing the block's sequence number with its type name.
        /// </summary>
        public List<TrepType> VuTrepTypes;

        public VU() { }

        public VU(ImageFlags imageFlags)
        {
            ImageFlags = imageFlags;
            // VuNotes starts empty so that Read can append messages to it.
            VuNotes = "";
        }

        public static VU Read(ImageFlags imageFlags, PackedAlignedReader r, bool readSig)
        {
            var vu = new VU(imageFlags) {VuTrepTypes = new List<TrepType>(), VuTreps = new ArrayList()};

            long startPos = -1;
            long fileStartPos = r.Position;
            while (r.Position < r.Length)
            {
                var c = r.ReadByte();
                if (startPos != -1)
                {
                    var tmp = Enum.IsDefined(typeof (VUTrepID), (int) c);
                    startPos = -1;
                }

                if (startPos == -1 && c == VUFileHeaderByte)
                {
                    startPos = r.Position - 1;
                }
            }

            // Parsing restarts from the position the reader had when Read was called.
            r.Position = fileStartPos;
            // Counts every pass through the loop, including passes that store no block, so the
            // recorded Pos values can skip numbers.
            int trepseq = 0;
            while (r.Position < r.Length)
            {
                trepseq++;
                var headerByte = r.ReadByte();
                VUTrepID fileId = 0;
                if (headerByte == VUFileHeaderByte)
                    fileId = (VUTrepID) r.ReadByte();
                else
                {
                    // Notes are appended without separators; the number is the reader position
                    // just after the unexpected byte.
                    vu.VuNotes += "Missing header (bad recording or bad VU read): " + r.Position;
                    long recStartPos = r.Position;
                    try
                    {
                        // Advances byte by byte until a header byte is followed by an ID defined
                        // in VUTrepID, leaving the reader just after that ID.
                        while (headerByte != VUFileHeaderByte || !Enum.IsDefined(typeof (VUTrepID), fileId))
                        {
                            headerByte = r.ReadByte();
                            if (headerByte == VUFileHeaderByte)
                                fileId = (VUTrepID) r.ReadByte();
                        }
                    }
                    catch (Exception)
                    {
                        // On an exception, rewinds to where the scan began and runs the same scan
                        // again; an exception here escapes Read.
                        r.Position = recStartPos;
                        while (headerByte != VUFileHeaderByte || !Enum.IsDefined(typeof (VUTrepID), fileId))
                        {
                            headerByte = r.ReadByte();
                            if (headerByte == VUFileHeaderByte)
                                fileId = (VUTrepID) r.ReadByte();
                        }
                    }
                }

                // Both checks repeat the conditions the scan stops on, so a header that was read
                // directly still has its ID validated.
                if (headerByte != VUFileHeaderByte)
                    throw new DigitalTachoException("Not a VU file - wrong header");
                if (!Enum.IsDefined(typeof (VUTrepID), fileId))
                {
                    throw new DigitalTachoException(String.Format("Unexpected Trep ID ({0}) in VuTrep", fileId.ToString()));
                }

                VuTrep vt = null;

                // From here, fileStartPos marks the first byte after the block ID and is only used
                // in the failure note.
                fileStartPos = r.Position;
                r.ClearDataRead(); //limit DataRead to 1 VuTrep
                try
                {
                    switch (fileId)
                    {
                        case VUTrepID.Control:
                            vt = VuTrepOverview.Read(r, readSig);
                            // The first 388 bytes of the overview, which match the two 194-byte
                            // certificates read first, are dropped from DataRead, so this block's
                            // Data starts after them.
                            r.DataRead.RemoveRange(0, 388);
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepOverview"});
                            break;

                        case VUTrepID.Activity:
                            // The single activity day is wrapped in a one-item VuTrepActivities,
                            // but its TypeName entry says VuTrepActivity.
                            vt = new VuTrepActivities(VuTrepActivity.Read(r, readSig));
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepActivity"});
                            break;

                        case VUTrepID.Events:
                            vt = VuTrepEventsFaults.Read(r, readSig);
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepEventsFaults"});
                            break;

                        case VUTrepID.Speed:
                            vt = VuTrepDetailedSpeed.Read(r, readSig);
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepDetailedSpeed"});
                            break;

                        case VUTrepID.Calibration:
                            vt = VuTrepTechnicalData.Read(r, readSig);
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepTechnicalData"});
                            break;

                        case VUTrepID.CardDownload:
                            vt = VuTrepCardDownload.Read(imageFlags, r, readSig);
                            vu.VuTrepTypes.Add(new TrepType() {Pos = trepseq, TypeName = "VuTrepCardDownload"});
                            break;

                        case VUTrepID.OddballCrashDump:
                            // A crash dump ends parsing at once; the blocks read so far are
                            // returned, and the rest of the stream is ignored.
                            return vu;

                        default:
                            // An ID defined in VUTrepID but without its own case is only noted; vt
                            // stays null, so nothing is stored, and the loop goes on from the
                            // current position.
                            string msg = "Unexpected vuFileID: " + r.Position + " " + fileId;
                            vu.VuNotes += msg;
                            break;
                    }

                    if (vt != null)
                    {
                        // Data excludes the trailing 128 signature bytes, which are held in
                        // Signature; a card download read none.
                        if (readSig && vt.Signature != null)
                            r.DataRead.RemoveRange(r.DataRead.Count - 128, 128);
                        // Data is a snapshot of the bytes this block consumed; clearing DataRead
                        // afterwards keeps the next block's bytes separate.
                        vt.Data = r.DataRead.ToArray();
                        r.ClearDataRead();
                        vu.VuTreps.Add(vt);
                    }
                }
                catch
                {
                    // Any failure inside a block is swallowed and noted; the reader is not moved
                    // back, so the next pass starts from wherever the failure left it.
                    var msg = "Exception at " + r.Position + " reread from " + fileStartPos;
                    vu.VuNotes += msg;
                }
            }

            return vu;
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


        /// <summary>
        /// Unlike DriverCard.GetXML, this passes the caller's ns on to the serialiser.
        /// </summary>
        public string GetXML(string ns = null)
        {
            return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.xml, this, ns);
        }

        public string GetJson()
        {
            return VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.GenericSerialiser.SerialiseObject(VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared.ESerialiser.json, this);
        }

        public ImageFlags GetImageFlags(){
            return ImageFlags;
        }

        public ArrayList GetVuTreps(){
            return VuTreps;
        }

        public EImageType GetImageType(){
            return EImageType.VU;
        }
    }
}
