/*
 * Lets the main form refresh the bus address shown in the uploads unit info.
 */
using System.Windows.Forms;

namespace Main
{
    class UploadControlBusUpdate : IF_UIUpdate
    {
        public void ui_Update()
        {
            AntiTerm.MainForm.uploads_unitInfo_NewBusAddress();
        }
    }
}
