/*
 * Runs a background worker that finds and tracks a connected unit over the serial link. It does
 * this either by typing terminal menu keystrokes and parsing the menus that come back, or by
 * exchanging ASL command messages with one bus address. The GUI side picks a card through
 * NewActiveCard, which sets the active view and the starting bus address. Received characters
 * arrive through NewChar, which sorts each completed menu into menuList for the worker. Run waits
 * on this object's monitor until polling is enabled, then hands off to menu polling (bus address
 * 0), a bus loop or an upgrade transfer, and re-dispatches whenever that loop returns because the
 * address, the enable flag, the quit flag or the upgrade text changed. XModem and ASLMTX transfers
 * disable polling when they start and re-enable it when they stop, and may leave a media-erase
 * request for the worker.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Main
{
	/// <summary>
	/// Shared between the GUI and receive threads, which call the public methods, and the worker
	/// task running Run; the flags are volatile, and the queues are guarded by locks on txList,
	/// menuList and this object, whose monitor is also used to wake the worker.
	/// </summary>
	class DownloadControl : IF_ZENDADORTermFeed, IF_NotifyProductChange
	{
		/// <summary>
		/// Base receive window in RunMenu, and how long RunUnitUpgrade_BL6 waits for the BLI reply.
		/// </summary>
		public const long AUTODELAY_MS = 200;
		/// <summary>
		/// Posted to the main form through InvokeLater each time BusAddressChanged runs while the
		/// downloads view is active.
		/// </summary>
		DownloadControlBusUpdate downloadControlBusUpdate = new DownloadControlBusUpdate();

		DownloadsGUI downloadsGUI;
		UpgradesGUI  upgradesGUI;
		BusGUI       busGUI;
		EmptyUpGUI   emptyUpGUI;
		/// <summary>
		/// Active view; starts as emptyUpGUI so the IsUpGUIType_* checks can run before any card is
		/// chosen, and every mode test in the loops queries it.
		/// </summary>
		DownGUI      upGUI;

		/// <summary>
		/// unitInfo is what gets published through newInfo; buildUnitInfo gathers the fields from
		/// several replies before it is published.
		/// </summary>
		UnitInfo     unitInfo;
		UnitInfo     buildUnitInfo;
		/// <summary>
		/// Collects incoming characters until AddChar reports a complete menu, and is cleared after
		/// each one is classified.
		/// </summary>
		ASLMenu  	 zendadorMenu;

		/// <summary>
		/// These flags are written by GUI-side calls and polled by the worker loops, which return
		/// as soon as one changes.
		/// </summary>
		volatile bool downloadRunEnabled;
		volatile bool isXModemUnlock;
		volatile bool eraseAfterTransfer;
		/// <summary>
		/// Non-null means an upgrade is pending; Run then routes to RunUnitUpgrade, which writes
		/// this text to the port.
		/// </summary>
		volatile string unitUpgradeText;
		/// <summary>
		/// Set by StopXModem/StopASLMTX and consumed by the worker on its next pass, which acts on
		/// it only in the downloads view and otherwise discards it.
		/// </summary>
		volatile UnitInfo unitInfoEraseRequest;
		volatile bool quitFlag;

		/// <summary>
		/// Outgoing menu requests, sent one per RunMenu pass by DoRunTxNext.
		/// </summary>
		List<MenuRequest> txList;
		List<ASLMenu> menuList;
		/// <summary>
		/// The request most recently sent that still awaits a reply; null means nothing is
		/// outstanding, which shortens RunMenu's receive window and stops a silence from counting
		/// as a timeout.
		/// </summary>
		MenuRequest menuRequestPending;
		/// <summary>
		/// Once menuRetryCounter reaches this value, requestMenu_MAIN stops sending keystrokes and
		/// sends an ASL command chosen by menuPollCommandID: 1 selects VER, 12 selects BLI.
		/// </summary>
		const int MENURETRYCOUNT_MAX = 2;
		int menuRetryCounter;
		int menuPollCommandID = 1;
		/// <summary>
		/// Bus address being probed during upgrade discovery; 1 is the first unit, and higher
		/// values mean a multi-unit scan is in progress.
		/// </summary>
		int multiUnitScanAddress = 1;
		/// <summary>
		/// 0 makes Run use menu polling; any other value makes it poll that bus address with ASL
		/// commands.
		/// </summary>
		int ASLMTx_busAddress = 0;

		AntiTerm.MainCards currentCard;
		MultiUnitControl   multiUnitControl;
		ASLProductInfo     multiUnitCurrentProduct;

		/// <summary>
		/// Builds every view and the multi-unit controller before starting the worker, so Run never
		/// sees unset fields; since downloadRunEnabled starts false, Run blocks at once until
		/// SetEnable(true, ...) pulses it.
		/// </summary>
		public DownloadControl ()
		{
			downloadRunEnabled = false;
			isXModemUnlock = false;

			ASLMTx_busAddress = 0;
			eraseAfterTransfer = false;
			unitUpgradeText = null;
			unitInfoEraseRequest = null;

			menuRequestPending = null;
			txList = new List<MenuRequest>();
			menuList = new List<ASLMenu>();

			unitInfo = new UnitInfo();
			buildUnitInfo = new UnitInfo();
			zendadorMenu = new ASLMenu((IF_NotifyProductChange)this);

			downloadsGUI = new DownloadsGUI(this);
			upgradesGUI  = new UpgradesGUI();
			busGUI       = new BusGUI();
			emptyUpGUI   = new EmptyUpGUI();
			upGUI = emptyUpGUI;

			multiUnitControl = new MultiUnitControl(this, busGUI);

			// The task is started but not awaited; it ends only after Quit sets quitFlag.
			Task job = new Task(Run);
			job.Start();
		}

		/// <summary>
		/// The pulse wakes a worker blocked in Monitor.Wait so it sees quitFlag; the sleep-based
		/// loops check quitFlag themselves within about 100 ms.
		/// </summary>
		public void Quit()
		{
			quitFlag = true;
			downloadRunEnabled = false;
			lock (this)
			{
				System.Threading.Monitor.PulseAll(this);
			}
		}

		/// <summary>
		/// State for a card is reset only when switching from a different card, so choosing the
		/// same card again keeps the discovery progress; unknown cards get the empty view and
		/// polling is disabled.
		/// </summary>
		public void NewActiveCard(AntiTerm.MainCards newCard)
		{
			isXModemUnlock = false;
			bool newGUI = false;
			switch(newCard)
			{
			case AntiTerm.MainCards.CARD_DOWNLOADS:
				// The downloads view re-posts the bus address on every selection, even a repeat
				// one.
				upGUI = downloadsGUI;
				BusAddressChanged();
				newGUI = true;
				break;
			case AntiTerm.MainCards.CARD_UPGRADES:
				upGUI = upgradesGUI;
				if (currentCard != newCard)
				{
					// Upgrades restart with keystroke menu polling at address 0, a fresh retry
					// cycle and a cleared, republished unit.
					menuRetryCounter = 0;
					menuPollCommandID = 1;
					SetASLMTx_busAddress(0);
					BusAddressChanged();

					unitInfo.Clear();
					newInfo(unitInfo);
				}
				newGUI = true;
				break;
			case AntiTerm.MainCards.CARD_MULTIUNIT:
				upGUI = busGUI;
				if (currentCard != newCard)
				{
					// Address 1 makes Run enter RunBusMultiUnit on its next dispatch.
					SetASLMTx_busAddress(1);
				}
				newGUI = true;
				break;
			default:
				upGUI = emptyUpGUI;
				newGUI = false;
				break;
			}
			AntiTerm.DownloadControl.SetEnable(newGUI, true);
			// Updated last so the comparisons above see the previous card.
			currentCard = newCard;
		}

		public DownloadsGUI GetdownloadsGUI()
		{
			return downloadsGUI;
		}

		public UpgradesGUI GetUpgradesGUI()
		{
			return upgradesGUI;
		}

		public BusGUI GetBusGUI()
		{
			return busGUI;
		}

		public MultiUnitControl GetMultiUnitControl()
		{
			return multiUnitControl;
		}

		public void MultiUnitRestart()
		{
			// Has no effect until RunBusMultiUnit has created multiUnitCurrentProduct, and acts
			// only while the multi-unit view is active.
			if (multiUnitCurrentProduct != null)
				if (IsUpGUIType_MULTIUNIT())
					multiUnitCurrentProduct.Clear(false);
		}

		public bool IsUpGUIType_DOWNLOADS()
		{
			return upGUI.IsdownGUIType(DownGUI.DOWNGUITYPE.DOWNLOADS);
		}

		public bool IsUpGUIType_UPGRADES()
		{
			return upGUI.IsdownGUIType(DownGUI.DOWNGUITYPE.UGRADES);
		}

		public bool IsUpGUIType_MULTIUNIT()
		{
			return upGUI.IsdownGUIType(DownGUI.DOWNGUITYPE.MULTIUNIT);
		}

		/// <summary>
		/// True only for a valid unit whose product ID is one of the four listed values; an invalid
		/// unit gives false without reading the ID.
		/// </summary>
		public bool IsEraseSupported(UnitInfo unitInfo)
		{
			if (unitInfo.IsValid())
			{
				switch (unitInfo.GetASLConfig().GetProductID())
				{
				case 16:
				case 20:
				case 23:
				case 27:
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Acts on transitions only: enabling may queue the first menu poll, and disabling drops
		/// queued requests and unprocessed menus. Either transition republishes unitInfo. The
		/// worker is pulsed on every call, so a waiting Run re-checks its conditions; the loops
		/// themselves call SetEnable(true, false), which then only pulses.
		/// </summary>
		public void SetEnable (bool state, bool requestMenu)
		{
			bool visibleChange = false;
			if (state)
			{
				// Enable this GUI
				if (!downloadRunEnabled)
				{
					downloadRunEnabled = true;
					if (requestMenu)
					{
						requestMenu_MAIN();
					}
					visibleChange = true;
				}
			}
			else
			{
				// Disable this GUI
				if (downloadRunEnabled)
				{
					downloadRunEnabled = false;
					ClearTxList();
					lock(menuList)
					{
						menuList.Clear();
					}
					visibleChange = true;
				}
				// Cleared even when already disabled, so RunMenu never treats a dropped request as
				// a missed reply.
				menuRequestPending = null;
			}
			lock (this)
			{
				try
				{
					System.Threading.Monitor.PulseAll(this);
				}
				catch (Exception) {}
			}
			if (visibleChange)
			{
				newInfo(unitInfo);
			}
		}

		public int GetASLMTx_busAddress()
		{
			return ASLMTx_busAddress;
		}

		public void SetASLMTx_busAddress(int busAddress)
		{
			ASLMTx_busAddress = busAddress;
		}

		public void BusAddressChanged()
		{
			// Only the downloads view shows the address; the update is marshalled onto the main
			// form's thread.
			if (IsUpGUIType_DOWNLOADS())
				new InvokeLater(AntiTerm.MainForm, downloadControlBusUpdate);
		}

		/// <summary>
		/// Sleeps in 100 ms slices so it exits within about 100 ms if the view changes, polling is
		/// disabled or Quit is called; integer division means 250 gives two slices (200 ms) and
		/// anything under 100 gives none.
		/// </summary>
		public void MultiUnitDelay(int delay_ms)
		{
			for (int i = 0; i < delay_ms/100; i++)
			{
				if (!IsUpGUIType_MULTIUNIT())
					break;
				if (!IsDownloadRunEnabled())
					break;
				try
				{ 
					System.Threading.Thread.Sleep(100); 
				}
				catch (Exception) {}
				if (quitFlag)
					break;
			}
		}
		
		public DownloadOptions GetDownloadOptions(DownloadsGUI_Transfer.TransferType transferType)
		{
			return downloadsGUI.GetDownloadOptions(transferType);
		}

		/// <summary>
		/// Polling is disabled, which also clears the queues, before the port switches to XModem,
		/// so the worker sends no menu traffic during the transfer.
		/// </summary>
		public void StartXModem(
			BufferedOutputStream bos, 
			IF_NotifyDownloadChange notifyDownloadChange,
			DownloadOptions downloadOptions)
		{
			this.eraseAfterTransfer = downloadOptions.EraseMedia;
			StatusMessage.Set("XModem download");
			AntiTerm.SetBusyState(AntiTerm.BusyState.DOWNLOADING);
			SetEnable(false, false);
			const int chunkSize = 100;
			AntiTerm.ComPort.ConnectXModem(
				TermSettings.GetActiveInstance(),
				bos,
				notifyDownloadChange,
				downloadOptions.StripXModemZs,
				chunkSize);
		}

		/// <summary>
		/// Takes a UnitInfo built from the current unit before polling resumes, so an erase aims at
		/// the unit identified before the transfer. The erase runs only when the caller allows it
		/// and the option was chosen, and the option is reset in every case.
		/// </summary>
		public void StopXModem(bool allowErase)
		{
			UnitInfo info = new UnitInfo(this.unitInfo);
			StatusMessage.Set(null);
			AntiTerm.ComPort.ConnectTerminal(
				TermSettings.GetActiveInstance(),
				50);
			SetEnable(true, false);
			AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
			if (allowErase && eraseAfterTransfer)
			{
				// Performed by the worker at the top of its next Run, RunMenu or RunBus pass.
				unitInfoEraseRequest = info;
			}
			eraseAfterTransfer = false;
		}

		/// <summary>
		/// Same sequence as StartXModem, but the bus address and max-rate negotiation come from the
		/// options and the port gets a 50 ms minimum idle time.
		/// </summary>
		public void StartASLMTX(
			BufferedOutputStream bos,
			IF_NotifyDownloadChange notifyDownloadChange,
			DownloadOptions downloadOptions)
		{
			int busAddress = downloadOptions.BusAddress;
			bool negotiateMaxRate = downloadOptions.NegotiateMaxRate;
			this.eraseAfterTransfer = downloadOptions.EraseMedia;
			StatusMessage.Set("ASLMTx2 Download");
			AntiTerm.SetBusyState(AntiTerm.BusyState.DOWNLOADING);
			SetEnable(false, false);
			const int minIdleTime = 50;
			AntiTerm.ComPort.ConnectASLMTX(
				TermSettings.GetActiveInstance(),
				bos,
				notifyDownloadChange,
				busAddress,
				negotiateMaxRate,
				minIdleTime);
		}

		/// <summary>
		/// Mirrors StopXModem: snapshot, return to terminal mode, resume polling, then possibly
		/// queue the erase.
		/// </summary>
		public void StopASLMTX(bool allowErase)
		{
			UnitInfo info = new UnitInfo(this.unitInfo);
			StatusMessage.Set(null);
			AntiTerm.ComPort.ConnectTerminal(
				TermSettings.GetActiveInstance(),
				50);
			SetEnable(true, false);
			AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
			if (allowErase && eraseAfterTransfer)
			{
				unitInfoEraseRequest = info;
			}
			eraseAfterTransfer = false;
		}

		/// <summary>
		/// A null argument means the current unit. Runs on the worker thread, waits 100 ms first,
		/// and sends nothing when erase is unsupported or TermTx is null.
		/// </summary>
		public void EraseMedia(UnitInfo unitInfo)
		{
			if (unitInfo == null)
			{
				unitInfo = this.unitInfo;
			}
			if (IsEraseSupported(unitInfo))
			{
				try { System.Threading.Thread.Sleep(100); } catch (Exception) {}
				int busAddress = unitInfo.GetBusAddress();
				var txTerm = AntiTerm.TermTx;
				if (txTerm != null)
				{
					if (busAddress > 0)
					{
						// For a unit on the bus the erase is an ASL command addressed to it, for
						// example "#ERA,3,ERASE" for address 3.
						ASLCmdMsg cmdMsg = new ASLCmdMsg("#ERA," + busAddress + ",ERASE", false, 0, 0);
						txTerm.WriteASLCMD(cmdMsg);
					}
					else
					{
						txTerm.WriteString("");
					}
				}
			}
		}

		public void startUnitUpgrade(string urlName)
		{
			// Storing non-null text is the whole trigger: the worker loops see
			// isUnitUpgradeActive, return, and Run then calls RunUnitUpgrade with this text.
			this.unitUpgradeText = urlName;
		}

		public void stopUnitUpgrade()
		{
			this.unitUpgradeText = null;
		}

		public bool isUnitUpgradeActive()
		{
			return unitUpgradeText != null;
		}

		public void ClearTxList()
		{
			lock (txList)
			{
				txList.Clear();
			}
			return;
		}

		/// <summary>
		/// Appends the request after anything already queued; the pulse is sent only when nothing
		/// is pending, ending RunMenu's current receive window early so the request goes out on
		/// this pass.
		/// </summary>
		public void RequestUnlock()
		{
			MenuRequest menuRequest = new MenuRequest(2, "L");
			lock (txList)
			{
				txList.Add(menuRequest);
			}
			if (menuRequestPending == null)
			{
				lock (this)
				{
					try
					{
						System.Threading.Monitor.PulseAll(this);
					}
					catch (Exception) { }
				}
			}
		}

		public bool IsConnected()
		{
			return AntiTerm.ComPort.IsConnected();
		}

		/// <summary>
		/// quitFlag overrides the enable flag.
		/// </summary>
		public bool IsDownloadRunEnabled() { return downloadRunEnabled && !quitFlag; }
		
		public bool IsXModemUnlock() { return isXModemUnlock; }
		/// <summary>
		/// Found and searching are always opposite, both based on unitInfo's validity.
		/// </summary>
		public bool IsFound() { return unitInfo.IsValid(); }
		public bool IsSearching() { return !unitInfo.IsValid(); }

		public bool IsDownloading()
		{
			if (AntiTerm.ComPort.IsXModemTransfer())
				return true;
			if (AntiTerm.ComPort.IsASLMTXTransfer())
				return true;
			return false;
		}

		public IF_NotifyDownloadChange GetNotifyDownloadChange()
		{
			return downloadsGUI.GetNotifyDownloadChange();
		}

		/// <summary>
		/// Called per received character. The type checks run in order and the first match wins;
		/// text matching none becomes a generic ASLMenu, and ASL command text is dropped unless the
		/// upgrades or downloads view is active. The pulse ends RunMenu's receive window so the new
		/// menu is handled at once.
		/// </summary>
		public void NewChar(char ch)
		{
			if (zendadorMenu.AddChar(ch))
			{
				if (ASLMenu_MAIN.MenuTypeCheck(zendadorMenu))
				{
					AddNewMenu(new ASLMenu_MAIN(this, zendadorMenu));
				}
				else if (ASLMenu_YESNO.MenuTypeCheck(zendadorMenu))
				{
					AddNewMenu(new ASLMenu_YESNO(this, zendadorMenu));
				}
				else if (ASLMenu_UNLOCK.MenuTypeCheck(zendadorMenu))
				{
					AddNewMenu(new ASLMenu_UNLOCK(this, zendadorMenu));
				}
				else if (ASLMenu_ASLCMD.MenuTypeCheck(zendadorMenu))
				{
					if (IsUpGUIType_UPGRADES() || IsUpGUIType_DOWNLOADS())
						AddNewMenu(new ASLMenu_ASLCMD(this, zendadorMenu));
				}
				else
				{
					AddNewMenu(new ASLMenu((IF_NotifyProductChange)this, zendadorMenu));
				}
				zendadorMenu.Clear();

				lock (this)
				{
					try
					{
						System.Threading.Monitor.PulseAll(this);
					}
					catch (Exception) {}
				}
			}
		}

		public void SetASLMTx2FileName(string fname)
		{
			if (downloadsGUI != null)
				downloadsGUI.SetASLMTx2FileName(fname);
		}

		public void SetXModemFileName(string fname)
		{
			if (downloadsGUI != null)
				downloadsGUI.SetXModemFileName(fname);
		}

		/// <summary>
		/// In the downloads view, product 17 or 22 moves from menu polling to bus address 1; in
		/// downloads or upgrades, product 16 forces address 0. The address is written and re-posted
		/// only when it would change, and other products leave it as it is.
		/// </summary>
		public void NewASLProduct(ASLProductInfo connectedProduct)
		{
			int productID = connectedProduct.GetASLConfig().GetProductID();

			if (IsUpGUIType_DOWNLOADS())
			{
				if (productID == 17 ||
				    productID == 22)
				{
					if (GetASLMTx_busAddress() == 0)
					{
						SetASLMTx_busAddress(1);
						BusAddressChanged();
					}
					return;
				}
			}
			if (IsUpGUIType_DOWNLOADS() || IsUpGUIType_UPGRADES())
			{
				if (productID == 16)
				{
					if (GetASLMTx_busAddress() != 0)
					{
						SetASLMTx_busAddress(0);
						BusAddressChanged();
					}
					return;
				}
			}
		}

		// Contents of thread Run
		void Run()
		{
			// Outer dispatcher: each inner loop returns as soon as its own conditions stop
			// holding, and this loop then picks the next mode.
			while (!quitFlag)
			{
				// Waiting in a loop guards against wake-ups that leave polling disabled;
				// Monitor.Wait releases the lock while blocked.
				while (!downloadRunEnabled && !quitFlag)
				{
					lock (this)
					{
						try
						{
							System.Threading.Monitor.Wait(this);
						}
						catch (Exception) {}
					}
				}
				if (quitFlag)
					break;

				if (IsUpGUIType_DOWNLOADS() && unitInfoEraseRequest != null)
				{
					EraseMedia(unitInfoEraseRequest);
				}
				unitInfoEraseRequest = null;

				int comMode = AntiTerm.ComPort.GetComMode();
				// Only the low 16 bits are compared, and the port is reconnected only when the
				// mode differs, so an existing link is not reopened on every pass.
				comMode &= 0xFFFF;
				// An active upgrade takes the menu branch even with a nonzero address, so
				// RunUnitUpgrade runs on the terminal connection.
				if (GetASLMTx_busAddress() != 0 && downloadRunEnabled && !isUnitUpgradeActive())
				{
					// Setup for ASLCMD Poll
					if (comMode != 6)
						AntiTerm.ComPort.ConnectASLCMD(TermSettings.GetActiveInstance(), 50);
					SetEnable(true,false);
					if (!quitFlag)
					{
						if (IsUpGUIType_MULTIUNIT())
						{
							RunBusMultiUnit();
						}
						else if (IsUpGUIType_UPGRADES())
						{
							RunBusUpgrades();
						}
						else
						{
							// Setup single unit upgrade
							requestMenu_MAIN();
							RunBus();
						}
					}
				}
				else
				{
					// Setup for Menu Poll
					if (comMode != 3)
						AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 100);
					SetEnable(true,false);

					if (!quitFlag)
					{
						if (isUnitUpgradeActive())
						{
							RunUnitUpgrade();
						}
						else
						{
							RunMenu();
						}
					}
				}
			}
		}

		void newInfo(UnitInfo unitInfo)
		{
			// Sets the global current unit first, then pushes the same object to the active view;
			// called from the worker thread.
			UnitInfo.SetCurrentConnectedUnit(unitInfo, true);
			upGUI.NewUnitInfo(unitInfo);
		}

		// Contents of thread RunMenu
		void RunMenu()
		{
			// Each pass is a receive window, then handling of one menu or a timeout, then sending
			// at most one queued request. Entering resets the retry cycle and drops stale
			// requests.
			menuRetryCounter = 0;
			menuPollCommandID = 1;
			ClearTxList();

			while (GetASLMTx_busAddress() == 0 && downloadRunEnabled && !quitFlag)
			{
				if (IsUpGUIType_DOWNLOADS() && unitInfoEraseRequest != null)
				{
					EraseMedia(unitInfoEraseRequest);
				}
				unitInfoEraseRequest = null;

				// RECEIVE WINDOW BEGIN
				bool lastMenuProcessed;
				// When we initiated a new menu poll allow extra null terminator time
				// to compensate for serial buffering and async processing.
				long rxwindow_ms = AUTODELAY_MS;
				// With a request outstanding the window grows with transfer time at the current
				// baud rate: at 9600 baud, 1024000 / 960 = 1066, plus 200 gives 1266 ms, which is
				// 12 slices of 100 ms; with none outstanding it is 200 ms, two slices.
				if (menuRequestPending != null)
					rxwindow_ms = AUTODELAY_MS + 1024000L / (Preferences.GetTermSettings().GetBaudRate()/10);
				for (int waitTime_ms = 0; waitTime_ms < rxwindow_ms/100; waitTime_ms++)
				{
					if (GetASLMTx_busAddress() != 0 || !downloadRunEnabled || isUnitUpgradeActive())
					{
						return;
					}
					lock (this)
					{
						try
						{
							// Wait returns true when pulsed by NewChar, RequestUnlock or
							// SetEnable, ending the window early.
							if (System.Threading.Monitor.Wait(this, 100))
							{
								break;
							}
						}
						catch (Exception) {}
					}
					if (quitFlag)
						return;
				}
				if (GetASLMTx_busAddress() != 0 || !downloadRunEnabled || quitFlag || isUnitUpgradeActive())
				{
					return;
				}
				lock(menuList)
				{
					// Check last menu received state
					lastMenuProcessed = menuList.Count == 0;
				}

				if (lastMenuProcessed)
				{
					if (menuRequestPending != null)
					{
						// At scan address 1, a silence after a request counts as a lost unit; at
						// the retry limit the cycle restarts from keystrokes. A silence while
						// probing a higher address ends that probe: it returns to address 1 with
						// the counter at the limit, so the next poll is a BLI command.
						if (multiUnitScanAddress == 1)
						{
							// LastSend Fail
							if (menuRetryCounter >= MENURETRYCOUNT_MAX)
							{
								menuRetryCounter = 0;
								menuPollCommandID = 1;
							}
							DoRunResponseTimeout();
						}
						else
						{
							multiUnitScanAddress = 1;
							menuPollCommandID = 12;
							menuRetryCounter = MENURETRYCOUNT_MAX;
						}
						menuRequestPending = null;
					}
				}
				else
				{
					// True only after the type-5 upgrades branch has run a bus loop nested inside
					// it; returning lets Run re-dispatch from the new state.
					bool menuHandled = DoRunNewMenu();
					if (menuHandled)
					{
						// Leave Menu Loop, Enter ASLCMD Bus Poll loop
						return;
					}
				}
				if (GetASLMTx_busAddress() != 0 || !downloadRunEnabled || quitFlag || isUnitUpgradeActive())
				{
					return;
				}

				// TRANSMIT WINDOW BEGIN

				DoRunTxNext();

				// If no new requests then remain in the Menu Poll mode
				if (menuRequestPending == null && !isXModemUnlock)
				{
					requestMenu_MAIN();
				}
			}
		}

		// Contents of thread RunBus
		void RunBus()
		{
			// Single-unit bus sequence: VER, then BLI for a bootloader or DIR otherwise; DIR for
			// product 23 or 27 leads to MOD, and MOD in a menu run mode leads to STG. The final
			// reply publishes buildUnitInfo. msgWait stops further VER replies from restarting a
			// sequence already in progress.
			int searchSleepCounter = 0;
			bool msgWait = false;

			ClearTxList();

			while (!IsUpGUIType_MULTIUNIT() && GetASLMTx_busAddress() != 0 && downloadRunEnabled && !quitFlag)
			{
				if (isUnitUpgradeActive())
				{
					break;
				}

				if (IsUpGUIType_DOWNLOADS() && unitInfoEraseRequest != null)
				{
					EraseMedia(unitInfoEraseRequest);
				}
				unitInfoEraseRequest = null;
				
				// Each read waits up to 300 ms.
				ASLCmdMsg zendadorCmdMsg = AntiTerm.ComPort.GetASLCMD(300);
				if (zendadorCmdMsg == null)
				{
					DoRunResponseTimeout();

					msgWait = false;
					searchSleepCounter++;
					// More than 8 straight silences, nine 300 ms reads: a unit above address 1
					// falls back to address 1 with a fresh count, and at address 1 the address
					// drops to 0 so Run switches to menu polling.
					if (searchSleepCounter > 8) // 3 second retry, 300 ms * 8
					{
						if (GetASLMTx_busAddress() > 1)
						{
							searchSleepCounter = 0;
							SetASLMTx_busAddress(1);
							continue;
						}
						SetASLMTx_busAddress(0);
						break;
					}

					// No receive messages available, maintain ping
					//  and look for TX messages in bandwidth.
					// Send a VER to keep pinging the BUS.
					// Avoid interrupting user command transfers.
					if (AntiTerm.TermTx.GetTotalToGo() == 0)
						requestASLCMD_VER();
					continue;
				}
				// Any reply restarts the silence count.
				searchSleepCounter = 0;

				// New RX message
				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_VER)
				{
					if (!msgWait)
					{
						buildUnitInfo.Clear();
						do_aslcmd_msg_VER(zendadorCmdMsg, buildUnitInfo);
						if (buildUnitInfo.IsRunningBootloader()) // Bootloader
						{
							// ASLMTx2 Bootloader
							requestASLCMD_BLI();
						}
						else
						{
							requestASLCMD_DIR();
						}
						msgWait = true;
					}
					continue;
				}

				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_DIR)
				{
					do_aslcmd_msg_DIR(zendadorCmdMsg, buildUnitInfo);
					int buildProductID = buildUnitInfo.GetASLConfig().GetProductID();
					if (buildProductID == 23 ||
					    buildProductID == 27)
					{
						requestASLCMD_MOD();
						continue;
					}
					if (buildUnitInfo.IsValid())
					{
						// After this assignment the two fields refer to one object, so later
						// changes made through buildUnitInfo are seen through unitInfo.
						unitInfo = buildUnitInfo;
						newInfo(unitInfo);
					}
					// The reply checks below test other command IDs, so a finished DIR falls
					// through to the transmit barrier and a fresh VER starts the next cycle.
					msgWait = false;
				}

				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_MOD)
				{
					do_aslcmd_msg_MOD(zendadorCmdMsg, buildUnitInfo);
					ElsaLixRunMode.RunModes runMode = buildUnitInfo.GetElsaLixRunMode().Get();
					if (runMode == ElsaLixRunMode.RunModes.MENU || runMode == ElsaLixRunMode.RunModes.PLAYBACK_MENU)
					{
						requestASLCMD_STG();
						continue;
					}
					if (buildUnitInfo.IsValid())
					{
						unitInfo = buildUnitInfo;
						newInfo(unitInfo);
					}
					msgWait = false;
				}

				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_STG)
				{
					do_aslcmd_msg_STG(zendadorCmdMsg, buildUnitInfo);
					if (buildUnitInfo.IsValid())
					{
						unitInfo = buildUnitInfo;
						newInfo(unitInfo);
					}
					msgWait = false;
				}

				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_BLI)
				{
					do_aslcmd_msg_BLI(zendadorCmdMsg, buildUnitInfo);
					if (buildUnitInfo.IsValid())
					{
						unitInfo = buildUnitInfo;
						newInfo(unitInfo);
					}
					msgWait = false;
				}

				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_ERR)
				{
					// An error reply naming STG clears the menu lock.
					if (zendadorCmdMsg.GetArg(3).Equals("STG"))
					{
						unitInfo.SetMenuLocked(false);
					}
					if (buildUnitInfo.IsValid())
					{
						unitInfo = buildUnitInfo;
						newInfo(unitInfo);
					}
					msgWait = false;
				}

				// Transmit barrier
				// We're here because we've received a message.
				// Before sending a new message wait for a quiany period to occur with no
				//   new received messages.  This will be approximately 500us after the
				//   last byte, so temporarily pause the message receiving thread.
				// All the code from here to the end of the enclosing while loop
				//   is a send action.
				// First make sure we didnt get a downgrade to menu input mode.
				int localBusAddress = GetASLMTx_busAddress();
				if (localBusAddress == 0)
					break;
				// Four 100 ms reads, about 400 ms, drain and discard incoming messages before
				// sending; any change of mode returns straight to Run instead of sending.
				for (int ii = 0; ii < 4; ii++)
				{
					if (IsUpGUIType_MULTIUNIT()) return;
					if (GetASLMTx_busAddress() != localBusAddress) return;
					if (isUnitUpgradeActive()) return;
					if (!downloadRunEnabled || quitFlag) return;
					AntiTerm.ComPort.GetASLCMD(100);
					if (quitFlag) break;
				}

				// Send Message
				requestASLCMD_VER();
			}
		}

		// Contents of thread RunBusUpgrades
		void RunBusUpgrades()
		{
			// Probes addresses upward from 1, sending BLI when menuPollCommandID is 12 and VER
			// otherwise. Two straight silences at address 1 drop to menu polling. Silence at a
			// higher address ends the scan: whatever buildUnitInfo holds is published and probing
			// restarts at address 1.
			int searchSleepCounter = 0;
			int sendInterDelay_ms;
			
			multiUnitScanAddress = 1;
			menuPollCommandID = 1;
			ClearTxList();

			while (IsUpGUIType_UPGRADES() && downloadRunEnabled && !quitFlag)
			{
				if (isUnitUpgradeActive())
				{
					return;
				}

				if (GetASLMTx_busAddress() == 0)
				{
					return;
				}

				// Send Message
				if (menuPollCommandID == 12)
					requestASLCMD_cmd("BLI", multiUnitScanAddress, false);
				else
					requestASLCMD_cmd("VER", multiUnitScanAddress, false);
				
				ASLCmdMsg zendadorCmdMsg = AntiTerm.ComPort.GetASLCMD(300);
				if (isUnitUpgradeActive())
				{
					return;
				}

				if (GetASLMTx_busAddress() == 0)
				{
					return;
				}
				
				// Rounds are normally 800 ms apart; any step that continues a scan sets 0 so the
				// next address is queried at once.
				sendInterDelay_ms = 800;
				if (zendadorCmdMsg == null)
				{
					if (multiUnitScanAddress == 1)
					{
						// No receive messages available, maintain ping
						//  and look for TX messages in bandwidth.
						DoRunResponseTimeout();

						searchSleepCounter++;
						if (searchSleepCounter >= MENURETRYCOUNT_MAX)
						{
							SetASLMTx_busAddress(0);
							return;
						}
						sendInterDelay_ms = 0;
					}
					else
					{
						if (buildUnitInfo.IsValid())
						{
							unitInfo = new UnitInfo(buildUnitInfo);
							newInfo(unitInfo);
						}

						multiUnitScanAddress = 1;
						menuPollCommandID = 1;
						searchSleepCounter = 0;
					}
				}
				else
				{
					searchSleepCounter = 0;

					// New RX message
					if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_VER)
					{
						// The first unit rebuilds from scratch: a bootloader is asked for BLI at
						// the same address, a multi-unit system moves on to address 2, and a plain
						// unit is published and polled again after the pause.
						if (multiUnitScanAddress == 1)
						{
							buildUnitInfo.Clear();
							buildUnitInfo.SetFromASLCMD(zendadorCmdMsg);

							if (buildUnitInfo.IsRunningBootloader())
							{
								menuPollCommandID = 12;
								sendInterDelay_ms = 0;
							}
							else if (buildUnitInfo.IsMultiUnit())
							{
								multiUnitScanAddress++;
								sendInterDelay_ms = 0;
							}
							else
							{
								unitInfo = new UnitInfo(buildUnitInfo);
								newInfo(unitInfo);
							}
						}
						else
						{
							// Update the serial number to prevent it from conflicting with
							// previously scanned bus numbers
							if (multiUnitScanAddress == 2)
							{
								buildUnitInfo.AddMultiUnitSN(unitInfo.GetASLConfig().GetSerialNumber());
							}
							int serialNumber = ASLCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(5));
							buildUnitInfo.AddMultiUnitSN(serialNumber);

							if (buildUnitInfo.IsRunningBootloader())
								menuPollCommandID = 12;
							else
								multiUnitScanAddress++;
							sendInterDelay_ms = 0;
						}
					}
					else if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_BLI)
					{
						// Only a BLI from address 1 refreshes the fields from the message; a
						// "Code=Not_Valid" anywhere in it marks the code invalid, polling returns
						// to VER, and the address advances for a multi-unit or bootloader unit.
						if (multiUnitScanAddress == 1)
						{
							buildUnitInfo.SetFromASLCMD(zendadorCmdMsg);
						}
						if (zendadorCmdMsg.GetMsg().IndexOf("Code=Not_Valid") >= 0)
							buildUnitInfo.setCodeInvalid(true);
						menuPollCommandID = 1;
						if (buildUnitInfo.IsMultiUnit() || buildUnitInfo.IsRunningBootloader())
							multiUnitScanAddress++;
						sendInterDelay_ms = 0;
					}
				}

				// process any remaining RX then give USB a chance to transfer a block of data.
				// Also allows earlier detection of USB unplug
				for (int ii = 0; ii < sendInterDelay_ms; ii += 100)
				{
					if (!IsUpGUIType_UPGRADES())
					{
						return;
					}

					if (GetASLMTx_busAddress() == 0)
					{
						return;
					}

					if (!downloadRunEnabled)
					{
						return;
					}

					if (quitFlag) return;
					try
					{
						System.Threading.Thread.Sleep(100);
					}
					catch (Exception) { }
				}
			}
		}

		// Contents of thread RunBusUpgradeSingle
		void RunBusUpgradeSingle(bool isBootloader)
		{
			// Entered from DoRunNewMenu when a reply names a bus address above 1, so it runs
			// nested inside RunMenu. It polls that one address with VER, or BLI for a bootloader,
			// and republishes each reply with a 400 ms pause; two straight silences drop the
			// address to 0.
			int searchSleepCounter = 0;
			int sendInterDelay_ms;

			menuPollCommandID = 1;
			if (isBootloader) menuPollCommandID = 12;

			ClearTxList();

			while (IsUpGUIType_UPGRADES() && downloadRunEnabled && !quitFlag)
			{
				if (isUnitUpgradeActive())
				{
					return;
				}

				if (GetASLMTx_busAddress() == 0)
				{
					return;
				}

				// Send Message
				if (menuPollCommandID == 12)
					requestASLCMD_cmd("BLI", GetASLMTx_busAddress(), false);
				else
					requestASLCMD_cmd("VER", GetASLMTx_busAddress(), false);
				
				ASLCmdMsg zendadorCmdMsg = AntiTerm.ComPort.GetASLCMD(300);
				if (isUnitUpgradeActive())
				{
					return;
				}

				if (GetASLMTx_busAddress() == 0)
				{
					return;
				}
				
				sendInterDelay_ms = 0;
				if (zendadorCmdMsg == null)
				{
					DoRunResponseTimeout();

					searchSleepCounter++;
					if (searchSleepCounter >= MENURETRYCOUNT_MAX)
					{
						SetASLMTx_busAddress(0);
						return;
					}
				}
				else
				{
					searchSleepCounter = 0;

					// New RX message
					if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_VER ||
						zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_BLI)
					{
						buildUnitInfo.Clear();
						buildUnitInfo.SetFromASLCMD(zendadorCmdMsg);
						// The invalid-code marker is applied after SetFromASLCMD, so the fresh
						// fields do not overwrite it.
						if (zendadorCmdMsg.GetMsg().IndexOf("Code=Not_Valid") >= 0)
							buildUnitInfo.setCodeInvalid(true);
						unitInfo = new UnitInfo(buildUnitInfo);
						newInfo(unitInfo);
						sendInterDelay_ms = 400;
					}
				}
				
				// process any remaining RX then give USB a chance to transfer a block of data.
				// Also allows earlier detection of USB unplug
				for (int ii = 0; ii < sendInterDelay_ms; ii += 100)
				{
					if (!IsUpGUIType_UPGRADES())
					{
						return;
					}

					if (GetASLMTx_busAddress() == 0)
					{
						return;
					}

					if (!downloadRunEnabled)
					{
						return;
					}

					if (quitFlag) return;
					try
					{
						System.Threading.Thread.Sleep(100);
					}
					catch (Exception) { }
				}
			}
		}

		void RunUnitUpgrade()
		{
			// For a multi-unit system the unit is first told to switch mode and given 200 ms. Up
			// to ten stale messages are then drained at 10 ms each, stopping at the first empty
			// read, before the upgrade text is written.
			ClearTxList();

			if (unitInfo.IsMultiUnit())
			{
				ASLCmdMsg msg = new ASLCmdMsg("#MOD,0,PBMENU", false, 0, 0);
				AntiTerm.TermTx.WriteString(msg.ToString());
				AntiTerm.TermTx.Write_Delay(200);
			}

			for (int ii = 0; ii < 10; ii++)
			{
				ASLCmdMsg msg = AntiTerm.ComPort.GetASLCMD(10);
				if (msg == null)
				{
					break;
				}
			}

			// Parse upgradeText to determine if it contains a Baud update
			string BL6_BAUD = "#REM,0,BL";
			int index = unitUpgradeText.IndexOf(BL6_BAUD);
			int line_bl6_baud = 0;
			// Searches for the marker followed by digits and a comma; a value of 6 or more on a
			// port that supports high speed selects the baud-switching path.
			if (index > 0)
			{
				index += BL6_BAUD.Length;
				
				char ch;
				// Accumulates decimal digits after the marker; for example "#REM,0,BL6," gives 6,
				// and the loop stops at the first non-digit, which is left in ch.
				while ((ch = unitUpgradeText[index++]) >= '0' && ch <= '9')
				{
					line_bl6_baud = line_bl6_baud * 10 + (ch - '0');
				}
				// Digits not followed by a comma, or a port without high-speed support, leave the
				// value at 0 so the text is sent plainly.
				if (ch != ',')
					line_bl6_baud = 0;
				if (!AntiTerm.ComPort.isHighSpeedSupported())
					line_bl6_baud = 0;
			}

			if (line_bl6_baud >= 6)
			{
				RunUnitUpgrade_BL6(unitUpgradeText);
			}
			else
			{
				AntiTerm.TermTx.WriteString(unitUpgradeText);
			}

			// Transfer is complete when buffers are empty
			bool transferDone = false;
			// Done when the transmit buffer is empty or the upgrade was cancelled by
			// stopUnitUpgrade; checked every 100 ms, and quitting also ends the wait.
			while (!transferDone && !quitFlag)
			{
				if (AntiTerm.TermTx.GetTotalToGo() == 0)
				{
					transferDone = true;
				}
				if (!isUnitUpgradeActive())
				{
					transferDone = true;
				}
				try
				{
					System.Threading.Thread.Sleep(100);
				}
				catch (Exception)
				{
				}
			}
			
			// Clearing the upgrade text lets Run return to normal polling on its next pass.
			AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
			stopUnitUpgrade();
			StatusMessage.Set(null);
		}

		void RunUnitUpgrade_BL6(string upgradeText)
		{
			// Splits the text at the first "#BLH,": the part before it is sent, then a BLI query,
			// then the rest at the baud rate reported in the reply.
			const string BLH = "#BLH,";

			int ind = upgradeText.IndexOf(BLH);
			if (ind >= 0)
			{
				AntiTerm.ComPort.ConnectASLCMD(TermSettings.GetActiveInstance(), 50);

				string pre = upgradeText.Substring(0, ind);
				string post = upgradeText.Substring(ind);
				AntiTerm.TermTx.WriteString(pre);
				AntiTerm.TermTx.WriteString("#BLI,0,M*54\r\n");

				// One VER arriving first is skipped and the next message is read within 100 ms.
				ASLCmdMsg blf_msg = AntiTerm.ComPort.GetASLCMD(DownloadControl.AUTODELAY_MS);
				if (blf_msg != null && blf_msg.GetASLCommandID() == ASLCommand.CMD_VER)
				{
					// Skip it
					blf_msg = AntiTerm.ComPort.GetASLCMD(100);
				}
				if (blf_msg != null && blf_msg.GetASLCommandID() == ASLCommand.CMD_BLI)
				{
					string baudRateText = blf_msg.GetArg(2);
					if (baudRateText != null)
					{
						// If the reply lacks a parsable integer in argument 2, the baud rate is
						// left unchanged and the rest of the text is still sent.
						try
						{
							int baudRate = Int32.Parse(baudRateText);
							AntiTerm.TermTx.Write_BaudChange(baudRate);
						}
						catch (Exception) {}
					}
				}
				AntiTerm.TermTx.WriteString(post);
				// The output is flushed before the baud reset, so the remainder goes out at the
				// changed rate.
				AntiTerm.TermTx.Write_FlushOutput();
				AntiTerm.TermTx.Write_BaudReset();
			}
			else
			{
				AntiTerm.TermTx.WriteString(upgradeText);
			}
		}

		/// <summary>
		/// Silence moves the controller's state on: headings advance, a units state moves to data,
		/// and otherwise a silence is counted and answered with a VER ping. A VER carrying headings
		/// feeds the bus view; a VER from address 1 with a different product records it and asks
		/// for fresh headings. Other messages go to the controller once a product ID is known.
		/// </summary>
		void RunBusMultiUnit()
		{
			ASLProductInfo tempProductInfo = new ASLProductInfo();
			int noResponseCount = 0;

			ClearTxList();
			multiUnitCurrentProduct = new ASLProductInfo();
			multiUnitControl.Reset();

			while (IsUpGUIType_MULTIUNIT() && downloadRunEnabled && !quitFlag)
			{
				ASLCmdMsg zendadorCmdMsg = AntiTerm.ComPort.GetASLCMD(300);
				if (!downloadRunEnabled || quitFlag)
					break;
				if (zendadorCmdMsg == null)
				{
					if (multiUnitControl.isHEADINGS())
					{
						// Special delay for headers
						multiUnitControl.Next_Headings();
					}
					else if (multiUnitControl.isUNITS())
					{
						multiUnitControl.SetState_DATA();
						noResponseCount = 0;
					}
					else
					{
						noResponseCount++;
						// The third straight silence, and each after it, clears the headings, the
						// product and the controller.
						if (noResponseCount > 2)
						{
							// Heal dropped connection
							busGUI.NewASLCmdHeadings(null);
							multiUnitCurrentProduct.Clear(false);
							busGUI.ProductChange(multiUnitCurrentProduct);
							multiUnitControl.Reset();
						}
						// No receive messages available, maintain ping
						//  and look for TX messages in bandwidth.
						// Send a VER to keep pinging the BUS.
						requestASLCMD_VER();
					}
					continue;
				}
				
				// New RX message
				noResponseCount = 0;
				if (zendadorCmdMsg.GetASLCommandID() == ASLCommand.CMD_VER)
				{
					if (zendadorCmdMsg.IsHDGS())
					{
						// Header Received
						busGUI.NewASLCmdMsg(zendadorCmdMsg);
						requestASLCMD_cmd("VER", 1, false);
					}
					else
					{
						if (zendadorCmdMsg.GetBusAddress() == 1)
						{
							tempProductInfo.SetFromASLCMD(zendadorCmdMsg);
							
							// Check if product is new
							if (!tempProductInfo.IsEqual(multiUnitCurrentProduct))
							{
								multiUnitCurrentProduct.Set(tempProductInfo);
								
								// Force HDGS header update to follow in next receive message
								busGUI.ProductChange(multiUnitCurrentProduct);
								// continue skips Process_VER, so this reply is not counted as unit
								// data.
								requestASLCMD_cmd("VER", 1, true);
								continue;
							}
						}
						
						// Critical issue is not to periodically flip the Headings state
						//  as this can cause other SN to not be displayed
						if (!multiUnitControl.isHEADINGS())
						{
							multiUnitControl.Process_VER(zendadorCmdMsg);
						}
					}
					continue;
				}
				
				// Check if we should get new Headers
				if (multiUnitCurrentProduct.GetASLConfig().GetProductID() == 0)
				{
					// Invalidate status
					// Delete headers
					busGUI.NewASLCmdHeadings(null);
					multiUnitCurrentProduct.Clear(false);
					busGUI.ProductChange (multiUnitCurrentProduct);
					multiUnitControl.Reset();
					continue;
				}
				
				{
					// Active Monitoring
					multiUnitControl.ProcessASLCmdMsg(zendadorCmdMsg);
				}
			}
			// On exit the controller is reset and the headings are removed from the view.
			multiUnitControl.Reset();
			busGUI.NewASLCmdHeadings(null);
		}

		void AddNewMenu(ASLMenu zendadorMenu)
		{
			// Called from NewChar on the receive path while the worker pops entries, hence the
			// lock.
			lock (menuList)
			{
				menuList.Add(zendadorMenu);
			}
		}

		/// <summary>
		/// Pops the oldest menu and drops it if incomplete, then drops leading entries with a null
		/// or "#BLE," title, stopping at the first other one. Handling is chosen by menu type, with
		/// types 2 and 3 depending on the view. Pending is cleared at the end, and the result is
		/// false unless a nested bus loop ran.
		/// </summary>
		bool DoRunNewMenu()
		{
			ASLMenu zendadorMenu = null;
			lock (menuList)
			{
				// Pop a new completed answer off the Menu stack
				if (menuList.Count > 0)
				{
					zendadorMenu = menuList[0];
					menuList.RemoveAt(0);
					if (!zendadorMenu.IsComplete())
					{
						zendadorMenu.Clear();
						zendadorMenu = null;
					}
				}
				// Throw away any BLE menus, we only process these in ASLCMD mode
				while (menuList.Count > 0)
				{
					string title = menuList[0].GetTitle();
					if (title == null || title.StartsWith("#BLE,"))
					{
						menuList.RemoveAt(0);
						continue;
					}
					break;
				}
			}
			if (zendadorMenu != null)
			{
				if (zendadorMenu.GetMenuType() == 1)
				{
					isXModemUnlock = false;
					unitInfo.Add((ASLMenu_MAIN)zendadorMenu);
					// Shorten Tx/Rx idle detection delay for our ASLMTx2 Download,
					//   we found a BL only system.
					int productID = unitInfo.GetProductID();
					// After the address is set, RunMenu returns at its next check and Run enters
					// bus polling.
					if (productID == 17 ||
					    productID == 22)
					{
						SetASLMTx_busAddress(1);
					}
					if (IsUpGUIType_UPGRADES() || IsUpGUIType_DOWNLOADS())
					{
						string title = zendadorMenu.GetTitle();
						// A main menu that did not come from a "#VER" reply restarts the retry
						// cycle, so keystroke polling continues while the unit answers with menus.
						if (title != null && !title.StartsWith("#VER"))
						{
							menuRetryCounter = 0;
							menuPollCommandID = 1;
						}
					}
					// A locked unit in the upgrades view has its queue replaced by a single unlock
					// request.
					if (IsUpGUIType_UPGRADES() && unitInfo.IsMenuLocked())
					{
						// 1. Send a BREAK to clear anything already in the ZENDADOR unit
						// 2. Send an "L" as an UNLOCK Request
						string cmd = "\u0018\u001BL";
						MenuRequest menuRequest = new MenuRequest(1, cmd);
						lock (txList)
						{
							txList.Clear();
							txList.Add(menuRequest);
						}
					}
					newInfo(unitInfo);
				}
				else if (zendadorMenu.GetMenuType() == 4)
				{
					if (IsUpGUIType_DOWNLOADS())
					{
						isXModemUnlock = false;
						unitInfo.Add((ASLMenu_PLAYBACK)zendadorMenu);
						newInfo(unitInfo);
					}
				}
				else if (zendadorMenu.GetMenuType() == 5)
				{
					// For type 5 the title holds the command line itself, parsed into an
					// ASLCmdMsg.
					ASLCmdMsg msg = new ASLCmdMsg(zendadorMenu.GetTitle(), false, 0, 0);
					if (IsUpGUIType_UPGRADES())
					{
						// A reply from above address 1 during first-address polling is treated as
						// a single unit at that address; after a BLI has set the scan address to
						// 2, it instead starts a full scan from address 1.
						if (msg.GetBusAddress() > 1)
						{
							if (multiUnitScanAddress == 1)
							{
								SetASLMTx_busAddress(msg.GetBusAddress());
								if (AntiTerm.ComPort.GetComMode() != 6)
									AntiTerm.ComPort.ConnectASLCMD(TermSettings.GetActiveInstance(), 50);
								SetEnable(true, false);
								RunBusUpgradeSingle(msg.GetASLCommandID() == ASLCommand.CMD_BLI);
							}
							else
							{
								// Setup multiunit system
								multiUnitScanAddress = 1;
								menuPollCommandID = 1;
								menuRequestPending = null;
								SetASLMTx_busAddress(1);
								if (AntiTerm.ComPort.GetComMode() != 6)
									AntiTerm.ComPort.ConnectASLCMD(TermSettings.GetActiveInstance(), 50);
								SetEnable(true, false);
								RunBusUpgrades();
							}
							return true;
						}
						if (msg.GetArg(0).Equals("#VER"))
						{
							if (unitInfo.SetFromASLCMD(msg))
							{
								if (unitInfo.IsMultiUnit())
								{
									SetASLMTx_busAddress(1);
								}
								else if (!unitInfo.IsRunningBootloader())
								{
									newInfo(unitInfo);
								}
							}
						}
						else if (msg.GetArg(0).Equals("#BLV"))
						{
							unitInfo.SetFromASLCMD(msg);
						}
						else if (msg.GetArg(0).Equals("#BLI"))
						{
							if (unitInfo.SetFromASLCMD(msg))
							{
								newInfo(unitInfo);
							}
							// Setting scan address 2 makes the next poll "#VER,2"; silence there
							// sends RunMenu back to address 1 with BLI.
							menuRetryCounter = MENURETRYCOUNT_MAX;
							menuPollCommandID = 1;
							multiUnitScanAddress = 2;
						}
						else
						{
							// Maxing the counter makes the next poll an ASL command without
							// keystrokes first.
							menuRetryCounter = MENURETRYCOUNT_MAX;
							menuPollCommandID = 1;
							if (unitInfo.SetFromASLCMD(msg))
							{
								newInfo(unitInfo);
							}
						}
					}
					else if (IsUpGUIType_DOWNLOADS())
					{
						if (msg.GetArg(0).Equals("#VER"))
						{
							if (unitInfo.SetFromASLCMD(msg))
							{
								if (unitInfo.IsMultiUnit())
								{
									SetASLMTx_busAddress(1);
								}
								else if (!unitInfo.IsRunningBootloader())
								{
									newInfo(unitInfo);
								}
							}
						}
						else if (msg.GetArg(0).Equals("#BLV"))
						{
							unitInfo.SetFromASLCMD(msg);
						}
						else if (msg.GetArg(0).Equals("#BLI"))
						{
							// A BLI in the downloads view adopts the reply's bus address, which
							// switches Run to bus polling when nonzero.
							SetASLMTx_busAddress(msg.GetBusAddress());
							if (unitInfo.SetFromASLCMD(msg))
							{
								newInfo(unitInfo);
							}
						}
						else
						{
							menuRetryCounter = MENURETRYCOUNT_MAX;
							menuPollCommandID = 1;
						}
					}
				}
				else if (IsUpGUIType_DOWNLOADS())
				{
					// In the downloads view, types 3 and 2 are handled only as replies to a
					// request this code sent.
					if (menuRequestPending != null)
					{
						if (zendadorMenu.GetMenuType() == 3)
						{
							unitInfo.SetMenuUnlockActive(true);
							newInfo(unitInfo);
						}
						else if (zendadorMenu.GetMenuType() == 2)
						{
							doRunUnlock();
						}
					}
				}
				else if (IsUpGUIType_UPGRADES())
				{
					if (zendadorMenu.GetMenuType() == 3)
					{
						// The unit is rebuilt from the global connected product, then marked
						// locked with the unlock prompt active.
						unitInfo.Clear();
						((ASLProductInfo)unitInfo).Set(ASLProductInfo.GetCurrentConnectedProduct());
						unitInfo.SetMenuLocked(true);
						unitInfo.SetMenuUnlockActive(true);
						newInfo(unitInfo);
					}
					else if (zendadorMenu.GetMenuType() == 2)
					{
						// A yes/no prompt in the upgrades view is answered "Y", replacing anything
						// queued.
						const string YES = "Y";
						MenuRequest menuRequest = new MenuRequest(1, YES);
						lock (txList)
						{
							txList.Clear();
							txList.Add(menuRequest);
						}
					}
				}
				if (zendadorMenu != null)
					zendadorMenu.Clear();
			}
			menuRequestPending = null;
			return false;
		}

		void DoRunResponseTimeout()
		{
			// A missed reply forgets the unit and publishes the cleared info.
			unitInfo.Clear();
			newInfo(unitInfo);
		}

		void DoRunTxNext()
		{
			// Reset first so an empty queue leaves pending at null, which RunMenu reads as nothing
			// outstanding.
			menuRequestPending = null;
			lock (txList)
			{
				if (txList.Count > 0)
				{
					menuRequestPending = txList[0];
					txList.RemoveAt(0);
				}
			}
			if (menuRequestPending != null)
			{
				string cmd = menuRequestPending.getCommand();
				AntiTerm.TermTx.WriteString(cmd);
			}
		}

		// Request ASLMenu_MAIN
		void requestMenu_MAIN()
		{
			// With a nonzero bus address a VER is written at once rather than queued.
			if (GetASLMTx_busAddress() != 0)
			{
				requestASLCMD_VER();
				return;
			}

			MenuRequest menuRequest = null;
			string cmd = "\u0018\u001B\u001B\u001B\u001B\u001B\u001B\t?\t?\t?\t? ";
			//  BREAK BREAK BREAK BREAK BREAK
			//      TAB  ? TAB  ? TAB - this activates the Serial Row, on Corrupted flash its all we can do
			//         SPACE - this idles PLAYBACK break out if the unit is found in that state
			if (IsUpGUIType_UPGRADES() && ASLProductInfo.GetCurrentConnectedProduct().IsMenuLocked())
			{
				cmd = " "; // Equal to break indicator
				menuRequest = new MenuRequest(3, cmd);
			}
			else
			{
				if (IsUpGUIType_UPGRADES() || IsUpGUIType_DOWNLOADS())
				{
					// Each call in upgrades or downloads counts one retry. From counter 0 and
					// command 1: the first call sends keystrokes, the second reaches 2 and sends
					// "#VER,1" then switches to 12, and each later call stays at 2 and sends
					// "#BLI,1". Product 16 uses the "#BLV,0"/"#BLI,0" forms instead. Other views
					// always send keystrokes.
					menuRetryCounter++;
					if (menuRetryCounter >= MENURETRYCOUNT_MAX)
					{
						menuRetryCounter = MENURETRYCOUNT_MAX;
						switch (menuPollCommandID)
						{
						case 1:
							{
								ASLCmdMsg msg;
								if (unitInfo.GetProductID() == 16)
									msg = new ASLCmdMsg("#BLV,0", false, 0, 0);
								else
									msg = new ASLCmdMsg("#VER," + multiUnitScanAddress, false, 0, 0);
								menuRequest = new MenuRequest(5, msg.ToString());
								menuPollCommandID = 12;
							}
							break;
						case 12:
							{
								ASLCmdMsg msg;
								if (unitInfo.GetProductID() == 16)
									msg = new ASLCmdMsg("#BLI,0", false, 0, 0);
								else
									msg = new ASLCmdMsg("#BLI," + multiUnitScanAddress, false, 0, 0);
								menuRequest = new MenuRequest(5, msg.ToString());
							}
							break;
						}
					}
				}
				if (menuRequest == null)
				{
					menuRequest = new MenuRequest(1, cmd);
				}
			}
			if (menuRequest != null)
			{
				lock (txList)
				{
					txList.Add(menuRequest);
				}
			}
		}

		// Request ASLMenu_PLAYBACK
		void requestMenu_PLAYBACK()
		{
			// Replaces the queue with a single "P" request of type 4.
			const string PLAY = "P";
			MenuRequest menuRequest = new MenuRequest(4, PLAY);
			lock (txList)
			{
				txList.Clear();
				txList.Add(menuRequest);
			}
		}

		// Request ASLMenu_UNLOCK
		void doRunUnlock()
		{
			// Setting isXModemUnlock stops RunMenu queuing main-menu polls until a main or
			// playback menu clears it; the view is refreshed without changing the global current
			// unit.
			isXModemUnlock = true;
			// Give Unlock Request Priority
			const string NO = "Y";
			MenuRequest menuRequest = new MenuRequest(3, NO);
			lock (txList)
			{
				// Preempt menu request
				txList.Add(menuRequest);
			}

			// This is the menu we will get after we unlock the ASLMTx2, notify so
			//   we can update the GUI
			if (IsUpGUIType_DOWNLOADS())
			{
				upGUI.NewUnitInfo(unitInfo);
			}
		}

		// Request ZENDADOR Command VER,busAddress
		void requestASLCMD_VER()
		{
			requestASLCMD_cmd("VER");
		}

		// Request ZENDADOR Command DIR,busAddress
		void requestASLCMD_DIR()
		{
			requestASLCMD_cmd("DIR");
		}

		// Request ZENDADOR Command MOD,busAddress
		void requestASLCMD_MOD()
		{
			requestASLCMD_cmd("MOD");
		}

		// Request ZENDADOR Command BLI,busAddress
		void requestASLCMD_BLI()
		{
			requestASLCMD_cmd("BLI");
		}

		// Request ZENDADOR Command STG,busAddress,LOCK
		void requestASLCMD_STG()
		{
			// The address is read at send time; ?. skips the send when TermTx is null.
			string stgReq = "#STG," + GetASLMTx_busAddress() + ",LOCK";
			ASLCmdMsg msg = new ASLCmdMsg(stgReq, false, 0, 0);
			AntiTerm.TermTx?.WriteASLCMD(msg);
		}

		// Request ZENDADOR Command cmd,busAddress
		void requestASLCMD_cmd(string cmd)
		{
			requestASLCMD_cmd(cmd, GetASLMTx_busAddress(), false);
		}

		// Request ZENDADOR Command cmd,busAddress[,"HDGS"]
		void requestASLCMD_cmd(string cmd, int busAddress, bool isHDGS)
		{
			// For example, cmd "VER", address 3 and isHDGS true give "#VER,3,HDGS".
			string message = "#" + cmd + "," + busAddress;
			if (isHDGS)
				message += ",HDGS";
			ASLCmdMsg msg = new ASLCmdMsg(message, false, 0, 0);
			AntiTerm.TermTx?.WriteASLCMD(msg);
		}

		// Process ZENDADOR Command VER,busAddress message
		void do_aslcmd_msg_VER(ASLCmdMsg zendadorCmdMsg, UnitInfo unitInfo)
		{
			// A reply from another address clears and publishes the passed info, which in RunBus
			// is buildUnitInfo; RunBus still goes on to request DIR or BLI.
			if (zendadorCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
			{
				// Wrong address, ignore this message
				unitInfo.Clear();
				newInfo(unitInfo);
				return;
			}
			unitInfo.SetFromASLCMD(zendadorCmdMsg);
		}

		// Process ZENDADOR Command DIR,busAddress message
		void do_aslcmd_msg_DIR(ASLCmdMsg zendadorCmdMsg, UnitInfo unitInfo)
		{
			// Replies from other addresses leave the info unchanged.
			if (zendadorCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
			{
				// Wrong address, ignore this message
				return;
			}
			unitInfo.SetFromASLCMD(zendadorCmdMsg);
		}

		// Process ZENDADOR Command MOD,busAddress message
		void do_aslcmd_msg_MOD(ASLCmdMsg zendadorCmdMsg, UnitInfo unitInfo)
		{
			if (zendadorCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
			{
				// Wrong address, ignore this message
				return;
			}

			// Needs more than two arguments; argument 2 is passed as the run-mode text.
			if (zendadorCmdMsg.GetArgC() > 2)
			{
				string modType = zendadorCmdMsg.GetArg(2);
				unitInfo.GetElsaLixRunMode().Set(modType);
			}
		}

		// Process ZENDADOR Command STG,busAddress message
		void do_aslcmd_msg_STG(ASLCmdMsg zendadorCmdMsg, UnitInfo unitInfo)
		{
			if (zendadorCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
			{
				// Wrong address, ignore this message
				return;
			}

			// Needs more than three arguments; only "LOCK" with "ON" sets the lock, and nothing
			// here clears it, which happens in RunBus on an STG error reply. Exceptions from
			// reading the arguments are swallowed.
			if (zendadorCmdMsg.GetArgC() > 3)
			{
				try
				{
					if (zendadorCmdMsg.GetArg(2).Equals("LOCK") && zendadorCmdMsg.GetArg(3).Equals("ON"))
					{
						unitInfo.SetMenuLocked(true);
					}
				}
				catch (Exception) {}
			}
		}

		// Process ZENDADOR Command BLI,busAddress message
		void do_aslcmd_msg_BLI(ASLCmdMsg zendadorCmdMsg, UnitInfo unitInfo)
		{
			// Same address filter as DIR, then the fields are taken from the BLI reply.
			if (zendadorCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
			{
				// Wrong address, ignore this message
				return;
			}
			unitInfo.SetFromASLCMD(zendadorCmdMsg);
		}
	}
}
