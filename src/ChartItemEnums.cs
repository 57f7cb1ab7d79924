/*
 * Enumerations for chart item kinds, anchoring modes, marker shapes and line styles used when
 * creating chart items, plus integer constants for an axis Mode value.
 */
namespace GraphTest
{
    public enum ChartItemType { Text, Point, Line, Lines, Curve, Poligon }

    public enum ChartItemMode { None, Data, Left, Center }

    public enum ChartItemShape { None, Circle, FullCircle, Square, FullSquare, Diamond, FullDiamond, Triangle, UpTriangle, Cross, Xcross, Rectangle }

    public enum ChartItemLine { None, Normal, Dot, Dash, Arrow, DotArrow, DashArrow, EndArrow, DotEndArrow, DashEndArrow }

    // wartości Axis.Mode: ChartBox rysuje linie siatki, gdy Mode != 0
    public static class ChartAxisMode
    {
        public const int Scale = 0;
        public const int Grid = 1;
    }
}
