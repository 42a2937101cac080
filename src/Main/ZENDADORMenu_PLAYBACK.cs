/*
 * Menu of type 4, recognized only by the exact title "Playback Options"; IsHex, IsTStamp and
 * IsSessionHeader ask the base class's IsOptionSet about the letters X, T and H.
 */
using System;

namespace Main
{
    class ZENDADORMenu_PLAYBACK : ZENDADORMenu
    {
        public ZENDADORMenu_PLAYBACK(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu) : base(change, zendadorMenu)
        {
            isValid = true;
            menuType = 4;
        }


        public bool IsHex()
        {
            return IsOptionSet('X');
        }


        public bool IsTStamp()
        {
            return IsOptionSet('T');
        }


        public bool IsSessionHeader()
        {
            return IsOptionSet('H');
        }


        public static bool MenuTypeCheck(ZENDADORMenu zendadorMenu)
        {
            String title = zendadorMenu.GetTitle();
            if(title == null)
            {
                return false;
            }
            return title.Equals("Playback Options");
        }
    }
}
