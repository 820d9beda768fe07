// Stand-in for the framework's chart control: the chart area with its axes, grids and labels, and its drawing.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Grid
    {
        internal Grid(bool enabled)
        {
            Enabled = enabled;
        }

        public bool Enabled { get; set; }

        // Zero means the axis' own interval.
        public double Interval { get; set; }

        public Color LineColor { get; set; } = Color.Black;

        public ChartDashStyle LineDashStyle { get; set; }

        // Draws a line per interval step in [min, max]; line maps a value to the line's two ends.
        internal void Draw(Graphics g, double step, double min, double max, Func<double, PointF[]> line)
        {
            if (!Enabled)
            {
                return;
            }
            using (Pen pen = new Pen(LineColor))
            {
                pen.DashStyle = LineDashStyle == ChartDashStyle.Dot ? DashStyle.Dot : DashStyle.Solid;
                foreach (double v in Axis.Steps(min, max, Interval > 0 ? Interval : step))
                {
                    PointF[] ends = line(v);
                    g.DrawLine(pen, ends[0], ends[1]);
                }
            }
        }
    }

    public class TickMark : Grid
    {
        internal TickMark(bool enabled) : base(enabled)
        {
        }
    }

    public class LabelStyle
    {
        internal LabelStyle()
        {
        }

        public Color ForeColor { get; set; } = Color.Black;
    }

    public class CustomLabel
    {
        public string Text { get; set; }

        public double FromPosition { get; set; }

        public double ToPosition { get; set; }

        public Color ForeColor { get; set; }

        public Color MarkColor { get; set; }

        public Color ImageTransparentColor { get; set; }

        public GridTickTypes GridTicks { get; set; }
    }

    public class Axis
    {
        internal Axis()
        {
        }

        public ElementCollection<CustomLabel> CustomLabels { get; } = new ElementCollection<CustomLabel>();

        public bool IsLabelAutoFit { get; set; } = true;

        public LabelStyle LabelStyle { get; } = new LabelStyle();

        public Grid MajorGrid { get; } = new Grid(true);

        public Grid MinorGrid { get; } = new Grid(false);

        public TickMark MajorTickMark { get; } = new TickMark(true);

        public TickMark MinorTickMark { get; } = new TickMark(false);

        // About five steps of 1, 2 or 5 times a power of ten over the range.
        internal static double NiceStep(double min, double max)
        {
            double raw = (max - min) / 5;
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }

        internal static IEnumerable<double> Steps(double min, double max, double step)
        {
            for (double v = Math.Ceiling(min / step - 1e-9) * step; v <= max + step * 1e-9; v += step)
            {
                yield return v;
            }
        }

        // Grid lines across the plot, then tick marks of length 4 (major) and 2 (minor) outside it.
        internal void DrawLines(Graphics g, double step, double min, double max, Func<double, float, PointF[]> line)
        {
            MinorGrid.Draw(g, step / 5, min, max, v => line(v, 0));
            MajorGrid.Draw(g, step, min, max, v => line(v, 0));
            MinorTickMark.Draw(g, step / 5, min, max, v => line(v, 2));
            MajorTickMark.Draw(g, step, min, max, v => line(v, 4));
        }
    }

    public class ChartArea3DStyle
    {
        internal ChartArea3DStyle()
        {
        }

        /// <summary>
        /// Draw never reads this flag, so this stub draws the area flat even when it is set, unlike
        /// the framework, which then draws the area in 3D.
        /// </summary>
        public bool Enable3D { get; set; }
    }

    public class ChartArea
    {
        public string Name { get; set; }

        public Axis AxisX { get; } = new Axis();

        public Axis AxisY { get; } = new Axis();

        public ChartArea3DStyle Area3DStyle { get; } = new ChartArea3DStyle();

        // Draws axes, grids, labels and the series into bounds, scaled to the points and custom labels.
        internal void Draw(Graphics g, Rectangle bounds, Font font, IList<Series> series, IList<Color> colors)
        {
            IEnumerable<DataPoint> points = series.SelectMany(s => s.Points.Items);
            IEnumerable<CustomLabel> labels = AxisX.CustomLabels.Items;
            bool columns = series.Any(s => s.ChartType == SeriesChartType.Column);
            double xMin = points.Select(p => p.XValue - (columns ? 0.5 : 0)).Concat(labels.Select(l => l.FromPosition)).DefaultIfEmpty(0).Min();
            double xMax = points.Select(p => p.XValue + (columns ? 0.5 : 0)).Concat(labels.Select(l => l.ToPosition)).DefaultIfEmpty(1).Max();
            double yMin = Math.Min(0, points.Select(p => p.YValue).DefaultIfEmpty(0).Min());
            double yMax = points.Select(p => p.YValue).DefaultIfEmpty(1).Max();
            if (xMax <= xMin)
            {
                xMin -= 1;
                xMax += 1;
            }
            if (yMax <= yMin)
            {
                yMax = yMin + 1;
            }
            double xStep = Axis.NiceStep(xMin, xMax);
            double yStep = Axis.NiceStep(yMin, yMax);
            yMin = Math.Floor(yMin / yStep) * yStep;
            yMax = Math.Ceiling(yMax / yStep) * yStep;

            float left = Axis.Steps(yMin, yMax, yStep).Max(v => g.MeasureString(v.ToString(), font).Width) + 8;
            Rectangle plot = new Rectangle(bounds.X + (int)left, bounds.Y + font.Height / 2,
                bounds.Width - (int)left - 10, bounds.Height - font.Height * 2);
            if (plot.Width <= 0 || plot.Height <= 0)
            {
                return;
            }
            Func<double, float> px = x => plot.Left + (float)((x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> py = y => plot.Bottom - (float)((y - yMin) / (yMax - yMin) * plot.Height);

            AxisX.DrawLines(g, xStep, xMin, xMax, (v, tick) => tick == 0
                ? new[] { new PointF(px(v), plot.Top), new PointF(px(v), plot.Bottom) }
                : new[] { new PointF(px(v), plot.Bottom), new PointF(px(v), plot.Bottom + tick) });
            AxisY.DrawLines(g, yStep, yMin, yMax, (v, tick) => tick == 0
                ? new[] { new PointF(plot.Left, py(v)), new PointF(plot.Right, py(v)) }
                : new[] { new PointF(plot.Left - tick, py(v)), new PointF(plot.Left, py(v)) });
            g.DrawLine(Pens.Black, plot.Left, plot.Top, plot.Left, plot.Bottom);
            g.DrawLine(Pens.Black, plot.Left, plot.Bottom, plot.Right, plot.Bottom);

            StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
            StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
            using (Brush brush = new SolidBrush(AxisY.LabelStyle.ForeColor))
            {
                foreach (double v in Axis.Steps(yMin, yMax, yStep))
                {
                    g.DrawString(v.ToString(), font, brush, plot.Left - 5, py(v), right);
                }
            }
            if (!labels.Any())
            {
                labels = Axis.Steps(xMin, xMax, xStep).Select(v => new CustomLabel { Text = v.ToString(), FromPosition = v, ToPosition = v });
            }
            foreach (CustomLabel label in labels)
            {
                float from = px(label.FromPosition), to = px(label.ToPosition), mid = (from + to) / 2;
                Font labelFont = font;
                // Auto-fit here only shrinks the label's font a point at a time and stops at 6
                // points, while the framework's auto-fit can also enlarge the font and stagger,
                // wrap or angle the labels.
                while (AxisX.IsLabelAutoFit && to > from && labelFont.Size > 6 && g.MeasureString(label.Text, labelFont).Width > to - from)
                {
                    labelFont = new Font(labelFont.FontFamily, labelFont.Size - 1);
                }
                using (Brush brush = new SolidBrush(label.ForeColor.IsEmpty ? AxisX.LabelStyle.ForeColor : label.ForeColor))
                {
                    g.DrawString(label.Text, labelFont, brush, mid, plot.Bottom + 5, centre);
                }
                if (labelFont != font)
                {
                    labelFont.Dispose();
                }
                if (label.GridTicks == GridTickTypes.TickMark)
                {
                    using (Pen pen = new Pen(label.MarkColor.IsEmpty ? AxisX.MajorTickMark.LineColor : label.MarkColor))
                    {
                        g.DrawLine(pen, mid, plot.Bottom, mid, plot.Bottom + 4);
                    }
                }
            }

            g.SetClip(plot);
            float baseline = py(Math.Max(0, yMin));
            for (int i = 0; i < series.Count; i++)
            {
                PointF[] xy = series[i].Points.Items.Select(p => new PointF(px(p.XValue), py(p.YValue))).ToArray();
                using (Brush brush = new SolidBrush(colors[i]))
                using (Pen pen = new Pen(colors[i], series[i].BorderWidth))
                {
                    if (series[i].ChartType == SeriesChartType.Column)
                    {
                        // Every column series gets the same width at the same x, so several column
                        // series overlap in this stub, where the framework places them side by
                        // side.
                        float width = (px(1) - px(0)) * 0.8f;
                        foreach (PointF p in xy)
                        {
                            g.FillRectangle(brush, p.X - width / 2, Math.Min(p.Y, baseline), width, Math.Abs(baseline - p.Y));
                        }
                    }
                    else if (xy.Length > 1)
                    {
                        g.DrawLines(pen, xy);
                    }
                    else
                    {
                        float r = series[i].BorderWidth + 2;
                        foreach (PointF p in xy)
                        {
                            g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                        }
                    }
                }
            }
            g.ResetClip();
        }
    }
}
