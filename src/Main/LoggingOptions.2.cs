/*
 * Holds the settings a logging session reads when it opens: append or overwrite, raw or hex output
 * format, whether to write a session header, and how many bytes go on each hex dump line.
 * DataLogging reads these through the getters when it opens its file, and it reads the hex line
 * width only for the hex format.
 */
using System;

namespace Main {
    class LoggingOptions {

        /// <summary>
        /// Indexed by the OUTFMT constants, so OUTFMT_HEX (1) names "Hexadecimal Dump".
        /// getOutputFormatName and getTipText index these arrays directly, so a mode outside 0 to 1
        /// throws IndexOutOfRangeException.
        /// </summary>
        public static String[] modeNames = { "Raw Logging", "Hexadecimal Dump" };
        public static String[] tipTextStrings = {
                "Record all incoming data without any format conversion",
                "Record all incoming data as a hexadecimal dump"
        };

        public int MAX_MODES = modeNames.Length;

        public const int OUTFMT_RAW = 0;
        public const int OUTFMT_HEX = 1;
        public const int MAX_HEX_ROW_SIZE = 8192;

        private bool isAppend;

        private int outputFormat;

        private bool isHeader;
        public const int HEX_DEFAULT_CHARSPERLINE = 16;
        private int hex_charsPerLine = HEX_DEFAULT_CHARSPERLINE;
        public LoggingOptions() {
            isAppend = false;
            outputFormat = OUTFMT_RAW;
            isHeader = false;
            hex_charsPerLine = HEX_DEFAULT_CHARSPERLINE;
        }

        public bool IsAppend() {
            return isAppend;
        }

        public void setIsAppend(bool append) {
            this.isAppend = append;
        }

        public int getOutputFormat() {
            return this.outputFormat;
        }

        public void setOutputFormat(int fmt) {
            this.outputFormat = fmt;
        }

        public static string getOutputFormatName(int mode) {
            return modeNames[mode];
        }

        public bool IsHeader() {
            return isHeader;
        }

        public void setIsHeader(bool header) {
            isHeader = header;
        }

        public static string getTipText(int mode) {
            return tipTextStrings[mode];
        }

        /**
		 * 
		 * @return the charsPerLine
		 */
        public int getHexCharsPerLine() {
            return hex_charsPerLine;
        }

        /**
		 * @param charsPerLine
		 *            the charsPerLine to set
		 */
        public void setHexCharsPerLine(int charsPerLine) {
            // Clamps the value to 1..MAX_HEX_ROW_SIZE: 0 becomes 1, and 10000 becomes 8192.
            if (charsPerLine < 1)
                charsPerLine = 1;
            if (charsPerLine > MAX_HEX_ROW_SIZE)
                charsPerLine = MAX_HEX_ROW_SIZE;
            hex_charsPerLine = charsPerLine;
        }

    }
}
