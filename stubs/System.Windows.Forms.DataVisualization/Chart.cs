// Stand-in for System.Windows.Forms.DataVisualization: Mono's own assembly throws
// NotImplementedException at ChartAreas.Add, so the program cannot even build its main window.
// This is a plain chart with only the members the program calls: it draws the titles, one plot
// box with its axis limits and titles, each series as markers or as a line, and the legend texts.
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;

namespace System.Windows.Forms.DataVisualization.Charting
{
    /// <summary>
    /// Collections hand each added element this Chart, so adding an element or a point, or setting
    /// an axis limit, invalidates the control; OnPaint then scales every series into one box by the
    /// first chart area's limits, or by the data's extremes where a limit is NaN.
    /// </summary>
    public enum SeriesChartType { Point, Line }
    public enum MarkerStyle { None, Circle, Cross }
    public enum ChartDashStyle { Solid, Dash }

    /// <summary>Anything that redraws its chart when it changes.</summary>
    public abstract class ChartElement
    {
        internal Chart Owner;
        public string Name { get; set; } = "";
        protected void Changed() { Owner?.Invalidate(); }
    }

    /// <summary>A collection that hands its chart to its items and finds them by name.</summary>
    public class NamedCollection<T> : Collection<T> where T : ChartElement
    {
        private readonly Chart owner;
        internal NamedCollection(Chart inOwner) { owner = inOwner; }
        /// <summary>
        /// An unknown name throws InvalidOperationException from First here, where the library's
        /// name lookup throws ArgumentException.
        /// </summary>
        public T this[string inName] => this.First(item => item.Name == inName);
        protected override void InsertItem(int index, T item) { item.Owner = owner; base.InsertItem(index, item); owner.Invalidate(); }
        protected override void ClearItems() { base.ClearItems(); owner.Invalidate(); }
    }

    /// <summary>
    /// Interval here and on Axis is stored but never read, so no grid lines or ticks are drawn,
    /// unlike the library.
    /// </summary>
    public class Grid
    {
        public double Interval { get; set; } = double.NaN;
    }

    public class Axis
    {
        private readonly ChartArea area;
        private double minimum = double.NaN, maximum = double.NaN;
        internal Axis(ChartArea inArea) { area = inArea; }
        /// <summary>NaN, as in the framework, means the limit follows the data.</summary>
        public double Minimum { get { return minimum; } set { minimum = value; area.Redraw(); } }
        public double Maximum { get { return maximum; } set { maximum = value; area.Redraw(); } }
        public string Title { get; set; } = "";
        public double Interval { get; set; } = double.NaN;
        public Grid MajorGrid { get; } = new Grid();

        internal void Range(double inDataMin, double inDataMax, out double outMin, out double outMax)
        {
            outMin = double.IsNaN(minimum) ? inDataMin : minimum;
            outMax = double.IsNaN(maximum) ? inDataMax : maximum;
            if (!(outMax > outMin)) { outMax = outMin + 1.0; }
        }
    }

    public class ChartArea : ChartElement
    {
        public ChartArea() { AxisX = new Axis(this); AxisY = new Axis(this); }
        public ChartArea(string inName) : this() { Name = inName; }
        public Axis AxisX { get; }
        public Axis AxisY { get; }
        internal void Redraw() { Changed(); }
    }

    public class Legend : ChartElement { }

    public class Title : ChartElement
    {
        public Title() { }
        public Title(string inText) { Text = inText; }
        public string Text { get; set; } = "";
    }

    /// <summary>
    /// Here XValue and YValue are fields; the library's DataPoint has an XValue property and a
    /// YValues array instead of a single YValue.
    /// </summary>
    public class DataPoint
    {
        public double XValue;
        public double YValue;
    }

    public class DataPointCollection : Collection<DataPoint>
    {
        private readonly Series series;
        internal DataPointCollection(Series inSeries) { series = inSeries; }
        public int AddXY(double inX, double inY)
        {
            Add(new DataPoint { XValue = inX, YValue = inY });
            return Count - 1;
        }
        protected override void InsertItem(int index, DataPoint item) { base.InsertItem(index, item); series.Redraw(); }
        protected override void ClearItems() { base.ClearItems(); series.Redraw(); }
    }

    public class Series : ChartElement
    {
        public Series() { Points = new DataPointCollection(this); }
        public DataPointCollection Points { get; }
        /// <summary>
        /// ChartArea and Legend are never read: every series is drawn in the first chart area and
        /// listed in the legend, while the library places each series by these names.
        /// </summary>
        public string ChartArea { get; set; } = "";
        public string Legend { get; set; } = "";
        /// <summary>
        /// The library's Series starts as Column with an empty Color taken from the palette, not as
        /// Point and SteelBlue.
        /// </summary>
        public SeriesChartType ChartType { get; set; } = SeriesChartType.Point;
        public Color Color { get; set; } = Color.SteelBlue;
        public ChartDashStyle BorderDashStyle { get; set; } = ChartDashStyle.Solid;
        public int BorderWidth { get; set; } = 1;
        public int MarkerSize { get; set; } = 5;
        public Color MarkerColor { get; set; } = Color.Empty;
        public int MarkerBorderWidth { get; set; } = 1;
        public MarkerStyle MarkerStyle { get; set; } = MarkerStyle.None;
        public bool IsVisibleInLegend { get; set; } = true;
        public string LegendText { get; set; } = "";
        internal void Redraw() { Changed(); }
        internal Color DotColor => MarkerColor.IsEmpty ? Color : MarkerColor;
    }

