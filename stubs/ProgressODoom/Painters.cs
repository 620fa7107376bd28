// Replacement for the outside progress-bar control library used by EeSilent:
// the painter interfaces and the plain / gloss painters that the bars draw with.
// Painters are shared between bars and forms, so they keep no per-bar geometry:
// every Paint* call gets the rectangle to fill. A property change raises PropertiesChanged.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ProgressODoom
{
    public enum ProgressType { Smooth, MarqueeWrap, MarqueeBounce, MarqueeBounceDeep, Animated }

    public enum GlossStyle { Top, Bottom, Both }

    /// <summary>Common part of every painter: the change notification.</summary>
    public interface IPainter
    {
        event EventHandler PropertiesChanged;
    }

    public interface IGlossPainter : IPainter
    {
        void PaintGloss(Rectangle box, Graphics g);
    }

    public interface IProgressPainter : IPainter
    {
        IGlossPainter GlossPainter { get; set; }
        void PaintProgress(Rectangle box, Graphics g);
    }

    public interface IProgressBackgroundPainter : IPainter
    {
        IGlossPainter GlossPainter { get; set; }
        void PaintBackground(Rectangle box, Graphics g);
    }

    public interface IProgressBorderPainter : IPainter
    {
        int BorderWidth { get; }
        void PaintBorder(Rectangle box, Graphics g);
    }

    /// <summary>Change notification and setters that raise it; a child painter's change is passed on.</summary>
    public abstract class PainterBase : IPainter
    {
        public event EventHandler PropertiesChanged;

        protected void OnPropertiesChanged() => PropertiesChanged?.Invoke(this, EventArgs.Empty);

        protected void Set<T>(ref T field, T value)
        {
            if (EqualityComparer<T>.Default.Equals(field, value)) return;
            field = value;
            OnPropertiesChanged();
        }

        protected void SetChild<T>(ref T field, T value) where T : class, IPainter
        {
            if (ReferenceEquals(field, value)) return;
            if (field != null) field.PropertiesChanged -= ChildChanged;
            field = value;
            if (value != null) value.PropertiesChanged += ChildChanged;
            OnPropertiesChanged();
        }

        private void ChildChanged(object sender, EventArgs e) => OnPropertiesChanged();
    }

    /// <summary>Solid fill of the progress part, then gloss, leading edge and its own border.</summary>
    public class PlainProgressPainter : PainterBase, IProgressPainter
    {
        private Color color = SystemColors.Highlight;
        private Color leadingEdge = Color.Transparent;
        private IGlossPainter gloss;
        private IProgressBorderPainter border;

        public Color Color { get => color; set => Set(ref color, value); }
        public Color LeadingEdge { get => leadingEdge; set => Set(ref leadingEdge, value); }
        public IGlossPainter GlossPainter { get => gloss; set => SetChild(ref gloss, value); }
        public IProgressBorderPainter ProgressBorderPainter { get => border; set => SetChild(ref border, value); }

        public void PaintProgress(Rectangle box, Graphics g)
        {
            if (box.Width <= 0 || box.Height <= 0) return;
            using (var b = new SolidBrush(color)) g.FillRectangle(b, box);
            gloss?.PaintGloss(box, g);
            if (leadingEdge.A != 0)
                using (var p = new Pen(leadingEdge)) g.DrawLine(p, box.Right - 1, box.Top, box.Right - 1, box.Bottom - 1);
            border?.PaintBorder(box, g);
        }
    }

    /// <summary>Solid fill of the whole inner rectangle, then gloss.</summary>
    public class PlainBackgroundPainter : PainterBase, IProgressBackgroundPainter
    {
        private Color color = SystemColors.Control;
        private IGlossPainter gloss;

        public Color Color { get => color; set => Set(ref color, value); }
        public IGlossPainter GlossPainter { get => gloss; set => SetChild(ref gloss, value); }

        public void PaintBackground(Rectangle box, Graphics g)
        {
            if (box.Width <= 0 || box.Height <= 0) return;
            using (var b = new SolidBrush(color)) g.FillRectangle(b, box);
            gloss?.PaintGloss(box, g);
        }
    }

    /// <summary>A 1 px frame: flat in Color, or sunken / raised with shades of Color.</summary>
    public class PlainBorderPainter : PainterBase, IProgressBorderPainter
    {
        public enum PlainBorderStyle { Flat, Sunken, Raised }

        private Color color = Color.Gray;
        private bool roundedCorners;
        private PlainBorderStyle style = PlainBorderStyle.Flat;

        public Color Color { get => color; set => Set(ref color, value); }
        public bool RoundedCorners { get => roundedCorners; set => Set(ref roundedCorners, value); }
        public PlainBorderStyle Style { get => style; set => Set(ref style, value); }
        public int BorderWidth => 1;

        public void PaintBorder(Rectangle box, Graphics g)
        {
            if (box.Width <= 1 || box.Height <= 1) return;
            Color dark = ControlPaint.Dark(color), light = ControlPaint.LightLight(color);
            Color topLeft = style == PlainBorderStyle.Flat ? color : style == PlainBorderStyle.Sunken ? dark : light;
            Color bottomRight = style == PlainBorderStyle.Flat ? color : style == PlainBorderStyle.Sunken ? light : dark;
            int l = box.Left, t = box.Top, r = box.Right - 1, b = box.Bottom - 1;
            int c = roundedCorners ? 1 : 0;     // rounded: the corner pixels are left out
            using (var p = new Pen(topLeft)) {
                g.DrawLine(p, l + c, t, r - c, t);
                g.DrawLine(p, l, t + c, l, b - c);
            }
            using (var p = new Pen(bottomRight)) {
                g.DrawLine(p, l + c, b, r - c, b);
                g.DrawLine(p, r, t + c, r, b - c);
            }
        }
    }

    /// <summary>A translucent gradient over the top and/or bottom part of a rectangle, then the successor's gloss.</summary>
    public class GradientGlossPainter : PainterBase, IGlossPainter
    {
        private int alphaHigh = 240, alphaLow;
        private float angle = 90F;
        private Color color = Color.White;
        private int percentageCovered = 50;
        private GlossStyle style = GlossStyle.Top;
        private IGlossPainter successor;

        public int AlphaHigh { get => alphaHigh; set => Set(ref alphaHigh, Math.Max(0, Math.Min(255, value))); }
        public int AlphaLow { get => alphaLow; set => Set(ref alphaLow, Math.Max(0, Math.Min(255, value))); }
        public float Angle { get => angle; set => Set(ref angle, value); }
        public Color Color { get => color; set => Set(ref color, value); }
        public int PercentageCovered { get => percentageCovered; set => Set(ref percentageCovered, Math.Max(0, Math.Min(100, value))); }
        public GlossStyle Style { get => style; set => Set(ref style, value); }
        public IGlossPainter Successor { get => successor; set => SetChild(ref successor, value); }

        public void PaintGloss(Rectangle box, Graphics g)
        {
            int h = box.Height * percentageCovered / 100;
            if (box.Width > 0 && h > 0) {
                Color high = Color.FromArgb(alphaHigh, color), low = Color.FromArgb(alphaLow, color);
                if (style != GlossStyle.Bottom)
                    Fill(g, new Rectangle(box.X, box.Y, box.Width, h), high, low);
                if (style != GlossStyle.Top)
                    Fill(g, new Rectangle(box.X, box.Bottom - h, box.Width, h), low, high);
            }
            successor?.PaintGloss(box, g);
        }

        private void Fill(Graphics g, Rectangle r, Color from, Color to)
        {
            // the brush is one pixel taller so that GDI+ does not wrap the end colour into the first row
            var area = new RectangleF(r.X, r.Y - 1, r.Width, r.Height + 1);
            using (var b = new LinearGradientBrush(area, from, to, angle)) g.FillRectangle(b, r);
        }
    }
}
