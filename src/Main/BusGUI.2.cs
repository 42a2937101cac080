/*
 * Drives the bus-control page of the main form: it turns incoming ASL command messages into tabs
 * of per-unit tables, keeps the title banner and emergency-stop button in step with the connected
 * product, and checks command lines typed by the user. NewASLCmdMsg parses each message by command
 * ID, passes data rows straight to an existing tab and queues heading records in
 * aslCmdData_headings under a lock on that list, then hands this object, as an IF_UIUpdate, to
 * InvokeLater on the main form. ui_Update first applies any pending product change and then drains
 * that queue, creating a tab on the first headings for its command or clearing the optional tabs
 * on a null entry. The VER and ERR tabs are built in the constructor and stay at list indices 0
 * and 1; every other tab is added on demand and removed again by RemoveAllTabs.
 */
using System.Collections.Generic;
using System.Windows.Forms;


namespace Main 

{
    class BusGUI: UpGUI, IF_UIUpdate 
    {

        /// <summary>
        /// Upper bound on bus addresses; BusGUI_ControlButton accepts only addresses 1 to this
        /// value.
        /// </summary>
        public const int MAX_BUS_UNITS = 10;


        /// <summary>
        /// Starts true so the first ui_Update paints the banner; ProductChange sets it again and
        /// ui_ProductChange clears it.
        /// </summary>
        public bool productChanged = true;



        /// <summary>
        /// All tabs in creation order; SetTabIndex and GetTabFromIndex index into this list, and
        /// RemoveAllTabs keeps its first two entries.
        /// </summary>
        List<BusGUI_Tab>         list                 = new List<BusGUI_Tab>();
        /// <summary>
        /// Heading records waiting for ui_Update, oldest first, guarded by locking this list; a
        /// null entry means clear the optional tabs.
        /// </summary>
        List<ASLCmdData>         aslCmdData_headings  = new List<ASLCmdData>();
        /// <summary>
        /// True while no heading record has built or updated a tab since the last clear; ui_clear
        /// skips tab removal when it is already true.
        /// </summary>
        bool                     isCleared = true;
        /// <summary>
        /// Whether the emergency-stop button is currently shown, so layout is only touched when the
        /// wanted state differs.
        /// </summary>
        bool                     isEmergencyStopButton = true;

        /// <summary>
        /// One field per command type; all but version and err are set back to null by ui_clear,
        /// and while a field is null, data rows for that command are dropped.
        /// </summary>
        BusGUI_Tab               busGUITab_version;
        BusGUI_Tab               busGUITab_err;
        BusGUI_Tab               busGUITab_tst;
        BusGUI_Tab               busGUITab_res;
        BusGUI_Tab               busGUITab_mea;
        BusGUI_Tab               busGUITab_glm;
        BusGUI_Tab               busGUITab_dir;
        BusGUI_Tab               busGUITab_adc;
        BusGUI_Tab               busGUITab_dio;
        BusGUI_Tab               busGUITab_com;
        BusGUI_Tab               busGUITab_rtc;
        BusGUI_Tab               busGUITab_rev;
        BusGUI_Tab               busGUITab_mod;

        /// <summary>
        /// Row limits handed to each tab when it is created, one per command type.
        /// </summary>
        const int BUSGUITAB_MAXENTRIES_VER = 10;
        const int BUSGUITAB_MAXENTRIES_ERR = 12;
        const int BUSGUITAB_MAXENTRIES_TST =  8;
        const int BUSGUITAB_MAXENTRIES_RES = 16;
        const int BUSGUITAB_MAXENTRIES_MEA = 16;
        const int BUSGUITAB_MAXENTRIES_GLM = 16;
        const int BUSGUITAB_MAXENTRIES_DIR = 8;
        const int BUSGUITAB_MAXENTRIES_ADC = 12;
        const int BUSGUITAB_MAXENTRIES_DIO = 12;
        const int BUSGUITAB_MAXENTRIES_COM = 6;
        const int BUSGUITAB_MAXENTRIES_RTC = 5;
        const int BUSGUITAB_MAXENTRIES_REV = 7;
        const int BUSGUITAB_MAXENTRIES_MOD = 3;


