using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    [Collection("App")]
    public class UpgradesTests
    {
        readonly App app;
        public UpgradesTests(App app) { this.app = app; }

        /// <summary>
        /// Read through app.Ui on each call, so WaitFor can poll it while a job is writing.
        /// </summary>
        string Status => app.Ui(() => app.Form.richTextBox_Upgrades_Status.Text);

        /// <summary>Connects to the unit and opens the Upgrades card; true once the unit is shown there.</summary>
        bool OpenUpgrades(Unit unit)
        {
            // Connecting comes first: the Check button is only expected to turn enabled after the
            // card has read the connected unit.
            app.Connect(unit.Port);
            app.Click("sideMenuButton_Upgrades");
            // False if the button is still disabled when WaitFor gives up.
            return App.WaitFor(() => app.Ui(() => app.Form.button_Upgrades_Check.Enabled));
        }

        [Fact]
        public void CheckShowsCurrentAndAvailableVersionWithWarnings()
        {
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product 23 --serial 100 --version v3.01"))
            {
                server.Add("PID_23_V3.02.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.02", 40, false));
                server.Add("warnings.txt", "23 3.02 needs bootloader v3.10, erases the card\n");
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                // The unit reports v3.01 and the label shows "V3.1", so the card shortens the
                // version (3.02 shows as V3.2 below).
                Assert.Equal("ElsaLixPro ZENDADOR/23/100,  V3.1", app.Ui(() => app.Form.label_Upgrades_UnitInfo.Text));
                app.Click("button_Upgrades_Check");
                Assert.True(App.WaitFor(() => Status.Contains("for upgrade")), Status);
                // The warning line for product 23 and version 3.02 is split at its comma into two
                // items, and the second keeps the space that followed the comma.
                Assert.Contains(" Version V3.2 is available to ZENDADOR/23/100 for upgrade\n\n >> Upgrade warnings:\n    - needs bootloader v3.10\n    -  erases the card", Status);
            }
        }

        /// <summary>
        /// Goes through three replies that the upgrade cannot use, and checks both the status box
        /// and the status-line message for each.
        /// </summary>
        [Fact]
        public void ServerRepliesWithoutUsableDataAreReported()
        {
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product 23 --serial 100 --version v3.01 --verbose"))
            {
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                app.Click("button_Upgrades_Check");
                Assert.True(App.WaitFor(() => Status.Contains(" Error: Unknown product ID 23")), Status);
                Assert.Equal("Upgrade check error", StatusMessage.Get());

                // A file exists only under the "23s" name, so a new check is expected to find no
                // version for product 23.
                server.Add("PID_23s_V3.05.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.05", 40, false));
                app.Click("button_Upgrades_Check");
                Assert.True(App.WaitFor(() => Status.Contains(" No version information available")), Status);

                server.Add("PID_23_V3.02.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.02", 5, false));
                // The confirmation box is answered Yes. The five-record image is expected to be
                // reported as missing upgrade data.
                app.ClickAndAnswer("button_Upgrades_Now", "Yes");
                Assert.True(App.WaitFor(() => Status.Contains(" Error: Upgrade data missing from download")), Status);
                Assert.Equal("Firmware upgrade error", StatusMessage.Get());
                // After the failure the program must be idle again. No #BLR in the unit's log
                // shows the bootloader restart was never sent.
                Assert.Equal(AntiTerm.BusyState.NOT_BUSY, AntiTerm.GetBusyState());
                Assert.DoesNotContain("#BLR", unit.Log);
            }
        }

        /// <summary>
        /// Runs the whole upgrade for a product with a card and for a menu-only one. The unit
        /// writes the image it received into the folder given by --firmware-out.
        /// </summary>
        [Theory]
        [InlineData(23, "ElsaLixPro", "PID_23_V3.02.txt")]
        [InlineData(16, "ElsaLix", "PID_16_V3.02.txt")]       // a menu-only product
        public void UpgradeNowSendsTheFirmwareThroughTheBootloader(int pid, string product, string file)
        {
            // A new folder for each run, so an image stored by an earlier case cannot match.
            var stored = Path.Combine(App.Home, "unit-fw-" + Guid.NewGuid().ToString("N"));
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product " + pid + " --serial 100 --version v3.01 --firmware-out " + stored))
            {
                string firmware = UpgradeServer.Firmware(product, "v3.02", 40, false);
                server.Add(file, firmware);
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                app.ClickAndAnswer("button_Upgrades_Now", "Yes");
                // Allows 20 s for the 40-record transfer; a failure shows the unit's log as well.
                Assert.True(App.WaitFor(() => Status.Contains("Firmware Upgrade Process Complete"), 20000), Status + "\n" + unit.Log);
                // The label changing to V3.2 shows the program has read the new version from the
                // restarted unit.
                Assert.True(App.WaitFor(() => app.Ui(() => app.Form.label_Upgrades_UnitInfo.Text).Contains("V3.2")), app.Ui(() => app.Form.label_Upgrades_UnitInfo.Text) + "\n" + Status + "\n" + unit.Log);
                // Only the text from #BLH onward is expected in the stored file, named after the
                // version: the restart frame is not part of the stored image.
                Assert.Equal(firmware.Substring(firmware.IndexOf("#BLH")), File.ReadAllText(Path.Combine(stored, "v3.02.txt")));
            }
        }

        /// <summary>
        /// With the BL6 remark in the firmware, the image is expected at 921600 baud with a return
        /// to 115200 afterwards. The unit and the status line must both see the two speeds in that
        /// order.
        /// </summary>
        [Fact]
        public void UpgradeNowOnBL6ChangesBaudForTheImage()
        {
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product 23 --serial 100 --version v3.01 --verbose"))
            {
                server.Add("PID_23_V3.02.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.02", 40, true));
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                // Seen wraps the whole upgrade, because both port settings have been overwritten
                // by the time the job ends.
                var seen = Seen("statusLineLabel_ComSettings", () =>
                {
                    app.ClickAndAnswer("button_Upgrades_Now", "Yes");
                    Assert.True(App.WaitFor(() => app.Ui(() => app.Form.label_Upgrades_UnitInfo.Text).Contains("V3.2"), 20000), Status + "\n" + unit.Log);
                });
                Assert.Contains("unit 1 baud 921600\nunit: unit 1 baud 115200", unit.Log);
                Assert.Equal(new[] { unit.Port + ":921600,n,8,1", unit.Port + ":115200,n,8,1" }, seen);
            }
        }

        /// <summary>
        /// 40000 records keep the transfer running long enough to be cancelled mid-way.
        /// </summary>
        [Fact]
        public void CancelOnTheStatusLineStopsTheUpgrade()
        {
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product 23 --serial 100 --version v3.01"))
            {
                server.Add("PID_23_V3.02.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.02", 40000, true));
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                app.ClickAndAnswer("button_Upgrades_Now", "Yes");
                // Seeing 921600 in the unit's log shows the bootloader stage has started before
                // the unit is paused.
                Assert.True(App.WaitFor(() => unit.Log.Contains("baud 921600")), "no bootloader: " + Status + "\n" + unit.Log);
                unit.Signal("STOP");        // a unit that takes the text slowly: the send queue stays full
                // Find searches all child controls. A Cancel button appears on the status line
                // once a progress display is there.
                Assert.True(App.WaitFor(() => app.Ui(() => app.Form.Controls.Find("statusLine_button_Cancel", true).Length == 1)), "no progress on the status line");
                app.Click("statusLine_button_Cancel");
                // The unit is resumed after the cancel so it can read what is left and report. The
                // test expects both the cancel and the unit's "No valid code detected" in the
                // status.
                unit.Signal("CONT");
                Assert.True(App.WaitFor(() => Status.Contains("cancelled by user") && Status.Contains("No valid code detected"), 20000), Status + "\n" + unit.Log);
            }
        }

        /// <summary>Every text a label of the status line shows while the action runs.</summary>
        List<string> Seen(string name, Action action)
        {
            var seen = new List<string>();
            var label = app.Find<Label>(name);
            // The handler runs on the UI thread while the test thread reads the list, hence the
            // lock.
            EventHandler h = (s, e) => { lock (seen) seen.Add(label.Text); };
            app.Ui(() => label.TextChanged += h);
            action();
            // An empty call on the UI thread lets label changes already queued there run before
            // the handler is removed.
            app.Ui(() => { });
            app.Ui(() => label.TextChanged -= h);
            // Returns a copy taken under the lock.
            lock (seen) return new List<string>(seen);
        }

        // Under Mono 6.8 Process.Start(url) never reaches xdg-open (the runtime finds the handler,
        // then fails with "Cannot find the specified file"), so these tests check the page each
        // handler says it opens.
        [Fact]
        public void WebLinksOpenTheirPages()
        {
            app.Click("sideMenuButton_About");
            var seen = Seen("statusLineLabel_Status", () =>
            {
                app.ClickAny("about_pictureBox1");
                app.ClickAny("about_UserGuideLink");
                app.ClickAny("label_Upgrades_WebLink");
            });
            // The first two messages are caught on the status line.
            Assert.Contains("Opening http://www.vendor.example", seen);
            Assert.Contains("Opening AntiTermPro product user guide(s)", seen);
            Assert.Contains("Opening http://www.datarecorder.example/upgrades.html", seen);
            // The third link's message is looked for in the Upgrades status box instead.
            Assert.Contains("Opening the ElsaLix Upgrades page", Status);
        }

        /// <summary>
        /// Clicking the product picture asks the server for guides (ACC=1). The link comes from
        /// userguides.txt for product 23.
        /// </summary>
        [Fact]
        public void UserGuidesOfTheConnectedUnitComeFromTheServer()
        {
            var server = UpgradeServer.Started();
            using (var unit = new Unit("--product 23 --serial 100 --version v3.01"))
            {
                server.Add("PID_23_V3.02.txt", UpgradeServer.Firmware("ElsaLixPro", "v3.02", 40, false));
                server.Add("userguides.txt", "23 http://guides.example/elsalix-pro-guide.pdf\n");
                Assert.True(OpenUpgrades(unit), "unit not shown on the Upgrades card");
                var seen = Seen("statusLineLabel_Status", () =>
                {
                    app.ClickAny("sideMenu_PictureBox_Product");
                    Assert.True(App.WaitFor(() => server.Log.Contains("ACC=1")), server.Log);
                });
                // The server logs the full URL because the program reaches it through http_proxy.
                // CURVER=3.1 is the shortened v3.01.
                Assert.Contains("GET http://www.datarecorder.example/aslupgrade-request.php?V=1&PID=23&SN=100&CURVER=3.1&", server.Log);
                Assert.Contains("Opening online product user guide(s)", seen);
                // the guide's URL was handed to Process.Start, which fails under Mono 6.8
                Assert.True(App.WaitFor(() => StatusMessage.Get() == "Cannot find the specified file"), StatusMessage.Get() + "\n" + server.Log);
                // The link from the reply is now kept for the connected product.
                Assert.Equal("http://guides.example/elsalix-pro-guide.pdf", UserGuides.GetUserGuideURL(ASLProductInfo.GetCurrentConnectedProduct(), false, URLStore.URL_ACCESS.USER_GUIDE));

                app.Click("button_Upgrades_Check");
                // After a check, the user-guide button must be both enabled and visible before it
                // is clicked.
                Assert.True(App.WaitFor(() => app.Ui(() => app.Form.button_Upgrades_OpenUserGuide.Enabled && app.Form.button_Upgrades_OpenUserGuide.Visible)), Status + server.Log);
                app.Click("button_Upgrades_OpenUserGuide");
                Assert.Contains("Opening user guide information in the system default browser", Status);
            }
        }

        [Fact]
        public void AboutClickSequenceEntersEngineeringModeAndCyclesServer()
        {
            app.Click("sideMenuButton_About");
            Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_ABOUT));
            var server = app.Find<Label>("label_aboutServer");
            string before = app.Ui(() => server.Text);

            // The click sequence: the server label once, about2 five times, about1 twice, about2
            // three times, then the picture. The sequence is expected to turn engineering mode on
            // and the server label red.
            app.ClickAny("label_aboutServer");
            for (int i = 0; i < 5; i++) app.ClickAny("label_about2");
            for (int i = 0; i < 2; i++) app.ClickAny("label_about1");
            for (int i = 0; i < 3; i++) app.ClickAny("label_about2");
            app.ClickAny("about_pictureBox1");
            Assert.True(EngineeringMode.IsEngineeringMode());
            Assert.True(App.WaitFor(() => app.Ui(() => server.ForeColor) == Color.Red));

            // In engineering mode each click on the server label moves to the next server. One
            // click gives the test server, and five clicks in all bring back the starting text.
            app.ClickAny("label_aboutServer");
            Assert.True(App.WaitFor(() => app.Ui(() => server.Text) == "[Upgrade server: http://test.datarecorder.example]"));
            for (int i = 0; i < 4; i++) app.ClickAny("label_aboutServer");     // round to the first again
            Assert.True(App.WaitFor(() => app.Ui(() => server.Text) == before));

            // Moving from the About card to the Terminal card is expected to end engineering mode.
            app.Click("sideMenuButton_Terminal");
            Assert.False(EngineeringMode.IsEngineeringMode());
        }
    }
}
