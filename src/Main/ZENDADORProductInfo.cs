/*
 * Identifies the connected device from text received on the terminal and keeps one shared record
 * of it. NewLine takes each incoming line, sends lines starting with '#' through the command
 * parsers and other lines through the title parsers, and on a successful parse hands this object
 * to SetCurrentConnectedProduct. The parsers that go on to read fields call Clear first, then fill
 * in the version, config (product ID and serial), options, bus address and the bootloader and
 * multibus flags. SetCurrentConnectedProduct passes the result to Set on a static shared instance
 * only when IsEqual finds a difference, and only then calls AntiTerm.UpdateProductID if asked to.
 */
using System;
using System.Linq;
using System.Globalization;
using CalroLor;

namespace Main
{
    class ZENDADORProductInfo : IF_ZENDADORTermLine
    {
        /// <summary>
        /// This flag is only read and written through GetConnectedRefresh and SetConnectedRefresh;
        /// nothing in this class changes behaviour on it.
        /// </summary>
        private static bool Refresh = true;

        /// <summary>
        /// The shared record returned by GetCurrentConnectedProduct. It is updated in place through
        /// Set and never reassigned here, so a reference obtained earlier keeps seeing later
        /// changes.
        /// </summary>
        private static ZENDADORProductInfo currentConnectedProduct = new ZENDADORProductInfo();

        protected ZENDADORVersion zendadorVersion;
        protected ZENDADORConfig zendadorConfig;
        /// <summary>
        /// Stays null unless the multibus flag is set and a serial number has been added through
        /// AddMultiUnitSN, or unless a source with a list is passed to Set or to the copying
        /// constructor.
        /// </summary>
        protected ZENDADORConfigMultiUnit zendadorConfigMultiUnit;
        protected ZENDADOROptions zendadorOptions;
        protected int busAddress;
        protected bool runningBootloader;
        protected bool menuLocked;
        protected bool multiBus;
        private static readonly char[] delimiterChars = { ' ', ',', '-' };

        /// <summary>
        /// Starts with an empty version, a config built from (0, 0), fresh options and no
        /// multi-unit list.
        /// </summary>
        public ZENDADORProductInfo()
        {
            zendadorVersion = new ZENDADORVersion();
            zendadorConfig = new ZENDADORConfig(0, 0);
            zendadorConfigMultiUnit = null;
            zendadorOptions = new ZENDADOROptions();

            busAddress = 0;
            runningBootloader = false;
            menuLocked = false;
            multiBus = false;

        }

        public ZENDADORProductInfo(ZENDADORConfig zendadorConfig, ZENDADORVersion zendadorVersion)
        {
            this.zendadorVersion = new ZENDADORVersion(zendadorVersion);
            this.zendadorConfig = new ZENDADORConfig(zendadorConfig);
            zendadorConfigMultiUnit = null;
            zendadorOptions = new ZENDADOROptions();

            busAddress = 0;
            runningBootloader = false;
            menuLocked = false;
            multiBus = false;

        }

        public ZENDADORProductInfo(ZENDADORConfig zendadorConfig, ZENDADORVersion zendadorVersion,ZENDADOROptions zendadorOptions)
        {
            this.zendadorVersion = new ZENDADORVersion(zendadorVersion);
            this.zendadorConfig = new ZENDADORConfig(zendadorConfig);
            zendadorConfigMultiUnit = null;
            this.zendadorOptions = new ZENDADOROptions(zendadorOptions);

            busAddress = 0;
            runningBootloader = false;
            menuLocked = false;
            multiBus = false;

        }

