using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;

namespace Main {
///<summary>
///Class for the ASLComPort_JNI.dll.
//#
//#ASLCOMPORTJNI
//#VERSION:1.0
//#COMPILE: gcc -shared -D__int64="long long" -Wl,--add-stdcall-alias -I . -Wall ASLComPort.c AT_Lib.c Wrapper.c -o ASLComPort_JNI.dll
//#DATE:2014/11/14
//#
//#PURPOSE:   Connects To The Local Comm Port
//#
//#REV:
//#1.0	2014/04/07	Original
//#
//#

///</summary>
internal class ASLComPort {
	protected const double VERSION_VALUE		= 1.0;

	/**
	 * Immediate return from non blocking Open Connect.
	 */
	public const int TIMEOUT_INFINITE = -1;

	/* DO TERMINAL */
	public const int COMMODE_STARTUP = -1;
	public const int COMMODE_IDLE = 0;
	public const int COMMODE_DISCONNECT = 1;
	public const int COMMODE_QUIT = 2;

	/// <summary>
	/// Shares its value with COMMODE_OPEN_TERMINAL; IsConnected treats every mode from this value
	/// up as open, so new open modes must be numbered above it.
	/// </summary>
	public const int COMMODE_OPEN = 3;
	public const int COMMODE_OPEN_TERMINAL = 3;
	public const int COMMODE_OPEN_STRING = 4;
	public const int COMMODE_OPEN_NMEA=5;
	public const int COMMODE_OPEN_ASLCMD = 6;
	public const int COMMODE_OPEN_XMODEM = 7;
	public const int COMMODE_OPEN_ASLMTX = 8;

	/// <summary>
	/// Set on top of a mode value by the Connect methods; the worker masks it off when it takes the
	/// request.
	/// </summary>
	public const int COMMODE_REQUEST_FLAG = 0x10000;
	public const int COMMODE_MASK = 0xFFFF;
	

	public const int ASCII_CAN = 0x18;

	public ASLComPort() {
		comMode = COMMODE_STARTUP;
		newComSettings = new ComSettings();
		transferInfo = new TransferInfo();
		com_open       = false;

		Init();

		System.Threading.Thread myThread = new System.Threading.Thread(new System.Threading.ThreadStart(Run));
		myThread.Priority = System.Threading.ThreadPriority.AboveNormal;
		myThread.Start();
		// Waits for the worker to leave STARTUP, so after construction comMode is always IDLE or
		// later.
		do {
			System.Threading.Thread.Sleep(20);
		} while (comMode == COMMODE_STARTUP);
	}

	///<summary>
	//int ASLComPort_version(void);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_version", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_version();

	///<summary>
	//#STRUCT
	//int ASLComPort_init(void);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_init", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_init();

	///<summary>
	//int ASLComPort_open(int deviceName,int baudRate,int dataBits,int parity,int stopBits);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_open", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_open(System.String deviceName, int baudRate, int dataBits, int parity, int stopBits);

	///<summary>
	//int ASLComPort_close();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_close", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_close();

	///<summary>
	//int ASLComPort_changeBaudRate(int newBaudRate);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_changeBaudRate", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_changeBaudRate(int newBaudRate);

	///<summary>
	//int ASLComPort_changeSettings(int baudRate,int dataBits,int parity,int stopBits);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_changeSettings", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_changeSettings(int baudRate, int dataBits, int parity, int stopBits);

	///<summary>
	//int ASLComPort_getErrorString(char str[],int maxLen);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getErrorString", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getErrorString(System.Text.StringBuilder str, int maxLen);

	///<summary>
	//boolean ASLComPort_isHighSpeedSupported();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_isHighSpeedSupported", CallingConvention = CallingConvention.Cdecl)]
	public static extern bool ASLComPort_isHighSpeedSupported();

	///<summary>
	//int ASLComPort_getPortName(char str[],int maxLen);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getPortName", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getPortName(System.Text.StringBuilder str, int maxLen);

	///<summary>
	//int ASLComPort_getPortBaud();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getPortBaud", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getPortBaud();

	///<summary>
	//int ASLComPort_getPortDataBits();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getPortDataBits", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getPortDataBits();

	///<summary>
	//int ASLComPort_getPortParity();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getPortParity", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getPortParity();

	///<summary>
	//int ASLComPort_getPortStopBits();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getPortStopBits", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getPortStopBits();

	///<summary>
	//int ASLComPort_getByte(int timeOut);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getByte", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getByte(int timeOut);

	///<summary>
	//int ASLComPort_getBytes(char buffer[],int size,int timeOut);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getBytes", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getBytes(byte[] buffer, int size, int timeOut);

	///<summary>
	//int ASLComPort_buildString(char str[],int maxLen,int timeOut);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_buildString", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_buildString(System.Text.StringBuilder str, int maxLen, int timeOut);

