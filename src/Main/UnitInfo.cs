using System;
using System.Text;

namespace Main
{
   /// <summary>
   /// Version and media information for a unit.
   /// </summary>
   internal class UnitInfo : ASLProductInfo
   {
      // product IDs
      public const int ZENDADOR_PID_MARS16 = 16;
      public const int ZENDADOR_PID_MARS17 = 17;
      public const int ZENDADOR_PID_MARS22 = 22;
      public const int ZENDADOR_PID_MARK23 = 23;
      public const int ZENDADOR_PID_MARK27 = 27;

      // the current connected unit
      private static UnitInfo currentConnectedUnit = new UnitInfo();

      // Media Capacity (User Area)
      private long mediaCapacity;
      private string mediaCapacityString;

      // Media Ch1/Ch2 User Area (dual channel)
      private long mediaCh1;
      private long mediaCh2;

      // Number of data sessions
      private int nSessions;

      // percentage used (sessions)
      private int usedPercent;

      // ring buffer
      public bool IsRingBuffer { get; set; }

      // buffer overrrun
      public bool IsBufferOverrun { get; set; }

      // MENU unlock
      public bool IsMenuUnlockActive { get; set; }
      public ASLMediaState.State MediaState { get; set; }

      // playback state capture
      private bool pb_hex;
      private bool pb_embedTStamp;
      private bool pb_sessionHeader;

      /// <summary>
      /// default constructor
      /// </summary>
      public UnitInfo()
      {
         Clear();
      }

