/*
 * Drives the Upgrades tab's unit information. newInfo classifies each incoming UnitInfo into an
 * InfoMode and hands this object to InvokeLater. ui_Update then refines that mode and redraws the
 * title banner, status text, action buttons and Force Single checkbox. Two pairs of fields
 * separate what was decided from what is shown: currentMode against currentUIMode, and
 * ui_connected against ui_GUIConnected. Controls are therefore rewritten only when the mode or the
 * displayed product info changes. The nested UnitUpgradeStatus remembers which unit is being
 * upgraded, so its return or disappearance is reported as completion, and it drops completed and
 * cancelled notices after a timeout.
 */
using System;
using System.Text;
using System.Windows.Forms;

namespace Main {
    class UpgradesGUI_Info :
      IF_UIUpdate {

        /// <summary>
        /// AntiTerm.MainForm is dereferenced here, so it must already be set when this object is
        /// built.
        /// </summary>
        public UpgradesGUI_Info(UpgradesGUI upgradesGUI) {
            this.upgradesGUI = upgradesGUI;

            ui_guiTitleBanner = new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_Upgrades_UnitInfo);
        }
        public void clearUpgradeStatus() {
            unitUpgradeStatus.setIdle();
        }

        /// <summary>
        /// Inside this method unitInfo names the parameter, while this.unitInfo is the stored copy.
        /// The mode decided here becomes visible only when ui_Update runs through the InvokeLater
        /// created at the end.
        /// </summary>
        public void newInfo(UnitInfo unitInfo) {
            this.unitInfo.Set(unitInfo);
            if (unitInfo.IsValid()) { // is valid
                currentMode = InfoMode.Detected;

                ui_connected = new ASLProductInfo(unitInfo);

                // UnlockMenu is chosen only while no upgrade is running, the product reports a
                // menu lock and the unit reports menu unlock as active; otherwise a valid unit
                // stays Detected.
                if (AntiTerm.GetBusyState() != AntiTerm.BusyState.UPGRADING) { // not performing an upgrade
                    if (ui_connected.IsMenuLocked()) {
                        if (unitInfo.isMenuUnlockActive()) {
                            currentMode = InfoMode.UnlockMenu;
                        }
                    }
                }
            } else {
                // An invalid unit counts as NotDetected while the download control is connected,
                // and as Disconnected otherwise; in both cases ui_connected becomes an empty
                // ASLProductInfo.
                if (AntiTerm.DownloadControl.IsConnected()) {
                    currentMode = InfoMode.NotDetected;
                } else {
                    currentMode = InfoMode.Disconnected;
                }
                ui_connected = new ASLProductInfo();
            }
            new InvokeLater(AntiTerm.MainForm, this);
        }
        public UnitInfo GetUnitInfo() {
            return unitInfo;
        }
        /// <summary>
        /// Reads currentUIMode, the mode last drawn, so the answer matches the screen rather than a
        /// pending newInfo decision.
        /// </summary>
        public bool isModeUserGuide() {
            return (currentUIMode == InfoMode.Detected)
                || (currentUIMode == InfoMode.Upgrading)
                || (currentUIMode == InfoMode.UnlockMenu)
                || (currentUIMode == InfoMode.MultiUnit);

        }
        public bool isModeMenuLocked() {
            return (currentUIMode == InfoMode.UnlockMenu);
        }
        
        /// <summary>
        /// The Cancelled notice recorded here is shown by later redraws until CANCELLED_TIMEOUT
        /// passes.
        /// </summary>
        public void SetCancelledUpgrade() {
            AntiTerm.TermTx.CancelUpgrade();
            unitUpgradeStatus.setCancelled();
        }

