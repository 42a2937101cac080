/*
 * Turns parsed command messages into per-command tables of string values whose columns come from a
 * heading set. Each concrete subclass keeps one static ASLCmdHeadings that every instance of that
 * subclass shares. It is seeded from a fixed default list and replaced whenever a headings message
 * arrives, so a headings message changes how all later data messages of that command are read.
 * NewMsg is the entry point: it records the command ID and bus address, then either rebuilds the
 * shared headings or copies message arguments into values using the headings' size and start
 * index. Callers then read values by position or by case-insensitive column name, and can poll
 * NewHeadingsID to notice heading changes.
 */
using System;
using System.Text;

namespace Main
{
    //---------------------------------------------------------------------------------
    //| Abstract Base Class for cmd data.
    //---------------------------------------------------------------------------------
    abstract class ASLCmdData
    {
        /// <summary>
        /// Stays -1 until NewMsg copies an ID from a message, so an instance made with the
        /// parameterless constructor reports -1.
        /// </summary>
        private int commandID = -1;
        private int busAddress;
        private bool isHDGS = false;
        /// <summary>
        /// Reused by toString on every call and cleared first, so each instance keeps a single
        /// builder for its text output.
        /// </summary>
        private StringBuilder stringBuffer = new StringBuilder();
        /// <summary>
        /// Remains null until NewMsg handles a data message whose headings have at least one
        /// column; every reader treats null as all columns empty.
        /// </summary>
        private string[] values = null;

        public ASLCmdData() {}

        /// <summary>
        /// NewMsg calls abstract members from here, before the subclass constructor body runs; this
        /// works because each subclass keeps its headings in static fields, which exist before any
        /// instance is built.
        /// </summary>
        public ASLCmdData(ASLCmdMsg msg)
        {
            NewMsg(msg);
        }

        // interface methods
        public abstract int Size();
        /// <summary>
        /// Each subclass forwards this to its shared headings: 3 for the default list, or one past
        /// the headings index after a headings message.
        /// </summary>
        public abstract int GetStartIndex();
        public abstract ASLCmdHeadings GetHeadings();
        public abstract ASLCmdHeadings GetDefaultHeadings();
        public abstract int GetFrameDelay();

        /// <summary>
        /// Replaces the subclass's shared headings from msg, where index is the position that
        /// msg.GetHDGSIndex reported.
        /// </summary>
        protected abstract void BuildHeadings(ASLCmdMsg msg, int index);        // subclasses only

        // implementation methods
        public string Get(int item)
        {
            // Returns "" for a null values array, an index outside it, or a null entry, so callers
            // never receive null.
            if (values != null)
            {
                if (item >= 0 && item < values.Length)
                {
                    string value = values[item];
                    if (value != null)
                        return value;
                }
            }

            return "";
        }

        /// <summary>
        /// A column whose units are "csv" holds a comma list and matches when any piece equals
        /// keyword, ignoring case; any other column must equal keyword as a whole after trimming.
        /// For example, "GPS,LOG" in a csv column matches "log". A negative index, as produced for
        /// an unknown column name, gives false.
        /// </summary>
        public bool IsKeyword(int index, string keyword)
        {
            if (index >= 0)
            {
                string units = GetColumnUnits(index);
                string value = Get(index).Trim();

                if (units.Equals("csv"))          // really we should be looking at the setting and not the  column name.
                {
                    // Pieces are compared as split, without trimming, so in "A, B" the second
                    // piece is " B" and does not equal "B".
                    string[] strArray = value.Split(',');

                    foreach (string word in strArray)
                    {
                        if (String.Equals(word, keyword, StringComparison.OrdinalIgnoreCase))
                            return true;
                    }
                }
                else
                    return String.Equals(value, keyword, StringComparison.OrdinalIgnoreCase);
            }

            return false;
        }

        public bool IsKeyword(string columnName, string keyword)
        {
            // Name lookup ignores case; an unknown name yields -1, which the index overload turns
            // into false.
            int index = GetIndex(columnName);

            return IsKeyword(index, keyword);
        }

