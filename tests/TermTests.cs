/*
 * Drives the running program through its own controls against a Unit's serial port, and checks
 * what reaches the far end, what the terminal panel shows, what the settings store holds and which
 * card is shown. FarEnd reads the far end of a port pair on a background thread into a locked
 * buffer, so a test can send raw bytes and compare exactly what the program wrote. Every test
 * first calls Settings, which fills the Term Settings card and applies it, because the checks need
 * a live connection. Type, Key and Raise call protected Form and Control handlers by reflection in
 * place of user input.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Main;
using Xunit;

namespace Tests
{
    /// <summary>The far end of the pty pair, played by the test: what the program sends, and text to it.</summary>
    sealed class FarEnd : IDisposable
    {
        /// <summary>
        /// Latin-1 maps each byte 0–255 to the char with the same code, so bytes such as 0xE9 pass
        /// through Send and Got unchanged and strings compare byte for byte.
        /// </summary>
        static readonly Encoding Latin1 = Encoding.GetEncoding("ISO-8859-1");
        readonly FileStream fs;
        /// <summary>
        /// Everything read since the last Clear; the reader thread appends and Got and Clear read
        /// or empty it, all under a lock on this builder.
        /// </summary>
        readonly StringBuilder got = new StringBuilder();

        public FarEnd(string path)
        {
            // A buffer size of 1 leaves the stream effectively unbuffered, so each Read returns
            // what has arrived rather than waiting to fill a buffer.
            fs = new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite, 1);
            // A background thread, so it cannot keep the test process alive; the loop ends when
            // Read returns 0, and any exception, such as the one Dispose causes under a blocked
            // Read, ends it quietly.
            new Thread(() =>
            {
                var b = new byte[4096];
                try
                {
                    int n;
                    while ((n = fs.Read(b, 0, b.Length)) > 0)
                        lock (got) got.Append(Latin1.GetString(b, 0, n));
                }
                catch (Exception) { }
            }) { IsBackground = true }.Start();
        }

        public string Got { get { lock (got) return got.ToString(); } }

        public void Clear() { lock (got) got.Clear(); }

        public void Send(string s)
        {
            var d = Latin1.GetBytes(s);
            fs.Write(d, 0, d.Length);
            // Flush so the bytes go to the port before Send returns and the program can be waited
            // on at once.
            fs.Flush();
        }

        /// <summary>Waits until exactly this has arrived (and fails with what did).</summary>
        public void Expect(string s)
        {
            // The WaitFor result is ignored on purpose: after a 5000 ms timeout the Assert.Equal
            // below still runs and reports what did arrive.
            App.WaitFor(() => Got.Length >= s.Length, 5000);
            // The pause lets bytes beyond the expected ones arrive, so extra output makes the
            // equality fail instead of leaking into the next Expect.
            Thread.Sleep(100);
            Assert.Equal(s, Got);
            // Clearing means the next Expect compares only bytes that arrive after this one.
            Clear();
        }

        /// <summary>
        /// Closing the stream ends the reader thread's loop.
        /// </summary>
        public void Dispose() => fs.Dispose();
    }

    /// <summary>
    /// Terminal, Term Settings, Macros, Send File, Snapshot, Logging, Preferences and the status line,
    /// each from the program's own buttons, against the far end of a serial port.
    /// </summary>
    [Collection("App")]
    public class TermTests
    {
        readonly App app;
        public TermTests(App app) { this.app = app; }

        /// <summary>
        /// Green is the terminal frame colour while connected and Red while disconnected, as the
        /// first test checks.
        /// </summary>
        static readonly Color Green = Color.FromArgb(170, 255, 170), Red = Color.FromArgb(255, 64, 64);

        /// <summary>Typed characters, as the form receives them: KeyPress (KeyPreview is on).</summary>
        void Type(string s) => app.Ui(() =>
        {
            // All characters go through one Ui call, one KeyPressEventArgs each, so they reach the
            // form in order before any later key.
            foreach (char c in s)
                typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { new KeyPressEventArgs(c) });
        });

        /// <summary>A command key (Enter, F1…), as the form gets it first: ProcessCmdKey.</summary>
        void Key(Keys key) => app.Ui(() =>
            typeof(Form).GetMethod("ProcessCmdKey", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(app.Form, new object[] { new Message(), key }));

        /// <summary>
        /// Calls a protected On… handler by name on any control; every caller wraps it in app.Ui
        /// because handlers must run on the UI thread.
        /// </summary>
        void Raise(Control c, string method, EventArgs e) =>
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(c, new object[] { e });

        /// <summary>
        /// The terminal panel's text; the tests show each line ending in "\n" and a cleared panel
        /// as a single "\n".
        /// </summary>
        string Screen => AntiTerm.TermPanel.ToString();

        /// <summary>
        /// Test files go under App.Home.
        /// </summary>
        static string Temp(string name) => Path.Combine(App.Home, name);

        /// <summary>Sets a control as the user does (its change handler runs).</summary>
        void Edit<T>(string name, Action<T> edit) where T : Control => app.Ui(() => edit(app.Find<T>(name)));

        /// <summary>
        /// Waits until TermSettings.EditSettings is set and refreshes the panel, so the card's
        /// controls are there before they are edited or read.
        /// </summary>
        void OpenSettings()
        {
            app.Click("sideMenuButton_TermSettings");
            Assert.True(App.WaitFor(() => TermSettings.EditSettings != null), "Term Settings card not shown");
            app.Ui(() => app.Find<Panel>("panel_terminalSettings").Refresh());
        }

        /// <summary>Term Settings card: choices, then Apply (connects).</summary>
        void Settings(string port, string baud = "115200", int parity = 0, string data = "8", int stop = 0,
                      int enter = 2, int cr = 0, string tab = "8", string font = "10")
        {
            OpenSettings();
            // If the port is not listed, IndexOf gives -1, nothing is selected and the connection
            // wait at the end fails with the port name.
            Edit<ComboBox>("comboBoxtermStgs_ComPort", c => c.SelectedIndex = c.Items.IndexOf(port));
            Edit<ComboBox>("comboBoxtermStgs_Baud", c => c.Text = baud);
            // Parity and stop bits are chosen by index; the reconnect test shows index 2 of each
            // giving "e" and "2" in "9600,e,7,2".
            Edit<ComboBox>("comboBoxtermStgs_Parity", c => c.SelectedIndex = parity);
            Edit<ComboBox>("comboBoxtermStgs_DataBits", c => c.SelectedIndex = c.Items.IndexOf(data));
            Edit<ComboBox>("comboBoxtermStgs_StopBits", c => c.SelectedIndex = stop);
            // Enter mode by index: 2, the default here, sends CR LF and 0 sends LF only, as the
            // tests below expect; display CR index 0 overwrites the line and 1 starts a new line.
            Edit<ComboBox>("comboBox_termStgs_Keyboard_CRLF", c => c.SelectedIndex = enter);
            Edit<ComboBox>("comboBox_termStgs_DisplayCR", c => c.SelectedIndex = cr);
            Edit<TextBox>("textBox_termStgs_TabSize", c => c.Text = tab);
            Edit<TextBox>("textBox_termStgs_FontSize", c => c.Text = font);
            app.Click("button_termStgs_Apply");
            // Apply connects, so the settings only count as applied once the port is open on this
            // exact port name.
            Assert.True(App.WaitFor(() => AntiTerm.ComPort.IsConnected() && AntiTerm.ComPort.GetPortName() == port), "not connected to " + port);
        }

        [Fact]
        public void TerminalShowsTheUnitsMenuAndSendsTypedKeys()
        {
            // This test reads replies from the unit itself, with no FarEnd, so its answers appear
            // on the terminal.
            using (var unit = new Unit(""))
            {
                Settings(unit.Port);
                // A connected terminal shows a green frame and offers Disconnect on the connect
                // button.
                Assert.True(App.WaitFor(() => app.Ui(() => app.Find<TableLayoutPanel>("tableLayoutTermPanel").BackColor) == Green), "frame not green");
                Assert.Equal("Disconnect", app.Ui(() => app.Find<Button>("buttonTermPanel_Connect").Text));

                app.Click("buttonTermPanel_Clear");
                Type("?");
                // unit.Log is added to the failure message so a missing reply shows what the unit
                // saw.
                Assert.True(App.WaitFor(() => Screen.Contains("bytes recorded in")), Screen + unit.Log);
                Type("#VER,1*B6");
                Key(Keys.Return);
                Assert.True(App.WaitFor(() => Screen.Contains("#VER,1,ElsaLixPro,v3.01,")), Screen);

                app.Click("buttonTermPanel_Clear");
                // After Clear the panel holds one empty line.
                Assert.Equal("\n", Screen);

                double size = Preferences.GetTermFontSize();
                app.Click("buttonTermPanel_ZoomPlus");
                // Each zoom click changes the terminal font size by exactly 1.
                Assert.Equal(size + 1, Preferences.GetTermFontSize());
                app.Click("buttonTermPanel_ZoomMinus");
                Assert.Equal(size, Preferences.GetTermFontSize());

                // The connect button toggles: the first click disconnects and turns the frame red,
                // the second reconnects with the same settings, and the "?" reply proves the link
                // works again.
                app.Click("buttonTermPanel_Connect");
                Assert.True(App.WaitFor(() => !AntiTerm.ComPort.IsConnected()), "still connected");
                Assert.True(App.WaitFor(() => app.Ui(() => app.Find<TableLayoutPanel>("tableLayoutTermPanel").BackColor) == Red
                    && app.Ui(() => app.Find<Button>("buttonTermPanel_Connect").Text) == "Connect"), "frame not red");
                app.Click("buttonTermPanel_Connect");
                Assert.True(App.WaitFor(() => AntiTerm.ComPort.IsConnected()), "not connected again");
                Type("?");
                Assert.True(App.WaitFor(() => Screen.Contains("bytes recorded in")), Screen + unit.Log);
            }
        }

        [Fact]
        public void TerminalShowsControlCharactersTabsAndOverwritesAfterCR()
        {
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                app.Click("buttonTermPanel_Clear");
                // Traced with tab size 8 and CR index 0: "ab\tc" pads "ab" with 6 spaces so c sits
                // at column 8; \x01 shows as a space and \xE9 as '.'; "abcdef\rXY" returns to the
                // line start and XY overwrites "ab", giving "XYcdef".
                far.Send("Hello\r\nab\tc\x01\xE9\r\nabcdef\rXY");
                Assert.True(App.WaitFor(() => Screen == "Hello\nab      c .\nXYcdef\n"), Screen);

                // With the default Enter mode the typed line goes out followed by CR LF.
                Type("xy");
                Key(Keys.Return);
                far.Expect("xy\r\n");

                // a Ctrl key pressed and let go before leaves Enter as the Enter mode says
                app.Ui(() => Raise(app.Form, "OnKeyDown", new KeyEventArgs(Keys.ControlKey | Keys.Control)));
                Key(Keys.Return);
                far.Expect("\r\n");
            }
        }

        [Fact]
        public void TermSettingsApplyReconnectsWithTheChosenSettings()
        {
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                // Parity index 2 and stop index 2 give "e" and "2"; Enter index 0 sends LF only,
                // CR index 1 shows each CR as a new line, tab 4, font 12.
                Settings(unit.Port, "9600", 2, "7", 2, enter: 0, cr: 1, tab: "4", font: "12");
                Assert.Equal(AntiTerm.MainCards.CARD_TERMINAL, app.Card);
                Assert.Equal(unit.Port + ":9600,e,7,2", AntiTerm.ComPort.GetActiveComSettings().ToString());
                Assert.True(App.WaitFor(() => app.Ui(() => app.Find<Label>("statusLineLabel_ComSettings").Text) == unit.Port + ":9600,e,7,2"));
                Assert.Equal(12, Preferences.GetTermFontSize());

                Key(Keys.Return);
                far.Expect("\n");
                app.Click("buttonTermPanel_Clear");
                // Traced: "a" then CR ends the line; "b\tc" pads b to column 4, giving "b   c";
                // the last CR adds an empty line, so the panel reads "a\nb   c\n\n".
                far.Send("a\rb\tc\r");
                Assert.True(App.WaitFor(() => Screen == "a\nb   c\n\n"), Screen);

                // Cancel drops the edits; the ElsaLix preset sets 115200,n,8,1 and keeps the rest.
                OpenSettings();
                Edit<ComboBox>("comboBoxtermStgs_Baud", c => c.Text = "300");
                app.Click("button_termStgs_Cancel");
                Assert.Equal(unit.Port + ":9600,e,7,2", AntiTerm.ComPort.GetActiveComSettings().ToString());
                OpenSettings();
                // Reopening the card shows the active 9600 again, proving the cancelled 300 was
                // dropped.
                Assert.Equal("9600", app.Ui(() => app.Find<ComboBox>("comboBoxtermStgs_Baud").Text));
                app.Click("button_termStgs_ElsaLixDefaults");
                app.Ui(() => app.Find<Panel>("panel_terminalSettings").Refresh());
                // Apply and Save also writes the settings to the store; the Enter mode, tab size
                // and font size set earlier stay as they were.
                app.Click("button_termStgs_ApplySave");
                Assert.True(App.WaitFor(() => AntiTerm.ComPort.GetActiveComSettings().ToString() == unit.Port + ":115200,n,8,1"), AntiTerm.ComPort.GetActiveComSettings().ToString());
                Assert.Equal(TermSettings.TermEnter.LF, Preferences.GetTermEnterMode());
                // A new Settings instance reads the stored values, so the tuple shows what was
                // saved, not only what is active.
                var saved = new Main.Properties.Settings();
                Assert.Equal((unit.Port, 115200, "None", 8, "1", "Enter=LF", "CR=CR+LF", 4, 12.0),
                    (saved.COM_ComPort, saved.COM_Baud, saved.COM_Parity, saved.COM_DataBits, saved.COM_StopBits,
                     saved.TERM_EnterMode, saved.TERM_DisplayCR, saved.TERM_TabSize, saved.TERM_FontSize));

                // Set to Defaults fills the card with the defaults; Apply makes them active.
                OpenSettings();
                app.Click("button_termStgs_SetDefaults");
                app.Ui(() => app.Find<Panel>("panel_terminalSettings").Refresh());
                Assert.Equal(new[] { "Enter=CR+LF", "CR=CR", "8", "10" }, app.Ui(() => new[] {
                    app.Find<ComboBox>("comboBox_termStgs_Keyboard_CRLF").Text, app.Find<ComboBox>("comboBox_termStgs_DisplayCR").Text,
                    app.Find<TextBox>("textBox_termStgs_TabSize").Text, app.Find<TextBox>("textBox_termStgs_FontSize").Text }));
                // The port is chosen again so Apply connects to this unit's port whatever the
                // defaults put in the port box.
                Edit<ComboBox>("comboBoxtermStgs_ComPort", c => c.SelectedIndex = c.Items.IndexOf(unit.Port));
                app.Click("button_termStgs_Apply");
                Assert.True(App.WaitFor(() => AntiTerm.ComPort.IsConnected()));
                Assert.Equal(TermSettings.TermEnter.CRLF, Preferences.GetTermEnterMode());
                Assert.Equal(10, Preferences.GetTermFontSize());
            }
        }
        /// <summary>
        /// The macro text box sits in column 1 of the definitions table, row f - 1, so F1 is row 0
        /// and F2 row 1.
        /// </summary>
        TextBox MacroBox(int f) => app.Ui(() => (TextBox)app.Find<TableLayoutPanel>("tableLayoutPanel_Macros_Definitions").GetControlFromPosition(1, f - 1));

        /// <summary>
        /// The checksum the tests expect after a command: the negated sum of the chars, low byte,
        /// two hex digits; for "AB" 65 + 66 = 131, and -131 &amp; 0xFF = 0x7D, giving "*7D".
        /// </summary>
        static string AslSum(string s) => "*" + ((-s.Sum(c => (int)c)) & 0xFF).ToString("X2");

        [Fact]
        public void MacroKeySendsItsExpandedCodes()
        {
            string file = Temp("macro-file.txt");
            // The &file code sends this file's text as it is, CR LF included.
            File.WriteAllText(file, "from file\r\n");
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                app.Click("sideMenuButton_Macros");
                var box = MacroBox(2);
                // The box is focused with the caret at its end; the assertions below show each
                // code button inserting its code there.
                app.Ui(() => { box.Focus(); box.Text = "&UTCDate; #TST,&count=5;&count;"; box.SelectionStart = box.Text.Length; });
                app.Click("button_MacroCodes_CheckSum");
                Assert.True(App.WaitFor(() => app.Ui(() => box.Text).EndsWith(";&aslcmd;")), app.Ui(() => box.Text));
                app.Click("button_MacroCodes_EndOfLine");
                Assert.True(App.WaitFor(() => app.Ui(() => box.Text).EndsWith("&aslcmd;&crlf;")), app.Ui(() => box.Text));
                // ClickAndChooseFile answers the file dialog this button opens with the given
                // path, which is inserted as "&file=path;".
                app.ClickAndChooseFile("button_MacroCodes_Special", file);
                string text = "&UTCDate; #TST,&count=5;&count;&aslcmd;&crlf;&file=" + file + ";";
                Assert.True(App.WaitFor(() => app.Ui(() => box.Text) == text), app.Ui(() => box.Text));
                // Save gets focus first, as a real click would give it, so the macro box has lost
                // focus when Save runs.
                app.Ui(() => app.Find<Button>("button_Macros_Save").Focus());
                app.Click("button_Macros_Save");
                Assert.Equal(text, new Main.Properties.Settings().MACRO_F2);

                app.Click("sideMenuButton_Terminal");
                Key(Keys.F2);
                // Expected: today's UTC date, then "#TST,5" since "&count=5;" only sets the
                // counter and "&count;" prints it, then the checksum of the text after '#', CR LF,
                // and the file's text.
                far.Expect(DateTime.UtcNow.ToString("dd-MMM-yyyy") + " #TST,5" + AslSum("TST,5") + "\r\nfrom file\r\n");
            }
        }

        /// <summary>
        /// Rows cover numeric and named entities, an unknown code ("&amp;b;") that is dropped, a
        /// lone or trailing '&amp;' that is kept, the &amp;nmea; checksum, counters printing FF,
        /// 00, 7, 5, 1 and -1, and a null row whose output is today's local date in a quoted format
        /// that itself contains ';'.
        /// </summary>
        [Theory]
        [InlineData("&#x41;&#66;&amp;&lt;&gt;&quot;&tab;&esc;&null;", "AB&<>\"\t\x1b\0")]
        [InlineData("a&b;c&d", "ac&d")]
        [InlineData("end&", "end&")]
        [InlineData("x$GPX,1&nmea;", "x$GPX,1*52")]
        [InlineData("&count=$1FF,HEX02;&count;&count;&count=7,INC,-2,DEC;&count;&count;&count=1,INC,abc;&count;&count;", "FF00751-1")]
        [InlineData("&LocalDateTime=\"yyyy;MM\";", null)]
        public void MacroCodesExpand(string macro, string sent)
        {
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                // F12 is set through Preferences directly, not through the Macros card, and sent
                // from the terminal with its key.
                Preferences.SetMacroDefinition(Macros.FunctionKeys.F12, macro);
                Key(Keys.F12);
                far.Expect(sent ?? DateTime.Now.ToString("yyyy;MM"));
            }
        }

        [Fact]
        public void SendFileAndDroppedTextOrFilesGoToTheUnit()
        {
            string one = Temp("send-one.txt"), two = Temp("send-two.txt");
            File.WriteAllText(one, "first file\r\n");
            File.WriteAllText(two, "second file\r\n");
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                app.ClickAndChooseFile("buttonTermPanel_SendFile", one);
                far.Expect("first file\r\n");

                var panel = app.Find<Panel>("termPanelDisplay");
                // The drag starts with no key state, at point 10,10, allowing Copy or Move, with
                // the effect None, so what DragEnter chooses can be read back from the args.
                DragEventArgs Drag(IDataObject data) => new DragEventArgs(data, 0, 10, 10, DragDropEffects.Copy | DragDropEffects.Move, DragDropEffects.None);
                var text = Drag(new DataObject("dropped text"));
                // Dropped text is sent exactly as dropped, with no line end added.
                app.Ui(() => { Raise(panel, "OnDragEnter", text); Raise(panel, "OnDragDrop", text); });
                Assert.Equal(DragDropEffects.Copy, text.Effect);
                far.Expect("dropped text");

                // Dropped files are sent one after another in the order given, their texts joined.
                var files = Drag(new DataObject(DataFormats.FileDrop, new[] { one, two }));
                app.Ui(() => { Raise(panel, "OnDragEnter", files); Raise(panel, "OnDragDrop", files); });
                Assert.Equal(DragDropEffects.Copy, files.Effect);
                far.Expect("first file\r\nsecond file\r\n");

                // A bitmap is not accepted: DragEnter leaves the effect at None, and no drop
                // follows.
                var other = Drag(new DataObject(DataFormats.Bitmap, new Bitmap(1, 1)));
                app.Ui(() => Raise(panel, "OnDragEnter", other));
                Assert.Equal(DragDropEffects.None, other.Effect);
            }
        }

        [Fact]
        public void SnapshotShowsTheTerminalTextAndSavesCopiesZoomsAndEdits()
        {
            string all = Temp("snap-all.txt"), part = Temp("snap-part.txt");
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                app.Click("buttonTermPanel_Clear");
                far.Send("snap one\r\nsnap two\r\n");
                Assert.True(App.WaitFor(() => Screen == "snap one\nsnap two\n\n"), Screen);
            }
            // The unit is already disposed here, so the snapshot works from the terminal's text
            // without a connection.
            app.Click("buttonTermPanel_Snapshot");
            SnapShot snap = null;
            // The predicate stores the newest SnapShot window in snap, so the wait both detects it
            // and hands it over.
            Assert.True(App.WaitFor(() => (snap = app.Ui(() => Application.OpenForms.OfType<SnapShot>().LastOrDefault())) != null), "no snapshot window");
            // Single throws unless exactly one control has the name, catching both missing and
            // duplicate names.
            T Part<T>(string name) where T : Control => app.Ui(() => (T)snap.Controls.Find(name, true).Single());
            // Menu items are searched in the drop-down lists of every top-level menu.
            ToolStripMenuItem Menu(string name) => app.Ui(() => snap.MainMenuStrip.Items.Cast<ToolStripMenuItem>()
                .SelectMany(m => m.DropDownItems.OfType<ToolStripMenuItem>()).Single(i => i.Name == name));
            string Status() => app.Ui(() => Part<Label>("label_Status").Text);
            var rich = Part<RichTextBox>("snapShotRichText");
            Assert.Equal("snap one\nsnap two\n\n", app.Ui(() => rich.Text));

            // BeginInvoke, because the item opens a modal save dialog that holds the UI thread
            // until AnswerFileDialog fills it in; a blocking Ui call would wait on that dialog.
            app.Form.BeginInvoke((Action)(() => Menu("saveSnapshotAsToolStripMenuItem").PerformClick()));
            app.AnswerFileDialog(all);
            Assert.True(App.WaitFor(() => Status() == "Status: Snapshot written to file"), Status());
            Assert.Equal("snap one\nsnap two\n\n", File.ReadAllText(all));

            // "snap one\n" is 9 characters, so selecting 8 from index 9 takes "snap two".
            app.Ui(() => rich.Select(9, 8));
            app.Form.BeginInvoke((Action)(() => Menu("saveSelectedTextAsToolStripMenuItem").PerformClick()));
            app.AnswerFileDialog(part);
            Assert.True(App.WaitFor(() => Status() == "Status: Selected text written to file"), Status());
            Assert.Equal("snap two", File.ReadAllText(part));

            app.Ui(() => Menu("copySelectedToolStripMenuItem").PerformClick());
            // The clipboard is read through app.Ui, on the UI thread.
            Assert.Equal("snap two", app.Ui(() => Clipboard.GetText()));
            app.Ui(() => Menu("copyAllToolStripMenuItem").PerformClick());
            Assert.Equal("Status: Snapshot written to Clipboard", Status());
            Assert.Equal("snap one\nsnap two\n\n", app.Ui(() => Clipboard.GetText()));

            double size = app.Ui(() => snap.getDisplayFontSize());
            app.Ui(() => Part<Button>("button_ZoomPlus").PerformClick());
            // The status line reports the new font size, one above the starting size.
            Assert.Equal("Status: Font size = " + (size + 1), Status());
            app.Ui(() => Part<Button>("button_ZoomMinus").PerformClick());
            Assert.Equal(size, app.Ui(() => snap.getDisplayFontSize()));

            Assert.True(app.Ui(() => rich.ReadOnly));
            // The snapshot text is read-only until the Edit box is checked.
            app.Ui(() => Part<CheckBox>("checkBox_SnapShot_Edit").Checked = true);
            Assert.False(app.Ui(() => rich.ReadOnly));
            app.Ui(() => Menu("exitToolStripMenuItem").PerformClick());
            // Exit closes the window; the wait ends once no SnapShot form is open.
            Assert.True(App.WaitFor(() => app.Ui(() => !Application.OpenForms.OfType<SnapShot>().Any())), "snapshot window still open");
        }

        /// <summary>
        /// Diagnostics for failure messages only: the logging flag, the log label colour, the
        /// status message and every private DataLogging field whose name ends in "Mode", read from
        /// AntiTerm.DataLogging.
        /// </summary>
        string LogState() => DataLogging.IsLogging + " " + app.Ui(() => app.Find<Label>("statusLineLabel_Log").BackColor) + " " + StatusMessage.Get() + " "
            + string.Join(",", typeof(DataLogging).GetFields(BindingFlags.Instance | BindingFlags.NonPublic).Where(f => f.Name.EndsWith("Mode")).Select(f => f.Name + "=" + f.GetValue(AntiTerm.DataLogging)));

        /// <summary>
        /// Status line labels are clicked by raising OnClick on the UI thread.
        /// </summary>
        void ClickLabel(string name) => app.Ui(() => Raise(app.Find<Label>(name), "OnClick", EventArgs.Empty));

        [Fact]
        public void LoggingWritesRawOrHexWithHeaderAndAppends()
        {
            string log = Temp("session.log");
            using (var unit = new Unit(null))
            using (var far = new FarEnd(unit.Far))
            {
                Settings(unit.Port);
                // Clicking the log label on the status line opens the Logging card.
                ClickLabel("statusLineLabel_Log");
                Assert.True(App.WaitFor(() => app.Card == AntiTerm.MainCards.CARD_LOGGING));
                app.ClickAndChooseFile("button_Logging_FileNameRequest", log);
                Assert.True(App.WaitFor(() => app.Ui(() => app.Find<TextBox>("textBox_Logging_FileName").Text) == log));
                app.Ui(() => app.Find<CheckBox>("checkBox_Logging_SessionHeader").Checked = true);
                app.Click("button_Logging_Start");
                // Starting shows the terminal again and colours the log label with logbgColor;
                // Stop puts bgColor back.
                Assert.True(App.WaitFor(() => DataLogging.IsLogging && app.Ui(() => app.Find<Label>("statusLineLabel_Log").BackColor) == StatusLine.logbgColor), "not logging");
                Assert.Equal(AntiTerm.MainCards.CARD_TERMINAL, app.Card);
                far.Send("raw\x01line\xe9\r\n");
                Assert.True(App.WaitFor(() => Screen.Contains("raw line")), Screen);
                app.Click("sideMenuButton_Logging");
                app.Click("button_Logging_Stop");
                Assert.True(App.WaitFor(() => !DataLogging.IsLogging && app.Ui(() => app.Find<Label>("statusLineLabel_Log").BackColor) == StatusLine.bgColor), "still logging " + LogState());
                Assert.True(App.WaitFor(() => app.Ui(() => app.Find<Button>("button_Logging_Open").Enabled)), "Open not enabled");
                // The header is one line, "$SESSION,…,V,date,time*XX", ending in LF, followed by
                // the bytes exactly as received, 0x01 and 0xE9 included, read as Latin-1 so they
                // match.
                Assert.Matches(@"^\$SESSION,\d+,V,\d\d-\w{3}-\d{4},\d\d:\d\d:\d\d\.\d{3}\*[0-9A-F]{2}\nraw\x01line\xe9\r\n$", File.ReadAllText(log, Encoding.GetEncoding("ISO-8859-1")));

                // Second run: no header, hex output at 4 bytes per row, appended to the same file.
                app.Ui(() =>
                {
                    app.Find<CheckBox>("checkBox_Logging_SessionHeader").Checked = false;
                    app.Find<CheckBox>("checkBox_Logging_Hex").Checked = true;
                    app.Find<TextBox>("textBox_logging_BytesPerRow").Text = "4";
                    app.Find<RadioButton>("radioButton_Logging_Append").Checked = true;
                });
                string before = File.ReadAllText(log);
                app.Click("button_Logging_Start");
                Assert.True(App.WaitFor(() => DataLogging.IsLogging), "not logging");
                far.Send("ABCDE\xff");
                Assert.True(App.WaitFor(() => Screen.Contains("ABCDE.")), Screen);
                app.Click("sideMenuButton_Logging");
                app.Click("button_Logging_Stop");
                Assert.True(App.WaitFor(() => !DataLogging.IsLogging), "hex: still logging " + LogState());
                // The file is compared only once it has grown past its old length.
                Assert.True(App.WaitFor(() => File.ReadAllText(log).Length > before.Length));
                // Traced: 6 bytes at 4 per row give row 00000000 with 41 42 43 44 and text ABCD,
                // then row 00000004 with 45 FF padded so its text "E." lines up, 0xFF shown as
                // '.'; all of it follows the old content.
                Assert.Equal(before + "00000000: 41 42 43 44  ABCD\n00000004: 45 FF        E.\n", File.ReadAllText(log));
            }
        }

        [Fact]
        public void PreferencesSaveTheChosenGroupsRestoreAndDefaults()
        {
            using (var unit = new Unit(null))
            {
                Settings(unit.Port, tab: "6");
                // savedTab is what the store holds after this Apply, taken before Save with the
                // Term group unchecked.
                int savedTab = new Main.Properties.Settings().TERM_TabSize;
                Preferences.SetMacroDefinition(Macros.FunctionKeys.F5, "pref macro");

                app.Click("sideMenuButton_Preferences");
                app.Ui(() =>
                {
                    // Four groups are unchecked; the assertion shows Save still writing the port
                    // and the F5 macro while TERM_TabSize keeps the value it held before.
                    foreach (var box in new[] { "Term", "TermSend", "Logging", "Downloads" })
                        app.Find<CheckBox>("checkBox_Prefs_" + box).Checked = false;
                });
                app.Click("button_Prefs_Save");
                Assert.Equal("Selected settings written to file", app.Ui(() => app.Find<Label>("statusLineLabel_Status").Text));
                var saved = new Main.Properties.Settings();
                Assert.Equal((unit.Port, "pref macro", savedTab), (saved.COM_ComPort, saved.MACRO_F5, saved.TERM_TabSize));

                ClickLabel("statusLineLabel_Status");
                // Clicking the status label clears it to "Status:".
                Assert.Equal("Status:", app.Ui(() => app.Find<Label>("statusLineLabel_Status").Text));

                // Defaults go back to COM1, which falls to the port listed first: the newest one,
                // this spare pair rather than another test run's.
                using (new Unit(null))
                {
                    app.Click("sideMenuButton_Preferences");
                    app.Click("button_Prefs_Defaults");
                }
                // Defaults show the terminal card, set tab size 8 and leave F5 empty; a null Text
                // counts as "".
                Assert.Equal(AntiTerm.MainCards.CARD_TERMINAL, app.Card);
                Assert.Equal((8, ""), (Preferences.GetTermTabSize(), Preferences.GetMacroDefinition(Macros.FunctionKeys.F5).Text ?? ""));

                // As at a restart: the store is read again, and Restore goes back to what was read.
                Main.Properties.Settings.Default.Reload();
                // Init reads the reloaded store, so Restore has the values saved earlier to go
                // back to.
                Preferences.Init();
                app.Click("sideMenuButton_Preferences");
                app.Click("button_Prefs_Restore");
                Assert.Equal(("pref macro", unit.Port), (Preferences.GetMacroDefinition(Macros.FunctionKeys.F5).Text, Preferences.GetTermSettings().GetPortName()));
                // Restore also reconnects on the restored port.
                Assert.True(App.WaitFor(() => AntiTerm.ComPort.IsConnected() && AntiTerm.ComPort.GetPortName() == unit.Port), "not connected to the restored port");
            }
        }

        [Fact]
        public void ConnectingClearsTheStatusUnlessFirmwareIsUpdating()
        {
            string Status() => app.Ui(() => app.Find<Label>("statusLineLabel_Status").Text);
            using (var unit = new Unit(null))
            {
                Settings(unit.Port);
                StatusMessage.Set("an old message");
                // Connecting again with the active settings clears an ordinary status message.
                AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                Assert.True(App.WaitFor(() => Status() == "Status:"), Status());

                StatusMessage.Set(StatusMessage.StatusID.FIRMWARE_UPDATING);
                // Only the updating status is set, not the upgrade error one.
                Assert.False(StatusMessage.IsID(StatusMessage.StatusID.FIRMWARE_UPGRADE_ERROR));
                AntiTerm.ComPort.ConnectTerminal(TermSettings.GetActiveInstance(), 50);
                // A fixed pause, since the check is that the message stays put and there is no
                // change to wait for.
                Thread.Sleep(300);
                Assert.True(AntiTerm.ComPort.IsConnected());
                Assert.Equal("Updating firmware", Status());

                // Clicking the label clears even the updating message.
                ClickLabel("statusLineLabel_Status");
                Assert.Equal("Status:", Status());
            }
        }
    }
}
