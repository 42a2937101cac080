/*
 * Holds the terminal options (tab size, Enter mode, font size, CR display mode) on top of the
 * inherited ComSettings. The active set lives in Preferences: GetActiveInstance hands out a copy
 * to edit, SetActive copies an edited instance back into it, and IsChanged compares two sets field
 * by field, base fields first.
 */
using System;
using System.Windows.Forms;

namespace Main
{
	class TermSettings : ComSettings
	{
		public enum TermEnter { LF, CR, CRLF }
		public enum TermDisplayCR { CR_CR, CR_CRLF}

		public const int DEFAULT_TABSIZE = 8;
		public const TermEnter DEFAULT_ENTERMODE = TermEnter.CRLF;
		public const double DEFAULT_TERMFONTSIZE = 10f;
		public const TermDisplayCR DEFAULT_TERMDISPLAYCR = TermDisplayCR.CR_CR;
		public const double TERM_MIN_FONT_SIZE = 3f;
		public const double TERM_MAX_FONT_SIZE = 50f;

		/// <summary>
		/// Positions must match the enum values, because names and modes are converted by index
		/// both ways: "Enter=CR" is index 1, which casts to TermEnter.CR.
		/// </summary>
		public static String[] Term_EnterNames = { "Enter=LF", "Enter=CR", "Enter=CR+LF" };
		public static String[] Term_DisplayCRNames = { "CR=CR", "CR=CR+LF" };

		int tabSize;
		TermEnter termEnterMode = DEFAULT_ENTERMODE;
		double termFontSize = DEFAULT_TERMFONTSIZE;
		TermDisplayCR termDisplayCR;

		public static TermSettings EditSettings = null;

		public TermSettings()
		{
			tabSize = DEFAULT_TABSIZE;
			termEnterMode = DEFAULT_ENTERMODE;
			termFontSize = DEFAULT_TERMFONTSIZE;
			termDisplayCR = DEFAULT_TERMDISPLAYCR;
		}

		public static void Init()
		{
			ComSettings.UpdateComPortNames();
		}

		/// <summary>
		/// Field initializers still run, but CopyFrom then overwrites every field with the source's
		/// values.
		/// </summary>
		public TermSettings(TermSettings termSettings)
		{
			CopyFrom(termSettings);
		}


		// Copy of the current in-use settings.
        public static TermSettings GetActiveInstance()
		{
			return new TermSettings(Preferences.GetTermSettings());
		}

		public void SetActive()
		{
			Preferences.GetTermSettings().CopyFrom(this);
		}

		// termEnterMode
		public TermEnter GetTermEnterMode()
		{
			return termEnterMode;
		}

		public String GetTermEnterModeAsString()
		{
			return Term_EnterNames[(int)termEnterMode];
		}

		public void SetTermEnterMode(TermEnter newMode)
		{
			termEnterMode = newMode;
		}

		public void SetTermEnterMode(string name)
		{
			// A null or unknown name falls back to the default mode instead of keeping the current
			// one.
			TermEnter newMode = DEFAULT_ENTERMODE;
			if(name !=null)
			{
				int ix = Array.IndexOf(Term_EnterNames, name);
				if(ix >= 0)
				{
				newMode = (TermEnter)ix;
				}
		}
			termEnterMode = newMode;
		}
		// tabSize
		public int GetTermTabSize()
		{
			return tabSize;
		}

		public void SetTermTabSize(int newTabSize)
		{
			// Clamped to the range 2 to 64: 1 becomes 2 and 100 becomes 64.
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

		// termFontSize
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


		public TermDisplayCR GetTermDisplayCR()
		{
			return termDisplayCR;
		}

		public String GetTermDisplayCRAsString()
		{
			return Term_DisplayCRNames[(int)termDisplayCR];
		}

		public void SetTermDisplayCR(TermDisplayCR newCR)
		{
			termDisplayCR = newCR;
		}

		public void SetTermDisplayCR(string name)
		{
			TermDisplayCR newCR = DEFAULT_TERMDISPLAYCR;
			if(name !=null)
			{
				int ix = Array.IndexOf(Term_DisplayCRNames, name);
				if(ix >= 0)
				{
				newCR = (TermDisplayCR)ix;
				}
		}
			termDisplayCR = newCR;
		}

		public void CopyFrom(TermSettings termSettings)
		{
			// The inherited ComSettings fields are copied too, so SetActive carries them along
			// with the terminal options.
			base.CopyFrom(termSettings);
			tabSize = termSettings.tabSize;
			termEnterMode = termSettings.termEnterMode;
			termFontSize = termSettings.termFontSize;
			termDisplayCR = termSettings.termDisplayCR;
		}

		public bool IsChanged(TermSettings termSettings)
		{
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