        public string Get(string name)
        {
            // An unknown column name gives "", the same result as an empty value, so the result
            // alone cannot tell the two apart.
            int item = GetIndex(name);

            if (item >= 0)
            {
                return Get(item);
            }

            return "";
        }

        public void Set(int item, string value)
        {
            // Writes only within Size() of the current headings; any other index is ignored
            // without notice.
            if (item >= 0 && item < Size())
                    values[item] = value;
        }

        /// <summary>
        /// Command ID, bus address and the headings flag are refreshed on every call, even when no
        /// values follow. When the message carries a headings index, only the shared headings
        /// change and values keeps its earlier contents.
        /// </summary>
        public void NewMsg(ASLCmdMsg msg)
        {
            commandID = msg.GetASLCommandID();
            busAddress = msg.GetBusAddress();

            isHDGS = msg.IsHDGS();
            int nameIndex = msg.GetHDGSIndex();

            if (nameIndex != -1)
            {
                // This replaces the subclass's static headings, so every instance of this command
                // type reads with the new columns from now on.
                BuildHeadings(msg, nameIndex);
            }
            else
            {
                int size = Size();
                int startIndex = GetStartIndex();

                // Returning here leaves values as it was (null for a fresh instance), so Get
                // yields "" for every column.
                if (size == 0) return;                      // its a command with no outputs

                // A new array is built for each message, so values from an earlier message are not
                // carried over.
                values = new string[Size()];

                for (int i = 0; i < size; i++)
                {
                    // Column i comes from argument startIndex - 1 + i. With default headings
                    // startIndex is 3, so column 0 reads argument 2; after a headings message
                    // whose index was 4, startIndex is 5 and column 0 reads argument 4.
                    values[i] = msg.GetArg(startIndex - 1 + i);
                }
            }
        }

        public void Clear()
        {
            // Empties each entry but keeps the array length; does nothing while values is null.
            for (int i = 0; values != null && i < values.Length; i++)
                values[i] = "";
        }

        /// <summary>
        /// Joins every column of the current headings with commas, going through Get so missing
        /// entries show as empty text. For example, values "12" and "34" give "12,34", and a
        /// heading set of size zero gives "".
        /// </summary>
        public string toString()
        {
            stringBuffer.Clear();

            if (Size() != 0)
            {
                stringBuffer.Append(Get(0));

                for (int si = 1; si < Size(); si++)
                {
                    stringBuffer.Append(',');
                    stringBuffer.Append(Get(si));
                }
            }

            return stringBuffer.ToString();
        }

        public int GetASLCommandID()
        {
            return commandID;
        }

        public int GetBusAddress()
        {
            return busAddress;
        }

        public bool IsHeadings()
        {
            return isHDGS;
        }

        /// <summary>
        /// Returns the heading set's change counter. A caller that stores it and later sees a
        /// different number knows the columns were rebuilt. Returns 0 when there are no headings.
        /// </summary>
        public int NewHeadingsID()
        {
            ASLCmdHeadings headings = GetHeadings();

            if (headings != null)
                return headings.NewHeadingsID();

            return 0;
        }

        /// <summary>
        /// Returns "-" only when the subclass has no headings; an out-of-range item returns "" from
        /// the headings instead.
        /// </summary>
        public string GetColumnName(int item)
        {
            ASLCmdHeadings headings = GetHeadings();

            if (headings != null)
            {
                return headings.GetName(item);
            }

            return "-";     // just in case
        }

        /// <summary>
        /// Same fallbacks as GetColumnName; IsKeyword relies on this text being "csv" to choose
        /// list matching.
        /// </summary>
        public string GetColumnUnits(int item)
        {
            ASLCmdHeadings headings = GetHeadings();

            if (headings != null)
            {
                return headings.GetUnits(item);
            }

            return "-";     // just in case
        }

