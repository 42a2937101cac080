using System;

namespace GarviTec
{
    // index is an 0x800-sector offset into the media to where the FileSystem partition begins.
    //      It is how the ZENDADOR Fileloader determines where the file system is, as well as 
    //      late determines wether or not the embedded loader (RoboFlashLoader) has been burned...
    //
    //      Depending on the age of the unit and the version of the External Loader finds at index:
    //index = 6
    //      Found RoboFlashLoader_V6 at index 6
    //      Found RoboLoader V6.8, data Type = 8
    //Beginning FAT32 FileSystem at sector 156 (index 6)
    //
    //      Found RoboLoader V5.4, data Type = 4
    //Beginning FAT32 FileSystem at sector 135 (index 5)
    //
    //      Found LoaderV3.0, data Type = 3
    //Beginning FAT32 FileSystem at sector 131 (index 2)
    //
    public enum ALFSStart
    {
        /// <summary>
        /// Values name loader generations, not index values; V6 is found at index 6.
        /// </summary>
        V6 = 0,
        V5 = 1,
        V3 = 2
    }
}
