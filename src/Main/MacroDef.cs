using System;
using System.Text;
using System.Globalization;

namespace Main
{
    /// <summary>
    /// Expands macro text of the form &amp;CMD; or &amp;CMD=arg; into characters. These are
    /// buffered and sent as UTF-8 bytes.
    /// </summary>
    class MacroDef
    {
        private const int NAME_MAX_LEN = 10;

        /// <summary>
        /// Count, its format and its increment are static, so every macro shares one counter.
        /// </summary>
        public static long Count { get; set; } = 0;
        private static CountFormat counterFormat = CountFormat.DEC;
        private static long counterIncrement = 1;

        public String Text { get; set; }

        StringBuilder sb = new StringBuilder (1024);

        private enum CountFormat
        {
            DEC,
            HEX,
            HEX02,
            HEX04,
            HEX08,
            HEX16,
        };


        // note that there is a global str defination of mappings
        // Use unicode where support is required
        static string[,] mappings = 
        {        
            {"ESC", "\u001B"},        
            {"AMP", "&"},
            {"LT",  "<"},
            {"GT",  ">"},    
            {"TAB", "\t"},   
            {"CR", "\r"},
            {"LF", "\n"},
            {"CRLF", "\r\n"},    
            {"QUOT", "\""},
            {"NULL", "\0"},           
        };

        public MacroDef ()
        {
        }

        public void Send ()
        {
            // Null or empty text sends nothing.
            if (Text == null || Text.Length == 0)
            {
                return;
            }

            char ch;
            int i = 0;

            while (i < Text.Length)
            {
                ch = Text [i];
                if (ch == '&')
                {
                    // A '&' as the last character has nothing to name a command, so it is sent
                    // literally.
                    i++;   // index of first char either & or first char of command

                    if (i == Text.Length)   // valid &-command has at least one more char
                    {
                        newChar (ch);
                        break;
                    }

                    // parseCode returns the index after the ';'. For an unterminated command it
                    // returns the index just after the '&', so the rest of the text is sent as
                    // ordinary characters.
                    i = parseCode (Text, i);
                }
                else
                {
                    newChar (ch);
                    i++;
                }
            }

            Flush ();
        }


        private void Flush ()
        {
            if (sb.Length != 0)
            {
                byte [] bytes = Encoding.UTF8.GetBytes (sb.ToString ());
                // When the port is not connected the bytes are dropped, but the buffer is still
                // cleared.
                if (AntiTerm.ComPort != null && AntiTerm.ComPort.IsConnected ())
                {
                    AntiTerm.TermTx?.WriteBytes (bytes);
                }

                sb.Length = 0;
            }
        }


        private void newChar (char ch)
        {
            sb.Append (ch);
        }


        private void newString (string str)
        {
            string t = str;
            for (int i = 0; i < t.Length; i++)
            {
                char c = t [i];
                newChar (c);
            }
        }


        // Parse the inserted macro code
        // given input string and index = index of first cmd char
        // Commands are case insensitve, space insensitive and do
        // not have any escape chars. The command is terminated
        // by the first ';' char, except for strings. If the strings
        // has an unbalanced " then the rest of the string, until the
        // next ;, will be part of the string. 

        // return index of char after &cmd; where cmd is one of the supported &-commands
        private int parseCode (string input, int index)
        {

            String cmd = null;
            String arg = null;
            // saveIndex is the literal fallback. For "&ESC;A" starting at index 1, the ';' is
            // found with i = 4, cmd is "ESC", and 5 is returned, pointing at 'A'.
            int saveIndex = index;
            int argStart = index;
            int i = 0;

            // look for terminating ';'
            do
            {
                char ch = input [index + i++];   // i is now index of next char

                if (ch == ';')
                {
                    cmd = input.Substring (index, i - 1);
                    insert_CMD (cmd, arg);
                    return index + i;
                }

                if (ch == '=')
                {
                    cmd = input.Substring (index, i - 1);
                    index += i;  // index is first char of next section
                    argStart = index;

                    // Inside a double-quote pair a ';' does not end the argument, and the quotes
                    // stay in arg. For &FILE="a;b";, arg is "\"a;b\"".
                    bool startQuote = false;
                    while (index < input.Length)
                    {
                        ch = input [index++];

                        if (ch == '"')   // toggle startQuote
                        {
                            startQuote = !startQuote;
                        }

                        // check for end of macro command
                        if (!startQuote && ch == ';')
                        {
                            arg = input.Substring (argStart, index - argStart - 1);
                            insert_CMD (cmd, arg);
                            return index;
                        }
                    }
                    // When '=' is found but no closing ';', the loop ends and the '&' is sent
                    // literally.
                    break;
                }
            }
            while (index + i < input.Length); // at end of input with no terminating ;  

            // if here then && with no cmd so copy the input & to newString
            newChar ('&');
            return saveIndex;
        }

