namespace GarviTec
{
    //  On media, Time Stamps are stored as 6 bytes.
    //      if all bytes < 128 then time stamp is last value...
    //  Multiple Data Channels can be recorded onto the media.
    //      The DataHeader specifies a default channel id directly.
    //      The TimeStamp Header Indirectly sets the data and timestamp format.
    //          TimeStamp Format is always the high order three bits of the ID byte
    //
    public enum ALTStamp
    {
        NONE        = 0x00,     // No timestamps...
        EIGHTBIT    = 0x20,     // 8bit timestamps
        NBYTE       = 0x40,     //  n-bit timestamps (n is TStampParam)

        MSG_INSERT  = 0x60,     // inBand Timestamps are timestamp messages (as opposed to tstamp char)
        SEVENBIT    = 0x80,     // 7bit timestamp
        unused5     = 0xa0,
        unused6     = 0xc0,
        unused7     = 0xe0,
        /// <summary>
        /// Timestamp format is the high three bits; SEVENBIT is also tested alone as the high bit.
        /// </summary>
        MASK        = 0xe0,
        /// <summary>
        /// Escape byte for 8-bit timestamps; doubled on media to mean a literal 0xFE.
        /// </summary>
        EIGHTBIT_DLE = 0xfe
    }
}
