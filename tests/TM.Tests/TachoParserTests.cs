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
        static byte[] Cat(params byte[][] parts) { return parts.SelectMany(p => p).ToArray(); }
        static byte[] Z(int n) { return new byte[n]; }
        static byte[] B(params int[] v) { return v.Select(x => (byte)x).ToArray(); }
        static byte[] U16(int v) { return B(v >> 8, v); }
        static byte[] U32(DateTime t) { var s = (uint)(t - new DateTime(1970, 1, 1)).TotalSeconds; return B((int)(s >> 24), (int)(s >> 16), (int)(s >> 8), (int)s); }
        static byte[] Str(string s, int n) { var b = new byte[n]; Encoding.ASCII.GetBytes(s).CopyTo(b, 0); return b; }
        static byte[] Name(string s) { return Cat(B(1), Str(s, 35)); }
        static byte[] Vri(string reg) { return Cat(B(0x0D), B(1), Str(reg, 13)); }           // Germany, code page 1
        static byte[] File(int id, int appendix, byte[] data) { return Cat(U16(id), B(appendix), U16(data.Length), data); }

        static byte[] Arr(int type, int size, params byte[][] records) { return Cat(B(type), U16(size), U16(records.Length), Cat(records)); }   // Gen2 record array
        static readonly byte[] Speeds = Enumerable.Repeat((byte)50, 60).ToArray();

        static readonly DateTime Day = new DateTime(2020, 1, 6);

        // A driver card download: Gen1 files (appendix 0), or the Gen2 half (appendix 2) with the
        // Gen2 application identification, 11 event types, VINs in vehicle records, 2-byte place pointer.
        static byte[] DriverCardFiles(bool gen2, DateTime firstVehicleDay)
        {
            int appendix = gen2 ? 2 : 0;
            var vehicle = new Func<DateTime, byte[]>(d => Cat(B(0, 0, 1), B(0, 0, 9), U32(d.AddHours(8)), U32(d.AddHours(17)), Vri("AB12CDE"), Z(2), gen2 ? Str("WDB9634031L000001", 17) : Z(0)));
            var activity = Cat(U16(0), U16(14), U32(Day), Z(2), U16(120), U16(0x1800 | 60));   // driving from 01:00
            var evt = Cat(B(0x05), U32(firstVehicleDay.AddHours(9)), U32(firstVehicleDay.AddHours(10)), Vri("AB12CDE"));
            return Cat(
                File(0x0002, appendix, Z(25)),                                                  // ICC
                File(0x0005, appendix, Z(8)),                                                   // IC
                File(0x0501, appendix, Cat(B(1), Z(2), B(1), B(1), U16(14), U16(2),             // driver card, 1 event/fault per type, 2 vehicles, no places
                                           gen2 ? Z(8) : Z(1))),
                File(0x0502, appendix, Cat(evt, Z(24 * (gen2 ? 10 : 5)))),                      // events: 6 (11) types x 1
                File(0x0504, appendix, Cat(U16(0), U16(0), activity)),                          // one activity day
                File(0x0505, appendix, Cat(U16(1), vehicle(firstVehicleDay), vehicle(firstVehicleDay.AddDays(4)))),
                File(0x0506, appendix, Z(gen2 ? 2 : 1)),                                        // places: pointer only
                File(0x0520, appendix, Cat(B(0x0D), Str("DF00000012345600", 16), Name("KBA"), U32(Day), U32(Day), U32(Day.AddYears(5)),
                                           Name("MUSTER"), Name("HANS"), B(0x19, 0x80, 0x05, 0x17), Str("de", 2))),
                File(0x0521, appendix, Cat(Name("LRA"), B(0x0D), Str("B072RRE2I55", 16))));
        }

        static IImage Parse(byte[] image, out ImageFlags flags)
        {
            return ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(image)), out flags);
        }

        [Fact]
        public void Gen1DriverCard_IdentificationActivitiesVehiclesEvents()
        {
            ImageFlags flags;
            var card = (G1.DriverCard)Parse(DriverCardFiles(false, Day), out flags);

            Assert.Equal(EImageType.Card, flags.ImageType);
            Assert.Equal(EGen.gen1, flags.Generation);
            Assert.Equal("DF00000012345600", card.Identification.CardIdentification.CardNumber.Val);
            Assert.Equal(Day.AddYears(5), card.Identification.CardIdentification.CardExpiryDate.Time);
            var day = card.CardDriverActivity.ActivityDailyRecords.Single();
            Assert.Equal(ActivityTypeCode.Driving, day.ActivityChangeInfoData.Single().Activity);
            Assert.Equal(2, card.CardVehiclesUsed.CardVehicleRecords.Count);
            Assert.Equal("AB12CDE", card.CardVehiclesUsed.CardVehicleRecords[0].VehicleRegistration.VehicleRegistrationNumber.Val);
            var evt = card.CardEventData.CardEventRecords.Single().Single();
            Assert.Equal(EventFaultTypeCode.CardInsertionWhileDriving, evt.EventType.Val);
            Assert.Equal("B072RRE2I55", card.CardDrivingLicenseInfo.DrivingLicenceNumber);
        }

        [Fact]
        public void Gen2DriverCard_BothHalvesAndTheirAmalgam()
        {
            ImageFlags flags;
            var combined = (CombinedCard)Parse(Cat(DriverCardFiles(false, Day), DriverCardFiles(true, Day.AddDays(4))), out flags);

            Assert.Equal(EGen.gen2, flags.Generation);
            Assert.IsType<G1.DriverCard>(combined.G1Card);
            var g2 = Assert.IsType<G2.DriverCard>(combined.G2Card);
            Assert.Equal("WDB9634031L000001", ((G2.CardVehicleRecord)g2.CardVehiclesUsed.CardVehicleRecords[0]).VehicleIdentificationNumber);

            var amalg = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Combined.AmalgCard(combined);
            amalg.AmalgamateData();
            Assert.Equal(3, amalg.CardVehiclesUsed.CardVehicleRecords.Count);       // days 0, 4 (in both halves) and 8
            Assert.Equal(2, amalg.CardEventData.CardEventRecords.Single().Count);
        }

        [Fact]
        public void Gen1Vu_OverviewAndSpeed()
        {
            var overview = Cat(B(0x76, 0x01), Z(388), Str("WDB9634031L000001", 17), Vri("AB12CDE"), U32(Day), U32(Day), U32(Day), B(0x10),
                               U32(Day), B(1, 0x0D), Str("DF00000012345600", 16), Name("FIRMA"), B(0), B(0), Z(128));
            var speed = Cat(B(0x76, 0x04), U16(1), U32(Day), Speeds, Z(128));
            ImageFlags flags;
            var vu = (G1.VU)Parse(Cat(overview, speed), out flags);

            Assert.Equal(EImageType.VU, flags.ImageType);
            Assert.Equal(EGen.gen1, flags.Generation);
            Assert.Equal("", vu.VuNotes);
            Assert.Equal("WDB9634031L000001", ((G1.VuTrepOverview)vu.VuTreps[0]).VehicleIdentificationNumber);
            Assert.Equal(50, ((G1.VuTrepDetailedSpeed)vu.VuTreps[1]).VuDetailedSpeedData.VuDetailedSpeedBlocks[0].SpeedsPerSecond[59]);
        }

        [Fact]
        public void Gen2Vu_OverviewAndSpeed()
        {
            var overview = Cat(B(0x76, 0x21), Arr(0x04, 0), Arr(0x0F, 0), Arr(0x0A, 17, Str("WDB9634031L000001", 17)), Arr(0x0B, 0), Arr(0x03, 0),
                               Arr(0x13, 0), Arr(0x02, 0), Arr(0x14, 0), Arr(0x10, 0), Arr(0x11, 0), Arr(0x08, 0));
            var speed = Cat(B(0x76, 0x24), Arr(0x12, 64, Cat(U32(Day), Speeds)), Arr(0x08, 0));
            ImageFlags flags;
            var vu = (G2.VU)Parse(Cat(overview, speed), out flags);

            Assert.Equal(EGen.gen2, flags.Generation);
            Assert.Equal("", vu.VuNotes);
            Assert.Equal("WDB9634031L000001", ((G2.VuTrepOverview)vu.VuTreps[0]).VehicleIdentificationNumberRecordArray.Records.Single());
            Assert.Equal(50, ((G2.VuTrepDetailedSpeed)vu.VuTreps[1]).VuDetailedSpeedBlockRecordArray.Records.Single().SpeedsPerSecond[0]);
        }

        [Fact]
        public void ImageFactory_RefusesAFileThatIsNeitherCardNorVu()
        {
            ImageFlags flags;
            Assert.Throws<DigitalTachoException>(() => Parse(Encoding.ASCII.GetBytes("not a tachograph download"), out flags));
        }

        [Fact]
        public void ExportToXmlAndJson()
        {
            ImageFlags flags;
            IImage image = Parse(DriverCardFiles(false, Day), out flags);

            Assert.Contains("DF00000012345600", image.GetXML());
            Assert.Contains("\"DF00000012345600\"", image.GetJson());
        }

        [Fact]
        public void ParseHeader_ReadsDriverFields()
        {
            var header = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader.ParseHeader(DriverCardFiles(false, Day));

            Assert.Equal("DF00000012345600", header.DriverCardNo);
            Assert.Equal("Muster", header.DriverSName);
            Assert.Equal(new DateTime(1980, 5, 17), header.DriverDOB);
            Assert.Equal("B072RRE2I55", header.LicenceNumber);
        }

        [Fact]
        public void ReportDriverAbsence_FindsTheDaysWithoutACompanyVehicle()
        {
            ImageFlags flags;
            IImage image = Parse(DriverCardFiles(false, Day), out flags);

            var absence = Absence.Get(image, (vehs, _) => { foreach (var v in vehs) v.VehIsInCompany = true; }, null, 1).Single();

            Assert.Equal(Day, absence.From);                 // last day with a company vehicle
            Assert.Equal(Day.AddDays(4), absence.To);        // next such day
        }
    }
}
