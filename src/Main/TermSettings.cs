using System;

namespace Main
{
	internal class TermSettings : ComSettings
	{
		/// <summary>
		/// The order must match TermEnter, because the enum value indexes this array and a name's
		/// index becomes the enum value.
		/// </summary>
		public static String[] Term_EnterNames = new string[] {"Enter=LF", "Enter=CR", "Enter=CR+LF"};
		/// <summary>
		/// Same ordering rule, for TermDisplayCR.
		/// </summary>
		public static String[] Term_DisplayCRNames = new string[] {"CR=CR", "CR=CR+LF"};

		public enum TermEnter // this is for what the Enter key sends
		{
			LF,
			CR,
			CRLF
		}

		public enum TermDisplayCR // this is for how CR CR+LF is displayed
		{
			CR_CR, // Display CR as normal CR
			CR_CRLF // Display Cr CR+LF as CR + LF
		}

		public const int DEFAULT_TABSIZE = 8;
		private int tabSize;

		public const TermEnter DEFAULT_ENTERMODE = TermEnter.CRLF;
		private TermEnter termEnterMode = TermEnter.CRLF;

		public const double DEFAULT_TERMFONTSIZE = 10;
		public const double TERM_MIN_FONT_SIZE = 3.0;
		public const double TERM_MAX_FONT_SIZE = 50.0;
		private double termFontSize = DEFAULT_TERMFONTSIZE;

		public const TermDisplayCR DEFAULT_TERMDISPLAYCR = TermDisplayCR.CR_CR;
		private TermDisplayCR termDisplayCR;


		static public TermSettings EditSettings = null;

		public TermSettings()
		{
			tabSize = DEFAULT_TABSIZE;
			termEnterMode = DEFAULT_ENTERMODE;
			termFontSize = DEFAULT_TERMFONTSIZE;
			termDisplayCR = DEFAULT_TERMDISPLAYCR;
		}


		public TermSettings(TermSettings termSettings)
		{
			CopyFrom(termSettings);
		}

		/// <summary>
		/// Returns a copy, so edits stay local until SetActive() copies them back.
		/// </summary>
		public static TermSettings GetActiveInstance()
		{
			return new TermSettings(Preferences.GetTermSettings());
		}
		// Force a save to the actual settings
		// so I can use a simple localInstance to select from an array of choices 
		// to finally decide on an actual setting.
		// We use this to localise changes to a configure system, which only writes to
		// disk when necessary, but continuously pulls from a currentTermSettings during use.
		//
		// done like this so you can dynamically alter parameters during use.
		public void SetActive()
		{
			// Copies into the shared instance in place, so code already holding that object sees
			// the new values.
			Preferences.GetTermSettings().CopyFrom(this);
		}


		// Enter Mode
		public TermEnter GetTermEnterMode()
		{
			return termEnterMode;
		}

		public string GetTermEnterModeAsString()
		{
			return Term_EnterNames[(int)termEnterMode];
		}

		public void SetTermEnterMode(TermEnter newMode)
		{
			termEnterMode = newMode;
		}

		public void SetTermEnterMode(String name)
		{
			// A null or unknown name falls back to the default mode.
			TermEnter newMode = DEFAULT_ENTERMODE;

			if (name != null)
			{
				int index = Array.IndexOf(Term_EnterNames, name);
				if (index >= 0)
				{
					newMode = (TermEnter)index;
				}
			}
			termEnterMode = newMode;
		}


		// TabSize
		public int GetTermTabSize()
		{
			return tabSize;
		}

		public void SetTermTabSize(int newTabSize)
		{
			// Clamped to 2..64. addTab divides by the tab size, so it must never be 0.
			if (newTabSize < 2)
			{
				newTabSize = 2;
			}
			if (newTabSize > 64)
			{
				newTabSize = 64;
			}
			tabSize = newTabSize;
		}


		// Font Size
		public double GetTermFontSize()
		{
			return termFontSize;
		}

		public void SetTermFontSize(double newFontSize)
		{
			if (newFontSize < TERM_MIN_FONT_SIZE)
			{
				newFontSize = TERM_MIN_FONT_SIZE;
			}
			if (newFontSize > TERM_MAX_FONT_SIZE)
			{
				newFontSize = TERM_MAX_FONT_SIZE;
			}
			termFontSize = newFontSize;
		}


		// Display CR mode
		public TermDisplayCR GetTermDisplayCR()
		{
			return termDisplayCR;
		}

		public string GetTermDisplayCRAsString()
		{
			return Term_DisplayCRNames[(int)termDisplayCR];
		}

		public void SetTermDisplayCR(TermDisplayCR newCR)
		{
			termDisplayCR = newCR;
		}

		/// <summary>
		/// Same lookup rule as SetTermEnterMode: a null or unknown name gives the default.
		/// </summary>
		public void SetTermDisplayCR(String name)
		{
			TermDisplayCR newMode = DEFAULT_TERMDISPLAYCR;

			if (name != null)
			{
				int index = Array.IndexOf(Term_DisplayCRNames, name);
				if (index >= 0)
				{
					newMode = (TermDisplayCR)index;
				}
			}
			termDisplayCR = newMode;
		}



		
		public void CopyFrom(TermSettings termSettings)
		{
			// The base ComSettings fields are copied too, so a copy carries the port settings as
			// well.
			base.CopyFrom(termSettings);
			tabSize = termSettings.tabSize;
			termEnterMode = termSettings.termEnterMode;
			termFontSize = termSettings.termFontSize;
			termDisplayCR = termSettings.termDisplayCR;
		}

		public bool IsChanged(TermSettings termSettings)
		{
			// Any difference, including in the base ComSettings fields, counts as changed.
			if (base.IsChanged(termSettings))
			{
				return true;
			}
			if (tabSize != termSettings.tabSize)
			{
				return true;
			}
			if (termEnterMode != termSettings.termEnterMode)
			{
				return true;
			}
			if (termFontSize != termSettings.termFontSize)
			{
				return true;
			}
			if (termDisplayCR != termSettings.termDisplayCR)
			{
				return true;
			}
			return false;
		}
	}
}
