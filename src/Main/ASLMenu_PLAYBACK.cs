/*
 * Wraps a finished menu titled exactly "Playback Options" as a playback menu and reports whether
 * its X, T and H options are marked set.
 */
namespace Main
{
    internal class ASLMenu_PLAYBACK : ASLMenu
    {
        public ASLMenu_PLAYBACK(IF_NotifyProductChange change, ASLMenu aslMenu) : base(change, aslMenu)
        {
            this.isValid = true;
            this.menuType = MENUTYPE_PLAYBACK;
        }

        /// <summary>
        /// True when the item with option code 'X' starts with '*'. A missing item counts as false.
        /// </summary>
        public bool IsHex()
        {
            return this.IsOptionSet('X');
        }

        public bool IsTStamp()
        {
            return this.IsOptionSet('T');
        }

        public bool IsSessionHeader()
        {
            return this.IsOptionSet('H');
        }

        public static bool MenuTypeCheck(ASLMenu aslMenu)
        {
            string title = aslMenu.GetTitle();
            return title != null && title.Equals("Playback Options");
        }
    }
}