	///<summary>
	//int ASLComPort_buildNMEA(char str[],int maxLen,int timeOut);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_buildNMEA", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_buildNMEA(System.Text.StringBuilder str, int maxLen, int timeOut);

	///<summary>
	//int ASLComPort_buildASLCMD(char str[],int maxLen,int timeOut);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_buildASLCMD", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_buildASLCMD(System.Text.StringBuilder str, int maxLen, int timeOut);

	///<summary>
	//int ASLComPort_ASLMTx2startup();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2startup", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2startup();

	///<summary>
	//int ASLComPort_ASLMTx2getCFG();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2getCFG", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2getCFG();

	///<summary>
	//long ASLComPort_ASLMTx2getDir(byte[] buffer512);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2getDir", CallingConvention = CallingConvention.Cdecl)]
	public static extern long ASLComPort_ASLMTx2getDir(byte[] buffer512);

	///<summary>
	//int ASLComPort_ASLMTx2startBlock();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2startBlock", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2startBlock();

	///<summary>
	//int ASLComPort_ASLMTx2getBlock(byte[] buffer,int blockNumber);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2getBlock", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2getBlock(byte[] buffer512, int blockNumber);

	///<summary>
	//int ASLComPort_ASLMTx2retryBlock(int blockNumber);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2retryBlock", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2retryBlock(int blockNumber);

	///<summary>
	//int ASLComPort_ASLMTx2flushInput();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2flushInput", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2flushInput();

	///<summary>
	//int ASLComPort_ASLMTx2flushOutput();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2flushOutput", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2flushOutput();

	///<summary>
	//int ASLComPort_ASLMTx2quit();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_ASLMTx2quit", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_ASLMTx2quit();

	///<summary>
	//int ASLComPort_XModemStart();
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_XModemStart", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_XModemStart();

	///<summary>
	//int ASLComPort_getXModemBlock(byte[] buffer2048,int timeOut, int blockNumber);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_getXModemBlock", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_getXModemBlock(byte[] buffer2048, int timeOut, int blockNumber);

	///<summary>
	//int ASLComPort_writeByte(int bvalue);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_writeByte", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_writeByte(int bvalue);

	///<summary>
	//int ASLComPort_writeBytes(byte[] buffer,int len);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_writeBytes", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_writeBytes(byte[] buffer, int len);

	///<summary>
	//int ASLComPort_writeString(char str[]);
	//#
	///</summary>
	[DllImport("ASLComPort_JNI.dll", EntryPoint = "ASLComPort_writeString", CallingConvention = CallingConvention.Cdecl)]
	public static extern int ASLComPort_writeString(System.String str);

	// #EndStruct

	///<summary>
	///Wrappers around the native com port calls.
	///</summary>
	public int Init() { return ASLComPort_init(); }

	public int Open(string deviceName, int baudRate, int dataBits, int parity, int stopBits) { return ASLComPort_open(deviceName, baudRate, dataBits, parity, stopBits); }

	public int Close() { return ASLComPort_close(); }

	public int changeBaudRate(int newBaudRate) { return ASLComPort_changeBaudRate(newBaudRate); }

	public int changeSettings(int baudRate, int dataBits, int parity, int stopBits) { return ASLComPort_changeSettings(baudRate, dataBits, parity, stopBits); }

	public string GetErrorString() {
		// Text longer than the 512-character buffer is cut to what the native call writes.
		System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
		ASLComPort_getErrorString(sb, sb.Capacity);
		return sb.ToString();
	}

	public string GetPortName() {
		System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
		ASLComPort_getPortName(sb, sb.Capacity);
		return sb.ToString();
	}

	public bool isHighSpeedSupported() { return ASLComPort_isHighSpeedSupported(); }

	public int GetPortBaud() { return ASLComPort_getPortBaud(); }

	public int GetPortDataBits() { return ASLComPort_getPortDataBits(); }

	public int GetPortParity() { return ASLComPort_getPortParity(); }

	public int GetPortStopBits() { return ASLComPort_getPortStopBits(); }

	public int comport_GetByte(int timeOut) { return ASLComPort_getByte(timeOut); }

	public int comport_GetBytes(byte[] buffer, int size, int timeOut) { return ASLComPort_getBytes(buffer, size, timeOut); }

	public string comport_BuildString(int timeOut) {
		System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
		ASLComPort_buildString(sb, sb.Capacity, timeOut);
		return sb.ToString();
	}

	public string comport_BuildNMEA(int timeOut) {
		System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
		ASLComPort_buildNMEA(sb, sb.Capacity, timeOut);
		return sb.ToString();
	}

	public string comport_BuildASLCMD(int timeOut) {
		System.Text.StringBuilder sb = new System.Text.StringBuilder(512);
		if (ASLComPort_buildASLCMD(sb, sb.Capacity, timeOut) < 0) {
			return null;
		}
		return sb.ToString();
	}

