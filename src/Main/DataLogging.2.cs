using System;
using System.Collections.Generic;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace Main {
    /// <summary>
    /// The serial thread collects characters into chunks of BUFFERSIZE, and a background task
    /// started in the constructor writes them out. logBufferList is both the chunk queue and the
    /// monitor used for mode requests.
    /// </summary>
    class DataLogging : IF_ZENDADORTermFeed, IF_UIUpdate {
        public static bool IsLogging = false;
        private static int sessionNumber = 1;
        private LoggingOptions loggingOptions = new LoggingOptions();
        private int outputFormat;
        private enum LogThreadMode { WAIT, OPEN, LOG, CLOSE, QUIT }
        /// <summary>
        /// volatile so the task's unlocked reads see changes made by Start, Stop and Quit.
        /// </summary>
        private volatile LogThreadMode threadMode;
        private volatile LogThreadMode requestedMode;
        private System.Text.StringBuilder stringBuilder;
        private List<string> logBufferList = new List<string>();
        private const int BUFFERSIZE = 16384;
        private long address;
        private long addressLineStart;
        private StringBuilder hexBuffer;
        private StringBuilder hexLineBuffer;
        private int hex_charsPerLine = LoggingOptions.HEX_DEFAULT_CHARSPERLINE;
        private System.IO.StreamWriter outFile;

        public DataLogging() {
            threadMode = LogThreadMode.WAIT;
            requestedMode = LogThreadMode.WAIT;
            System.Threading.Tasks.Task taskA = new System.Threading.Tasks.Task(run);
            taskA.Start();
        }

        /// <summary>
        /// The request is picked up either by the WAIT state or by the check at the top of the LOG
        /// loop.
        /// </summary>
        public void Start( LoggingOptions loggingOptions ) {
            lock (logBufferList) {
                // Called by main thread
                this.loggingOptions = loggingOptions;
                requestedMode = LogThreadMode.OPEN;
                Monitor.PulseAll(logBufferList);
            }
        }

        public void Stop() {
            lock (logBufferList) {
                requestedMode = LogThreadMode.CLOSE;
                Monitor.PulseAll(logBufferList);
            }
        }

        public void Quit() {
            lock (logBufferList) {
                requestedMode = LogThreadMode.QUIT;
                Monitor.PulseAll(logBufferList);
            }
        }

        public LoggingOptions GetLoggingOptions() {
            return loggingOptions;
        }

        /// <summary>
        /// A chunk is queued only when exactly BUFFERSIZE characters have built up; the remainder
        /// stays in stringBuilder until flushInput. For example, 20000 characters queue one chunk
        /// and hold back 3616.
        /// </summary>
        public void NewChar(char ch) {
            // Called by serial recieve thread
            if (IsLogging) {

                if (stringBuilder == null) {
                    stringBuilder = new System.Text.StringBuilder(BUFFERSIZE);
                }

                lock (logBufferList) {
                    stringBuilder.Append(ch);
                    if (stringBuilder.Length == BUFFERSIZE) {
                        logBufferList.Add(stringBuilder.ToString());
                        stringBuilder.Length = 0;
                        Monitor.PulseAll(logBufferList);
                    }
                }
            }
        }

        /// <summary>
        /// IsLogging is cleared first so NewChar stops appending before the remainder is moved to
        /// the queue.
        /// </summary>
        private void flushInput() {
            // Called by run() in logging thread context
            // Prevent further logging
            IsLogging = false;

            // Flush out any remaining characters
            if (stringBuilder != null) {
                lock (logBufferList) {
                    if (stringBuilder.Length > 0) {
                        logBufferList.Add(stringBuilder.ToString());
                        stringBuilder.Length = 0;
                    }
                }
            }
            // Update the UI
            RefreshUI();
        }

        // Main background thread process for logging - coordinates opening, writing and closing
        // the log file
        //
        // This is the main logging thread process
        private void run() {
            // Each request is consumed once: WAIT copies requestedMode and resets it to WAIT.
            // CLOSE closes the file inside the loop, while QUIT leaves it to the final
            // flushAndClose.
            while (threadMode != LogThreadMode.QUIT) {
                switch (threadMode) {
                    case LogThreadMode.WAIT:
                        // Block until PulseAll is received - in which case processed not logging
                        try {
                            lock (logBufferList) {
                                while (requestedMode == LogThreadMode.WAIT) { Monitor.Wait(logBufferList); }

                                // Process specific instructions
                                threadMode = requestedMode;
                                requestedMode = LogThreadMode.WAIT;
                            }
                        } catch (Exception eInterrupted) {
                        }
                        break;

                    default:
                        if (threadMode == LogThreadMode.OPEN) {
                            // Open steaming output - presumably set by the ui to start the output and open the stream
                            // Set status appropriately
                            // Return to LOG or WAIT depending on result
                            if (logOpen(loggingOptions)) {
                                threadMode = LogThreadMode.LOG;
                            } else {
                                threadMode = LogThreadMode.WAIT;
                            }
                        }

                        // Log until a stop or shutdown is requested
                        // While run mode is LOG, write to the output stream
                        String outString;
                        while (threadMode == LogThreadMode.LOG) {
                            // Extract from the buffer and block until not empty
                            outString = null;
                            lock (logBufferList) {
                                // Once here we own the lock
                                if (requestedMode != LogThreadMode.WAIT) {
                                    // Stop the logging and process the specific instructions
                                    threadMode = requestedMode;
                                    requestedMode = LogThreadMode.WAIT;
                                    break;
                                }
                                if (logBufferList.Count > 0) {
                                    // Lock not relinquished until processed
                                    outString = logBufferList[0];
                                    logBufferList.RemoveAt(0);
                                } else {
                                    // Wait until PulseAll is received - presumably the buffer is getting a value
                                    // and we should restart the logging cycle
                                    Monitor.Wait(logBufferList);
                                }
                            }

                            if (outString != null) {
                                // Process the received string
                                writeString(outString);
                            }
                        }

                        // We stopped logging so close out the file
                        if (threadMode == LogThreadMode.CLOSE) {
                            flushAndClose();
                            threadMode = LogThreadMode.WAIT;
                        }

                        break;
                }
            }

            // Exiting, make sure the logging is stopped
            flushAndClose();
        }


        /// <summary>
        /// Resets both addresses, so each session's hex dump starts at offset 00000000. A failed
        /// header write is reported, but the file stays open and the method still returns true.
        /// </summary>
        private bool logOpen(LoggingOptions loggingOptions) {
            address = 0;
            addressLineStart = 0;
            outputFormat = loggingOptions.getOutputFormat();

            if (outputFormat == LoggingOptions.OUTFMT_HEX) {
                hex_charsPerLine = loggingOptions.getHexCharsPerLine();
                hexBuffer = new StringBuilder(hex_charsPerLine);
            }

            // Open file for write or append
            try {
                outFile = new System.IO.StreamWriter(Preferences.GetPrefsLoggingFileName(), loggingOptions.IsAppend());
                IsLogging = true;
                RefreshUI();
                StatusMessage.set("Log file open");
            } catch (Exception e) {
                StatusMessage.set("Error opening log file for write");
                RefreshUI();
                return false;
            }

            // Write file header data
            if (loggingOptions.IsHeader()) {
                try {
                    outFile.WriteLine(genSessionHeader());
                } catch (Exception e) {
                    StatusMessage.set("Error writing to log file");
                }
            }
            // Update the main display
            AntiTerm.StatusLine.updateLogDisplay();
            return true;
        }

        /// <summary>
        /// Order matters. flushInput moves the held-back remainder into the queue first, then the
        /// queue is drained, then the partial hex line is written, and the file is closed last.
        /// </summary>
        private void flushAndClose() {
            if (outFile == null) {
                StatusMessage.set("No Log file open");
                return;
            }

            // Write any remaining bytes in the logger
            flushInput();

            // Drain off any remaining characters
            while (logBufferList.Count != 0) {
                string outString;
                lock (logBufferList) {
                    // Once here we own the lock
                    outString = logBufferList[0];
                    logBufferList.RemoveAt(0);
                }
                writeString(outString);
            }

            // Write out any remaining hex bytes
            if (outputFormat == LoggingOptions.OUTFMT_HEX) {
                hexFlushOut(hexBuffer.Length);
            }

            try {
                outFile.Close();
                StatusMessage.set("Log file closed");
            } catch (Exception e) {
                StatusMessage.set("Error closing log file");
            }
            outFile = null;

            // Update the main display
            AntiTerm.StatusLine.updateLogDisplay();
        }

        /// <summary>
        /// address counts characters in both formats.
        /// </summary>
        private void writeString(string str) {
            if (outFile == null) {
                return;
            }

            // Output format is RAW
            if ( outputFormat == LoggingOptions.OUTFMT_RAW ) {
                try {
                    outFile.Write(str);
                    address += str.Length;
                } catch (Exception e) {
                    StatusMessage.set("Error writing to log file");
                }
            }

            // Output format is HEX
            if ( outputFormat == LoggingOptions.OUTFMT_HEX ) {

                for (int i = 0; i < str.Length; i++) {
                    hexCharOut(str[i]);
                    address++;
                }
            }
        }

        /// <summary>
        /// Builds a SESSION sentence from the session number, "V" and the current UTC time.
        /// sessionNumber is static, so it keeps counting across sessions and instances.
        /// </summary>
        private string genSessionHeader() {
            NMEASentence nmeaSentence = new NMEASentence("SESSION,");
            nmeaSentence.Append(sessionNumber.ToString());
            nmeaSentence.Append(",V,");

            // Put time in UTC
            DateTime calendar1 = System.DateTime.Now;
            calendar1 = calendar1.ToUniversalTime();

            // Convert Calendar to String
            nmeaSentence.Append(calendar1.ToString("dd-MMM-yyyy,HH:mm:ss.fff"));

            sessionNumber++;

            return nmeaSentence.ToString();
        }


        private void hexCharOut(char ch) {
            hexBuffer.Append(ch);

            if (hexBuffer.Length == hex_charsPerLine) {
                hexFlushOut(hex_charsPerLine);
            }
        }

        /// <summary>
        /// Writes one dump line: an 8-digit hex offset, ": ", two hex digits plus a space per
        /// character, three spaces for each missing character so the text column lines up, a space,
        /// then the printable text. A count of 0 writes nothing.
        /// </summary>
        private void hexFlushOut(int count) {
            if (count == 0) {
                return;
            }

            // Lazy instantiation
            if (hexLineBuffer == null) {
                hexLineBuffer = new StringBuilder(10 + hex_charsPerLine * 3 + 10);
            }

            hexLineBuffer.Append(addressLineStart.ToString("X8"));
            // Advances by the number of characters on this line, so the next line's offset follows
            // on.
            addressLineStart += (uint)count;
            hexLineBuffer.Append(": ");
            char nibble;
            int hexIndex = 0;

            do {
                // put in first character
                nibble = (char)(((hexBuffer[hexIndex] >> 4) & 0x0F) + 0x30);
                if (nibble > '9') {
                    nibble += (char)0x07;
                }
                hexLineBuffer.Append(nibble);

                // put in 2nd character
                nibble = (char)((hexBuffer[hexIndex] & 0x0F) + 0x30);
                if (nibble > '9') {
                    nibble += (char)0x07;
                }
                hexLineBuffer.Append(nibble);
                hexLineBuffer.Append(' ');
                hexIndex++;

            } while (hexIndex < count);

            // pad out for ASCII dump
            while (hexIndex != hex_charsPerLine) {
                hexLineBuffer.Append("   ");
                hexIndex++;
            }

            // append with ASCII table
            hexLineBuffer.Append(' ');
            hexIndex = 0;
            do {
                char cc = (char)(hexBuffer[hexIndex] & 0x0FF);
                // Characters 0x20 to 0x7F are copied as they are; everything else prints as '.'.
                if (cc >= 0x20 && cc <= 0x7F) {
                    hexLineBuffer.Append(cc);
                } else {
                    hexLineBuffer.Append('.');
                }
                hexIndex++;
            } while (hexIndex < count);


            try {
                outFile.WriteLine(hexLineBuffer.ToString());
            } catch (Exception e) {
                StatusMessage.set("Error writing to log file");
            }

            hexBuffer.Length = 0;
            hexLineBuffer.Length = 0;
        }

        public void setLoggingFileName(string name) {
            // Notification that card selected so update the controls
            RefreshUI();
        }

        /// <summary>
        /// ui_Update then runs on the main form's thread.
        /// </summary>
        public void RefreshUI() {
            new InvokeLater(AntiTerm.MainForm, this);
        }

        // Final UI update after file card has been made avaialbe(or unavailable) - UI context of
        // main thread
        // And UI action requested by the data logging functions - UI context of main
        // thread
        public void ui_Update() {
            string logFileName = Preferences.GetPrefsLoggingFileName();
            TextBox field = AntiTerm.MainForm.textBox_Logging_FileName;
            if (field.Text.Equals(logFileName) == false) {
                field.Text = logFileName;
            }
            Button button_Logging_Open = AntiTerm.MainForm.button_Logging_Open;
            bool newButtonState = button_Logging_Open.Enabled;
            bool currentButtonState = (false);

            // OPEN is only active when at least one character input and not
            // currently in a logging mode
            if (logFileName.Length != 0 && (IsLogging == false)) {
                // Only enabled if the file exists
                currentButtonState = System.IO.File.Exists(logFileName);
            }

            // Refresh the control state only if needed
            if (currentButtonState != newButtonState) {
                button_Logging_Open.Enabled = currentButtonState;
            }

            if (IsLogging) {
                AntiTerm.MainForm.button_Logging_Start.Enabled = (false);
                AntiTerm.MainForm.button_Logging_Stop.Enabled = (true);
            } else {
                AntiTerm.MainForm.button_Logging_Start.Enabled = (true);
                AntiTerm.MainForm.button_Logging_Stop.Enabled = (false);
            }
        }

        // Notification that card activity such as insertion or removal
        // UI context of main thread
        public void ui_cardSelect() {
            string logFileName = Preferences.GetPrefsLoggingFileName();

            AntiTerm.MainForm.textBox_Logging_FileName.Text = logFileName;
        }
    }
}
