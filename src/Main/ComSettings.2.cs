/*
 * Holds one serial configuration (port, baud rate, data bits, parity, stop bits) with defaults,
 * validating setters and text forms. Parity and stop bits are stored as small integer codes, and
 * the parity codes double as indexes into ParityNames. Port names are checked against a static
 * list of system ports that UpdateComPortNames fills once and that SetPortName falls back to.
 */
using System;
using System.IO.Ports;
using System.Text;

namespace Main {
	internal class ComSettings {
		/// <summary>
		/// Parity codes 0..4, in the same order as ParityNames.
		/// </summary>
		public const int PARITY_NONE = 0;
		public const int PARITY_ODD = 1;
		public const int PARITY_EVEN = 2;
		public const int PARITY_MARK = 3;
		public const int PARITY_SPACE = 4;

		public const int STOPBITS_ONE = 0;
		public const int STOPBITS_ONEHALF = 1;
		public const int STOPBITS_TWO = 2;


		public const String DEFAULT_PORTNAME = "COM1";
		public const int DEFAULT_BAUDRATE = 115200;
		public const int DEFAULT_DATABITS = 8;
		public const int DEFAULT_PARITY = PARITY_NONE;
		public const int DEFAULT_STOPBITS = STOPBITS_ONE;

		/// <summary>
		/// Filled by the first UpdateComPortNames call and shared by all instances; later calls
		/// keep it, so ports that appear afterwards are not listed.
		/// </summary>
		public static String[] ComPortNames = null;
		public static String[] BAUD_PRESETS = new String[] {
			"110",
			"300",
			"600",
			"1200",
			"2400",
			"4800",
			"9600",
			"14400",
			"19200",
			"28800",
			"38400",
			"57600",
			"76800",
			"115200",
			"230400",
			"460800",
			"921600",
		};
		public static String[] ParityNames = new String[] {
			"None",
			"Odd",
			"Even",
			"Mark",
			"Space",
		};
		/// <summary>
		/// Lowest rate SetBaudRate accepts; smaller non-zero values are raised to it.
		/// </summary>
		public const int BAUDRATE_MIN = 110;

		// These are during power on through when device has finished initial self test
		public const int BOOTLOADER_BAUDRATE = 115200;
		public const int BOOTLOADER_DATABITS = 8;
		public const int BOOTLOADER_PARITY = PARITY_NONE;


		private String portName;
		private int baudRate;
		private int dataBits;
		private int parity;
		private int stopBits;



		public ComSettings() {
			UpdateComPortNames();
			SetPortName(DEFAULT_PORTNAME);
			baudRate = DEFAULT_BAUDRATE;
			dataBits = DEFAULT_DATABITS;
			parity = DEFAULT_PARITY;
			stopBits = DEFAULT_STOPBITS;
		}


		public ComSettings(String portName, int baudRate, int dataBits, int parity, int stopBits) {
			UpdateComPortNames();
			Set(portName, baudRate, dataBits, parity, stopBits);
		}


		/// <summary>
		/// Copies the values without refreshing the port list.
		/// </summary>
		public ComSettings(ComSettings comSettings) {
			CopyFrom(comSettings);
		}

		/// <summary>
		/// Only the port name is checked here; the other four values are stored as given, unlike
		/// with the single-value setters.
		/// </summary>
		public void Set(String portName, int baudRate, int dataBits, int parity, int stopBits) {
			SetPortName(portName);
			this.baudRate = baudRate;
			this.dataBits = dataBits;
			this.parity = parity;
			this.stopBits = stopBits;
		}

		/// <summary>
		/// Copies this object's values into the argument, the reverse direction of CopyFrom.
		/// </summary>
		public void SetActive(ComSettings comSettings) {
			comSettings.CopyFrom(this);
		}

		public void CopyFrom(ComSettings comSettings) {
			SetPortName(comSettings.portName);
			this.baudRate = comSettings.baudRate;
			this.dataBits = comSettings.dataBits;
			this.parity = comSettings.parity;
			this.stopBits = comSettings.stopBits;
		}


		public Boolean IsChanged(ComSettings comSettings) {
			if(!portName.Equals(comSettings.portName)) {
				return true;
			}
			if(baudRate != comSettings.baudRate) {
				return true;
			}
			if(dataBits != comSettings.dataBits) {
				return true;
			}
			if(parity != comSettings.parity) {
				return true;
			}
			if(stopBits != comSettings.stopBits) {
				return true;
			}
			return false;
		}

		public String GetPortName() {
			return portName;
		}
		/// <summary>
		/// Null or empty falls back to COM1, and any name missing from a non-empty port list
		/// becomes the first listed port; with ports {"COM3","COM4"}, "COM1" becomes "COM3".
		/// </summary>
		public void SetPortName(String newName) {
			if(newName == null) {
				newName = DEFAULT_PORTNAME;
			}
			if(newName.Length == 0) {
				newName = DEFAULT_PORTNAME;
			}
			if(ComPortNames != null && ComPortNames.Length > 0 && Array.IndexOf(ComPortNames, newName) < 0) {
				newName = ComPortNames[0];
			}
			portName = newName;
		}


