/*
 * Draws a border over a combo box after Windows has painted it: each WM_PAINT goes first to the
 * base window procedure, and the border is then drawn on the client area in the current colour and
 * style. Changing either property invalidates the control, so the next paint shows the new border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace FenbeRex.SessionUtilities
{
    /// <summary>
    /// A combo box that draws a border of BorderColor in BorderStyle around itself.
    /// </summary>
    public class ComboBoxWithBorders : ComboBox
    {
        private const int WM_PAINT = 0x000F;

        private Color m_BorderColor = Color.Black;
        private ButtonBorderStyle m_BorderStyle = ButtonBorderStyle.Solid;

        public Color BorderColor
        {
            get { return m_BorderColor; }
            set { m_BorderColor = value; Invalidate(); }
        }

        public ButtonBorderStyle BorderStyle
        {
            get { return m_BorderStyle; }
            set { m_BorderStyle = value; Invalidate(); }
        }

        protected override void WndProc(ref Message m)
        {
            // The base paint runs first, so the border drawn afterwards lies on top and is not
            // covered by the combo box's own painting.
            base.WndProc(ref m);

            if (m.Msg == WM_PAINT)
            {
                using (Graphics l_Graphics = Graphics.FromHwnd(Handle))
                {
                    ControlPaint.DrawBorder(l_Graphics, ClientRectangle, m_BorderColor, m_BorderStyle);
                }
            }
        }
    }
}
