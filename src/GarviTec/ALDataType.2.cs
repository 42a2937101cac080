namespace GarviTec
{
    // Data Types...  Extent is NOT a data type!
    public enum ALDataType
    {
        RAW,            //  0,
        ASCIILINE,      //  1,
        ICDGPS15X,      //  2,
        /// <summary>
        /// Low five bits of the type byte hold the data type.
        /// </summary>
        MASK = 0x1f
    }
}
