/*
 * Identifies one of two recording channels; MAX_CHANNELS gives their count.
 */
namespace GarviTec
{
    public enum ALChannel
    {
        CHANNEL_1,
        CHANNEL_2,
        MAX_CHANNELS
    }
}
