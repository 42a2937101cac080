/*
 * Static helpers that read little-endian integers from byte arrays and parse decimal or $-prefixed
 * hex numbers out of text. Others format the current local or UTC time and date, and write
 * latitude and longitude as a hemisphere letter, degrees and decimal minutes. DATETIME_ZERO is the
 * only stored value.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Main
{
    class ZENDADORUtils
    {
        public static DateTime DATETIME_ZERO = new DateTime(2000,1,1);


        public static long CurrentTimeMillis()
        {
            // Milliseconds of local time counted from DateTime's year-1 origin, not from the Unix
            // epoch; the difference between two calls gives the elapsed milliseconds.
            return DateTime.Now.Ticks / TimeSpan.TicksPerMillisecond;
        }


        public static short ShortFromBits(int offset, byte[] barray)
        {
            // Little-endian: bytes 34 12 at offset give 0x1234.
            return((short)((barray[(offset+1)] << 8) | barray[offset]));
        }


        public static int IntFromBits(int offset, byte[] barray)
        {
            // Little-endian: bytes 78 56 34 12 give 0x12345678; a top byte of 0x80 or more gives a
            // negative int.
            return((((((barray[offset + 3] << 8) | barray[offset + 2]) << 8) | barray[offset + 1]) << 8) | barray[offset]);
        }


        /// <summary>
        /// retValue is extended from the caller's starting value, not reset, and index is a cursor
        /// into text that the method advances.
        /// </summary>
        public static bool parseIntArg(String text, ref int index, ref int retValue)
        {
            bool retVal = false;
            if(text != null)
            {
                int len = text.Length;
                if(index < len) //else leave pointing at end
                {
                    int value;
                    if(text[index] == '$')
                    {
                        index++;
                        while(index < len)
                        {
                            // Hex digits must be 0-9 or uppercase A-F: 'F' minus '0' is 22, and
                            // minus 7 that is 15; lowercase letters fall outside 10..15 and end
                            // the number.
                            value = text[index++] - '0';
                            if(value < 0)
                            {
                                break;
                            }
                            if(value > 9)
                            {
                                value -= 7;
                                if((value < 10)||(value > 15))
                                {
                                    break;
                                }
                            }
                            // Example: "$1F," read from index 0 with retValue 0 gives 31, and
                            // index ends just past the comma, because the stopping character is
                            // consumed too.
                            retValue = (retValue * 16) + value;
                            retVal = true;
                        }
                    }
                    else
                    {
                        do
                        {
                            // The first non-digit is consumed as well, so text starting with one
                            // returns false with index moved on by one.
                            value = text[index++] - '0';
                            if((value < 0)||(value > 9))
                            {
                                break;
                            }
                            retValue = (retValue * 10) + value;
                            retVal = true;
                        }
                        while(index < len); //else leave pointing at end
                    }
                }
            }
            // False when no digit was read, for example with null text, an index at the end, or a
            // lone '$'.
            return retVal;
        }


        public static String GetUTCTimeString()
        {
            DateTime nowDateTime = DateTime.Now;
            nowDateTime = nowDateTime.ToUniversalTime();
            return nowDateTime.ToString("HH:mm:ss.fff");
        }


        public static String GetUTCDateString()
        {
            DateTime nowDateTime = DateTime.Now;
            nowDateTime = nowDateTime.ToUniversalTime();

            // The month is the current culture's abbreviated month name.
            return nowDateTime.ToString("dd-MMM-yyyy");
        }


        public static String GetLocalTimeString()
        {
            DateTime nowDateTime = DateTime.Now;

            return nowDateTime.ToString("HH:mm:ss.fff");
        }


        public static String GetLocalDateString()
        {
            DateTime nowDateTime = DateTime.Now;

            return nowDateTime.ToString("dd-MMM-yyyy");
        }


        public static String GetLocalDateTimeString(String fmt)
        {
            // A null or empty format gives day, month, year and time with milliseconds; double
            // quotes are removed from any other format before use.
            if (fmt==null || fmt.Length==0) 
              fmt = "dd-MMM-yyyy HH:mm:ss.fff";
            else if (fmt.IndexOf('"')>= 0) fmt = fmt.Replace("\"", String.Empty);
            DateTime nowDateTime = DateTime.Now;
            return nowDateTime.ToString(fmt);
        }


        public static String GetUTCDateTimeString(String fmt)
        {
            if (fmt == null || fmt.Length == 0)
                fmt = "dd-MMM-yyyy HH:mm:ss.fff";
            else if (fmt.IndexOf('"') >= 0) fmt = fmt.Replace("\"", String.Empty);
            DateTime nowDateTime = DateTime.Now;
            // Same format rules as GetLocalDateTimeString, applied to the time converted to UTC.
            nowDateTime = nowDateTime.ToUniversalTime();
            return nowDateTime.ToString(fmt);
        }


        public static String LatitudeToString(double lat)
        {
            StringBuilder sb = new StringBuilder(16);

            if(lat < 0)
            {
                sb.Append('S');
                lat = -lat;
            }
            else
            {
                sb.Append('N');
            }
            sb.Append(' ');
            // Example: -33.5 gives "S 33 30.000"; the whole part gives the degrees, and the
            // fraction times 60 gives the minutes, with three decimals and the current culture's
            // decimal separator.
            int intVal = (int)lat;
            double minutes = (lat - intVal) * 60;
            sb.Append(intVal.ToString("00"));
            sb.Append(' ');
            sb.Append(minutes.ToString("00.000"));

            return sb.ToString();
        }


        public static String LongitudeToString(double longitude)
        {
            StringBuilder sb = new StringBuilder(16);

            if(longitude < 0)
            {
                sb.Append('W');
                longitude = -longitude;
            }
            else
            {
                sb.Append('E');
            }
            sb.Append(' ');
            // Same steps as LatitudeToString, but with E or W and three-digit degrees, so 151.25
            // gives "E 151 15.000".
            int intVal = (int)longitude;
            double minutes = (longitude - intVal) * 60;
            sb.Append(intVal.ToString("000"));
            sb.Append(' ');
            sb.Append(minutes.ToString("00.000"));

            return sb.ToString();
        }
    }




}