        /// <summary>
        /// Builds new version, config and options objects from the source's rather than sharing
        /// them, and builds a new multi-unit list only when the source has one.
        /// </summary>
        public ZENDADORProductInfo(ZENDADORProductInfo pi)
        {
            zendadorVersion = new ZENDADORVersion(pi.GetZENDADORVersion());
            zendadorConfig = new ZENDADORConfig(pi.GetZENDADORConfig());
            zendadorConfigMultiUnit = null;

            if ( pi.GetZENDADORConfigMultiUnit() != null )
            {
                zendadorConfigMultiUnit = new ZENDADORConfigMultiUnit(pi.GetZENDADORConfigMultiUnit());
            }

            zendadorOptions = new ZENDADOROptions(pi.GetZENDADOROptions());

            busAddress = pi.busAddress;
            runningBootloader = pi.runningBootloader;
            menuLocked = pi.menuLocked;
            multiBus = pi.multiBus;
        }


        /// <summary>
        /// Lines shorter than 32 characters are ignored. A successful parse publishes this instance
        /// with a UI update. A failed parse may still leave this instance cleared or partly filled,
        /// because most parsers clear it first, but the shared record is not touched.
        /// </summary>
        public void NewLine(string line)
        {
            if ( line.Length < 32 )
            {
                return;
            }

            if (line[0] == '#')
            {
                if (SetFromASLCMD(new ZENDADORCmdMsg(line, false, 0, 0L)))
                {
                    SetCurrentConnectedProduct(this, true);
                }
                
            }
            else
            if (SetFromTitle(line) == true)
            {
                SetCurrentConnectedProduct(this, true);
            }
        }

        public static ZENDADORProductInfo GetCurrentConnectedProduct()
        {
            return currentConnectedProduct;
        }

        /// <summary>
        /// Compares with IsEqual first, so repeating the same identification neither rewrites the
        /// shared record nor triggers AntiTerm.UpdateProductID; ui_Update only matters when
        /// something changed.
        /// </summary>
        public static void SetCurrentConnectedProduct(ZENDADORProductInfo connectedProduct, bool ui_Update)
        {
            if ( !currentConnectedProduct.IsEqual(connectedProduct))
            {
                currentConnectedProduct.Set(connectedProduct);

                if ( ui_Update )
                {
                    AntiTerm.UpdateProductID();
                }
            }
        }
        
        public static bool GetConnectedRefresh()
        {
            return Refresh;
        }

        public static void SetConnectedRefresh(bool state)
        {
            Refresh = state;
        }


        /// <summary>
        /// Resets the contained objects in place rather than replacing them, drops the multi-unit
        /// list, and zeroes the bus address and flags.
        /// </summary>
        public void Clear()
        {
            zendadorVersion.Clear();
            zendadorConfig.Clear();
            zendadorConfigMultiUnit = null;
            zendadorOptions.Clear();

            busAddress = 0;
            runningBootloader = false;
            menuLocked = false;
            multiBus = false;
        }

        /// <summary>
        /// Bus address, bootloader, menu-lock and multibus state play no part in validity.
        /// </summary>
        public bool IsValid()
        {
            return (zendadorVersion.IsValid() && zendadorConfig.IsValid() && zendadorOptions.IsValid() );
        }

        /// <summary>
        /// Version, config and options are updated in place through their own Set methods. The
        /// multi-unit list is instead rebuilt as a new object, or left null when the source has
        /// none.
        /// </summary>
        public void Set(ZENDADORProductInfo pi)
        {
            zendadorVersion.Set(pi.GetZENDADORVersion());

            zendadorConfig.Set(pi.GetZENDADORConfig());
            zendadorConfigMultiUnit = null;

            if (pi.GetZENDADORConfigMultiUnit() != null)
            {
                zendadorConfigMultiUnit = new ZENDADORConfigMultiUnit(pi.GetZENDADORConfigMultiUnit());
            }

            zendadorOptions.Set(pi.GetZENDADOROptions());

            busAddress = pi.busAddress;
            runningBootloader = pi.runningBootloader;
            menuLocked = pi.menuLocked;
            multiBus = pi.multiBus;

        }

        public ZENDADORVersion GetZENDADORVersion()
        {
            return zendadorVersion;
        }

