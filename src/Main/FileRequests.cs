/*
 * Shows file-open and file-save dialogs, each on its own single-threaded-apartment thread, and
 * passes the chosen path to the terminal transmitter, to preferences or to the macro definitions.
 * Each request class builds its thread in the constructor and starts it in Show, passing itself as
 * the thread argument. The static helpers in FileRequests create one request and call Show once.
 * The worker thread seeds the dialog from a stored path, shows it modally and records the choice.
 * It then queues Activate on the main form with BeginInvoke, so the activation runs on the form's
 * own thread.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace Main
{
  // Opens file dialogs in new threads.
  internal class FileRequests
  {
    /// <summary>
    /// Returns as soon as the worker thread starts, so the caller is not blocked while the dialog
    /// is open.
    /// </summary>
    public static void OpenSendRequest(TermTx termTx)
    {
      var osr = new FileRequest_SendFiles(termTx);
      osr.Show();
    }
    public static void OpenLoggingRequest(LoggingOptions loggingOptions)
    {
      var olr = new FileRequest_Logging(loggingOptions);
      olr.Show();
    }
    public static void OpenUploadASLMTx2Request(UploadOptions uploadOptions)
    {
      var utr = new FileRequest_UploadASLMTx2(uploadOptions);
      utr.Show();
    }
    public static void OpenUploadXModemRequest(UploadOptions uploadOptions)
    {
      var utr = new FileRequest_UploadXModem(uploadOptions);
      utr.Show();
    }
    public static void OpenMacroFileRequest()
    {
      var omfr = new FileRequest_MacroFile();
      omfr.Show();
    }
  }

  // Send Files
  internal class FileRequest_SendFiles
  {
    private Thread t;
    public TermTx myTermTx;

    public FileRequest_SendFiles(TermTx myTermTx)
    {
      this.myTermTx = myTermTx;
      // The file dialogs need an STA thread, and the apartment can only be set before Start in
      // Show, because a started thread's apartment can no longer be changed.
      t = new Thread(ShowOFD);
      t.SetApartmentState(ApartmentState.STA);
    }

    public void Show()
    {
      // Each instance owns exactly one thread, so Show works once per instance; a second Start
      // throws ThreadStateException.
      t.Start(this);
    }

    private void ShowOFD(Object o)
    {
      var prefsDir = Preferences.GetPrefsFileName();
      if (prefsDir == null)
        prefsDir = "";
      string fileName = "";
      // The stored value may be a folder or a full file path. For example, "C:\logs\run.txt" is
      // not an existing folder, so it splits into file name "run.txt" and initial folder
      // "C:\logs". An existing folder is used as is, with no file name.
      if ((prefsDir.Length != 0) && !Directory.Exists(prefsDir))
      {
        fileName = Path.GetFileName(prefsDir);
        prefsDir = Path.GetDirectoryName(prefsDir);
      }
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = "Transmit Selected File(s)...";
      ofd.InitialDirectory = prefsDir;
      ofd.FileName = fileName;
      ofd.Multiselect = true;
      // If the dialog is cancelled or nothing is selected, the preference and the transmitter are
      // left untouched.
      if ((ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK) &&
          (ofd.FileNames.Length != 0))
      {
        // Only the first of several selected files is remembered, so the next dialog opens beside
        // it.
        Preferences.SetPrefsFileName(ofd.FileNames[0]);
        // writeFiles runs on this dialog thread, not on the UI thread, and the dialog thread stays
        // alive until it returns.
        myTermTx.writeFiles(ofd.FileNames);
      }
      // Return to main form...
      try
      {
        // BeginInvoke needs a window handle, hence the IsHandleCreated check. The catch covers the
        // form going away between the check and the call, which would otherwise end this thread
        // with an unhandled exception.
        if (AntiTerm.MainForm.IsHandleCreated)
          AntiTerm.MainForm.BeginInvoke((Action)(() => { AntiTerm.MainForm.Activate(); }));
      }
      catch (Exception e)
      {
        Console.WriteLine("FileRequest_SendFiles: " + e);
      }
    }
  }

  // Log To File
  internal class FileRequest_Logging
  {
    private Thread t;
    private LoggingOptions loggingOptions;
    public FileRequest_Logging(LoggingOptions loggingOptions)
    {
      this.loggingOptions = loggingOptions;
      t = new Thread(ShowSFD);
      t.SetApartmentState(ApartmentState.STA);
    }

    public void Show()
    {
      t.Start(this);
    }

    private void ShowSFD(Object o)
    {
      // Seeded the same way as the send dialog, but from the logging file preference.
      var prefsDir = Preferences.GetPrefsLoggingFileName();
      if (prefsDir == null)
        prefsDir = "";
      string fileName = "";
      if ((prefsDir.Length != 0) && !Directory.Exists(prefsDir))
      {
        fileName = Path.GetFileName(prefsDir);
        prefsDir = Path.GetDirectoryName(prefsDir);
      }
      SaveFileDialog sfd = new SaveFileDialog();
      sfd.Title = "Set Data Logging Output File Name...";
      sfd.InitialDirectory = prefsDir;
      sfd.FileName = fileName;
      // Choosing an existing file gives no overwrite warning.
      sfd.OverwritePrompt = false;
      if ((sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) &&
            (sfd.FileName.Length != 0))
      {
        // Only the preference is updated; loggingOptions is not changed here.
        Preferences.SetPrefsLoggingFileName(sfd.FileName);
      }
      // Return to main form...
      try
      {
        if (AntiTerm.MainForm.IsHandleCreated)
          AntiTerm.MainForm.BeginInvoke((Action)(() => { AntiTerm.MainForm.Activate(); }));
      }
      catch (Exception e)
      {
        Console.WriteLine("FileRequest_Logging: " + e);
      }
    }
  }

  // Upload To ASLMTx2 File
  internal class FileRequest_UploadASLMTx2
  {
    private Thread t;
    private UploadOptions uploadOptions;
    public FileRequest_UploadASLMTx2(UploadOptions uploadOptions)
    {
      this.uploadOptions = uploadOptions;
      t = new Thread(ShowSFD);
      t.SetApartmentState(ApartmentState.STA);
    }

    public void Show()
    {
      t.Start(this);
    }

    private void ShowSFD(Object o)
    {
      // The dialog starts from the options' current output name, but the choice is written to
      // preferences rather than back into uploadOptions.
      var prefsDir = uploadOptions.OutFileName;
      if (prefsDir == null)
        prefsDir = "";
      string fileName = "";
      if ((prefsDir.Length != 0) && !Directory.Exists(prefsDir))
      {
        fileName = Path.GetFileName(prefsDir);
        prefsDir = Path.GetDirectoryName(prefsDir);
      }
      SaveFileDialog sfd = new SaveFileDialog();
      sfd.Title = "Set ASLMTx2 Output File Name...";
      sfd.InitialDirectory = prefsDir;
      sfd.FileName = fileName;
      sfd.OverwritePrompt = false;
      if ((sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) &&
            (sfd.FileName.Length != 0))
      {
        Preferences.Set_Uploads_ASLMTx2FileName(sfd.FileName);
      }
      // Return to main form...
      try
      {
        if (AntiTerm.MainForm.IsHandleCreated)
          AntiTerm.MainForm.BeginInvoke((Action)(() => { AntiTerm.MainForm.Activate(); }));
      }
      catch (Exception e)
      {
        Console.WriteLine("FileRequest_UploadsASLMTx2: " + e);
      }
    }
  }

  // Upload To XModem File
  internal class FileRequest_UploadXModem
  {
    private Thread t;
    private UploadOptions uploadOptions;
    public FileRequest_UploadXModem(UploadOptions uploadOptions)
    {
      this.uploadOptions = uploadOptions;
      t = new Thread(ShowSFD);
      t.SetApartmentState(ApartmentState.STA);
    }

    public void Show()
    {
      t.Start(this);
    }

    private void ShowSFD(Object o)
    {
      // Seeded from the same OutFileName property as the ASLMTx2 request; the result goes to the
      // X-Modem preference.
      var prefsDir = uploadOptions.OutFileName;
      if (prefsDir == null)
        prefsDir = "";
      string fileName = "";
      if ((prefsDir.Length != 0) && !Directory.Exists(prefsDir))
      {
        fileName = Path.GetFileName(prefsDir);
        prefsDir = Path.GetDirectoryName(prefsDir);
      }
      SaveFileDialog sfd = new SaveFileDialog();
      sfd.Title = "Set X-Modem Output File Name...";
      sfd.InitialDirectory = prefsDir;
      sfd.FileName = fileName;
      sfd.OverwritePrompt = false;
      if ((sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK) &&
            (sfd.FileName.Length != 0))
      {
        Preferences.SetUploadXModemFileName(sfd.FileName);
      }
      // Return to main form...
      try
      {
        if (AntiTerm.MainForm.IsHandleCreated)
          AntiTerm.MainForm.BeginInvoke((Action)(() => { AntiTerm.MainForm.Activate(); }));
      }
      catch (Exception e)
      {
        Console.WriteLine("FileRequest_UploadXModem: " + e);
      }
    }
  }

  // Insert a file name into Macro defs...
  internal class FileRequest_MacroFile
  {
    private Thread t;

    public FileRequest_MacroFile()
    {
      t = new Thread(ShowOFD);
      t.SetApartmentState(ApartmentState.STA);
    }

    public void Show()
    {
      t.Start(this);
    }

    private void ShowOFD(Object o)
    {
      // No initial folder or file name is set, so the dialog opens wherever it defaults to.
      OpenFileDialog ofd = new OpenFileDialog();
      ofd.Title = "Select a file name to insert into Macro Definition...";
      ofd.Multiselect = false;
      if ((ofd.ShowDialog() == System.Windows.Forms.DialogResult.OK) &&
          (ofd.FileNames.Length != 0))
      {
        // Insert_FileName is called from this dialog thread, not from the UI thread.
        AntiTerm.Macros.Insert_FileName(ofd.FileNames[0]);
      }
      // Return to main form...
      try
      {
        if (AntiTerm.MainForm.IsHandleCreated)
          AntiTerm.MainForm.BeginInvoke((Action)(() => { AntiTerm.MainForm.Activate(); }));
      }
      catch (Exception e)
      {
        // The label in this message is the same one the send-files request uses.
        Console.WriteLine("FileRequest_SendFiles: " + e);
      }
    }
  }
}
