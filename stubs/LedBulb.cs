// Stand-in for the Bulb.LedBulb control: a round LED, filled with Color when On and with a dark
// shade of it when off.
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Bulb {
    public class LedBulb : Control {
        private Color m_Color = Color.FromArgb(255, 153, 255, 54);
        private bool m_On = true;

        public LedBulb() {
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
        }

        public Color Color {
            get { return m_Color; }
            set { m_Color = value; Invalidate(); }
        }

        public bool On {
            get { return m_On; }
            set { m_On = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e) {
            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
            int size = System.Math.Min(Width, Height) - 2;
            using (SolidBrush brush = new SolidBrush(m_On ? m_Color : ControlPaint.Dark(m_Color)))
                e.Graphics.FillEllipse(brush, 1, 1, size, size);
            e.Graphics.DrawEllipse(Pens.DimGray, 1, 1, size, size);
        }
    }
}