        public void SetZENDADORVersion(ZENDADORVersion zendadorVersion)
        {
            this.zendadorVersion.Set(zendadorVersion);
        }

        public ZENDADORConfig GetZENDADORConfig()
        {
            return zendadorConfig;
        }

        public void SetZENDADORConfig(ZENDADORConfig zendaDorConfig)
        {
            zendadorConfig.Set(zendaDorConfig);
        }

        /// <summary>
        /// Returns 0 when there is no config object.
        /// </summary>
        public int GetProductID()
        {
            int pid = 0;
            if ( zendadorConfig != null )
            {
                pid = zendadorConfig.GetProductID();
            }

            return pid;
        }

        public ZENDADORConfigMultiUnit GetZENDADORConfigMultiUnit()
        {
            return zendadorConfigMultiUnit;
        }

        public ZENDADOROptions GetZENDADOROptions()
        {
            return zendadorOptions;
        }

        public void SetZENDADOROptions(ZENDADOROptions zendadorOptions)
        {
            this.zendadorOptions.Set(zendadorOptions);
        }

        /// <summary>
        /// Falls back to "Unknown" when the config gives no product ID string.
        /// </summary>
        public string GetUnitName()
        {
            string unitname = zendadorConfig.GetProductIDString();
            if (unitname == null)
                return ("Unknown");
            return (unitname);
        }

        public int GetBusAddress()
        {
            return busAddress; 
        }

        public void SetBusAddress(int bAddress)
        {
            busAddress = bAddress; 
        }

        public bool IsRunningBootloader()
        {
            return runningBootloader;
        }

        public void SetRunningBootloader(bool isBL)
        {
            runningBootloader = isBL;
        }

        public bool IsMenuLocked()
        {
            return menuLocked;
        }

        public void SetMenuLocked(bool state)
        {
            menuLocked = state;
        }

        public bool IsMultiBus()
        {
            return multiBus;
        }

        public void SetMultiBus(bool state)
        {
            multiBus = state;
        }


        /// <summary>
        /// Resets the flag, then scans arguments from indexOffset to the end for a case-insensitive
        /// MULTIBUS, either as a whole argument or as one comma-separated piece. For example, an
        /// argument "X,multibus" matches through the split branch. The first match sets the flag,
        /// starts the multi-unit list with this unit's own serial number, and returns; no match
        /// leaves the flag false.
        /// </summary>
        public void SetMultiBus(ZENDADORCmdMsg zendadorCmdMsg, int indexOffset)
        {
            multiBus = false;

            int zendadorCmdArgC = zendadorCmdMsg.GetArgC();

            for (int i = indexOffset; i < zendadorCmdArgC; i++)
            {
                string param = zendadorCmdMsg.GetArg(i);

                if (param.IndexOf(',') >= 0)
                {
                    foreach (string ip in param.Split(','))
                    {
                        if ( string.Equals(ip, "MULTIBUS", StringComparison.OrdinalIgnoreCase))
                        {
                            multiBus = true;
                            // The flag must be set before this call, because AddMultiUnitSN
                            // ignores serial numbers while multiBus is false.
                            AddMultiUnitSN(zendadorConfig.GetSerialNumber());
                            return;
                        }
                    }
                }
                else
                if (string.Equals(param, "MULTIBUS", StringComparison.OrdinalIgnoreCase))
                {
                    multiBus = true;
                    AddMultiUnitSN(zendadorConfig.GetSerialNumber());
                    return;
                }
            }
        }

        /// <summary>
        /// Does nothing unless multiBus is set. The first serial number creates the list, and later
        /// ones are passed to AddSN.
        /// </summary>
        public void AddMultiUnitSN(int sn)
        {
            if ( multiBus )
            {
                if ( zendadorConfigMultiUnit == null)
                {
                    zendadorConfigMultiUnit = new ZENDADORConfigMultiUnit(sn);
                }
                else
                {
                    zendadorConfigMultiUnit.AddSN(sn);
                }

            }
        }

