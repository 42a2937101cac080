/*
 * Checks how a unit is recognised and shown on the Downloads card. The first class parses a menu
 * title, a main-menu media line and the VER and DIR replies directly. The second class starts a
 * Unit from an argument string, connects the app to its port and clicks through the card as a user
 * would. Control text is always read on the UI thread through app.Ui. The tests poll with
 * App.WaitFor because the card changes as replies arrive. Each card test writes into a fresh
 * folder, which Dispose deletes after switching the app back to the Terminal card.
 */
using Main;
using Xunit;

namespace Tests
{
    /// <summary>Unit detection rules: the menu title and media line, and the VER and DIR replies.</summary>
    [Collection("App")]
    public class DetectionRuleTests
    {
        /// <summary>
        /// The App fixture is accepted but never used; these parsing tests need no window.
        /// </summary>
        public DetectionRuleTests(App app) { }

        /// <summary>
        /// The title yields product, serial and version only when it matches: "/23/7" gives product
        /// 23 and serial 7. When SetFromTitle returns false, the product ID and serial stay 0. The
        /// minor version is printed as a number, so "V1.03" becomes "1.3" while "V4.10" stays
        /// "4.10".
        /// </summary>
        [Theory]
        [InlineData("ElsaLixPro V4.10 dev Serial number ZENDADOR/23/7", 23, 7, "4.10", "Playback Menu")]
        [InlineData("ElsaLix Production Programmer V1.03 Base / S/N 57", 17, 57, "1.3", "Menu")]
        [InlineData("ElsaLix V3.00 Serial number 1001 of no product known", 0, 0, null, null)]
        [InlineData("Elsa V3.00 Serial number ZENDADOR/16/1001 of another maker", 0, 0, null, null)]
        public void MenuTitleGivesTheUnit(string title, int pid, int sn, string version, string mode)
        {
            var info = new ASLProductInfo();
            Assert.Equal(version != null, info.SetFromTitle(title));
            Assert.Equal(pid, info.GetProductID());
            Assert.Equal(sn, info.GetASLConfig().GetSerialNumber());
            if (version != null)
            {
                Assert.Equal(version, info.GetASLVersion().ToString());
                Assert.Equal(mode, info.GetElsaLixRunMode().GetAsText());
            }
        }

        /// <summary>
        /// Sizes use binary multiples: 2G is 2L &lt;&lt; 30 bytes and 512M is 512L &lt;&lt; 20. A
        /// single count with thousands separators goes to channel 1, while "Ch1=... Ch2=..." splits
        /// the two channels. A RING line leaves the used percentage at -1 and sets the ring flag.
        /// </summary>
        [Theory]
        [InlineData("(1,234,567 bytes recorded in 3 sessions, 12% of 2G)", 1234567, 0, 3, 12, 2L << 30, false)]
        [InlineData("(Ch1=1000 Ch2=2000 bytes recorded in 2 sessions, 5% of 512M)", 1000, 2000, 2, 5, 512L << 20, false)]
        [InlineData("(4096 bytes recorded in 1 session, 64M RING of 1G)", 4096, 0, 1, -1, 1L << 30, true)]
        public void MediaLineGivesTheMedia(string line, long ch1, long ch2, int sessions, int used, long capacity, bool ring)
        {
            // Lines are added one at a time as they would arrive: the title first, then the media
            // line.
            var menu = new ASLMenu(null);
            menu.AddLine("ElsaLix V3.00 Serial number ZENDADOR/16/1001");
            menu.AddLine(line);
            // AddLine returns true on the "?" prompt, which ends the menu.
            Assert.True(menu.AddLine("?"));
            var main = new ASLMenu_MAIN(null, menu);
            // ASLMenu_MAIN is valid here because the media line was found; the next test shows a
            // menu without one is refused.
            Assert.True(main.IsValid());
            Assert.Equal(ch1, main.GetMediaCh1());
            Assert.Equal(ch2, main.GetMediaCh2());
            Assert.Equal(sessions, main.GetMediaSessions());
            Assert.Equal(used, main.GetMediaUsedPercent());
            Assert.Equal(capacity, main.GetMediaCapacity());
            Assert.Equal(ring, main.IsRingBuffer());
        }