        private void insert_CMD (String cmd, string arg)
        {
            // "&;" inserts nothing.
            if (cmd.Length == 0)
            {
                return;
            }

            cmd = cmd.ToUpper ();

            // Numeric character codes: "&#65;" and "&#x41;" both insert 'A', since the command is
            // already upper-cased. The cast to char keeps only the low 16 bits. A parse failure is
            // logged and inserts nothing.
            if (cmd [0] == '#')
            {
                insert_Number (cmd);
                return;
            }

            // Length of a 2-D array counts every cell, so halving it gives the row count. A
            // command that matches nothing inserts nothing.
            int mapSize = mappings.Length / 2;
            for (int i = 0; i < mapSize; i++)
            {
                if (mappings [i, 0].Equals (cmd))
                {
                    newString (mappings [i, 1]);
                    return;
                }
            }

            if (cmd.Equals ("LOCALDATE"))
            {
                insert_LocalDate ();
                return;
            }
            if (cmd.Equals ("LOCALTIME"))
            {
                insert_LocalTime ();
                return;
            }

            if (cmd.Equals ("LOCALDATETIME"))
            {
                insert_LocalDateTime (arg);
                return;
            }

            if (cmd.Equals ("UTCDATE"))
            {
                insert_UTCDate ();
                return;
            }

            if (cmd.Equals ("UTCTIME"))
            {
                insert_UTCTime ();
                return;
            }

            if (cmd.Equals ("UTCDATETIME"))
            {
                insert_UTCDateTime (arg);
                return;
            }

            if (cmd.Equals ("NMEA"))
            {
                insert_NMEA_EndOfLine ();
                return;
            }

            if (cmd.Equals ("ASLCMD"))
            {
                insert_ASLCMD_EndOfLine ();
                return;
            }

            if (cmd.Equals ("FILE"))
            {
                insert_File (arg);
                return;
            }

            if (cmd.Equals ("COUNT"))
            {
                insert_Count (arg);
                return;
            }
        }

        private void insert_Number (string cmd)
        {
            if (cmd.Length < 2)
            {
                return;
            }

            try
            {
                int chVal;
                if (cmd [1] == 'X')
                {
                    chVal = int.Parse (cmd.Substring (2), NumberStyles.HexNumber);
                }
                else
                {
                    chVal = int.Parse (cmd.Substring (1));
                }

                newChar ((char)chVal);
            }
            catch (Exception e)
            {
                Console.WriteLine("insert_Number: "+e);
            }
        }


        private void insert_LocalDate ()
        {
            string s = ASLUtils.GetLocalDateString ();
            newString (s);
        }

        private void insert_LocalTime ()
        {
            string s = ASLUtils.GetLocalTimeString ();
            newString (s);
        }

        // optional arg, default string is "D2/D2/D4,D2:D2:D2" for formatted local time
        private void insert_LocalDateTime (string arg)
        {
            string s = ASLUtils.GetLocalDateTimeString (arg);
            newString (s);
        }

        private void insert_UTCDate ()
        {
            string s = ASLUtils.GetUTCDateString ();
            newString (s);
        }

        private void insert_UTCTime ()
        {
            string s = ASLUtils.GetUTCTimeString ();
            newString (s);
        }

        // optional arg, default string is "mm/dd/yyyy,HH:mm:ss" for UTC time
        private void insert_UTCDateTime (string arg)
        {
            string s = ASLUtils.GetUTCDateTimeString (arg);
            newString (s);
        }


        private void insert_NMEA_EndOfLine ()
        {
            // The checksum covers only what is still in the buffer, so the command must follow its
            // sentence within the same buffer. The buffer is flushed afterwards.
            String str = get_NMEA_checksum (sb);
            newString (str);
            Flush ();  // end of line, flush the buffer
        }


        private void insert_ASLCMD_EndOfLine ()
        {
            String str = get_ASLCMD_checksum (sb);
            newString (str);
            Flush ();  // end of line, flush the buffer
        }

        private void insert_File (string fname)
        {
            // Flushing first writes the preceding text before WriteFile is called.
            Flush ();  // flush current line

            AntiTerm.TermTx?.WriteFile (fname);
        }


