using System;
using System.Drawing;
using System.Windows.Forms;

namespace DataUI.InputData
{
    /// <summary>
    /// A text box that shows a water mark while it is empty and has no focus.
    /// </summary>
    public class TextBoxEX : TextBox
    {
        public string WaterMarkText { get; set; }
        public Color WaterMarkColor { get; set; }

        public TextBoxEX()
        {
            WaterMarkColor = Color.Gray;
            TextChanged += (s, e) => Invalidate();
            Leave += (s, e) => DrawWaterMark();
        }

        public void DrawWaterMark()
        {
            if (!IsHandleCreated || Focused || Text.Length > 0 || string.IsNullOrEmpty(WaterMarkText))
                return;

            using (Graphics g = CreateGraphics())
            {
                TextFormatFlags flags = RightToLeft == RightToLeft.Yes ? TextFormatFlags.Right | TextFormatFlags.RightToLeft : TextFormatFlags.Left;
                TextRenderer.DrawText(g, WaterMarkText, Font, ClientRectangle, WaterMarkColor, BackColor, flags);
            }
        }
    }
}
