/*
 * Decodes a variable-length session header and a six-byte timestamp from byte buffers, and turns
 * the timestamp back into text or binary output. ALSessionHeader.Set first resets every field. It
 * then reads the header's own length and revision and fills only the fields that each higher
 * revision adds, so an older header leaves later fields at their cleared values. The header's
 * first six bytes go to ALTimeStamp.Set, which keeps a 32-bit milliseconds-plus-flags word and a
 * day number. The accessors split that word into a 27-bit millisecond count and a 5-bit flag
 * field, and ToString and Write format it for output.
 */
using Main;
using System;
using System.Linq;
using System.Text;

namespace GarviTec
{
    class ALSessionHeader
    {
        public uint Revision;               // Header revision
        public uint Flags;                  // Reserved
        public int Size;                    // Sizeof SESSION_HDR structure
        public int RingSequence;            // DAA Pass ID (ring sequence number)
        public string UserID;           // User ID from the logon RPC message
        public ALTimeStamp TimeStamp = new ALTimeStamp();           // Timestamp from the participant messages like ALCONTJ
        /// <summary>
        /// Each entry packs the data type in the low five bits and the timestamp type in the top
        /// three bits (0xE0). Only indexes 0 and 1 exist, so an ALChannel value outside that range
        /// throws in the accessors below.
        /// </summary>
        public int[] DataTypeTS = new int[2];              // Data type and timestamp type for each channels - FORMAT XXX.YYYYY
        public int[] TSParams = new int[2];                // Timestamp parameters for each channel
        public int[] Extent = new int[2];      // Channel extent information (Added in Rev 4)
        public Main.ASLConfig aslConfig = new Main.ASLConfig(16, 0);
        public ALSessionHeader()
        {
            Clear();
        }

        public void Clear()
        {
            TimeStamp.Clear();

            Revision = 0;
            Flags = 0;
            Size = 0;
            DataTypeTS[0] = 0;
            DataTypeTS[1] = 0;
            TSParams[0] = 0;
            TSParams[1] = 0;
            Extent[0] = 0;
            Extent[1] = 0;
            RingSequence = 0;
            UserID = null;
            // Restores the same defaults as the field initializer, because only headers past
            // SESSIONHEADER_REV_5 overwrite them.
            aslConfig.Set(16, 0);
        }
        /// <summary>
        /// Returns the length field read at offset+8 when it lies in 14..128 and ALMedia.check
        /// accepts that span. Otherwise it returns SizeOf() (39) with every field still cleared, so
        /// IsValid reports false. Either way the result is a byte count.
        /// </summary>
        public int Set(byte[] b, int offset)
        {
            Clear();

            int bytesRead = 0;
            bytesRead = ALMedia.getInt16(b, offset + 8);
            if ((bytesRead >= 14) && (bytesRead <= 128) && ALMedia.check(b, offset, bytesRead))
            {
                TimeStamp.Set(b, offset);
                Revision = b[offset + 6];
                Flags = b[offset + 7];
                // Read for every accepted header but used only past SESSIONHEADER_REV_5, where it
                // is paired with the type byte at offset+35.
                int tsParamIndex = ALMedia.getInt32(b, offset + 10);

                if (Revision > ALMedia.SESSIONHEADER_REV_1)						// Data Type and Timestamp was added in Rev2
                {
                    DataTypeTS[0] = b[offset + 14];
                    DataTypeTS[1] = b[offset + 15];

                    if (Revision > ALMedia.SESSIONHEADER_REV_2)					// Timestamp information was added in Rev3
                    {
                        TSParams[0] = ALMedia.getInt16(b, offset + 16);
                        TSParams[1] = ALMedia.getInt16(b, offset + 18);

                        if (Revision > ALMedia.SESSIONHEADER_REV_3)				// Channel extent information added in Rev4
                        {
                            Extent[0] = ALMedia.getInt16(b, offset + 20);
                            Extent[1] = ALMedia.getInt16(b, offset + 22);

                            RingSequence = b[offset + 24];

                            // Logging station operator ID binary string

                            int j = 0;
                            // Scans from offset+25, stopping at the first zero byte or after
                            // SESSIONHEADER_USERID_MAXLEN bytes. A zero in the first byte leaves
                            // UserID null rather than an empty string.
                            do
                            {
                                if (b[offset + 25 + j] == 0x00)
                                    break;
                                j++;
                            } while (j < ALMedia.SESSIONHEADER_USERID_MAXLEN);

                            if (j != 0)
                            {
                                UserID = System.Text.Encoding.UTF8.GetString(b, offset + 25, j);
                            }

                            if (Revision > ALMedia.SESSIONHEADER_REV_4)
                            {
                                if (Revision > ALMedia.SESSIONHEADER_REV_5)
                                {
                                    int type = (int)b[offset + 35];
                                    aslConfig.Set(type, tsParamIndex);
                                }
                            }
                        }
                    }
                }
                return bytesRead;
            }


            // Reached when the length is out of range or the check fails; nothing past Clear has
            // been set.
            return SizeOf();
        }

