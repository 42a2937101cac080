using System;
using System.Windows.Forms;
using System.Drawing;

namespace Main
{	// Class to implement 'Visualise GPS' Data.
	/// <summary>
	/// Holds one receiver channel's values and its row of table controls; a PRN of 0 marks the
	/// channel empty.
	/// </summary>
	internal class VisGPS_ChanData
	{	// This file contains all pure GUI code.

		public const int STATE_NOTUSED = 0;
		public const int STATE_USED = 1;
		public const int STATE_NOTUSED_EPHEM = 2;
		public const int STATE_USED_NOEPHEM = 3;
		public const int STATE_INVALID = 4;
		public const int STATE_VALID = 5;

		/// <summary>
		/// Sentinel for an unknown azimuth or elevation; it lies outside any real angle in radians.
		/// </summary>
		public const double INVALID_AZEL = -100.0;

		// Maximum value of CNo assumed.
		private const int MAXCNO = 55;

		// Data being displayed.
		public int Prn { get; set; }
		public int TrackState { get; set; }
		public int CNo { get; set; }
		public int Flags { get; set; }
		public double Azim { get; set; }
		public double Elev { get; set; }

		public Label label_Chan = new Label();
		public Label label_PRN = new Label();
		public Panel panel_CNo = new Panel();
		public Label label_Flags = new Label();
		public Label label_Azim = new Label();
		public Label label_Elev = new Label();
		/// <summary>
		/// Starts at -1 so the first Update always repaints the bar, even when CNo is 0.
		/// </summary>
		private int prevCNo = -1;

		public VisGPS_ChanData()
		{
			Clear(false);
		}

		public void setFromGPSSolution(GPSSolution gpsSolution, int chan)
		{	// Set up data for update of displays.
			Prn = gpsSolution.Prn[chan];
			CNo = gpsSolution.CNo[chan];
			Flags = gpsSolution.Flags[chan];
			Azim = gpsSolution.AzimRads[chan];
			Elev = gpsSolution.ElevRads[chan];

			TrackState = STATE_NOTUSED;
			// Bit 0x01 means used in the solution, with 0x02 telling ephemeris present or not.
			// Otherwise 0x10 takes precedence over 0x02. STATE_VALID is never set here.
			if ((Flags & 0x01) != 0)
			{	// Normal Track and Use by PVT
				if ((Flags & 0x02) != 0)
					TrackState = STATE_USED;
				else
					TrackState = STATE_USED_NOEPHEM;
			}
			else
			{	// Does not mean that PVT may not be able to be determined.
				if ((Flags & 0x10) != 0)
					TrackState = STATE_INVALID;
				else if ((Flags & 0x02) != 0)
					TrackState = STATE_NOTUSED_EPHEM;
			}
		}

		public void Update()
		{
			// Don't do anything if we're closing.
			if (AntiTerm.quitFlag)
				return;

			// PRN
			string text = "-";
			if (Prn > 0)
				text = "" + Prn;
			if (!label_PRN.Text.Equals(text))
				GUISupport.safeSetLabelText(label_PRN, text);

			// When CNo changes we need an urgent update.
			if (CNo != prevCNo)
			{
				GUISupport.safeInvalidate(panel_CNo);
				prevCNo = CNo;
			}

			// Text-based Flags.
			text = "-";
			if (Prn > 0)
				text = flagsToString();
			if (!label_Flags.Text.Equals(text))
				GUISupport.safeSetLabelText(label_Flags, text);

			// Azim
			text = "-";
			if (Prn > 0)
				text = ((int)(Azim * (1800.0 / Math.PI)) / 10.0).ToString();
			if (!label_Azim.Text.Equals(text))
				GUISupport.safeSetLabelText(label_Azim, text);

			// Elev
			text = "-";
			if (Prn > 0)
				text = ((int)(Elev * (1800.0 / Math.PI)) / 10.0).ToString();
			if (!label_Elev.Text.Equals(text))
				GUISupport.safeSetLabelText(label_Elev, text);
		}

		public void Clear(bool doUpdate)
		{
			Prn = 0;
			TrackState = STATE_NOTUSED;
			CNo = 0;
			Flags = 0;
			Azim = 0.0;
			Elev = 0.0;

			if (doUpdate)
				Update();
		}

