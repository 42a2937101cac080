namespace GarviTec
{
    /// <summary>
    /// V6 is first, so it is the default value (0).
    /// </summary>
    public enum ALFSStart
    {
        V6,
        V5,
        V3,
    }
}   // End of namespace
