    /*
     * Decodes a FAT12/16, FAT32 or exFAT boot sector far enough to find the start of the data area
     * and, from it, the sector where the recording directory is kept. The constructor checks the
     * boot signature, detects the file system type and sets IsValid. GetDirStartSector must then
     * be given the same boot sector again, because its FAT32 path rereads the FAT size from it.
     */
    using Main;


    namespace GarviTec
    {
    class FATPartition
	{
		private const int V6_DIR_OFFSET = 32;

		public bool IsValid { get; set; } = false;
        #region Media Partition Format

        private uint bytesPerSector;
		private uint sectorsPerCluster;
		private uint reservedSectors;
		private uint numFATs;
		private uint rootEntries;
		private ulong totalSectors;
		private uint mediaDescriptor;
		private uint sectorsPerFAT;
		private uint sectorsPerTrack;
		private uint numHeaders;
		private uint bigHiddenSectors;
		private uint bigTotalSectors;
		private uint driveNumber;
		private uint extendedBootSignature;
		private uint volumeID;
 		private uint clusterHeapOffset;
		private uint clusterHeapCount;


        #endregion

        FATFS fatFS = FATFS.FAT16;
		private uint media_fatDataSector;

		public FATPartition(byte [] sector)
		{
            // Without the boot-sector signature word, IsValid stays false.
            if (ALMedia.getInt16(sector, 510) != 0xAA55)
                return;

            // exFAT names itself in the OEM name field at bytes 3 to 7.
            if (sector[3] == 'E' && sector[4] == 'X' && sector[5] == 'F' && sector[6] == 'A' && sector[7] == 'T')
            {
                fatFS = FATFS.EXFAT;
                decodeEXFAT(sector);
                return;
            }

			bytesPerSector       = (uint)ALMedia.getInt16(sector, 0x0B);
			sectorsPerCluster    = sector[0x0D];
			reservedSectors      = (uint)ALMedia.getInt16(sector, 0x0E);
			numFATs              = (uint)ALMedia.getInt16(sector, 0x10);
			rootEntries          = (uint)ALMedia.getInt16(sector, 0x11);
			totalSectors         = (uint)ALMedia.getInt16(sector, 0x13);
			mediaDescriptor      = (uint)ALMedia.getInt16(sector, 0x15);
			sectorsPerFAT        = (uint)ALMedia.getInt16(sector, 0x16);
			sectorsPerTrack      = (uint)ALMedia.getInt16(sector, 0x18);
			numHeaders           = (uint)ALMedia.getInt16(sector, 0x1A);
			bigHiddenSectors     = (uint)ALMedia.getInt32(sector, 0x1C);
			bigTotalSectors      = (uint)ALMedia.getInt32(sector, V6_DIR_OFFSET);
			driveNumber          = (uint)sector[36];
			extendedBootSignature= (uint)sector[38];
			volumeID             = (uint)ALMedia.getInt32(sector, 39);

			// A zero 16-bit FAT size marks FAT32, while FAT12/16 must instead carry FAT in the
			// file system type field at byte 54.
			if (sectorsPerFAT == 0)
			{
				fatFS = FATFS.FAT32;
			}
			else
			{
				if (sector[54] != 'F') return;
				if (sector[55] != 'A') return;
				if (sector[56] != 'T') return;
			}

			media_fatDataSector = GetDataStartSector(sector);
			IsValid = true;
		}

 
		public uint GetDirStartSector(byte [] sector, bool Legacy)
		{
			// calculate the first sector of the data area
			// this is where the disk allocation unit (cluster) = 0 starts
            uint retValue = GetDataStartSector(sector);

            // exFAT uses 32 clusters past the cluster heap start; FAT32 legacy adds one cluster,
            // FAT12/16 legacy uses the data start itself, and the non-legacy location is 32
            // clusters past the data start. Example: data start 433 with 64 sectors per cluster
            // gives 433 + 2048 = 2481.
            if (fatFS == FATFS.EXFAT)
            {
                retValue += 32 * sectorsPerCluster;
                return retValue;
            }
            if (fatFS == FATFS.FAT32)
            {
				if (Legacy)
                    retValue += sectorsPerCluster;
            }

            if (!Legacy)
				retValue += (32 * sectorsPerCluster);

			return retValue;
		}

		private uint GetDataStartSector(byte [] sector)
		{
            if (fatFS == FATFS.EXFAT)
            {
                return clusterHeapOffset;
            }

            if (fatFS == FATFS.FAT32)
			{
				uint rootDir = (uint) ALMedia.getInt32(sector, 36); // sectorsPerFAT
				// Counts two FAT copies of the size read at byte 36.
				return (reservedSectors + (2 * rootDir));
			}
		
			// Root directory entries are 32 bytes, so 16 fit in a 512-byte sector, and the count
			// is rounded up: 1 reserved sector, FAT size 200 and 512 entries give 1 + 400 + 32 =
			// 433.
			return (reservedSectors + (2 * sectorsPerFAT) + ((rootEntries + 15) / 16));
		}
        private void decodeEXFAT(byte[] sector)
        {
			totalSectors = (ulong)ALMedia.getInt64(sector, 72);
            clusterHeapOffset  = (uint)ALMedia.getInt32(sector, 88);
            clusterHeapCount   = (uint)ALMedia.getInt32(sector, 92);
            volumeID           = (uint)ALMedia.getInt32(sector, 100);
            // exFAT stores these sizes as powers of two, so a shift of 9 gives 512 bytes.
            bytesPerSector = (uint)(1 << sector[108]);
            sectorsPerCluster = (uint)(1 << sector[109]);
            numFATs            = (uint)sector[110];
            media_fatDataSector = GetDataStartSector(sector);
            IsValid = true;
        }

    }
}
