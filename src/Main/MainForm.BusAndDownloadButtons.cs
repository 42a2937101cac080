/*
 * Click handlers on the main form that send bus commands, an emergency stop, and download-related
 * commands. The two bus handlers report their outcome on the bus GUI status line. It also disposes
 * designer components.
 */
namespace Main {
    using System;
    using System.Windows.Forms;

    public partial class MainForm : Form {
        private void button_bus_send_Click(object sender, EventArgs e) {
            string command = textBox_bus_aslcmd.Text;
            // CheckSendMsg takes the command by ref, so it may rewrite it. A null result means the
            // possibly rewritten command is sent; any other result is shown as the status instead.
            string result = BusGUI.CheckSendMsg(ref command);
            if (result == null) {
                MultiUnitControl.SendMsg(command);
                result = "Command Sent: " + command;
            }
            AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage(result);
        }

        private void button_bus_estop_Click(object sender, EventArgs e) {
            MultiUnitControl.SendEmergencyStopCommand();
            AntiTerm.DownloadControl.GetBusGUI().ui_setStatusMessage("Emergency Stop Request Sent.");
        }

        private void button_download_startBootloader_Click(object sender, EventArgs e) {
            ASLCmdMsg msg = new ASLCmdMsg("#BLR,0", false, 0, 0);
            AntiTerm.TermTx.WriteASLCMD(msg);
        }

        private void button_download_startUpgrade_Click(object sender, EventArgs e) {
            // If the terminal is in any other busy state, the click is silently ignored.
            if (AntiTerm.GetBusyState() == AntiTerm.BusyState.NOT_BUSY)
                AntiTerm.ActivateCard(AntiTerm.MainCards.CARD_UPGRADES);
        }

        private void button_download_playbackMenuClick(object sender, EventArgs e) {
            ASLCmdMsg msg = new ASLCmdMsg("#MOD,0,PLAYBACK MENU", false, 0, 0);
            AntiTerm.TermTx.WriteASLCMD(msg);
        }

        protected override void Dispose(bool disposing) {
            // Components are released only on explicit disposal, not during finalization.
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