        //-------------------------------------------------------------------------------------------------
        // Constructor
        //-------------------------------------------------------------------------------------------------

        public BusGUI() {

            // VER and ERR are created first so they sit at list indices 0 and 1, which
            // RemoveAllTabs relies on to keep them.
            string tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.VER);
            busGUITab_version = AddTab(tabName, BUSGUITAB_MAXENTRIES_VER, BusGUI_Tab.CTRLMODE.NORMAL);
            ASLCmdHeadings headings = new ASLCmdData_VER().GetDefaultHeadings();
            busGUITab_version.SetNewHeadings(headings);

            tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.ERR);
            busGUITab_err = AddTab(tabName, BUSGUITAB_MAXENTRIES_ERR, BusGUI_Tab.CTRLMODE.NORMAL);
            headings = new ASLCmdData_ERR().GetDefaultHeadings();
            busGUITab_err.SetNewHeadings(headings);

            // The button starts hidden with the message label spanning two columns, and
            // isEmergencyStopButton is set to match so ui_ProductChange compares against the real
            // state.
            AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SuspendLayout();
            AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 2);
            AntiTerm.MainForm.button_bus_estop.Hide();
            AntiTerm.MainForm.tableLayoutPanel_bus_cmd.ResumeLayout();
            isEmergencyStopButton = false;
        }




        //-------------------------------------------------------------------------------------------------
        // Interface (used by UpGUI.cs)
        //-------------------------------------------------------------------------------------------------

        public override UPGUITYPE GetUpGUIType() {
            return UPGUITYPE.BUSCONTROL;
        }



        public override bool isUpGUIType(UPGUITYPE upGUIType) {
            return upGUIType == UPGUITYPE.BUSCONTROL;
        }




        /// <summary>
        /// Unit info is ignored by this GUI type.
        /// </summary>
        public override void NewUnitInfo(UnitInfo unitInfo) {
        }




        /// <summary>
        /// Returns the frame delay to use after this message. Example: ID 3 with data builds
        /// ASLCmdData_MEA and goes to busGUITab_mea if that tab exists; an ID not listed leaves
        /// cmdData null and returns the default 200.
        /// </summary>
        public int NewASLCmdMsg(ASLCmdMsg aslCmdMsg) {

            int delay = 200;
            ASLCmdData cmdData = null;

            //
            // The tab is created the first time the command appears from any unit.
            //
            switch (aslCmdMsg.GetASLCommandID()) {


                case 1:
                    cmdData = new ASLCmdData_VER(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_version != null) {
                        busGUITab_version.NewASLCmdData(cmdData);
                    }
                    break;


                case 0:
                    cmdData = new ASLCmdData_ERR(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    } else if (busGUITab_err != null) {
                        busGUITab_err.NewASLCmdData(cmdData);
                    }
                    break;


                case 14:
                    cmdData = new ASLCmdData_TST(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_tst != null) {
                        busGUITab_tst.NewASLCmdData(cmdData);
                    }
                    break;


                case 2:
                    cmdData = new ASLCmdData_RES(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_res != null) {
                        busGUITab_res.NewASLCmdData(cmdData);
                    }
                    break;


                case 3:
                    cmdData = new ASLCmdData_MEA(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_mea != null) {
                        busGUITab_mea.NewASLCmdData(cmdData);
                    }
                    break;


                case 10:
                    cmdData = new ASLCmdData_GLM(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_glm != null) {
                        busGUITab_glm.NewASLCmdData(cmdData);
                    }
                    break;


                case 4:
                    cmdData = new ASLCmdData_DIR(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_dir != null) {
                        busGUITab_dir.NewASLCmdData(cmdData);
                    }
                    break;


                case 5:
                    cmdData = new ASLCmdData_ADC(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_adc != null) {
                        busGUITab_adc.NewASLCmdData(cmdData);
                    }
                    break;


                case 6:
                    cmdData = new ASLCmdData_DIO(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_dio != null) {
                        busGUITab_dio.NewASLCmdData(cmdData);
                    }
                    break;


                case 11:
                    cmdData = new ASLCmdData_COM(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_com != null) {
                        busGUITab_com.NewASLCmdData(cmdData);
                    }
                    break;


                case 15:
                    cmdData = new ASLCmdData_RTC(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    }
                    else if (busGUITab_rtc != null) {
                        busGUITab_rtc.NewASLCmdData(cmdData);
                    }
                    break;


                case 8:
                    cmdData = new ASLCmdData_REV(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    } else if (busGUITab_rev != null) {
                        busGUITab_rev.NewASLCmdData(cmdData);
                    }
                    break;


                case 9:
                    cmdData = new ASLCmdData_MOD(aslCmdMsg);
                    if (cmdData.IsHeadings()) {
                        NewASLCmdHeadings(cmdData);
                    } else if (busGUITab_mod != null) {
                        busGUITab_mod.NewASLCmdData(cmdData);
                    }
                    break;
            }


            // The delay comes from the parsed command, so the 200 default holds only for IDs the
            // switch does not list.
            if (cmdData != null) {
                delay = cmdData.GetFrameDelay();
            }

            return delay;
        }





        /// <summary>
        /// Queues the record under the list lock and schedules this object with InvokeLater; tab
        /// creation happens later in ui_Update_ASLCmdData, not here.
        /// </summary>
        public void NewASLCmdHeadings(ASLCmdData aslCmdData) {
            lock (aslCmdData_headings) {
                aslCmdData_headings.Add(aslCmdData);
            }
            new InvokeLater(AntiTerm.MainForm, this);
        }




        /// <summary>
        /// Records the product as current and raises productChanged; the banner and stop button are
        /// only refreshed by the next ui_Update.
        /// </summary>
        public void ProductChange(ASLProductInfo currentProduct) {
            ASLProductInfo.SetCurrentConnectedProduct(currentProduct, true);
            productChanged = true;
        }




        //-------------------------------------------------------------------------------------------------
        // Bus GUI/tab control
        //-------------------------------------------------------------------------------------------------



        public void SetTabIndex(int index) {
            // List indexing throws ArgumentOutOfRangeException for an index outside the current
            // tab count.
            BusGUI_Tab tab = list[index];
            AntiTerm.UploadControl.GetMultiBusControl().SetActive(tab);
        }



        public BusGUI_Tab GetTabFromIndex(int index) {
            return list[index];
        }




        /// <summary>
        /// Overload for tabs that carry no buttons.
        /// </summary>
        public BusGUI_Tab AddTab(string tabName, int maxEntries, BusGUI_Tab.CTRLMODE ctrlMode) {
            return AddTab(tabName, maxEntries, ctrlMode, BusGUI_Tab.BUTTONMODE.NONE);
        }




        /// <summary>
        /// The order of appending fixes the tab's index in list.
        /// </summary>
        public BusGUI_Tab AddTab(string tabName, int maxEntries, BusGUI_Tab.CTRLMODE ctrlMode, BusGUI_Tab.BUTTONMODE buttonMode) {
            BusGUI_Tab tab = new BusGUI_Tab(this, tabName, maxEntries, ctrlMode, buttonMode);
            list.Add(tab);
            return tab;
        }




        /// <summary>
        /// Removes the first tab whose name matches from both list and the bus tab control;
        /// returning right after Remove keeps the foreach from running on over the changed list. An
        /// unknown name does nothing.
        /// </summary>
        public void RemoveTab(string tabName) {
            foreach (BusGUI_Tab tab in list) {
                if (tabName.Equals(tab.GetTabName())) {
                    list.Remove(tab);
                    AntiTerm.MainForm.tabControl_bus.SuspendLayout();
                    AntiTerm.MainForm.tabControl_bus.Controls.Remove(tab);
                    AntiTerm.MainForm.tabControl_bus.ResumeLayout(false);
                    return;
                }
            }
        }



        /// <summary>
        /// Repeatedly removes the entry at index 2 until only the VER and ERR tabs from the
        /// constructor remain; with two or fewer tabs it does nothing.
        /// </summary>
        public void RemoveAllTabs() {
            while (list.Count > 2) {
                BusGUI_Tab first = list[2];
                RemoveTab(first.GetTabName());
            }
        }



        /// <summary>
        /// Decides whether the next ui_clear removes tabs.
        /// </summary>
        public void SetIsCleared(bool state) {
            isCleared = state;
        }



        public bool IsMultiBus() {
            return ASLProductInfo.GetCurrentConnectedProduct().IsMultiBus();
        }




        public bool[] GetDetectedUnits() {
            return AntiTerm.UploadControl.GetMultiBusControl().GetDetectedUnits();
        }





        //-------------------------------------------------------------------------------------------------
        // Run on GUI event loop
        //-------------------------------------------------------------------------------------------------


        public void ui_setStatusMessage(string text) {
            // A null message is shown as a blank label.
            if (text == null) {
                text = "";
            }
            // Every message gets one leading space, and the comparison below uses this padded
            // form, so resending the same text leaves the label untouched.
            text = " " + text;

            if (!AntiTerm.MainForm.label_bus_message.Text.Equals(text)) {
                AntiTerm.MainForm.label_bus_message.Text = text;
            }
        }





        /// <summary>
        /// Applies a pending product change, then takes queued heading records one at a time under
        /// the lock and handles each after releasing it, so the lock is never held while controls
        /// change. Stops when the queue is empty.
        /// </summary>
        public void ui_Update() {

            if (productChanged) {
                ui_ProductChange();
            }

            while (true) {
                ASLCmdData aslCmdData;
                lock (aslCmdData_headings) {
                    if (aslCmdData_headings.Count == 0) {
                        break;
                    }
                    aslCmdData = aslCmdData_headings[0];
                    aslCmdData_headings.RemoveAt(0);
                }

                // A null record clears the optional tabs; anything else creates or updates its
                // tab.
                if (aslCmdData == null) {
                    ui_clear();
                } else {
                    ui_Update_ASLCmdData(aslCmdData);
                }
            }
        }




        /// <summary>
        /// productChanged is cleared first, and the stop-button decision starts from the current
        /// state, so only product ID 0 hides the button and only 22 shows it; any other product
        /// keeps what was last shown. Example: product 22 then product 5 leaves the button visible.
        /// </summary>
        public void ui_ProductChange() {
            productChanged = false;
            bool showEmergencyStopButton = isEmergencyStopButton;

            Label label = AntiTerm.MainForm.label_bus_title;
            ASLProductInfo product = ASLProductInfo.GetCurrentConnectedProduct();

            // A product ID of 0 is treated as no product connected.
            if (product.GetASLConfig().GetProductID() != 0) {
                string productName = product.GetASLConfig().GetProductIDString();
                if (product.IsRunningBootloader()) {
                    productName += " (Running Bootloader)";
                }
                label.Text = productName;
                label.BackColor = bannerBGGreen;

                if (product.GetASLConfig().GetProductID() == 22) {
                    showEmergencyStopButton = true;
                }

            } else {
                label.Text = "No Units Detected";
                label.BackColor = bannerBGYellow;
                showEmergencyStopButton = false;
            }


            // When shown, the message label spans three columns; when hidden, two. Layout is
            // suspended around both changes so they apply in one pass.
            if (isEmergencyStopButton != showEmergencyStopButton) {
                AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SuspendLayout();
                if (showEmergencyStopButton) {
                    AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 3);
                    AntiTerm.MainForm.button_bus_estop.Show();
                } else {
                    AntiTerm.MainForm.tableLayoutPanel_bus_cmd.SetColumnSpan(AntiTerm.MainForm.label_bus_message, 2);
                    AntiTerm.MainForm.button_bus_estop.Hide();
                }
                AntiTerm.MainForm.tableLayoutPanel_bus_cmd.ResumeLayout();
                isEmergencyStopButton = showEmergencyStopButton;
            }
        }



        /// <summary>
        /// If tabs were built since the last clear, removes all but VER and ERR, resets VER to its
        /// default headings and selects the first tab. The optional tab fields are nulled either
        /// way, so the next headings for those commands create fresh tabs.
        /// </summary>
        void ui_clear() {

            if (!isCleared) {
                RemoveAllTabs();

                busGUITab_version.SetNewHeadings(new ASLCmdData_VER().GetDefaultHeadings());
                AntiTerm.MainForm.tabControl_bus.SelectedIndex = 0;
            }

            busGUITab_tst = null;
            busGUITab_res = null;
            busGUITab_mea = null;
            busGUITab_glm = null;
            busGUITab_dir = null;
            busGUITab_adc = null;
            busGUITab_dio = null;
            busGUITab_com = null;
            busGUITab_rtc = null;
            busGUITab_rev = null;
            busGUITab_mod = null;
            isCleared = true;
        }




        /// <summary>
        /// Creates the tab for the record's command on its first headings, then replaces the
        /// headings and marks the display not cleared. IDs not listed do nothing.
        /// </summary>
        void ui_Update_ASLCmdData(ASLCmdData aslCmdData) {
            string tabName;
            BusGUI_Tab.CTRLMODE ctrlMode = BusGUI_Tab.CTRLMODE.NORMAL;
            int id = aslCmdData.GetASLCommandID();

            switch (id) {
                case 1:
                    if (busGUITab_version == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.VER);
                        busGUITab_version = AddTab(tabName, BUSGUITAB_MAXENTRIES_VER, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_version.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                // For product 22 the ERR tab uses TESTTAB mode; SetCtrlMode below applies it to
                // the tab already built in the constructor, and any other product sets it back to
                // NORMAL.
                case 0:
                    if (ASLProductInfo.GetCurrentConnectedProduct().GetASLConfig().GetProductID() == 22) {
                        ctrlMode = BusGUI_Tab.CTRLMODE.TESTTAB;
                    }
                    if (busGUITab_err == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.ERR);
                        busGUITab_err = AddTab(tabName, BUSGUITAB_MAXENTRIES_ERR, ctrlMode);
                    }
                    busGUITab_err.SetNewHeadings(aslCmdData.GetHeadings());
                    busGUITab_err.SetCtrlMode(ctrlMode);
                    isCleared = false;
                    break;


                case 14:
                    if (busGUITab_tst == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.TST);
                        busGUITab_tst = AddTab(tabName, BUSGUITAB_MAXENTRIES_TST, BusGUI_Tab.CTRLMODE.PRODUCTIONTEST);
                    }
                    busGUITab_tst.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 2:
                    if (busGUITab_res == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.RES);
                        busGUITab_res = AddTab(tabName, BUSGUITAB_MAXENTRIES_RES, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_res.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 3:
                    if (busGUITab_mea == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.MEA);
                        busGUITab_mea = AddTab(tabName, BUSGUITAB_MAXENTRIES_MEA, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_mea.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 10:
                    if (busGUITab_glm == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.GLM);
                        busGUITab_glm = AddTab(tabName, BUSGUITAB_MAXENTRIES_GLM, BusGUI_Tab.CTRLMODE.MAX);
                    }
                    busGUITab_glm.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                // MEDIA mode for product 23 is only passed when the tab is created, so an existing
                // DIR tab keeps the mode it was built with.
                case 4:
                    if (ASLProductInfo.GetCurrentConnectedProduct().GetASLConfig().GetProductID() == 23) {
                        ctrlMode = BusGUI_Tab.CTRLMODE.MEDIA;
                    }
                    
                    if (busGUITab_dir == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.DIR);
                        busGUITab_dir = AddTab(tabName, BUSGUITAB_MAXENTRIES_DIR, ctrlMode);
                    }
                    busGUITab_dir.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 5:
                    if (busGUITab_adc == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.ADC);
                        busGUITab_adc = AddTab(tabName, BUSGUITAB_MAXENTRIES_ADC, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_adc.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 6:
                    if (busGUITab_dio == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.DIO);
                        busGUITab_dio = AddTab(tabName, BUSGUITAB_MAXENTRIES_DIO, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_dio.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 11:
                    if (busGUITab_com == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.COM);
                        busGUITab_com = AddTab(tabName, BUSGUITAB_MAXENTRIES_COM, BusGUI_Tab.CTRLMODE.RECORD);
                    }
                    busGUITab_com.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 15:
                    if (busGUITab_rtc == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.RTC);
                        busGUITab_rtc = AddTab(tabName, BUSGUITAB_MAXENTRIES_RTC, BusGUI_Tab.CTRLMODE.RTC);
                    }
                    busGUITab_rtc.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                case 8:
                    if (busGUITab_rev == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.REV);
                        busGUITab_rev = AddTab(tabName, BUSGUITAB_MAXENTRIES_REV, BusGUI_Tab.CTRLMODE.NORMAL);
                    }
                    busGUITab_rev.SetNewHeadings(aslCmdData.GetHeadings());
                    isCleared = false;
                    break;


                // MOD gets ELSALIX_MODE on multi-bus products and a MENU_CONNECT button; unlike
                // DIR, the mode is reapplied to an existing tab as well.
                case 9:
                    ctrlMode = BusGUI_Tab.CTRLMODE.NORMAL;
                    if (IsMultiBus()) {
                        ctrlMode = BusGUI_Tab.CTRLMODE.ELSALIX_MODE;
                    }
                    BusGUI_Tab.BUTTONMODE buttonMode = BusGUI_Tab.BUTTONMODE.MENU_CONNECT;
                    if (busGUITab_mod == null) {
                        tabName = MultiBusControl.GetTabName(MultiBusControl.HeadingTypes.MOD);
                        busGUITab_mod = AddTab(tabName, BUSGUITAB_MAXENTRIES_MOD, ctrlMode, buttonMode);
                    }
                    busGUITab_mod.SetNewHeadings(aslCmdData.GetHeadings());
                    busGUITab_mod.SetCtrlMode(ctrlMode);
                    isCleared = false;
                    break;
            }
        }




        //-----------------------------------
        // Command checking and conversion
        //-----------------------------------




        public static string CheckSendMsg(ref string aslcmd) {
            // Normalises the command in place and returns an error message, or null when valid;
            // aslcmd stays modified even when an error is returned. Example: "  ver,3 " becomes
            // "#VER,3", its comma is at index 4, bus "3" parses to 3, and null is returned.
            aslcmd = aslcmd.Trim();

            // An empty string gets no '#' and then fails the length check.
            if (aslcmd.Length > 0 && aslcmd[0] != '#') {
                aslcmd = "#" + aslcmd;
            }

            // Six characters is the shortest form: '#', three letters, a comma and one address
            // digit.
            if (aslcmd.Length < 6) {
                return "ASL Command should be CMD,busAddress as a minimum.";
            }

            // Only '#', the three command letters and the comma are upper-cased; the arguments
            // keep their case.
            aslcmd = aslcmd.Substring(0, 5).ToUpper() + aslcmd.Substring(5);

            int indexComma = aslcmd.IndexOf(',');

            if (indexComma != 4) {
                return "ASL Command must start with three characters.";
            }

            // Index 1 of the split always exists because a comma is known to be at index 4.
            string[] delimits = aslcmd.Split(',');
            int delimitCount = delimits.Length;
            string bus = delimits[1];

            int length = bus.Length;

            if (length == 0) {
                return "No bus adress specified.";
            }


            // Digits only, so signs, spaces and decimal points are rejected before parsing.
            for (int i = 0; i < length; i++) {
                if (bus[i] < '0' || bus[i] > '9') {
                    return "Bus address must be a positive number.";
                }
            }


            // A digit string too long for int makes int.Parse throw, which is reported as not a
            // number.
            try {
                int addr = int.Parse(bus);

                if (addr < 0 || addr > 255) {
                    return "Bus address must be in the range 0 to 255.";
                }
            } catch (System.Exception) {
                return "Bus address must be a number.";
            }


            // The third field is compared trimmed and upper-cased, so " hdgs " is rejected too.
            if (delimitCount > 2) {
                if (delimits[2].Trim().ToUpper().Equals("HDGS")) {
                    return "Commands sent from this Multi-unit display command line cannot contain the 'HDGS' keyword.";
                }
            }


            return null;
        }


        /// <summary>
        /// Banner colours: opaque RGB 255,255,128 when no units are detected, LightGreen when a
        /// product is.
        /// </summary>
        public static System.Drawing.Color bannerBGYellow = System.Drawing.Color.FromArgb(255, 255, 255, 128);
        public static System.Drawing.Color bannerBGGreen = System.Drawing.Color.LightGreen;
    }
}
