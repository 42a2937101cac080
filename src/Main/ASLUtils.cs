/*
 * Collects static helpers with no shared state. They cover the clock and date/time text,
 * little-endian integers from byte arrays, number parsing that advances the caller's index, and
 * coordinates as hemisphere, whole degrees and decimal minutes.
 */
namespace Main
{
    class ASLUtils
    {
        static public System.DateTime DATETIME_ZERO = new System.DateTime(2000, 1, 1);

        /// <summary>
        /// Counts milliseconds from DateTime's year-1 origin in local time, not from the Unix
        /// epoch. Values only compare with each other and jump when the local clock offset changes.
        /// </summary>
        static public long CurrentTimeMillis()
        {
            long nowticks = System.DateTime.Now.Ticks;
            return (nowticks / System.TimeSpan.TicksPerMillisecond);
        }

        /// <summary>
        /// Little-endian, so bytes {0x34, 0x12} at offset give 0x1234. Values with the top bit set
        /// come back negative after the cast; {0xFF, 0xFF} gives -1.
        /// </summary>
        static public short ShortFromBits(int offset, byte[] barray)
        {
            return (short)((barray[offset + 1] << 8) | barray[offset]);
        }

        /// <summary>
        /// Little-endian over four bytes, so {0x78, 0x56, 0x34, 0x12} gives 0x12345678. A top byte
        /// of 0x80 or more gives a negative int.
        /// </summary>
        static public int IntFromBits(int offset, byte[] barray)
        {
            return ((((barray[offset + 3] << 8) | barray[offset + 2]) << 8) | barray[offset + 1]) << 8 | barray[offset];
        }

        /// <summary>
        /// Reads a decimal number, or a hex number after '$', from index and adds its digits onto
        /// the value already in retValue, so a caller wanting a fresh value must pass 0. Returns
        /// true if at least one digit was read. index ends one past the first non-digit: "12," from
        /// 0 gives 12 with index 3, and "$1F" gives 31.
        /// </summary>
        static public bool parseIntArg(string text, ref int index, ref int retValue)
        {
            bool isValueSet = false;
            if (text != null)
            {
                int end = text.Length;
                if (index < end)
                {
                    int ch = text[index];
                    int digit;
                    if (ch == '$')
                    {
                        ++index;
                        while (index < end)
                        {
                            digit = text[index++] - '0';
                            if (digit < 0)
                            {
                                break;
                            }
                            // Only upper-case A to F pass: 'A' - '0' is 17, and minus 7 gives 10.
                            // Lower-case letters and the characters between '9' and 'A' fall
                            // outside 10 to 15 and end the number.
                            if (digit > 9)
                            {
                                digit -= 7;
                                if (digit < 10 || digit > 15)
                                {
                                    break;
                                }
                            }
                            retValue = (retValue * 16) + digit;
                            isValueSet = true;
                        }
                    }
                    else
                    {
                        // Without '$', a first character that is not a digit returns false, but
                        // index has still moved past it.
                        do
                        {
                            digit = text[index++] - '0';
                            if (digit < 0 || digit > 9)
                            {
                                break;
                            }
                            retValue = (retValue * 10) + digit;
                            isValueSet = true;
                        } while (index < end);
                    }
                }
            }
            return isValueSet;
        }

        /// <summary>
        /// Gives the current UTC time of day with milliseconds, as in 13:05:09.042.
        /// </summary>
        static public string GetUTCTimeString()
        {
            System.DateTime dtNow = System.DateTime.Now;
            dtNow = dtNow.ToUniversalTime();
            return dtNow.ToString("HH:mm:ss.fff");
        }

        static public string GetUTCDateString()
        {
            System.DateTime dtNow = System.DateTime.Now;
            dtNow = dtNow.ToUniversalTime();
            // MMM gives the month abbreviation of the current culture.
            return dtNow.ToString("dd-MMM-yyyy");
        }

        static public string GetLocalTimeString()
        {
            System.DateTime dtNow = System.DateTime.Now;
            return dtNow.ToString("HH:mm:ss.fff");
        }

        static public string GetLocalDateString()
        {
            System.DateTime dtNow = System.DateTime.Now;
            return dtNow.ToString("dd-MMM-yyyy");
        }

        /// <summary>
        /// A null or empty format falls back to day-month-year with milliseconds. Double quotes are
        /// removed from a supplied format before use.
        /// </summary>
        static public string GetLocalDateTimeString(string fmt)
        {
            if (fmt == null || fmt.Length == 0)
            {
                fmt = "dd-MMM-yyyy HH:mm:ss.fff";
            }
            else if (fmt.IndexOf('"') >= 0)
            {
                fmt = fmt.Replace("\"", string.Empty);
            }
            System.DateTime dtNow = System.DateTime.Now;
            return dtNow.ToString(fmt);
        }

        /// <summary>
        /// Uses the same format rules as GetLocalDateTimeString, applied to the current UTC time.
        /// </summary>
        static public string GetUTCDateTimeString(string fmt)
        {
            if (fmt == null || fmt.Length == 0)
            {
                fmt = "dd-MMM-yyyy HH:mm:ss.fff";
            }
            else if (fmt.IndexOf('"') >= 0)
            {
                fmt = fmt.Replace("\"", string.Empty);
            }
            System.DateTime dtNow = System.DateTime.Now;
            dtNow = dtNow.ToUniversalTime();
            return dtNow.ToString(fmt);
        }

        /// <summary>
        /// Splits degrees into whole degrees and minutes, so -33.5 gives "S 33 30.000". The minutes
        /// use the current culture's decimal separator.
        /// </summary>
        static public string LatitudeToString(double lat)
        {
            System.Text.StringBuilder msgBuffer = new System.Text.StringBuilder(16);
            if (lat < 0.0)
            {
                msgBuffer.Append('S');
                lat = -lat;
            }
            else
            {
                msgBuffer.Append('N');
            }
            msgBuffer.Append(' ');
            int iVal = (int)lat;
            double fVal = (lat - iVal) * 60.0;
            msgBuffer.Append(iVal.ToString("00"));
            msgBuffer.Append(' ');
            msgBuffer.Append(fVal.ToString("00.000"));
            return msgBuffer.ToString();
        }

        /// <summary>
        /// Works like LatitudeToString but pads degrees to three digits: 151.25 gives "E 151
        /// 15.000" and 8.5 gives "E 008 30.000".
        /// </summary>
        static public string LongitudeToString(double longitude)
        {
            System.Text.StringBuilder msgBuffer = new System.Text.StringBuilder(16);
            if (longitude < 0.0)
            {
                msgBuffer.Append('W');
                longitude = -longitude;
            }
            else
            {
                msgBuffer.Append('E');
            }
            msgBuffer.Append(' ');
            int iVal = (int)longitude;
            double fVal = (longitude - iVal) * 60.0;
            msgBuffer.Append(iVal.ToString("000"));
            msgBuffer.Append(' ');
            msgBuffer.Append(fVal.ToString("00.000"));
            return msgBuffer.ToString();
        }
    }
}
