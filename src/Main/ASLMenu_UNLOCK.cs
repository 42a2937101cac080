/*
 * Wraps a finished menu titled exactly "Unlock User Options", matched case-sensitively, as an
 * always-valid MENUTYPE_UNLOCK menu.
 */
namespace Main
{
    internal class ASLMenu_UNLOCK : ASLMenu
    {
        public ASLMenu_UNLOCK(IF_NotifyProductChange change, ASLMenu aslMenu) : base(change, aslMenu)
        {
            this.isValid = true;
            this.menuType = MENUTYPE_UNLOCK;
        }

        public static bool MenuTypeCheck(ASLMenu aslMenu)
        {
            string title = aslMenu.GetTitle();
            return title != null && title.Equals("Unlock User Options");
        }
    }
}
