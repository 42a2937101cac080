/*
 * Shows the program's standard Windows open and save dialogs without blocking the caller: each
 * FileRequest class builds a dedicated thread in its constructor, Show starts it, and the dialog
 * runs there. FileRequests creates a fresh instance for every request, which matters because a
 * Thread can be started only once. After the dialog closes, the chosen name is stored in
 * Preferences, sent to TermTx, or inserted into a macro, and the main form is then reactivated by
 * a call marshalled onto its UI thread. Work after the dialog therefore runs on the dialog thread,
 * not the UI thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Main
{
    /// <summary>
    /// Entry points; each call opens a new dialog and returns at once.
    /// </summary>
    class FileRequests
    {
        public static void OpenSendRequest(TermTx termTx)
        {
            FileRequest_SendFiles fileSend = new FileRequest_SendFiles(termTx);
            fileSend.Show();
        }

        public static void OpenLoggingRequest(LoggingOptions loggingOptions)
        {
            FileRequest_Logging fileSend = new FileRequest_Logging(loggingOptions);
            fileSend.Show();
        }

        public static void OpenDownloadASLMTx2Request(DownloadOptions downloadOptions)
        {
            FileRequest_DownloadASLMTx2 fileSend = new FileRequest_DownloadASLMTx2(downloadOptions);
            fileSend.Show();
        }

        public static void OpenDownloadXModemRequest(DownloadOptions downloadOptions)
        {
            FileRequest_DownloadXModem fileSend = new FileRequest_DownloadXModem(downloadOptions);
            fileSend.Show();
        }

        public static void OpenMacroFileRequest()
        {
            FileRequest_MacroFile fileSend = new FileRequest_MacroFile();
            fileSend.Show();
        }

    }

    class FileRequest_SendFiles
    {
        Thread t;

        /// <summary>
        /// Receives the selected files once the dialog is accepted.
        /// </summary>
        public TermTx myTermTx;

        public FileRequest_SendFiles(TermTx myTermTx)
        {
            this.myTermTx = myTermTx;
            // Windows Forms common dialogs need a single-threaded apartment, so the apartment is
            // set before the thread starts.
            t = new Thread(new ParameterizedThreadStart(ShowOFD));
            t.SetApartmentState(ApartmentState.STA);
        }

        public void Show()
        {
            // Calling Show twice on the same object would throw, because a Thread cannot be
            // restarted.
            t.Start(this);
        }

        private void ShowOFD(Object o)
        {
            String directoryPath = Preferences.GetPrefsFileName();
            // A missing preference becomes an empty string, so the dialog starts with no folder or
            // name.
            if (directoryPath == null)
                directoryPath = "";

            String fileName = "";
            // A stored path that is not an existing directory is split into folder and file name;
            // e.g. a saved logs\run.txt opens in logs with run.txt filled in, while an existing
            // folder opens with an empty name.
            if ((directoryPath.Length != 0) && !Directory.Exists(directoryPath))
            {
                fileName = Path.GetFileName(directoryPath);
                directoryPath = Path.GetDirectoryName(directoryPath);
            }

            var ofd = new OpenFileDialog();
            ofd.Title = "Transmit Selected File(s)...";
            ofd.InitialDirectory = directoryPath;
            ofd.FileName = fileName;
            ofd.Multiselect = true;
            ofd.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
            // FilterIndex is 1-based, so the dialog starts on All files.
            ofd.FilterIndex = 1;

            //when user click OK 
            if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileNames.Length != 0))
            {
                /*
                 * Save the first selected file name in the prefs file.
                 */
                Preferences.SetPrefsFileName(ofd.FileNames[0]);
                // Every selected file goes to WriteFiles, while only the first was saved as the
                // next starting point; Cancel or an empty selection skips both.
                myTermTx.WriteFiles(ofd.FileNames);
            }

            try
            {
                // BeginInvoke needs the form's window handle, so the check avoids calling it
                // before the form exists; Activate then runs on the UI thread that owns the form.
                // Failures are only printed to the console.
                if (AntiTerm.MainForm.IsHandleCreated)
                    AntiTerm.MainForm.BeginInvoke(new Action(() => { AntiTerm.MainForm.Activate();}));
            }
            catch (Exception e) { Console.WriteLine("FileRequest_SendFiles: " + e); }
        }
    }

    class FileRequest_Logging
    {
        Thread t;

        LoggingOptions loggingOptions;

        public FileRequest_Logging(LoggingOptions loggingOptions)
        {
            this.loggingOptions = loggingOptions;
            t = new Thread(new ParameterizedThreadStart(ShowSFD));
            t.SetApartmentState(ApartmentState.STA);
        }

        public void Show()
        {
            t.Start(this);
        }

        /// <summary>
        /// Sets only the path that later logging sessions read at open; a log already open keeps
        /// writing to the file it opened.
        /// </summary>
        private void ShowSFD(Object o)
        {
            String directoryPath = Preferences.GetPrefsLoggingFileName();
            if (directoryPath == null)
                directoryPath = "";

            String fileName = "";
            if ((directoryPath.Length != 0) && !Directory.Exists(directoryPath))
            {
                fileName = Path.GetFileName(directoryPath);
                directoryPath = Path.GetDirectoryName(directoryPath);
            }

            var ofd = new SaveFileDialog();
            ofd.Title = "Set Data Logging Output File Name...";
            ofd.InitialDirectory = directoryPath;
            ofd.FileName = fileName;
            // No overwrite confirmation appears when an existing file is picked.
            ofd.OverwritePrompt = false;
            ofd.Filter = "All files (*.*)|*.*|Log files (*.log)|*.log|Text files (*.txt)|*.txt|Data files (*.dat)|*.dat";
            ofd.FilterIndex = 1;

            //when user click OK 
            if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileName.Length != 0))
            {
                // Only OK with a non-empty name changes the preference; Cancel leaves it as it
                // was.
                Preferences.SetPrefsLoggingFileName(ofd.FileName);
            }

            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                    AntiTerm.MainForm.BeginInvoke(new Action(() => { AntiTerm.MainForm.Activate();}));
            }
            catch (Exception e) { Console.WriteLine("FileRequest_Logging: " + e); }
        }
    }

    class FileRequest_DownloadASLMTx2
    {
        Thread t;

        DownloadOptions downloadOptions;

        public FileRequest_DownloadASLMTx2(DownloadOptions downloadOptions)
        {
            this.downloadOptions = downloadOptions;
            t = new Thread(new ParameterizedThreadStart(ShowSFD));
            t.SetApartmentState(ApartmentState.STA);
        }

        public void Show()
        {
            t.Start(this);
        }

        private void ShowSFD(Object o)
        {
            // The dialog starts from the options' current output name, but the choice is saved
            // through Preferences rather than written back to downloadOptions.
            String directoryPath = downloadOptions.OutFileName;
            if (directoryPath == null)
                directoryPath = "";

            String fileName = "";
            if ((directoryPath.Length != 0) && !Directory.Exists(directoryPath))
            {
                fileName = Path.GetFileName(directoryPath);
                directoryPath = Path.GetDirectoryName(directoryPath);
            }

            var ofd = new SaveFileDialog();
            ofd.Title = "Set ASLMTx2 Output File Name...";
            ofd.InitialDirectory = directoryPath;
            ofd.FileName = fileName;
            ofd.OverwritePrompt = false;
            ofd.Filter = "All files (*.*)|*.*|Elsalix (*.elsalix)|*.elsalix";
            ofd.FilterIndex = 1;

            //when user click OK 
            if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileName.Length != 0))
            {
                // Saved through the ASLMTx2 setter; the Elsalix filter is offered as the second
                // choice.
                Preferences.Set_Downloads_ASLMTx2FileName(ofd.FileName);
            }

            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                    AntiTerm.MainForm.BeginInvoke(new Action(() => { AntiTerm.MainForm.Activate();}));
            }
            catch (Exception e) { Console.WriteLine("FileRequest_DownloadsASLMTx2: " + e); }
        }
    }

    class FileRequest_DownloadXModem
    {
        Thread t;

        DownloadOptions downloadOptions;

        public FileRequest_DownloadXModem(DownloadOptions downloadOptions)
        {
            this.downloadOptions = downloadOptions;
            t = new Thread(new ParameterizedThreadStart(ShowSFD));
            t.SetApartmentState(ApartmentState.STA);
        }

        public void Show()
        {
            t.Start(this);
        }

        private void ShowSFD(Object o)
        {
            // As for ASLMTx2, the starting name comes from downloadOptions and the choice goes to
            // Preferences.
            String directoryPath = downloadOptions.OutFileName;
            if (directoryPath == null)
                directoryPath = "";

            String fileName = "";
            if ((directoryPath.Length != 0) && !Directory.Exists(directoryPath))
            {
                fileName = Path.GetFileName(directoryPath);
                directoryPath = Path.GetDirectoryName(directoryPath);
            }

            var ofd = new SaveFileDialog();
            ofd.Title = "Set X-Modem Output File Name...";
            ofd.InitialDirectory = directoryPath;
            ofd.FileName = fileName;
            ofd.OverwritePrompt = false;
            ofd.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
            ofd.FilterIndex = 1;

            //when user click OK 
            if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileName.Length != 0))
            {
                Preferences.SetDownloadXModemFileName(ofd.FileName);
            }

            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                    AntiTerm.MainForm.BeginInvoke(new Action(() => { AntiTerm.MainForm.Activate(); }));
            }
            catch (Exception e) { Console.WriteLine("FileRequest_DownloadXModem: " + e); }
        }
    }

    /// <summary>
    /// Unlike the other requests, this one has no preset folder or file name.
    /// </summary>
    class FileRequest_MacroFile
    {
        Thread t;

        public FileRequest_MacroFile()
        {
            t = new Thread(new ParameterizedThreadStart(ShowOFD));
            t.SetApartmentState(ApartmentState.STA);
        }

        public void Show()
        {
            t.Start(this);
        }

        private void ShowOFD(Object o)
        {
            var ofd = new OpenFileDialog();
            ofd.Title = "Select a file name to insert into Macro Definition...";
            ofd.Multiselect = false;
            ofd.Filter = "All files (*.*)|*.*|Text files (*.txt)|*.txt";
            ofd.FilterIndex = 1;

            //when user click OK 
            if ((ofd.ShowDialog() == DialogResult.OK) && (ofd.FileNames.Length != 0))
            {
                // The chosen path goes to the macro definition through AntiTerm.Macros, called
                // from this dialog thread.
                AntiTerm.Macros.Insert_FileName(ofd.FileNames[0]);
            }

            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                    AntiTerm.MainForm.BeginInvoke(new Action(() => { AntiTerm.MainForm.Activate(); }));
            }
            catch (Exception e) { Console.WriteLine("FileRequest_SendFiles: " + e); }
        }
    }

}
