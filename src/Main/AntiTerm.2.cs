using System;
using System.Linq;
using System.Windows.Forms;
using CalroLor;
using System.Reflection;
using System.IO.Ports;
using GarviTec;

/*--------------------------------------------------------------------------
   Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  

..........................................................................*/
namespace Main {
/*--------------------------------------------------------------------------
   Antiterm

   Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  Main  

..........................................................................*/
internal class AntiTerm
{
  /// <summary>
  /// Values double as tab indices. ActivateCard casts SelectedIndex to this type and writes the
  /// enum back, so the order must match the tab order of the main TabControl.
  /// </summary>
  public enum MainCards {
     CARD_TERMINAL = 0,
     CARD_TERMSETTINGS,
     CARD_MACROS,
     CARD_UPLOADS,
     CARD_UPGRADES,
     CARD_LOGGING,
     CARD_VISUALISE,
     CARD_ASLCMDBUS,
     CARD_PREFERENCES,
     CARD_ABOUT,
  };

  public enum BusyState {
     NOT_BUSY = 0,
     UPGRADING = 1
  }

  public static readonly Version version = Assembly.GetExecutingAssembly().GetName().Version;
  public static readonly string PROGRAM_NAME = "AntiTermPro";
  public static readonly string PROGRAM_VERSION = "V2.1";
  /// <summary>
  /// The build number is taken as days after 1 Jan 2000; build 7000 gives "02-Mar-2019".
  /// </summary>
  public static readonly string PROGRAM_DATE = (new DateTime(2000, 1, 1)).AddDays(version.Build).ToString("dd-MMM-yyy");
  public static readonly string PROGRAM_COPYRIGHT = "(c) Cylenex Systems Ltd";
  /// <summary>
  /// Takes everything from index 7. That is the year only when the day has two digits and the
  /// current culture's month abbreviation has three letters; "02-Mar-2019" gives "2019".
  /// </summary>
  public static readonly string PROGRAM_YEAR = PROGRAM_DATE.Substring(7);

  public static readonly string UPGRADES_HOST_URL = "www.productsite.example";
  public static readonly string CYLENEX_URL = @"http://www.cylenex.example";
  public static readonly string USER_GUIDE_URL = @"http://www.productsite.example/doc/AntiTermPro/";
  public static readonly string[] ProductionSupportedProducts = { ZENDADORConfig.ProductIDToString(23),
                                                                   ZENDADORConfig.ProductIDToString(24),
                                                                   ZENDADORConfig.ProductIDToString(26) };
  public static readonly int DefaultProductionZENDADORProductID = 23;

  public static bool quitFlag = false;
  public static MainCards ActiveCard = MainCards.CARD_TERMINAL;
  public static BusyState currentBusyState;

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
  public static UploadControl UploadControl = null;
  private static bool isUTC = false;

  //
  //!\brief Check resources
  //!
  //!\return void
  // 
  public static void ResourceCheck()
  {
    // Below 1003 the process exits with code 1 after the message box, so nothing after this call
    // runs.
    if (ZENDADORComPort.ZENDADORComPort_version() < 1003)
    {
      string _text = "AntiTermPro requires ZENDADORComPort_JNI.dll V1.3 or later to run";
      string _cation = "Wrong ZENDADORComPort_JNI.dll Version";
      MessageBoxButtons _buttons = MessageBoxButtons.OK;
      MessageBox.Show(_text, _cation, _buttons, MessageBoxIcon.Error);

      Environment.Exit(1);    // if so, tell bad news
    }
  }


