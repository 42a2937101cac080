/*
 * A bus-table button that asks one unit to connect to its menu: the button's Name carries the
 * unit's bus address, and a click checks that address and the unit's mode text in the owning
 * BusGUI_Tab before switching to the terminal card and writing a CON command to the COM port. It
 * starts disabled and is enabled through SetBusActive.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main 
{
    class BusGUI_ControlButton: Button 
    {
        public enum ButtonType { Connect };

        public ButtonType buttonType;

        private bool buttonActive;

        private BusGUI_Tab busGUI_Tab;

        private static Font normalFont = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte) (0)));
        private static Padding stdPadding = new Padding(0,0,0,0);

        public BusGUI_ControlButton(ButtonType buttonType, BusGUI_Tab busGUI_Tab, string name) {
            this.buttonType = buttonType;
            this.busGUI_Tab = busGUI_Tab;

            // Disabled until SetBusActive(true); buttonActive starts false to match.
            this.Enabled = false;

            string text = "";
            if (buttonType == ButtonType.Connect) {
                text = "Connect";
            }

            AutoSize = true;
            Text = text;
            Name = name;
            Margin = stdPadding;
            Padding = stdPadding;
            Dock = DockStyle.Fill;
            FlatStyle = FlatStyle.System;
            TextAlign = ContentAlignment.MiddleCenter;

            this.Click += new EventHandler(buttonClick);
        }



        public void SetBusActive(bool active) {
            if (buttonActive != active) {
                Enabled = active;
                buttonActive = active;
            }
        }




        //-------------------------------------------------------------------------------------------------
        // Event Processing
        //-------------------------------------------------------------------------------------------------

        void buttonClick(object sender, EventArgs e) {
            if (buttonType == ButtonType.Connect) {
                buttonClick_Connect();
            }
        }


        void buttonClick_Connect() {
            MultiBusControl mbc = AntiTerm.UploadControl.GetMultiBusControl();
            bool[]          detectedUnits = mbc.GetDetectedUnits();

            int addr = 0;
            try {
                addr = Int32.Parse(Name);
            } catch (Exception) {
            }

            // Name must parse to an address from 1 to MAX_BUS_UNITS; a parse failure leaves 0 and
            // returns. Example: Name "3" checks table row 2 and sends "#CON,3,MENU".
            if (addr <= 0 || addr > BusGUI.MAX_BUS_UNITS) {
                return;
            }


            // Row addr-1, column 0 of the tab holds the unit's mode text; any other value shows an
            // error and plays a beep.
            if (!busGUI_Tab.GetTableData(addr - 1, 0).Equals("Playback Menu")) {
                AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("ERROR: Unit not in 'Playback Menu' mode. Select 'Playback Menu' first.");
                System.Media.SystemSounds.Exclamation.Play();
                return;
            }

            AntiTerm.UploadControl.GetBusGUI().ui_setStatusMessage("Connecting to multi-unit menu");
            AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);

            try {
                System.Threading.Thread.Sleep(50);
            } catch (Exception) {
            }

            SendASLCMDMsg("#CON,"+addr+",MENU");
        }





        //-------------------------------------------------------------------------------------------------
        // ASL command sending
        //-------------------------------------------------------------------------------------------------

        void SendASLCMDMsg(string msg) {
            // Nothing is sent while AntiTerm.ComPort is null.
            ASLCmdMsg aslCmdMsg = new ASLCmdMsg(msg, false, 0, 0L);
            ComPort p = AntiTerm.ComPort;
            if (p != null) {
                p.WriteASLCMD(aslCmdMsg);
            }
        }
    }
}
