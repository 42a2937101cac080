/*
 * ALMedia supplies little-endian integer readers and writers, an 8-bit additive checksum, and flag
 * and size constants for sectors, index "used" words and directory entries. ALSessionHeader
 * decodes a session header packet from a byte buffer with those helpers. Set first clears every
 * field, then reads the 16-bit size at offset 8 and accepts the packet only if the size is 14 to
 * 128 and the checksum passes. It then reads further fields gated by the revision byte, so fields
 * newer than the packet's revision keep their cleared defaults. The accessors split each channel's
 * type byte into a data type and a timestamp type.
 */
using System;
using System.Text;

namespace GarviTec
{
    /// <summary>
    /// All multi-byte helpers are little-endian: the least significant byte sits at offset. For
    /// example, bytes 0x34,0x12 give getInt16 = 0x1234.
    /// </summary>
    class ALMedia
    {
        public static int getInt16(byte[] b, int offset)    { return b[offset + 1] << 8 | b[offset]; }
        /// <summary>
        /// Writes only the low 16 bits, low byte first, so 0x12345 stores 0x45,0x23.
        /// </summary>
        public static void SetInt16(byte[] b, int offset, int value) { b[offset++] = (byte)value; value >>= 8; b[offset] = (byte)value; }
        public static int getInt24(byte[] b, int offset)    { return ((b[offset + 2] << 8 | b[offset + 1]) << 8 | b[offset]); }
        public static void SetInt24(byte[] b, int offset, int value) { b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset] = (byte)value; }
        /// <summary>
        /// The top byte is shifted into bit 31 of an int, so values whose last byte is 0x80 or more
        /// come back negative.
        /// </summary>
        public static int getInt32(byte[] b, int offset)    { return (((b[offset + 3] << 8 | b[offset + 2]) << 8 | b[offset + 1]) << 8 | b[offset]); }
        public static void SetInt32(byte[] b, int offset, int value) { b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; }
        /// <summary>
        /// The Int64 cast on the top byte keeps the shifts past bit 31 from wrapping, giving a
        /// result from 0 to 2^40-1.
        /// </summary>
        public static Int64 getInt40(byte[] b, int offset)  { return ((((((Int64)b[offset + 4] << 8 | b[offset + 3]) << 8 | b[offset + 2]) << 8 | b[offset + 1]) << 8 | b[offset])); }
        public static void SetInt40(byte[] b, int offset, Int64 value) { b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset++] = (byte)value; value >>= 8; b[offset] = (byte)value; }
        public static Int64 getInt64(byte[] b, int offset)  { return (((((((Int64)b[offset + 7] << 8 | b[offset + 6]) << 8 | b[offset + 5]) << 8 | b[offset + 4]) << 8 | b[offset + 3]) << 8 | b[offset + 2]) << 8 | b[offset + 1]) << 8 | b[offset]; }

        // true when the 8-bit sum of the bytes is zero
        public static bool Check(byte[] b, int len) { return Check(b, 0, len); }
        /// <summary>
        /// The check passes when the sum of len bytes is a multiple of 256; for example, 0x10 +
        /// 0xF0 = 0x100 passes. len 0 gives sum 0 and therefore passes.
        /// </summary>
        public static bool Check(byte[] b, int offset, int len)
        {
            int sum = 0;
            for (int i = 0; i < len; i++)
                sum += b[offset + i];
            return (sum & 0xff) == 0;
        }

        // checksum byte that makes the 8-bit sum of all bytes zero (last byte excluded)
        public static byte CalcChecksum(byte[] b, int len) { return CalcChecksum(b, 0, len); }
        /// <summary>
        /// Sums only the first len-1 bytes and returns the two's complement of their low byte, so
        /// storing the result in the last byte makes Check pass. For example, 0x10 + 0x20 = 0x30
        /// gives 0xD0. len 0 or 1 returns 0.
        /// </summary>
        public static byte CalcChecksum(byte[] b, int offset, int len)
        {
            int sum = 0;
            for (int i = 0; i < len - 1; i++)
                sum += b[offset + i];
            return (byte)(-sum & 0xff);
        }

        // sector size (all media types)
        public static readonly int AL_SECTORSIZE   = 512;
	    // data sector size (single-channel)
        public static readonly int AL_DATASIZE     = AL_SECTORSIZE - 4;
        // data sector size (dual-channel)
        public static readonly int AL_DATASIZE_2CHAN = AL_SECTORSIZE - 6;


        public static readonly int SEQNUM_RING_PASS_bp = 15;
        /// <summary>
        /// Static readonly initializers run in textual order, so this must stay below
        /// SEQNUM_RING_PASS_bp. With bp at 15 the mask is 0x8000.
        /// </summary>
        public static readonly int SEQNUM_RING_PASS_bm = ((int)1 << ALMedia.SEQNUM_RING_PASS_bp); // sequence number ring buffer pass bit mask


        // Index Sector used flags

        public static readonly int USED_FIRSTSECTOR = 0x00008000;
        public static readonly int USED_TSTAMP      = 0x00004000;
        public static readonly int USED_SESSIONHDR  = 0x00002000;
        public static readonly int USED_DUALCHANNEL = 0x00001000;

        public static readonly int USED_RING_WRAPPED= 0x00000800;
        public static readonly int USED_RING        = 0x00000400;

        public static readonly int USED_unused9     = 0x00000200; // unused
        /// <summary>
        /// The low 9 bits, values 0 to 511, lie below every flag bit, which starts at 0x200.
        /// </summary>
        public static readonly int USED_MASK        = 0x000001ff;

        // directory entry sync identifier
        public static readonly int DIRENTRY_SYNC = 0x26A9FC29;

        // directory entry flags
        public static readonly int ALDIRFLAGS_NONE = 0x0000;
        public static readonly int ALDIRFLAGS_F_OPEN = 0x0001;
        public static readonly int ALDIRFLAGS_F_DUAL = 0x0002;
        public static readonly int ALDIRFLAGS_F_EXT = 0x0004;
        public static readonly int ALDIRFLAGS_F_RING = 0x0008;
        public static readonly int ALDIRFLAGS_F_unused4 = 0x0010;
        public static readonly int ALDIRFLAGS_F_unused5 = 0x0020;

        public static readonly int ALDIRFLAGS_F_OVERRUN = 0x0040;
        public static readonly int ALDIRFLAGS_F_NOMEDIA = 0x0080;
        
        // directory entry format/revision
        public static readonly int ALDIRREV_D      = 0x0003;
        public static readonly int ALDIRREV_E		 = 0x0009;

        public static readonly int ALDIREXTID_RING = 0x0001;

        public static readonly int DIRENTRY_SYNC3  = 0x26A9FC18;
        public static readonly int DIRENTRY_SYNC4  = 0x26A9FC18;
        public static readonly int DIRENTRY_SYNC5	 = 0x26A9FC29;
        public static readonly int ALDIRREV_C      = 0x0002;

        public static readonly int ALDIRFLAGS_B_REVBITS = 0x0004;
        /// <summary>
        /// These shift by ALDIRFLAGS_B_REVBITS (4), so REV_A is 0 and REV_B is 0x10. They depend on
        /// that field being initialized earlier in the text.
        /// </summary>
        public static readonly int ALDIRREV_A   =   (0<<ALMedia.ALDIRFLAGS_B_REVBITS);
        public static readonly int ALDIRREV_B   =   (1<<ALMedia.ALDIRFLAGS_B_REVBITS);
    }

    /// <summary>
    /// All packet fields are public and are overwritten by each Set call.
    /// </summary>
    class ALSessionHeader
    {
        public static readonly int SESSION_F_NONE = 0x0000;               // no flags
        public static readonly int SESSION_F_MERGABLE = 0x0001;           // session is mergeable
        public static readonly int SESSION_F_CONT = 0x0002;               // session is continued from a previous drive
        public static readonly int SESSION_F_RING = 0x0004;               // used in a ring buffer mode

        /// <summary>
        /// The low 5 bits of a channel's DataTypeTS byte hold the data type. GetTimeStamp masks
        /// with 0xE0 instead of SHDR_DTYPE_TS_MASK.
        /// </summary>
        public static readonly int SHDR_DTYPE_MASK = 0x001F;
        /// <summary>
        /// ~0x1F, or 0xFFFFFFE0 as an int.
        /// </summary>
        public static readonly int SHDR_DTYPE_TS_MASK = ~SHDR_DTYPE_MASK;
        /// <summary>
        /// The user ID occupies packet bytes 25 to 34 and ends early at the first zero byte.
        /// </summary>
        public static readonly int SESSIONHEADER_USERID_MAXLEN = 10;      // maximum length of user identification string (excluding the trailing zero bytes)
        public enum SessionHeaderRev
        {
            NONE = 0, // header not found
            REV_1 = 1,
            REV_2 = 2, // data type(s), timestamp type(s)
            REV_3 = 3, // timestamp parameter(s)
            REV_4 = 4, // extent parameter(s), ring sequence, user id
            REV_5 = 5,
            REV_6 = 6, // configuration word
            REV_8 = 8, // block size
            CURRENT = REV_8
        }; // ASL Session Header revisions

        /// <summary>
        /// Stays NONE unless Set accepts a packet; IsValid depends on this.
        /// </summary>
        public SessionHeaderRev Revision;

        /// <summary>
        /// Set returns this size when it rejects a packet, so a caller still gets a nonzero amount
        /// to advance by.
        /// </summary>
        public static int SIZEOF = 41;

        /// <summary>
        /// Filled only from the single byte at offset 7, so at most 0xFF.
        /// </summary>
        public uint Flags;              // AL_SESSION_F_MERGABLE, AL_SESSION_F_CONT

        public int Size;                /* sizeof header packet */
        public int RingSequence;

        public string UserID;           /* to identify the application that wrote this packet/data */
        /// <summary>
        /// Clear sets this to 510, and only REV_8 packets or later replace it.
        /// </summary>
        public int   blockSizeSectors;

        public ALTimeStamp TimeStamp = new ALTimeStamp(); /* time stamp of packet generation */

        /// <summary>
        /// Each array has one slot per channel, indexed 0 or 1. In DataTypeTS, bits 0 to 4 hold the
        /// data type and bits 5 to 7 the timestamp type.
        /// </summary>
        public int[] DataTypeTS = new int[2];
        public int[] TSParams = new int[2];
        public int[] Extent = new int[2];       // Data Types in this session[ch]

        /// <summary>
        /// Clear resets this to the same (16, 0) it starts with.
        /// </summary>
        public Main.ASLConfig aslConfig = new Main.ASLConfig(16, 0);

        public ALSessionHeader()   /* creator */
        {
            Clear();
        }

        /// <summary>
        /// Set calls this first, so fields absent from an older revision read as these defaults
        /// rather than the previous packet's values.
        /// </summary>
        public void Clear()
        {
            TimeStamp.Clear();
            Revision = SessionHeaderRev.NONE;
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

            aslConfig.Set(16, 0);
            blockSizeSectors = 510;
        }

        public SessionHeaderRev GetHeaderRev()
        {
            return (Revision);
        }

        /// <summary>
        /// b must hold at least offset+10 bytes before validation can run. The size at offset 8 is
        /// also the span the checksum covers.
        /// </summary>
        public int Set(byte[] b, int offset)   // Populate this object from raw memory, decode the packet.
        {
            Clear();
            int size = ALMedia.getInt16(b, offset+8);
            // A rejected packet leaves the cleared state, so Revision is NONE and IsValid is
            // false.
            if (size >= 14 &&
                size <= 128 &&
                ALMedia.Check(b, offset, size))
            {
                /* Any type of packet. */
                TimeStamp.Set(b, offset);
                // Any byte is accepted by the enum cast. A value of 7 compares as at least REV_6
                // but below REV_8, so it is decoded like REV_6.
                Revision = (SessionHeaderRev)b[offset + 6];
                Flags = (uint)b[offset + 7];

                // Read for every accepted packet, but only passed to aslConfig for REV_6 or later.
                int PacketSize = ALMedia.getInt32(b, offset+10);
                // Each newer revision adds fields after the older ones. For example, a REV_3
                // packet fills DataTypeTS and TSParams while Extent, RingSequence and UserID stay
                // cleared.
                if (Revision >= SessionHeaderRev.REV_2)
                {
                    DataTypeTS[0] = b[offset + 14];
                    DataTypeTS[1] = b[offset + 15];
                    if (Revision >= SessionHeaderRev.REV_3)
                    {
                        TSParams[0] = ALMedia.getInt16(b, offset + 16);
                        TSParams[1] = ALMedia.getInt16(b, offset + 18);

                        if (Revision >= SessionHeaderRev.REV_4)
                        {
                            Extent[0] = ALMedia.getInt16(b, offset + 20);
                            Extent[1] = ALMedia.getInt16(b, offset + 22);

                            RingSequence = b[offset + 24];

                            // Counts bytes up to the first zero, capped at 10. For example,
                            // 'A','B',0 gives length 2 and "AB".
                            int uidLen = 0;
                            while (uidLen < SESSIONHEADER_USERID_MAXLEN)
                            {
                                if (b[offset + 25 + uidLen]== 0) break;
                                uidLen++;
                            }
                            // A leading zero byte leaves UserID null, not an empty string.
                            if(uidLen != 0)
                                UserID = Encoding.UTF8.GetString(b, offset + 25, uidLen);

                            if (Revision >= SessionHeaderRev.REV_6)
                            {
                                // The configuration byte at offset 35 and PacketSize together set
                                // aslConfig.
                                int cfgFlag = b[offset + 35];
                                aslConfig.Set(cfgFlag,PacketSize);

                                if (Revision >= SessionHeaderRev.REV_8)
                                {
                                    // The 32-bit block size is read from bytes 36 to 39.
                                    blockSizeSectors = ALMedia.getInt32(b, offset+36);
                                }
                            }
                        }
                    }
                }
                // Returns the packet's own size so the caller can step past it.
                return size;
            }
            return SizeOf();
        }

        // V3 fixups for first sector in session
        public void V3_UsedFlagCorrection(int used, int channel)
        {
            // If the timestamp type is missing from the session header but the used flag of the sector
            // marks a timestamp, the default data/timestamp type is set.
            if ((DataTypeTS[channel] & 0xE0) == 0 && ((used & ALMedia.USED_TSTAMP) != 0))    // missing ts flags
                DataTypeTS[channel] = 0x81;
        }

        /// <summary>
        /// For example, a type byte of 0x81 yields data type 1 here and timestamp type 0x80 from
        /// GetTimeStamp.
        /// </summary>
        public ALDataType GetDataType(ALChannel channel)
        {
            return ((ALDataType)(DataTypeTS[(int)channel] & (int)ALSessionHeader.SHDR_DTYPE_MASK));
        }

        public ALTStamp GetTimeStamp(ALChannel channel)
        {
            return ((ALTStamp)(DataTypeTS[(int)channel] & 0xE0));
        }

        /// <summary>
        /// The channel value is used directly as an array index, so only 0 and 1 are in range.
        /// </summary>
        public int GetTSParams(ALChannel channel) { return (TSParams[(int)channel]); }
        public int GetExtent(ALChannel channel) { return (Extent[(int)channel]); }

        public bool IsValid()
        {
            return (Revision != SessionHeaderRev.NONE);
        }

        /// <summary>
        /// Always returns SIZEOF, whatever the last decoded packet size was.
        /// </summary>
        public int SizeOf() { return SIZEOF; }
    }
}
