using System;
using System.Collections.Generic;
using System.IO;

namespace Tests
{
    /// <summary>
    /// Writes recorder media image files: a 512-byte directory sector (V5 entry, revision D, with
    /// an optional ring extension), then 512-byte data sectors. Each data sector starts with the
    /// directory's sequence number and a used word (low 9 bits: bytes used from byte 4; 0x8000:
    /// first sector of a session, its header at byte 4; 0x1000: dual channel). Single channel data
    /// fills bytes 4..511; dual channel data has channel 1 forward from byte 4 and channel 2
    /// backward from byte 509, with the channel 2 limit in bytes 510-511.
    /// </summary>
    class MediaImage
    {
        public const int SectorSize = 512;
        const int DataSize = 508;      // single channel bytes per sector
        const int DataSize2 = 506;     // dual channel bytes per sector (both channels)

        public class Session
        {
            public int Day = 8800;                 // days since 2000-01-01
            public uint Ms = 12 * 3600000u;        // ms since midnight (+ flags in the top 5 bits)
            public byte TypeCh1 = 0x01, TypeCh2 = 0x01;   // data type (low 5 bits) | timestamp mode
            public string UserID = "";
            public byte ProductID = 23;
            public int Serial = 1234;
            public byte[] Ch1 = new byte[0], Ch2 = new byte[0];
        }

        public ushort Sequence = 0x0102;
        public byte Flags;                         // 1 open, 2 dual, 4 ext, 8 ring
        public int OpenDay = 8800, CloseDay = 8801;
        public uint OpenMs = 1000, CloseMs = 2000;
        public readonly List<Session> Sessions = new List<Session>();

        public bool Dual => (Flags & 2) != 0;

        /// <summary>The data sectors of all sessions, in recording order.</summary>
        public List<byte[]> DataSectors(out long used1, out long used2)
        {
            var sectors = new List<byte[]>();
            used1 = used2 = 0;
            foreach (var s in Sessions)
            {
                byte[] header = SessionHeader(s);
                int p1 = 0, p2 = 0;
                bool first = true;
                while (first || p1 < s.Ch1.Length || p2 < s.Ch2.Length)
                {
                    byte[] sec = new byte[SectorSize];
                    PutInt(sec, 0, Sequence, 2);
                    int h = first ? header.Length : 0;
                    if (first)
                        Array.Copy(header, 0, sec, 4, h);
                    int take1, take2 = 0;
                    if (Dual)
                    {
                        int avail = DataSize2 - h;
                        take2 = Math.Min(s.Ch2.Length - p2, p1 < s.Ch1.Length ? avail / 2 : avail);
                        take1 = Math.Min(s.Ch1.Length - p1, avail - take2);
                        for (int i = 0; i < take2; i++)
                            sec[4 + DataSize2 - 1 - i] = s.Ch2[p2 + i];
                        PutInt(sec, 510, DataSize2 - take2, 2);
                    }
                    else
                        take1 = Math.Min(s.Ch1.Length - p1, DataSize - h);
                    Array.Copy(s.Ch1, p1, sec, 4 + h, take1);
                    PutInt(sec, 2, (h + take1) | (first ? 0x8000 : 0) | (Dual ? 0x1000 : 0), 2);
                    p1 += take1;
                    p2 += take2;
                    first = false;
                    sectors.Add(sec);
                }
                used1 += s.Ch1.Length;
                used2 += s.Ch2.Length;
            }
            return sectors;
        }

        /// <summary>Directory sector, then the data sectors as recorded.</summary>
        public string Write(string path)
        {
            long used1, used2;
            var sectors = DataSectors(out used1, out used2);
            using (var f = File.Create(path))
            {
                f.Write(DirEntry(used1, used2, Sessions.Count, null), 0, SectorSize);
                foreach (var sec in sectors)
                    f.Write(sec, 0, SectorSize);
            }
            return path;
        }

