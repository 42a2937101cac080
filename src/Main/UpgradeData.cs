namespace Main
{
   /// <summary>
   /// Holds the unit details and target version of an upgrade check.
   /// </summary>
   internal class UpgradeData
   {
      private string warningString;
      private bool unitChanged;
      private CalroLor.ASLVersion targetVersion = new CalroLor.ASLVersion();
      private CalroLor.ASLVersion aslVersion = new CalroLor.ASLVersion();
      private ASLConfig aslConfig = new ASLConfig("");
      private ASLOptions aslOptions = new ASLOptions();

      /// <summary>
      /// UpgradeData constructor
      /// </summary>
      public UpgradeData()
      {
         Clear();
      }

      /// <summary>
      /// Capture the unit details the upgrade information applies to
      /// </summary>
      public void Set(ASLProductInfo aslProductInfo, string warningStr, bool clearTarget)
      {
         if (clearTarget)
         {
            targetVersion.Clear();
         }
         aslVersion.Set(aslProductInfo.GetASLVersion());
         aslConfig.Set(aslProductInfo.GetASLConfig());
         aslOptions.Set(aslProductInfo.GetASLOptions());
         warningString = warningStr;
         unitChanged = false;
      }

      /// <summary>
      /// Clear all upgrade information
      /// </summary>
      public void Clear()
      {
         targetVersion.Clear();
         aslVersion.Clear();
         aslConfig.Clear();
         aslOptions.Clear();
         warningString = null;
         unitChanged = true;
      }

      /// <summary>
      /// Get the version available for the unit
      /// </summary>
      public CalroLor.ASLVersion GetTargetVersion()
      {
         return targetVersion;
      }

      /// <summary>
      /// Set the version available for the unit
      /// </summary>
      public void SetTargetVersion(CalroLor.ASLVersion ver)
      {
         targetVersion.Set(ver);
      }

      /// <summary>
      /// Get the upgrade warning, null if none or the unit has changed
      /// </summary>
      public string GetWarning()
      {
         if (unitChanged)
         {
            return null;
         }
         return warningString;
      }

      /// <summary>
      /// Set the upgrade warning
      /// </summary>
      public void SetWarning(string str)
      {
         warningString = str;
      }

      /// <summary>
      /// Set the unit version
      /// </summary>
      public void SetVersion(CalroLor.ASLVersion ver)
      {
         aslVersion.Set(ver);
         unitChanged = false;
      }

      /// <summary>
      /// Check whether a new unit differs from the one the information applies to
      /// </summary>
      public void newUnitInfo(ASLProductInfo aslProductInfo)
      {
         if (!aslVersion.IsValid())
         {
            unitChanged = true;
            return;
         }
         if (!aslProductInfo.GetASLVersion().IsEqual(aslVersion))
         {
            unitChanged = true;
            return;
         }
         if (!aslProductInfo.GetASLConfig().IsEqual(aslConfig))
         {
            unitChanged = true;
            return;
         }
         if (!aslProductInfo.GetASLOptions().IsEqual(aslOptions))
         {
            unitChanged = true;
            return;
         }
         unitChanged = false;
      }

      /// <summary>
      /// true if the unit has changed since the information was captured
      /// </summary>
      public bool IsUnitChanged()
      {
         return unitChanged;
      }
   }
}
