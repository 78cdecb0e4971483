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
            GotFocus += (s, e) => Invalidate();
            LostFocus += (s, e) => Invalidate();
        }

        protected override void WndProc(ref Message m)
        {
            base.WndProc(ref m);
            if (m.Msg == 0x000F) // WM_PAINT: the box has painted itself, the water mark goes on top.
                DrawWaterMark();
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
