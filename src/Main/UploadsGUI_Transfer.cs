/*
 * Picks the transfer tab for the connected unit and sets its erase and start controls. newInfo
 * stores the UnitInfo and passes this object to InvokeLater. ui_Update chooses none, XModem
 * unlock, XModem locked, XModem or ASLMTx2, and selects the matching tab. For the two usable types
 * it updates that tab's erase checkbox, erase button and start button, and it records the type
 * that GetTransferType returns.
 */
using System.Windows.Forms;
using System;

namespace Main
{
    class UploadsGUI_Transfer : IF_UIUpdate
    {
        /// <summary>
        /// These values are also the tab indices of tabControl_Uploads_Transfer, because
        /// ui_SetTransferType writes the type straight into SelectedIndex.
        /// </summary>
        public const int TRANSFERTYPE_NONE = 0;
        public const int TRANSFERTYPE_ASLMTX = 1;
        public const int TRANSFERTYPE_XMODEM = 2;
        public const int TRANSFERTYPE_XMLOCKED = 3;
        public const int TRANSFERTYPE_XMUNLOCK = 4;

        /// <summary>
        /// They cache each checkbox's first text so it can be put back after a disabled message
        /// replaced it. Being static, they are shared by all instances.
        /// </summary>
        private static string label_XModemErase = null;
        private static string label_ASLMTx2Erase = null;

        /// <summary>
        /// Null until newInfo runs, so ui_Update and ui_IsEraseNotSupported need newInfo called
        /// first.
        /// </summary>
        private UnitInfo unitInfo = null;
        private int transferType = 0; // none
        private UploadControl uploadControl;

        public UploadsGUI_Transfer(UploadControl uploadControl)
        {
            this.uploadControl = uploadControl;

        }

        public int GetTransferType()
        {
            return transferType;
        }

        public void newInfo(UnitInfo unitInfo)
        {
            this.unitInfo = unitInfo;
            new InvokeLater(AntiTerm.MainForm, this);
        }

        /// <summary>
        /// Returns false when there is no valid unit, so only a detected unit without erase support
        /// counts.
        /// </summary>
        public bool ui_IsEraseNotSupported()
        {
            return (unitInfo.IsValid() && !uploadControl.IsEraseSupported(unitInfo));
        }

        public void ui_Update()
        {
            // First Transfer Type
            if (!unitInfo.IsValid())
            {
                ui_SetTransferType(TRANSFERTYPE_NONE);
            }
            else if (unitInfo.IsXModemCompatible())
            {
                // XModem
                if (uploadControl.IsXModemUnlock())
                {
                    ui_SetTransferType(TRANSFERTYPE_XMUNLOCK);
                }
                else if (unitInfo.IsMenuLocked())
                {
                    ui_SetTransferType(TRANSFERTYPE_XMLOCKED);
                }
                else
                {
                    ui_SetTransferType(TRANSFERTYPE_XMODEM);
                    ui_updateXModemErase();
                }
            }
            else
            {
                ui_SetTransferType(TRANSFERTYPE_ASLMTX);
                ui_updateASLMTx2Erase();
            }
        }

        private void ui_SetTransferType(int transferType)
        {
            TabControl tabControl = AntiTerm.MainForm.tabControl_Uploads_Transfer;

            // The tab is written only on a change, but the stored type is always updated.
            if (tabControl.SelectedIndex != transferType)
            {
                tabControl.SelectedIndex = transferType;
            }
            this.transferType = transferType;
        }

        /// <summary>
        /// The first call captures the checkbox's own text as the normal label.
        /// </summary>
        private void ui_updateXModemErase()
        {
            if (label_XModemErase == null)
            {
                label_XModemErase = AntiTerm.MainForm.checkBox_XModem_Erase.Text;
            }
            string text = label_XModemErase;

            // XModem Erase
            bool enable = true;
            // Starts from the user's current choice, so the checkbox keeps its state unless the
            // menu lock forces it off.
            bool check = AntiTerm.MainForm.checkBox_XModem_Erase.Checked;

            bool enableStart = true;

            // A locked menu disables and unchecks erase and shows an explanation in place of the
            // label. Otherwise the cached text is restored.
            if (unitInfo.IsMenuLocked())
            {
                enable = false; // disabled
                check = false; // unchecked
                text = "(Erase Media option is disabled as unit Settings Lock is active)";
            }

            // Nothing to Erase?
            if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
            {
                enableStart = false;
            }

            if (AntiTerm.MainForm.checkBox_XModem_Erase.Enabled != enable)
            {
                AntiTerm.MainForm.checkBox_XModem_Erase.Enabled = enable;
            }
            if (AntiTerm.MainForm.checkBox_XModem_Erase.Checked != check)
            {
                AntiTerm.MainForm.checkBox_XModem_Erase.Checked = check;
            }

            if (AntiTerm.MainForm.button_XModem_Erase.Enabled != enable)
            {
                AntiTerm.MainForm.button_XModem_Erase.Enabled = enable;
            }

            if (!text.Equals(AntiTerm.MainForm.checkBox_XModem_Erase.Text))
            {
                AntiTerm.MainForm.checkBox_XModem_Erase.Text = text;
            }
            if (AntiTerm.MainForm.button_XModem_Erase.Enabled != enable)
            {
                AntiTerm.MainForm.button_XModem_Erase.Enabled = enable;
            }
            if (AntiTerm.MainForm.button_XModem_Start.Enabled != enableStart)
            {
                AntiTerm.MainForm.button_XModem_Start.Enabled = enableStart;
            }
        }

        /// <summary>
        /// The first call captures the normal ASLMTx2 erase label text.
        /// </summary>
        private void ui_updateASLMTx2Erase()
        {
            if (label_ASLMTx2Erase == null)
            {
                label_ASLMTx2Erase = AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text;
            }
            string text = label_ASLMTx2Erase;

            // ASLMTx2 Erase
            bool enable = true;
            bool check = AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked;
            bool enableStart = true;

            // The settings lock blocks erase only when the unit's bus address is 0.
            if (unitInfo.IsMenuLocked() && unitInfo.GetBusAddress() == 0)
            {
                enable = false; // disabled
                check = false; // unchecked
                text = "(Erase Media option is disabled as unit Settings Lock is active)";

            }
            // Checked after the lock, so its message wins. A locked unit on bus 0 without erase
            // support shows the "not supported" text.
            if (ui_IsEraseNotSupported())
            {
                enable = false; // disabled
                check = false; // unchecked
                text = "(Erase Media option is not supported for this connected device)";
            }

            // Nothing to Erase?
            if (unitInfo.GetMediaCh1() == 0 && unitInfo.GetMediaCh2() == 0)
            {
                enableStart = false;
            }

            if (AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Enabled != enable)
            {
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Enabled = enable;
            }
            if (AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked != check)
            {
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked = check;
            }

            if (AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled != enable)
            {
                AntiTerm.MainForm.button_ASLMTx2_Erase.Enabled = enable;
            }

            if (!text.Equals(AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text))
            {
                AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Text = text;
            }
            if (AntiTerm.MainForm.button_ASLMTx2_Start.Enabled != enableStart)
            {
                AntiTerm.MainForm.button_ASLMTx2_Start.Enabled = enableStart;
            }

        }
    }
}
