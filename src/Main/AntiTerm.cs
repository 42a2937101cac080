/*
 * Holds the application's global state as static members. This state covers the program identity
 * strings, references to the main window, side menu, terminal panel, status line, serial port and
 * the download, logging, macro and navigation handlers, plus the active main card and the busy
 * state. Init must run once before the other methods, because they use these references without
 * creating them. Card switching goes through ActivateCard, which refuses while a download or busy
 * operation is running. Otherwise it updates the tab control, calls SetCardFeed to route incoming
 * port data to the terminal panel or the download controller, and reopens the terminal connection
 * where a card needs it.
 */
using System.Reflection;
using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Drawing;
using GarviTec;

namespace Main
{
    /*
     *  Summary of top level feeds into terminal:
     *      
     *          normally terminal text only displays.
     * 
     *       1) Console screen tab is active, Terminal "get" is active, In Download Mode:
     *           01 log file
     *           02 a) NavSat when active
     *              b) terminal text.
     * 
     *       2) Console screen tab is active, Upgrade "get" active, On upgrade start screen.
     *           03 Use terminal emulator to start the upgrade process.
     * 
     *       3) Console screen tab is active, Upgrade "get" active, In Upgrade process.
     *           04 Upgrade process.
     *           
     *       NOTE: Console Only settings can be set/read while downloading, but not while the upgrades are going on.
     * 
     *       NOTE: Terminal "get" is possible in upgrade runes as scripted response data.
     */

    class AntiTerm
    {
        // program info
        public static readonly System.Version version = Assembly.GetExecutingAssembly().GetName().Version;
        public static readonly string PROGRAM_NAME = "AntiTermPro";
        public static readonly string PROGRAM_VERSION = "V4.1";
        /// <summary>
        /// Derived from the assembly build number by createBuildDate.
        /// </summary>
        public static readonly string PROGRAM_DATE = createBuildDate();
        public static readonly string PROGRAM_COPYRIGHT = "(c) Brightfield Devices";
        /// <summary>
        /// Substring(7) skips the "dd-MMM-" prefix (two digits, dash, three letters, dash), leaving
        /// only the year digits for the title bar.
        /// </summary>
        public static readonly string PROGRAM_YEAR = PROGRAM_DATE.Substring(7);

        public static readonly int DefaultProductionASLProductID = 23;

        public static bool quitFlag = false;

        /// <summary>
        /// ActivateCard casts the tab control's SelectedIndex to this enum and back, so the member
        /// order must match the order of the tab pages.
        /// </summary>
        public enum MainCards { CARD_TERMINAL, CARD_TERMSETTINGS, CARD_MACROS, CARD_DOWNLOADS, CARD_UPGRADES, CARD_LOGGING, CARD_VISUALISE, CARD_MULTIUNIT, CARD_PREFERENCES, CARD_ABOUT };
        public static MainCards ActiveCard = MainCards.CARD_TERMINAL;

        // busy states
        public enum BusyState
        {
            NOT_BUSY,
            UPGRADING,
            DOWNLOADING,
        };
        /// <summary>
        /// Marked volatile so that a read on any thread sees the latest written state; the getters
        /// and setter are plain reads and writes with no locking.
        /// </summary>
        public static volatile BusyState currentBusyState = BusyState.NOT_BUSY;

        /// <summary>
        /// Adds version.Build as a number of days to a fixed base day and formats the result as
        /// day, abbreviated month and year; a build number of 31, for example, lands 31 days after
        /// the base.
        /// </summary>
        static private string createBuildDate() // a bit of a hack, Visual Studio Author and Edit Date properties are way out for some reason.
        {
            int buildNum = version.Build;

            DateTime st = new DateTime(2000, 1, 1);
            st = st.AddDays(buildNum);

            return st.ToString("dd-MMM-yyy");
        }

        public static void ResourceCheck()
        {
            // The native port library reports its version as an integer. Below the 2000 threshold,
            // the user sees an error box and the process exits with code 1, so later calls into
            // the library are never reached.
            int aslDLLVersion = ASLComPort.ASLComPort_version();

            if (aslDLLVersion < 2000)
            {
                string message = "AntiTermPro requires ASLComPort_JNI.dll V1.4 or later to run";
                string caption = "Wrong ASLComPort_JNI.dll Version";

                MessageBoxButtons buttons = MessageBoxButtons.OK;
                MessageBox.Show(message, caption, buttons, MessageBoxIcon.Error);

                System.Environment.Exit(1);
            }
        }

        public static MainForm MainForm = null;
        public static SideMenu SideMenu = null;
        public static TermPanel TermPanel = null;
        public static StatusLine StatusLine = null;

        public static ComPort ComPort = null;
        public static TermTx TermTx = null;
        public static Macros Macros = null;
        public static DataLogging DataLogging = null;
		public static NavSat NavRx = null;
		public static Visualise_GPS Visualise_GPS = null;
        public static BusGUI busGUI = null;
		public static DownloadControl DownloadControl = null;

