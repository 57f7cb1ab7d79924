/*
 * A small chart that plots each state of a Cycle with temperature on the horizontal axis and
 * volume or pressure on the vertical one, and draws each process as a polyline of SegmentLength
 * points. The constructor creates every chart item once and disables it: four process curves, four
 * points, four letter labels and one shadow point. SelectMode reads the static Cycle ranges and
 * units into the axes and fixes displayMode, which ChartPoint needs, so a mode must be chosen
 * through StartupMode before UpdateChart gives meaningful positions. UpdateChart then disables all
 * items and refills only those that belong to defined states. The selection methods recolor items
 * and redraw through UpdateChart.
 */
using System;
using System.Drawing;

namespace GraphTest
{
    // mały wykres V(T) lub p(T) cyklu rysowanego na wykresie p-V
    public class ChartWindow : ChartBox
    {
        /// <summary>
        /// Static, so it is shared by every ChartWindow; ViewSetup writes it together with the main
        /// chart's label flag.
        /// </summary>
        public static bool ShowLabels = true;   //pokazywane etykiety punktów stanu

        /// <summary>
        /// States are numbered 1 to Maximum, so the five-element index arrays leave element 0
        /// unused.
        /// </summary>
        static int Maximum = 4;
        /// <summary>
        /// With 17 points a straight segment is split into 16 equal steps, t = i/16.
        /// </summary>
        static int SegmentLength = 17;

        private bool showAxis = true;
        private DisplayMode startupMode = DisplayMode.Undefined;
        private DisplayMode displayMode = DisplayMode.Undefined;
        private int[] pointIndex = new int[5];
        private int[] labelIndex = new int[5];
        private int[] processIndex = new int[5];
        private int shadowIndex;
        /// <summary>
        /// Given to CreateCurve as the initial curve data and reused in UpdateChart as the buffer
        /// for straight isochore and isobar segments.
        /// </summary>
        private PointF[] SegmentData = new PointF[SegmentLength];

        public bool ShowAxis
        {
            get { return showAxis; }
            // Reapplies the current mode so the number formats follow the flag; while displayMode
            // is still Undefined, SelectMode returns at once and the flag only takes effect at the
            // next valid SelectMode.
            set { showAxis = value; SelectMode(displayMode); }
        }
        public bool ShowGrid { get; set; }
        public DisplayMode StartupMode
        {
            get { return startupMode; }
            // startupMode is stored even for pV or Undefined, but only VT and pT reach
            // displayMode.
            set { startupMode = value; SelectMode(value); }
        }

        public ChartWindow()
        {
            PointF P = new PointF();
            SizeF Label = new SizeF();
            for (int select = 1; select <= Maximum; select++)
            {
                // The letter is 'A' + select - 1, so select 3 gives "C" and the curve name
                // "ProcessC"; tests look items up by these names.
                string name = new String((char)('A' + select - 1), 1);
                processIndex[select] = CreateCurve("Process" + name, SegmentData, SegmentLength, Color.Blue,
                                                   2, ChartItemLine.Arrow);
                Disable(processIndex[select]);
            }
            for (int select = 1; select <= Maximum; select++)
            {
                string name = new String((char)('A' + select - 1), 1);
                pointIndex[select] = CreatePoint("Point" + name, P, Color.Blue, ChartItemShape.FullSquare, 6);
                Disable(pointIndex[select]);
                // The label shows the state letter centred on the point, inside a white circle
                // with a blue border.
                labelIndex[select] = CreateText("State" + name, P, Label, Color.Blue, name, 8, ChartItemMode.Center);
                SetBorder(labelIndex[select], Color.Blue, 2);
                SetShape(labelIndex[select], ChartItemShape.Circle);
                FillColor(labelIndex[select], Color.White);
                Disable(labelIndex[select]);
            }
            // Red circle moved by ShadowPoint.
            shadowIndex = CreatePoint("Shadow", P, Color.Red, ChartItemShape.Circle, 5);
            Disable(shadowIndex);
        }

        // położenie stanu (V, p) na wykresie: T na osi poziomej, V lub p na osi pionowej
        private PointF ChartPoint(PointF state)
        {
            // The argument is a (V, p) pair, so Y is passed as pressure and X as volume.
            float T = (float)GasState.Temperature(state.Y, state.X);
            // Any mode other than pT, Undefined included, puts volume on the vertical axis.
            if (displayMode == DisplayMode.pT)
            {
                return new PointF(T, state.Y);
            }
            return new PointF(T, state.X);
        }