      /// <summary>
      /// copy constructor
      /// </summary>
      public UnitInfo(UnitInfo sourceUnitInfo)
      {
         Set(sourceUnitInfo);
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// the current connected unit
      /// </returns>
      public static UnitInfo GetCurrentConnectedUnit()
      {
         return currentConnectedUnit;
      }

      /// <summary>
      /// update the current connected unit (if a change has occured)
      /// </summary>
      /// <param name="connectedUnit">
      /// the unit considered to be the current connected unit
      /// </param>
      /// <param name='ui_Update'>
      /// true if the user interface is to be updated
      /// </param>
      public static void SetCurrentConnectedUnit(UnitInfo connectedUnit, bool ui_Update)
      {
         if (currentConnectedUnit.IsEqual(connectedUnit) == false)
         {
            currentConnectedUnit.Set(connectedUnit);
            if (ui_Update == true)
            {
               AntiTerm.UpdateProductID();
            }
         }
      }

      /// <summary>
      /// clear all version information
      /// </summary>
      public void Clear()
      {
         base.Clear(false);

         busAddress = 0;
         mediaCapacity = 0;
         mediaCapacityString = null;
         mediaCh1 = 0;
         mediaCh2 = 0;
         nSessions = 0;
         usedPercent = 0;
         IsRingBuffer = false;
         IsBufferOverrun = false;
         MediaState = ASLMediaState.State.NOT_PRESENT;

         pb_hex = false;
         pb_embedTStamp = false;
         pb_sessionHeader = false;

         IsMenuUnlockActive = false;
      }

      /// <summary>
      /// copy given UnitInfo
      /// </summary>
      /// <param name="sourceUnitInfo">
      /// </param>
      public void Set(UnitInfo sourceUnitInfo)
      {
         // base
         base.Set(sourceUnitInfo);
         // derived
         mediaCapacity = sourceUnitInfo.mediaCapacity;
         mediaCapacityString = sourceUnitInfo.mediaCapacityString;
         mediaCh1 = sourceUnitInfo.mediaCh1;
         mediaCh2 = sourceUnitInfo.mediaCh2;
         usedPercent = sourceUnitInfo.usedPercent;
         nSessions = sourceUnitInfo.nSessions;
         IsRingBuffer = sourceUnitInfo.IsRingBuffer;
         IsBufferOverrun = sourceUnitInfo.IsBufferOverrun;
         MediaState = sourceUnitInfo.MediaState;

         pb_hex = sourceUnitInfo.pb_hex;
         pb_embedTStamp = sourceUnitInfo.pb_embedTStamp;
         pb_sessionHeader = sourceUnitInfo.pb_sessionHeader;

         IsMenuUnlockActive = sourceUnitInfo.IsMenuUnlockActive;
      }

      /// <summary>
      /// test if this UnitInfo has valid version
      /// </summary>
      public bool IsValid()
      {
         return aslConfig.IsValid();
      }

      /// <summary>
      /// Compare UnitInfo objects
      /// </summary>
      public bool IsEqual(UnitInfo unitInfo)
      {
         // base class check
         if (base.IsEqual(unitInfo) == false) return (false);

         // ring buffer
         if (IsRingBuffer != unitInfo.IsRingBuffer) return (false);

         // buffer overrrun
         if (IsBufferOverrun != unitInfo.IsBufferOverrun) return (false);

         // menu unlock
         if (IsMenuUnlockActive != unitInfo.IsMenuUnlockActive) return (false);

         // media state
         if (MediaState != unitInfo.MediaState) return (false);

         // Media Capacity (User Area)
         if (mediaCapacity != unitInfo.mediaCapacity) return (false);

         // Media Ch1/Ch2 User Area (dual channel)
         if (mediaCh1 != unitInfo.mediaCh1) return (false);
         if (mediaCh2 != unitInfo.mediaCh2) return (false);

         // Number of data sessions
         if (nSessions != unitInfo.nSessions) return (false);

         // percentage used (sessions)
         if (usedPercent != unitInfo.usedPercent) return (false);

         // playback state capture
         if (pb_hex != unitInfo.pb_hex) return (false);
         if (pb_embedTStamp != unitInfo.pb_embedTStamp) return (false);
         if (pb_sessionHeader != unitInfo.pb_sessionHeader) return (false);

         return (true);
      }

      /// <summary>
      /// set the unit name, this is designed to allow for numerical
      /// product id's (debug) along with the normal "standard" names
      /// built into the native ASLSN code
      /// </summary>
      public void SetUnitName(string newName)
      {
         uint featuresMask = 0;

         if (newName.Length == 0) return;
                                          // is it an ID ?
         if ((newName[0] >= '0') && (newName[0] <= '9'))
         {
            int id = 0;
            try
            {
               id = int.Parse(newName);
            }
            catch (Exception)
            {
               return;
            }
            aslConfig.SetProductID(id);
         }
         else
         {
            // name is text
            if (newName.EndsWith("_OEM"))
            {
               newName = newName.Substring(0, newName.Length - 4);
               featuresMask = 4; // OEM feature bit
            }
            aslConfig.SetProductID(ASLConfig.GetProductIDFromString(newName));
         }

         // assume this is a OEM unit if featuresMask is set. We do this by ORing in the
         // mask bit.
         if (featuresMask != 0)
         {
            featuresMask |= aslConfig.GetFeaturesMask();
            aslConfig.SetFeaturesMask(featuresMask);
         }
      }

      /// <summary>
      /// set the unit ASLConfig (UnitInfo selects product from the name
      /// then the SN is set from the aslSN). Allow bits to be set but never
      /// cleared by the individual configuration SN's.
      /// </summary>
      /// <param name="aslSN">
      /// ASLConfig
      /// </param>
      public void SetASLConfig(ASLConfig aslSN)
      {
         // capture the options and combine with the later setting
         // to nsure that previous options are not cleared
         uint oldOptions = aslConfig.GetFeaturesMask();

         aslConfig.Set(aslSN);

         uint newOptions = aslConfig.GetFeaturesMask();

         // combine and set back (if necessary)
         uint mask = newOptions | oldOptions;
         aslConfig.SetFeaturesMask(mask);
      }

      /// <summary>
      /// Get the media capacity (total free space in media). Set only on a connected
      /// unit.
      /// </summary>
      public long GetMediaCapacity()
      {
         return (mediaCapacity);
      }

      /// <summary>
      /// Get the media capacity as a string
      /// </summary>
      public string GetMediaCapacityString()
      {
         if (mediaCapacityString == null)
         {
            return (GetMediaCapacity().ToString("N0"));
         }
         else
         {
            return (mediaCapacityString);
         }
      }

      /// <summary>
      /// Set the media capacity (total free space in media). Set only on a connected
      /// unit. The string argument may be null.
      /// </summary>
      public void SetMediaCapacity(long capacity, string str)
      {
         mediaCapacity = capacity;
         mediaCapacityString = str;
      }

      /// <summary>
      /// Get the Media Ch1 User Area (dual channel)
      /// </summary>
      public long GetMediaCh1()
      {
         return (mediaCh1);
      }

      /// <summary>
      /// Set the Media Ch1 User Area (dual channel)
      /// </summary>
      public void SetMediaCh1(long ch1)
      {
         mediaCh1 = ch1;
      }

      /// <summary>
      /// Get the Media Ch2 User Area (dual channel)
      /// </summary>
      public long GetMediaCh2()
      {
         return (mediaCh2);
      }

      /// <summary>
      /// Set the Media Ch2 User Area (dual channel)
      /// </summary>
      public void SetMediaCh2(long ch2)
      {
         mediaCh2 = ch2;
      }

      /// <summary>
      /// Get the Media data session status
      /// </summary>
      public int GetNSessions()
      {
         return (nSessions);
      }

      /// <summary>
      /// Set the Media data session status
      /// </summary>
      public void SetNSessions(int nSessions)
      {
         this.nSessions = nSessions;
      }

      /// <summary>
      /// Get the Media used percentage (session buffering)
      /// </summary>
      public int GetUsedPercent()
      {
         return (usedPercent);
      }

      /// <summary>
      /// Set the Media used percentage (session buffering)
      /// </summary>
      public void SetUsedPercent(int pcent)
      {
         usedPercent = pcent;
      }

      /// <summary>
      /// Add information to this UnitInfo based on an ASL command message.
      /// </summary>
      /// <returns>
      /// true if all is ok
      /// </returns>
      public new bool SetFromASLCMD(ASLCmdMsg aslCmdMsg)
      {
         if (aslCmdMsg.GetASLCommandID() == ASLCommand.CMD_DIR)
         {
            return (SetFromASLCMD_DIR(aslCmdMsg));
         }
         return (base.SetFromASLCMD(aslCmdMsg));
      }

      /// <summary>
      /// true if media state is a warning state
      /// </summary>
      public bool IsMediaWarning()
      {
         return ASLMediaState.IsWarning(MediaState);
      }

      /// <summary>
      /// true if product is a dual channel only unit
      /// </summary>
      public bool IsDualChannel()
      {
         int id = aslConfig.GetProductID();
         if (id == 16)
         {
            // Dual Channel with version V4.00 or later
            if (aslVersion.GetMajor() >= 4)
            {
               return (true);
            }
         }
         else if (id == 20)
         {
            return (true);
         }
         else if (id == 23)
         {
            return (true);
         }
         else if (aslConfig.GetProductID() == 27)
         {
            return (true);
         }
         return (false);
      }

      /// <summary>
      /// true if product is capable for the Xmodem protocol
      /// </summary>
      public bool IsXModemCompatible()
      {
         // AL3P - V3.00 or older
         if (aslConfig.GetProductID() == 16 && aslVersion.GetMajor() <= 3)
         {
            return (true);
         }

         return (false);
      }

      /// <summary>
      /// Represent playback state for Hex Ascii capture
      /// </summary>
      public bool IsPlayback_hex()
      {
         if (aslConfig.GetProductID() == 16)
         {
            return (pb_hex);
         }
         else if (aslConfig.GetProductID() == 23)
         {
            return (pb_hex);
         }
         else if (aslConfig.GetProductID() == 27)
         {
            return (pb_hex);
         }
         return (false);
      }

      /// <summary>
      /// Represent playback state for timestamp inclusion
      /// </summary>
      public bool IsPlayback_embedTStamp()
      {
         if (aslConfig.GetProductID() == 16)
         {
            return (pb_embedTStamp);
         }
         else if (aslConfig.GetProductID() == 23)
         {
            return (pb_embedTStamp);
         }
         else if (aslConfig.GetProductID() == 27)
         {
            return (pb_embedTStamp);
         }
         return (false);
      }

      /// <summary>
      /// Represent playback state for embedded session headers 
      /// </summary>
      public bool IsPlayback_sessionHeader()
      {
         if (aslConfig.GetProductID() == 16)
         {
            return (pb_sessionHeader);
         }
         else if (aslConfig.GetProductID() == 23)
         {
            return (pb_sessionHeader);
         }
         else if (aslConfig.GetProductID() == 27)
         {
            return (pb_sessionHeader);
         }
         return (false);
      }

      /// <summary>
      /// Gets the state of the remote unit UNLOCK state.
      /// </summary>
      public bool isMenuUnlockActive()
      {
         return IsMenuUnlockActive;
      }

      /// <summary>
      /// Sets the state of the remote unit UNLOCK state.
      /// </summary>
      public void SetMenuUnlockActive(bool state)
      {
         IsMenuUnlockActive = state;
      }

      /// <summary>
      /// Add information to this UnitInfo based on ASLMenu_MAIN
      /// </summary>
      public void Add(ASLMenu_MAIN aslMenu_main)
      {
         Clear();

         if (aslMenu_main.IsValid() == false) return; // nothing to do 

         // set the unit name from the reported product name
         SetBusAddress(0);
         SetUnitName(aslMenu_main.GetProduct());

         // this should handle the product variant stuff
         SetASLConfig(aslMenu_main.GetASLConfig());

         // version (from product menu sub-variant)
         SetASLVersion(aslMenu_main.GetASLVersion());

         // options
         SetASLOptions(aslMenu_main.GetASLOptions());

         // capacity
         SetMediaCapacity(aslMenu_main.GetMediaCapacity(),
                           aslMenu_main.GetMediaCapacityString());

         // capacity (ch1/ch2)
         mediaCh1 = aslMenu_main.GetMediaCh1();
         mediaCh2 = aslMenu_main.GetMediaCh2();

         // sessions
         nSessions = aslMenu_main.GetMediaSessions();

         // used percentage
         usedPercent = aslMenu_main.GetMediaUsedPercent();

         // lock state
         menuLocked = aslMenu_main.IsLocked();

         // ring buffer
         IsRingBuffer = aslMenu_main.IsRingBuffer();

         // media state
         IsBufferOverrun = aslMenu_main.IsBufferOverrun;
         MediaState = aslMenu_main.MediaState;

         // set the combined features option flag to include that set by the
         // connected database
         string strOption = aslMenu_main.GetASLOptions().ToString();
         uint mask = aslConfig.GetFeaturesMask();
         aslConfig.SetFeaturesMask(strOption);
         mask |= aslConfig.GetFeaturesMask();
         aslConfig.SetFeaturesMask(mask);

         elsalixRunMode.Set(aslMenu_main.GetRunMode());
      }

      /// <summary>
      /// Add information to this UnitInfo based on ASLMenu_PLAYBACK
      /// </summary>
      public void Add(ASLMenu_PLAYBACK aslMenu_playback)
      {
         if (aslMenu_playback.IsValid() == false)
         {
            pb_hex = false;
            pb_embedTStamp = false;
            pb_sessionHeader = false;
            return; // nothing to do 
         }

         pb_hex = aslMenu_playback.IsHex();
         pb_embedTStamp = aslMenu_playback.IsTStamp();
         pb_sessionHeader = aslMenu_playback.IsSessionHeader();
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// the multi unit size (1 if not multiunit)
      /// </returns>
      public int GetMultiUnitSize()
      {
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            return aslConfigMultiUnit.Size();
         }

         // either not multiunit or multiunit not valid.
         return 1;
      }

      /// <summary>
      /// Get the ASLConfig for the connected unit(s). Returns a Multi-unit if present, else
      /// the ASLConfig for the single unit.
      /// </summary>
      public ASLConfig GetMultiUnitASLConfig()
      {
         ASLConfig asl = GetASLConfig();
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            asl = new ASLConfig(asl);
            asl.SetSerialNumber(GetMultiUnitStartSN());
         }
         return asl;
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// a string of the current multi unit ASLConfig for this unit, else
      /// a single unit ASLConfig if there is multi unit configuration
      /// </returns>
      public string GetMultiUnitASLConfigString()
      {
         ASLConfig asl = GetASLConfig();
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            asl = new ASLConfig(asl);
            asl.SetSerialNumber(GetMultiUnitStartSN());
            StringBuilder strBld = new StringBuilder(GetMultiUnitEndSN().ToString());
            // just a simple zero padding
            while (strBld.Length < 3) strBld.Insert(0, '0');
            return asl.ToString() + "-" + strBld;
         }
         return asl.ToString();
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// the multiunit start serial number (single unit serial
      /// number if there is no multiunit configuration)
      /// </returns>
      public int GetMultiUnitStartSN()
      {
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            return aslConfigMultiUnit.GetStart();
         }
         return aslConfig.GetSerialNumber();
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// the multiunit end serial number (single unit serial
      /// number if there is no multiunit configuration)
      /// </returns>
      public int GetMultiUnitEndSN()
      {
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            return aslConfigMultiUnit.GetEnd();
         }
         return aslConfig.GetSerialNumber();
      }

