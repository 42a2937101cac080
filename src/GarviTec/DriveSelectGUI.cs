/*
 * Shows a fixed-size modal list of removable drives taken from one SystemDrives instance, filled
 * once in the constructor. On OK, the selected list index is passed straight to GetDriveName for
 * the same drive type, so both rely on the same drive order.
 */
using System;
using System.Windows.Forms;

namespace GarviTec
{
    /// <summary>
    /// Modal list of the removable drives a media card can be read from. SelectedDriveName is the
    /// chosen drive's name (e.g. "E:\") after OK, and null when the dialog is cancelled or closed.
    /// </summary>
    class DriveSelectGUI : Form
    {
        private SystemDrives systemDrives = new SystemDrives();
        private ListBox listBox_Drives;
        private Button button_OK;
        private Button button_Cancel;

        public string SelectedDriveName { get; private set; }

        public DriveSelectGUI()
        {
            Text = "Select Media Card Drive";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            ClientSize = new System.Drawing.Size(360, 190);

            listBox_Drives = new ListBox { Name = "listBox_Drives", Location = new System.Drawing.Point(12, 12), Size = new System.Drawing.Size(336, 134) };
            string[] drives = systemDrives.GetString(SystemDrives.SYSDriveType.Removable);
            // When GetString returns null, the list stays empty, and OK can never select anything.
            if (drives != null)
                listBox_Drives.Items.AddRange(drives);

            button_OK = new Button { Name = "button_OK", Text = "OK", Location = new System.Drawing.Point(192, 155) };
            button_OK.Click += button_OK_Click;
            // Cancel needs no click handler, because its DialogResult closes the modal dialog by
            // itself.
            button_Cancel = new Button { Name = "button_Cancel", Text = "Cancel", Location = new System.Drawing.Point(273, 155), DialogResult = DialogResult.Cancel };

            Controls.Add(listBox_Drives);
            Controls.Add(button_OK);
            Controls.Add(button_Cancel);
            // Enter runs button_OK_Click and Escape acts as Cancel.
            AcceptButton = button_OK;
            CancelButton = button_Cancel;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            int index = listBox_Drives.SelectedIndex;
            // With nothing selected the index is -1, and returning here leaves the dialog open.
            if (index < 0)
                return;
            SelectedDriveName = systemDrives.GetDriveName(SystemDrives.SYSDriveType.Removable, index);
            // Setting DialogResult on a modal form closes it.
            DialogResult = DialogResult.OK;
        }
    }
}
