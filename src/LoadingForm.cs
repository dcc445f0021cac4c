using System.Drawing;
using System.Windows.Forms;
using FenbeRex.SessionUtilities.Properties;

namespace FenbeRex.SessionUtilities
{
    /// <summary>
    /// A borderless white window with the animated loading image in its centre. The notifications
    /// channel shows it until the agent closes it; the wizard lays it over a step while the server
    /// answers. Creating it makes no window handle, so any thread may construct it.
    /// </summary>
    public class LoadingForm : Form
    {
        public LoadingForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterScreen;
            BackColor = Color.White;
            Size = new Size(200, 200);

            PictureBox l_LoadingPictureBox = new PictureBox();
            l_LoadingPictureBox.Image = Resources.loading_gif_fenberex;
            l_LoadingPictureBox.SizeMode = PictureBoxSizeMode.CenterImage;
            l_LoadingPictureBox.Dock = DockStyle.Fill;
            Controls.Add(l_LoadingPictureBox);
        }
    }
}