      /// <summary>
      /// </summary>
      /// <returns>
      /// a string of the current multi unit serial number range (single unit serial
      /// number if there is no multiunit configuration)
      /// </returns>
      public string GetMultiUnitSNString()
      {
         if (IsMultiUnit() && aslConfigMultiUnit != null && aslConfigMultiUnit.IsValid())
         {
            return aslConfigMultiUnit.ToString();
         }
         return aslConfig.GetSerialNumber().ToString();
      }

      /// <summary>
      /// ToString representation for UnitInfo
      /// </summary>
      /// <returns>
      /// "[<productName XX> , Bus=B SN=PPPPP-SSSSS , Ver=X.XX  , LockStatus , OptionsString]"
      /// "[No Unit]" if the UnitInfo has no valid product name
      /// </returns>
      public new string ToString()
      {
         StringBuilder strBld = new StringBuilder();

         strBld.Append('[');

         // no product config?
         if (aslConfig.GetProductID() == 0)
         {
            strBld.Append("No Unit");
         }
         else
         {
            strBld.Append(aslConfig.GetProductIDString());
            strBld.Append(",Bus=");
            strBld.Append(GetBusAddress().ToString());
            strBld.Append(',');
            strBld.Append(aslConfig.ToString());
            strBld.Append(',');
            strBld.Append(aslVersion.ToString());
            strBld.Append(',');
            strBld.Append(GetMediaCapacityString());
            strBld.Append(",Ch1=");
            strBld.Append(mediaCh1.ToString());
            strBld.Append(",Ch2=");
            strBld.Append(mediaCh2.ToString());
            strBld.Append(",NSessions=");
            strBld.Append(nSessions.ToString());
            strBld.Append(',');
            strBld.Append(usedPercent.ToString());
            strBld.Append(',');
            strBld.Append(elsalixRunMode.GetAsText());
            if (IsMenuLocked())
            {
               strBld.Append(",MenuLocked");
            }
            if (IsRingBuffer)
            {
               strBld.Append(",Ring");
            }
            if (IsBufferOverrun)
            {
               strBld.Append(",OverRun");
            }
            if (ASLMediaState.IsWarning(MediaState))
            {
               strBld.Append(',');
               strBld.Append(ASLMediaState.GetShortText(MediaState));
            }
         }

         strBld.Append(']');

         return (strBld.ToString());
      }

