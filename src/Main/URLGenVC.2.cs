/*
 * Builds a query string that starts with '?' and adds key=value pairs joined by '&'. Each pair's
 * text is also folded into a running uint, vc, which getURL appends as a final hex vc parameter,
 * so every pair must be added before getURL is called.
 */
using System.Text;

namespace Main
{
    class URLGenVC
    {
        // BEGIN Validation Code
        static uint[] vc_codes = { 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000, 0x00000000 };
        uint vc;
        uint index;
        StringBuilder sb;

        public URLGenVC()
        {
            sb = new StringBuilder();
            sb.Append('?');
        }

        public void add(string key, string value)
        {
            add(value);

            add(key.ToUpper());

            if (sb.Length > 1)
            {
                sb.Append('&');
            }
            sb.Append(key);
            sb.Append('=');
            sb.Append(value);
        }

        public string getURL()
        {
            return sb.ToString() + "&vc=0x" + vc.ToString("X");
        }

        /// <summary>
        /// Folds the low byte of each character into vc and picks the next table slot from index,
        /// vc and that byte. The &amp; 0x07 keeps index within the table's eight entries.
        /// </summary>
        private void add(string arg)
        {
            for (int i = 0, n = arg.Length; i < n; i++)
            {
                int c = (arg[i] & 0xFF);
                vc = (uint)((c + vc_codes[index]) + vc);
                vc &= 0xFFFFFFFF;

                index = (uint)((index + vc + c) & 0x07);
            }
        }
    }
}