        public void V3_UsedFlagCorrection(int used, int channel)
        {
            // If the channel's timestamp bits are all zero but the used mask has USED_TSTAMP, the
            // whole byte is replaced. For example, 0x05 becomes 0x81, which GetTimeStamp reads as
            // 0x80 and GetDataType reads as 1.
            if (((DataTypeTS[channel] & 0xE0) == 0) && ((used & ALMedia.USED_TSTAMP) != 0))
                DataTypeTS[channel] = 0x81;
        }

        public ALDataType GetDataType(ALChannel channel)
        {
            int ch = (int)channel;
            // For 0x81 this gives data type 1; the timestamp bits are masked away.
            return (ALDataType)(DataTypeTS[ch] & 0x1F); 
        }
        public ALTStamp GetTimeStamp(ALChannel channel)
        {
            // The timestamp type is returned unshifted, so 0x81 yields 0x80, not 4.
            return (ALTStamp)(DataTypeTS[(int)channel] & 0xE0);
        }
        public int GetTSParams(ALChannel channel)
        {
            return TSParams[(int)channel];
        }
        public int GetExtent(ALChannel channel)
        {
            return Extent[(int)channel];
        }
        public bool IsValid()
        {
            // A failed Set leaves Revision at 0. A buffer whose revision byte is 0 is treated the
            // same way.
            return (Revision != 0);
        }

        public int SizeOf()
        {
            return (39);
        }
    }


    class ALTimeStamp
    {
        private uint ms_plus_flags;              // (day_number << 32) + ms_plus_flag
        private static readonly DateTime DATETIME_ZERO = new DateTime(2000, 1, 1);

        /// <summary>
        /// Keeps the low 27 bits. Their maximum, 134,217,727 ms, exceeds the 86,400,000 ms in one
        /// day.
        /// </summary>
        public uint Milliseconds { get { return (ms_plus_flags & (uint)UTCMap.MS_MASK); } }
        public int DayNumber { get; private set; }

        /// <summary>
        /// Bits 28 and 29 (MAP_F_STREAM0 and MAP_F_STREAM1). The word 0x20000000 gives 2. The
        /// signed shift copies bit 31 downward, but the &amp; 3 discards it.
        /// </summary>
        public int ChannelID { get { return ((int)ms_plus_flags >> 28) & 3; } }

        public uint Flags {  get { return (ms_plus_flags & (uint)UTCMap.MAP_MASK); } }

        public ALTimeStamp()
        {
            Clear();
        }
        public ALTimeStamp(byte[] b)
            : this(b, 0)
        {
        }
        public ALTimeStamp(byte[] b, int offset)
        {
            Set(b, offset);
        }

