/*
 * Shows XModem transfer progress, the same way as the ASLMTx2 panel but with the XModem labels and
 * buttons. NotifyUploadUpdate stores the latest TransferInfo, passes this object to InvokeLater,
 * and calls StopXModem when a running transfer ends. ui_Update writes the transferred count,
 * retries, elapsed time and status, and enables Start and Erase only while idle.
 */
using System.Windows.Forms;
using System;
using System.Text;

namespace Main
{
    class UploadsGUI_ProgressXModem : IF_UIUpdate, IF_NotifyUploadChange
    {
        private TransferInfo transferInfo;
        /// <summary>
        /// Remembers whether the previous update was in progress, so a finished transfer is noticed
        /// only once.
        /// </summary>
        private bool wasInProgress = false;
        private UploadControl uploadControl;

        public UploadsGUI_ProgressXModem(UploadControl uploadControl)
        {
            this.uploadControl = uploadControl;
        }

        /// <summary>
        /// Detects a change from in progress to finished and stops XModem once, passing true when
        /// the error code is -2.
        /// </summary>
        public void NotifyUploadUpdate(TransferInfo transferInfo)
        {
            this.transferInfo = transferInfo;
            new InvokeLater(AntiTerm.MainForm,this);

            bool inProgress = transferInfo.isInProgress();
            if (wasInProgress && !inProgress)
            {
                uploadControl.StopXModem(transferInfo.getErrorCode() == -2);
            }
            wasInProgress = inProgress;
        }

        /// <summary>
        /// transferInfo must have been set by NotifyUploadUpdate before this runs.
        /// </summary>
        public void ui_Update()
        {
            long transferred = transferInfo.getTransferred();
            long total = transferInfo.getTotal();
            StringBuilder sb = new StringBuilder();
            sb.Append(transferred.ToString("N0"));
            if (total > 0)
            {
                // Multiplying before dividing keeps precision in long arithmetic, so 512 of 2048
                // gives 25%. A result above 100 is not shown.
                int percent = (int)((transferred * 100) / total);
                if (percent <= 100)
                {
                    sb.Append(" (");
                    sb.Append(percent.ToString());
                    sb.Append("%)");
                }
            }

            String text = sb.ToString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_TransferredValue, text);

            text = transferInfo.getRetries().ToString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_RetriesValue, text);

            text = transferInfo.getElapsedTimeAsString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_ElapsedValue, text);

            text = transferInfo.getTransferStateAsString();
            updateLabel(AntiTerm.MainForm.label_XModem_info_StatusValue, text);

            // Buttons
            bool upInProgress = transferInfo.isInProgress();
            // Start and Erase are enabled only when idle, and Stop only while a transfer runs.
            // Each is written only on a change.
            if (AntiTerm.MainForm.button_XModem_Start.Enabled == upInProgress)
            {
                AntiTerm.MainForm.button_XModem_Start.Enabled = !upInProgress;
            }
            if (AntiTerm.MainForm.button_XModem_Erase.Enabled == upInProgress)
            {
                AntiTerm.MainForm.button_XModem_Erase.Enabled = !upInProgress;
            }
            if (AntiTerm.MainForm.button_XModem_Stop.Enabled != upInProgress)
            {
                AntiTerm.MainForm.button_XModem_Stop.Enabled = upInProgress;
            }

        }
        /// <summary>
        /// Skips the write when the label already shows this text.
        /// </summary>
        private void updateLabel(Label label, string text)
        {
            if (!label.Text.Equals(text))
            {
                label.Text = text;
            }
        }
    }
}
