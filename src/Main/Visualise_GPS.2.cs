using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main
{	// Class to implement 'Visualise GPS' Data.
	internal class Visualise_GPS
	{	// This file contains all pure GUI code.

		// The Number of 'tracking' channels is typically 12.
		public const int MAXCHAN = 12;

		private int nSolution; // Number of GPS Candidate Solutions. ie. Tracked Satellites.
		private double latitudeRads;
		private double longitudeRads;
		private double height_m;
		private double groundSpeed_ms;
		private double trueCourseRads;
		private double hdop;
		private double vdop;

		private TableLayoutPanel tableLayoutPanel;

		// Create a 'Black Hole" Ground Plane for display of Azimuth and Elevation (AzEl) of GPS SVs
		private Bitmap azel_BitMap;     // Bitmap for the whole UI Azimuth and Elevation 'Black Hole" Ground Plane.
		private int azel_currentWidth;  // Width of the UI Azimuth and Elevation 'Black Hole" Ground Plane.
		private int azel_currentHeight; // Height of the UI Azimuth and Elevation 'Black Hole" Ground Plane.
		private int azel_radius;        // The Radius of the UI Azimuth and Elevation 'Black Hole" Ground Plane that locks like a pie chart.
		private int azel_middleX;       // The Mid Position X of the UI Azimuth and Elevation 'Black Hole" Ground Plane.
		private int azel_middleY;       // The Mid Position Y of the UI Azimuth and Elevation 'Black Hole" Ground Plane.

		// Create and Allocate the rest of the Channels used for Track, CNo, Azimuth and Elevation, etc.
		public VisGPS_ChanData[] visGPS_ChanData = new VisGPS_ChanData[MAXCHAN];

		private bool noData = true;
		public DateTime dateTime = DateTime.Now;

		private readonly string[] ItemNames =
		{
	"Date and Time",
	"Navigation Validity",
	"# Sats In Solution",
	"Latitude (deg)",
	"Longitude (deg)",
	"Height (m)",
	"Ground Speed (m/s)",
	"True Course",
	"HDOP",
	"VDOP"
};

		private enum ItemTypes
		{
			GPSTime,			// UTC
			NavValid,
			NSats,
			Latitude,
			Longitude,
			Height,
			GroundSpeed,
			TrueCourse,
			HDOP,
			VDOP,
			MAXITEMS
		};

		private NavValid navValid = new NavValid();
		private Label[] labels_ItemNames = new Label[(int)ItemTypes.MAXITEMS];
		private Label[] labels_ItemValues = new Label[(int)ItemTypes.MAXITEMS];

		public Visualise_GPS()
		{	// Constructor.
			MainForm mainform = AntiTerm.MainForm;

			// Allocate the Info labels
			tableLayoutPanel = mainform.tableLayoutPanel_VisualiseGPS_Info;
			tableLayoutPanel.SuspendLayout();

			for (int i = 0; i < (int)ItemTypes.MAXITEMS; i++)
			{
				labels_ItemNames[i] = new Label();
				tableLayoutPanel.Controls.Add(labels_ItemNames[i], 0, i);

				labels_ItemValues[i] = new Label();
				tableLayoutPanel.Controls.Add(labels_ItemValues[i], 1, i);

				labels_ItemNames[i].AutoSize = true;
				labels_ItemNames[i].BackColor = COLOR_LABELBACKGROUND;
				labels_ItemNames[i].Dock = DockStyle.Fill;
				labels_ItemNames[i].Margin = new Padding(2, 1, 2, 1);
				labels_ItemNames[i].Name = "label_Visualise_GPS_Item" + i;
				labels_ItemNames[i].Size = new Size(124, 17);
				labels_ItemNames[i].Text = ItemNames[i];
				labels_ItemNames[i].TextAlign = ContentAlignment.MiddleLeft;

				labels_ItemValues[i].AutoSize = true;
				labels_ItemValues[i].BackColor = COLOR_DATABACKGROUND;
				labels_ItemValues[i].Dock = DockStyle.Fill;
				labels_ItemValues[i].Margin = new Padding(2, 1, 2, 1);
				labels_ItemValues[i].Name = "label_Visualise_GPS_Info_Value" + i;
				labels_ItemValues[i].Size = new Size(183, 17);
				labels_ItemValues[i].Text = "-";
				labels_ItemValues[i].TextAlign = ContentAlignment.MiddleLeft;
			}
			tableLayoutPanel.ResumeLayout(false);

			// 'Black Spot' Viewer
			tableLayoutPanel = mainform.tableLayoutPanel_GPS_Chan;
			tableLayoutPanel.SuspendLayout();

			for (int chan = 0; chan < MAXCHAN; chan++)
			{
				visGPS_ChanData[chan] = new VisGPS_ChanData();

				// Channel Number
				Label label;
				label = visGPS_ChanData[chan].label_Chan;
				tableLayoutPanel.Controls.Add(label, 0, 1 + chan);
				label.AutoSize = true;
				label.BackColor = COLOR_LABELBACKGROUND;
				label.Dock = DockStyle.Fill;
				label.Margin = new Padding(2, 1, 2, 1);
				label.Name = "labels_Chan" + chan;
				label.Size = new Size(37, 16);
				label.Text = (chan + 1).ToString();
				label.TextAlign = ContentAlignment.MiddleCenter;

				// Channel PRN
				label = visGPS_ChanData[chan].label_PRN;
				tableLayoutPanel.Controls.Add(label, 1, 1 + chan);
				label.AutoSize = true;
				label.BackColor = COLOR_DATABACKGROUND;
				label.Dock = DockStyle.Fill;
				label.Margin = new Padding(2, 1, 2, 1);
				label.Name = "labels_PRN" + chan;
				label.Size = new Size(33, 16);
				label.Text = "-";
				label.TextAlign = ContentAlignment.MiddleCenter;

				// CNo Bar Graph
				Panel panel;
				panel = visGPS_ChanData[chan].panel_CNo;
				tableLayoutPanel.Controls.Add(panel, 2, 1 + chan);
				panel.BackColor = COLOR_DATABACKGROUND;
				panel.Dock = DockStyle.Fill;
				panel.Margin = new Padding(1);
				panel.Name = "panels_CNO" + chan;
				panel.Size = new Size(116, 16);
				panel.Paint += visGPS_ChanData[chan].ui_updateCNo;

				// "Flags"
				label = visGPS_ChanData[chan].label_Flags;
				tableLayoutPanel.Controls.Add(label, 3, 1 + chan);	// Tracking Indications
				label.AutoSize = true;
				label.BackColor = COLOR_DATABACKGROUND;
				label.Dock = DockStyle.Fill;
				label.Margin = new Padding(2, 1, 2, 1);
				label.Name = "labels_Flags" + chan;
				label.Size = new Size(38, 16);
				label.Text = "-";
				label.TextAlign = ContentAlignment.MiddleCenter;
				label.Font = DisplayScale.GetFont(5);

				// Azimuth
				label = visGPS_ChanData[chan].label_Azim;	// Azimuth
				tableLayoutPanel.Controls.Add(label, 4, 1 + chan);
				label.AutoSize = true;
				label.BackColor = COLOR_DATABACKGROUND;
				label.Dock = DockStyle.Fill;
				label.Margin = new Padding(2, 1, 2, 1);
				label.Name = "labels_Azim" + chan;
				label.Size = new Size(33, 16);
				label.Text = "-";
				label.TextAlign = ContentAlignment.MiddleCenter;


				// Elevation
				label = visGPS_ChanData[chan].label_Elev;	// Elevation
				tableLayoutPanel.Controls.Add(label, 5, 1 + chan);
				label.AutoSize = true;
				label.BackColor = COLOR_DATABACKGROUND;
				label.Dock = DockStyle.Fill;
				label.Margin = new Padding(2, 1, 2, 1);
				label.Name = "labels_Elev" + chan;
				label.Size = new Size(30, 16);
				label.Text = "-";
				label.TextAlign = ContentAlignment.MiddleCenter;
			}
			tableLayoutPanel.ResumeLayout(false);

			// Rx Type Choice
			NavSat.NavSatTypes navSatType = Preferences.GetNavRxType();
			mainform.comboBoxVisualise_GPS_SourceType.DataSource = NavSat.typeNames;
			mainform.comboBoxVisualise_GPS_SourceType.Text = NavSat.RxTypeToString(navSatType);

			// Initialise everything.
			Clear(false);
		}

		public void Clear(bool doUpdate)
		{
			noData = true;

			if (doUpdate)
				Update();

			// Reset Channels Data.
			for (int chan = 0; chan < MAXCHAN; chan++)
				visGPS_ChanData[chan].Clear(doUpdate);

			GUISupport.safeInvalidate(AntiTerm.MainForm.panel_Visualise_GPS_Display);
		}

		public void setFromGPSSolution(GPSSolution gpsSolution)
		{ // Set up data lines for 'Visualise GPS' GUI display.
			// With Hold set, the whole solution is dropped, not just the display, so fields keep
			// the last values taken before Hold.
			if (isHold())  // When 'Hold' switch is set, Update label date is suppressed.
				return;

			// Cleared before the fields are set, so the next Update shows values instead of "-".
			noData = false;

			// Time is rebuilt as a day count plus milliseconds into that day from a fixed epoch,
			// e.g. DayNumber 2 and UTCTime_ms 3600000 give epoch + 2 days + 1 hour.
			dateTime = ASLUtils.DATETIME_ZERO.AddDays(gpsSolution.DayNumber).AddMilliseconds(gpsSolution.UTCTime_ms);

			navValid = gpsSolution.NavValid;

			nSolution = gpsSolution.NSolution;
			latitudeRads = gpsSolution.WGS84_LatitudeRads;
			longitudeRads = gpsSolution.WGS84_longitudeRads;
			height_m = gpsSolution.WGS84_Height_m;
			groundSpeed_ms = gpsSolution.GroundSpeed_ms;
			trueCourseRads = gpsSolution.TrueCourseRads;
			hdop = gpsSolution.HDOP;
			vdop = gpsSolution.VDOP;

			// Per channel Data.
			for (int chan = 0; chan < MAXCHAN; chan++)
				visGPS_ChanData[chan].setFromGPSSolution(gpsSolution, chan);

			// And now reset everything.
			Update();
			GUISupport.safeInvalidate(AntiTerm.MainForm.panel_Visualise_GPS_Display);
		}

		public void Update()
		{
			// Don't do anything if we're closing.
			if (AntiTerm.quitFlag)
				return;

			// Top level Data Items.
			string text = "-";
			Label label = labels_ItemValues[(int)ItemTypes.GPSTime];
			if (!noData)
			{
				// Whole-second times drop the ".fff" part, so a fix on an exact second shows no
				// trailing ".000".
				if (dateTime.Millisecond % 1000 == 0)
					text = dateTime.ToString("dd-MMM-yyyy HH:mm:ss");
				else
					text = dateTime.ToString("dd-MMM-yyyy HH:mm:ss.fff");
			}
			// The text is only pushed when it differs, which avoids redundant cross-thread label
			// writes on every solution.
			if (!label.Text.Equals(text) && (text.Length != 0))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.NavValid];
			if (!noData)
				text = "" + navValid;
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.NSats];
			if (!noData)
				text = "" + nSolution;
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.Latitude];
			if (!noData)
				text = ASLUtils.LatitudeToString(latitudeRads * (180.0 / Math.PI));
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.Longitude];
			if (!noData)
				text = ASLUtils.LongitudeToString(longitudeRads * (180.0 / Math.PI));
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.Height];
			if (!noData)
				text = "" + height_m;
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.GroundSpeed];
			if (!noData)
				text = groundSpeed_ms.ToString("0.00");
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.TrueCourse];
			if (!noData)
				text = "" + (trueCourseRads * (180.0 / Math.PI));
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.HDOP];
			// A negative HDOP or VDOP is shown as "-" even while data is present, so below zero
			// reads as "not available".
			if (!noData && hdop >= 0)
				text = "" + hdop;
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			text = "-";
			label = labels_ItemValues[(int)ItemTypes.VDOP];
			if (!noData && vdop >= 0)
				text = "" + vdop;
			if (!label.Text.Equals(text))
				GUISupport.safeSetLabelText(label, text);

			// The per-channel Data.
			for (int chan = 0; chan < MAXCHAN; chan++)
				visGPS_ChanData[chan].Update();
		}

		public bool isHold()
		{
			return AntiTerm.MainForm.checkBox_Visualise_GPS_Hold != null && AntiTerm.MainForm.checkBox_Visualise_GPS_Hold.Checked;
		}

		// Create the colours. Note Font information is handled/captured by DisplayScale.
		static Color azel_gridColor = Color.FromArgb(0xFF, 100, 100, 100);
		static Color azel_backgroundColor = Color.LightSkyBlue;
		static Brush azel_backgroundBrush = new SolidBrush(azel_backgroundColor);
		static Color azel_backColor = Color.FromArgb(0xFF, 190, 255, 190);

		// Check Tab.
		public static Color COLOR_LABELBACKGROUND = Color.FromArgb(0xFF, 190, 255, 190);
		public static Color COLOR_DATABACKGROUND = Color.FromArgb(0xFF, 240, 255, 240);
		public static Color COLOR_NOUSED = Color.FromArgb(0xFF, 255, 128, 64);
		public static Color COLOR_USED = Color.FromArgb(0xFF, 4, 64, 255);
		public static Color COLOR_NOUSEDEPH = Color.FromArgb(0xFF, 128, 128, 128);
		public static Color COLOR_USEDEPH = Color.FromArgb(0xFF, 0, 230, 255);
		public static Color COLOR_INVALID = Color.FromArgb(0xFF, 220, 220, 0);
		public static Color COLOR_VALID = Color.FromArgb(0xFF, 0, 160, 0);

		public static Brush BRUSH_DATABACKGROUND = new SolidBrush(COLOR_DATABACKGROUND);
		public static Pen PEN_GRIDCOLOR = new Pen(azel_gridColor);

		// Satellite Panel Colors.
		public static Color COLOR_SATUSED = Color.FromArgb(0x96, 0x53, 0xfa, 0x53);
		public static Pen PEN_SATUSED = new Pen(COLOR_SATUSED);
		public static Color COLOR_SATNOTUSED = Color.FromArgb(0x96, 0xff, 0x82, 0x44);
		public static Pen PEN_SATNOTUSED = new Pen(COLOR_SATNOTUSED);
		public static Brush BRUSH_SATUSED = new SolidBrush(COLOR_SATUSED);
		public static Brush BRUSH_SATNOTUSED = new SolidBrush(COLOR_SATNOTUSED);

		public void ui_AzElUpdate(Panel panel, PaintEventArgs e)
		{	// Callback to update & repaint 'Black Hole' Ground Plane with Sat Eles and Azims.
			Graphics g = e.Graphics;

			// Get panel size details.
			Rectangle rectangle = panel.ClientRectangle;
			int panelWidth = rectangle.Width;
			int panelHeight = rectangle.Height;

			// Get parameters of the 'Black Hole' Ground Plane chart.
			azel_middleX = (panelWidth / 2);
			azel_middleY = (panelHeight / 2);
			// The chart uses the smaller panel side so the circle fits both ways; at 48% of it, a
			// 400 x 300 panel gives radius 144 and leaves a small margin.
			int radius = panelWidth;
			if (radius > panelHeight) radius = panelHeight;
			// 48% is as best determined from a chart in general.
			radius = radius * 48 / 100;
			azel_radius = radius;

			// Recalc parameters.
			if (azel_BitMap == null || azel_currentWidth != panelWidth || azel_currentHeight != panelHeight)
			{
				ui_AzElUpdateBackground(panel, e, rectangle);
				azel_currentWidth = panelWidth;
				azel_currentHeight = panelHeight;
			}

			if (azel_BitMap != null)
				g.DrawImageUnscaled(azel_BitMap, 0, 0);

			// Draw the actual satellite positions.
			for (int chan = 0; chan < MAXCHAN; chan++)
			{
				VisGPS_ChanData chanData = visGPS_ChanData[chan];
				// A PRN of 0 marks an empty channel, which is what Clear sets, so empty channels
				// are never plotted.
				if (chanData.Prn > 0)
					drawSat(g, chanData);
			}
		}

		/// <summary>
		/// Must run after azel_middleX, azel_middleY and azel_radius are set for the current size,
		/// because the grid is drawn from them.
		/// </summary>
		private void ui_AzElUpdateBackground(Panel panel, PaintEventArgs e, Rectangle rectangle)
		{	// Update background of 'Black Hole'.
			Graphics g = e.Graphics;

			// Create another bitmap to draw in. Make it the exact size of the panel for perfect alignment.
			azel_BitMap = new Bitmap(rectangle.Width, rectangle.Height);

			// Create a graphics object from the bitmap image.
			Graphics g1 = Graphics.FromImage(azel_BitMap);

			// Enable hi-resolution
			g1.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

			// Draw the sky background and the Base.
			g1.FillRectangle(azel_backgroundBrush, rectangle);
			// One pixel is added to the width and height so the disc covers both edge pixels of a
			// 2 x radius span.
			g1.FillEllipse(Brushes.Black,
				(azel_middleX - azel_radius),
				(azel_middleY - azel_radius),
				(azel_radius * 2) + 1,
				(azel_radius * 2) + 1);

			// Draw 15 degree sector lines
			for (double angle = 0; angle < 360; angle += 15)
			{	// Convert to Radians
				double angleRads = angle * (Math.PI / 180.0);
				// Sin is used for X and Cos for Y, so angle 0 points along the Y axis and the
				// lines sweep from it.
				g1.DrawLine(PEN_GRIDCOLOR,
					(float)azel_middleX,
					(float)azel_middleY,
					(float)(azel_middleX + (azel_radius * Math.Sin(angleRads))),
					(float)(azel_middleY + (azel_radius * Math.Cos(angleRads))));
			}

			// Draw 4 ellipses
			for (int elevation = 15; elevation < 90; elevation += 15)
			{
				// Rings are linear in elevation: at radius 144, the 15 to 75 degree rings have
				// radii 24, 48, 72, 96 and 120.
				int eRadius = elevation * azel_radius / 90;
				g1.DrawEllipse(PEN_GRIDCOLOR, (azel_middleX - eRadius), (azel_middleY - eRadius), eRadius + eRadius + 1, eRadius + eRadius + 1);
			}

			// Create font and brush.
			Font drawFont = DisplayScale.GetFont(1);

			// Top, Right, Bottom and Left
			GUISupport.DrawCentredString(g1, "N", azel_middleX, (azel_middleY - (azel_radius - 10)), drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "E", (azel_middleX + (azel_radius - 10)), azel_middleY, drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "S", azel_middleX, (azel_middleY + (azel_radius - 10)), drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "W", (azel_middleX - (azel_radius - 10)), azel_middleY, drawFont, Brushes.Gray);

			// Bottom.
			int offsetToY = (int)((azel_radius - MAXCHAN) * 0.707);

			// Next Quartile.
			drawFont = DisplayScale.GetFont(1);
			GUISupport.DrawCentredString(g1, "45", (azel_middleX + offsetToY), (azel_middleY - offsetToY), drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "135", (azel_middleX + offsetToY), (azel_middleY + offsetToY), drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "225", (azel_middleX - offsetToY), (azel_middleY + offsetToY), drawFont, Brushes.Gray);
			GUISupport.DrawCentredString(g1, "315", (azel_middleX - offsetToY), (azel_middleY - offsetToY), drawFont, Brushes.Gray);

			// Cleanup.
			g1.Dispose();
		}

		private void drawSat(Graphics g, VisGPS_ChanData chanData)
		{	// Draw the satellites, based on azimuth and elevation.

			// Sat width and height, for Info box.
			int infoBoxWidth = (int)DisplayScale.Scale(20) | 1;
			// Box height scales with the panel but never drops below 18, then is made odd for
			// centring.
			int infoBoxHeight = azel_currentHeight / 32;
			if (infoBoxHeight < 18)
				infoBoxHeight = 18;
			infoBoxHeight |= 0x01;

			// Calc XY positions for the elevations.
			double elev = azel_radius * (1 - (chanData.Elev / (Math.PI / 2.0)));
			int xPos = (int)(azel_middleX + (elev * Math.Sin(chanData.Azim)));
			// Y is subtracted so azimuth 0 points up (N) and increases clockwise, matching the
			// N/E/S/W labels.
			int yPos = (int)(azel_middleY - (elev * Math.Cos(chanData.Azim)));

			int cNo = chanData.CNo;
			string Num = chanData.Prn.ToString();

			// Bit 0x02 alone picks the used or not-used colour here; TrackState is not consulted.
			if ((chanData.Flags & 0x02) != 0)
			{
				// Draw info box.
				g.DrawRectangle(PEN_SATUSED, (xPos - (infoBoxWidth / 2)), yPos - (infoBoxHeight / 2), infoBoxWidth, infoBoxHeight);

				// Draw depth bar.
				int needDepth = cNo - 20;
				int theDepth = needDepth * infoBoxHeight / 32;
				if (theDepth > 0)
				{
					if (theDepth > infoBoxHeight)
						theDepth = infoBoxHeight;
					g.FillRectangle(BRUSH_SATUSED, (xPos - (infoBoxWidth / 2) + 1), ((yPos - (infoBoxHeight / 2)) + infoBoxHeight - theDepth), (infoBoxWidth - 1), theDepth);
				}
			}
			else
			{
				// Draw info box.
				g.DrawRectangle(PEN_SATNOTUSED, (xPos - (infoBoxWidth / 2)), yPos - (infoBoxHeight / 2), infoBoxWidth, infoBoxHeight);

				// Draw depth bar.
				int needDepth = cNo - 20;
				int theDepth = needDepth * infoBoxHeight / 32;
				if (theDepth > 0)
				{
					if (theDepth > infoBoxHeight)
						theDepth = infoBoxHeight;
					g.FillRectangle(BRUSH_SATNOTUSED, (xPos - (infoBoxWidth / 2) + 1), ((yPos - (infoBoxHeight / 2)) + infoBoxHeight - theDepth), (infoBoxWidth - 1), theDepth);
				}
			}

			// Draw the satellite numbers.
			GUISupport.DrawCentredShadString(g, Num, xPos, yPos, DisplayScale.GetFont(1), Brushes.White);
		}
	}
}
