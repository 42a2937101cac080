/*
 * Records characters received by the terminal into a log file, either unchanged or as a
 * hexadecimal dump, using a background task started by the constructor. NewChar collects
 * characters and queues each full chunk in logBufferList. Start, Stop and Quit only set
 * requestedMode and pulse; run turns each request into its own threadMode and writes queued chunks
 * while in LOG. logBufferList is both the queue and the monitor that every thread locks, and the
 * static IsLogging flag decides whether NewChar records anything.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Main
{
	class DataLogging : IF_ZENDADORTermFeed, IF_UIUpdate
	{
        /// <summary>
        /// logOpen sets it only after the file has opened, and flushInput clears it before the last
        /// partial chunk is queued, so no character is accepted without a file to receive it.
        /// </summary>
        public static Boolean IsLogging = false;
        /// <summary>
        /// Static, so session numbers keep rising across all headers written while the program
        /// runs.
        /// </summary>
        private static int sessionNumber = 1;
        private const int BUFFERSIZE = 16384;
        private LoggingOptions loggingOptions = new LoggingOptions();
        private int outputFormat = 0;
        private int hex_charsPerLine = 16;
        private enum LogThreadMode
        {
            WAIT = 0, OPEN, LOG, CLOSE, QUIT
        };
        private volatile LogThreadMode threadMode;
        /// <summary>
        /// WAIT here means no request is pending. run consumes the value and resets it to WAIT, so
        /// only the latest request before the task looks survives; Start then Stop before the task
        /// wakes leaves CLOSE.
        /// </summary>
        private volatile LogThreadMode requestedMode;

        /// <summary>
        /// FIFO of completed chunks, and the monitor for every lock, Wait and PulseAll in this
        /// class.
        /// </summary>
        private List<string> logBufferList = new List<string>();
        private StringBuilder stringBuilder;

        private GUITitleBanner ui_guiTitleBanner;

        public DataLogging()
        {
            ui_guiTitleBanner = new GUITitleBanner(AntiTerm.MainForm, AntiTerm.MainForm.label_Logging_Banner);

            threadMode = LogThreadMode.WAIT;
            requestedMode = LogThreadMode.WAIT;

            // The task idles in WAIT from construction and ends only after Quit.
            Task t = new Task(run);
            t.Start();
        }

        public void Start(LoggingOptions loggingOptions)
        {
            // Options are stored under the lock and read by run at OPEN. PulseAll wakes the task
            // whether it waits in WAIT or on an empty queue in LOG.
            lock (logBufferList)
            {
                this.loggingOptions = loggingOptions;
                this.requestedMode = LogThreadMode.OPEN;
                Monitor.PulseAll(logBufferList);
            }
        }

        public void Stop()
        {
            lock (logBufferList)
            {
                // With nothing open, run still takes CLOSE, and flushAndClose just posts a
                // no-log-file status.
                this.requestedMode = LogThreadMode.CLOSE;
                Monitor.PulseAll(logBufferList);
            }
        }

        public void Quit()
        {
            lock (logBufferList)
            {
                this.requestedMode = LogThreadMode.QUIT;
                Monitor.PulseAll(logBufferList);
            }
        }

        public LoggingOptions GetLoggingOptions()
        {
            return loggingOptions;
        }

        /// <summary>
        /// Characters short of a full chunk stay in stringBuilder: after 100 characters and then
        /// Stop, nothing is queued until flushInput moves those 100 across.
        /// </summary>
        public void NewChar(Char ch)
        {
            if (IsLogging)
            {
                if (stringBuilder == null)
                {
                    stringBuilder = new StringBuilder(BUFFERSIZE);
                }
                lock (logBufferList)
                {
                    stringBuilder.Append(ch);
                    // Length is reset after each hand-off, so this is reached once per 16384
                    // characters, and ToString copies the chunk before the reset.
                    if (stringBuilder.Length == BUFFERSIZE)
                    {
                        logBufferList.Add(stringBuilder.ToString());
                        stringBuilder.Length = 0;
                        Monitor.PulseAll(logBufferList);
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the task inside flushAndClose; clearing IsLogging first stops NewChar adding
        /// more before the partial chunk is queued.
        /// </summary>
        private void flushInput()
        {
            IsLogging = false;

            if (stringBuilder != null)
                lock (logBufferList)
                {
                    if (stringBuilder.Length > 0)
                    {
                        logBufferList.Add(stringBuilder.ToString());
                        stringBuilder.Length = 0;
                    }
                }

            this.RefreshUI();
        }

        private void run()
        {
            while (threadMode != LogThreadMode.QUIT)
            {
                if (threadMode == LogThreadMode.WAIT)
                {
                    try
                    {
                        lock (logBufferList)
                        {
                            // Checking first catches a request made while the task was busy;
                            // Monitor pulses are not remembered, so waiting unconditionally would
                            // miss it.
                            if (requestedMode == LogThreadMode.WAIT)
                                Monitor.Wait(logBufferList);
                            threadMode = requestedMode;
                            requestedMode = LogThreadMode.WAIT;
                        }
                    }
                    catch (Exception) { }
                } else if (threadMode == LogThreadMode.OPEN)
                {
                    if (logOpen(loggingOptions))
                        threadMode = LogThreadMode.LOG;
                    else
                        threadMode = LogThreadMode.WAIT;
                } else
                    while (threadMode == LogThreadMode.LOG)
                    {
                        string str = null;
                        lock (logBufferList)
                        {
                            // A pending request wins over queued chunks; unwritten chunks stay for
                            // flushAndClose to drain on CLOSE or QUIT.
                            if (requestedMode != LogThreadMode.WAIT)
                            {
                                threadMode = requestedMode;
                                requestedMode = LogThreadMode.WAIT;
                                break;
                            }
                            if (logBufferList.Count > 0)
                            {
                                str = logBufferList[0];
                                logBufferList.RemoveAt(0);
                            }
                            else
                                Monitor.Wait(logBufferList);
                        }
                        // Written outside the lock so file I/O never holds up NewChar.
                        if (str != null)
                            this.writeString(str);
                    }
                // Checked after whichever branch ran, so a LOG loop that broke out with CLOSE is
                // closed in the same pass.
                if (threadMode == LogThreadMode.CLOSE)
                {
                    flushAndClose();
                    threadMode = LogThreadMode.WAIT;
                }
            }
            flushAndClose();
        }

        StreamWriter outFile;
        /// <summary>
        /// address counts characters written since open; addressLineStart is the offset printed on
        /// the next hex line.
        /// </summary>
        long address;
        long addressLineStart;

        StringBuilder hexBuffer;
        StringBuilder hexLineBuffer;

        private bool logOpen(LoggingOptions loggingOptions)
        {
            address = 0;
            addressLineStart = 0;
            outputFormat = loggingOptions.getOutputFormat();
            if (outputFormat == LoggingOptions.OUTFMT_HEX)
            {
                hex_charsPerLine = loggingOptions.getHexCharsPerLine();
                hexBuffer = new StringBuilder(hex_charsPerLine);
            }

            try
            {
                // ISO-8859-1 writes each character from U+0000 to U+00FF as one byte; append or
                // overwrite follows the options.
                outFile = new StreamWriter(Preferences.GetPrefsLoggingFileName(), loggingOptions.IsAppend(), Encoding.GetEncoding("ISO-8859-1"));
                IsLogging = true;
                this.RefreshUI();
                StatusMessage.Set("Log file open");
            }
            catch (Exception)
            {
                StatusMessage.Set("Error opening log file for write", StatusLine.StatusMsgType.ERROR);
                this.RefreshUI();
                return false;
            }
 
            // The header precedes logged data because run enters LOG only after logOpen returns; a
            // failed header write is reported but the method still returns true.
            if (loggingOptions.IsHeader())
                try
                {
                    outFile.WriteLine(genSessionHeader());
                } catch (Exception)
                {
                    StatusMessage.Set("Error writing to log file", StatusLine.StatusMsgType.ERROR);
                }

            AntiTerm.StatusLine.updateLogDisplay();
 
            return true;
        }
 
        /// <summary>
        /// Order matters: flushInput stops intake and queues the partial chunk, every queued chunk
        /// is written, the short last hex line follows, and only then is the file closed.
        /// </summary>
        private void flushAndClose()
        {
            if (outFile == null)
            {
                StatusMessage.Set("No Log file open");
                return;
            }

            flushInput();
            
            while (logBufferList.Count != 0)
            {
                string str;
                lock (logBufferList)
                {
                    str = logBufferList[0];
                    logBufferList.RemoveAt(0);
                }

                this.writeString(str);
            }

            if (outputFormat == LoggingOptions.OUTFMT_HEX)
                hexFlushOut(hexBuffer.Length);
            try
            {
                outFile.Close();
                StatusMessage.Set("Log file closed");
            } catch (Exception)
            {
                StatusMessage.Set("Error closing log file", StatusLine.StatusMsgType.ERROR);
            }
            // Cleared even if Close threw, so a later Stop reports no open log.
            outFile = null;
            AntiTerm.StatusLine.updateLogDisplay();
        }

        /// <summary>
        /// Hex mode feeds each character to hexCharOut, which emits a line for every
        /// hex_charsPerLine characters; with no open file the chunk is dropped.
        /// </summary>
        private void writeString(String str)
        {
            if (outFile == null)
                return;
            if (outputFormat == LoggingOptions.OUTFMT_RAW)
            {
                try
                {
                    outFile.Write(str);
                    address += str.Length;
                }
                catch (Exception)
                {
                    StatusMessage.Set("Error writing to log file", StatusLine.StatusMsgType.ERROR);
                }
            }
            if (outputFormat == LoggingOptions.OUTFMT_HEX)
                for (int i = 0; i < str.Length; i++)
                {
                    hexCharOut(str[i]);
                    address++;
                }
        }

        /// <summary>
        /// The header is SESSION, the session number, V and the current UTC time as day-month-year
        /// and time with milliseconds; sessionNumber then advances.
        /// </summary>
        private string genSessionHeader()
        {
            NMEASentence nmea = new NMEASentence("SESSION,");
            nmea.Append(sessionNumber.ToString());
            nmea.Append(",V,");

            DateTime dateTime = DateTime.Now;
            dateTime = dateTime.ToUniversalTime();
            String timestampString = dateTime.ToString("dd-MMM-yyyy,HH:mm:ss.fff");
            
            nmea.Append(timestampString);

            sessionNumber++;
            
            return nmea.ToString();
        }

        private void hexCharOut(Char ch)
        {
            hexBuffer.Append(ch);
            if (hexBuffer.Length == hex_charsPerLine)
                hexFlushOut(hex_charsPerLine);
        }

        /// <summary>
        /// Line layout: the 8-digit uppercase hex offset, ': ', two hex digits and a space per
        /// character, three spaces per missing column so the text column lines up, a space, then
        /// the characters, with 0x20 to 0x7F shown as they are and others as '.'. With 16 per line,
        /// AB at offset 0x20 gives 00000020: 41 42 , then 42 padding spaces, a space, then AB.
        /// </summary>
        private void hexFlushOut(int count)
        {
            // The do-while loops read hexBuffer[0] unconditionally, so an empty line returns here.
            if (count == 0)
                return;
            if (hexLineBuffer == null)
                hexLineBuffer = new StringBuilder(10 + hex_charsPerLine * 3 + 10);
            hexLineBuffer.Append(addressLineStart.ToString("X8"));
            addressLineStart += count;

            hexLineBuffer.Append(": ");
            int x = 0;
            Char ch;
            do
            {
                // Adding '0' maps nibbles 0-9 to '0'..'9' and 10-15 to ':'..'?', which the +7
                // moves to 'A'..'F'; e.g. 0x4A gives '4' then 'A'. Only the low 8 bits of the
                // character are shown.
                ch = (Char)((hexBuffer[x] >> 4 & 0x0F) + '0');
                if (ch > '9')
                    ch += (Char)0x07;
                hexLineBuffer.Append(ch);

                ch = (Char)((hexBuffer[x] & 0x0F) + '0');
                if (ch > '9')
                    ch += (Char)0x07;
                hexLineBuffer.Append(ch);

                hexLineBuffer.Append(' ');
                x++;
            } while (x < count);
            for (; x != hex_charsPerLine; x++)
                hexLineBuffer.Append("   ");

            hexLineBuffer.Append(' ');

            x = 0;
            do
            {
                ch = (Char)(hexBuffer[x] & 0xFF);
                if ((ch >= ' ') && (ch <= 127))
                    hexLineBuffer.Append(ch);
                else
                    hexLineBuffer.Append('.');
                x++;
            } while (x < count);
            
            try
            {
                outFile.WriteLine(hexLineBuffer.ToString());
            } catch (Exception)
            {
                StatusMessage.Set("Error writing to log file", StatusLine.StatusMsgType.ERROR);
            }
            // Reset even after a failed write, so that line is lost rather than repeated.
            hexBuffer.Length = 0;
            hexLineBuffer.Length = 0;
        }
 
        public void setLoggingFileName(String name)
        {
            this.RefreshUI();
        }

        public void RefreshUI()
        {
            InvokeLater invoke = new InvokeLater(AntiTerm.MainForm, this);
        }

        public void ui_Update()
        {
            String loggingFileName = Preferences.GetPrefsLoggingFileName();

            System.Windows.Forms.TextBox textBox_Logging_FileName = AntiTerm.MainForm.textBox_Logging_FileName;

            if (!textBox_Logging_FileName.Text.Equals(loggingFileName))
                textBox_Logging_FileName.Text = loggingFileName;

            System.Windows.Forms.Button button_Logging_Open = AntiTerm.MainForm.button_Logging_Open;
            Boolean oldOpenEnabledState = button_Logging_Open.Enabled;
            Boolean newOpenEnabledState = false;
            // Open is enabled only when a name is set, no log is open and that file exists.
            if ((loggingFileName.Length != 0) && !IsLogging)
                newOpenEnabledState = System.IO.File.Exists(loggingFileName);

            if (newOpenEnabledState != oldOpenEnabledState)
                button_Logging_Open.Enabled = newOpenEnabledState;

            if (IsLogging)
            {
                AntiTerm.MainForm.button_Logging_Start.Enabled = false;
                AntiTerm.MainForm.button_Logging_Stop.Enabled = true;
                ui_guiTitleBanner.Set(GUITitleBanner.Mode.CONNECTED);
            }
            else
            {
                AntiTerm.MainForm.button_Logging_Start.Enabled = true;
                AntiTerm.MainForm.button_Logging_Stop.Enabled = false;
                ui_guiTitleBanner.Set(GUITitleBanner.Mode.DISCONNECTED);
            }
        }

        public void ui_cardSelect()
        {
            String loggingFileName = Preferences.GetPrefsLoggingFileName();
            AntiTerm.MainForm.textBox_Logging_FileName.Text = loggingFileName;
        }
    }
}
