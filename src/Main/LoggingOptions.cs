/*
 * Holds the settings DataLogging reads when a log opens: append or overwrite, raw or hex output,
 * whether to write a session header, and the hex line width. Defaults are overwrite, raw, no
 * header and 16 characters per line.
 */
using System;
using System.Windows.Forms;

namespace Main
{
	 class LoggingOptions
	{
        public const int OUTFMT_RAW = 0;
        public const int OUTFMT_HEX = 1;

        public const int MAX_HEX_ROW_SIZE = 8192;
        public const int HEX_DEFAULT_CHARSPERLINE = 16;

        private Boolean isAppend;
        private int outputFormat;
        private Boolean isHeader;
        private int hex_charsPerLine = HEX_DEFAULT_CHARSPERLINE;

        /// <summary>
        /// An instance field set from the static modeNames, which is initialized before any
        /// instance exists, so it is 2.
        /// </summary>
        public int MAX_MODES = modeNames.Length;

        /// <summary>
        /// modeNames and tipTextStrings are indexed by the OUTFMT constants; getOutputFormatName
        /// and getTipText index them directly, so values other than 0 and 1 throw
        /// IndexOutOfRangeException.
        /// </summary>
        public static String[] modeNames =
        {
            "Raw Logging",
            "Hexadecimal Dump"
        };

        public static String[] tipTextStrings =
        {
            "Record all incoming data without any format conversion",
            "Record all incoming data as a hexadecimal dump"
        };

        public LoggingOptions()
        {
            isAppend = false;
            outputFormat = OUTFMT_RAW;
            isHeader = false;

            hex_charsPerLine = HEX_DEFAULT_CHARSPERLINE;
        }

        public Boolean IsAppend()
        {
            return isAppend;
        }

        public void setIsAppend(Boolean append)
        {
            isAppend = append;
        }

        public int getOutputFormat()
        {
            return outputFormat;
        }

        public void setOutputFormat(int fmt)
        {
            outputFormat = fmt;
        }

        public static String getOutputFormatName(int mode)
        {
            return modeNames[mode];
        }

        public Boolean IsHeader()
        {
            return isHeader;
        }

        public void setIsHeader(Boolean header)
        {
            isHeader = header;
        }

        public static String getTipText(int mode)
        {
            return tipTextStrings[mode];
        }

        public int getHexCharsPerLine()
        {
            return hex_charsPerLine;
        }

        public void setHexCharsPerLine(int charsPerLine)
        {
            // Clamps the width to 1..8192, e.g. 0 becomes 1 and 10000 becomes 8192; DataLogging
            // sizes its hex line buffer from this value.
            if (charsPerLine < 1)
                charsPerLine = 1;
            if (charsPerLine > MAX_HEX_ROW_SIZE)
                charsPerLine = MAX_HEX_ROW_SIZE;
            hex_charsPerLine = charsPerLine;
        }

    }
}
