/*
 * Wraps a finished menu whose title starts with '#' as a command menu that is always valid and has
 * type MENUTYPE_ASLCMD.
 */
namespace Main
{
    internal class ASLMenu_ASLCMD : ASLMenu
    {
        public ASLMenu_ASLCMD(IF_NotifyProductChange change, ASLMenu aslMenu) : base(change, aslMenu)
        {
            this.isValid = true;
            this.menuType = MENUTYPE_ASLCMD;
        }

        public static bool MenuTypeCheck(ASLMenu aslMenu)
        {
            string title = aslMenu.GetTitle();
            return title != null && title[0] == '#';
        }
    }
}
