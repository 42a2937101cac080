/*
 * Provides WinForms drawing helpers and helpers that change controls from other threads.
 * ControlPaintRoundedBorder and Button_Paint are Paint handlers: each builds an outline with
 * GetRoundedPath or GetRoundedButtonPath, sets the control's Region and strokes the outline.
 * ControlPaintRoundedBorder also reuses the instance's filletPoints buffer to paint over the
 * square corners. DrawCentredString and DrawCentredShadString centre measured text on a point. The
 * safe* setters post their change with BeginInvoke once a form handle exists, otherwise assign
 * directly, and write any exception to the console.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Main
{
    class GUISupport
    {
        /// <summary>
        /// Border colour that Button_Paint uses when the button has focus.
        /// </summary>
        public static readonly Color BORDER_FOCUSED_COLOR = Color.FromArgb(255, 0,120,215);

        /// <summary>
        /// Triangle buffer for the four corner fills in ControlPaintRoundedBorder, overwritten
        /// before each fill, so every call on one instance shares it.
        /// </summary>
        private PointF[] filletPoints;

        public GUISupport ()
        {
            // Allocated once here so that each paint call overwrites these three points instead of
            // allocating new ones.
            filletPoints = new PointF[3];
            filletPoints [0] = new PointF();
            filletPoints [1] = new PointF();
            filletPoints [2] = new PointF();
        }


        // RoundedFilletBorder applies to any rectangular control background.
        public void ControlPaintRoundedBorder (object sender, PaintEventArgs e, SolidBrush backgroundBrush, Pen borderPen)
        {
            Control control = (Control)sender;

            // GetRoundedPath uses this as the arc's bounding width and height, so each corner
            // curve is a quarter of an 8×8 ellipse.
            int r = 8;  // filet radius

            RectangleF Rect = new RectangleF (0, 0, control.Width, control.Height);
            GraphicsPath path = GetRoundedPath (Rect, r, 0.0f);
            // The region is the full rectangle, so unlike Button_Paint the control is not clipped
            // to the rounded shape; the square corners are hidden by painting over them instead.
            control.Region = new Region (Rect);

            // Leg length of each corner triangle: 8 / 3 ≈ 2.67 pixels.
            float r2 = r / 3f;

            filletPoints [0].X = 0;   // eliminate filet quandrant 0 (upper left)
            filletPoints [0].Y = 0;
            filletPoints [1].X = r2;
            filletPoints [1].Y = 0;
            filletPoints [2].X = 0;
            filletPoints [2].Y = r2;
            // Fills a right triangle with legs r2 in the corner tip beyond the rounded outline,
            // using the background brush so the square corner blends in; the three blocks below
            // repeat this for the other corners.
            e.Graphics.FillPolygon (backgroundBrush, filletPoints);

            // For a 100×30 control, w = 99.5 and h = 29.5, so the right and bottom triangles end
            // half a pixel inside the edge.
            float w = control.Width - 0.5F;
            float h = control.Height - 0.5F;

            filletPoints [0].X = w - r2;  // eliminate filet quandrant 2 (upper right)
            filletPoints [0].Y = 0;
            filletPoints [1].X = w;
            filletPoints [1].Y = 0;
            filletPoints [2].X = w;
            filletPoints [2].Y = r2;
            e.Graphics.FillPolygon (backgroundBrush, filletPoints);

            filletPoints [0].X = 0;   // eliminate filet quandrant 4 (lower left)
            filletPoints [0].Y = h;
            filletPoints [1].X = 0;
            filletPoints [1].Y = h - r2;
            filletPoints [2].X = r2;
            filletPoints [2].Y = h;
            e.Graphics.FillPolygon (backgroundBrush, filletPoints);

            filletPoints [0].X = w - r2;  // eliminate filet quandrant 6 (lower right)
            filletPoints [0].Y = h;
            filletPoints [1].X = w;
            filletPoints [1].Y = h;
            filletPoints [2].X = w;
            filletPoints [2].Y = h - r2;
            e.Graphics.FillPolygon (backgroundBrush, filletPoints);

            // Set after the triangle fills, so only the border stroke is antialiased; the fills
            // use whatever smoothing mode the Graphics already had.
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            // Draws the border
            e.Graphics.DrawPath (borderPen, path);
        }



        /// <summary>
        /// Centres text on (x, y) from its measured size, then shifts it right by
        /// DisplayScale.Scale(1.0). For a 40×16 text at (100, 50): tx = 100 − 20 + that shift, ty =
        /// 50 − 8 = 42.
        /// </summary>
        public static void DrawCentredString (Graphics g, string text, int x, int y, Font font, Brush brush)
        {
            SizeF textSize = g.MeasureString (text, font);
            double th = textSize.Height;
            double tw = textSize.Width;

            float tx = (float)(x - tw / 2 + DisplayScale.Scale (1.0));
            float ty = (float)(y - th / 2);
            g.DrawString (text, font, brush, tx, ty);
        }

        /// <summary>
        /// Like DrawCentredString, but it uses 0.9 of the height, so the text sits slightly lower:
        /// with th = 16 and y = 50, ty = 42.8.
        /// </summary>
        public static void DrawCentredShadString (Graphics g, string text, int x, int y, Font font, Brush brush)
        {
            SizeF textSize = g.MeasureString (text, font);
            double th = textSize.Height;
            double tw = textSize.Width;

            float tx = (float)(x - tw / 2 + DisplayScale.Scale (1.0));
            float ty = (float)(y - th * 0.9 / 2);
            // The black copy is drawn first, offset by one pixel down and right, so the coloured
            // text drawn next lies on top of its shadow.
            g.DrawString (text, font, Brushes.Black, tx + 1, ty + 1);
            g.DrawString (text, font, brush, tx, ty);

        }

        /// <summary>
        /// Builds a closed outline with radius-sized arcs at each corner, inset by m on every side.
        /// Rect.Width and Rect.Height serve as the right and bottom coordinates, so the rectangle
        /// is assumed to start at the origin, as its caller passes.
        /// </summary>
        public static GraphicsPath GetRoundedPath (RectangleF Rect, int radius, float m)
        {
            // rounded cornerns
            GraphicsPath path = new GraphicsPath ();

            // Pulls the right and bottom edges in by one pixel, so for Width 100 the right edge is
            // at x = 99, the last pixel column.
            float x1 = 1.0F;
            float y1 = 1.0F;

            // quarter 1 - upper left
            path.AddArc (Rect.X + m, Rect.Y + m, radius, radius, 180, 90);
            // With radius 8, m 0 and Width 100, this top edge runs from x = 8 to x = 91.
            path.AddLine (Rect.X + radius + m, Rect.Y + m, Rect.Width - (radius + m + x1), Rect.Y + m);

            // quarter 2 - upper right
            path.AddArc (Rect.Width - (radius + m + x1), Rect.Y + m, radius, radius, 270, 90);
            path.AddLine (Rect.Width - (m + x1), Rect.Y + (m + radius), Rect.Width - (m + x1), Rect.Height - (radius + m + y1));

            // quarter 3 - lower right
            path.AddArc (Rect.Width - (radius + m + x1), Rect.Height - (radius + m + y1), radius, radius, 0, 90);
            path.AddLine (Rect.Width - (radius + m + x1), Rect.Height - (m + y1), Rect.X + radius + m, Rect.Height - (m + y1));

            // quarter 4 - lower left
            path.AddArc (Rect.X + m, Rect.Y + Rect.Height - (radius + m + y1), radius, radius, 90, 90);

            // No left edge is added; CloseFigure draws it from the end of the lower-left arc back
            // to the start of the upper-left arc.
            path.CloseFigure ();
            return path;
        }


        public static GraphicsPath GetRoundedButtonPath (RectangleF Rect, int radius, float m)
        {
            // Half the arc size, so the straight edges start and end where the radius-sized arcs
            // do.
            float r = radius / 2f;
            GraphicsPath path = new GraphicsPath ();

            // quarter 1 - upper left
            path.AddArc (Rect.X + m, Rect.Y + m, radius, radius, 180, 90);
            path.AddLine (Rect.X + r + m, Rect.Y + m, Rect.Width - r - m, Rect.Y + m);

            // quarter 2 - upper right
            path.AddArc (Rect.X + Rect.Width - radius - m, Rect.Y + m, radius, radius, 270, 90);
            // For Width 80 and m 2.75, the right edge lies at x = 77.25, and the upper-right arc
            // box starts at 80 − 8 − 2.75 = 69.25.
            path.AddLine (Rect.Width - m, Rect.Y + r, Rect.Width - m, Rect.Height - r - m);

            // quarter 3 - lower right
            path.AddArc (Rect.X + Rect.Width - radius - m, Rect.Y + Rect.Height - radius - m, radius, radius, 0, 90);
            path.AddLine (Rect.Width - r - m, Rect.Height - m, Rect.X + r - m, Rect.Height - m);

            // quarter 4 - lower left
            path.AddArc (Rect.X + m, Rect.Y + Rect.Height - radius - m, radius, radius, 90, 90);
            path.AddLine (Rect.X + m, Rect.Height - r - m, Rect.X + m, Rect.Y + r + m);

            path.CloseFigure ();
            return path;
        }

        public static void Button_Paint (object sender, PaintEventArgs e)
        {
            Button button = (Button)sender;

            int r = 8;  // filet radius
            float bw = 2F;
            // The outline is inset by 2.75 pixels, and on the next line it also becomes the
            // region, which clips the button to the rounded shape.
            GraphicsPath path = GetRoundedButtonPath (new RectangleF (0F, 0F, button.Width, button.Height), r, 2.75f);

            // Force the button to have rounded corners
            button.Region = new Region (path);

            Color borderColor = Color.DarkGray;
            // A focused button gets a 3-pixel antialiased blue border. Otherwise the border is
            // 2-pixel DarkGray, drawn with the Graphics' existing smoothing mode.
            if (button.Focused)
            {
                bw = 3F;
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                borderColor = BORDER_FOCUSED_COLOR;
            }

            using (Pen borderPen = new Pen (borderColor, bw))
            {
                // The pen is centred on the outline, which is also the region boundary, so the
                // part of the stroke outside the region is clipped.
                borderPen. Alignment = PenAlignment.Center;

                // Draw the border
                e.Graphics.DrawPath (borderPen, path);
            }
        }



        /// <summary>
        /// Queues Invalidate on the control's UI thread and returns at once. Nothing happens until
        /// the main form's handle exists.
        /// </summary>
        public static void safeInvalidate(Control control)
        {
            try
            {
                // Checks the main form's handle, not the control's own.
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    control.BeginInvoke(new Action(() =>
                    {
                        control.Invalidate();
                    }
                    ));
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeInvalidate: "+e);
            }
        }


        /// <summary>
        /// If the main form's handle exists, the text is set later on the UI thread; if not, it is
        /// set at once on the calling thread. Only exceptions raised while posting are caught here,
        /// not those raised later inside the posted action.
        /// </summary>
        public static void safeSetButtonText(Button button, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    button.BeginInvoke(new Action(() =>
                    {
                        button.Text = text;
                    }
                    ));
                }
                else
                {
                    button.Text = text;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetButtonText: "+e);
            }
        }


        public static void safeSetTextBoxText(TextBox textBox, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    textBox.BeginInvoke(new Action(() =>
                    {
                        textBox.Text = text;
                    }
                    ));
                }
                else
                {
                    textBox.Text = text;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetTextBoxText: "+e);
            }
        }


        public static void safeSetLabelText(Label label, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    label.BeginInvoke(new Action(() =>
                    {
                        label.Text = text;
                    }
                    ));
                }
                else
                {
                    label.Text = text;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetLabelText: "+e);
            }
        }


        /// <summary>
        /// Unlike the text setters, the colour setters check the handle of the form passed in
        /// rather than the main form.
        /// </summary>
        public static void safeSetLabelColor(Form form, Label label, Color color)
        {
            try
            {
                if (form.IsHandleCreated)
                {
                    label.BeginInvoke(new Action(() =>
                    {
                        label.ForeColor = color;
                    }
                    ));
                }
                else
                {
                    label.ForeColor = color;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetLabelColor: "+e);
            }
        }


        public static void safeSetLabelBackColor(Form form, Label label, Color color)
        {
            try
            {
                if (form.IsHandleCreated)
                {
                    label.BeginInvoke(new Action(() =>
                    {
                        label.BackColor = color;
                    }
                    ));
                }
                else
                {
                    label.BackColor = color;
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetLabelBackColor: "+e);
            }
        }


        /// <summary>
        /// The tooltip is attached through the main form's shared toolTip_Main, with the label as
        /// the target control.
        /// </summary>
        public static void safeSetToolTipText(Label label, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    label.BeginInvoke(new Action(() =>
                    {
                        AntiTerm.MainForm.toolTip_Main.SetToolTip (label, text);
                    }
                    ));
                }
                else
                {
                    AntiTerm.MainForm.toolTip_Main.SetToolTip (label, text);
                }
            }
            catch (Exception e)
            {
                Console.WriteLine("safeSetTooltTipText: "+e);
            }
        }

    }
}
