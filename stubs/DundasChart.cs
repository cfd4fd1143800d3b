// Stand-in for the commercial chart control Dundas.Charting.WinControl (Dundas Chart for Windows
// Forms), which can't be had. It declares only the types and members that
// 001/ImpedanceMeasurementsControl.cs uses, and draws through ZedGraph: the chart hosts a
// ZedGraphControl and maps its series, axes, legend and cursors onto the ZedGraph pane before
// each paint.
namespace Dundas.Charting.WinControl
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using ZedGraph;

    /// <summary>
    /// The chart control. It shows its first chart area with the series, legend and cursors.
    /// </summary>
    public class Chart : Control, ISupportInitialize
    {
        /// <summary>Handles the cursor events.</summary>
        public delegate void CursorEventHandler(object sender, CursorEventArgs e);

        /// <summary>Fired when the left button is pressed in the plot and while it is dragged.</summary>
        public event CursorEventHandler CursorPositionChanging;

        /// <summary>Fired when the left button is released and the cursor is placed.</summary>
        public event CursorEventHandler CursorPositionChanged;

        /// <summary>The ZedGraph control that does the drawing, docked over the whole chart.</summary>
        private Plot m_plot;

        /// <summary>True while the left button, pressed inside the plot area, is held down.</summary>
        private bool m_tracking;

        /// <summary>Where the left button was pressed and where the mouse is now, in pixels.</summary>
        private PointF m_dragStart, m_dragEnd;

        /// <summary>Constructs an empty chart.</summary>
        public Chart()
        {
            m_plot = new Plot(this);
            m_plot.Dock = DockStyle.Fill;
            m_plot.IsShowContextMenu = false;
            m_plot.IsEnableWheelZoom = false;
            m_plot.IsEnableHPan = false;
            m_plot.IsEnableVPan = false;
            m_plot.MouseDownEvent += plot_MouseDown;
            m_plot.MouseMoveEvent += plot_MouseMove;
            m_plot.MouseUpEvent += plot_MouseUp;
            m_plot.GraphPane.Title.IsVisible = false;
            m_plot.GraphPane.Border.IsVisible = false;
            // ZedGraph draws the first curve on top, the chart the last series. The curves are
            // therefore inserted in reverse, and the legend is reversed back into series order.
            m_plot.GraphPane.Legend.IsReverse = true;
            Controls.Add(m_plot);
        }

        /// <summary>The series, drawn in order (the last on top).</summary>
        public NamedCollection<Series> Series { get; } = new NamedCollection<Series>();

        /// <summary>The legends. A series is listed in the enabled legend its Legend names.</summary>
        public NamedCollection<Legend> Legends { get; } = new NamedCollection<Legend>();

        /// <summary>The chart areas. Only the first one is drawn.</summary>
        public NamedCollection<ChartArea> ChartAreas { get; } = new NamedCollection<ChartArea>();

        /// <summary>The titles (they carry no text, so nothing is drawn for them).</summary>
        public List<Title> Titles { get; } = new List<Title>();

        /// <summary>The color palette (not used: every series sets its color).</summary>
        public ChartColorPalette Palette { get; set; }

        /// <summary>Starts a batch of changes.</summary>
        public void BeginInit() { }

        /// <summary>Ends a batch of changes and redraws the chart.</summary>
        public void EndInit()
        {
            Invalidate();
        }

        /// <summary>Redraws the plot whenever the chart is invalidated.</summary>
        protected override void OnInvalidated(InvalidateEventArgs e)
        {
            base.OnInvalidated(e);
            m_plot.Invalidate();
        }

        /// <summary>Hands the context menu to the plot, which covers the chart.</summary>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            base.OnContextMenuStripChanged(e);
            m_plot.ContextMenuStrip = ContextMenuStrip;
        }

        /// <summary>Undoes all zooming of the plot.</summary>
        internal void zoomReset()
        {
            m_plot.GraphPane.ZoomStack.Clear();
            m_plot.Invalidate();
        }

        /// <summary>
        /// Maps the chart onto the ZedGraph pane. Called before every paint of the plot.
        /// </summary>
        private void draw()
        {
            GraphPane pane = m_plot.GraphPane;
            pane.CurveList.Clear();
            pane.GraphObjList.Clear();
            pane.Legend.IsVisible = false;
            if (ChartAreas.Count == 0)
            {
                return;
            }

            ChartArea area = ChartAreas[0];
            m_plot.IsEnableHZoom = area.AxisX.View.Zoomable && area.CursorX.UserSelection;
            m_plot.IsEnableVZoom = area.AxisY.View.Zoomable && area.CursorY.UserSelection;
            bool secondary = false;
            foreach (Series series in Series)
            {
                if (!series.Enabled)
                {
                    continue;
                }

                LineItem curve = new LineItem(series.LegendText ?? series.Name, series.Points, series.Color, SymbolType.None, series.BorderWidth);
                curve.Line.Style = toDashStyle(series.BorderStyle);
                curve.IsY2Axis = series.YAxisType == AxisType.Secondary;
                secondary |= curve.IsY2Axis;
                Legend legend = Legends[series.Legend];
                curve.Label.IsVisible = legend != null && legend.Enabled;
                if (curve.Label.IsVisible)
                {
                    pane.Legend.IsVisible = true;
                    pane.Legend.Position = legend.DockInsideChartArea ? LegendPos.InsideTopRight
                        : legend.Docking == LegendDocking.Bottom ? LegendPos.Bottom : LegendPos.Right;
                    pane.Legend.Fill = new Fill(legend.BackColor.IsEmpty ? Color.White : legend.BackColor);
                }

                pane.CurveList.Insert(0, curve);
            }

            pane.Y2Axis.IsVisible = area.AxisY2.Enabled == AxisEnabled.True || (area.AxisY2.Enabled == AxisEnabled.Auto && secondary);
            // While zoomed, ZedGraph owns the scale ranges. ZoomReset empties its zoom stack.
            bool zoomed = !pane.ZoomStack.IsEmpty;
            area.AxisX.setScale(pane.XAxis, zoomed);
            area.AxisY.setScale(pane.YAxis, zoomed);
            area.AxisY2.setScale(pane.Y2Axis, zoomed);
            area.AxisX.m_chart = area.AxisY.m_chart = area.AxisY2.m_chart = this;
            pane.AxisChange();

            area.AxisX.addObjects(pane, pane.XAxis, CoordType.XScaleYChartFraction);
            area.AxisY.addObjects(pane, pane.YAxis, CoordType.XChartFractionYScale);
            if (pane.Y2Axis.IsVisible)
            {
                area.AxisY2.addObjects(pane, pane.Y2Axis, CoordType.XChartFractionY2Scale);
            }

            // On a logarithmic axis the X cursor position is the logarithm of the value to the
            // axis base.
            double position = area.CursorX.Position;
            if (!double.IsNaN(position))
            {
                addLine(pane, CoordType.XScaleYChartFraction, area.AxisX.Logarithmic ? Math.Pow(area.AxisX.LogarithmBase, position) : position, Color.Red, 1, ChartDashStyle.Solid).ZOrder = ZOrder.A_InFront;
            }

            if (!double.IsNaN(area.CursorY.Position))
            {
                addLine(pane, CoordType.XChartFractionYScale, area.CursorY.Position, Color.Red, 1, ChartDashStyle.Solid).ZOrder = ZOrder.A_InFront;
            }

            // The selection being dragged, in fractions of the plot area.
            RectangleF rect = pane.Chart.Rect;
            if (m_tracking && (m_plot.IsEnableHZoom || m_plot.IsEnableVZoom))
            {
                BoxObj box = new BoxObj((Math.Min(m_dragStart.X, m_dragEnd.X) - rect.Left) / rect.Width, (Math.Min(m_dragStart.Y, m_dragEnd.Y) - rect.Top) / rect.Height,
                    Math.Abs(m_dragEnd.X - m_dragStart.X) / rect.Width, Math.Abs(m_dragEnd.Y - m_dragStart.Y) / rect.Height, Color.Gray, Color.FromArgb(60, Color.Gray));
                box.Location.CoordinateFrame = CoordType.ChartFraction;
                pane.GraphObjList.Add(box);
            }
        }

        /// <summary>
        /// Adds a line across the plot area, clipped to it, at a value of the X axis (frame
        /// XScaleYChartFraction) or of a Y axis.
        /// </summary>
        internal static LineObj addLine(GraphPane pane, CoordType frame, double value, Color color, int width, ChartDashStyle style)
        {
            LineObj line = frame == CoordType.XScaleYChartFraction ? new LineObj(color, value, 0, value, 1) : new LineObj(color, 0, value, 1, value);
            line.Location.CoordinateFrame = frame;
            line.Line.Width = width;
            line.Line.Style = toDashStyle(style);
            line.IsClippedToChartRect = true;
            line.ZOrder = ZOrder.E_BehindCurves;
            pane.GraphObjList.Add(line);
            return line;
        }

        private static DashStyle toDashStyle(ChartDashStyle style)
        {
            return style == ChartDashStyle.Dash ? DashStyle.Dash : style == ChartDashStyle.Dot ? DashStyle.Dot : DashStyle.Solid;
        }

        /// <summary>
        /// Moves the cursors to the mouse position (kept inside the plot area) and raises an event.
        /// </summary>
        private void moveCursor(MouseEventArgs e, CursorEventHandler handler)
        {
            if (!m_tracking || ChartAreas.Count == 0)
            {
                return;
            }

            ChartArea area = ChartAreas[0];
            RectangleF rect = m_plot.GraphPane.Chart.Rect;
            m_dragEnd = new PointF(Math.Max(rect.Left, Math.Min(rect.Right, e.X)), Math.Max(rect.Top, Math.Min(rect.Bottom, e.Y)));
            double x, y;
            m_plot.GraphPane.ReverseTransform(m_dragEnd, out x, out y);
            if (area.CursorX.UserEnabled)
            {
                area.CursorX.Position = area.AxisX.Logarithmic ? Math.Log(x, area.AxisX.LogarithmBase) : x;
            }

            if (area.CursorY.UserEnabled)
            {
                area.CursorY.Position = y;
            }

            if (handler != null)
            {
                handler(this, new CursorEventArgs());
            }
        }

        private bool plot_MouseDown(ZedGraphControl sender, MouseEventArgs e)
        {
            m_tracking = e.Button == MouseButtons.Left && m_plot.GraphPane.Chart.Rect.Contains(e.X, e.Y);
            m_dragStart = e.Location;
            moveCursor(e, CursorPositionChanging);
            return false;
        }

        private bool plot_MouseMove(ZedGraphControl sender, MouseEventArgs e)
        {
            // While dragging, the cursors and the selection are drawn here. ZedGraph's own zoom
            // rectangle is skipped (by returning true) as it calls gdi32, which Mono lacks.
            // ZedGraph still zooms when the button is released.
            if (m_tracking)
            {
                moveCursor(e, CursorPositionChanging);
                m_plot.Invalidate();
            }

            return m_tracking;
        }

        private bool plot_MouseUp(ZedGraphControl sender, MouseEventArgs e)
        {
            if (m_tracking)
            {
                moveCursor(e, CursorPositionChanged);
                m_tracking = false;
                m_plot.Invalidate();
            }

            return false;
        }

        /// <summary>
        /// The ZedGraph control, which has the chart mapped onto its pane before it paints.
        /// </summary>
        private class Plot : ZedGraphControl
        {
            private Chart m_chart;

            public Plot(Chart chart)
            {
                m_chart = chart;
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                m_chart.draw();
                base.OnPaint(e);
            }
        }
    }

    /// <summary>Arguments of the cursor events.</summary>
    public class CursorEventArgs : EventArgs { }

    /// <summary>
    /// The series, legends or chart areas of a chart, also indexed by name (null if missing).
    /// </summary>
    public class NamedCollection<T> : List<T> where T : NamedElement, new()
    {
        /// <summary>Adds a new element with the given name and returns it.</summary>
        public T Add(string name)
        {
            T element = new T();
            element.Name = name;
            Add(element);
            return element;
        }

        /// <summary>The element with the given name.</summary>
        public T this[string name]
        {
            get { return Find(element => element.Name == name); }
        }
    }

    /// <summary>A chart element with a name.</summary>
    public class NamedElement
    {
        public string Name { get; set; }
    }

    /// <summary>
    /// A series, drawn as a line of BorderWidth and BorderStyle in Color against AxisY, or AxisY2
    /// if YAxisType is Secondary. Type, ChartType, BorderColor and ShadowOffset are not used.
    /// </summary>
    public class Series : NamedElement
    {
        public SeriesChartType Type { get; set; }
        public string ChartType { get; set; }
        public Color Color { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
        public ChartDashStyle BorderStyle { get; set; }
        public AxisType YAxisType { get; set; }
        public bool Enabled { get; set; } = true;
        public string Legend { get; set; } = "Default";
        public string LegendText { get; set; }
        public int ShadowOffset { get; set; }
        public DataPointCollection Points { get; } = new DataPointCollection();
    }

    /// <summary>The points of a series, handed to ZedGraph as they are.</summary>
    public class DataPointCollection : PointPairList
    {
        /// <summary>Adds a point and returns its index.</summary>
        public int AddXY(double x, double y)
        {
            Add(x, y);
            return Count - 1;
        }
    }

    /// <summary>
    /// A legend. Inside the chart area it is drawn at the top right, else at its Docking side.
    /// DockToChartArea and Alignment are not used.
    /// </summary>
    public class Legend : NamedElement
    {
        public bool Enabled { get; set; } = true;
        public string DockToChartArea { get; set; }
        public bool DockInsideChartArea { get; set; }
        public Color BackColor { get; set; }
        public StringAlignment Alignment { get; set; }
        public LegendDocking Docking { get; set; }
    }

    /// <summary>A chart title (no text is ever set, so it is not drawn).</summary>
    public class Title : NamedElement { }

    /// <summary>
    /// A chart area with its axes and cursors. Position is not used: the area fills the chart.
    /// </summary>
    public class ChartArea : NamedElement
    {
        public Cursor CursorX { get; } = new Cursor();
        public Cursor CursorY { get; } = new Cursor();
        public ElementPosition Position { get; set; }
        public Axis AxisX { get; } = new Axis();
        public Axis AxisY { get; } = new Axis();
        public Axis AxisY2 { get; } = new Axis();
    }

    /// <summary>A position in percent of the chart (not used).</summary>
    public class ElementPosition
    {
        public ElementPosition(float x, float y, float width, float height) { }
    }

    /// <summary>
    /// A cursor, placed with the mouse. Position is NaN until then; on a logarithmic X axis it is
    /// the logarithm of the value to the axis's LogarithmBase. UserSelection allows drag-to-zoom. Interval is not used.
    /// </summary>
    public class Cursor
    {
        public double Position { get; set; } = double.NaN;
        public bool UserEnabled { get; set; }
        public bool UserSelection { get; set; }
        public double Interval { get; set; }
    }

    /// <summary>
    /// An axis. Minimum and Maximum are values; on a logarithmic axis the grid intervals and
    /// offsets, strip-line offsets and custom-label positions are logarithms to LogarithmBase.
    /// Grid lines start at the minimum plus their offset. Custom labels replace the automatic
    /// labels. Margin, ScrollBar and the label and tick offsets are not used.
    /// </summary>
    public class Axis
    {
        /// <summary>The chart that shows the axis, once drawn.</summary>
        internal Chart m_chart;

        private double m_logarithmBase = 10;

        public Axis()
        {
            View = new AxisDataView(this);
        }

        public AxisEnabled Enabled { get; set; }
        public string Title { get; set; }
        public double Minimum { get; set; } = double.NaN;
        public double Maximum { get; set; } = double.NaN;
        public double Interval { get; set; } = double.NaN;
        public bool Logarithmic { get; set; }
        public bool Margin { get; set; }
        public Grid MajorGrid { get; } = new Grid { Enabled = true };
        public Grid MinorGrid { get; } = new Grid();
        public TickMark MajorTickMark { get; } = new TickMark();
        public AxisDataView View { get; }
        public AxisScrollBar ScrollBar { get; } = new AxisScrollBar();
        public LabelStyle LabelStyle { get; } = new LabelStyle();
        public CustomLabelsCollection CustomLabels { get; } = new CustomLabelsCollection();
        public List<StripLine> StripLines { get; } = new List<StripLine>();

        public double LogarithmBase
        {
            get { return m_logarithmBase; }
            set
            {
                m_logarithmBase = value;
                // The control switches the scale (and its labels) without invalidating the chart.
                if (m_chart != null)
                {
                    m_chart.Invalidate();
                }
            }
        }

        /// <summary>
        /// Sets up a ZedGraph axis from this one. Its range is left alone while zoomed.
        /// </summary>
        internal void setScale(ZedGraph.Axis target, bool zoomed)
        {
            target.Title.Text = Title;
            target.Type = Logarithmic ? ZedGraph.AxisType.Log : ZedGraph.AxisType.Linear;
            target.MajorTic.IsAllTics = MajorTickMark.Enabled;
            target.MajorTic.IsOpposite = false;
            target.MinorTic.IsAllTics = false;
            target.MajorGrid.IsZeroLine = false;
            // Custom labels are text objects. The automatic labels keep their space but are not
            // seen.
            target.Scale.FontSpec.FontColor = CustomLabels.Count > 0 ? Color.Transparent : Color.Black;
            if (LabelStyle.Format != null)
            {
                target.Scale.Format = LabelStyle.Format;
            }

            double step = double.IsNaN(Interval) ? MajorTickMark.Interval : Interval;
            // Zooming picks its own step, except where custom labels mark the ticks.
            target.Scale.MajorStepAuto = (zoomed && CustomLabels.Count == 0) || Logarithmic || double.IsNaN(step);
            if (!target.Scale.MajorStepAuto)
            {
                target.Scale.MajorStep = step;
            }

            if (!zoomed)
            {
                target.Scale.Min = Minimum;
                target.Scale.MinAuto = double.IsNaN(Minimum);
                target.Scale.Max = Maximum;
                target.Scale.MaxAuto = double.IsNaN(Maximum);
            }
        }

        /// <summary>
        /// Adds the grid lines, strip lines and custom labels of this axis to the pane.
        /// </summary>
        internal void addObjects(GraphPane pane, ZedGraph.Axis target, CoordType frame)
        {
            double min = toAxis(double.IsNaN(Minimum) ? target.Scale.Min : Minimum);
            double max = toAxis(double.IsNaN(Maximum) ? target.Scale.Max : Maximum);
            foreach (Grid grid in new Grid[] { MajorGrid, MinorGrid })
            {
                for (double v = min + grid.IntervalOffset; grid.Enabled && grid.Interval > 0 && v <= max + 1e-9; v += grid.Interval)
                {
                    if (v >= min - 1e-9)
                    {
                        Chart.addLine(pane, frame, toValue(v), grid.LineColor, grid.LineWidth, grid.LineStyle);
                    }
                }
            }

            foreach (StripLine strip in StripLines)
            {
                Chart.addLine(pane, frame, toValue(strip.IntervalOffset), strip.BorderColor, strip.BorderWidth, strip.BorderStyle);
            }

            foreach (KeyValuePair<double, string> label in CustomLabels)
            {
                double value = toValue(label.Key);
                if (value < target.Scale.Min || value > target.Scale.Max)
                {
                    continue;
                }

                TextObj text = frame == CoordType.XScaleYChartFraction ? new TextObj(label.Value, value, 1.02, frame, AlignH.Center, AlignV.Top)
                    : frame == CoordType.XChartFractionYScale ? new TextObj(label.Value, -0.015, value, frame, AlignH.Right, AlignV.Center)
                    : new TextObj(label.Value, 1.015, value, frame, AlignH.Left, AlignV.Center);
                text.FontSpec.Size = target.Scale.FontSpec.Size;
                text.FontSpec.Border.IsVisible = false;
                text.FontSpec.Fill.IsVisible = false;
                pane.GraphObjList.Add(text);
            }
        }

        private double toAxis(double value)
        {
            return Logarithmic ? Math.Log(value, LogarithmBase) : value;
        }

        private double toValue(double position)
        {
            return Logarithmic ? Math.Pow(LogarithmBase, position) : position;
        }
    }

    /// <summary>Grid lines of an axis, Interval apart from the axis minimum plus IntervalOffset.</summary>
    public class Grid
    {
        public bool Enabled { get; set; }
        public Color LineColor { get; set; } = Color.Black;
        public double Interval { get; set; } = double.NaN;
        public double IntervalOffset { get; set; }
        public int LineWidth { get; set; } = 1;
        public ChartDashStyle LineStyle { get; set; }
    }

    /// <summary>Tick marks of an axis. Interval sets the ZedGraph step of a linear axis.</summary>
    public class TickMark
    {
        public bool Enabled { get; set; } = true;
        public double Interval { get; set; } = double.NaN;
        public double IntervalOffset { get; set; }
    }

    /// <summary>The zoom of an axis. Zoomable axes are zoomed by dragging a rectangle in the plot.</summary>
    public class AxisDataView
    {
        private Axis m_axis;

        internal AxisDataView(Axis axis)
        {
            m_axis = axis;
        }

        public bool Zoomable { get; set; }
        public double SmallScrollSize { get; set; }

        /// <summary>Undoes all zooming (of all axes: ZedGraph keeps one zoom stack).</summary>
        public void ZoomReset(int numberOfViews)
        {
            if (m_axis.m_chart != null)
            {
                m_axis.m_chart.zoomReset();
            }
        }
    }

    /// <summary>The scroll bar of an axis (none is shown).</summary>
    public class AxisScrollBar
    {
        public bool PositionInside { get; set; }
    }

    /// <summary>The automatic labels of an axis. Only Format is used.</summary>
    public class LabelStyle
    {
        public string Format { get; set; }
        public bool OffsetLabels { get; set; }
        public double IntervalOffset { get; set; }
    }

    /// <summary>The custom labels of an axis, each kept as the centre of its range and its text.</summary>
    public class CustomLabelsCollection : List<KeyValuePair<double, string>>
    {
        /// <summary>Adds a label centred between the two positions.</summary>
        public void Add(double fromPosition, double toPosition, string text, int rowIndex, LabelMark mark)
        {
            Add(new KeyValuePair<double, string>((fromPosition + toPosition) / 2, text));
        }
    }

    /// <summary>A single line across the plot at IntervalOffset (in axis units).</summary>
    public class StripLine
    {
        public ChartDashStyle BorderStyle { get; set; }
        public double IntervalOffset { get; set; }
        public Color BorderColor { get; set; }
        public int BorderWidth { get; set; } = 1;
    }

    /// <summary>Series chart types (all are drawn as lines).</summary>
    public enum SeriesChartType { Line }

    /// <summary>Line styles.</summary>
    public enum ChartDashStyle { Solid, Dash, Dot }

    /// <summary>The Y axis of a series.</summary>
    public enum AxisType { Primary, Secondary }

    /// <summary>Axis visibility. Auto shows the Y2 axis only when a series uses it.</summary>
    public enum AxisEnabled { Auto, True, False }

    /// <summary>Custom label marks (none is drawn).</summary>
    public enum LabelMark { None }

    /// <summary>Legend docking sides.</summary>
    public enum LegendDocking { Right, Bottom }

    /// <summary>Color palettes.</summary>
    public enum ChartColorPalette { None }
}
