/*
 * Interprets the main menu of a connected unit. The constructor starts invalid, checks the title
 * with MenuTypeCheck and passes it to a new ZENDADORProductInfo. For product IDs 16, 20 and 23 it
 * also scans the menu items for a media status line and parses its numbers into the capacity,
 * channel, session, percentage and ring-size fields. The menu becomes valid, with menuType 1, only
 * when each step it needs succeeds. In the getters, -1 marks an unreported percentage or a unit
 * that is not a ring.
 */
using System;
using System.Text;

namespace Main
{
    class ZENDADORMenu_MAIN : ZENDADORMenu
    {
        ZENDADORProductInfo zendadorProductInfo;
        int    mediaSessions;
        long   mediaCapacity;
        string mediaCapacityString;
        long   mediaCh1;
        long   mediaCh2;
        int    mediaUsedPercent;
        int    ringSizeMB;

        public ZENDADORMenu_MAIN(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu) : base(change, zendadorMenu)
        {
            zendadorProductInfo = new ZENDADORProductInfo();

            mediaUsedPercent = -1;
            ringSizeMB = -1;            //not a ring

            // Set first so that each early return leaves the menu invalid.
            isValid = false;
            if(!Process_title())
            {
                return;
            }
            // Only these product IDs must show a parsed media line; other units are valid on the
            // title alone.
            switch(zendadorProductInfo.GetZENDADORConfig().GetProductID())
            {
                case 16:
                case 20:
                case 23:
                {
                    if(!Process_media())
                    {
                        return;
                    }
                    break;
                }
            }
            isValid = true;
            menuType = 1;
        }


        /// <summary>
        /// The title must be at least 37 characters, start with "ElsaLix" and contain a
        /// serial-number marker after position 0.
        /// </summary>
        public static bool MenuTypeCheck(ZENDADORMenu zendadorMenu)
        {
            String title = zendadorMenu.GetTitle();

            if(title == null)
            {
                return false;
            }
            if(title.Length < 37)
            {
                return false;
            }
            if(!title.StartsWith("ElsaLix"))
            {
                return false;
            }
            if(title.IndexOf("Serial number") > 0)
            {
                return true;
            }
            if(title.IndexOf("S/N") > 0)
            {
                return true;
            }
            return false;
        }


        public String GetProduct()
        {
            return zendadorProductInfo.GetUnitName();
        }


        public ZENDADORConfig GetZENDADORConfig()
        {
            return zendadorProductInfo.GetZENDADORConfig();
        }


        public CalroLor.ZENDADORVersion GetZENDADORVersion()
        {
            return zendadorProductInfo.GetZENDADORVersion();
        }


        public ZENDADOROptions GetZENDADOROptions()
        {
            return zendadorProductInfo.GetZENDADOROptions();
        }


        public int GetMediaSessions()
        {
            return mediaSessions;
        }


        public long GetMediaCapacity()
        {
            return mediaCapacity;
        }


        public string GetMediaCapacityString()
        {
            return mediaCapacityString;
        }


        public int GetMediaUsedPercent()
        {
            return mediaUsedPercent;
        }

        public long GetMediaCh1()
        {
            return mediaCh1;
        }


        public long GetMediaCh2()
        {
            return mediaCh2;
        }


        public bool IsRingBuffer()
        {
            // True only when a RING layout was parsed with a positive size.
            return ringSizeMB > 0;
        }


        public int GetRingSizeMB()
        {
            return ringSizeMB;
        }


        bool Process_title()
        {
            if(!MenuTypeCheck(this))
            {
                return false;
            }
            String title = GetTitle();
            if(title == null)
            {
                return false;
            }
            // The title reaches the product info only when GetConnectedRefresh is true; otherwise
            // the result is whatever IsValid reports for the freshly created ZENDADORProductInfo.
            if(ZENDADORProductInfo.GetConnectedRefresh())
            {
                zendadorProductInfo.NewLine(title);
            }
            return zendadorProductInfo.IsValid();
        }


