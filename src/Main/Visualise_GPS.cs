/*
 * Shows the latest GPS solution on the main form in two ways: a two-column table of summary
 * values, and a 12-row channel table whose rows belong to VisGPS_ChanData objects. It also paints
 * a sky plot of satellite positions on a panel. The constructor builds all labels and must run
 * after the main form exists. setFromGPSSolution copies a solution into fields (ignored while Hold
 * is ticked), then Update writes them as text and invalidates the plot panel. The plot's paint
 * handler draws a cached background bitmap and then one box per channel with a PRN. Because the
 * geometry fields are set at the start of each paint, the background drawing and satellite
 * placement depend on that order.
 */
using System;

namespace Main
{
    /// <summary>
    /// Handles the Visualise GPS display
    /// </summary>
    class Visualise_GPS
    {
        /// <summary>
        /// Sets the length of visGPS_ChanData and the number of channel rows. The sky plot also
        /// uses it as a pixel inset for the diagonal labels.
        /// </summary>
        public const int MAXCHAN = 12;

        private int nSolution = 0;
        private double latitudeRads = 0d;
        private double longitudeRads = 0d;
        private double height_m = 0d;
        private double groundSpeed_ms = 0d;
        private double trueCourseRads = 0d;
        private double hdop = 0d;
        private double vdop = 0d;

        /// <summary>
        /// One entry per channel row, in channel order; each owns that row's labels and
        /// signal-level panel.
        /// </summary>
        public VisGPS_ChanData[] visGPS_ChanData = new VisGPS_ChanData[MAXCHAN];

        /// <summary>
        /// The tab information is listed in order of "content" requirements
        /// </summary>
        private enum ItemTypes
        {
            GPSTime     = 0,
            NavValid    = 1,
            NSats       = 2,
            Latitude    = 3,
            Longitude   = 4,
            Height      = 5,
            GroundSpeed = 6,
            TrueCourse  = 7,
            HDOP        = 8,
            VDOP        = 9,
            MAXITEMS    = 10
        }

        string[]     ItemNames =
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
            "VDOP",
        };

        /// <summary>
        /// While true, every summary value shows "-". It starts true, Clear sets it back, and only
        /// an accepted solution sets it false.
        /// </summary>
        bool noData = true;
        
        public System.DateTime dateTime = System.DateTime.Now;
        NavValid navValid = new NavValid();

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel;
        private System.Windows.Forms.Label[] labels_ItemNames = new System.Windows.Forms.Label[(int)ItemTypes.MAXITEMS];
        private System.Windows.Forms.Label[] labels_ItemValues = new System.Windows.Forms.Label[(int)ItemTypes.MAXITEMS];

        public static System.Drawing.Color COLOR_LABELBACKGROUND = System.Drawing.Color.FromArgb(0xff, 0xbe, 0xff, 0xbe);
        public static System.Drawing.Color COLOR_DATABACKGROUND = System.Drawing.Color.FromArgb(0xff, 0xf0, 0xff, 0xf0);

