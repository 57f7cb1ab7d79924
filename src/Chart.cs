/*
 * Holds three value types for a WinForms chart: Axis maps logical values to pixel positions,
 * ChartItem holds one plotted series' style, colors and data, and PointC wraps PointF with
 * arithmetic. Axis keeps derived fields (limit, grid, ratio) in step by recomputing them inside
 * the setters of the fields they depend on. ChartItem stores up to four X/Y control values in two
 * fixed arrays that several properties share, plus a separate PointF array filled by the Values
 * methods. Colors come either from per-item setters or from a static 22-entry table whose alpha is
 * masked to give fainter variants.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace GraphTest
{
    /// <summary>
    /// A value type, so copies are independent: a setter called on a copy (for example one returned
    /// by a property) does not change the original's derived fields.
    /// </summary>
    public struct Axis
    {
        private double start;       // start value of control
        private double range;       // range of control
        private double limit;       // upper limit of axis scale
        private double grid;        // increment for each major grid
        private int count;          // number of grids along axis

        private int mode;           // mode of each axis (linear, log2, log10, ln)
        private string unit;        // 軸の単位文字列
        private string name;        // 軸の見出し文字列
        private bool enable;       // make scale visible

        private string number;      // make number visible
        private string format;      // format string for scaling number
        private string label;       // fixed label string for scale

        private int origin;         // origin in pixel
        private int length;        // lenth in pixel
        /// <summary>
        /// Derived as length / range by CheckRatio; it stays zero in a default-constructed Axis, so
        /// Value divides by zero there and yields infinity or NaN.
        /// </summary>
        private double ratio;       // value => pixel coefficient
        private double scale;       // tempolary: free scale factor

        /// <summary>
        /// Recomputes limit and grid after start, range or count changes. A negative range is
        /// clamped to zero first, so limit equals start. A count of zero or less makes grid the
        /// whole range instead of dividing by it; for example range 50 with count 5 gives grid 10.
        /// </summary>
        private void CheckRange()
        {
            if (range < 0.0)
            {
                range = 0.0;
            }
            limit = start + range;
            if (count > 0)
            {
                grid = range / count;
            }
            else
            {
                grid = range;
            }
        }
        /// <summary>
        /// Skips the update when length or range is zero, leaving the previous ratio in place
        /// instead of storing an infinite one. The division is floating-point because range is
        /// double, so length 100 and range 30 give about 3.333, not 3.
        /// </summary>
        private void CheckRatio()
        {
            if (length != 0 && range != 0.0)
            {
                ratio = length / range;
            }
        }
        /// <summary>
        /// 軸の見出し文字列
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// 軸の単位文字列
        /// </summary>
        public string Unit
        {
            get { return unit; }
            set { unit = value; }
        }
        /// <summary>
        /// スケール表示の有無
        /// </summary>
        public bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }
        /// <summary>
        /// 数値表示の有無
        /// </summary>
        public string Number
        {
            get { return number; }
            set { number = value; }
        }
        public string Format
        {
            get { return format; }
            set { format = value; }
        }
        public string Label
        {
            get { return label; }
            set { label = value; }
        }
        /// <summary>
        /// 軸の始点［論理値］
        /// </summary>
        public double Start
        {
            get { return start; }
            // Only CheckRange runs here because ratio depends on length and range, not on start.
            set { start = value; CheckRange(); }
        }
        /// <summary>
        /// 軸の長さ［論理値］
        /// </summary>
        public double Range
        {
            get { return range; }
            // CheckRange runs before CheckRatio so the ratio is built from the clamped range; a
            // negative value becomes 0 and the old ratio is kept.
            set { range = value; CheckRange(); CheckRatio(); }
        }
        /// <summary>
        /// メジャー目盛りの分割数
        /// </summary>
        public int Count
        {
            get { return count; }
            // Changing the count only reshapes grid; the pixel ratio is unaffected.
            set { count = value; CheckRange(); }
        }
        /// <summary>
        /// スケール調整係数
        /// </summary>
        public double Scale
        {
            get { return scale; }
            set { scale = value; CheckRatio(); }
        }
        /// <summary>
        /// 軸の終点［論理値］
        /// </summary>
        public double Limit
        {
            get { return limit; }
        }
        /// <summary>
        /// メジャー目盛りのステップ
        /// </summary>
        public double Grid
        {
            get { return grid; }
        }
        /// <summary>
        /// 軸のモード
        /// </summary>
        public int Mode
        {
            get { return mode; }
            set { mode = value; }
        }
        /// <summary>
        /// 軸方向のスケール幅［ピクセル単位］
        /// </summary>
        public int Length
        {
            get { return length; }
            // For example range 50 with length 200 gives ratio 4 pixels per unit.
            set { length = value; CheckRatio(); }
        }
        /// <summary>
        /// 軸方向の原点の位置［ピクセル単位］
        /// </summary>
        public int Origin
        {
            get { return origin; }
            set { origin = value; CheckRatio(); }
        }
        /// <summary>
        /// 軸方向の終端位置［ピクセル単位］
        /// </summary>
        public int Last
        {
            // Pixel position of the far end of the axis, derived on each read rather than stored.
            get { return origin + length; }
        }
        /// <summary>
        /// 画素/論理値のスケール係数
        /// </summary>
        public double Ratio
        {
            get { return ratio; }
        }
        /// <summary>
        /// 軸の初期化
        /// </summary>
        /// <param name="s">Start</param>
        /// <param name="r">Range</param>
        /// <param name="n">Grid Count</param>
        public Axis(double s, double r, int n)
        {
            // Sets every field directly without the range checks, so a negative r is kept and n of
            // zero gives an infinite or NaN grid, not an exception. Example: (0, 50, 5) gives
            // limit 50, grid 10 and, with the default length 100, ratio 2.
            start = s;
            range = r;
            limit = s + r;
            count = n;
            grid = r / n;

            mode = 1;
            name = null;
            unit = null;
            label = null;
            enable = true;
            number = null;
            format = null;

            origin = 0;
            length = 100;
            ratio = length / range;
            scale = 1.0;
        }
        /// <summary>
        /// Same as the three-argument constructor with the grid count fixed at 10; r of zero gives
        /// an infinite ratio because CheckRatio is not used here.
        /// </summary>
        public Axis(double s, double r)
        {
            start = s;
            range = r;
            limit = s + r;
            count = 10;
            grid = r / 10;

            mode = 1;
            name = null;
            unit = null;
            label = null;
            enable = true;
            number = null;
            format = null;

            origin = 0;
            length = 100;
            ratio = length / range;
            scale = 1.0;
        }
        /// <summary>
        /// 論理値をピクセル単位に変換
        /// </summary>
        /// <param name="value">論理値</param>
        /// <returns>ピクセル座標値</returns>
        public double Position(double value)
        {
            // Scales the value by ratio and offsets by origin; start is not subtracted, so the
            // value is measured from zero. With origin 0 and ratio 2, value 10 maps to pixel 20.
            return origin + (value * ratio);
        }
        public double Value(int position)
        {
            // Inverse of Position: with origin 0 and ratio 2, pixel 20 returns 10. The int
            // overload still divides in double because ratio is double.
            return ((position - origin) / ratio);
        }
        public double Value(double position)
        {
            return ((position - origin) / ratio);
        }
    }

    /// <summary>
    /// Describes one chart series: display style, seven colors, four-slot X/Y control values, and
    /// an optional PointF array with its count. The arrays are created only by the constructors, so
    /// a default-constructed ChartItem throws NullReferenceException on any X/Y accessor.
    /// </summary>
    public struct ChartItem						// Item string is not treated byt chart system
    {
        private int id;							        // Identification number like '2001'
        private string name;							// Name of ChartItem
        private string text;							// Marker string
        public string UnitX;							// Unit for control direction X
        public string UnitY;							// Unit for control direction Y
        public ChartItemType Type;                      // Data Type of ChartItem
        public ChartItemMode Mode;		                // Display Mode of ChartItem
        public ChartItemShape Shape;	                // Display Marker shape at control point
        public ChartItemLine Line;		                // Control Line mode normal/dot
        public float Size;							    // Drawing marker size of shape
        public float Width;							    // Line Width

        /// <summary>
        /// Both arrays always have four slots; Start/Delta/X0–X3 and Zero/Gain/Y0–Y3 are different
        /// names for the same slots, and values are narrowed to float on write.
        /// </summary>
        private float[] dataX;                          // Value or Spacifer for control direction X
        private float[] dataY;                          // Value or Spacifer for control direction Y
        public PointF[] data;                           // Array of floating tabular data for draw curve
        /// <summary>
        /// Kept equal to data.Length by both Values methods; it is public, so outside writes can
        /// break that match.
        /// </summary>
        public int count;							    // Number of floating data
        public bool IsEnabled;                          // Control the visibility enable/disalbe
        public bool IsSelected;
        public bool Selectable;

        private Color drawColor;						// Color for line drawing
        private Color textColor;						// Color for Marker text
        private Color fillColor;						// Color for fill marker shape
        private Color activeColor;						// Color for actived marker
        private Color shadowColor;						// Color for shadow
        private Color selectColor;						// Color for select (line)
        private Color borderColor;						// Color for marker border

        /// <summary>
        /// Name of ChartItem (RW)
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// Marker string for control point (RW)
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }
        /// <summary>
        /// Draw line color
        /// </summary>
        public Color DrawColor
        {
            get { return drawColor; }
            set { drawColor = value; }
        }
        /// <summary>
        /// Text color
        /// </summary>
        public Color TextColor
        {
            get { return textColor; }
            set { textColor = value; }
        }
        /// <summary>
        /// Fill color in marker
        /// </summary>
        public Color FillColor
        {
            get { return fillColor; }
            set { fillColor = value; }
        }
        /// <summary>
        /// Selected color
        /// </summary>
        public Color ActiveColor
        {
            get { return activeColor; }
            set { activeColor = value; }
        }
        /// <summary>
        /// Flash color
        /// </summary>
        public Color SelectColor
        {
            get { return selectColor; }
            set { selectColor = value; }
        }
        /// <summary>
        /// Border line colo using shape
        /// </summary>
        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; }
        }
        /// <summary>
        /// 付加立方線の陰影色
        /// </summary>
        public Color ShadowColor
        {
            get { return shadowColor; }
            set { shadowColor = value; }
        }
        /// <summary>
        /// Derives the palette from one color by changing only alpha: border and active at 128,
        /// shadow 64, fill 32, while text and draw stay opaque. Select is reset to the red default
        /// rather than following the color.
        /// </summary>
        public void SetColors(Color color)
        {
            textColor = color;
            drawColor = color;
            selectColor = DefaultSelectColor;
            borderColor = Color.FromArgb(128, color);
            activeColor = Color.FromArgb(128, color);
            shadowColor = Color.FromArgb(64, color);
            fillColor = Color.FromArgb(32, color);
        }
        /// <summary>
        /// Leaves draw, select and shadow colors untouched; only text, active, border and fill
        /// change.
        /// </summary>
        public void SetTextColor(Color color, Color border, Color body)
        {
            textColor = color;
            activeColor = color;
            borderColor = border;
            fillColor = body;
        }
        /// <summary>
        /// Fill, draw, select and shadow keep their previous values.
        /// </summary>
        public void SetTextColor(Color color)
        {
            textColor = color;
            borderColor = color;
            activeColor = color;
        }

        public Color GetColor()
        {
            return textColor;
        }
        private static Color DefaultDrawColor = Color.Blue;
        private static Color DefaultFillColor = Color.Blue;
        private static Color DefaultTextColor = Color.DarkBlue;
        private static Color DefaultActiveColor = Color.Green;
        private static Color DefaultBorderColor = Color.DarkBlue;
        private static Color DefaultSelectColor = Color.Red;
        private static Color DefaultShadowColor = Color.Gray;

        private static int DefaultLineWidth = 1;
        private static int DefaultPointSize = 4;
        private static int DefaultFontSize = 8;

        /// <summary>
        /// 22 ARGB entries, indexes 0 to 21; each accessor clamps its argument into that range
        /// before indexing.
        /// </summary>
        private static uint[] RGB = {
0xFF606060, 0xFF0000F0, 0xFF2020E0, 0xFF4040C0, 0xFF4060A0, 0xFF408080, 0xFF40A060, 0xFF40A040,
0xFF60A040, 0xFF808040, 0xFFA06040, 0xFFC04040, 0xFFE02020, 0xFFFF0000, 0xFFFF0020, 0xFFFF0040,
0xFFFF0060, 0xFFFF0080, 0xFFFF00A0, 0xFFFF00C0, 0xFFFF00E0, 0xFFFF00FF};

        /// <summary>
        /// Values below 1 map to entry 0 and above 20 to entry 21, so n = 25 returns entry 21 and n
        /// = 1..20 index directly. The uint is cast to int for Color.FromArgb, which reads it as
        /// packed ARGB.
        /// </summary>
        public static Color FullColor(int n)
        {
            if (n < 1)
            {
                n = 0;
            }
            else if (n > 20)
            {
                n = 21;
            }
            return Color.FromArgb((int)RGB[n]);
        }
        /// <summary>
        /// The mask keeps the low 24 color bits and cuts alpha from 0xFF to 0x7F (127), giving a
        /// half-transparent version of the same table color.
        /// </summary>
        public static Color HalfColor(int n)
        {
            if (n < 1)
            {
                n = 0;
            }
            else if (n > 20)
            {
                n = 21;
            }
            return Color.FromArgb((int)RGB[n] & 0x7FFFFFFF);
        }
        /// <summary>
        /// Same lookup with alpha masked to 0x3F (63).
        /// </summary>
        public static Color TestColor(int n)
        {
            if (n < 1)
            {
                n = 0;
            }
            else if (n > 20)
            {
                n = 21;
            }
            return Color.FromArgb((int)RGB[n] & 0x3FFFFFFF);
        }
        /// <summary>
        /// Same lookup with alpha masked to 0x1F (31), the faintest variant.
        /// </summary>
        public static Color WeakColor(int n)
        {
            if (n < 1)
            {
                n = 0;
            }
            else if (n > 20)
            {
                n = 21;
            }
            return Color.FromArgb((int)RGB[n] & 0x1FFFFFFF);
        }
        public void ChangeName(string id)
        {
            name = id;
        }
        /// <summary>
        /// Integer division throughout: size 8 gives Width 1 + 2 = 3, then size becomes 16 + 2 = 18
        /// and Size 9; size 3 gives Width 1 and Size 3.
        /// </summary>
        public void SetSize(int size)
        {
            Width = 1 + (size / 4);
            size = 2 * size + (size / 4);
            Size = (float)(0.5 * size);
        }
        public void SetShape(ChartItemShape shape)
        {
            Shape = shape;
        }
        /// <summary>
        /// Starts with no point data (data null, count 0) and colors from the static defaults; text
        /// and fill reuse the draw default, not their own defaults.
        /// </summary>
        public ChartItem(int index, string name, ChartItemType type)
        {
            id = index;
            Type = type;
            Mode = ChartItemMode.Data;
            this.name = name;
            text = "";
            UnitX = "";
            UnitY = "";
            Line = ChartItemLine.Normal;
            Shape = ChartItemShape.None;

            dataX = new float[4];
            dataY = new float[4];
            Width = 2;				// Line width
            Size = 6;				// Shape size
            data = null;			// Data array is empty
            count = 0;				// no data

            drawColor = ChartItem.DefaultDrawColor;
            textColor = ChartItem.DefaultDrawColor;
            fillColor = ChartItem.DefaultDrawColor;
            activeColor = ChartItem.DefaultActiveColor;
            selectColor = ChartItem.DefaultSelectColor;
            borderColor = ChartItem.DefaultBorderColor;
            shadowColor = ChartItem.DefaultShadowColor;

            IsEnabled = true;
            IsSelected = false;
            Selectable = false;
        }
        /// <summary>
        /// Every one of the seven colors is set to the given color, with no alpha variants;
        /// SetColors is the path that derives the fainter shades.
        /// </summary>
        public ChartItem(int index, string name, ChartItemType type, Color color)
        {
            id = index;
            Type = type;
            Mode = ChartItemMode.Data;
            this.name = name;
            text = "";
            UnitX = "";
            UnitY = "";
            Line = ChartItemLine.Normal;
            Shape = ChartItemShape.None;

            dataX = new float[4];
            dataY = new float[4];
            Width = 2;				// Line width
            Size = 6;				// Shape size
            data = null;			// Data array is empty
            count = 0;				// no data

            drawColor = color;
            textColor = color;
            fillColor = color;
            activeColor = color;
            selectColor = color;
            borderColor = color;
            shadowColor = color;

            IsEnabled = true;
            IsSelected = false;
            Selectable = false;
        }

        /// <summary>
        /// Start and X0 share dataX[0], so setting one changes the other; likewise Delta/X1,
        /// Zero/Y0 and Gain/Y1.
        /// </summary>
        public double Start
        {
            set { dataX[0] = (float)value; }
            get { return dataX[0]; }
        }
        public double Delta
        {
            set { dataX[1] = (float)value; }
            get { return dataX[1]; }
        }
        public double Zero
        {
            set { dataY[0] = (float)value; }
            get { return dataY[0]; }
        }
        public double Gain	//To simplify, si unit 
        {
            set { dataY[1] = (float)value; }
            get { return dataY[1]; }
        }
        public double X0
        {
            set { dataX[0] = (float)value; }
            get { return dataX[0]; }
        }

        public double X1
        {
            set { dataX[1] = (float)value; }
            get { return dataX[1]; }
        }

        public double X2
        {
            set { dataX[2] = (float)value; }
            get { return dataX[2]; }
        }

        public double X3
        {
            set { dataX[3] = (float)value; }
            get { return dataX[3]; }
        }

        public double Y0
        {
            set { dataY[0] = (float)value; }
            get { return dataY[0]; }
        }

        public double Y1
        {
            set { dataY[1] = (float)value; }
            get { return dataY[1]; }
        }

        public double Y2
        {
            set { dataY[2] = (float)value; }
            get { return dataY[2]; }
        }

        public double Y3
        {
            set { dataY[3] = (float)value; }
            get { return dataY[3]; }
        }

        public PointF[] Data
        {
            get { return data; }
        }

        public int Count
        {
            get { return count; }
        }

        /// <summary>
        /// Writes only slot 0 of each control array; the other slots keep their values. Each
        /// overload returns true unconditionally.
        /// </summary>
        public bool Value(double x, double y)
        {
            dataX[0] = (float)x;
            dataY[0] = (float)y;
            return true;
        }
        public bool Value(PointF point)
        {
            dataX[0] = point.X;
            dataY[0] = point.Y;
            return true;
        }
        public bool Value(PointF p0, PointF p1)
        {
            dataX[0] = p0.X;
            dataY[0] = p0.Y;
            dataX[1] = p1.X;
            dataY[1] = p1.Y;
            return true;
        }
        /// <summary>
        /// The size is stored in slot 1, so Delta/X1 read back the width and Gain/Y1 the height.
        /// </summary>
        public bool Value(PointF p, SizeF s)
        {
            dataX[0] = p.X;
            dataY[0] = p.Y;
            dataX[1] = s.Width;
            dataY[1] = s.Height;
            return true;
        }
        /// <summary>
        /// Always allocates a new array and copies the first size points, so earlier Data
        /// references are not updated. A size larger than points.Length throws
        /// IndexOutOfRangeException during the copy.
        /// </summary>
        public bool Values(PointF[] points, int size)
        {
            // local data size can be different size of gien array.
            data = new PointF[size];
            count = size;
            for (int c = 0; c < size; c++)
            {
                data[c] = points[c];
            }
            return true;
        }
        /// <summary>
        /// Reuses the existing array when the length matches, so a Data reference taken earlier
        /// sees the new values; otherwise it allocates a new one. A null points argument throws on
        /// points.Length.
        /// </summary>
        public bool Values(PointF[] points)
        {
            if (data == null)
            {
                count = points.Length;
                data = new PointF[count];
            }
            else if (count != points.Length)
            {
                // new data set was over the size 
                count = points.Length;
                data = new PointF[count];
            }
            points.CopyTo(data, 0);
            return true;
        }
    }
    /// <summary>
    /// Thin wrapper over PointF that adds addition and scaling; each operator returns a new value
    /// and leaves its operands unchanged.
    /// </summary>
    public struct PointC                        // point data for draw curve
    {
        PointF p;                               // floating point data

        public float X
        {
            get { return p.X; }
            set { p.X = value; }
        }

        public float Y
        {
            get { return p.Y; }
            set { p.Y = value; }
        }

        public PointC(float x, float y)
        {
            p = new PointF(x, y);
        }
        public PointC(double x, double y)
        {
            p = new PointF((float)x, (float)y);
        }
        /// <summary>
        /// Lets a PointC be passed wherever a PointF is expected, such as the arrays given to
        /// ChartItem.Values.
        /// </summary>
        public static implicit operator PointF(PointC p)
        {
            return p.p;
        }
        public static PointC operator +(PointC p1, PointC p2)
        {
            return new PointC(p1.p.X + p2.p.X, p1.p.Y + p2.p.Y);
        }

        /// <summary>
        /// The product is computed in double and narrowed back to float by the double constructor,
        /// so (2, 3) * 1.5 gives (3, 4.5).
        /// </summary>
        public static PointC operator *(PointC p1, double m)
        {
            return new PointC(m * p1.p.X, m * p1.p.Y);
        }
        public static PointC operator *(double m, PointC p1)
        {
            return new PointC(m * p1.p.X, m * p1.p.Y);
        }
    }
}
