/*
 * Holds the identity of a connected device and fills it by parsing text lines that arrive through
 * NewLine. The identity covers version, configuration (product ID and serial), options, run mode,
 * bus address and flags. A line starting with '#' is read as an ASL command and sent by command ID
 * to the VER, BLV or BLI parser. Any other line is read as a title banner. Once a line passes its
 * first checks, the parse path resets the fields in place with Clear(false) and then fills them.
 * On success the result is copied into the shared connected-unit instance from UnitInfo, and the
 * UI refreshes its product ID when that instance changed.
 */
using System;
using System.Windows.Forms;
using CalroLor;

/// <summary>
/// ASLProductInfo defines an ASL Product Information data structure.
/// </summary>
namespace Main
{
    class ASLProductInfo : IF_ZENDADORTermLine
    {
        /// <summary>
        /// Replaced with a new object by the title parsers, but updated in place by Set, Clear and
        /// the VER and BLI parsers.
        /// </summary>
        protected ASLVersion        aslVersion;
        protected ASLConfig         aslConfig;
        protected ASLConfigMultiUnit aslConfigMultiUnit;
        protected ASLOptions        aslOptions;
        /// <summary>
        /// The bootloader state is read from here: IsRunningBootloader asks the run mode, and
        /// SetRunningBootloader sets it.
        /// </summary>
        protected ElsaLixRunMode    elsalixRunMode;
        protected int               busAddress;
        protected bool              runningBootloader;
        protected bool              menuLocked;
        protected bool              multiUnit;

        /// <summary>
        /// Set to true only by the BLI parser, when the message contains "Code=Not_Valid".
        /// </summary>
        protected bool              codeInvalid;
        /// <summary>
        /// Filled from argument 7 of an ElsaLixPro or ElsaLixPro2 VER reply. Clear resets it to an
        /// empty string.
        /// </summary>
        protected string            idName;

        /// <summary>
        /// Clear(true) builds all four member objects, so later code can call their methods without
        /// null checks.
        /// </summary>
        public ASLProductInfo()
        {
            Clear(true);
        }

        /// <summary>
        /// Copy constructor: each member object is rebuilt through its own copy constructor, so the
        /// new instance shares none of them with pi. The multi-unit list stays null when pi has
        /// none. The OEM flag in the config is then set again from the options.
        /// </summary>
        public ASLProductInfo(ASLProductInfo pi)
        {
            aslVersion = new ASLVersion(pi.GetASLVersion());
            aslConfig = new ASLConfig(pi.GetASLConfig());
            aslConfigMultiUnit = null;
            if (pi.GetASLConfigMultiUnit() != null)
            {
                aslConfigMultiUnit = new ASLConfigMultiUnit(pi.GetASLConfigMultiUnit());
            }

            aslOptions = new ASLOptions(pi.GetASLOptions());
            elsalixRunMode = new ElsaLixRunMode(pi.GetElsaLixRunMode());
            aslConfig.SetOEM(pi.GetASLOptions().IsOEM());
            busAddress = pi.busAddress;
            runningBootloader = pi.runningBootloader;
            menuLocked = pi.menuLocked;
            multiUnit = pi.multiUnit;

            codeInvalid = pi.codeInvalid;
            idName = pi.idName;
        }

        /// <summary>
        /// For each of version, config, options and run mode, an existing object is cleared in
        /// place, so references handed out by the getters stay live. A missing object is created
        /// only when create is true; with false it stays null. The multi-unit list is always
        /// dropped, and the scalar fields go back to zero, false and the empty string.
        /// </summary>
        public void Clear (bool create)
        {
            if (aslVersion == null)
            {
                if (create)
                {
                    aslVersion = new CalroLor.ASLVersion();
                }
            }
            else
            {
                aslVersion.Clear();
            }

            if (aslConfig == null)
            {
                if (create)
                {
                    aslConfig = new ASLConfig(0, 0);
                }
            }
            else
            {
                aslConfig.Clear();
            }

            if (aslOptions == null)
            {
                if (create)
                {
                    aslOptions = new ASLOptions();
                }
            }
            else
            {
                aslOptions.Clear();
            }

            if (elsalixRunMode == null)
            {
                if (create)
                {
                    elsalixRunMode = new ElsaLixRunMode();
                }
            }
            else
            {
                elsalixRunMode.Clear();
            }

            aslConfigMultiUnit = null;
            busAddress = 0;
            runningBootloader = false;
            menuLocked = false;
            multiUnit = false;

            codeInvalid = false;
            idName = "";
        }

