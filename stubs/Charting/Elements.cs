// Stand-in for the framework's chart control: the series, legend, title and collection types and the enums.
using System;
using System.Collections.Generic;
using System.Drawing;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum ChartColorPalette
    {
        Excel
    }

    public enum SeriesChartType
    {
        Column,
        Line
    }

    public enum ChartDashStyle
    {
        Solid,
        Dot
    }

    public enum GridTickTypes
    {
        TickMark = 1
    }

    public class ElementCollection<T>
    {
        internal readonly List<T> Items = new List<T>();

        internal ElementCollection()
        {
        }

        public void Add(T item)
        {
            // Adds with no name check, while the framework's named collections refuse a duplicate
            // name with ArgumentException.
            Items.Add(item);
        }
    }

    public class NamedCollection<T> : ElementCollection<T>
    {
        private readonly Func<T, string> name;

        internal NamedCollection(Func<T, string> name)
        {
            this.name = name;
        }

        public T this[string name]
        {
            // A name with no element gives the type's default in this stub, while the framework's
            // named collections throw ArgumentException.
            get { return Items.Find(item => this.name(item) == name); }
        }

        // A reference by name; an empty one means the first element.
        internal bool Refers(string reference, T item)
        {
            return string.IsNullOrEmpty(reference) ? Items.IndexOf(item) == 0 : reference == name(item);
        }
    }

    public class DataPoint
    {
        internal readonly double XValue;
        internal readonly double YValue;

        public DataPoint(double xValue, double yValue)
        {
            XValue = xValue;
            YValue = yValue;
        }
    }

    public class Series
    {
        public string Name { get; set; }

        public string ChartArea { get; set; }

        public string Legend { get; set; }

        public SeriesChartType ChartType { get; set; }

        public int BorderWidth { get; set; } = 1;

        public ElementCollection<DataPoint> Points { get; } = new ElementCollection<DataPoint>();
    }

    public class Legend
    {
        public string Name { get; set; }

        public string Title { get; set; }

        public bool Enabled { get; set; } = true;
    }

    public class Title
    {
        public string Name { get; set; }

        public string Text { get; set; } = "";

        public Font Font { get; set; }
    }
}