        private void insert_Count (string arg)
        {
            // With no argument, the counter is inserted and then advanced. In HEX02, Count 300
            // (0x12C) is masked to its low byte and prints "2C".
            if (arg == null || arg.Length == 0)
            {
                string s = null;
                switch (counterFormat)
                {
                    case CountFormat.DEC:
                        s = Count.ToString ();
                        break;
                    case CountFormat.HEX:
                        s = Count.ToString ("X");
                        break;
                    case CountFormat.HEX02:
                        s = (Count & 0xFF).ToString ("X2");
                        break;
                    case CountFormat.HEX04:
                        s = (Count & 0xFFFF).ToString ("X4");
                        break;
                    case CountFormat.HEX08:
                        s = (Count & 0xFFFFFFFF).ToString ("X8");
                        break;
                    case CountFormat.HEX16:
                        s = Count.ToString ("X16");
                        break;
                }

                if (s != null)
                {
                    newString (s);
                    Count += counterIncrement;
                }

                return;
            }

            do_insertCountArgs (arg);
        }


        // compute NMEA checksum - checksum is between '*' and '\r', not included
        // assume called before '\r' in csv_string
        private string get_NMEA_checksum (StringBuilder sbuf)
        {
            // for NMEA, checksum starts at ordered after the '$' char

            int sblen = sbuf.Length;
            // Fewer than two buffered characters yield no checksum.
            if (sblen < 2)
            {
                return "";
            }

            // XOR of the characters after the last '$'. With no '$', LastIndexOf gives -1, so the
            // sum starts at 0. For "$AB": 0x41 ^ 0x42 = 0x03, giving "*03".
            int start = sbuf.ToString ().LastIndexOf ('$') + 1;
            if (start < 0)
            {
                start = 0;
            }

            int checksum = 0;
            int i;
            for (i = start; i < sblen; i++)
            {
                checksum = checksum ^ sbuf [i];
            }
            checksum &= 0xFF;
            return "*" + checksum.ToString ("X2");
        }


        // checksum is from after '#' (CMD start) to just befor the '*' (csum char), not included
        private string get_ASLCMD_checksum (StringBuilder sbuf)
        {
            int sblen = sbuf.Length;
            if (sblen < 2)
            {
                return "";
            }

            int start = sbuf.ToString ().LastIndexOf ('#') + 1;
            if (start < 0)
            {
                start = 0;
            }

            int checksum = 0;
            int i;
            for (i = start; i < sblen; i++)
            {
                checksum += sbuf [i];
            }

            // The two's complement of the byte sum after the last '#'. For "#AB": 0x41 + 0x42 =
            // 0x83, and (0 - 0x83) & 0xFF = 0x7D, giving "*7D".
            checksum = (0 - checksum) & 0xFF;

            return "*" + checksum.ToString ("X2");
        }



        // treat input args as comma seperated list of sub-commands
        // arg template is:  "arg1,arg2,...argN"
        private void do_insertCountArgs (string arg)
        {
            string[] subcmd = arg.Split (new Char [] { ',' });
            int i = 0;
            while (i < subcmd.Length)
            {
                string asub = subcmd [i++].ToUpper ();
                if (asub.Equals ("DEC"))
                {
                    counterFormat = CountFormat.DEC;
                }
                else if (asub.Equals ("HEX"))
                {
                    counterFormat = CountFormat.HEX;
                }
                else if (asub.Equals ("HEX02"))
                {
                    counterFormat = CountFormat.HEX02;
                }
                else if (asub.Equals ("HEX04"))
                {
                    counterFormat = CountFormat.HEX04;
                }
                else if (asub.Equals ("HEX08"))
                {
                    counterFormat = CountFormat.HEX08;
                }
                else if (asub.Equals ("HEX16"))
                {
                    counterFormat = CountFormat.HEX16;
                }
                else
                {
                    try
                    {
                        // An empty item or a number that fails to parse is logged and stops
                        // processing of the remaining items.
                        if (asub.Equals ("INC"))
                        {
                            // An INC with no value after it ends processing.
                            if (i >= subcmd.Length)
                            {
                                return;
                            }
                            asub = subcmd [i++];
                            counterIncrement = long.Parse (asub);
                        }
                        else if (asub [0] == '$')
                        {
                            Count = long.Parse (asub.Substring (1), NumberStyles.HexNumber);
                        }
                        else if (asub.StartsWith ("0x") || asub.StartsWith ("0X"))
                        {
                            Count = long.Parse (asub.Substring (2), NumberStyles.HexNumber);
                        }
                        else
                        {
                            Count = long.Parse (asub);
                        }
                    }
                    catch (Exception e)
                    {
                        Console.WriteLine("do_insertCountArgs: "+e);
                        break;
                    }
                }
            }
        }
    }
}
