using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;

namespace Main
{
    class GUISupport
    {
        /// <summary>
        /// Centres the measured text on (x, y), shifted right by one scaled pixel. Example: a 40 by
        /// 20 string at (100, 50) is drawn from (80 plus the shift, 40).
        /// </summary>
        public static void DrawCentredString(Graphics g, String text, int x, int y, Font font, Brush brush)
        {
            // The TextRenderer.DrawText method has a built in marginal 
            // indentation for the text strings.
            SizeF stringSize = g.MeasureString(text, font);

            double height = stringSize.Height;
            double width = stringSize.Width;

            float fx = (float)(x - width / 2.0 + DisplayScale.Scale(1.0));
            float fy = (float)(y - height / 2.0);

            g.DrawString(text, font, brush, fx, fy);
        }

        public static void DrawCentredShadString(Graphics g, String text, int x, int y, Font font, Brush brush)
        {
            // The TextRenderer.DrawText method has a built in marginal 
            // indentation for the text strings.
            SizeF stringSize = g.MeasureString(text, font);

            double height = stringSize.Height;
            double width = stringSize.Width;

            float fx = (float)(x - width / 2.0 + DisplayScale.Scale(1.0));
            // Using 0.9 of the height places the text slightly lower than DrawCentredString does.
            float fy = (float)(y - height *0.9 / 2.0);

            // The black copy, one pixel down and right, is drawn first so the coloured text paints
            // over it as a shadow.
            g.DrawString(text, font, Brushes.Black, fx + 1, fy + 1);
            g.DrawString(text, font, brush, fx, fy);
        }

        /// <summary>
        /// Callable from any thread. BeginInvoke posts the work to the control's UI thread and
        /// returns at once.
        /// </summary>
        public static void safeInvalidate(Control control)
        {
            try
            {
                // This checks the main form's handle, not the control's. A control without a
                // handle makes BeginInvoke throw, and the catch absorbs it.
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    control.BeginInvoke((Action)(() =>
                    {
                        control.Invalidate();
                    }));
                }
            }
            catch (Exception e)
            {
                // Suppress any exceptions if the parent Form or the 
                // application is closing.
                Console.WriteLine($"safeInvalidate: {e}");
            }
        }

        /// <summary>
        /// Same pattern as safeInvalidate. The lambda captures the text and applies it later on the
        /// UI thread.
        /// </summary>
        public static void safeSetButtonText(System.Windows.Forms.Button button, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    button.BeginInvoke((Action)(() =>
                    {
                        button.Text = text;
                    }));
                }
            }
            catch (Exception e)
            {
                // Suppress any exceptions if the parent Form or the 
                // application is closing.
                Console.WriteLine($"safeSetButtonText: {e}");
            }
        }

        public static void safeSetTextBoxText(System.Windows.Forms.TextBox textBox, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    textBox.BeginInvoke((Action)(() =>
                    {
                        textBox.Text = text;
                    }));
                }
            }
            catch (Exception e)
            {
                // Suppress any exceptions if the parent Form or the 
                // application is closing.
                Console.WriteLine($"safeSetTextBoxText: {e}");
            }
        }

        public static void safeSetLabelText(System.Windows.Forms.Label label, string text)
        {
            try
            {
                if (AntiTerm.MainForm.IsHandleCreated)
                {
                    label.BeginInvoke((Action)(() =>
                    {
                        label.Text = text;
                    }));
                }
            }
            catch (Exception e)
            {
                // Suppress any exceptions if the parent Form or the 
                // application is closing.
                Console.WriteLine($"safeSetLabelText: {e}");
            }
        }
    }

}
