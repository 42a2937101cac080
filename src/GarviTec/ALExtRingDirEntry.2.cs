/*
 * Decodes the ring-buffer extension that can follow a directory entry: a header with block count,
 * block size, ring sequence number and flags, then one 13-byte usage record per block. A failed
 * check leaves nBlocks at 0, which IsValid reports and ALDirEntry uses to discard the extension.
 */
namespace GarviTec
{
    class ALExtRingDirEntry
    {
        public static readonly int ALDE_RING_F_WRAPPED = 1 << 0; // ring buffer seen to have wrapped
        public static readonly int ALDE_RING_F_1 = 1 << 1;
        public static readonly int ALDE_RING_F_2 = 1 << 2;
        public static readonly int ALDE_RING_F_3 = 1 << 3; // 0x08
        public static readonly int ALDE_RING_F_4 = 1 << 4; // 0x10
        public static readonly int ALDE_RING_F_5 = 1 << 5; // 0x20
        public static readonly int ALDE_RING_F_OVERRUN = 1 << 6; // at least one DMA buffer was never viewed. 0x40
        public static readonly int ALDE_RING_F_7 = 1 << 7; // 0x80

        public static readonly int RING_NBLOCKS = 4;

        private int nBlocks;
        private int blockSizeSectors;
        private byte ringSequenceNumber;
        private byte flags;
        ALDirEntryInfo[] dirEntryInfo;

        /// <summary>
        /// Header layout: 16-bit length at 0, id at 2, block count at 3, 32-bit block size at 4,
        /// sequence at 8, flags at 9. The length must be 63 to 128, and the bytes it covers must
        /// sum to a multiple of 256.
        /// </summary>
        public ALExtRingDirEntry(byte[] b, int offset)
        {
            nBlocks = 0;
            blockSizeSectors = 0;
            ringSequenceNumber = 0;
            flags = 0;
            if (b[offset + 2] != ALMedia.ALDIREXTID_RING)
                return;
            int length = ALMedia.getInt16(b, offset);
            if (length < 63 || length > 128)
                return;

            if (!ALMedia.check(b, offset, length))
                return;

            nBlocks = b[offset + 3];
            blockSizeSectors = ALMedia.getInt32(b, offset + 4);
            ringSequenceNumber = b[offset + 8];
            flags = b[offset + 9];
            offset += 10;

            dirEntryInfo = new ALDirEntryInfo[nBlocks];
            for (int i = 0; i < nBlocks; i++)
            {
                dirEntryInfo[i] = new ALDirEntryInfo(b, offset);
                offset += ALDirEntryInfo.SizeOf();
            }
        }

        public bool IsValid()
        {
            return nBlocks != 0;
        }

        public int GetNBlocks()
        {
            return nBlocks;
        }

        public int GetBlockSizeSectors()
        {
            return blockSizeSectors;
        }

        public int GetRingSequenceNumber()
        {
            return ringSequenceNumber;
        }

        public bool IsWrapped() { return (flags & ALDE_RING_F_WRAPPED) != 0; }
        public bool IsOverrun() { return (flags & ALDE_RING_F_OVERRUN) != 0; }

        /// <summary>
        /// The index is masked with nBlocks - 1, so with 4 blocks index 5 reads record 1.
        /// </summary>
        public ALDirEntryInfo GetDirEntryInfo(int index)
        {
            return dirEntryInfo[index & (nBlocks - 1)];
        }
    }
}