        public static readonly Color bannerBGGreen = Color.LightGreen;
        public static readonly Color bannerBGYellow = Color.FromArgb(255, 255, 255, 128);
        public static readonly Color bannerBGRed = Color.FromArgb(255, 255, 160, 160);
        public static readonly Color bannerBGBrown = Color.BurlyWood;

        /// <summary>
        /// Order matters here. Display scale and preferences are set up before components are
        /// built, ComPort exists before TermTx and DataLogging are attached to it, and
        /// DownloadControl is created before SetCardFeed calls into it. The status line and
        /// terminal panel register for connect notices before the terminal connection opens with
        /// the active terminal settings.
        /// </summary>
        public static void Init(MainForm mform, TermPanel termPanel, StatusLine statusLine)
        {
            MainForm = mform;
            mform.Text = " " + PROGRAM_NAME + " " + PROGRAM_VERSION + "  " + PROGRAM_COPYRIGHT + ", " + PROGRAM_YEAR + "";
            TermPanel = termPanel;
            StatusLine = statusLine;

            DisplayScale.Init();
            Preferences.Init();

            SideMenu = new SideMenu();
            NavRx = new NavSat();
            Visualise_GPS = new Visualise_GPS();
        
            ComPort = new ComPort();
            ComPort.AddNotifyComConnect(StatusLine);
            ComPort.AddNotifyComConnect(termPanel);

            TermTx = new TermTx(ComPort);
            TermTx.AddTxBufferInfo(statusLine.getStatusLineBuffer());

            Macros = new Macros();
            Macros.ui_init();

            DataLogging = new DataLogging();
            ComPort.SetDataLogging(DataLogging);

			DownloadControl = new DownloadControl();
			
			ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
            SetCardFeed();
        }

        /// <summary>
        /// Returns true at once when nothing is extracting. Otherwise it asks, using singular
        /// wording for one window. On any answer but Yes it brings the extracting windows to the
        /// front and returns false, which keeps the application open.
        /// </summary>
        public static bool ConfirmClose()
        {
			int numExtracting = GarviTecHandler.NumExtracting();

			if (numExtracting != 0)
			{
				string Message = "There are " + numExtracting.ToString() + " windows open currently extracting data.\n Did you want to abort these operations?";
				if (numExtracting == 1)
					Message = "There is one window open extracting data.\nDid you want to abort this operation?";

				DialogResult result = MessageBox.Show(Message, "Confirm close application", MessageBoxButtons.YesNo, MessageBoxIcon.Question);

				if (result != DialogResult.Yes)
				{
					GarviTecHandler.MoveExtractingToFront();
					return false;
				}
			}

			return true;
		}

		// UTC time is true
        private static bool isUTC = true;
        public static bool IsUTC()
        {
            return isUTC;
        }

        public static void SetIsUTC(bool state)
        {
            isUTC = state;
        }

        public static BusyState GetBusyState()
        {
            return currentBusyState;
        }

        /// <summary>
        /// Plays the system exclamation sound whenever the state is not NOT_BUSY, then returns the
        /// same value GetBusyState would.
        /// </summary>
        public static BusyState GetBusyStateWithSound()
        {
            if (currentBusyState != BusyState.NOT_BUSY)
                System.Media.SystemSounds.Exclamation.Play();

            return currentBusyState;
        }

        public static void SetBusyState(BusyState busyState)
        {
            currentBusyState = busyState;
        }

        /// <summary>
        /// Refreshes the side menu's product display first, then passes the current connected
        /// product to DownloadControl.
        /// </summary>
        public static void UpdateProductID()
        {
            SideMenu.UpdateProduct();

            DownloadControl.NewASLProduct(ASLProductInfo.GetCurrentConnectedProduct());
        }

        public static void TermCharIn(char ch)
        {
            TermTx.NewChar(ch);
        }

        public static MainCards GetActiveCard()
        {
            return ActiveCard;
        }

