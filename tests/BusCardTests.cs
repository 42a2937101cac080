using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Multiple Unit card run from its side-menu button against the unit stand-in playing
    /// units 1 and 2 on one bus.
    /// </summary>
    [Collection("App")]
    public class BusCardTests
    {
        readonly App app;
        /// <summary>
        /// The App instance is the xunit collection fixture shared by every class in the "App"
        /// collection, and tests in one collection run one at a time, so only one test drives the
        /// window at once.
        /// </summary>
        public BusCardTests(App app) { this.app = app; }

        /// <summary>Starts two units, connects and opens the card; returns once both show.</summary>
        Unit Open(string args)
        {
            var unit = new Unit("--units 1,2 --verbose " + args);
            // If connecting, clicking or waiting fails, the catch leaves the card and disposes the
            // unit before rethrowing, because the caller's using statement never receives the
            // unit.
            try
            {
                app.Connect(unit.Port);
                app.Click("sideMenuButton_ZENDADORBus");
                // Cell returns "" while the tab or its heading is missing, so this wait also
                // covers the Version tab being built; the unit's log goes into the failure
                // message.
                Assert.True(App.WaitFor(() => Cell("Version", 1, "S/N") != "" && Cell("Version", 2, "S/N") != ""),
                    "units not shown\n" + unit.Log);
                return unit;
            }
            catch
            {
                Leave();
                unit.Dispose();
                throw;
            }
        }

        void Leave() => app.Click("sideMenuButton_Terminal");

        /// <summary>
        /// Tab texts in their shown order, read from every page, including pages that are not
        /// BusGUI_Tab.
        /// </summary>
        List<string> TabNames() => app.Ui(() => app.Form.tabControl_bus.TabPages.Cast<TabPage>().Select(p => p.Text).ToList());

        /// <summary>
        /// Returns null while no BusGUI_Tab has this name.
        /// </summary>
        BusGUI_Tab Tab(string name) => app.Ui(() => app.Form.tabControl_bus.TabPages.OfType<BusGUI_Tab>().FirstOrDefault(t => t.GetTabName() == name));

        /// <summary>Selects a tab as a click on it does.</summary>
        void Select(string name)
        {
            // The wait first makes a missing tab fail with its own name, rather than setting
            // SelectedTab from a null lookup.
            Assert.True(App.WaitFor(() => Tab(name) != null), "no tab " + name);
            app.Ui(() => app.Form.tabControl_bus.SelectedTab = Tab(name));
        }

        /// <summary>The shown text of a unit's cell under a heading, "" while empty.</summary>
        string Cell(string tab, int address, string heading) => app.Ui(() =>
        {
            var t = app.Form.tabControl_bus.TabPages.OfType<BusGUI_Tab>().FirstOrDefault(x => x.GetTabName() == tab);
            int col = t == null ? -1 : t.GetHeadingIndex(heading);
            // Row is address - 1 and the column comes from the heading, so Cell("Version", 2,
            // "S/N") reads row 1; a negative heading index gives "".
            return col < 0 ? "" : t.GetTableData(address - 1, col);
        });

        /// <summary>Waits for both units' cells under a heading to show the given texts.</summary>
        void Shows(Unit unit, string tab, string heading, string unit1, string unit2)
        {
            if (!App.WaitFor(() => Cell(tab, 1, heading) == unit1 && Cell(tab, 2, heading) == unit2))
                Assert.Fail(tab + "/" + heading + ": " + Cell(tab, 1, heading) + " | " + Cell(tab, 2, heading) + ", shown tab " +
                    app.Ui(() => app.Form.tabControl_bus.SelectedTab?.Text) + "\n" + string.Join("\n", unit.Log.Split('\n').Skip(Math.Max(0, unit.Log.Split('\n').Length - 20))));
        }

        /// <summary>
        /// Searches only the selected tab's controls, depth first, for an exact Text match, so
        /// callers select the tab first; First throws when nothing matches.
        /// </summary>
        T OnTab<T>(string text) where T : Control => app.Ui(() =>
            All(app.Form.tabControl_bus.SelectedTab).OfType<T>().First(c => c.Text == text));

        /// <summary>
        /// Yields each control before its children, recursing through the whole tree under c.
        /// </summary>
        static IEnumerable<Control> All(Control c)
        {
            foreach (Control x in c.Controls)
            {
                yield return x;
                foreach (var y in All(x))
                    yield return y;
            }
        }

        /// <summary>Waits for the unit to log a received frame (without its checksum) whose body starts so.</summary>
        static bool Got(Unit unit, string body) => App.WaitFor(() => unit.Log.Contains("<- " + body));

        /// <summary>
        /// Trimmed, so a message with padding compares equal to its plain text.
        /// </summary>
        string Status => app.Ui(() => app.Form.label_bus_message.Text.Trim());

        /// <summary>Clicks a button that opens a modal window; returns the window once shown.</summary>
        Form ClickToOpen(Button button, Func<Form, bool> which)
        {
            // Posted with BeginInvoke because a click that shows a modal window does not return
            // until that window closes; this thread must go on to find the window.
            app.Form.BeginInvoke((Action)(() => button.PerformClick()));
            Form shown = null;
            // The lambda keeps the first open form that matches 'which' in shown, so the loop ends
            // with it.
            Assert.True(App.WaitFor(() => (shown = app.Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(which))) != null), "window not shown");
            return shown;
        }

        /// <summary>Answers the confirmation box as the user does, by its button.</summary>
        void Answer(Button button, string answer)
        {
            // The box is found by its form type name, leaving out the main window.
            var box = ClickToOpen(button, f => f != app.Form && f.GetType().Name == "MessageBoxForm");
            // '&' is stripped because WinForms button texts mark access keys with it, so "&Yes"
            // matches "Yes".
            app.Ui(() => All(box).OfType<Button>().First(b => b.Text.Replace("&", "") == answer).PerformClick());
            // Waits until the box is hidden, so the next step does not overlap it.
            Assert.True(App.WaitFor(() => app.Ui(() => !box.Visible)));
        }

        [Fact]
        public void HeadingsBuildTabsAndTheChosenTabIsPolledAndScaled()
        {
            using (var unit = Open("--product 22"))
                try
                {
                    // The tab count is waited for first, and the failure shows the names present
                    // so far; the exact order is then checked.
                    Assert.True(App.WaitFor(() => TabNames().Count == 13), string.Join(",", TabNames()));
                    Assert.Equal(new[] { "Version", "Errors", "Test", "Results", "Measurements", "Limits", "ADC", "DIO", "Env", "Ports", "RTC", "Hardware", "Mode" }, TabNames());
                    Assert.Equal("ElsaLixPrgPro", Cell("Version", 1, "Product"));
                    Assert.Equal("101", Cell("Version", 2, "S/N"));
                    // Address 3 has no unit, so its row stays empty.
                    Assert.Equal("", Cell("Version", 3, "S/N"));

                    // Selecting Measurements starts polling it: both addresses get #MEA frames,
                    // and the values are scaled for display, 3V3 as volts with three decimals and
                    // iMenu as whole milliamps.
                    Select("Measurements");
                    Shows(unit, "Measurements", "PID", "ElsaLixPro", "ElsaLixPro");
                    Assert.Matches(@"^3\.\d{3}V$", Cell("Measurements", 2, "3V3"));
                    Assert.Matches(@"^\d+mA$", Cell("Measurements", 1, "iMenu"));
                    Assert.True(Got(unit, "#MEA,1") && Got(unit, "#MEA,2"));
                }
                finally { Leave(); }
        }

        [Fact]
        public void CommandLineSendsAndEmergencyStopReachesEveryUnit()
        {
            using (var unit = Open("--product 22"))
                try
                {
                    // The text has a leading space and a lower-case command word, and the status
                    // expects "#MOD,2,Record", with the space trimmed, the word upper-cased and
                    // '#' in front.
                    app.Ui(() => app.Form.textBox_bus_aslcmd.Text = " mod,2,Record");
                    app.Click("button_bus_send");
                    Assert.Equal("Command Sent: #MOD,2,Record", Status);
                    Select("Mode");
                    // Only address 2 was told to record, so unit 1 stays in Menu.
                    Shows(unit, "Mode", "Operating Mode", "Menu", "Record");

                    Assert.True(app.Ui(() => app.Form.button_bus_estop.Visible));
                    app.Click("button_bus_estop");
                    Assert.Equal("Emergency Stop Request Sent.", Status);
                    // The emergency stop goes to address 0, and both units then show error code 5.
                    Assert.True(Got(unit, "#!!!,0"));
                    Select("Errors");
                    Shows(unit, "Errors", "Error Code", "5", "5");
                }
                finally { Leave(); }
        }

        [Fact]
        public void ModeTabSetsAllUnitsAndConnectOpensOneUnitsMenu()
        {
            using (var unit = Open(""))
                try
                {
                    Select("Mode");
                    // With no product option, both units start in Playback Menu, and Record sets
                    // both.
                    Shows(unit, "Mode", "Operating Mode", "Playback Menu", "Playback Menu");
                    app.Ui(() => OnTab<Button>("Record").PerformClick());
                    Shows(unit, "Mode", "Operating Mode", "Record", "Record");
                    app.Ui(() => OnTab<Button>("Playback").PerformClick());
                    Assert.StartsWith("ERROR: Data Playback not available", Status);
                    app.Ui(() => OnTab<Button>("Playback Menu").PerformClick());
                    Shows(unit, "Mode", "Operating Mode", "Playback Menu", "Playback Menu");
                    Assert.DoesNotContain("<- #MOD,0,PLAYBACK\n", unit.Log);
                    // From Playback Menu the request is sent to address 0, and the units still
                    // show Playback Menu afterwards.
                    app.Ui(() => OnTab<Button>("Playback").PerformClick());
                    Assert.Equal("Data Playback Requested.", Status);
                    Assert.True(Got(unit, "#MOD,0,PLAYBACK\n"));
                    Shows(unit, "Mode", "Operating Mode", "Playback Menu", "Playback Menu");

                    // The Mode tab's per-unit button named "2" switches the app to the terminal
                    // card, sends #CON,2,MENU and shows unit 2's banner with serial 101.
                    app.Ui(() => All(Tab("Mode")).OfType<BusGUI_ControlButton>().First(b => b.Name == "2").PerformClick());
                    Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_TERMINAL));
                    Assert.True(Got(unit, "#CON,2,MENU"));
                    Assert.True(App.WaitFor(() => app.Ui(() => AntiTerm.TermPanel.ToString()).Contains("Serial number ZENDADOR/23/101")));
                }
                finally { Leave(); }
        }

        [Fact]
        public void LimitTypeAndPortModeChooseWhatIsPolled()
        {
            using (var unit = Open("--product 22"))
                try
                {
                    Select("Limits");
                    // Limits start on the Max values; choosing Min changes the shown 3V3 limit and
                    // sends #GLM,2,MIN.
                    Shows(unit, "Limits", "3V3", "3.465V", "3.465V");
                    app.Ui(() => OnTab<RadioButton>("Min").Checked = true);
                    Shows(unit, "Limits", "3V3", "3.135V", "3.135V");
                    Assert.True(Got(unit, "#GLM,2,MIN"));

                    Select("Ports");
                    Shows(unit, "Ports", "Ch2 Port", "115200", "115200");
                    // The Multi-unit radio shows that port type; PBMenu sends #COM,1,PBMENU, after
                    // which Port Type reads RS232 and Ch2 Port reads "-".
                    app.Ui(() => OnTab<RadioButton>("Multi-unit").Checked = true);
                    Shows(unit, "Ports", "Port Type", "Multi-unit", "Multi-unit");
                    app.Ui(() => OnTab<RadioButton>("PBMenu").Checked = true);
                    Shows(unit, "Ports", "Port Type", "RS232", "RS232");
                    Shows(unit, "Ports", "Ch2 Port", "-", "-");
                    Assert.True(Got(unit, "#COM,1,PBMENU"));
                }
                finally { Leave(); }
        }

        [Fact]
        public void MediaEraseAndRecoverAskFirst()
        {
            var image = new MediaImage();
            // Single-channel sessions of 700 and 100 bytes: the first takes 508 - 41 = 467 bytes
            // beside its header, then 233 in a second sector; the second fits in one. The same
            // file serves both units.
            image.Sessions.Add(new MediaImage.Session { Ch1 = new byte[700] });
            image.Sessions.Add(new MediaImage.Session { Ch1 = new byte[100] });
            string path = image.Write(Path.Combine(App.Home, "bus-media.img"));
            using (var unit = Open("--image " + path + "," + path))
                try
                {
                    Select("Media");
                    Shows(unit, "Media", "Sessions", "2", "2");
                    // Answering No leaves the status empty, and the single ERASE line checked at
                    // the end shows that No sent nothing and that Recover sent no erase.
                    Answer(OnTab<Button>("Erase"), "No");
                    Assert.Equal("", Status);
                    Answer(OnTab<Button>("Erase"), "Yes");
                    Assert.True(App.WaitFor(() => Status == "Erase all media requested"));
                    Shows(unit, "Media", "Sessions", "0", "0");
                    Answer(OnTab<Button>("Recover"), "Yes");
                    Shows(unit, "Media", "Sessions", "2", "2");
                    Assert.Single(unit.Log.Split('\n'), l => l.Contains("<- #ERA,0,ERASE"));
                }
                finally { Leave(); }
        }

        [Fact]
        public void RtcTabSetsEveryClockFromThePc()
        {
            using (var unit = Open("--clock-offset 200000"))
                try
                {
                    Select("RTC");
                    Assert.True(App.WaitFor(() => Cell("RTC", 2, "Date and Time").StartsWith(DateTime.UtcNow.AddSeconds(200000).ToString("dd-MMM-yyyy"))));
                    var utc = OnTab<CheckBox>("UTC");
                    // IsUTC is read through a static call, so the original setting is kept and put
                    // back at the end.
                    bool wasUtc = AntiTerm.IsUTC();
                    app.Ui(() => utc.Checked = !wasUtc);
                    Assert.Equal(!wasUtc, AntiTerm.IsUTC());
                    app.Ui(() => utc.Checked = true);
                    // before and after bracket the click, so the sent minute matches one of them
                    // even if the minute rolls over during it; the frame goes to address 0.
                    var before = DateTime.UtcNow;
                    app.Ui(() => OnTab<Button>("Set date and time").PerformClick());
                    var after = DateTime.UtcNow;
                    Assert.Equal("Setting connected units to UTC Date and Time from PC", Status);
                    Assert.True(App.WaitFor(() => unit.Log.Contains("<- #RTC,0,0," + before.ToString("dd-MMM-yyyy HH:mm")) ||
                        unit.Log.Contains("<- #RTC,0,0," + after.ToString("dd-MMM-yyyy HH:mm"))), unit.Log);
                    // Both units then read the PC's current UTC hour.
                    Assert.True(App.WaitFor(() => Cell("RTC", 1, "Date and Time").StartsWith(DateTime.UtcNow.ToString("dd-MMM-yyyy HH")) &&
                        Cell("RTC", 2, "Date and Time").StartsWith(DateTime.UtcNow.ToString("dd-MMM-yyyy HH"))));
                    app.Ui(() => utc.Checked = wasUtc);
                }
                finally { Leave(); }
        }

        [Fact]
        public void ShowTestTabOnTheErrorsTabOpensTheTestTab()
        {
            using (var unit = Open("--product 22"))
                try
                {
                    Select("Errors");
                    // The button selects the Test tab, and polling then sends #TST,2.
                    app.Ui(() => OnTab<Button>("Show Test Tab").PerformClick());
                    Assert.Equal("Test", app.Ui(() => app.Form.tabControl_bus.SelectedTab.Text));
                    Assert.True(Got(unit, "#TST,2"));
                }
                finally { Leave(); }
        }

        [Fact]
        public void ProductionTestTargetAndRuns()
        {
            // The three supported products fill the combo after its placeholder, so four items are
            // waited for.
            using (var unit = Open("--product 22 --supported 16,23,27"))
                try
                {
                    Select("Test");
                    var combo = OnTab<ComboBox>("Target Product...");
                    Assert.True(App.WaitFor(() => app.Ui(() => combo.Items.Count) == 4));
                    Assert.Equal(new[] { "Target Product...", "ElsaLix", "ElsaLixPro", "ElsaLixPro2" }, app.Ui(() => combo.Items.Cast<string>().ToArray()));
                    // Index 3 picks the third product; after the request is sent, the combo goes
                    // back to its placeholder at index 0.
                    app.Ui(() => combo.SelectedIndex = 3);
                    Assert.Equal("Production Test Target Requested: ElsaLixPro2", Status);
                    Shows(unit, "Test", "Target Product", "ElsaLixPro2", "ElsaLixPro2");
                    Assert.Equal(0, app.Ui(() => combo.SelectedIndex));

                    // Full Function sends #TST,0,FULL,2 and switches to Errors, where each unit's
                    // error code shows -1 and then 10.
                    app.Ui(() => OnTab<Button>("Full Function").PerformClick());
                    Assert.True(Got(unit, "#TST,0,FULL,2"));
                    Assert.Equal("Errors", app.Ui(() => app.Form.tabControl_bus.SelectedTab.Text));
                    Shows(unit, "Errors", "Error Code", "-1", "-1");
                    Shows(unit, "Errors", "Error Code", "10", "10");

                    Select("Test");
                    // Run Function also switches to Errors, and the Test tab then shows Pass for
                    // both units.
                    app.Ui(() => OnTab<Button>("Run Function").PerformClick());
                    Assert.True(Got(unit, "#TST,0,RUNFN,2"));
                    Assert.Equal("Errors", app.Ui(() => app.Form.tabControl_bus.SelectedTab.Text));
                    Select("Test");
                    Shows(unit, "Test", "Test State", "Pass", "Pass");
                }
                finally { Leave(); }
        }

        [Fact]
        public void SetupDialogSendsEachUnitItsSerialNumberFeaturesAndOptions()
        {
            using (var unit = Open("--product 22"))
                try
                {
                    Select("Test");
                    Shows(unit, "Test", "Target Product", "ElsaLixPro", "ElsaLixPro");
                    var dialog = (TestTargetSetup)ClickToOpen(OnTab<Button>("Setup"), f => f is TestTargetSetup);
                    // Controls are searched by name through the whole dialog; the serial number
                    // boxes are named by bus address, and only addresses 1 and 2, which have
                    // units, are enabled.
                    Control Find(string name) => app.Ui(() => dialog.Controls.Find(name, true).First());
                    var sn1 = (TextBox)Find("1");
                    app.Ui(() => Assert.Equal("Test Target: ElsaLixPro", dialog.label_targetgui_title.Text));
                    app.Ui(() => Assert.True(sn1.Enabled && Find("2").Enabled && !Find("3").Enabled));

                    // Use with no serial number is refused with a message naming the first
                    // address.
                    app.Ui(() => ((Button)Find("button_targetgui_use")).PerformClick());
                    app.Ui(() => Assert.Equal("No valid serial number entered for Bus Address 1", Find("label_targetgui_message").Text));

                    app.Ui(() =>
                    {
                        sn1.Text = "500";
                        // OnKeyDown is protected, so reflection calls it with Return, as the key
                        // would; unit 2's box is then filled with the next number, 501.
                        typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
                            .Invoke(sn1, new object[] { new KeyEventArgs(Keys.Return) });
                        ((CheckBox)Find("O")).Checked = true;
                        ((CheckBox)Find("Pwr")).Checked = false;
                    });
                    Assert.Equal("501", app.Ui(() => Find("2").Text));
                    app.Ui(() => ((Button)Find("button_targetgui_use")).PerformClick());
                    Assert.True(App.WaitFor(() => app.Ui(() => !dialog.Visible)));

                    // Each unit gets its own serial number with the same feature "O" and option
                    // string, in which Pwr is N after the box was unchecked.
                    string options = "\"Pwr=N,Prg=Y,Menu=Y,iMenu=Y,RTC=Y,RTSCTS=Y,DIN=Y,ADC=Y,PDown=Y,BatBackup=N\"";
                    Assert.True(Got(unit, "#TST,1,23,500,O," + options));
                    Assert.True(Got(unit, "#TST,2,23,501,O," + options));
                    Shows(unit, "Test", "Target S/N", "500", "501");
                    Assert.Equal("O", Cell("Test", 2, "Features"));
                }
                finally { Leave(); }
        }
    }
}