	public int comport_ASLMTx2startup() { return ASLComPort_ASLMTx2startup(); }

	public int comport_ASLMTx2getCFG() { return ASLComPort_ASLMTx2getCFG(); }

	public long comport_ASLMTx2getDIR(byte[] buffer512) { return ASLComPort_ASLMTx2getDir(buffer512); }

	public int comport_ASLMTx2startBlock() { return ASLComPort_ASLMTx2startBlock(); }

	public int comport_ASLMTx2getBlock(byte[] buffer512, int blockNumber) { return ASLComPort_ASLMTx2getBlock(buffer512, blockNumber); }

	public int comport_ASLMTx2retryBlock(int blockNumber) { return ASLComPort_ASLMTx2retryBlock(blockNumber); }

	public int comport_ASLMTx2flushInput() { return ASLComPort_ASLMTx2flushInput(); }

	public int comport_ASLMTx2flushOutput() { return ASLComPort_ASLMTx2flushOutput(); }

	public int comport_ASLMTx2quit() { return ASLComPort_ASLMTx2quit(); }

	public int comport_XModemStart() { return ASLComPort_XModemStart(); }

	public int comport_GetXModemBlock(byte[] buffer2048, int timeOut, int blockNumber) { return ASLComPort_getXModemBlock(buffer2048, timeOut, blockNumber); }

	public int comport_WriteByte(int bvalue) { return ASLComPort_writeByte(bvalue); }

	public int comport_WriteBytes(byte[] buffer, int len) { return ASLComPort_writeBytes(buffer, len); }

	public int comport_WriteString(string str) { return ASLComPort_writeString(str); }

	///<summary>
	///Called when shutting down.
	///@param myThread
	///@return none
	///</summary>
	public void Quit() {
		// Set before taking the lock; mode loops re-check comMode at least every 100 ms read
		// timeout, and the pulse wakes the worker if it is idle.
		comMode = COMMODE_QUIT;
		lock (_lockObject) {
			try {
				System.Threading.Monitor.PulseAll(_lockObject);
			}
			catch (System.Exception) {
			}
		}
	}