      /// <summary>
      /// [B]
      /// [2014/08/10 12:48:00,RRR,33,4287553536,8094,4287545442,0,13,N]
      /// </summary>
      private bool SetFromASLCMD_DIR(ASLCmdMsg aslCmdMsg)
      {
         int n_sessions = 0;
         long ch1_cap = 0;
         long ch2_cap = 0;
         int used_percent = -1;
         bool hasRingBuffer = false;
         bool hasBufferOverrun = false;
         ASLMediaState.State mediaState = ASLMediaState.State.OK;
         long media_cap_parsed = 0;

         string str = aslCmdMsg.GetArg(2);
         if (ASLMediaState.SetFromText(str, ref mediaState) == false)
         {
            // original older mediastate support - capacity
            try
            {
               media_cap_parsed = GarviTec.ALDirEntry.ParseCapacity(str);
               MediaState = ASLMediaState.State.OK;
            }
            catch (Exception)
            {
            }
         }
         else
         {
            // text based media state
            MediaState = mediaState;
         }

         int argC = aslCmdMsg.GetArgC();

         // field 3 (ring buffer indicating)
         if (argC > 3)
         {
            string tmp = aslCmdMsg.GetArg(3);
            if (tmp.Length > 0)
            {
               // overwrite buffer
               if (tmp[0] == 'R')
               {
                  hasRingBuffer = true;
               }
            }
         }

         // field 8 (buffer overrun indicating)
         if (argC > 8)
         {
            string tmp = aslCmdMsg.GetArg(8);
            if (tmp.Length > 0)
            {
               // buffer overrun
               if (tmp[0] == 'Y')
               {
                  hasBufferOverrun = true;
               }
            }
         }

         // field 4 dir
         if (argC > 4)
         {
            try
            {
               n_sessions = ASLCmdMsg.GetASLCMDIntParam(aslCmdMsg.GetArg(4));
            }
            catch (Exception)
            {
               n_sessions = 0;
            }
         }

         // field 5 (Ch1 capacity)
         if (argC > 5)
         {
            try
            {
               ch1_cap = GarviTec.ALDirEntry.ParseCapacity(aslCmdMsg.GetArg(5));
            }
            catch (Exception)
            {
               ch1_cap = 0;
            }
         }

         // field 6 (Ch2 capacity)
         if (argC > 6)
         {
            try
            {
               ch2_cap = GarviTec.ALDirEntry.ParseCapacity(aslCmdMsg.GetArg(6));
            }
            catch (Exception)
            {
               ch2_cap = 0;
            }
         }

         // field 7 (Used %)
         if (argC > 7)
         {
            try
            {
               used_percent = int.Parse(aslCmdMsg.GetArg(7));
            }
            catch (Exception)
            {
               used_percent = -1;
            }
         }

         SetMediaCapacity(media_cap_parsed, null);
         SetMediaCh1(ch1_cap);
         SetMediaCh2(ch2_cap);
         SetNSessions(n_sessions);
         SetUsedPercent(used_percent);

         IsRingBuffer = hasRingBuffer;
         IsBufferOverrun = hasBufferOverrun;
         return (true);
      }
   }
}
