/*
 * Tracks how far the terminal transmitter has drained its data and switches one status-bar table
 * cell between a "Lines=…, Buffered=…" label and a progress bar with a Cancel button. NewBufInfo
 * receives the transmitter's running put and sent byte counts and decides when to enter or leave
 * progress mode by writing StatusLine.currentMode and queueing an update. ui_Update then rebuilds
 * the cell through ui_changeMode when the shown mode lags the requested one, and refreshes either
 * the label or the bar. Previous values are kept so that unchanged counts or progress cause no
 * redraw.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace Main
{

    internal class StatusLineBuffer : IF_TxBufferInfo, IF_UIUpdate
    {
        private TableLayoutPanel tableLayoutPanel;
        private Label statusLine_label_bufferLines;
        private ProgressBar statusLine_progressBar_FileTransfer;
        private Button statusLine_button_Cancel;
        /// <summary>
        /// Line and buffered counts last shown; used to skip redundant label rewrites.
        /// </summary>
        private long prevCount = 0;
        private int prevBuffered = 0;
        /// <summary>
        /// Sent byte count at the moment progress mode began; progress is measured from here.
        /// </summary>
        private long baseCount = 0;
        /// <summary>
        /// Last progress value and maximum queued for display.
        /// </summary>
        int currentValue;
        int currentMax;
        /// <summary>
        /// Bytes waiting that must be exceeded before the progress bar replaces the line counts.
        /// </summary>
        private int sendThreshhold = 200;

        /// <summary>
        /// All three controls are built once here but only the label is added; the progress bar and
        /// Cancel button are kept and swapped in by ui_changeMode.
        /// </summary>
        public StatusLineBuffer(TableLayoutPanel tableLayoutPanel)
        {
            this.tableLayoutPanel = tableLayoutPanel;

            // add buffered lines count display
            statusLine_label_bufferLines = new Label();
            statusLine_label_bufferLines.Anchor = (((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right);
            statusLine_label_bufferLines.AutoSize = true;
            statusLine_label_bufferLines.BackColor = Color.FromArgb(255, 255, 210);
            statusLine_label_bufferLines.BorderStyle = BorderStyle.Fixed3D;

            statusLine_label_bufferLines.Location = new Point(3, 2);
            statusLine_label_bufferLines.Margin = new Padding(3, 2, 3, 2);
            statusLine_label_bufferLines.Name = "BufferLines";
            statusLine_label_bufferLines.Padding = new Padding(8, 0, 8, 0);
            statusLine_label_bufferLines.Size = new Size(391, 19);
            statusLine_label_bufferLines.TabIndex = 1;
            statusLine_label_bufferLines.Text = "Lines=0, Buffered=0";
            statusLine_label_bufferLines.TextAlign = ContentAlignment.MiddleCenter;


            // add progress bar
            statusLine_progressBar_FileTransfer = new ProgressBar();
            statusLine_progressBar_FileTransfer.Dock = DockStyle.Fill;
            statusLine_progressBar_FileTransfer.Location = new Point(2, 2);
            statusLine_progressBar_FileTransfer.Margin = new Padding(2);
            statusLine_progressBar_FileTransfer.Name = "statusLine_progressBar_FileTransfer";
            statusLine_progressBar_FileTransfer.Size = new Size(318, 19);
            statusLine_progressBar_FileTransfer.TabIndex = 1;

            // add cancel button
            statusLine_button_Cancel = new Button();
            statusLine_button_Cancel.Location = new Point(322, 0);
            statusLine_button_Cancel.Margin = new Padding(0);
            statusLine_button_Cancel.Name = "statusLine_button_Cancel";
            statusLine_button_Cancel.Size = new Size(75, 23);
            statusLine_button_Cancel.TabIndex = 0;
            statusLine_button_Cancel.Text = "Cancel";
            statusLine_button_Cancel.UseVisualStyleBackColor = true;
            // ... with event handler
            statusLine_button_Cancel.Click += new EventHandler(this.statusLine_button_Cancel_Click);

            tableLayoutPanel.Controls.Add(statusLine_label_bufferLines, 0, 0);
            // Spans both columns because progress mode uses column 0 for the bar and column 1 for
            // Cancel.
            tableLayoutPanel.SetColumnSpan(statusLine_label_bufferLines, 2);

        }

        /// <summary>
        /// Example: put 1500, sent 1000 gives 500 waiting, above 200, so progress mode starts with
        /// baseCount 1000. A later call with sent 1200 gives setProgress(200, 500). When sent
        /// reaches 1500, waiting is 0 and lines mode returns. The call that enters progress mode
        /// sets no progress itself.
        /// </summary>
        public void NewBufInfo(TermTx termTx)
        {
            long bytesReceived = termTx.getTotalPut();
            long bytesSent = termTx.getTotalSent();
            int bytesWaiting = (int)(bytesReceived - bytesSent);

            if (StatusLine.currentMode == StatusLine.StatusMode.MODE_LINES)
            {
                if (bytesWaiting > this.sendThreshhold)
                {
                    // show progress

                    baseCount = bytesSent;

                    StatusLine.currentMode = StatusLine.StatusMode.MODE_PROGRESS;
                    AntiTerm.StatusLine.update_Send();
                }
            }
            else
            {
                if (bytesWaiting == 0)
                {
                    StatusLine.currentMode = StatusLine.StatusMode.MODE_LINES;
                    AntiTerm.StatusLine.update_Send();
                }
                else
                {
                    // set progress max to all characters from base point
                    this.setProgress((int)(bytesSent - baseCount), (int)(bytesReceived - baseCount));
                }
            }

        }

        /// <summary>
        /// Queues this buffer with the main form for a display refresh.
        /// </summary>
        public void Update()
        {
            new InvokeLater(AntiTerm.MainForm, this);
        }

        // called from file transfer task while progress bar displayed.
        private void setProgress(int value, int newMax)
        {
            // Queues a refresh only when the value or maximum changed, so repeated identical
            // reports cause no extra dispatches.
            if (value != currentValue || newMax != currentMax)
            {
                currentMax = newMax;
                currentValue = value;
                this.Update();
            }
        }


        private void calcSendThreshold(int baud)
        {
            this.sendThreshhold = 200;
        }


        /// <summary>
        /// Cancels the transmitter and queues a status refresh; when the busy state is upgrading,
        /// the upgrade GUI is also told to restore its normal state.
        /// </summary>
        private void statusLine_button_Cancel_Click(object sender, EventArgs e)
        {
            // cancel the file transfer
            AntiTerm.TermTx.cancel();
            AntiTerm.StatusLine.update_Send();

            // if this was the upgrade... inform the Upgrades object to return
            // itself to normal operating state
            if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING)
            {
                AntiTerm.UploadControl.GetUpgradesGUI().SetCancelledUpgrade();
            }

        }

        // update the display
        public void ui_Update()
        {
            // Rebuilds the layout first, so the branch below uses the mode that is now shown.
            if (StatusLine.currentGUIMode != StatusLine.currentMode)
                ui_changeMode();

            if (StatusLine.currentGUIMode == StatusLine.StatusMode.MODE_LINES)
            {
                this.ui_updateLines();
            }
            else
            {
                try
                {
                    statusLine_progressBar_FileTransfer.Maximum = this.currentMax;
                    // A ProgressBar's Value must not exceed its Maximum, so it is assigned only
                    // when it fits; any exception from the bar is written to the console instead
                    // of being thrown.
                    if (statusLine_progressBar_FileTransfer.Maximum >= currentValue)
                        statusLine_progressBar_FileTransfer.Value = currentValue;
                }
                catch (Exception ex)
                {
                    Console.WriteLine("StatusLineBuffer.ui_Update(): " + ex);
                }
            }
        }

        // update lines only, at regular intervals from status timer
        public void ui_updateLines()
        {
            TermPanel td = AntiTerm.TermPanel;
            long lineCount = td.GetLineCounter();
            int bufCount = (td.GetBufferSize() - 1);
            // Prev values are updated even while progress is shown; the label text changes only in
            // lines mode.
            if (lineCount != prevCount || bufCount != prevBuffered)
            {
                if (StatusLine.currentGUIMode == StatusLine.StatusMode.MODE_LINES)
                {
                    statusLine_label_bufferLines.Text = " Lines=" + lineCount + ",  Buffered=" + bufCount + " ";
                }
                prevCount = lineCount;
                prevBuffered = bufCount;
            }
        }

        /// <summary>
        /// Copies the requested mode into currentGUIMode, then clears the table and re-adds the
        /// matching controls. Layout is suspended during the swap so it is laid out once at
        /// ResumeLayout.
        /// </summary>
        public void ui_changeMode()
        {
            StatusLine.StatusMode newMode = StatusLine.currentMode;
            StatusLine.currentGUIMode = newMode;
            tableLayoutPanel.SuspendLayout();
            tableLayoutPanel.Controls.Clear();
            if (newMode == StatusLine.StatusMode.MODE_LINES)
            {
                tableLayoutPanel.Controls.Add(statusLine_label_bufferLines, 0, 0);
                tableLayoutPanel.SetColumnSpan(statusLine_label_bufferLines, 2);
            }
            else
            {
                tableLayoutPanel.Controls.Add(statusLine_button_Cancel, 1, 0);
                tableLayoutPanel.Controls.Add(statusLine_progressBar_FileTransfer, 0, 0);
            }
            tableLayoutPanel.ResumeLayout();
        }

    }
}
