using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GarviTec;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The extract window opened as the program opens it (side menu "Extract Data"), driven through
    /// its own controls on its own thread.
    /// </summary>
    sealed class ExtractWindow : IDisposable
    {
        readonly Form form;
        readonly System.Threading.ManualResetEventSlim closed = new System.Threading.ManualResetEventSlim();

        /// <summary>
        /// Clicks the button; the main window then waits until this window is closed. Mono's X11 driver
        /// is not safe for two UI threads at once: one may take in the other's paint events while that
        /// one paints, and its message loop ends ("Collection was modified" in Hwnd.AddInvalidArea).
        /// </summary>
        public ExtractWindow(App app, string button = "sideMenuButton_Extract")
        {
            var list = (List<GarviTec.GarviTec>)typeof(GarviTecHandler)
                .GetField("_list", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            GarviTec.GarviTec[] before;
            lock (list)
                before = list.ToArray();
            app.Form.BeginInvoke(new Action(() => { app.Click(button); closed.Wait(); }));
            GarviTec.GarviTec found = null;
            bool opened = App.WaitFor(() =>
            {
                lock (list)
                    found = list.FirstOrDefault(f => !before.Contains(f));
                // Until CreateHandle has recorded the window's thread, Invoke would run on this one.
                return found != null && found.IsHandleCreated && found.InvokeRequired;
            });
            if (!opened)
                closed.Set();
            Assert.True(opened, "extract window did not open");
            form = found;
        }

        public T Ui<T>(Func<T> func) => (T)form.Invoke(func);

        public void Ui(Action action) => form.Invoke(action);

        /// <summary>A control of the window; call on its thread (inside Ui).</summary>
        public Control Find(string name) => form.Controls.Find(name, true).Single();

        T Find<T>(string name) where T : Control => (T)Find(name);

        public string Label(string name) => Ui(() => Find<Control>(name).Text);

        public bool Enabled(string name) => Ui(() => Find<Control>(name).Enabled);

        /// <summary>Types a media image path and presses Enter.</summary>
        public void Source(string path)
        {
            Ui(() =>
            {
                var box = Find<TextBox>("textBox_Extract_File");
                box.Text = path;
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(box, new object[] { new KeyPressEventArgs('\r') });
            });
        }

        public void Check(string name, bool on) => Ui(() => { Find<CheckBox>(name).Checked = on; });

        public void Text(string name, string text) => Ui(() => { Find<TextBox>(name).Text = text; });

        public void Choose(string name, int index) => Ui(() => { Find<ComboBox>(name).SelectedIndex = index; });

        public void Click(string name) => Ui(() => Find<Button>(name).PerformClick());

        public bool IsExtracting => ((GarviTec.GarviTec)form).IsExtracting();

        /// <summary>Clicks Start and waits for the final status line.</summary>
        public string Extract(int ms = 20000)
        {
            Assert.True(Enabled("button_Extract_Start"), "Start is not enabled");
            Click("button_Extract_Start");
            return WaitDone(ms);
        }

        public string WaitDone(int ms = 20000)
        {
            string status = null;
            Assert.True(App.WaitFor(() =>
            {
                status = Label("label_Extract_StatusText");
                return !IsExtracting && (status.StartsWith(GarviTec.GarviTec.COMPLETE_MESSAGE) || status.StartsWith("Error:"));
            }, ms), "extraction did not finish: " + status);
            return status;
        }

        /// <summary>
        /// Closes the window and waits for its thread to end, so that no two windows are built or
        /// torn down at once (Mono's forms share state between UI threads).
        /// </summary>
        public void Dispose()
        {
            try
            {
                var thread = Ui(() => System.Threading.Thread.CurrentThread);
                Ui(() => form.Close());
                Assert.True(thread.Join(10000), "extract window thread did not end");
            }
            finally
            {
                closed.Set();
            }
        }
    }
}
