/*
 * Runs a background worker that keeps polling a connected unit over the serial port and publishes
 * what it learns as a UnitInfo to whichever GUI card is active. In single-unit mode (bus address
 * 0) it sends keystroke menu requests; characters fed to NewChar are assembled into menus and
 * queued on menuList, and the worker consumes them in RunMenu. Outgoing requests wait on txList
 * and are sent one per pass, with menuRequestPending marking the one awaiting a reply. With a
 * non-zero bus address it exchanges ASL command messages instead, using RunBus, RunBusUpgrades or
 * RunBusMultiUnit depending on the card. Other threads steer the worker through volatile flags and
 * Monitor.PulseAll on this object, and stopping a transfer can leave an erase request that the
 * worker carries out on its next pass.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using CalroLor;
using GarviTec;
using ALDirEntry = GarviTec.ALDirEntry;


namespace Main
{
    /// <summary>
    /// Takes terminal characters through IF_ASLTermFeed and product notifications through
    /// IF_NotifyProductChange. Constructing an instance also starts the worker task, so it begins
    /// reacting to SetEnable right away.
    /// </summary>
    class UploadControl : IF_ASLTermFeed, IF_NotifyProductChange
    {
        /// <summary>
        /// Base wait in milliseconds for each RunMenu pass. When a request is outstanding, RunMenu
        /// adds time for the reply to arrive.
        /// </summary>
        public const long AUTODELAY_MS = 200;

        private UploadsGUI      uploadsGUI;
        private UpgradesGUI     upgradesGUI;
        private BusGUI          busGUI;
        /// <summary>
        /// Refers to one of the three GUIs above, chosen by NewActiveCard. The IsUpGUIType_* checks
        /// and newInfo all go through this field.
        /// </summary>
        private UpGUI           upGUI;
        /// <summary>
        /// unitInfo is the state shown to the GUI. buildUnitInfo collects bus replies across
        /// several messages before they are published.
        /// </summary>
        private UnitInfo        unitInfo, buildUnitInfo ;
        /// <summary>
        /// Collects characters from NewChar until AddChar reports a complete block. It is cleared
        /// after each block is classified.
        /// </summary>
        private ASLMenu         aslMenu;
        /// <summary>
        /// FIFO of outgoing requests, locked on itself because it is filled from caller threads and
        /// drained by the worker. DoRunTxNext sends one entry per call.
        /// </summary>
        private List<MenuRequest>   txList;
        /// <summary>
        /// FIFO of classified menus from the feed thread (AddNewMenu) to the worker (DoRunNewMenu),
        /// locked on itself.
        /// </summary>
        private List<ASLMenu>       menuList; 
        /// <summary>
        /// The request most recently written and not yet answered; null means nothing is
        /// outstanding. It lengthens the RunMenu wait, and it controls whether RequestUnlock pulses
        /// and whether RunMenu queues another main-menu poll.
        /// </summary>
        private MenuRequest menuRequestPending;

        // Multibus
        private MultiBusControl multiBusControl;
        /// <summary>
        /// Null until RunBusMultiUnit first runs, which is why MultiBusRestart checks it before
        /// use.
        /// </summary>
        private ASLProductInfo  multiBusCurrentProduct;

        /// <summary>
        /// In upgrades mode requestMenu_MAIN counts menu attempts in menuRetryCounter and switches
        /// to a #VER request once the count reaches this limit. RunBusUpgrades uses the same limit
        /// for consecutive unanswered VERs.
        /// </summary>
        private const int   MENURETRYCOUNT_MAX = 2;
        private int menuRetryCounter;
        
        // Flags
        private volatile bool uploadRunEnabled;
        /// <summary>
        /// Set by doRunUnlock and cleared when a main or playback menu arrives. While it is set,
        /// RunMenu does not queue further main-menu polls.
        /// </summary>
        private volatile bool isXModemUnlock;
        /// <summary>
        /// Erase option captured when a transfer starts and consumed by the matching Stop method.
        /// </summary>
        private volatile bool eraseAfterTransfer;
        /// <summary>
        /// Snapshot of the unit taken when a transfer stopped. The worker erases it (uploads card
        /// only) and then sets it back to null.
        /// </summary>
        private volatile UnitInfo unitInfoEraseRequest;
        /// <summary>
        /// Once set, nothing in this class clears it, and Run ends when it next checks it.
        /// </summary>
        private volatile bool quitFlag;
        private UploadControlBusUpdate uploadControlBusUpdate = new UploadControlBusUpdate();

        // 0 for single unit mode
        // else bus OUTPUT address
        private int ASLMTx_busAddress;

        /// <summary>
        /// Last card passed to NewActiveCard, so that reselecting the same card does not reset the
        /// bus address or unit state.
        /// </summary>
        private AntiTerm.MainCards currentCard;

        /// <summary>
        /// Every field the worker reads is assigned before the task is started. upGUI defaults to
        /// the uploads GUI so the IsUpGUIType_* checks work before any card is chosen.
        /// </summary>
        public UploadControl()
        {
            uploadRunEnabled    = false;
            isXModemUnlock      = false;

            ASLMTx_busAddress = 0;
            eraseAfterTransfer = false;
            unitInfoEraseRequest = null;

            menuRequestPending = null;
            txList      = new List<MenuRequest>();
            menuList    = new List<ASLMenu>();

            unitInfo        = new UnitInfo();
            buildUnitInfo   = new UnitInfo();

            aslMenu = new ASLMenu(this);

            uploadsGUI  = new UploadsGUI(this);
            upgradesGUI = new UpgradesGUI();
            busGUI      = new BusGUI();

            upGUI       = uploadsGUI;

            multiBusControl = new MultiBusControl(this, busGUI);



            // The worker starts with uploadRunEnabled false, so it blocks in Run's Monitor.Wait
            // until SetEnable(true, ...) or Quit pulses this object.
            Task task = new Task(Run);
            task.Start();
        }


        /// <summary>
        /// quitFlag is set before the pulse so that a worker woken from Monitor.Wait sees it and
        /// leaves Run. PulseAll must be called while holding the lock on this.
        /// </summary>
        public void Quit()
        {
            quitFlag = true;
            uploadRunEnabled = false;
            lock (this)
            {
                System.Threading.Monitor.PulseAll(this);
            }
        }


        /// <summary>
        /// Points upGUI at the GUI for the new card and decides whether the worker should run. The
        /// side effects run only when the card actually changes: Upgrades forces single-unit mode
        /// and publishes an empty UnitInfo, and bus control forces bus address 1. Any other card
        /// passes false to SetEnable, which clears the queues and idles the worker.
        /// </summary>
        public void NewActiveCard(AntiTerm.MainCards newCard)
        {
            bool enable = false;
            switch (newCard)
            {
                case AntiTerm.MainCards.CARD_UPLOADS:
                    upGUI = uploadsGUI;
                    // The uploads card refreshes its bus-address display on every selection, even
                    // when the same card is selected again.
                    BusAddressChanged();
                    enable = true;
                    break;

                case AntiTerm.MainCards.CARD_UPGRADES:
                    upGUI = upgradesGUI;
                    if (currentCard != newCard)
                    {
                        menuRetryCounter = 0;
                        // Resetting to address 0 makes a running bus loop return at its next
                        // check, and Run then enters menu scanning.
                        SetASLMTx_busAddress(0);
                        BusAddressChanged();
                        unitInfo.Clear();
                        newInfo(unitInfo);
                    }
                    enable = true;
                    break;




                case AntiTerm.MainCards.CARD_ASLCMDBUS:
                    upGUI = busGUI;
                    if (currentCard != newCard)
                    {
                        // Setting a non-zero address makes Run pick RunBusMultiUnit on its next
                        // pass, because the bus-control GUI is now active.
                        SetASLMTx_busAddress(1);
                    }
                    enable = true;
                    break;
                default:
                    break;
            }
            // requestMenu is true, so switching from disabled to enabled also queues an initial
            // main-menu (or VER) request.
            AntiTerm.UploadControl.SetEnable(enable, true);
            currentCard = newCard;
        }

        public UploadsGUI GetUploadsGUI()
        {
            return uploadsGUI;
        }
        public UpgradesGUI GetUpgradesGUI()
        {
            return upgradesGUI;
        }
        public BusGUI GetBusGUI()
        {
            return busGUI;
        }

        public MultiBusControl GetMultiBusControl()
        {
            return multiBusControl;
        }

        /// <summary>
        /// Has an effect only on the bus-control card and only after RunBusMultiUnit has created
        /// the product. Clearing it means the next master #VER reply in RunBusMultiUnit is compared
        /// against an empty product.
        /// </summary>
        public void MultiBusRestart()
        {
            if (multiBusCurrentProduct!=null && IsUpGUIType_BUSCONTROL())
            {
                multiBusCurrentProduct.Clear();
            }
        }

        public bool IsUpGUIType_UPLOADS()
        {
            return upGUI.isUpGUIType(UpGUI.UPGUITYPE.UPLOADS);
        }

        public bool IsUpGUIType_UPGRADES()
        {
            return upGUI.isUpGUIType(UpGUI.UPGUITYPE.UGRADES);
        }

        public bool IsUpGUIType_BUSCONTROL()
        {
            return upGUI.isUpGUIType(UpGUI.UPGUITYPE.BUSCONTROL);
        }

        /// <summary>
        /// True only for a valid unit whose product ID is 16, 20 or 23. An invalid unit returns
        /// false without its product ID being read.
        /// </summary>
        public bool IsEraseSupported(UnitInfo unitInfo)
        {
            if (unitInfo.IsValid())
            {
                int productID = unitInfo.GetASLConfig().GetProductID();
                if (productID == 16 || 
                    productID == 20 || 
                    productID == 23)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a real change of state does any work. Enabling can queue a first poll, and
        /// disabling drops every queued and parsed menu. menuRequestPending is cleared on any
        /// disable call, even a repeated one. The pulse is sent in every case, so a worker blocked
        /// in Run re-checks the flags. Run itself calls SetEnable(true, false) on each pass, which
        /// then only pulses.
        /// </summary>
        public void SetEnable(bool state, bool requestMenu)
        {
            bool redraw = false;

            if (state)
            {
                if (uploadRunEnabled == false)
                {
                    uploadRunEnabled = true;
                    if (requestMenu)
                    {
                        requestMenu_MAIN();
                    }
                    redraw = true;
                }
            }
            else
            {
                if (uploadRunEnabled)
                {
                    uploadRunEnabled = false;
                    lock (txList)
                        txList.Clear();
                    lock (menuList)
                        menuList.Clear();
                    redraw = true;
                }

                // Dropping the pending request means a later RunMenu pass does not treat the
                // silence as a response timeout.
                menuRequestPending = null;
            }
            // Monitor.PulseAll throws unless the caller holds the lock, so it is wrapped in
            // lock(this). Any exception is ignored.
            lock (this)
            {
                try
                {
                    System.Threading.Monitor.PulseAll(this);
                }
                catch (Exception)
                {
                }
            }
            // The GUI is redrawn only when the enable state actually changed.
            if (redraw)
            {
                newInfo(unitInfo);
            }
        }


        public int GetASLMTx_busAddress()
        {
            return ASLMTx_busAddress;
        }

        /// <summary>
        /// 0 selects single-unit menu scanning; any other value is the bus address used in ASL
        /// commands. A change is picked up by the running loop at its next check, and nothing is
        /// sent from here. Callers call BusAddressChanged when the uploads GUI must be told.
        /// </summary>
        public void SetASLMTx_busAddress(int busAddress)
        {
            ASLMTx_busAddress = busAddress;
        }

        /// <summary>
        /// Only the uploads GUI shows the bus address, so only that card gets an update, handed to
        /// InvokeLater with the main form.
        /// </summary>
        public void BusAddressChanged()
        {
            if (IsUpGUIType_UPLOADS())
            {
                new InvokeLater(AntiTerm.MainForm, uploadControlBusUpdate);
            }
        }

        /// <summary>
        /// Sleeps in 100 ms steps and drops any remainder, so 250 gives 2 steps (200 ms) and
        /// anything under 100 does not wait at all. It stops early when the card leaves bus
        /// control, the worker is disabled or quit is requested.
        /// </summary>
        public void MultiBusDelay(int delay_ms)
        {
            for (int i = 0; i < delay_ms / 100; i++)
            {
                if (IsUpGUIType_BUSCONTROL()==false || IsUploadRunEnabled()==false)
                {
                    break;
                }
                try
                {
                    System.Threading.Thread.Sleep(100);
                }
                catch (Exception)
                {
                }
                if (quitFlag)
                {
                    break;
                }
            }
        }

        
        /// <summary>
        /// Always asks the uploads GUI, whichever card is active.
        /// </summary>
        public UploadOptions GetUploadOptions(int transferType)
        {
            UploadOptions uploadOptions = uploadsGUI.GetUploadOptions(transferType);
            return uploadOptions;
        }

        /// <summary>
        /// Disables the worker first, which empties both queues, so no menu polling reaches the
        /// port while the XModem transfer owns it.
        /// </summary>
        public void StartXModem(BufferedOutputStream bos, IF_NotifyUploadChange notifyUploadChange, UploadOptions uploadOptions)
        {
            eraseAfterTransfer = uploadOptions.EraseMedia;
            SetEnable(false, false);
            AntiTerm.ComPort.ConnectXModem(TermSettings.GetActiveInstance(), bos, notifyUploadChange, uploadOptions.StripXModemZs);
        }
        
        /// <summary>
        /// unitInfo is copied before reconnecting and re-enabling, because the worker may clear
        /// unitInfo afterwards. The erase then targets the unit that was connected during the
        /// transfer. The erase is queued only when the caller allows it and the transfer was
        /// started with EraseMedia; the option is reset either way.
        /// </summary>
        public void StopXModem(bool allowErase)
        {
            UnitInfo info = new UnitInfo(unitInfo);
            AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
            SetEnable(true, false);
            if (allowErase)
            {
                if (eraseAfterTransfer)
                {
                    unitInfoEraseRequest = info;
                }
            }
            eraseAfterTransfer = false;
        }


        /// <summary>
        /// Same sequence as StartXModem, but the bus address and rate-negotiation options from
        /// UploadOptions go to the ASLMTX connection.
        /// </summary>
        public void StartASLMTX(BufferedOutputStream bos, IF_NotifyUploadChange notifyUploadChange, UploadOptions uploadOptions)
        {
            int busAddress = uploadOptions.BusAddress;
            bool negotiateRate = uploadOptions.NegotiateMaxRate;
            eraseAfterTransfer = uploadOptions.EraseMedia;
            SetEnable(false, false);
            AntiTerm.ComPort.ConnectASLMTX(TermSettings.GetActiveInstance(), bos, notifyUploadChange, busAddress, negotiateRate);
        }

        /// <summary>
        /// Mirrors StopXModem: snapshot, reconnect as terminal, re-enable, then queue an erase only
        /// if it is allowed and was requested.
        /// </summary>
        public void StopASLMTX(bool allowErase)
        {
            UnitInfo info = new UnitInfo(unitInfo);
            AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
            SetEnable(true, false);

            if (allowErase)
            {
                if (eraseAfterTransfer)
                {
                    unitInfoEraseRequest = info;
                }
            }
            eraseAfterTransfer = false;
        }




        /// <summary>
        /// A null argument means the current unitInfo. Units that fail IsEraseSupported are
        /// ignored. A short pause comes before the command is written.
        /// </summary>
        public void EraseMedia(UnitInfo unitInfo)
        {
            if (unitInfo == null)
            {
                unitInfo = this.unitInfo;
            }
            if (IsEraseSupported(unitInfo))
            {
                try
                {
                    System.Threading.Thread.Sleep(100);
                }
                catch (Exception)
                {
                }
                {
                    int busAddress = unitInfo.GetBusAddress();

                    // On a bus unit the erase is sent as an ASL command with the unit's address;
                    // address 2, for example, gives "#ERA,2,ERASE". Nothing is sent if there is no
                    // port.
                    if (busAddress > 0)
                    {
                        ComPort comPort = AntiTerm.ComPort;
                        if (comPort != null)
                        {
                            string cmd = "#ERA," + busAddress + ",ERASE";
                            ASLCmdMsg aslCmdMsg_request = new ASLCmdMsg(cmd, false);
                            comPort.WriteASLCMD(aslCmdMsg_request);
                        }
                    }
                    else
                    {
                        ComPort comPort = AntiTerm.ComPort;
                        if (comPort != null)
                        {
                            comPort.WriteString("");
                        }
                    }
                }
            }
        }



        /// <summary>
        /// Appends an unlock request behind any already queued, so it goes out after them in
        /// DoRunTxNext order.
        /// </summary>
        public void RequestUnlock()
        {
            MenuRequest menuRequestUnlock;

            // request "unlock"
            menuRequestUnlock = new MenuRequest(MenuRequest.MENUREQUEST_UNLOCK, "L");
            lock (txList)
            {
                txList.Add(menuRequestUnlock);
            }

            // The pulse is sent only when no request is outstanding; it wakes a worker blocked in
            // Monitor.Wait on this object.
            if (menuRequestPending == null)
            {
                lock (this)
                {
                    try
                    {
                        System.Threading.Monitor.PulseAll(this);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        public bool IsUploadRunEnabled()
        {
            // Reports false once quit is requested, even if the enable flag is still set.
            return uploadRunEnabled && !quitFlag;
        }

        public bool IsXModemUnlock()
        {
            return isXModemUnlock;
        }

        /// <summary>
        /// IsFound and IsSearching are exact opposites, both decided by unitInfo.IsValid().
        /// </summary>
        public bool IsFound()
        {
            return unitInfo.IsValid();
        }

        public bool IsSearching()
        {
            return unitInfo.IsValid()==false;
        }

        /// <summary>
        /// True while the port reports either an XModem or an ASLMTX transfer.
        /// </summary>
        public bool IsUploading()
        {
            if (AntiTerm.ComPort.IsXModemTransfer())
            {
                return true;
            }
            if (AntiTerm.ComPort.IsASLMTXTransfer())
            {
                return true;
            }
            return false;
        }


        public IF_NotifyUploadChange GetNotifyUploadChange()
        {
            return uploadsGUI.GetNotifyUploadChange();
        }




        //
        // IF_ASLTermFeed
        //
        public void NewChar(char ch)
        {
            bool flag;

            // AddChar returning true marks the point where the accumulated text is classified and
            // queued. The checks run in order MAIN, YESNO, UNLOCK, ASLCMD, with a generic ASLMenu
            // as the fallback, so the first matching type wins.
            flag = aslMenu.AddChar(ch);
            if (flag)
            {
                if (ASLMenu_MAIN.MenuTypeCheck(aslMenu))
                {
                    AddNewMenu(new ASLMenu_MAIN(this, aslMenu));
                }
                else if (ASLMenu_YESNO.MenuTypeCheck(aslMenu))
                {
                    AddNewMenu(new ASLMenu_YESNO(this, aslMenu));
                }
                else if (ASLMenu_UNLOCK.MenuTypeCheck(aslMenu))
                {
                    AddNewMenu(new ASLMenu_UNLOCK(this, aslMenu));
                }
                else if (ASLMenu_ASLCMD.MenuTypeCheck(aslMenu))
                {
                    // ASLCMD blocks are kept only on the upgrades card. On other cards they are
                    // dropped, but aslMenu is still cleared below.
                    if (IsUpGUIType_UPGRADES())
                    {
                        AddNewMenu(new ASLMenu_ASLCMD(this, aslMenu));
                    }
                }
                else
                {
                    AddNewMenu(new ASLMenu(this, aslMenu));
                }
                // A new menu object is built from the accumulator before this reset, so the
                // accumulator is ready for the next block.
                aslMenu.Clear();

                // Wakes the worker if it is blocked waiting on this object, so the new menu can be
                // handled.
                lock (this)
                {
                    try
                    {
                        System.Threading.Monitor.PulseAll(this);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }







        //
        // IF_NotifyProductChange
        //


        public void SetASLMTx2FileName(string fname)
        {
            // The null checks on the GUI mean a call that arrives before the GUIs exist does
            // nothing.
            if (uploadsGUI != null)
            {
                uploadsGUI.SetASLMTx2FileName(fname);
            }
        }

        public void SetXModemFileName(string fname)
        {
            if (uploadsGUI != null)
            {
                uploadsGUI.SetXModemFileName(fname);
            }
        }

        /// <summary>
        /// Switches mode from the reported product ID. On the uploads card, IDs 17 and 22 move from
        /// single-unit to bus address 1 and stop there. On the uploads or upgrades card, ID 16
        /// moves back to single-unit mode. Any other ID, or a card not covered, leaves the address
        /// unchanged.
        /// </summary>
        public void NewASLProduct(ASLProductInfo connectedProduct)
        {
            int productID;

            productID = (connectedProduct.GetASLConfig().GetProductID());
            if (IsUpGUIType_UPLOADS())
            {

                if (productID == 17 || productID == 22)
                {
                    if (GetASLMTx_busAddress() == 0)
                    {
                        SetASLMTx_busAddress(1);
                        BusAddressChanged();
                    }
                    return;
                }
            }

            if (IsUpGUIType_UPLOADS() || IsUpGUIType_UPGRADES())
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






        // Private



        private void Run()
        {
            // Worker loop. Each pass waits while disabled, carries out a pending erase and waits
            // out a running upgrade transfer. It then connects the port in the mode that matches
            // the bus address and runs that mode's loop until the loop returns because the mode,
            // card, enable state or quit flag changed. The loop ends only when quitFlag is seen at
            // the top of a pass.
            bool runDone;

            runDone = false;
            while(!runDone)
            {
                if (!quitFlag)
                {
                    // The wait has no timeout, so only a PulseAll from SetEnable, Quit, NewChar or
                    // RequestUnlock releases it.
                    if (!uploadRunEnabled)
                    {
                        lock(this)
                        {
                            try
                            {
                                System.Threading.Monitor.Wait(this);
                            }
                            catch (Exception)
                            {
                            }
                        }
                    }

                    if (uploadRunEnabled)
                    {
                        if (!quitFlag)
                        {
                            // The erase is carried out only on the uploads card; on any other card
                            // the request is discarded.
                            if (IsUpGUIType_UPLOADS() && unitInfoEraseRequest!=null)
                            {
                                EraseMedia(unitInfoEraseRequest);
                            }
                            unitInfoEraseRequest = null;

                            // While an upgrade is being written, the pass polls TermTx every 200
                            // ms and restarts. Once nothing is left to send, the busy state is
                            // reset and scanning resumes.
                            if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING)
                            {
                                if (AntiTerm.TermTx.getTotalToGo() == 0)
                                {
                                    AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
                                }
                                else
                                {
                                    try
                                    {
                                        System.Threading.Thread.Sleep(200);
                                    }
                                    catch (Exception)
                                    {
                                    }
                                    continue;
                                }
                            }

                            // Only the low 16 bits of the com mode are compared, so flags in the
                            // upper bits do not force a reconnect.
                            int comMode = AntiTerm.ComPort.GetComMode();
                            comMode &= 0xFFFF;

                            // uploadRunEnabled is checked again because the erase or the busy wait
                            // may have taken long enough for the worker to be disabled.
                            if (GetASLMTx_busAddress() != 0 && uploadRunEnabled)
                            {
                                if (comMode != ComPort.COMMODE_BUS_ASLCMD)
                                {
                                    AntiTerm.ComPort.ConnectASLCMD(TermSettings.GetActiveInstance());

                                }
                                // The worker is already enabled at this point, so this call only
                                // pulses.
                                SetEnable(true, false);
                                // The unit is shown as searching until the bus loop receives fresh
                                // replies.
                                unitInfo.Clear();
                                newInfo(unitInfo);
                                try
                                {
                                    System.Threading.Thread.Sleep(100);
                                }
                                catch (Exception)
                                {
                                }
                                if (!quitFlag)
                                {
                                    if (IsUpGUIType_BUSCONTROL())
                                    {
                                        RunBusMultiUnit();
                                    }
                                    else if (IsUpGUIType_UPGRADES())
                                    {
                                        RunBusUpgrades();
                                    }
                                    else
                                    {
                                        RunBus();
                                    }
                                }
                            }
                            else
                            {
                                // In single-unit mode the port is reconnected as a terminal only
                                // if it is not already in that mode.
                                if (comMode != ComPort.COMMODE_TERMINAL)
                                {
                                    AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance());
                                }
                                SetEnable(true, false);

                                try
                                {
                                    System.Threading.Thread.Sleep(100);
                                }
                                catch (Exception)
                                {
                                }
                                if (!quitFlag)
                                {
                                    RunMenu();
                                }
                            }
                        }
                    }
                }
                else
                {
                    runDone = true;
                }

            }
        }

        /// <summary>
        /// Every publication goes through here, so the shared current product and the active GUI
        /// receive the same UnitInfo.
        /// </summary>
        private void newInfo(UnitInfo unitInfo)
        {
            ASLProductInfo.SetCurrentConnectedProduct(unitInfo);
            upGUI.NewUnitInfo(unitInfo);
        }

        /// <summary>
        /// Single-unit menu scan. Each pass waits, then handles at most one received menu or treats
        /// silence as a timeout, sends the next queued request, and queues another main-menu poll
        /// if nothing is outstanding and no unlock is in progress. It returns as soon as the bus
        /// address becomes non-zero, the worker is disabled or quit is requested.
        /// </summary>
        private void RunMenu()
        {
            bool isEmpty;
            long pendingDelayMs;

            while (GetASLMTx_busAddress() == 0 && uploadRunEnabled && !quitFlag) // QUIT LOOP
            {
                // The same upgrade-drain wait as in Run, repeated here because this loop can run
                // for a long time without returning to Run.
                if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING)
                {
                    if (AntiTerm.TermTx.getTotalToGo() == 0)
                    {
                        AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
                    }
                    else
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                        }
                        catch (Exception)
                        {
                        }
                        continue;
                    }
                }

                // Erase requests are also handled here, so one left by StopXModem or StopASLMTX is
                // not held until RunMenu returns.
                if (IsUpGUIType_UPLOADS() && unitInfoEraseRequest!=null)
                {
                    EraseMedia(unitInfoEraseRequest);
                }
                unitInfoEraseRequest = null;

                do
                {
                    pendingDelayMs = 0;
                    lock (this)
                    {
                        if (uploadRunEnabled)
                        {
                            if (menuRequestPending != null)
                            {
                                // The added time is roughly how long 1024 characters take at the
                                // current baud rate, at 10 bits per character. At 9600 baud:
                                // 1024000 / 960 = 1066, plus 200 gives 1266 ms, which the loop
                                // below runs as 12 waits of 100 ms.
                                pendingDelayMs = AUTODELAY_MS + (1024 * 1000) / (Preferences.GetTermSettings().GetBaudRate() / 10);
                            }
                            else
                            {
                                pendingDelayMs = AUTODELAY_MS;
                            }
                        }

                        // Monitor.Wait gives up the lock while waiting, so other threads can pulse
                        // during the delay. A pulse ends only the current 100 ms step, not the
                        // whole delay.
                        for (var i = 0; i < pendingDelayMs/100; i++)
                        {
                            if (GetASLMTx_busAddress() != 0 || !uploadRunEnabled)
                            {// If bus mode changes, return so we can run in the correct mode.
                                return;
                            }

                            try
                            {
                                System.Threading.Monitor.Wait(this, 100);
                            }
                            catch (Exception)
                            {
                            }

                            if (quitFlag)
                            {
                                break;
                            }
                        }
                    }
                } while (!uploadRunEnabled && !quitFlag);

                if (GetASLMTx_busAddress() != 0 || !uploadRunEnabled || quitFlag)
                {
                    return;
                }

                lock (menuList)
                {
                    isEmpty = menuList.Count == 0;
                }

                // No menu arrived during the wait while a request was outstanding, so it is
                // treated as a timeout and the unit is cleared to searching. In upgrades mode the
                // counter starts at 0: the first poll raises it to 1 and sends a menu, and after a
                // timeout the next poll raises it to 2 and sends #VER. That timeout resets it to 0
                // here, so menu and #VER polls alternate.
                if (isEmpty)
                {
                    if (menuRequestPending != null)
                    {
                        if (menuRetryCounter >= MENURETRYCOUNT_MAX)
                        {
                            menuRetryCounter = 0;
                        }
                        menuRequestPending = null;
                        DoRunResponseTimeout();
                    }
                }
                else
                {
                    // DoRunNewMenu clears menuRequestPending once it returns, so any received
                    // block counts as the answer to the outstanding request.
                    DoRunNewMenu();
                }
                if (GetASLMTx_busAddress() != 0 || !uploadRunEnabled || quitFlag) // check again
                {
                    return;
                }
                // Sends the oldest queued request, if any. If the queue was empty, pending becomes
                // null and a new poll is queued below, to be sent on the next pass.
                DoRunTxNext();
                if (menuRequestPending == null && !isXModemUnlock)
                {
                    requestMenu_MAIN();
                }
            }
        }

        /// <summary>
        /// Bus polling for the uploads card: VER, then DIR, then STG for product 23, then a
        /// one-second pause and VER again. A 500 ms wait with no reply clears the unit and starts
        /// the cycle again with VER. The loop returns when the card becomes bus control, the
        /// address becomes 0, the worker is disabled or quit is requested.
        /// </summary>
        private void RunBus()
        {
            ASLCmdMsg aslCmdMsg;
            int delay;

            while (!IsUpGUIType_BUSCONTROL() && GetASLMTx_busAddress() != 0 && uploadRunEnabled && !quitFlag) // outer
            {
                if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING)
                {
                    if (AntiTerm.TermTx.getTotalToGo() == 0)
                    {
                        AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
                    }
                    else
                    {
                        try
                        {
                            System.Threading.Thread.Sleep(200);
                        }
                        catch (Exception)
                        {
                        }
                        continue;
                    }
                }

                if (IsUpGUIType_UPLOADS() && unitInfoEraseRequest != null)
                {
                    EraseMedia(unitInfoEraseRequest);
                }
                unitInfoEraseRequest = null;

                aslCmdMsg = AntiTerm.ComPort.GetASLCMD(500);
                if (aslCmdMsg == null)
                {
                    DoRunResponseTimeout();
                    requestASLCMD_VER();
                }
                else if (aslCmdMsg.GetASLCommandID() == ASLCmdMsg.ASLCmdID_VER)
                {
                    // Each VER reply starts a fresh build. A reply from another address clears it
                    // inside do_aslcmd_msg_VER.
                    buildUnitInfo.Clear();
                    do_aslcmd_msg_VER(aslCmdMsg, buildUnitInfo);
                    requestASLCMD_DIR();
                }
                else
                {
                    if (aslCmdMsg.GetASLCommandID() == ASLCmdMsg.ASLCmdID_DIR)
                    {
                        do_aslcmd_msg_DIR(aslCmdMsg, buildUnitInfo);
                        // Product 23 is published only after its STG reply. continue skips the
                        // one-second pause so that reply is read on the next pass.
                        if (buildUnitInfo.GetASLConfig().GetProductID()==23)
                        {
                            requestASLCMD_STG();
                            continue;
                        }
                        if (buildUnitInfo.IsValid())
                        {
                            // After this assignment both fields refer to the same object, so a
                            // later buildUnitInfo.Clear() also empties the published unitInfo.
                            unitInfo = buildUnitInfo;
                            newInfo(unitInfo);
                        }
                    }

                    if (aslCmdMsg.GetASLCommandID() == ASLCmdMsg.ASLCmdID_STG)
                    {
                        do_aslcmd_msg_STG(aslCmdMsg, buildUnitInfo);
                        if (buildUnitInfo.IsValid())
                        {
                            unitInfo = buildUnitInfo;
                            newInfo(unitInfo);
                        }
                                                                
                    }

                    // One second, checked every 100 ms (10 checks), so a change of mode or card
                    // ends the loop within about 100 ms.
                    delay = 1000;

                    // Check every 100mS for new state.
                    for (var i = 0; i < delay / 100; i++)
                    {
                        if (IsUpGUIType_BUSCONTROL() || GetASLMTx_busAddress() == 0 || !uploadRunEnabled || quitFlag)
                        {
                            return;
                        }
                        try
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        catch (Exception)
                        {
                        }
                        if (quitFlag)
                        {
                            break;
                        }
                    }

                    // The next VER is sent only when no upgrade is being written. If bytes remain,
                    // nothing is sent and the top of the loop waits for the transfer to drain.
                    if (AntiTerm.GetBusyState() != AntiTerm.BusyState.UPGRADING)
                    {
                        requestASLCMD_VER();
                    }
                    else
                    {
                        if (AntiTerm.TermTx.getTotalToGo() == 0)
                        {
                            AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
                            requestASLCMD_VER();
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Upgrades-card bus polling. subCommandState is also the bus address being asked: state 1
        /// asks the master. If the master reports a multi-bus setup, the state advances to 2, 3 and
        /// so on with no delay, adding each slave serial to buildUnitInfo. The first unanswered
        /// slave VER ends that walk, and the collected info is published. Two unanswered VERs in a
        /// row at state 1 switch back to single-unit menu scanning.
        /// </summary>
        private void RunBusUpgrades()
        {
            int commandTimeout = 0;
            int subCommandState = 1;


            while (IsUpGUIType_UPGRADES() && GetASLMTx_busAddress()!=0 && uploadRunEnabled && !quitFlag) // outer
            {
                int delay;

                delay = 1000;
                // Unlike RunBus, the 200 ms sleep comes before the remaining-bytes check. When the
                // transfer has drained, VER is sent straight away before the reply wait.
                if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING)
                {
                    try
                    {
                        System.Threading.Thread.Sleep(200);
                    }
                    catch(Exception)
                    {
                    }

                    if (AntiTerm.TermTx.getTotalToGo() != 0)
                    {
                        continue;
                    }

                    AntiTerm.SetBusyState(AntiTerm.BusyState.NOT_BUSY);
                    requestASLCMD_cmd("VER", subCommandState, false);
                }



                ASLCmdMsg aslCmdMsg = AntiTerm.ComPort.GetASLCMD(500);
                if (aslCmdMsg == null)
                {
                    // Only timeouts at state 1 count toward the fallback. Each of them also clears
                    // the published unit.
                    if (subCommandState==1)
                    {
                        DoRunResponseTimeout();
                        commandTimeout++;
                        if (commandTimeout >= MENURETRYCOUNT_MAX)
                        {
                            // falls back to ASLMTx-Single
                            // SetASLMTx_busAddress(0) starts menu scan
                            SetASLMTx_busAddress(0);
                            // With the address now 0, Run picks RunMenu on its next pass.
                            break;
                        }
                    }
                    else
                    {
                        // DONE WITH NEW HDGS<n>: VER

                        // Due to a bad cable or something, it will fail to get the message back.
                        // in this case, rely on cached info instead if valid.
                        if (buildUnitInfo.IsValid())
                        {
                            // A copy is published, so buildUnitInfo can keep changing during the
                            // next walk without affecting the shown state.
                            unitInfo = new UnitInfo(buildUnitInfo);
                            newInfo(unitInfo);
                        }

                        subCommandState = 1;
                        commandTimeout = 0;
                    }
                    // After any timeout the one-second pause is skipped and VER is sent again at
                    // once.
                    delay = 0;
                }
                else
                {
                    commandTimeout = 0;
                    if (aslCmdMsg.GetASLCommandID() == ASLCmdMsg.ASLCmdID_VER)
                    {
                        // #VER,1*
                        //  ,ALPrg00011,05h05V060,230,BAF2*
                        // #VER,2,HDGS*
                        //  ,ALPrg00011,05h05V060,230,BAF2,1,00005,3,00012*
                        if (subCommandState == 1)
                        {
                            // At state 1 a fresh build is parsed from the reply. A single-bus unit
                            // is published straight away; a multi-bus one is published only after
                            // the slave walk.
                            buildUnitInfo.Clear();
                            if (buildUnitInfo.SetFromASLCMD(aslCmdMsg))
                            {
                                if (buildUnitInfo.IsMultiBus()==false)
                                {
                                    if (buildUnitInfo.IsValid())
                                    {
                                        unitInfo = new UnitInfo(buildUnitInfo);
                                        newInfo(unitInfo);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // Going into state 2, the master's serial is added before the first
                            // slave's, so the list goes master first, then slaves in address
                            // order.
                            if (subCommandState == 2)
                            {
                                // Add the Master bus unit
                                buildUnitInfo.AddMultiUnitSN(unitInfo.GetASLConfig().GetSerialNumber());
                            }

                            // Add the slave bus unit
                            // #VER,2,HDGS,ALPrg00011,05h05V060,230,BAF2,1,00005,3,00012*8C
                            // S/N is at 5th position.
                            int serialNumber = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5));
                            buildUnitInfo.AddMultiUnitSN(serialNumber);
                        }
                        // While the build stays multi-bus, the next VER goes to the next address
                        // right away.
                        if (buildUnitInfo.IsMultiBus())
                        {
                            subCommandState++;
                            delay = 0;
                        }

           
                    }

                    // Check every 100mS for new state.
                    for (var i = 0; i < delay/100; i++) // inner
                    {
                        // The exit conditions are checked both before and after each sleep, so a
                        // change of card, mode, enable state or quit ends the loop within about
                        // 100 ms.
                        if (!IsUpGUIType_UPGRADES() || GetASLMTx_busAddress() == 0 || !uploadRunEnabled || (quitFlag))
                        {
                            return;
                        }
                        try
                        {
                            System.Threading.Thread.Sleep(100);
                        }
                        catch (Exception)
                        {
                        }

                        if (!IsUpGUIType_UPGRADES() || GetASLMTx_busAddress() == 0 || !uploadRunEnabled || (quitFlag))
                        {
                            return;
                        }
                    }
                }

                if (AntiTerm.GetBusyState() != AntiTerm.BusyState.UPGRADING)
                {
                    // Asks the address given by subCommandState, not the stored bus address.
                    requestASLCMD_cmd("VER", subCommandState, false);
                }
            }
        }


        /// <summary>
        /// Bus-control card loop. It starts with a new product and a reset MultiBusControl, waits
        /// up to 300 ms for each reply, and lets MultiBusControl's phase decide what silence means.
        /// A changed master VER restarts the headings exchange. On exit the controller is reset and
        /// the GUI headings are cleared.
        /// </summary>
        private void RunBusMultiUnit()
        {
            ASLProductInfo tempProduct = new ASLProductInfo();
            int outOfSyncCounter = 0;

            multiBusCurrentProduct = new ASLProductInfo();
            multiBusControl.Reset();

            while (IsUpGUIType_BUSCONTROL() && uploadRunEnabled && !quitFlag)
            {
                // Wait for ACK for short time period
                ASLCmdMsg aslCmdMsg = AntiTerm.ComPort.GetASLCMD(300);
                if (!uploadRunEnabled || quitFlag)
                {
                    break;
                }

                if (aslCmdMsg == null)
                {
                    // In the headings and units phases, silence moves MultiBusControl to its next
                    // step instead of counting as a lost connection.
                    if (multiBusControl.isHEADINGS() == true)
                    {
                        multiBusControl.Next_Headings();
                    }
                    else if (multiBusControl.isUNITS() == true)
                    {
                        multiBusControl.SetState_DATA();
                        outOfSyncCounter = 0;
                    }
                    else
                    {
                        outOfSyncCounter++;
                        // The counter is not reset here, so from the third miss in a row onward
                        // every further miss clears the product and resets the controller again.
                        // Only a reply or the units phase sets it back to 0.
                        if (outOfSyncCounter > 2)
                        {
                            // Losing connection..
                            busGUI.NewASLCmdHeadings(null);
                            multiBusCurrentProduct.Clear();
                            busGUI.ProductChange(multiBusCurrentProduct);
                            multiBusControl.Reset();
                        }

                        requestASLCMD_VER();
                    }
                }
                else
                {
                    outOfSyncCounter = 0;
                    if (aslCmdMsg.GetASLCommandID() == ASLCmdMsg.ASLCmdID_VER)
                    {
                        // A headings reply goes to the GUI, and the master is then asked for its
                        // plain VER.
                        if (aslCmdMsg.IsHDGS())
                        {
                            busGUI.NewASLCmdMsg(aslCmdMsg);
                            requestASLCMD_cmd("VER", MultiBusControl.BUSADDR_MASTER, false);
                        }
                        else
                        {
                            if (aslCmdMsg.GetBusAddress()==MultiBusControl.BUSADDR_MASTER)
                            {
                                tempProduct.SetFromASLCMD(aslCmdMsg);
                                // A new or different master product is stored and shown, and its
                                // headings are requested with an HDGS VER. continue skips
                                // Process_VER for this reply.
                                if (!tempProduct.IsEqual(multiBusCurrentProduct))
                                {
                                    multiBusCurrentProduct.Set(tempProduct);
                                    busGUI.ProductChange(multiBusCurrentProduct);
                                    requestASLCMD_cmd("VER", MultiBusControl.BUSADDR_MASTER, true);
                                    continue;
                                }
                            }
                            // Non-headings VER replies are passed to MultiBusControl only outside
                            // the headings phase.
                            if (!multiBusControl.isHEADINGS())
                            {
                                multiBusControl.Process_VER(aslCmdMsg);
                            }
                        }
                    }
                    else if (multiBusCurrentProduct.GetASLConfig().GetProductID() == 0)
                    {
                        // We are connected, but the current product is a generic product
                        // until we have a valid productID.
                        busGUI.NewASLCmdHeadings(null);
                        multiBusCurrentProduct.Clear();
                        busGUI.ProductChange(multiBusCurrentProduct);
                        multiBusControl.Reset();
                    }
                    else
                    {
                        multiBusControl.ProcessASLCmdMsg(aslCmdMsg);
                    }
                }
            }

            multiBusControl.Reset();
            busGUI.NewASLCmdHeadings(null);
        }


        /// <summary>
        /// Called from NewChar on the feed thread; the worker drains the list in DoRunNewMenu.
        /// </summary>
        private void AddNewMenu(ASLMenu aslMenu)
        {
            lock (menuList)
            {
                menuList.Add(aslMenu);
            }
        }

        /// <summary>
        /// Takes only the oldest queued menu per call; an incomplete one is cleared and discarded.
        /// What happens next depends on the menu type and, for YESNO and UNLOCK, on the active
        /// card. menuRequestPending is cleared at the end in every case, even when no menu was
        /// taken.
        /// </summary>
        private void DoRunNewMenu()
        {
            ASLMenu newMenu;
            string command_menuLocked;
            MenuRequest passwordRequest;
            ASLCmdMsg aslCmdMsg;

            newMenu = null;
            lock (menuList)
            {
                if (menuList.Count != 0)
                {
                    newMenu = menuList[0];
                    menuList.RemoveAt(0);
                    if (newMenu.IsComplete()==false)
                    {
                        newMenu.Clear();
                        newMenu = null;
                    }
                }
            }

            if (newMenu != null)
            {
                // A main menu ends any unlock in progress and is merged into the published
                // unitInfo.
                if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_MAIN)
                {
                    isXModemUnlock = false;
                    {
                        unitInfo.Add((ASLMenu_MAIN)newMenu);

                        if (IsUpGUIType_UPGRADES())
                        {
                            // On the upgrades card, a main menu whose title does not start with
                            // #VER resets the retry count, so the next poll is a menu again.
                            if (newMenu.GetTitle().StartsWith("#VER") == false)
                            {
                                menuRetryCounter = 0;
                            }

                            // A locked menu replaces everything queued with the unlock sequence,
                            // so it is the next request sent.
                            if (unitInfo.IsMenuLocked())
                            {
                                string command_escLockMenu = "\u0018\u001BL";
                                var passwordRequestUnlock = new MenuRequest(MenuRequest.MENUREQUEST_MAIN, command_escLockMenu);
                                lock (txList)
                                {
                                    txList.Clear();
                                    txList.Add(passwordRequestUnlock);
                                }
                            }
                        }
                        newInfo(unitInfo);
                    }
                }
                else if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_PLAYBACK)
                {
                    // Playback menus update the unit only on the uploads card; on other cards they
                    // are dropped.
                    if (IsUpGUIType_UPLOADS())
                    {
                        isXModemUnlock = false;
                        unitInfo.Add((ASLMenu_PLAYBACK)newMenu);
                        newInfo(unitInfo);
                    }
                }
                else if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_ASLCMD)
                {
                    // The block's title is parsed as an ASL command. On the upgrades card, a VER
                    // reply can switch the worker into bus mode.
                    aslCmdMsg = new ASLCmdMsg(newMenu.GetTitle(), false);
                    if (IsUpGUIType_UPGRADES())
                    {
                        newMenu.GetTitle();
                        if (aslCmdMsg.GetArg(ASLCmdMsg.ARG0).Equals(ASLCmdMsg.ASLCmdStrID_VER))
                        {
                            int busAddress_version = 0;
                            // Which argument carries the multi-bus marker depends on the product
                            // name: a name with one prefix uses ARG8, one exact name uses ARG6,
                            // and any other name skips the check.
                            string productName = aslCmdMsg.GetArg(ASLCmdMsg.ARG2);
                            if (productName.StartsWith("ElsaLixPro"))
                            {
                                busAddress_version = ASLCmdMsg.ARG8;
                            }
                            if (productName.Equals("ElsaLixPrgPro"))
                            {
                                busAddress_version = ASLCmdMsg.ARG6;
                            }
                            if (busAddress_version != 0)
                            {
                                // The match ignores case because the argument is upper-cased
                                // first. Setting address 1 makes RunMenu return and Run enter
                                // RunBusUpgrades.
                                if (aslCmdMsg.GetArg(busAddress_version).ToUpper().IndexOf(@"MULTIBUS") >= 0)
                                {
                                    SetASLMTx_busAddress(1);
                                }
                            }
                        }
                        else if (newMenu.GetTitle().StartsWith(ASLCmdMsg.ASLCmdStrID_BLI))
                        {
                            menuRetryCounter = 0;
                        }
                    }
                    // unitInfo is published only when SetFromASLCMD reports that it was applied.
                    if (unitInfo.SetFromASLCMD(aslCmdMsg))
                    {
                        newInfo(unitInfo);
                    }
                }
                else if (IsUpGUIType_UPLOADS())
                {
                    // On the uploads card, YESNO and UNLOCK blocks are acted on only while a
                    // request is outstanding; otherwise they are ignored.
                    if (menuRequestPending != null)
                    {
                        if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_YESNO)
                        {
                            unitInfo.SetMenuUnlockActive(true);
                            newInfo(unitInfo);
                        }
                        else if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_UNLOCK)
                        {
                            doRunUnlock();
                        }
                    }
                }
                else if (IsUpGUIType_UPGRADES())
                {
                    // On the upgrades card a YESNO block rebuilds unitInfo from the shared current
                    // product and marks it locked with unlock active.
                    if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_YESNO)
                    {
                        unitInfo.Clear();
                        unitInfo.Set(ASLProductInfo.GetCurrentConnectedProduct());
                        unitInfo.SetMenuLocked(true);
                        unitInfo.SetMenuUnlockActive(true);
                        newInfo(unitInfo);
                    }
                    else if (newMenu.GetMenuType() == MenuRequest.MENUREQUEST_UNLOCK)
                    {
                        // We are here because the menu unlock is inactive. 
                        // And the user has selected unlock..
                        // Try unlocking... go back to scanning.

                        command_menuLocked = "Y";
                        // The "Y" answer is queued as a MAIN request and replaces any queued
                        // requests, so the reply is handled as a main menu.
                        passwordRequest = new MenuRequest(MenuRequest.MENUREQUEST_MAIN, command_menuLocked);
                        lock (txList)
                        {
                            txList.Clear();
                            txList.Add(passwordRequest);
                        }
                    }
                }
                // The menu object is cleared once it has been handled.
                newMenu.Clear();
            }

            menuRequestPending = null;
        }


        /// <summary>
        /// Publishing an empty unit makes IsSearching true until a new reply arrives.
        /// </summary>
        private void DoRunResponseTimeout()
        {
            unitInfo.Clear();
            newInfo(unitInfo);
        }




        /// <summary>
        /// Requests are sent in FIFO order, one per call. menuRequestPending is replaced even when
        /// the queue is empty, in which case it becomes null.
        /// </summary>
        private void DoRunTxNext()
        {
            menuRequestPending = null;
            lock (txList)
            {
                if (txList.Count != 0)
                {
                    menuRequestPending = txList[0];
                    txList.RemoveAt(0);
                }
            }

            if (menuRequestPending != null)
            {
                AntiTerm.TermTx.writeString(menuRequestPending.getCommand());
            }
        }






        // Check for updates.
        private void requestMenu_MAIN()
        {
            // In bus mode a poll is a VER command at the current address, and nothing is queued on
            // txList.
            if (GetASLMTx_busAddress() != 0)
            {
                requestASLCMD_VER();
                return;
            }

            MenuRequest request;

            string command_escDisplayMenu;
            // Default poll: a fixed sequence of control characters, tabs and question marks.
            command_escDisplayMenu = "\u0018"
                                        + "\u001B\u001B\u001B\u001B\u001B\u001B"
                                        + "\t?\t?\t?\t?"
                                        + " ";

            if (IsUpGUIType_UPGRADES())
            {
                // When the current product's menu is locked, a YESNO request with a single space
                // is queued instead.
                if (ASLProductInfo.GetCurrentConnectedProduct().IsMenuLocked())
                {
                    command_escDisplayMenu = @" ";
                    request = new MenuRequest(MenuRequest.MENUREQUEST_YESNO, command_escDisplayMenu);
                }
                else
                {
                    // The count is capped at the limit once it gets there, so only a timeout in
                    // RunMenu or a reset in DoRunNewMenu brings polling back to menu requests.
                    menuRetryCounter++;
                    if (menuRetryCounter >= MENURETRYCOUNT_MAX)
                    {
                        menuRetryCounter = MENURETRYCOUNT_MAX;
                        request = new MenuRequest(MenuRequest.MENUREQUEST_ASLCMD, "#VER,1*B6\r\n");
                    }
                    else
                    {
                        request = new MenuRequest(MenuRequest.MENUREQUEST_MAIN, command_escDisplayMenu);
                    }
                }
            }
            else
            {
                request = new MenuRequest(MenuRequest.MENUREQUEST_MAIN, command_escDisplayMenu);
            }

            lock (txList)
            {
                txList.Add(request);
            }
        }




        private void requestMenu_PLAYBACK()
        {
            MenuRequest finalMenuRequest;

            // request "p"
            finalMenuRequest = new MenuRequest(MenuRequest.MENUREQUEST_PLAYBACK, "P");
            lock (txList)
            {
                txList.Clear();
                txList.Add(finalMenuRequest);
            }
        }


        /// <summary>
        /// Queues the "Y" answer behind any pending requests. isXModemUnlock stops RunMenu from
        /// queuing main-menu polls until a main or playback menu arrives. The uploads GUI is
        /// refreshed directly, without going through newInfo.
        /// </summary>
        private void doRunUnlock()
        {
            MenuRequest menuRequestPassword_XModem = new MenuRequest(MenuRequest.MENUREQUEST_YESNO, "Y");

            isXModemUnlock = true;
            lock (txList)
            {
                txList.Add(menuRequestPassword_XModem);
            }
            if (IsUpGUIType_UPLOADS())
            {
                upGUI.NewUnitInfo(unitInfo);
            }
        }


        /// <summary>
        /// Sent to the address stored in ASLMTx_busAddress.
        /// </summary>
        private void requestASLCMD_VER()
        {
            requestASLCMD_cmd("VER");
        }

        private void requestASLCMD_DIR()
        {
            requestASLCMD_cmd("DIR");
        }

        /// <summary>
        /// With bus address 1 this sends "#STG,1,LOCK". Nothing is sent if there is no port.
        /// </summary>
        private void requestASLCMD_STG()
        {
            string cmd = "#STG," + GetASLMTx_busAddress() + ",LOCK";
            ASLCmdMsg aslCmdMsg_request = new ASLCmdMsg(cmd,false);
            ComPort comPort = AntiTerm.ComPort;
            if (comPort != null)
            {
                comPort.WriteASLCMD(aslCmdMsg_request);
            }
        }

        private void requestASLCMD_cmd(string cmd)
        {
            requestASLCMD_cmd(cmd, GetASLMTx_busAddress(),false);
        }

        /// <summary>
        /// Builds "#&lt;cmd&gt;,&lt;address&gt;" and appends ",HDGS" on request; for example,
        /// ("VER", 1, true) gives "#VER,1,HDGS". Nothing is sent if there is no port.
        /// </summary>
        private void requestASLCMD_cmd(string cmd, int busAddress, bool isHDGS)
        {
            string cmd_final = "#" + cmd + "," + busAddress;
            if (isHDGS)
            {
                cmd_final = cmd_final + ",HDGS";
            }
            ASLCmdMsg aslCmdMsg_request = new ASLCmdMsg(cmd_final,false);
            ComPort comPort = AntiTerm.ComPort;
            if (comPort != null)
            {
                comPort.WriteASLCMD(aslCmdMsg_request);
            }
        }

        /// <summary>
        /// A reply from an address other than the stored one clears the target and publishes it.
        /// Otherwise it sets the bus address, name, version and serial number, keeps the product ID
        /// already in the config, and reads the features mask only when there are more than six
        /// arguments.
        /// </summary>
        private void do_aslcmd_msg_VER(ASLCmdMsg aslCmdMsg, UnitInfo unitInfo)
        {
            int busAddress = aslCmdMsg.GetBusAddress();
            if (busAddress != GetASLMTx_busAddress())
            {
                unitInfo.Clear();
                newInfo(unitInfo);
                return;
            }

            // #VER,1,ALProMaster,05h03V058,180,30E4*D6
            int argc = aslCmdMsg.GetArgC();

            unitInfo.SetBusAddress(busAddress);
            unitInfo.SetUnitName(aslCmdMsg.GetArg(ASLCmdMsg.ARG2));

            ASLVersion aslVersion = new ASLVersion(aslCmdMsg.GetArg(ASLCmdMsg.ARG3));
            unitInfo.SetASLVersion(aslVersion);

            int serialNumber = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(ASLCmdMsg.ARG5));

            // make configInfo update, unitInfo only sees getters.
            ASLConfig config = unitInfo.GetASLConfig();
            config.Set(config.GetProductID(), serialNumber);
            if (argc>6)
            {
                string featuresMask = aslCmdMsg.GetArg(ASLCmdMsg.ARG6);
                config.SetFeaturesMask(featuresMask);
            }

        }
        /// <summary>
        /// Ignores replies from another address. Each field is read only when the argument count
        /// reaches it. A field that is missing or fails to parse falls back to 0, or to -1 for the
        /// used percentage, which marks it as not reported.
        /// </summary>
        private void do_aslcmd_msg_DIR(ASLCmdMsg aslCmdMsg, UnitInfo unitInfo)
        {

            long capacityBytes=0;
            long mediaBytesCh1=0;
            long mediaBytesCh2=0;
            int nSessions=0;
            int mediaPercentUsed=0;

            bool isRingBuffer = false;

            if (aslCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
            {
                return;
            }

            // #DIR,1,2097152*5B
            try
            {
                capacityBytes = ALDirEntry.ParseCapacity(aslCmdMsg.GetArg(ASLCmdMsg.ARG2));
            }
            catch (Exception)
            {
                capacityBytes = 0;
            }

            // #DIR,1,2097152,1,26*75
            nSessions = 0;

            // #DIR,1,9433243,1,86,A097B6A1,12411,0,4*45
            // 2,10,86400,A097B6A1,12414,0,2*4E
            mediaBytesCh1 = 0;
            mediaBytesCh2 = 0;
            mediaPercentUsed = -1;
            // #DIR,2,524288,R,2,3248
            int argcCount = aslCmdMsg.GetArgC();
            // A third argument starting with 'R' marks a ring buffer, as in
            // "#DIR,2,524288,R,2,3248". An empty argument leaves the flag false.
            if (argcCount > 3)
            {
                string flagString = aslCmdMsg.GetArg(ASLCmdMsg.ARG3);
                if (flagString.Length != 0 && flagString[0] == 'R')
                {
                    isRingBuffer = true;
                }
            }
            if (argcCount > ASLCmdMsg.ARG4)
            {
                try
                {
                    nSessions = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(ASLCmdMsg.ARG4));
                }
                catch (Exception)
                {
                    nSessions = 0;
                }
            }

            if (argcCount > ASLCmdMsg.ARG5)
            {
                try
                {
                    mediaBytesCh1 = ALDirEntry.ParseCapacity(aslCmdMsg.GetArg(ASLCmdMsg.ARG5));
                }
                catch (Exception)
                {
                    mediaBytesCh1 = 0;
                }
            }

            if (argcCount > ASLCmdMsg.ARG6)
            {
                try
                {
                    mediaBytesCh2 = ALDirEntry.ParseCapacity(aslCmdMsg.GetArg(ASLCmdMsg.ARG6));
                }
                catch (Exception)
                {
                    mediaBytesCh2 = 0;
                }
            }
            if (argcCount > ASLCmdMsg.ARG7)
            {
                try
                {
                    mediaPercentUsed = int.Parse(aslCmdMsg.GetArg(ASLCmdMsg.ARG7));
                }
                catch (Exception)
                {
                    mediaPercentUsed = -1;
                }
            }

            // The capacity is set with null as its second argument.
            unitInfo.SetMediaCapacity(capacityBytes, null);

            unitInfo.SetMediaCh1(mediaBytesCh1);
            unitInfo.SetMediaCh2(mediaBytesCh2);
            unitInfo.SetNSessions(nSessions);
            // #DIR,1,9433243,1,86,A097B6A1,12411,0,4*45
            unitInfo.SetUsedPercent(mediaPercentUsed);
            unitInfo.IsRingBuffer = isRingBuffer;
        }


        /// <summary>
        /// Ignores replies from another address and replies with no argument beyond ARG3. Only
        /// "LOCK" followed by "ON" changes anything, and it can only set the lock; any other value
        /// leaves the current lock state as it is. Exceptions while reading the arguments are
        /// ignored.
        /// </summary>
        private void do_aslcmd_msg_STG(ASLCmdMsg aslCmdMsg, UnitInfo config)
        {
            if (aslCmdMsg.GetBusAddress() != GetASLMTx_busAddress())
            {
                return;
            }
            if (aslCmdMsg.GetArgC() > ASLCmdMsg.ARG3)
            {
                try
                {
                    if (aslCmdMsg.GetArg(ASLCmdMsg.ARG2).Equals("LOCK"))
                    {
                        if (aslCmdMsg.GetArg(ASLCmdMsg.ARG3).Equals("ON"))
                        {
                            config.SetMenuLocked(true);
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }




    }
}
