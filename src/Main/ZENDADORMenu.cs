/*
 * Builds a menu from text a connected product sends, one character at a time through AddChar or
 * one line at a time through AddLine. Lines longer than three characters become ZENDADORMenuItem
 * entries in a fixed array of 30. BuildTitle takes the first suitable line as the title and drops
 * items gathered before it. The menu completes on a '?' opening a line in AddChar, a '?' line of
 * up to three characters in AddLine, the " [0..9] Enter UUT" line, or a '#' line that
 * ZENDADORCmdMsg accepts; after that, input is ignored until Clear. Overflowing the line buffer or
 * the item array clears the whole menu.
 */
using System;
using System.Linq;
using System.Text;

namespace Main
{
    class ZENDADORMenu
    {
        public const int MENUTYPE_NONE      = 0;
        public const int MENUTYPE_MAIN      = 1;
        public const int MENUTYPE_YESNO     = 2;
        public const int MENUTYPE_UNLOCK    = 3;
        public const int MENUTYPE_PLAYBACK  = 4;
        public const int MENUTYPE_ASLCMD    = 5;

        /// <summary>
        /// Clear resets it to MENUTYPE_NONE and Copy takes it from the source; no other method here
        /// assigns it.
        /// </summary>
        protected int menuType;

        protected bool newMenuTitleFormat;  // holds type of title last retrieved

        /// <summary>
        /// Once set, AddChar and AddLine return true at once until Clear runs.
        /// </summary>
        protected bool isComplete;
        protected bool isValid;
        protected bool isLocked;
        protected bool isTransferAware;
        protected bool isXModemAware;

        protected String Title;
        protected int menuItemCount;
        /// <summary>
        /// Only the first menuItemCount slots are in use.
        /// </summary>
        protected ZENDADORMenuItem[] menuItems;

        protected IF_NotifyProductChange notifyProductChange;

        // Lazy array to elimate need for dynamic allocation
        // increase constants if insufficient.
        protected static readonly int MAXMENUITEMS = 30;

        protected static readonly int INPUTLINEMAX = 100;

        private StringBuilder stringBuffer;


        public ZENDADORMenu(IF_NotifyProductChange change)
        {
            notifyProductChange = change;
            // The buffer and the array must exist before Clear, which empties both.
            stringBuffer = new StringBuilder(INPUTLINEMAX);
            menuItems = new ZENDADORMenuItem[MAXMENUITEMS];
            menuItemCount = 0;
            Clear();
        }

        public ZENDADORMenu(IF_NotifyProductChange change, ZENDADORMenu zendadorMenu)
        {
            notifyProductChange = change;
            stringBuffer = new StringBuilder(INPUTLINEMAX);
            menuItems = new ZENDADORMenuItem[MAXMENUITEMS];
            // Copy sets menuItemCount itself, so Clear is skipped; the notifier comes from the
            // argument, not from the source menu.
            Copy(zendadorMenu);
        }

        public void Clear()
        {
            Title = null;
            newMenuTitleFormat = false;
            menuType = MENUTYPE_NONE;

            isComplete = false;
            isValid = false;
            isLocked = false;
            isTransferAware = false;
            isXModemAware = false;
            stringBuffer.Length = 0;
            MenuItems_Clear();
        }

        // returns one of the constants MENUTYPE_ in order
        // to distinguish one type of menu from another
        public int GetMenuType()
        {
            return menuType;
        }

        // true if menu has been copied over from a product.
        public bool IsComplete()
        {
            return isComplete;
        }

        // true if the user has validated the menu
        public bool IsValid()
        {
            return isValid;
        }

        public void MenuItems_Clear()
        {
            for (int i = 0; i < menuItemCount; i++)
            {
                menuItems[i] = null;
            }
            menuItemCount = 0;
        }


        // ADDING MENU ITEMS

        // add character
        // returns true when the menu is complete.
        public bool AddChar(char ch)
        {
            if (isComplete)
                return true;

            // '?' counts only as the first character of a line; anywhere else it is kept as text.
            if (stringBuffer.Length == 0 && ch == '?')
            {
                isComplete = true;
                return true;
            }

            // Carriage returns are dropped, so "\r\n" and "\n" end lines the same way.
            if (ch == '\r')
            {
                return false;
            }

            if (ch != '\n')
            {
                // More than 100 characters on one line clears the whole menu, title and items
                // included; the overflowing character is dropped, and later ones start a new line.
                if (stringBuffer.Length >= INPUTLINEMAX)
                {	// overflow
                    Clear();
                    return false;
                }
                // add character to current line
                stringBuffer.Append(ch);
                return false;
            }

            // '\n' found

            // add line
            bool complete = AddLine(stringBuffer.ToString());
            // Emptied after every line, whether or not AddLine used it.
            stringBuffer.Length = 0;
            return complete;
        }

