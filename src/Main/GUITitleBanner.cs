using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main {

    /// <summary>
    /// Title Banner GUI component.
    /// </summary>
    internal class GUITitleBanner {
        private Label bannerLabel;

        #region Mode State
        /// <summary>
        /// NONE is 0 and is the starting mode. The values double as indexes into modeTable.
        /// </summary>
        public enum Mode {
            NONE = 0,
            CONNECTED,          // Band1: Green
            DISCONNECTED,       // Band2: Yellow
            BOOTLOADER,         // Band3: Brown
            WARNING             // Band4: Red
        }

        private GUITitleBanner.Mode bannerMode;
        #endregion

        // Related objects
        private Form form = null;

        #region UI Constraints
        /// <summary>
        /// Indexed by (int)Mode, so the entries must stay in the same order as the Mode enum.
        /// </summary>
        private Color[] modeTable = new Color[] {
            Color.White,                  // NONE
            AntiTerm.bannerBGGreen,        // CONNECTED
            AntiTerm.bannerBGYellow,       // DISCONNECTED
            AntiTerm.bannerBGBrown,        // BOOTLOADER
            AntiTerm.bannerBGRed           // WARNING
        };
        #endregion

        #region UI Border
        private readonly float borderThickness = (float)1.0;
        private Pen borderPen;

        private readonly Color backgroundColor = SystemColors.Control;
        private SolidBrush backgroundBrush;

        private readonly Color borderColor = Color.Black;
        #endregion

        private GUISupport guiSupport = new GUISupport();

        /// <summary>
        /// Constructor for GUITitleBanner requires the Label control and a reference to the parent Form object.
        /// </summary>
        public GUITitleBanner(Form form, Label label) {
            this.form = form;
            bannerLabel = label;

            // Remove the border around the label control and replace it with rounded border
            label.BorderStyle = BorderStyle.None;
            label.Paint += new PaintEventHandler(ui_Paint);

            guiSupport = new GUISupport();

            // The brush and pen are made once here and reused on every paint.
            backgroundBrush = new SolidBrush(backgroundColor);
            borderPen = new Pen(borderColor, borderThickness);

            bannerMode = Mode.NONE;
        }

        /// <summary>
        /// Called from UI Main Thread only.
        /// </summary>
        public void ui_Set(Mode mode) {
            // Comparing with the cached mode skips re-setting the colour. This holds only while
            // every colour change goes through ui_Set or Set.
            if (mode != bannerMode) {
                bannerLabel.BackColor = modeTable[(int)mode];
                bannerMode = mode;
            }
        }

        /// <summary>
        /// Safe to call from any thread.
        /// </summary>
        public void Set(Mode mode) {
            if (mode != bannerMode) {
                // bannerMode is recorded after the colour request is handed to GUISupport along
                // with the parent form.
                GUISupport.safeSetLabelBackColor(form, bannerLabel, modeTable[(int)mode]);
                bannerMode = mode;
            }
        }

        /// <summary>
        /// Safe to call from any thread.
        /// </summary>
        public Mode Get() {
            // Returns the last mode requested, not a value read back from the label.
            return bannerMode;
        }

        /// <summary>
        /// Called from UI Main Thread only.
        /// </summary>
        public void ui_SetText(string text) {
            // Setting Label.Text triggers a relayout and repaint, so an unchanged text is skipped.
            if (!bannerLabel.Text.Equals(text)) {
                bannerLabel.Text = text;
            }
        }


        /// <summary>
        /// Safe to call from any thread.
        /// </summary>
        public void SetText(string text) {
            if (!bannerLabel.Text.Equals(text)) {
                GUISupport.safeSetLabelText(bannerLabel, text);
            }
        }

        /// <summary>
        /// Get the banner text.
        /// </summary>
        public string GetText() {
            return bannerLabel.Text;
        }

        // Paint the label control
        private void ui_Paint(object sender, PaintEventArgs e) {
            guiSupport.ControlPaintRoundedBorder(sender, e, backgroundBrush, borderPen);
        }
    }
}
