/*
 * Holds one line of a device menu and derives from it an option letter plus flags for a set mark,
 * a lock, data-transfer awareness and X-Modem awareness. SetItem computes all of these once and
 * reports the lock and awareness flags to the owning ZENDADORMenu, so creating an item can change
 * state on that menu.
 */
using System;

namespace Main
{
    class ZENDADORMenuItem
    {
        private String line;
        private char   optionCode;
        private bool   isSetFlag;
        private bool   isLOCKEDFlag;
        private bool   isTransferAware;
        private bool   isXModemAware;

        public ZENDADORMenuItem()
        {
            line = null;
            isSetFlag = false;
            isLOCKEDFlag = false;
            isTransferAware = false;
            isXModemAware = false;
        }


        public ZENDADORMenuItem(string text, ZENDADORMenu zendadorMenu)
        {
            SetItem(text, zendadorMenu);
        }


        public void SetItem(string text, ZENDADORMenu zendadorMenu)
        {
            line = text;
            // The option code must be known before GetIsSet runs, because GetIsSet depends on it.
            optionCode = GetOptionCode();
            isSetFlag = GetIsSet();
            // This check needs the exact leading space, as in " !LOCKED! ...", while the two
            // awareness texts below are matched anywhere in the line.
            isLOCKEDFlag = line.StartsWith(" !LOCKED!");
            if(isLOCKEDFlag)
            {
                zendadorMenu.SetLocked();
            }
            isTransferAware = line.IndexOf("Data transfer aware") != -1;
            if(isTransferAware)
            {
                zendadorMenu.SetTransferAware();
            }
            isXModemAware = line.IndexOf("X-Modem aware") != -1;
            if(isXModemAware)
            {
                zendadorMenu.SetXModemAware();
            }
        }


        public char GetOption()
        {
            return optionCode;
        }


        public bool IsOption(char option)
        {
            return optionCode == option;
        }


        public bool IsEnd()
        {
            // An empty line is not an end marker; any line whose first character is '?' is.
            if(line.Length == 0)
            {
                return false;
            }
            return line[0] == '?';
        }


        public bool IsSet()
        {
            return isSetFlag;
        }


        public bool IsLocked()
        {
            return isLOCKEDFlag;
        }


        public bool IsXModemAware()
        {
            return isXModemAware;
        }


        public bool IsTransferAware()
        {
            return isTransferAware;
        }


        public string ToString()
        {
            return line;
        }


        private char GetOptionCode()
        {
            // Needs more than six characters and a marker at positions 1 to 3: " [A] Save" and "
            // <A> Save" both give 'A'; otherwise '\0' means no option.
            if((line != null) && (line.Length > 6))
            {
                if(((line[1] == '[')&&(line[3] == ']')) || ((line[1] == '<')&&(line[3] == '>')))
                {
                    return line[2];
                }
            }
            return '\0';
        }


        private bool GetIsSet()
        {
            // Only option lines can be set, and the mark is a '*' in the first column, as in "*[A]
            // Save".
            if((optionCode != '\0') && (line[0] == '*'))
            {
                return true;
            }
            return false;
        }
    }
}