        /// <summary>
        /// Maps a unit code to its long name by exact, case-sensitive comparison, so "mv" does not
        /// match "mV"; any unknown code gives "".
        /// </summary>
        public static string GetUnitsNameFromCode(string code)
        {
            // note these codes must match the strings in UnitStringCodes class.
            if (code.Equals("V"))
                return "Volts";

            if (code.Equals("mV"))
                return "Millivolts";

            if (code.Equals("uV"))
                return "Microvolts";

            if (code.Equals("A"))
                return "Amps";

            if (code.Equals("mA"))
                return "Milliamps";

            if (code.Equals("uA"))
                return "Microamps";

            if (code.Equals("S"))
                return "Seconds";

            if (code.Equals("mS"))
                return "Millieconds";

            return "";
        }

        /// <summary>
        /// Delegates to the shared headings' case-insensitive name search; returns -1 when there
        /// are no headings or no match.
        /// </summary>
        private int GetIndex(string name)
        {
            ASLCmdHeadings headings = GetHeadings();

            if (headings != null)
            {
                return headings.GetIndex(name);       // this allows option name to change case
            }

            return -1;
        }
    }

    #region ADC
    //===================================================================================
    //==  ASLCmdData_ADC - ADC channel data 
    //===================================================================================
    class ASLCmdData_ADC : ASLCmdData
    {
        /// <summary>
        /// Each entry is "name:units"; ASLCmdHeadings splits these into names "Chan 1" to "Chan 4",
        /// each with units "mV".
        /// </summary>
        private static readonly string[] defaultHeadings = { "Chan 1:mV", "Chan 2:mV", "Chan 3:mV", "Chan 4:mV" };
        
        /// <summary>
        /// Static, so every ADC instance reads this one object and BuildHeadings mutates it for all
        /// of them.
        /// </summary>
        private static ASLCmdHeadings adc_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_ADC() { }

        public ASLCmdData_ADC(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return adc_headings.Size();
        }

        public override int GetStartIndex()
        {
            return adc_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return adc_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            // Returns a fresh object built from the fixed list, leaving the shared live headings
            // untouched.
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            // Each subclass returns its own fixed constant here; nothing in this class varies it.
            return 500;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            adc_headings.Set(msg, index);
        }
    }
    #endregion

    #region COM
    class ASLCmdData_COM : ASLCmdData
    {
        /// <summary>
        /// No entry has a colon, so all five columns have empty units.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Port Type", "Ch1 Port", "Ch1 Mode", "Ch2 Port", "Ch2 Mode" };
        
        private static ASLCmdHeadings com_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_COM() { }

        public ASLCmdData_COM(ASLCmdMsg msg) : base(msg)
        {
            // Runs after the base constructor has filled values: a first column equal to
            // "MULTIBUS" in any letter case is replaced by "Multi-unit". A headings message leaves
            // values unset, so Get(0) is "" and nothing is replaced.
            if (Get(0).ToUpper().Equals("MULTIBUS"))
                Set(0, "Multi-unit");
        }

        public override int Size()
        {
            return com_headings.Size();
        }

        public override int GetStartIndex()
        {
            return com_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return com_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 400;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            com_headings.Set(msg, index);
        }
    }
    #endregion

    #region DIO
    class ASLCmdData_DIO : ASLCmdData
    {
        /// <summary>
        /// Eight columns with no units.
        /// </summary>
        private static readonly string[] defaultHeadings = { "D0", "D1", "D2", "D3", "D4", "D5", "D6", "D7" };
        
        private static ASLCmdHeadings dio_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_DIO() { }

        public ASLCmdData_DIO(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return dio_headings.Size();
        }

        public override int GetStartIndex()
        {
            return dio_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return dio_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 200;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            dio_headings.Set(msg, index);
        }
    }
    #endregion

    #region DIR
    class ASLCmdData_DIR : ASLCmdData
    {
        /// <summary>
        /// Only "Used" carries units, "%".
        /// </summary>
        private static readonly string[] defaultHeadings = { "Capacity", "Method", "Sessions", "Ch1", "Ch2", "Used:%" };
        
        private static ASLCmdHeadings dir_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_DIR() { }

