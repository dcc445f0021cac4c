using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace FenbeRex.SessionUtilities.HotKeyEvent
{
    /// <summary>
    /// A round button: only the circle inside its bounds is drawn and takes clicks.
    /// </summary>
    public class CircleButton : Button
    {
        public CircleButton()
        {
            // Flat and borderless, so the circle is all BackColor and the hover colours show.
            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
        }

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            GraphicsPath l_Path = new GraphicsPath();
            l_Path.AddEllipse(0, 0, Width, Height);
            Region = new Region(l_Path);
        }
    }
}
