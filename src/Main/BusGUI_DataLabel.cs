/*
 * Provides the labels that make up a bus tab's cells: headings, bus address cells, error cells and
 * data cells, each with its own colour and font. Raw text is kept in currentText and, when units
 * are given, shown through BusGUI_DataScaling, while SetText, SetBGColor and SetBusActive skip
 * work when nothing changed. Error cells recolour themselves from their shown text.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{
	class BusGUI_DataLabel : Label
	{
		public enum LabelType { HEADING, BUS, ERR, DATA };
		public enum BGColor { White, LightGreen, Pink, LightSkyBlue, LightGrey, BusActive, BusInactive, ErrorBusy, Error };

		private LabelType labelType;
		private BGColor bgColor;
		private bool busActive;
		private BusGUI_DataScaling dataScaling;
		/// <summary>
		/// The last raw, unscaled text; SetText compares new text against this rather than against
		/// the formatted Text.
		/// </summary>
		string currentText;

		private static Font normalFont = new Font("Arial", 9f, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
		private static Font boldFont = new Font("Arial", 9f, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
		private static Padding stdPadding = new Padding(0, 0, 0, 0);
		private static Padding marginPadding = new Padding(1, 1, 1, 1);
		private static Padding headingPadding = new Padding(2, 1, 2, 1);
		private static Color mediumYellow = Color.FromArgb(255, 255, 255, 128);

		public BusGUI_DataLabel(LabelType labelType, string text, string id, string dataUnits)
		{
			this.labelType = labelType;

			string initialText = text;
			dataScaling = null;
			if (dataUnits != null)
			{
				dataScaling = new BusGUI_DataScaling(dataUnits);
				text = dataScaling.Format(this, text);
			}
			currentText = initialText;

			// Set directly because bgColor starts as White, the enum's first value, so
			// SetBGColor(White) would otherwise change nothing.
			this.BackColor = Color.White;
			Font normalFont = BusGUI_DataLabel.normalFont;
			Padding padding = BusGUI_DataLabel.stdPadding;
			switch (labelType)
			{
			case LabelType.HEADING:
				SetBGColor(BGColor.LightSkyBlue);
				normalFont = BusGUI_DataLabel.boldFont;
				padding = BusGUI_DataLabel.headingPadding;
				break;
			case LabelType.BUS:
				SetBGColor(BGColor.BusInactive);
				break;
			case LabelType.ERR:
				SetBGColor(BGColor.White);
				break;
			case LabelType.DATA:
				SetBGColor(BGColor.White);
				break;
			}

			AutoSize = true;
			Dock = DockStyle.Fill;
			Font = normalFont;
			Margin = BusGUI_DataLabel.marginPadding;
			Padding = padding;
			this.Name = "label_BusGUI_" + id;
			Text = text;
			TextAlign = ContentAlignment.MiddleCenter;
		}

		public void SetText(string text)
		{
			if (text == null)
			{
				if (Text != null) { Text = null; }
				currentText = null;
			}
			else if ((Text == null) || (currentText == null) || (!currentText.Equals(text)))
			{
				currentText = text;
				// The error colouring below tests the formatted text: empty or "0" gives white,
				// "-1" light sky blue and anything else light pink.
				if (dataScaling != null) { text = dataScaling.Format(this, text); }
				Text = text;

				if (labelType == LabelType.ERR)
				{
					if (text.Length == 0 || text.Equals("0"))
					{
						SetBGColor(BGColor.White);
					}
					else if (text.Equals("-1"))
					{
						SetBGColor(BGColor.ErrorBusy);
					}
					else
					{
						SetBGColor(BGColor.Error);
					}
				}
			}
		}

		public void SetUnits(string dataUnits)
		{
			// Only replaces the scaling; the shown text is reformatted when SetText next receives
			// different raw text.
			dataScaling = null;
			if (dataUnits != null)
			{
				dataScaling = new BusGUI_DataScaling(dataUnits);
			}
		}

		public void SetBGColor(BGColor bgColor)
		{
			if (this.bgColor != bgColor)
			{
				this.bgColor = bgColor;
				switch (bgColor)
				{
				case BGColor.White:
					BackColor = Color.White;
					break;
				case BGColor.LightGreen:
					BackColor = Color.LightGreen;
					break;
				case BGColor.Pink:
					BackColor = Color.Pink;
					break;
				case BGColor.LightSkyBlue:
					BackColor = Color.LightSkyBlue;
					break;
				case BGColor.LightGrey:
					BackColor = Color.LightGray;
					break;
				case BGColor.BusActive:
					BackColor = Color.LightGreen;
					break;
				case BGColor.BusInactive:
					BackColor = Color.FromArgb(255, 220, 230);
					break;
				case BGColor.ErrorBusy:
					BackColor = Color.LightSkyBlue;
					break;
				case BGColor.Error:
					BackColor = Color.LightPink;
					break;
				}
			}
		}

		public void SetBusActive(bool active)
		{
			// busActive starts false, so a new BUS label already shows BusInactive and a first
			// SetBusActive(false) does nothing.
			if (busActive != active)
			{
				if (active)
				{
					SetBGColor(BGColor.BusActive);
				}
				else
				{
					SetBGColor(BGColor.BusInactive);
				}
				busActive = active;
			}
		}
	}
}