    public class Chart : Control, ISupportInitialize
    {
        public Chart()
        {
            ChartAreas = new NamedCollection<ChartArea>(this);
            Series = new NamedCollection<Series>(this);
            Legends = new NamedCollection<Legend>(this);
            Titles = new NamedCollection<Title>(this);
            BackColor = Color.White;
            DoubleBuffered = true;
            SetStyle(ControlStyles.ResizeRedraw, true);
        }

        public NamedCollection<ChartArea> ChartAreas { get; }
        public NamedCollection<Series> Series { get; }
        public NamedCollection<Legend> Legends { get; }
        public NamedCollection<Title> Titles { get; }

        public void BeginInit() { }
        public void EndInit() { Invalidate(); }

        private RectangleF PlotBox()
        {
            float top = 8 + Titles.Count * (Font.Height + 2) + Font.Height;
            return new RectangleF(60, top, Math.Max(1, Width - 80), Math.Max(1, Height - top - 2 * Font.Height - 12));
        }

        private void Limits(out double outXMin, out double outXMax, out double outYMin, out double outYMax)
        {
            var points = Series.SelectMany(s => s.Points).ToList();
            double xLo = points.Count > 0 ? points.Min(p => p.XValue) : 0, xHi = points.Count > 0 ? points.Max(p => p.XValue) : 1;
            double yLo = points.Count > 0 ? points.Min(p => p.YValue) : 0, yHi = points.Count > 0 ? points.Max(p => p.YValue) : 1;
            outXMin = xLo; outXMax = xHi; outYMin = yLo; outYMax = yHi;
            if (ChartAreas.Count == 0) { return; }
            ChartAreas[0].AxisX.Range(xLo, xHi, out outXMin, out outXMax);
            ChartAreas[0].AxisY.Range(yLo, yHi, out outYMin, out outYMax);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.Clear(BackColor);
            float y = 4;
            foreach (Title title in Titles)
            {
                SizeF size = g.MeasureString(title.Text, Font);
                g.DrawString(title.Text, Font, Brushes.Black, (Width - size.Width) / 2, y);
                y += Font.Height + 2;
            }
            if (ChartAreas.Count == 0) { return; }

            ChartArea area = ChartAreas[0];
            RectangleF box = PlotBox();
            double xMin, xMax, yMin, yMax;
            Limits(out xMin, out xMax, out yMin, out yMax);
            g.DrawRectangle(Pens.Black, box.X, box.Y, box.Width, box.Height);
            g.DrawString(xMin.ToString("G4"), Font, Brushes.Black, box.Left, box.Bottom + 2);
            string text = xMax.ToString("G4");
            g.DrawString(text, Font, Brushes.Black, box.Right - g.MeasureString(text, Font).Width, box.Bottom + 2);
            g.DrawString(yMin.ToString("G4"), Font, Brushes.Black, 2, box.Bottom - Font.Height);
            g.DrawString(yMax.ToString("G4"), Font, Brushes.Black, 2, box.Top);
            g.DrawString(area.AxisX.Title, Font, Brushes.Black, box.Left + (box.Width - g.MeasureString(area.AxisX.Title, Font).Width) / 2, box.Bottom + Font.Height + 4);
            g.DrawString(area.AxisY.Title, Font, Brushes.Black, 2, box.Top - Font.Height - 2);

            GraphicsState state = g.Save();
            g.SetClip(box);
            foreach (Series series in Series)
            {
                PointF[] pixels = series.Points.Select(p => new PointF(
                    (float)(box.Left + (p.XValue - xMin) / (xMax - xMin) * box.Width),
                    (float)(box.Bottom - (p.YValue - yMin) / (yMax - yMin) * box.Height))).ToArray();
                if (series.ChartType == SeriesChartType.Line && series.BorderWidth > 0 && pixels.Length > 1)
                {
                    using (Pen pen = new Pen(series.Color, series.BorderWidth))
                    {
                        pen.DashStyle = series.BorderDashStyle == ChartDashStyle.Dash ? DashStyle.Dash : DashStyle.Solid;
                        g.DrawLines(pen, pixels);
                    }
                }
                if (series.ChartType == SeriesChartType.Point && series.MarkerSize > 0)
                {
                    float r = series.MarkerSize / 2f;
                    using (Brush brush = new SolidBrush(series.DotColor))
                    using (Pen pen = new Pen(series.DotColor, Math.Max(1, series.MarkerSize / 6)))
                    {
                        foreach (PointF p in pixels)
                        {
                            if (series.MarkerStyle == MarkerStyle.Cross)
                            {
                                g.DrawLine(pen, p.X - r, p.Y, p.X + r, p.Y);
                                g.DrawLine(pen, p.X, p.Y - r, p.X, p.Y + r);
                            }
                            else
                            {
                                g.FillEllipse(brush, p.X - r, p.Y - r, 2 * r, 2 * r);
                            }
                        }
                    }
                }
            }
            g.Restore(state);

            if (Legends.Count == 0) { return; }
            float legendY = box.Top + 4;
            foreach (Series series in Series.Where(s => s.IsVisibleInLegend))
            {
                string legend = series.LegendText != "" ? series.LegendText : series.Name;
                float legendX = box.Right - g.MeasureString(legend, Font).Width - 4;
                using (Brush brush = new SolidBrush(series.ChartType == SeriesChartType.Line ? series.Color : series.DotColor))
                {
                    g.FillRectangle(brush, legendX - 14, legendY + Font.Height / 2 - 2, 10, 4);
                }
                g.DrawString(legend, Font, Brushes.Black, legendX, legendY);
                legendY += Font.Height + 2;
            }
        }
    }
}
