/*
 * Maps a product ID, plus a single channel flag for ID 16, to a user guide URL stored by the Set
 * methods. It returns null for an unknown ID, an unset URL or a URL shorter than 40 characters.
 */
namespace Main
{
    class UserGuides
    {
        static string url_guide16 = null;
        static string url_guide16s = null;
        static string url_guide17 = null;
        static string url_guide22 = null;
        static string url_guide23 = null;

        /// <summary>
        /// Product ID 16 with isSingleChannel uses the 16s URL. IDs other than 16, 17, 22 and 23
        /// leave url null.
        /// </summary>
        public static string GetUserGuideURL(int pid, bool isSingleChannel)
        {
            string url = null;

            switch (pid)
            {
                case 16:
                    url = url_guide16;
                    if (isSingleChannel)
                    {
                        url = url_guide16s;
                    }
                    break;
                case 17:
                    url = url_guide17;
                    break;
                case 22:
                    url = url_guide22;
                    break;
                case 23:
                    url = url_guide23;
                    break;
            }

            // A stored URL shorter than 40 characters, including an empty string, is returned as
            // null.
            if ((url != null) && (url.Length < 40))
            {
                url = null;
            }

            return url;
        }

        /// <summary>
        /// The setters store the value as given. Length is checked only when a URL is read.
        /// </summary>
        public static void Set_16(string url)
        {
            url_guide16 = url;
        }

        public static void Set_16s(string url)
        {
            url_guide16s = url;
        }

        public static void Set_17(string url)
        {
            url_guide17 = url;
        }

        public static void Set_22(string url)
        {
            url_guide22 = url;
        }

        public static void Set_23(string url)
        {
            url_guide23 = url;
        }
    }
}
