/*
 * Coordinates the main window's status bar: log indicator colours, the com-settings text, the
 * message label, and whether the buffer area shows line counts or transfer progress. The mode
 * lives in two static volatile fields: currentMode is the requested mode and can be set from any
 * thread, while currentGUIMode is the mode actually laid out, which StatusLineBuffer changes when
 * it rebuilds its controls. Update requests are handed to InvokeLater together with the main form,
 * with either this object or the buffer as the target.
 */
using System.Windows.Forms;
using System.Drawing;
using System;

namespace Main
{
    internal class StatusLine : IF_NotifyComChange, IF_UIUpdate
    {

        /// <summary>
        /// Background for the log label when not logging; logbgColor is used while logging.
        /// </summary>
        public static Color bgColor = Color.FromArgb(255, 255, 210);
        public static Color logbgColor = Color.FromArgb(128, 255, 128);
        public static Color noLogColor = Color.FromArgb(200, 200, 200);
        /// <summary>
        /// Foreground while logging; noLogColor greys the label out otherwise.
        /// </summary>
        public static Color logColor = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// Requested mode, written by setState and by StatusLineBuffer.NewBufInfo.
        /// </summary>
        public static volatile StatusMode currentMode = StatusMode.MODE_LINES;
        /// <summary>
        /// Mode currently shown; StatusLineBuffer.ui_Update compares it with currentMode to detect
        /// a pending layout switch.
        /// </summary>
        public static volatile StatusMode currentGUIMode = StatusMode.MODE_LINES;

        public enum StatusMode
        {
            MODE_LINES,
            MODE_PROGRESS
        }

        private Label button_Com;
        private StatusLineBuffer statusLineBuffer;
        private Label statusLabel;
        private Label button_Log;

        public StatusLine(Label button_Com, StatusLineBuffer statusLineBuffer, Label statusLabel, Label button_Log)
        {
            this.button_Com = button_Com;
            this.statusLineBuffer = statusLineBuffer;
            this.statusLabel = statusLabel;
            this.button_Log = button_Log;
        }

        /// <summary>
        /// Sets only the requested mode; the layout changes when the queued buffer update runs and
        /// sees the two modes differ.
        /// </summary>
        public void setState(StatusMode newMode)
        {
            currentMode = newMode;
            this.update_Send();
        }

        public StatusLineBuffer getStatusLineBuffer()
        {
            return statusLineBuffer;
        }


        public void updateLogDisplay()
        {
            this.updateStatusLineComponents();
        }

        /// <summary>
        /// A null message is replaced by "Status:" so the label is never given null text.
        /// </summary>
        public void setMessage(String msg)
        {
            if (msg == null)
                msg = "Status:";
            GUISupport.safeSetLabelText(statusLabel, msg);
        }

        // allow comport to notify changes, e.g. disconnect
        public void NotifyComUpdate()
        {
            this.updateStatusLineComponents();
        }

        // internal comms entrypoint for rx terminal threads
        public void update_Send()
        {
            // Targets the buffer, not this object, so this queues the line-count or progress
            // refresh rather than the log and com refresh.
            new InvokeLater(AntiTerm.MainForm, statusLineBuffer);
        }


        // ----  Event Handlers  -----//

        public void updateStatusLineComponents()
        {
            // Targets the global AntiTerm.StatusLine instance, so its ui_Update refreshes the log
            // colours and com text.
            new InvokeLater(AntiTerm.MainForm, AntiTerm.StatusLine);
        }

		// update log and com display states, without updating status message.
		// This is used at startup to update the com button without changing the
		// status bar
        public void ui_Update()
        {
            // update log display
            // change background color to reflect state
            if (DataLogging.IsLogging)
            {
                AntiTerm.MainForm.statusLineLabel_Log.ForeColor = logColor;
                AntiTerm.MainForm.statusLineLabel_Log.BackColor = logbgColor;
            }
            else
            {
                AntiTerm.MainForm.statusLineLabel_Log.ForeColor = noLogColor;
                AntiTerm.MainForm.statusLineLabel_Log.BackColor = bgColor;
            }


			// update com display
			// connected or not?
            if (AntiTerm.ComPort.IsConnected())
            {
                // Com text comes from the port's active settings, so it reflects the live
                // connection.
                ComSettings settings = AntiTerm.ComPort.GetActiveComSettings();
                AntiTerm.MainForm.statusLineLabel_ComSettings.Text = settings.ToString();
            }
            else
            {
                AntiTerm.MainForm.statusLineLabel_ComSettings.Text = "Disconnected";
            }
        }

        /// <summary>
        /// Delegates to the buffer, which redraws only when the line or buffered counts changed.
        /// </summary>
        public void ui_updateLines()
        {
            this.statusLineBuffer.ui_updateLines();
        }

    }
}
