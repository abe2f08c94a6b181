/*
 * Builds tachograph downloads byte by byte with small big-endian helpers and feeds them to
 * ImageFactory.CreatePOCO through a PackedAlignedReaderStream, then asserts on the typed objects
 * it returns. DriverCardFiles emits a driver card's files for either generation, and several tests
 * join a Gen1 and a Gen2 copy to get a combined card. VU tests build each transfer block from its
 * two-byte tag onward: Gen1 blocks as fixed layouts, Gen2 blocks as record arrays made by Arr. The
 * same parsed card also feeds XML/JSON export, header parsing and the absence report. The helpers
 * are internal static because VUToolsTests reuses them.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Shared;
using Xunit;
using G1 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1;
using G2 = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen2;
using Absence = VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ReportDriverAbsence.ReportDriverAbsence;

namespace TM.Tests
{
    /// <summary>
    /// Part 001: card and VU downloads built here in the layouts the readers expect (EU tachograph
    /// Annex 1B/1C), parsed through ImageFactory as the program does.
    /// </summary>
    public class TachoParserTests
    {
        // --- byte helpers ---
        internal static byte[] Cat(params byte[][] parts) { return parts.SelectMany(p => p).ToArray(); }
        /// <summary>
        /// Zero-filled block of n bytes; Z(0) is the empty array used throughout to leave a field
        /// out of one generation.
        /// </summary>
        internal static byte[] Z(int n) { return new byte[n]; }
        /// <summary>
        /// Keeps only the low byte of each int, so callers pass shifted values without masking:
        /// B(0x1234 &gt;&gt; 8, 0x1234) gives 0x12, 0x34.
        /// </summary>
        internal static byte[] B(params int[] v) { return v.Select(x => (byte)x).ToArray(); }
        /// <summary>
        /// Big-endian 16-bit value, e.g. U16(0x183C) gives 0x18, 0x3C; bits above 0xFFFF are lost.
        /// </summary>
        internal static byte[] U16(int v) { return B(v >> 8, v); }
        /// <summary>
        /// Whole seconds since the Unix epoch as a big-endian 32-bit value; the DateTime is used as
        /// given, with no time-zone conversion.
        /// </summary>
        internal static byte[] U32(DateTime t) { var s = (uint)(t - new DateTime(1970, 1, 1)).TotalSeconds; return B((int)(s >> 24), (int)(s >> 16), (int)(s >> 8), (int)s); }
        /// <summary>
        /// Fixed-width ASCII field, zero-padded on the right; a string longer than n makes CopyTo
        /// throw, so every literal here fits its width.
        /// </summary>
        internal static byte[] Str(string s, int n) { var b = new byte[n]; Encoding.ASCII.GetBytes(s).CopyTo(b, 0); return b; }
        /// <summary>
        /// A code-page byte of 1 and 35 characters, 36 bytes in all.
        /// </summary>
        internal static byte[] Name(string s) { return Cat(B(1), Str(s, 35)); }
        /// <summary>
        /// 15 bytes: nation byte, code-page byte and a 13-character number.
        /// </summary>
        internal static byte[] Vri(string reg) { return Cat(B(0x0D), B(1), Str(reg, 13)); }           // Germany, code page 1
        /// <summary>
        /// Card file as stored in a download: 2-byte file id, 1-byte appendix, 2-byte length, then
        /// the data; the length is taken from the data, so a record can grow without touching the
        /// header.
        /// </summary>
        static byte[] File(int id, int appendix, byte[] data) { return Cat(U16(id), B(appendix), U16(data.Length), data); }

        /// <summary>
        /// The header is record type, record size and record count. The size is passed in, not
        /// computed, so it must match each record: Arr(0x06, 4, U32(Day)) is one 4-byte record, and
        /// Arr(t, 0) is an empty array.
        /// </summary>
        internal static byte[] Arr(int type, int size, params byte[][] records) { return Cat(B(type), U16(size), U16(records.Length), Cat(records)); }   // Gen2 record array
        /// <summary>
        /// One minute of detailed speed: sixty per-second values, all 50.
        /// </summary>
        internal static readonly byte[] Speeds = Enumerable.Repeat((byte)50, 60).ToArray();

        /// <summary>
        /// Every time in these downloads is an offset from this day.
        /// </summary>
        internal static readonly DateTime Day = new DateTime(2020, 1, 6);

        // VU records, Gen1 or Gen2 (card numbers with a generation byte, a VU generation in previous-vehicle info).
        static byte[] Fcn(string no, bool gen2) { return Cat(B(1, 0x0D), Str(no, 16), gen2 ? B(2) : Z(0)); }   // driver card, Germany
        /// <summary>
        /// Surname, first name, card number, expiry, insertion at 08:00 and withdrawal at 17:00,
        /// each followed by zero bytes, then the previous vehicle's registration and time. Gen2
        /// adds a generation byte to the card number and one before the last byte, giving 131 bytes
        /// (129 in Gen1), the size the Gen2 activity block declares.
        /// </summary>
        internal static byte[] IwRecord(bool gen2) { return Cat(Name("MUSTER"), Name("HANS"), Fcn("DF00000012345600", gen2), U32(Day.AddYears(5)), U32(Day.AddHours(8)), Z(3), B(0),
                                                       U32(Day.AddHours(17)), Z(3), Vri("XY99ZZZ"), U32(Day), gen2 ? B(2) : Z(0), B(0)); }
        // A fault or event (with its similar-events count) in both slots with no card; Gen2 adds manufacturer data.
        internal static byte[] EventFault(int type, bool isEvent, bool gen2) { return Cat(B(type, 1), U32(Day.AddHours(9)), U32(Day.AddHours(10)), Z(gen2 ? 76 : 72), isEvent ? B(1) : Z(0), gen2 ? Z(4) : Z(0)); }
        /// <summary>
        /// Manufacturer name and address, part number, eight zero bytes, software version, two
        /// times and the approval number. The approval number is 8 characters in Gen1 and 16 in
        /// Gen2, and Gen2 adds two bytes: 126 bytes in all, as its Arr header states.
        /// </summary>
        internal static byte[] VuIdent(bool gen2) { return Cat(Name("ACME"), Name("STRASSE 1"), Str("PART", 16), Z(8), Str("0101", 4), U32(Day), U32(Day), Str("e1-84", gen2 ? 16 : 8), gen2 ? B(2, 0) : Z(0)); }

        // A driver card download: Gen1 files (appendix 0), or the Gen2 half (appendix 2) with the
        // Gen2 application identification, 11 event types, VINs in vehicle records, 2-byte place pointer,
        // one specific condition in two slots behind their pointer and, when given, one GNSS place record.
        internal static byte[] DriverCardFiles(bool gen2, DateTime firstVehicleDay, int firstVehicleDays = 0, byte[] gnssRecord = null)
        {
            // The same builder writes either half of a dual-generation card; only this appendix
            // and the Gen2-only fields differ.
            int appendix = gen2 ? 2 : 0;
            // Two 3-byte values of 1 and 9, first use at 08:00 on d, last use at 17:00 'days'
            // later, registration, two zero bytes and, in Gen2, a 17-character VIN. A nonzero
            // 'days' gives the multi-day span the absence test needs.
            var vehicle = new Func<DateTime, int, byte[]>((d, days) => Cat(B(0, 0, 1), B(0, 0, 9), U32(d.AddHours(8)), U32(d.AddDays(days).AddHours(17)), Vri("AB12CDE"), Z(2), gen2 ? Str("WDB9634031L000001", 17) : Z(0)));
            // 14 bytes (2+2+4+2+2+2), matching the second length field. The low 11 bits of the
            // change word carry 60 minutes.
            var activity = Cat(U16(0), U16(14), U32(Day), Z(2), U16(120), U16(0x1800 | 60));   // driving from 01:00
            // 24 bytes (1+4+4+15), the unit in which the zero padding of file 0x0502 is counted.
            // Dated on the first vehicle day, so each half's event falls on a different day.
            var evt = Cat(B(0x05), U32(firstVehicleDay.AddHours(9)), U32(firstVehicleDay.AddHours(10)), Vri("AB12CDE"));
            // The 0x0501 counts size the later files: one event per type, which is why 0x0502
            // holds this event plus five (Gen1) or ten (Gen2) zero 24-byte slots. The GNSS count
            // in its Gen2 part is 1 only when gnssRecord is given, and only then is file 0x0524
            // written.
            return Cat(
                File(0x0002, appendix, Z(25)),                                                  // ICC
                File(0x0005, appendix, Z(8)),                                                   // IC
                File(0x0501, appendix, Cat(B(1), Z(2), B(1), B(1), U16(14), U16(2),             // driver card, 1 event/fault per type, 2 vehicles, no places
                                           gen2 ? Cat(Z(2), U16(gnssRecord == null ? 0 : 1), U16(2), Z(2)) : Z(1))),
                File(0x0502, appendix, Cat(evt, Z(24 * (gen2 ? 10 : 5)))),                      // events: 6 (11) types x 1
                File(0x0504, appendix, Cat(U16(0), U16(0), activity)),                          // one activity day
                File(0x0505, appendix, Cat(U16(1), vehicle(firstVehicleDay, firstVehicleDays), vehicle(firstVehicleDay.AddDays(4), 0))),
                File(0x0506, appendix, Z(gen2 ? 2 : 1)),                                        // places: pointer only
                File(0x0520, appendix, Cat(B(0x0D), Str("DF00000012345600", 16), Name("KBA"), U32(Day), U32(Day), U32(Day.AddYears(5)),
                                           Name("MUSTER"), Name("HANS"), B(0x19, 0x80, 0x05, 0x17), Str("de", 2))),
                File(0x0521, appendix, Cat(Name("LRA"), B(0x0D), Str("B072RRE2I55", 16))),
                gen2 ? File(0x0522, appendix, Cat(U16(0), U32(Day.AddHours(9)), B(1), Z(5))) : Z(0),
                gnssRecord == null ? Z(0) : File(0x0524, appendix, Cat(U16(0), gnssRecord)));
        }

        /// <summary>
        /// Goes through the factory entry point the program uses. flags reports the detected image
        /// type and generation, and each test casts the returned IImage to the class it expects.
        /// </summary>
        static IImage Parse(byte[] image, out ImageFlags flags)
        {
            return ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(image)), out flags);
        }

        [Fact]
        public void Gen1DriverCard_IdentificationActivitiesVehiclesEvents()
        {
            ImageFlags flags;
            // A Gen1 half on its own comes back as a plain Gen1 DriverCard, not a CombinedCard.
            var card = (G1.DriverCard)Parse(DriverCardFiles(false, Day), out flags);

            Assert.Equal(EImageType.Card, flags.ImageType);
            Assert.Equal(EGen.gen1, flags.Generation);
            Assert.Equal("DF00000012345600", card.Identification.CardIdentification.CardNumber.Val);
            Assert.Equal(Day.AddYears(5), card.Identification.CardIdentification.CardExpiryDate.Time);
            // The file holds exactly one day with one activity change, so Single fails if parsing
            // splits or drops it.
            var day = card.CardDriverActivity.ActivityDailyRecords.Single();
            Assert.Equal(ActivityTypeCode.Driving, day.ActivityChangeInfoData.Single().Activity);
            Assert.Equal(2, card.CardVehiclesUsed.CardVehicleRecords.Count);
            Assert.Equal("AB12CDE", card.CardVehiclesUsed.CardVehicleRecords[0].VehicleRegistration.VehicleRegistrationNumber.Val);
            // The test expects only the one nonzero event, despite the five zero-filled slots, and
            // it has the type code written as 0x05.
            var evt = card.CardEventData.CardEventRecords.Single().Single();
            Assert.Equal(EventFaultTypeCode.CardInsertionWhileDriving, evt.EventType.Val);
            Assert.Equal("B072RRE2I55", card.CardDrivingLicenseInfo.DrivingLicenceNumber);
        }

        [Fact]
        public void Gen2DriverCard_BothHalvesAndTheirAmalgam()
        {
            ImageFlags flags;
            // The Gen2 half's vehicles are at Day+4 and Day+8, so its records differ from the Gen1
            // half's at Day and Day+4. The flags report gen2 for the joined download.
            var combined = (CombinedCard)Parse(Cat(DriverCardFiles(false, Day), DriverCardFiles(true, Day.AddDays(4))), out flags);

            Assert.Equal(EGen.gen2, flags.Generation);
            Assert.IsType<G1.DriverCard>(combined.G1Card);
            var g2 = Assert.IsType<G2.DriverCard>(combined.G2Card);
            Assert.Equal("WDB9634031L000001", ((G2.CardVehicleRecord)g2.CardVehiclesUsed.CardVehicleRecords[0]).VehicleIdentificationNumber);
            // Taken from file 0x0522, which only the Gen2 half writes.
            Assert.Equal(Day.AddHours(9), g2.SpecificConditions.SpecificConditionRecords.Single().EntryTime.Time);

            var amalg = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Combined.AmalgCard(combined);
            // Two vehicle records per half, with Day+4 in both, merge into 3. The two events, at
            // Day and Day+4, stay separate in one type list.
            amalg.AmalgamateData();
            Assert.Equal(3, amalg.CardVehiclesUsed.CardVehicleRecords.Count);       // days 0, 4 (in both halves) and 8
            Assert.Equal(2, amalg.CardEventData.CardEventRecords.Single().Count);

            // The Gen2 reader alone (a card downloaded through a Gen2 VU) keeps the Gen2 data (appendix 2,
            // signed in 3) of each file and the Gen2-only files, here one GNSS place.
            var gnss = Cat(U32(Day.AddHours(9)), U32(Day.AddHours(9)), B(1), Z(6), B(0, 0, 9));
            // Appendix 1 and 3 files follow each half. Zero-filled files of 128 and 64 bytes are
            // enough, because the assertions only read data files.
            var image = Cat(DriverCardFiles(false, Day), File(0x0505, 1, Z(128)), DriverCardFiles(true, Day.AddDays(4), 0, gnss), File(0x0505, 3, Z(64)));
            // Read is given the flags from the parse above instead of detecting the generation
            // from the bytes.
            g2 = Assert.IsType<G2.DriverCard>(G2.Card.Read(flags, new PackedAlignedReaderStream(new MemoryStream(image))));
            Assert.Equal("WDB9634031L000001", ((G2.CardVehicleRecord)g2.CardVehiclesUsed.CardVehicleRecords[0]).VehicleIdentificationNumber);
            Assert.Single(g2.GNSSContinuousDriving.GnssContinuousDrivingRecords);
        }

        [Fact]
        public void Gen2DriverCard_GnssPlaceSouthAndWestKeepsItsSign()
        {
            // 22°54.4' S, 43°10.4' W: -22544 and -43104 in three bytes of two's complement.
            var gnss = Cat(U32(Day.AddHours(9)), U32(Day.AddHours(9)), B(1), B(0xFF, 0xA7, 0xF0), B(0xFF, 0x57, 0xA0), B(0, 0, 9));
            ImageFlags flags;
            // The 3-byte fields must be sign-extended. Read unsigned, 0xFFA7F0 would be 16754672;
            // less 2^24 it is -22544. Likewise 0xFF57A0 gives -43104.
            var combined = (CombinedCard)Parse(Cat(DriverCardFiles(false, Day), DriverCardFiles(true, Day, 0, gnss)), out flags);

            var place = ((G2.DriverCard)combined.G2Card).GNSSContinuousDriving.GnssContinuousDrivingRecords.Single().GnssPlaceRecord.GeoCoordinates;
            Assert.Equal(-22544, place.Latitude);
            Assert.Equal(-43104, place.Longitude);
        }

        [Fact]
        public void Gen2WorkshopCard_VehicleUnitsUsedComeFromTheirOwnFile()
        {
            // A Gen2-only workshop half behind a Gen1 driver half. The first byte of 0x0501 is 2
            // here, where DriverCardFiles writes 1, and the Gen2 half comes back as a
            // WorkshopCard. The events and faults files 0x0502 and 0x0503 are empty.
            var workshop = Cat(
                File(0x0501, 2, Cat(B(2), Z(2), B(0), B(0), U16(14), U16(0), U16(0), B(0), U16(0), U16(1), U16(1))),   // workshop card, one specific condition, one VU record
                File(0xC100, 2, Z(1)), File(0xC108, 2, Z(1)),
                File(0x0520, 2, Cat(B(0x0D), Str("DW00000012345600", 16), Name("KBA"), U32(Day), U32(Day), U32(Day.AddYears(5)),
                                    Name("WERKSTATT"), Name("STRASSE 1"), Name("MUSTER"), Name("HANS"), Str("de", 2))),
                File(0x050E, 2, U16(0)), File(0x050A, 2, Z(3)), File(0x0502, 2, Z(0)), File(0x0503, 2, Z(0)),
                File(0x0504, 2, Cat(U16(0), U16(0), U16(0), U16(14), U32(Day), Z(2), U16(120), U16(0x1800 | 60))),
                File(0x0505, 2, Z(2)), File(0x0506, 2, Z(2)), File(0x0507, 2, Cat(U32(Day), Vri("AB12CDE"))), File(0x0508, 2, Z(46)),
                File(0x0522, 2, Cat(U16(0), U32(Day.AddHours(9)), B(1))),
                File(0x0523, 2, Cat(U16(0), U32(Day.AddHours(8)), B(0x10, 1), Str("0101", 4))),
                File(0x0524, 2, Z(2)));
            ImageFlags flags;
            var card = (CombinedCard)Parse(Cat(DriverCardFiles(false, Day), workshop), out flags);

            // The record's 08:00 time and version "0101" come from file 0x0523.
            var vu = ((G2.WorkshopCard)card.G2Card).CardVehicleUnitsUsed.CardVehicleUnitRecords.Single();
            Assert.Equal(Day.AddHours(8), vu.TimeStamp.Time);
            Assert.Equal("0101", vu.VuSoftwareVersion);
            Assert.Equal(Day.AddHours(9), card.G2Card.SpecificConditions.SpecificConditionRecords.Single().EntryTime.Time);
        }

        [Fact]
        public void Gen1Vu_OverviewActivitiesEventsSpeedTechnical()
        {
            // Each Gen1 block opens with 0x76 and its block number and ends with 128 zero bytes.
            // In the overview, 388 zero bytes come before the VIN.
            var overview = Cat(B(0x76, 0x01), Z(388), Str("WDB9634031L000001", 17), Vri("AB12CDE"), U32(Day), U32(Day), U32(Day), B(0x10),
                               U32(Day), B(1, 0x0D), Str("DF00000012345600", 16), Name("FIRMA"), B(0), B(0), Z(128));
            // Counts of 1 precede the one insertion/withdrawal record and the one activity change;
            // the later counts are zero.
            var activity = Cat(B(0x76, 0x02), U32(Day), Z(3), U16(1), IwRecord(false), U16(1), U16(0x1800 | 60), B(0), U16(0), Z(128));
            // One fault (0x31) and one event (0x07), each behind a count byte of 1, then zero
            // fields.
            var events = Cat(B(0x76, 0x03), B(1), EventFault(0x31, false, false), B(1), EventFault(0x07, true, false), Z(9), B(0), B(0), Z(128));
            var speed = Cat(B(0x76, 0x04), U16(1), U32(Day), Speeds, Z(128));
            var technical = Cat(B(0x76, 0x05), VuIdent(false), Z(20), B(0), Z(128));
            ImageFlags flags;
            // The five blocks are joined in tag order, and VuTreps keeps that order, so indexes 0
            // to 4 below match the block tags 0x01 to 0x05.
            var vu = (G1.VU)Parse(Cat(overview, activity, events, speed, technical), out flags);

            Assert.Equal(EImageType.VU, flags.ImageType);
            Assert.Equal(EGen.gen1, flags.Generation);
            Assert.Equal("", vu.VuNotes);
            Assert.Equal("WDB9634031L000001", ((G1.VuTrepOverview)vu.VuTreps[0]).VehicleIdentificationNumber);
            var day = ((G1.VuTrepActivities)vu.VuTreps[1]).Single();
            Assert.Equal(Day, day.DateOfDayDownloaded.Time);
            Assert.Equal("DF00000012345600", day.GetIwRecords().Single().GetCardNumber());
            Assert.Equal(ActivityTypeCode.Driving, day.VuActivityDailyData.ActivityChangeInfos.Single().Activity);
            var ef = (G1.VuTrepEventsFaults)vu.VuTreps[2];
            Assert.Equal(EventFaultTypeCode.VuInternalFault, ef.VuFaultData.VuFaultRecords.Single().FaultType);
            Assert.Equal(1, ef.VuEventData.VuEventRecords.Single().SimilarEventsNumber);
            // Index 59 is the last of the 60 per-second values.
            Assert.Equal(50, ((G1.VuTrepDetailedSpeed)vu.VuTreps[3]).VuDetailedSpeedData.VuDetailedSpeedBlocks[0].SpeedsPerSecond[59]);
            Assert.Equal("e1-84", ((G1.VuTrepTechnicalData)vu.VuTreps[4]).VuIdentification.VuApprovalNumber);

            // A driver card downloaded through the VU: its files run to the end of the download.
            vu = (G1.VU)Parse(Cat(overview, B(0x76, 0x06), DriverCardFiles(false, Day)), out flags);
            Assert.Equal("", vu.VuNotes);
            var card = (G1.DriverCard)((G1.VuTrepCardDownload)vu.VuTreps[1]).Card;
            Assert.Equal("DF00000012345600", card.Identification.CardIdentification.CardNumber.Val);
        }

        [Fact]
        public void Gen2Vu_OverviewActivitiesEventsSpeedTechnical()
        {
            // In each Gen2 block here, record arrays follow the two-byte tag and an empty 0x08
            // array comes last. The control record is 32 bytes: 1+4+19+4+4.
            var overview = Cat(B(0x76, 0x21), Arr(0x04, 0), Arr(0x0F, 0), Arr(0x0A, 17, Str("WDB9634031L000001", 17)), Arr(0x0B, 0), Arr(0x03, 0),
                               Arr(0x13, 0), Arr(0x02, 0), Arr(0x14, 0), Arr(0x10, 0),
                               Arr(0x11, 32, Cat(B(0x08), U32(Day.AddHours(11)), Fcn("DC00000012345600", true), U32(Day), U32(Day))), Arr(0x08, 0));   // a roadside calibration check
            // The insertion/withdrawal array declares 131 bytes, the size of IwRecord(true).
            var activity = Cat(B(0x76, 0x22), Arr(0x06, 4, U32(Day)), Arr(0x05, 3, Z(3)), Arr(0x0D, 131, IwRecord(true)), Arr(0x01, 2, U16(0x1800 | 60)),
                               Arr(0x1C, 0), Arr(0x16, 0), Arr(0x09, 0), Arr(0x08, 0));
            var events = Cat(B(0x76, 0x23), Arr(0x18, 90, EventFault(0x31, false, true)), Arr(0x15, 91, EventFault(0x07, true, true)), Arr(0x1A, 9, Z(9)),
                             Arr(0x1B, 0), Arr(0x1E, 0), Arr(0x08, 0));
            // 64 bytes per record: a 4-byte time and 60 speeds.
            var speed = Cat(B(0x76, 0x24), Arr(0x12, 64, Cat(U32(Day), Speeds)), Arr(0x08, 0));
            var technical = Cat(B(0x76, 0x25), Arr(0x19, 126, VuIdent(true)), Arr(0x20, 0), Arr(0x21, 0), Arr(0x0C, 0), Arr(0x0E, 0), Arr(0x17, 0), Arr(0x1F, 0), Arr(0x08, 0));
            ImageFlags flags;
            var vu = (G2.VU)Parse(Cat(overview, activity, events, speed, technical), out flags);

            Assert.Equal(EGen.gen2, flags.Generation);
            Assert.Equal("", vu.VuNotes);
            Assert.Equal("WDB9634031L000001", ((G2.VuTrepOverview)vu.VuTreps[0]).VehicleIdentificationNumberRecordArray.Records.Single());
            Assert.Equal(ControlTypeCode.RoadsideCalibrationChecking, ((G2.VuTrepOverview)vu.VuTreps[0]).VuControlActivityRecordArray.Records.Single().ControlType);
            var day = ((G2.VuTrepActivities)vu.VuTreps[1]).Single();
            Assert.Equal(Day, day.DateOfDayDownloadedRecordArray.Records.Single().Time);
            Assert.Equal("DF00000012345600", day.GetIwRecords().Single().GetCardNumber());
            Assert.Equal(ActivityTypeCode.Driving, day.VuActivityDailyRecordArray.Records.Single().Activity);
            var ef = (G2.VuTrepEventsFaults)vu.VuTreps[2];
            Assert.Equal(EventFaultTypeCode.VuInternalFault, ef.VuFaultRecordArray.Records.Single().FaultType);
            Assert.Equal(1, ef.VuEventRecordArray.Records.Single().SimilarEventsNumber);
            Assert.Equal(50, ((G2.VuTrepDetailedSpeed)vu.VuTreps[3]).VuDetailedSpeedBlockRecordArray.Records.Single().SpeedsPerSecond[0]);
            Assert.Equal("e1-84", ((G2.VuTrepTechnicalData)vu.VuTreps[4]).VuIdentificationRecordArray.Records.Single().VuApprovalNumber);
            // An external GNSS sensor's identification: serial, 16-char approval number, SC and OS identifiers.
            var gnss = G2.SensorExternalGNSSIdentification.Read(new PackedAlignedReaderStream(new MemoryStream(Cat(Z(8), Str("e1-84-GNSS-00001", 16), Str("SC000001", 8), Str("01", 2)))));
            Assert.Equal(new[] { "e1-84-GNSS-00001", "SC000001", "01" }, new[] { gnss.SensorExternalGNSSApprovalNumber, gnss.SensorExternalGNSSSCIdentifier, gnss.SensorExternalGNSSOSIdentifier });

            // One stray byte after the overview; a day with no card and three minutes of speed follow it.
            var noCard = Cat(B(0x76, 0x22), Arr(0x06, 4, U32(Day)), Arr(0x05, 3, Z(3)), Arr(0x0D, 131), Arr(0x01, 2, U16(0x1800 | 60)),
                             Arr(0x1C, 0), Arr(0x16, 0), Arr(0x09, 0), Arr(0x08, 0));
            var minutes = Cat(B(0x76, 0x24), Arr(0x12, 64, Cat(U32(Day), Speeds), Cat(U32(Day.AddMinutes(1)), Speeds), Cat(U32(Day.AddMinutes(2)), Speeds)), Arr(0x08, 0));
            // Parsing must step over the stray zero byte and cope with the missing events block.
            // VuTrepTypes then lists the four blocks present, in order.
            vu = (G2.VU)Parse(Cat(overview, B(0), noCard, minutes, technical), out flags);
            Assert.Equal(new[] { "VuTrepOverview", "VuTrepActivity", "VuTrepDetailedSpeed", "VuTrepTechnicalData" }, vu.VuTrepTypes.Select(t => t.TypeName));

            // A driver card downloaded through the VU: its files run to the end of the download.
            vu = (G2.VU)Parse(Cat(overview, B(0x76, 0x06), DriverCardFiles(true, Day)), out flags);
            Assert.Equal("", vu.VuNotes);
            var card = (G2.DriverCard)((G2.VuTrepCardDownload)vu.VuTreps[1]).Card;
            Assert.Equal("WDB9634031L000001", ((G2.CardVehicleRecord)card.CardVehiclesUsed.CardVehicleRecords[0]).VehicleIdentificationNumber);
        }

        [Fact]
        public void Gen2CertificatePublicKey_ReadsAndPrints()
        {
            var key = new PublicKey();
            // Tag 0x7F 0x49, then a length byte of 0x4E (78), then 78 zero bytes.
            key.Read(new PackedAlignedReaderStream(new MemoryStream(Cat(B(0x7F, 0x49, 0x4E), Z(78)))), null);   // tag, length, ECC domain and point
            Assert.StartsWith("[PublicKey: RsaKeyModulus:", key.ToString());
        }

        [Fact]
        public void ImageFactory_RefusesAFileThatIsNeitherCardNorVu()
        {
            ImageFlags flags;
            // ASCII text begins with neither card nor VU bytes, so the factory throws instead of
            // returning an image.
            Assert.Throws<DigitalTachoException>(() => Parse(Encoding.ASCII.GetBytes("not a tachograph download"), out flags));
        }

        [Fact]
        public void ExportToXmlAndJson()
        {
            ImageFlags flags;
            IImage image = Parse(DriverCardFiles(false, Day), out flags);

            Assert.Contains("DF00000012345600", image.GetXML());
            // The quotes check that the card number is a JSON string value.
            Assert.Contains("\"DF00000012345600\"", image.GetJson());
        }

        [Fact]
        public void ParseHeader_ReadsDriverFields()
        {
            var header = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader.ParseHeader(DriverCardFiles(false, Day));

            Assert.Equal("DF00000012345600", header.DriverCardNo);
            // The card stores the name in capitals; the header returns "Muster" in mixed case.
            Assert.Equal("Muster", header.DriverSName);
            // The four bytes 0x19 0x80 0x05 0x17 are read as BCD digits for century, year, month
            // and day.
            Assert.Equal(new DateTime(1980, 5, 17), header.DriverDOB);
            Assert.Equal("B072RRE2I55", header.LicenceNumber);
        }

        [Fact]
        public void ReportDriverAbsence_FindsTheDaysWithoutACompanyVehicle()
        {
            ImageFlags flags;
            IImage image = Parse(DriverCardFiles(false, Day), out flags);

            // The callback marks every vehicle as a company vehicle. The Gen1 card has vehicles at
            // Day and Day+4 only, so the single gap between them is reported.
            var absence = Absence.Get(image, (vehs, _) => { foreach (var v in vehs) v.VehIsInCompany = true; }, null, 1).Single();

            Assert.Equal(Day, absence.From);                 // last day with a company vehicle
            Assert.Equal(Day.AddDays(4), absence.To);        // next such day
        }

        [Fact]
        public void ReportDriverAbsence_CountsEveryDayOfAVehicleUsedOverSeveralDays()
        {
            ImageFlags flags;
            IImage image = Parse(DriverCardFiles(false, Day, 2), out flags);   // first vehicle used from Day to Day + 2

            // The first vehicle runs from Day to Day+2, so the absence starts at the end of that
            // span, not at its first day.
            var absence = Absence.Get(image, (vehs, _) => { foreach (var v in vehs) v.VehIsInCompany = true; }, null, 0).Single();

            Assert.Equal(Day.AddDays(2), absence.From);
            Assert.Equal(Day.AddDays(4), absence.To);
        }
    }
}
