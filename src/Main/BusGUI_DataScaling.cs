/*
 * Turns raw value text for a data column into display text, according to a units string fixed at
 * construction. The constructor maps the units string to a UType once. Format then converts a
 * '$'-prefixed hex value to decimal and dispatches on that type to a helper that appends a unit,
 * rescales, reformats or, for LEDs, recolours the passed label. Unknown or empty units leave the
 * text as it is.
 */
using System;
using System.Windows.Forms;

namespace Main
{
	class BusGUI_DataScaling
	{
		public enum UType { NONE, PERCENT, VOLT, AMP, MILLIVOLT, MILLIAMP, HEX, TEMPC, HPA, PID, LED, BYTES, DATETIME, VERSION }

		private UType uType;
		private CalroLor.ASLVersion aslVersion = new CalroLor.ASLVersion();

		/// <summary>
		/// Exact, case-sensitive match; null, empty or unrecognised units leave uType at NONE.
		/// </summary>
		public BusGUI_DataScaling(string units)
		{
			uType = UType.NONE;
			if (units == null || units.Length == 0)
			{
				return;
			}
			if (units.Equals("%"))
			{
				uType = UType.PERCENT;
				return;
			}
			if (units.Equals("V"))
			{
				uType = UType.VOLT;
				return;
			}
			if (units.Equals("A"))
			{
				uType = UType.AMP;
				return;
			}
			if (units.Equals("mV"))
			{
				uType = UType.MILLIVOLT;
				return;
			}
			if (units.Equals("mA"))
			{
				uType = UType.MILLIAMP;
				return;
			}
			if (units.Equals("HEX"))
			{
				uType = UType.HEX;
				return;
			}
			if (units.Equals("TempC"))
			{
				uType = UType.TEMPC;
				return;
			}
			if (units.Equals("hPa"))
			{
				uType = UType.HPA;
				return;
			}
			if (units.Equals("pid"))
			{
				uType = UType.PID;
				return;
			}
			if (units.Equals("led"))
			{
				uType = UType.LED;
				return;
			}
			if (units.Equals("bytes"))
			{
				uType = UType.BYTES;
				return;
			}
			if (units.Equals("datetime"))
			{
				uType = UType.DATETIME;
				return;
			}
			if (units.Equals("ver"))
			{
				uType = UType.VERSION;
				return;
			}
		}

		public UType GetUnitsType()
		{
			return uType;
		}

		public string Format(Label label, string text)
		{
			if (text == null || text.Length == 0)
			{
				return "";
			}

			// A leading '$' marks hex. Only digits and upper-case A-F are read, and parsing stops
			// at the first other character, so "$1F" becomes "31" and "$1f" becomes "1". The
			// decimal text then flows into the unit handling below.
			if (text[0] == '$')
			{
				int value = 0;
				for (int len = text.Length, i = 1; i < len; i++)
				{
					char c = text[i];
					if (c >= '0' && c <= '9')
					{
						value = (value * 16) + (c - '0');
					}
					else
					if (c >= 'A' && c <= 'F')
					{
						value = (value * 16) + (c - 'A' + 10);
					}
					else
					{
						break;
					}
				}
				text = value.ToString();
			}

			switch (uType)
			{
				case UType.PERCENT:
					text += "%";
					break;
				case UType.VOLT:
					text = GetVoltageText(text, UType.VOLT);
					break;
				case UType.AMP:
					text = GetCurrentText(text, UType.AMP);
					break;
                case UType.MILLIVOLT:
                    text = GetVoltageText(text, UType.MILLIVOLT);
                    break;
                case UType.MILLIAMP:
					text = GetCurrentText(text, UType.MILLIAMP);
					break;
				case UType.HEX:
					text = GetHexText(text);
					break;
				case UType.TEMPC:
					text += "°C";
					break;
				case UType.HPA:
					text += " hPa";
					break;
				case UType.PID:
					text = GetProductIDText(text);
					break;
				case UType.LED:
					text = GetLEDText(label, text);
					break;
				case UType.BYTES:
					text = GetBytesText(text);
					break;
				case UType.DATETIME:
					text = GetDateTimeText(text);
					break;
				case UType.VERSION:
					text = GetVersionText(text);
					break;
				default:
					break;
			}

			return text;
		}

