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

        static readonly DateTime Day = new DateTime(2020, 1, 6);

        // Driver card files shared by both generations (Gen1 layouts); appendix 0 = Gen1, 2 = Gen2.
        static byte[] DriverCardFiles(int appendix, string cardNo)
        {
            var vehicle = new Func<DateTime, byte[]>(d => Cat(B(0, 0, 1), B(0, 0, 9), U32(d.AddHours(8)), U32(d.AddHours(17)), Vri("AB12CDE"), Z(2)));
            var activity = Cat(U16(0), U16(14), U32(Day), Z(2), U16(120), U16(0x1800 | 60));   // driving from 01:00
            var evt = Cat(B(0x05), U32(Day.AddHours(9)), U32(Day.AddHours(10)), Vri("AB12CDE"));
            return Cat(
                File(0x0002, appendix, Z(25)),                                                  // ICC
                File(0x0005, appendix, Z(8)),                                                   // IC
                File(0x0501, appendix, Cat(B(1), Z(2), B(1), B(1), U16(14), U16(2), B(0))),     // driver card, 1 event/fault per type, 2 vehicles
                File(0x0502, appendix, Cat(evt, Z(24 * 5))),                                    // events: 6 types x 1
                File(0x0504, appendix, Cat(U16(0), U16(0), activity)),                          // one activity day
                File(0x0505, appendix, Cat(U16(1), vehicle(Day), vehicle(Day.AddDays(4)))),     // vehicles used
                File(0x0520, appendix, Cat(B(0x0D), Str(cardNo, 16), Name("KBA"), U32(Day), U32(Day), U32(Day.AddYears(5)),
                                           Name("MUSTER"), Name("HANS"), B(0x19, 0x80, 0x05, 0x17), Str("de", 2))),
                File(0x0521, appendix, Cat(Name("LRA"), B(0x0D), Str("B072RRE2I55", 16))));
        }

        [Fact]
        public void Gen1DriverCard_IdentificationActivitiesVehiclesEvents()
        {
            ImageFlags flags;
            var card = (G1.DriverCard)ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(DriverCardFiles(0, "DF00000012345600"))), out flags);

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
        public void ImageFactory_RefusesAFileThatIsNeitherCardNorVu()
        {
            ImageFlags flags;
            Assert.Throws<DigitalTachoException>(() => ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(Encoding.ASCII.GetBytes("not a tachograph download"))), out flags));
        }

        [Fact]
        public void ExportToXmlAndJson()
        {
            ImageFlags flags;
            IImage image = ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(DriverCardFiles(0, "DF00000012345600"))), out flags);

            Assert.Contains("DF00000012345600", image.GetXML());
            Assert.Contains("\"DF00000012345600\"", image.GetJson());
        }

        [Fact]
        public void ParseHeader_ReadsDriverFields()
        {
            var header = new VelvoVex.Zenvavia.TachoUtilities.TachoDigital.ParseHeader.ParseHeader(DriverCardFiles(0, "DF00000012345600"));

            Assert.Equal("DF00000012345600", header.DriverCardNo);
            Assert.Equal("Muster", header.DriverSName);
            Assert.Equal(new DateTime(1980, 5, 17), header.DriverDOB);
            Assert.Equal("B072RRE2I55", header.LicenceNumber);
        }

        [Fact]
        public void ReportDriverAbsence_FindsTheDaysWithoutACompanyVehicle()
        {
            ImageFlags flags;
            IImage image = ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(DriverCardFiles(0, "DF00000012345600"))), out flags);

            var absence = Absence.Get(image, (vehs, _) => { foreach (var v in vehs) v.VehIsInCompany = true; }, null, 1).Single();

            Assert.Equal(Day, absence.From);                 // last day with a company vehicle
            Assert.Equal(Day.AddDays(4), absence.To);        // next such day
        }
    }
}
