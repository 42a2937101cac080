/*
 * Parses a FAT16, FAT32 or exFAT boot sector just far enough to locate the data area, from which
 * GetDirStartSector derives the recorder's directory sector. The constructor checks the boot
 * signature, picks the file system type and stores the layout fields. GetDirStartSector and
 * GetDataStartSector then use fatFS and those fields and reread the boot sector buffer, so they
 * need the same sector the object was built from.
 */
using System;

namespace GarviTec
{
    class FATPartition
    {
        const int V6_DIR_OFFSET = 32;

        /// <summary>
        /// Set only when the constructor or decodeEXFAT runs to the end; early returns leave it
        /// false.
        /// </summary>
        public bool IsValid { get; set; }

        private UInt32 bytesPerSector;
        private UInt32 sectorsPerCluster;
        private UInt32 reservedSectors;
        private UInt32 numFATs;
        private UInt32 rootEntries;
        private UInt64 totalSectors;
        private UInt32 mediaDescriptor;
        private UInt32 sectorsPerFAT;
        private UInt32 sectorsPerTrack;
        private UInt32 numHeaders;
        private UInt32 bigHiddenSectors;
        private UInt32 bigTotalSectors;
        private UInt32 driveNumber;
        private UInt32 extendedBootSignature;
        private UInt32 volumeID;

        /////////////////
        // exFAT specific
        private UInt32 clusterHeapOffset;
        private UInt32 clusterHeapCount;

                    ///
        /// Calculated VALUES
        ///

        private FATFS fatFS = FATFS.FAT16;

        private uint media_fatDataSector;

        public FATPartition(byte[] sector)
        {
            // The 16-bit little-endian read at 0x1FE must be 0xAA55, meaning bytes 0x55 then 0xAA.
            if (ALMedia.getInt16(sector, 0x1fe) != 0xaa55)
                return;

            if (sector[3] == (Byte)'E' && sector[4] == (Byte)'X' && sector[5] == (Byte)'F' && sector[6] == (Byte)'A' && sector[7] == (Byte)'T')
            {
                fatFS = FATFS.EXFAT;
                decodeEXFAT(sector);
                return;
            }
            bytesPerSector = (uint)ALMedia.getInt16(sector, 0xb);
            sectorsPerCluster = sector[0xd];
            reservedSectors = (uint)ALMedia.getInt16(sector, 0xe);
            numFATs = (uint)ALMedia.getInt16(sector, 0x10);
            rootEntries = (uint)ALMedia.getInt16(sector, 0x11);
            totalSectors = (uint)ALMedia.getInt16(sector, 0x13);
            mediaDescriptor = (uint)ALMedia.getInt16(sector, 0x15);
            sectorsPerFAT = (uint)ALMedia.getInt16(sector, 0x16);
            sectorsPerTrack = (uint)ALMedia.getInt16(sector, 0x18);
            numHeaders = (uint)ALMedia.getInt16(sector, 0x1a);
            bigHiddenSectors = (uint)ALMedia.getInt32(sector, 0x1c);
            bigTotalSectors = (uint)ALMedia.getInt32(sector, V6_DIR_OFFSET);
            driveNumber = sector[0x24];
            extendedBootSignature = sector[0x26];
            volumeID = (uint)ALMedia.getInt32(sector, 0x27);

            // A zero 16-bit FAT size marks FAT32, which is accepted without the "FAT" name check
            // that FAT16 needs at 0x36.
            if (sectorsPerFAT == 0)
            {
                fatFS = FATFS.FAT32;
            }
            else
            {
                if (sector[0x36] != (byte)'F')
                    return;
                if (sector[0x37] != (byte)'A')
                    return;
                if (sector[0x38] != (byte)'T')
                    return;
            }

            media_fatDataSector = GetDataStartSector(sector);

            IsValid = true;
        }

        ///
        /// Methods
        ///

        public uint GetDirStartSector(byte[] sector, bool Legacy)
        {
            // exFAT always adds 32 clusters to the cluster heap start. FAT32 adds 1 cluster for
            // legacy and 32 otherwise, and FAT16 adds 32 otherwise and nothing for legacy.
            // Example: FAT16 data at sector 533 with 4 sectors per cluster gives 661, or 533 if
            // legacy.
            uint fatDataSector = GetDataStartSector(sector);    // Sector Number

            if (fatFS == FATFS.EXFAT)    // Corrected for exFAT File System
            {
                fatDataSector += 0x20 * sectorsPerCluster;      // Sector Number
                return fatDataSector;
            }
            // FAT32 (Legacy) -> +1 cluster
            // FAT32 -> +32 clusters
            // FAT16 ( pre-v6 ) -> +32 clusters
            if (fatFS == FATFS.FAT32)
            {
                if (Legacy)
                    fatDataSector += sectorsPerCluster;
            }
            if (!Legacy)
                fatDataSector += 0x20 * sectorsPerCluster;  // 16KB = 0x20 sectors   Sector Number

            return fatDataSector;
        }

        /// <summary>
        /// FAT32 adds two copies of the 32-bit FAT size at 0x24 to the reserved sectors. FAT16 also
        /// skips the root directory at 16 entries per sector, rounded up: 1 reserved sector, 250
        /// per FAT and 512 entries give 1 + 500 + 32 = 533.
        /// </summary>
        private uint GetDataStartSector(byte[] sector) // Sector Number
        {
            if (fatFS == FATFS.EXFAT)
            {
                return clusterHeapOffset;    // Corrected for exFAT File System
            }
            if (fatFS == FATFS.FAT32)
            {
                uint sectors_per_fat32;
                sectors_per_fat32 = (uint)ALMedia.getInt32(sector, 0x24);
                return reservedSectors + 2 * sectors_per_fat32;
            }
            // FAT16 -- remove root directory entries.
            return reservedSectors + 2 * sectorsPerFAT + (rootEntries + 15) / 16;
        }

        private void decodeEXFAT(byte[] sector)
        {
            // decode exFAT boot sector
            // see exFAT File System Specification 1.00
            totalSectors = (ulong)ALMedia.getInt64(sector, 0x048);
            clusterHeapOffset = (uint)ALMedia.getInt32(sector, 0x058);
            clusterHeapCount = (uint)ALMedia.getInt32(sector, 0x05c);
            volumeID = (uint)ALMedia.getInt32(sector, 0x064);

            // Sizes are stored as shift counts: a byte of 9 gives 512 bytes per sector, and 3
            // gives 8 sectors per cluster.
            bytesPerSector = (uint)1 << sector[0x06c];     // 0x200 * 2**n
            sectorsPerCluster = (uint)1 << sector[0x06d];  // 1 * 2**n
            numFATs = sector[0x06e];

            media_fatDataSector = GetDataStartSector(sector);
            IsValid = true;
        }
    }
}