        /// <summary>
        /// Compares every field except the multi-unit list first. The list is compared only when
        /// both sides are multibus, so two non-multibus records with different lists still count as
        /// equal. If this side's list is null, the result is true only when the other's is null
        /// too. cp must be non-null, because its getters are called directly.
        /// </summary>
        public bool IsEqual(ZENDADORProductInfo cp )
        {
            if (GetZENDADORVersion().isEqual(cp.GetZENDADORVersion()) &&
                GetZENDADORConfig().IsEqual(cp.GetZENDADORConfig()) &&
                GetZENDADOROptions().IsEqual(cp.GetZENDADOROptions()) &&
                GetBusAddress() == cp.GetBusAddress() &&
                IsRunningBootloader() == cp.IsRunningBootloader() &&
                menuLocked == cp.menuLocked &&
                multiBus == cp.multiBus)
            {
                if ( multiBus)
                {
                    if (zendadorConfigMultiUnit == null)
                    {
                        if (cp.zendadorConfigMultiUnit != null)
                            return false;
                        else
                            return true;
                    }
                    else
                        return zendadorConfigMultiUnit.IsEqual(cp.zendadorConfigMultiUnit);
                }
                else
                    return true;

            }
            return false;
        }

        /// <summary>
        /// Chooses the parser by command ID: 1 goes to the VER parser, 13 to BLV and 12 to BLI. Any
        /// other ID returns false without clearing this instance.
        /// </summary>
        public bool SetFromASLCMD(ZENDADORCmdMsg zendadorCmdMsg)
        {
            switch (zendadorCmdMsg.GetZENDADORCommandID())
            {
                case 1:
                    return SetFromASLCMD_VER(zendadorCmdMsg);

                case 13:
                    return SetFromASLCMD_BLV(zendadorCmdMsg);

                case 12:
                    return SetFromASLCMD_BLI(zendadorCmdMsg);
            }

            return false;
        }

        /// <summary>
        /// Accepts only titles of 35 to 90 characters before any prefix test, then routes by prefix
        /// to the programmer parser or the unit parser. Titles that fail these tests return false
        /// without clearing this instance.
        /// </summary>
        public bool SetFromTitle(string title)
        {
            /**
            'A' as lower bounds, may be adjusted higher if further info is needed
            */
            if (title.Length < 35 || title.Length > 90)
            {
                return (false);
            }

            if (title[0] != 'A')
            {
                return false;
            }

            if (title[0] == '#')
            {
                return false;
            }

            // Every occurrence of " dev" is removed once one appears after the first character, so
            // "v1.2 dev" is tokenized as "v1.2".
            if (title.IndexOf(" dev") > 0)
                title = title.Replace(" dev", string.Empty);

            // The "ElsaLixPro" test must come before "ElsaLix", because every ElsaLixPro title
            // also starts with "ElsaLix". Inside each branch the longer Production Programmer
            // prefix is likewise tested first.
            if (title.StartsWith("ElsaLixPro") )
            {
                if (title.StartsWith("ElsaLixPro Production Programmer") )
                {
                    return SetFromTitle_ElsaLixPrg( title );
                }
                else
                {
                    return SetFromTitle_ElsaLixPro(title);
                }
            }
            else
            if (title.StartsWith("ElsaLix"))
            {
                if (title.StartsWith("ElsaLix Production Programmer"))
                {
                    return SetFromTitle_ElsaLixPrg(title);
                }
                else
                {
                    return SetFromTitle_ElsaLix(title);
                }
            }
            else
            {
                return (false);
            }
        }