        public Visualise_GPS() 
        {
            // AntiTerm.MainForm must already be created, because both tables and the combo box
            // come from it.
            MainForm mainForm = AntiTerm.MainForm;

            tableLayoutPanel = mainForm.tableLayoutPanel_VisualiseGPS_Info;
            System.Windows.Forms.Label label;

            // Layout is suspended while 20 labels are added, so the panel lays out once at the end
            // instead of after each Add.
            tableLayoutPanel.SuspendLayout();

            for (int i = 0; i < (int)ItemTypes.MAXITEMS; i++)
            {
                // Column 0: GPS items
                labels_ItemNames[i] = new System.Windows.Forms.Label();
                // Names go in column 0 and values in column 1 of row i, so the row order follows
                // ItemTypes.
                tableLayoutPanel.Controls.Add(labels_ItemNames[i], 0, i);
                labels_ItemValues[i] = new System.Windows.Forms.Label();
                tableLayoutPanel.Controls.Add(labels_ItemValues[i], 1, i);

                labels_ItemNames[i].AutoSize = true;
                labels_ItemNames[i].BackColor = COLOR_LABELBACKGROUND;
                labels_ItemNames[i].Dock = System.Windows.Forms.DockStyle.Fill;
                labels_ItemNames[i].Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                labels_ItemNames[i].Name = "label_Visualise_GPS_Item" + i.ToString();
                labels_ItemNames[i].Size = new System.Drawing.Size(124, 17);
                labels_ItemNames[i].Text = ItemNames[i];
                labels_ItemNames[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;

                labels_ItemValues[i].AutoSize = true;
                labels_ItemValues[i].BackColor = COLOR_DATABACKGROUND;
                labels_ItemValues[i].Dock = System.Windows.Forms.DockStyle.Fill;
                labels_ItemValues[i].Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                labels_ItemValues[i].Name = "label_Visualise_GPS_Info_Value" + i.ToString();
                labels_ItemValues[i].Size = new System.Drawing.Size(183, 17);
                labels_ItemValues[i].Text = "-";
                labels_ItemValues[i].TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            }

            // Passing false resumes layout without forcing an immediate layout pass.
            tableLayoutPanel.ResumeLayout(false);

            // The same field is reused for the channel table; from here on, tableLayoutPanel
            // refers to the channel grid.
            tableLayoutPanel = mainForm.tableLayoutPanel_GPS_Chan;
            tableLayoutPanel.SuspendLayout();

            for (int i = 0; i < MAXCHAN; i++)
            {
                visGPS_ChanData[i] = new VisGPS_ChanData();

                label = visGPS_ChanData[i].label_Chan;
                // Channel rows start at row 1; row 0 is not filled here. Columns 0 to 5 hold
                // channel number, PRN, signal panel, flags, azimuth and elevation.
                tableLayoutPanel.Controls.Add(label, 0, 1 + i);
                label.AutoSize = true;
                label.BackColor = COLOR_LABELBACKGROUND;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                label.Name = "labels_Chan" + i.ToString();
                label.Size = new System.Drawing.Size(37, 16);
                // Channel numbers are shown 1-based, while the array index is 0-based.
                label.Text = (i + 1).ToString();
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                label = visGPS_ChanData[i].label_PRN;
                tableLayoutPanel.Controls.Add(label, 1, 1 + i);
                label.AutoSize = true;
                label.BackColor = COLOR_DATABACKGROUND;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                label.Name = "labels_PRN" + i.ToString();
                label.Size = new System.Drawing.Size(33, 16);
                label.Text = "-";
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                System.Windows.Forms.Panel panel = visGPS_ChanData[i].panel_CNo;
                tableLayoutPanel.Controls.Add(panel, 2, 1 + i);
                panel.BackColor = COLOR_DATABACKGROUND;
                panel.Dock = System.Windows.Forms.DockStyle.Fill;
                panel.Margin = new System.Windows.Forms.Padding(1);
                panel.Name = "panels_CNO" + i.ToString();
                panel.Size = new System.Drawing.Size(116, 16);
                // Each signal panel is painted by its own channel object, which draws from that
                // channel's stored data.
                panel.Paint += new System.Windows.Forms.PaintEventHandler(visGPS_ChanData[i].ui_updateCNo);

                label = visGPS_ChanData[i].label_Flags;
                tableLayoutPanel.Controls.Add(label, 3, 1 + i);
                label.AutoSize = true;
                label.BackColor = COLOR_DATABACKGROUND;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                label.Name = "labels_Flags" + i.ToString();
                label.Size = new System.Drawing.Size(38, 16);
                label.Text = "-";
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                label.Font = DisplayScale.GetFont(5);

                label = visGPS_ChanData[i].label_Azim;
                tableLayoutPanel.Controls.Add(label, 4, 1 + i);
                label.AutoSize = true;
                label.BackColor = COLOR_DATABACKGROUND;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                label.Name = "labels_Azim" + i.ToString();
                label.Size = new System.Drawing.Size(33, 16);
                label.Text = "-";
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;

                label = visGPS_ChanData[i].label_Elev;
                tableLayoutPanel.Controls.Add(label, 5, 1 + i);
                label.AutoSize = true;
                label.BackColor = COLOR_DATABACKGROUND;
                label.Dock = System.Windows.Forms.DockStyle.Fill;
                label.Margin = new System.Windows.Forms.Padding(2, 1, 2, 1);
                label.Name = "labels_Elev" + i.ToString();
                label.Size = new System.Drawing.Size(30, 16);
                label.Text = "-";
                label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }
            tableLayoutPanel.ResumeLayout(false);

            // Set up comboBox for NAV receiver type selects
            AntiTerm.MainForm.comboBoxVisualise_GPS_SourceType.DataSource = NavSat.typeNames;
            NavSat.NavSatTypes rxType = Preferences.GetNavRxType();
            AntiTerm.MainForm.comboBoxVisualise_GPS_SourceType.Text = NavSat.RxTypeToString(rxType);

            // With false, this only marks the display as empty, since the labels were just created
            // showing "-".
            Clear(false);
        }

        /// <summary>
        /// With doUpdate false, only the empty state is recorded and the labels keep their text
        /// until the next Update. With true, the labels are rewritten to "-" straight away. Either
        /// way the sky-plot panel is invalidated, so the next paint redraws it from the channel
        /// data.
        /// </summary>
        public void Clear(bool doUpdate)
        {
            noData = true;
            if (doUpdate)
            {   // Clear entire visualisation
                Update();
            }
            for (int i = 0; i < MAXCHAN; i++)
            {
                visGPS_ChanData[i].Clear(doUpdate);
            }
            GUISupport.safeInvalidate(AntiTerm.MainForm.panel_Visualise_GPS_Display);
        }

        /// <summary>
        /// Ignored while Hold is ticked, so the display freezes on the last accepted solution.
        /// Otherwise it copies the summary values, passes the solution to each channel by index,
        /// refreshes the labels and requests a sky-plot repaint.
        /// </summary>
        public void setFromGPSSolution(GPSSolution gpsSolution)
        {
            if (isHold())
            {
                return;
            }
            noData = false;

            // The day number and milliseconds of day are offsets from ZENDADORUtils.DATETIME_ZERO.
            // For example, DayNumber 2 and UTCTime_ms 3600500 give that base plus 2 days, 1 hour
            // and 0.5 seconds.
            dateTime = ZENDADORUtils.DATETIME_ZERO.AddDays(gpsSolution.DayNumber).AddMilliseconds(gpsSolution.UTCTime_ms);
            navValid = gpsSolution.NavValid;
            nSolution = gpsSolution.NSolution;
            latitudeRads = gpsSolution.WGS84_LatitudeRads;
            longitudeRads = gpsSolution.WGS84_longitudeRads;
            height_m = gpsSolution.WGS84_Height_m;
            groundSpeed_ms = gpsSolution.GroundSpeed_ms;
            trueCourseRads = gpsSolution.TrueCourseRads;
            hdop = gpsSolution.HDOP;
            vdop  = gpsSolution.VDOP;

            for (int i = 0; i < MAXCHAN; i++)
            {
                visGPS_ChanData[i].setFromGPSSolution(gpsSolution, i);
            }
            Update();
            GUISupport.safeInvalidate(AntiTerm.MainForm.panel_Visualise_GPS_Display);
            return;
        }

        /// <summary>
        /// Builds each value's text ("-" when there is no data) and writes it only when it differs
        /// from the label's current text, which avoids needless label updates on every solution.
        /// Then each channel row updates itself.
        /// </summary>
        public void Update()
        {
            // Skips all label writes once the program is quitting.
            if (AntiTerm.quitFlag)
            {
                return;
            }

            string newValue = "-";
            System.Windows.Forms.Label valueLabel = labels_ItemValues[(int)ItemTypes.GPSTime];
            if (!noData)
            {
                // Whole seconds are shown without a fraction. A time of 12:00:00.500, for example,
                // adds ".500".
                if (dateTime.Millisecond % 1000 == 0)
                {
                    newValue = dateTime.ToString("dd-MMM-yyyy HH:mm:ss");
                }
                else
                {
                    newValue = dateTime.ToString("dd-MMM-yyyy HH:mm:ss.fff");
                }
            }
            if (!valueLabel.Text.Equals(newValue) && newValue.Length != 0)
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // Fix Type
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.NavValid];
            if (!noData)
            {
                newValue = navValid.ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // NSats
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.NSats];
            if (!noData)
            {
                newValue = nSolution.ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // Latitude
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.Latitude];
            if (!noData)
            {
                // Stored angles are radians and are converted to degrees before formatting; True
                // Course below does the same but is shown unformatted.
                newValue = ZENDADORUtils.LatitudeToString(latitudeRads*GPSSolution.RAD2DEG);
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // Longitude
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.Longitude];
            if (!noData)
            {
                newValue = ZENDADORUtils.LongitudeToString(longitudeRads*GPSSolution.RAD2DEG);
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // Height
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.Height];
            if (!noData)
            {
                newValue = height_m.ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // Ground Speed
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.GroundSpeed];
            if (!noData)
            {
                newValue = groundSpeed_ms.ToString("0.00");
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // True Course
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.TrueCourse];
            if (!noData)
            {
                newValue = (trueCourseRads * GPSSolution.RAD2DEG).ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // HDOP
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.HDOP];
            // A negative HDOP or VDOP is shown as "-", as if there were no data.
            if (!noData && hdop >= 0)
            {
                newValue = hdop.ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            // VDOP
            newValue = "-";
            valueLabel = labels_ItemValues[(int)ItemTypes.VDOP];
            if (!noData && vdop >= 0)
            {
                newValue = vdop.ToString();
            }
            if (!valueLabel.Text.Equals(newValue))
            {
                GUISupport.safeSetLabelText(valueLabel, newValue);
            }

            for (int i = 0; i < MAXCHAN; i++)
            {   // Update Channel Tab
                visGPS_ChanData[i].Update();
            }
        }

        /// <summary>
        /// False if the Hold checkbox does not exist, so solutions are then always accepted.
        /// </summary>
        public bool isHold()
        {
            return AntiTerm.MainForm.checkBox_Visualise_GPS_Hold != null && AntiTerm.MainForm.checkBox_Visualise_GPS_Hold.Checked;
        }

        /// <summary>
        /// AzEl back colours, etc
        /// </summary>
        static System.Drawing.Color     azel_gridColor       = System.Drawing.Color.FromArgb(0xff, 0x64, 0x64, 0x64);
        static System.Drawing.Color     azel_backgroundColor = System.Drawing.Color.LightSkyBlue;
        static System.Drawing.Brush     azel_backgroundBrush = new System.Drawing.SolidBrush(azel_backgroundColor);
        static System.Drawing.Color     azel_backColor       = System.Drawing.Color.FromArgb(0xff, 0xbe, 0xff, 0xbe);
        public static System.Drawing.Brush BRUSH_DATABACKGROUND = new System.Drawing.SolidBrush(COLOR_DATABACKGROUND);
        public static System.Drawing.Pen   PEN_GRIDCOLOR        = new System.Drawing.Pen(azel_gridColor);

        /// <summary>
        /// AzEl SV colours, etc
        /// </summary>
        public static System.Drawing.Color  COLOR_NOUSED        = System.Drawing.Color.FromArgb(0xff, 0xff, 0x80, 0x40);
        public static System.Drawing.Color  COLOR_USED          = System.Drawing.Color.FromArgb(0xff, 0x04, 0x40, 0xff);
        public static System.Drawing.Color  COLOR_NOUSEDEPH     = System.Drawing.Color.FromArgb(0xff, 0x80, 0x80, 0x80);
        public static System.Drawing.Color  COLOR_USEDEPH       = System.Drawing.Color.FromArgb(0xff, 0x00, 0xe6, 0xff);
        public static System.Drawing.Color  COLOR_INVALID       = System.Drawing.Color.FromArgb(0xff, 0xdc, 0xdc, 0x00);
        public static System.Drawing.Color  COLOR_VALID         = System.Drawing.Color.FromArgb(0xff, 0x00, 0xa0, 0x00);

        /// <summary>
        /// Alpha 150 makes the satellite boxes and bars semi-transparent, so the grid stays visible
        /// beneath them.
        /// </summary>
        public static System.Drawing.Color  COLOR_SATUSED       = System.Drawing.Color.FromArgb(150,0x53, 0xfa, 0x53);
        public static System.Drawing.Pen    PEN_SATUSED         = new System.Drawing.Pen(COLOR_SATUSED);
        public static System.Drawing.Color  COLOR_SATNOTUSED    = System.Drawing.Color.FromArgb(150, 0xff, 0x82, 0x44);
        public static System.Drawing.Pen    PEN_SATNOTUSED      = new System.Drawing.Pen(COLOR_SATNOTUSED);

        public static System.Drawing.Brush  BRUSH_SATUSED       = new System.Drawing.SolidBrush(COLOR_SATUSED);
        public static System.Drawing.Brush  BRUSH_SATNOTUSED    = new System.Drawing.SolidBrush(COLOR_SATNOTUSED);

        /// <summary>
        /// AzEl variables
        /// </summary>
        private System.Drawing.Bitmap   azel_BitMap     = null;
        private int                     azel_currentWidth = 0;
        private int                     azel_currentHeight = 0;
        /// <summary>
        /// Plot geometry recomputed on every paint and shared by the background drawing and
        /// drawSat.
        /// </summary>
        private int                     azel_radius = 0;
        private int                     azel_middleX = 0;
        private int                     azel_middleY = 0;

        /// <summary>
        /// Paint handler for the sky-plot panel. It sets the centre and radius, rebuilds the
        /// background if needed, copies it onto the panel, then draws each channel whose PRN is
        /// above zero.
        /// </summary>
        public void ui_AzElUpdate(System.Windows.Forms.Panel panel, System.Windows.Forms.PaintEventArgs e)
        {
            System.Drawing.Graphics gContext = e.Graphics;
            System.Drawing.Rectangle rectangle = panel.ClientRectangle;
            int width = rectangle.Width;
            int height = rectangle.Height;

            azel_middleX = width/2;
            azel_middleY = height/2;
            int wh = width;
            if (wh > height) wh = height;
            // The radius is 48% of the shorter side, leaving a small margin. For example, a
            // 400×300 panel gives centre (200,150) and radius 144.
            wh = (wh*48)/100;
            azel_radius = wh;

            // The geometry fields are set above before this call, because the background drawing
            // reads them.
            if (azel_BitMap == null || azel_currentWidth != width || azel_currentHeight != height)
            {
                ui_AzElUpdateBackground(panel, e, rectangle);
                azel_currentWidth = width;
                azel_currentHeight = height;
            }

            if (azel_BitMap != null)
            {
                gContext.DrawImageUnscaled(azel_BitMap, 0, 0);
            }

            for (int i = 0; i < MAXCHAN; i++)
            {
                VisGPS_ChanData chanData = visGPS_ChanData[i];
                if (chanData.Prn > 0)
                {
                    drawSat(gContext, chanData);
                }
            }
            return;
        }

        /// <summary>
        /// Draws the static parts of the plot into a new bitmap the size of the panel: background
        /// fill, black disc, grid and labels. The bitmap outlives this call, but the Graphics made
        /// from it is disposed at the end.
        /// </summary>
        private void ui_AzElUpdateBackground(System.Windows.Forms.Panel panel, System.Windows.Forms.PaintEventArgs e, System.Drawing.Rectangle rectangle)
        {
            int width = rectangle.Width;
            int height = rectangle.Height;

            azel_BitMap = new System.Drawing.Bitmap(width, height);
            System.Drawing.Graphics gContext = System.Drawing.Graphics.FromImage(azel_BitMap);
            gContext.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            gContext.FillRectangle(azel_backgroundBrush, rectangle);
            // Outer Circle, filled with black
            gContext.FillEllipse(System.Drawing.Brushes.Black, azel_middleX - azel_radius, azel_middleY - azel_radius, azel_radius * 2 + 1, azel_radius * 2 + 1);

            // Radials
            for (double az = 0d; az < 360d; az += 15d)
            {
                double azRads = az * GPSSolution.DEG2RAD;
                gContext.DrawLine(PEN_GRIDCOLOR, azel_middleX, azel_middleY, (float)(azel_middleX + azel_radius * Math.Sin(azRads)), (float)(azel_middleY + azel_radius * Math.Cos(azRads)));
            }

            // elevation rings
            for (int el = 15; el < 90; el += 15)
            {
                // Draws five rings at 15° steps, with radius el × radius / 90; radius 144 gives
                // 24, 48, 72, 96 and 120. drawSat places elevation e at radius × (1 − e/90°), so
                // each ring marks elevation 90 − el. The set of rings is the same either way.
                int eldist = (el * azel_radius) / 90;
                gContext.DrawEllipse(PEN_GRIDCOLOR, azel_middleX - eldist, azel_middleY - eldist, eldist + eldist + 1, eldist + eldist + 1);
            }

            // Cardinals
            System.Drawing.Font font = DisplayScale.GetFont(1);

            // North is at the top, east on the right, matching drawSat, where azimuth 0 moves up
            // (y minus) and π/2 moves right.
            GUISupport.DrawCentredString(gContext, "N", azel_middleX, azel_middleY - (azel_radius - 10), font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "E", azel_middleX + (azel_radius - 10), azel_middleY, font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "S", azel_middleX, azel_middleY + (azel_radius - 10), font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "W", azel_middleX - (azel_radius - 10), azel_middleY, font, System.Drawing.Brushes.Gray);

            // 0.707 is about cos 45°, which puts the labels on the diagonals, inset by MAXCHAN
            // pixels. For example, radius 144 gives (132 × 0.707) → 93, so "45" sits 93 px right
            // of and above the centre, towards north-east.
            int halfDist = (int)((azel_radius - MAXCHAN) * 0.707);
            font = DisplayScale.GetFont(1);

            GUISupport.DrawCentredString(gContext, "45", azel_middleX + halfDist, azel_middleY - halfDist, font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "135", azel_middleX + halfDist, azel_middleY + halfDist, font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "225", azel_middleX - halfDist, azel_middleY + halfDist, font, System.Drawing.Brushes.Gray);
            GUISupport.DrawCentredString(gContext, "315", azel_middleX - halfDist, azel_middleY - halfDist, font, System.Drawing.Brushes.Gray);

            gContext.Dispose();
        }

        /// <summary>
        /// Draws a channel as a box at its azimuth and elevation, with a bar for signal level and
        /// the PRN on top. Azim and Elev are in radians.
        /// </summary>
        private void drawSat(System.Drawing.Graphics g, VisGPS_ChanData chanData)
        {
            // The width is scaled for the display and the height follows the panel height with a
            // minimum of 18; both are forced odd so the box centres on (x, y). A height of 300
            // gives 9, raised to 18, then 19.
            int w = (int)DisplayScale.Scale(20) | 1;
            int h = (int)(azel_currentHeight/32);
            if (h < 18) h = 18;
            h = h | 1;
            // Elevation 0 is on the rim and π/2 at the centre. For example, elevation π/4 at
            // azimuth π/2 lands half a radius right of the centre.
            double dist = azel_radius * (1 - chanData.Elev/(Math.PI/2));
            int x = (int)(azel_middleX + dist*Math.Sin(chanData.Azim));
            int y = (int)(azel_middleY - dist*Math.Cos(chanData.Azim));
            int cNo = chanData.CNo;
            string s = chanData.Prn.ToString();

            // Bit 0x02 of the channel flags selects the "used" colours; otherwise the "not used"
            // colours apply.
            if ((chanData.Flags & 0x02) != 0)
            {
                g.DrawRectangle(PEN_SATUSED, x - w/2, y - h/2, w, h);
                // The bar starts at level 20 and rises a full box height per 32 levels, capped at
                // the box height and drawn from the bottom up. For example, level 36 with height
                // 19 gives 16 × 19 / 32 → 9 px; a level of 20 or less draws no bar.
                int barH = ((cNo - 20) * h) / 32;
                if (barH > 0)
                {
                    if (barH > h) barH = h;
                    g.FillRectangle(BRUSH_SATUSED, x - w / 2 + 1, y - h / 2 + h - barH, w - 1, barH);
                }
            }
            else
            {
                g.DrawRectangle(PEN_SATNOTUSED, x - w/2, y - h/2, w, h);
                int barH = ((cNo - 20) * h) / 32;
                if (barH > 0)
                {
                    if (barH > h) barH = h;
                    g.FillRectangle(BRUSH_SATNOTUSED, x - w / 2 + 1, y - h / 2 + h - barH, w - 1, barH);
                }
            }

            // The PRN is drawn last so that it stays readable over the box and bar.
            GUISupport.DrawCentredShadString(g, s, x, y, DisplayScale.GetFont(1), System.Drawing.Brushes.White);
        }
    }
}
