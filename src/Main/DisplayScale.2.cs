/*
 * Provides a screen scale factor and a set of shared fonts that are created on first use and sized
 * from it. Init and the field initializer both leave screenScale at 1.0, and Scale multiplies any
 * value by it. GetFont maps an integer font ID to one static Font field. It creates that font on
 * the first request, using its base point size times screenScale, and returns the same instance
 * afterwards.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
    class DisplayScale
    {
        public static void Init()
        {
            screenScale = 1.0;
        }

        /// <summary>
        /// Returns the value times screenScale; at the 1.0 set here, Scale(12.5) returns 12.5.
        /// </summary>
        public static double Scale(double value)
        {
            return value * screenScale;
        }

        private static double screenScale = 1.0;

        private static Rectangle resolution = new Rectangle(0, 0, 1024, 768);

        public const int FONT_DIALOG = 0;
        public const int FONT_HELV = 1;
        public const int FONT_HELV_SMALL = 2;
        public const int FONT_HELVB = 3;
        public const int FONT_HELV14 = 4;
        public const int FONT_COURIER = 5;
        public const int FONT_PRODUCT = 6;
        public const int FONT_PRODUCT_SMALL = 7;

        private static Font font_dialog = null;
        private static Font font_helv = null;
        private static Font font_helv_small = null;
        private static Font font_helvB = null;
        private static Font font_helv14 = null;
        private static Font font_courier = null;
        private static Font font_product = null;
        private static Font font_product_small = null;

        /// <summary>
        /// A font's size is fixed by screenScale at its first request, so a later change to
        /// screenScale does not resize fonts already cached. Every caller receives the same Font
        /// object for a given ID.
        /// </summary>
        public static Font GetFont(int fontID)
        {
            switch (fontID)
            {
                case FONT_DIALOG:
                    if (font_dialog == null)
                    {
                        // Example at scale 1.0: FONT_DIALOG gives a 10-point regular generic
                        // sans-serif font, and FONT_HELVB gives a 12-point bold one.
                        font_dialog = new Font(FontFamily.GenericSansSerif,
                            (float)(10*screenScale), FontStyle.Regular);
                    }
                    return font_dialog;

                case FONT_HELV:
                    if (font_helv == null)
                    {
                        font_helv = new Font("Helvetica", (float)(10*screenScale), FontStyle.Regular);
                    }
                    return font_helv;

                case FONT_HELV_SMALL:
                    if (font_helv_small == null)
                    {
                        font_helv_small = new Font("Helvetica",(float)(8*screenScale), FontStyle.Regular);
                    }
                    return font_helv_small;

                case FONT_HELVB:
                    if (font_helvB == null)
                    {
                        font_helvB = new Font("Helvetica",(float)(12*screenScale), FontStyle.Bold);
                    }
                    return font_helvB;

                case FONT_HELV14:
                    if (font_helv14 == null)
                    {
                        font_helv14 = new Font("Helvetica", (float)(14 * screenScale), FontStyle.Regular);
                    }
                    return font_helv14;

                case FONT_COURIER:
                    if (font_courier == null)
                    {
                        font_courier = new Font("Courier New",(float)(10*screenScale), FontStyle.Regular);
                    }
                    return font_courier;

                case FONT_PRODUCT:
                    if (font_product == null)
                    {
                        font_product = new Font("Helvetica",(float)(13*screenScale), FontStyle.Regular);
                    }
                    return font_product;

                case FONT_PRODUCT_SMALL:
                    if (font_product_small == null)
                    {
                        font_product_small = new Font("Helvetica",(float)(10*screenScale), FontStyle.Regular);
                    }
                    return font_product_small;

                // Any ID outside 0 to 7 falls back to the dialog font through a recursive call,
                // which creates that font if needed.
                default:
                    return GetFont(FONT_DIALOG);
            }
        }

    }
}
