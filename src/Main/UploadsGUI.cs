/*
 * Coordinates the uploads screen by owning four panel helpers built around the same UploadControl.
 * New unit info goes to the info and transfer panels. The transfer panel's chosen type then
 * decides which options are read from the form and which progress panel receives transfer updates.
 */
using System.Windows.Forms;
using System;

namespace Main
{
    class UploadsGUI : UpGUI
    {
        private UploadsGUI_Info uploads_Info;
        private UploadsGUI_Transfer uploads_Transfer;
        private UploadsGUI_ProgressASLMTx uploadsGUI_ProgressASLMTx;
        private UploadsGUI_ProgressXModem uploadsGUI_ProgressXModem;
        private UploadControl uploadControl;

        public UploadsGUI(UploadControl uploadControl)
        {
            this.uploadControl = uploadControl;

            uploads_Info = new UploadsGUI_Info(uploadControl);
            uploads_Transfer = new UploadsGUI_Transfer(uploadControl);
            uploadsGUI_ProgressASLMTx = new UploadsGUI_ProgressASLMTx(uploadControl);
            uploadsGUI_ProgressXModem = new UploadsGUI_ProgressXModem(uploadControl);
        }

        public override UPGUITYPE GetUpGUIType()
        {
            return UPGUITYPE.UPLOADS;
        }

        public override bool isUpGUIType(UPGUITYPE upGUIType)
        {
            return upGUIType == UPGUITYPE.UPLOADS;
        }

        /// <summary>
        /// Both panels keep the latest UnitInfo and refresh their controls from it.
        /// </summary>
        public override void NewUnitInfo(UnitInfo unitInfo)
        {
            uploads_Info.newInfo(unitInfo);
            uploads_Transfer.newInfo(unitInfo);
        }

        /// <summary>
        /// Makes the info panel reload its text boxes and checkboxes from Preferences on its next
        /// refresh.
        /// </summary>
        public void newPrefs()
        {
            uploads_Info.newPrefs();
        }

        /// <summary>
        /// TRANSFERTYPE_NONE means the type currently selected on the transfer panel is used. Only
        /// TRANSFERTYPE_ASLMTX takes the ASLMTx2 branch; XMODEM, XMLOCKED, XMUNLOCK and a
        /// still-NONE type all build XModem options.
        /// </summary>
        public UploadOptions GetUploadOptions(int transferType)
        {
            if (transferType == UploadsGUI_Transfer.TRANSFERTYPE_NONE)
            {
                transferType = uploads_Transfer.GetTransferType();
            }
            bool isASLMTx = (transferType == UploadsGUI_Transfer.TRANSFERTYPE_ASLMTX);

            UploadOptions uploadOptions;
            if (isASLMTx)
            {
                // Padding stripping is always false for ASLMTx2, and rate negotiation is always
                // false for XModem. Both branches take the bus address from GetASLMTx_busAddress.
                uploadOptions = new UploadOptions(Preferences.Get_Uploads_ASLMTx2FileName(),
                                                  AntiTerm.MainForm.checkBox_ASLMTx2_Negotiate.Checked,
                                                  false,
                                                  AntiTerm.MainForm.checkBox_ASLMTx2_Erase.Checked,
                                                  uploadControl.GetASLMTx_busAddress());
            }
            else
            {
                uploadOptions = new UploadOptions(Preferences.GetUploadXModemFileName(),
                                                  false,
                                                  AntiTerm.MainForm.checkBox_XModem_StripPadding.Checked,
                                                  AntiTerm.MainForm.checkBox_XModem_Erase.Checked,
                                                  uploadControl.GetASLMTx_busAddress());

            }
            return uploadOptions;
        }

        /// <summary>
        /// Returns the progress panel that should receive transfer updates: the ASLMTx2 panel for
        /// that type and the XModem panel for every other type.
        /// </summary>
        public IF_NotifyUploadChange GetNotifyUploadChange()
        {
            int transferType = uploads_Transfer.GetTransferType();

            IF_NotifyUploadChange notify;
            if (transferType == UploadsGUI_Transfer.TRANSFERTYPE_ASLMTX)
            {
                notify = uploadsGUI_ProgressASLMTx;
            }
            else
            {
                notify = uploadsGUI_ProgressXModem;
            }
            return notify;
        }

        /// <summary>
        /// After the text box is set, the info panel is passed to InvokeLater. Its ui_Update
        /// enables the Extract button from the stored preference, not from this text box.
        /// </summary>
        public void SetASLMTx2FileName(string fname)
        {
            updateTextBox(AntiTerm.MainForm.textBox_ASLMTx2_FileName, fname);
            new InvokeLater(AntiTerm.MainForm, uploads_Info);
        }

        public void SetXModemFileName(string fname)
        {
            updateTextBox(AntiTerm.MainForm.textBox_XModem_FileName, fname);
        }

        /// <summary>
        /// Writes the text only when it differs from what the box already shows.
        /// </summary>
        private void updateTextBox(TextBox textBox, string text)
        {
            if (!textBox.Text.Equals(text))
            {
                GUISupport.safeSetTextBoxText(textBox, text);
            }
        }
    }
}
