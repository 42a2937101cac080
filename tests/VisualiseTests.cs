using System;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The Visualise card: NMEA sentences from the unit stand-in (stubs/unit/nmea.py) drawn as labels,
    /// channel table and sky plot; and the sentence parsing behind it.
    /// </summary>
    [Collection("App")]
    public class VisualiseTests
    {
        readonly App app;
        public VisualiseTests(App app)
        {
            this.app = app;
            // each test starts on the card, not on hold, with a GPS receiver, whatever the test before left
            app.Click("sideMenuButton_Visualise");
            app.Ui(() => app.Find<CheckBox>("checkBox_Visualise_GPS_Hold").Checked = false);
            Choose("GPS NMEA");
        }

        const string GpsSky = @"
pos 52.205337 0.121817 12.0 sep=45.7 sog=3.2 cog=47.5
sat GPS  2 62  53 47 1
sat GPS  5 21 298 38 1
sat GPS 12 44 117 44 1
sat GPS 15 33 225 40 1
sat GPS 18 71 287 46 1
sat GPS 20  8  32 26 0
sat GPS 29  5 340  - 0
";

        static string PositionsFile(string text)
        {
            var path = Path.Combine(App.Home, "positions-" + Guid.NewGuid().ToString("N") + ".txt");
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>Connects to the unit, sending NMEA from the given positions, and shows the Visualise card.</summary>
        Unit ShowUnit(string positions)
        {
            var unit = new Unit("--nmea " + PositionsFile(positions));
            try { app.Connect(unit.Port); }
            catch { unit.Dispose(); throw; }
            app.Click("sideMenuButton_Visualise");
            return unit;
        }

        void Choose(string rxType)
        {
            var combo = app.Find<ComboBox>("comboBoxVisualise_GPS_SourceType");
            app.Ui(() => combo.SelectedIndex = combo.Items.IndexOf(rxType));
        }

        /// <summary>The ten value labels, then per channel "PRN Flags Azim Elev".</summary>
        string[] Shown() => app.Ui(() =>
        {
            Func<string, string> text = name => app.Form.Controls.Find(name, true).Single().Text;
            return Enumerable.Range(0, 10).Select(i => text("label_Visualise_GPS_Info_Value" + i))
                .Concat(Enumerable.Range(0, 12).Select(c => string.Join(" ", text("labels_PRN" + c), text("labels_Flags" + c), text("labels_Azim" + c), text("labels_Elev" + c))))
                .ToArray();
        });

        static string[] Channels(params string[] rows) => rows.Concat(Enumerable.Repeat("- - - -", 12 - rows.Length)).ToArray();

        static readonly string[] GpsSkyTable = Channels("2 UEV- 53 62", "5 UEV- 298 21", "12 UEV- 117 44", "15 UEV- 225 33", "18 UEV- 287 71", "20 ---- 32 8", "29 ---- 340 5");

        static bool Shows(string[] shown, string[] table, string validity) => table.SequenceEqual(shown.Skip(10)) && shown[1] == validity;

        [Fact]
        public void CardShowsTheFixAndTheSatellites()
        {
            using (ShowUnit(GpsSky))
            {
                Choose("GPS NMEA");
                string[] shown = null;
                Assert.True(App.WaitFor(() => Shows(shown = Shown(), GpsSkyTable, "Valid")), string.Join(" | ", shown));
                // position, height above the ellipsoid, speed (3.2 kn) and course; DOPs of the five used satellites
                Assert.Equal(new[] { "Valid", "5", "N 52 12.320", "E 000 07.309", "57.7", "1.65", "47.5" }, shown.Skip(1).Take(7));
                Assert.InRange(double.Parse(shown[8], CultureInfo.InvariantCulture), 0.5, 5);
                Assert.InRange(double.Parse(shown[9], CultureInfo.InvariantCulture), 0.5, 5);
                var time = DateTime.ParseExact(shown[0], new[] { "dd-MMM-yyyy HH:mm:ss.fff", "dd-MMM-yyyy HH:mm:ss" }, CultureInfo.InvariantCulture, DateTimeStyles.None);
                Assert.InRange((DateTime.UtcNow - time).TotalSeconds, 0, 5);

                // the sky plot: PRN 18 (elevation 71, azimuth 287) is drawn as used, PRN 29 (5, 340) as not used
                using (var sky = app.Ui(() =>
                {
                    var panel = app.Find<Panel>("panel_Visualise_GPS_Display");
                    var bitmap = new Bitmap(panel.Width, panel.Height);
                    panel.DrawToBitmap(bitmap, new Rectangle(0, 0, panel.Width, panel.Height));
                    return bitmap;
                }))
                {
                    Assert.True(Pixels(sky, 71, 287, c => c.G > c.R + 60 && c.G > c.B + 60) > 10, "PRN 18 not drawn as used");
                    Assert.True(Pixels(sky, 5, 340, c => c.R > c.G + 40 && c.R > c.B + 80) > 10, "PRN 29 not drawn as not used");
                    Assert.Equal(0, Pixels(sky, 45, 180, c => c.G > c.R + 60 && c.G > c.B + 60));
                }
            }
        }

        /// <summary>Pixels of a colour around where the sky plot puts a satellite.</summary>
        static int Pixels(Bitmap sky, double elev, double azim, Func<Color, bool> colour)
        {
            double radius = Math.Min(sky.Width, sky.Height) * 48 / 100;
            double r = radius * (1 - elev / 90), a = azim * Math.PI / 180;
            int x = (int)(sky.Width / 2 + r * Math.Sin(a)), y = (int)(sky.Height / 2 - r * Math.Cos(a));
            int n = 0;
            for (int i = x - 10; i <= x + 10; i++)
                for (int j = y - 10; j <= y + 10; j++)
                    if (colour(sky.GetPixel(i, j)))
                        n++;
            return n;
        }

        [Fact]
        public void ChosenReceiverTypeShowsItsConstellation()
        {
            using (ShowUnit(GpsSky + "sat GLONASS 1 38 198 41 1\nsat GLONASS 8 17 350 33 0\nsat GALILEO 3 49 130 42 1\nsat BEIDOU 19 31 95 37 1\n"))
            {
                try
                {
                    Choose("GLONASS NMEA");
                    string[] shown = null;
                    Assert.True(App.WaitFor(() => Shows(shown = Shown(), Channels("65 UEV- 198 38", "72 ---- 350 17"), "Valid, Integrated")), string.Join(" | ", shown));
                }
                finally
                {
                    Choose("GPS NMEA");
                }
            }
        }

        [Fact]
        public void HoldFreezesTheDisplay()
        {
            using (ShowUnit(GpsSky))
            {
                Choose("GPS NMEA");
                var hold = app.Find<CheckBox>("checkBox_Visualise_GPS_Hold");
                Assert.True(App.WaitFor(() => Shows(Shown(), GpsSkyTable, "Valid")));
                try
                {
                    app.Ui(() => hold.Checked = true);
                    var held = Shown();
                    Thread.Sleep(2500);             // two more fixes arrive meanwhile
                    Assert.Equal(held, Shown());
                    app.Ui(() => hold.Checked = false);
                    Assert.True(App.WaitFor(() => Shown()[0] != held[0]), "display did not go on after Hold");
                }
                finally
                {
                    app.Ui(() => hold.Checked = false);
                }
            }
        }

        [Fact]
        public void DisplayClearsWhenSentencesStop()
        {
            using (var unit = ShowUnit(GpsSky))
            {
                Choose("GPS NMEA");
                Assert.True(App.WaitFor(() => Shows(Shown(), GpsSkyTable, "Valid")));
                unit.StopUnit();
                Assert.True(App.WaitFor(() => Shown().All(s => s == "-" || s == "- - - -")), string.Join(" | ", Shown()));
            }
        }

        /// <summary>The program started again, as Program.Main starts it, in a fresh application domain (its
        /// statics start empty) on the same settings store.</summary>
        public class Restarted : MarshalByRefObject
        {
            public string RxTypeShown()
            {
                string shown = null;
                var ui = new Thread(() =>
                {
                    Application.EnableVisualStyles();
                    var form = new MainForm();
                    form.Shown += (s, e) => { shown = form.comboBoxVisualise_GPS_SourceType.Text; form.Close(); };
                    Application.Run(form);
                });
                ui.SetApartmentState(ApartmentState.STA);
                ui.Start();
                ui.Join();
                return shown;
            }
        }

        [Fact]
        public void ReceiverTypeIsKeptAcrossARestart()
        {
            app.Click("sideMenuButton_Visualise");
            Choose("Galileo NMEA");
            // The restart runs in a process of its own: a second program in this one would open the saved
            // port through the one process-wide native port and close this instance's. The settings file is
            // named after the application domain, so the new process makes one with this domain's name.
            var code = "var d = AppDomain.CreateDomain(\"" + AppDomain.CurrentDomain.FriendlyName + "\", null, new AppDomainSetup { ApplicationBase = \""
                + AppDomain.CurrentDomain.SetupInformation.ApplicationBase + "\" });"
                + " Console.WriteLine(((" + typeof(Restarted).FullName.Replace('+', '.') + ")d.CreateInstanceAndUnwrap(\"" + typeof(Restarted).Assembly.FullName + "\", \"" + typeof(Restarted).FullName + "\")).RxTypeShown());";
            var restart = new System.Diagnostics.Process { StartInfo = new System.Diagnostics.ProcessStartInfo("csharp", "-r:" + typeof(Restarted).Assembly.Location + " -e \"" + code.Replace("\"", "\\\"") + "\"") {
                UseShellExecute = false, RedirectStandardOutput = true } };
            try
            {
                restart.Start();
                Assert.True(restart.WaitForExit(30000), "restarted program did not end");
                // The program's own diagnostics (a late tooltip after the close, say) may come on the same output.
                Assert.Contains("Galileo NMEA", restart.StandardOutput.ReadToEnd().Split('\n').Select(l => l.Trim()));
            }
            finally
            {
                if (!restart.HasExited)
                    restart.Kill();
                Choose("GPS NMEA");
            }
        }

        [Fact]
        public void TableHeadersStandOverTheirColumns()
        {
            app.Click("sideMenuButton_Visualise");
            var columns = new[] { ("Ch", "labels_Chan0"), ("PRN", "labels_PRN0"), ("C/No", "panels_CNO0"), ("Flags", "labels_Flags0"), ("Azim", "labels_Azim0"), ("Elev", "labels_Elev0") };
            var misplaced = app.Ui(() =>
            {
                var table = app.Find<TableLayoutPanel>("tableLayoutPanel_GPS_Chan");
                var headers = table.Controls.Cast<Control>().Where(c => table.GetPositionFromControl(c).Row == 0).ToDictionary(c => c.Text);
                return columns.Where(h => table.GetPositionFromControl(headers[h.Item1]).Column != table.GetPositionFromControl(table.Controls[h.Item2]).Column)
                    .Select(h => h.Item1).ToArray();
            });
            Assert.Empty(misplaced);
        }

        // Sentence parsing: lines handed to the receiver as the terminal hands them on, each with its
        // checksum (added unless the line starts with '$'), to a fresh parser. A record of one fix
        // is made when the next fix's time arrives.

        void Feed(NavSat.NavSatTypes rxType, params string[] bodies)
        {
            AntiTerm.NavRx.SetRxType(rxType);
            // the new parser's first line clears the display; let that land before the fixes
            AntiTerm.NavRx.NewLine(new NMEASentence("GPTXT,01,01,02,start").ToString());
            Assert.True(App.WaitFor(() => Shown().All(s => s == "-" || s == "- - - -")));
            foreach (var body in bodies)
                AntiTerm.NavRx.NewLine(body.StartsWith("$") ? body : new NMEASentence(body).ToString());
        }

        void WaitShown(Func<string[], bool> expected)
        {
            string[] shown = null, seen = null;     // seen: the last record before the display cleared
            bool Check()
            {
                shown = Shown();
                seen = shown[0] != "-" ? shown : seen;
                return expected(shown);
            }
            Assert.True(App.WaitFor(Check), string.Join(" | ", seen ?? shown));
        }

        [Fact]
        public void SentencesOfOneFixMakeOneRecord()
        {
            Feed(NavSat.NavSatTypes.GPS_NMEA,
                "GPGGA,123456.78,4807.0380,N,01131.0000,W,2,04,0.9,545.4,M,46.9,M,,",
                "GPGSA,A,3,04,05,,09,,,,,,,,,2.5,1.3,2.1",
                "GPGSV,1,1,04,04,40,083,46,05,10,200,30,09,70,300,44,11,05,010,",
                "$GPGSV,1,1,04,04,40,183,46,05,10,200,30,09,70,300,44,11,05,010,*78",   // checksum of azimuth 083: dropped
                "GPRMC,123456.78,A,4807.0380,N,01131.0000,W,10.0,84.4,230394,003.1,W",
                "GPGGA,123457.78,4807.0400,N,01131.0100,W,2,04,0.9,545.4,M,46.9,M,,");
            // time and position of the first fix; date, speed (10 kn) and course from RMC; DOPs from GSA
            var values = new[] { "23-Mar-1994 12:34:56.780", "Valid, Differential", "3", "N 48 07.038", "W 011 31.000", "592.3", "5.14", "84.4", "1.3", "2.1" };
            var table = Channels("4 UEVD 83 40", "5 UEVD 200 10", "9 UEVD 300 70", "11 ---- 10 5");
            WaitShown(shown => shown.SequenceEqual(values.Concat(table)));
        }

        [Fact]
        public void GnsSentencesGiveAnIntegratedFix()
        {
            // a GPS receiver takes $GNGNS from the second one in a row
            Feed(NavSat.NavSatTypes.GPS_NMEA,
                "GNGNS,101010.00,5000.5000,N,00100.2500,E,AA,08,1.1,100.0,50.0,,",
                "GNGNS,101011.00,5000.5000,N,00100.2500,E,AA,08,1.1,100.0,50.0,,",
                "GNGNS,101012.00,5000.5000,N,00100.2500,E,AA,08,1.1,100.0,50.0,,");
            WaitShown(shown => shown.Take(10).SequenceEqual(new[] { "01-Jan-2000 10:10:11", "Valid, Integrated", "0", "N 50 00.500", "E 001 00.250", "150", "0.00", "0", "1.1", "-" }));
        }

        [Fact]
        public void EmptyFieldsLeaveTheOthersInPlace()
        {
            // GGA without HDOP and geoid separation; satellite 7 without elevation and SNR
            Feed(NavSat.NavSatTypes.GPS_NMEA,
                "GPGGA,090000.00,5100.0000,N,00000.0000,E,1,03,,20.0,M,,M,,",
                "GPGSV,1,1,02,07,,123,,09,45,200,40",
                "GPGGA,090001.00,5100.0000,N,00000.0000,E,1,03,,20.0,M,,M,,");
            WaitShown(shown => shown[5] == "20" && shown[8] == "0" && shown.Skip(10).SequenceEqual(Channels("7 ---- 123 -99", "9 ---- 200 45")));
        }

        [Fact]
        public void MoreThanTwelveSatellitesInView()
        {
            // 14 satellites in four GSV messages, all used, listed in two GSA sentences; the table has 12 channels
            var gsv = Enumerable.Range(0, 4).Select(m => "GPGSV,4," + (m + 1) + ",14," +
                string.Join(",", Enumerable.Range(1 + 4 * m, Math.Min(4, 14 - 4 * m)).Select(prn => prn.ToString("00") + ",30," + (prn * 20).ToString("000") + ",40")));
            Feed(NavSat.NavSatTypes.GPS_NMEA, new[] {
                "GPGGA,100000.00,5100.0000,N,00000.0000,E,1,14,0.7,20.0,M,0.0,M,,",
                "GPGSA,A,3,01,02,03,04,05,06,07,08,09,10,11,12,1.2,0.7,1.0",
                "GPGSA,A,3,13,14,,,,,,,,,,,1.2,0.7,1.0" }.Concat(gsv).Concat(new[] {
                "GPGGA,100001.00,5100.0000,N,00000.0000,E,1,14,0.7,20.0,M,0.0,M,," }).ToArray());
            var table = Enumerable.Range(1, 12).Select(prn => prn + " UEV- " + (prn * 20) + " 30");
            WaitShown(shown => shown[2] == "12" && shown.Skip(10).SequenceEqual(table));
        }

        [Fact]
        public void TimeAndPositionAreReadAlikeInEveryLocale()
        {
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");   // decimal comma
            try
            {
                Assert.Equal(45296780, NavSat.GetTimeFromString("123456.78"));
                Assert.Equal(48.1173, NavSat.GetLatLongFromST("4807.0380", "N", 2), 4);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }
        }
    }
}
