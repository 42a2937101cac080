/*
 * Decodes the ring extension that follows a directory entry: a header with size, identifier, block
 * count, block size, ring sequence number and flags, then one 13-byte ALDirEntryInfo per ring
 * block. ALDirEntry builds it in Set and discards it when IsValid is false. GetDirInfo then uses
 * the block totals, the current sequence number and the wrapped flag to sum the recording's
 * totals.
 */
using Main;


namespace GarviTec
{
    class ALExtRingDirEntry
    {

        public static readonly int RING_NBLOCKS = 4;
        /// <summary>
        /// Flags from the extension's own byte at offset 9; bits other than WRAPPED and SEQNUMBIT
        /// are not tested here.
        /// </summary>
        public enum RingFlags
        {
            WRAPPED = 1,    /* Wrapped - has been through entire ring */
            SEQNUMBIT = 2,  /* Sequence number bit 8 - for writing alternate directory sectors */
            unused2 = 4,
            unused3 = 8,
            unused4 = 16,
            unused5 = 32,
            unused6 = 64,
            unused7 = 128
        }

        private int nBlocks;
        private int extendSize;
        private int blockSizeSectors;
        private byte ringSequenceNumber;
        private RingFlags ringFlags;

        private ALDirEntryInfo[] dirEntryInfo;

        public ALExtRingDirEntry(byte[] b, int offset)
        {
            nBlocks = 0;
            extendSize = 0;
            blockSizeSectors = 0;
            ringSequenceNumber = 0;
            ringFlags = 0;

            // Any rejection below leaves nBlocks at 0, so IsValid reports the extension as
            // invalid.
            if (b[offset + 2] != ALMedia.ALDIREXTID_RING)
                return;

            extendSize = ALMedia.getInt16(b, offset);
            // Accepted sizes are 63 to 128 bytes, so GetRevision gives V5_0 for 63 to 66, V8_0 for
            // 67 and V9_0 above that.
            if (extendSize < 63 || extendSize > 128)
                return;

            if (!ALMedia.Check(b, offset, extendSize))
                return;

            int blockCount = (int)b[offset + 3];
            // The header is 10 bytes, so 4 blocks need 10 + 4 * 13 = 62 bytes after offset within
            // the buffer; the sum is computed in long so that it cannot overflow.
            if ((long)offset + 10 + ((long)blockCount * ALDirEntryInfo.SizeOf()) > b.Length)
                return;

            nBlocks = blockCount;
            blockSizeSectors = ALMedia.getInt32(b, offset + 4);
            ringSequenceNumber = (byte)b[offset + 8];
            ringFlags = (RingFlags)b[offset + 9];
            dirEntryInfo = new ALDirEntryInfo[nBlocks];
            for (int ii = 0; ii < nBlocks; ii++)
            {
                dirEntryInfo[ii] = new ALDirEntryInfo(b, offset + 10 + (ii * ALDirEntryInfo.SizeOf()));
            }
        }

        public bool IsValid()
        {
            return (nBlocks != 0);
        }
        public ALMediaFormat GetRevision()
        {
            ALMediaFormat retCode = ALMediaFormat.UNKNOWN;
            if (extendSize >= 37)
            {
                retCode = ALMediaFormat.V4_0;
                if (extendSize >= 63)
                {
                    retCode = ALMediaFormat.V5_0;
                    if (extendSize >= 67)
                    {
                        retCode = ALMediaFormat.V8_0;
                        if (extendSize > 67)
                        {
                            retCode = ALMediaFormat.V9_0;
                        }
                    }
                }
            }
            return retCode;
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
        public bool IsWrapped()
        {
            return (ringFlags & RingFlags.WRAPPED) != 0;
        }
        public bool IsSeqNumBit()
        {
            return (ringFlags & RingFlags.SEQNUMBIT) != 0;
        }
        public ALDirEntryInfo GetDirEntryInfo(int index)
        {
            // The index is masked with nBlocks - 1, which wraps like a modulo for power-of-two
            // block counts.
            return dirEntryInfo[index & (nBlocks - 1)];
        }
    }
}
