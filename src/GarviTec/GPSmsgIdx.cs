namespace GarviTec
{
    /// <summary>
    /// Word positions in an ICD-GPS-15x message: a five-word header (sync, id, data length,
    /// flags, header checksum), then the data words and their checksum. DATA_END is where a
    /// header-only message ends.
    /// </summary>
    enum GPSmsgIdx
    {
        SYNC = 0,
        MSGID = 1,
        MSG_LEN = 2,
        MSG_FLAGS = 3,
        HDR_CHECKSUM = 4,
        DATA_START = 5,
        DATA_END = DATA_START
    }
}
