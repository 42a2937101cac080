/*
 * Shared constants and little-endian helpers for the recorder media format: sector sizes,
 * session-header and directory flags, sync words, readers and writers for 16-, 24-, 32-, 40- and
 * 64-bit fields, and the byte-sum checksum used to validate each directory layout. Directory flags
 * share one flags byte, which ALDirEntry tests with these masks.
 */
using System;

namespace GarviTec
{
    class ALMedia
    {
        public static readonly int AL_SECTORSIZE = 512;
        /// <summary>
        /// 512 - 4 leaves 508 bytes; the two-channel value takes 2 more, giving 506.
        /// </summary>
        public static readonly int AL_DATASIZE = AL_SECTORSIZE - 4;
        public static readonly int AL_DATASIZE_2CHAN = AL_DATASIZE - 2;

        //
        // session header flags
        //
        public static readonly int SESSION_F_NONE = 0x00;
        public static readonly int SESSION_F_MERGABLE = 0x01;
        public static readonly int SESSION_F_CONT = 0x02;
        public static readonly int SESSION_F_RING = 0x04;

        public static readonly int SHDR_DTYPE_MASK = 0x1f;
        /// <summary>
        /// Complement of the low five-bit type mask, so it selects every higher bit.
        /// </summary>
        public static readonly int SHDR_DTYPE_TS_MASK = ~SHDR_DTYPE_MASK;

        public static readonly int SESSIONHEADER_USERID_MAXLEN = 10;
        public static readonly int SESSIONHEADER_REV_1 = 1;     // no StartStop, field, or userid tags
        public static readonly int SESSIONHEADER_REV_2 = 2;     // has start/stop time
        public static readonly int SESSIONHEADER_REV_3 = 3;     // has Field/Position tags
        public static readonly int SESSIONHEADER_REV_4 = 4;     // has UserID tag
        public static readonly int SESSIONHEADER_REV_5 = 5;     // has InterruptedRecording tag
        public static readonly int SESSIONHEADER_REV_6 = 6;
        public static readonly int SESSIONHEADER_REV_CURRENT = SESSIONHEADER_REV_6;

        public static readonly int SEQNUM_RING_PASS_bp = 15;                    // bit position
        /// <summary>
        /// Bit 15 of a sequence number, 0x8000.
        /// </summary>
        public static readonly int SEQNUM_RING_PASS_bm = 1 << SEQNUM_RING_PASS_bp; // bit mask

        public static readonly int USED_FIRSTSECTOR = 0x8000;      // 32768
        public static readonly int USED_TSTAMP = 0x4000;           // 16384
        public static readonly int USED_SESSIONHDR = 0x2000;       // 8192
        public static readonly int USED_DUALCHANNEL = 0x1000;      // 4096
        public static readonly int USED_RING_WRAPPED = 0x0800;     // 2048
        public static readonly int USED_RING = 0x0400;             // 1024
        /// <summary>
        /// Low nine bits, values 0 to 511, all below every USED_ flag bit.
        /// </summary>
        public static readonly int USED_MASK = 0x01ff;             // 511

        //
        // File System constants
        //
        public static readonly int DIRENTRY_SYNC = 0x26A9FC29;     // 4 bytes Sync on dir entry
        //
        // Directory entry flags
        //
        public static readonly int ALDIRFLAGS_NONE = 0x00;
        public static readonly int ALDIRFLAGS_F_OPEN = 0x01;       // writing not finished
        public static readonly int ALDIRFLAGS_F_DUAL = 0x02;       // dual channel is included
        public static readonly int ALDIRFLAGS_F_EXT = 0x04;        // extended dir entry appended. see ALDirEntry_ext
        public static readonly int ALDIRFLAGS_F_RING = 0x08;       // Ring buffer or Chasing mode, used with _F_EXT
        public static readonly int ALDIRFLAGS_F_4 = 0x10;
        public static readonly int ALDIRFLAGS_F_5 = 0x20;
        public static readonly int ALDIRFLAGS_F_OVERRUN = 0x40;
        public static readonly int ALDIRFLAGS_F_NOMEDIA = 0x80;

        public static readonly int ALDIRREV_D = 3;

        public static readonly int ALDIREXTID_RING = 1;
        public static readonly int RING_NBLOCKS = 4;