        [Fact]
        public void MainMenuWithoutMediaLineIsNotTaken()
        {
            var menu = new ASLMenu(null);
            menu.AddLine("ElsaLix V3.00 Serial number ZENDADOR/16/1001");
            Assert.True(menu.AddLine("?"));
            // The menu is complete, since "?" was accepted, but it lacks the media line, so it is
            // not taken as a main menu.
            Assert.False(new ASLMenu_MAIN(null, menu).IsValid());
        }

        /// <summary>
        /// From the first reply: address 1, product 27, serial 88, version V5.02 shown as "5.2",
        /// feature mask 9, and MULTIUNIT marking a multi-unit. The second reply names a bootloader:
        /// it reports running the bootloader with product 23, and its version is not checked.
        /// </summary>
        [Theory]
        [InlineData("#VER,1,ElsaLixPro2,V5.02,2024/01/01,88,M],9,MULTIUNIT", 1, 27, 88, "5.2", 0x09, true, false)]
        [InlineData("#VER,2,AL_BootloaderXM,V3.16,2024/01/01,106", 2, 23, 106, null, 0, false, true)]
        public void VerReplyGivesTheUnit(string reply, int bus, int pid, int sn, string version, int features, bool multi, bool boot)
        {
            var info = new UnitInfo();
            Assert.True(info.SetFromASLCMD(new ASLCmdMsg(reply, false, 0, 0)));
            Assert.Equal(bus, info.GetBusAddress());
            Assert.Equal(pid, info.GetProductID());
            Assert.Equal(sn, info.GetASLConfig().GetSerialNumber());
            if (version != null)
                Assert.Equal(version, info.GetASLVersion().ToString());
            Assert.Equal((uint)features, info.GetASLConfig().GetFeaturesMask());
            Assert.Equal(multi, info.IsMultiUnit());
            Assert.Equal(boot, info.IsRunningBootloader());
        }

        [Fact]
        public void RFlagOfTheVerReplyMarksAnOemUnit()
        {
            var info = new UnitInfo();
            // An R among the option letters after the serial sets the OEM option.
            Assert.True(info.SetFromASLCMD(new ASLCmdMsg("#VER,1,ElsaLixPro,V3.01,2024/01/01,88,R,9", false, 0, 0)));
            Assert.True(info.GetASLOptions().IsOEM());
        }

        /// <summary>
        /// The fields in order are: address, capacity (2G = 2L &lt;&lt; 30 bytes), ring flag R,
        /// session count, channel 1 bytes, channel 2 bytes, used percent, and Y for a buffer
        /// overrun.
        /// </summary>
        [Theory]
        [InlineData("#DIR,1,2G,R,3,1000,2000,45,Y", 2L << 30, true, 3, 1000, 2000, 45, true)]
        public void DirReplyGivesTheMedia(string reply, long capacity, bool ring, int sessions, long ch1, long ch2, int used, bool overrun)
        {
            var info = new UnitInfo();
            Assert.True(info.SetFromASLCMD(new ASLCmdMsg(reply, false, 0, 0)));
            Assert.Equal(capacity, info.GetMediaCapacity());
            Assert.Equal(ring, info.IsRingBuffer);
            Assert.Equal(sessions, info.GetNSessions());
            Assert.Equal(ch1, info.GetMediaCh1());
            Assert.Equal(ch2, info.GetMediaCh2());
            Assert.Equal(used, info.GetUsedPercent());
            Assert.Equal(overrun, info.IsBufferOverrun);
        }
    }
}

namespace Tests
{
    /// <summary>The Downloads card against the unit stand-in, from the side menu as a user runs it.</summary>
    [Collection("App")]
    public class DownloadsCardTests : System.IDisposable
    {
        readonly App app;
        /// <summary>
        /// Each test instance gets its own folder under the app's home, named with a new GUID, so
        /// tests never read each other's files.
        /// </summary>
        readonly string dir = System.IO.Path.Combine(App.Home, "downloads-" + System.Guid.NewGuid().ToString("N"));

        public DownloadsCardTests(App app)
        {
            this.app = app;
            System.IO.Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            app.Click("sideMenuButton_Terminal");
            System.IO.Directory.Delete(dir, true);
        }

        string F(string name) => System.IO.Path.Combine(dir, name);