		//// *****************************

		public void ui_updateCNo(object sender, PaintEventArgs e)
		{	// Update CNo per channel.
			// changing Channel information will trigger.

			Graphics g = e.Graphics;
			Rectangle panelRect = panel_CNo.ClientRectangle;
			int panelWidth = panelRect.Width;
			int panelHeight = panelRect.Height;

			// Check if we actually have anything to draw here.
			if (CNo < 0)
			{	// Main Display loop hasn't run since sync was initiated.
				g.FillRectangle(Brushes.White, panelRect);
				return;
			}

			// CNo is usually in range 20 - 50, so make the panel 0 - MAXCNO.
			int barWidth = (panelWidth * CNo / MAXCNO);
			if (barWidth > panelWidth)
				barWidth = panelRect.Width;

			// Fill in the Bargraph.
			if (barWidth != 0)
			{	// Need to be a bit more refined with status.
				Color colorUsed = Visualise_GPS.COLOR_NOUSED;
				switch(TrackState)
				{
					case STATE_NOTUSED:
						colorUsed = Visualise_GPS.COLOR_NOUSED;
						break;
					case STATE_USED:
						colorUsed = Visualise_GPS.COLOR_USED;
						break;
					case STATE_NOTUSED_EPHEM:
						colorUsed = Visualise_GPS.COLOR_NOUSEDEPH;
						break;
					case STATE_USED_NOEPHEM:
						colorUsed = Visualise_GPS.COLOR_USEDEPH;
						break;
					case STATE_INVALID:
						colorUsed = Visualise_GPS.COLOR_INVALID;
						break;
					case STATE_VALID:
						colorUsed = Visualise_GPS.COLOR_VALID;
						break;
				  }

				SolidBrush theBrush = new SolidBrush(colorUsed);
				g.FillRectangle(theBrush, 0, 0, barWidth, panelHeight);
				theBrush.Dispose();
			}

			// And clear rest.
			if (barWidth != panelWidth)
				g.FillRectangle(Visualise_GPS.BRUSH_DATABACKGROUND, barWidth, 0, panelWidth - barWidth, panelHeight);

			// Draw CNo in the Bargraph.
			Font drawFont = DisplayScale.GetFont(2);		// CNo Font Number !!

			string cNoString = "" + CNo;
			SizeF size2 = g.MeasureString(cNoString, drawFont);
			double textHeight = size2.Height;
			double textWidth = size2.Width;

			// The number is right-aligned just inside the bar's end and pinned to the left edge
			// when the bar is too short.
			int textXPos = barWidth - (int)(textWidth + DisplayScale.Scale(2));
			if (textXPos < 0)
				textXPos = 0;
			int textYPos = (int)((panelHeight - textHeight) / 2);
			if (textYPos < 0)
				textYPos = 0;

			// These states draw the number white with a one-pixel black shadow for contrast on the
			// darker fills.
			if (TrackState == STATE_USED || TrackState == STATE_VALID || TrackState == STATE_NOTUSED_EPHEM)
			{	// Used
				g.DrawString(cNoString, drawFont, Brushes.Black, textXPos + 1, textYPos + 1);
				g.DrawString(cNoString, drawFont, Brushes.White, textXPos, textYPos);
			}
			else
			{	// Not used
				g.DrawString(cNoString, drawFont, Brushes.Black, textXPos, textYPos);
			}
		}

		//// *****************************

		private string flagsToString()
		{
			// Always four characters, one per flag bit 0x01, 0x02, 0x04, 0x08, with "-" for a
			// clear bit, e.g. 0x03 gives "UE--".
			System.Text.StringBuilder sb = new System.Text.StringBuilder(4);

			// flags
			char mainStat = '-';
			if ((Flags & 0x01) != 0)
				mainStat = 'U';
			sb.Append(mainStat);

			mainStat = '-';
			if ((Flags & 0x02) != 0)
				mainStat = 'E';
			sb.Append(mainStat);

			mainStat = '-';
			if ((Flags & 0x04) != 0)
				mainStat = 'V';
			sb.Append(mainStat);

			mainStat = '-';
			if ((Flags & 0x08) != 0)
				mainStat = 'D';
			sb.Append(mainStat);

			return sb.ToString();
		}
	}
}
