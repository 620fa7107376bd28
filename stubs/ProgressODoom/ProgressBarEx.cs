// Replacement for the outside progress-bar control library used by EeSilent:
// the owner-drawn bars. They paint with their painters in OnPaint and repaint
// (with their children) whenever a painter they use raises PropertiesChanged.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressODoom
{
    /// <summary>Owner-drawn progress bar: background, progress (Value), border.</summary>
    public class ProgressBarEx : Control
    {
        private int minimum, maximum = 100, value;
        private IProgressPainter progressPainter;
        private IProgressBackgroundPainter backgroundPainter;
        private IProgressBorderPainter borderPainter;

        public ProgressBarEx()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
        }

        protected override Size DefaultSize => new Size(100, 23);

        public int Minimum {
            get => minimum;
            set { minimum = value; if (maximum < value) maximum = value; Value = this.value; Invalidate(true); }
        }

        public int Maximum {
            get => maximum;
            set { maximum = value; if (minimum > value) minimum = value; Value = this.value; Invalidate(true); }
        }

        /// <summary>Clamped to Minimum..Maximum.</summary>
        public int Value {
            get => value;
            set {
                int v = Math.Max(minimum, Math.Min(maximum, value));
                if (v == this.value) return;
                this.value = v;
                Invalidate(true);
            }
        }

        public IProgressPainter ProgressPainter { get => progressPainter; set => Swap(ref progressPainter, value); }
        public IProgressBackgroundPainter BackgroundPainter { get => backgroundPainter; set => Swap(ref backgroundPainter, value); }
        public IProgressBorderPainter BorderPainter { get => borderPainter; set => Swap(ref borderPainter, value); }

        // Only Smooth is drawn; the marquee and text settings are kept but not used.
        public ProgressType ProgressType { get; set; } = ProgressType.Smooth;
        public int MarqueePercentage { get; set; } = 25;
        public int MarqueeSpeed { get; set; } = 30;
        public int MarqueeStep { get; set; } = 1;
        public int ProgressPadding { get; set; }
        public bool ShowPercentage { get; set; }

        /// <summary>Replaces a painter: unsubscribes from the old one, subscribes to the new one, repaints.</summary>
        protected void Swap<T>(ref T field, T painter) where T : class, IPainter
        {
            if (ReferenceEquals(field, painter)) return;
            if (field != null) field.PropertiesChanged -= PainterChanged;
            field = painter;
            if (painter != null) painter.PropertiesChanged += PainterChanged;
            Invalidate(true);
        }

        protected void PainterChanged(object sender, EventArgs e)
        {
            if (!IsDisposed) Invalidate(true);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Rectangle all = ClientRectangle;
            if (all.Width > 0 && all.Height > 0) {
                int bw = borderPainter?.BorderWidth ?? 0;
                Rectangle inner = Rectangle.Inflate(all, -bw, -bw);
                backgroundPainter?.PaintBackground(inner, e.Graphics);
                PaintProgress(e.Graphics, all, inner);
                borderPainter?.PaintBorder(all, e.Graphics);
            }
            base.OnPaint(e);
        }

        /// <summary>Paints the filled part(s) inside the border.</summary>
        protected virtual void PaintProgress(Graphics g, Rectangle all, Rectangle inner)
        {
            Fill(g, progressPainter, value - minimum, maximum - minimum, all, inner);
        }

        /// <summary>Fills amount/range of the client width (the whole of it at range), cut to the inner rectangle.</summary>
        protected static void Fill(Graphics g, IProgressPainter painter, int amount, int range, Rectangle all, Rectangle inner)
        {
            if (painter == null || range <= 0 || amount <= 0) return;
            int right = all.Left + (int)((long)all.Width * Math.Min(amount, range) / range);
            Rectangle r = Rectangle.FromLTRB(inner.Left, inner.Top, Math.Min(right, inner.Right), inner.Bottom);
            if (r.Width > 0 && r.Height > 0) painter.PaintProgress(r, g);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (progressPainter != null) progressPainter.PropertiesChanged -= PainterChanged;
                if (backgroundPainter != null) backgroundPainter.PropertiesChanged -= PainterChanged;
                if (borderPainter != null) borderPainter.PropertiesChanged -= PainterChanged;
                progressPainter = null; backgroundPainter = null; borderPainter = null;
            }
            base.Dispose(disposing);
        }
    }

    /// <summary>A bar with a second fill (MasterValue of MasterMaximum) drawn with MasterPainter.</summary>
    public class DualProgressBar : ProgressBarEx
    {
        private int masterValue, masterMaximum = 100;
        private bool paintMasterFirst;
        private IProgressPainter masterPainter;

        /// <summary>Clamped to 0..MasterMaximum.</summary>
        public int MasterValue {
            get => masterValue;
            set {
                int v = Math.Max(0, Math.Min(masterMaximum, value));
                if (v == masterValue) return;
                masterValue = v;
                Invalidate(true);
            }
        }

        public int MasterMaximum {
            get => masterMaximum;
            set { masterMaximum = Math.Max(0, value); MasterValue = masterValue; Invalidate(true); }
        }

        public IProgressPainter MasterPainter { get => masterPainter; set => Swap(ref masterPainter, value); }

        /// <summary>false: the master fill is painted after (over) the Value fill.</summary>
        public bool PaintMasterFirst {
            get => paintMasterFirst;
            set { paintMasterFirst = value; Invalidate(true); }
        }

        public int MasterProgressPadding { get; set; }

        protected override void PaintProgress(Graphics g, Rectangle all, Rectangle inner)
        {
            if (paintMasterFirst) Fill(g, masterPainter, masterValue, masterMaximum, all, inner);
            base.PaintProgress(g, all, inner);
            if (!paintMasterFirst) Fill(g, masterPainter, masterValue, masterMaximum, all, inner);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && masterPainter != null) { masterPainter.PropertiesChanged -= PainterChanged; masterPainter = null; }
            base.Dispose(disposing);
        }
    }
}
