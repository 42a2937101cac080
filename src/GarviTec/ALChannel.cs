/*
 * Names the two data channels; MAX_CHANNELS equals their count, 2.
 */
namespace GarviTec {
  public enum ALChannel {
    CHANNEL_1 = 0,
    CHANNEL_2,
    MAX_CHANNELS
  }
}