        public static readonly int ALDE_RING_F_WRAPPED = 1 << 0; // ring buffer seen to have wrapped
        public static readonly int ALDE_RING_F_1 = 1 << 1;
        public static readonly int ALDE_RING_F_2 = 1 << 2;
        public static readonly int ALDE_RING_F_3 = 1 << 3; // 0x08
        public static readonly int ALDE_RING_F_4 = 1 << 4; // 0x10
        public static readonly int ALDE_RING_F_5 = 1 << 5; // 0x20
        public static readonly int ALDE_RING_F_OVERRUN = 1 << 6; // at least one DMA buffer was never viewed. 0x40
        public static readonly int ALDE_RING_F_7 = 1 << 7; // 0x80

        public static readonly int DIRENTRY_SYNC3 = 0x26A9FC18;           // 4 bytes Sync on dir entry v3
        public static readonly int DIRENTRY_SYNC4 = 0x26A9FC18;           // 4 bytes Sync on dir entry v4

        public static readonly int ALDIRREV_C = 2;                    // used with DVR series v4.2

        public static readonly int ALDIRFLAGS_B_REVBITS = 4;

        /// <summary>
        /// Revision values sit above the low four bits, so ALDIRREV_A is 0 and ALDIRREV_B is 16.
        /// </summary>
        public static readonly int ALDIRREV_A = (0 << ALDIRFLAGS_B_REVBITS);
        public static readonly int ALDIRREV_B = (1 << ALDIRFLAGS_B_REVBITS);  // same flags, but with 4 byte fields and no crc2

        /// <summary>
        /// Little-endian: bytes 0x34, 0x12 read as 0x1234, and the result is never negative.
        /// </summary>
        public static int getInt16(byte[] b, int offset)
        {
            return (b[offset + 1] << 8) | b[offset + 0];
        }

        /// <summary>
        /// Writes the low byte first, the inverse of getInt16; bits above 16 are dropped.
        /// </summary>
        public static void SetInt16(byte[] b, int offset, int value)
        {
            b[offset++] = (byte)value; value >>= 8;
            b[offset] = (byte)value;
        }

        public static int getInt24(byte[] b, int offset)
        {
            return ((((b[offset + 2] << 8) | b[offset + 1])) << 8) | b[offset + 0];
        }

        public static void SetInt24(byte[] b, int offset, int value)
        {
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset] = (byte)value;
        }

        /// <summary>
        /// When the top byte is 0x80 or more, the result is a negative int; callers cast to uint to
        /// keep the bit pattern.
        /// </summary>
        public static int getInt32(byte[] b, int offset)
        {
            return ((((((b[offset + 3] << 8) | b[offset + 2])) << 8) | b[offset + 1])) << 8 | b[offset + 0];
        }

        public static void SetInt32(byte[] b, int offset, int value)
        {
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value;
        }

        /// <summary>
        /// The top byte is widened to Int64 before shifting, so all 40 bits fit and the result lies
        /// between 0 and 2^40 - 1.
        /// </summary>
        public static Int64 getInt40(byte[] b, int offset)
        {
            return (((((((Int64)b[offset + 4] << 8) | b[offset + 3]) << 8) | b[offset + 2]) << 8) | b[offset + 1]) << 8 | b[offset + 0];
        }

        /// <summary>
        /// Stores the low 40 bits, least significant byte first.
        /// </summary>
        public static void SetInt40(byte[] b, int offset, Int64 value)
        {
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset++] = (byte)value; value >>= 8;
            b[offset] = (byte)value;
        }

        /// <summary>
        /// Eight bytes little-endian; a top byte of 0x80 or more yields a negative value.
        /// </summary>
        public static Int64 getInt64(byte[] b, int offset)
        {
            return ((((((((((((
                (Int64)b[offset + 7] << 8) | b[offset + 6]) << 8) | b[offset + 5]) << 8) | b[offset + 4]) << 8) | b[offset + 3]) << 8) |
                b[offset + 2]) << 8) | b[offset + 1]) << 8 | b[offset];
        }

        public static bool check(byte[] b, int len)
        {
            return check(b, 0, len);
        }

        /// <summary>
        /// Passes when the low 8 bits of the sum of len bytes are zero; for example, 0x10 and 0xF0
        /// sum to 0x100 and pass.
        /// </summary>
        public static bool check(byte[] b, int offset, int len)
        {
            int checksum = 0;
            for (int i = 0; i < len; i++)
                checksum += b[offset + i];
            return (checksum & 0xff) == 0;
        }

    }
}
