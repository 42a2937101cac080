/*
 * Wraps a finished menu titled exactly "Are you sure?", matched case-sensitively, as an
 * always-valid MENUTYPE_YESNO menu.
 */
namespace Main
{
    internal class ASLMenu_YESNO : ASLMenu
    {
        public ASLMenu_YESNO(IF_NotifyProductChange change, ASLMenu aslMenu) : base(change, aslMenu)
        {
            this.isValid = true;
            this.menuType = MENUTYPE_YESNO;
        }

        public static bool MenuTypeCheck(ASLMenu aslMenu)
        {
            string title = aslMenu.GetTitle();
            return title != null && title.Equals("Are you sure?");
        }
    }
}
