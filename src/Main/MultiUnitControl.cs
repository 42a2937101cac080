/*
 * Drives a polling cycle for up to ten units at bus addresses 1 to 10, as a state machine that
 * advances each time a reply is passed to Process_VER or ProcessASLCmdMsg. SEARCH moves to
 * HEADINGS on the first VER reply. HEADINGS requests each heading with the HDGS keyword. UNITS
 * probes addresses 2 to 10 with VER and records which ones answer. DATA then cycles the active
 * tab's command around the detected units. After each reply, the next request is sent only while
 * the download control reports the run as enabled.
 */
using System;
using System.Windows.Forms;

namespace Main
{
    class MultiUnitControl
    {
        /// <summary>
        /// Parallel to headingMsgNames and to the HeadingTypes order: index i pairs a tab caption
        /// with the message name sent for it, so the arrays must keep the same length and order.
        /// </summary>
        public static string[] headingTabNames = { "Version", "Errors", "Test", "Results", "Measurements",
            "Limits", "Media", "ADC", "DIO", "Env", "Ports", "RTC", "Hardware", "Mode"};
        private static string[] headingMsgNames = { "VER", "ERR", "TST", "RES", "MEA",
            "GLM", "DIR", "ADC", "DIO", "THP", "COM", "RTC", "REV", "MOD"};

        public enum ASLCMDKWord { NONE, HDGS, MAX, MIN, RECORD, PLAYBACK, MENU, MULTIUNIT } 
        public enum HeadingTypes { VER, ERR, TST, RES, MEA, GLM, DIR, ADC, DIO, THP, COM, RTC, REV, MOD }
        public enum MBState { SEARCH, HEADINGS, UNITS, DATA }

        private MBState mbState;

        /// <summary>
        /// One-based address of the unit currently being queried; detectedUnits is indexed by this
        /// address minus one.
        /// </summary>
        private int busScanAddress;
        /// <summary>
        /// Highest address that answered VER during UNITS; it stays 0 if none did, and then the
        /// DATA cycle polls only address 1.
        /// </summary>
        private int topBusAddress;
        private bool[] detectedUnits;

        /// <summary>
        /// Index into headingMsgNames. It is incremented before use, so the headings pass starts at
        /// index 1 and never requests VER headings.
        /// </summary>
        private int headingsSearchIndex;

        private DownloadControl downloadControl;
        private BusGUI busGUI;

        private int activeDataIndex;
        private BusGUI_Tab activeBusGUI_Tab;


