using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Main
{
    class ASLComPort
    {
        //// Get the ASLComPort library version.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_version();

        /// Initialize the library.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_init();

        /// Open up the com port for use.
        /// \param  deviceName  the device, like COM3, to open up.
        /// \param  baudRate    the baud rate to connect with.
        /// \param  dataBits    the data bits, typically 8.
        /// \param  parity      the parity, typically none.
        /// \param  stopBits    the stop bits, typically 1.
        /// \return             0 on success, or error number ASL_IOERROR_BASE from ASLcomio.h.
        /// \sa Close
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_open(String deviceName, int baudRate, int dataBits, int parity, int stopBits);

        /// Close the com port.
        /// \return         0 on success, or error number ASL_IOERROR_BASE from ASLcomio.h.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_close();

        /// Called on communications error to obtain a textual error message.
        /// \param  str     The StringBuilder to put the error text to.
        /// \param  maxLen  The maximum length of the StringBuilder.
        /// \return         0 on success.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getErrorString(StringBuilder str, int maxLen);

        /// Get the COM port name for the current connection.
        /// \param  str     The StringBuilder to put the port name to.
        /// \param  maxLen  The maximum length of the StringBuilder.
        /// \return         0 on success.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getPortName(StringBuilder str, int maxLen);

        /// Get the COM port baud rate for the current connection.
        /// \return         The baud rate, as set when Open was called.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getPortBaud();

        /// Get the COM port data bits for the current connection.
        /// \return         The data bits, as set when Open was called.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getPortDataBits();

        /// Get the COM port parity for the current connection.
        /// \return         The parity, as set when Open was called.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getPortParity();

        /// Get the COM port stop bits for the current connection.
        /// \return         The stop bits, as set when Open was called.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getPortStopBits();

        /// Get one character, if available, from the input stream.
        /// \param  timeOut The timeout in milliseconds to wait for a byte.
        /// \return         On success, returns the byte from the input stream.
        ///                 If the current connection is closed, it returns ASL_CLOSED.
        ///                 If the timeout expires before a new value is present, ASL_TIMEOUT is returned.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getByte(int timeOut);

        /// Get multiple characters from the input stream.
        /// \param  buffer  the buffer to hold the data.
        /// \param  size    the amount of data, in bytes, requested.
        /// \param  timeOut The timeout in milliseconds to wait.
        /// \return         On success, returns the number of bytes read from the input stream.
        ///                 If the current connection is closed, it returns ASL_CLOSED.
        ///                 If the timeout expires before all bytes are accumulated, the number of bytes read is returned.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getBytes(Byte[] buffer, int size, int timeOut);

        /// Build a StringBuilder from the input stream.
        /// The appended data is delimited by CR-LF, CR-NL, LF-CR, NL-CR, CR, or LF.
        /// \param  str     The StringBuilder to put the string to.
        /// \param  maxLen  The maximum length of the StringBuilder.
        /// \param  timeOut The timeout in milliseconds to wait on input.
        /// \return         On success, returns the number of bytes read from the input stream.
        ///                 If the current connection is closed, it returns ASL_CLOSED.
        ///                 If the timeout expires before all bytes are accumulated, the number of bytes read is returned.
        ///                 If the delimiter is not found before the limit is reached, ASL_BUFFER_TOO_SHORT is returned.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_buildString(StringBuilder str, int maxLen, int timeOut);

        /// Build an NMEA sentence StringBuilder from the input stream.
        /// The appended data is delimited by CR-LF, CR-NL, LF-CR, or NL-CR.
        /// \param  str     The StringBuilder to put the string to.
        /// \param  maxLen  The maximum length of the StringBuilder.
        /// \param  timeOut The timeout in milliseconds to wait on input.
        /// \return         On success, returns the number of bytes read from the input stream.
        ///                 If the current connection is closed, it returns ASL_CLOSED.
        ///                 If the timeout expires before the end-of-line sequence is found, the number of bytes read is returned.
        ///                 If the delimiter is not found and the buffer is full, ASL_BUFFER_TOO_SHORT is returned.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_buildNMEA(StringBuilder str, int maxLen, int timeOut);

        /// Build an ASLCMD response from the input stream.
        /// The appended data is delimited by LF or CR; echos of ">" and "\x80" are removed (ASL requirement),
        /// as each gets treated as a delimiter.
        /// \param  str     The StringBuilder to put the string to.
        /// \param  maxLen  The maximum length of the StringBuilder.
        /// \param  timeOut The timeout in milliseconds to wait on input.
        /// \return         On success, returns the number of bytes read from the input stream.
        ///                 If the current connection is closed, it returns ASL_CLOSED.
        ///                 If the timeout expires before all bytes are accumulated, the number of bytes read is returned,
        ///                 which may be less than what was requested, including zero.
        ///                 If the delimiter is not found before the limit is reached, ASL_BUFFER_TOO_SHORT is returned.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_buildASLCMD(StringBuilder str, int maxLen, int timeOut);

        //// Prepare to start an ASLMTx2 block data transfer, initializing ASLMTx2 vars.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2startup();

        //// Get the ASLMTx2 Configuration text.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2getCFG();

        //// Get the directory entry from the remote.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern long ASLComPort_ASLMTx2getDir(Byte[] buffer512);

        //// Prepare to read the data.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2startBlock();

        //// Read a 512 byte block of data.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2getBlock(Byte[] buffer512, int blockNumber);

        //// Re-read a block with errors.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2retryBlock(int blockNumber);

        //// Flush the input of delimited characters.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2flushInput();

        //// Quit receiving the data from the remote.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_ASLMTx2quit();

        /// Start XModem.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_XModemStart();

        //// Get a XModem block from input stream.
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_getXModemBlock(Byte[] buffer2048, int timeOut, int blockNumber);

        /// Put a byte to output stream.
        /// \param  bvalue  the data to put.
        /// \return         0 on success.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_writeByte(int bvalue);

        /// Put multiple bytes to output stream.
        /// \param  buffer  the buffer containing the bytes to be output.
        /// \param  len     the count of bytes to output.
        /// \return         0 on success.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_writeBytes(Byte[] buffer, int len);

        /// Put a String to output stream.
        /// \param  str     the string to put.
        /// \return         0 on success.
        /// \sa Open
        [DllImport("ASLComPort_JNI.dll", CallingConvention = CallingConvention.Cdecl)]
        public static extern int ASLComPort_writeString(string str);

        /// <summary>
        /// Written by caller threads and read by the Run loop on every pass. Low 16 bits hold the
        /// mode; bit 0x10000 marks a pending request.
        /// </summary>
        protected volatile int comMode;
        protected volatile Boolean com_open;
        /// <summary>
        /// Static, so all instances share one monitor. A pulse from any instance wakes the idle Run
        /// thread of every instance.
        /// </summary>
        private static readonly Object _lockObject = new Object();
        protected BufferedOutputStream bufferedOutputStream1, bufferedOutputStream2;
        protected ComSettings newComSettings;
        protected List<IF_NotifyComChange> notifyComList = new List<IF_NotifyComChange>();
        protected IF_NotifyUploadChange notifyUploadChange;
        protected IF_ASLTermFeed termFeed;
        protected IF_ASLTermFeed comPortLogging;
        /// <summary>
        /// Shared by string and NMEA modes, and also the monitor GetString waits on.
        /// </summary>
        protected List<String> rxStringList = new List<String>();
        /// <summary>
        /// Also the monitor GetASLCMD waits on.
        /// </summary>
        protected List<ASLCmdMsg> rxASLCMDList = new List<ASLCmdMsg>();
        protected List<ASLCmdMsg> txASLCMDList = new List<ASLCmdMsg>();
        protected TransferInfo transferInfo;
        protected const double VERSION_VALUE = 1.0;        // current library version number
        /// <summary>
        /// The same -1 that Monitor.Wait treats as an infinite wait.
        /// </summary>
        public const int TIMEOUT_INFINITE = -1;        //!< for GetString/GetByte timeouts: wait forever
        public const int COMMODE_STARTUP = -1;            //!< initial comMode at Startup, awaiting connection
        public const int COMMODE_IDLE = 0;            //!< connection closed and not yet requested, amount active
        public const int COMMODE_DISCONNECT = 1;            //!< close it up
        public const int COMMODE_QUIT = 2;            //!< quit the run() thread
        /// <summary>
        /// Shares its value with COMMODE_OPEN_TERMINAL. STARTUP, IDLE, DISCONNECT and QUIT are all
        /// below it, which IsConnected depends on.
        /// </summary>
        public const int COMMODE_OPEN = 3;            //!< open the port
        public const int COMMODE_OPEN_TERMINAL = 3;            //!< open the port in terminal mode, no active input stream
        public const int COMMODE_OPEN_STRING = 4;            //!< open the port in string mode, each complete input string gets pushed
        public const int COMMODE_OPEN_NMEA = 5;            //!< open the port in NMEA mode, each complete NMEA line gets pushed
        public const int COMMODE_OPEN_ASLCMD = 6;            //!< open the port in ASLCMD mode, each complete ASLCMD response gets pushed
        public const int COMMODE_OPEN_XMODEM = 7;            //!< open the port in XMODEM transfer
        public const int COMMODE_OPEN_ASLMTX = 8;            //!< open the port in ASLMTX transfer
        /// <summary>
        /// Request flag, ORed onto a mode by every Connect call. A re-request for the mode already
        /// running (0x10003 while the terminal loop compares against 3) no longer equals the
        /// running value. That loop therefore exits and Run reconnects with the new settings.
        /// Without the flag, a repeated Connect would be ignored.
        /// </summary>
        public const int COMMODE_REQUEST_FLAG = 0x10000;        //!< (or-flag) I am requesting this mode
        public const int COMMODE_MASK = 0xffff;            //!< (and-mask) I am not requesting this mode
        /// <summary>
        /// XModem cancel byte. It is sent three times to stop the sender.
        /// </summary>
        public const int ASCII_CAN = 0x18;


        protected int aslmtx_busAddress;
        protected Boolean aslmtx_useCFG;
        protected Boolean xmodem_stripZs;
        /// <summary>
        /// Starts the I/O thread and blocks, polling every 20 ms, until Run has replaced
        /// COMMODE_STARTUP with COMMODE_IDLE. Run's first statement overwrites comMode, so a
        /// Connect request made before that point would be lost. The thread is a foreground thread,
        /// so the process keeps running until Quit ends Run.
        /// </summary>
        public ASLComPort()
        {
            comMode = COMMODE_STARTUP;
            newComSettings = new ComSettings();
            transferInfo = new TransferInfo();

            com_open = false;
            this.Init();        // calling base library init()
            Thread t = new Thread(new ThreadStart(this.Run));
            t.Priority = ThreadPriority.AboveNormal;
            t.Start();

            // wait for creation to complete
            do
            {
                Thread.Sleep(20);
            }
            while (comMode == COMMODE_STARTUP);
        }



        //// base library interface, just call natives
        // Initialize the library.
        public int Init()
        {
            return ASLComPort_init();
        }

        // Open up the com port for use.
        public int Open(String deviceName, int baudRate, int dataBits, int parity, int stopBits)
        {
            return ASLComPort_open(deviceName, baudRate, dataBits, parity, stopBits);
        }

        // Close the com port.
        public int Close()
        {
            return ASLComPort_close();
        }

        // Called on communications error to obtain a textual error message.
        public String GetErrorString()
        {
            // The capacity is passed as the limit, so the native text is capped at 512 characters.
            StringBuilder str = new StringBuilder(512);
            ASLComPort_getErrorString(str, str.Capacity);
            return str.ToString();
        }

        // Get the COM port name for the current connection.
        public String GetPortName()
        {
            StringBuilder str = new StringBuilder(512);
            ASLComPort_getPortName(str, str.Capacity);
            return str.ToString();
        }

        // Get the COM port baud rate for the current connection.
        public int GetPortBaud()
        {
            return ASLComPort_getPortBaud();
        }

        // Get the COM port data bits for the current connection.
        public int GetPortDataBits()
        {
            return ASLComPort_getPortDataBits();
        }

        // Get the COM port parity for the current connection.
        public int GetPortParity()
        {
            return ASLComPort_getPortParity();
        }

        // Get the COM port stop bits for the current connection.
        public int GetPortStopBits()
        {
            return ASLComPort_getPortStopBits();
        }
        ////

        // Get one character, if available, from the input stream.
        //  timeOut The timeout in milliseconds to wait for a byte.
        //  return  On success, returns the byte from the input stream.
        //          If the current connection is closed, it returns ASL_CLOSED.
        //          If the timeout expires before a new value is present, ASL_TIMEOUT is returned.
        public int GetByte(int timeOut)
        {
            return ASLComPort_getByte(timeOut);
        }

        // Get multiple characters from the input stream.
        //  buffer  the buffer to hold the data.
        //  size    the amount of data, in bytes, requested.
        //  timeOut The timeout in milliseconds to wait.
        //  return  On success, returns the number of bytes read from the input stream.
        //          If the current connection is closed, it returns ASL_CLOSED.
        //          If the timeout expires before all bytes are accumulated, the number of bytes read is returned.
        public int GetBytes(Byte[] buffer, int size, int timeOut)
        {
            return ASLComPort_getBytes(buffer, size, timeOut);
        }

        // Build a StringBuilder from the input stream.
        // The appended data is delimited by CR-LF, CR-NL, LF-CR, NL-CR, CR, or LF.
        //  timeOut The timeout in milliseconds to wait on input.
        //  return  On success, returns the number of bytes read from the input stream.
        //          If the current connection is closed, it returns ASL_CLOSED.
        //          If the timeout expires before all bytes are accumulated, the number of bytes read is returned.
        //          If the delimiter is not found before the limit is reached, ASL_BUFFER_TOO_SHORT is returned.
        public String BuildString(int timeOut)
        {
            // The native result code is not returned; the caller gets whatever text the library
            // wrote.
            StringBuilder str = new StringBuilder(512);
            ASLComPort_buildString(str, str.Capacity, timeOut);
            return str.ToString();
        }

        // Build an NMEA sentence StringBuilder from the input stream.
        // The appended data is delimited by CR-LF, CR-NL, LF-CR, or NL-CR.
        //  timeOut The timeout in milliseconds to wait on input.
        //  return  On success, returns the number of bytes read from the input stream.
        //          If the current connection is closed, it returns ASL_CLOSED.
        //          If the timeout expires before the end-of-line sequence is found, the number of bytes read is returned.
        //          If the delimiter is not found and the buffer is full, ASL_BUFFER_TOO_SHORT is returned.
        public String BuildNMEA(int timeOut)
        {
            StringBuilder str = new StringBuilder(512);
            ASLComPort_buildNMEA(str, str.Capacity, timeOut);
            return str.ToString();
        }

        // Build an ASLCMD response from the input stream.
        // The appended data is delimited by LF or CR; echos of "> " and "\x80" are removed (ASL requirement),
        // as each gets treated as a delimiter.
        //  timeOut The timeout in milliseconds to wait on input.
        //  return  On success, returns the number of bytes read from the input stream.
        //          If the current connection is closed, it returns ASL_CLOSED.
        //          If the timeout expires before all bytes are accumulated, the number of bytes read is returned,
        //          which may be less than what was requested, including zero.
        //          If the delimiter is not found before the limit is reached, ASL_BUFFER_TOO_SHORT is returned.
        public String BuildASLCMD(int timeOut)
        {
            StringBuilder str = new StringBuilder(512);
            int bsize = ASLComPort_buildASLCMD(str, str.Capacity, timeOut);
            // Any negative native result, such as closed port or line too long, becomes null. A
            // timeout with nothing read yields an empty string.
            if (bsize < 0)
                return null;
            return str.ToString();
        }

        //// ASLMTx2 interface, just wrapper for native calls

        // : Prepare to start an ASLMTx2 block data transfer, initializing ASLMTx2 vars.
        public int ASLMTx2startup()
        {
            return ASLComPort_ASLMTx2startup();
        }

        // : Get the ASLMTx2 Configuration text.
        public int ASLMTx2getCFG()
        {
            return ASLComPort_ASLMTx2getCFG();
        }

        // : Get the directory entry from the remote.
        public long ASLMTx2getDIR(Byte[] buffer512)
        {
            // Negative results are error codes; otherwise the value is the length announced by the
            // remote.
            return ASLComPort_ASLMTx2getDir(buffer512);
        }

        // : Prepare to read the data.
        public int ASLMTx2startBlock()
        {
            return ASLComPort_ASLMTx2startBlock();
        }

        // : Read a 512 byte block of data.
        public int ASLMTx2getBlock(Byte[] buffer512, int blockNumber)
        {
            return ASLComPort_ASLMTx2getBlock(buffer512, blockNumber);
        }

        // : Re-read a block with errors.
        public int ASLMTx2retryBlock(int blockNumber)
        {
            return ASLComPort_ASLMTx2retryBlock(blockNumber);
        }

        // : Flush the input of delimited characters.
        public int ASLMTx2flushInput()
        {
            return ASLComPort_ASLMTx2flushInput();
        }

        // : Quit receiving the data from the remote.
        public int ASLMTx2quit()
        {
            return ASLComPort_ASLMTx2quit();
        }

        // Start XModem.
        public int XModemStart()
        {
            return ASLComPort_XModemStart();
        }

        // Get a XModem block from input stream.
        public int GetXModemBlock(Byte[] buffer2048, int timeOut, int blockNumber)
        {
            return ASLComPort_getXModemBlock(buffer2048,
            timeOut, blockNumber);
        }

        // Put a byte to output stream.
        public int WriteByte(int bvalue)
        {
            return ASLComPort_writeByte(bvalue);
        }

        // Put multiple bytes to output stream.
        public int WriteBytes(Byte[] buffer, int len)
        {
            return ASLComPort_writeBytes(buffer, len);
        }

        // Put a String to output stream.
        public int WriteString(String str)
        {
            return ASLComPort_writeString(str);
        }

        //// high level interface for the external thread to communicate with Run()
        public void Quit()
        {
            // comMode is written before the lock, and the pulse wakes an idle Run. A running mode
            // loop sees QUIT on its next poll because it compares exact values.
            comMode = COMMODE_QUIT;
            lock (_lockObject)
            {
                try
                {
                    Monitor.PulseAll(_lockObject);
                }
                catch (Exception)
                {
                }
            }
        }

        public void ConnectTerminal(ComSettings comSettings)
        {
            // Settings are stored before comMode is written. The volatile write of comMode then
            // makes them visible to Run when it sees the new mode, so this order must be kept.
            newComSettings = new ComSettings(comSettings);
            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_TERMINAL;
                Monitor.PulseAll(_lockObject);
            }
        }


        public void ConnectString(ComSettings comSettings)
        {
            newComSettings = new ComSettings(comSettings);
            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_STRING;
                Monitor.PulseAll(_lockObject);
            }
        }


        public void ConnectNMEA(ComSettings comSettings)
        {
            newComSettings = new ComSettings(comSettings);
            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_NMEA;
                Monitor.PulseAll(_lockObject);
            }
        }


        public void ConnectASLCMD(ComSettings comSettings)
        {
            newComSettings = new ComSettings(comSettings);
            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_ASLCMD;
                Monitor.PulseAll(_lockObject);
            }
        }

        /// <summary>
        /// Any previous output stream is flushed and closed first. This instance then owns bos and
        /// closes it when the transfer ends, so the caller must not close or reuse it.
        /// </summary>
        public void ConnectXModem(ComSettings comSettings, BufferedOutputStream bos, IF_NotifyUploadChange notifyUploadChange, Boolean stripZs)
        {
            newComSettings = new ComSettings(comSettings);
            this.notifyUploadChange = notifyUploadChange;
            this.xmodem_stripZs = stripZs;

            closeOutputFiles();
            this.bufferedOutputStream1 = bos;

            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_XMODEM;
                Monitor.PulseAll(_lockObject);
            }
        }

        /// <summary>
        /// busAddress 0 means the device is not multiplexed; any other value is sent in a "#MTX,"
        /// command before the transfer.
        /// </summary>
        public void ConnectASLMTX(ComSettings comSettings, BufferedOutputStream bos, IF_NotifyUploadChange notifyUploadChange, int busAddress, Boolean useCFG)
        {
            aslmtx_busAddress = busAddress;
            aslmtx_useCFG = useCFG;

            newComSettings = new ComSettings(comSettings);
            this.notifyUploadChange = notifyUploadChange;

            closeOutputFiles();
            this.bufferedOutputStream1 = bos;

            lock (_lockObject)
            {
                comMode = COMMODE_REQUEST_FLAG | COMMODE_OPEN_ASLMTX;
                Monitor.PulseAll(_lockObject);
            }
        }


        public void Disconnect()
        {
            // Does nothing when already idle, so an idle Run is not woken just to close a closed
            // port.
            if (GetComMode() != COMMODE_IDLE)
            {
                lock (_lockObject)
                {
                    comMode = COMMODE_DISCONNECT;
                    Monitor.PulseAll(_lockObject);
                }
            }
        }

        public double GetVersion()
        {
            return VERSION_VALUE;
        }

        public int GetComMode()
        {
            return comMode;
        }

        public ComSettings GetComSettings()
        {
            // Read back from the native library each time, so it reflects the last Open call.
            return new ComSettings(GetPortName(), GetPortBaud(), GetPortDataBits(), GetPortParity(), GetPortStopBits());
        }

        //// Make the terminal feed accessable to the I/O .Run thread.
        //// Note that the termFeed.NewChar() method is executed in the I/O .Run()'s thread.
        public void SetTermFeed(IF_ASLTermFeed termFeed)
        {
            this.termFeed = termFeed;
        }

        //// interface for comPortLogging into an outputStream.
        //// Note that the outputStream.NewChar() method is executed in the I/O .Run()'s thread.
        public void SetDataLogging(IF_ASLTermFeed comPortLogging)
        {
            this.comPortLogging = comPortLogging;
        }


        //// interface to update the GUI when the connection changes
        public void AddNotifyComConnect(IF_NotifyComChange notifyComChange)
        {
            notifyComList.Add(notifyComChange);
        }

        public ComSettings GetActiveComSettings()
        {
            return this.GetComSettings();
        }

        public Boolean IsConnected()
        {
            // The request flag is masked off, so a pending request already counts as connected.
            // For example, 0x10004 & 0xffff = 4 >= 3. All open modes must stay at or above
            // COMMODE_OPEN for this test.
            return ((comMode & COMMODE_MASK) >= COMMODE_OPEN);
        }

        public Boolean IsXModemTransfer()
        {
            return ((comMode & COMMODE_MASK) == COMMODE_OPEN_XMODEM);
        }

        public Boolean IsASLMTXTransfer()
        {
            return ((comMode & COMMODE_MASK) == COMMODE_OPEN_ASLMTX);
        }

        public Boolean IsASLCMD()
        {
            return ((comMode & COMMODE_MASK) == COMMODE_OPEN_ASLCMD);
        }

        public void WaitCloseComplete()
        {
            // Polls com_open for at most 50 × 100 ms = 5 s. It returns silently whether or not the
            // port closed.
            for (int i = 0; com_open && i < 50; i++)
            {
                try
                {
                    Thread.Sleep(100);
                }
                catch (Exception)
                {
                    // nop
                }
            }
        }
        //// high level interface to get message from Run()
        // When this is returned, the string is considered to be consumed, and the next available string will be the next value.
        //  timeOut The timeout in milliseconds to wait for a NMEA line.
        //  return  On success, returns the next NMEA line in the input stream.
        //          Return NULL on timeout.
        public String GetString(long timeOut)
        {
            // Waits at most once. If the queue is still empty after the wait, whether by timeout
            // or because another consumer took the string, null is returned. TIMEOUT_INFINITE (-1)
            // waits without limit. Values beyond int range wrap in the cast.
            String str = null;
            lock (rxStringList)
            {
                if (rxStringList.Count() == 0)
                {
                    try
                    {
                        Monitor.Wait(rxStringList, (int)timeOut);
                    }
                    catch (Exception)
                    {
                        // nop
                    }
                }
                if (rxStringList.Count() != 0)
                {
                    str = (String)rxStringList.ElementAt(0);
                    rxStringList.RemoveAt(0);
                }
            }
            return str;
        }

        // When this is returned, the request is considered to be consumed, and the next available request will be the next value.
        //  timeOut The timeout in milliseconds to wait for a NMEA line.
        //  return  On success, returns the next NMEA line in the input stream.
        //          Return NULL on timeout.
        public String GetNMEA(long timeOut)
        {
            return GetString(timeOut);
        }

        // When this is returned, the string is considered to be consumed, and the next available string will be the next value.
        //  timeOut The timeout in milliseconds to wait for a NMEA line.
        //  return  On success, returns the next ASLCMD response line in the input stream.
        //          Return NULL on timeout.
        public ASLCmdMsg GetASLCMD(long timeOut)
        {
            // Same single-wait rule as GetString: null on timeout or when another consumer got
            // there first.
            ASLCmdMsg msg = null;
            lock (rxASLCMDList)
            {
                if (rxASLCMDList.Count() == 0)
                {
                    try
                    {
                        Monitor.Wait(rxASLCMDList, (int)timeOut);
                    }
                    catch (Exception)
                    {
                        // nop
                    }
                }
                if (rxASLCMDList.Count() != 0)
                {
                    msg = (ASLCmdMsg)rxASLCMDList.ElementAt(0);
                    rxASLCMDList.RemoveAt(0);
                }
            }
            return msg;
        }

        //  Put an ASLCMD into the output transmit buffer.
        //  msg     the ASLCMD message to send on this channel.
        public void WriteASLCMD(ASLCmdMsg msg)
        {
            // Written straight to the port from the caller's thread. The message does not pass
            // through txASLCMDList.
            String c = msg.ToString();
            WriteString(c);
        }

        //// Running in the I/O's capture thread, conducts the serial I/O.

        // Main loop to manage the com port and serial data.
        public void Run()
        {
            // Setting IDLE here releases the waiting constructor.
            comMode = COMMODE_IDLE;
            while (comMode != COMMODE_QUIT)
            {
                if (comMode == COMMODE_IDLE)
                {
                    // While idle, listeners are told of the current state, then the thread sleeps
                    // until a Connect, Disconnect or Quit pulses the lock. After waking, the same
                    // pass dispatches the new mode.
                    doNotifyComChange();
                    try
                    {
                        lock (_lockObject)
                        {
                            if (comMode == COMMODE_IDLE)
                            {
                                Monitor.Wait(_lockObject);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // nop
                    }
                }
                if (comMode == COMMODE_DISCONNECT)
                {
                    // Port closed, then back to idle, where listeners are notified.
                    commode_disconnect();
                    comMode = COMMODE_IDLE;
                    continue;
                }
                // Strips the request flag so the mode loops, which compare exact values, can run.
                // For example, 0x10005 becomes 5, NMEA. From here on, comMode again equals the
                // running mode, until a caller writes a new value.
                comMode = comMode & COMMODE_MASK;
                if (comMode == COMMODE_OPEN_TERMINAL)
                {
                    commode_doTerminal();
                    continue;
                }
                if (comMode == COMMODE_OPEN_STRING)
                {
                    commode_doString();
                    continue;
                }
                if (comMode == COMMODE_OPEN_NMEA)
                {
                    commode_doNMEA();
                    continue;
                }
                if (comMode == COMMODE_OPEN_ASLCMD)
                {
                    commode_doASLCMD();
                    continue;
                }
                if (comMode == COMMODE_OPEN_XMODEM)
                {
                    BufferedOutputStream xmodemStream = bufferedOutputStream1;
                    commode_doXModem();
                    // Ending a transfer flushes and closes the stream handed to the Connect call.
                    // The mode set by the transfer then decides the next pass.
                    if (bufferedOutputStream1 == xmodemStream)
                        closeOutputFiles();
                    continue;
                }
                if (comMode == COMMODE_OPEN_ASLMTX)
                {
                    BufferedOutputStream aslmtxStream = bufferedOutputStream1;
                    commode_doASLMTX();
                    if (bufferedOutputStream1 == aslmtxStream)
                        closeOutputFiles();
                    continue;
                }
            } //  while (comMode != COMMODE_QUIT)

            // After Quit, output is closed and the port released. Clearing com_open lets
            // WaitCloseComplete return.
            closeOutputFiles();
            Close();
            com_open = false;
        }

        // Notify all of the GUI componets that need to know about the status of the COM port (message editor, terminal).

        protected void doNotifyComChange()
        {
            // Connect notification to the GUI proper.
            for (int i = 0; i < notifyComList.Count(); i++)
            {
                // Runs on the Run thread, so listeners that touch Windows Forms controls must
                // marshal to the UI thread.
                notifyComList[i].NotifyComUpdate();
            }
        }

        // Process an open terminal connection.
        protected void commode_doTerminal()
        {
            int bval;
            // A failed open sends Run back to idle, which reports the state to listeners.
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }

            while (comMode == COMMODE_OPEN_TERMINAL)
            {
                // The 100 ms timeout lets the loop recheck comMode at least that often, so mode
                // changes take effect without further input.
                bval = GetByte(100);
                if (bval != ASL.ASL_TIMEOUT)
                {
                    if (termFeed != null)
                    {
                        // Called on the Run thread, once per received byte.
                        termFeed.NewChar((char)bval);
                    }

                    if (comPortLogging != null)
                    {
                        comPortLogging.NewChar((char)bval);
                    }
                }
            }
        }

        // Process an open string feed connection.
        protected void commode_doString()
        {
            String s;
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }

            while (comMode == COMMODE_OPEN_STRING)
            {
                // Same 100 ms poll as terminal mode, so a new mode is noticed between lines.
                s = BuildString(100);
                if (s != null)
                {
                    lock (rxStringList)
                    {
                        rxStringList.Add(s);
                        try
                        {
                            Monitor.PulseAll(rxStringList);
                        }
                        catch (Exception)
                        {
                            // nop
                        }
                    }
                }
            }
        }

        // Process an open NMEA feed connection.
        protected void commode_doNMEA()
        {
            String s;
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }

            while (comMode == COMMODE_OPEN_NMEA)
            {
                s = BuildNMEA(100);
                if (s != null)
                {
                    lock (rxStringList)
                    {
                        rxStringList.Add(s);
                        try
                        {
                            Monitor.PulseAll(rxStringList);
                        }
                        catch (Exception)
                        {
                            // nop
                        }
                    }
                }
            }
        }

        // Process an open ASLCMD feed connection.
        protected void commode_doASLCMD()
        {
            String s;
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }

            while (comMode == COMMODE_OPEN_ASLCMD)
            {
                s = BuildASLCMD(100);
                if (s != null)
                {
                    // handle the tx command, if present, to give aslcmds access to opposite command
                    // flush to the first message if it is not already transmitted
                    lock (txASLCMDList)
                    {
                        if (txASLCMDList.Count() != 0)
                        {
                            ASLCmdMsg msg = (ASLCmdMsg)txASLCMDList[0];
                            if (true == msg.IsTransmitted())
                            {
                                // remove the associated command and pulse interested threads
                                txASLCMDList.RemoveAt(0);
                                Monitor.Pulse(txASLCMDList);
                            }
                        }
                    }

                    // deliver this message object to the pending result list
                    lock (rxASLCMDList)
                    {
                        // Responses are queued in arrival order; PulseAll wakes any thread blocked
                        // in GetASLCMD.
                        rxASLCMDList.Add(new ASLCmdMsg(s, false, 0, 0));
                        try
                        {
                            Monitor.PulseAll(rxASLCMDList);
                        }
                        catch (Exception)
                        {
                            // nop
                        }
                    }
                }
            }
        }
        // Process an open File Transfer via XModem connection.

        protected void commode_doXModem()
        {
            int bval = 0;
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }
            XModemStart();        // initialize protocols to ready state
            // The receiver sends 'C' to ask the sender to start an XModem transfer in CRC mode.
            // XModemStart must run first so the native side is ready for the first block.
            WriteByte(67);            // 'C'
            // transfer working variables
            Byte[] buffer2048 = new Byte[2048];
            int len = 0;
            // XModem numbers blocks from 1.
            int xblock = 1;
            transferInfo.setTransferState(TransferInfo.ACTIVE);
            transferInfo.setRetries(0);
            transferInfo.setTransferred(0);
            transferInfo.setErrorCode(0);
            transferInfo.setStartTime();
            //// get blocks while block matches and no timeout
            bval = 0;
            long total_length = 0;
            while (comMode == COMMODE_OPEN_XMODEM)
            {
                // ASL_TRANSFER_NOTIFY_RETRIES means the native side retried and is still waiting
                // for this block. Each one is counted and reported. A change of comMode during
                // retries leaves with ASL_IO_FAILED so the outer loop can exit.
                while ((bval = GetXModemBlock(buffer2048, 1000, xblock)) == ASL.ASL_TRANSFER_NOTIFY_RETRIES)
                {
                    if (comMode != COMMODE_OPEN_XMODEM)
                    {
                        // QUITx2
                        bval = ASL.ASL_IO_FAILED;
                        break;
                    }
                    transferInfo.addRetries(1);
                    if (notifyUploadChange != null)
                    {
                        notifyUploadChange.NotifyUploadUpdate(transferInfo);
                    }
                }
                // Only a closed port or Quit leaves at once. Other negative results fall through,
                // are reported, and the outer loop tries the same block again while the mode is
                // unchanged.
                if (bval == ASL.ASL_CLOSED || comMode == COMMODE_QUIT)
                {
                    break;        // exit loop on any error
                }
                // on good block(s), sort out what to do with data here...
                if (bval > 0)
                {
                    bval = ASL.ASL_XMODEM_OK;
                }
                if (bval == ASL.ASL_XMODEM_OK)
                {
                    // The 16-bit length sits at ASL_XMODEM_BLR_SB. The payload follows right after
                    // it, at ASL_XMODEM_BLR_SB + 2. A zero length ends the transfer.
                    len = ASLUtils.ShortFromBits(ASL.ASL_XMODEM_BLR_SB, buffer2048);        // xmodem length
                    if (len == 0)
                    {
                        break;
                    }
                    // Rounds the length down to a whole number of ASL_XMODEM_SBLK_SIZE pages,
                    // which only works if that size is a power of two. For example, with a size of
                    // 256, 1000 & ~255 gives 768.
                    len &= ~(ASL.ASL_XMODEM_SBLK_SIZE - 1);        // tune to native ASL page size
                    if ((len < ASL.ASL_XMODEM_SBLK_SIZE))
                    {
                        // Less than one full page ends the transfer.
                        break;
                    }
                    try
                    {
                        if (xmodem_stripZs)
                        {
                            // Progress adds the byte count each stream method returns, not the
                            // length received.
                            total_length += bufferedOutputStream1.WriteXModem(buffer2048, (ASL.ASL_XMODEM_BLR_SB + 2), len);
                        }
                        else
                        {
                            total_length += bufferedOutputStream1.Write(buffer2048, (ASL.ASL_XMODEM_BLR_SB + 2), len);
                        }
                        transferInfo.setErrorCode(bval);
                        transferInfo.setTransferred(total_length);
                    }
                    catch (Exception)
                    {
                        bval = ASL.ASL_IO_WRITE_ERROR;
                        transferInfo.setErrorCode(bval);
                        break;
                    }
                    // Advances only after the block was written, so the next call expects the
                    // following XModem block number.
                    xblock += 1;
                }
                if (notifyUploadChange != null)
                {
                    notifyUploadChange.NotifyUploadUpdate(transferInfo);
                }
            }
            // did it work or quit?
            if (comMode == COMMODE_QUIT)
            {
                // On Quit, three CAN bytes stop the sender and the method returns without a final
                // transfer state. Run then closes the output stream and the port.
                WriteByte(ASCII_CAN);
                WriteByte(ASCII_CAN);
                WriteByte(ASCII_CAN);
                return;
            }
            transferInfo.setErrorCode(bval);
            switch (bval)
            {
                case ASL.ASL_UPLOAD_COMPLETED:
                case ASL.ASL_TRANSFER_COMPLETED:
                    transferInfo.setTransferState(TransferInfo.DONE);
                    break;
                case ASL.ASL_CLOSED:
                    transferInfo.setTransferState(TransferInfo.CLOSED);
                    break;
                default:
                    transferInfo.setTransferState(TransferInfo.ERROR);
                    break;
            }
            // kill the transmit process on abort or error
            WriteByte(ASCII_CAN);
            WriteByte(ASCII_CAN);
            WriteByte(ASCII_CAN);
            // Falls back to terminal mode on the same port only if no other request, such as
            // Disconnect or a new Connect, arrived during the transfer.
            if (comMode == COMMODE_OPEN_XMODEM)
            {
                comMode = COMMODE_OPEN_TERMINAL;        // terminalmode()
            }
            if (notifyUploadChange != null)
            {
                notifyUploadChange.NotifyUploadUpdate(transferInfo);
            }
        }
        // Process an open ASLMTX upload connection.

        protected void commode_doASLMTX()
        {
            int bval = 0;
            long remaining_length = 0;
            long dlen = 0;
            int retries = 0;
            // Bus address and CFG flag are read once, on this thread, at the start. A later
            // ConnectASLMTX does not change a transfer already running.
            int busAddress = get_ASLMTx_busAddress();        // bus address may be overriding ASL.BROADCAST_ADDRESS
            Boolean useCFG = get_ASLMTx_useCFG();
            if (commode_connect(newComSettings) != 0)
            {
                comMode = COMMODE_IDLE;
                return;
            }
            ASLMTx2startup();
            // is the device muxed?  bus address == 0 for not muxed, else address to mux
            if (busAddress != 0)
            {
                // Request access to the serial bus
                String aslcmd_mux = "#MTX," + busAddress;

                ASLCmdMsg msg = new ASLCmdMsg(aslcmd_mux, false, 0, 0);
                WriteASLCMD(msg);
                try
                {
                    // Waits 50 ms, then discards whatever came back. Bus access is assumed, not
                    // checked.
                    Thread.Sleep(50);
                }
                catch (Exception)
                {
                }
                ASLMTx2flushInput();        // drop the response, if any, to assume access
            }
            if (useCFG)
            {
                // On a CFG failure, the error code is reported and Run goes idle. The transfer
                // state keeps its previous value.
                bval = ASLMTx2getCFG();
                if (bval != ASL.ASL_OK)
                {
                    comMode = COMMODE_IDLE;
                    transferInfo.setErrorCode(bval);
                    if (notifyUploadChange != null)
                    {
                        notifyUploadChange.NotifyUploadUpdate(transferInfo);
                    }
                    return;
                }
                try
                {
                    Thread.Sleep(10);
                }
                catch (Exception)
                {
                }
            }

            // transfer working variables
            Byte[] buffer512 = new Byte[1024];
            // Starts at -1 because the first pass writes the directory entry read by ASLMTx2getDIR
            // and then increments. So the first data block requested is block 0.
            int blockNumber = -1;
            transferInfo.setTransferState(TransferInfo.PENDING);
            transferInfo.setRetries(0);
            transferInfo.setTransferred(0);
            transferInfo.setErrorCode(0);
            transferInfo.setStartTime();
            if (notifyUploadChange != null)
            {
                notifyUploadChange.NotifyUploadUpdate(transferInfo);
            }
            // will need these for the CFG download anyway, so get it early
            doNotifyComChange();


            //// get some data because there are no more commands to send, including first directory entry
            Boolean firstCommand = true;
            while (comMode == COMMODE_OPEN_ASLMTX)
            {
                if (comMode != COMMODE_OPEN_ASLMTX)
                {       // QUITx2
                    bval = ASL.ASL_IO_FAILED;
                    if (comMode == COMMODE_QUIT)
                    {
                        ASLMTx2quit();
                        return;
                    }
                }
                else if (firstCommand == true)
                {
                    // A negative result is an error code, narrowed to int. ASL_INVALID_ARGUMENT is
                    // turned into ASL_TRANSFER_INVALID_ARGUMENT so the final state becomes
                    // CFG_MISMATCH.
                    dlen = ASLMTx2getDIR(buffer512);        // returns length from fist block
                    if (dlen < 0)
                    {        //  > INT.MAX_VALUE
                        bval = (int)dlen;
                        if (bval == ASL.ASL_INVALID_ARGUMENT)
                        {
                            bval = ASL.ASL_TRANSFER_INVALID_ARGUMENT;
                        }
                        break;
                    }
                    else
                    {
                        remaining_length = dlen;
                        transferInfo.setTotal(dlen);
                        transferInfo.setTransferState(TransferInfo.ACTIVE);
                        firstCommand = false;
                        //// Otherwise, kickstart the data
                        try
                        {
                            Thread.Sleep(10);
                        }
                        catch (Exception)
                        {
                        }
                        ASLMTx2startBlock();
                        bval = ASL.ASL_OK;
                    }
                }
                else if (remaining_length <= 0)
                {
                    // The normal end of a download: once the announced length is used up, the loop
                    // exits with ASL_CLOSED. The final state is therefore TransferInfo.CLOSED.
                    bval = ASL.ASL_CLOSED;
                }
                else
                {        // do block request
                    bval = ASL.ASL_OK;
                    int len = ASLMTx2getBlock(buffer512, blockNumber);
                    if (len >= 0)
                    {
                        remaining_length -= len;
                        retries = 0;
                    }
                    else
                    {
                        bval = len;
                        // Retry pattern for consecutive failed reads: the 1st failure flushes
                        // input and asks the remote to resend, then sets a countdown of 5. The
                        // next 5 failures only re-read. The 7th sends another retry request, and
                        // so on. A good read resets the count. Nothing limits the failures; only a
                        // change of comMode ends them.
                        if (retries == 0)
                        {
                            ASLMTx2flushInput();
                            ASLMTx2retryBlock(blockNumber);
                            transferInfo.addRetries(1);
                            if (notifyUploadChange != null)
                            {
                                notifyUploadChange.NotifyUploadUpdate(transferInfo);
                            }
                            retries = 5;
                            continue;
                        }
                        retries--;
                        continue;
                    }
                }
                if (bval == ASL.ASL_OK && comMode != COMMODE_QUIT)
                {
                    try
                    {
                        bufferedOutputStream1.Write(buffer512, 0, ASL.ASL_UBLOX_BYTES_SIZE);
                        // Progress is the announced total minus what is still owed. For example,
                        // 4096 announced with 1024 remaining reports 3072.
                        transferInfo.setTransferred(dlen - remaining_length);
                    }
                    catch (Exception)
                    {
                        bval = ASL.ASL_IO_WRITE_ERROR;
                        break;
                    }
                    transferInfo.setErrorCode(bval);
                    if (notifyUploadChange != null)
                    {
                        notifyUploadChange.NotifyUploadUpdate(transferInfo);
                    }
                    blockNumber++;
                }
                else
                {
                    break;        // exit on any error
                }
            }

            // did it work or quit?
            if (comMode == COMMODE_QUIT)
            {
                ASLMTx2quit();
                return;
            }
            transferInfo.setErrorCode(bval);
            switch (bval)
            {
                case ASL.ASL_UPLOAD_COMPLETED:
                case ASL.ASL_TRANSFER_COMPLETED:
                    transferInfo.setTransferState(TransferInfo.DONE);
                    break;
                case ASL.ASL_CLOSED:
                    transferInfo.setTransferState(TransferInfo.CLOSED);
                    break;
                case ASL.ASL_TRANSFER_INVALID_ARGUMENT:
                    transferInfo.setTransferState(TransferInfo.CFG_MISMATCH);
                    break;
                default:
                    transferInfo.setTransferState(TransferInfo.ERROR);
                    break;
            }
            // disserve the connection
            ASLMTx2quit();
            // Same rule as for XModem: a request made during the transfer takes precedence over
            // the fall-back to terminal mode.
            if (comMode == COMMODE_OPEN_ASLMTX)
            {
                comMode = COMMODE_OPEN_TERMINAL;        // terminalMode()
            }
            if (notifyUploadChange != null)
            {
                notifyUploadChange.NotifyUploadUpdate(transferInfo);
            }
        }

        //// connection control over the I/O port
        //// The connect() and disconnect() library calls do not seem to be idempotant (repeatable), so
        //// the connect looks redundant against the base library, but it works here.
        //  newComSettings  the new ComSettings to switch to.
        //  return 0 on success.
        protected virtual int commode_connect(ComSettings newComSettings)
        {
            int bval = 0;
            ComSettings comSettings = GetComSettings();
            // Reopens only when the port is not open or the requested settings differ from the
            // ones the native library reports. The port is always closed first. A mode switch with
            // unchanged settings keeps the open port, as happens when a transfer falls back to
            // terminal mode.
            if (com_open == false || newComSettings.IsChanged(comSettings))
            {
                Close();
                // The "\\.\" prefix opens the port through the Win32 device namespace. For
                // example, "COM12" becomes "\\.\COM12", the form Windows requires for ports above
                // COM9.
                bval = Open("\\\\.\\" + newComSettings.GetPortName(), newComSettings.GetBaudRate(), newComSettings.GetDataBits(), newComSettings.GetParity(), newComSettings.GetStopBits());
                // Listeners are notified after every open attempt, whether it succeeded or not.
                doNotifyComChange();
            }
            if (bval == ASL.ASL_OK)
            {
                com_open = true;
            }
            else
            {
                com_open = false;
            }
            return bval;
        }

        // Close the COM port.
        protected int commode_disconnect()
        {
            // Reports ASL_OK whatever Close returns.
            Close();
            com_open = false;
            return ASL.ASL_OK;
        }

        protected int get_ASLMTx_busAddress()
        {
            return aslmtx_busAddress;
        }

        protected Boolean get_ASLMTx_useCFG()
        {
            return aslmtx_useCFG;
        }

        private void closeOutputFiles()
        {
            try
            {
                if (bufferedOutputStream1 != null)
                {
                    bufferedOutputStream1.Flush();
                    bufferedOutputStream1.Close();
                    bufferedOutputStream1 = null;
                }
            }
            catch (Exception)
            {
                // nop
            }
            try
            {
                if (bufferedOutputStream2 != null)
                {
                    bufferedOutputStream2.Flush();
                    bufferedOutputStream2.Close();
                    bufferedOutputStream2 = null;
                }
            }
            catch (Exception)
            {
                // nop
            }
        }
    }
}
