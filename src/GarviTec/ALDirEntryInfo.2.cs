/*
 * Holds one block's channel 1 and channel 2 usage and session count, either parsed from a 13-byte
 * record or set directly; ALDirEntry.GetDirInfo adds these into its totals.
 */
using System.Linq;
using System.Text;

namespace GarviTec
{
    class ALDirEntryInfo
    {
        public long UsedCh1 { get; set; } = 0;
        public long UsedCh2 { get; set; } = 0;
        public uint NSessions { get; set; } = 0;

        public ALDirEntryInfo(byte[] b) : this(b, 0)
        {
        }

        /// <summary>
        /// Two 40-bit little-endian usage values followed by a 24-bit session count, matching
        /// SizeOf.
        /// </summary>
        public ALDirEntryInfo(byte[] b, int offset)
        {
            UsedCh1 = ALMedia.getInt40(b, offset); offset += 5;
            UsedCh2 = ALMedia.getInt40(b, offset); offset += 5;
            NSessions = (uint)ALMedia.getInt24(b, offset);
        }

        public ALDirEntryInfo(long used_ch1, long used_ch2, uint nSessions)
        {
            UsedCh1 = used_ch1;
            UsedCh2 = used_ch2;
            NSessions = nSessions;
        }

        /// <summary>
        /// NSessions is ignored, so a block with sessions but no usage counts as empty.
        /// </summary>
        public bool IsEmpty()
        {
            return UsedCh1 == 0 && UsedCh2 == 0;
        }

        public void Clear()
        {
            UsedCh1 = 0;
            UsedCh2 = 0;
            NSessions = 0;
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("[Ch1=");
            sb.Append(UsedCh1.ToString());
            sb.Append(", Ch2=");
            sb.Append(UsedCh2.ToString());
            sb.Append(", NSessions=");
            sb.Append(NSessions.ToString());
            sb.Append("]");
            return sb.ToString();
        }

        public static int SizeOf()
        {
            return 5 + 5 + 3;
        }

    }
}
