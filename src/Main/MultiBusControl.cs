using System;

/// <summary>
/// Provides Multi-Bus control of an array of ZENDADOR Products.
/// 
/// No polling or scanning takes place unless the UploadControl is set to polling mode. 
/// The sequence of operations is as follows:
/// 
/// a).	Send "VER,0" messages until at least one  VER response is received 
///     to detect attached ZENDADOR products.
/// 
/// b).	If at least one VER response has been received, transmit each one 
///     of the set of message types in turn to all attached ZENDADOR Products 
///     to obtain the Heading information for each product.
/// 
/// c).	For each message type, in turn, cycle through the set of detected 
///     VER messages, transmitting and collecting the corresponding 
///     response messages. For this phase, it is assumed that the 
///     Upload Control polling function is enabled.
/// 
/// </summary>
namespace Main
{
    /// <summary>
    /// Steps through SEARCH, HEADINGS, UNITS and DATA. Each received reply triggers the next
    /// request, so the sequence only moves on while replies arrive and upload run is enabled.
    /// </summary>
    class MultiBusControl
    {
        public enum HeadingTypes { VER, ERR, TST, RES, MEA, GLM, DIR, ADC, DIO, COM, RTC, REV, MOD }

        public enum ASLCMDKWord { NONE, HDGS, MAX, MIN, RECORD, PLAYBACK, MENU, MULTIBUS }

        public enum MBState { SEARCH, HEADINGS, UNITS, DATA }

        MBState mbState;

        int busScanAddress;

        /// <summary>
        /// Highest address that answered VER during UNITS. The DATA scan wraps back to address 1
        /// once it passes this value.
        /// </summary>
        int topBusAddress;

        /// <summary>
        /// Indexed by bus address minus one. Addresses run from 1 to 10, matching the array size
        /// set in the constructor.
        /// </summary>
        bool[] detectedUnits;

        int headingsSearchIndex;

        UploadControl uploadControl;

        BusGUI busGUI;

        int activeDataIndex;

        BusGUI_Tab activeBusGUI_Tab;

        /// <summary>
        /// Same order as HeadingTypes and headingMsgNames. GetTabName and SetActive rely on the
        /// shared index, so all three must change together.
        /// </summary>
        public static string[] headingTabNames = { "Version",      // Index 0
                                                   "Errors",       // Index 1
                                                   "Test",         // Index 2
                                                   "Results",      // Index 3
                                                   "Measurements", // Index 4
                                                   "Limits",       // Index 5
                                                   "Media",        // Index 6
                                                   "ADC",          // Index 7
                                                   "DIO",          // Index 8 
                                                   "Ports",        // Index 9
                                                   "RTC",          // Index 10
                                                   "Hardware",     // Index 11
                                                   "Mode"          // Index 12
                                                 };

        static string[] headingMsgNames = { "VER",                 // Index 0
                                            "ERR",                 // Index 1
                                            "TST",                 // Index 2
                                            "RES",                 // Index 3
                                            "MEA",                 // Index 4
                                            "GLM",                 // Index 5
                                            "DIR",                 // Index 6
                                            "ADC",                 // Index 7
                                            "DIO",                 // Index 8 
                                            "COM",                 // Index 9
                                            "RTC",                 // Index 10
                                            "REV",                 // Index 11
                                            "MOD"                  // Index 12
                                          } ;

        public MultiBusControl(UploadControl uploadControl, BusGUI busGUI)
        {
            this.uploadControl = uploadControl;
            this.busGUI = busGUI;

            detectedUnits = new bool[10]; 

            Reset();
        }

        public void Reset()
        {
            mbState = MBState.SEARCH;
            busScanAddress = 1;
            topBusAddress = 0;
            headingsSearchIndex = 0;
            activeDataIndex = 0;
            activeBusGUI_Tab = null;

            for (int i = 0; i < detectedUnits.Length; i++)
            {
                detectedUnits[i] = false;
            }
        }

        public static string GetTabName(HeadingTypes headingTypes)
        {
            return headingTabNames[(int)headingTypes];
        }

        public static void SendMsg(string msg)
        {
            // When no port is open the message is dropped and the caller is not told.
            ZENDADORCmdMsg zendadorCmdMsg = new ZENDADORCmdMsg(msg, false, 0, 0);
            ComPort comPort = AntiTerm.ComPort;
            if (comPort != null)
            {
                comPort.WriteASLCMD(zendadorCmdMsg);
            }
        }

        public static void SendEmergencyStopCommand()
        {
            SendMsg("#!!!,0");
        }

        public void SetActive(BusGUI_Tab busGUI_tab)
        {
            activeBusGUI_Tab = busGUI_tab;
            // Set the DATA index according to the currently
            // active Tab in the BusGUI.
            String tabName = busGUI_tab.GetTabName();
            // A tab name that matches no heading falls back to index 0, so VER is polled.
            activeDataIndex = 0;
            for (int iHeading = 0; iHeading < headingTabNames.Length; iHeading++)
            {
                if (headingTabNames[iHeading].Equals(tabName))
                {
                    activeDataIndex = iHeading;
                    break;
                }
            }
        }

