/*
 * Menu of type 2, recognized when the title equals "Are you sure?" exactly; like the other simple
 * menu types, it is marked valid on construction.
 */
using System;

namespace Main
{
    class ZENDADORMenu_YESNO : ZENDADORMenu
    {
        public ZENDADORMenu_YESNO(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu) : base(change, zendadorMenu)
        {
            isValid = true;
            menuType = 2;
        }


        public static bool MenuTypeCheck(ZENDADORMenu zendadorMenu)
        {
            String title = zendadorMenu.GetTitle();
            if(title == null)
            {
                return false;
            }
            return title.Equals("Are you sure?");
        }
    }
}