  //
  //!\brief Main initialise
  //!
  //!\return void
  //
  public static void Init(MainForm mform, TermPanel termPanel, StatusLine statusLine)
  {
    MainForm = mform;
    mform.Text = PROGRAM_NAME + " " + PROGRAM_VERSION + "  (c) Cylenex Systems Ltd, " + PROGRAM_YEAR;
    TermPanel = termPanel;
    StatusLine = statusLine;

    DisplayScale.Init();
    Preferences.Init();

    SideMenu = new SideMenu();                 // Show the product support menu, must be before serial port object is instantiated
    NavRx = new NavSat();                      // Deal with NAV commands from Q2 Satellite, must be before serial port object is instantiated
    Visualise_GPS = new Visualise_GPS();
    
    ComPort = new ComPort();                   // Init new com port instance and attach a notifier
    ComPort.AddNotifyComConnect(StatusLine);   // StatusLine attach, to monitor for com port state change
    ComPort.AddNotifyComConnect(termPanel);    // TermPanel attach, to monitor for com port state change

    TermTx = new TermTx(ComPort);              // Init termTx buffer and attach the com port for sending data
    TermTx.addTxBufferInfo(statusLine.getStatusLineBuffer());      // StatusLine attach, to monitor the ComBuffer

    Macros = new Macros();                     // Init New Macros
    Macros.ui_init();                          // Init macro GUI

    DataLogging = new DataLogging();           // Add Data logging engine
    ComPort.SetDataLogging(DataLogging);       // Attach DataLog engine to ComPort

    StatusLine.NotifyComUpdate();              // Kick status menu

    // UploadControl and NavRx must exist before SetCardFeed, which calls both once ComPort is set.
    UploadControl = new UploadControl();       // Data upload interface

    ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
    SetCardFeed();
  }


