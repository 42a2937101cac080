/*
 * Menu of type 3, recognized when the title equals "Unlock User Options" exactly, case included;
 * construction marks it valid without further checks.
 */
using System;

namespace Main
{
    class ZENDADORMenu_UNLOCK : ZENDADORMenu
    {
        public ZENDADORMenu_UNLOCK(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu) : base(change, zendadorMenu)
        {
            isValid = true;
            menuType = 3;
        }


        public static bool MenuTypeCheck(ZENDADORMenu zendadorMenu)
        {
            String title = zendadorMenu.GetTitle();
            if(title == null)
            {
                return false;
            }
            return title.Equals("Unlock User Options");
        }
    }
}
