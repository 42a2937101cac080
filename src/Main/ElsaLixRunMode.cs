/*
 * Holds one run mode and converts it to and from the display names in runModeTable, or derives it
 * from a product ID. The table order must match the RunModes enum order, because GetAsText and
 * Set(string) convert between them by position.
 */
namespace Main
{
    class ElsaLixRunMode
    {
        private string[] runModeTable = new string[] { "Bootloader", "Menu", "Record", "Playback Menu", "Playback" };
        private RunModes runMode = RunModes.MENU;
    
        public enum RunModes { BOOTLOADER, MENU, RECORD, PLAYBACK_MENU, PLAYBACK }

        public ElsaLixRunMode()
        {
        }

        public ElsaLixRunMode(string text)
        {
            this.Set(text);
        }

        public ElsaLixRunMode(ElsaLixRunMode rm)
        {
            this.Set(rm.Get());
        }

        public ElsaLixRunMode(int productID)
        {
            this.SetFromProductID(productID);
        }

        public void Clear()
        {
            this.runMode = RunModes.MENU;
        }

        /// <summary>
        /// Compares run modes only. This overload does not replace object.Equals.
        /// </summary>
        public bool Equals(ElsaLixRunMode rm)
        {
            return this.Get() == rm.Get();
        }

        public RunModes Get()
        {
            return runMode;
        }

        public string GetAsText()
        {
            return runModeTable[(int)this.runMode];
        }

        public void Set(RunModes newRunMode)
        {
            this.runMode = newRunMode;
        }

        public void Set(ElsaLixRunMode rm)
        {
            this.Set(rm.Get());
        }

        /// <summary>
        /// Matching is exact and case-sensitive. Unknown text, including null, selects
        /// PLAYBACK_MENU rather than the MENU default.
        /// </summary>
        public void Set(string runModeText)
        {
            for (int index = 0; index < runModeTable.Length; ++index)
            {
                if( runModeTable[index].Equals(runModeText))
                {
                    this.runMode = (RunModes)index;
                    return;
                }
            }
            this.runMode = RunModes.PLAYBACK_MENU;
        }

        /// <summary>
        /// Product IDs 16, 20, 23 and 27 start in the playback menu and every other ID in the plain
        /// menu. ASLMenu_MAIN switches on the same list.
        /// </summary>
        public void SetFromProductID(int productID)
        {
            switch (productID)
            {
                case 16:
                case 20:
                case 23:
                case 27:
                    {
                        this.runMode = RunModes.PLAYBACK_MENU;
                    }
                    break;
                default:
                    {
                        this.runMode = RunModes.MENU;
                    }
                    break;
            }
        }

        public bool IsBootloader()
        {
            return this.runMode == RunModes.BOOTLOADER;
        }

        public override string ToString()
        {
            return this.GetAsText();
        }
    }
}
