/*
 * Holds a recording's used amounts for two channels and its session count, taken either from a
 * 13-byte ring block record or from values a caller supplies.
 */
namespace GarviTec
{
    class ALDirEntryInfo
    {
        public long UsedCh1 { get; set; }
        public long UsedCh2 { get; set; }
        public uint NSessions { get; set; }

        public ALDirEntryInfo(byte[] b) : this(b, 0)
        {
        }
        public ALDirEntryInfo(byte[] b, int offset)
        {
            // Record layout: channel 1 and channel 2 as 40-bit values at 0 and 5 and the session
            // count as 24 bits at 10, matching SizeOf() = 13.
            UsedCh1 = ALMedia.getInt40(b, offset);
            UsedCh2 = ALMedia.getInt40(b, offset + 5);
            NSessions = (uint)ALMedia.getInt24(b, offset + 10);
        }

        public ALDirEntryInfo(long used_ch1, long used_ch2, uint nSessions)
        {
            UsedCh1 = used_ch1;
            UsedCh2 = used_ch2;
            NSessions = nSessions;
        }

        public bool IsEmpty()
        {
            // NSessions is ignored here, so an entry with sessions but no used data counts as
            // empty.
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
            System.Text.StringBuilder s = new System.Text.StringBuilder();
            s.Append("[Ch1=");
            s.Append(UsedCh1.ToString());
            s.Append(", Ch2=");
            s.Append(UsedCh2.ToString());
            s.Append(", NSessions=");
            s.Append(NSessions.ToString());
            s.Append("]");
            return s.ToString();
        }
        public static int SizeOf()
        {
            return (5 + 5 + 3);
        }
    }
}
