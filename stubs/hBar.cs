// Stand-in for the ctlGauge.hBar bar gauge control: a horizontal bar that fills for Value between
// Minimum and Maximum, drawn in hBarColor on hBackgroundColor.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ctlGauge
{
    public class hBar : UserControl
    {
        private int mMinimum = 0;
        private int mMaximum = 100;
        private int mValue = 0;
        private Color mBarColor = Color.LimeGreen;
        private Color mBackgroundColor = Color.Black;

        public hBar()
        {
            DoubleBuffered = true;
        }

        public int Minimum
        {
            get { return mMinimum; }
            set { mMinimum = value; Invalidate(); }
        }

        public int Maximum
        {
            get { return mMaximum; }
            set { mMaximum = value; Invalidate(); }
        }

        public int Value
        {
            get { return mValue; }
            set { mValue = value; Invalidate(); }
        }

        public Color hBarColor
        {
            get { return mBarColor; }
            set { mBarColor = value; Invalidate(); }
        }

        public Color hBackgroundColor
        {
            get { return mBackgroundColor; }
            set { mBackgroundColor = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle area = ClientRectangle;
            using (Brush back = new SolidBrush(mBackgroundColor))
                e.Graphics.FillRectangle(back, area);
            int span = mMaximum - mMinimum;
            if (span <= 0)
                return;
            int clamped = Math.Max(mMinimum, Math.Min(mMaximum, mValue));
            int width = (int)((long)area.Width * (clamped - mMinimum) / span);
            using (Brush bar = new SolidBrush(mBarColor))
                e.Graphics.FillRectangle(bar, area.X, area.Y, width, area.Height);
        }
    }
}