        public MultiUnitControl(DownloadControl downloadControl, BusGUI busGUI)
        {
            this.downloadControl = downloadControl;
            this.busGUI = busGUI;

            // Fixed at ten flags, one per address. Reset clears them in place, so any reference
            // handed out by GetDetectedUnits sees the cleared values.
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

        /// <summary>
        /// The enum value is used directly as an array index, which relies on HeadingTypes matching
        /// the order of headingTabNames.
        /// </summary>
        public static string GetTabName(HeadingTypes headingTypes)
        {
            return headingTabNames[(int)headingTypes];
        }

        /// <summary>
        /// Unlike requestASLCMD_cmd, this does not check for a COM port; it only skips the write
        /// when TermTx is null.
        /// </summary>
        public static void SendMsg(string msg)
        {
            ASLCmdMsg aslCmdMsg = new ASLCmdMsg(msg, false, 0, 0);
            AntiTerm.TermTx?.WriteASLCMD(aslCmdMsg);
        }

        public static void SendEmergencyStopCommand()
        {
            SendMsg("#!!!,0");
        }

        /// <summary>
        /// Maps the tab's caption to the heading index used for DATA requests; an unknown caption
        /// falls back to index 0, the VER command.
        /// </summary>
        public void SetActive(BusGUI_Tab busGUI_tab)
        {
            activeBusGUI_Tab = busGUI_tab;
            string tabName = busGUI_tab.GetTabName();

            activeDataIndex = 0;
            for (int i = 0; i < headingTabNames.Length; i++)
            {
                if (headingTabNames[i].Equals(tabName))
                {
                    activeDataIndex = i;
                    break;
                }
            }
        }


        /// <summary>
        /// Returns the live array, so callers see later updates and clears.
        /// </summary>
        public bool[] GetDetectedUnits()
        {
            return detectedUnits;
        }


        public int GetActiveUnitCount()
        {
            int activeUnits = 0;

            for (int i = 0; i < detectedUnits.Length; i++)
            {
                if (detectedUnits[i] == true)
                {
                    activeUnits++;
                }
            }
            return activeUnits;
        }

        public bool isSEARCH()
        {
            return mbState == MBState.SEARCH;
        }

        public bool isHEADINGS()
        {
            return mbState == MBState.HEADINGS;
        }

        public bool isUNITS()
        {
            return mbState == MBState.UNITS;
        }

        public bool isDATA()
        {
            return mbState == MBState.DATA;
        }

        public void SetState_HEADINGS()
        {
            mbState = MBState.HEADINGS;
            busScanAddress = 1;

            Next_Headings();
        }

        public void SetState_UNITS()
        {
            mbState = MBState.UNITS;
            busScanAddress = 1;

            // Address 1 is marked present without being probed; the scan in Next_Unit starts at
            // address 2.
            detectedUnits[0] = true;

            Next_Unit();
        }

        public void SetState_DATA()
        {
            mbState = MBState.DATA;
            busScanAddress = 1;
            activeDataIndex = 0;

            // Units with either of these two product IDs are sent the PC clock before polling
            // starts.
            int productID = ASLProductInfo.GetCurrentConnectedProduct().GetASLConfig().GetProductID();

            if ((productID == 17) || (productID == 22))
            {
                requestASLCMD_SetDateTime();
            }

            requestASLCMD_ClearErrors();

            // activeDataIndex was just reset to 0, so the first data request is VER to address 1.
            string cmd = headingMsgNames[activeDataIndex];
            requestASLCMD_cmd(cmd, busScanAddress, ASLCMDKWord.NONE);            
        }

        public void Next_Headings()
        {
            // Example: after Reset the index is 0, so the first call requests ERR headings from
            // address 1. When the index reaches 14 the unit scan begins.
            headingsSearchIndex++;
            if (headingsSearchIndex >= (headingMsgNames.Length))
            {
                SetState_UNITS();
                return;
            }

            string cmd = headingMsgNames[headingsSearchIndex];

            requestASLCMD_cmd(cmd, busScanAddress, ASLCMDKWord.HDGS);
        }

        public void Next_Unit()
        {
            // busScanAddress goes from 2 to 10. At 11 it wraps to 1 and DATA starts, whether or
            // not any unit replied.
            busScanAddress++;
            if (busScanAddress > 10)
            {
                busScanAddress = 1;
                SetState_DATA();
                return;
            }

            requestASLCMD_cmd("VER", busScanAddress, ASLCMDKWord.NONE);
        }

        public void Process_VER(ASLCmdMsg aslCmdMsg)
        {
            // Every VER reply is shown on the bus GUI before the current state decides what to do
            // with it.
            busGUI.NewASLCmdMsg(aslCmdMsg);

            if (isSEARCH())
            {
                SetState_HEADINGS();
                return;
            }
            else if (isUNITS())
            {
                int busAddress = aslCmdMsg.GetBusAddress();
                // Addresses outside 1 to 10 are not recorded, but the scan still moves on.
                if ((busAddress > 0) && ((busAddress <= 10)))
                {
                    detectedUnits[(busAddress - 1)] = true;
                    if (busAddress > topBusAddress)
                    {
                        topBusAddress = busAddress;
                    }
                }

                if (downloadControl.IsDownloadRunEnabled())
                {
                    Next_Unit();
                }
            }
            else if (isDATA())
            {
                // Walks to the next detected address. Example: with units at 1 and 3 and top 3,
                // from 1 it skips 2 and stops at 3. From 3 it passes the top, wraps to 1 and calls
                // MultiUnitDelay(300). The loop ends within ten steps, either on a detected unit
                // or at the wrap.
                do
                {
                    busScanAddress++;
                    if (busScanAddress > topBusAddress)
                    {
                        busScanAddress = 1;
                        downloadControl.MultiUnitDelay(300);
                        break;
                    }
                } while (detectedUnits[(busScanAddress - 1)] == false);

                if (downloadControl.IsDownloadRunEnabled())
                {
                    string cmd = headingMsgNames[activeDataIndex];
                    requestASLCMD_cmd(cmd, busScanAddress, ASLCMDKWord.NONE);
                }
            }
        }

        public void ProcessASLCmdMsg(ASLCmdMsg aslCmdMsg)
        {
            // In HEADINGS any reply advances to the next heading, but only replies flagged as HDGS
            // reach the GUI.
            if (isHEADINGS())
            {
                if (aslCmdMsg.IsHDGS())
                {
                    busGUI.NewASLCmdMsg(aslCmdMsg);
                }

                if (downloadControl.IsDownloadRunEnabled())
                {
                    Next_Headings();
                }
                return;
            }

            // Outside SEARCH, the GUI's handling of the reply returns the pause used between DATA
            // rounds.
            int baseDelayMultiunitMillis = 200;
            if (!isSEARCH())
            {
                // small = faster, larger = slower
                baseDelayMultiunitMillis = busGUI.NewASLCmdMsg(aslCmdMsg);
            }

            if (isDATA())
            {
                // Same walk as in Process_VER, except that the pause at the wrap comes from the
                // GUI instead of a fixed 300.
                do
                {
                    busScanAddress++;
                    if (busScanAddress > topBusAddress)
                    {
                        busScanAddress = 1;
                        downloadControl.MultiUnitDelay(baseDelayMultiunitMillis);
                        break;
                    }
                } while (detectedUnits[(busScanAddress - 1)] == false);


                // determine keyword based on active control tab active on BUS GUI.
                string cmd = headingMsgNames[activeDataIndex];
                // The keyword follows the control mode of the active tab. With no active tab, or
                // any other mode, it stays NONE.
                ASLCMDKWord kword = ASLCMDKWord.NONE;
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
                        case BusGUI_Tab.CTRLMODE.MULTIUNIT:
                            kword = ASLCMDKWord.MULTIUNIT;
                            break;
                    }
                }

                if (downloadControl.IsDownloadRunEnabled())
                {
                    requestASLCMD_cmd(cmd, busScanAddress, kword);
                }
            }
        }


