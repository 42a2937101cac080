/*
 * Runtime half of the snapshot window. It shows a fixed copy of terminal text, lets the user zoom
 * a Courier New font between 3 and 50, optionally edit the box, and copy or save either the whole
 * snapshot or the selection. The constructor stores the text, builds the controls, applies the
 * font, fills the box and shows the window itself. Every action reports its outcome through the
 * status label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.IO;

namespace Main
{
    public partial class SnapShot : Form
    {
        /// <summary>
        /// Unscaled size chosen by the user. DisplayScale.Scale is applied only when the font is
        /// built, so zoom steps of 1.0 move this value, not the scaled one.
        /// </summary>
        private double displayFontSize;
        private string mydocpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);

        /// <summary>
        /// The snapshot as passed in. Copy All and Save Snapshot use this string, so edits typed
        /// into the box after enabling editing are not included.
        /// </summary>
        string text;
        int maxWidth;

        System.Drawing.Font termFont;

        public SnapShot(string text, int maxWidth, double displayFontSize)
        {
            this.text = text;
            this.maxWidth = maxWidth;

            this.displayFontSize = displayFontSize;

            // Controls must exist before setFontSize assigns the box's font, and the text is
            // filled only after the font is set. text must not be null, since its Length is read
            // below.
            InitializeComponent();
            this.setFontSize(this.displayFontSize, true);
            snapShotRichText.Text = text;

            // Scroll to end
            snapShotRichText.SelectionStart = text.Length;
            snapShotRichText.ScrollToCaret();

            // The window shows itself, so callers only construct it.
            this.Show();
        }

        private void button_ZoomMinus_Click(object sender, EventArgs e)
        {
            double displayFontSize = getDisplayFontSize();
            double increment = 1.0;
            // setFontSize clamps the result, so at 3.0 a click asks for 2.0, the size stays at
            // 3.0, and the message reports 3.
            setFontSize(displayFontSize - increment, true);
            showMessage("Font size = " + getDisplayFontSize());
        }

        private void button_ZoomPlus_Click(object sender, EventArgs e)
        {
            double displayFontSize = getDisplayFontSize();
            double increment = 1.0;
            setFontSize(displayFontSize + increment, true);
            showMessage("Font size = " + getDisplayFontSize());
        }

        private void checkBox_SnapShot_Edit_CheckedChanged(object sender, EventArgs e)
        {
            // Checked means editable; unchecking restores the read-only state set by the designer.
            snapShotRichText.ReadOnly = !checkBox_SnapShot_Edit.Checked;
        }

        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (text.Length == 0)
                showMessage("Snapshot is empty");
            else
            {
                try
                {
                    Clipboard.SetText(text);
                    showMessage("Snapshot written to Clipboard");
                }
                catch (Exception)
                {
                    showMessage("Clipboard write error");
                }
            }
        }

        private void copySelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (snapShotRichText.SelectionLength == 0)
                showMessage("No selected text");
            else
            {
                try
                {
                    // RichTextBox.Copy takes the current selection from the box, so unlike Copy
                    // All it includes any edits.
                    snapShotRichText.Copy();
                    showMessage("Selected text written to Clipboard");
                }
                catch (Exception)
                {
                    showMessage("Clipboard write error");
                }
            }
        }

        private void Button_Paint(object sender, PaintEventArgs e)
        {
            GUISupport.Button_Paint(sender, e);
        }

        public double getDisplayFontSize()
        {
            return displayFontSize;
        }

        public void setFontSize(double newFontSize, bool update)
        {
            // Clamps to 3..50 before scaling; e.g. 51 becomes 50, and DisplayScale.Scale(50) gives
            // the size actually used.
            if (newFontSize < 3.0)
                newFontSize = 3.0;
            if (newFontSize > 50.0)
                newFontSize = 50.0;

            float fSize = (float)DisplayScale.Scale(newFontSize);

            termFont = new System.Drawing.Font("Courier New", fSize, FontStyle.Regular);
            displayFontSize = newFontSize;
            snapShotRichText.Font = termFont;

            if (update)
                UpdateText();
        }

        private void snapShotRichText_Enter(object sender, EventArgs e)
        {
            // Focusing the box clears the last message, leaving just "Status: ".
            showMessage("");
        }

        private void saveSelectedTextAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (snapShotRichText.SelectionLength == 0)
            {
                showMessage("No text to write");
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Title = "Write selected text to file";
            dialog.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
            // FilterIndex is 1-based, so the dialog opens on All files.
            dialog.FilterIndex = 1;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fname = dialog.FileName;
                try
                {
                    // File.WriteAllText replaces any existing file and writes UTF-8 without a byte
                    // order mark.
                    System.IO.File.WriteAllText(fname, snapShotRichText.SelectedText);
                    showMessage("Selected text written to file");
                }
                catch (Exception)
                {
                    showMessage("File write error");
                }
            }
            else
                showMessage("Operation cancelled");
        }

        private void saveSnapshotAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks the stored snapshot string, not the box contents, so an empty snapshot is
            // refused even if text was typed in.
            if (text.Length == 0)
            {
                showMessage("Snapshot is empty");
                return;
            }

            SaveFileDialog dialog = new SaveFileDialog();

            dialog.Title = "Write snapshot to file";
            dialog.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
            dialog.FilterIndex = 1;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                string fname = dialog.FileName;
                try
                {
                    System.IO.File.WriteAllText(fname, text);
                    showMessage("Snapshot written to file");
                }
                catch (Exception)
                {
                    showMessage("File write error");
                }
            }
            else
                showMessage("Operation cancelled");
        }

        private void SnapShotForm_Load(object sender, EventArgs e)
        {

        }

        public void showMessage(string msg)
        {
            label_Status.Text = ("Status: " + msg);
        }

        public void UpdateText()
        {
            // Only forces a repaint of the box; its text is not changed.
            snapShotRichText.Invalidate();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