        /// <summary>
        /// Finds a control by name anywhere in the form and reads it on the UI thread. Indexing the
        /// result at 0 means a misspelt name throws.
        /// </summary>
        string Text(string control) => app.Ui(() => app.Form.Controls.Find(control, true)[0].Text);

        bool Enabled(string control) => app.Ui(() => app.Form.Controls.Find(control, true)[0].Enabled);

        /// <summary>
        /// Polls until the control shows the expected text, for up to ms milliseconds (10 s by
        /// default). On failure the message shows what the control held instead.
        /// </summary>
        void Shows(string control, string text, int ms = 10000) =>
            Assert.True(App.WaitFor(() => Text(control) == text, ms), control + " shows \"" + Text(control) + "\", not \"" + text + "\"");

        /// <summary>Types a file name into a box and leaves it.</summary>
        void Type(string box, string text) => app.Ui(() =>
        {
            var b = app.Form.Controls.Find(box, true)[0];
            b.Text = text;
            // Setting Text does not run the box's leave handling. OnLeave is protected on Control,
            // so it is called through reflection, as if focus had moved away.
            typeof(System.Windows.Forms.Control).GetMethod("OnLeave", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance)
                .Invoke(b, new object[] { System.EventArgs.Empty });
        });

        /// <summary>A media image whose one session records n bytes on channel 1 (and m on channel 2).</summary>
        string Image(int n, int m = 0)
        {
            // Flags is 2 whenever channel 2 has data; the extract tests show such an image as
            // "Dual".
            var img = new MediaImage { Flags = (byte)(m > 0 ? 2 : 0) };
            img.Sessions.Add(new MediaImage.Session { Ch1 = Data(n, 1), Ch2 = Data(m, 2) });
            // Every call writes the same file name, so each new image replaces the previous one.
            return img.Write(F("unit.img"));
        }

        /// <summary>
        /// A fixed seed makes Data(n, 1) return the same bytes on every call, so a downloaded file
        /// can be compared with a freshly generated copy.
        /// </summary>
        static byte[] Data(int n, int seed)
        {
            var b = new byte[n];
            new System.Random(seed).NextBytes(b);
            return b;
        }

        [Fact]
        public void MenuUnitIsShownAndClearedWhenItGoesAway()
        {
            // 1500 bytes on channel 1 and none on channel 2; the card shows "-" for the empty
            // channel.
            using (var unit = Start("--product ElsaLix --version v3.00 --serial 1001 --image " + Image(1500)))
            {
                Shows("label_Downloads_UnitInfo_SerialNumber", "ZENDADOR/16/1001");
                Assert.Equal("ElsaLix", Text("label_Downloads_UnitInfo_ConnectedUnit"));
                // Version v3.00 is shown as "V3.0".
                Assert.Equal("V3.0", Text("label_Downloads_UnitInfo_Version"));
                Assert.Equal("Playback Menu", Text("label_Downloads_UnitInfo_OperatingMode"));
                Assert.Equal("1.9G", Text("label_Downloads_UnitInfo_MediaCapacity"));
                Assert.Equal("1 Session, 0% Used", Text("label_Downloads_UnitInfo_MediaUsed"));
                Assert.Equal(1500.ToString("N0"), Text("label_Downloads_UnitInfo_RecordedCh1"));
                Assert.Equal("-", Text("label_Downloads_UnitInfo_RecordedCh2"));
                Shows("sideMenu_Label_productID", "ElsaLix");

                // Once the unit stops, the card clears its fields back to "-", shows "Searching
                // for a unit", and the side-menu label goes back to the name shown with no unit.
                unit.StopUnit();
                Shows("label_Downloads_UnitInfo_ConnectedUnit", "-");
                Assert.Equal("Searching for a unit", Text("label_Downloads_UnitInfo_Banner"));
                Shows("sideMenu_Label_productID", "AntiTermPro");
            }
        }

