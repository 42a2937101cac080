/*
 * Fills the unit information part of the uploads screen from the latest UnitInfo. newInfo stores
 * the unit, records whether it is valid as the detected or not-detected mode, and passes this
 * object to InvokeLater. ui_Update then loads preference values once after startup or a newPrefs
 * call, switches the info tab and banner colour when the mode changes, writes the banner text, and
 * fills the detail labels, or dashes when no valid unit is present.
 */
using System.Windows.Forms;
using System;
using System.Text;

namespace Main
{
    class UploadsGUI_Info : IF_UIUpdate
    {
        /// <summary>
        /// Public and static, so other panels can reuse this banner colour.
        /// </summary>
        public static System.Drawing.Color bannerBGYellow = System.Drawing.Color.FromArgb(255, 255, 255, 128);

        /// <summary>
        /// The member order matters: ui_Update uses each value as the info tab index, NotDetected 0
        /// and Detected 1.
        /// </summary>
        private enum InfoMode
        {
            NotDetected,
            Detected
        };

        /// <summary>
        /// Set true by newPrefs and cleared by ui_Update once the preference values are copied into
        /// the form.
        /// </summary>
        private volatile bool firstRun = true;
        /// <summary>
        /// currentMode is the mode from the latest newInfo, and currentUIMode is the mode the form
        /// shows. Both start at NotDetected, so the tab and banner colour are only written after
        /// the mode first changes.
        /// </summary>
        private InfoMode currentMode;
        private InfoMode currentUIMode;
        /// <summary>
        /// Starts as a new UnitInfo rather than null, so ui_Update can run before newInfo.
        /// </summary>
        private UnitInfo unitInfo = new UnitInfo();
        private UploadControl uploadControl;

        public UploadsGUI_Info(UploadControl uploadControl)
        {
            this.uploadControl = uploadControl;

        }

        public void newInfo(UnitInfo unitInfo)
        {
            this.unitInfo = unitInfo;
            if (unitInfo.IsValid())
            {
                currentMode = InfoMode.Detected;
            }
            else
            {
                currentMode = InfoMode.NotDetected;
            }
            new InvokeLater(AntiTerm.MainForm, this);
        }

        public void newPrefs()
        {
            firstRun = true;
        }

        /// <summary>
        /// The Extract button is enabled only when the stored ASLMTx2 file name is not empty.
        /// </summary>
        public void ui_Update()
        {
            string textASLMTx2 = Preferences.Get_Uploads_ASLMTx2FileName();
            string textXModem = Preferences.GetUploadXModemFileName();

            if (firstRun)
            {
                AntiTerm.MainForm.textBox_ASLMTx2_FileName.Text = textASLMTx2;
                AntiTerm.MainForm.textBox_XModem_FileName.Text = textXModem;
                AntiTerm.MainForm.checkBox_XModem_StripPadding.Checked = Preferences.Get_Uploads_XModem_Strip();
                AntiTerm.MainForm.checkBox_XModem_Erase.Checked = Preferences.Get_Uploads_XModem_Erase();
                AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked = Preferences.Get_Uploads_ASLMTx2_MaxSpeed();
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked = Preferences.Get_Uploads_ASLMTx2_Erase();

                firstRun = false;
            }

            // Extract Button
            bool enable = (textASLMTx2.Length != 0);
            if (AntiTerm.MainForm.button_ASLMTx2_Extract.Enabled != enable)
            {
                AntiTerm.MainForm.button_ASLMTx2_Extract.Enabled = enable;
            }

            // ASLMTx2 Bus address
            enable = true;
            // A valid unit whose product ID is 16 disables the bus checkbox. With no valid unit
            // the checkbox stays enabled.
            if (unitInfo.IsValid() &&
                    unitInfo.GetASLConfig().GetProductID() == 16)
            {
                enable = false;
            }
            if (AntiTerm.MainForm.checkBox_Uploads_UnitInfo_ASCMDBus.Enabled != enable)
            {
                AntiTerm.MainForm.checkBox_Uploads_UnitInfo_ASCMDBus.Enabled = enable;
            }

            // Change Tab?
            if (currentMode != currentUIMode)
            {
                AntiTerm.MainForm.tabControl_Uploads_InfoTabs.SelectedIndex = (int)currentMode;

                currentUIMode = currentMode;
                if (currentUIMode == InfoMode.NotDetected)
                {
                    AntiTerm.MainForm.label_Uploads_UnitInfo_Banner.BackColor = bannerBGYellow;
                }
                else if (currentUIMode == InfoMode.Detected)
                {
                    AntiTerm.MainForm.label_Uploads_UnitInfo_Banner.BackColor = System.Drawing.Color.LightGreen;
                }
            }

            // Connected Unit
            // Update not detected banner title even if nothing connected so bus update progress
            int busAddress = uploadControl.GetASLMTx_busAddress();
            StringBuilder sb = new StringBuilder();
            if (currentUIMode == InfoMode.NotDetected)
            {
                sb.Append("Searching for a unit");
                if (busAddress != 0)
                {
                    sb.Append(" on bus address ");
                    sb.Append(busAddress.ToString());
                }
            }
            else if (currentUIMode == InfoMode.Detected)
            {
                sb.Append(unitInfo.GetUnitName());
                sb.Append(" unit connected");
                if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
                {
                    sb.Append(" - Empty");
                }
                if (busAddress != 0)
                {
                    sb.Append("  (Bus=");
                    sb.Append(busAddress.ToString());
                    sb.Append(')');

                }
            }
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_Banner, sb.ToString());