        bool Process_media()
        {
            // Clears earlier results so that a failed parse or a missing medium does not leave old
            // values behind.
            mediaCapacity = 0;
            mediaCapacityString = null;
            mediaSessions = 0;
            mediaCh1 = 0;
            mediaCh2 = 0;
            mediaUsedPercent = -1;
            ringSizeMB = -1;

            int index = 1;
            ZENDADORMenuItem item;
            // Items are read from index 1 until GetItemByIndex returns null, and the first status
            // line starting with '(' or '-' that matches decides the result.
            while((item = GetItemByIndex(index++)) != null)
            {
                String itemLine = item.ToString();
                if(itemLine.Length > 0)
                {
                    char c0 = itemLine[0];
                    if((c0 == '(') || (c0 == '-'))
                    {
                        if(itemLine.IndexOf("media not present") != -1)
                        {
                            // Missing media counts as success and keeps the cleared values.
                            return true;
                        }
                        if(itemLine.IndexOf("byte recorded") != -1 || itemLine.IndexOf("bytes recorded") != -1 || itemLine.IndexOf("byte(s) recorded") != -1)
                        {
                            return Process_decodeMediaLine(itemLine);
                        }
                    }
                }
            }
            return false;
        }


        bool Process_decodeMediaLine(String str)
        {
            int length = str.Length;
            // Lines shorter than 26 characters are rejected before any token is read.
            if(length < 26)
            {
                return false;
            }
            int startIdx = 0;

            if(str[0] == '-')
            {
                // The '-' form has no brackets, and only its first character is dropped; the '('
                // form must end in ')', which the length-- above excludes from the copy.
                startIdx = 1;
            }
            else
            {
                length--;
                if(str[length] != ')')
                {
                    return false;
                }
            }

            StringBuilder sb = new StringBuilder();
            for(int ii=startIdx;ii<length;ii++)
            {
                char ch = str[ii];
                if((ch == '(') || (ch == ')') || (ch == ','))
                {
                    continue;
                }
                sb.Append(ch);
            }
            // Example: "(1234 bytes recorded 45% of 4GB)" splits into 1234, bytes, recorded, 45%,
            // of, 4GB; 1234 goes to mediaCh1, two tokens are skipped, 45% sets mediaUsedPercent to
            // 45, "of" is skipped and 4GB becomes the capacity string.
            String[] lineArry = sb.ToString().Trim().Split();
            int index = 0;
            try
            {
                String token = lineArry[index++];
                // Two-channel units give Ch1= and Ch2= tokens instead of one byte count; a Ch1=
                // not followed by Ch2= fails.
                if(token.StartsWith("Ch1="))
                {
                    mediaCh1 = GarviTec.ALDirEntry.ParseCapacity(token.Substring(4));
                    token = lineArry[index++];
                    if(!token.StartsWith("Ch2="))
                    {
                        return false;
                    }
                    mediaCh2 = GarviTec.ALDirEntry.ParseCapacity(token.Substring(4));
                }
                else
                {
                    mediaCh1 = GarviTec.ALDirEntry.ParseCapacity(token);
                }
                index++;                                //skip byte(s)...
                index++;                                //skip recorded

                token = lineArry[index++];
                // With "in", the session count and its word are consumed, and the token after them
                // replaces "in" as the one tested below.
                if(token.Equals("in"))
                {
                    mediaSessions = int.Parse(lineArry[index++]);
                    token = lineArry[index++];          //skip session(s)
                    token = lineArry[index++];          //skip ...on media
                }
                // The following token decides the layout: RING means the current token is a ring
                // size such as 512M, giving 512; otherwise the current token is a percentage.
                if(lineArry[index].Equals("RING"))
                {
                    ringSizeMB = int.Parse(token.Replace("M",String.Empty));
                    token = lineArry[index++];          //skip MB
                    token = lineArry[index++];          //skip RING
                }
                else
                {
                    length = token.Length;
                    if(length > 1)
                    {
                        // Drops the last character, so 45% gives 45; a one-character token leaves
                        // the percentage at -1.
                        mediaUsedPercent = int.Parse(token.Substring(0,length-1));
                    }
                    index++;                            //skip %
                }
                token = lineArry[index++];              //skip av...
                mediaCapacityString = token;
                mediaCapacity = GarviTec.ALDirEntry.ParseCapacity(token);
                return true;
            }
            catch(Exception)
            {
            }
            // Any index overrun or number format error above ends up here; the fields are cleared
            // with mediaUsedPercent set to 0 rather than -1, and ringSizeMB is not reset.
            mediaCapacity = 0;
            mediaCapacityString = null;
            mediaSessions = 0;
            mediaCh1 = 0;
            mediaCh2 = 0;
            mediaUsedPercent = 0;
            return false;
        }
    }
}