        /// <summary>
        /// A ring of nBlocks blocks of blockSectors sectors. The data sectors, in recording order,
        /// fill the blocks from block 'oldest' onward; the block that gets the last of them is the
        /// current one (whose usage stays in the main entry, the others' in the extension).
        /// </summary>
        public string WriteRing(string path, int nBlocks, int blockSectors, int oldest, bool wrapped)
        {
            long used1, used2;
            var sectors = DataSectors(out used1, out used2);
            var blocks = new byte[nBlocks * blockSectors][];
            var info = new long[nBlocks, 2];
            int block = oldest, n = 0;
            for (int i = 0; i < sectors.Count; i++)
            {
                if (n == blockSectors)
                {
                    block = (block + 1) % nBlocks;
                    n = 0;
                }
                blocks[block * blockSectors + n++] = sectors[i];
                int used = (sectors[i][2] | sectors[i][3] << 8);
                int h = (used & 0x8000) != 0 ? sectors[i][4 + 8] | sectors[i][4 + 9] << 8 : 0;
                info[block, 0] += (used & 0x1FF) - h;
                if (Dual)
                    info[block, 1] += DataSize2 - ((sectors[i][510] | sectors[i][511] << 8) & 0x1FF);
            }
            Flags |= 4 | 8;
            byte[] ext = new byte[63];
            PutInt(ext, 0, ext.Length, 2);
            ext[2] = 1;                          // ring extension id
            ext[3] = (byte)nBlocks;
            PutInt(ext, 4, blockSectors, 4);
            ext[8] = (byte)block;                // ring sequence: the current block
            ext[9] = (byte)(wrapped ? 1 : 0);
            for (int b = 0; b < nBlocks && b < 4; b++)
            {
                PutInt(ext, 10 + b * 13, b == block ? 0 : info[b, 0], 5);
                PutInt(ext, 10 + b * 13 + 5, b == block ? 0 : info[b, 1], 5);
            }
            ext[62] = Sum0(ext, 62);
            using (var f = File.Create(path))
            {
                f.Write(DirEntry(info[block, 0], info[block, 1], Sessions.Count, ext), 0, SectorSize);
                byte[] empty = new byte[SectorSize];
                PutInt(empty, 0, Sequence, 2);
                foreach (var sec in blocks)
                    f.Write(sec ?? empty, 0, SectorSize);
            }
            return path;
        }

        public byte[] DirEntry(long used1, long used2, int nSessions, byte[] ringExt)
        {
            byte[] d = new byte[SectorSize];
            PutInt(d, 0, Sequence, 2);
            d[2] = 3;                            // revision D
            d[3] = Flags;
            PutInt(d, 4, nSessions, 4);
            PutInt(d, 8, OpenMs, 4);
            PutInt(d, 12, OpenDay, 2);
            PutInt(d, 14, 0x26A9FC29, 4);
            PutInt(d, 18, used1, 5);
            PutInt(d, 23, used2, 5);
            PutInt(d, 32, CloseMs, 4);
            PutInt(d, 36, CloseDay, 2);
            d[38] = Sum0(d, 38);
            if (ringExt != null)
                Array.Copy(ringExt, 0, d, 39, ringExt.Length);
            return d;
        }

        /// <summary>Revision 8 session header, 41 bytes summing to 0.</summary>
        public static byte[] SessionHeader(Session s)
        {
            byte[] h = new byte[41];
            PutInt(h, 0, s.Ms, 4);
            PutInt(h, 4, s.Day, 2);
            h[6] = 8;
            h[7] = 0;
            PutInt(h, 8, h.Length, 2);
            PutInt(h, 10, s.Serial, 4);
            h[14] = s.TypeCh1;
            h[15] = s.TypeCh2;
            for (int i = 0; i < s.UserID.Length && i < 10; i++)
                h[25 + i] = (byte)s.UserID[i];
            h[35] = s.ProductID;
            PutInt(h, 36, 510, 4);
            h[40] = Sum0(h, 40);
            return h;
        }

        /// <summary>An in-stream timestamp as the recorder puts it in 7-bit data.</summary>
        public static byte[] StreamTimeStamp(int day, uint msPlusFlags)
        {
            return new byte[] { (byte)(0x80 | (day >> 8)), (byte)msPlusFlags, (byte)(msPlusFlags >> 8),
                (byte)(msPlusFlags >> 16), (byte)(msPlusFlags >> 24), (byte)day };
        }

        public static void PutInt(byte[] b, int offset, long value, int n)
        {
            for (int i = 0; i < n; i++)
                b[offset + i] = (byte)(value >> (8 * i));
        }

        static byte Sum0(byte[] b, int n)
        {
            int sum = 0;
            for (int i = 0; i < n; i++)
                sum += b[i];
            return (byte)(-sum & 0xFF);
        }
    }
}