        /// <summary>
        /// Refines currentMode in priority order. Disconnected skips every check. Otherwise, com
        /// settings that are not bootloader-compatible force WrongComSettings, an UPGRADING busy
        /// state forces Upgrading, and only a Detected unit can turn into MultiUnit. These
        /// overrides stay in currentMode until the next newInfo sets it again.
        /// </summary>
        public void ui_Update() {
            bool updateUpgradeList = false;

            ComSettings comSettings = AntiTerm.ComPort.GetActiveComSettings();

            if (currentMode != InfoMode.Disconnected) { // connected to a port
                if (!comSettings.isBootloaderCompatible()) {
                    currentMode = InfoMode.WrongComSettings;
                } else {
                    if (AntiTerm.GetBusyState() == AntiTerm.BusyState.UPGRADING) { // overrides everything else
                        currentMode = InfoMode.Upgrading;
                    } else {
                        if (currentMode == InfoMode.Detected) {
                            // ui_GUIConnected is refreshed only here, in Detected mode, and a
                            // change alone forces a redraw even when the mode is unchanged.
                            if (!ui_connected.IsEqual(ui_GUIConnected)) {
                                ui_GUIConnected.Set(ui_connected);
                                updateUpgradeList = true;
                            }

                            if (ui_GUIConnected.IsMultiUnit()) currentMode = InfoMode.MultiUnit;
                        }
                    }
                }
            }

            // modeD is true when the mode differs from the one last drawn; the MultiUnit case
            // rebuilds its text only then.
            bool modeD = (currentUIMode != currentMode);
            if (modeD || updateUpgradeList) {
                currentUIMode = currentMode;

                // GUI status text
                string titleText = null;
                // A null title or status leaves that control untouched, and an empty status clears
                // the box. A leading '+' means the rest is appended to the text already shown.
                string statusText = null;    // as much as possible of the status text
                // Runs before the switch, so every case that reads GetUpgradeData sees the unit
                // about to be drawn.
                upgradesGUI.GetUpgradeData().newUnitInfo(ui_GUIConnected);

                switch (currentUIMode) {
                case InfoMode.Disconnected:
                    titleText = "No active serial port connection";
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);
                    break;
                case InfoMode.NotDetected:
                    titleText = "No Unit Detected";
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.DISCONNECTED);
                    // A unit that disappears while Upgrading is taken as upgraded, so the
                    // completion text below can appear.
                    unitUpgradeStatus.do_notDetected();
                    statusText = "";
                    if (unitUpgradeStatus.isCancelled()) {
                        statusText = ""
                            + " Firmware upgrade process cancelled during upgrade."
                            + "\n\n Restart your unit and try the upgrade again."
                            + "\n\n (Fast flashing red LED indicates unit running in bootloader mode)"
                            + "\n\n";
                    } else if (unitUpgradeStatus.isUpgraded()) {
                        statusText = ""
                            + " Firmware upgrade process complete."
                            + "\n\n For older units, you may have to press and hold the 'On' button and then release"
                            + " to restart playback mode"
                            + "\n\n";
                    }
                    // With no unit, the Force Single box stays enabled while both action buttons
                    // are disabled.
                    ui_checkBoxEnable(AntiTerm.MainForm.checkBox_Upgrades_ForceSingle, true);
                    ui_updateUserGuideButton();
                    ui_SetCheckButton(false, false);
                    ui_SetNowButton(false, false);
                    break;
                case InfoMode.Detected:
                    // Must run before the isCancelled and isUpgraded tests. It turns Upgrading
                    // into Upgraded when the same product ID and serial return, and resets to Idle
                    // for a different unit.
                    unitUpgradeStatus.do_detected(ui_GUIConnected);

                    titleText = BuildTitleText(shortBuildTitle: false);
                    if (ui_GUIConnected.IsRunningBootloader()) {
                        ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.BOOTLOADER);
                    } else {
                        ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.CONNECTED);
                    }

                    statusText = "";
                    if (unitUpgradeStatus.isCancelled()) {
                        statusText = " Firmware upgrade process cancelled by user.\n\n";
                    }

                    // The completion message replaces any cancelled text, and the upgrade data is
                    // reset from ui_connected.
                    if (unitUpgradeStatus.isUpgraded()) {
                        upgradesGUI.GetUpgradeData().Set(ui_connected, null, false);
                        statusText = " Firmware Upgrade Process Complete.\n\n";
                        if (ui_GUIConnected.IsRunningBootloader()) {
                            statusText += " Bootloader mode.\n\n";
                            if (ui_GUIConnected.IsCodeInvalid()) {
                                statusText += " **** Operation failed. No valid code detected. ****\n\n"
                                    + " Please retry firmware upgrade.\n\n";
                            } else {
                                statusText += " Press and hold the 'On' button for more than two seconds and release"
                                            + " to restart unit in playback mode.\n\n";
                            }
                        }
                    } else if (ui_GUIConnected.IsRunningBootloader()) {
                        statusText += " Bootloader mode - ready to perform an upgrade.\n\n";
                        if (ui_GUIConnected.IsCodeInvalid()) {
                            statusText += " No valid code detected in connected unit.\n\n Please start a firmware"
                                        + " upgrade now to load code into the unit.\n\n";
                        }
                    }

                    bool enabledUpgradeButton = true;
                    // A menu lock overrides every other text and disables both buttons. The
                    // buildUpgradeText summary is shown only when no other text was set.
                    if (ui_GUIConnected.IsMenuLocked()) {
                        enabledUpgradeButton = false;
                        statusText = " Unable to upgrade a unit that is Menu Locked.\n\n";
                    } else if (statusText.Length == 0) {
                        bool isForceSingleSelected = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
                        statusText = upgradesGUI.buildUpgradeText(isForceSingleSelected);
                    }

                    int pid = ui_GUIConnected.GetASLConfig().GetProductID();
                    // Force Single is offered only for product ID 16, the same rule under which
                    // genUpgradeURL keeps isSingle.
                    ui_checkBoxEnable(AntiTerm.MainForm.checkBox_Upgrades_ForceSingle, pid == 16);
                    ui_updateUserGuideButton();
                    ui_SetCheckButton(enabledUpgradeButton, false);
                    ui_SetNowButton(enabledUpgradeButton, false);
                    break;
                case InfoMode.Upgrading:
                    // Records the product ID and serial of the unit being upgraded, which
                    // do_detected later compares against.
                    unitUpgradeStatus.setUpgrading(ui_GUIConnected);

                    titleText = " Upgrading " + BuildTitleText(shortBuildTitle: true) + " firmware";
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);
                    ui_checkBoxEnable(AntiTerm.MainForm.checkBox_Upgrades_ForceSingle, false);
                    // The leading '+' makes these instructions get appended after the status text
                    // already shown instead of replacing it.
                    statusText = "+";
                    // Product IDs 17 and 22 share one LED text, 23 and 27 share another, and any
                    // other ID gets the default text.
                    switch (ui_GUIConnected.GetProductID()) {
                    case 17:
                    case 22:
                        statusText += ""
                        + " Programmer 'Active' blue LED will light during this firmware update and"
                        + " the 'Status' LED\n will flash green to indicate progress.\n"
                        + " When the 'Active' blue LED goes out, the update has completed.\n\n";
                        break;
                    case 23:
                    case 27:
                        statusText += ""
                            + " ElsaLix main LED will flash green during this firmware update.\n"
                            + " When the lower solid red LED goes out, the update has completed.\n\n";
                        break;
                    default:
                        statusText += ""
                        + " ElsaLix main LED will flash green during this firmware update.\n"
                        + " When the flashing becomes solid green, the update has completed.\n\n";
                        break;
                    }
                    ui_updateUserGuideButton();
                    ui_SetCheckButton(false, false);
                    ui_SetNowButton(false, false);
                    break;
                case InfoMode.UnlockMenu:
                    titleText = BuildTitleText(shortBuildTitle: false);
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);

                    statusText = ""
                        + " The menu system is currently locked.\n\n"
                        + " Please briefly press the 'On' button on the connected unit to disable the menu lock.\n\n";
                    ui_updateUserGuideButton();
                    // Enabled states are set directly, so the button captions from the previous
                    // mode are kept.
                    ui_buttonEnable(AntiTerm.MainForm.button_Upgrades_Check, false);
                    ui_buttonEnable(AntiTerm.MainForm.button_Upgrades_Now, false);
                    break;
                case InfoMode.WrongComSettings:
                    titleText = "Wrong Serial Port Settings for Upgrades";
                    ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.WARNING);

                    statusText = ""
                        + " Please use the Terminal to reconfigure the connected unit's menu port settings to:\n\n"
                        + " 115200 baud, 8 bits, no parity (the ElsaLix defaults)\n\n"
                        + " (Firmware updates require access to the bootloader which requires these fixed port settings)\n\n";
                    ui_updateUserGuideButton();
                    ui_SetCheckButton(false, false);
                    ui_SetNowButton(false, false);
                    break;
                case InfoMode.MultiUnit:
                    titleText = BuildTitleText(shortBuildTitle: false);

                    // When only the product info changed, statusText stays null, leaving both the
                    // existing status text and the banner mode as they were.
                    if (modeD) {
                        statusText = "";
                        if (ui_GUIConnected.IsRunningBootloader()) {
                            statusText = " Bootloader mode.\n\n";
                            ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.BOOTLOADER);
                        } else {
                            ui_guiTitleBanner.ui_Set(GUITitleBanner.Mode.CONNECTED);
                        }
                        statusText += " Multiple unit operation detected on the multi-unit serial port bus.\n\n";

                        // Completion replaces the multi-unit text built just above.
                        if (unitUpgradeStatus.isUpgraded()) {
                            statusText = " Firmware Upgrade Process Complete.\n\n";
                        } else if (ui_GUIConnected.IsCodeInvalid()) {
                            statusText += " No valid code detected in one or more connected units.\n\n"
                                + " Please start a firmware upgrade now to load valid code into the connected units.\n\n";
                        }
                    }

                    ui_updateUserGuideButton();
                    ui_checkBoxEnable(AntiTerm.MainForm.checkBox_Upgrades_ForceSingle, false);
                    ui_SetCheckButton(true, true);
                    ui_SetNowButton(true, true);
                    break;
                }

                if (titleText != null) {
                    ui_guiTitleBanner.ui_SetText(titleText);
                }

                if (statusText != null) {
                    // Example: the box shows "A\n" and statusText is "+B", so the box becomes
                    // "A\nB".
                    if ((statusText.Length != 0) && (statusText[0] == '+')) {
                        statusText = AntiTerm.MainForm.richTextBox_Upgrades_Status.Text
                                        + statusText.Substring(1);
                    }
                    AntiTerm.MainForm.richTextBox_Upgrades_Status.Text = statusText;
                    // Moves the caret to the end and scrolls, so the newest lines stay visible.
                    AntiTerm.MainForm.richTextBox_Upgrades_Status.SelectionStart = statusText.Length;
                    AntiTerm.MainForm.richTextBox_Upgrades_Status.ScrollToCaret();
                }
            }
        }
        
        /// <summary>
        /// The button is enabled only when UserGuides returns a URL, the drawn mode is one listed
        /// in isModeUserGuide, the upgrade data reports no unit change and the menu is not locked.
        /// Visibility uses the same test minus the menu lock and also needs a nonzero product ID,
        /// so a menu-locked unit shows a visible but disabled button.
        /// </summary>
        public void ui_updateUserGuideButton() {
            bool isForceSingleSelected = AntiTerm.MainForm.checkBox_Upgrades_ForceSingle.Checked;
            bool hasUserGuide = (UserGuides.GetUserGuideURL(ui_GUIConnected, isForceSingleSelected, URLStore.URL_ACCESS.UPGRADE) != null);
            if (!isModeUserGuide()) {
                hasUserGuide = false;
            }

            UpgradeData upgradeData = upgradesGUI.GetUpgradeData();
            if (upgradeData.IsUnitChanged()) {
                hasUserGuide = false;       // no user guide available till the fw link is created
            }

            bool deviceExists = hasUserGuide;
            if (ui_GUIConnected.GetASLConfig().GetProductID() == 0) {
                deviceExists = false;
            }

            if (isModeMenuLocked()) {
                hasUserGuide = false;
            }

            Button ui_userGuideButton = AntiTerm.MainForm.button_Upgrades_OpenUserGuide;
            if (ui_userGuideButton.Enabled != hasUserGuide) {
                ui_userGuideButton.Enabled = hasUserGuide;
            }
            if (ui_userGuideButton.Visible != deviceExists) {
                ui_userGuideButton.Visible = deviceExists;
            }

            // Image 0 marks a warning from the upgrade data; -1 shows no image.
            int imageIndex = (upgradeData.GetWarning() != null) ? 0 : -1;
            if (ui_userGuideButton.ImageIndex != imageIndex) {
                ui_userGuideButton.ImageIndex = imageIndex;
            }
        }

        /// <summary>
        /// Builds "&lt;name&gt;[_OEM] &lt;config&gt;"; a multi-unit adds a serial range when
        /// available and ", Multi-unit". The long form adds the version, a menu-lock note and a
        /// bootloader note. The range is shown only for a valid multi-unit config covering more
        /// than one unit; otherwise the plain config is used.
        /// </summary>
        private string BuildTitleText(bool shortBuildTitle) {
            StringBuilder sb = new StringBuilder();

            sb.Append(ui_GUIConnected.GetUnitName());

            if (ui_GUIConnected.GetASLOptions().IsOEM()) {
                sb.Append("_OEM");
            }

            sb.Append(" ");
            if (ui_GUIConnected.IsMultiUnit()) {

                // The start serial is set on a new ASLConfig built from the unit's config rather
                // than on the unit's own.
                ASLConfig multiUnitSerialNumber = new ASLConfig(ui_GUIConnected.GetASLConfig());
                ASLConfigMultiUnit multiUnitZENDADOR = ui_GUIConnected.GetASLConfigMultiUnit();
                if ((multiUnitZENDADOR != null) && multiUnitZENDADOR.IsValid() && (multiUnitZENDADOR.Size() > 1)) {
                    multiUnitSerialNumber.SetSerialNumber(multiUnitZENDADOR.GetStart());
                    sb.Append(multiUnitSerialNumber.ToString());
                    if (multiUnitZENDADOR.Size() > 1) {
                        sb.Append('-');
                        string snString = multiUnitZENDADOR.GetEnd().ToString();
                        // Pads the end serial to at least three digits: 7 becomes "007", while
                        // 1234 is left as is.
                        while (snString.Length < 3) {
                            snString = '0' + snString;
                        }
                        sb.Append(snString);
                    }
                } else {
                    sb.Append(ui_GUIConnected.GetASLConfig().ToString());
                }
                sb.Append(", Multi-unit");
            } else {
                sb.Append(ui_GUIConnected.GetASLConfig().ToString());
            }

            if (shortBuildTitle == false) {
                // The menu-lock note is appended only alongside a valid version.
                if (ui_GUIConnected.GetASLVersion().IsValid()) {
                    sb.Append(",  V");
                    sb.Append(ui_GUIConnected.GetASLVersion().ToString());
                    if (ui_GUIConnected.IsMenuLocked()) {
                        sb.Append(",  Menu Locked");
                    }
                }
                if (ui_GUIConnected.IsRunningBootloader()) {
                    sb.Append("  (Bootloader mode)");
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Picks the single or multi-unit caption, writes it only when it differs, then sets the
        /// enabled state.
        /// </summary>
        private void ui_SetCheckButton(bool enabled, bool multiUnit) {
            string buttonText = "Check connected unit for upgrade";
            if (multiUnit) {
                buttonText = "Check multiple units for upgrade";
            }
            Button ui_button = AntiTerm.MainForm.button_Upgrades_Check;
            if (ui_button.Text.Equals(buttonText) == false) {
                ui_button.Text = buttonText;
            }
            ui_buttonEnable(ui_button, enabled);
        }
        private void ui_SetNowButton(bool enabled, bool multiUnit) {
            string buttonText = "Modify connected unit firmware now";
            if (multiUnit) {
                buttonText = "Modify all multi-unit firmware now";
            }
            Button ui_button = AntiTerm.MainForm.button_Upgrades_Now;
            if (ui_button.Text.Equals(buttonText) == false) {
                ui_button.Text = buttonText;
            }
            ui_buttonEnable(ui_button, enabled);
        }
        /// <summary>
        /// Each of these helpers writes Enabled only when it differs from the wanted value.
        /// </summary>
        private void ui_checkBoxEnable(CheckBox cb, bool enabled) {
            if (cb.Enabled != enabled) cb.Enabled = enabled;
        }
        private void ui_buttonEnable(Button but, bool enabled) {
            if (but.Enabled != enabled) but.Enabled = enabled;
        }
        private void ui_labelEnable(Label lb, bool enabled) {
            if (lb.Enabled != enabled) lb.Enabled = enabled;
        }
        private void ui_ComboBoxEnable(ComboBox cb, bool enabled) {
            if (cb.Enabled != enabled) cb.Enabled = enabled;
        }

        private enum InfoMode {
            Disconnected,     // not connected to a serial port
            NotDetected,      // not detected any unit
            Detected,         // unit detected and correct settings
            Upgrading,        // detected and upgrading
            UnlockMenu,       // still locked
            WrongComSettings, // insufficient to run the bootloader
            MultiUnit         // multi-unit detected
        }

        private UpgradesGUI upgradesGUI;
        private GUITitleBanner ui_guiTitleBanner;

        /// <summary>
        /// Stored copy of the last info passed to newInfo, returned by GetUnitInfo.
        /// </summary>
        private UnitInfo unitInfo = new UnitInfo();

        /// <summary>
        /// currentMode is the mode decided by newInfo and ui_Update; currentUIMode is the one last
        /// drawn, and a difference between them triggers a redraw.
        /// </summary>
        private InfoMode currentMode = InfoMode.NotDetected;
        private InfoMode currentUIMode = InfoMode.NotDetected;

        /// <summary>
        /// Tracks one upgrade. It moves from Idle to Upgrading, which records the product ID and
        /// serial, then to Upgraded or Cancelled. The last two fall back to Idle once their timeout
        /// has passed.
        /// </summary>
        private class UnitUpgradeStatus {
            /// <summary>
            /// Timeouts are compared with differences of ASLUtils.CurrentTimeMillis readings: 10000
            /// for cancelled, 15000 for upgraded.
            /// </summary>
            private static long CANCELLED_TIMEOUT = 10000L;
            private static long UPGRADED_TIMEOUT  = 15000L;

            public UnitUpgradeStatus() {
                upgradeState = UpgradeState.Idle;
            }
            public void do_detected(ASLProductInfo productInfo) {
                ASLConfig config = productInfo.GetASLConfig();
                // A different unit resets to Idle, dropping any Upgraded or Cancelled notice left
                // by the previous one.
                if (config.GetProductID() != productID)     { setIdle();  return; }
                if (config.GetSerialNumber() != serialNumber) { setIdle();  return; }
                if (isUpgrading()) {
                    setUpgraded();
                }
            }
            /// <summary>
            /// Any disappearance during an upgrade counts as completion, since there is no unit
            /// identity left to compare.
            /// </summary>
            public void do_notDetected() {
                if (isUpgrading()) {
                    setUpgraded();
                }
            }
            public void setIdle() {
                upgradeState = UpgradeState.Idle;
            }
            public void setUpgrading(ASLProductInfo productInfo) {
                ASLConfig config = productInfo.GetASLConfig();
                productID    = config.GetProductID();
                serialNumber = config.GetSerialNumber();
                upgradeState = UpgradeState.Upgrading;
            }
            public void setUpgraded()  {
                upgradeState = UpgradeState.Upgraded;
                upgradedTimestamp = ASLUtils.CurrentTimeMillis();
            }
            public void setCancelled() {
                upgradeState = UpgradeState.Cancelled;
                cancelledTimestamp = ASLUtils.CurrentTimeMillis();
            }
            public bool isIdle() {
                return (upgradeState == UpgradeState.Idle) ? true : false;
            }
            public bool isUpgrading() {
                return (upgradeState == UpgradeState.Upgrading) ? true : false;
            }
            /// <summary>
            /// Querying can change state. Example: setUpgraded at 1000 and a query at 16001 gives
            /// 15001 &gt; 15000, so the status drops to Idle and this returns false.
            /// </summary>
            public bool isUpgraded() {
                if (upgradeState == UpgradeState.Upgraded) { // upgraded indication will time out
                    if ((ASLUtils.CurrentTimeMillis() - upgradedTimestamp) > UPGRADED_TIMEOUT) {
                        setIdle();
                    }
                }
                return (upgradeState == UpgradeState.Upgraded) ? true : false;
            }
            public bool isCancelled() {
                // Same expiry rule as isUpgraded, using CANCELLED_TIMEOUT and the cancellation
                // time.
                if (upgradeState == UpgradeState.Cancelled) { // cancellation indication will time out
                    if ((ASLUtils.CurrentTimeMillis() - cancelledTimestamp) > CANCELLED_TIMEOUT) {
                        setIdle();
                    }
                }
                return (upgradeState == UpgradeState.Cancelled) ? true : false;
            }

            private enum UpgradeState { Idle, Upgrading, Upgraded, Cancelled }
            private int productID;
            private int serialNumber;
            private UpgradeState upgradeState;

            private long cancelledTimestamp;
            private long upgradedTimestamp;
        };
        private UnitUpgradeStatus unitUpgradeStatus = new UnitUpgradeStatus();

        /// <summary>
        /// ui_connected holds the latest product info from newInfo; ui_GUIConnected is the copy the
        /// controls were drawn from, updated only in ui_Update's Detected branch.
        /// </summary>
        private ASLProductInfo ui_connected     = new ASLProductInfo();
        private ASLProductInfo ui_GUIConnected  = new ASLProductInfo();
    };
};
