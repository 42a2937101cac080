namespace GarviTec
{
    public enum FileNameType
    {
        /// <summary>
        /// Source of data to extract.
        /// </summary>
        Invalid,    // null
        File,       // TextBox2 contains filename on computer
        Drive,      // UINT of DriveNumber
        Drive_C     // Explicit TxDrive_C
    }
}
