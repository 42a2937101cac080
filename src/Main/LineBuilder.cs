using System.Text;

// LineBuilder builds a line up to MaxLineSize chars.

// if char == startChar:  Ex: startChar is '$', wait until '$' appears, then record chars until next '\n' (in the case of CR-LF), 
// waiting for next startChar if last line was too long (no CR-LF)

namespace Main
{
    /// <summary>
    /// addChar returns a completed line ending in CR-LF when '\r' arrives, and null for every other
    /// character.
    /// </summary>
    class LineBuilder
    {
        private char StartChar = '\0';  // start with '\0', but can be set to other chars in constructor

        private bool waitStartChar = false;

        private int MaxLineSize = 80;   // std 80 maybe other sentence data can be shorter or longer
        private StringBuilder stringBuilder;

        /// <summary>
        /// Starting in the wait state discards any partial line already arriving, so the first line
        /// returned begins after a '\n'.
        /// </summary>
        private bool waitEOLN = true;   // start out waiting for end of line

        public LineBuilder (int maxLineSize, char startChar)
        {
            this.StartChar = startChar;
            this.MaxLineSize = maxLineSize;
            this.stringBuilder = new StringBuilder (maxLineSize + 2);  // add 2 to make room for CR-LF
            this.waitEOLN = true;
            this.waitStartChar = this.StartChar != '\0';
        }

        public string addChar (char ch)
        {

            if (waitEOLN)
            {
                if (ch == '\n')
                {
                    waitEOLN = false;   // looking for initial char of next sentence
                    waitStartChar = this.StartChar != '\0';  // if not null then wait for the start char
                    stringBuilder.Length = 0;
                }
                return null;
            }
            else if (waitStartChar)
            {
                if (ch != StartChar)
                {
                    return null;
                }
                waitStartChar = false;
            }

            if (ch == '\r')
            {
                waitEOLN = true;    // got two char CR-LF send to parent, then wait for \n
                // The returned line ends in "\r\n" before the '\n' has been received. The '\n'
                // that follows is consumed by the waitEOLN branch, which also clears the buffer.
                stringBuilder.Append ('\r');
                stringBuilder.Append ('\n');
                return stringBuilder.ToString ();
            }
            else if (stringBuilder.Length == MaxLineSize)
            {
                waitEOLN = true;  // Line is too big, waiting for start sentence char or CR-LF
                return null;
            }
            else
            {
                stringBuilder.Append (ch);
                return null;    // continuing to build the line
            }
        }
    }
}
