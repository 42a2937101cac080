/*
 * Holds one received menu line and decodes it when set. It reads the option letter from a "[x]" or
 * "<x>" marker in columns 1 to 3 and takes a leading '*' as the set mark. It also spots lock,
 * data-transfer and X-Modem markers, each of which is raised on the owning menu as well.
 */
namespace Main
{
    internal class ASLMenuItem
    {
        private string line;
        private char optionCode;
        private bool isSetFlag;
        private bool isLOCKEDFlag;
        private bool isTransferAware;
        private bool isXModemAware;

        public ASLMenuItem()
        {
            this.line = null;
            this.isSetFlag = false;
            this.isLOCKEDFlag = false;
            this.isTransferAware = false;
            this.isXModemAware = false;
        }

        public ASLMenuItem(string text, ASLMenu aslMenu)
        {
            this.SetItem(text, aslMenu);
        }

        /// <summary>
        /// The option code is decoded first because GetIsSet depends on it. The menu is used only
        /// during this call and no reference to it is kept.
        /// </summary>
        public void SetItem(string text, ASLMenu aslMenu)
        {
            this.line = text;
            this.optionCode = this.GetOptionCode();
            this.isSetFlag = this.GetIsSet();
            this.isLOCKEDFlag = this.line.StartsWith(" !LOCKED!");
            if (this.isLOCKEDFlag)
            {
                aslMenu.SetLocked();
            }
            this.isTransferAware = this.line.IndexOf("Data transfer aware") != -1;
            if (this.isTransferAware)
            {
                aslMenu.SetTransferAware();
            }
            this.isXModemAware = this.line.IndexOf("X-Modem aware") != -1;
            if (this.isXModemAware)
            {
                aslMenu.SetXModemAware();
            }
        }

        public char GetOption()
        {
            return this.optionCode;
        }

        public bool IsOption(char option)
        {
            return this.optionCode == option;
        }

        /// <summary>
        /// An empty line is never an end line. Otherwise a leading '?' marks the end.
        /// </summary>
        public bool IsEnd()
        {
            if (this.line.Length == 0)
            {
                return false;
            }
            return this.line[0] == '?';
        }

        public bool IsSet()
        {
            return this.isSetFlag;
        }

        public bool IsLocked()
        {
            return this.isLOCKEDFlag;
        }

        public bool IsXModemAware()
        {
            return this.isXModemAware;
        }

        public bool IsTransferAware()
        {
            return this.isTransferAware;
        }

        public string ToString()
        {
            return this.line;
        }

        /// <summary>
        /// Needs more than six characters and the marker at fixed positions. " [X] Hex" gives 'X'
        /// and " &lt;2&gt; Next" gives '2'; anything else gives '\0'.
        /// </summary>
        private char GetOptionCode()
        {
            if (this.line != null && this.line.Length > 6)
            {
                if (this.line[1] == '[' && this.line[3] == ']' || this.line[1] == '<' && this.line[3] == '>')
                {
                    return this.line[2];
                }
            }
            return '\0';
        }

        /// <summary>
        /// A leading '*' counts only on lines with an option code, so "*[T] Time" is set and "*Note
        /// here" is not.
        /// </summary>
        private bool GetIsSet()
        {
            if (this.optionCode != '\0' && this.line[0] == '*')
            {
                return true;
            }
            return false;
        }
    }
}
