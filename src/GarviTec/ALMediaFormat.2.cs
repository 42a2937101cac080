namespace GarviTec
{
    public enum ALMediaFormat
    {
        UNKNOWN = 0,        // Well, there are plenty of Vx.x media, as well as other file formats...
        V2_0    = 1,        // 2003
        V3_0    = 2,        // 2009
        V3_1    = 3,        // 2009-2010
        V4_0_BETA = 4,        // never release... code was incorrect; this is where
        //                   pad bytes were added as previous timstamp was only
        //                   accurate to 210.9 msecs; pad byte add 210.9 msecs resolution.
        V4_0    = 5,        // 2011
        V5_0    = 6,        // 2013
        /// <summary>
        /// Alias of V5_0, so it moves when a newer format is added.
        /// </summary>
        LATEST  = V5_0
    }
}
