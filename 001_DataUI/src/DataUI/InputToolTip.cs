/*
 * Owner-drawn tooltip that gives every popup a fixed 300 by 75 pixel box, fills it dim gray with a
 * white border, and writes the text as bold white 10-point rows.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace DataUI
{
    public class InputToolTip:ToolTip
    {
        public InputToolTip()
        {
            OwnerDraw = true;

            // register event handlers for Popup and Draw event
            Popup += new PopupEventHandler(OnPopup);
            Draw += new DrawToolTipEventHandler(OnDraw);
        }
        private void OnPopup(object sender, PopupEventArgs e)
        {
            // The size ignores the text, so a third 25-pixel row, starting 65 pixels down, is
            // mostly cut off.
            e.ToolTipSize = new System.Drawing.Size(300, 75);
        }
        private void OnDraw(object sender, DrawToolTipEventArgs e)
        {
            Graphics g = e.Graphics;
            
            // Both colors are the same, so this gradient paints a flat fill.
            LinearGradientBrush brush = new LinearGradientBrush(
                e.Bounds,
                Color.DimGray,
                Color.DimGray,
                45f);
            
                g.FillRectangle(brush, e.Bounds);
                // Subtracting one keeps the right and bottom edges inside the bounds.
                g.DrawRectangle(Pens.White,
                    new Rectangle(e.Bounds.X, e.Bounds.Y,
                                  e.Bounds.Width - 1, e.Bounds.Height - 1));
                Font boldFont = new Font(e.Font.FontFamily, 10, FontStyle.Bold);

            try
            {
                // The separator is the two characters backslash and n, not a newline character.
                string[] lines = e.ToolTipText.Split(new string[] { "\\n" }, StringSplitOptions.RemoveEmptyEntries);
                int h = 0;
                foreach (string line in lines)
                {
                    g.DrawString(line, boldFont, Brushes.White, new PointF(e.Bounds.X + 15, e.Bounds.Y + 15 + h));
                    h += 25;
                }
            }
            catch (Exception)
            { 
                 // Fallback draws the whole text unsplit on the first row.
                 g.DrawString(e.ToolTipText, boldFont, Brushes.White, new PointF(e.Bounds.X + 15, e.Bounds.Y + 15));
            }

            brush.Dispose();
            boldFont.Dispose();
        }
    }
}