        /// <summary>
        /// Copies pi in place through each member's Set, so the objects this instance owns are
        /// kept. The multi-unit list is the exception: it is replaced by a fresh copy, or set to
        /// null. The OEM flag is set from the options after they are copied, so config and options
        /// agree.
        /// </summary>
        public void Set(ASLProductInfo pi)
        {
            aslVersion.Set(pi.GetASLVersion());
            aslConfig.Set(pi.GetASLConfig());
            aslConfigMultiUnit = null;
            if (pi.GetASLConfigMultiUnit() != null)
            {
                aslConfigMultiUnit = new ASLConfigMultiUnit(pi.GetASLConfigMultiUnit());
            }
            aslOptions.Set(pi.GetASLOptions());
            elsalixRunMode.Set(pi.GetElsaLixRunMode());
            aslConfig.SetOEM(aslOptions.IsOEM());
            busAddress = pi.busAddress;
            runningBootloader = pi.runningBootloader;
            menuLocked = pi.menuLocked;
            multiUnit = pi.multiUnit;

            codeInvalid = pi.codeInvalid;
            idName = pi.idName;
        }

        // NewLine - an IF_ZENDADORTermLine interface method
        public void NewLine(string line)
        {
            // Quick sanity check of line length to prevent an exception.
            // (shouldn't really be nessesary, but it's easy to protect :)
            if (line.Length < 32)
            {
                // Lines shorter than 32 characters are ignored. Title banners need at least 35, so
                // lines of 32 to 34 characters reach SetFromTitle and are rejected there.
                return;
            }

            if (line[0] == '#')
            {
                // The text line is wrapped as a non-binary command with bus address 0 and frame
                // time 0.
                ASLCmdMsg aslCmdMsg = new ASLCmdMsg(line, 
                                                    false,     // fBinary
                                                    0,         // bAddress
                                                    0);        // frameTime
                // A failed parse may still have cleared or partly filled this object, but the
                // shared connected product is updated only when the parser returns true.
                if (SetFromASLCMD(aslCmdMsg) == true)
                {
                    SetCurrentConnectedProduct(this, true);
                }
            }
            else
            {
                if (SetFromTitle(line) == true)
                {
                    SetCurrentConnectedProduct(this, true);
                }
            }
         }

        // CurrentConnectedProduct - Manage the current connected Product Information static data
        public static ASLProductInfo GetCurrentConnectedProduct()
        {
            // The connected product is held by UnitInfo, not by this class.
            return UnitInfo.GetCurrentConnectedUnit();
        }

        /// <summary>
        /// The shared instance is updated only when it differs from connectedProduct by IsEqual. It
        /// is copied with Set, so callers holding it see the change. The UI refresh runs only after
        /// a real change, and only when ui_Update is true.
        /// </summary>
        public static void SetCurrentConnectedProduct(ASLProductInfo connectedProduct, bool ui_Update)
        {
            ASLProductInfo currentConnectedProduct = GetCurrentConnectedProduct();
            if (!currentConnectedProduct.IsEqual(connectedProduct))
            {
                currentConnectedProduct.Set(connectedProduct);
                if (ui_Update)
                {
                    AntiTerm.UpdateProductID();
                }
            }
        }

        // ConnectedRefresh - Force/Load refresh of the connected Anti-Log product
        private static bool Refresh = true;
        /// <summary>
        /// A static flag shared by every instance, starting as true. In this class only these two
        /// accessors read or write it.
        /// </summary>
        public static bool GetConnectedRefresh()
        {
            return Refresh;
        }

        public static void SetConnectedRefresh(bool state)
        {
            Refresh = state;
        }