        public bool[] GetDetectedUnits()
        {
            // Returns the live array, so callers see later changes and can also alter the
            // detection state.
            return detectedUnits;
        }

        public int GetActiveUnitCount()
        {
            int unitActive = 0;
            for (int i = 0; i < detectedUnits.Length; i++)
            {
                if (detectedUnits[i])
                {
                    unitActive++;
                }
            }
            return unitActive;
        }

        public bool isSEARCH()
        {
            return (mbState == MBState.SEARCH);
        }

        public bool isHEADINGS()
        {
            return (mbState == MBState.HEADINGS);
        }

        public bool isUNITS()
        {
            return (mbState == MBState.UNITS);
        }

        public bool isDATA()
        {
            return (mbState == MBState.DATA);
        }

        public void SetState_HEADINGS()
        {
            mbState = MBState.HEADINGS;
            busScanAddress = 1;
            // Next_Headings increments before sending, so the first heading requested is index 1
            // (ERR). headingsSearchIndex is only zeroed by Reset, so re-entering this state
            // without Reset goes straight on to UNITS.
            Next_Headings();
        }

        public void SetState_UNITS()
        {
            mbState = MBState.UNITS;
            busScanAddress = 1;
            // Always assume unit 1 (ourselves) has been detected.
            detectedUnits[0] = true;
            // Next_Unit increments first, so VER requests go to addresses 2 to 10.
            Next_Unit();
        }

        public void SetState_DATA()
        {
            mbState = MBState.DATA;
            busScanAddress = 1;
            activeDataIndex = 0;

            // Only product IDs 17 and 22 get their clock set on entering DATA.
            int productId = ZENDADORProductInfo.GetCurrentConnectedProduct().GetZENDADORConfig().GetProductID();
            if ((productId == 17) ||
                (productId == 22))
            {
                // Order on entering DATA is clock set (for those products), then error clear, then
                // the first poll of heading index 0 at address 1.
                requestASLCMD_SetDateTime();
            }
            requestASLCMD_ClearErrors();
            string cmdStr = headingMsgNames[activeDataIndex];
            requestASLCMD_cmd(cmdStr, busScanAddress, ASLCMDKWord.NONE);
        }

        public void Next_Headings()
        {
            headingsSearchIndex++;

            if (headingsSearchIndex >= headingMsgNames.Length)
            {
                // Heading process complete.
                SetState_UNITS();
            }
            else
            {
                // Process next Heading message.
                string cmdStr = headingMsgNames[headingsSearchIndex];
                requestASLCMD_cmd(cmdStr, busScanAddress, ASLCMDKWord.HDGS);
            }

        }

        public void Next_Unit()
        {
            busScanAddress++;

            // After address 10 the scan ends and polling starts, whether or not any unit answered.
            if (busScanAddress > 10)
            {
                // Unit process complete.
                busScanAddress = 1;
                SetState_DATA();
            }
            else
            {
                // Process next units' response.
                requestASLCMD_cmd("VER", busScanAddress, ASLCMDKWord.NONE);
            }
        }

        public void Process_VER(ZENDADORCmdMsg zendadorCmdMsg)
        {
            // Update the GUI anyway
            busGUI.NewZENDADORCmdMsg(zendadorCmdMsg);

            if (isSEARCH())
            {
                // At least one response has been received, so we have
                // at least one unit connected - start the Heading process.
                SetState_HEADINGS();
            }
            else if (isUNITS())
            {
                // Add the detected unit to the active bus list and
                // GUI Tab menu.
                int busAddress = zendadorCmdMsg.GetBusAddress();

                // Addresses outside 1 to 10 are not recorded, but the scan still moves on below.
                if ((busAddress > 0) && 
                    ( busAddress <= 10))
                {
                    detectedUnits[busAddress - 1] = true;

                    if (busAddress > topBusAddress)
                    {
                        topBusAddress = busAddress;
                    }
                }

                // With upload run disabled no further request is sent, so the unit scan stops
                // here.
                if (uploadControl.IsUploadRunEnabled())
                {
                    Next_Unit();
                }
            }
            else if (isDATA())
            {
                // Look for next bus address with a unit present.
                do
                {
                    busScanAddress++;

                    if (busScanAddress > topBusAddress)
                    {
                        // Whole bus has been scanned
                        busScanAddress = 1;
                        // VER replies use a fixed delay of 300 per cycle; other replies use the
                        // interval returned by the GUI.
                        uploadControl.MultiBusDelay(300);
                        break;
                    }
                }
                while (!detectedUnits[busScanAddress - 1]);

                if (uploadControl.IsUploadRunEnabled())
                {
                    string cmdStr = headingMsgNames[activeDataIndex];
                    requestASLCMD_cmd(cmdStr, busScanAddress, ASLCMDKWord.NONE);
                }
            }
        }

