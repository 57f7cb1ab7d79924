/*
 * Display modes, pressure and volume units, and two plain data structs. CycleData holds the values
 * a .cgd cycle file stores: points, point count, chart mode, units, limits, gas amount, model and
 * view flags. ProcessState holds one process's start and end p, V and T with W, Q and U.
 */
using System.Drawing;

namespace GraphTest {
    public enum DisplayMode { Undefined, pV, VT, pT }

    /// <summary>
    /// Setup casts combo box indexes straight to these enums, so the member order must match its
    /// lists.
    /// </summary>
    public enum PressureUnits { atm, Pa, kPa, MPa }

    public enum VolumeUnits { dm3, m3 }

    // dane zamkniętego cyklu zapisywane w pliku .cgd
    public struct CycleData {
        public PointF PointA, PointB, PointC, PointD;
        public int PointCount;
        public DisplayMode ChartMode;
        public VolumeUnits UnitV;
        public PressureUnits UnitP;
        public double LimitT, LimitV, LimitP;
        public double n;
        public int Model;
        public bool ShowConstT, ShowLabels;
    }

    // stan przemiany wyświetlany w pasku stanu
    public struct ProcessState {
        public ProcessType type;
        public double StartP, StartV, StartT;
        public double EndP, EndV, EndT;
        public double W, Q, U;
    }
}