        /// <summary>
        /// All three members must report valid; run mode, bus address and flags play no part. The
        /// members are dereferenced directly, so they must exist, as they do after the
        /// constructors.
        /// </summary>
        public bool IsValid()
        {
            if ((aslVersion.IsValid() == true) &&
                (aslConfig.IsValid() == true) &&
                (aslOptions.IsValid() == true))
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        // --- ASLVersion & ASLConfig ---
        public ASLVersion GetASLVersion()
        {
            return aslVersion;
        }

        public void SetASLVersion(ASLVersion aslVersion)
        {
            this.aslVersion.Set(aslVersion);
        }

        public ASLConfig GetASLConfig()
        {
            return aslConfig;
        }

        public void SetASLConfig(ASLConfig asLConfig)
        {
            aslConfig.Set(asLConfig);
        }

        // --- ProductID ---
        private static readonly char[] delimiterChars = { ' ', ',', '-' };

        /// <summary>
        /// Returns 0 when no config object exists, instead of throwing.
        /// </summary>
        public int GetProductID()
        {
            int productID = 0;
            if (aslConfig != null)
            {
                productID = aslConfig.GetProductID();
            }
            return productID;
        }

        // --- OEM ---
        public bool IsOEM()
        {
            // Returns false when no config object exists. The flag itself is kept in step with the
            // options by Set, SetASLOptions and the copy constructor.
            bool oem = false;
            if (aslConfig != null)
            {
                oem = aslConfig.IsOEM();
            }
            return oem;
        }

        // --- MultiUnit ---
        public ASLConfigMultiUnit GetASLConfigMultiUnit()
        {
            return aslConfigMultiUnit;
        }

        // --- ASLOptions ---
        public ASLOptions GetASLOptions()
        {
            return aslOptions;
        }

        /// <summary>
        /// After the options are copied, the OEM flag in the config is set again from them.
        /// </summary>
        public void SetASLOptions(ASLOptions aslOptions)
        {
            this.aslOptions.Set(aslOptions);
            aslConfig.SetOEM(this.aslOptions.IsOEM());
        }

        // --- ElsaLixRunMode ---
        public ElsaLixRunMode GetElsaLixRunMode()
        {
            return elsalixRunMode;
        }

        public void SetElsaLixRunMode(ElsaLixRunMode alRunMode)
        {
            elsalixRunMode.Set(alRunMode);
        }

        // --- Unit name ---
        public string GetUnitName()
        {
            // Falls back to "Unknown" only when the config returns null. An empty string is passed
            // through unchanged.
            String unitName = aslConfig.GetProductIDString();

            if (unitName == null)
            {
                return "Unknown";
            }

            return unitName;
        }

        // --- Bus address ---
        public int GetBusAddress()
        {
            return busAddress;
        }

        public void SetBusAddress(int bAddress)
        {
            busAddress = bAddress;
        }

        // --- running Bootloader ---
        public bool IsRunningBootloader()
        {
            return elsalixRunMode.IsBootloader();
        }

        /// <summary>
        /// Marks bootloader mode through the run mode object; the runningBootloader field is not
        /// changed.
        /// </summary>
        public void SetRunningBootloader()
        {
            elsalixRunMode.Set(ElsaLixRunMode.RunModes.BOOTLOADER);
        }

        // --- menu locked  ---
        public bool IsMenuLocked()
        {
            return menuLocked;
        }

        public void SetMenuLocked(bool state)
        {
            menuLocked = state;
        }

        // --- multiUnit ---
        public bool IsMultiUnit()
        {
            return multiUnit;
        }

        public void SetMultiUnit(bool state)
        {
            multiUnit = state;
        }

        /// <summary>
        /// Resets the flag, then scans arguments from indexOffset onward, upper-cased. An argument
        /// with commas is split and each item is checked; an argument without commas is compared
        /// whole. For example, "j15,multibus" becomes "J15,MULTIBUS" and matches on its second
        /// item. The first match adds the config's current serial to the multi-unit list and
        /// returns, so the serial must already be set.
        /// </summary>
        public void SetMultiUnit(ASLCmdMsg aslCmdMsg, int indexOffset)
        {
            multiUnit = false;
            int argC = aslCmdMsg.GetArgC();
            for (int arg = indexOffset; arg < argC; arg++)
            {
                String argStr = aslCmdMsg.GetArg(arg).ToUpper();
                int defCommaIndex  = argStr.IndexOf(',');
                if (defCommaIndex >= 0)
                {
                    String[] list = argStr.Split(new char[] { ',' });
                    foreach (String item in list)
                    {
                        if (item.Equals("MULTIUNIT") ||
                            item.Equals("MULTIBUS"))
                        {
                            AddMultiUnitSN(aslConfig.GetSerialNumber());
                            multiUnit = true;
                            return;
                        }
                    }
                    continue;
                }

                if (argStr.Equals("MULTIUNIT") ||
                    argStr.Equals("MULTIBUS"))
                {
                    AddMultiUnitSN(aslConfig.GetSerialNumber());
                    multiUnit = true;
                    return;
                }
            }
        }

        /// <summary>
        /// Sets the multi-unit flag. The list is created on the first serial, and later serials are
        /// appended to it.
        /// </summary>
        public void AddMultiUnitSN(int sn)
        {
            multiUnit = true;
            if (aslConfigMultiUnit == null)
            {
                aslConfigMultiUnit = new ASLConfigMultiUnit(sn);
            }
            else
            {
                aslConfigMultiUnit.AddSN(sn);
            }
        }

        // --- Code invalid ---
        public bool IsCodeInvalid()
        {
            return codeInvalid;
        }

        // --- Code invalid ---
        public void setCodeInvalid(bool state)
        {
            codeInvalid = state;
        }

        // --- ID Name ---
        public string GetIDName()
        {
            return idName;
        }

        // --- ID Name ---
        public void SetIDName(string idName)
        {
            this.idName = idName;
        }

        // IsEqual
        public bool IsEqual(ASLProductInfo cp)
        {
            // Compares every field, and the run mode twice: through IsRunningBootloader and
            // through Equals. idName is compared with Equals, so it must not be null here.
            if (GetASLConfig().IsEqual(cp.GetASLConfig()) &&
                GetASLVersion().IsEqual(cp.GetASLVersion()) &&
                GetASLOptions().IsEqual(cp.GetASLOptions()) &&
                GetBusAddress() == cp.GetBusAddress() &&
                IsRunningBootloader() == cp.IsRunningBootloader() &&
                menuLocked == cp.menuLocked &&
                codeInvalid == cp.codeInvalid &&
                elsalixRunMode.Equals(cp.GetElsaLixRunMode()) &&
                multiUnit == cp.multiUnit &&
                idName.Equals(cp.idName))
            {

                // The serial lists are compared only when multiUnit is set; otherwise they are
                // ignored. If this list is null, the two are equal only when the other list is
                // null too.
                if (multiUnit)
                {
                    if (aslConfigMultiUnit == null)
                    {
                        if (cp.aslConfigMultiUnit == null)
                        {
                            return true;
                        }
                        return false;
                    }
                    return aslConfigMultiUnit.IsEqual(cp.aslConfigMultiUnit);
                }
                return true;
            }
            return false;
        }

        // SetFromASLCMD
        public bool SetFromASLCMD(ASLCmdMsg aslCmdMsg)
        {
            // Command ID 1 goes to the VER parser, 13 to the BLV parser and 12 to the BLI parser;
            // any other ID returns false without touching this object.
            switch (aslCmdMsg.GetASLCommandID())
            {
                case 1:         // VER
                    return SetFromASLCMD_VER(aslCmdMsg);

                case 13:        // BLV
                    return SetFromASLCMD_BLV(aslCmdMsg);

                case 12:        // BLI
                    return SetFromASLCMD_BLI(aslCmdMsg);
            }
            return false;
        }

        // SetFromTitle
        public bool SetFromTitle(string title)
        {
            // Accepted banners are 35 to 90 characters and start with 'E'.
            if (title.Length < 35) return false;         // 35 char min
            if (title.Length > 90) return false;         // 75 char max is an overestimate
            if (title[0] == '#') return false;
            if (title[0] != 'E') return false;

            // Every " dev" is removed, but only when it appears after the first character.
            if (title.IndexOf(" dev") > 0)
            {
                title = title.Replace(" dev", String.Empty);
            }

            // "ElsaLixPro" must be tested before "ElsaLix", because every "ElsaLixPro" banner also
            // starts with "ElsaLix" and would otherwise go to the ElsaLix parser.
            if (title.StartsWith("ElsaLixPro"))
            {
                // Production Programmer
                Clear(false);
                // The run mode starts as PLAYBACK_MENU and is changed to MENU only for Production
                // Programmer banners, which go to the programmer parser.
                elsalixRunMode.Set(ElsaLixRunMode.RunModes.PLAYBACK_MENU);
                if (title.StartsWith("ElsaLixPro Production Programmer"))
                {
                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.MENU);
                    return SetFromTitle_ElsaLixPrg(title);
                }
                else
                {
                    return SetFromTitle_ElsaLixPro(title);
                }
            }

            // Production Programmer
            if (title.StartsWith("ElsaLix"))
            {
                // The same split as for ElsaLixPro: Production Programmer banners get MENU and the
                // programmer parser; all other banners keep PLAYBACK_MENU and use the plain
                // parser.
                Clear(false);
                elsalixRunMode.Set(ElsaLixRunMode.RunModes.PLAYBACK_MENU);
                if (title.StartsWith("ElsaLix Production Programmer"))
                {
                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.MENU);
                    return SetFromTitle_ElsaLixPrg(title);
                }
                else
                {
                    return SetFromTitle_ElsaLix(title);
                }
            }

