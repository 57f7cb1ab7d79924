/*
 * Draws a scaled chart inside a WinForms picture box and keeps its content as a fixed-size array
 * of chart items: text, points, single lines, polylines, curves and polygons. Create methods fill
 * slots from 1 upward and return the slot as a handle, and the attribute and update methods
 * restyle or move an item through that handle, returning 0 on failure. On each paint, the chart
 * rescales its layout fractions to the client rectangle, sets the pixel origin and length of the X
 * and Y axes, and draws the grid, labels and frame. It then draws every enabled item from slot 0
 * to lastItem, mapping data to pixels through those axes. Mouse overrides hit-test against the
 * frame rectangle built by the last paint and raise chart events that carry data coordinates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
    public class ChartBox:PictureBox
    {
        protected string chartName;
        /// <summary>
        /// Drawn right-aligned along the top edge of the frame by OnPaint; null or empty skips it.
        /// </summary>
        protected string chartText;
        /// <summary>
        /// Item storage indexed by the handle the Create methods return. Those methods never fill
        /// slot 0, so 0 can serve as the failure result throughout the API.
        /// </summary>
        protected ChartItem[] ChartItemArray;
        /// <summary>
        /// Set to the array length minus one. Create methods stop once lastItem reaches it, and the
        /// range-checked attribute setters accept only indices below it.
        /// </summary>
        protected int maxItemCount;
        /// <summary>
        /// Highest slot filled so far. OnPaint draws slots 0 through this value, and 0 means
        /// nothing has been created yet.
        /// </summary>
        protected int lastItem;
        /// <summary>
        /// Slot the next Create call fills. It starts at 0 and is bumped to 1 before the first item
        /// is stored.
        /// </summary>
        protected int nextItem;
        protected int displayNext;
        /// <summary>
        /// Reference size of the whole box in layout units. OnPaint divides the client pixel size
        /// by it to get scale, so frameSize and frameStart act as fractions of the client area.
        /// </summary>
        protected SizeF fullSize;
        /// <summary>
        /// Width holds the frame's left offset and Height its bottom offset, both multiplied by
        /// fullSize and scale in OnPaint.
        /// </summary>
        protected SizeF frameStart;
        /// <summary>
        /// Frame extent relative to the full box. For example, Width 0.8 on an 800-pixel-wide
        /// client gives a 640-pixel-wide frame, whatever fullSize is.
        /// </summary>
        protected SizeF frameSize;
        protected double frameLeft;
        protected double frameBottom;
        protected Color frameColor;
        protected Color axisColor;
        protected Color gridColor;
        protected Color lineColor;
        protected Color textColor;
        /// <summary>
        /// Font sizes in layout units, multiplied by scaling at paint time.
        /// </summary>
        protected double axisFontSize;
        protected double textFontSize;
        protected double dataFontSize;
        /// <summary>
        /// Line widths in layout units, multiplied by scaling when pens are made.
        /// </summary>
        protected double frameLineWidth;
        protected double axisLineWidth;
        protected double gridLineWidth;
        protected double dataLineWidth;
        /// <summary>
        /// Neither is loaded in InitializeChartData, so both stay 0 until they are set through
        /// their properties.
        /// </summary>
        protected double chartPointSize;
        protected double chartLineWidth;

        protected bool isInitialized;
        protected bool isEnabled;

        /// <summary>
        /// Frame size in pixels, recomputed on every paint.
        /// </summary>
        protected SizeF size;
        /// <summary>
        /// Top-left pixel of the frame. The control name is drawn there when the chart has no
        /// items.
        /// </summary>
        protected PointF position;
        /// <summary>
        /// Bottom-left pixel of the frame, copied into X.Origin and Y.Origin.
        /// </summary>
        protected PointF origin;
        /// <summary>
        /// Pixels per layout unit, computed separately for each direction.
        /// </summary>
        protected PointF scale;
        /// <summary>
        /// Geometric mean of scale.X and scale.Y. It scales fonts, pen widths and marker sizes
        /// evenly when the box is stretched unevenly; for example, scales of 2 and 0.5 give 1.
        /// </summary>
        protected double scaling;
        /// <summary>
        /// Each flag lets its error message box appear at most once, because nothing in this class
        /// clears it.
        /// </summary>
        private bool UpdateFault;
        private bool IndexFault;
        private bool IndexLimitFault;
        /// <summary>
        /// Released in Dispose when it is not null.
        /// </summary>
        private System.ComponentModel.IContainer components;

        public string ChartName {
            get { return chartName; }
            set { chartName = value; }
        }
        public string ChartText {
            get { return chartText; }
            set { chartText = value; }
        }
        public double FrameLeft {
            get { return frameLeft; }
            set { frameLeft = value; }
        }
        public double FrameBottom {
            get { return frameBottom; }
            set { frameBottom = value; }
        }
        public SizeF FrameSize {
            get { return frameSize; }
            set { frameSize = value; }
        }
        public SizeF FrameStart {
            get { return frameStart; }
            set { frameStart = value; }
        }
        public SizeF FullSize {
            get { return fullSize; }
            set { fullSize = value; }
        }
        public Color FrameColor {
            get { return frameColor; }
            set { frameColor = value; }
        }
        public Color AxisColor {
            get { return axisColor; }
            set { axisColor = value; }
        }
        public Color GridColor {
            get { return gridColor; }
            set { gridColor = value; }
        }
        public Color LineColor {
            get { return lineColor; }
            set { lineColor = value; }
        }
        public double AxisFontSize {
            get { return axisFontSize; }
            set { axisFontSize = value; }
        }
        public double TextFontSize {
            get { return textFontSize; }
            set { textFontSize = value; }
        }
        public double DataFontSize {
            get { return dataFontSize; }
            set { dataFontSize = value; }
        }
        public double FrameLineWidth {
            get { return frameLineWidth; }
            set { frameLineWidth = value; }
        }
        public double GridLineWidth {
            get { return gridLineWidth; }
            set { gridLineWidth = value; }
        }
        public double AxisLineWidth {
            get { return axisLineWidth; }
            set { axisLineWidth = value; }
        }
        public double DataLineWidth {
            get { return dataLineWidth; }
            set { dataLineWidth = value; }
        }
        public double ChartLineWidth {
            get { return chartLineWidth; }
            set { chartLineWidth = value; }
        }
        public double ChartPointSize {
            get { return chartPointSize; }
            set { chartPointSize = value; }
        }

        public bool IsInitialized {
            get { return isInitialized; }
        }
        public bool IsEnabled {
            get { return isEnabled; }
        }

        /// <summary>
        /// Loads layout, fonts, line widths and colors from application settings. The axis width
        /// and color take the frame settings rather than settings of their own.
        /// </summary>
        protected void InitializeChartData()
        {
            fullSize.Width = (float)Settings.Default.ChartBoxWidth;
            fullSize.Height = (float)Settings.Default.ChartBoxHeight;

            frameSize.Width = (float)Settings.Default.SmallChartWidth;
            frameSize.Height = (float)Settings.Default.SmallChartHeight;

            frameStart.Width = (float)Settings.Default.SmallChartLeft;
            frameStart.Height = (float)Settings.Default.SmallChartBottom;

            axisFontSize = Settings.Default.AxisFontSize;
            dataFontSize = Settings.Default.DataFontSize;
            textFontSize = Settings.Default.TextFontSize;

            axisLineWidth = Settings.Default.FrameLineWidth;
            frameLineWidth = Settings.Default.FrameLineWidth;
            gridLineWidth = Settings.Default.GridLineWidth;
            dataLineWidth = Settings.Default.DataLineWidth;

            frameColor = Settings.Default.FrameLineColor;
            axisColor = Settings.Default.FrameLineColor;
            gridColor = Settings.Default.GridLineColor;
            lineColor = Settings.Default.DefaultLineColor;
            textColor = Settings.Default.DefaultTextColor;
        }

        /// <summary>
        /// Each axis maps between data values and pixels through Position and Value. OnPaint
        /// overwrites Origin and Length on every paint, so mappings done before the first paint use
        /// the constructed values.
        /// </summary>
        protected Axis X = new Axis(0, 10, 10);
        protected Axis Y = new Axis(0, 10, 10);

        /// <summary>
        /// Converts a data point to pixel coordinates one axis at a time. The result tracks the
        /// latest paint, because that is where the axis origin and length are set.
        /// </summary>
        public PointF Position(PointF value)
        {
            PointF p = new PointF();
            p.X = (float)X.Position(value.X);
            p.Y = (float)Y.Position(value.Y);
            return p;
        }
        /// <summary>
        /// Inverse of Position: turns a pixel location, such as a mouse point, back into data
        /// values.
        /// </summary>
        public PointF Value(PointF position)
        {
            PointF p = new PointF();
            p.X = (float)X.Value(position.X);
            p.Y = (float)Y.Value(position.Y);
            return p;
        }
        #region Graph Elements
        protected List<ChartItem> displayList =new List<ChartItem>();
        /// <summary>
        /// Hit-test rectangle for the mouse handlers. It is empty until the first paint fills it
        /// in.
        /// </summary>
        protected Rectangle frame = new Rectangle();
        /// <summary>
        /// Bounds accepted by the Update methods: slots 1 to 200 as initialized, independent of the
        /// array length.
        /// </summary>
        private int indexMin = 1;
        private int indexMax = 200;
        #endregion
        /// <summary>
        /// Default capacity of 150 slots. The array is allocated before the settings are loaded.
        /// </summary>
        public ChartBox()
        {
            ChartItemArray = new ChartItem[150];
            maxItemCount = 149;
            InitializeComponent();
            InitializeChartData();
        }

        /// <summary>
        /// Allocates exactly size slots. Since slot 0 is never filled by the Create methods, at
        /// most size-1 items can be created.
        /// </summary>
        public ChartBox(int size)
        {
            ChartItemArray = new ChartItem[size];
            maxItemCount= size-1;
            InitializeComponent();
            InitializeChartData();
        }

        #region Chart Item attribute methods

        /// <summary>
        /// Marks the item visible for the next paint. Indices outside 0..maxItemCount-1 are
        /// ignored.
        /// </summary>
        public virtual void Enable(int index)
        {
            if(index >= maxItemCount || index<0) return;
            ChartItemArray[index].IsEnabled = true;
        }

        /// <summary>
        /// Hides the item and also clears its selection, so a disabled item is never left selected.
        /// </summary>
        public virtual void Disable(int index)
        {
            if(index >= maxItemCount || index<0) return;
            ChartItemArray[index].IsEnabled = false;
            ChartItemArray[index].IsSelected = false;
        }

        /// <summary>
        /// Returns false both for a hidden item and for an index out of range.
        /// </summary>
        public virtual bool ItemEnabled(int index)
        {
            if(index >= maxItemCount || index<0) return false;
            return ChartItemArray[index].IsEnabled;
        }

        /// <summary>
        /// Succeeds only for items whose Selectable flag is set, and selecting also enables the
        /// item. Returns false on a bad index or a non-selectable item.
        /// </summary>
        public virtual bool Select(int index)
        {
            if (index >= maxItemCount || index < 0) return false;
            if (ChartItemArray[index].Selectable)
            {
                ChartItemArray[index].IsSelected = true;
                ChartItemArray[index].IsEnabled = true;
                return true;
            }
            return false;
        }

        /// <summary>
        /// Clears the selection but leaves the item enabled.
        /// </summary>
        public virtual void Deselect(int index)
        {
            if(index >= maxItemCount || index<0) return;
            ChartItemArray[index].IsSelected = false;
        }


        /// <summary>
        /// Returns the index on success and 0 when the index is out of range.
        /// </summary>
        public virtual int SetColors(int index, Color color)
        {
            if (index >= maxItemCount || index < 0)
                return 0;
            ChartItemArray[index].SetColors(color);
            return index;
        }
        public virtual int SetTextColor(int index, Color color)
        {
            if (index >= maxItemCount || index < 0) return 0;
            ChartItemArray[index].SetTextColor(color);
            return index;
        }

        /// <summary>
        /// Color.Transparent is the result for an out-of-range index.
        /// </summary>
        public virtual Color GetColor(int index)
        {
            if (index >= maxItemCount || index < 0) return Color.Transparent;
            return ChartItemArray[index].GetColor ();
        }
        
        /// <summary>
        /// This setter and the ones below it write directly into the slot and also enable the item,
        /// so any restyle makes the item visible on the next paint.
        /// </summary>
        public virtual int SetLineMode(int index, ChartItemLine mode=ChartItemLine.Normal)
        {
            ChartItemArray[index].Line = mode;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int SetShape(int index, ChartItemShape shape)
        {
            if (index >= maxItemCount || index < 0) return 0;
            ChartItemArray[index].SetShape(shape);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int SetSize(int index, int size)
        {
            if (index >= maxItemCount || index < 0) return 0;
            ChartItemArray[index].SetSize(size);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        /// <summary>
        /// Width here is the same field DrawChartText and DrawChartPoligon use for their border
        /// pen, scaled by scaling.
        /// </summary>
        public virtual int SetBorder(int index, Color color, int width)
        {
            ChartItemArray[index].Width =width;
            ChartItemArray[index].BorderColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        /// <summary>
        /// ActiveColor is what the draw methods use for lines, point shapes and text. FillColor and
        /// BorderColor feed text boxes and polygons, and a polygon skips either one when it equals
        /// Color.Transparent.
        /// </summary>
        public virtual int FillColor(int index, Color color)
        {
            ChartItemArray[index].FillColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int TextColor(int index, Color color)
        {
            ChartItemArray[index].TextColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int DrawColor(int index, Color color)
        {
            ChartItemArray[index].DrawColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int BorderColor(int index, Color color)
        {
            ChartItemArray[index].BorderColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int ActiveColor(int index, Color color)
        {
            ChartItemArray[index].ActiveColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        public virtual int SelectColor(int index, Color color)
        {
            ChartItemArray[index].SelectColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        public virtual int ShadowColor(int index, Color color)
        {
            ChartItemArray[index].ShadowColor = color;
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        /// <summary>
        /// Size holds the text height that DrawChartText scales into a font size. A height of 0 and
        /// a mode of None leave the current values as they are, so only the color is certain to
        /// change.
        /// </summary>
        public virtual int FormatText(int index, Color color, int height=0, ChartItemMode mode=ChartItemMode.None)
        {
            if (height > 0)
                ChartItemArray[index].Size = height;
            if (mode != ChartItemMode.None)
                ChartItemArray[index].Mode = mode;
            ChartItemArray[index].SetTextColor(color);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        /// <summary>
        /// Applies only to Point items and returns 0 for any other type. Shape None and size 0 keep
        /// the existing shape and size.
        /// </summary>
        public virtual int FormatPoint(int index, Color color, int size = 0, ChartItemShape shape = ChartItemShape.None)
        {
            if (index >= maxItemCount || index < 0) return 0;
            if (ChartItemArray[index].Type != ChartItemType.Point) return 0;

            ChartItemArray[index].SetColors(color);
            if (shape != ChartItemShape.None)
                ChartItemArray[index].SetShape(shape);
            if(size>0)
                ChartItemArray[index].SetSize(size);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        /// <summary>
        /// Width is always replaced, while mode None keeps the current dash and arrow style.
        /// </summary>
        public virtual int FormatLine(int index, Color color, int width, ChartItemLine mode=ChartItemLine.None)
        {
            ChartItemArray[index].Width = width;
            if (mode != ChartItemLine.None)
                ChartItemArray[index].Line = mode;
            ChartItemArray[index].SetColors(color);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        /// <summary>
        /// Shows the error once for the lifetime of the control and returns 0, so callers can end
        /// with return UpdateError(index).
        /// </summary>
        public virtual int UpdateError(int index)
        {
            if(UpdateFault)return 0;
            string msg = "Update error\nIndex = " + index.ToString();
            MessageBox.Show(msg, "", MessageBoxButtons.OK, MessageBoxIcon.Error);
            UpdateFault = true;
            return 0;
        }
        
        /// <summary>
        /// Same once-only reporting as UpdateError, used when an index falls outside
        /// indexMin..indexMax.
        /// </summary>
        public virtual int IndexError(int index)
        {
            if(IndexFault)return 0;
            string msg = "Index error\nIndex = "+index.ToString();
            MessageBox.Show(msg,"",MessageBoxButtons.OK, MessageBoxIcon.Error);
            IndexFault=true;
            return 0;
        }

        /// <summary>
        /// Stores a new position for a Point item. A wrong type goes to UpdateError and a bad index
        /// to IndexError; both return 0.
        /// </summary>
        public virtual int UpdatePoint(int index, PointF point)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type != ChartItemType.Point) return UpdateError(index);
            ChartItemArray[index].Value(point);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }
        
        /// <summary>
        /// Replaces both end points of a Line item.
        /// </summary>
        public virtual int UpdateLine(int index, PointF start, PointF end)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type != ChartItemType.Line) return UpdateError(index);
            ChartItemArray[index].Value(start, end);
            ChartItemArray[index].IsEnabled = true;
            return index;
        }

        /// <summary>
        /// Moves a full-span line along its one fixed coordinate: a horizontal line (NaN x values)
        /// gets the value as its y, and a vertical line (NaN y values) gets it as its x. An
        /// ordinary line goes to UpdateError, and other item types return 0 without a message.
        /// </summary>
        public virtual int UpdateItem(int index, double value)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type == ChartItemType.Line)
            {
                // Equals is needed here because NaN == NaN is false in C#, while
                // double.Equals(double.NaN) returns true for NaN.
                if (ChartItemArray[index].X0.Equals(double.NaN) && ChartItemArray[index].X1.Equals(double.NaN))
                {
                    ChartItemArray[index].Y0 = ChartItemArray[index].Y1 = value;
                }
                else if (ChartItemArray[index].Y0.Equals(double.NaN) && ChartItemArray[index].Y1.Equals(double.NaN))
                {
                    ChartItemArray[index].X0 = ChartItemArray[index].X1 = value;
                }
                else
                    return UpdateError(index);
                ChartItemArray[index].IsEnabled = true;
                return index;
            }
            return 0;
        }
        
        /// <summary>
        /// Line items accept any point. A horizontal line takes point.Y, a vertical line takes
        /// point.X, and an ordinary line moves only its end point (X1, Y1), keeping the start.
        /// </summary>
        public virtual int UpdateItem(int index, PointF point)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type == ChartItemType.Line)
            {
                if (ChartItemArray[index].X0.Equals(double.NaN) && ChartItemArray[index].X1.Equals(double.NaN))
                {
                    ChartItemArray[index].Y0 = ChartItemArray[index].Y1 = point.Y;
                }
                else if (ChartItemArray[index].Y0.Equals(double.NaN) && ChartItemArray[index].Y1.Equals(double.NaN))
                {
                    ChartItemArray[index].X0 = ChartItemArray[index].X1 = point.X;
                }
                else
                {
                    ChartItemArray[index].X1 = point.X;
                    ChartItemArray[index].Y1 = point.Y;
                }
                ChartItemArray[index].IsEnabled=true;
                return index;
            }
            // For the remaining types a NaN coordinate is rejected, because only line items use
            // NaN to mean an unbounded side.
            if (point.X.Equals(float.NaN) || point.Y.Equals(float.NaN))
                return UpdateError(index);
            if (ChartItemArray[index].Type == ChartItemType.Point)
            {
                ChartItemArray[index].Value(point);
                ChartItemArray[index].IsEnabled=true;
                return index;
            }
            if (ChartItemArray[index].Type == ChartItemType.Text)
            {
                ChartItemArray[index].Value(point);
                ChartItemArray[index].IsEnabled=true;
                return index;
            }
            return UpdateError(index);
        }


        /// <summary>
        /// Applies to Lines, Curve and Poligon items. When the point count matches, values are
        /// copied into the existing Data array in place; otherwise Values rebuilds the data from
        /// points.
        /// </summary>
        public virtual int UpdateItem(int index, PointF[] points)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type == ChartItemType.Lines || ChartItemArray[index].Type == ChartItemType.Curve || ChartItemArray[index].Type == ChartItemType.Poligon)
            {
                if (points.Length == ChartItemArray[index].Data.Length)
                {
                    for (int k = 0, n = points.Length; k < n; k++)
                        ChartItemArray[index].Data[k] = points[k];
                }
                else 
                    ChartItemArray[index].Values(points); 
                ChartItemArray[index].IsEnabled = true;
                return index;
            }
            return UpdateError(index);
        }
        
        /// <summary>
        /// Uses only the first length entries of points, copying them in place when length matches
        /// the current data length.
        /// </summary>
        public virtual int UpdateItem(int index, PointF[] points, int length)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type == ChartItemType.Lines || ChartItemArray[index].Type == ChartItemType.Curve || ChartItemArray[index].Type == ChartItemType.Poligon)
            {
                if (length == ChartItemArray[index].Data.Length)
                {
                    for (int k = 0; k<length; k++)
                        ChartItemArray[index].Data[k] = points[k];
                }
                else
                    ChartItemArray[index].Values(points,length);
                ChartItemArray[index].IsEnabled = true;             
                return index;
            }
            return UpdateError(index);
        }
        
        /// <summary>
        /// Copies a window of the source array. For example, offset 10 and length 5 puts
        /// points[10]..points[14] into Data[0]..Data[4].
        /// </summary>
        public virtual int UpdateItem(int index, PointF[] points, int offset,int length)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if (ChartItemArray[index].Type == ChartItemType.Lines || ChartItemArray[index].Type == ChartItemType.Curve || ChartItemArray[index].Type == ChartItemType.Poligon)
            {
                
                if (length != ChartItemArray[index].Data.Length)
                {
                    // A zeroed array of the new length resizes Data first, so the loop below can
                    // fill it.
                    ChartItemArray[index].Values(new PointF[length]);
                }
                for (int k = 0; k < length; k++)
                    ChartItemArray[index].Data[k] = points[offset + k];
                    
                ChartItemArray[index].IsEnabled = true;
                return index;
            }
            return UpdateError(index);
        }

        /// <summary>
        /// Replaces the string of a Text item. Other types go to UpdateError.
        /// </summary>
        public virtual int UpdateItem(int index, string s)
        {
            if (index > indexMax || index < indexMin)return IndexError(index);
            if(ChartItemArray[index].Type==ChartItemType.Text)
            {
                ChartItemArray[index].Text = s;
                ChartItemArray[index].IsEnabled = true;
                return index;
            }
            return UpdateError(index);
        }

        #endregion

        #region Chart Item create methods
        
        /// <summary>
        /// Reports the last used index and the maximum in a message box captioned with the calling
        /// function name, once per control.
        /// </summary>
        private void IndexLimit(string Function)
        {
            int indx = lastItem;
            if(IndexLimitFault)return;
            string msg = "Last index = " + indx.ToString() + "\nMaximum = " + maxItemCount.ToString();
            MessageBox.Show(msg, Function, MessageBoxButtons.OK, MessageBoxIcon.Error);
            IndexLimitFault=true;
        }

        /// <summary>
        /// Appends a text item. When lastItem has reached maxItemCount, it reports through
        /// IndexLimit and returns 0; the other Create methods return 0 without a message.
        /// </summary>
        public virtual int CreateText(string name, PointF point, SizeF size, Color color, string text, int heigth=7, ChartItemMode mode=ChartItemMode.None)
        {
            int indx = lastItem;
            if (indx >= maxItemCount)
            {
                IndexLimit("CreateText()");
                return 0;
            }
            // The first call moves from 0 to slot 1. For example, on an empty chart the first
            // create returns 1, the second returns 2, and so on.
            if (nextItem == 0)
                nextItem = 1;

            ChartItemArray[nextItem] = new ChartItem(indx, name, ChartItemType.Text, color);
            ChartItemArray[nextItem].Text = text;
            ChartItemArray[nextItem].Value(point, size);
            ChartItemArray[nextItem].Size = heigth;
            ChartItemArray[nextItem].Mode = mode;
            // lastItem must advance before the next paint, because OnPaint draws only up to it.
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }
        
        /// <summary>
        /// Default marker is a circle of size 7, which DrawChartPoint scales by scaling.
        /// </summary>
        public virtual int CreatePoint(string name, PointF point, Color color, ChartItemShape shape=ChartItemShape.Circle, int size=7)
        {
            int indx = lastItem;
            if (indx >= maxItemCount) return 0;
            if (nextItem == 0)
                nextItem = 1;
            ChartItemArray[nextItem] = new ChartItem(indx, name, ChartItemType.Point, color);
            ChartItemArray[nextItem].Shape = shape;
            ChartItemArray[nextItem].Value(point);
            ChartItemArray[nextItem].SetSize(size);
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }

        /// <summary>
        /// Returns the new slot. Both end points are stored as given, NaN included, which the
        /// full-span lines below rely on.
        /// </summary>
        public virtual int CreateLine(string name, PointF start, PointF end, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            int indx = lastItem;
            if (indx >= maxItemCount) return 0;
            if (nextItem == 0)
                nextItem = 1;
            ChartItemArray[nextItem] = new ChartItem(indx, name, ChartItemType.Line, color);
            ChartItemArray[nextItem].Line = line;
            ChartItemArray[nextItem].Width = width;
            ChartItemArray[nextItem].Value(start, end);
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }
        
        /// <summary>
        /// Stores one point as both ends, with y set to NaN. DrawChartLine stretches such a line
        /// across the Y axis, and UpdateItem can later move its x.
        /// </summary>
        public virtual int CreateVerticalLine(string name, double x, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            PointF start = new PointF((float)x, float.NaN);
            return CreateLine(name, start, start, color, width, line);
        }
        
        /// <summary>
        /// Mirror of CreateVerticalLine: x is NaN, so the line spans the X axis at height y.
        /// </summary>
        public virtual int CreateHorizontalLine(string name, double y, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            PointF start = new PointF(float.NaN, (float)y);
            return CreateLine(name, start, start, color, width, line);
        }


        /// <summary>
        /// count is passed to both the constructor and Values, so only the first count entries of
        /// points become the polyline.
        /// </summary>
        public virtual int CreateLines(string name, PointF[] points, int count, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            int indx = lastItem;
            if (indx >= maxItemCount) return 0;
            if (nextItem == 0)
                nextItem = 1;
            ChartItemArray[nextItem] =new ChartItem(count, name, ChartItemType.Lines, color);
            ChartItemArray[nextItem].Line = line;
            ChartItemArray[nextItem].Width = width;
            ChartItemArray[nextItem].Values(points, count);
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }

        public virtual int CreateCurve(string name, PointF[] points, int count, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            int indx = lastItem;
            if (indx >= maxItemCount) return 0;
            if (nextItem == 0)
                nextItem = 1;
            ChartItemArray[nextItem] =new ChartItem(count, name, ChartItemType.Curve, color);
            ChartItemArray[nextItem].Line = line;
            ChartItemArray[nextItem].Width = width;
            ChartItemArray[nextItem].Values(points, count);
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }

        public virtual int CreatePoligon(string name, PointF[] points, int count, Color color, int width=2, ChartItemLine line=ChartItemLine.Normal)
        {
            int indx = lastItem;
            if (indx >= maxItemCount) return 0;
            if (nextItem == 0)
                nextItem = 1;
            ChartItemArray[nextItem] =new ChartItem(count, name, ChartItemType.Poligon, color);
            ChartItemArray[nextItem].Line = line;
            ChartItemArray[nextItem].Width = width;
            ChartItemArray[nextItem].Values(points, count);
            lastItem = nextItem;
            nextItem++;
            return lastItem;
        }
        #endregion

        /// <summary>
        /// True while OnPaint is drawing.
        /// </summary>
        private bool isPainting = false;
        public bool IsPainting { get { return isPainting; } }

        /// <summary>
        /// Draws a marker centered on the item's mapped position, with its size scaled by scaling.
        /// Disabled items and items without a name are skipped.
        /// </summary>
        public virtual void DrawChartPoint(Graphics g, ChartItem p)
        {
            if(!p.IsEnabled) return;
            if(p.Name==null)return;
          
            // Half extent of the marker. With scaling 1 and Size 7: reg 3.5 rounds to reg1 4, reg2
            // is 1, so reg becomes (8+1)/2 = 4.5 pixels each side of the center.
            float reg=(float)(scaling*p.Size/2.0);
            int reg1=(int)(reg+0.5);
            int reg2=reg1/4;
          
            reg=2*reg1+reg2;
            reg=(float)(0.5*reg);

            PointF loc = new PointF((float)X.Position(p.Start),(float)Y.Position(p.Zero));
            PointF l0=new PointF(loc.X-reg, loc.Y-reg);
            PointF l1=new PointF(loc.X+reg, loc.Y+reg);

            // Doubles to the full box width (9 pixels in the example above) for the ellipse and
            // rectangle calls, which take width and height rather than a half extent.
            reg +=reg;

            Brush br; 
            Pen p1;
            PointF[] points;
            SizeF off;

            // A NaN coordinate leaves nothing to draw, so the method returns before any brush or
            // pen is made.
            if (p.X0.Equals(double.NaN)) return;
            if (p.Y0.Equals(double.NaN)) return;

            br = new SolidBrush(p.ActiveColor);
            p1 = new Pen(p.ActiveColor);
            // Pen width is scaled but not rounded, unlike the line-drawing methods.
            p1.Width =(float)(p.Width*scaling);
            switch (p.Shape)
            {
                case ChartItemShape.FullCircle:
                    g.FillEllipse(br, l0.X, l0.Y, reg, reg);                   
                    break;
                case ChartItemShape.Circle:
                    g.DrawEllipse(p1, l0.X, l0.Y, reg, reg);
                    break;
                case ChartItemShape.FullSquare:
                    g.FillRectangle(br, l0.X, l0.Y, reg, reg);
                    break;
                case ChartItemShape.Square:
                    g.DrawRectangle(p1, l0.X, l0.Y, reg, reg);
                    break;
                // Both diamond shapes trace the same closed five-point outline: left, top, right,
                // bottom, then back to left.
                case ChartItemShape.FullDiamond:
                case ChartItemShape.Diamond:
                    points = new PointF[5];
                    points[0].X = points[4].X = l0.X;
                    points[1].X = points[3].X = loc.X;
                    points[2].X = l1.X;
                    points[0].Y = points[2].Y = points[4].Y = loc.Y;
                    points[1].Y = l0.Y;
                    points[3].Y = l1.Y;
                    g.DrawLines(p1, points);
                    break;
                case ChartItemShape.Xcross:
                    g.DrawLine(p1, l0.X, l0.Y, l1.X, l1.Y);
                    g.DrawLine(p1, l0.X, l1.Y, l1.X, l0.Y);
                    break;
                // The arms are pushed out by one pen width on each side, so a thick cross reaches
                // past the marker box.
                case ChartItemShape.Cross:
                    off = new SizeF(p1.Width, p1.Width);
                    l0-=off;
                    l1+=off;
                    g.DrawLine(p1, l0.X, loc.Y, l1.X, loc.Y);
                    g.DrawLine(p1, loc.X, l0.Y, loc.X, l1.Y);
                    break;
                // Apex at the top edge of the marker box and base along the bottom, in screen
                // coordinates.
                case ChartItemShape.Triangle:
                    g.DrawLine(p1, l0.X, l1.Y, loc.X, l0.Y);
                    g.DrawLine(p1, loc.X, l0.Y, l1.X, l1.Y);
                    g.DrawLine(p1, l1.X, l1.Y, l0.X, l1.Y);
                    break;
                // Apex at the bottom edge and base along the top edge, in screen coordinates.
                case ChartItemShape.UpTriangle:
                    g.DrawLine(p1, l0.X, l0.Y, loc.X, l1.Y);
                    g.DrawLine(p1, loc.X, l1.Y, l1.X, l0.Y);
                    g.DrawLine(p1, l1.X, l0.Y, l0.X, l0.Y);
                    break;
                default: break;
            }
        }

        /// <summary>
        /// Draws an item's text at its mapped X0/Y0 anchor, in one of two forms. Shape Circle gives
        /// bold text centered in a filled, bordered ellipse; any other shape gives text with an
        /// optional rectangle behind it. X1 and Y1 give the box size, and a value of 0.5 or less
        /// means the box is measured from the text.
        /// </summary>
        public virtual void DrawChartText(Graphics g, ChartItem p)
        {
            if(!p.IsEnabled) return;
            if(p.Name==null)return;
            
            float fontsize;
            float width,height;  
            FontStyle bold =FontStyle.Regular;

            // Font size is Size times scaling, rounded. For example, Size 7 at scaling 1.2 gives
            // (int)-free 8.9, which the font takes as 8.9 points. A Size of 0 falls back to 8.
            if(p.Size!=0)fontsize=(float)(scaling * p.Size+0.5);
            else fontsize=8;
            if(p.Shape==ChartItemShape.Circle)bold=FontStyle.Bold;
            Font font = new Font("Arial",fontsize,bold);

            width = (float)p.X1;
            height = (float)p.Y1;
            SizeF size = new SizeF(width, height);
            SizeF off = new SizeF();

            PointF loc = new PointF((float)X.Position(p.X0),(float)Y.Position(p.Y0)); 
            Brush fillcolor = new SolidBrush(p.FillColor);
            Pen bordercolor = new Pen(p.BorderColor);
            bordercolor.Width=1;

            if(p.Shape==ChartItemShape.Circle)
            {
                // Without a given size, the ellipse diameter is the diagonal of a measured "A".
                // For example, a 10 by 13 pixel measurement gives about 16.4, which is wide enough
                // to enclose one character.
                if(width<=0+0.5 || height<=0+0.5)
                    {
                    size = g.MeasureString("A", font, 100);
                    width = (float)Math.Sqrt(size.Height*size.Height+size.Width*size.Width);
                    height = width;
                    }
                PointF loc2 = new PointF();
                // Only the anchor is truncated to whole pixels before the ellipse is centered on
                // it.
                loc2.X =(int) loc.X - width/2f;
                loc2.Y =(int) loc.Y - height/2f;
                if(p.Width>0)
                    {
                    bordercolor.Width=(int)(p.Width*scaling);
                    }
                g.FillEllipse(fillcolor, loc2.X, loc2.Y, width, height);
                g.DrawEllipse(bordercolor, loc2.X, loc2.Y, width, height);
                // The text is measured separately and centered on the anchor, independent of the
                // ellipse size.
                size = g.MeasureString(p.Text, font, 100);
                loc2.X =loc.X-size.Width/2f;
                loc2.Y =loc.Y-size.Height/2f;
                fillcolor = new SolidBrush(p.ActiveColor);
                g.DrawString(p.Text, font, fillcolor, loc2);
                return;
            }

            // The box size is measured from the text itself when none was stored.
            if(width<=0+0.5 || height<=0+0.5)
            {
                size = g.MeasureString(p.Text, font, 100);
            }
            // A border grows the box by its width on every side, and the text offset below grows
            // to match.
            if(p.Width>0)
                {
                bordercolor.Width=(float)(p.Width*scaling);
                size.Height +=2*bordercolor.Width;
                size.Width +=2*bordercolor.Width;
                }
            // Left mode shifts the box left and up by its full size, so its bottom-right corner
            // sits on the anchor. The offset gains one space width, which keeps the text indented
            // inside the box.
            if(p.Mode==ChartItemMode.Left)
                {
                loc-=size;
                off = g.MeasureString(" ", font, 100);
                off.Height=0;
                }
            if(p.Width>0)
                {
                off.Width += bordercolor.Width;
                off.Height += bordercolor.Width;
                }

            // Only the Rectangle shape paints the box. Other shapes get just the text, drawn at
            // the same offset.
            if(p.Shape==ChartItemShape.Rectangle)
            {
                g.FillRectangle(fillcolor, loc.X, loc.Y, size.Width, size.Height);
                g.DrawRectangle(bordercolor, loc.X, loc.Y, size.Width, size.Height);
            }
            // Applies the space and border offsets so the text lands inside the drawn box.
            loc +=off;
            fillcolor = new SolidBrush(p.ActiveColor);
            g.DrawString(p.Text, font, fillcolor,loc);
        }

        /// <summary>
        /// Fills a triangular head whose tip is p1, pointing along p0 to p1. Size is scaled by 1.35
        /// times scaling. The test factor sets the shortest segment that still gets a head, and 0
        /// turns that check off.
        /// </summary>
        public virtual void DrawArrow(Graphics g, PointF p0, PointF p1, double size, Color c, double test=1)
        {
            PointF[] points=new PointF[3];
            double dx = p1.X - p0.X;
            double dy = p1.Y - p0.Y;
            double length = Math.Sqrt(dx*dx+dy*dy);
            size= 1.35*size*scaling+0.5;
            // For example, Size 5 at scaling 1 scales to 7.25, so any segment shorter than 7.25
            // times 1.5 times test (10.875 for test 1) gets no arrow.
            if (length < size * test *1.5)
                return;
            // The scaled size becomes a whole-number half width: (int)7.25 is 7, plus 1, halved
            // gives 4.
            size=(int)(0.5*( (int)size+1));
            dx *=size/length;
            dy *=size/length;
            points[0]=p1;
            // dx and dy now have length size. The base corners sit 3 units back from the tip and 1
            // unit to either side, so the head in the example is 12 pixels long and 8 pixels wide.
            points[1].X=(float)(p1.X-3*dx+dy);
            points[2].X=(float)(p1.X-3*dx-dy);
            points[1].Y=(float)(p1.Y-3*dy-dx);
            points[2].Y=(float)(p1.Y-3*dy+dx);

            Brush br=new SolidBrush(c);
            g.FillPolygon(br,points);
        }

        /// <summary>
        /// Draws a single line with a pen rounded to whole pixels and a dot or dash pattern taken
        /// from the Line mode. It then adds an end arrow at p1, or a mid-line arrow, depending on
        /// the mode.
        /// </summary>
        public virtual void DrawChartLine(Graphics g, ChartItem line)
        {
            if(!line.IsEnabled) return;
            if(line.Name==null)return;

            Pen p = new Pen(line.ActiveColor);
            p.Width =(int)(line.Width*scaling+0.5);
            if(line.Line==ChartItemLine.Dot || line.Line==ChartItemLine.DotArrow || line.Line==ChartItemLine.DotEndArrow)p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dot;
            else if(line.Line==ChartItemLine.Dash || line.Line==ChartItemLine.DashArrow || line.Line==ChartItemLine.DashEndArrow)p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;

            PointF p0 = new PointF((float)X.Position(line.Start),(float)Y.Position(line.Zero));
            PointF p1 = new PointF((float)X.Position(line.Delta),(float)Y.Position(line.Gain));

            // When both ends map to NaN x at the same y, as a horizontal line from
            // CreateHorizontalLine does when the axis mapping carries NaN through, the line is
            // drawn across the whole X axis from X.Origin to X.Last. The vertical case works the
            // same way on Y.
            if (p0.X.Equals(float.NaN) && p1.X.Equals(float.NaN) && p0.Y==p1.Y)
            {
                p0.X = X.Origin;
                p1.X = X.Last;
            }
            else if (p0.Y.Equals(float.NaN) && p1.Y.Equals(float.NaN) && p0.X==p1.X)
            {
                p0.Y = Y.Origin;
                p1.Y = Y.Last;
            }
            g.DrawLine(p, p0.X, p0.Y, p1.X, p1.Y);
            // End-arrow modes put the head at p1 and return, so a line never gets both kinds of
            // arrow.
            if (line.Line==ChartItemLine.EndArrow || line.Line==ChartItemLine.DotEndArrow || line.Line==ChartItemLine.DashEndArrow)
            {
                DrawArrow(g,p0,p1,line.Size,line.ActiveColor,1);
                return;
            }

            if (line.Line==ChartItemLine.Arrow || line.Line==ChartItemLine.DotArrow || line.Line==ChartItemLine.DashArrow)
            {
                double size= 1.35*line.Size*scaling+0.5;
                int h = (int)(0.5*((int)size+1));                
                PointF[] points = new PointF[3];

                // Horizontal and vertical lines get a head built here, centered on the midpoint.
                // It is drawn only when the line is longer than three scaled sizes.
                if (p0.Y == p1.Y)
                {
                    if (Math.Abs(p0.X - p1.X) > 3 * size)
                    {
                        int x = 1;
                        if (p0.X > p1.X)
                            x =-1;
                        points[0].Y = p0.Y;
                        points[1].Y = p0.Y + h;
                        points[2].Y = p0.Y - h;
                        // x carries the direction. For a line from 0 to 100 with h 4, the base
                        // sits at 46 and the tip at 58, pointing toward p1.
                        points[1].X = points[2].X = (p0.X + p1.X) / 2 - x * h;
                        points[0].X = points[1].X + 3 * x * h;
                    }
                }
                else
                {
                    if (p0.X == p1.X)
                    {
                        if (Math.Abs(p0.Y - p1.Y) > 3 * size)
                        {
                            int x =1;
                            if (p0.Y > p1.Y)
                                x =-1;
                            points[0].X = p0.X;
                            points[1].X = p0.X + h;
                            points[2].X = p0.X - h;
                            points[1].Y = points[2].Y = (p0.Y + p1.Y) / 2 - x * h;
                            points[0].Y = points[1].Y + 3 * x * h;
                        }
                    }
                    else
                    {
                            // For a slanted line, p1 is moved to 0.5+factor of the way along, so
                            // DrawArrow puts the tip just past the midpoint. For example, Size 5
                            // on a 100-pixel line gives factor 0.0675 and a tip at 56.75 percent.
                            // A factor of 0.25 or more means the line is too short, and no head is
                            // drawn.
                            double length = Distance(p0,p1);                            
                            double factor = 1.35*line.Size*scaling/length;
                            if(factor<0.25)
                            {
                                p1.X=(float)( p0.X +(p1.X-p0.X)* (0.5+factor));
                                p1.Y=(float)( p0.Y +(p1.Y-p0.Y)* (0.5+factor));
                                this.DrawArrow(g,p0,p1,line.Size,line.ActiveColor,1);
                            }
                        return;
                    }
                }
                Brush br;
                br = new SolidBrush(line.ActiveColor);
                g.FillPolygon(br, points);
            }
        }

        /// <summary>
        /// Draws the item's data points as a connected polyline in data-to-pixel order, using the
        /// same pen rules as DrawChartLine but with no arrows.
        /// </summary>
        public virtual void DrawChartLines(Graphics g, ChartItem lines)
        {
            if(!lines.IsEnabled) return;
            if(lines.Name==null)return;

            Pen p = new Pen(lines.ActiveColor);
            p.Width =(int)(lines.Width*scaling+0.5);
            if(lines.Line==ChartItemLine.Dot || lines.Line==ChartItemLine.DotArrow || lines.Line==ChartItemLine.DotEndArrow)p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dot;
            else if(lines.Line==ChartItemLine.Dash || lines.Line==ChartItemLine.DashArrow || lines.Line==ChartItemLine.DashEndArrow)p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;

            PointF[] points=new PointF[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                points[i] = Position(lines.data[i]);
            }
            g.DrawLines(p, points);
        }

        /// <summary>
        /// Fills the polygon first and then strokes its outline, so the border lies on top. The
        /// check uses Color equality, so only Color.Transparent itself skips a pass, not every
        /// zero-alpha color.
        /// </summary>
        public virtual void DrawChartPoligon(Graphics g, ChartItem lines)
        {
            if(!lines.IsEnabled) return;
            if(lines.Name==null)return;

            PointF[] points=new PointF[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                points[i] = Position(lines.data[i]);
            }
            if (lines.FillColor != Color.Transparent)
            {
                Brush br;
                br = new SolidBrush(lines.FillColor);
                g.FillPolygon(br, points);
            }
            if (lines.BorderColor != Color.Transparent)
            {
                Pen p = new Pen(lines.BorderColor);
                p.Width = (int)(lines.Width * scaling+0.5);
                if (lines.Line == ChartItemLine.Dot || lines.Line == ChartItemLine.DotArrow || lines.Line == ChartItemLine.DotEndArrow) p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dot;
                else if (lines.Line == ChartItemLine.Dash || lines.Line == ChartItemLine.DashArrow || lines.Line == ChartItemLine.DashEndArrow) p.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;

                g.DrawPolygon(p, points);
            }
        }

        /// <summary>
        /// Straight-line pixel distance between two points.
        /// </summary>
        private double Distance(PointF p1, PointF p2)
        {
            double x = p1.X - p2.X ;
            double y = p1.Y - p2.Y ;
            x=x*x+y*y;
            return Math.Sqrt(x);
        }

        /// <summary>
        /// Draws a smooth cardinal spline through the mapped points. Arrow heads are placed on the
        /// straight segments between mapped data points, not on the spline.
        /// </summary>
        public virtual void DrawChartCurve(Graphics g, ChartItem lines)
        {
            if(!lines.IsEnabled) return;
            if(lines.Name==null)return;

            Pen p = new Pen(lines.ActiveColor);
            p.Width =(int)( lines.Width*scaling+0.5);
            if(lines.Line==ChartItemLine.Dot || lines.Line==ChartItemLine.DotArrow || lines.Line==ChartItemLine.DotEndArrow) p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dot;
            else if(lines.Line==ChartItemLine.Dash || lines.Line==ChartItemLine.DashArrow || lines.Line==ChartItemLine.DashEndArrow)p.DashStyle=System.Drawing.Drawing2D.DashStyle.Dash;

            PointF[] points=new PointF[lines.Count];
            for (int i = 0; i < lines.Count; i++)
            {
                points[i] = Position(lines.data[i]);            
            }
            g.DrawCurve(p, points);
            // The end arrow sits on the last segment. It is drawn only when that segment is at
            // least 1 pixel long and k, the arrow length in segments, is under half the segment
            // count. Test 0 turns off DrawArrow's own length check.
            if (lines.Line==ChartItemLine.EndArrow || lines.Line==ChartItemLine.DotEndArrow || lines.Line==ChartItemLine.DashEndArrow)
            {
                int i = lines.Count-1;
                if (i>0)
                {
                    double length=Distance(points[i-1],points[i]);
                    if(length<1) return;
                    // For example, with 11 points (i 10), Size 5, scaling 1 and an 8-pixel last
                    // segment, k is (int)(1.25+0.5) = 1. That is under 10/2 = 5, so the arrow is
                    // drawn.
                    int k = (int)(2*lines.Size*scaling/length+0.5);
                    if (k < i/2)
                    {
                        this.DrawArrow(g,points[i-1],points[i],lines.Size,lines.ActiveColor,0);                        
                    }
                }
                return;
            }

            if (lines.Line==ChartItemLine.Arrow || lines.Line==ChartItemLine.DotArrow || lines.Line==ChartItemLine.DashArrow)
            {
                // The mid arrow starts from the middle point i and is pushed k/2 segments forward,
                // where k is how many segments the head spans. For example, 20 points with 4-pixel
                // segments and Size 5 give i 10 and k 3, so the head is drawn on segment 10 to 11.
                int i= lines.Count/2;
                if (i>0)
                {
                    double length=Distance(points[i-1],points[i]);
                    if(length<1) return;
                    int k = (int)(2*lines.Size*scaling/length+1);
                    if (k < i-1)
                    {
                        this.DrawArrow(g,points[i+k/2-1],points[i+k/2],lines.Size,lines.ActiveColor,0);
                    }
                }
            }
        }

        #region Mouse

        /// <summary>
        /// Forces a repaint on resize, because all scaling is recomputed inside OnPaint.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            this.Invalidate();
        }

		/// <summary>
		/// Chart-level mouse events. Their arguments are ChartEventArgs carrying data coordinates,
		/// although the declared delegate type is EventHandler.
		/// </summary>
		public event EventHandler ChartMouseDblClick;
		public event EventHandler ChartMouseClick;
        public event EventHandler ChartMouseUp;
        public event EventHandler ChartMouseDown;
        public event EventHandler ChartMouseMove;
        public event EventHandler ChartMouseEnter;
        public event EventHandler ChartMouseLeave;
        public event EventHandler ChartMouseDrag;
        
        /// <summary>
        /// Copies button, click count, wheel delta and pixel location from the mouse event, and
        /// adds the position converted to data values. Values returns the same pair as a float
        /// PointF.
        /// </summary>
        public class ChartEventArgs : EventArgs
        {
            public double X{get; set;}
            public double Y{get; set;}
            public PointF Values
            {
                get{ PointF p=new PointF(); p.X=(float)X; p.Y=(float)Y; return p;}
            }
            public Point Location{get{return location;}set{location=value;}}
            public MouseButtons Button{get;set;}
            public int Clicks{get;set;}
            public int Delta{get;set;}
            protected Point location=new Point();
            public ChartEventArgs(System.Windows.Forms.MouseEventArgs e,double x, double y)
			{
                Button = e.Button;
                Clicks = e.Clicks;
                location = e.Location;
                Delta = e.Delta;
                X=x;Y=y;
            }
        }        
        /// <summary>
        /// Remembers whether the last checked mouse position was inside the frame, so that enter
        /// and leave events fire only on transitions.
        /// </summary>
        protected bool IsMouseInFrame { get; set; }
        protected bool TrackMouseMove { get; set; }
        /// <summary>
        /// When set, the right button is ignored by the click, double-click, up and down handlers;
        /// mouse move is not affected.
        /// </summary>
        protected bool DisableRightButton { get; set; }

		/// <summary>
		/// Each OnChart... method raises its event only when at least one handler is attached.
		/// </summary>
		protected virtual void OnChartMouseClick(ChartEventArgs ce)
		{
            if (ChartMouseClick!= null)
			{
				ChartMouseClick(this, ce);
			}
        }

        protected virtual void OnChartMouseDblClick(ChartEventArgs ce)
		{
			if (ChartMouseDblClick!= null)
			{
				ChartMouseDblClick(this, ce);
			}
		}
        
        protected virtual void OnChartMouseUp(ChartEventArgs ce)
		{
            if (ChartMouseUp!= null)
			{
                ChartMouseUp(this, ce);
			}
        }

        protected virtual void OnChartMouseDown(ChartEventArgs ce)
		{
            if (ChartMouseDown != null)
			{
                ChartMouseDown(this, ce);
			}
        }
        protected virtual void OnChartMouseMove(ChartEventArgs ce)
        {
            if (ChartMouseMove != null)
            {
                ChartMouseMove(this, ce);
            }
        }
        protected virtual void OnChartMouseDrag(ChartEventArgs ce)
        {
            if (ChartMouseDrag != null)
            {
                ChartMouseDrag(this, ce);
            }
        }

        protected virtual void OnChartMouseEnter(ChartEventArgs ce)
        {
            if (ChartMouseEnter != null)
            {
                ChartMouseEnter(this, ce);
            }
        }

        protected virtual void OnChartMouseLeave(ChartEventArgs ce)
        {
            if (ChartMouseLeave != null)
            {
                ChartMouseLeave(this, ce);
            }
        }

        /// <summary>
        /// Tests the point against the frame from the last paint. It raises ChartMouseEnter on the
        /// first point inside and ChartMouseLeave on the first point outside after being inside,
        /// and returns whether the point is inside now.
        /// </summary>
        public bool CheckMousePosition(System.Windows.Forms.MouseEventArgs e)
        {
            if (frame.Contains(e.Location))
            {
                if (!IsMouseInFrame)
                {
                    IsMouseInFrame = true;
                    ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                    OnChartMouseEnter(ae);
                }
                return true;
            }
            else if (IsMouseInFrame)
            {
                IsMouseInFrame = false;
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseLeave(ae);
            }
            return false;
        }
        /// <summary>
        /// Raises ChartMouseClick only for clicks inside the frame. The check also updates the
        /// enter and leave state.
        /// </summary>
        protected override void OnMouseClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseClick(e);
            if (DisableRightButton && e.Button==MouseButtons.Right) return;
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseClick(ae);
            }
         }
        
        protected override void OnMouseDoubleClick(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            if (DisableRightButton && e.Button==MouseButtons.Right) return;
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseDblClick(ae);
            }
        }
 		/// <summary>
 		/// Unlike the other handlers, mouse-up raises its event wherever the pointer is, so its
 		/// data values may lie outside the axis range.
 		/// </summary>
 		protected override void OnMouseUp(System.Windows.Forms.MouseEventArgs e)
 		{
			base.OnMouseUp(e);
            if (DisableRightButton && e.Button==MouseButtons.Right) return;
            ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
            OnChartMouseUp(ae);
        }
 		/// <summary>
 		/// Mouse-down fires only inside the frame.
 		/// </summary>
 		protected override void OnMouseDown(System.Windows.Forms.MouseEventArgs e)
 		{
			base.OnMouseDown(e);
            if (DisableRightButton && e.Button==MouseButtons.Right) return;
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseDown(ae);
            }

        }

        /// <summary>
        /// Raises ChartMouseDrag for positions inside the frame. It is a plain protected method
        /// rather than a control override, so a derived class has to call it.
        /// </summary>
        protected void OnMouseDrag(System.Windows.Forms.MouseEventArgs e)
        {
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseDrag(ae);
            }
        }
        
        /// <summary>
        /// Every move passes through CheckMousePosition, which is where the enter and leave
        /// transitions are detected. ChartMouseMove then fires only inside the frame.
        /// </summary>
        protected override void OnMouseMove(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseMove(ae);
            }
        }

        /// <summary>
        /// Overload taking MouseEventArgs, separate from the Control handler that takes EventArgs.
        /// It passes e to the base mouse-move handler and raises ChartMouseEnter when the point is
        /// inside the frame.
        /// </summary>
        protected virtual void OnMouseEnter(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseEnter(ae);
            }
        }

        /// <summary>
        /// Overload taking MouseEventArgs. It passes e to the base mouse-move handler and raises
        /// ChartMouseLeave only when the point is inside the frame.
        /// </summary>
        protected virtual void OnMouseLeave(System.Windows.Forms.MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (CheckMousePosition(e))
            {
                ChartEventArgs ae = new ChartEventArgs(e, X.Value(e.X), Y.Value(e.Y));
                OnChartMouseLeave(ae);
            }
        }
        #endregion

        #region DRAW
        /// <summary>
        /// Repaints everything from scratch in a fixed order: white background, layout from the
        /// client size, axis setup, grid, axis labels, frame, caption, then items in slot order, so
        /// later items cover earlier ones.
        /// </summary>
        protected override void OnPaint(PaintEventArgs pe)
        {
            base.OnPaint(pe);
            Graphics g = pe.Graphics;
            isPainting = true;

            Rectangle rectangle = this.ClientRectangle;
            g.FillRectangle(new System.Drawing.SolidBrush(Color.White), rectangle);

            // For example, an 800x600 client with a fullSize of 400x300 gives scale 2 in both
            // directions and a scaling of 2.
            scale.X = (float)(rectangle.Width / fullSize.Width);
            scale.Y = (float)(rectangle.Height / fullSize.Height);
            scaling = (float)Math.Sqrt(scale.X * scale.Y);
            // The fullSize factors cancel, so the frame is frameSize times the client size:
            // 0.8x0.7 of 800x600 gives 640x420 pixels.
            size.Width = scale.X * frameSize.Width * fullSize.Width;
            size.Height = scale.Y * frameSize.Height * fullSize.Height;

            // The origin is the frame's bottom-left corner, with y measured up from the client
            // bottom. A frameStart of 0.1x0.15 gives (80, 510), and the top edge, position.Y, is
            // then 90.
            position.X = origin.X = (float)(scale.X * frameStart.Width * fullSize.Width);
            origin.Y = (float)(rectangle.Height - scale.Y * frameStart.Height * fullSize.Height);
            position.Y = origin.Y - size.Height;

            X.Origin = (int)origin.X;
            Y.Origin = (int)origin.Y;
            X.Length = (int)size.Width;
            // The Y length is negative because screen y grows downward while data values grow
            // upward.
            Y.Length = (int)(-size.Height);
            position.Y = origin.Y - size.Height;

            int textsizei = (int)(textFontSize * scaling);
            int axissizei = (int)(axisFontSize * scaling);

            Pen p1 = new Pen(Color.Black);
            PointF p = new PointF();
            PointF q = new PointF();

            p1.Color = GridColor;
            // Vertical grid lines run from data y 0 to Y.Limit at each X grid step from Start, for
            // Count+1 lines. An axis whose Mode is 0 gets no grid lines.
            p.Y = (float)Y.Position(0);
            q.Y = (float)Y.Position(Y.Limit);
            for (int i = 0; i <= X.Count; i++)
            {
                if (X.Mode != 0)
                {
                    p.X = q.X = (float)X.Position(X.Start + i * X.Grid);
                    g.DrawLine(p1, p, q);
                }
            }
            // Horizontal grid lines span the frame width in pixels.
            p.X = X.Origin;
            q.X = X.Origin + X.Length;
            for (int i = 0; i <= Y.Count; i++)
            {
                if (Y.Mode != 0)
                {
                    p.Y = q.Y = (float)Y.Position(Y.Start + i*Y.Grid);
                    g.DrawLine(p1, p, q);
                }
            }

            p1.Width = (float)(Settings.Default.GridLineWidth * scaling);
            p1.Color = GridColor;
            // The mouse hit-test rectangle is rebuilt here on every paint, from the X start and
            // the Y limit (the top edge).
            frame.X = (int)X.Position(X.Start);
            frame.Y = (int)Y.Position(Y.Limit);
            frame.Width = (int)(X.Range * X.Ratio);
            frame.Height = -(int)(Y.Range * Y.Ratio);

            Font font = new Font("Arial",axissizei);
            SizeF textSize;

            // X labels are drawn only when Count labels as wide as the label at X.Limit fit in the
            // axis length. For example, 10 labels of 30 pixels need more than 300 pixels. Each
            // label shows the value times Scale, formatted with the Number format string and
            // followed by the Format suffix.
            if (X.Enable && X.Number!=null && X.Format!=null)
            {
                double number = X.Limit*X.Scale;
                String s = number.ToString(X.Number)+X.Format;
                textSize = g.MeasureString(s, font, 100);
                PointF labelpos=new PointF(0,(float)(Y.Origin+0.25*textSize.Height));
                Brush fontcolor= new SolidBrush(AxisColor);
                // Each label is centered under its grid position and sits a quarter of the text
                // height below the axis.
                if(X.Count*textSize.Width<X.Length)
                {
                    for(int i=X.Count;i>=0;i--)
                    {
                        number = X.Start + i*X.Grid;
                        labelpos.X = (float)X.Position(number);
                        number *= X.Scale;
                        s = number.ToString(X.Number)+X.Format;
                        textSize = g.MeasureString(s, font, 100);
                        labelpos.X -= (float)(0.5*textSize.Width);
                        g.DrawString(s,font,fontcolor,labelpos);
                    }
                }
            }
            // Y labels share one left column at 1.25 widths of the limit label to the left of the
            // origin, are vertically centered on their grid lines, and are drawn only when that
            // label fits in the left margin.
            if (Y.Enable && Y.Number!=null && Y.Format!=null)
            {
                double number = Y.Limit*Y.Scale;
                String s = number.ToString(Y.Number)+Y.Format;
                textSize = g.MeasureString(s, font, 100);
                PointF labelpos=new PointF((float)(X.Origin-1.25*textSize.Width),0);
                Brush fontcolor= new SolidBrush(AxisColor);
                if(textSize.Width<X.Origin)
                {
                    for(int i=Y.Count;i>=0;i--)
                    {
                        number = Y.Start + i*Y.Grid;
                        labelpos.Y = (float)Y.Position(number);
                        number *= Y.Scale;
                        s = number.ToString(Y.Number)+Y.Format;
                        textSize = g.MeasureString(s, font, 100);
                        labelpos.Y -= (float)(0.5*textSize.Height);
                        g.DrawString(s,font,fontcolor,labelpos);
                    }
                }
            }

            // The frame outline is drawn after the grid so that it covers the outermost grid
            // lines.
            p1.Width = (float)(Settings.Default.FrameLineWidth * scaling);
            p1.Color = FrameColor;
            g.DrawRectangle(p1, (float)X.Position(X.Start),(float)Y.Position(Y.Limit),(float)(X.Range * X.Ratio),(float)(-Y.Range * Y.Ratio));

            // With no items created, the chart shows the control name in red at the frame's
            // top-left and stops there.
            int indx = lastItem;
            if (indx == 0)
            {
                font =new Font("Arial",textsizei);
                g.DrawString(this.Name, font, Brushes.Red, position); 
                return;
            }

            // The caption sits at the frame's top edge and is right-aligned to the frame's right
            // edge, at X.Origin + X.Length minus the text width.
            if (chartText != null && chartText!="")
            {
                font=new Font("Arial",textsizei);
                textSize=g.MeasureString(chartText,font,100);
                PointF point=new PointF();
                point.Y = Y.Origin+Y.Length;
                point.X = X.Origin+X.Length-textSize.Width;
                Brush fontcolor= new SolidBrush(textColor);
                g.DrawString(chartText,font,fontcolor,point);
            }

            // Slots are visited in creation order, and each enabled one is sent to the draw method
            // for its type. Types without a case are skipped.
            for (int i = 0; i <= indx; i++)
            {
                if (ChartItemArray[i].IsEnabled)
                {
                    switch (ChartItemArray[i].Type)
                    {
                        case ChartItemType.Text:
                            this.DrawChartText(g, ChartItemArray[i]);
                            break;
                        case ChartItemType.Point:
                            this.DrawChartPoint(g, ChartItemArray[i]);
                            break;
                        case ChartItemType.Line:
                            this.DrawChartLine(g, ChartItemArray[i]);
                            break;
                        case ChartItemType.Lines:
                            this.DrawChartLines(g, ChartItemArray[i]);
                            break;
                        case ChartItemType.Curve:
                            this.DrawChartCurve(g, ChartItemArray[i]);
                            break;
                        case ChartItemType.Poligon:
                            this.DrawChartPoligon(g, ChartItemArray[i]);
                            break;
                        default: break;
                    }
                }
            }
            isPainting = false;
        }
        #endregion

        /// <summary>
        /// Releases the component container, when one exists, before the base picture box is
        /// disposed.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Gives the control an initial 800x800 pixel size, with layout suspended so the change
        /// applies once.
        /// </summary>
        private void InitializeComponent()
        {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // ChartBox
            // 
            this.Size = new System.Drawing.Size(800, 800);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
