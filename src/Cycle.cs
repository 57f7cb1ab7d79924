/*
 * Holds the settings shared by every cycle on the chart as static state: the gas model's heat
 * capacities and gamma, the amount of gas, the display units and the axis limits. Each instance
 * holds its own state points and point count. Values are stored in SI units, pascals and cubic
 * metres, and are only scaled to the chosen unit when formatted as text. The GasModel and unit
 * setters rewrite the dependent scale, name and gamma fields, which the formatters and the two
 * curve generators then read, so the setters must run first. SaveCycleData copies those shared
 * settings and the instance's points into a CycleData.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    public class Cycle {
        /// <summary>
        /// Universal gas constant in J/(mol·K); cv and cp below are multiples of it, 1.5R and 2.5R
        /// for model 1 and 2.5R and 3.5R for model 2.
        /// </summary>
        public static readonly double R = 8.3144621;
        static int gasModel = 1;

        static double cv = 12.47169315;
        static double cp = 20.78615525;
        /// <summary>
        /// Starts at 5/3, the value of cp/cv for the default model 1.
        /// </summary>
        public static double gamma = 1.6666666666666667;
        public static double Gamma { get { return gamma; } }
        public static double Cp { get { return cp; } }
        public static double Cv { get { return cv; } }

        public static double gasQuantity = 1;
        public static double GasQuantity {
            get { return gasQuantity; } set { gasQuantity = value; }   // [mol]
        }

        public static int GasModel {
            get { return gasModel; }
            // Any value other than 1 selects model 2, so gamma becomes 29.10061735 / 20.78615525 =
            // 1.4.
            set {
                if(value == 1) {
                    cv = 12.47169315;
                    cp = 20.78615525;
                    gasModel = 1;
                    gamma = cp / cv;
                }
                else {
                    cv = 20.78615525;
                    cp = 29.10061735;
                    gasModel = 2;
                    gamma = cp / cv;
                }
            }
        }

        /// <summary>
        /// Multiplies a pressure in pascals into the display unit; for atm this is 1e-5, so 101325
        /// Pa shows as 1.01325.
        /// </summary>
        static double pressureScale = 1e-5;
        static double pressureRange = 6 * 1e+5;
        static string pressureUnitName = "atm";
        static double pressurePrecision = 1e+3;

        /// <summary>
        /// Multiplies a volume in cubic metres into the display unit, 1000 for dm³.
        /// </summary>
        static double volumeScale = 1000;
        static double volumeRange = 0.06;   // 60 litrów
        static string volumeUnitName = "dm³";
        static double volumePrecision = 0.0001;

        static double temperatureScale = 1;
        static double temperatureRange = 1200; // 1200 kelwinów
        static string temperatureUnitName = "K";

        public static double TemperatureScale { get { return temperatureScale; } }
        public static double TemperatureRange { get { return temperatureRange; } set { temperatureRange = value; } }
        public static string TemperatureUnitName { get { return temperatureUnitName; }}

        public static double PressureRange { get { return pressureRange; } set { pressureRange = value; } }
        public static double PressureScale { get { return pressureScale; } }
        public static double PressurePrecision { get { return pressurePrecision; } }
        public static string PressureUnitName { get { return pressureUnitName; } }

        public static PressureUnits PressureUnit {
            get { return pressureUnit; }
            // The value is always stored, but a unit with no branch below leaves the previous
            // scale and name in place.
            set {
                pressureUnit = value;

                if(pressureUnit == PressureUnits.atm) {
                    pressureScale = 1e-5;
                    pressureUnitName = "atm";
                }
                else if(pressureUnit == PressureUnits.Pa) {
                    pressureScale = 1.0;
                    pressureUnitName = "Pa";
                }
                else if(pressureUnit == PressureUnits.kPa) {
                    pressureScale = 1e-3;
                    pressureUnitName = "kPa";
                }
                else if(pressureUnit == PressureUnits.MPa) {
                    pressureScale = 1e-6;
                    pressureUnitName = "MPa";
                }

            }
        }

        static PressureUnits pressureUnit;

        /// <summary>
        /// Converts pascals to the display unit and formats atm with two decimals, MPa with three
        /// and Pa or kPa with none. For example, 250000 Pa in atm gives "2.50atm". No space
        /// separates number and unit.
        /// </summary>
        public static string PressureToText(double p) {
            p *= pressureScale;

            if(pressureUnit == PressureUnits.atm) {
                return p.ToString("F2") + pressureUnitName;
            }
            else if(pressureUnit == PressureUnits.MPa) {
                return p.ToString("F3") + pressureUnitName;
            }

            return p.ToString("F0") + pressureUnitName;
        }

        public static double VolumeRange { get { return volumeRange; } set { volumeRange = value; } }
        public static double VolumeScale { get { return volumeScale; } }
        public static double VolumePrecision { get { return volumePrecision; } }
        public static string VolumeUnitName { get { return volumeUnitName; } }
        
        static VolumeUnits volumeUnit;
        public static VolumeUnits VolumeUnit {
            get { return volumeUnit; }
            set {
                volumeUnit = value;

                if(volumeUnit == VolumeUnits.dm3) {
                    volumeScale = 1000;
                    volumeUnitName = "dm³";
                }
                else if(volumeUnit == VolumeUnits.m3) {
                    volumeScale = 1;
                    volumeUnitName = "m³";
                }
            }
        }

        public static Cycle Active;
        public static int Selection;
        public static MainChart Display;
        public static DisplayMode ChartMode { get; set; }

        int pointCount;
        public int PointCount { get { return pointCount; }}

        public int Closed;

        /// <summary>
        /// Takes cubic metres and formats dm³ with one decimal, anything else with four, so 0.0224
        /// m³ gives "22.4dm³" or "0.0224m³".
        /// </summary>
        public static string VolumeToText(double V) {
            V *= Cycle.VolumeScale;

            if(Cycle.VolumeUnit == VolumeUnits.dm3) {
                return V.ToString("F1") + Cycle.VolumeUnitName;
            }

            return V.ToString("F4") + Cycle.VolumeUnitName;
        }

        /// <summary>
        /// Temperature is not scaled and is rounded to whole kelvins.
        /// </summary>
        public static string TemperatureToText(double T) {
            return T.ToString("F0") + Cycle.TemperatureUnitName;
        }

        /// <summary>
        /// Accepts 0 to 4. An out-of-range count leaves the field unchanged and returns 0, so a
        /// rejected value and a valid 0 look alike to the caller.
        /// </summary>
        public int SetPointCount(int count) {
            if(count > 4 || count < 0)
                return 0;

            this.pointCount = count;

            return count;
        }

        public GasState Pointer = new GasState(300);

        /// <summary>
        /// SaveCycleData reads only entries 1 to 4, so those must be filled before saving.
        /// </summary>
        public GasState[] State = new GasState[6];

        /// <summary>
        /// Builds an isotherm pV = const through p1, where X is volume and Y is pressure. The size
        /// must be 2^k+1 for k from 2 to 6; any other size returns null.
        /// </summary>
        public PointF[] IsothermalData(PointF p1, double V2, int size) {

            double pVconst = p1.Y * p1.X;

            PointF[] curve;
            int n, step;

            switch(size) {
                case 5:
                case 9:
                case 17:
                case 33:
                case 65:
                    curve = new PointF[size];
                    // After this, size is the last index, and step is half of it.
                    step = (size - 1) / 2;
                    size -= 1;
                    break;

                default:
                    return null;
            }

            // A usable V2 runs the curve from p1 to V2. Otherwise it runs from the volume where
            // the isotherm meets the chart's top pressure out to the volume limit. For example, p1
            // = (0.01, 2e5) gives pV = 2000 and a start of 2000/6e5 ≈ 0.00333 m³.
            if(V2 > 0 && V2 <= volumeRange) {
                curve[0].X = p1.X;
                curve[size].X = (float)V2;
            }
            else {
                curve[0].X = ((float)(pVconst / pressureRange));
                curve[size].X = (float)volumeRange;
            }

            // Fills midpoints by repeated bisection using the geometric mean, so consecutive
            // volumes share one ratio and points crowd where the curve is steep. For size 5, step
            // 2 sets curve[2] = sqrt(x0·x4), then step 1 sets curve[1] and curve[3].
            while(step >= 1) {
                for(int i = step; i < size; i += step + step)
                    curve[i].X = (float)Math.Sqrt(curve[i - step].X * curve[i + step].X);

                step /= 2;
            }

            for(n = 0; n <= size; n++) {
                curve[n].Y = (float)(pVconst / curve[n].X);
            }

            return curve;
        }

        /// <summary>
        /// Same sampling as IsothermalData but for pV^gamma = const, using the current static
        /// gamma, so GasModel must be set before calling.
        /// </summary>
        public PointF[] AdiabaticData(PointF p1, double V2, int size) {
            double pVconst = p1.Y * Math.Pow(p1.X, gamma);

            PointF[] curve;
            int n, step;

            switch(size) {
                case 5:
                case 9:
                case 17:
                case 33:
                case 65:
                    curve = new PointF[size];
                    step = (size - 1) / 2;
                    size -= 1;
                    break;

                default:
                    return null;
            }

            if(V2 > 0 && V2 <= volumeRange) {
                curve[0].X = p1.X;
                curve[size].X = (float)V2;
            }
            else {
                // Solves pressureRange · V^gamma = const for V, the volume where the adiabat meets
                // the chart's top pressure.
                curve[0].X = (float)Math.Pow(pVconst / pressureRange, 1 / gamma);
                curve[size].X = (float)volumeRange;
            }

            while(step >= 1) {
                for(int i = step; i < size; i += step + step)
                    curve[i].X = (float)Math.Sqrt(curve[i - step].X * curve[i + step].X);

                step /= 2;
            }

            for(n = 0; n <= size; n++) {
                curve[n].Y = (float)(pVconst * Math.Pow(curve[n].X, -gamma));
            }

            return curve;
        }

        /// <summary>
        /// Reads State[1] to State[4] as points A to D, and always sets both display flags to true.
        /// </summary>
        public CycleData SaveCycleData() {
            return new CycleData() { PointA = State[1].Point, PointB = State[2].Point, PointC = State[3].Point, PointD = State[4].Point, PointCount = this.pointCount,
                ChartMode = Cycle.ChartMode, UnitV = Cycle.VolumeUnit, UnitP = Cycle.PressureUnit, LimitT = Cycle.TemperatureRange, LimitV = Cycle.VolumeRange, LimitP = Cycle.PressureRange,
                n = Cycle.GasQuantity, Model=Cycle.GasModel, ShowConstT = true, ShowLabels = true };
        }

        public Cycle() {
        }
    }
}