  //
  //!\brief Confirm close application
  //!
  //!\return Bool: True when confirmed to close
  //
  public static bool ConfirmClose()
  {
    // With no extraction running, the close goes ahead without asking. Answering No brings the
    // extracting windows forward and cancels the close.
    int num = GarviTecHandler.NumExtracting();
    if (num != 0)
    {
      string txt = "There are " + num + " windows open currently extracting data.\n Did you want to abort these operations?";
      if (num == 1) {
        txt = "There is one window open extracting data.\nDid you want to abort this operation?";
      }
      if (MessageBox.Show(txt, "Confirm close application", MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
      {
        GarviTecHandler.MoveExtractingToFront();
        return false;
      }
    }

    return true;
  }


  //
  //!\brief Check the busy state
  //!
  //!\return BusyState: Busy state
  //
  public static BusyState GetBusyState()
  {
    return currentBusyState;
  }
  

  //
  //!\brief Set the Busy State
  //!
  //!\param busyState: BusyState: the new busy state
  //!
  //!\return void
  //
  public static void SetBusyState(BusyState busyState)
  {
    currentBusyState = busyState;
  }


  //
  //!\brief Check if UTC is displayed on status line
  //!
  //!\return Bool: True if UTC being displayed
  //
  public static bool IsUTC()
  {
    return isUTC;
  }


  //
  //!\brief Set UTC display status
  //!
  //!\param state: bool: token for UTC being displayed
  //!
  //!\return void
  //
  public static void SetIsUTC(bool state)
  {
    isUTC = state;
  }


  //
  //!\brief Update the product ID
  //!
  //!\return void
  //
  public static void UpdateProductID()
  {
    SideMenu.UpdateProduct();
    UploadControl.NewZENDADORProduct(ZENDADORProductInfo.GetCurrentConnectedProduct());
  }


  //
  //!\brief Data in from the terminal
  //!
  //!\return void
  // 
  public static void TermCharIn(char ch)
  {
    TermTx.newChar(ch);
  }


  //
  //!\brief Get the active card
  //!
  //!\return MainCards: Active card
  //
  public static MainCards GetActiveCard()
  {
    return ActiveCard;
  }


  //
  //!\brief Activate a given card
  //!
  //!\return void
  // 
  public static void ActivateCard(MainCards card)
  {
    // While an upload runs or the state is not NOT_BUSY, the request is dropped and ActiveCard
    // keeps its old value.
    if (UploadControl.IsUploading())
      return;

    if (GetBusyState() != BusyState.NOT_BUSY)
      return;

    TabControl tabMenu = MainForm.Get_main_TabControl();
    // The card shown before the switch; later checks use it to act on leaving the upgrades card.
    MainCards current = (MainCards)tabMenu.SelectedIndex;
    if (current != card)
    {
      // Every card except the terminal sets the connected-product refresh flag.
      if (card != MainCards.CARD_TERMINAL)
      {
        ZENDADORProductInfo.SetConnectedRefresh(true);
      }

      if (card == MainCards.CARD_TERMSETTINGS)
      {
        TermSettings.EditSettings = null;
      }

      // Leaving the upgrades card clears the connected product info, but only for product IDs 17
      // and 22.
      if (current == MainCards.CARD_UPGRADES)
      {
        ZENDADORProductInfo info = ZENDADORProductInfo.GetCurrentConnectedProduct();
        int productID = info.GetZENDADORConfig().GetProductID();
        if (productID == 17 ||
            productID == 22)
        {
          info.Clear();
        }
      }

      tabMenu.SelectedIndex = (int)card;
    }

    // Runs even when the card was already selected, so the feed is re-applied on every call.
    ActiveCard = card;
    SetCardFeed();

    if (ActiveCard == MainCards.CARD_TERMINAL)
    {
      // In com mode 3 the port is left as it is; in any other mode the terminal settings are
      // reconnected.
      if (ComPort.GetComMode() != 3)
      {
        ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
      }

      if (current == MainCards.CARD_UPGRADES)
      {
        // Coming back from upgrades clears the panel and sends a single space.
        TermPanel.Clear(false);
        TermTx.writeString(" ");
      }
    }
    else if (ActiveCard == MainCards.CARD_VISUALISE || ActiveCard == MainCards.CARD_MACROS || ActiveCard == MainCards.CARD_LOGGING)
    {
      if (ComPort.GetComMode() != 3)
      {
        ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
      }
    }
  }


  //------------------------------
  public static void SetStatusLine(string msg)
  {
    if (StatusLine != null)
    {
      StatusLine.setMessage(msg);
    }
  }


  //
  //!\brief Set the communications RX feed
  //!
  //!\return void
  // 
  public static void SetCardFeed()
  {
    // Not set yet
    if (ComPort == null)
    {
      // Returns before NavRx and UploadControl are touched, so calls made before Init creates
      // ComPort do nothing.
      return;
    }

    // Focus will go to this address
    NavRx.NewActiveCard(ActiveCard);

    // Card has moved, refresh dynamics
    UploadControl.NewActiveCard(ActiveCard);

    // Update feed
    if (ActiveCard == MainCards.CARD_UPLOADS ||
        ActiveCard == MainCards.CARD_UPGRADES ||
        ActiveCard == MainCards.CARD_ASLCMDBUS)
    {
      // Upload, upgrade and bus cards route received data to UploadControl. Every other card, and
      // a null UploadControl, falls through to TermPanel.
      if (UploadControl != null)
      {
        ComPort.SetTermFeed(UploadControl);
        if (ActiveCard == MainCards.CARD_ASLCMDBUS)
        {
          // The bus card restarts the multi-bus handling each time its feed is set.
          UploadControl.MultiBusRestart();
        }
        return;
      }
    }

    ComPort.SetTermFeed(TermPanel);
  }


  //
  //!\brief Do function key
  //!
  //!\param keyCode: Enums -> Key Codes: Function key pressed
  //!
  //!\return void
  //
  public static void DoFunctionKey(Keys keyCode)
  {
    // Function keys are ignored on every other card.
    if (ActiveCard == AntiTerm.MainCards.CARD_TERMINAL || ActiveCard == AntiTerm.MainCards.CARD_MACROS)
    {
      // Relies on Keys.F1 to Keys.F24 being consecutive; F1 maps to FunctionKeys value 1 and F5 to
      // 5.
      int function = ((int)keyCode) - ((int)Keys.F1);
      Macros.doFunctionKey((Macros.FunctionKeys)(function + 1));
    }
  }

  

}  // AntiTerm
}  // Main
