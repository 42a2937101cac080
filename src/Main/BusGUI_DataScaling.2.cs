/*
 * Turns a raw field string from a bus record into display text, using a unit keyword chosen once
 * in the constructor. The constructor maps the keyword to a UType value. Format first converts a
 * leading-$ hex string to decimal, then either appends a unit suffix or reformats the text for
 * that type. For LED fields it also recolours the label passed in.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main {
	internal class BusGUI_DataScaling {
		private UType uType;


		/// <summary>
		///  Constructor
		/// </summary>
		/// <param name="units"></param>
		public BusGUI_DataScaling(String units) {
			// Keywords must match exactly, including case; null, empty or unknown keywords leave
			// NONE, for which Format only performs the $ hex conversion.
			this.uType = UType.NONE;
			if(units == null || units.Length == 0) {
				return;
			}
			if(units.Equals("%")) {
				this.uType = UType.PERCENT;
			} else if(units.Equals("V")) {
				this.uType = UType.VOLT;
			} else if(units.Equals("A")) {
				this.uType = UType.AMP;
			} else if(units.Equals("mV")) {
				this.uType = UType.MILLIVOLT;
			} else if(units.Equals("mA")) {
				this.uType = UType.MILLIAMP;
			} else if(units.Equals("HEX")) {
				this.uType = UType.HEX;
			} else if(units.Equals("TempC")) {
				this.uType = UType.TEMPC;
			} else if(units.Equals("pid")) {
				this.uType = UType.PID;
			} else if(units.Equals("led")) {
				this.uType = UType.LED;
			} else if(units.Equals("bytes")) {
				this.uType = UType.BYTES;
			} else if(units.Equals("datetime")) {
				this.uType = UType.DATETIME;
			}
		}

		/// <summary>
		/// Gets the units type.
		/// </summary>
		/// <returns></returns>
		public UType GetUnitsType() {
			return uType;
		}


		/// <summary>
		///  Format the number or text 
		/// </summary>
		/// <param name="label"></param>
		/// <param name="text"></param>
		/// <returns></returns>
		public String Format(Label label, String text) {
			// handle null or zero length texts
			if(text == null || text.Length == 0) {
				return "";
			}

			// convert $ hex format
			if(text[0] == '$') {
				int newValue = 0;
				int len = text.Length;
				for(int cnt = 1; cnt < len; cnt++) {
					int ch = text[cnt];
					if(ch >= '0' && ch <= '9') {
						newValue = newValue * 16 + ch - '0';
					} else if(ch >= 'A' && ch <= 'F') {
						newValue = newValue * 16 + ch - 'A' + 10;
					} else {
						break;
					}
				}
				text = newValue.ToString();
			}
			// conversion based on type
			switch(uType) {
			case UType.PERCENT:
				text = text + "%";
				break;
			case UType.VOLT:
				text = text + "V";
				break;
			case UType.AMP:
				text = text + "A";
				break;
			case UType.MILLIVOLT:
				text = text + "mV";
				break;
			case UType.MILLIAMP:
				text = text + "mA";
				break;
			case UType.HEX: {
					int iVal = 0;

					// Unparsable text leaves iVal at 0 and shows as "$00"; values 0..255 get two
					// hex digits and others four, e.g. 300 gives "$012C".
					try {
						iVal = Int32.Parse(text);
					} catch(Exception) {
					}

					if(iVal >= 0 && iVal <= 255) {
						text = "$" + iVal.ToString("X2");
					} else {
						text = "$" + iVal.ToString("X4");
					}
				}
				break;
			case UType.TEMPC:
				text = text + "°C";
				break;
			case UType.PID: {
					int iVal = 0;

					try {
						iVal = Int32.Parse(text);
					} catch(Exception) {
					}

					// Values below 16, including unparsable text that leaves 0, keep their decimal
					// text.
					if(iVal >= 16) {
						text = ASLConfig.ProductIDToString(iVal);
					}
				}
				break;
			case UType.LED:
				// The letter only picks the label colour; the text is always replaced by a filled
				// circle, and any other letter gives light grey.
				switch(text) {
				case "R": label.ForeColor = Color.Red; break;
				case "G": label.ForeColor = Color.Lime; break;
				case "B": label.ForeColor = Color.DeepSkyBlue; break;
				case "O": label.ForeColor = Color.Orange; break;
				case "Y": label.ForeColor = Color.Yellow; break;
				default: label.ForeColor = Color.LightGray; break;
				}
				text = "⬤";
				break;
			case UType.BYTES:
				// Numbers gain group separators for the current culture, e.g. 1234567 becomes
				// "1,234,567" under an English culture; "No Media" and unparsable text pass
				// through unchanged.
				if(!text.Equals("No Media")) {
					long val = 0;

					try {
						val = Int64.Parse(text);
						text = val.ToString("N0");
					} catch(Exception) {
					}
				}
				break;
			case UType.DATETIME:
				// Only the first 20 characters are kept; shorter text is left as is.
				if(text.Length > 20) {
					text = text.Substring(0, 20);
				}
				break;
			}


			return text;
		}


		public enum UType {
			NONE,
			PERCENT,
			VOLT,
			AMP,
			MILLIVOLT,
			MILLIAMP,
			HEX,
			TEMPC,
			PID,
			LED,
			BYTES,
			DATETIME,
		}
	}
}
