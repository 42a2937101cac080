/*
 * Builds a menu from text that arrives one character at a time. AddChar gathers characters into
 * lines and AddLine sorts each line: BuildTitle may take it as the title, and AddMenuItem stores
 * it as an item. This goes on until a terminating line marks the menu complete. As each item is
 * built it raises the lock, data-transfer and X-Modem flags on this menu. Subclasses take a copy
 * of a menu through the copy constructor and set their own type and validity, and their static
 * MenuTypeCheck methods test the title.
 */
namespace Main
{
    internal class ASLMenu
    {
        public const int MENUTYPE_NONE = 0;
        public const int MENUTYPE_MAIN = 1;
        public const int MENUTYPE_YESNO = 2;
        public const int MENUTYPE_UNLOCK = 3;
        public const int MENUTYPE_PLAYBACK = 4;
        public const int MENUTYPE_ASLCMD = 5;
        /// <summary>
        /// Holds one of the MENUTYPE_ constants. A base menu stays at MENUTYPE_NONE, and only
        /// subclass constructors set another value.
        /// </summary>
        protected int menuType;
        /// <summary>
        /// True once a title line in the "==== ... ====" form was seen. GetTitle(true) and Show
        /// then wrap text in the same markers.
        /// </summary>
        protected bool newMenuTitleFormat;
        /// <summary>
        /// Set by a terminating line. After that, AddChar and AddLine ignore further input and
        /// return true until Clear runs.
        /// </summary>
        protected bool isComplete;
        protected bool isValid;
        /// <summary>
        /// isLocked, isTransferAware and isXModemAware are raised only by ASLMenuItem.SetItem and
        /// lowered only by Clear.
        /// </summary>
        protected bool isLocked;
        protected bool isTransferAware;
        protected bool isXModemAware;
        protected string Title;
        protected int menuItemCount;
        protected ASLMenuItem[] menuItems;
        protected IF_NotifyProductChange notifyProductChange;
        /// <summary>
        /// Capacity of menuItems. An item that would go past it clears the whole menu.
        /// </summary>
        protected const int MAXMENUITEMS = 30;
        /// <summary>
        /// Longest line AddChar will buffer. One more character without a line feed discards the
        /// menu.
        /// </summary>
        protected const int INPUTLINEMAX = 100;
        private System.Text.StringBuilder stringBuffer;


        public ASLMenu(IF_NotifyProductChange change)
        {
            this.notifyProductChange = change;
            this.stringBuffer = new System.Text.StringBuilder(INPUTLINEMAX);
            this.menuItems = new ASLMenuItem[MAXMENUITEMS];
            this.menuItemCount = 0;
            // Clear also empties the item array, so a new menu starts with no title, no flags and
            // zero items.
            this.Clear();
        }

        public ASLMenu(IF_NotifyProductChange change, ASLMenu aslMenu)
        {
            this.notifyProductChange = change;
            this.stringBuffer = new System.Text.StringBuilder(INPUTLINEMAX);
            this.menuItems = new ASLMenuItem[MAXMENUITEMS];
            // Copy sets every field from the source, so Clear is not needed. The items are shared
            // references, not new objects.
            this.Copy(aslMenu);
        }

        public void Clear()
        {
            this.Title = null;
            this.newMenuTitleFormat = false;
            this.menuType = MENUTYPE_NONE;
            this.isComplete = false;
            this.isValid = false;
            this.isLocked = false;
            this.isTransferAware = false;
            this.isXModemAware = false;
            // Dropping the partial line means input after Clear starts a fresh line.
            this.stringBuffer.Length = 0;
            this.MenuItems_Clear();
        }

        public int GetMenuType()
        {
            return this.menuType;
        }

        public bool IsComplete()
        {
            return this.isComplete;
        }

        public bool IsValid()
        {
            return this.isValid;
        }

        public void MenuItems_Clear()
        {
            // Only used slots need nulling. Items are only ever added at the end, so slots past
            // menuItemCount are already null.
            for (int i = 0; i < this.menuItemCount; i++)
            {
                this.menuItems[i] = null;
            }
            this.menuItemCount = 0;
        }