        /// <summary>
        /// EngineeringMode is cleared on every call, even when the switch is refused. A running
        /// download refuses before the status message is cleared; a busy state refuses after. The
        /// previous card is read from the tab control, not from ActiveCard. ActiveCard, SetCardFeed
        /// and the per-card actions run even when the card is already selected, so reselecting a
        /// card re-applies them.
        /// </summary>
        public static void ActivateCard(MainCards card)
        {
			EngineeringMode.Clear();

			if (DownloadControl.IsDownloading())
				return;

			StatusMessage.Set(null);

			if (GetBusyState() != BusyState.NOT_BUSY)
                return;

            TabControl tControl = MainForm.Get_main_TabControl();
            MainCards oldCard = (MainCards)tControl.SelectedIndex;

			UpgradesGUI upgradesGUI = DownloadControl.GetUpgradesGUI();
			if (upgradesGUI != null)
				upgradesGUI.clearUpgradeStatus();


			if (oldCard != card)
            {
                // Moving to any card other than Terminal asks for the connected product
                // information to be refreshed.
                if (card != MainCards.CARD_TERMINAL)
                {
                    ASLProductInfo.SetConnectedRefresh(true);
                }

                if (card == MainCards.CARD_TERMSETTINGS)
                {
                    TermSettings.EditSettings = null;
                }

                if (oldCard == MainCards.CARD_UPGRADES)
                {
                    ASLProductInfo connectedProduct = ASLProductInfo.GetCurrentConnectedProduct();

                    int PID = connectedProduct.GetASLConfig().GetProductID();

                    // The connected product is cleared with false on leaving Upgrades only for
                    // these two product IDs.
                    if (PID == 17 || PID == 22)
                    {
                        connectedProduct.Clear(false);
                    }
                }

                // Setting SelectedIndex changes the visible tab, using the enum value directly as
                // the page index.
                tControl.SelectedIndex = (int)card;
            }

            ActiveCard = card;

            SetCardFeed();

            switch (ActiveCard)
            {
                case MainCards.CARD_TERMINAL:

                    if (ComPort.GetComMode() != ComPort.COMMODE_OPEN_TERMINAL)      // nothing to do if in terminal com already
                    {
						ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                    }

                    if (oldCard == MainCards.CARD_UPGRADES)      // on return from upgrades, clear pages and start with space if possible to get informational response.
                    {
                        TermPanel.Clear(false);
                        // Sends a single space once the panel has been cleared.
                        TermTx.WriteString(" ");
                    }


                    break;

                case MainCards.CARD_TERMSETTINGS:
                    // nothing to do
                    break;

                case MainCards.CARD_MACROS:

                    if (ComPort.GetComMode() != ComPort.COMMODE_OPEN_TERMINAL)      // nothing to do if in terminal com already
                    {
						ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                    }
                    break;

                case MainCards.CARD_DOWNLOADS:
                    // nothing to do
                    break;

                case MainCards.CARD_LOGGING:

                    if (ComPort.GetComMode() != ComPort.COMMODE_OPEN_TERMINAL)      // nothing to do if in terminal com already
                    {
						ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                    }

                    break;

                case MainCards.CARD_VISUALISE:

                    if (ComPort.GetComMode() != ComPort.COMMODE_OPEN_TERMINAL)      // nothing to do if in terminal com already
                    {
						ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                    }
                    break;

                case MainCards.CARD_UPGRADES:

					// Entering Upgrades discards earlier upgrade data, using the upgradesGUI
					// fetched above.
					upgradesGUI.GetUpgradeData().Clear();
                    break;

            }
        }

        public static void ClearTerminal()
        {
            // Replaces the current connected unit with an empty UnitInfo before clearing the panel
            // with true.
            UnitInfo.SetCurrentConnectedUnit(new UnitInfo(), true);
            TermPanel.Clear(true);
        }

        public static void SetStatusLine(string msg, StatusLine.StatusMsgType sType)
        {
            // The null-conditional call does nothing while StatusLine is still null, such as
            // before Init.
            StatusLine?.setMessage(msg, sType);
        }

        /// <summary>
        /// Does nothing until Init has created ComPort. NavRx and DownloadControl are told the
        /// active card first. The Downloads, Upgrades and Multi-unit cards then route port data to
        /// DownloadControl, falling back to the terminal panel if it is null. Every other card
        /// routes port data to the terminal panel.
        /// </summary>
        public static void SetCardFeed()
        {
            if (ComPort != null)
            {
                NavRx.NewActiveCard(ActiveCard);

                DownloadControl.NewActiveCard(ActiveCard);

                if (ActiveCard == MainCards.CARD_DOWNLOADS || ActiveCard == MainCards.CARD_UPGRADES || ActiveCard == MainCards.CARD_MULTIUNIT)       // always do downloads 
                {
                    if (DownloadControl != null)
                    {
                        ComPort.SetTermFeed(DownloadControl);

                        if (ActiveCard == MainCards.CARD_MULTIUNIT)
                        {
                            // Multi-unit additionally restarts the controller's multi-unit
                            // handling each time this feed is applied.
                            DownloadControl.MultiUnitRestart();
                        }
                    }
                    else
                    {
                        ComPort.SetTermFeed(TermPanel);
                    }
                }
                else
                {
                    ComPort.SetTermFeed(TermPanel);
                }
            }
        }
        public static void DoFunctionKey(Keys keyCode)
        {
            // Function keys act only on the Terminal and Macros cards and are ignored elsewhere.
            if (ActiveCard == MainCards.CARD_TERMINAL || ActiveCard == MainCards.CARD_MACROS)
            {
                // Keys F1 to F24 are consecutive values, so F3 minus F1 gives 2, and adding 1
                // passes 3 to Macros.doFunctionKey.
                int Fkey = keyCode - Keys.F1;       // make zero based
                Macros.doFunctionKey((Macros.FunctionKeys)(Fkey + 1));
            }
        }
    }
}
