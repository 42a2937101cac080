using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program started once for all tests, as Program.Main starts it, on its own UI thread.
    /// Settings go to a temporary folder.
    /// </summary>
    public sealed class App : IDisposable
    {
        public static readonly string Home = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));
        static readonly string parking = "/dev/ttyUSBpark" + System.Diagnostics.Process.GetCurrentProcess().Id;
        static MainForm form;

        public App()
        {
            if (form != null)
                return;
            Directory.CreateDirectory(Home);
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Home, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Home, "data"));
            // Without a sound device Mono's player loops for ever, a core busy for each beep of the
            // program (on an error, an emergency stop): ALSA gets a device that plays nothing.
            string alsa = Path.Combine(Home, "alsa.conf");
            File.WriteAllText(alsa, "pcm.!default { type null }\n");
            Environment.SetEnvironmentVariable("ALSA_CONFIG_PATH", alsa);
            // The program opens its saved port at start (else the newest port listed, often
            // another run's unit): a port name of its own, linked to /dev/null, keeps it off them.
            foreach (var old in Directory.GetFiles("/dev", "ttyUSBpark*"))
                if (!Directory.Exists("/proc/" + old.Substring(15)))
                    File.Delete(old);
            System.Diagnostics.Process.Start("ln", "-sfn /dev/null " + parking).WaitForExit();
            Main.Properties.Settings.Default.COM_ComPort = parking;
            var ready = new ManualResetEventSlim();
            Exception failure = null;
            var ui = new Thread(() =>
            {
                try
                {
                    Application.EnableVisualStyles();
                    form = new MainForm();
                    form.Shown += (s, e) => ready.Set();
                    Application.Run(form);
                }
                catch (Exception e)
                {
                    failure = e;
                    ready.Set();
                }
            });
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            Assert.True(ready.Wait(30000), "main window did not open");
            Assert.Null(failure);
        }

        /// <summary>At the end of the tests: the upgrade server, the parking link and the settings folder go.</summary>
        public void Dispose()
        {
            UpgradeServer.Stop();
            File.Delete(parking);
            Directory.Delete(Home, true);
        }

        internal MainForm Form => form;

        public void Ui(Action action) => form.Invoke(action);

        public T Ui<T>(Func<T> func) => (T)form.Invoke(func);

        public T Find<T>(string name) where T : Control => Ui(() => (T)form.Controls.Find(name, true).Single());

        public void Click(string name) => Ui(() => ((Button)form.Controls.Find(name, true).Single()).PerformClick());

        /// <summary>Clicks a control that has no PerformClick (label, picture), through its Click handlers.</summary>
        public void ClickAny(string name) => Ui(() => typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic)
            .Invoke(form.Controls.Find(name, true).Single(), new object[] { EventArgs.Empty }));

        internal AntiTerm.MainCards Card => Ui(() => (AntiTerm.MainCards)form.Get_main_TabControl().SelectedIndex);

        /// <summary>Chooses the port on the Term Settings card and applies it, as a user does.</summary>
        public void Connect(string port)
        {
            Click("sideMenuButton_TermSettings");
            Assert.True(WaitFor(() => TermSettings.EditSettings != null), "Term Settings card not shown");
            Ui(() =>
            {
                var combo = (ComboBox)form.Controls.Find("comboBoxtermStgs_ComPort", true).Single();
                combo.SelectedIndex = combo.Items.IndexOf(port);
            });
            Click("button_termStgs_Apply");
            Assert.True(WaitFor(() => AntiTerm.ComPort.IsConnected() && AntiTerm.ComPort.GetPortName() == port), "not connected to " + port);
        }

        /// <summary>Clicks a button that asks with a message box, and answers it with the box's button of that text.</summary>
        public void ClickAndAnswer(string name, string answer)
        {
            Ui(() => form.BeginInvoke(new Action(() => ((Button)form.Controls.Find(name, true).Single()).PerformClick())));
            Form box = null;
            Assert.True(WaitFor(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"))) != null), "no message box");
            Ui(() => box.Controls.OfType<Button>().Single(b => b.Text.Replace("&", "") == answer).PerformClick());
        }

        /// <summary>
        /// Answers the file dialog now open on the UI thread (Mono's own Open/Save form) as a user
        /// does: types the path into its file name box and presses its Open/Save button.
        /// </summary>
        public void AnswerFileDialog(string path)
        {
            Form dialog = null;
            Assert.True(WaitFor(() => (dialog = Ui(() => FileDialog())) != null), "no file dialog");
            dialog.BeginInvoke(Answer(dialog, path));
            Assert.True(WaitFor(() => Ui(() => !Application.OpenForms.Cast<Form>().Contains(dialog))), "file dialog still open");
        }

        /// <summary>
        /// Clicks a button whose file dialog opens on a thread of its own (FileRequests) and answers
        /// it. The main window waits meanwhile: Mono's X11 caret is one for all threads, and a
        /// main-window paint racing the dialog thread's caret can crash the process.
        /// </summary>
        public void ClickAndChooseFile(string button, string path) => Ui(() =>
        {
            ((Button)form.Controls.Find(button, true).Single()).PerformClick();
            Form dialog = null;
            Assert.True(WaitFor(() => (dialog = FileDialog()) != null && dialog.Visible), "no file dialog");
            Thread thread = null;
            dialog.Invoke((Action)(() => thread = Thread.CurrentThread));
            dialog.Invoke(Answer(dialog, path));
            Assert.True(thread.Join(10000), "file dialog thread still running");
        });

        static Form FileDialog() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm");

        static Action Answer(Form dialog, string path) => () =>
        {
            var flags = System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic;
            var owner = dialog.GetType().GetField("owner", flags).GetValue(dialog);
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", flags).GetValue(owner)).Text = path;
            ((Button)typeof(FileDialog).GetField("openSaveButton", flags).GetValue(owner)).PerformClick();
        };

        public static bool WaitFor(Func<bool> condition, int ms = 10000)
        {
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!condition())
            {
                if (DateTime.Now > end)
                    return false;
                Thread.Sleep(50);
            }
            return true;
        }
    }

    [CollectionDefinition("App")]
    public class AppCollection : ICollectionFixture<App> { }
}