        /// <summary>
        /// Expects whitespace-separated tokens: a model with an optional "-option" suffix, the
        /// version, the words Serial and number, then the serial. Example: "ElsaLix-SP v1.23,
        /// Serial number 123" loses its comma and splits into five tokens. It sets the options from
        /// "SP" and the version from "v1.23", then passes "123" to the config, and it succeeds only
        /// if the config then reports itself valid.
        /// </summary>
        private bool SetFromTitle_ElsaLix(string title)
        {
            // Cleared first so no values from an earlier identification survive. A failure further
            // on returns false, keeping whatever was set before it.
            Clear();

            try
            {
                // Strip the commas
                title = title.Replace(",", string.Empty);

                // Strip the brackets if any
                if ( title.IndexOf('(') >= 0 )
                {
                    title = title.Replace("(", string.Empty);
                    title = title.Replace(")", string.Empty);
                }

                // Tokensize the title
                string[] titlePieces = title.Split();

                // Split with no arguments breaks on whitespace and keeps empty entries, so a
                // double space adds an empty token and shifts every later index.
                if (titlePieces == null || titlePieces.Length < 5)
                {
                    return false;
                }

                // [done for all models]
                // look in [0] for options
                // Example titlePieces[0] -> "Elsalix-SP"
                string unitOption = titlePieces[0];


                // The option string is the text after the first dash, and a model token containing
                // "_OEM" gets "O" prepended. For example, "ElsaLix_OEM-SP" gives "OSP". A token
                // with no dash leaves the options cleared.
                int dashIndex = unitOption.IndexOf('-');
                // A dash at position 0 is treated like no dash, since dashIndex must be greater
                // than zero.
                if (dashIndex > 0)
                {
                    string Option = unitOption.Substring(dashIndex+1);
                    if (unitOption.IndexOf("_OEM") > 0)
                    {
                        Option = "O" + Option;
                    }
                    // A rejected option string fails the whole title.
                    if ( zendadorOptions.Set( Option ) == false )
                    {
                        return false;
                    }
                }


                // [done for all models]
                // look in [1] for version
                // Example titlePieces[1] -> vx.yz
                zendadorVersion = new ZENDADORVersion(titlePieces[1]);


                // [done for all models]
                // look in [2] for S
                // Example titlePieces[2] -> Serial
                if (titlePieces[2].Equals("Serial") == false)
                {
                    return false;
                }

                // [done for all models]
                // look in [3] for N
                // Example titlePieces[3] -> Number
                if (titlePieces[3].Equals("number") == false)
                {
                    return false;
                }

                // [done for all models]
                // look in [4] for s
                // Example titlePieces[4] -> 123
                zendadorConfig.Set(titlePieces[4]);
                // The config validates the serial token; the "Serial" and "number" token checks
                // before it are exact, case-sensitive comparisons.
                if ( zendadorConfig.IsValid() == false)
                {
                    return false;
                }

                return true;
            }
            catch (Exception eParse)
            {
            }

            // Any exception thrown while parsing is swallowed and reported as false.
            return (false);
        }


        /// <summary>
        /// Same token layout as SetFromTitle_ElsaLix, but brackets are not stripped.
        /// </summary>
        private bool SetFromTitle_ElsaLixPro(string title)
        {
            // Because brackets are kept, any bracketed text stays inside its tokens; for example,
            // "(v1.23)" in the version position is passed to the version constructor with its
            // brackets.
            Clear();

            try
            {
                // Strip the commas
                title = title.Replace(",", string.Empty);

                // Tokensize the title
                string[] titlePieces = title.Split();

                if (titlePieces == null || titlePieces.Length < 5)
                {
                    return false;
                }

                // [done for all models]
                // look in [0] for options
                // Example titlePieces[0] -> "Elsalix-SP"
                string unitOption = titlePieces[0];

                int dashIndex = unitOption.IndexOf('-');
                if (dashIndex > 0)
                {
                    string Option = unitOption.Substring(dashIndex + 1);
                    if (unitOption.IndexOf("_OEM") > 0)
                    {
                        Option = "O" + Option;
                    }
                    if (zendadorOptions.Set(Option) == false)
                    {
                        return false;
                    }
                }

                // [done for all models]
                // look in [1] for version
                // Example titlePieces[1] -> vx.yz
                zendadorVersion = new ZENDADORVersion(titlePieces[1]);


                // [done for all models]
                // look in [2] for S
                // Example titlePieces[2] -> Serial
                if (titlePieces[2].Equals("Serial") == false)
                {
                    return false;
                }

                // [done for all models]
                // look in [3] for N
                // Example titlePieces[3] -> Number
                if (titlePieces[3].Equals("number") == false)
                {
                    return false;
                }

                // [done for all models]
                // look in [4] for s
                // Example titlePieces[4] -> 123
                zendadorConfig.Set(titlePieces[4]);

                if (zendadorConfig.IsValid() == false )
                {
                    return false;
                }

                return true;
            }
            catch (Exception eParse)
            {
            }

            return (false);
        }

