using System;

namespace GarviTec
{
    public enum FATFS
    {
        /// <summary>
        /// File system layout expected on the media.
        /// </summary>
        FAT16,      // FAT16   Example: Version 1.1 and Version 2.0
        FAT32,      // FAT32   Example: Version 3.0 and Version 3.1
        EXFAT       // EXFAT   Example: Version 4.0 and Version 5.0
    }
}
