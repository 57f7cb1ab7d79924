/*
 * A single shared set of default chart settings: box sizes, plot area fractions, font sizes, line
 * widths, frame and grid colors, and one color per process type. All fields are public and
 * writable, so a change is visible to every reader of Default.
 */
using System.Drawing;

namespace GraphTest
{
    // ustawienia domyślne wykresów (ChartBox, MainChart)
    public sealed class Settings
    {
        /// <summary>
        /// The instance the chart code reads; nothing in this class stops further instances from
        /// being created.
        /// </summary>
        public static readonly Settings Default = new Settings();

        public double MainBoxWidth = 720;
        public double MainBoxHeight = 720;
        /// <summary>
        /// Values up to 1 are fractions rather than absolute sizes; 0.8 of a 720 wide box is 576.
        /// </summary>
        public double MainChartWidth = 0.8;
        public double MainChartHeight = 0.9;
        public double MainChartLeft = 0.15;
        public double MainChartBottom = 0.06;

        public double ChartBoxWidth = 360;
        public double ChartBoxHeight = 300;
        public double SmallChartWidth = 0.9;
        public double SmallChartHeight = 0.9;
        public double SmallChartLeft = 0.05;
        public double SmallChartBottom = 0.05;

        public double AxisFontSize = 10;
        public double DataFontSize = 12;
        public double TextFontSize = 14;

        public double FrameLineWidth = 2;
        public double GridLineWidth = 1;
        public double DataLineWidth = 2;

        public Color FrameLineColor = Color.Black;
        public Color GridLineColor = Color.Silver;
        public Color DefaultLineColor = Color.Silver;
        public Color DefaultTextColor = Color.Black;

        /// <summary>
        /// Colors for isochores, adiabats, isotherms and isobars respectively.
        /// </summary>
        public Color IsochoricColor = Color.Green;
        public Color AdiabaticColor = Color.DarkOrange;
        public Color IsothermalColor = Color.DarkViolet;
        public Color IsobaricColor = Color.DodgerBlue;
    }
}
