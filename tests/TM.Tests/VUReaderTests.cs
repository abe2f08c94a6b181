/*
 * Tests VUReader downloads against an in-memory vehicle unit. The unit is a Stream that buffers
 * what is written until a whole AT command or request frame has arrived. It then queues replies,
 * and Read hands them back. The download tests call InitialiseVUDownload, ReadOverview,
 * ReadActivities, ReadTechnicalData and CloseVUDownload in that order, save the image and parse it
 * back. A last test feeds VUResponse one fixed frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using AlleDex;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital;
using VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Factory;
using Xunit;

namespace TM.Tests
{
    public class VUReaderTests
    {
        /// <summary>
        /// A vehicle unit behind a blu2i Bluetooth adapter: answers the adapter's AT commands, then
        /// the download protocol (80 F0 EE frames; transfers longer than one frame are sent in
        /// 255-length frames, each acknowledged by the reader).
        /// </summary>
        class VehicleUnitDouble : Stream
        {
            /// <summary>
            /// Bodies keyed by TREP, the second byte of each transfer; the first two bytes are not
            /// part of the body.
            /// </summary>
            readonly Dictionary<int, byte[]> treps = new Dictionary<int, byte[]>();
            /// <summary>
            /// Bytes written but not yet answered, cleared once a whole command or frame has been
            /// handled.
            /// </summary>
            readonly List<byte> input = new List<byte>();
            readonly Queue<byte> output = new Queue<byte>();
            /// <summary>
            /// The transfer being sent: its body and TREP, how many body bytes are already framed,
            /// and the last frame counter, all reset on each 0x36 request.
            /// </summary>
            byte[] pending; byte pendingTrep; int sent, frame;

            public VehicleUnitDouble(IEnumerable<byte[]> transfers) { foreach (var t in transfers) treps[t[1]] = t.Skip(2).ToArray(); }

            /// <summary>
            /// Appends the checksum, the low byte of the sum of all frame bytes; e.g. 80 F0 EE 01
            /// F6 sums to 853 (0x355), so 0x55 is sent.
            /// </summary>
            void Reply(params byte[] frame) { var f = frame.Concat(new byte[] { (byte)frame.Sum(b => b) }); foreach (var b in f) output.Enqueue(b); }
            void Text(string s) { foreach (var b in Encoding.ASCII.GetBytes(s + "\r\n")) output.Enqueue(b); }

            void NextFrame()
            {
                // At most 251 data bytes per frame; with SID, TREP and two counter bytes that
                // fills a length of 255.
                int n = Math.Min(251, pending.Length - sent);
                // Bodies over 253 bytes carry a frame counter from the first frame on, and every
                // later frame does too.
                bool extended = frame > 0 || pending.Length > 253;
                // Example: a 300-byte body goes as 251 bytes with length 255 and counter 1, then
                // 49 bytes with length 49+4 = 53 and counter 2.
                var head = new List<byte> { 0x80, 0xF0, 0xEE, (byte)(n == 251 ? 255 : n + 2 + (extended ? 2 : 0)), 0x76, pendingTrep };
                // The counter is big-endian and is raised before use, so the first frame carries
                // 1.
                if (extended) head.AddRange(new byte[] { (byte)(++frame >> 8), (byte)frame });
                Reply(head.Concat(pending.Skip(sent).Take(n)).ToArray());
                sent += n;
            }

            public override void Write(byte[] buffer, int offset, int count)
            {
                input.AddRange(buffer.Skip(offset).Take(count));
                byte[] m = input.ToArray();
                // Each '!' is consumed on its own; only the third in a row is answered, with OK.
                if (m[0] == '!') { input.RemoveAt(0); if (++bangs == 3) { bangs = 0; Text("OK"); } return; }
                if (m[0] == 'A' || m[0] == 'a')
                {
                    // AT commands are answered only once the carriage return arrives; until then
                    // the bytes stay buffered.
                    if (m.Last() != '\r') return;
                    input.Clear();
                    Text(Encoding.ASCII.GetString(m).StartsWith("at@btconn") ? "+BTCONN" : "OK");
                    return;
                }
                // Frames starting 0x81 are taken as 5 bytes; others need their length byte plus
                // four header bytes and the checksum, and with three bytes or fewer the write
                // waits for more.
                int length = m[0] == 0x81 ? 5 : m.Length > 3 ? m[3] + 5 : int.MaxValue;
                if (m.Length < length) return;
                input.Clear();
                byte sid = m[m[0] == 0x81 ? 3 : 4];
                // Other SIDs get a positive reply of SID plus 0x40, except 0x87 with 0x02 in byte
                // 5, which gets none.
                if (sid == 0x36)
                {
                    byte[] body;
                    int trep = m[5] == 2 && m.Length > 7 ? 2 : m[5];
                    // An unknown TREP gets negative response 7F with code 31 for SID 36.
                    if (!treps.TryGetValue(trep, out body)) { Reply(0x80, 0xF0, 0xEE, 0x03, 0x7F, 0x36, 0x31); return; }
                    pending = body; pendingTrep = (byte)trep; sent = 0; frame = 0;
                    // Each 0x83 acknowledgement from the reader then sends the next frame.
                    NextFrame();
                }
                else if (sid == 0x83) NextFrame();
                else if (!(sid == 0x87 && m[5] == 0x02)) Reply(0x80, 0xF0, 0xEE, 0x01, (byte)(sid + 0x40));
            }
            /// <summary>
            /// Count of consecutive '!' bytes, reset after each OK.
            /// </summary>
            int bangs;

            public override int Read(byte[] buffer, int offset, int count)
            {
                // A reader polling past the last reply sees a timeout, not a read of zero bytes.
                if (output.Count == 0) throw new TimeoutException();   // as a serial port's stream
                int n = 0;
                while (n < count && output.Count > 0) buffer[offset + n++] = output.Dequeue();
                return n;
            }
            public override int ReadTimeout { get; set; }
            public override bool CanTimeout { get { return true; } }
            public override bool CanRead { get { return true; } }
            public override bool CanWrite { get { return true; } }
            public override bool CanSeek { get { return false; } }
            public override void Flush() { }
            public override long Length { get { throw new NotSupportedException(); } }
            public override long Position { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
            public override long Seek(long offset, SeekOrigin origin) { throw new NotSupportedException(); }
            public override void SetLength(long value) { throw new NotSupportedException(); }
        }

        [Fact]
        public void DownloadOverAStreamSavesAnImageThatParses()
        {
            // Start of the UTC day: 1700000000 % 86400 = 80000, so day = 1699920000, used both for
            // the generated transfers and for the activities read.
            uint day = 1700000000 - 1700000000 % 86400;
            var reader = new VUReader(new VehicleUnitDouble(ValnenixFilesTests.VehicleUnitTreps(day)), new VUReader.VUReaderParms { bBluetooh = true });

            Assert.True(reader.InitialiseVUDownload());
            reader.ReadOverview();
            reader.ReadActivities(new DateTime(1970, 1, 1).AddSeconds(day));
            reader.ReadTechnicalData();
            reader.CloseVUDownload();
            string file = Path.GetTempFileName();
            reader.Image.SaveFileBinary(file);

            ImageFlags flags;
            // The saved file is parsed back from its bytes and read as a first-generation unit.
            var vu = (VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VU)ImageFactory.CreatePOCO(new PackedAlignedReaderStream(new MemoryStream(File.ReadAllBytes(file))), out flags);
            File.Delete(file);
            var overview = vu.VuTreps.OfType<VelvoVex.Zenvavia.TachoUtilities.TachoDigital.Gen1.VuTrepOverview>().Single();
            Assert.Equal("VIN12345678901234", overview.VehicleIdentificationNumber);
            // One TREP each for overview, activities and technical data.
            Assert.Equal(3, vu.VuTreps.Count);
        }

        [Fact]
        public void DownloadOverAStreamWithoutBluetoothStarts()
        {
            uint day = 1700000000 - 1700000000 % 86400;
            // The same unit without the Bluetooth flag; only the start of the session is checked.
            var reader = new VUReader(new VehicleUnitDouble(ValnenixFilesTests.VehicleUnitTreps(day)), new VUReader.VUReaderParms { bBluetooh = false });

            Assert.True(reader.InitialiseVUDownload());
        }

        // A positive reply whose checksum does not match reads as a checksum failure, not as the
        // negative-response code of its first data byte.
        [Fact]
        public void PositiveReplyWithABadChecksumIsAChecksumFailure()
        {
            // The bytes before the last sum to 1179, low byte 0x9B, so the trailing 00 fails the
            // check.
            var response = new VUResponse(new MemoryStream(new byte[] { 0x80, 0xF0, 0xEE, 0x03, 0xC1, 0xEA, 0x8F, 0x00 }));

            Assert.True(response.IsError);
            Assert.Equal((byte)VUNegativeResponses.ChecksumFailure, response.Error);
        }
    }
}