        public ASLCmdData_DIR(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return dir_headings.Size();
        }

        public override int GetStartIndex()
        {
            return dir_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return dir_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 400;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            dir_headings.Set(msg, index);
        }
    }
    #endregion

    #region ERR
    class ASLCmdData_ERR : ASLCmdData
    {
        /// <summary>
        /// Three columns, none with units.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Error Code", "Command", "Error Message"}; 
        
        private static ASLCmdHeadings err_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_ERR() { }

        public ASLCmdData_ERR(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return err_headings.Size();
        }

        public override int GetStartIndex()
        {
            return err_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return err_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 400;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            err_headings.Set(msg, index);
        }
    }
    #endregion

    #region GLM
    class ASLCmdData_GLM : ASLCmdData
    {
        /// <summary>
        /// Splitting gives units only where a colon appears, such as "mV" for "3V3" and "mA" for
        /// "iMenu"; "ADCRAW", "timCal" and the others get "".
        /// </summary>
        private static readonly string[] defaultHeadings = { "3V3:mV", "iMenu:mA", "RTSL:mV", "RTSH:mV", "ADCRAW", "ADCCal:mV", "timCal", "rtcCal", "ADCRAWP" }; 
        
        private static ASLCmdHeadings glm_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_GLM() { }
        public ASLCmdData_GLM(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return glm_headings.Size();
        }

        public override int GetStartIndex()
        {
            return glm_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return glm_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 300;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            glm_headings.Set(msg, index);
        }
    }
    #endregion

    #region MEA
    class ASLCmdData_MEA : ASLCmdData
    {
        /// <summary>
        /// Starts with PID, SN and VER, followed by the same nine columns as the GLM list.
        /// </summary>
        private static readonly string[] defaultHeadings = { "PID", "SN", "VER", "3V3:mV", "iMenu:mA", "RTSL:mV", "RTSH:mV", "ADCRAW", "ADCCal:mV", "timCal", "rtcCal", "ADCRAWP" }; 
        
        private static ASLCmdHeadings mea_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_MEA() { }
        public ASLCmdData_MEA(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return mea_headings.Size();
        }

        public override int GetStartIndex()
        {
            return mea_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return mea_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 500;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            mea_headings.Set(msg, index);
        }
    }
    #endregion

    #region MOD
    class ASLCmdData_MOD : ASLCmdData
    {
        /// <summary>
        /// A single column, so Size is 1 and toString never adds a comma.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Operating Mode" }; 
        
        private static ASLCmdHeadings mod_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_MOD() { }

        public ASLCmdData_MOD(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return mod_headings.Size();
        }

        public override int GetStartIndex()
        {
            return mod_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return mod_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 400;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            mod_headings.Set(msg, index);
        }
    }
    #endregion

    #region RTC
    class ASLCmdData_RTC : ASLCmdData
    {
        /// <summary>
        /// "Date and Time" carries the units text "datetime"; the other two columns have none.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Format", "Date and Time:datetime", "Valid" };
        
        private static ASLCmdHeadings rtc_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_RTC() { }

        public ASLCmdData_RTC(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return rtc_headings.Size();
        }

        public override int GetStartIndex()
        {
            return rtc_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return rtc_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 200;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            rtc_headings.Set(msg, index);
        }
    }
    #endregion

    #region THP
    class ASLCmdData_THP : ASLCmdData
    {
        private static readonly string[] defaultHeadings = { "Device", "Temperature:TempC", "Humidity:%", "Pressure" }; // this should not be needed the first time THP cnd is read
        
        /// <summary>
        /// This static field belongs to this class alone and is separate from the field of the same
        /// name in ASLCmdData_RTC.
        /// </summary>
        private static ASLCmdHeadings rtc_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_THP() { }

        public ASLCmdData_THP(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return rtc_headings.Size();
        }

        public override int GetStartIndex()
        {
            return rtc_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return rtc_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 600;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            rtc_headings.Set(msg, index);
        }
    }
    #endregion

