/*
 * Drives the main window's status bar. It keeps the message label and a StatusLineBuffer, sets the
 * message text, its tooltip and a background colour chosen by message type, and refreshes the
 * logging and COM labels from DataLogging and AntiTerm.ComPort. NotifyComUpdate and
 * updateLogDisplay both lead to one refresh, which goes through InvokeLater once the main form has
 * a handle and otherwise runs directly. The display mode is held in static volatile fields shared
 * by all instances and threads.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    class StatusLine : IF_NotifyComChange, IF_UIUpdate
    {
        /// <summary>
        /// Static and volatile, so every instance and thread sees the latest mode written by
        /// setState.
        /// </summary>
        public static volatile StatusLine.StatusMode currentMode = StatusMode.MODE_LINES;

        public static volatile StatusLine.StatusMode currentGUIMode = StatusMode.MODE_LINES;

        public static Color bgColor = Color.FromArgb(255, 255, 210);

        Label button_Com;

        public static Color logbgColor = Color.FromArgb(128, 255, 128);
        public static Color noLogColor = Color.FromArgb(200, 200, 200);
        public static Color logColor = Color.FromArgb(0, 0, 0);

        /// <summary>
        /// Static initializers run in textual order, so bgColor above is already set here; moving
        /// this line above bgColor would leave it as an empty Color.
        /// </summary>
        public static Color bgColor_msgNormal = bgColor;
        public static Color bgColor_msgWarning = Color.FromArgb(255, 255, 64);
        public static Color bgColor_msgUpgrading = Color.LightSkyBlue;
        public static Color bgColor_msgError       = Color.FromArgb(255, 176, 176);
        private Label button_Log;

        public enum StatusMode
        {
            MODE_LINES,
            MODE_PROGRESS
        }

        StatusLineBuffer statusLineBuffer;

        Label statusMsgLabel; // status line at the bottom of page

        public enum StatusMsgType { NORMAL, ACTION, UPGRADING, ERROR}
        
        StatusMsgType statusMsgType;

        // Constructor
        public StatusLine(Label button_Com, StatusLineBuffer statusLineBuffer, Label statusLabel, Label button_Log)
        {
            this.button_Com = button_Com;
            this.statusLineBuffer = statusLineBuffer;
            statusMsgLabel = statusLabel;
            this.button_Log = button_Log;

            // Starting as NORMAL means a first NORMAL message leaves the label's existing
            // background untouched.
            statusMsgType = StatusMsgType.NORMAL;
        }

        public void setState(StatusMode newMode)
        {
            // Stores the shared mode, then asks for a refresh of the line buffer.
            currentMode = newMode;
            update_Send();
        }

        public StatusLineBuffer getStatusLineBuffer()
        {
            return statusLineBuffer;
        }

        /* Update display */
        public void updateLogDisplay()
        {
            updateStatusLineComponents();
        }

        public void setMessage(string msg, StatusMsgType sType)
        {
            GUISupport.safeSetLabelText(statusMsgLabel, msg);
            GUISupport.safeSetToolTipText(statusMsgLabel, msg);

            // Change the background color of the message status line
            setStatusMsgType(sType);
        }

        public void NotifyComUpdate()
        {
            updateStatusLineComponents();
        }

        public void update_Send()
        {
            // Passes the main form and the line buffer to a new InvokeLater; no reference to it is
            // kept.
            InvokeLater invokeLater = new InvokeLater(AntiTerm.MainForm, statusLineBuffer);
        }

        public void updateStatusLineComponents()
        {
            // Without a window handle the form cannot marshal calls to its UI thread, so ui_Update
            // runs directly. Once a handle exists, the refresh goes through InvokeLater with the
            // shared AntiTerm.StatusLine.
            if (AntiTerm.MainForm.IsHandleCreated)
            {
                InvokeLater invokeLater = new InvokeLater(AntiTerm.MainForm, AntiTerm.StatusLine);
            }
            else
            {
                ui_Update();
            }
        }

        /* Update display */
        public void ui_Update()
        {
            /* Logging */
            if (DataLogging.IsLogging)
            {
                // Works on AntiTerm.MainForm's labels rather than the labels passed to the
                // constructor.
                AntiTerm.MainForm.statusLineLabel_Log.ForeColor = StatusLine.logColor;
                AntiTerm.MainForm.statusLineLabel_Log.BackColor = StatusLine.logbgColor;
            }
            else
            {
                AntiTerm.MainForm.statusLineLabel_Log.ForeColor = StatusLine.noLogColor;
                AntiTerm.MainForm.statusLineLabel_Log.BackColor = StatusLine.bgColor;
            }

            /* COM settings */
            if (AntiTerm.ComPort.IsConnected())
            {
                ComSettings comSettings = AntiTerm.ComPort.GetActiveComSettings();
                AntiTerm.MainForm.statusLineLabel_ComSettings.Text = comSettings.ToString();
            }
            else
                AntiTerm.MainForm.statusLineLabel_ComSettings.Text = "Disconnected";
        }

        public void ui_updateLines()
        {
            statusLineBuffer.ui_updateLines();
        }

        private void setStatusMsgType(StatusMsgType sType)
        {
            // Repeating the current type skips the colour call; e.g. two ERROR messages in a row
            // set the error background only once.
            if (sType != statusMsgType) // New state
            {
                statusMsgType = sType;
                Color cBlue;
                switch (sType)
                {
                    // Any value outside the listed types falls back to the normal colour.
                    default:
                    case StatusMsgType.NORMAL:
                        cBlue = bgColor_msgNormal;
                        break;
                    case StatusMsgType.ACTION:
                        cBlue = bgColor_msgWarning;
                        break;
                    case StatusMsgType.UPGRADING:
                        cBlue = bgColor_msgUpgrading;
                        break;
                    case StatusMsgType.ERROR:
                        cBlue = bgColor_msgError;
                        break;
                }
                GUISupport.safeSetLabelBackColor(AntiTerm.MainForm, statusMsgLabel, cBlue);
            }
        }
    }
}
