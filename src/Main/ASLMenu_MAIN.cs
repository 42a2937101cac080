/*
 * Turns a finished menu whose title names the product into a main menu. The title is passed to
 * ASLProductInfo for decoding, and for product IDs 16, 20, 23 and 27 the item lines are also
 * scanned for media state and recording figures. The constructor sets isValid and MENUTYPE_MAIN
 * only when both steps succeed. Otherwise the menu stays invalid and keeps the type copied from
 * the source. The media figures are then read through the getters.
 */
namespace Main
{
    internal class ASLMenu_MAIN : ASLMenu
    {
        private ASLProductInfo aslProductInfo;
        private int mediaSessions;
        private long mediaCapacity;
        private string mediaCapacityString;
        private long mediaCh1;
        private long mediaCh2;
        /// <summary>
        /// Stays -1 until a media line gives a percentage, and is 0 after a failed decode.
        /// </summary>
        private int mediaUsedPercent;
        /// <summary>
        /// Positive only when the media line reports a RING buffer, which is what IsRingBuffer
        /// tests.
        /// </summary>
        private int ringSizeMB;
        private bool isBufferOverrun;
        private ASLMediaState.State mediaState;

        public bool IsBufferOverrun
        {
            get { return this.isBufferOverrun; }
            set { isBufferOverrun = value; }
        }

        public ASLMediaState.State MediaState
        {
            get { return this.mediaState; }
            set { this.mediaState = value; }
        }

        public ASLMenu_MAIN(IF_NotifyProductChange change, ASLMenu aslMenu) : base(change, aslMenu)
        {
            this.aslProductInfo = new ASLProductInfo();
            this.mediaUsedPercent = -1;
            this.ringSizeMB = -1;
            this.IsBufferOverrun = false;
            this.MediaState = ASLMediaState.State.NOT_PRESENT;
            this.isValid = false;
            // Without a decodable title, the menu stays invalid and keeps the type copied from the
            // source.
            if (!this.Process_title())
            {
                return;
            }
            // Only these product IDs need a media line. GetRunMode and
            // ElsaLixRunMode.SetFromProductID switch on the same list.
            switch (this.aslProductInfo.GetASLConfig().GetProductID())
            {
                case 16:
                case 20:
                case 23:
                case 27:
                    {
                        bool isMediaOK = this.Process_media();
                        if (!isMediaOK)
                        {
                            return;
                        }
                    }
                    break;
            }
            this.isValid = true;
            this.menuType = MENUTYPE_MAIN;
        }

        /// <summary>
        /// The title must start with "ElsaLix", be at least 37 characters long, and contain "Serial
        /// number" or "S/N" after position 0.
        /// </summary>
        public static bool MenuTypeCheck(ASLMenu aslMenu)
        {
            string title = aslMenu.GetTitle();
            if (title == null)
            {
                return false;
            }
            if (title.Length < 37)
            {
                return false;
            }
            if (!title.StartsWith("ElsaLix"))
            {
                return false;
            }
            if (title.IndexOf("Serial number") > 0)
            {
                return true;
            }
            if (title.IndexOf("S/N") > 0)
            {
                return true;
            }
            return false;
        }

        public string GetProduct()
        {
            return this.aslProductInfo.GetUnitName();
        }

        public ASLConfig GetASLConfig()
        {
            return this.aslProductInfo.GetASLConfig();
        }

        public CalroLor.ASLVersion GetASLVersion()
        {
            return this.aslProductInfo.GetASLVersion();
        }

        public ASLOptions GetASLOptions()
        {
            return this.aslProductInfo.GetASLOptions();
        }

        public int GetMediaSessions()
        {
            return this.mediaSessions;
        }

        public long GetMediaCapacity()
        {
            return this.mediaCapacity;
        }

        public string GetMediaCapacityString()
        {
            return this.mediaCapacityString;
        }

        public int GetMediaUsedPercent()
        {
            return this.mediaUsedPercent;
        }

        public long GetMediaCh1()
        {
            return this.mediaCh1;
        }

        public long GetMediaCh2()
        {
            return this.mediaCh2;
        }

        public bool IsRingBuffer()
        {
            return this.ringSizeMB > 0;
        }

        public int GetRingSizeMB()
        {
            return this.ringSizeMB;
        }

        /// <summary>
        /// Uses the same product ID list as the constructor and ElsaLixRunMode.SetFromProductID.
        /// Keep the three lists in step.
        /// </summary>
        public ElsaLixRunMode.RunModes GetRunMode()
        {
            switch (this.aslProductInfo.GetASLConfig().GetProductID())
            {
                case 16:
                case 20:
                case 23:
                case 27:
                    {
                        return ElsaLixRunMode.RunModes.PLAYBACK_MENU;
                    }
            }
            return ElsaLixRunMode.RunModes.MENU;
        }

        private bool Process_title()
        {
            // Runs the static check on itself, so the same title rules decide both the type test
            // and this decode.
            if (!MenuTypeCheck(this))
            {
                return false;
            }
            string title = this.GetTitle();
            if (title == null)
            {
                return false;
            }
            // The title is fed to aslProductInfo only when ASLProductInfo.GetConnectedRefresh
            // allows it. Otherwise the freshly created object is checked without being fed.
            if (ASLProductInfo.GetConnectedRefresh())
            {
                this.aslProductInfo.NewLine(title);
            }
            return this.aslProductInfo.IsValid();
        }