            // With no valid unit, every detail label shows "-" and the steps below are skipped.
            if (!unitInfo.IsValid())
            {
                setEmpty();
                return;
            }

            // "N0" adds culture group separators and no decimals, so 12345 shows as "12,345" in an
            // English culture. Single channel units show "-" for channel 2.
            string ch1 = unitInfo.GetMediaCh1().ToString("N0");
            string ch2 = unitInfo.GetMediaCh2().ToString("N0");
            if (!unitInfo.IsDualChannel())
            {
                ch2 = "-";
            }

            // Media Used   1 Session, 33% Used
            //              1 Session, Ring
            int nSessions = unitInfo.GetNSessions();
            int usedPercent = unitInfo.GetUsedPercent();

            // Reuses the banner builder. For example, 1 session gives "1 Session", 3 sessions in
            // ring mode give "3 Sessions, RING", and 2 sessions at 40% give "2 Sessions, 40%
            // Used". A negative percentage adds nothing.
            sb.Length = 0;
            sb.Append(nSessions.ToString());
            sb.Append(" Session");
            if (nSessions != 1)
            {
                sb.Append('s');
            }
            if (unitInfo.IsRingBuffer)
            {
                sb.Append(", RING");
            }
            else if (usedPercent >= 0)
            {
                sb.Append(", ");
                sb.Append(usedPercent.ToString());
                sb.Append("% Used");
            }

            String sessionsUsed = sb.ToString();

            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_ConnectedUnit, unitInfo.GetUnitName());
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_SerialNumber, unitInfo.GetASLConfig().ToString());
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_Version, unitInfo.GetASLVersion().ToString());
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_SettingsLock, (unitInfo.IsMenuLocked() ? "Yes" : "No"));
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_RecordedCh1, ch1);
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_RecordedCh2, ch2);
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_MediaUsed, sessionsUsed);
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_MediaCapacity, unitInfo.GetMediaCapacityString());
        }

        private void setEmpty()
        {
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_ConnectedUnit, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_SerialNumber, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_Version, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_SettingsLock, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_RecordedCh1, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_RecordedCh2, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_MediaUsed, "-");
            UpdateLabelText(AntiTerm.MainForm.label_Uploads_UnitInfo_MediaCapacity, "-");
        }

        /// <summary>
        /// A null label text counts as different, so the label is always written then. An equal
        /// text skips the write.
        /// </summary>
        private void UpdateLabelText(Label label, string text)
        {
            if (label.Text == null || !label.Text.Equals(text))
            {
                label.Text = text;
            }
        }
    }
}
