/*
 * Holds and validates one serial line configuration (port name, baud rate, data bits, parity, stop
 * bits) and renders it as text for display. A static list of the machine's port names, refreshed
 * through System.IO.Ports.SerialPort.GetPortNames, is shared by every instance, and SetPortName
 * snaps any unknown name to its first entry. The constructors that take no source or explicit
 * values refresh that list before storing a name; the copy constructor uses whatever list is
 * current. Settings move between instances through CopyFrom and SetActive, and IsChanged compares
 * two of them field by field.
 */
using System;
using System.Text;

namespace Main {
    /// <summary>
    /// Class for ComSettings
    /// </summary>
    internal class ComSettings {

        /// <summary>
        /// Parity codes double as indexes into ParityNames, so their order must match that array.
        /// </summary>
        public const Int32 PARITY_NONE = 0;
        public const Int32 PARITY_ODD = 1;
        public const Int32 PARITY_EVEN = 2;
        public const Int32 PARITY_MARK = 3;
        public const Int32 PARITY_SPACE = 4;

        public const Int32 STOPBITS_ONE = 0;
        public const Int32 STOPBITS_ONEHALF = 1;
        public const Int32 STOPBITS_TWO = 2;

        public const String DEFAULT_PORTNAME = "COM1";
        public const Int32 DEFAULT_BAUDRATE = 115200;
        public const Int32 DEFAULT_DATABITS = 8;
        public const Int32 DEFAULT_PARITY = ComSettings.PARITY_NONE;
        public const Int32 DEFAULT_STOPBITS = ComSettings.STOPBITS_ONE;

        public const Int32 BAUDRATE_MIN = 110;

        public const Int32 BOOTLOADER_BAUDRATE = 115200;
        public const Int32 BOOTLOADER_DATABITS = 8;
        public const Int32 BOOTLOADER_PARITY = ComSettings.PARITY_NONE;

        /// <summary>
        /// Refreshed by UpdateComPortNames and never empty afterwards, since an empty result is
        /// replaced by DEFAULT_PORTNAME.
        /// </summary>
        private static String[] ComPortNames = null;        // Up to date list of available COM Port names

        // For combo lists
        public static String[] BAUD_PRESETS = {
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
            "921600"
        };

        /// <summary>
        /// Order must match the PARITY_ codes, because GetParityAsString indexes this array with
        /// the stored code and SetParity(String) stores the found index as the code.
        /// </summary>
        public static String[] ParityNames = {
            "None",
            "Odd",
            "Even",
            "Mark",
            "Space" };

        private String portName;
        private Int32 baudRate;
        private Int32 dataBits;
        private Int32 parity;
        private Int32 stopBits;

        public ComSettings() {
            UpdateComPortNames();
            SetPortName(ComSettings.DEFAULT_PORTNAME);
            baudRate = ComSettings.DEFAULT_BAUDRATE;
            dataBits = ComSettings.DEFAULT_DATABITS;
            parity = ComSettings.DEFAULT_PARITY;
            stopBits = ComSettings.DEFAULT_STOPBITS;
        }

        /// <summary>
        /// Only the port name passes through its setter's checks here; the other four values are
        /// stored as given.
        /// </summary>
        public ComSettings(String portName, Int32 baudRate, Int32 dataBits, Int32 parity, Int32 stopBits) {
            UpdateComPortNames();
            Set(portName, baudRate, dataBits, parity, stopBits);
        }

        public ComSettings(ComSettings comSettings) {
            CopyFrom(comSettings);
        }

        public void Set(String portName, Int32 baudRate, Int32 dataBits, Int32 parity, Int32 stopBits) {
            SetPortName(portName);
            this.baudRate = baudRate;
            this.dataBits = dataBits;
            this.parity = parity;
            this.stopBits = stopBits;
        }

        /// <summary>
        /// Copies this instance into the argument, the opposite direction to CopyFrom.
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