        public void ProcessZENDADORCmdMsg(ZENDADORCmdMsg zendadorCmdMsg)
        {
            if (isHEADINGS())
            {
                // Update the GUI Tab menu to include the new Heading response
                // if enabled by switches.
                if (zendadorCmdMsg.IsHDGS())
                {
                    busGUI.NewZENDADORCmdMsg(zendadorCmdMsg);
                }

                if (uploadControl.IsUploadRunEnabled())
                {
                    Next_Headings();
                }
            }
            else
            {
                // The state must be SEARCH, UNITS or DATA
                int optimumInterval = 200;
                if (!isSEARCH())
                {
                    // Display the data in the GUI and also obtain the
                    // next most appropriate polling interval for the data
                    // type that is to be requested next.
                    optimumInterval = busGUI.NewZENDADORCmdMsg(zendadorCmdMsg);
                }

                if (isDATA())
                {
                    // Look for next bus address with a unit present.
                    do
                    {
                        busScanAddress++;

                        if (busScanAddress > topBusAddress)
                        {
                            // Whole bus has been scanned
                            busScanAddress = 1;
                            uploadControl.MultiBusDelay(optimumInterval);
                            break;
                        }
                    }
                    while (!detectedUnits[busScanAddress - 1]);

                    string cmdStr = headingMsgNames[activeDataIndex];
                    ASLCMDKWord kword = ASLCMDKWord.NONE;

                    // The keyword follows the active tab's control mode. With no active tab, or
                    // any other mode, the request carries no keyword.
                    if (activeBusGUI_Tab != null)
                    {
                        switch (activeBusGUI_Tab.GetCtrlMode())
                        {
                            case BusGUI_Tab.CTRLMODE.MAX:
                                kword = ASLCMDKWord.MAX;
                                break;
                            case BusGUI_Tab.CTRLMODE.MIN:
                                kword = ASLCMDKWord.MIN;
                                break;

                            case BusGUI_Tab.CTRLMODE.RECORD:
                                kword = ASLCMDKWord.RECORD;
                                break;

                            case BusGUI_Tab.CTRLMODE.PLAYBACK:
                                kword = ASLCMDKWord.PLAYBACK;
                                break;

                            case BusGUI_Tab.CTRLMODE.MENU:
                                kword = ASLCMDKWord.MENU;
                                break;

                            case BusGUI_Tab.CTRLMODE.MULTIBUS:
                                kword = ASLCMDKWord.MULTIBUS;
                                break;
                        }
                    }

                    if (uploadControl.IsUploadRunEnabled())
                    {
                        requestASLCMD_cmd(cmdStr, busScanAddress, kword);
                    }
                }

            }
        }

        public void requestASLCMD_SetDateTime()
        {
            // Example of the full command: "#RTC,0,0,05-Mar-2024 14:07:09.123". The MMM month
            // abbreviation comes from the current culture.
            String dateTimeStr = "#RTC,0,0,";
            if (AntiTerm.IsUTC())
            {
                dateTimeStr += ZENDADORUtils.GetUTCDateTimeString("dd-MMM-yyyy HH:mm:ss.fff");
            }
            else
            {
                dateTimeStr += ZENDADORUtils.GetLocalDateTimeString("dd-MMM-yyyy HH:mm:ss.fff");
            }

            ZENDADORCmdMsg zendadorCmdMsg = new ZENDADORCmdMsg(dateTimeStr, false, 0, 0);
            ComPort comPort = AntiTerm.ComPort;
            if (comPort != null)
            {
                comPort.WriteASLCMD(zendadorCmdMsg);
            }
        }

        private void requestASLCMD_cmd(string cmd, int busAddress, ASLCMDKWord kword)
        {
            ComPort comPort = AntiTerm.ComPort;
            // With no open port the request is dropped, and no reply will arrive to drive the next
            // step.
            if (comPort == null)
                return;

            // An RTC poll of address 1 without a keyword is preceded by a plain "#RTC,0" message.
            if (busAddress == 1 && kword == ASLCMDKWord.NONE && cmd.Equals("RTC"))
            {
                ZENDADORCmdMsg zendadorCmdMsg = new ZENDADORCmdMsg("#RTC,0", false, 0, 0);
                comPort.WriteASLCMD(zendadorCmdMsg);
            }

            // Example: cmd "MEA" at address 3 gives "#MEA,3" before any keyword is added.
            ZENDADORCmdMsg msg = new ZENDADORCmdMsg(ZENDADORCommand.GetCMDPlusKeyword("#" + cmd +
                                            "," + busAddress, kword), false, 0, 0);
            comPort.WriteASLCMD(msg);
        }

        private void requestASLCMD_ClearErrors()
        {
            // The bus address is appended after the arguments, giving "#ERR,0,CLEAR,0".
            requestASLCMD_cmd("ERR,0,CLEAR", 0, ASLCMDKWord.NONE);
        }
    }
}
