/*
 * Shows a fixed copy of terminal text in a read-only rich text box, with zoom buttons, an editing
 * switch, and menu actions that save or copy either the whole capture or the current selection.
 * The constructor stores the text, builds the controls, applies the font, fills the box, scrolls
 * to the end and shows the window itself, so callers only need to construct it. Save Snapshot and
 * Copy All use the text captured at construction, so edits made after enabling editing are not
 * included. Copy Selected and Save Selected read the box's selection, so they do include edits.
 * Every action reports its outcome through the status label.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.IO;

namespace Main
{
    public partial class SnapShot : Form
    {
		/// <summary>
		/// Last clamped size before display scaling; the zoom buttons step from this value, not
		/// from the scaled font size.
		/// </summary>
		private double displayFontSize;
		/// <summary>
		/// Rebuilt on every setFontSize call and assigned to the rich text box.
		/// </summary>
		private Font termFont;
		
		/// <summary>
		/// Captured text as passed in; nothing reassigns it, so it stays independent of edits made
		/// in the box.
		/// </summary>
		private string text;
		private int maxWidth;
		
		private string mydocpath;

        public SnapShot(string text, int maxWidth, double displayFontSize)
        {
			// save the parameters
			this.text = text;
			this.maxWidth = maxWidth;
			this.displayFontSize = displayFontSize;
			
			// get the my documents path to save to
            mydocpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
			            
            // start to set up the snapshot window
            InitializeComponent();

            // set the font zoom level
            setFontSize(displayFontSize, true);
			
			// set the text for the snapshot
			this.snapShotRichText.Text = text;
			
			// create a cursor at the end of the text and make sure it is visible
			this.snapShotRichText.SelectionStart = text.Length;
			// Scrolls so the caret placed after the last character is in view, which shows the
			// newest terminal lines instead of the top of the capture.
			this.snapShotRichText.ScrollToCaret();

            // and show the resulting terminal snapshot
            this.Show();
        }
		
		/// <summary>
		/// Only requests a repaint; setFontSize has already assigned the new font, so this just
		/// forces the box to redraw with it.
		/// </summary>
		public void UpdateText()
		{
			snapShotRichText.Invalidate();
		}
		
		/// <summary>
		/// Always prefixes "Status: ", so an empty message leaves just the prefix, which is how
		/// entering the text box clears old messages.
		/// </summary>
		public void showMessage(String msg)
		{
            this.label_Status.Text = "Status: " + msg;
		}
		
		public double getDisplayFontSize()
		{
			return displayFontSize;
		}

		/// <summary>
		/// Clamps to 3..50 before building the font, so for example 2 becomes 3 and 51 becomes 50.
		/// The font is built from the value passed through DisplayScale.Scale, but the field keeps
		/// the unscaled clamped size, so repeated zooms step from the unscaled size.
		/// </summary>
		public void setFontSize(double newFontSize, bool update)
		{
			if (newFontSize < 3)
				newFontSize = 3;
			if (newFontSize > 50)
				newFontSize = 50;
				
			// make the terminal font
			termFont = new System.Drawing.Font("Courier New", (float)DisplayScale.Scale(newFontSize), FontStyle.Regular);
						
			// set font param
			this.displayFontSize = newFontSize;
			
            snapShotRichText.Font = termFont;
            if (update)
                this.UpdateText();
		}

        private void SnapShotForm_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Steps up by one from the stored size; at 50 the request for 51 is clamped back to 50,
        /// and the message still reports 50.
        /// </summary>
        private void button_ZoomPlus_Click(object sender, EventArgs e)
        {
            double fs = getDisplayFontSize();
            double delta = 1;
            setFontSize(fs + delta, true);
            this.showMessage("Font size = " + getDisplayFontSize());
        }

        /// <summary>
        /// Steps down by one; at 3 the request for 2 is clamped back to 3.
        /// </summary>
        private void button_ZoomMinus_Click(object sender, EventArgs e)
        {
            double fs = getDisplayFontSize();
            double delta = 1;
            setFontSize(fs - delta, true);
            this.showMessage("Font size = " + getDisplayFontSize());
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        /// <summary>
        /// Refuses an empty capture before opening a dialog; any write exception is reduced to a
        /// generic status message and is not rethrown.
        /// </summary>
        private void saveSnapshotAsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.text.Length == 0)
            {
                showMessage("Snapshot is empty");
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Write snapshot to file";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {                
                string path = saveFileDialog1.FileName;
                try
                {
                    File.WriteAllText(path, this.text);                    
                    showMessage("Snapshot written to file");
                }
                catch (Exception ex)
                {
                    showMessage("File write error");                    
                }
            }
            else
            {
                showMessage("Operation cancelled");
            }

        }

        /// <summary>
        /// Copies the captured field, not the box contents; clipboard exceptions are caught and
        /// reported only through the status label.
        /// </summary>
        private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.text.Length == 0)
            {
                showMessage("Snapshot is empty");
                return;
            }
            try
            {
                Clipboard.SetText(this.text);
                showMessage("Snapshot written to Clipboard");
            }
            catch (Exception ex)
            {
                showMessage("Clipboard write error");
            }

        }

        /// <summary>
        /// RichTextBox.Copy copies only the current selection, so the empty-selection check runs
        /// first to give a clear message.
        /// </summary>
        private void copySelectedToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (this.snapShotRichText.SelectionLength == 0)
            {
                showMessage("No selected text");
                return;
            }
            try
            {
                snapShotRichText.Copy();
                showMessage("Selected text written to Clipboard");
            }
            catch (Exception ex)
            {
                showMessage("Clipboard write error");
            }
        }

        /// <summary>
        /// Clears any earlier action result once the user moves focus into the text.
        /// </summary>
        private void snapShotRichText_Enter(object sender, EventArgs e)
        {
            showMessage("");
        }

		private void checkBox_SnapShot_Edit_CheckedChanged(object sender, EventArgs e)
		{
			// Checked means editable; edits change only the box and never the captured text field.
			snapShotRichText.ReadOnly = !this.checkBox_SnapShot_Edit.Checked;
		}

		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Writes SelectedText from the box, so unlike Save Snapshot this includes any edits made
		/// while editing was enabled.
		/// </summary>
		private void saveSelectedTextAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
            if (snapShotRichText.SelectionLength == 0)
            {
                showMessage("No text to write");
                return;
            }

            SaveFileDialog saveFileDialog1 = new SaveFileDialog();
            saveFileDialog1.Title = "Write selected text to file";
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {                
                string path = saveFileDialog1.FileName;
                try
                {
                    File.WriteAllText(path, snapShotRichText.SelectedText);                
                    showMessage("Selected text written to file");
                }
                catch (Exception ex)
                {
                    showMessage("File write error");                    
                }
            }
            else
            {
                showMessage("Operation cancelled");
            }
		}
    }
}
