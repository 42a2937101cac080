/*
 * A six-byte time value: a 32-bit word whose low 27 bits hold milliseconds within the day and
 * whose top five bits hold flags, plus a 16-bit day count. It is filled from byte buffers through
 * the ALMedia readers or from the UTC clock. It is written back as six bytes, as text through
 * DateTime formatting, or as a message built by ICDGPS15xMsg. When the invalid flag is set,
 * display treats the value as an elapsed offset rather than a date.
 */
using System;

namespace GarviTec
{
    internal class ALTimeStamp
    {
        /// <summary>
        /// Epoch for turning DayNumber into text: day 0 is midnight on 1 January 2000.
        /// </summary>
        private static readonly DateTime DATETIME_ZERO = new DateTime(2000, 1, 1);

        public enum Format
        {
            NONE = -1,
            DD_mmm_YYYY = 0,
            DD_mmm_YYYY_COMMA = 1,
            DD_MM_YYYY = 2,
            DD_MM_YYYY_COMMA = 3,
            ISO_8601 = 4,
            RAW = 5,
            ICDGPS15X = 6
        }

        [Flags()]
        private enum UTCMap : uint
        {
            NONE = 0,
            MAP_F_UNUSED1 = (uint)(1 << 27),
            MAP_F_STREAM0 = (uint)(1 << 28),
            MAP_F_STREAM1 = (uint)(1 << 29),
            MAP_F_UNUSED2 = (uint)(1 << 30),
            MAP_F_TSINVALID = (uint)(1u << 31),
            /// <summary>
            /// MAP_MASK covers bits 27 to 31, the five flag bits; MS_MASK covers bits 0 to 26, up
            /// to 134,217,727 ms, more than the 86,400,000 in a day.
            /// </summary>
            MAP_MASK = 0xF8000000,
            MS_MASK = 0x07FFFFFF
        }

        private uint ms_plus_flags = 0; // 27 bits for ms, 5 bits for flags
        public int DayNumber { get; private set; } = 0;

        public uint Milliseconds
        {
            get { return ms_plus_flags & (uint)UTCMap.MS_MASK; } 
        }
        public int ChannelID
        {
            // Reads bits 28 and 29 (the two stream flags) as a number from 0 to 3; for example, a
            // flag word of 0x20000000 gives 2.
            get { return (int)(ms_plus_flags >> 28) & 3; }
        }
        public uint Flags
        {
            get { return ms_plus_flags & (uint)UTCMap.MAP_MASK; }
        }

        public ALTimeStamp()
        {
            Clear();
        }

        public ALTimeStamp(byte[] b) : this(b, 0)
        {
        }

        public ALTimeStamp(byte[] b, int offset)
        {
            Set(b, offset);
        }

        public void Clear()
        {
            // Only the invalid flag is set, so a cleared stamp is zero time and IsValid returns
            // false.
            ms_plus_flags = (uint)UTCMap.MAP_F_TSINVALID;
            DayNumber = 0;
        }

        public void Set(byte[] buffer, int offset)
        {
            // The flag word comes from the first four bytes and the day count from the next two.
            ms_plus_flags = (uint)ALMedia.getInt32(buffer, offset);
            DayNumber = ALMedia.getInt16(buffer, offset + 4);
        }

        public void SetRaw(byte[] buffer, int offset)
        {
            // Reads the RAW layout that Write emits: high day byte first with its marker bit 7
            // masked off, then the four-byte word, then the low day byte.
            DayNumber = (buffer[offset] & 0x7F) << 8;
            ms_plus_flags = (uint)ALMedia.getInt32(buffer, offset + 1);
            DayNumber |= (buffer[offset + 5]);
        }

        public bool IsValid()
        {
            return (ms_plus_flags & (uint)UTCMap.MAP_F_TSINVALID) == 0;
        }

        public uint GetMsPlusFlags()
        {
            return ms_plus_flags;
        }

        public void SetMilliseconds(uint ms)
        {
            // Keeps only the invalid flag and drops the stream and other flags before adding; the
            // caller must pass a value within MS_MASK so the sum stays clear of the flag bits.
            ms_plus_flags &= (uint)UTCMap.MAP_F_TSINVALID;
            ms_plus_flags += ms;
        }

        public int GetDayNumber()
        {
            return DayNumber;
        }

        public void Encode(byte[] b, int offset)
        {
            uint ms = GetMsPlusFlags();
            // The word goes out low byte first, then the day count, six bytes in all as SizeOf
            // reports.
            b[offset + 0] = (byte)ms;
            b[offset + 1] = (byte)(ms >> 8);
            b[offset + 2] = (byte)(ms >> 16);
            b[offset + 3] = (byte)(ms >> 24);

            int days = GetDayNumber();
            b[offset + 4] = (byte)(days);
            b[offset + 5] = (byte)(days >> 8);
        }