        public bool AddLine(String text)
        {
            if (isComplete)
                return true;

            if (text.Length > 0)
            {
                // A '#' line completes the menu once ZENDADORCmdMsg.ValidatedASLCMDLine returns
                // text, and that returned text, not the raw line, becomes the title candidate and
                // the item. A null result drops the line and leaves the menu open.
                if ((text[0] == '#'))
                { // aslcmd
                    text = ZENDADORCmdMsg.ValidatedASLCMDLine(text);
                    if (text == null)
                        return false;
                    BuildTitle(text);
                    AddMenuItem(new ZENDADORMenuItem(text, this));
                    isComplete = true;
                    return true;
                }
                else if (text.Length > 3)
                {
                    // This line completes the menu without becoming an item.
                    if (text.StartsWith(" [0..9] Enter UUT"))
                    {
                        // menu is complete and valid
                        isComplete = true;
                        return true;
                    }
                    else
                    {
                        // BuildTitle runs before the add, so when this line becomes the title, the
                        // earlier items are cleared and this line is kept as item 0.
                        BuildTitle(text);
                        AddMenuItem(new ZENDADORMenuItem(text, this));
                    }
                }else if (text[0] == '?') 
                {
                    // Lines of one to three characters are ignored unless they start with '?'.
                    isComplete = true;
                    return true;
                }
            }

            return false;
        }

        public bool AddMenuItem(ZENDADORMenuItem item)
        {
            // The 31st item clears the whole menu instead of being stored.
            if (menuItemCount >= MAXMENUITEMS)
            { //overflow
                Clear();
                return false;
            }

            menuItems[menuItemCount++] = item;

            return item.IsEnd();
        }



        public ZENDADORMenuItem GetItem(char option)
        {
            for (int i = 0; i < menuItemCount; i++)
            {
                ZENDADORMenuItem menuItem = menuItems[i];
                if (menuItem.IsOption(option))
                    return menuItem;
            }
            return null;
        }

        public ZENDADORMenuItem GetItemByIndex(int index)
        {
            if (index < 0 || index >= menuItemCount)
                return null;
            return menuItems[index];
        }

        public bool IsOptionSet(char option)
        {
            ZENDADORMenuItem menuItem = GetItem(option);
            if (menuItem == null)
                return false;
            return menuItem.IsSet();
        }

        // GetTitle - returns the title of the menu if it exists.
        //            Can also ask for it formatted with appended '='
        //              signs.
        public String GetTitle(bool formatted)
        {
            if (Title == null)
                return "";
            // The wrapper is added back only for titles that arrived in that format, so Title
            // "Main Menu" gives "==== Main Menu ====" when formatted.
            if (formatted && newMenuTitleFormat)
                return "==== " + Title + " ====";
            return Title;
        }

        public void SetLocked()
        {
            isLocked = true;
        }

        public bool IsLocked()
        {
            return isLocked;
        }

        public void SetXModemAware()
        {
            isXModemAware = true;
        }

        public bool IsXModemAware()
        {
            return isXModemAware;
        }

        /// <summary>
        ///  Get Unformatted Title
        /// </summary>
        public String GetTitle()
        {
            return Title;
        }

        public void SetTransferAware()
        {
            isTransferAware = true;
        }

        public bool IsTransferAware()
        {
            return isTransferAware;
        }

        public void NewProduct(ZENDADORProductInfo connectedProduct)
        {
            notifyProductChange.NewZENDADORProduct(connectedProduct);
        }

        public void Show()
        {
            Console.WriteLine("MENU TITLE: " + GetTitle(true));
            for (int i = 0; i < menuItemCount; i++)
            {
                if (i == 0)
                {
                    // When BuildTitle set the title, item 0 is the title line, which is why only
                    // that item may get the wrapper.
                    if (newMenuTitleFormat)
                    {
                        Console.WriteLine("==== " + menuItems[i].ToString() + " ====");
                    }
                    else
                    {
                        Console.WriteLine(menuItems[i].ToString());
                    }
                }
                else
                {
                    Console.WriteLine(menuItems[i].ToString());
                }
            }
        }

        private void Copy(ZENDADORMenu zendadorMenu)
        {
            newMenuTitleFormat = zendadorMenu.newMenuTitleFormat;

            menuType = zendadorMenu.menuType;
            menuItemCount = zendadorMenu.menuItemCount;
            isComplete = zendadorMenu.isComplete;
            isValid = zendadorMenu.isValid;
            isLocked = zendadorMenu.isLocked;
            isTransferAware = zendadorMenu.isTransferAware;
            isXModemAware = zendadorMenu.isXModemAware;

            Title = zendadorMenu.Title;

            stringBuffer.Length = 0;
            // The partly received line is copied as well, so the copy holds the same pending text.
            stringBuffer.Append(zendadorMenu.stringBuffer);

            for (int i = 0; i < menuItemCount; i++)
            {
                menuItems[i] = zendadorMenu.menuItems[i];
            }
        }

        private void BuildTitle(String text)
        {
            // Lines shorter than 10 characters never become the title, and once Title is set it
            // stays until Clear.
            if (text.Length < 10)
                return;
            if (Title == null)
            {
                // check for new title format.
                if (text.StartsWith("==== "))
                {
                    // don't want previous menu items.
                    MenuItems_Clear();
                    // Strips the five-character marker from each end: "==== Main Menu ====" has 19
                    // characters, so Substring(5, 9) gives "Main Menu".
                    Title = text.Substring(5, text.Length - 10);
                    newMenuTitleFormat = true;
                }

                // A "==== " line starts with '=', so this check cannot override it; otherwise a
                // line starting with an uppercase letter or '#' becomes the title as it stands.
                char c = text[0];
                if ((c >= 'A' && c <= 'Z') || (c == '#'))
                {
                    // don't want previous menu items.
                    MenuItems_Clear();
                    Title = text;
                    newMenuTitleFormat = false;
                }
            }
        }
    }
}