    #region TST
    class ASLCmdData_TST : ASLCmdData
    {
        /// <summary>
        /// "Options" has units "csv", so IsKeyword splits its value on commas.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Product", "S/N", "Features", "Options:csv", "Test State" };
		/// <summary>
		/// This name is not in the default list, so Get returns "" for it until a headings message
		/// supplies a column whose name matches, ignoring case.
		/// </summary>
		private static readonly string SUPPORTED_PRODUCTS_NAME = "Supported Products";
        
        private static ASLCmdHeadings tst_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_TST(ASLCmdMsg msg) : base(msg)
        {
            // Only data messages update SupportedProducts; a headings message has no values to
            // pass on.
            if (!IsHeadings())
            {
                SupportedProducts.Set(Get(SUPPORTED_PRODUCTS_NAME));			
            }
        }

        public override int Size()
        {
            return tst_headings.Size();
        }

        public override int GetStartIndex()
        {
            return tst_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return tst_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 300;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            tst_headings.Set(msg, index);
        }
    }
    #endregion

    #region RES
    class ASLCmdData_RES : ASLCmdData
    {
        /// <summary>
        /// Eleven columns, none with units.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Pass", "Pwr", "Prg", "Menu", "iMenu", "RTC", "RTSCTS", "DIN", "ADC", "PDown", "BatBackup" };

        private static ASLCmdHeadings res_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_RES() { }

        public ASLCmdData_RES(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return res_headings.Size();
        }

        public override int GetStartIndex()
        {
            return res_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return res_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 500;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            res_headings.Set(msg, index);
        }
    }
    #endregion

    #region REV
    class ASLCmdData_REV : ASLCmdData
    {
        private static readonly string[] defaultHeadings = { "Chan 1:mV", "Chan 2:mV", "Chan 3:mV", "Chan 4:mV" };

        /// <summary>
        /// Holds the same defaults as ADC but in a separate shared object, so a headings message
        /// for one does not change the other.
        /// </summary>
        private static ASLCmdHeadings rev_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_REV() { }

        public ASLCmdData_REV(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return rev_headings.Size();
        }

        public override int GetStartIndex()
        {
            return rev_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return rev_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 500;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            rev_headings.Set(msg, index);
        }
    }
    #endregion

    #region VER
    class ASLCmdData_VER : ASLCmdData
    {
        /// <summary>
        /// "Flags" has units "csv", so IsKeyword treats its value as a comma list.
        /// </summary>
        private static readonly string[] defaultHeadings = { "Product", "Version", "Build Date", "S/N", "Flags:csv", "Build Num" };
        
        private static ASLCmdHeadings ver_headings = new ASLCmdHeadings(defaultHeadings);

        public ASLCmdData_VER() { }

        public ASLCmdData_VER(ASLCmdMsg msg) : base(msg) { }

        public override int Size()
        {
            return ver_headings.Size();
        }

        public override int GetStartIndex()
        {
            return ver_headings.GetStartIndex();
        }

        public override ASLCmdHeadings GetHeadings()
        {
            return ver_headings;
        }

        public override ASLCmdHeadings GetDefaultHeadings()
        {
            return new ASLCmdHeadings(defaultHeadings);
        }

        public override int GetFrameDelay()
        {
            return 300;
        }

        protected override void BuildHeadings(ASLCmdMsg msg, int index)
        {
            ver_headings.Set(msg, index);
        }

        public int GetProductID()
        {
            // Converts column 0, which is "Product" under the default headings. After a headings
            // message, column 0 is whichever heading comes first.
            return ASLConfig.GetProductIDFromString(Get(0));
        }
    }
    #endregion

    //---------------------------------------------------------------------------------
    //| ASLCmdHeadings
    //---------------------------------------------------------------------------------
    class ASLCmdHeadings
    {
        /// <summary>
        /// Set to 3 for lists built from fixed strings, or to one past the headings index when
        /// built from a message; 0 while empty.
        /// </summary>
        private int startIndex;
        private string[] names;
        private string[] units;
        private int newHeadingsID;    // incremented at every Set and SetFromStrings to allow others to spot changes on the fly.

