// Stand-in for the chart control of System.Windows.Forms.DataVisualization, whose Mono assembly
// is an empty skeleton. It holds only what the Graph window uses: one chart area with its two
// axes, and line series drawn through their points.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    public enum IntervalAutoMode { VariableCount }

    public enum SeriesChartType { FastLine }

    public class LabelStyle
    {
        public string Format { get; set; }
    }

    public class Axis
    {
        public bool IsMarksNextToAxis { get; set; }
        public bool IsStartedFromZero { get; set; }
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public string Title { get; set; }
        public StringAlignment TitleAlignment { get; set; } = StringAlignment.Center;
        public IntervalAutoMode IntervalAutoMode { get; set; }
        internal Chart Chart;
        private double maximum = double.NaN, minimum = double.NaN, interval = double.NaN;

        // NaN leaves the bound or the step to the data; a change repaints the chart.
        public double Maximum { get { return maximum; } set { maximum = value; Changed(); } }
        public double Minimum { get { return minimum; } set { minimum = value; Changed(); } }
        public double Interval { get { return interval; } set { interval = value; Changed(); } }
        /// <summary>
        /// This stub never reads IntervalOffset, whereas the library shifts grid lines and labels
        /// by it.
        /// </summary>
        public double IntervalOffset { get; set; } = double.NaN;

        private void Changed()
        {
            if (Chart != null)
                Chart.Invalidate();
        }

        // The axis range and label step for data from dataMin to dataMax: what is not fixed is
        // rounded out to a whole number of steps.
        internal void Scale(double dataMin, double dataMax, out double min, out double max, out double step)
        {
            if (IsStartedFromZero)
            {
                dataMin = Math.Min(dataMin, 0);
                dataMax = Math.Max(dataMax, 0);
            }
            double low = double.IsNaN(Minimum) ? dataMin : Minimum;
            double high = double.IsNaN(Maximum) ? dataMax : Maximum;
            if (high <= low)
                high = low + 1;
            step = double.IsNaN(Interval) ? NiceStep((high - low) / 5) : Interval;
            min = double.IsNaN(Minimum) ? Math.Floor(low / step) * step : Minimum;
            max = double.IsNaN(Maximum) ? Math.Ceiling(high / step) * step : Maximum;
        }

        private static double NiceStep(double raw)
        {
            double power = Math.Pow(10, Math.Floor(Math.Log10(raw)));
            double f = raw / power;
            return (f <= 1 ? 1 : f <= 2 ? 2 : f <= 5 ? 5 : 10) * power;
        }
    }

    public class ChartArea
    {
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public bool IsSameFontSizeForAllAxes { get; set; }
        public string Name { get; set; }
    }

    public class Legend
    {
        public bool Enabled { get; set; } = true;
        public string Name { get; set; }
    }

    public class DataPoint
    {
        public double XValue { get; set; }
        public double[] YValues { get; set; }
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        internal Series Owner;

        /// <summary>
        /// This stub returns nothing here, while the library's AddXY returns the index of the new
        /// point.
        /// </summary>
        public void AddXY(double x, double y)
        {
            Add(new DataPoint { XValue = x, YValues = new[] { y } });
        }

        protected override void InsertItem(int index, DataPoint item)
        {
            base.InsertItem(index, item);
            Owner.Changed();
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            Owner.Changed();
        }
    }

    public class Series
    {
        internal Chart Chart;

        public Series() : this(null) { }

        public Series(string name)
        {
            Name = name;
            Points = new DataPointCollection { Owner = this };
        }

        public string Name { get; set; }
        public string ChartArea { get; set; }
        public string Legend { get; set; }
        /// <summary>
        /// Every series starts royal blue here, whereas the library's series starts with an empty
        /// colour and takes one from the chart's palette.
        /// </summary>
        public Color Color { get; set; } = Color.RoyalBlue;
        public bool Enabled { get; set; } = true;
        public SeriesChartType ChartType { get; set; }
        // Kept for the designer; a FastLine series draws neither labels nor a legend entry.
        public bool IsXValueIndexed { get; set; }
        public bool IsValueShownAsLabel { get; set; }
        public bool IsVisibleInLegend { get; set; } = true;
        public DataPointCollection Points { get; }

        internal void Changed()
        {
            if (Chart != null)
                Chart.Invalidate();
        }
    }

    public class ChartAreaCollection : Collection<ChartArea>
    {
        private readonly Chart owner;

        internal ChartAreaCollection(Chart owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, ChartArea item)
        {
            item.AxisX.Chart = item.AxisY.Chart = owner;
            base.InsertItem(index, item);
        }
    }

    public class SeriesCollection : Collection<Series>
    {
        private readonly Chart owner;

        internal SeriesCollection(Chart owner)
        {
            this.owner = owner;
        }

        /// <summary>
        /// This stub makes no name check, while the library gives an unnamed series a unique name
        /// and refuses a duplicate one.
        /// </summary>
        protected override void InsertItem(int index, Series item)
        {
            item.Chart = owner;
            base.InsertItem(index, item);
            owner.Invalidate();
        }
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new ChartAreaCollection(this);
            Series = new SeriesCollection(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            ResizeRedraw = true;
        }

        public ChartAreaCollection ChartAreas { get; }
        /// <summary>
        /// This stub keeps legends but never draws them, unlike the library, which draws each
        /// enabled legend.
        /// </summary>
        public List<Legend> Legends { get; } = new List<Legend>();
        public SeriesCollection Series { get; }

        public void BeginInit() { }

        public void EndInit() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (ChartAreas.Count == 0)
                return;
            // Only the first chart area is drawn, and every shown series lands in it whatever its
            // ChartArea says. The library draws each area and places a series in the area it
            // names.
            ChartArea area = ChartAreas[0];
            Graphics g = e.Graphics;
            Rectangle plot = new Rectangle(80, 20, Width - 110, Height - 80);
            List<Series> shown = Series.Where(s => s.Enabled && s.Points.Count > 0).ToList();
            IEnumerable<DataPoint> points = shown.SelectMany(s => s.Points);
            bool any = shown.Count > 0;

            double xMin, xMax, xStep, yMin, yMax, yStep;
            area.AxisX.Scale(any ? points.Min(p => p.XValue) : 0, any ? points.Max(p => p.XValue) : 1, out xMin, out xMax, out xStep);
            area.AxisY.Scale(any ? points.Min(p => p.YValues[0]) : 0, any ? points.Max(p => p.YValues[0]) : 1, out yMin, out yMax, out yStep);
            Func<double, float> toX = x => (float)(plot.Left + (x - xMin) / (xMax - xMin) * plot.Width);
            Func<double, float> toY = y => (float)(plot.Bottom - (y - yMin) / (yMax - yMin) * plot.Height);

            using (Brush text = new SolidBrush(ForeColor))
            {
                StringFormat right = new StringFormat { Alignment = StringAlignment.Far, LineAlignment = StringAlignment.Center };
                StringFormat below = new StringFormat { Alignment = StringAlignment.Center };
                for (double y = yMin; y <= yMax + yStep / 1e6; y += yStep)
                {
                    g.DrawLine(Pens.LightGray, plot.Left, toY(y), plot.Right, toY(y));
                    g.DrawString(y.ToString(area.AxisY.LabelStyle.Format), Font, text, plot.Left - 4, toY(y), right);
                }
                for (double x = xMin; x <= xMax + xStep / 1e6; x += xStep)
                {
                    g.DrawLine(Pens.LightGray, toX(x), plot.Top, toX(x), plot.Bottom);
                    g.DrawString(x.ToString(area.AxisX.LabelStyle.Format), Font, text, toX(x), plot.Bottom + 4, below);
                }
                g.DrawRectangle(Pens.Black, plot);

                RectangleF xTitle = new RectangleF(plot.Left, plot.Bottom + 24, plot.Width, 20);
                g.DrawString(area.AxisX.Title, Font, text, xTitle, new StringFormat { Alignment = area.AxisX.TitleAlignment });
                g.TranslateTransform(8, plot.Bottom);
                g.RotateTransform(-90);
                g.DrawString(area.AxisY.Title, Font, text, new RectangleF(0, 0, plot.Height, 20), new StringFormat { Alignment = area.AxisY.TitleAlignment });
                g.ResetTransform();
            }

            g.SetClip(plot);
            foreach (Series s in shown.Where(s => s.Points.Count > 1))
                using (Pen pen = new Pen(s.Color))
                    g.DrawLines(pen, s.Points.Select(p => new PointF(toX(p.XValue), toY(p.YValues[0]))).ToArray());
        }
    }
}
