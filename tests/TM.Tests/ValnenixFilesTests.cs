/*
 * Builds a synthetic Gen1 vehicle-unit download from zero-filled blocks, big-endian numbers and
 * prefixed names, then parses it with TachographFile. VehicleUnitTreps returns each transfer as
 * its own array, so one test can join them all into a full download and another can pass the
 * technical data alone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Valnenix.Files;
using Xunit;

namespace TM.Tests
{
    public class ValnenixFilesTests
    {
        static byte[] Z(int n) { return new byte[n]; }
        /// <summary>
        /// A name starts with byte 1, then the ASCII text, zero-padded to n bytes.
        /// </summary>
        static byte[] Name(string s, int n) { var b = new byte[n]; b[0] = 1; Encoding.ASCII.GetBytes(s).CopyTo(b, 1); return b; }
        /// <summary>
        /// Writes v big-endian in n bytes and drops any higher bytes: U(1234, 3) gives 00 04 D2.
        /// </summary>
        static byte[] U(uint v, int n) { var b = new byte[n]; for (int i = n - 1; i >= 0; i--, v >>= 8) b[i] = (byte)v; return b; }

        /// <summary>A Gen1 VU download's transfers: overview (7601), one day of activities (7602), technical data (7605).</summary>
        internal static byte[][] VehicleUnitTreps(uint day)
        {
            var f = new[] { new[] { new byte[] { 0x76, 1 }, Z(388), Encoding.ASCII.GetBytes("VIN12345678901234"), new byte[] { 0x15 },
                Name("AB12 CDE", 14), U(day + 86399, 4), U(day, 4), U(day + 86399, 4), Z(1 + 58), Z(1), Z(1), Z(128) },
                new[] { new byte[] { 0x76, 2 }, U(day, 4), U(1234, 3), Z(2), U(2, 2), U((3u << 11) | 480, 2), U((2u << 11) | 600, 2), Z(1), Z(2), Z(128) },
                new[] { new byte[] { 0x76, 5 }, Name("Maker", 36), Z(80), Z(20), Z(1), Z(128) } };
            return f.Select(t => t.SelectMany(b => b).ToArray()).ToArray();
        }

        [Fact]
        public void VehicleUnitFromFileGivesIdentificationAndActivities()
        {
            // The remainder is 80000, so day is 1699920000, a whole multiple of 86400, which is
            // midnight.
            uint day = 1700000000 - 1700000000 % 86400;
            var vu = new TachographFile(VehicleUnitTreps(day).SelectMany(b => b).ToArray()).VehicleUnit;

            Assert.Equal("AB12 CDE", vu.VehicleIdentification.vehicleRegistrationNumber.Trim('\0', ' '));
            Assert.Equal("VIN12345678901234", vu.VehicleIdentification.vehicleIdentificationNumber);
            Assert.Equal("Maker", vu.VUIdentification.vuManufacturerName.Trim('\0', ' '));
            Assert.Single(vu.DayOfActivityRecords);
            var changes = vu.DayOfActivityRecords[0].ActivityChangeInfo;
            Assert.Equal(2, changes.Count);
            Assert.Equal(Activity.Drive, changes[0].activity);
            Assert.Equal(new DateTime(2023, 11, 14, 8, 0, 0), changes[0].time.ToDateTime());
            Assert.Equal(Activity.Work, changes[1].activity);
        }

        // A download of the technical data alone holds no overview, so no vehicle identification.
        [Fact]
        public void TechnicalDataAloneGivesAHeaderAndAFileName()
        {
            var vu = new TachographFile(VehicleUnitTreps(1700000000)[2]).VehicleUnit;

            Assert.Equal(60, vu.GetDeviceFileHeader().Length);
            Assert.EndsWith(".s1b", vu.GetFilename(DateTime.Now, 1));
        }
    }
}
