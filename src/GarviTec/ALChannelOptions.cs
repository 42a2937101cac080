using System;
using System.IO;

namespace GarviTec
{
    /// <summary>
    /// What the extract window asks for one channel: the output file, which parts of the stream
    /// are written out and expanded, and whether each session goes to a file of its own.
    /// </summary>
    class ALChannelOptions
    {
        /// <summary>
        /// The first two follow the split combo's item order (index 0 and 1).
        /// </summary>
        public enum SessionSplitModes
        {
            SessionNumber = 0,
            DateTime = 1,
            None
        }

        public string Filename { get; set; }
        public bool Enabled { get; set; }
        public bool ExpandHeader { get; set; }
        public bool Hex { get; set; }
        public bool ExpandID { get; set; }
        public bool ExpandTimeStamp { get; set; }
        public ALTimeStamp.Format TStampFormat { get; set; }
        public SessionSplitModes SessionSplitMode { get; set; }

        public ALChannelOptions(ALChannel channel)
        {
        }

        /// <summary>
        /// Without splitting (or with no header) the name entered. Split by number, the session
        /// number goes before the extension: "ch1.txt" gives "ch1_3.txt" for session 3. Split by
        /// date, the session's start time does: "ch1_20240131_142501.txt".
        /// </summary>
        public string BuildFileName(ALSessionHeader alSessionHeader, int nSessions)
        {
            if (SessionSplitMode == SessionSplitModes.None || alSessionHeader == null)
                return Filename;

            string insert;
            if (SessionSplitMode == SessionSplitModes.DateTime)
                insert = alSessionHeader.TimeStamp.ToString("yyyyMMdd_HHmmss");
            else
                insert = nSessions.ToString();

            string ext = Path.GetExtension(Filename);
            return Filename.Substring(0, Filename.Length - ext.Length) + "_" + insert + ext;
        }
    }
}
