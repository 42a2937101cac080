namespace Main.Properties {

    /// <summary>
    /// The images of the program, from Resources.resx.
    /// </summary>
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (resourceMan == null) {
                    resourceMan = new global::System.Resources.ResourceManager("Main.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Drawing.Bitmap AntiTerm_Product {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("AntiTerm_Product")));
            }
        }

        internal static global::System.Drawing.Bitmap Button_Green {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("Button_Green")));
            }
        }

        internal static global::System.Drawing.Bitmap ElsaLix_Product {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ElsaLix_Product")));
            }
        }

        internal static global::System.Drawing.Bitmap ElsaLixPrg_Product {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ElsaLixPrg_Product")));
            }
        }

        internal static global::System.Drawing.Bitmap ElsaLixProgPro_Product {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ElsaLixProgPro_Product")));
            }
        }

        internal static global::System.Drawing.Bitmap ElsaLixPro_Product {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ElsaLixPro_Product")));
            }
        }

        internal static global::System.Drawing.Bitmap ElsaLix_SD_card {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("ElsaLix_SD_card")));
            }
        }

        internal static global::System.Drawing.Bitmap menuitem_Copy {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("menuitem_Copy")));
            }
        }

        internal static global::System.Drawing.Bitmap menuitem_CopySelected {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("menuitem_CopySelected")));
            }
        }

        internal static global::System.Drawing.Bitmap menuitem_TextFile {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("menuitem_TextFile")));
            }
        }

        internal static global::System.Drawing.Bitmap menuitem_TextFileSelected {
            get {
                return ((global::System.Drawing.Bitmap)(ResourceManager.GetObject("menuitem_TextFileSelected")));
            }
        }
    }
}