        /// <summary>
        /// Empty set: Size is 0, the start index is 0, and name lookups return -1.
        /// </summary>
        public ASLCmdHeadings()
        {
            startIndex = 0;
            names = null;
            units = null;
            newHeadingsID = 0;
        }

        /// <summary>
        /// Because SetFromStrings runs here, a freshly built default set already has start index 3
        /// and change counter 1.
        /// </summary>
        public ASLCmdHeadings(string[] strings)
        {
            startIndex = 0;
            names = null;
            units = null;
            newHeadingsID = 0;

            SetFromStrings(strings);
        }

        /// <summary>
        /// Rebuilds from the message arguments after index. For example, with index 4 and 9
        /// arguments, index becomes 5 and there are 4 columns from arguments 5 to 8. If no
        /// arguments follow, names and units stay null and Size is 0. The counter still increments,
        /// so watchers notice the change.
        /// </summary>
        public void Set(ASLCmdMsg msg, int index)
        {
            startIndex = 0;
            names = null;
            units = null;
            
            // Skips the argument at index itself, so columns begin just after it.
            index++;

            // headings commands can be short due to empty firmware devices.
            int columns = msg.GetArgC() - index;

            if (columns > 0)
            {
                names = new string[columns];
                units = new string[columns];

                startIndex = index;

                for (int i = 0; i < columns; i++)
                {
                    string heading = msg.GetArg(startIndex + i);
                    // Splits at the first colon: "Humidity:%" gives name "Humidity" and units "%",
                    // while "A:B:C" gives name "A" and units "B:C".
                    int splitPos = heading.IndexOf(':');

                    if (splitPos >= 0)
                    {
                        names[i] = heading.Substring(0, splitPos);
                        units[i] = heading.Substring(splitPos + 1);
                    }
                    else
                    {
                        names[i] = heading;
                        units[i] = "";
                    }
                }
            }

            newHeadingsID++;
        }

        public void SetFromStrings(string[] strings)
        {
            // The start index is fixed at 3 whatever the list holds; an empty array leaves names
            // and units as they were.
            startIndex = 3;
            int size = strings.Length;

            if (size > 0)
            {
                names = new string[size];
                units = new string[size];

                for (int i = 0; i < size; i++)
                {
                    string heading = strings[i];
                    int splitPos = heading.IndexOf(':');

                    if (splitPos >= 0)
                    {
                        names[i] = heading.Substring(0, splitPos);
                        units[i] = heading.Substring(splitPos + 1);
                    }
                    else
                    {
                        names[i] = heading;
                        units[i] = "";
                    }
                }
            }

            newHeadingsID++;
        }

        public int Size()
        {
            // The column count is taken from names; it is 0 when unset.
            if (names == null)
                return 0;

            return names.Length;
        }

        /// <summary>
        /// Returns "" when unset or out of range, never null.
        /// </summary>
        public string GetName(int item)
        {
            if (names != null)
            {
                if (item >= 0 && item < names.Length)
                    return names[item];
            }

            return "";
        }

        /// <summary>
        /// Returns "" when unset or out of range, and also for a heading that had no colon.
        /// </summary>
        public string GetUnits(int item)
        {
            if (units != null)
            {
                if (item >= 0 && item < units.Length)
                    return units[item];
            }

            return "";
        }

        public int GetStartIndex()
        {
            return startIndex;
        }

        /// <summary>
        /// Compares upper-cased forms, so "chan 1" finds "Chan 1"; the first match wins if names
        /// repeat; returns -1 otherwise.
        /// </summary>
        public int GetIndex(string name)
        {
            if (names != null)
            {
                name = name.ToUpper();
                
                for (int i = 0; i < units.Length; i++)
                {
                    if (names[i].ToUpper().Equals(name))      // this allows option name to change case
                        return i;
                }
            }

            return -1;
        }

        public int NewHeadingsID()
        {
            return newHeadingsID;
        }
    }
}