        /// <summary>
        /// Returns true on the first field that differs; port names are compared with
        /// String.Equals, so case matters.
        /// </summary>
        public Boolean IsChanged(ComSettings comSettings) {
            if (!portName.Equals(comSettings.portName)) {
                return true;
            }
            if (this.baudRate != comSettings.baudRate) {
                return true;
            }
            if (this.dataBits != comSettings.dataBits) {
                return true;
            }
            if (this.parity != comSettings.parity) {
                return true;
            }
            if (this.stopBits != comSettings.stopBits) {
                return true;
            }
            return false;   // SAME
        }

        public String GetPortName() {
            return portName;
        }

        /// <summary>
        /// Null or empty falls back to COM1, and then any name missing from a non-empty port list
        /// is replaced by its first entry; for example, with ports {"COM3","COM4"}, "COM1" becomes
        /// "COM3".
        /// </summary>
        public void SetPortName(String newName) {
            if (newName == null) {
                newName = ComSettings.DEFAULT_PORTNAME;
            }

            if (newName.Length == 0) {
                newName = ComSettings.DEFAULT_PORTNAME;
            }

            if (ComSettings.ComPortNames != null) {
                if (ComSettings.ComPortNames.Length != 0) {
                    if (Array.IndexOf(ComSettings.ComPortNames, newName) < 0) {
                        newName = ComSettings.ComPortNames[0];     // Snap to first in list
                    }
                }
            }

            portName = newName;
        }

        public Int32 GetBaudRate() {
            return baudRate;
        }

        /// <summary>
        /// Zero means unset and becomes 115200; any other value below 110 is raised to 110, for
        /// example 50 becomes 110, and there is no upper limit.
        /// </summary>
        public void SetBaudRate(Int32 newBaudRate) {
            if (newBaudRate == 0) {
                newBaudRate = ComSettings.DEFAULT_BAUDRATE;
            }

            if (newBaudRate < ComSettings.BAUDRATE_MIN) {
                newBaudRate = ComSettings.BAUDRATE_MIN;
            }
            baudRate = newBaudRate;
        }

        public Int32 GetDataBits() {
            return dataBits;
        }

        /// <summary>
        /// Only 5 to 8 data bits are kept; 4 or 9 both become the default of 8 rather than the
        /// nearest bound.
        /// </summary>
        public void SetDataBits(Int32 newDataBits) {
            if (newDataBits < 5) {
                newDataBits = ComSettings.DEFAULT_DATABITS;
            }
            else if (newDataBits > 8) {
                newDataBits = ComSettings.DEFAULT_DATABITS;
            }

            dataBits = newDataBits;
        }

        public Int32 GetParity() {
            return parity;
        }

        /// <summary>
        /// Relies on parity being a valid index from 0 to 4.
        /// </summary>
        public String GetParityAsString() {
            return ParityNames[parity];
        }

        /// <summary>
        /// Out-of-range codes are reset to the default, not clamped, so -1 and 7 both become
        /// PARITY_NONE.
        /// </summary>
        public void SetParity(Int32 newParity) {
            if (newParity < ComSettings.PARITY_NONE) {
                newParity = ComSettings.DEFAULT_PARITY;
            }
            else if (newParity > ComSettings.PARITY_SPACE) {
                newParity = ComSettings.DEFAULT_PARITY;
            }

            parity = newParity;
        }

        /// <summary>
        /// Matching is exact and case-sensitive against ParityNames, so "Even" gives 2 but "even"
        /// or null gives PARITY_NONE.
        /// </summary>
        public void SetParity(String name) {
            if (name != null) {
                int offset = Array.IndexOf(ParityNames, name);
                if (offset >= 0) {
                    parity = offset;
                    return;
                }
            }
            parity = ComSettings.PARITY_NONE;
        }

        public Int32 GetStopBits() {
            return stopBits;
        }