		public int GetBaudRate() {
			return baudRate;
		}
		/// <summary>
		/// 0 means the default 115200, and other values below 110 are raised to 110, e.g. 50
		/// becomes 110; there is no upper limit and no check against BAUD_PRESETS.
		/// </summary>
		public void SetBaudRate(int newBaudRate) {
			if(newBaudRate == 0) {
				newBaudRate = DEFAULT_BAUDRATE;
			}
			if(newBaudRate < BAUDRATE_MIN) {
				newBaudRate = BAUDRATE_MIN;
			}
			baudRate = newBaudRate;
		}


		public int GetDataBits() {
			return dataBits;
		}
		/// <summary>
		/// Only 5..8 are kept; anything else becomes 8.
		/// </summary>
		public void SetDataBits(int newDataBits) {
			if(newDataBits < 5 || newDataBits > 8) {
				newDataBits = DEFAULT_DATABITS;
			}
			dataBits = newDataBits;
		}


		public int GetParity() {
			return parity;
		}
		public String GetParityAsString() {
			return ParityNames[parity];
		}

		public void SetParity(int newParity) {
			if(newParity < 0 || newParity > 4) {
				newParity = DEFAULT_PARITY;
			}
			parity = newParity;
		}

		/// <summary>
		/// Matches the name exactly against ParityNames, so "Even" gives 2; null or unknown names
		/// give None.
		/// </summary>
		public void SetParity(String name) {
			if(name != null) {
				int index = Array.IndexOf(ParityNames, name);
				if(index >= 0) {
					parity = index;
					return;
				}
			}
			parity = DEFAULT_PARITY;
		}


		public int GetStopBits() {
			return stopBits;
		}
		public String GetStopBitsAsString() {
			switch(stopBits) {
			case STOPBITS_ONE: return "1";
			case STOPBITS_ONEHALF: return "1.5";
			case STOPBITS_TWO: return "2";
			}
			return "1";
		}

		public void SetStopBits(int newStopBits) {
			if(newStopBits < 0 || newStopBits > 2) {
				newStopBits = DEFAULT_STOPBITS;
			}
			stopBits = newStopBits;
		}

		/// <summary>
		/// Accepts "2"/"TWO" and "1.5"/"ONEHALF"; anything else, including "1" or null, gives one
		/// stop bit.
		/// </summary>
		public void SetStopBits(String name) {
			if(name != null) {
				if(name.Equals("TWO")) {
					stopBits = STOPBITS_TWO;
					return;
				} else if(name.Equals("2")) {
					stopBits = STOPBITS_TWO;
					return;
				} else if(name.Equals("1.5")) {
					stopBits = STOPBITS_ONEHALF;
					return;
				} else if(name.Equals("ONEHALF")) {
					stopBits = STOPBITS_ONEHALF;
					return;
				}
			}
			stopBits = DEFAULT_STOPBITS;
		}


		/// <summary>
		///  Is the device in boot loader mode?
		/// </summary>
		/// <returns></returns>
		public bool isBootloaderCompatible() {
			// Port and stop bits are not compared; only baud rate, data bits and parity must equal
			// 115200, 8 and none.
			if(baudRate != BOOTLOADER_BAUDRATE) {
				return false;
			}
			if(dataBits != BOOTLOADER_DATABITS) {
				return false;
			}
			if(parity != BOOTLOADER_PARITY) {
				return false;
			}
			return true;
		}




		/// <summary>
		/// Produces a compact form such as "COM1:115200,n,8,1" for the defaults; codes outside the
		/// known ranges add nothing between the commas.
		/// </summary>
		public String ToString() {
			StringBuilder builder = new StringBuilder(64);
			builder.Append(portName);
			builder.Append(':');
			builder.Append(baudRate.ToString());
			builder.Append(',');
			switch(parity) {
			case PARITY_NONE: builder.Append('n'); break;
			case PARITY_ODD: builder.Append('o'); break;
			case PARITY_EVEN: builder.Append('e'); break;
			case PARITY_MARK: builder.Append('m'); break;
			case PARITY_SPACE: builder.Append('s'); break;
			}
			builder.Append(',');
			builder.Append(dataBits.ToString());
			builder.Append(',');
			switch(stopBits) {
			case STOPBITS_ONE: builder.Append('1'); break;
			case STOPBITS_ONEHALF: builder.Append("1.5"); break;
			case STOPBITS_TWO: builder.Append('2'); break;
			}
			return builder.ToString();
		}





		public static void UpdateComPortNames() {
			if(ComPortNames == null) {
				ComPortNames = System.IO.Ports.SerialPort.GetPortNames();
			}
			// An empty system list is replaced by a one-entry list holding COM1, so SetPortName
			// always has a first entry to fall back to.
			if(ComPortNames == null || ComPortNames.Length == 0) {
				ComPortNames = new String[1];
				ComPortNames[0] = DEFAULT_PORTNAME;
			}
		}



	}



}