        public int Write(Main.BufferedOutputStream bos, Format TFormat)
        {
            if (TFormat == Format.NONE)
                return 0;
            else if (TFormat == Format.RAW)
            {
                // For example, day 8000 (0x1F40) writes 0x9F first and 0x40 last.
                bos.Write((byte)((DayNumber >> 8) | 0x80));

                bos.Write((byte)ms_plus_flags);
                bos.Write((byte)(ms_plus_flags >> 8));
                bos.Write((byte)(ms_plus_flags >> 16));
                bos.Write((byte)(ms_plus_flags >> 24));

                bos.Write((byte)(DayNumber));

                return 6;
            }
            else if (TFormat >= Format.DD_mmm_YYYY && TFormat <= Format.ISO_8601)
            {
                string s = ToString(TFormat);
                // One byte per character, so the returned length equals the bytes written.
                foreach (Char c in s)
                    bos.Write(Convert.ToByte(c));
                return s.Length;
            }
            else if (TFormat == Format.ICDGPS15X)
            {
                ICDGPS15xMsg msg = ICDGPS15xMsg.Build_Msg14445(this);

                int size = msg.GetMessageSize();
                for (int i = 0; i < size; i++)
                {
                    // Each 16-bit message word goes out low byte first, so the byte count is twice
                    // the word count.
                    ushort x = msg.Get(i);
                    bos.Write((byte)x);
                    bos.Write((byte)(x >> 8));
                }
                return size * 2;
            }
            return 0;
        }

        public override string ToString()
        {
            return ToString("dd-MMM-yyyy HH:mm:ss.fff");
        }

        public string ToString(Format TimeFormat)
        {
            if (TimeFormat == Format.DD_mmm_YYYY)
                return ToString("dd-MMM-yyyy HH:mm:ss.fff");
            else if (TimeFormat == Format.DD_mmm_YYYY_COMMA)
                return ToString("dd-MMM-yyyy,HH:mm:ss.fff");
            else if (TimeFormat == Format.DD_MM_YYYY)
                return ToString("dd/MM/yyyy HH:mm:ss.fff");
            else if (TimeFormat == Format.DD_MM_YYYY_COMMA)
                return ToString("dd/MM/yyyy,HH:mm:ss.fff");
            else if (TimeFormat == Format.ISO_8601)
                return ToString("yyyy-MM-ddTHH:mm:ss.fff");
            return "";
        }

        public string ToString(string format)
        {
            // Flags are excluded through Milliseconds; for example, day 1 with 3,600,500 ms gives
            // 02-Jan-2000 01:00:00.500.
            DateTime dt = DATETIME_ZERO;
            dt = dt.AddDays(DayNumber);
            DateTime dt2 = dt.AddMilliseconds(Milliseconds);
            return dt2.ToString(format);
        }

        public string ToStringDisplay()
        {
            return ToStringDisplay(Format.DD_mmm_YYYY);
        }

        public string ToStringDisplay(Format TimeFormat)
        {
            if (IsValid())
                return ToString(TimeFormat);
            else
            {
                // Invalid stamps read as durations; for example, day 2 with 90,000 ms shows "+2
                // days 00:01:30.000".
                int d = GetDayNumber();
                if (d != 0)
                    return "+" + d.ToString() + " day" + ((d != 1) ? "s" : "") + " " + ToString("HH:mm:ss.fff");
                else if (Milliseconds == 0) // zero time
                    return "0";
                else
                    return "+" + ToString("HH:mm:ss.fff");
            }
        }

        public static int SizeOf()
        {
            return 6;
        }

        public static ALTimeStamp GetCurrent()
        {
            ALTimeStamp ts = new ALTimeStamp();

            // Whole days are counted from Main.ASLUtils.DATETIME_ZERO, while the milliseconds are
            // rebuilt from the UTC clock fields.
            DateTime now = DateTime.Now.ToUniversalTime();
            TimeSpan delta = now - Main.ASLUtils.DATETIME_ZERO;

            ts.DayNumber = (int)delta.Days;
            int ms = now.Millisecond;
            ms += (now.Second * 1000);
            ms += (now.Minute * 60 * 1000);
            ms += now.Hour * 60 * 60 * 1000;
            ts.SetMilliseconds((uint)ms);
            // SetMilliseconds kept the invalid flag that the constructor set, so it is cleared
            // here to mark an absolute time.
            ts.ms_plus_flags &= ~(uint)UTCMap.MAP_F_TSINVALID;

            return ts;
        }

        public static ALTimeStamp GetEmpty()
        {
            // The stamp is cleared and invalid, which ToStringDisplay shows as "0".
            return new ALTimeStamp();
        }
    }
}
