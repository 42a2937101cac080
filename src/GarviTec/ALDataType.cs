namespace GarviTec {

  /// <summary>
  /// The serial data arrives on either of the two channels and 
  /// can be in three formats:  RAW, AsciiLine, or ICDGPS15X.
  /// All channels are in RAW until a DataType message is received.
  ///
  /// NB: These enums index the ALSessionHeader.DataType[] array.
  /// </summary>
  public enum ALDataType {
    RAW,
    ASCIILINE,
    ICDGPS15X,
    /// <summary>
    /// MASK selects the low five bits (0x1F), where these values sit.
    /// </summary>
    MASK = 0x1F
  }
}
