/*
 * Holds the settings for one upload, fixed when it is built: output file name, rate negotiation,
 * XModem padding stripping, media erase and bus address.
 */
namespace Main
{
    class UploadOptions
    {    
        public bool NegotiateMaxRate { get; private set; }
        public bool StripXModemZs { get; private set; }
        public bool EraseMedia { get; private set; }
        public string OutFileName { get; private set; }
        public int BusAddress { get; private set; }

        /// <summary>
        /// Properties have private setters, so an instance cannot change after construction.
        /// </summary>
        public UploadOptions(string fname, bool maxRate, bool stripZs, bool eraseMedia, int busAddr)
        {
            this.OutFileName = fname;
            this.NegotiateMaxRate = maxRate;
            this.StripXModemZs = stripZs;
            this.EraseMedia = eraseMedia;
            this.BusAddress = busAddr;
        }
    }
}