	///<summary>
	///Called to ready the terminal mode. Does not really start terminal mode.<br>
	///Call ConnectTerminal to start terminal mode.
	///@param comSettings device to open with comm settings
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectTerminal(ComSettings comSettings, int waitTimeout) {
		// Copied before the mode is published so the worker opens with these settings.
		newComSettings = new ComSettings(comSettings);
		lock (_lockObject) {
			comMode = COMMODE_OPEN_TERMINAL
					| COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to ready the String mode. Does not really start mode.<br>
	///Call ConnectString to start mode.
	///@param comSettings device to open with comm settings
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectString(ComSettings comSettings, int waitTimeout) {
		newComSettings = new ComSettings(comSettings);
		lock (_lockObject) {
			comMode = COMMODE_OPEN_STRING | COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to ready the NMEA Data mode. Does not really start NMEA Data mode.<br>
	///Call ConnectNMEA to start NMEA Data mode.
	///@param comSettings device to open with comm settings
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectNMEA(ComSettings comSettings, int waitTimeout) {
		newComSettings = new ComSettings(comSettings);
		lock (_lockObject) {
			comMode = COMMODE_OPEN_NMEA | COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to ready the ASLCMD Data mode. Does not really start ASLCMD mode.<br>
	///Call ConnectASLCMD to start ASLCMD mode.
	///@param comSettings device to open with comm settings
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectASLCMD(ComSettings comSettings, int waitTimeout) {
		newComSettings = new ComSettings(comSettings);
		lock (_lockObject) {
			comMode = COMMODE_OPEN_ASLCMD | COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to ready the XMODEM mode. Does not really start XMODEM mode.<br>
	///Call ConnectXModem to start XMODEM mode.
	///@param comSettings device to open with comm settings
	///@param bos BufferedOutputStream to write output data. Opening and closing is the responsiblity of the caller.
	///@param notifyDownloadChange Interface call back with state/progress updates. No events when null.
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectXModem(ComSettings comSettings, BufferedOutputStream bos, IF_NotifyDownloadChange notifyDownloadChange, bool stripZs, int waitTimeout) {
		newComSettings = new ComSettings(comSettings);
		this.notifyDownloadChange = notifyDownloadChange;
		this.xmodem_stripZs = stripZs;
		// Any stream left from an earlier transfer is flushed and closed before being replaced.
		closeOutputFiles();
		this.bufferedOutputStream1 = bos;
		lock (_lockObject) {
			comMode = COMMODE_OPEN_XMODEM | COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to ready the ASLMTX mode with CFG option. Does not really start ASLMTX mode.<br>
	///Call ConnectASLMTX to start ASLMTX mode.
	///@param comSettings device to open with comm settings
	///@param bos BufferedOutputStream to write output data. Opening and closing is the responsiblity of the caller.
	///@param notifyDownloadChange Interface call back with state/progress updates. No events when null.
	///@param waitTimeout in mSec wait for confirmation otherwise return immediate.
	///@return none
	///</summary>
	public void ConnectASLMTX(ComSettings comSettings, BufferedOutputStream bos, IF_NotifyDownloadChange notifyDownloadChange, int busAddress, bool useCFG, int waitTimeout) {
		aslmtx_busAddress = busAddress;
		aslmtx_useCFG = useCFG;
		newComSettings = new ComSettings(comSettings);
		this.notifyDownloadChange = notifyDownloadChange;
		closeOutputFiles();
		this.bufferedOutputStream1 = bos;
		lock (_lockObject) {
			comMode = COMMODE_OPEN_ASLMTX | COMMODE_REQUEST_FLAG;
			System.Threading.Monitor.PulseAll(_lockObject);
		}
		// Block until connect.
		Connect_BlockWait(waitTimeout);
	}

	///<summary>
	///Called to disconnect from comm port.
	///@param none
	///@return none
	///</summary>
	public void Disconnect() {
		// No-op when idle; otherwise the running mode loop sees the changed mode and returns.
		if (GetComMode() != COMMODE_IDLE) {
			lock (_lockObject) {
				comMode = COMMODE_DISCONNECT;
				System.Threading.Monitor.PulseAll(_lockObject);
			}
		}
	}

	///<summary>
	///Called to get version of ASLComPort_JNI.dll.
	///@param none
	///@return none
	///</summary>
	public double GetVersion() { return VERSION_VALUE; }

	///<summary>
	///Called to get current com mode from ASLComPort_JNI.dll.
	///@param none
	///@return none
	///</summary>
	public int GetComMode() { return comMode; }
	
	///<summary>
	///Called to get current serial port parameters.
	///@param none
	///@return ComSettings
	///</summary>
	public ComSettings GetComSettings() { return new ComSettings(GetPortName(), GetPortBaud(), GetPortDataBits(), GetPortParity(), GetPortStopBits()); }

	///<summary>
	///Called to connect Terminal Interface with terminal mode.
	///@param termFeed com data is feed to this interface. Null to disconnect.
	///@return none
	///</summary>
	public void SetTermFeed(IF_ZENDADORTermFeed termFeed) {
		this.termFeed = termFeed;
	}

	///<summary>
	///Called to connect Data Logging Interface with terminal mode.
	///@param comPortLogging com data is feed to this interface. Null to disconnect.
	///@return none
	///</summary>
	public void SetDataLogging(IF_ZENDADORTermFeed comPortLogging) {
		this.comPortLogging = comPortLogging;
	}

	///<summary>
	///Called to add Connection notice call back.
	///@param notifyComChange notified on connection changes.
	///@return none
	///</summary>
	public void AddNotifyComConnect(IF_NotifyComChange notifyComChange) {
		// No duplicate check: a listener added twice is notified twice.
		notifyComList.Add(notifyComChange);
	}
	
	///<summary>
	///Called to get the active serial port parameters.
	///@param none
	///@return ComSettings
	///</summary>
	public ComSettings GetActiveComSettings() {
		return GetComSettings();
	}
	
	///<summary>
	///Called to check for current device connection.
	///@param none
	///@return boolean
	///</summary>
	public bool IsConnected() {
		// Masks off the request flag, so a pending connect already counts as connected.
		return (comMode & COMMODE_MASK) >= COMMODE_OPEN;
	}

	///<summary>
	///Called to check for current XMODEM transfer in progress.
	///@param none
	///@return boolean
	///</summary>
	public bool IsXModemTransfer() {
		return (comMode & COMMODE_MASK) == COMMODE_OPEN_XMODEM;
	}

	///<summary>
	///Called to check for current ASLMTX transfer in progress.
	///@param none
	///@return boolean
	///</summary>
	public bool IsASLMTXTransfer() {
		return (comMode & COMMODE_MASK) == COMMODE_OPEN_ASLMTX;
	}

	///<summary>
	///Called to check for ASLCMD mode.
	///@param none
	///@return boolean
	///</summary>
	public bool IsASLCMD() {
		return (comMode & COMMODE_MASK) == COMMODE_OPEN_ASLCMD;
	}

	///<summary>
	///Called to wait for com port close to be complete.
	///@param none
	///@return none
	///</summary>
	public void WaitCloseComplete() {
		// Polls up to 50 times at 100 ms, about 5 seconds, and returns quietly if the port is
		// still open then.
		for (int i = 0; com_open && i < 50; i++) {
			try {
				System.Threading.Thread.Sleep(100);
			} catch (System.Exception) {}
		}
	}
	
	///<summary>
	///Called to get NMEA from com device if available.
	///@param timeOut in mSec for returning if nothing is rx'ed. 0 Returns immediate, -1 Forever
	///@return null or NMEA string
	///</summary>
	public string GetString(long timeOut) {
		string str = null;
		lock (rxStringList) {
			// Waits once only; a pulse that another reader consumes leaves this call returning
			// null. -1 waits indefinitely.
			if (rxStringList.Count() == 0) {
				try {
					System.Threading.Monitor.Wait(rxStringList, (int) timeOut);
				} catch (System.Exception) {}
			}
			if (rxStringList.Count() != 0) {
				// Oldest message first.
				str = rxStringList.ElementAt(0);
				rxStringList.RemoveAt(0);
			}
		}
		return str;
	}

	///<summary>
	///Called to get NMEA from com device if available.
	///@param timeOut in mSec for returning if nothing is rx'ed. 0 Returns immediate, -1 Forever
	///@return null or NMEA string
	///</summary>
	public String GetNMEA(long timeOut) {
		return GetString(timeOut);
	}

	///<summary>
	///Called to get ASLCMD from com device if available.
	///@param timeOut in mSec for returning if nothing is rx'ed. 0 Returns immediate, -1 Forever
	///@return null or ASLCmdMsg object
	///</summary>
	public ASLCmdMsg GetASLCMD(long timeOut) {
		ASLCmdMsg aslCmdMsg = null;
		lock (rxASLCMDList) {
			if (rxASLCMDList.Count() == 0) {
				try {
					System.Threading.Monitor.Wait(rxASLCMDList, (int) timeOut);
				} catch (System.Exception) {}
			}
			if (rxASLCMDList.Count() != 0) {
				aslCmdMsg = rxASLCMDList.ElementAt(0);
				rxASLCMDList.RemoveAt(0);
			}
		}
		return aslCmdMsg;
	}

	///<summary>
	///Called by startup thread to run the appropriate mode.
	///@param void
	///@return void - thread exited
	///</summary>
	public void Run() {
		comMode = COMMODE_IDLE;
		// Each mode method returns when comMode changes, and the loop dispatches the new mode
		// without waiting, so a transfer that ends in terminal mode continues straight into
		// terminal handling.
		while(comMode != COMMODE_QUIT) {
			// Listeners are told of each return to idle before the worker blocks until a Connect,
			// Disconnect or Quit pulse.
			if (comMode == COMMODE_IDLE) {
				doNotifyComChange();
				try {
					lock (_lockObject) {
						if (comMode == COMMODE_IDLE) {
							System.Threading.Monitor.Wait(_lockObject);
						}
					}
				} catch (System.Exception) {}
			}
			if (comMode == COMMODE_DISCONNECT) {
				commode_disconnect();
				comMode = COMMODE_IDLE;
				continue;
			}

			// Clearing the request flag here is the acknowledgement Connect_BlockWait polls for.
			comMode &= COMMODE_MASK;
			switch(comMode) {
				case COMMODE_OPEN_TERMINAL:
					commode_doTerminal();
					break;
				case COMMODE_OPEN_STRING:
					commode_doString();
					break;
				case COMMODE_OPEN_NMEA:
					commode_doNMEA();
					break;
				case COMMODE_OPEN_ASLCMD:
					commode_doASLCMD();
					break;
				case COMMODE_OPEN_XMODEM:
					BufferedOutputStream xmodemStream = bufferedOutputStream1;
					commode_doXModem();
					// The worker flushes and closes the output stream once the transfer method
					// returns, whatever its outcome, unless a new Connect has replaced it meanwhile.
					if (bufferedOutputStream1 == xmodemStream) {
						closeOutputFiles();
					}
					break;
				case COMMODE_OPEN_ASLMTX:
					BufferedOutputStream aslmtxStream = bufferedOutputStream1;
					commode_doASLMTX();
					if (bufferedOutputStream1 == aslmtxStream) {
						closeOutputFiles();
					}
					break;
			}
		}
		// Runs only once on quit; com_open is cleared last so WaitCloseComplete stops waiting
		// after the port is closed.
		closeOutputFiles();
		Close();
		com_open = false;
	}

	protected void doNotifyComChange() {
		for (int i = 0; i < notifyComList.Count(); i++) {
			notifyComList[i].NotifyComUpdate();
		}
	}

	protected void commode_doTerminal() {
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		while(comMode == COMMODE_OPEN_TERMINAL) {
			int ch = comport_GetByte(100);
			if (ch != -1) {
				if (termFeed != null) {
					termFeed.NewChar((char) ch);
				}
				if (comPortLogging != null) {
					comPortLogging.NewChar((char) ch);
				}
			}
		}
	}

	protected void commode_doString() {
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		while(comMode == COMMODE_OPEN_STRING) {
			string str = comport_BuildString(100);
			if (str != null) {
				lock (rxStringList) {
					rxStringList.Add(str);
					try {
						System.Threading.Monitor.PulseAll(rxStringList);
					} catch (System.Exception) {}
				}
			}
		}
	}

	protected void commode_doNMEA() {
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		while(comMode == COMMODE_OPEN_NMEA) {
			string str = comport_BuildNMEA(100);
			if (str != null) {
				lock (rxStringList) {
					rxStringList.Add(str);
					try {
						System.Threading.Monitor.PulseAll(rxStringList);
					} catch (System.Exception) {}
				}
			}
		}
	}

	protected void commode_doASLCMD() {
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		while(comMode == COMMODE_OPEN_ASLCMD) {
			// A null result (native return below zero) means no complete command arrived within
			// 100 ms.
			string str = comport_BuildASLCMD(100);
			if (str != null) {
				lock (txASLCMDList) {

					if (txASLCMDList.Count() != 0) {
						ASLCmdMsg firstMsg = txASLCMDList[0];
						if (firstMsg.IsTransmitted()) {
							txASLCMDList.RemoveAt(0);
							Monitor.Pulse(txASLCMDList);
						}
					}
				}
				lock (rxASLCMDList) {
					rxASLCMDList.Add(new ASLCmdMsg(str, false, 0, 0));
					try {
						System.Threading.Monitor.PulseAll(rxASLCMDList);
					} catch (System.Exception) {}
				}
			}
		}
	}

	protected void commode_doXModem() {
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		comport_XModemStart();
		// XMODEM-CRC handshake: the receiver sends 'C' to ask the sender to start with CRC-checked
		// blocks.
		comport_WriteByte('C');

		byte[] xmBuffer2048 = new byte[2048];
		int rc = 0;
		int blockNumber = 1;
		transferInfo.setTransferState(2);
		transferInfo.setRetries(0);
		transferInfo.setTransferred(0);
		transferInfo.setErrorCode(0);
		transferInfo.setStartTime();

		long totLen = 0;
		while(comMode == COMMODE_OPEN_XMODEM) {
			// A return of -1 is a timeout on this block; it is counted as a retry and the same
			// block number is asked for again each second until data arrives or the mode changes,
			// which turns it into -4.
			while((rc = comport_GetXModemBlock(xmBuffer2048,1000, blockNumber)) == -1) {
				if (comMode != COMMODE_OPEN_XMODEM) {
					rc = -4;
					break;
				}
				transferInfo.addRetries(1);
				if (notifyDownloadChange != null) {
					notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
				}
			}

			if (rc == -2 || comMode == COMMODE_QUIT) {
				break;
			}
			// Any positive return is treated as success, so only 0 and negatives are distinguished
			// below.
			if (rc > 0) {
				rc = 0;
			}
			if (rc == 0) {
				// The native call fills a header ahead of the payload: the data length is read
				// from offset 4 and the data starts at offset 6.
				int udataLen = ASLUtils.ShortFromBits(4, xmBuffer2048);
				if( udataLen == 0 ) {
					break; // Normal EOT exit
				}
				// Rounds the length down to a whole number of 128-byte XMODEM packets, e.g. 1030
				// becomes 1024 and 100 becomes 0, so anything under one packet is treated as the
				// end of the transfer.
				udataLen &= ~0x7F;

				if (udataLen < 128) {
					break; // Normal EOT exit
				}

				// Write bytes to download file
				try {
					if (xmodem_stripZs) {
						totLen += bufferedOutputStream1.WriteXModem(xmBuffer2048, 6, udataLen);
					} else {
						totLen += bufferedOutputStream1.Write(xmBuffer2048, 6, udataLen);
					}
					// Update status
					transferInfo.setErrorCode(rc);
					transferInfo.setTransferred(totLen);
				} catch (System.Exception) {
					rc = -11;
					transferInfo.setErrorCode(rc);
					break;
				}

				blockNumber++;
			}
			if (notifyDownloadChange != null) {
				notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
			}
		}
		if (comMode == COMMODE_QUIT) {
			// On shutdown the sender is cancelled with CAN bytes and the method returns without a
			// final status update or falling back to terminal mode.
			comport_WriteByte(ASLComPort.ASCII_CAN);
			comport_WriteByte(ASLComPort.ASCII_CAN);
			comport_WriteByte(ASLComPort.ASCII_CAN);
			return;
		}
		transferInfo.setErrorCode(rc);
		// Final state: 4 for normal end or a mode change (-4), 3 for rc -2, and 6 for every other
		// error, including -11 for a failed file write.
		switch(rc) {
			case -4:
			case 0:
				transferInfo.setTransferState(4);
				break;
			case -2:
				transferInfo.setTransferState(3);
				break;
			default:
				transferInfo.setTransferState(6);
				break;
		}
		comport_WriteByte(ASCII_CAN);
		comport_WriteByte(ASCII_CAN);
		comport_WriteByte(ASCII_CAN);

		// Falls back to terminal mode only if no other request (disconnect, another mode) arrived
		// during the transfer.
		if(comMode == COMMODE_OPEN_XMODEM) {
			comMode = ASLComPort.COMMODE_OPEN_TERMINAL;
		}
		if (notifyDownloadChange != null) {
			notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
		}
	}

	protected void commode_doASLMTX() {
		int rc = 0;
		long fileLen = 0;
		long tLen = 0;
		int retryTimes = 0;
		int busAddress = get_ASLMTx_busAddress();
		bool useCFG = get_ASLMTx_useCFG();
		
		if(commode_connect(newComSettings) != 0) {
			comMode = COMMODE_IDLE;
			return;
		}
		comport_ASLMTx2startup();

		// A non-zero bus address sends a "#MTX,<address>" command first; the 50 ms pause and flush
		// discard any reply so it is not read as transfer data.
		if (busAddress != 0 ) {
			ASLCmdMsg aslCmdMsg = new ASLCmdMsg("#MTX," + busAddress, false, 0, 0);
			AntiTerm.TermTx.WriteASLCMD(aslCmdMsg);
			try {
				System.Threading.Thread.Sleep(50);
			} catch (System.Exception) {}
			comport_ASLMTx2flushInput();
		}

		if (useCFG) {
			rc = comport_ASLMTx2getCFG();
			// A config failure returns to idle without sending the quit sequence or falling back
			// to terminal mode.
			if (rc != 0) {
				comMode = COMMODE_IDLE;
				transferInfo.setErrorCode(rc);
				if (notifyDownloadChange != null) {
					notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
				}
				return;
			}
			try {
				System.Threading.Thread.Sleep(10);
			} catch (System.Exception) {}
		}
				
		byte[] asBuffer512 = new byte[1024];
		int blockNumber = -1;
		transferInfo.setTransferState(1);
		transferInfo.setRetries(0);
		transferInfo.setTransferred(0);
		transferInfo.setErrorCode(0);
		transferInfo.setStartTime();
		if (notifyDownloadChange != null) {
			notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
		}
		doNotifyComChange();
		bool first = true;
		while(true) {
			if (comMode != COMMODE_OPEN_ASLMTX) {
				rc = -4;
				if (comMode == COMMODE_QUIT) {
					comport_ASLMTx2quit();
					return;
				}
				break;
			}
			if (first) {
				// The first pass reads the directory, whose non-negative return is taken as the
				// file length to count down; -3 is remapped to -12 so it ends in state 5.
				tLen = comport_ASLMTx2getDIR(asBuffer512);
				if (tLen < 0) {
					rc = (int) tLen;
					if (rc == -3) {
						rc = -12;
					}
					break;
				}
				fileLen = tLen;
				transferInfo.setTotal(tLen);
				transferInfo.setTransferState(2);
				first = false;
				try {
					System.Threading.Thread.Sleep(10);
				} catch (System.Exception) {}
				comport_ASLMTx2startBlock();
				rc = 0;
			} else {
				// Reaching zero or less remaining bytes ends the loop with rc -2, which maps to
				// state 3.
				if (fileLen <= 0) {
					rc = -2;
					break;
				}
				rc = 0;
				// blockNumber starts at -1 and is incremented after the directory pass, so data
				// blocks are requested from 0.
				int tlen = comport_ASLMTx2getBlock(asBuffer512, blockNumber);
				if (tlen >= 0) {
					fileLen -= tlen;
					retryTimes = 0;
				} else {
					rc = tlen;
					// First failure flushes input and asks the device to resend; the next five
					// failures just read again without a new request, then the cycle repeats.
					// Retries go on while the mode stays ASLMTX.
					if (retryTimes == 0) {
						comport_ASLMTx2flushInput();
						comport_ASLMTx2retryBlock(blockNumber);
						transferInfo.addRetries(1);
						if (notifyDownloadChange != null) {
							notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
						}
						retryTimes = 5;
					} else {
						retryTimes--;
					}
					continue;
				}
			}

			if (rc != 0 || comMode == COMMODE_QUIT) {
				break;
			}
			// Write bytes to download file
			try {
				// Always writes a full 512 bytes whatever tlen was, and on the first pass this is
				// the directory buffer.
				bufferedOutputStream1.Write(asBuffer512, 0, 512);
				transferInfo.setTransferred(tLen - fileLen);
			} catch (System.Exception) {
				rc = -11;
				break;
			}
			transferInfo.setErrorCode(rc);
			if (notifyDownloadChange != null) {
				notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
			}
			blockNumber++;
		}
		if (comMode == COMMODE_QUIT) {
			comport_ASLMTx2quit();
			return;
		}
		transferInfo.setErrorCode(rc);
		if (rc == -12) {
			transferInfo.setTransferState(5);
		} else {
			switch(rc) {
				case -4:
				case 0:
					transferInfo.setTransferState(4);
					break;
				case -2:
					transferInfo.setTransferState(3);
					break;
				default:
					transferInfo.setTransferState(6);
					break;
			}
		}
		// The quit sequence is sent on every exit path except the config failure above.
		comport_ASLMTx2quit();
		if(comMode == COMMODE_OPEN_ASLMTX) {
			comMode = COMMODE_OPEN_TERMINAL;
		}
		if (notifyDownloadChange != null) {
			notifyDownloadChange.NotifyDownloadUpdate(transferInfo);
		}
	}

	protected virtual int commode_connect(ComSettings newComSettings) {
		int rc = 0;
		ComSettings activeSettings = GetComSettings();
		// Reopens only when the port is closed or the settings differ, so switching between open
		// modes keeps the same handle. The port name is compared as opened: GetComSettings snaps a
		// port no longer listed to the first one listed.
		if (com_open == false || newComSettings.IsChanged(activeSettings) || !newComSettings.GetPortName().Equals(GetPortName())) {
			Close();
			// "\\.\" is the Win32 device namespace prefix, required for ports above COM9, e.g.
			// "COM12" is opened as "\\.\COM12".
			rc = Open("\\\\.\\" + newComSettings.GetPortName(),
					newComSettings.GetBaudRate(), newComSettings.GetDataBits(),
					newComSettings.GetParity(),
					newComSettings.GetStopBits());
			doNotifyComChange();
		}
		// A non-zero native result leaves com_open false, and each mode method then drops back to
		// idle.
		if (rc == 0) {
			com_open = true;
		} else {
			com_open = false;
		}
		return rc;
	}

	protected int commode_disconnect() {
		Close();
		com_open = false;
		return 0;
	}

	protected int get_ASLMTx_busAddress() {
		return aslmtx_busAddress;
	}

	protected bool get_ASLMTx_useCFG() {
		return aslmtx_useCFG;
	}

	protected void Connect_BlockWait(int timeout) {
		// A zero timeout returns at once; otherwise polls every 50 ms, and once the remaining time
		// is clamped to 0 one more pass ends the wait, so it lasts at most about timeout plus 50
		// ms.
		if (timeout != 0) {
			bool complete = false;
			while (comMode != COMMODE_QUIT && complete == false) {
				if (timeout == 0) {
					complete = true;
				}
				// Completion means the worker has picked up the request and masked off the flag,
				// not that the port opened; a failed open also clears it.
				if ((GetComMode() & ASLComPort.COMMODE_REQUEST_FLAG) == 0) {
					complete = true;
				}
				try {
					System.Threading.Thread.Sleep(50);
				} catch (System.Exception) {}
				timeout -= 50;
				if (timeout < 0) {
					timeout = 0;
				}
			}
		}
	}

	private void closeOutputFiles() {
		// Each stream is closed in its own try so a failure on one still closes the other; nulling
		// them makes repeat calls harmless.
		try {
			if (bufferedOutputStream1 != null) {
				bufferedOutputStream1.Flush();
				bufferedOutputStream1.Close();
				bufferedOutputStream1 = null;
			}
		} catch (System.Exception) {}
		try {
			if (bufferedOutputStream2 != null) {
				bufferedOutputStream2.Flush();
				bufferedOutputStream2.Close();
				bufferedOutputStream2 = null;
			}
		} catch (System.Exception) {}
	}

	/// <summary>
	/// Static, so all instances share one monitor and a pulse from any instance wakes every waiting
	/// worker.
	/// </summary>
	private static readonly object _lockObject = new object();
	/// <summary>
	/// Volatile because caller threads set it and the worker polls it without always holding the
	/// lock.
	/// </summary>
	protected volatile int comMode;
	protected volatile bool com_open;
	protected BufferedOutputStream bufferedOutputStream1;
	protected BufferedOutputStream bufferedOutputStream2;
	protected ComSettings newComSettings;
	protected IF_NotifyDownloadChange notifyDownloadChange;
	protected IF_ZENDADORTermFeed termFeed;
	protected IF_ZENDADORTermFeed comPortLogging;
	protected List<IF_NotifyComChange> notifyComList = new List<IF_NotifyComChange>();
	protected TransferInfo transferInfo;
	protected List<string> rxStringList = new List<string>();
	protected List<ASLCmdMsg> rxASLCMDList = new List<ASLCmdMsg>();
	protected List<ASLCmdMsg> txASLCMDList = new List<ASLCmdMsg>();

	protected int  aslmtx_busAddress;
	protected bool aslmtx_useCFG;
	protected bool xmodem_stripZs;
}
}
