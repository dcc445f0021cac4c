// Stand-in for the MetroFramework controls of MetroModernUI, which no registry here serves:
// only the members that GalleNia's hot-key screens use.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace MetroFramework.Controls
{
    /// <summary>A plain user control; the hot-key screens derive from it.</summary>
    public class MetroUserControl : UserControl
    {
    }

    /// <summary>A ring that draws Value out of Maximum as an arc, or turns while Spinning.</summary>
    public class MetroProgressSpinner : Control
    {
        private int m_Maximum = 100;
        private int m_Value;
        private int m_Angle;
        private readonly Timer m_Timer = new Timer { Interval = 100 };

        public MetroProgressSpinner()
        {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
            m_Timer.Tick += (s, e) => { m_Angle = (m_Angle + 30) % 360; Invalidate(); };
        }

        public int Maximum { get { return m_Maximum; } set { m_Maximum = Math.Max(1, value); Invalidate(); } }

        public int Value { get { return m_Value; } set { m_Value = Math.Max(0, Math.Min(value, m_Maximum)); Invalidate(); } }

        public bool Spinning { get { return m_Timer.Enabled; } set { m_Timer.Enabled = value; Invalidate(); } }

        public bool UseSelectable { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int l_Size = Math.Min(Width, Height) - 4;
            if (l_Size <= 0) return;
            Rectangle l_Rect = new Rectangle((Width - l_Size) / 2, (Height - l_Size) / 2, l_Size, l_Size);
            float l_Sweep = Spinning ? 90f : 360f * m_Value / m_Maximum;
            using (Pen l_Pen = new Pen(ForeColor, 3))
            {
                e.Graphics.DrawArc(l_Pen, l_Rect, m_Angle - 90, l_Sweep);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) m_Timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