        public void Clear()
        {
            ms_plus_flags = 0;
            DayNumber = 0;
        }
        public void Set(byte[] buffer, int offset)
        {
            // Four bytes of the word, then two bytes of day number: six bytes in total, matching
            // SizeOf.
            ms_plus_flags = (uint)ALMedia.getInt32(buffer, offset);	// flags are 1st to remain little endian layout               // this may throw!!!
            DayNumber = ALMedia.getInt16(buffer, offset + 4);
        }
        public void SetRaw(byte[] buffer, int offset)
        {
            // Inverse of the RAW layout in Write: high day byte with the marker bit, four word
            // bytes, then the low day byte. Raw bytes 0x92 … 0x34 give (0x12 << 8) | 0x34 =
            // 0x1234.
            DayNumber = (buffer[offset] & 0x7F) << 8;							// Mask off all but the first 7 bits - 8th bit is set
            ms_plus_flags = (uint)ALMedia.getInt32(buffer, offset + 1);
            DayNumber |= buffer[offset + 5];
        }
        public bool IsValid()
        {
            // Bit 31 set marks the stamp invalid, so a cleared stamp (all zero) counts as valid.
            return ((ms_plus_flags & (uint)UTCMap.MAP_F_TSINVALID) == 0);		// Is the MSB of the 32 bit timestamp set?
        }
        public uint GetMsPlusFlags()
        {
            return ms_plus_flags;
        }
        public int GetDayNumber()
        {
            return DayNumber;
        }
        public int Write(BufferedOutputStream bos, Format TFormat)
        {
            int byteCount = 0;
            if (TFormat == Format.NONE)
            {
                return byteCount;
            }
            if (TFormat == Format.RAW)
            {
                // Only 15 bits of DayNumber survive, because bit 7 of this byte is forced on as a
                // marker. A day number of 0x8000 reads back as 0.
                bos.Write((byte)((DayNumber >> 8) | 0x80));
                bos.Write((byte)ms_plus_flags);
                bos.Write((byte)((uint)ms_plus_flags >> 8));
                bos.Write((byte)((uint)ms_plus_flags >> 16));
                bos.Write((byte)((uint)ms_plus_flags >> 24));
                bos.Write((byte)DayNumber);

                return 6;
            }
            // Covers the five text formats from DD_mmm_YYYY to ISO_8601. Each character becomes
            // one byte, so the returned count equals the string length.
            if ((TFormat >= 0) && (TFormat <= Format.ISO_8601))
            {
                string str = ToString(TFormat);
                foreach (char c in str)
                {
                    bos.Write(Convert.ToByte(c));
                }
                return str.Length;
            }
            // Each 16-bit message word is written low byte first, so the count is twice the word
            // count.
            if (TFormat == Format.ICDGPS15X)
            {
                ICDGPS15xMsg icdgps15xMsg = ICDGPS15xMsg.Build_Msg14445(this);
                int msgSize = icdgps15xMsg.GetMessageSize();
                for (int i = 0; i < msgSize; i++)
                {
                    ushort val = icdgps15xMsg.Get(i);
                    bos.Write((byte)val);
                    bos.Write((byte)(val >> 8));
                }
                return msgSize * 2;
            }
            return byteCount;
        }

        public enum Format
        {
            NONE = -1,
            DD_mmm_YYYY,
            DD_mmm_YYYY_COMMA,
            DD_MM_YYYY,
            DD_MM_YYYY_COMMA,
            ISO_8601,
            RAW,
            ICDGPS15X
        }

        [Flags]
        enum UTCMap : uint
        {
            NONE = 0,
            MAP_F_UNUSED1 = (1 << 27),
            MAP_F_STREAM0 = (1 << 28),
            MAP_F_STREAM1 = (1 << 29),
            MAP_F_UNUSED2 = (1 << 30),
            MAP_F_TSINVALID = (1u << 31),
            MAP_MASK = (MAP_F_UNUSED1 | MAP_F_STREAM0 | MAP_F_STREAM1 | MAP_F_UNUSED2 | MAP_F_TSINVALID),
            MS_MASK = (~MAP_MASK)
        };

        public override string ToString()
        {
            return ToString("dd-MMM-yyyy HH:mm:ss.fff");
        }

        /// <summary>
        /// NONE, RAW and ICDGPS15X have no text form here and give an empty string.
        /// </summary>
        public string ToString(Format TimeFormat)
        {
            switch (TimeFormat)
            {
                case Format.DD_mmm_YYYY:
                    return (ToString("dd-MMM-yyyy HH:mm:ss.fff"));
                case Format.DD_mmm_YYYY_COMMA:
                    return (ToString("dd-MMM-yyyy,HH:mm:ss.fff"));
                case Format.DD_MM_YYYY:
                    return (ToString("dd/MM/yyyy HH:mm:ss.fff"));
                case Format.DD_MM_YYYY_COMMA:
                    return (ToString("dd/MM/yyyy,HH:mm:ss.fff"));
                case Format.ISO_8601:
                    return (ToString("yyyy-MM-ddTHH:mm:ss.fff"));
                default:
                    return ("");
            }
        }
        public string ToString(string format)
        {
            DateTime date;
            DateTime temp = DATETIME_ZERO;
            // Day 0 is DATETIME_ZERO. DayNumber 1 with Milliseconds 3,600,000 gives one day and
            // one hour after it; the flag bits are already masked off.
            temp = temp.AddDays(DayNumber);
            date = temp.AddMilliseconds(Milliseconds);
            return date.ToString(format);
        }
        public static int SizeOf()
        {
            return (6);
        }
    }
}
