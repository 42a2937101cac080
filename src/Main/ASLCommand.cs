/*
 * Maps three-letter ASL command names to integer IDs and back, and appends mode keywords to
 * command text. An ID is the position of its name in the names array, so the CMD_ constants and
 * that array must list the commands in the same order.
 */
using System;


namespace Main
{
    internal class ASLCommand
    {
        public const int CMD_UNKNOWN = -1;
        public const int CMD_ERR = 0;
        public const int CMD_VER = 1;
        public const int CMD_RES = 2;
        public const int CMD_MEA = 3;
        public const int CMD_DIR = 4;
        public const int CMD_ADC = 5;
        public const int CMD_DIO = 6;
        public const int CMD_STG = 7;
        public const int CMD_REV = 8;
        public const int CMD_MOD = 9;
        public const int CMD_GLM = 10;
        public const int CMD_COM = 11;
        public const int CMD_BLI = 12;
        public const int CMD_BLV = 13;
        public const int CMD_TST = 14;
        public const int CMD_RTC = 15;
        public const int CMD_THP = 16;

        /// <summary>
        /// Matching ignores case because the input is upper-cased, and no match returns -1, the
        /// value of CMD_UNKNOWN. Input with a leading '#' never matches.
        /// </summary>
        public static int GetID(String str)
        {
            str = str.ToUpper();
            for (int i = 0; i < ASLCommand.names.Length; i++)
            {
                if (ASLCommand.names[i].Equals(str))
                {
                    return i;
                }
            }
            return -1;
        }

        /// <summary>
        /// IDs outside the names array give "???", including CMD_UNKNOWN.
        /// </summary>
        public static String GetName(int commandID)
        {
            if (commandID >= 0 && commandID < ASLCommand.names.Length)
            {
                return names[commandID];
            }
            return "???";
        }

        /// <summary>
        /// HDGS is tested first and is appended to any message. GLM lines get ",MIN" for MIN and
        /// ",MAX" for every other keyword. COM lines map MENU to ",PBMENU" and MULTIUNIT to
        /// ",MULTIBUS", and any keyword besides PLAYBACK falls back to ",RECORD". The prefix tests
        /// expect the '#' and uppercase letters, and other messages come back unchanged.
        /// </summary>
        public static String GetCMDPlusKeyword(String msg, MultiUnitControl.ASLCMDKWord kword)
        {
            if(kword == MultiUnitControl.ASLCMDKWord.HDGS)
            {
                return msg + ",HDGS";
            }
            else if(msg.StartsWith("#GLM"))
            {
                if(kword == MultiUnitControl.ASLCMDKWord.MIN)
                {
                    return msg + ",MIN";
                }
                else
                {
                    return msg + ",MAX";
                }
            }
            else if (msg.StartsWith("#COM"))
            {
                if (kword == MultiUnitControl.ASLCMDKWord.RECORD)
                {
                    return msg + ",RECORD";
                }
                else if (kword == MultiUnitControl.ASLCMDKWord.PLAYBACK)
                {
                    return msg + ",PLAYBACK";
                }
                else if (kword == MultiUnitControl.ASLCMDKWord.MENU)
                {
                    return msg + ",PBMENU";
                }
                else if (kword == MultiUnitControl.ASLCMDKWord.MULTIUNIT)
                {
                    return msg + ",MULTIBUS";
                }
                // default to ...,RECORD
                return msg + ",RECORD";
            }
            return msg;
        }

        /// <summary>
        /// The order fixes the IDs, for example "GLM" sits at index 10 to match CMD_GLM.
        /// </summary>
        private static String[] names =
        new String[] {
            "ERR", "VER", "RES", "MEA", "DIR", "ADC", "DIO", "STG", "REV", "MOD",
            "GLM", "COM", "BLI", "BLV", "TST", "RTC", "THP"
        };

    }
}