        /// <summary>
        /// Resets every media field, then scans items from index 1, skipping item 0, up to the
        /// first line with '&lt;' in its second column. Only lines starting with '(' or '-' are
        /// media lines. Returns true at once when ASLMediaState.SetFromText recognises a state;
        /// otherwise it returns the result of the last recorded-bytes line decoded, or false if
        /// there was none.
        /// </summary>
        private bool Process_media()
        {
            this.mediaCapacity = 0L;
            this.mediaCapacityString = null;
            this.mediaSessions = 0;
            this.mediaCh1 = 0L;
            this.mediaCh2 = 0L;
            this.mediaUsedPercent = -1;
            this.ringSizeMB = -1;
            this.IsBufferOverrun = false;
            this.MediaState = ASLMediaState.State.NOT_PRESENT;
            bool isMediaStateOK = false;
            int item = 1;
            ASLMenuItem menuItem;
            while ((menuItem = this.GetItemByIndex(item++)) != null)
            {
                string text = menuItem.ToString();
                if (text.Length > 3)
                {
                    char textFirst = text[0];
                    if (textFirst == '(' || textFirst == '-')
                    {
                        ASLMediaState.State mediaState = MediaState;
                        if (ASLMediaState.SetFromText(text, ref mediaState))
                        {
                            this.MediaState = mediaState;
                            return true;
                        }
                        // A media line that is not a state message shows that media is present, so
                        // the state becomes OK before the line is examined further.
                        this.MediaState = ASLMediaState.State.OK;
                        if (text.IndexOf("byte recorded") != -1 || text.IndexOf("bytes recorded") != -1 || text.IndexOf("byte(s) recorded") != -1)
                        {
                            isMediaStateOK = this.Process_decodeMediaLine(text);
                        }
                        else if (text.IndexOf("Buffer overrun") != -1)
                        {
                            this.IsBufferOverrun = true;
                        }
                    }
                    // This check runs on every line longer than three characters, media or not,
                    // and ends the scan at the first "<x>" option line.
                    if (text[1] == '<')
                    {
                        break;
                    }
                }
            }
            return isMediaStateOK;
        }

        /// <summary>
        /// Removes '(' ')' and ',' from a media line, splits it at whitespace and reads the tokens
        /// by position. A line in parentheses must end with ')', while a line starting with '-'
        /// only has that character dropped. Lines shorter than 26 characters are rejected.
        /// </summary>
        private bool Process_decodeMediaLine(string str)
        {
            // strip out brackets and commas from media info line
            System.Text.StringBuilder msgBuffer = new System.Text.StringBuilder();
            int end = str.Length;
            if (end < 26)
            {
                return false;
            }
            int offset = 0;
            if (str[0] == '-')
            {
                offset = 1;
            }
            else
            {
                --end;
                if (str[end] != ')')
                {
                    return false;
                }
            }
            for (int index = offset; index < end; ++index)
            {
                char ch = str[index];
                if (ch != '(' && ch != ')' && ch != ',')
                {
                    msgBuffer.Append(ch);
                }
            }
            // Example: "(1.2G bytes recorded in 3 sessions 45% of 8G)" gives tokens 1.2G bytes
            // recorded in 3 sessions 45% of 8G. Ch1 is parsed from 1.2G, two tokens are skipped,
            // "in" gives 3 sessions, 45% gives 45 percent and 8G is the capacity.
            string[] items = msgBuffer.ToString().Trim().Split(new char[] {});
            int i = 0;
            try
            {
                string temp = items[i++];
                // In the two-channel form the first two tokens must be "Ch1=..." and "Ch2=...".
                // Otherwise the single first token is stored as Ch1.
                if (temp.StartsWith("Ch1="))
                {
                    this.mediaCh1 = GarviTec.ALDirEntry.ParseCapacity(temp.Substring(4));
                    temp = items[i++];
                    if (!temp.StartsWith("Ch2="))
                    {
                        return false;
                    }
                    this.mediaCh2 = GarviTec.ALDirEntry.ParseCapacity(temp.Substring(4));
                }
                else
                {
                    this.mediaCh1 = GarviTec.ALDirEntry.ParseCapacity(temp);
                }
                ++i; 
                ++i;
                temp = items[i++];
                // After "in", the session count is read and temp ends two tokens later, on the
                // percentage or ring size.
                if (temp.Equals("in"))
                {
                    this.mediaSessions = int.Parse(items[i++]);
                    temp = items[i++];
                    temp = items[i++];
                }
                // With "... 64M RING of 8G", temp holds 64M, so ringSizeMB becomes 64 and the
                // tokens RING and of are passed over before the capacity.
                if (items[i].Equals("RING"))
                {
                    this.ringSizeMB = int.Parse(temp.Replace("M", string.Empty));
                    temp = items[i++];
                    temp = items[i++];
                }
                else
                {
                    // Otherwise temp is read as a percentage with its last character dropped, so
                    // "45%" gives 45, and one token is skipped before the capacity.
                    end = temp.Length;
                    if (end > 1)
                    {
                        this.mediaUsedPercent = int.Parse(temp.Substring(0, end - 1));
                    }
                    ++i;
                }
                temp = items[i++];
                this.mediaCapacityString = temp;
                this.mediaCapacity = GarviTec.ALDirEntry.ParseCapacity(temp);
                return true;
            }
            catch (System.Exception)
            {
            }

            // Any exception thrown while reading tokens, such as a missing token or a count that
            // is not a number, leads here. The figures are zeroed and false is returned.
            this.mediaCapacity = 0L;
            this.mediaCapacityString = null;
            this.mediaSessions = 0;
            this.mediaCh1 = 0L;
            this.mediaCh2 = 0L;
            this.mediaUsedPercent = 0;
            return false;
        }
    }
}