        /// <summary>
        /// Display unit for both VOLT and MILLIVOLT columns; it is static, so it is shared by every
        /// instance.
        /// </summary>
        private static UType prefs_voltageDisplayType = UType.VOLT;

        private string GetVoltageText(string text, UType sourceType)
        {
            switch (sourceType)
            {
                // Millivolt source shown as volts: "1234" becomes "1.234V", and text that fails to
                // parse is shown as "0.000V".
                case UType.MILLIVOLT:
                    if (prefs_voltageDisplayType == UType.VOLT)
                    {
                        double textAsDouble = 0;
                        try
                        {
                            textAsDouble = double.Parse(text);
                        }
                        catch (Exception) { }
                        text = (textAsDouble / 1000).ToString("0.000") + "V";
                    }
                    else
                    {
                        text += "mV";
                    }
                    break;
                case UType.VOLT:
                    // Volt source shown as millivolts: "1.5" becomes "1500mV". The int cast
                    // truncates any fraction of a millivolt.
                    if (prefs_voltageDisplayType == UType.MILLIVOLT)
                    {
                        double textAsDouble = 0;
                        try
                        {
                            textAsDouble = double.Parse(text);
                        }
                        catch (Exception) { }
                        text = ((int)(textAsDouble*1000)).ToString() + "mV";
                    }
                    else
                    {
                        text += "V";
                    }
                    break;
            }
            return text;
        }
        private string GetCurrentText(string text, UType sourceType)
        {
			switch (sourceType)
			{
				case UType.MILLIAMP:
					text += "mA";
					break;
				case UType.AMP:
					text += "A";
					break;
			}
			return text;
		}

		/// <summary>
		/// Turns decimal text back into hex with a '$' prefix. Values 0 to 255 use two digits ("26"
		/// gives "$1A"), other values at least four, and unparsable text becomes "$00".
		/// </summary>
		private string GetHexText(string text)
		{
			int intVal = 0;
			try
			{
				intVal = int.Parse(text);
			}
			catch (Exception) {}

			if (intVal >= 0 && intVal <= 255)
			{
				text = "$" + intVal.ToString("X2");
			}
			else
			{
				text = "$" + intVal.ToString("X4");
			}

			return text;
		}

		private string GetProductIDText(string text)
		{
			int pid = 0;
			try
			{
				pid = int.Parse(text);
			}
			catch (Exception) {}

			// Values below 0x10 stay as the plain number; only larger ones are looked up as a
			// product name.
			if (pid >= 0x10)
			{
				text = ASLConfig.ProductIDToString(pid);
			}

			return text;
		}

		/// <summary>
		/// Colours the label from the single-letter code, using light grey for anything else, and
		/// replaces the text with a filled circle. label must be non-null for LED columns.
		/// </summary>
		private string GetLEDText(System.Windows.Forms.Label label, string text)
		{
			switch (text)
			{
				case "R":
					label.ForeColor = System.Drawing.Color.Red;
					break;
				case "G":
					label.ForeColor = System.Drawing.Color.Lime;
					break;
				case "B":
					label.ForeColor = System.Drawing.Color.DeepSkyBlue;
					break;
				case "O":
					label.ForeColor = System.Drawing.Color.Orange;
					break;
				case "Y":
					label.ForeColor = System.Drawing.Color.Yellow;
					break;
				default:
					label.ForeColor = System.Drawing.Color.LightGray;
					break;
			}
			text = "⬤";
			return text;
		}

		private string GetBytesText(string text)
		{
			// "No Media" is passed through. Numbers get group separators, e.g. "1234567" gives
			// "1,234,567" in a culture using commas, and unparsable text is left unchanged.
			if (!text.Equals("No Media"))
			{
				long numBytes = 0;
				try
				{
					numBytes = long.Parse(text);
					text = numBytes.ToString("N0");
				}
				catch (Exception) {}
			}
			return text;
		}

		private string GetDateTimeText(string text)
		{
			// Keeps at most the first 20 characters.
			if (text.Length > 20)
			{
				text = text.Substring(0, 20);
			}
			return text;
		}

		private string GetVersionText(string text)
		{
			// aslVersion is reused across calls, so each call overwrites the previous parse. A
			// major number of 0 is shown as "-".
			aslVersion.Set(text);
			if (aslVersion.GetMajor() == 0)
			{
				return "-";
			}
			return "V" + aslVersion.ToString();
		}
	}
}
