/*
 * Supplies a display scale factor and eight application fonts whose point sizes are multiplied by
 * it, each created on first request and cached in a static field. screenScale starts at 1.0 and
 * Init only sets it back to 1.0, so Scale returns its argument unchanged.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
	/*
	 * Class DisplayScale
	 * 
	 * Provides the display scale factor and the fonts used by the
	 * application, sized by that scale factor.
	 */
	class DisplayScale
	{
        private static double screenScale = 1.0;
        private static Rectangle resolution = new Rectangle(0, 0, 1024, 768);

        public static void Init()
        {
            screenScale = 1.0;
        }

        /// <summary>
        /// Multiplies a length by screenScale; with the factor at 1.0, Scale(12) returns 12.
        /// </summary>
        public static double Scale(double value)
        {
            return value * screenScale;
        }

        /// <summary>
        /// Cache for GetFont; each field stays null until its font is first asked for, then holds
        /// that instance for the program's life.
        /// </summary>
        private static Font font_dialog = null;
        private static Font font_helv = null;
        private static Font font_helv_small = null;
        private static Font font_helvB = null;
        private static Font font_helv14 = null;
        private static Font font_courier = null;
        private static Font font_product = null;
        private static Font font_product_small = null;

        /// <summary>
        /// IDs accepted by GetFont, one per cached font field.
        /// </summary>
        public const int FONT_DIALOG = 0;
        public const int FONT_HELV = 1;
        public const int FONT_HELV_SMALL = 2;
        public const int FONT_HELVB = 3;
        public const int FONT_HELV14 = 4;
        public const int FONT_COURIER = 5;
        public const int FONT_PRODUCT = 6;
        public const int FONT_PRODUCT_SMALL = 7;

        /// <summary>
        /// Returns the cached font for an ID, creating it at base size times screenScale on first
        /// use; e.g. FONT_HELVB gives 12 × 1.0 = 12 point bold. Because fonts are cached, a later
        /// change to screenScale would not resize fonts already created, and all callers share the
        /// same Font instances.
        /// </summary>
        public static Font GetFont(int fontID)
        {
            switch (fontID)
            {
                case FONT_DIALOG:
                    if (font_dialog == null)
                        font_dialog = new Font(FontFamily.GenericSansSerif, (float)(10.0 * screenScale), FontStyle.Regular);
                    return font_dialog;

                case FONT_HELV:
                    if (font_helv == null)
                        font_helv = new Font("Helvetica", (float)(10.0 * screenScale), FontStyle.Regular);
                    return font_helv;

                case FONT_HELV_SMALL:
                    if (font_helv_small == null)
                        font_helv_small = new Font("Helvetica", (float)(8.0 * screenScale), FontStyle.Regular);
                    return font_helv_small;

                case FONT_HELVB:
                    if (font_helvB == null)
                        font_helvB = new Font("Helvetica", (float)(12.0 * screenScale), FontStyle.Bold);
                    return font_helvB;

                case FONT_HELV14:
                    if (font_helv14 == null)
                        font_helv14 = new Font("Helvetica", (float)(14.0 * screenScale), FontStyle.Regular);
                    return font_helv14;

                case FONT_COURIER:
                    if (font_courier == null)
                        font_courier = new Font("Courier New", (float)(10.0 * screenScale), FontStyle.Regular);
                    return font_courier;

                case FONT_PRODUCT:
                    if (font_product == null)
                        font_product = new Font("Helvetica", (float)(13.0 * screenScale), FontStyle.Regular);
                    return font_product;

                case FONT_PRODUCT_SMALL:
                    if (font_product_small == null)
                        font_product_small = new Font("Helvetica", (float)(10.0 * screenScale), FontStyle.Regular);
                    return font_product_small;

                default:
                    // Any unknown ID falls back to the dialog font through one recursive call.
                    return GetFont(FONT_DIALOG);
            }
        }
    }
}