        /// <summary>
        /// Feeds one received character and returns true once the menu is complete, so the caller
        /// knows to stop feeding. Characters collect in stringBuffer and go to AddLine at each line
        /// feed.
        /// </summary>
        public bool AddChar(char ch)
        {
            if (this.isComplete)
            {
                return true;
            }
            // A '?' at the start of a line ends the menu at once, before any line feed, so that
            // line is never stored.
            if (this.stringBuffer.Length == 0 && ch == '?')
            {
                this.isComplete = true;
                return true;
            }
            // Carriage returns are dropped, so CR LF and LF endings give the same line.
            if (ch == '\r')
            {
                return false;
            }
            if (ch == '\n')
            {
                bool retVal = this.AddLine(this.stringBuffer.ToString());
                this.stringBuffer.Length = 0;
                return retVal;
            }
            // An over-long line is treated as bad input: the whole menu is discarded, not only the
            // line.
            if (this.stringBuffer.Length >= INPUTLINEMAX)
            {
                this.Clear();
                return false;
            }
            this.stringBuffer.Append(ch);
            return false;
        }

        /// <summary>
        /// Sorts one complete line and returns true only when it ends the menu. Ordinary item lines
        /// return false even when AddMenuItem reports an end item.
        /// </summary>
        public bool AddLine(string text)
        {
            if (this.isComplete)
            {
                return true;
            }
            int textLength = text.Length;
            if (textLength > 0)
            {
                // A '#' line is a one-line command menu. If ASLCmdMsg.ValidatedASLCMDLine accepts
                // it, the returned text is offered as title, stored as an item and the menu
                // completes. A null result drops the line.
                if (text[0] == '#')
                {
                    text = ASLCmdMsg.ValidatedASLCMDLine(text);
                    if (text == null)
                    {
                        return false;
                    }
                    this.BuildTitle(text);
                    this.AddMenuItem(new ASLMenuItem(text, this));
                    this.isComplete = true;
                    return true;
                }
                if (textLength > 3)
                {
                    // This prompt line ends the menu without being stored as an item.
                    if (text.StartsWith(" [0..9] Enter UUT"))
                    {
                        this.isComplete = true;
                        return true;
                    }
                    // BuildTitle runs before the item is added because it may clear earlier items,
                    // which makes this line item 0.
                    this.BuildTitle(text);
                    this.AddMenuItem(new ASLMenuItem(text, this));
                    return false;
                }
                // Lines of one to three characters are never stored. Only one starting with '?'
                // ends the menu.
                if (text[0] == '?')
                {
                    this.isComplete = true;
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns true when the stored item starts with '?'. At the 31st item the menu is cleared
        /// instead and false is returned.
        /// </summary>
        public bool AddMenuItem(ASLMenuItem item)
        {
            if (this.menuItemCount >= MAXMENUITEMS)
            {
                this.Clear();
                return false;
            }

            this.menuItems[this.menuItemCount++] = item;
            return item.IsEnd();
        }

        /// <summary>
        /// Linear search returning the first item whose option code matches, or null. Items without
        /// an option code hold '\0', so searching for '\0' finds the first of those.
        /// </summary>
        public ASLMenuItem GetItem(char option)
        {
            for (int i = 0; i < this.menuItemCount; i++)
            {
                ASLMenuItem item = this.menuItems[i];
                if (item.IsOption(option))
                {
                    return item;
                }
            }
            return null;
        }

        public ASLMenuItem GetItemByIndex(int index)
        {
            if (index < 0 || index >= this.menuItemCount)
            {
                return null;
            }
            return this.menuItems[index];
        }

        /// <summary>
        /// An option with no matching item counts as not set.
        /// </summary>
        public bool IsOptionSet(char option)
        {
            ASLMenuItem item = this.GetItem(option);
            if (item == null)
            {
                return false;
            }
            return item.IsSet();
        }

        /// <summary>
        /// Returns "" rather than null when there is no title, unlike GetTitle(). For example,
        /// Title "Playback Options" in the new format gives "==== Playback Options ====".
        /// </summary>
        public string GetTitle(bool formatted)
        {
            if (this.Title == null)
            {
                return "";
            }
            if (formatted && this.newMenuTitleFormat)
            {
                return "==== " + this.Title + " ====";
            }
            return this.Title;
        }

        public void SetLocked()
        {
            this.isLocked = true;
        }

        public bool IsLocked()
        {
            return this.isLocked;
        }

        public void SetXModemAware()
        {
            this.isXModemAware = true;
        }

        public bool IsXModemAware()
        {
            return this.isXModemAware;
        }

        /// <summary>
        /// Returns null when no title was found. The subclass MenuTypeCheck methods test for null
        /// before reading the title.
        /// </summary>
        public string GetTitle()
        {
            return this.Title;
        }

        public void SetTransferAware()
        {
            this.isTransferAware = true;
        }

        public bool IsTransferAware()
        {
            return this.isTransferAware;
        }

        /// <summary>
        /// Passes the product details to the listener supplied at construction.
        /// </summary>
        public void NewProduct(ASLProductInfo connectedProduct)
        {
            this.notifyProductChange.NewASLProduct(connectedProduct);
        }

        /// <summary>
        /// Writes the title and every item to the console. Item 0 is wrapped in "====" markers when
        /// the new title format was seen.
        /// </summary>
        public void Show()
        {
            System.Console.WriteLine("MENU TITLE: " + this.GetTitle(true));
            for (int i = 0; i < this.menuItemCount; ++i)
            {
                if (i == 0)
                {
                    if (this.newMenuTitleFormat)
                    {
                        System.Console.WriteLine("==== " + this.menuItems[i].ToString() + " ====");
                    }
                    else
                    {
                        System.Console.WriteLine(this.menuItems[i].ToString());
                    }
                }
                else
                {
                    System.Console.WriteLine(this.menuItems[i].ToString());
                }
            }
        }


        
        /// <summary>
        /// Copies the count and item references, so both menus share the same ASLMenuItem objects.
        /// Any partly received input line is carried over as well.
        /// </summary>
        private void Copy(ASLMenu aslMenu)
        {
            this.newMenuTitleFormat = aslMenu.newMenuTitleFormat;
            this.menuType = aslMenu.menuType;
            this.menuItemCount = aslMenu.menuItemCount;
            this.isComplete = aslMenu.isComplete;
            this.isValid = aslMenu.isValid;
            this.Title = aslMenu.Title;
            this.isLocked = aslMenu.isLocked;
            this.isTransferAware = aslMenu.isTransferAware;
            this.isXModemAware = aslMenu.isXModemAware;
            this.stringBuffer.Length = 0;
            this.stringBuffer.Append(aslMenu.stringBuffer);
            for (int i = 0; i < this.menuItemCount; i++)
            {
                this.menuItems[i] = aslMenu.menuItems[i];
            }
        }



        /// <summary>
        /// Sets the title only while none is set, and only from lines of at least 10 characters, so
        /// the first qualifying line wins. Either title form clears the items collected so far, so
        /// the title line becomes item 0.
        /// </summary>
        private void BuildTitle(string text)
        {
            if (text.Length < 10)
            {
                return;
            }
            if (this.Title == null)
            {
                if (text.StartsWith("==== "))
                {
                    this.MenuItems_Clear();
                    // A "==== MAIN MENU" banner (any case) leaves Title null, so a later line
                    // starting with a capital letter can still become the title.
                    if (!text.ToUpper().StartsWith("==== MAIN MENU"))
                    {
                        // Strips five characters from each end: "==== Playback Options ====" (26
                        // characters) gives Substring(5, 16), which is "Playback Options".
                        this.Title = text.Substring(5, text.Length - 10);
                    }
                    this.newMenuTitleFormat = true;
                }
                // Lines in the older form start with a capital letter or '#', and the whole line
                // becomes the title.
                char ch = text[0];
                if ((ch >= 'A' && ch <= 'Z') || ch == '#')
                {
                    this.MenuItems_Clear();
                    this.Title = text;
                    this.newMenuTitleFormat = false;
                }
            }
        }

    }
}