        public void SelectMode(DisplayMode dm)
        {
            // pV and Undefined are ignored, so displayMode is only ever Undefined, VT or pT.
            if (dm != DisplayMode.VT && dm != DisplayMode.pT)
            {
                return;
            }
            displayMode = dm;
            X.Start = Y.Start = 0d;
            // One division per 100 K, or per 200 K when that gives more than 12: 1200 K keeps 12,
            // 2400 K gives 24 and then 12, 1300 K gives 13 and then 6.
            X.Count = (int)(Cycle.TemperatureRange / 100);
            if (X.Count > 12)
            {
                X.Count = (int)(Cycle.TemperatureRange / 200);
            }
            X.Range = Cycle.TemperatureRange;
            X.Unit = X.Format = Cycle.TemperatureUnitName;
            X.Scale = Cycle.TemperatureScale;
            X.Number = "F0";
            if (dm == DisplayMode.VT)
            {
                // One division per 0.01 m³ (10 dm³): a range of 0.06 gives 6.
                Y.Count = (int)(Cycle.VolumeRange / 0.01);
                Y.Range = Cycle.VolumeRange;
                Y.Unit = Y.Format = Cycle.VolumeUnitName;
                Y.Scale = Cycle.VolumeScale;
                // Two decimals only in m³, where the axis values are small.
                Y.Number = (Cycle.VolumeUnit == VolumeUnits.m3) ? "F2" : "F0";
            }
            else
            {
                // One division per 100000 Pa: 600000 gives 6.
                Y.Count = (int)(Cycle.PressureRange / 100000);
                Y.Range = Cycle.PressureRange;
                Y.Unit = Y.Format = Cycle.PressureUnitName;
                Y.Scale = Cycle.PressureScale;
                Y.Number = (Cycle.PressureUnit == PressureUnits.MPa) ? "F2" : "F0";
            }
            // Has to come after the format assignments above, which would otherwise overwrite it.
            if (!showAxis)
            {
                X.Number = Y.Number = null;
            }
            Invalidate();
        }

        public void UpdateChart(Cycle Test)
        {
            // Each pass starts by disabling the state's items, so states removed from the cycle
            // disappear from the chart.
            for (int select = 1; select <= Maximum; select++)
            {
                Disable(processIndex[select]);
                Disable(pointIndex[select]);
                Disable(labelIndex[select]);
                // A state with no positive volume counts as undefined; ClearCycleData leaves V =
                // 0, so nothing is drawn after it.
                if (Test.State[select].V <= 0)
                {
                    continue;
                }
                PointF point = ChartPoint(Test.State[select].Point);
                UpdatePoint(pointIndex[select], point);
                UpdateItem(labelIndex[select], point);
                // The label position is still updated, so it is current when labels are switched
                // back on.
                if (!ShowLabels)
                {
                    Disable(labelIndex[select]);
                }
                int next = Test.State[select].next;
                // A curve is drawn only when the state has a process type and a successor; for the
                // closing state D, next points back to state 1.
                if (Test.State[select].process == ProcessType.Undefined || next <= 0)
                {
                    continue;
                }
                PointF start = Test.State[select].Point;
                PointF end = Test.State[next].Point;
                PointF[] data = null;
                // Isotherms and adiabats are curved in p-V, so Cycle generates their points from
                // the start state to the end volume end.X.
                if (Test.State[select].process == ProcessType.ConstT)
                {
                    data = Test.IsothermalData(start, end.X, SegmentLength);
                }
                else if (Test.State[select].process == ProcessType.ConstQ)
                {
                    data = Test.AdiabaticData(start, end.X, SegmentLength);
                }
                else
                {   //izochora i izobara - odcinek prosty
                    // Isochores and isobars are straight in p-V, so they are interpolated linearly
                    // into the shared buffer, which is refilled for every state before use.
                    data = SegmentData;
                    for (int i = 0; i < SegmentLength; i++)
                    {
                        float t = (float)i / (SegmentLength - 1);
                        data[i] = new PointF(start.X + t * (end.X - start.X), start.Y + t * (end.Y - start.Y));
                    }
                }
                // Converts the points in place into (T, V) or (T, p); every data array needs at
                // least SegmentLength points.
                for (int i = 0; i < SegmentLength; i++)
                {
                    data[i] = ChartPoint(data[i]);
                }
                UpdateItem(processIndex[select], data);
            }
            Invalidate();
        }

        public void SelectPoint(Cycle Test, int select)
        {
            for (int i = 1; i <= Maximum; i++)
            {
                // A select outside 1 to 4, such as 0, leaves every point and label blue.
                Color color = (i == select) ? Color.Red : Color.Blue;
                SetColors(pointIndex[i], color);
                SetTextColor(labelIndex[i], color);
            }
            UpdateChart(Test);
        }

        public void SelectLine(Cycle Test, int select)
        {
            for (int i = 1; i <= Maximum; i++)
            {
                SetColors(processIndex[i], (i == select) ? Color.Red : Color.Blue);
            }
            UpdateChart(Test);
        }

        public void ShowPoint(Cycle Test, PointF point)
        {
            ShadowPoint(point);
        }

        public void ShadowPoint(PointF point)
        {
            // A zero volume or pressure means there is no point to show, so the shadow is hidden.
            if (point.X == 0 || point.Y == 0)
            {
                Disable(shadowIndex);
            }
            else
            {
                UpdatePoint(shadowIndex, ChartPoint(point));
            }
            Invalidate();
        }

        public void ChangeSetupData(Cycle Test)
        {
            // Reapplies the mode so the axes pick up new ranges and units from Setup before the
            // curves are recomputed.
            SelectMode(displayMode);
            UpdateChart(Test);
        }

        public void ChangeViewSetup(Cycle Test)
        {
            // View flags such as ShowLabels are read inside UpdateChart, so a redraw is enough
            // here.
            UpdateChart(Test);
        }

        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // The grid flag is applied to both axes on every paint, so a change to ShowGrid only
            // needs a repaint.
            X.Mode = Y.Mode = ShowGrid ? ChartAxisMode.Grid : ChartAxisMode.Scale;
            base.OnPaint(pe);
        }
    }
}
