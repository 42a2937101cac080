/*
 * Shows transmit status in a two-column table panel, as either a lines-and-buffered label or a
 * progress bar with a Cancel button. NewBufInfo reads the put and sent totals from TermTx and
 * switches the shared StatusLine.currentMode when the pending count passes the threshold or drains
 * to zero. It also stores progress values. Screen work is deferred: Update creates an InvokeLater
 * for the main form with this object. ui_Update then rebuilds the panel through ui_changeMode if
 * currentGUIMode lags currentMode, and refreshes the label or the bar.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main {
    internal class StatusLineBuffer : IF_TxBufferInfo, IF_UIUpdate {
        TableLayoutPanel tableLayoutPanel;
        Label statusLine_label_bufferLines;
        ProgressBar statusLine_progressBar_FileTransfer;
        Button statusLine_button_Cancel;

        /// <summary>
        /// Last counts written to the label, so its text is only rewritten when either one changes.
        /// </summary>
        private long prevCount    = 0L;
        private int  prevBuffered = 0;

        /// <summary>
        /// Pending count above which lines mode switches to progress mode.
        /// </summary>
        private int sendThreshhold = 200;

        /// <summary>
        /// Sent total at the moment progress mode began; progress value and maximum are both
        /// measured from it.
        /// </summary>
        private long baseCount = 0;
        /// <summary>
        /// Last progress values handed to the UI; written by setProgress and read by ui_Update.
        /// </summary>
        private int  currentValue = 0;
        private int  currentMax   = 0;

        public StatusLineBuffer(TableLayoutPanel tableLayoutPanel) {
            this.tableLayoutPanel = tableLayoutPanel;

            statusLine_label_bufferLines = new Label();
            statusLine_label_bufferLines.Anchor      = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom)
                                                                      | AnchorStyles.Left) | AnchorStyles.Right)));
            statusLine_label_bufferLines.AutoSize    = true;
            statusLine_label_bufferLines.BackColor   = Color.FromArgb(255, 255, 210);
            statusLine_label_bufferLines.BorderStyle = BorderStyle.Fixed3D;
            statusLine_label_bufferLines.Location    = new Point(3, 2);
            statusLine_label_bufferLines.Margin      = new Padding(2, 1, 2, 1);
            statusLine_label_bufferLines.Name      = "BufferLines";
            statusLine_label_bufferLines.Padding   = new Padding(8, 0, 8, 0);
            statusLine_label_bufferLines.Size      = new Size(391, 21);
            statusLine_label_bufferLines.TabIndex  = 1;
            statusLine_label_bufferLines.Text      = "Lines=0, Buffered=0";
            statusLine_label_bufferLines.TextAlign = ContentAlignment.MiddleCenter;
            //
            // statusLine_progressBar_FileTransfer
            //
            statusLine_progressBar_FileTransfer = new ProgressBar();
            statusLine_progressBar_FileTransfer.Dock     = DockStyle.Fill;
            statusLine_progressBar_FileTransfer.Location = new Point(2, 1);
            statusLine_progressBar_FileTransfer.Margin   = new Padding(2, 2, 0, 2);
            statusLine_progressBar_FileTransfer.Name = "statusLine_progressBar_FileTransfer";
            statusLine_progressBar_FileTransfer.Size     = new Size(318, 21);
            statusLine_progressBar_FileTransfer.TabIndex = 1;
            //
            // statusLine_button_Cancel
            //
            statusLine_button_Cancel = new Button();
            statusLine_button_Cancel.Location = new Point(322, 1);
            statusLine_button_Cancel.Margin   = new Padding(0);
            statusLine_button_Cancel.Name = "statusLine_button_Cancel";
            statusLine_button_Cancel.Size     = new Size(75, 25);
            statusLine_button_Cancel.TabIndex = 0;
            statusLine_button_Cancel.Text     = "Cancel";
            statusLine_button_Cancel.UseVisualStyleBackColor = true;
            statusLine_button_Cancel.Click += statusLine_button_Cancel_Click;

            // Starts in the lines layout, with the label spanning both columns.
            tableLayoutPanel.Controls.Add(statusLine_label_bufferLines, 0, 0);
            tableLayoutPanel.SetColumnSpan(statusLine_label_bufferLines, 2);
        }

        /// <summary>
        /// Called periodically to provide latest progress snapshots.
        /// </summary>
        public void NewBufInfo(TermTx termTx) {
            long cntTotalPutInSerialBuffer = termTx.GetTotalPut();
            long cntTotalSent              = termTx.GetTotalSent();
            // Pending amount is put minus sent; for example, put 1500 and sent 1200 give 300
            // pending.
            int  currentBufferCount        = (int)(cntTotalPutInSerialBuffer - cntTotalSent);

            if (StatusLine.currentMode == StatusLine.StatusMode.MODE_LINES) {
                if (currentBufferCount > sendThreshhold) {
                    // With 300 pending over the threshold of 200, baseCount becomes 1200, so the
                    // bar starts at zero for this run.
                    baseCount              = cntTotalSent;
                    StatusLine.currentMode = StatusLine.StatusMode.MODE_PROGRESS;
                    AntiTerm.StatusLine.update_Send();
                }
            } else {
                // Progress mode ends only once the buffer is fully drained. The early return skips
                // setProgress, so the stored values stay until the next progress run.
                if (currentBufferCount == 0) {
                    StatusLine.currentMode = StatusLine.StatusMode.MODE_LINES;
                    AntiTerm.StatusLine.update_Send();
                    return;
                }
                // Continuing the example, sent 1350 and put 1500 give value 150 of maximum 300.
                setProgress((int)(cntTotalSent - baseCount), (int)(cntTotalPutInSerialBuffer - baseCount));
            }
        }

        public void Update() {
            new InvokeLater(AntiTerm.MainForm, this);
        }

        private void setProgress(int value, int newMax) {
            // Queues a UI update only when the value or maximum changed, so unchanged polls cause
            // no invoke.
            if (value != currentValue || newMax != currentMax) {
                currentMax   = newMax;
                currentValue = value;
                Update();
            }
        }

        private void calcSendThreshold(int baud) {
            sendThreshhold = 200;
        }


        private void statusLine_button_Cancel_Click(object sender, EventArgs e) {
            // During an upgrade, Cancel is sent to the upgrade GUI instead of the transmitter.
            if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING) {
                AntiTerm.DownloadControl.GetUpgradesGUI().SetCancelledUpgrade();
            } else {
                AntiTerm.TermTx.Cancel();
                AntiTerm.StatusLine.update_Send();
            }
        }

        public void ui_Update() {
            // Mode switches made in NewBufInfo are applied here, so the layout is rebuilt during
            // the UI update.
            if (StatusLine.currentGUIMode != StatusLine.currentMode) {
                ui_changeMode();
            }

            if (StatusLine.currentGUIMode == StatusLine.StatusMode.MODE_LINES) {
                ui_updateLines();
            } else {
                try {
                    // Maximum is set before Value, and Value is only assigned when it lies within
                    // Maximum, because ProgressBar throws for out-of-range values. Any remaining
                    // exception is written to the console instead of propagating.
                    statusLine_progressBar_FileTransfer.Maximum = currentMax;
                    if (statusLine_progressBar_FileTransfer.Maximum >= currentValue) {
                        statusLine_progressBar_FileTransfer.Value = currentValue;
                    }
                } catch (Exception e) {
                    Console.WriteLine("StatusLineBuffer.ui_Update(): " + e);
                }
            }
        }

        public void ui_updateLines() {
            TermPanel termPanel         = AntiTerm.TermPanel;
            long      currentCount      = termPanel.GetLineCounter();
            // The buffered count shown is one less than GetBufferSize.
            int       currentBufferSize = termPanel.GetBufferSize() - 1;

            if (currentCount != prevCount || currentBufferSize != prevBuffered) {
                if (StatusLine.currentGUIMode == StatusLine.StatusMode.MODE_LINES) {
                    statusLine_label_bufferLines.Text = " Lines=" + currentCount
                                                        + ",  Buffered=" + currentBufferSize + " ";
                }

                // Remembering the shown values lets the next call skip the label update when
                // nothing moved.
                prevCount    = currentCount;
                prevBuffered = currentBufferSize;
            }
        }

        public void ui_changeMode() {
            StatusLine.StatusMode mode = StatusLine.currentMode;
            // The GUI mode is recorded first, so the next ui_Update sees the modes as equal and
            // does not rebuild again.
            StatusLine.currentGUIMode = mode;

            tableLayoutPanel.SuspendLayout();
            // Clear removes whichever layout was shown. Only the controls for the new mode are
            // added back: the label across both columns, or the bar in column 0 with Cancel in
            // column 1.
            tableLayoutPanel.Controls.Clear();
            if (mode == StatusLine.StatusMode.MODE_LINES) {
                tableLayoutPanel.Controls.Add(statusLine_label_bufferLines, 0, 0);
                tableLayoutPanel.SetColumnSpan(statusLine_label_bufferLines, 2);
            } else {
                tableLayoutPanel.Controls.Add(statusLine_button_Cancel, 1, 0);
                tableLayoutPanel.Controls.Add(statusLine_progressBar_FileTransfer, 0, 0);
            }
            tableLayoutPanel.ResumeLayout();
        }
    }
}
