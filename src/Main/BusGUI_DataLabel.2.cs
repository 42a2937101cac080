/*
 * A table cell label for the bus tabs whose look depends on its type: headings are bold on sky
 * blue, bus cells switch between active and inactive colours, and error cells are coloured from
 * their value. Raw text is kept in currentText and, when a units string was given, passed through
 * a BusGUI_DataScaling before display, so SetText compares raw values and only reformats and
 * repaints on a change. SetBGColor caches the chosen colour so BackColor is only reassigned when
 * it really changes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Main 
{
    class BusGUI_DataLabel : Label
    {
        public enum LabelType { HEADING, BUS, ERR, DATA }

        public enum BGColor { White, LightGreen, Pink, LightSkyBlue, LightGrey, BusActive, BusInactive, ErrorBusy, Error }

        private LabelType labelType;
        private BGColor   bgColor;
        private bool      busActive;


        private BusGUI_DataScaling dataScaling;
        private string             currentText;


        private static Font normalFont  = new Font("Arial", 9, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
        private static Font boldFont    = new Font("Arial", 9, FontStyle.Bold,    GraphicsUnit.Point, ((byte)(0)));
        private static Padding stdPadding = new Padding(0,0,0,0);
        private static Padding marginPadding = new Padding(1,1,1,1);
        private static Padding headingPadding = new Padding(2,1,2,1);

        private static Color mediumYellow = Color.FromArgb(255, 255, 255, 128);



        public BusGUI_DataLabel(LabelType labelType, string text, string id, string dataUnits) {
            
            this.labelType          = labelType;
            string freeText         = text;
            this.dataScaling        = null;

            if (dataUnits != null) {
                dataScaling = new BusGUI_DataScaling(dataUnits);
                text        = dataScaling.Format(this, text);
            }

            // Stores the raw, unscaled text so later SetText calls compare against the value
            // rather than the formatted display.
            currentText             = freeText;

            // bgColor defaults to White, so setting BackColor here keeps the cached colour and the
            // real one in step before SetBGColor starts skipping unchanged values.
            BackColor               = Color.White;
            Font            f       = normalFont;
            Padding         p       = stdPadding;

            switch (labelType) {
                case LabelType.HEADING:
                    SetBGColor(BGColor.LightSkyBlue);
                    f = boldFont;
                    p = headingPadding;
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

            AutoSize         = true;
            Dock             = DockStyle.Fill;
            Font             = f;
            Margin           = marginPadding;
            Padding          = p;
            Name             = "label_BusGUI_" + id;
            Text             = text;
            TextAlign        = ContentAlignment.MiddleCenter;
        }





        /// <summary>
        /// Null blanks the label. Otherwise the label is redrawn only when the raw text differs
        /// from the last one or Text is null; ERR labels then take their colour from the formatted
        /// text: empty or "0" white, "-1" ErrorBusy (light sky blue), anything else Error (light
        /// pink).
        /// </summary>
        public void SetText(string text) {

            if (text == null) {
                if (Text != null) {
                    this.Text = null;
                }
                currentText = null;
                return;
            }


            if (Text == null || !text.Equals(currentText)) {
                currentText = text;
                if (dataScaling != null) {
                    text = dataScaling.Format(this, text);
                }
                Text = text;

                if (labelType == LabelType.ERR) {
                    if (text.Length == 0 || text.Equals("0")) {
                        SetBGColor(BGColor.White);
                    } else if (text.Equals("-1")) {
                        SetBGColor(BGColor.ErrorBusy);
                    } else {
                        SetBGColor(BGColor.Error);
                    }
                }
            }
        }




        /// <summary>
        /// Only the scaling is replaced; the shown text switches to the new units on the next
        /// SetText with a different raw value.
        /// </summary>
        public void SetUnits(string dataUnits) {
            dataScaling = null;
            if (dataUnits != null) {
                dataScaling = new BusGUI_DataScaling(dataUnits);
            }
        }




        public void SetBGColor(BGColor bgColor) {
            if (this.bgColor != bgColor) {
                this.bgColor  = bgColor;

                switch (bgColor) {
                    case BGColor.White:         BackColor = Color.White; break;
                    case BGColor.LightGreen:    BackColor = Color.LightGreen; break;           
                    case BGColor.Pink:          BackColor = Color.Pink; break;      
                    case BGColor.LightSkyBlue:  BackColor = Color.LightSkyBlue; break;     
                    case BGColor.LightGrey:     BackColor = Color.LightGray; break;     
                    // BusActive looks the same as LightGreen but is a separate value, so switching
                    // between the two still reassigns BackColor.
                    case BGColor.BusActive:     BackColor = Color.LightGreen; break;
                    case BGColor.BusInactive:   BackColor = Color.FromArgb(255, 220, 230); break;
                    case BGColor.ErrorBusy:     BackColor = Color.LightSkyBlue; break;
                    case BGColor.Error:         BackColor = Color.LightPink; break;
                }
            }
        }



        /// <summary>
        /// busActive starts false, matching the BusInactive colour that BUS labels get in the
        /// constructor.
        /// </summary>
        public void SetBusActive(bool active) {
            if (busActive != active) {
                if (active) {
                    SetBGColor(BGColor.BusActive);
                } else {
                    SetBGColor(BGColor.BusInactive);
                }
                busActive = active;
            }
        }
    }
}
