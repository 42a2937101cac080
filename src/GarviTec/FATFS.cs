/*
 * Lists the file system kinds FAT16, FAT32 and exFAT.
 */
namespace GarviTec {
  public enum FATFS {
    FAT16,
    FAT32,
    EXFAT,
  }
}
