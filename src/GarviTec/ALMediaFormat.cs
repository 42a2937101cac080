/*
 * Numbers media format versions from 1 upward; LATEST equals V9_0, so V10_0 to V20_0 compare
 * greater than LATEST.
 */
namespace GarviTec {
  public enum ALMediaFormat {
    UNKNOWN = 0,
    V2_0 = 1,
    V3_0 = 2,
    V3_1 = 3,
    V4_0_BETA = 4,
    V4_0 = 5,
    V5_0 = 6,
    V6_0 = 7,
    V8_0 = 8,
    V9_0 = 9,
    LATEST = V9_0,
    V10_0 = 10,
    V11_0 = 11,
    V12_0 = 12,
    V13_0 = 13,
    V14_0 = 14,
    V15_0 = 15,
    V16_0 = 16,
    V17_0 = 17,
    V18_0 = 18,
    V19_0 = 19,
    V20_0 = 20
  };
}
