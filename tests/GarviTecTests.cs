/*
 * Checks the extract window and the decoders behind it, using media image files that MediaImage
 * builds in memory and writes into a per-test folder. The window tests open it through
 * ExtractWindow, point it at an image, set channel options and output files, and run the
 * extraction. The written files are then compared with the bytes that were put into the image. The
 * decoding tests build directory entries, session headers and time stamps as byte arrays, then
 * check how checksums, formats and times are read.
 */
using System;
using System.IO;
using System.Linq;
using System.Text;
using GarviTec;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The extract window (side menu "Extract Data") on media image files made by MediaImage.
    /// </summary>
    [Collection("App")]
    public class GarviTecTests : IDisposable
    {
        readonly App app;
        /// <summary>
        /// A new GUID-named folder for each test instance; Dispose deletes it together with every
        /// output file.
        /// </summary>
        readonly string dir = Path.Combine(App.Home, "extract-" + Guid.NewGuid().ToString("N"));

        public GarviTecTests(App app)
        {
            this.app = app;
            Directory.CreateDirectory(dir);
        }

        public void Dispose() => Directory.Delete(dir, true);

        string F(string name) => Path.Combine(dir, name);

        static byte[] Text(string prefix, int n)
        {
            var sb = new StringBuilder();
            for (int i = 0; sb.Length < n; i++)
                sb.Append(prefix + " line " + i.ToString("D5") + "\r\n");
            return Encoding.ASCII.GetBytes(sb.ToString(0, n));
        }

        /// <summary>
        /// Days count from 1 January 2000. Only the low 27 bits of ms are kept (ms &amp;
        /// 0x07FFFFFF), so the stream ID bits above them in a time stamp are dropped. For example,
        /// (1u &lt;&lt; 28) + 45296789 gives 12:34:56.789.
        /// </summary>
        static string When(int day, uint ms, string format) =>
            new DateTime(2000, 1, 1).AddDays(day).AddMilliseconds(ms & 0x07FFFFFF).ToString(format);

        static byte[] Concat(params byte[][] parts) => parts.SelectMany(p => p).ToArray();

        // ---- through the window

        [Fact]
        public void MediaInfoIsShown()
        {
            // Per-channel counts add across sessions: 1500 + 100 = 1600 on channel 1 and 700 +
            // 2000 = 2700 on channel 2. OpenMs 3723004 is 01:02:03.004, and Flags 2 reads as
            // "Dual".
            var img = new MediaImage { Flags = 2, OpenDay = 8500, OpenMs = 3723004, CloseDay = 8501, CloseMs = 60000 };
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("a", 1500), Ch2 = Text("b", 700) });
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("c", 100), Ch2 = Text("d", 2000) });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("info.img")));
                Assert.Equal(1600.ToString("N0"), w.Label("label_Extract_UnitInfo_RecordedCh1"));
                Assert.Equal(2700.ToString("N0"), w.Label("label_Extract_UnitInfo_RecordedCh2"));
                Assert.Equal("2", w.Label("label_Extract_UnitInfo_NSessions"));
                Assert.Equal(When(8500, 3723004, "dd-MMM-yyyy HH:mm:ss.fff"), w.Label("label_Extract_UnitInfo_OpenTS"));
                Assert.Equal(When(8501, 60000, "dd-MMM-yyyy HH:mm:ss.fff"), w.Label("label_Extract_UnitInfo_CloseTS"));
                Assert.Equal("V5, Dual", w.Label("label_Extract_UnitInfo_MediaInfo"));
                Assert.True(w.Enabled("checkBox_ExtractCh1") && w.Enabled("checkBox_ExtractCh2"));
                Assert.True(w.Enabled("button_Extract_Start"));
                // Media Erase stays disabled for an image file; the next test shows erase refusing
                // a file directly.
                Assert.False(w.Enabled("button_Extract_MediaErase"));

                // Pointing at a missing file clears the shown counts back to "-" and disables
                // Start.
                w.Source(F("no-such.img"));
                Assert.Equal("-", w.Label("label_Extract_UnitInfo_RecordedCh1"));
                Assert.False(w.Enabled("button_Extract_Start"));
            }
        }

        [Fact]
        public void EraseRefusesAnImageFile()
        {
            var img = new MediaImage();
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("a", 600) });
            string path = img.Write(F("erase.img"));
            byte[] before = File.ReadAllBytes(path);
            // EraseDir on a file path answers MEDIA_NOT_DRIVE. The bytes are compared afterwards
            // to show nothing was written.
            Assert.Equal(ASLErr.Err.MEDIA_NOT_DRIVE, new ALDirEntry().EraseDir(path));
            Assert.Equal(before, File.ReadAllBytes(path));
        }

        [Fact]
        public void SingleChannelIsExtractedRaw()
        {
            var img = new MediaImage();
            var data = Text("x", 5000);
            img.Sessions.Add(new MediaImage.Session { Ch1 = data });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("single.img")));
                // Flags is left at 0, so the image has one channel and the channel 2 option is
                // disabled.
                Assert.False(w.Enabled("checkBox_ExtractCh2"));
                w.Text("textBox_ExtractCh1_File", F("ch1.txt"));
                string status = w.Extract();
                // The count carries group separators, and there are two spaces after the colon.
                Assert.Equal("Operation Complete:  " + 5000.ToString("N0") + " bytes processed for Ch1", status);
            }
            Assert.Equal(data, File.ReadAllBytes(F("ch1.txt")));
        }

        [Fact]
        public void TwoChannelsGoToTheirOwnFiles()
        {
            var img = new MediaImage { Flags = 2 };
            var d1 = Text("one", 3000);
            var d2 = Text("two", 1234);
            img.Sessions.Add(new MediaImage.Session { Ch1 = d1, Ch2 = d2 });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("dual.img")));
                w.Text("textBox_ExtractCh1_File", F("ch1.txt"));
                w.Text("textBox_ExtractCh2_File", F("ch2.txt"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            Assert.Equal(d1, File.ReadAllBytes(F("ch1.txt")));
            Assert.Equal(d2, File.ReadAllBytes(F("ch2.txt")));
        }

        [Fact]
        public void HexDumpIsWritten()
        {
            var img = new MediaImage();
            var data = Concat(Encoding.ASCII.GetBytes("ABCDEFGHIJKLMNOPQR"), new byte[] { 0x01, 0x7F });
            img.Sessions.Add(new MediaImage.Session { Ch1 = data });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("hex.img")));
                w.Check("checkBox_ExtractCh1_Hex", true);
                w.Text("textBox_ExtractCh1_File", F("ch1.hex"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            // Each line holds an 8-digit hex offset, 16 bytes in hex, and the same bytes as text.
            // The short second line pads its 12 missing bytes with three spaces each so the text
            // column stays aligned. 0x01 prints as '.', while 0x7F is written as it is.
            Assert.Equal(
                "00000000: 41 42 43 44 45 46 47 48 49 4A 4B 4C 4D 4E 4F 50  ABCDEFGHIJKLMNOP\r\n" +
                "00000010: 51 52 01 7F" + string.Concat(Enumerable.Repeat("   ", 12)) + "  QR.\u007f\r\n",
                File.ReadAllText(F("ch1.hex")));
        }

        [Fact]
        public void HeaderIdAndTimeStampsAreExpanded()
        {
            var img = new MediaImage { Flags = 2 };
            // Bit 28 gives stream ID 1, and the low bits are 45296789 ms, or 12:34:56.789 within
            // day 8700.
            uint ts1 = (1u << 28) + 45296789, ts2 = (1u << 28) + 45297000;
            var stream = Concat(Encoding.ASCII.GetBytes("abc"), MediaImage.StreamTimeStamp(8700, ts1),
                Encoding.ASCII.GetBytes("def"), MediaImage.StreamTimeStamp(8700, ts2), Encoding.ASCII.GetBytes("ghi"));
            // Both channels get the same stream; only channel 1 has header, ID and time-stamp
            // expansion turned on.
            img.Sessions.Add(new MediaImage.Session { Day = 8700, Ms = 1000, TypeCh1 = 0x81, TypeCh2 = 0x81, UserID = "OPS", Ch1 = stream, Ch2 = stream });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("ts.img")));
                w.Check("checkBox_ExtractCh1_Header", true);
                w.Check("checkBox_ExtractCh1_ID", true);
                w.Check("checkBox_ExtractCh1_TStamp", true);
                // Choice 4 of the time-stamp combo gives the ISO layout used in the expected text
                // below.
                w.Choose("comboBox_ExtractCh1_TStamp", 4);
                w.Text("textBox_ExtractCh1_File", F("ch1.txt"));
                w.Text("textBox_ExtractCh2_File", F("ch2.txt"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            string line = "SESSION,1,V," + When(8700, 1000, "yyyy-MM-ddTHH:mm:ss.fff") + "," +
                ASLConfig.SerialNumberToString(23, 1234) + ",ID=\"OPS\"";
            // The header is '$', the comma fields, '*', then the XOR of every character of the
            // fields as two hex digits, wrapped in CRLFs.
            int x = line.Aggregate(0, (a, c) => a ^ c);
            string iso = "yyyy-MM-ddTHH:mm:ss.fff";
            // Each stamp becomes its stream ID, a comma, the time and a comma, so "abc" followed
            // by a stamp reads "abc1,...,". With no options set, channel 2 drops the stamps and
            // keeps only "abcdefghi".
            Assert.Equal("\r\n$" + line + "*" + x.ToString("X2") + "\r\n" +
                "abc1," + When(8700, ts1, iso) + ",def1," + When(8700, ts2, iso) + ",ghi",
                File.ReadAllText(F("ch1.txt")));
            Assert.Equal("abcdefghi", File.ReadAllText(F("ch2.txt")));
        }

        MediaImage ThreeSessions()
        {
            // Three channel-1 sessions of 700, 1000 and 1300 bytes, opened on days 8800 to 8802 at
            // 01:00, 02:00 and 03:00.
            var img = new MediaImage();
            for (int i = 0; i < 3; i++)
                img.Sessions.Add(new MediaImage.Session { Day = 8800 + i, Ms = 3600000u * (uint)(i + 1), Ch1 = Text("s" + i, 700 + 300 * i) });
            return img;
        }

        [Fact]
        public void SessionsAreSplitByNumber()
        {
            var img = ThreeSessions();
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("split.img")));
                w.Check("checkBox_ExtractCh1_split", true);
                // Split choice 0 numbers the files out_1.txt to out_3.txt from the given name, and
                // the unsplit out.txt is never created.
                w.Choose("comboBox_ExtractCh1_split", 0);
                w.Text("textBox_ExtractCh1_File", F("out.txt"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            for (int i = 0; i < 3; i++)
                Assert.Equal(img.Sessions[i].Ch1, File.ReadAllBytes(F("out_" + (i + 1) + ".txt")));
            Assert.False(File.Exists(F("out.txt")));
        }

        [Fact]
        public void SessionsAreSplitByDate()
        {
            var img = ThreeSessions();
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("split.img")));
                w.Check("checkBox_ExtractCh1_split", true);
                // Split choice 1 names each file from its session's open time in yyyyMMdd_HHmmss
                // form.
                w.Choose("comboBox_ExtractCh1_split", 1);
                w.Text("textBox_ExtractCh1_File", F("out.txt"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            foreach (var s in img.Sessions)
                Assert.Equal(s.Ch1, File.ReadAllBytes(F("out_" + When(s.Day, s.Ms, "yyyyMMdd_HHmmss") + ".txt")));
        }

        [Fact]
        public void ProgressIsShownAndStopEndsTheRun()
        {
            var img = new MediaImage();
            // 40 million bytes with hex output runs long enough to see the bar between its ends
            // and press Stop mid-run.
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("big", 40 * 1000 * 1000) });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.Write(F("big.img")));
                w.Check("checkBox_ExtractCh1_Hex", true);
                w.Text("textBox_ExtractCh1_File", F("big.hex"));
                w.Click("button_Extract_Start");
                Assert.True(App.WaitFor(() => w.Ui(() =>
                {
                    var bar = (System.Windows.Forms.ProgressBar)w.Find("progressBar_Extract");
                    return bar.Value > 0 && bar.Value < bar.Maximum;
                })), "no progress shown");
                Assert.StartsWith("Processed ", w.Label("label_Extract_StatusText"));
                Assert.True(w.Enabled("button_Extract_Stop"));
                Assert.False(w.Enabled("button_Extract_Start"));
                w.Click("button_Extract_Stop");
                string status = w.WaitDone();
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, status);
                // The status reads the prefix, two spaces, then the count followed by a space. The
                // count's digits are kept without separators, and it must lie strictly between 0
                // and the full 40 million.
                long done = long.Parse(new string(status.Split(new[] { "  " }, StringSplitOptions.None)[1].Split(' ')[0].Where(char.IsDigit).ToArray()));
                Assert.InRange(done, 1, 40 * 1000 * 1000 - 1);
                Assert.True(w.Enabled("button_Extract_Start"));
                Assert.False(w.Enabled("button_Extract_Stop"));
            }
        }

        [Fact]
        public void BadSequenceNumberIsReported()
        {
            var img = new MediaImage();
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("q", 3000) });
            string path = img.Write(F("badseq.img"));
            using (var f = File.OpenWrite(path))
            {
                // Changes the byte at the start of sector 3, which the reader then reports as a
                // bad sequence number.
                f.Position = 3 * MediaImage.SectorSize;
                f.WriteByte(0x55);
            }
            using (var w = new ExtractWindow(app))
            {
                w.Source(path);
                w.Text("textBox_ExtractCh1_File", F("ch1.txt"));
                Assert.Equal("Error: Bad sequence number in data stream", w.Extract());
            }
        }

        [Fact]
        public void ShortFileIsReported()
        {
            var img = new MediaImage();
            img.Sessions.Add(new MediaImage.Session { Ch1 = Text("q", 3000) });
            string path = img.Write(F("short.img"));
            using (var f = File.OpenWrite(path))
                f.SetLength(4 * MediaImage.SectorSize);
            using (var w = new ExtractWindow(app))
            {
                w.Source(path);
                w.Text("textBox_ExtractCh1_File", F("ch1.txt"));
                Assert.Equal("Error: Premature end of file detected (Ch1=" + (3 * 508 - 41).ToString("N0") + ", Ch2=0)", w.Extract());
            }
        }

        [Fact]
        public void RingIsExtractedFromTheOldestBlock()
        {
            var img = new MediaImage();
            // 14 * 508 - 41 = 7071 bytes. The window must find the oldest block, return the data
            // in its original order, and report the media as "Ring".
            var data = Text("ring", 14 * 508 - 41);   // 14 sectors: blocks 2, 3, 0 full (4 each), block 1 holds 2
            img.Sessions.Add(new MediaImage.Session { Ch1 = data });
            using (var w = new ExtractWindow(app))
            {
                w.Source(img.WriteRing(F("ring.img"), 4, 4, 2, true));
                Assert.Equal("V5, Ring", w.Label("label_Extract_UnitInfo_MediaInfo"));
                Assert.Equal(data.Length.ToString("N0"), w.Label("label_Extract_UnitInfo_RecordedCh1"));
                w.Text("textBox_ExtractCh1_File", F("ring.txt"));
                Assert.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE, w.Extract());
            }
            Assert.Equal(Encoding.ASCII.GetString(data), File.ReadAllText(F("ring.txt")));
        }

        // ---- decoding

        [Fact]
        public void DirectoryEntryWithBadChecksumIsRefused()
        {
            // A failed checksum shows as format UNKNOWN rather than as an exception.
            byte[] d = new MediaImage().DirEntry(0x0102030405, 77, 9, null);
            Assert.Equal(ALMediaFormat.V5_0, new ALDirEntry(d).GetMediaFormat());
            d[20]++;                          // checksum no longer holds
            Assert.Equal(ALMediaFormat.UNKNOWN, new ALDirEntry(d).GetMediaFormat());
        }

        [Fact]
        public void V3DirectoryEntryKeepsItsSessionCountApartFromItsFlags()
        {
            byte[] d = new byte[512];
            // A V3 entry built by hand: sync word at offset 11, channel 1 count at 15, and the
            // checksum computed with length 30 while byte 29 is still 0, then stored there.
            d[0] = 1; d[2] = 5; d[4] = 1;                   // sequence 1, 5 sessions, flags: open
            BitConverter.GetBytes(ALMedia.DIRENTRY_SYNC3).CopyTo(d, 11);
            BitConverter.GetBytes(1000).CopyTo(d, 15);      // channel 1 bytes
            d[29] = ALMedia.CalcChecksum(d, 30);
            var entry = new ALDirEntry(d);
            var info = new ALDirEntryInfo(0, 0, 0);
            entry.GetDirInfo(info);
            // The session count 5 from byte 2 must come out unchanged, not mixed with the open
            // flag in byte 4.
            Assert.Equal((ALMediaFormat.V3_0, 5u, 1000L), (entry.GetMediaFormat(), info.NSessions, info.UsedCh1));
        }

        [Fact]
        public void SessionHeaderWithBadChecksumIsRefused()
        {
            byte[] sector = new byte[512];
            byte[] h = MediaImage.SessionHeader(new MediaImage.Session());
            // The header sits at offset 4 of a 512-byte sector, and Set reads it from that offset.
            Array.Copy(h, 0, sector, 4, h.Length);
            var sh = new ALSessionHeader();
            sh.Set(sector, 4);
            Assert.True(sh.IsValid());
            // Flipping one bit 20 bytes into the header breaks its checksum, so IsValid turns
            // false after Set reads it again.
            sector[4 + 20] ^= 1;
            sh.Set(sector, 4);
            Assert.False(sh.IsValid());
        }

        [Fact]
        public void TimeStampsAreDecoded()
        {
            // Read little-endian, the first four bytes are 0x275BCD15 and the last two 0x2710,
            // which is day 10000. 0x275BCD15 >> 28 is 2, and its low 27 bits are 123456789 ms, or
            // 1 day 10:17:36.789. Day 10000 from 1 January 2000 is 19 May 2027, so the time falls
            // on 20 May.
            byte[] b = { 0x15, 0xCD, 0x5B, 0x27, 0x10, 0x27 };   // 0x275BCD15 = stream 2 | 123456789 ms, day 10000
            var t = new ALTimeStamp(b);
            Assert.True(t.IsValid());
            Assert.Equal(2, t.ChannelID);
            Assert.Equal("2027-05-20T10:17:36.789", t.ToString(ALTimeStamp.Format.ISO_8601));

            var raw = new ALTimeStamp();
            // SetRaw reads the stamp as MediaImage writes it into a stream, and it must decode to
            // the same time.
            raw.SetRaw(MediaImage.StreamTimeStamp(10000, 0x275BCD15), 0);
            Assert.Equal(t.ToString(ALTimeStamp.Format.ISO_8601), raw.ToString(ALTimeStamp.Format.ISO_8601));

            // The top bit of 0x8036EE80 marks the stamp as not absolute, so it prints as elapsed
            // time. 0x36EE80 is 3600000 ms, one hour, and the day field 2 gives "+2 days
            // 01:00:00.000".
            var rel = new ALTimeStamp(new byte[] { 0x80, 0xEE, 0x36, 0x80, 2, 0 });   // invalid flag: elapsed time
            Assert.False(rel.IsValid());
            Assert.Equal("+2 days 01:00:00.000", rel.ToStringDisplay());
        }
    }
}