        public String GetStopBitsAsString() {
            // The default label shares the ONE branch, so any unknown code displays as "1".
            switch (stopBits) {
                default:
                case ComSettings.STOPBITS_ONE: return "1";
                case ComSettings.STOPBITS_ONEHALF: return "1.5";
                case ComSettings.STOPBITS_TWO: return "2";
            }
        }

        public void SetStopBits(Int32 newStopBits) {
            if (newStopBits < ComSettings.STOPBITS_ONE) {
                newStopBits = ComSettings.DEFAULT_STOPBITS;
            }
            else if (newStopBits > ComSettings.STOPBITS_TWO) {
                newStopBits = ComSettings.DEFAULT_STOPBITS;
            }
            stopBits = newStopBits;
        }

        /// <summary>
        /// Accepts "TWO" or "2" and "1.5" or "ONEHALF", case-sensitive; every other string,
        /// including "1" and null, gives one stop bit.
        /// </summary>
        public void SetStopBits(String name) {
            if (name != null) {
                if (name.Equals("TWO")) {
                    stopBits = ComSettings.STOPBITS_TWO;
                    return;
                }
                if (name.Equals("2")) {
                    stopBits = ComSettings.STOPBITS_TWO;
                    return;
                }
                if (name.Equals("1.5")) {
                    stopBits = ComSettings.STOPBITS_ONEHALF;
                    return;
                }
                if (name.Equals("ONEHALF")) {
                    stopBits = ComSettings.STOPBITS_ONEHALF;
                    return;
                }
            }
            stopBits = ComSettings.DEFAULT_STOPBITS;
        }

        /// <summary>
        /// Check if the values are compatible with the bootloader.
        /// </summary>
        /// <returns></returns>
        public Boolean isBootloaderCompatible() {
            // Only baud rate, data bits and parity are checked; stop bits and port name do not
            // affect the result.
            if (baudRate != ComSettings.BOOTLOADER_BAUDRATE) {
                return false;
            }
            if (dataBits != ComSettings.BOOTLOADER_DATABITS) {
                return false;
            }
            if (parity != ComSettings.BOOTLOADER_PARITY) {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Generate the text string describing the port settings.
        /// </summary>
        public String ToString() {
            // Builds port:baud,parity,databits,stopbits with parity as one lowercase letter before
            // the data bits; COM3 at 9600, even parity, 8 data bits and one stop bit gives
            // "COM3:9600,e,8,1".
            StringBuilder sb = new StringBuilder(64);
            sb.Append(portName);
            sb.Append(':');
            sb.Append(baudRate.ToString());
            sb.Append(',');

            // A parity code outside 0 to 4 appends nothing, leaving two adjacent commas.
            switch (parity) {
                case ComSettings.PARITY_NONE: sb.Append('n'); break;
                case ComSettings.PARITY_ODD: sb.Append('o'); break;
                case ComSettings.PARITY_EVEN: sb.Append('e'); break;
                case ComSettings.PARITY_MARK: sb.Append('m'); break;
                case ComSettings.PARITY_SPACE: sb.Append('s'); break;
            }
            sb.Append(',');
            sb.Append(dataBits.ToString());
            sb.Append(',');

            switch (stopBits) {
                case ComSettings.STOPBITS_ONE: sb.Append('1'); break;
                case ComSettings.STOPBITS_ONEHALF: sb.Append("1.5"); break;
                case ComSettings.STOPBITS_TWO: sb.Append('2'); break;
            }
            return sb.ToString();
        }

        /// <summary>
        /// Commit to the update to the com port list
        /// </summary>
        /// <returns>an array of the port names</returns>
        public static String[] UpdateComPortNames() {

            // Replaces the shared list that every instance's SetPortName checks against.
            ComPortNames = System.IO.Ports.SerialPort.GetPortNames();

            // An empty result becomes {"COM1"}, so with no ports present every later SetPortName
            // call stores COM1.
            if (ComPortNames == null || ComPortNames.Length == 0) {
                ComPortNames = new String[1];
                ComPortNames[0] = DEFAULT_PORTNAME;
            }

            return ComPortNames;
        }
    }
}
