/*
 * Builds a query string of key=value pairs that starts with '?'. Each value and then its
 * upper-cased key are folded, character by character, into a running 32-bit check value, and
 * getURL appends that value in hex as the vc parameter.
 */
using System.Text;

namespace Main {
    class URLGenVC {
        public URLGenVC() {
            sb = new StringBuilder();
            sb.Append('?');
        }
        public void add(string key, string value) {
            add(value);
            add(key.ToUpper());
            // Index 0 holds the '?', so the first pair gets no '&': add("a","1") then add("b","2")
            // gives ?a=1&b=2.
            if (sb.Length > 1) {
                sb.Append('&');
            }
            sb.Append(key);
            sb.Append('=');
            sb.Append(value);
        }
        public string getURL() {
            return sb.ToString() + "&vc=0x" + vc.ToString("X");
        }

        private void add(string arg) {
            int len = arg.Length;
            for (int i = 0; i < len; i++) {
                // Only the low byte of each char takes part in the check value.
                int ch = arg[i] & 0xff;
                vc += (uint)(ch + vc_codes[index]);
                vc &= (uint)(0xffffffff);  // ensure 32 bits

                // Masking with 7 keeps index within 0..7, the bounds of the eight-entry vc_codes.
                index = (uint)(index + vc + ch) & 7;
            }
        }
        private static uint[] vc_codes = { 0x00000000, 0x00000000, 0x00000000, 0x00000000,
                                           0x00000000, 0x00000000, 0x00000000, 0x00000000 };

        private uint vc;
        private uint index;
        private StringBuilder sb;
    };
};