            return false;
        }

        /// <summary>
        /// Expected tokens after cleanup: [0] product title, [1] version, [2] "Serial", [3]
        /// "number", [4] serial. The title may carry "_OEM" and a "-suffix". For "ElsaLix_OEM-ab",
        /// the options are set from "Oab".
        /// </summary>
        private bool SetFromTitle_ElsaLix(string title)
        {
            try
            {
                // Commas and parentheses are removed before splitting, so a token like "(Serial"
                // becomes "Serial". Split() with no arguments breaks on whitespace, and repeated
                // spaces give empty tokens that shift the positions.
                title = title.Replace(",", String.Empty);
                if (title.IndexOf('(') >= 0)
                {
                    title = title.Replace("(", String.Empty);
                    title = title.Replace(")", String.Empty);
                }

                String[] argSet = title.Split();
                if (argSet == null) return false;
                if (argSet.Length < 5) return false;

                String productTitle = argSet[0];
                String productType = "";
                // "_OEM" adds "O", and any text after the first dash is appended. A title with
                // neither leaves the options as Clear reset them.
                if (productTitle.IndexOf("_OEM") > 0)
                {
                    productType = "O";
                }
                int dashIndex = productTitle.IndexOf('-');
                if (dashIndex > 0)
                {
                    productType = productType + productTitle.Substring(dashIndex + 1);
                }

                if (productType.Length > 0)
                {
                    // The options are written before the version and serial are checked. A later
                    // failure returns false, but the options keep their new values.
                    if (aslOptions.Set(productType) == false)
                    {
                        return false;
                    }
                }

                // A new ASLVersion object replaces the field, so a reference taken earlier from
                // GetASLVersion no longer tracks this instance.
                aslVersion = new ASLVersion(argSet[1]);
                if (argSet[2].Equals("Serial") == false) return false;
                if (argSet[3].Equals("number") == false) return false;

                aslConfig.Set(argSet[4]);

                // The serial token must give a valid config; otherwise the banner is rejected.
                // Exceptions from the version or config parsing end in the catch and return false.
                if (aslConfig.IsValid() == false) return false;

                return true;

            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Same token layout as SetFromTitle_ElsaLix, but parentheses are left in place.
        /// </summary>
        private bool SetFromTitle_ElsaLixPro(string title)
        {
            try
            {
                // Only commas are removed here. A token such as "(Serial" keeps its parenthesis
                // and then fails the "Serial" check below.
                title = title.Replace(",", String.Empty);
                String[] argSet = title.Split();
                if (argSet == null) return false;
                if (argSet.Length < 5) return false;

                String productTitle = argSet[0];
                String productType = "";
                if (productTitle.IndexOf("_OEM") > 0)
                {
                    productType = "O";
                }
                int dashIndex = productTitle.IndexOf('-');
                if (dashIndex > 0)
                {
                    productType = productType + productTitle.Substring(dashIndex + 1);
                }

                if (productType.Length > 0)
                {
                    // As in the ElsaLix parser, options changed here stay set even if a later
                    // check fails.
                    if (aslOptions.Set(productType) == false)
                    {
                        return false;
                    }
                }

                aslVersion = new ASLVersion(argSet[1]);
                if (argSet[2].Equals("Serial") == false) return false;
                if (argSet[3].Equals("number") == false) return false;

                aslConfig.Set(argSet[4]);

                if (aslConfig.IsValid() == false) return false;

                return true;

            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Product ID is 17, or 22 when the first token is "ElsaLixPro". The version is token 3,
        /// and the serial is the token after the first "S/N" found from token 4 on. A banner with
        /// no "S/N" runs the index past the array, and the caught exception returns false, as does
        /// a non-numeric serial.
        /// </summary>
        private bool SetFromTitle_ElsaLixPrg(string title)
        {
            try
            {
                title = title.Replace(",", String.Empty);
                String[] argSet = title.Split();
                if (argSet == null) return false;
                if (argSet.Length < 5) return false;

                // Two product IDs are possible: 22 when the first token is exactly "ElsaLixPro",
                // and 17 otherwise.
                int productID = 17;
                if (argSet[0].Equals("ElsaLixPro"))
                {
                    productID = 22;
                }

                // get the argv values
                // skip argSet[1] = "Production Programmer"
                // skip argSet[2] = "Vx.x"
                aslVersion = new ASLVersion(argSet[3]);

                // skip argSet[4] = "Base /"
                int pos = 4;
                // Walks forward from token 4 until a token is exactly "S/N". A token "S/N:" with a
                // colon does not match.
                for (; argSet[pos].Equals("S/N") == false; pos++)
                {
                    if (pos >= argSet.Length)
                    {
                        return false;
                    }
                }
                if ((pos + 1) > argSet.Length)
                {
                    return false;
                }

                // skip argSet[pos] = "S/N:"
                int Serialnum = Int32.Parse(argSet[pos + 1]);
                // Int32.Parse throws FormatException on a non-numeric serial, which the catch
                // turns into false. The version set above stays in place.
                aslConfig.Set(productID, Serialnum);

                // Note: Menu state field not set (does not exist), must call SetElsaLixRunMode
                return true;
            }
            catch (Exception)
            {
            }
            return false;
        }

        /// <summary>
        /// Argument indices used: 2 product name, 3 version, 5 serial, 6 features string, 7 ID
        /// name, and from 8 (6 for ElsaLixPrgPro) the multi-unit flags.
        /// </summary>
        private bool SetFromASLCMD_VER(ASLCmdMsg aslCmdMsg)
        {
            // "#,5,0,ElsaLixPrg,v1.03,1,3276800,0x2B2D,2019/04/23,09:58:54,-9,###"
            // "#,1,0,ElsaLixPro,v3.01,100,10917913,0x2B2D,2021/05/27,10:46:39,-7,J15,###"
            // "#,1,0,AL_BootloaderXM,v3.16,106,ffffffff,0x2B2D,##"
            Clear(false);
            // At least four arguments are needed before any product name is matched; shorter
            // replies return false after Clear has already reset this object.
            int argc = aslCmdMsg.GetArgC();

            if (argc > 3)
            {
                string productID = aslCmdMsg.GetArg(2);
                if (productID.Equals("ElsaLixPrg"))
                {
                    // The bus address comes from the parsed message, not from a line argument.
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    // Programmer replies map to product 17 and MENU mode, with the serial taken
                    // from argument 5.
                    aslConfig.SetProductID(17);
                    aslVersion.Set(aslCmdMsg.GetArg(3));
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));
                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.MENU);
                    return true;
                }

                if (productID.Equals("ElsaLixPro"))
                {
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    // ElsaLixPro maps to product 23 here, while the title path gives 22 to an
                    // "ElsaLixPro" Production Programmer banner.
                    aslConfig.SetProductID(23);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));

                    if (argc > 6)
                    {
                        // UI/MCU/Features support
                        string ui_mcu_fstr = aslCmdMsg.GetArg(6);
                        // The same argument 6 string sets both the config's features mask and the
                        // options.
                        aslConfig.SetFeaturesMask(ui_mcu_fstr);
                        aslOptions.Set(ui_mcu_fstr);

                        if (argc > 7)
                        {
                            // IdName
                            idName = aslCmdMsg.GetArg(7);
                        }
                    }

                    aslVersion.Set(aslCmdMsg.GetArg(3));

                    // Check for multiUnit
                    SetMultiUnit(aslCmdMsg, 8);

                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.PLAYBACK_MENU);
                    return true;
                }

