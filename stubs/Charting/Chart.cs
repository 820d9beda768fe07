// Stand-in for the framework's chart control: the control, which lays out and draws titles, legends and chart areas.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public class Chart : Control, ISupportInitialize
    {
        private static readonly Color[] excelColors =
        {
            Color.FromArgb(153, 153, 255), Color.FromArgb(153, 51, 102), Color.FromArgb(255, 255, 204),
            Color.FromArgb(204, 255, 255), Color.FromArgb(102, 0, 102), Color.FromArgb(255, 128, 128),
            Color.FromArgb(0, 102, 204), Color.FromArgb(204, 204, 255)
        };

        private bool initializing;

        public Chart()
        {
            SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>(a => a.Name);

        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>(s => s.Name);

        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>(l => l.Name);

        public NamedCollection<Title> Titles { get; } = new NamedCollection<Title>(t => t.Name);

        public ChartColorPalette Palette { get; set; }

        // Renders the chart as it is drawn on screen into a bitmap of the control's size.
        public void SaveImage(Stream imageStream, ImageFormat format)
        {
            using (Bitmap bitmap = new Bitmap(Math.Max(Width, 1), Math.Max(Height, 1)))
            {
                using (Graphics g = Graphics.FromImage(bitmap))
                {
                    Draw(g);
                }
                bitmap.Save(imageStream, format);
            }
        }

        void ISupportInitialize.BeginInit()
        {
            initializing = true;
        }

        void ISupportInitialize.EndInit()
        {
            initializing = false;
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (!initializing)
            {
                Draw(e.Graphics);
            }
            base.OnPaint(e);
        }

        // Titles stack at the top, enabled legends stand at the right, the chart areas share the rest.
        private void Draw(Graphics g)
        {
            g.Clear(BackColor);
            Rectangle rest = Rectangle.Inflate(ClientRectangle, -4, -4);
            StringFormat centre = new StringFormat { Alignment = StringAlignment.Center };
            foreach (Title title in Titles.Items.Where(t => !string.IsNullOrEmpty(t.Text)))
            {
                Font font = title.Font ?? Font;
                g.DrawString(title.Text, font, Brushes.Black, new RectangleF(rest.X, rest.Y, rest.Width, font.Height), centre);
                rest.Y += font.Height + 4;
                rest.Height -= font.Height + 4;
            }
            // The Palette property is only stored here; series always take colours from this fixed
            // list by their index, wrapping after eight. The framework's Chart instead colours
            // series from the palette selected in Palette.
            Color[] palette = excelColors;
            Func<Series, Color> color = s => palette[Series.Items.IndexOf(s) % palette.Length];
            foreach (Legend legend in Legends.Items.Where(l => l.Enabled))
            {
                List<Series> entries = Series.Items.Where(s => Legends.Refers(s.Legend, legend)).ToList();
                using (Font bold = new Font(Font, FontStyle.Bold))
                {
                    int line = Font.Height + 2;
                    float width = legend.Title == null ? 0 : g.MeasureString(legend.Title, bold).Width;
                    width = entries.Select(s => g.MeasureString(s.Name, Font).Width + 22).Concat(new[] { width }).Max() + 8;
                    float x = rest.Right - width, y = rest.Y + 4;
                    if (legend.Title != null)
                    {
                        g.DrawString(legend.Title, bold, Brushes.Black, x + 4, y);
                        y += line;
                    }
                    foreach (Series s in entries)
                    {
                        using (Brush brush = new SolidBrush(color(s)))
                        {
                            g.FillRectangle(brush, x + 4, y + 3, 16, line - 6);
                        }
                        g.DrawString(s.Name, Font, Brushes.Black, x + 24, y);
                        y += line;
                    }
                    rest.Width -= (int)width + 4;
                }
            }
            List<ChartArea> areas = ChartAreas.Items;
            for (int i = 0; i < areas.Count; i++)
            {
                List<Series> shown = Series.Items.Where(s => ChartAreas.Refers(s.ChartArea, areas[i])).ToList();
                Rectangle bounds = new Rectangle(rest.X, rest.Y + rest.Height * i / areas.Count, rest.Width, rest.Height / areas.Count);
                areas[i].Draw(g, bounds, Font, shown, shown.Select(color).ToList());
            }
        }
    }
}