        [Fact]
        public void BusUnitIsShownAtItsAddress()
        {
            // The unit answers at bus address 3, which the combo picks. Serial 55 is shown after
            // product 23 padded to three digits, "055".
            using (var unit = Start("--product ElsaLixPro --units 3 --serial 55 --image " + Image(3000, 700), 3))
            {
                Shows("label_Downloads_UnitInfo_ConnectedUnit", "ElsaLixPro");
                Shows("label_Downloads_UnitInfo_Banner", "ElsaLixPro unit connected, Bus=3");
                Assert.Equal("ZENDADOR/23/055", Text("label_Downloads_UnitInfo_SerialNumber"));
                Shows("label_Downloads_UnitInfo_Version", "V3.1");
                Assert.Equal("Playback Menu", Text("label_Downloads_UnitInfo_OperatingMode"));
                Assert.Equal(3000.ToString("N0"), Text("label_Downloads_UnitInfo_RecordedCh1"));
                Assert.Equal(700.ToString("N0"), Text("label_Downloads_UnitInfo_RecordedCh2"));
                Shows("sideMenu_Label_productID", "ElsaLixPro");

                unit.StopUnit();
                Shows("label_Downloads_UnitInfo_ConnectedUnit", "-");
            }
        }

        [Fact]
        public void XModemDownloadWritesTheRecordedDataPastABadBlock()
        {
            // The unit is started to spoil one XModem block, so the download must retry it; a
            // retry count of at least 1 proves that happened.
            using (var unit = Start("--product ElsaLix --version v3.00 --xmodem-bad-block 2 --image " + Image(1000)))
            {
                Shows("label_Downloads_UnitInfo_RecordedCh1", 1000.ToString("N0"));
                Type("textBox_XModem_FileName", F("xmodem.bin"));
                // With Strip Padding checked, the file must come out at exactly the 1000 recorded
                // bytes rather than a whole number of XModem blocks.
                app.Ui(() => app.Form.checkBox_XModem_StripPadding.Checked = true);
                app.Click("button_XModem_Start");
                Assert.True(App.WaitFor(() => System.IO.File.ReadAllBytes(F("xmodem.bin")).Length == 1000), "file not written");
                Assert.Equal(Data(1000, 1), System.IO.File.ReadAllBytes(F("xmodem.bin")));
                Assert.Equal("Transfer complete", Text("label_XModem_info_StatusValue"));
                Assert.Equal(1000.ToString("N0"), Text("label_XModem_info_TransferredValue"));
                Assert.True(int.Parse(Text("label_XModem_info_RetriesValue")) >= 1, "bad block not retried");
                // Start is enabled and Stop disabled only once the transfer has ended, so waiting
                // for both means the card is ready for another run.
                Assert.True(App.WaitFor(() => Enabled("button_XModem_Start") && !Enabled("button_XModem_Stop")));
            }
        }

        [Fact]
        public void XModemDownloadStops()
        {
            // A million recorded bytes keeps the transfer running long enough to press Stop
            // partway through.
            using (var unit = Start("--product ElsaLix --version v3.00 --image " + Image(1000000)))
            {
                Shows("label_Downloads_UnitInfo_RecordedCh1", 1000000.ToString("N0"));
                Type("textBox_XModem_FileName", F("xmodem.bin"));
                app.Click("button_XModem_Start");
                // Waits for a nonzero transferred count, so Stop is pressed during the transfer
                // and not before it begins.
                Assert.True(App.WaitFor(() => Text("label_XModem_info_StatusValue") == "Transfer in progress"
                    && Text("label_XModem_info_TransferredValue") != "0"), "no progress");
                app.Click("button_XModem_Stop");
                Shows("label_XModem_info_StatusValue", "Operation aborted");
                Assert.True(App.WaitFor(() => Enabled("button_XModem_Start") && !Enabled("button_XModem_Stop")));
                Assert.True(App.WaitFor(() => new System.IO.FileInfo(F("xmodem.bin")).Length > 0), "file not written");
                // The partial file must hold something, but less than the whole recording.
                Assert.InRange(new System.IO.FileInfo(F("xmodem.bin")).Length, 1, 999999);
            }
        }