        /// <summary>
        /// Programmer banner. The version is in token 3 and the serial in the token after "S/N".
        /// Only a token 0 of exactly "ElsaLixPro" changes pid from 17 to 22.
        /// </summary>
        private bool SetFromTitle_ElsaLixPrg(string title)
        {
            // Cleared first, like the other title parsers. Options are never set here, so they
            // stay cleared.
            Clear();

            try
            {
                // Strip the commas
                title = title.Replace(",", string.Empty);

                // Tokensize the title
                string[] titlePieces = title.Split();

                if (titlePieces == null || titlePieces.Length < 5)
                {
                    return false;
                }

                // [done for all models]
                // look in [0] for options
                // Example titlePieces[0] -> "Elsalixprg" or "ElsalixPro"
                int pid = 17;

                if (titlePieces[0].Equals("ElsaLixPro"))
                {
                    pid = 22;
                }

                // [done for all models]
                // look in [3] for version
                // Example titlePieces[3] -> vx.yz
                zendadorVersion = new ZENDADORVersion(titlePieces[3]);

                // Worked example: "ElsaLix Production Programmer v2.1 S/N 456" splits into six
                // tokens. Token 3, "v2.1", becomes the version, the search starting at token 4
                // finds "S/N" immediately, and 456 is stored with pid 17.
                int sidx = 4;
                while (!(titlePieces[sidx].Equals("S/N")) && sidx < titlePieces.Length)
                {
                    sidx++;
                }

                if (sidx + 1 > titlePieces.Length)
                {
                    return false;
                }

                // Int32.Parse reads the token after "S/N" as a decimal integer, so "456" parses
                // while "A456" throws.
                int sn = Int32.Parse(titlePieces[sidx + 1]);

                zendadorConfig.Set(pid, sn);


                return true;
            }
            catch (Exception eParse)
            {
            }

            // A missing "S/N" token, a missing or non-numeric serial, or any other exception while
            // parsing lands here and returns false.
            return (false);
        }

