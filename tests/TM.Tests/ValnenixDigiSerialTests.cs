/*
 * Plays a tachograph download device over a Linux pseudo-terminal so the serial Interface can be
 * tested with no hardware. A background thread acts as the device on the master side: it reads
 * four-byte instruction headers and their data, then answers with checksummed packets for one
 * 600-byte file. The test puts the slave side in raw mode and injects it into the SerialPort
 * through reflection. It then lists the directory, downloads the file and compares every byte.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Runtime.InteropServices;
using System.Threading;
using Valnenix.digiSerial;
using Xunit;

namespace TM.Tests
{
    public class ValnenixDigiSerialTests
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern int read(int fd, byte[] buffer, int count);
        [DllImport("libc")] static extern int write(int fd, byte[] buffer, int count);

        const BindingFlags Flags = BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>
        /// Reads exactly count bytes one at a time. Any short read, such as when the other end has
        /// closed, throws IOException, which ends the device thread.
        /// </summary>
        static byte[] Read(int fd, int count)
        {
            byte[] r = new byte[count], one = new byte[1];
            for (int n = 0; n < count; n++) { if (read(fd, one, 1) != 1) throw new IOException(); r[n] = one[0]; }
            return r;
        }

        /// <summary>
        /// A digiVU holding one file, on the far end of a pseudo-terminal: it answers the directory,
        /// entry, blocks-used and read instructions with 55 A0 length data checksum packets.
        /// </summary>
        static void Device(int port, byte[] file)
        {
            // The 64-byte entry holds the file length big-endian in bytes 2 and 3, so 600 becomes
            // 0x02 0x58, and the name starts at byte 8.
            byte[] entry = new byte[64];
            entry[0] = 0x02; entry[2] = (byte)(file.Length >> 8); entry[3] = (byte)file.Length;
            System.Text.Encoding.ASCII.GetBytes("AB12 CDE").CopyTo(entry, 8);
            while (true)
            {
                byte[] head = Read(port, 4);
                // The header's length field counts the data bytes, and one byte more follows.
                // Reading it too keeps the next header in step.
                byte[] data = Read(port, (head[2] << 8 | head[3]) + 1);
                byte[] reply;
                switch (head[1])
                {
                    case 0xFF: reply = new byte[] { 9 }; break;                       // directory: file 9
                    case 0xFE: reply = entry; break;                                  // entry of file 9
                    case 0xFB: reply = new byte[] { 3 }; break;                       // blocks used: block 3
                    // The file is served in 256-byte pages picked by the second data byte, so 600
                    // bytes need pages 0, 1 and 2, and the last page holds 88 bytes.
                    case 0xFA: reply = file.Skip(data[1] * 256).Take(256).ToArray(); break; // read block 3, page
                    // Any other instruction stops the device loop.
                    default: return;
                }
                byte[] packet = new byte[] { 0x55, 0xA0, (byte)(reply.Length >> 8), (byte)reply.Length }.Concat(reply).Concat(new byte[1]).ToArray();
                // The last byte is the low eight bits of the sum of all earlier bytes; for the
                // reply {9} that is 0x55+0xA0+0+1+9 = 255.
                packet[packet.Length - 1] = (byte)packet.Take(packet.Length - 1).Sum(b => b);
                write(port, packet, packet.Length);
            }
        }

        [Fact]
        public void InterfaceListsAndDownloadsAFileOverTheSerialProtocol()
        {
            int master = posix_openpt(2 | 0x100);
            Assert.True(master >= 0 && grantpt(master) == 0 && unlockpt(master) == 0);
            byte[] file = Enumerable.Range(0, 600).Select(i => (byte)(i * 7)).ToArray();
            // The thread runs in the background, so a device still blocked in read cannot keep the
            // process alive. The IOException from a closed terminal is swallowed.
            new Thread(() => { try { Device(master, file); } catch (IOException) { } }) { IsBackground = true }.Start();

            var serial = new SerialPort();
            // A pseudo-terminal has no modem lines, which Mono's port sets on Open, so the port's
            // stream is put on the raw terminal directly.
            int slave = open(Marshal.PtrToStringAnsi(ptsname(master)), 2 | 0x100);
            byte[] termios = new byte[256];
            // Raw mode keeps the terminal from echoing or rewriting bytes such as carriage
            // returns, which would corrupt the binary packets.
            tcgetattr(slave, termios); cfmakeraw(termios); tcsetattr(slave, 0, termios);
            // Builds the stream without running its constructor and points it at the slave
            // descriptor. Both timeouts are set to -1, the infinite timeout. Setting is_open makes
            // the port count as open even though Open never ran.
            var inner = typeof(SerialPort).GetField("_serialPort", Flags).GetValue(serial);
            var stream = FormatterServices.GetUninitializedObject(inner.GetType().Assembly.GetType("System.IO.Ports.SerialPortStream"));
            stream.GetType().GetField("fd", Flags).SetValue(stream, slave);
            stream.GetType().GetField("read_timeout", Flags).SetValue(stream, -1);
            stream.GetType().GetField("write_timeout", Flags).SetValue(stream, -1);
            inner.GetType().GetField("stream", Flags).SetValue(inner, stream);
            inner.GetType().GetField("is_open", Flags).SetValue(inner, true);
            var device = new Interface(serial);
            var list = device.DirectoryList();
            byte[] data = null;
            device.DownloadFile(list[0].FileID, list[0].Length, ref data);
            serial.Disconnect();

            Assert.Equal(9, list[0].FileID);
            Assert.Equal(Valnenix.Files.Types.Driver_Activities, list[0].Type);
            Assert.Equal("AB12 CDE", list[0].Name);
            Assert.Equal(file, data);
        }
    }
}