        [Fact]
        public void ASLMTx2DownloadWritesTheMediaImageAndErases()
        {
            // An ASLMTx2 download copies the media image byte for byte, so the expected file is
            // the image itself.
            string image = Image(20000, 3000);
            byte[] expected = System.IO.File.ReadAllBytes(image);
            using (var unit = Start("--product ElsaLixPro --image " + image, 1))
            {
                Shows("label_Downloads_UnitInfo_RecordedCh1", 20000.ToString("N0"));
                Type("textBox_ASLMTx2_FileName", F("media.img"));
                app.Ui(() =>
                {
                    app.Form.checkBox_ASLMTx2_Negotiate.Checked = true;
                    app.Form.checkBox_ASLMTx2_Erase.Checked = true;
                });
                app.Click("button_ASLMTx2_Start");
                Assert.True(App.WaitFor(() => System.IO.File.ReadAllBytes(F("media.img")).Length == expected.Length), "file not written");
                Assert.Equal(expected, System.IO.File.ReadAllBytes(F("media.img")));
                // ASLMTx2 status texts begin with a space, unlike the XModem ones.
                Assert.Equal(" Transfer complete", Text("label_ASLMTx2_info_StatusValue"));
                // The transferred count is the file length less one 512-byte sector, shown at
                // 100%.
                Assert.Equal((expected.Length - 512).ToString("N0") + " (100%)", Text("label_ASLMTx2_info_TransferredValue"));
                // With Erase checked, the unit is emptied after the download: channel 1 drops to 0
                // and the banner gains "(Empty)".
                Shows("label_Downloads_UnitInfo_RecordedCh1", "0");
                Assert.Equal("ElsaLixPro unit connected, Bus=1  (Empty)", Text("label_Downloads_UnitInfo_Banner"));

                // The Extract button opens the extract window already pointed at the downloaded
                // file, with both channel counts read from it.
                using (var w = new ExtractWindow(app, "button_ASLMTx2_Extract"))
                {
                    Assert.Equal(F("media.img"), w.Ui(() => w.Find("textBox_Extract_File").Text));
                    Assert.Equal(20000.ToString("N0"), w.Label("label_Extract_UnitInfo_RecordedCh1"));
                    Assert.Equal(3000.ToString("N0"), w.Label("label_Extract_UnitInfo_RecordedCh2"));
                }
            }
        }

        [Fact]
        public void ASLMTx2DownloadStops()
        {
            using (var unit = Start("--product ElsaLixPro --image " + Image(2000000), 1))
            {
                Shows("label_Downloads_UnitInfo_RecordedCh1", 2000000.ToString("N0"));
                Type("textBox_ASLMTx2_FileName", F("media.img"));
                app.Click("button_ASLMTx2_Start");
                Assert.True(App.WaitFor(() => Text("label_ASLMTx2_info_StatusValue") == " Transfer in progress"
                    && Text("label_ASLMTx2_info_TransferredValue") != "0"), "no progress");
                app.Click("button_ASLMTx2_Stop");
                Shows("label_ASLMTx2_info_StatusValue", " Operation aborted");
                Assert.True(App.WaitFor(() => Enabled("button_ASLMTx2_Start") && !Enabled("button_ASLMTx2_Stop")));
                Assert.True(App.WaitFor(() => new System.IO.FileInfo(F("media.img")).Length > 0), "file not written");
                // At least one 512-byte sector has been written, and never more than the
                // recording.
                Assert.InRange(new System.IO.FileInfo(F("media.img")).Length, 512, 2000000);
            }
        }

        /// <summary>
        /// The card picks this tab by itself to suit the unit's state. As the tests below expect: 1
        /// is ASLMTx2, 2 XModem, 3 Playback Menu, 4 Bootloader, 5 Settings Lock, and 6 the prompt
        /// to press the On button.
        /// </summary>
        int TransferTab => app.Ui(() => app.Form.tabControl_Downloads_Transfer.SelectedIndex);

        [Fact]
        public void PlaybackMenuButtonTakesARecordingUnitToItsPlaybackMenu()
        {
            // A unit in Record mode lands on tab 3 with an explanation. The button moves the unit
            // to its Playback Menu, and the card then switches to ASLMTx2 on tab 1.
            using (var unit = Start("--product ElsaLixPro --mode Record --image " + Image(1000), 1))
            {
                Shows("label_Downloads_UnitInfo_OperatingMode", "Record");
                Assert.True(App.WaitFor(() => TransferTab == 3), "not on the Playback Menu tab");
                Assert.StartsWith("Unit currently in Record Mode.", Text("textBox_download_playbackmenu"));
                app.Click("button_download_playbackmenu");
                Shows("label_Downloads_UnitInfo_OperatingMode", "Playback Menu");
                Assert.True(App.WaitFor(() => TransferTab == 1), "not on the ASLMTx2 tab");
            }
        }