        /// <summary>
        /// Handles the version command. It requires more than three arguments, reads the model name
        /// from argument 2 and the version from argument 3, and sets product ID 17 for
        /// "ElsaLixPrg", 22 for "ElsaLixPrgPro" and "ALPrgProBootloader", and 23 for "ElsaLixPro"
        /// and "AL_BootloaderXM". The 22 and 23 models other than "ALPrgProBootloader" also take a
        /// serial number from argument 5. The two bootloader names set the bootloader flag, and an
        /// unknown model returns false.
        /// </summary>
        private bool SetFromASLCMD_VER(ZENDADORCmdMsg zendadorCmdMsg)
        {
            Clear();

            // Four arguments or fewer return false after Clear, leaving this instance empty.
            if (zendadorCmdMsg.GetArgC() > 3)
            {
                /* [done for all models]
                 * 
                 * This command is only sent by ElsaLixPrg,ElsaLixPrgPro or ElsaLixPro
                 * 
                 * Example zendadorCmdMsg.getAttr(2) -> ElsaLixPrg or ElsaLixPrgPro or ElsaLixPro
                */
                string model = zendadorCmdMsg.GetArg(2);
                if (model.Equals("ElsaLixPrg"))
                {
                    zendadorConfig.SetProductID(17);

                    // look in [3] for version
                    // Example zendadorCmdMsg.getAttr(3) -> vx.yz
                    zendadorVersion.Set(zendadorCmdMsg.GetArg(3));
                }
                else
                if (model.Equals("ElsaLixPro"))
                {
                    zendadorConfig.SetProductID(23);
                    // The serial is set before SetMultiBus runs, because a MULTIBUS match seeds
                    // the multi-unit list from the config's serial number.
                    zendadorConfig.SetSerialNumber(ZENDADORCmdMsg.GetASLCMDIntParam( zendadorCmdMsg.GetArg(5)));

                    // look in [3] for version
                    // Example zendadorCmdMsg.getAttr(3) -> vx.yz
                    zendadorVersion.Set(zendadorCmdMsg.GetArg(3));

                    // look in [8] for options(multibus)
                    SetMultiBus(zendadorCmdMsg, 8);
                }
                // A bootloader started
                else
                if (model.Equals("AL_BootloaderXM"))
                {
                    zendadorConfig.SetProductID(23);
                    zendadorConfig.SetSerialNumber(ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(5)));

                    // look in [3] for version
                    // Example zendadorCmdMsg.getAttr(3) -> vx.yz
                    zendadorVersion.Set(zendadorCmdMsg.GetArg(3));

                    SetRunningBootloader(true);

                }
                else
                if (model.Equals("ElsaLixPrgPro"))
                {
                    zendadorConfig.SetProductID(22);
                    // The multibus scan starts at argument 6 here and at argument 8 for the unit
                    // model.
                    zendadorConfig.SetSerialNumber(ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(5)));

                    // look in [3] for version
                    // Example zendadorCmdMsg.getAttr(3) -> vx.yz
                    zendadorVersion.Set(zendadorCmdMsg.GetArg(3));

                    // look in [6] for options(multibus)
                    SetMultiBus(zendadorCmdMsg, 6);
                }
                else
                if (model.Equals("ALPrgProBootloader"))
                {
                    zendadorConfig.SetProductID(22);

                    // look in [3] for version
                    // Example zendadorCmdMsg.getAttr(3) -> vx.yz
                    zendadorVersion.Set(zendadorCmdMsg.GetArg(3));

                    SetRunningBootloader(true);
                }
                else
                {
                    return false;
                }

                return true;
            }

