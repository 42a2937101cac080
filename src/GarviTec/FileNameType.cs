/*
 * Classifies a file name as Invalid, File, Drive or Drive_C.
 */
namespace GarviTec {
  public enum FileNameType {
    Invalid,
    File,
    Drive,
    Drive_C
  }
}
