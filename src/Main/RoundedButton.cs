using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;

namespace Main
{
    /// <summary>
    /// Button clipped to a rounded rectangle with a bevel border: light top and left, dark right
    /// and bottom, or a single blue outline when focused.
    /// </summary>
    public class RoundedButton : Button
    {
        // Colors for the Border.
        public static readonly Color BORDER_HIGHLIGHT_COLOR = Color.FromArgb(200, 200, 200, 200);
        public static readonly Color BORDER_LOWLIGHT_COLOR = Color.FromArgb(128, 0, 0, 0);
        public static readonly Color BORDER_FOCUSED_COLOR = Color.FromArgb(255, 0, 120, 215);

        protected override void OnPaint(PaintEventArgs e)
        {
            // Base painting comes first so the border is drawn over the standard face.
            base.OnPaint(e);

            //What the radius of the curve should be
            int curveRadius = 10;
            float borderSize = 3.5f;    

            RectangleF rect = new RectangleF(0, 0, Width, Height);

            // This gets the rounded path.
            GraphicsPath buttonPath = GetRoundedButtonPath(rect, curveRadius, 2.75f);

            //Set the button's shape
            Region = new Region(buttonPath);

            // MAGIC AA Seems to Fix and clean it
            e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

            //Draw border
            GraphicsPath lowerPath = GetRoundedLowerButtonPath(rect, curveRadius, 2.75f);
            GraphicsPath upperPath = GetRoundedUpperButtonPath(rect, curveRadius, 2.75f);

            // Focused = dark border 
            if (Focused == true)
            {
                using (Pen p = new Pen(BORDER_FOCUSED_COLOR, borderSize))
                {
                    p.Alignment = PenAlignment.Center;
                    e.Graphics.DrawPath(p, buttonPath);
                }
            }
            // Not focused upper=lite, lower=dark
            else
            {
                // Draw the lower border
                using (Pen p = new Pen(BORDER_LOWLIGHT_COLOR, borderSize))
                {
                    p.Alignment = PenAlignment.Center;
                    e.Graphics.DrawPath(p, lowerPath);
                }

                // Draw the upper border
                using (Pen p = new Pen(BORDER_HIGHLIGHT_COLOR, borderSize))
                {
                    p.Alignment = PenAlignment.Center;
                    e.Graphics.DrawPath(p, upperPath);
                }
            }
        }

        // Gets the rounded rectangle for the button in a graphics path.
        public static GraphicsPath GetRoundedButtonPath(RectangleF Rect, int radius, float m)
        {
            // diam is radius / 2, so 10 gives 5. AddArc receives radius as its bounding box size,
            // which makes the drawn corner radius diam.
            float diam = (float)radius / 2.0f;

            // Start Left
            GraphicsPath path = new GraphicsPath();
            // top left to 90  degrees                                                 // 180 (W)
            path.AddArc(Rect.X + m, Rect.Y + m, radius, radius, 180, 90);
            // Top Line Right                                                           // (N)
            path.AddLine(Rect.X + diam + m, Rect.Y + m, Rect.Width - (diam) - m, Rect.Y + m);
            // top Right to 90 degrees                                                 // (NE)
            path.AddArc(Rect.X + Rect.Width - radius - m, Rect.Y + m, radius, radius, 270, 90);
            // Left Vertical Line Down                                                 // (E)
            path.AddLine(Rect.Width - m, Rect.Y + (diam), Rect.Width - m, Rect.Height - diam - m);
            // Right Bottom 90 degrees                                                 // (SE)
            path.AddArc(Rect.X + Rect.Width - radius - m, Rect.Y + Rect.Height - radius - m, radius, radius, 0, 90);
            // Draw bottom line to the left                                            // (S)
            path.AddLine(Rect.Width - (diam) - m, Rect.Height - m, Rect.X + (diam) - m, Rect.Height - m);
            // Left bottom corner to 90 degrees                                        // (SW)
            path.AddArc(Rect.X + m, Rect.Y + Rect.Height - radius - m, radius, radius, 90, 90);
            // Left vertical line up.                                                  // 360 = 0
            path.AddLine(Rect.X + m, Rect.Height - diam - m, Rect.X + m, Rect.Y + (diam) + m);
            // Close Figure connects to the first line                                 // (NW)
            path.CloseFigure();

            return path;
        }
        // Implied Upper Left Corner  (NW) to N
        public static GraphicsPath GetRoundedUpperButtonPath(RectangleF Rect, int radius, float m)
        {
            float diam = (float)radius / 2.0f;

            // Start Left                                                   (W)
            GraphicsPath path = new GraphicsPath();
            // Starts at the bottom-left corner, runs up the left edge and across the top, and ends
            // at the top-right corner.
            path.AddArc(Rect.X + m, Rect.Y + Rect.Height - radius - m, radius, radius, 90, 90);
            path.AddLine(Rect.X + m, Rect.Y + (diam), Rect.X + m, Rect.Height - diam - m);
            path.AddArc(Rect.X + m, Rect.Y + m, radius, radius, 180, 90);
            // Top Line Right                                              (N)
            path.AddLine(Rect.X + diam + m, Rect.Y + m, Rect.Width - (diam) - m, Rect.Y + m);
            // top Right to 90 degrees                                     (NE)
            path.AddArc(Rect.X + Rect.Width - radius - m, Rect.Y + m, radius, radius, 270, 90);
            return path;
        }
        // Implied Bottom Right Corner (NE) to S
        public static GraphicsPath GetRoundedLowerButtonPath(RectangleF Rect, int radius, float m)
        {
            float diam = (float)radius / 2.0f;

            // Start from middle of Right side (E)
            GraphicsPath path = new GraphicsPath();
            //Right Bottom 90 degrees                                                 // (SE)
            path.AddLine(Rect.Width - m, Rect.Y + (diam), Rect.Width - m, Rect.Height - diam - m);
            path.AddArc(Rect.X + Rect.Width - radius - m, Rect.Y + Rect.Height - radius - m, radius, radius, 0, 90);
            // Draw bottom line to the left                                            // (S)
            path.AddLine(Rect.Width - (diam) - m, Rect.Height - m, Rect.X + (diam) - m, Rect.Height - m);
            
            return path;
        }
    }
}