        [Fact]
        public void BootloaderTabStartsTheUpgradeOrTheUnitsSoftware()
        {
            using (var unit = Start("--product ElsaLixPro --mode Bootloader --image " + Image(1000), 1))
            {
                Shows("label_Downloads_UnitInfo_Banner", "ElsaLixPro unit connected, Bus=1  (Bootloader mode)");
                Assert.Equal("Bootloader", Text("label_Downloads_UnitInfo_OperatingMode"));
                Assert.True(App.WaitFor(() => TransferTab == 4 && Enabled("button_download_startBootloader")), "not on the Bootloader tab");
                // Start Upgrade leaves the Downloads card for the Upgrades card.
                app.Click("button_download_startUpgrade");
                Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_UPGRADES), "Upgrades card not shown");

                app.Click("sideMenuButton_Downloads");
                // Coming back, address 1 is picked again and the card returns to tab 4. Starting
                // the unit's software then turns it into a Playback Menu unit at V3.1.
                app.Ui(() => app.Form.comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex = 1);
                Assert.True(App.WaitFor(() => TransferTab == 4), "not on the Bootloader tab");
                app.Click("button_download_startBootloader");
                Shows("label_Downloads_UnitInfo_OperatingMode", "Playback Menu");
                Shows("label_Downloads_UnitInfo_Version", "V3.1");
                Assert.True(App.WaitFor(() => TransferTab == 1), "not on the ASLMTx2 tab");
            }
        }

        [Fact]
        public void LockedUnitIsUnlockedOnRequest()
        {
            // A locked unit shows ", LOCKED" after its mode and sends the card to tab 5. The
            // unlock request asks for the On button on tab 6, and once the unit reports itself
            // unlocked, tab 2 opens with Start enabled.
            using (var unit = Start("--product ElsaLix --version v3.00 --locked --unlock-press 2 --image " + Image(1000)))
            {
                Shows("label_Downloads_UnitInfo_OperatingMode", "Playback Menu, LOCKED");
                Assert.True(App.WaitFor(() => TransferTab == 5), "not on the Settings Lock tab");
                app.Click("button_XMODEM_RequestUnlock");
                Assert.True(App.WaitFor(() => TransferTab == 6), "not asked to press the On button");
                Shows("label_Downloads_UnitInfo_OperatingMode", "Playback Menu");
                Assert.True(App.WaitFor(() => TransferTab == 2 && Enabled("button_XModem_Start")), "not on the XModem tab");
            }
        }

        /// <summary>
        /// Shared by all tests in the class, so each unit started without --serial gets a new one
        /// (201, 202 and so on). This keeps the card's display of the new unit apart from anything
        /// an earlier unit left on screen.
        /// </summary>
        static int serial = 200;

        /// <summary>
        /// Starts the unit (with a serial number of its own unless given), connects, opens the card,
        /// picks the bus address (0: "Not used") and waits until the card shows this unit.
        /// </summary>
        Unit Start(string args, int bus = 0)
        {
            string sn = null;
            if (!args.Contains("--serial"))
            {
                sn = (++serial).ToString();
                args += " --serial " + sn;
            }
            var unit = new Unit(args);
            try
            {
                // Connect, open the card, then pick the address, in that order as a user would.
                app.Connect(unit.Port);
                app.Click("sideMenuButton_Downloads");
                app.Ui(() => app.Form.comboBox_Downloads_UnitInfo_BusAddress.SelectedIndex = bus);
                // Only a generated serial is waited for here; a caller that passes its own
                // --serial waits for its own labels.
                if (sn != null)
                    Assert.True(App.WaitFor(() => Text("label_Downloads_UnitInfo_SerialNumber").EndsWith("/" + sn)), "unit not shown: " + Text("label_Downloads_UnitInfo_Banner") + " " + Text("label_Downloads_UnitInfo_SerialNumber"));
                return unit;
            }
            catch
            {
                // If connecting or waiting fails, the unit is disposed before the exception is
                // rethrown, so it does not outlive the failed test.
                unit.Dispose();
                throw;
            }
        }
    }
}