            return (false);
        }

        /// <summary>
        /// Clears this instance and always returns false, so this command never publishes a product
        /// and leaves this record empty.
        /// </summary>
        private bool SetFromASLCMD_BLV(ZENDADORCmdMsg zendadorCmdMsg)
        {
            Clear();

            return false;
        }

        /// <summary>
        /// Parses the bootloader info command after marking this record as a running bootloader. A
        /// message with "HW=" after its first character is parsed in the older form. Otherwise the
        /// product ID comes from a PID= argument, or from fixed text patterns when there is none. A
        /// record is produced only for products 22 or 23 that have a nonzero SN= value.
        /// </summary>
        private bool SetFromASLCMD_BLI(ZENDADORCmdMsg zendadorCmdMsg)
        {
            Clear();

            // This is from a running bootloader
            SetRunningBootloader(true);

            // This is an original Elsalix BL check if is
            if ( zendadorCmdMsg.GetMsg().IndexOf("HW=") > 0)
            {
                try
                {
                    // Argument 1 is read as hexadecimal, so "1A" gives 26. NumberStyles.HexNumber
                    // rejects a "0x" prefix; that exception, or a zero value, returns false with
                    // the bootloader flag still set.
                    int pid = Int32.Parse(zendadorCmdMsg.GetArg(1), System.Globalization.NumberStyles.HexNumber);
                    if (pid != 0)
                    {
                        // Stores 16 as the product ID, with the parsed hex value as the second
                        // config value.
                        zendadorConfig.Set(16, pid);
                        // options are specified by property and optional byte
                        zendadorOptions.Set("b");
                        return true;
                    }
                }
                catch (Exception eParse)
                {
                }
                return false;
            }

            /* New bootloader attempt.  Takes the place of all the old style stuff
			 * 
			 * N,STM32, Rev={A/B},MCU={H/L},PID={number},SN=xxxxxxxxxxxxxxxx,...,BA=?
			 * 
			 */

            int pid_substitute = 0;
            // FindASLCMDArg gives -1 when the argument is absent, and the > 0 test also treats a
            // match in argument 0 as absent. The value 4 passed to GetASLCMDIntParam matches the
            // length of "PID=", just as 3 does for "SN=" below.
            int pid_index = FindASLCMDArg(zendadorCmdMsg, "PID=");
            if ( pid_index > 0 )
            {
                pid_substitute = ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(pid_index), 4);
            }
            else
            {
                // Some tweaks for the dumb spots in the original vanilla commercial AntiPro XM bootloader
                if ( (zendadorCmdMsg.GetMsg().IndexOf("REV=A") > 0) &&
                        (zendadorCmdMsg.GetMsg().IndexOf("RTC=3") > 0 ))
                    pid_substitute = 23;
            }

            // The 22 test comes first because its fallback pattern "REV=A,MCU=H,RTC=0" also
            // contains "MCU=", which would otherwise send the message to the 23 branch. For
            // example, a message with no PID= argument but containing that pattern lands here as
            // 22.
            if ( pid_substitute == 22 ||
                 (zendadorCmdMsg.GetMsg().IndexOf("REV=A,MCU=H,RTC=0") > 0))
            {
                pid_substitute = 22;

                int sn_index = FindASLCMDArg(zendadorCmdMsg, "SN=");
                if (sn_index > 0)
                {
                    int sn = ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(sn_index), 3);
                    if (sn != 0)
                    {
                        zendadorConfig.Set(pid_substitute, sn);
                        // On success, the bus address is read from argument 1 and the options are
                        // set from "b". A missing SN= argument or a zero serial returns false,
                        // leaving only the bootloader flag set.
                        busAddress = ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(1), 0);
                        zendadorOptions.Set("b");
                        return true;
                    }
                }

                return false;
            }
            else
            if (pid_substitute == 23 ||
                 (zendadorCmdMsg.GetMsg().IndexOf("MCU=") > 0))
            {
                // Any message containing "MCU=" that the 22 branch did not take lands here as 23,
                // even when a PID= argument named some other value such as 5.
                pid_substitute = 23;

                int sn_index = FindASLCMDArg(zendadorCmdMsg, "SN=");
                if (sn_index > 0)
                {
                    int sn = ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(sn_index), 3);
                    if (sn != 0)
                    {
                        zendadorConfig.Set(pid_substitute, sn);
                        busAddress = ZENDADORCmdMsg.GetASLCMDIntParam(zendadorCmdMsg.GetArg(1), 0);
                        zendadorOptions.Set("b");
                        return true;
                    }
                }

                return false;
            }

            // Without a PID of 22 or 23, either fallback pattern, or any "MCU=" text, the message
            // is not recognised.
            return false;
        }

        /// <summary>
        /// Returns the index of the first argument starting with str, or -1 if none does.
        /// StartsWith(string) compares culture-sensitively and case-sensitively.
        /// </summary>
        private int FindASLCMDArg(ZENDADORCmdMsg zendadorCmdMsg, String str)
        {
            int zendadorCmdArgC = zendadorCmdMsg.GetArgC();

            for (int i = 0; i < zendadorCmdArgC; i++)
            {
                if (zendadorCmdMsg.GetArg(i).StartsWith(str))
                {
                    return i;
                }
            }
            return -1;
        }
    }
}
