using System;
using System.Text;
using System.Windows.Forms;
using System.Net.Http;
using System.Security.Cryptography;
using Main;

namespace Main
{
   /// <summary>
   /// <p>Title:       UpgradesGUI</p>
   /// <p>Description: GUI for Upgrades Page</p>     
   /// </summary>
   internal class UpgradesGUI : DownGUI
   {
      static private HttpClient httpClient = new HttpClient();

      private ASLConfig upgradingConfig;

      private UpgradesGUI_Info upgradesGUI_Info;

      public UpgradeData upgradeData = new UpgradeData();

      /// <summary>
      /// UpgradesGUI constructor
      /// </summary>
      public UpgradesGUI()
      {
         AntiTerm.MainForm.button_Upgrades_OpenUserGuide.ImageIndex = -1;
         upgradesGUI_Info = new UpgradesGUI_Info(this);
      }

      /// <summary>
      /// clear the upgrade status
      /// </summary>
      public void clearUpgradeStatus()
      {
         upgradesGUI_Info.clearUpgradeStatus();
      }

      /// <summary>
      /// Return the identifier for this type of DownGUI
      /// </summary>
      public override DOWNGUITYPE GetDownGUIType()
      {
         return (DOWNGUITYPE.UGRADES);
      }

      /// <summary>
      /// true if this object is the DownGUI type given
      /// </summary>
      public override Boolean IsdownGUIType(DOWNGUITYPE upGUIType)
      {
         if (upGUIType == DOWNGUITYPE.UGRADES) return (true);
         return (false);
      }

      /// <summary>
      /// New UnitInfo has been detected, do initialisation of old unit stuff etc;
      /// </summary>
      public override void NewUnitInfo(UnitInfo unitInfo)
      {
         upgradesGUI_Info.newInfo(unitInfo);
      }

      /// <summary>
      /// Get the upgrading configuration. This holds the information on the unit that is being
      /// upgraded currently. Null if no upgrade is in progress.
      /// </summary>
      public ASLConfig GetUpgradingConfig()
      {
         return upgradingConfig;
      }

      /// <summary>
      /// Clear the upgrading flag.
      /// </summary>
      public void SetCancelledUpgrade()
      {
         upgradesGUI_Info.SetCancelledUpgrade();
      }

      /// <summary>
      /// Set the configuration of the unit that is being upgraded.
      /// </summary>
      public void SetUpgradingConfig(ASLConfig aslConfig)
      {
         upgradingConfig = aslConfig;
      }

      /// <summary>				
      /// Return a reference to the UpgradeData class
      ///	</summary>
      public UpgradeData GetUpgradeData()
      {
         return upgradeData;
      }


      public string genUpgradeURL(ref bool isSingle, bool isVerOnly)
      {
         return (URLStore.genUpgradeURL(upgradesGUI_Info.GetUnitInfo(), ref isSingle, isVerOnly, URLStore.URL_ACCESS.UPGRADE));
      }


      /// <summary>
      /// Start the upgrade check from the UI, using the named (or not) host
      /// </summary>
      public void ui_doCheck(bool isSingle)
      {
         upgradesGUI_Info.clearUpgradeStatus();


         string urlName = genUpgradeURL(ref isSingle, true);

         AntiTerm.MainForm.richTextBox_Upgrades_Status.Text =
            " Connecting to the Contoso Instruments support web site at " + URLStore.GetUpgradesHostURL() + "\n" +
            "\n" +
            " Please wait...";


         ui_doCheckAsync(urlName, isSingle);
      }


      public async void ui_doCheckAsync(string urlName, bool isSingle)
      {
         String reason;
         string downloadedStr;
         try
         {

            downloadedStr = await httpClient.GetStringAsync(urlName);
         }
         catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
         {
            reason = " Error: " + e.Message + "\n";
            if (e.InnerException != null)
            {
               reason += "\n Reason: " + e.InnerException.Message + "\n";
            }
            reason += "\n Please check internet connection.\n";
            ui_AppendStatusText(reason);
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_CHECK_ERROR);
            return;
         }

