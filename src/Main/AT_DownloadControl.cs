/*
 * Groups the file name, rate negotiation, padding stripping, media erase and bus address chosen
 * for a download into a DownloadOptions whose values are set only by its constructor, and supplies
 * an IF_UIUpdate whose ui_Update asks the main form to refresh its downloads bus address.
 */
namespace Main
{
    class DownloadOptions
    {
        public bool NegotiateMaxRate      { get; private set; }
        public bool StripXModemZs         { get; private set; }
        public bool EraseMedia            { get; private set; }
        public string OutFileName         { get; private set; }
        public int BusAddress             { get; private set; }

        public DownloadOptions(string fname, bool maxRate, bool stripZs, bool eraseMedia, int busAddr)
        {
            OutFileName = fname;
            NegotiateMaxRate = maxRate;
            StripXModemZs = stripZs;
            EraseMedia = eraseMedia;
            BusAddress = busAddr;
        }
    }
    class DownloadControlBusUpdate : IF_UIUpdate
    {
        public void ui_Update()
        {
            AntiTerm.MainForm.downloads_unitInfo_NewBusAddress();
        }
    }
}