        /// <summary>
        /// Builds "#RTC,0,0," followed by the current time in dd-MMM-yyyy HH:mm:ss.fff, as UTC or
        /// local time depending on AntiTerm.IsUTC(). It is sent only when a COM port is set.
        /// </summary>
        public void requestASLCMD_SetDateTime()
        {
            string dateTimeString = "#RTC,0,0,";
            if (AntiTerm.IsUTC())
            {
                dateTimeString = dateTimeString + ASLUtils.GetUTCDateTimeString("dd-MMM-yyyy HH:mm:ss.fff");
            }
            else
            {
                dateTimeString = dateTimeString + ASLUtils.GetLocalDateTimeString("dd-MMM-yyyy HH:mm:ss.fff");
            }
            ASLCmdMsg aslCmdMsg = new ASLCmdMsg(dateTimeString, false, 0, 0);

            if (AntiTerm.ComPort != null)
            {
                AntiTerm.TermTx?.WriteASLCMD(aslCmdMsg);
            }
        }

        /// <summary>
        /// Nothing is sent without a COM port. The request is "#", the command, a comma and the
        /// address, for example "#MEA,3", passed through GetCMDPlusKeyword with the keyword.
        /// </summary>
        private void requestASLCMD_cmd(string cmd, int busAddress, ASLCMDKWord kword)
        {
            if (AntiTerm.ComPort == null)
            {
                return;
            }

            // A plain RTC request to address 1, which starts each pass around the units, is
            // preceded by "#RTC,0".
            if ((busAddress == 1) && (kword == ASLCMDKWord.NONE) && (cmd.Equals("RTC")))
            {
                ASLCmdMsg aslCmdMsg0 = new ASLCmdMsg("#RTC,0", false, 0, 0);
                AntiTerm.TermTx?.WriteASLCMD(aslCmdMsg0);
            }

            ASLCmdMsg aslCmdMsg = new ASLCmdMsg(ASLCommand.GetCMDPlusKeyword("#" + cmd + "," + busAddress, kword), false, 0, 0);
            AntiTerm.TermTx?.WriteASLCMD(aslCmdMsg);
        }

        private void requestASLCMD_ClearErrors()
        {
           // Produces the base string "#ERR,0,CLEAR,0", addressed to 0 rather than to a single
           // unit.
           requestASLCMD_cmd("ERR,0,CLEAR",0,ASLCMDKWord.NONE);
        }
    }
}