         // we've returned from the await, so we're on the UI thread.   

         // check data for known errors.
         reason = UserGuides.checkWebDataError(downloadedStr);
         if (reason != null)
         {
            ui_AppendStatusText(" Error: " + reason);
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_CHECK_ERROR);
            return;
         }

         // capture the unit the check applies to.
         UnitInfo unitInfo = upgradesGUI_Info.GetUnitInfo();
         upgradeData.Set(unitInfo, null, true);

         UserGuides.SetUserGuides(downloadedStr);

         string resultText = "";
         // this should be the version.
         string str = UserGuides.getHTMLArg("Ver:", downloadedStr);
         resultText = " No version information available\n";
         if (str != null)
         {
            upgradeData.SetTargetVersion(new CalroLor.ASLVersion(str));
            upgradeData.SetWarning(UserGuides.GetWarning());
            resultText = buildUpgradeText(isSingle);
         }
         else
         {
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_CHECK_ERROR);
         }
         ui_AppendStatusText(resultText);

         if (upgradesGUI_Info != null)
         {
            upgradesGUI_Info.ui_updateUserGuideButton();
         }
      }


      /// <summary>
      /// Start the upgrade from the UI
      /// </summary>
      public void ui_doUpgrade(bool isSingle)
      {
         upgradesGUI_Info.clearUpgradeStatus();

         StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_UPDATING);

         string urlName = genUpgradeURL(ref isSingle, false);

         UnitInfo unitInfo = upgradesGUI_Info.GetUnitInfo();
         string strBld = " Upgrading " + unitInfo.GetMultiUnitASLConfigString();
         if (isSingle)
         {
            strBld += " to the latest single channel version\n";
         }
         else
         {
            strBld += " to the latest version\n";
         }
         strBld += "\n Connecting to the Contoso Instruments support web site at " + URLStore.GetUpgradesHostURL() + "\n" +
            " Please wait...";

         AntiTerm.MainForm.richTextBox_Upgrades_Status.Text = strBld;

         SetUpgradingConfig(unitInfo.GetMultiUnitASLConfig());

         ui_doUpgradeAsync(urlName);
      }

      public async void ui_doUpgradeAsync(string urlName)
      {


         string reason;
         string downloadedStr;
         try
         {

            downloadedStr = await httpClient.GetStringAsync(urlName);
         }
         catch (Exception e) when (e is HttpRequestException || e is OperationCanceledException)
         {
            reason = "\n Error: " + e.Message + "\n";
            if (e.InnerException != null)
            {
               reason += "\n Reason: " + e.InnerException.Message + "\n";
            }
            reason += "\n Please check internet connection.\n";
            ui_AppendStatusText(reason);
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_UPGRADE_ERROR);
            return;
         }

         // from this point the download has succeeded and we are back on the UI thread

         reason = UserGuides.checkWebDataError(downloadedStr);

         if (reason != null)
         {
            ui_AppendStatusText(" Error: " + reason);
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_UPGRADE_ERROR);
            return;
         }

         // capture the unit the upgrade applies to.
         UserGuides.SetUserGuides(downloadedStr);
         UnitInfo unitInfo = upgradesGUI_Info.GetUnitInfo();
         upgradeData.Set(unitInfo, UserGuides.GetWarning(), true);

         // this should be the version.
         String str = UserGuides.getHTMLArg("Ver:", downloadedStr);
         if (str != null)
         {
            upgradeData.GetTargetVersion().Set(str);
         }

         ui_AppendStatusText(" Connection OK. Ready for firmware update.\n" +
                   " (Please do not power down your unit during this upgrade)."
                   + "\n" + "\n");

         int start = downloadedStr.IndexOf("<CODE>");
         start += 7;
         int end = downloadedStr.IndexOf("</CODE>");
         if (start < 7 || end < 1024)
         {
            ui_AppendStatusText(" Error: Upgrade data missing from download");
            StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_UPGRADE_ERROR);
            return;
         }
         int txtLen = end - start;

         ui_AppendStatusText(" Sending upgrade data to connected unit...");

         string hashstr = downloadedStr.Substring(start, txtLen);

         AntiTerm.DownloadControl.startUnitUpgrade(hashstr);
         AntiTerm.SetBusyState(AntiTerm.BusyState.UPGRADING);

         new InvokeLater(AntiTerm.MainForm, upgradesGUI_Info);
      }

      /// <summary>
      /// Add warning text to the buildUpgradeText results.
      /// </summary>
      private string ui_AddWarningText(Boolean isUpgrade)
      {
         String text = "";
         upgradesGUI_Info.GetUnitInfo();
         String warning = upgradeData.GetWarning();
         if (warning != null)
         {
            string[] warnings = warning.Split(',');
            text = "\n\n >> " + (isUpgrade ? "Upgrade" : "Downgrade") + " warning";
            if (warnings.Length != 1) text += 's';
            text += ':';
            foreach (String warn in warnings)
            {
               text += "\n    - " + warn;
            }
            text += "\n\n" + " >> Click User Guide(s) button below for more information\n";
         }
         else
         {
            text = "\n";
         }
         return text;
      }

      ///<summary>
      /// Append status text
      ///</summary>
      private void ui_AppendStatusText(String text)
      {
         String str = AntiTerm.MainForm.richTextBox_Upgrades_Status.Text;
         // hide the "Please wait..." text if a connection attempt was made, although
         // this will ultimately be replaced i.e. "Please wait..." is just a dummy line.
         str = str.Replace(" Please wait...", "");
         AntiTerm.MainForm.richTextBox_Upgrades_Status.Text = str + text;
      }

      /// <summary>
      /// Build the text to be presented when a CHECK operation completes.
      /// </summary>
      public String buildUpgradeText(Boolean isSingle)
      {
         UnitInfo unitInfo = upgradesGUI_Info.GetUnitInfo();
         StringBuilder strBld = new StringBuilder();

         if (unitInfo.GetASLVersion().IsValid())
         {
            if (upgradeData.IsUnitChanged() == false)
            {
               int cmp = unitInfo.GetASLVersion().CompareIsGreater(upgradeData.GetTargetVersion());
               if (cmp != 1 && cmp != -1)
               {
                  strBld.Append(' ');
                  strBld.Append(unitInfo.GetMultiUnitASLConfigString());
                  if (unitInfo.GetMultiUnitSize() > 1)
                  {
                     strBld.Append(" are");
                  }
                  else
                  {
                     strBld.Append(" is");
                  }
                  strBld.Append(" up to date with the latest ");
                  if (isSingle) strBld.Append("single channel ");
                  strBld.Append("version, V");
                  strBld.Append(unitInfo.GetASLVersion().ToString());
                  strBld.Append('\n');
               }
               else if (cmp == 1)
               {
                  strBld.Append(" Version V");
                  strBld.Append(upgradeData.GetTargetVersion().ToString());
                  strBld.Append(" is available to ");
                  strBld.Append(unitInfo.GetMultiUnitASLConfigString());
                  strBld.Append(" for upgrade");
                  strBld.Append(ui_AddWarningText(true));
               }
               else
               {
                  strBld.Append(" Version V");
                  strBld.Append(upgradeData.GetTargetVersion().ToString());
                  strBld.Append(" is available for ");
                  strBld.Append(unitInfo.GetMultiUnitASLConfigString());
                  strBld.Append(" to downgrade");
                  if (isSingle)
                  {
                     strBld.Append(" to the latest single channel version");
                  }
                  strBld.Append(ui_AddWarningText(false));
               }
            }
         }
         else
         {
            strBld.Append(" Version V");
            strBld.Append(upgradeData.GetTargetVersion().ToString());
            strBld.Append(" is available for upgrade\n");
         }

         return strBld.ToString();
      }
   }
}
