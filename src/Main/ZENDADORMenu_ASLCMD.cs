/*
 * Menu of type 5, recognized by MenuTypeCheck when the title's first character is '#'; the
 * constructor marks it valid without checking any content.
 */
namespace Main
{
    class ZENDADORMenu_ASLCMD : ZENDADORMenu
    {
        public ZENDADORMenu_ASLCMD(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu) : base(change, zendadorMenu)
        {
            isValid = true;
            menuType = 5;
        }


        public static bool MenuTypeCheck(ZENDADORMenu zendadorMenu)
        {
            string title = zendadorMenu.GetTitle();

            if(title == null)
            {
                return false;
            }
            if(title[0] == '#')
            {
                return true;
            }
            return false;
        }
    }
}
