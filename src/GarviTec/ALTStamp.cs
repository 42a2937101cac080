namespace GarviTec {


  /// <summary>
  /// This describes the timestamp format in the session and
  /// data stream.
  /// 
  /// The timestamp format is held in the most significant
  /// three bits (MASK).
  ///
  /// The six field time stamp and the data are distinguishable based on 
  /// the MSB although the structure of the nBYTE field is not.
  /// </summary>
  public enum ALTStamp {
    /// <summary>
    /// NONE is zero, so a cleared format byte means no timestamp.
    /// </summary>
    NONE                  = 0x00,

    EIGHTBIT              = 0x20,

    NBYTE                 = 0x40,

    MSG_INSERT            = 0x60,

    /// <summary>
    /// SEVENBIT alone sets the top bit, the same bit that marks a timestamp byte in 7-bit data.
    /// </summary>
    SEVENBIT              = 0x80,

    //======================================================================
    // UNUSED
    unused5               = 0xA0,
    unused6               = 0xC0,
    unused7               = 0xE0,

    /// <summary>
    /// MASK keeps the top three bits, e.g. 0xAB &amp; 0xE0 = 0xA0.
    /// </summary>
    MASK                  = 0xE0,

    /// <summary>
    /// The 8 bit timestamp format is different than the others in
    /// that it contains a unique 2 byte sequence that represent the 
    /// actual data value of 0xFE.
    ///
    /// Data      Encoded as
    /// 0xFE      0xFE 0xFE
    /// 
    /// 0xFE followed by any other byte starts a timestamp.
    /// </summary>
    EIGHTBIT_DLE          = 0xFE
  }
}