                // ElsaLixPro2 follows the same steps as ElsaLixPro but with product ID 27.
                if (productID.Equals("ElsaLixPro2"))
                {
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    aslConfig.SetProductID(27);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));

                    if (argc > 6)
                    {
                        // UI/MCU/Features support
                        string ui_mcu_fstr = aslCmdMsg.GetArg(6);
                        aslConfig.SetFeaturesMask(ui_mcu_fstr);
                        aslOptions.Set(ui_mcu_fstr);

                        if (argc > 7)
                        {
                            // IdName
                            idName = aslCmdMsg.GetArg(7);
                        }
                    }

                    aslVersion.Set(aslCmdMsg.GetArg(3));

                    // Check for multiUnit
                    SetMultiUnit(aslCmdMsg, 8);

                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.PLAYBACK_MENU);
                    return true;
                }

                // Bootloader replies set product, serial and bus address, then switch the run mode
                // to bootloader. No version is read from them.
                if (productID.Equals("AL_BootloaderXM"))
                {
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    aslConfig.SetProductID(23);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));
                    SetRunningBootloader();
                    return true;
                }

                // Same as AL_BootloaderXM, with product ID 27.
                if (productID.Equals("AL4_BootloaderXM"))
                {
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    aslConfig.SetProductID(27);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));
                    SetRunningBootloader();
                    return true;
                }

                if (productID.Equals("ElsaLixPrgPro"))
                {
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    aslConfig.SetProductID(22);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));
                    aslVersion.Set(aslCmdMsg.GetArg(3));

                    // Check for multiUnit
                    SetMultiUnit(aslCmdMsg, 6);

                    elsalixRunMode.Set(ElsaLixRunMode.RunModes.MENU);
                    return true;
                }

                if (productID.Equals("ALPrgProBootloader"))
                {
                    // No serial number is read for this bootloader, so it keeps the value Clear
                    // gave it.
                    SetBusAddress(aslCmdMsg.GetBusAddress());
                    aslConfig.SetProductID(22);
                    aslVersion.Set(aslCmdMsg.GetArg(3));
                    SetRunningBootloader();
                    return true;
                }

                if (productID.Equals("ElsaLix_Bootloader"))
                {
                    // Who cares what unit we are conected to - same bootloader code
                    aslConfig.SetProductID(16);
                    aslConfig.SetSerialNumber(ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(5)));
                    aslVersion.Set(aslCmdMsg.GetArg(3));
                    SetRunningBootloader();
                    return true;
                }
            }
            return false;
        }

        private bool SetFromASLCMD_BLV(ASLCmdMsg aslCmdMsg)
        {
            // bln-blv
            // "#,BLN,4D0300,v1.04,####"
            Clear(false);
            SetRunningBootloader();

            // Argument 1 is read as hexadecimal. For example, "03" gives 3, below 8, so the config
            // becomes product 17 with serial 3; "1A" gives 26, so it becomes product 16. A non-hex
            // argument throws FormatException out of this method, since nothing here catches it.
            int hwFamily = Int32.Parse(aslCmdMsg.GetArg(1), System.Globalization.NumberStyles.HexNumber);
            if (hwFamily < 8)
            {
                aslConfig.Set(17, hwFamily);
            }
            else
            {
                aslConfig.Set(16, hwFamily);
            }
            // Options "b", bus address 1 and no multi-unit are fixed for this reply.
            aslOptions.Set("b");

            SetBusAddress(1);
            SetMultiUnit(false);

            return false;
        }

        private bool SetFromASLCMD_BLI(ASLCmdMsg aslCmdMsg)
        {
            // unit-ready; blr-http, blc-file, bls-ftp, bll-serial
            // "#,BLR,1,HW=3115.A00.000.C,SN=03,PID=23,Code=Not_Valid,MCU=HJ,###"
            // "#,BLR,4,HW=3194.A00.104.C,SN=09,PID=23,Code=Invalid,MCU=HJ,RTC=3,###"
            // "#,BLR,6,HW=3194.A00.113.C,SN=27,PID=23,Code=Not_Copatible,MCU=HJ,RTC=0,S2=0,WP=0,###"
            // "#,BLR,6,HW=3194.A00.113.C,SN=08,PID=23,Code=Not_Valid,MCU=HJ,RTC=0,S2=0,WP=0,BCv3.03,###"

            Clear(false);
            SetRunningBootloader();

            // Only "Code=Not_Valid" sets the flag. Replies with "Code=Invalid" or
            // "Code=Not_Copatible" leave it false.
            codeInvalid = false;
            string msg = aslCmdMsg.GetMsg();
            if (msg.IndexOf("Code=Not_Valid") > 0)
            {
                codeInvalid = true;
            }

            int pid;
            int argIndex;
            // Every message with "HW=" after its first character finishes inside this block. The
            // PID-based branches below therefore handle only messages without it.
            if (msg.IndexOf("HW=") > 0)
            {
                // Used for Flash protocol upgrade from a pre v3.0 bootloader to the new v3.0+ bootloader
                // This bootloader should only be running in Sector 1 and at address 2
                // "#,BLR,1,HW=3115.A00.000.C,SN=03,PID=23,Code=Not_Valid,MCU=HJ,###"
                try
                {
                    // The same hex rule as the BLV parser: below 8 gives product 17, otherwise 16,
                    // with the value stored as the serial. A value of 0 or a parse failure returns
                    // false.
                    int hwValue = Int32.Parse(aslCmdMsg.GetArg(1), System.Globalization.NumberStyles.HexNumber);
                    if (hwValue != 0)
                    {
                        if (hwValue < 8)
                        {
                            aslConfig.Set(17, hwValue);
                        }
                        else
                        {
                            aslConfig.Set(16, hwValue);
                        }

                        aslOptions.Set("b");

                        busAddress = 1;     // if no address, default to 1
                        SetMultiUnit(false);

                        // Called after the config and options are set. It fills the version only
                        // when a "Code=" argument with a comma is present.
                        SetBLICodeVersion(aslCmdMsg);

                        return true;
                    }
                }
                catch (Exception)
                {
                }
                return false;
            }

            // Try get the PID (unitID)
            pid = 0;                        // unknown (maybe "Serial Number=Unknown Serial Number/HJ0000")
            // The index must be above 0 to count, so a "PID=" in argument 0 is treated as missing.
            // The 4 passed to GetASLCMDIntParam matches the length of "PID=", just as 3 matches
            // "SN=" below.
            argIndex = FindASLCMDArg(aslCmdMsg, "PID=");
            if (argIndex > 0)
            {
                pid = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(argIndex), 4);
            }
            else if ((aslCmdMsg.GetMsg().IndexOf("REV=A") > 0) && (aslCmdMsg.GetMsg().IndexOf("RTC=3") > 0))
            {
                pid = 23;
            }

            // PID 22, or the exact text "REV=A,MCU=H,RTC=0", selects product 22. This is tested
            // first, so such messages never reach the "MCU=" test below.
            if ((pid == 22) || (aslCmdMsg.GetMsg().IndexOf("REV=A,MCU=H,RTC=0") > 0))
            {
                // PPRG_UNIT_ID
                //   blr - #,BLR,1,HW=3123.A00.002.B,SN=19,PID=22,Code=Not_Valid,MCU=HJ,###
                //       - #,BLR,1,HW=3123.A00.002.B,PID=22,Code=Not_Valid,MCU=HJ,BCv3.03,###
                pid = 22;
                argIndex = FindASLCMDArg(aslCmdMsg, "SN=");
                if (argIndex > 0)
                {
                    int sp = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(argIndex), 3);
                    // A serial of 0 is rejected, and the method returns false without setting the
                    // bus address or options.
                    if (sp != 0)
                    {
                        aslConfig.Set(pid, sp);
                        SetBusAddress(aslCmdMsg.GetBusAddress());
                        aslOptions.Set("b");
                        return true;
                    }
                }
                return false;
            }

            // Any message containing "MCU=" enters here, whatever its PID. A PID of 16, 17 or 20
            // is kept as it is, and only a PID of 0 becomes 23.
            if (pid == 23 || pid == 27 || msg.IndexOf("MCU=") > 0)
            {
                // APRO_UNIT_ID & APRO2_UNIT_ID
                //    blr - #,BLR,4,HW=3194.A00.104.C,SN=08,PID=23,Code=Not_Valid,MCU=HJ,RTC=3,###
                //        - #,BLR,4,HW=3194.A00.104.C,PID=23,Code=Not_Valid,MCU=HJ,RTC=3,BCv3.03,###
                //        - #,BLR,1,HW=3123.B00.002.A,SN=27,PID=27,Code=Not_Valid,MCU=HJ,RTC=3,BCv3.03,###
                if (pid == 0)
                {
                    pid = 23;
                }
                argIndex = FindASLCMDArg(aslCmdMsg, "SN=");
                if (argIndex > 0)
                {
                    int sp = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(argIndex), 3);
                    if (sp != 0)
                    {
                        aslConfig.Set(pid, sp);
                        SetBusAddress(aslCmdMsg.GetBusAddress());
                        aslOptions.Set("b");

                        return true;
                    }
                }
                return false;

            }

            // Reached only by messages with no "MCU=" after the first character, so these PIDs get
            // here only in that case.
            if (pid == 16 || pid == 20 || pid == 17)
            {
                // ALF_UNIT_ID & ALPB_UNIT_ID & ALPA_UNIT_ID
                //    blr - #,BLR,3,HW=4066.A.000.C,SN=25,PID=20,Code=Not_Valid,MCU=B,###
                //        - #,BLR,3,HW=4125.A.000.C,SN=18,PID=17,MCU=B,###
                argIndex = FindASLCMDArg(aslCmdMsg, "SN=");
                if (argIndex > 0)
                {
                    int sp = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(argIndex), 3);
                    if (sp != 0)
                    {
                        aslConfig.Set(pid, sp);
                        SetBusAddress(aslCmdMsg.GetBusAddress());
                        aslOptions.Set("b");
                        return true;
                    }
                }

                // not valid unless serial number is valid
                return false;
            }

            return false;
        }

        // Sets CodeVersion from ASLCmdMsg
        private void SetBLICodeVersion(ASLCmdMsg aslCmdMsg)
        {
            // Uses the first argument starting with "Code=". It is split on commas, and the second
            // piece becomes the version. For example, "Code=Not_Valid,v1.0" sets "v1.0". An
            // argument with no comma leaves the version unchanged.
            int argIndex = FindASLCMDArg(aslCmdMsg, "Code=");
            if (argIndex > 0)
            {
                string[] argStrList = aslCmdMsg.GetArg(argIndex).Split(new char[] { ',' });
                if (argStrList.Length > 1)
                {
                    String codeStr = argStrList[1];
                    aslVersion.Set(codeStr);
                }
            }
        }

        // Finds ASLCmdMsg Arg 
        private int FindASLCMDArg(ASLCmdMsg aslCmdMsg, string str)
        {
            // Returns the index of the first argument that starts with str, or -1. Callers test
            // for an index above 0, so a match at index 0 counts as not found.
            int argC = aslCmdMsg.GetArgC();
            for (int argIndex = 0; argIndex < argC; argIndex++)
            {
                if (aslCmdMsg.GetArg(argIndex).StartsWith(str))
                {
                    return argIndex;
                }
            }
            return -1;  // invalid
        }
    }
}
