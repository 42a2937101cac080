/*
 * Provides the per-row buttons of a bus tab; only a Connect button exists, which checks that the
 * unit in its row shows 'Playback Menu', then switches to the terminal card and sends a connect
 * command for that unit's bus address, taken from the button's Name.
 */
using System;
using System.Drawing;
using System.Media;
using System.Threading;
using System.Windows.Forms;

namespace Main
{
	class BusGUI_ControlButton : Button
	{
		public enum ButtonType { Connect };
		public ButtonType buttonType;
		private bool buttonActive;
		private BusGUI_Tab busGUI_Tab;

		private static Font normalFont = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		private static Padding stdPadding = new Padding(0, 0, 0, 0);

		public BusGUI_ControlButton(ButtonType buttonType, BusGUI_Tab busGUI_Tab, string name)
		{
			this.buttonType = buttonType;
			this.busGUI_Tab = busGUI_Tab;
			// Buttons start disabled; SetBusActive enables them and only touches Enabled when the
			// state changes.
			Enabled = false;
			Padding stdPadding = BusGUI_ControlButton.stdPadding;

			string text = "";
			switch (buttonType)
			{
			case ButtonType.Connect:
				text = "Connect";
				break;
			}
			this.AutoSize = true;
			this.Text = text;
			this.Name = name;

			Margin = stdPadding;
			Padding = stdPadding;
			Dock = DockStyle.Fill;
			FlatStyle = FlatStyle.System;
			TextAlign = ContentAlignment.MiddleCenter;
			this.Click += new EventHandler(this.buttonClick);
		}

		public void SetBusActive(bool active)
		{
			if (buttonActive != active)
			{
				Enabled = active;
				buttonActive = active;
			}
		}

		private void buttonClick(object sender, System.EventArgs e)
		{
			switch (buttonType)
			{
			case ButtonType.Connect:
				buttonClick_Connect();
				break;
			}
		}

		private void buttonClick_Connect()
		{
			bool[] detectedUnits = AntiTerm.DownloadControl.GetMultiUnitControl().GetDetectedUnits();
			int address = 0;
			// Name must hold the bus address; a non-numeric name leaves address 0, which the range
			// check ignores.
			try { address = int.Parse(Name); }
			catch (Exception) { }
			// Address n reads row n-1, column 0 of the tab, so Name "3" checks row 2 and then
			// sends "#CON,3,MENU".
			if (address > 0 && address <= BusGUI.MAX_BUS_UNITS)
			{
				// The Connect button only appears in 'Playback' Mode.
				// So we can check that the product is actually in Playback Mode
				// and if not change the status message.
				if (!busGUI_Tab.GetTableData(address-1,0).Equals("Playback Menu"))
				{
					AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("ERROR: Unit not in 'Playback Menu' mode. Select 'Playback Menu' first.");
					SystemSounds.Exclamation.Play();
					return;
				}
				AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("Connecting to multi-unit menu");
				// The terminal card is shown, then a 50 ms pause passes before the command is
				// written.
				AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_TERMINAL);
				try { Thread.Sleep(50); }
				catch (Exception) { }
				SendASLCMDMsg("#CON," + address.ToString() + ",MENU");
			}
		}

		private void SendASLCMDMsg(string msg)
		{
			ASLCmdMsg aslCmdMsg = new ASLCmdMsg(msg, false, 0, 0);
			AntiTerm.TermTx.WriteASLCMD(aslCmdMsg);
		}
	}
}
