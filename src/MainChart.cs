/*
 * Draws and edits a thermodynamic cycle of up to four gas states on a pressure–volume chart built
 * on ChartBox. Clicks and drags arrive through SelectAction, SelectObject, DragObject and
 * UpdateObject. AddNewPoint snaps each new state onto an isochore, adiabat, isotherm or isobar
 * through the previous state, DefinePoint stores it and DefineProcess computes work and heat for
 * the segment; once a click lands on a crossing found by DisplayCrossing, DefineCycle closes the
 * loop and fills its area. All chart items are created once by InitializeCycleData and afterwards
 * only updated, enabled or disabled through the integer handles kept in D and the index arrays.
 * Point edits and file loads never patch states in place: they call ClearCycleData and replay the
 * points through AddNewPoint, so the same snapping and validation rules apply every time.
 */
using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;

namespace GraphTest
{
    /// <summary>
    /// Keeps the cycle in TestCycle.State[1..LastPoint], with states linked through their prev and
    /// next indices, and mirrors every state and process with chart items created in advance. Index
    /// 0 of the per-point arrays holds spare markers and labels that are not tied to a defined
    /// state.
    /// </summary>
    public class MainChart:ChartBox
    {
        /// 
        /// Ustawienia inicjalizacyjne main chart
        /// 

        /// <summary>
        /// PaintingChart - flaga, która zabezpiecza przed 
        /// jednoczesnymi wywołaniami procedury OnPaint
        /// </summary>
        bool PaintingChart = false;

        /// <summary>
        /// Number of sample points in every full isoline (background isotherms and per-state
        /// isolines). It also sizes TestData and the isotherm band polygons, which have
        /// 2*DataLength = 66 points.
        /// </summary>
        static int DataLength = 33;
        /// <summary>
        /// Points per process curve drawn between two states. DefineCycle appends indices 1..16 of
        /// each curve because point 0 repeats the state already appended. TestData needs
        /// SegmentLength+2 = 19 slots for a curve plus its two base points.
        /// </summary>
        static int SegmentLength = 17;
        /// <summary>
        /// Most states a cycle can hold (A to D). D has Maximum+1 entries, so states are indexed
        /// 1..4 directly and slot 0 stays spare.
        /// </summary>
        static int Maximum = 4;
        /// <summary>
        /// Isotherms therefore run from 100 K to 2400 K. gridIndex uses slots 1..48 (one line and
        /// one label per isotherm) and fillIndex uses slots 0..24.
        /// </summary>
        private const int LimitT = 24;     //liczba izoterm co 100K
        /// <summary>
        /// Model holding the state array. Every method that reads TestCycle.State needs it assigned
        /// first; UpdateIsothermeLines is the only place that checks it for null.
        /// </summary>
        public Cycle TestCycle;
        /// <summary>
        /// These static view switches are shared by every MainChart instance. SaveCycleData and
        /// LoadCycleData persist six of them: ShowConstT, ShowLabels, ShowStatus, ShowSelectedWork,
        /// ShowWork and ShowGrid.
        /// </summary>
        public static bool ShowGrid = false;    //pokazywane linie izotermiczne
        public static bool ShowLabels = true;   //pokazywane etykiety punktów stanu
        public static bool ShowConstT = true;   //pokazywane izotermiczne linie stałej temperatury
        public static bool ShowLimitT = true;   //pokazywane krzywa dla maksymalnej temperatury
        public static bool ShowFillT = true;    //pokazywany rozkład kolorów linii izotermicznych
        public static bool ShowStatus = true;   //pokazywana informacja o stanie gazu
        public static bool ShowSelectedWork = false;    //pokazywana praca zaznaczonej przemiany
        public static bool ShowWork = true;     //pokazywana praca dla procedzących przemian
        /// <summary>
        /// When false, CheckIntersect disables crossing markers whose IntersectError is 1 or more
        /// and ignores them.
        /// </summary>
        public static bool ShowCrossed = false;     //pokazują sie krzyżujące izolinie
        /// <summary>
        /// When true, DisplayCrossing lets TestCrossing confirm or overturn its straight-chord
        /// crossing estimate.
        /// </summary>
        public static bool CheckCrossed = true;     //nie sa dalej analizowane krzyżujące izolinie
        
        public int PointDeleteRequest = 0;  //stan istotny przy odbieraniu zdarzeń
        public int PointChangeRequest = 0;  //w procedurze tworzenia nowego punktu na wykresie
        public PointF ChangedPointData = new PointF();  //tutaj są przesyłane modyfikowane dane

        /// <summary>
        /// Per-state bundle of chart-item handles returned by the Create* calls in
        /// InitializeCycleData, plus the sampled process curve in Data. D[i] belongs to state i;
        /// the process items belong to the process leaving state i.
        /// </summary>
        public struct DisplayPoint
        {
            public int pointIndex;      //wskaźnik charta Point
            public int pressureIndex;   //wskaźnik charta Pressure[]
            public int volumeIndex;     //wskaźnik charta Volume[]
            public int isothermeIndex;  //wskaźnik charta Isotherme[]
            public int adiabateIndex;   //wskaźnik charta Adiabate[]
            public int isolineIndex;    //wskaźnik charta Isoline[] := Ivol, Iadb, Itherme oraz Ipressure
            public int processIndex;    //wskaźnik charta WorkAB, WorkBC, WorkCD, WorkDA
            public int segmentIndex;    //wskaźnik charta ProcessCurveAB, ProcessCurveBC, ProcessCurveCD, ProcessCurveDA
            public int valueIndex;      //wskaźnik charta ProcessLineAB, ProcessLineBC, ProcessLineCD, ProcessLineDA
            public int labelIndex;      //wskaźnik charta StateA, StateB, StateC, StateD
            public int editIndex;       //wskaźnik charta EditA, EditB, EditC, EditD - pionowe/poziome linie pomiarowe
            public bool pointIsSelected;    //stan jest zaznaczony
            public bool processIsSelected;  //przemiana jest zaznaczone
            /// <summary>
            /// Sampled curve of the process leaving this state. DefineProcess fills it for adiabats
            /// and isotherms, and DefineCycle reads SegmentLength points from it for those two
            /// kinds.
            /// </summary>
            public PointF[] Data;       //data boxes for DisplayPoint
        }
        /// <summary>
        /// Slot 0 holds the spare items; slots 1..Maximum map to states A..D.
        /// </summary>
        public DisplayPoint[] D = new DisplayPoint[5];
        /// <summary>
        /// Outline of the whole closed loop, built by DefineCycle from the forward walk followed by
        /// the reverse walk. Four curves of 16 appended points each take at most 64 of the 72
        /// slots. It is also passed as initial point data when items are created.
        /// </summary>
        private PointF[] ProcessData = new PointF[72];    //data boxes for ProcessD
        /// <summary>
        /// Polygon of the forward leg: the start state, the appended process points, then two base
        /// points at p = 0.
        /// </summary>
        private PointF[] ForwardData = new PointF[72];    //data boxes for ForwardData
        /// <summary>
        /// Polygon of the reverse leg, laid out the same way as ForwardData.
        /// </summary>
        private PointF[] ReverseData = new PointF[72];    //data boxes for ReverseData
        private PointF[] SegmentData = new PointF[SegmentLength];    //data boxes for ProcessD
        private PointF[] GridData = new PointF[DataLength];   //data boxes for GridA
        /// <summary>
        /// Scratch polygon for the work area under one process, rebuilt by every DefineProcess
        /// call. Only its first 3, 4 or 19 entries are used, depending on the process kind.
        /// </summary>
        private PointF[] TestData = new PointF[DataLength];    //data boxes for all proccesses
        private int cycleIndex;      //wskaźnik charta definiującego obszar zamkniętego cyklu
        private int forwardIndex;    //wskaźnik charta definiującego obszar pracy w ekspansji - kierunek lewy
        private int reverseIndex;    //wskaźnik charta definiującego obszar pracy w kompresji - kierunek prawy
        /// <summary>
        /// Handles of the isotherm band polygons. Slot 0 is the region above the hottest isotherm
        /// inside the chart, and slots 1..LimitT are the bands between neighbouring isotherms. A
        /// zero in slot 0 tells UpdateIsothermeLines that the polygons were never created.
        /// </summary>
        private int[] fillIndex = new int[30]; //wskaźnik charta Fill[]
        /// <summary>
        /// Odd slots 2i-1 hold the line of isotherm i, and even slots 2i hold its temperature
        /// label; slot 0 is not used.
        /// </summary>
        private int[] gridIndex = new int[50];  //wskaźnik charta Grid[]

        /// <summary>
        /// The crossing arrays, crossIndex through IntersectError, are filled in parallel by
        /// DisplayCrossing. Entries 0..Crossed-1 are valid.
        /// </summary>
        private int[] crossIndex = new int[10];     //wskaźniki charta Cross
        private PointF[] Intersect = new PointF[10];    //krzyżowanie się IsoLine's
        private ProcessType[] IntersectFrom = new ProcessType[10];  //z przemiany
        private ProcessType[] IntersectEnds = new ProcessType[10];  //do przemiany
        /// <summary>
        /// Codes used for each crossing: 0 means no conflict; 1 or 2 mean the straight-chord check
        /// saw the new legs cut A–B or B–C; 3 means TestCrossing found a cut the chord check
        /// missed; -1 means TestCrossing cleared one the chord check flagged. The code also picks
        /// the marker colour.
        /// </summary>
        private int[] IntersectError = new int[10];  //analiza poprawności naniesienia izolinii
        /// <summary>
        /// Relative tolerance measured against the axis ranges: 0.005 is half a percent of the
        /// chart width or height. Snapping, hit tests and minimum spacing all use it or a multiple
        /// of it.
        /// </summary>
        private double epsilon = 0.005;             //względna odległość pomiarowa
        /// <summary>
        /// Read by SelectObject. When true, selecting an end state of the selected process drops
        /// the process selection; when false, that selection is kept.
        /// </summary>
        public bool ClearProcessSelection = true;  //czasowa zmiana parametru
        /// <summary>
        /// The four process kinds DisplayCrossing tries pairwise, in this order.
        /// </summary>
        private ProcessType[] ProcessSelect = new ProcessType[] 
                  { ProcessType.ConstV, ProcessType.ConstQ, ProcessType.ConstT,
                    ProcessType.ConstP  };

        //tablica pomocnicza użyta przy wymuszonym wyświetleniu poprzednio
        //zmodyfikowanego StateItem'u       
        protected bool[] restoreGraph = new bool[8];    //array size must match ChartObjects

        /// <summary>
        /// While set, AddNewPoint returns false silently instead of showing its rejection messages.
        /// </summary>
        public bool LostSelection;      //blokuje komunikaty przy dodawaniu punktu
        /// <summary>
        /// Nonzero while a drag is in progress: DragObject sets it on the first move, and
        /// UpdateObject and SelectPoint reset it.
        /// </summary>
        public int MovedPoint = 0;      //przemieszczany punkt, uruchamia algorytm przemiany
        public int SelectedPoint = 0;   //zaznaczony punkt
        public int ActivePoint = 0;     //aktywny pomiar, wykrywane zdarzenie MouseMove
        /// <summary>
        /// Count of defined states, which is also the index of the newest one; states live at
        /// 1..LastPoint.
        /// </summary>
        public int LastPoint = 0;       //zdefiniowana ost. współrzędna
        /// <summary>
        /// Number of valid entries in Intersect, IntersectFrom, IntersectEnds, IntersectError and
        /// crossIndex.
        /// </summary>
        public int Crossed = 0;         //skrzyżowane się linie są rejestrowane
        /// <summary>
        /// Start state of the most recently defined process. DefineCycle resets it to 0 so that
        /// ProcessSelection can report the whole cycle.
        /// </summary>
        public int DefinedProcess = 0;  //ostatnio zdefiniowana przemiana
        public int SelectedProcess = 0; //wybrana przemiana, można ją modyfikować
        /// <summary>
        /// Index of the state that closed the cycle (LastPoint at closing time), or 0 while the
        /// cycle is open. IsClosed and AddNewPoint test it.
        /// </summary>
        private int ClosedCycle = 0;    //punkt zamykający cykl
        private ProcessType TP1;
        private ProcessType TP2;
        /// <summary>
        /// Set at the end of InitializeCycleData. While it is false, OnPaint, UpdateIsothermeLines,
        /// AddNewPoint and ChangeSetupData create the chart items on demand.
        /// </summary>
        private bool CycleDataReady = false;    //obiekty wykresu zostały utworzone
        private bool PaintingLines = false;     //zabezpieczenie UpdateIsothermeLines
        /// <summary>
        /// False until the first full pass of UpdateIsothermeLines; later passes also re-enable the
        /// items, not only build them.
        /// </summary>
        private bool IsothermalData = false;    //siatka izoterm została przeliczona
        /// <summary>
        /// Set while InitializeCycleData runs, so that a nested call is refused.
        /// </summary>
        private bool Initializing = false;      //trwa tworzenie obiektów wykresu
        /// <summary>
        /// Last position passed to ShadowPoint. DisplayPointInfo uses it as the new coordinates
        /// when the point dialog returns OK.
        /// </summary>
        private PointF ModifiedPoint;           //punkt modyfikowany w okienku description
        public bool IsClosed
        {
            get
            {
                return ClosedCycle != 0;
            }
        }
        /// <summary>
        /// Q, W and U hold the last DefineProcess result, with W being work done on the gas so that
        /// U = Q + W. The f/r fields are sums built by DefineCycle: Wf and Wr split work by leg,
        /// while Qf and Qr split heat by sign.
        /// </summary>
        public double Q = 0d;       //wymieniane ciepło
        public double Qf = 0d;      //ciepło przemian "w przód" cyklu
        public double Qr = 0d;      //ciepło przemian "wstecz" cyklu
        public double W = 0d;       //wykonana praca
        public double Wf = 0d;      //wykonana praca "w przód"
        public double Wr = 0d;      //wykonana praca "wstecz"
        public double U = 0d;       //energia wewnętrzna
        public double Uf = 0d;      //energia wewn. przemian "w przód" cyklu
        public double Ur = 0d;      //energia wewn. przemian "wstecz" cyklu
        
        /// <summary>
        /// Copies the stored start state and, when it has an outgoing process (next &gt; 0), the
        /// end state's p, V and T. W, Q and U are the values DefineProcess stored for the process
        /// leaving select.
        /// </summary>
        public ProcessState GetProcessState(int select)
        {
            ProcessState state = new ProcessState();
            state.type = TestCycle.State[select].process;
            state.StartP = TestCycle.State[select].p;
            state.StartV = TestCycle.State[select].V;
            state.StartT = TestCycle.State[select].T;
            int next = TestCycle.State[select].next;
            if (next <= 0)
            {
                // A state with no successor reports zero end values rather than repeating its
                // start.
                state.EndP = state.EndV = state.EndT = 0d;
            }
            else
            {
                state.EndP = TestCycle.State[next].p;
                state.EndV = TestCycle.State[next].V;
                state.EndT = TestCycle.State[next].T;
            }
            state.W = TestCycle.State[select].W;
            state.Q = TestCycle.State[select].Q;
            state.U = TestCycle.State[select].U;
            return state;
        }
        
        /// <summary>
        /// Snaps the axis ranges to whole tick counts before applying units: volume to multiples of
        /// 0.01 and pressure to multiples of 100000, with the tick count stored in Count. For
        /// example, a volume range of 0.06 gives Count 6 and stays 0.06, while a pressure range of
        /// 650000 gives Count 6 and becomes 600000. Any pressure range below 100000 becomes 0.
        /// </summary>
        protected void ChangeUnits(VolumeUnits vu = VolumeUnits.dm3,
                                PressureUnits pu = PressureUnits.atm)
        {
            // The 1e-6 keeps a quotient such as 5.9999999 from truncating to one tick fewer.
            X.Count = (int)(Cycle.VolumeRange / 0.01 + 1e-6);  //reset unit range
            Cycle.VolumeRange = X.Count * 0.01;
            Cycle.VolumeUnit = vu;                   //no need to set it twice
            X.Range = Cycle.VolumeRange;
            X.Unit = Cycle.VolumeUnitName;
            X.Scale = Cycle.VolumeScale;
            // Cubic metres get two decimals on the tick labels; other volume units get none.
            if (vu == VolumeUnits.m3)
            {
                X.Number = "F2";
            }
            else // vu is VolumeUnits.dm3
            {
                X.Number = "F0";
            }
            X.Format = X.Unit;
            X.Label = "";

            // There is no rounding guard here, so the pressure range is always cut down to a whole
            // multiple of 100000.
            Y.Count = (int)(Cycle.PressureRange / 100000);  //reset unit range
            Cycle.PressureRange = Y.Count * 100000;
            Cycle.PressureUnit = pu;                   //no need to set it twice
            Y.Range = Cycle.PressureRange;
            Y.Unit = Cycle.PressureUnitName;
            Y.Scale = Cycle.PressureScale;
            if (pu == PressureUnits.MPa)
            {
                Y.Number = "F2";
            }
            else // pu is PressureUnits.atm
            {
                Y.Number = "F0";
            }
            Y.Format = Y.Unit;
            // Only the pressure axis gets a caption; the volume label is left empty.
            Y.Label = "p [" + Y.Unit + "]";
        }
        /// <summary>
        /// Runs the base setup first, then sets both axes to start at zero, selects the pV mode and
        /// default units, and finally reads the outer box and plot frame sizes from application
        /// settings.
        /// </summary>
        protected void InitializeChartData()
        {
            base.InitializeChartData();
            X.Start = Y.Start = 0d;		//starting point
            // Count is set to 6 here, but ChangeUnits below recomputes it from the current ranges.
            X.Count = Y.Count = 6;		//number of vialble's = 6, 
					                    //ChartItemAxis.Count is property accessor 
            Cycle.ChartMode = DisplayMode.pV;
            //all chart units are defined dynamically
            ChangeUnits(VolumeUnits.dm3, PressureUnits.atm);

            //to narazie nie rozpatruje sie szerszego przypadku
            fullSize.Width = (float)Settings.Default.MainBoxWidth;
            // The frame sizes are read after ChangeUnits, so the axis setup never depends on them.
            fullSize.Height = (float)Settings.Default.MainBoxHeight;
            frameSize.Width = (float)Settings.Default.MainChartWidth;
            frameSize.Height = (float)Settings.Default.MainChartHeight;
            frameStart.Width = (float)Settings.Default.MainChartLeft;
            frameStart.Height = (float)Settings.Default.MainChartBottom;
        }
        /// <summary>
        /// Creates the context menu first, then the axis setup. The chart items themselves are
        /// created lazily on the first paint.
        /// </summary>
        public MainChart ()
        {
            InitializeComponent ();
            InitializeChartData ();
            SetStyle(ControlStyles.Selectable, true);   //klawisz Delete (PreviewKeyDown) po kliknięciu wykresu
        }

        /// <summary>
        /// Chooses the axis mode from ShowGrid before the base paint. The first paint also creates
        /// every chart item and calls Invalidate, so that a following paint draws them.
        /// </summary>
        protected override void OnPaint(System.Windows.Forms.PaintEventArgs pe)
        {
            // A nested call while a paint is running returns at once.
            if (PaintingChart) 
            {
                return;
            }
            PaintingChart = true;
              
            if (ShowGrid)
            {
                X.Mode = Y.Mode = ChartAxisMode.Grid;   //z siatką
            }
            else
            {
                X.Mode = Y.Mode = ChartAxisMode.Scale; //bez siatki
            }
            base.OnPaint (pe);
            // InitializeCycleData refuses a second run, so this check must stay in front of it.
            if (!CycleDataReady)
            {
                InitializeCycleData();
                Invalidate();
            }
            PaintingChart = false;
        }

        //przesuwa punkt <p1> na linię przemiany <type> przechodzącą przez <p2>
        public PointF PointPosition(PointF p1, PointF p2, ProcessType type)
        {
            // Moves p1 onto the process curve through p2 of the given kind. Isochores and isobars
            // copy one coordinate. Isotherms and adiabats work in coordinates divided by the axis
            // ranges, so both axes weigh equally. Any other kind returns p1 unchanged.
            double V1, P1, V2, P2;      //współrzędne względne
            double isoV, isoP;          //punkty na linii przemiany
            double dV, dP, dist, proj, shift;
            double newV, newP;
            double K;                   //stała przemiany
            switch (type)
            {
                case ProcessType.ConstV:
                    p1.X = p2.X;
                    break;
                case ProcessType.ConstT:
                    V1 = p1.X / X.Range;
                    P1 = p1.Y / Y.Range;
                    V2 = p2.X / X.Range;
                    P2 = p2.Y / Y.Range;
                    // K is the normalized pV product of the isotherm through p2.
                    K = P2 * V2;
                    // A p1 beyond the right or top edge is put on the curve at that edge instead
                    // of being projected.
                    if (V1 > 1d)
                    {
                        newV = 1d;
                        newP = K / newV;
                    }
                    else if (P1 > 1d)
                    {
                        newP = 1d;
                        newV = K / newP;
                    }
                    else
                    {
                        // From p1, isoV is where a horizontal line meets the curve and isoP is
                        // where a vertical line meets it. dV and dP are the legs of the right
                        // triangle these two hits form with p1.
                        isoV = K / P1;
                        isoP = K / V1;
                        dV = V1 - isoV;
                        dP = P1 - isoP;
                        dist = Math.Sqrt(dV*dV + dP*dP);
                        // When p1 already lies on the curve the legs vanish; this branch avoids
                        // dividing by zero.
                        if (dist < 1e-07)
                        {
                            newV = V1;
                        }
                        else
                        {
                            // This gives newV = V1 - dV·dP²/(dV²+dP²), the volume of the foot of
                            // the perpendicular from p1 to the triangle's hypotenuse; newP then
                            // puts that volume back on the curve. Example: K = 0.25, V1 = 0.25 and
                            // P1 = 0.5 give isoV = 0.5, isoP = 1, dV = -0.25, dP = -0.5, shift =
                            // -0.2, newV = 0.45 and newP ≈ 0.556.
                            proj = dV*dP/dist;
                            shift = dP*proj/dist;
                            newV = V1 - shift;
                        }
                        newP = K / newV;
                    }
                    // The projection can land past a chart edge, so it is clamped to 1 on either
                    // axis and recomputed on the curve.
                    if (newV > 1d)
                    {
                        newV = 1d;
                        newP = K / newV;
                    }
                    else if (newP > 1d)
                    {
                        newP = 1d;
                        newV = K / newP;
                    }
                    p1.X = (float)(newV * X.Range);
                    p1.Y = (float)(newP * Y.Range);
                    break;
                case ProcessType.ConstQ:
                    if (p1.X > 0.04)
                    {
                        p1.X = (float)(p1.X + 1e-10);
                    }
                    V1 = p1.X / X.Range;
                    P1 = p1.Y / Y.Range;
                    V2 = p2.X / X.Range;
                    P2 = p2.Y / Y.Range;
                    // Same projection as the isotherm case, with the curve p·V^Gamma = K; unlike
                    // the isotherm case, the result is not clamped to the chart edges.
                    K = P2 * Math.Pow(V2, Cycle.Gamma);
                    isoV = Math.Pow(K / P1, 1d / Cycle.Gamma);
                    isoP = K / Math.Pow(V1, Cycle.Gamma);
                    dV = V1 - isoV;
                    dP = P1 - isoP;
                    dist = Math.Sqrt(dV*dV + dP*dP);
                    if (dist < 1e-07)
                    {
                        newV = V1;
                    }
                    else
                    {
                        proj = dV*dP/dist;
                        shift = dP*proj/dist;
                        newV = V1 - shift;
                    }
                    newP = K / Math.Pow(newV, Cycle.Gamma);
                    p1.X = (float)(newV * X.Range);
                    p1.Y = (float)(newP * Y.Range);
                    break;
                case ProcessType.ConstP:
                    p1.Y = p2.Y;
                    break;
            }
            return p1;
        }

        //względna odległość punktu <p1> od linii przemiany <type> przechodzącej przez <p2>
        public double Distance(PointF p1, PointF p2, ProcessType type)
        {
            // Relative distance of p1 from the process curve through p2. Isochores and isobars
            // give the plain gap along one axis. Isotherms and adiabats use the right triangle
            // from PointPosition and return its altitude |dV·dP|/√(dV²+dP²); for example, dV = 0.3
            // and dP = 0.4 give 0.12/0.5 = 0.24. Any other kind falls back to the point-to-point
            // distance.
            double dV, dP, K;
            switch (type)
            {
                case ProcessType.ConstV:
                    return Math.Abs(p1.X - p2.X) / X.Range;
                case ProcessType.ConstT:
                    // K is in chart units here; each leg is divided by its own range afterwards.
                    K = p2.Y * p2.X;
                    dV = (p1.X - K / p1.Y) / X.Range;
                    dP = (p1.Y - K / p1.X) / Y.Range;
                    break;
                case ProcessType.ConstQ:
                    K = p2.Y * Math.Pow(p2.X, Cycle.Gamma);
                    dV = (p1.X - Math.Pow(K / p1.Y, 1d / Cycle.Gamma)) / X.Range;
                    dP = (p1.Y - K / Math.Pow(p1.X, Cycle.Gamma)) / Y.Range;
                    break;
                case ProcessType.ConstP:
                    return Math.Abs(p1.Y - p2.Y) / Y.Range;
                default:
                    dV = (p1.X - p2.X) / X.Range;
                    dP = (p1.Y - p2.Y) / Y.Range;
                    return Math.Sqrt(dV*dV + dP*dP);
            }
            return Math.Abs(dV*dP) / Math.Sqrt(dV*dV + dP*dP);
        }

        //względna odległość pomiędzy punktami
        public double Distance(PointF p1, PointF p2)
        {
            // Euclidean distance with each axis scaled by its range. For example, dV = 0.03 and dP
            // = 0.04 give 0.05, which is ten times epsilon.
            double dV = (p1.X - p2.X) / X.Range;
            double dP = (p1.Y - p2.Y) / Y.Range;
            return Math.Sqrt(dV*dV + dP*dP);
        }

        //punkt przecięcia linii przemiany <pt1> przez <p1> z linią <pt2> przez <p2>
        private PointF CheckCrossing(PointF p1, PointF p2, ProcessType pt1, ProcessType pt2)
        {
            // Returns where the curve of kind pt1 through p1 meets the curve of kind pt2 through
            // p2, using pV = const for isotherms and pV^gamma = const for adiabats. Equal kinds,
            // and pairs not handled below, leave X at 0, which DisplayCrossing rejects as no
            // crossing.
            double adiabatic = 0d;      //p*V^gamma
            double isothermal = 0d;     //p*V
            double gamma = Cycle.Gamma;
            PointF cross = new PointF();
            if (pt1 == pt2)
            {
                return cross;
            }
            if (pt1 == ProcessType.ConstV)
            {
                cross.X = p1.X;
                switch (pt2)
                {
                    case ProcessType.ConstP:
                        cross.Y = p2.Y;
                        return cross;
                    case ProcessType.ConstQ:
                        adiabatic = p2.Y * Math.Pow(p2.X, gamma);
                        cross.Y = (float)(adiabatic / Math.Pow(p1.X, gamma));
                        return cross;
                    default:
                        // Any pt2 other than an isobar or an adiabat is treated as an isotherm
                        // here.
                        isothermal = p2.Y * p2.X;
                        cross.Y = (float)(isothermal / p1.X);
                        return cross;
                }
            }
            if (pt1 == ProcessType.ConstP)
            {
                cross.Y = p1.Y;
                switch (pt2)
                {
                    case ProcessType.ConstV:
                        cross.X = p2.X;
                        return cross;
                    case ProcessType.ConstQ:
                        adiabatic = p2.Y * Math.Pow(p2.X, gamma);
                        cross.X = (float)Math.Pow(adiabatic / p1.Y, 1d / gamma);
                        return cross;
                    case ProcessType.ConstT:
                        isothermal = p2.Y * p2.X;
                        cross.X = (float)(isothermal / p1.Y);
                        return cross;
                }
            }
            if (pt1 == ProcessType.ConstQ)
            {
                adiabatic = p1.Y * Math.Pow(p1.X, gamma);
                isothermal = p2.Y * p2.X;
                switch (pt2)
                {
                    case ProcessType.ConstV:
                        cross.X = p2.X;
                        cross.Y = (float)(adiabatic / Math.Pow(p2.X, gamma));
                        return cross;
                    case ProcessType.ConstP:
                        cross.Y = p2.Y;
                        cross.X = (float)Math.Pow(adiabatic / p2.Y, 1d / gamma);
                        return cross;
                    default:
                        // An adiabat meets an isotherm where V^(gamma-1) = adiabatic/isothermal.
                        // Example with gamma 1.5: adiabatic 8 and isothermal 4 give V = 2² = 4 and
                        // p = 1, and indeed 1·4^1.5 = 8.
                        cross.X = (float)Math.Pow(adiabatic / isothermal, 1d / (gamma - 1d));
                        cross.Y = (float)(isothermal / cross.X);
                        return cross;
                }
            }
            if (pt1 == ProcessType.ConstT)
            {
                isothermal = p1.Y * p1.X;
                adiabatic = p2.Y * Math.Pow(p2.X, gamma);
                switch (pt2)
                {
                    case ProcessType.ConstV:
                        cross.X = p2.X;
                        cross.Y = (float)(isothermal / p2.X);
                        return cross;
                    case ProcessType.ConstP:
                        cross.Y = p2.Y;
                        cross.X = (float)(isothermal / p2.Y);
                        return cross;
                    default:
                        cross.X = (float)Math.Pow(adiabatic / isothermal, 1d / (gamma - 1d));
                        cross.Y = (float)(isothermal / cross.X);
                        return cross;
                }
            }
            return cross;
        }

        /// <summary>
        /// Appends point as the next state. It clamps the point just inside the axis ranges,
        /// increments LastPoint, stores the point, updates the point count, and moves that state's
        /// marker and label there in blue. Callers must ensure LastPoint &lt; Maximum, because the
        /// index is not tested here. Always returns true.
        /// </summary>
        private bool DefinePoint(PointF point)
        {
            if (point.X >= X.Range)
            {
                // The factor 0.999999 keeps a point placed exactly on the border strictly inside
                // the range.
                point.X = (float)(0.999999 * X.Range);
            }
            if (point.Y >= Y.Range)
            {
                point.Y = (float)(0.999999 * Y.Range);
            }
            LastPoint++;
            // Change receives pressure first and volume second.
            TestCycle.State[LastPoint].Change(point.Y, point.X);
            TestCycle.SetPointCount(LastPoint);
            UpdatePoint(D[LastPoint].pointIndex, point);
            UpdateItem(D[LastPoint].labelIndex, point);
            SetTextColor(D[LastPoint].labelIndex, Color.Blue);
            SetColors(D[LastPoint].pointIndex, Color.Blue);
            // With labels off, only the square marker marks the state.
            if (!ShowLabels)
            {
                Disable(D[LastPoint].labelIndex);
            }
            return true;
        }

        /// <summary>
        /// Chooses which process the info display refers to, in this priority order: an explicitly
        /// selected process; process 1 when the first state is active and has a process; the
        /// process ending at the active last state; the last defined process; 6 for the whole
        /// closed cycle; otherwise 0. A missing successor shows a message and yields 0.
        /// </summary>
        public int ProcessSelection()
        {
            if (SelectedProcess != 0)
            {
                return SelectedProcess;
            }
            if (ActivePoint == 1 && TestCycle.State[1].process != ProcessType.Undefined)
            {
                if (TestCycle.State[1].next == 0)
                {
                    MessageBox.Show("Missing proccess end", "ProcessSelection()", MessageBoxButtons.OK);
                    return 0;
                }
                return 1;
            }
            if (ActivePoint == LastPoint && LastPoint >= 2)
            {
                if (TestCycle.State[LastPoint-1].next == 0)
                {
                    MessageBox.Show("Bad process definition", "ProcessSelection()", MessageBoxButtons.OK);
                    return 0;
                }
                return LastPoint-1;
            }
            if (DefinedProcess != 0)
            {
                return DefinedProcess;
            }
            if (ClosedCycle != 0)
            {
                return 6;   //cały cykl
            }
            return 0;
        }

        /// <summary>
        /// Builds a caption from the letters A–D. A value of 6 gives 'ABCDA:' with four states or
        /// 'ABCA:' otherwise; process 2 with next 3 gives 'B→C:'; 0 or less gives an empty string.
        /// </summary>
        public string ProcessLabel()
        {
            int select = ProcessSelection();
            if (select == 6)
            {
                if (LastPoint == 4)
                {
                    return "ABCDA:";
                }
                return "ABCA:";
            }
            if (select < 1)
            {
                return "";
            }
            int next = TestCycle.State[select].next;
            string label = new String((char)('A'+select-1),1) + "→" +
                           new String((char)('A'+next-1),1) + ":";
            return label;
        }

        /// <summary>
        /// Controls the highlight and work polygon of one process. select 0 turns every process
        /// blue and hides all work areas. -1 shows the process chosen by ProcessSelection. A
        /// positive value shows that process after resetting the one ProcessSelection currently
        /// returns. Values above 4, such as 6 for the whole cycle, only hide the work areas.
        /// </summary>
        private void DisplayProcess(int select = -1)
        {
            int i;
            if (select == 0)
            {   //odznacz wszystkie przemiany
                for (i=1; i<=Maximum; i++)
                {
                    restoreGraph[i] = false;
                    SetColors(D[i].segmentIndex,Color.Blue);
                    SetColors(D[i].valueIndex,Color.Blue);
                    Disable(D[i].processIndex);
                }
                return;
            }
            // Every work polygon is hidden first, so at most one is shown afterwards.
            for (i=1; i<=Maximum; i++)
            {
                Disable(D[i].processIndex);
            }
            int process = select;
            int previous = 0;
            if (select < 0)
            {
                process = ProcessSelection();
            }
            else
            {
                previous = ProcessSelection();
            }
            // 6 stands for the closed cycle, which DefineCycle draws with its own polygons.
            if (process > 4)
            {
                return;
            }
            // Only an index within 1..4 has items to reset.
            if (previous > 0 && previous < 5)
            {
                SetColors(D[previous].segmentIndex,Color.Blue);
                SetColors(D[previous].valueIndex,Color.Blue);
                Disable(D[previous].processIndex);
            }
            // Red marks the process the user selected; others stay blue.
            if (process == SelectedProcess)
            {
                SetColors(D[process].segmentIndex,Color.Red);
                SetColors(D[process].valueIndex,Color.Red);
            }
            else
            {
                SetColors(D[process].segmentIndex,Color.Blue);
                SetColors(D[process].valueIndex,Color.Blue);
            }
            // Stored W is work done on the gas, since DefineProcess keeps U = Q + W. So W ≤ 0
            // means the gas did the work.
            if (TestCycle.State[process].W <= 0d)
            {   //praca wykonana przez gaz
                SetColors(D[process].processIndex,Color.Blue);
            }
            else
            {   //praca wykonana nad gazem
                SetColors(D[process].processIndex,Color.Red);
            }
            // The polygon is shown only when ShowWork is on; its colour is set either way.
            if (ShowWork)
            {
                Enable(D[process].processIndex);
            }
            else
            {
                Disable(D[process].processIndex);
            }
        }

        /// <summary>
        /// Defines the process from state from to state to. It rejects states closer than
        /// 0.5·epsilon (0.0025 relative) and an end state farther than epsilon from the pt curve
        /// through the start. It then draws the path and the work polygon under it down to p = 0,
        /// computes W (work on the gas) and Q, stores W, Q and U = Q + W on the start state, links
        /// the two states, and refreshes the display through DisplayProcess(-1). It returns false
        /// after an error message.
        /// </summary>
        private bool DefineProcess(int from, int to, ProcessType pt)
        {
            PointF start = new PointF((float)TestCycle.State[from].V, (float)TestCycle.State[from].p);
            PointF end = new PointF((float)TestCycle.State[to].V, (float)TestCycle.State[to].p);
            double distance = Distance(start,end);
            if (distance < 0.5*epsilon)
            {
                string message = "Za mała odległość pomiędzy\n punktami na wykresie stanu";
                MessageBox.Show(this,message,"DefineProcess",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
            }
            distance = Distance(start,end,pt);
            if (distance > epsilon)
            {
                string message = "Zła definicja rodzaju \nprocesu termodynamicznego";
                MessageBox.Show(this,message,"DefineProcess",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return false;
            }
            double K, workT, workV;
            switch (pt)
            {
                // Isochore: drawn as a straight arrow, with zero work and Q = n·Cv·ΔT. Its work
                // polygon is a flat three-point outline along a single volume.
                case ProcessType.ConstV:
                    Disable(D[from].volumeIndex);
                    Disable(D[from].segmentIndex);
                    end.X = start.X;
                    UpdateLine(D[from].valueIndex,start,end);
                    TestData[0].X = end.X;
                    TestData[1].X = end.X;
                    TestData[2].X = end.X;
                    TestData[0].Y = start.Y;
                    TestData[1].Y = end.Y;
                    TestData[2].Y = 0f;
                    UpdateItem(D[from].processIndex,TestData,3);
                    W = 0d;
                    Q = Cycle.GasQuantity*Cycle.Cv*(TestCycle.State[to].T - TestCycle.State[from].T);
                    break;
                // Adiabat: a sampled curve of SegmentLength points is kept in D[from].Data for
                // DefineCycle and closed with two base points into a 19-point polygon. Q is 0.
                case ProcessType.ConstQ:
                    Disable(D[from].adiabateIndex);
                    // The end pressure is taken from the adiabat of state LastPoint; only end.X
                    // feeds the curve sampling below.
                    end.Y = (float)TestCycle.State[LastPoint].AdiabateP(end.X);
                    D[from].Data = TestCycle.AdiabaticData(start,end.X,SegmentLength);
                    UpdateItem(D[from].segmentIndex,D[from].Data);
                    D[from].Data.CopyTo(TestData,0);
                    TestData[SegmentLength].X = end.X;
                    TestData[SegmentLength+1].X = start.X;
                    TestData[SegmentLength].Y = 0f;
                    TestData[SegmentLength+1].Y = 0f;
                    UpdateItem(D[from].processIndex,TestData,SegmentLength+2);
                    K = TestCycle.State[from].p*Math.Pow(TestCycle.State[from].V,Cycle.Gamma);
                    // workT = n·R·(T1 − T2)/(gamma − 1), while workV integrates p dV along
                    // p·V^Gamma = K.
                    workT = Cycle.GasQuantity*Cycle.R*(TestCycle.State[from].T - TestCycle.State[to].T)/(Cycle.gamma-1d);
                    workV = (Math.Pow(TestCycle.State[to].V,1d-Cycle.Gamma) -
                             Math.Pow(TestCycle.State[from].V,1d-Cycle.Gamma))*K/(1d-Cycle.Gamma);
                    // The temperature form is used unless both values agree exactly. W is negated
                    // because it is stored as work on the gas.
                    if (workV != workT)
                    {
                        W = -workT;
                    }
                    else
                    {
                        W = -workV;
                    }
                    Q = 0d;
                    break;
                // Isotherm: W = −pV·ln(V2/V1) with the start state's pV, and Q = −W because U does
                // not change. Example: pV = 100 with the volume doubling gives W ≈ −69.3 and Q ≈
                // 69.3.
                case ProcessType.ConstT:
                    Disable(D[from].isothermeIndex);
                    Disable(D[from].valueIndex);
                    end.Y = (float)TestCycle.State[LastPoint].IsothermeP(end.X);
                    D[from].Data = TestCycle.IsothermalData(start,end.X,SegmentLength);
                    UpdateItem(D[from].segmentIndex,D[from].Data);
                    D[from].Data.CopyTo(TestData,0);
                    TestData[SegmentLength].X = end.X;
                    TestData[SegmentLength+1].X = start.X;
                    TestData[SegmentLength].Y = 0f;
                    TestData[SegmentLength+1].Y = 0f;
                    UpdateItem(D[from].processIndex,TestData,SegmentLength+2);
                    K = TestCycle.State[from].p*TestCycle.State[from].V;
                    W = -K*Math.Log(TestCycle.State[to].V/TestCycle.State[from].V);
                    Q = -W;
                    break;
                // Isobar: drawn as a horizontal arrow with a four-point rectangle down to p = 0. W
                // = −p·ΔV and Q = n·Cp·ΔT.
                case ProcessType.ConstP:
                    Disable(D[from].pressureIndex);
                    Disable(D[from].segmentIndex);
                    end.Y = start.Y;
                    UpdateLine(D[from].valueIndex,start,end);
                    TestData[0].X = TestData[3].X = start.X;
                    TestData[1].X = TestData[2].X = end.X;
                    TestData[0].Y = TestData[1].Y = start.Y;
                    TestData[2].Y = TestData[3].Y = 0f;
                    UpdateItem(D[from].processIndex,TestData,4);
                    W = -TestCycle.State[from].p*(TestCycle.State[to].V - TestCycle.State[from].V);
                    Q = Cycle.GasQuantity*Cycle.Cp*(TestCycle.State[to].T - TestCycle.State[from].T);
                    break;
                default:
                    string message = "Nierozpoznany rodzaj\nprocesu termodynamicznego";
                    MessageBox.Show(this,message,"DefineProcess",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
            }
            TestCycle.State[from].W = W;
            TestCycle.State[from].Q = Q;
            // U is stored as the sum, so the check below compares it with n·Cv·ΔT independently.
            TestCycle.State[from].U = Q + W;
            //kontrola: zmiana energii wewnętrznej = n*Cv*dT
            double check = Cycle.GasQuantity*Cycle.Cv*(TestCycle.State[to].T - TestCycle.State[from].T);
            // The residual n·Cv·ΔT − (Q + W) is scaled by Cv·T of the end state. Above 1e-5 a
            // warning is shown, but the process is still kept.
            check -= Q + W;
            check /= Cycle.Cv*TestCycle.State[to].T;
            if (Math.Abs(check) > 1e-05)
            {
                MessageBox.Show("Błąd obliczenia wartości U","DefineProcess()",
                                MessageBoxButtons.OK,MessageBoxIcon.Exclamation);
            }
            // Hides the work area of the process arriving at from, so only the new one can show.
            if (TestCycle.State[from].prev != 0)
            {
                Disable(D[TestCycle.State[from].prev].processIndex);
            }
            // Linking sets from.next and to.prev. ProcessIsoline, SelectProcess, DefineCycle and
            // the edit methods all walk these links.
            TestCycle.State[from].process = pt;
            TestCycle.State[from].next = to;
            TestCycle.State[to].prev = from;
            DefinedProcess = from;
            SelectedProcess = 0;
            DisplayProcess(-1);
            return true;
        }

        /// <summary>
        /// Totals the closed cycle once at least three states exist. It finds the state of smallest
        /// volume (first) and of largest volume (last), walks next links from first to last as the
        /// forward leg, then from last back to first as the reverse leg. Along the way it rebuilds
        /// ForwardData, ReverseData and the whole loop in ProcessData. For every process it
        /// recomputes work and heat and compares them with the values DefineProcess stored; a
        /// mismatch it does not tolerate stops with a message and false.
        /// </summary>
        private bool DefineCycle()
        {
            if (LastPoint < 3)
            {
                return false;
            }
            double minV, maxV;
            double gamma = Cycle.Gamma;
            double Cp = Cycle.Cp;
            double Cv = Cycle.Cv;
            double heat, work;
            int first = 1;      //punkt o najmniejszej objętości
            int last = 1;       //punkt o największej objętości
            // Q, W and U are cleared here, while Uf is only added to.
            Q = W = U = 0d;
            heat = work = 0d;
            Qf = Qr = 0d;
            Wf = Wr = 0d;
            // minV starts at the full volume range, so a state at or beyond that range never
            // becomes first.
            minV = X.Range;
            maxV = 0d;
            int i, next, segment;
            // The strict < keeps the lowest index among equal minimum volumes; the >= keeps the
            // highest index among equal maximum volumes.
            for (i=1; i<=LastPoint; i++)
            {
                if (TestCycle.State[i].V < minV)
                {
                    minV = TestCycle.State[i].V;
                    first = i;
                }
                if (TestCycle.State[i].V >= maxV)
                {
                    maxV = TestCycle.State[i].V;
                    last = i;
                }
            }
            int count = 0;      //punkty całego cyklu
            int data = 0;       //punkty ekspansji lub kompresji
            double K;
            string message;
            //przemiany "w przód" - od najmniejszej do największej objętości
            int state = first;
            // The loop ends only when next links reach last. Each work polygon it passes is
            // disabled, last's included.
            while (true)
            {
                Disable(D[state].processIndex);
                if (state == last)
                {
                    break;
                }
                next = TestCycle.State[state].next;
                // For straight processes only the end state is appended; the start point is added
                // once, for the first state of the leg.
                if (TestCycle.State[state].process == ProcessType.ConstP)
                {
                    if (state == first)
                    {
                        ForwardData[data].X = (float)TestCycle.State[state].V;
                        ForwardData[data++].Y = (float)TestCycle.State[state].p;
                    }
                    ProcessData[count].X = ForwardData[data].X = (float)TestCycle.State[next].V;
                    ProcessData[count++].Y = ForwardData[data++].Y = (float)TestCycle.State[next].p;
                    work = -TestCycle.State[state].p*(TestCycle.State[next].V - TestCycle.State[state].V);
                    // When the recomputed value differs from the stored one, the stored W is
                    // taken, so the comparison further down sees equal work.
                    if (work != TestCycle.State[state].W)
                    {
                        work = TestCycle.State[state].W;
                    }
                    heat = Cycle.GasQuantity*Cp*(TestCycle.State[next].T - TestCycle.State[state].T);
                }
                else if (TestCycle.State[state].process == ProcessType.ConstV)
                {
                    if (state == first)
                    {
                        ForwardData[data].X = (float)TestCycle.State[state].V;
                        ForwardData[data++].Y = (float)TestCycle.State[state].p;
                    }
                    ProcessData[count].X = ForwardData[data].X = (float)TestCycle.State[next].V;
                    ProcessData[count++].Y = ForwardData[data++].Y = (float)TestCycle.State[next].p;
                    work = 0d;
                    heat = Cycle.GasQuantity*Cv*(TestCycle.State[next].T - TestCycle.State[state].T);
                }
                else if (TestCycle.State[state].process == ProcessType.ConstQ)
                {
                    // Curves append samples 1..SegmentLength-1 from D[state].Data, because sample
                    // 0 repeats the point already in the outline.
                    if (state == first)
                    {
                        ForwardData[data].X = D[state].Data[0].X;
                        ForwardData[data++].Y = D[state].Data[0].Y;
                    }
                    for (segment=1; segment<SegmentLength; segment++)
                    {
                        ProcessData[count].X = ForwardData[data].X = D[state].Data[segment].X;
                        ProcessData[count++].Y = ForwardData[data++].Y = D[state].Data[segment].Y;
                    }
                    K = TestCycle.State[state].p*Math.Pow(TestCycle.State[state].V,gamma);
                    work = -(Math.Pow(TestCycle.State[next].V,1d-gamma) -
                             Math.Pow(TestCycle.State[state].V,1d-gamma))*K/(1d-gamma);
                    if (work != TestCycle.State[state].W)
                    {
                        work = TestCycle.State[state].W;
                    }
                    heat = 0d;
                }
                else if (TestCycle.State[state].process == ProcessType.ConstT)
                {
                    if (state == first)
                    {
                        ForwardData[data].X = D[state].Data[0].X;
                        ForwardData[data++].Y = D[state].Data[0].Y;
                    }
                    for (segment=1; segment<SegmentLength; segment++)
                    {
                        ProcessData[count].X = ForwardData[data].X = D[state].Data[segment].X;
                        ProcessData[count++].Y = ForwardData[data++].Y = D[state].Data[segment].Y;
                    }
                    K = TestCycle.State[state].p*TestCycle.State[state].V;
                    work = -K*Math.Log(TestCycle.State[next].V/TestCycle.State[state].V);
                    if (work != TestCycle.State[state].W)
                    {
                        work = TestCycle.State[state].W;
                    }
                    // Recomputed isothermal heat follows the possibly replaced work, matching
                    // DefineProcess's Q = −W.
                    heat = -work;
                }
                else
                {
                    message = "Nierozpoznany rodzaj\nprocesu termodynamicznego";
                    MessageBox.Show(this,message,"DefineCycle",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                // In the forward leg, W, Q and U must equal the recomputed values exactly, or the
                // cycle is refused.
                if (TestCycle.State[state].W != work || TestCycle.State[state].Q != heat ||
                    TestCycle.State[state].U != heat + work)
                {
                    message = "Zmiana wartości energii n=" + state.ToString();
                    MessageBox.Show(this,message,"DefineCycle",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                Wf += TestCycle.State[state].W;
                // Heat is split by sign rather than by leg: positive heat goes into Qf and the
                // rest into Qr, in both walks.
                if (heat > 0d)
                {
                    Qf += TestCycle.State[state].Q;
                }
                else
                {
                    Qr += TestCycle.State[state].Q;
                }
                Uf += TestCycle.State[state].U;
                state = next;
            }
            // Two points at p = 0 close the forward polygon, the last state's volume first and
            // then the first state's.
            ForwardData[data].X = (float)TestCycle.State[last].V;
            ForwardData[data++].Y = 0f;
            ForwardData[data].X = (float)TestCycle.State[first].V;
            ForwardData[data++].Y = 0f;
            UpdateItem(forwardIndex,ForwardData,data);
            //przemiany "wstecz" - od największej do najmniejszej objętości
            data = 0;
            // ProcessData keeps its count across both walks, so the reverse points follow the
            // forward ones and together form the closed loop.
            state = last;
            while (true)
            {
                Disable(D[state].processIndex);
                if (state == first)
                {
                    break;
                }
                next = TestCycle.State[state].next;
                if (TestCycle.State[state].process == ProcessType.ConstP)
                {
                    if (state == last)
                    {
                        ReverseData[data].X = (float)TestCycle.State[state].V;
                        ReverseData[data++].Y = (float)TestCycle.State[state].p;
                    }
                    ProcessData[count].X = ReverseData[data].X = (float)TestCycle.State[next].V;
                    ProcessData[count++].Y = ReverseData[data++].Y = (float)TestCycle.State[next].p;
                    // In the reverse leg the recomputed isobaric work is also written back into
                    // the stored W before the comparison.
                    work = TestCycle.State[state].W = -TestCycle.State[state].p*
                           (TestCycle.State[next].V - TestCycle.State[state].V);
                    heat = Cycle.GasQuantity*Cp*(TestCycle.State[next].T - TestCycle.State[state].T);
                }
                else if (TestCycle.State[state].process == ProcessType.ConstV)
                {
                    if (state == last)
                    {
                        ReverseData[data].X = (float)TestCycle.State[state].V;
                        ReverseData[data++].Y = (float)TestCycle.State[state].p;
                    }
                    ProcessData[count].X = ReverseData[data].X = (float)TestCycle.State[next].V;
                    ProcessData[count++].Y = ReverseData[data++].Y = (float)TestCycle.State[next].p;
                    work = 0d;
                    heat = Cycle.GasQuantity*Cv*(TestCycle.State[next].T - TestCycle.State[state].T);
                }
                else if (TestCycle.State[state].process == ProcessType.ConstQ)
                {
                    if (state == last)
                    {
                        ReverseData[data].X = D[state].Data[0].X;
                        ReverseData[data++].Y = D[state].Data[0].Y;
                    }
                    for (segment=1; segment<SegmentLength; segment++)
                    {
                        ProcessData[count].X = ReverseData[data].X = D[state].Data[segment].X;
                        ProcessData[count++].Y = ReverseData[data++].Y = D[state].Data[segment].Y;
                    }
                    K = TestCycle.State[state].p*Math.Pow(TestCycle.State[state].V,gamma);
                    work = -(Math.Pow(TestCycle.State[next].V,1d-gamma) -
                             Math.Pow(TestCycle.State[state].V,1d-gamma))*K/(1d-gamma);
                    heat = 0d;
                    // For adiabats, the stored W is kept only when it differs from the recomputed
                    // value by more than one part in a million.
                    if (work != TestCycle.State[state].W &&
                        Math.Abs((work - TestCycle.State[state].W)/work) > 1e-06)
                    {
                        work = TestCycle.State[state].W;
                    }
                }
                else if (TestCycle.State[state].process == ProcessType.ConstT)
                {
                    if (state == last)
                    {
                        ReverseData[data].X = D[state].Data[0].X;
                        ReverseData[data++].Y = D[state].Data[0].Y;
                    }
                    for (segment=1; segment<SegmentLength; segment++)
                    {
                        ProcessData[count].X = ReverseData[data].X = D[state].Data[segment].X;
                        ProcessData[count++].Y = ReverseData[data++].Y = D[state].Data[segment].Y;
                    }
                    K = TestCycle.State[state].p*TestCycle.State[state].V;
                    work = -K*Math.Log(TestCycle.State[next].V/TestCycle.State[state].V);
                    heat = -work;
                }
                else
                {
                    message = "Nierozpoznany rodzaj\nprocesu termodynamicznego";
                    MessageBox.Show(this,message,"DefineCycle()",MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return false;
                }
                if (TestCycle.State[state].W != work || TestCycle.State[state].Q != heat ||
                    TestCycle.State[state].U != heat + work)
                {
                    // Unlike the forward leg, differences are tolerated when each relative
                    // difference is at most 1e-6. Only a larger one produces a message, and the
                    // last failing quantity names it.
                    message = "";
                    if (Math.Abs((work - TestCycle.State[state].W)/work) > 1e-06)
                    {
                        message = "\nZmiana wartości pracy : n=" + state.ToString();
                    }
                    if (Math.Abs((heat - TestCycle.State[state].Q)/heat) > 1e-06)
                    {
                        message = "\nZmiana wartości ciepła : n=" + state.ToString();
                    }
                    if (Math.Abs((heat + work - TestCycle.State[state].U)/(heat + work)) > 1e-06)
                    {
                        message = "\nZmiana wartości energii : n=" + state.ToString();
                    }
                    if (message != "")
                    {
                        MessageBox.Show(this,message,"DefineCycle()",MessageBoxButtons.OK,MessageBoxIcon.Error);
                        return false;
                    }
                }
                // Reverse work goes into Wr, while heat follows the same sign split as the forward
                // leg.
                Wr += TestCycle.State[state].W;
                if (heat > 0d)
                {
                    Qf += TestCycle.State[state].Q;
                }
                else
                {
                    Qr += TestCycle.State[state].Q;
                }
                Uf += TestCycle.State[state].U;
                state = next;
            }
            // Base points in reverse order: the first state's volume, then the last state's.
            ReverseData[data].X = (float)TestCycle.State[first].V;
            ReverseData[data++].Y = 0f;
            ReverseData[data].X = (float)TestCycle.State[last].V;
            ReverseData[data++].Y = 0f;
            UpdateItem(reverseIndex,ReverseData,data);
            // A negative total of work on the gas means the gas did net work. In that case the
            // closed loop is drawn and the two leg polygons are disabled.
            if (Wf + Wr < 0d)
            {
                UpdateItem(cycleIndex,ProcessData,count);
                Disable(forwardIndex);
                Disable(reverseIndex);
            }
            // Clearing DefinedProcess lets ProcessSelection fall through to 6 for the whole cycle.
            DefinedProcess = 0;
            return true;
        }

        //sprawdza czy linia przemiany <pt> przez <p1> przechodzi przez punkt przecięcia
        private bool CheckIntersect(PointF p1, ProcessType pt)
        {
            // Tells whether the pt curve through p1 passes within 0.01·epsilon (5e-5 relative) of
            // any recorded crossing. With no crossings it returns false, so
            // DisplayIsolines(select, test) then draws nothing.
            double distance;
            double limit = 0.01*epsilon;
            for (int i=0; i<Crossed; i++)
            {
                // Markers flagged with IntersectError ≥ 1 are disabled and never match while
                // ShowCrossed is off.
                if (!ShowCrossed && IntersectError[i] >= 1)
                {
                    Disable(crossIndex[i]);
                }
                else
                {
                    distance = Distance(p1,Intersect[i],pt);
                    if (distance < limit)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Draws, for state select and then for state test, only the isolines that run through a
        /// recorded crossing, showing which lines could close the cycle. Either index above
        /// LastPoint gives false; select 0 skips the first part and test 0 skips the second.
        /// </summary>
        public bool DisplayIsolines(int select, int test)
        {
            if (select > LastPoint)
            {
                return false;
            }
            if (test > LastPoint)
            {
                return false;
            }
            PointF point;
            ChartItemLine mode = ChartItemLine.Normal;
            if (select > 0)
            {
                if (test > 0)
                {
                    // Lines of select are solid when no test state is given and dotted otherwise;
                    // lines of test are always dotted.
                    mode = ChartItemLine.Dot;
                }
                point = TestCycle.State[select].Point;
                if (CheckIntersect(point,ProcessType.ConstV))
                {
                    UpdateItem(D[select].volumeIndex,(double)point.X);
                    SetLineMode(D[select].volumeIndex,mode);
                }
                if (CheckIntersect(point,ProcessType.ConstQ))
                {
                    PointF[] adiabate = TestCycle.AdiabaticData(point,0d,DataLength);
                    UpdateItem(D[select].adiabateIndex,adiabate);
                    SetLineMode(D[select].adiabateIndex,mode);
                }
                if (CheckIntersect(point,ProcessType.ConstT))
                {
                    PointF[] isotherme = TestCycle.IsothermalData(point,0d,DataLength);
                    UpdateItem(D[select].isothermeIndex,isotherme);
                    SetLineMode(D[select].isothermeIndex,mode);
                }
                if (CheckIntersect(point,ProcessType.ConstP))
                {
                    UpdateItem(D[select].pressureIndex,(double)point.Y);
                    SetLineMode(D[select].pressureIndex,mode);
                }
            }
            if (test == 0)
            {
                return true;
            }
            point = TestCycle.State[test].Point;
            mode = ChartItemLine.Dot;
            if (CheckIntersect(point,ProcessType.ConstV))
            {
                UpdateItem(D[test].volumeIndex,(double)point.X);
                SetLineMode(D[test].volumeIndex,mode);
            }
            if (CheckIntersect(point,ProcessType.ConstQ))
            {
                PointF[] adiabate = TestCycle.AdiabaticData(point,0d,DataLength);
                UpdateItem(D[test].adiabateIndex,adiabate);
                SetLineMode(D[test].adiabateIndex,mode);
            }
            if (CheckIntersect(point,ProcessType.ConstT))
            {
                PointF[] isotherme = TestCycle.IsothermalData(point,0d,DataLength);
                UpdateItem(D[test].isothermeIndex,isotherme);
                SetLineMode(D[test].isothermeIndex,mode);
            }
            if (CheckIntersect(point,ProcessType.ConstP))
            {
                UpdateItem(D[test].pressureIndex,(double)point.Y);
                SetLineMode(D[test].pressureIndex,mode);
            }
            return true;
        }

        /// <summary>
        /// Draws the full isoline of the process attached to state select: its outgoing process
        /// when it has one, otherwise its incoming one. The line reuses D[process]'s item of that
        /// kind, and its handle is stored in D[select].isolineIndex so that a later call with
        /// enable false can disable it. Returns the process kind, or Undefined for an out-of-range
        /// index or an unlinked state.
        /// </summary>
        public ProcessType ProcessIsoline(int select, bool enable = true)
        {
            if (select <= 0 || select > LastPoint)
            {
                return ProcessType.Undefined;
            }
            int process;
            if (TestCycle.State[select].next != 0)
            {
                process = select;
            }
            else if (TestCycle.State[select].prev != 0)
            {
                process = TestCycle.State[select].prev;
            }
            else
            {
                return ProcessType.Undefined;
            }
            if (!enable)
            {
                // Hiding only needs the handle stored by an earlier enabling call; the kind is
                // still returned.
                Disable(D[select].isolineIndex);
                return TestCycle.State[process].process;
            }
            PointF point = TestCycle.State[select].Point;
            if (TestCycle.State[process].process == ProcessType.ConstV)
            {
                UpdateItem(D[process].volumeIndex,(double)point.X);
                D[select].isolineIndex = D[process].volumeIndex;
                SetLineMode(D[process].isolineIndex,ChartItemLine.Normal);
                return ProcessType.ConstV;
            }
            if (TestCycle.State[process].process == ProcessType.ConstQ)
            {
                PointF[] adiabate = TestCycle.AdiabaticData(point,0d,DataLength);
                UpdateItem(D[process].adiabateIndex,adiabate);
                D[select].isolineIndex = D[process].adiabateIndex;
                SetLineMode(D[process].isolineIndex,ChartItemLine.Normal);
                return ProcessType.ConstQ;
            }
            if (TestCycle.State[process].process == ProcessType.ConstT)
            {
                PointF[] isotherme = TestCycle.IsothermalData(point,0d,DataLength);
                UpdateItem(D[process].isothermeIndex,isotherme);
                D[select].isolineIndex = D[process].isothermeIndex;
                SetLineMode(D[process].isolineIndex,ChartItemLine.Normal);
                return ProcessType.ConstT;
            }
            if (TestCycle.State[process].process == ProcessType.ConstP)
            {
                UpdateItem(D[process].pressureIndex,(double)point.Y);
                D[select].isolineIndex = D[process].pressureIndex;
                SetLineMode(D[process].isolineIndex,ChartItemLine.Normal);
                return ProcessType.ConstP;
            }
            return ProcessType.Undefined;
        }

        /// <summary>
        /// For an end state of the open chain, draws as solid lines every isoline whose kind
        /// differs from the attached process. A state linked on both sides gets nothing and returns
        /// false. An unlinked state compares against its own stored kind, so a kind matching none
        /// of the four draws all four lines.
        /// </summary>
        public bool DisplayIsolines(int select)
        {
            if (select <= 0 || select > LastPoint)
            {
                return false;
            }
            int process = select;
            if (TestCycle.State[select].prev != 0 && TestCycle.State[select].next != 0)
            {
                return false;
            }
            if (TestCycle.State[select].prev != 0)
            {
                process = TestCycle.State[select].prev;
            }
            PointF point = TestCycle.State[select].Point;
            if (TestCycle.State[process].process != ProcessType.ConstV)
            {
                UpdateItem(D[select].volumeIndex,(double)point.X);
                SetLineMode(D[select].volumeIndex,ChartItemLine.Normal);
            }
            if (TestCycle.State[process].process != ProcessType.ConstQ)
            {
                PointF[] adiabate = TestCycle.AdiabaticData(point,0d,DataLength);
                UpdateItem(D[select].adiabateIndex,adiabate);
                SetLineMode(D[select].adiabateIndex,ChartItemLine.Normal);
            }
            if (TestCycle.State[process].process != ProcessType.ConstT)
            {
                PointF[] isotherme = TestCycle.IsothermalData(point,0d,DataLength);
                UpdateItem(D[select].isothermeIndex,isotherme);
                SetLineMode(D[select].isothermeIndex,ChartItemLine.Normal);
            }
            if (TestCycle.State[process].process != ProcessType.ConstP)
            {
                UpdateItem(D[select].pressureIndex,(double)point.Y);
                SetLineMode(D[select].pressureIndex,ChartItemLine.Normal);
            }
            return true;
        }

        /// <summary>
        /// Disables the four isolines of one state, or of states 1..LastPoint when select is 0 or
        /// less. In both cases it also disables all current crossing markers.
        /// </summary>
        public void DisableIsolines(int select)
        {
            int first = 1;
            int last = LastPoint;
            if (select > 0)
            {
                first = last = select;
            }
            for (int i=first; i<=last; i++)
            {
                Disable(D[i].pressureIndex);
                Disable(D[i].volumeIndex);
                Disable(D[i].isothermeIndex);
                Disable(D[i].adiabateIndex);
            }
            for (int i=0; i<Crossed; i++)
            {
                Disable(crossIndex[i]);
            }
        }

        /// <summary>
        /// Pressure at volume V on the stored process leaving state select, using that state's NRT
        /// and PVconst. An isochore has no pressure for a given volume and yields 0, as do unknown
        /// kinds.
        /// </summary>
        double ProcessPressure(int select, double V)
        {
            switch(TestCycle.State[select].process)
            {
                case ProcessType.ConstP:
                    return TestCycle.State[select].p;
                case ProcessType.ConstV:
                    return 0;
                case ProcessType.ConstT:
                    return TestCycle.State[select].NRT/V;
                case ProcessType.ConstQ:
                    return TestCycle.State[select].PVconst/Math.Pow(V,Cycle.Gamma);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Volume at pressure p on the stored process leaving state select. An isobar has no volume
        /// for a given pressure and yields 0.
        /// </summary>
        double ProcessVolume(int select, double p)
        {
            switch(TestCycle.State[select].process)
            {
                case ProcessType.ConstP:
                    return 0;
                case ProcessType.ConstV:
                    return TestCycle.State[select].V;
                case ProcessType.ConstT:
                    return TestCycle.State[select].NRT/p;
                case ProcessType.ConstQ:
                    return Math.Pow(TestCycle.State[select].PVconst/p,1/Cycle.Gamma);
                default:
                    return 0;
            }
        }
        /// <summary>
        /// Same formulas as above, but with the curve constants taken from point (X volume, Y
        /// pressure) and the given kind. TestCrossing uses these overloads for curves through a
        /// crossing point.
        /// </summary>
        double ProcessPressure(PointF point, double V, ProcessType process)
        {
            switch(process)
            {
                case ProcessType.ConstP:
                    return point.Y;
                case ProcessType.ConstV:
                    return 0;
                case ProcessType.ConstT:
                    return point.X*point.Y/V;
                case ProcessType.ConstQ:
                    return point.Y*Math.Pow(point.X,Cycle.Gamma)/Math.Pow(V,Cycle.Gamma);
                default:
                    return 0;
            }
        }
        double ProcessVolume(PointF point, double p, ProcessType process)
        {
            switch(process)
            {
                case ProcessType.ConstP:
                    return 0;
                case ProcessType.ConstV:
                    return point.X;
                case ProcessType.ConstT:
                    return point.X*point.Y/p;
                case ProcessType.ConstQ:
                    return Math.Pow(point.Y*Math.Pow(point.X,Cycle.Gamma)/p,1/Cycle.Gamma);
                default:
                    return 0;
            }
        }

#region Crossing Verification
        /// <summary>
        /// Decides whether closing a three-state cycle through the crossing point found makes two
        /// legs cut each other. select 1 tests the A→B process against the C→found path of kind
        /// Process3; select 2 tests B→C against the found→A path of kind Process4. Only cases where
        /// one of the two is an isobar or isochore are decided: that leg fixes a pressure or volume
        /// level, the other curve is evaluated at it, and true means both spans contain the hit.
        /// Undecided cases return error unchanged.
        /// </summary>
        bool TestCrossing(ProcessType Process3, ProcessType Process4, PointF found,
            int select, bool error)
        {

            ProcessType A = TestCycle.State[1].process;
            ProcessType B = TestCycle.State[2].process;
            
            double Pa = TestCycle.State[1].p;
            double Va = TestCycle.State[1].V;
            double Pb = TestCycle.State[2].p;
            double Vb = TestCycle.State[2].V;
            double Pc = TestCycle.State[3].p;
            double Vc = TestCycle.State[3].V;
            double Pd = found.Y;
            double Vd = found.X;

            double P, V;

            if (select == 1)
            {
                if (A == ProcessType.ConstP)
                {
                    P = Pa;
                    V = ProcessVolume(found,P,Process3);
                    // Example: Pa = 5 with Pc = 3 and Pd = 7 straddles the level, so this test
                    // passes; Pc = 3 with Pd = 4 lies wholly below it and returns false.
                    if ((Pc < P && Pd < P) || (Pc > P && Pd > P))
                    {
                        return false;
                    }
                    if ((V < Va && V < Vb) || (V > Va && V > Vb))
                    {
                        return false;
                    }
                    return true;
                }
                if (A == ProcessType.ConstV)
                {
                    V = Va;
                    P = ProcessPressure(found,V,Process3);
                    if ((Vc < V && Vd < V) || (Vc > V && Vd > V))
                    {
                        return false;
                    }
                    if ((P < Pa && P < Pb) || (P > Pa && P > Pb))
                    {
                        return false;
                    }
                    return true;
                }
                if (Process3 == ProcessType.ConstP)
                {
                    P = Pc;
                    V = ProcessVolume(1,Pc);
                    if ((Pa < P && Pb < P) || (Pa > P && Pb > P))
                    {
                        return false;
                    }
                    if ((V < Vd && V < Vc) || (V > Vd && V > Vc))
                    {
                        return false;
                    }
                    return true;
                }
                if (Process3 == ProcessType.ConstV)
                {
                    V = Vc;
                    P = ProcessPressure(1,Vc);
                    if ((Va < V && Vb < V) || (Va > V && Vb > V))
                    {
                        return false;
                    }
                    if ((P < Pd && P < Pc) || (P > Pd && P > Pc))
                    {
                        return false;
                    }
                    return true;
                }
            }
            // The second pair compares B→C with the closing leg from the crossing back to A, so
            // found and state A take the roles C and D had above.
            if (select == 2)
            {
                if (B == ProcessType.ConstP)
                {
                    P = Pb;
                    V = ProcessVolume(found,P,Process4);
                    if ((Pb < P && Pc < P) || (Pb > P && Pc > P))
                    {
                        return false;
                    }
                    if ((V < found.X && V < Va) || (V > found.X && V > Va))
                    {
                        return false;
                    }
                    return true;
                }
                if (B == ProcessType.ConstV)
                {
                    V = Vb;
                    P = ProcessPressure(found,V,Process4);
                    if ((Vb < V && Vc < V) || (Vb > V && Vc > V))
                    {
                        return false;
                    }
                    if ((P < found.Y && P < Pa) || (P > found.Y && P > Pa))
                    {
                        return false;
                    }
                        return true;
                }
                if (Process4 == ProcessType.ConstP)
                {
                    P = found.Y;
                    V = ProcessVolume(2,P);
                    if ((Pb < P && Pc < P) || (Pb > P && Pc > P))
                    {
                        return false;
                    }
                    if ((V < found.X && V < Va) || (V > found.X && V > Va))
                    {
                        return false;
                    }
                    return true;
                }
                if (Process4 == ProcessType.ConstV)
                {
                    V = found.X;
                    P = ProcessPressure(2,V);
                    if ((Vb < V && Vc < V) || (Vb > V && Vc > V))
                    {
                        return false;
                    }
                    if ((P < found.Y && P < Pa) || (P > found.Y && P > Pa))
                    {
                        return false;
                    }
                    return true;
                }
            }
            // No decisive rule applied, so the caller's straight-chord verdict stands.
            return error;
        }
#endregion
        //Crossing Definition
        public int DisplayCrossing(int From, int To, ProcessType type = ProcessType.Undefined)
        {
            // Finds points where an isoline through state To meets an isoline of another kind
            // through state From, records each crossing with its two kinds, and places a coloured
            // marker there. A candidate is dropped when it lies outside the chart, at or above the
            // temperature limit, or within epsilon of either state. It stores the number kept in
            // Crossed and returns it. It returns 0 with fewer than two states, or after clearing
            // when From has no incoming process.
            if (LastPoint < 2)
            {
                return 0;
            }
            int i;
            //unconditionally clear the crossing indicators
            if (Crossed != 0)
            {
                // Old markers go first, so a call that finds nothing leaves none visible.
                for (i=0; i<Crossed; i++)
                {
                    Disable(crossIndex[i]);
                }
                Crossed = 0;
            }
            //clean old "Error " indicators - make useful indicators
            for (i=0; i<10; i++)
            {
                // All ten codes are reset because the loop below only writes codes for flagged
                // crossings.
                IntersectError[i] = 0;
            }
            //default group of processes is <From> state establishment
            ProcessType activeProcess = ProcessType.Undefined;

            PointF A, B;
            A = TestCycle.State[From].Point;
            B = TestCycle.State[To].Point;
            int point = 0;      //minimum 2 point defined
            int testPoint = TestCycle.State[From].prev;
            if (testPoint <= 0) //point >= 2
            {
                return 0;
            }
            //sprawdz czy wymagane jest sprawdzenie czy wszstkie przemiany
            //ustalone od <From> do punktu <To> są wyznaczone z tym samym
            //rodzajem procesu
            if (type == ProcessType.Defined)
            {
                // With Defined, From's own process must exist; its kind is not otherwise used
                // below.
                activeProcess = TestCycle.State[From].process;
                if (activeProcess == ProcessType.Undefined)
                {
                    return 0;       //wszystkie procesy muszą byc zdefiniowane
                }
            }
            else
            {
                activeProcess = type;
            }
            // Process1 is the kind of the line through To and may not repeat To's own outgoing
            // process. Process2 is the kind of the line through From and must differ from
            // Process1.
            foreach (ProcessType Process1 in ProcessSelect)
            {
                if (Process1 != TestCycle.State[To].process)
                {
                    foreach (ProcessType Process2 in ProcessSelect)
                    {
                        if (Process1 != Process2)
                        {
                            if (activeProcess == ProcessType.Undefined)
                            {   //Undefined = proces <Process2> musi być inny niż proces poprzedniego punktu
                                if (Process2 == TestCycle.State[testPoint].process)
                                {
                                    continue;
                                }
                            }
                            else if (activeProcess != ProcessType.Any)
                            {   //Any = wszystkie typy procesów sa poprawne
                                //w pozostałych przypadkach <Process2> musi być typu <type>
                                if (Process2 != type)
                                {
                                    continue;
                                }
                            }
                            // The first curve passes through To and the second through From.
                            PointF found = CheckCrossing(B,A,Process1,Process2);

                            if (found.X <= 0 || found.Y <= 0 ||
                                found.X > X.Range || found.Y > Y.Range)
                            {       //<found>0 = nie ma skrzyżowania
                                continue;
                            }
                            //kryterium dla usunięcia nieaktualnego punktu, ustawianego poza zakresem
                            if (found.X*found.Y/Cycle.GasQuantity/Cycle.R >= Cycle.TemperatureRange)
                            { //<found> > <TRange> - nie zaznaczaj crossing
                                // pV/(nR) is the temperature at the crossing. A point at or above
                                // TemperatureRange is not offered as a crossing.
                                continue;
                            }
                            // A crossing on top of an existing state would just repeat that state.
                            if (Distance(found,TestCycle.State[From].Point) < epsilon)
                            {
                                //nie pokazuj nowego crossing
                                continue;
                            }
                            if (Distance(found,TestCycle.State[To].Point) < epsilon)
                            {
                                //nie pokazuj nowego crossing
                                continue;
                            }
                            //od tego momentu jest zarejestrowane przecięcie [found]
                            if (From == 3 && To == 1)
                            {
                                // Closing from C back to A: the candidate becomes the fourth
                                // state, and the new legs C→found and found→A must not cut A→B or
                                // B→C. Each pass approximates both legs by straight chords: pass 0
                                // tests chord A–B against chord C–found, and pass 1 tests chord
                                // B–C against found–A. A pass is skipped when the new leg's kind
                                // equals the kind of the existing leg.
                                int step = 0;
                                PointF state1 = TestCycle.State[1].Point;
                                PointF state2 = TestCycle.State[2].Point;
                                PointF crossed = TestCycle.State[3].Point;
                                PointF origin = found;
                                
                                if ((TP1 == ProcessType.Undefined || Process2 == TP1) &&
                                    (TP2 == ProcessType.Undefined || Process1 == TP2))
                                {
                                    step = 1;
                                }
                                
                                for (int select=0; select<2; select++)
                                {
                                    if (select == 0)
                                    {
                                        if (TestCycle.State[1].process == Process2)
                                        {
                                            continue;
                                        }
                                    }
                                    else
                                    {
                                        if (TestCycle.State[2].process == Process1)
                                        {
                                            continue;
                                        }
                                        state1 = TestCycle.State[2].Point;
                                        state2 = TestCycle.State[3].Point;
                                        crossed = found;
                                        origin = TestCycle.State[1].Point;
                                    }
                                    // A vertical existing chord: the new chord must straddle its
                                    // volume, and its height there must fall strictly between the
                                    // existing chord's end pressures.
                                    if (state2.X == state1.X)
                                    {
                                        //asym to state1(From) i state2(To) - jednocześnie
                                        if (--step == 1)
                                        {
                                            step = 0;
                                        }
                                        if ((crossed.X > state1.X && origin.X > state1.X) ||
                                            (crossed.X < state1.X && origin.X < state1.X))
                                        {
                                            continue;
                                        }
                                        double slope = (origin.Y-crossed.Y)/(origin.X-crossed.X);
                                        double off = crossed.Y - slope*crossed.X;
                                        double test1;
                                        double test2 = 0;
                                        test1 = state1.X;
                                        test2 = slope * test1 + off;
                                        if ((state1.Y < test2 && state2.Y > test2) ||
                                            (state1.Y > test2 && state2.Y < test2))
                                        {
                                            if (select == 0)
                                            {
                                                IntersectError[point] = 1;
                                            }
                                            else
                                            {
                                                IntersectError[point] = 2;
                                            }
                                        }
                                    }
                                    else if (origin.X == crossed.X)
                                    {
                                        if (--step == 1)
                                        {
                                            step = 0;
                                        }
                                        // A vertical new chord: the same test with the roles
                                        // swapped, evaluating the existing chord at the new
                                        // chord's volume.
                                        if ((state1.X > crossed.X && state2.X > crossed.X) ||
                                            (state1.X < crossed.X && state2.X < crossed.X))
                                        {
                                            continue;
                                        }
                                        double s1 = (state2.Y-state1.Y)/(state2.X-state1.X);
                                        double off = state1.Y-s1*state1.X;
                                        double test1;
                                        double test2 = 0;
                                        test1 = crossed.X;
                                        test2 = s1*test1 + off;          //y=lineari
                                        if ((crossed.Y < test2 && origin.Y > test2) ||
                                            (crossed.Y > test2 && origin.Y < test2))
                                        {
                                            if (select == 0)
                                            {
                                                IntersectError[point] = 1;
                                            }
                                            else
                                            {
                                                IntersectError[point] = 2;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        if (--step == 1)
                                        {
                                            step = 0;
                                        }
                                        // General case: both chords are written as y = s·x + off
                                        // and intersected at test1 = −(off1 − off2)/(s1 − s2).
                                        // Example: s1 = 1, off1 = 0 and s2 = −1, off2 = 2 meet at
                                        // x = 1, y = 1.
                                        double s1 = (state2.Y-state1.Y)/(state2.X-state1.X);
                                        double s2 = (origin.Y-crossed.Y)/(origin.X-crossed.X);
                                        double off1 = state1.Y-s1*state1.X;          //y1=s1*x1+off1
                                        double off2 = crossed.Y-s2*crossed.X;          //y2=s2*x2+off2
                                        double test1 = - (off1-off2)/(s1-s2);    //s1*test1 + off1 = s2*test1 + off2
                                        double test2 = s1*test1+off1;          //y=lineari
                                        // A horizontal existing chord has the same height
                                        // everywhere, so the test is made on x instead of y.
                                        if (state1.Y == state2.Y)
                                        {
                                            if ((crossed.Y > state1.Y && origin.Y > state1.Y) ||
                                                (crossed.Y < state1.Y && origin.Y < state1.Y))
                                            {
                                                continue;
                                            }
                                            if ((state1.X < test1 && state2.X > test1) ||
                                                (state1.X > test1 && state2.X < test1))
                                            {
                                                if (select == 0)
                                                {
                                                    IntersectError[point] = 1;
                                                }
                                                else
                                                {
                                                    IntersectError[point] = 2;
                                                }
                                            }
                                        }
                                        else if ((state1.Y < test2 && state2.Y > test2) ||
                                                 (state1.Y > test2 && state2.Y < test2))
                                        {
                                            // The new chord must also straddle the meeting height,
                                            // or the meeting point lies beyond its ends.
                                            if ((crossed.Y < test2 && origin.Y < test2) ||
                                                (crossed.Y > test2 && origin.Y > test2))
                                            {
                                                continue;
                                            }
                                            if (select == 0)
                                            {
                                                IntersectError[point] = 1;
                                            }
                                            else
                                            {
                                                IntersectError[point] = 2;
                                            }
                                        }
                                    }
                                    // test holds the straight-chord verdict. With CheckCrossed on,
                                    // TestCrossing's verdict replaces it, and a disagreement is
                                    // recorded as −1 (cleared) or 3 (newly found).
                                    bool error = false;
                                    bool test = false;
                                    if (IntersectError[point] > 0)
                                    {
                                        error = test = true;
                                    }
                                    if (CheckCrossed)
                                    {
                                        error = TestCrossing(Process2,Process1,found,
                                                                select+1,test);
                                    }
                                    if (error != test)
                                    {
                                        if (test == true)
                                        {
                                            test = false;
                                            IntersectError[point] = -1;
                                        }
                                        else
                                        {
                                            test = true;
                                            IntersectError[point] = 3;
                                        }
                                    }
                                    // Once a cut is confirmed, the remaining pass is skipped.
                                    if (test == true)
                                    {
                                        break;
                                    }
                                }
                            }
                            // Marker colours: red for 3, magenta for 2, brown for 1, dark cyan for
                            // −1, green for 0.
                            UpdatePoint(crossIndex[point],found);
                            if (IntersectError[point] >= 3)
                            {
                                SetColors(crossIndex[point],Color.Red);
                            }
                            else if (IntersectError[point] >= 2)
                            {
                                SetColors(crossIndex[point],Color.Magenta);
                            }
                            else if (IntersectError[point] >= 1)
                            {
                                SetColors(crossIndex[point],Color.Brown);
                            }
                            else if (IntersectError[point] < 0)
                            {
                                SetColors(crossIndex[point],Color.DarkCyan);
                            }
                            else
                            {
                                SetColors(crossIndex[point],Color.Green);
                            }
                            // AddNewPoint later takes the closing point and both process kinds
                            // from these three arrays.
                            Intersect[point] = found;
                            IntersectFrom[point] = Process2;
                            IntersectEnds[point] = Process1;
                            point++;
                        }
                    }
                }
            }
            for (i=point; i<10; i++)        //points zostało użyte
            {                               //i przekształcone do zliczania
                Intersect[i] = new PointF();
                IntersectFrom[i] = ProcessType.Undefined;
                IntersectEnds[i] = ProcessType.Undefined;
            }
            // Entries from point up to 9 were emptied above, so only the first Crossed slots carry
            // data.
            Crossed = point;
            return point;
        }

        /// <summary>
        /// Rebuilds and shows the background temperature map. The map consists of isotherms every
        /// 100 K up to LimitT·100 K with their labels, colour bands between neighbouring isotherms,
        /// and a limit polygon above the hottest isotherm that reaches the chart. Chart items are
        /// created first if needed. What shows depends on ShowConstT, ShowFillT and ShowLimitT. At
        /// most the isotherms up to m·100 K are enabled, where m is the temperature at the chart's
        /// top-right corner in hundreds of kelvin.
        /// </summary>
        public void UpdateIsothermeLines()
        {//funkcja pokaza siatkę temperatur z możliwością wypełnienia kolorami
            PointF P = new PointF(0f,0f);
            PointF[] Line = new PointF[DataLength];
            PointF[] Fill = new PointF[2*DataLength];
            int n;
            int i;
            double K;
            double Y;

            // Guards against a nested call while the map is being rebuilt.
            if (PaintingLines)
            {
                return;
            }
            PaintingLines = true;
            if (!CycleDataReady)
            {
                InitializeCycleData();
            }
            //pokaż wielobok z wartościami <TRange>
            if (fillIndex[0] == 0) //punkty wielokąta LimitT nie były definiowane
            {
                // Without the limit polygon's handle there is nothing to update.
                return;
            }
            else if (!ShowLimitT)  //punkty aktywne ale ukryty cały wielokąt
            {
                Disable(fillIndex[0]);
            }
            //lub kolorowanie siatki isotermicznej
            //isotermy aktywne ale ukryty cały fill
            if (!ShowFillT)
            {
                for (i=1; i<=LimitT; i++)
                {
                    Disable(fillIndex[i]);
                }
            }
            //lub gridu isotermicznego
            if (!ShowConstT) //linie aktywne ale ukryty grid
            {
                for (i=1; i<=LimitT; i++)
                {
                    Disable(gridIndex[2*i-1]);
                    Disable(gridIndex[2*i]);
                }
                //grid zbędny - kolorowana grid zbędna
                if (!ShowLimitT && !ShowFillT)
                {    
                    // With every part of the map switched off, nothing else needs rebuilding.
                    PaintingLines = false;
                    return;
                }
            }
            // K is the pressure of the hottest allowed isotherm at the right edge, n·R·Tmax/Vmax.
            K = Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange/Cycle.VolumeRange;
            //ustawia trzy warianty prezentowania siatki
            Y = Cycle.PressureRange*Cycle.VolumeRange/Cycle.GasQuantity/Cycle.R;
            //znajdź <m> - ilość isotermicznych przy nacisku <Y>
            if (Y > Cycle.TemperatureRange)
            {
                // Y is the temperature pV/(nR) at the top-right corner, capped at
                // TemperatureRange.
                Y = Cycle.TemperatureRange;
            }
            n = 1;
            // m counts the 100 K isotherms that reach into the chart; for example, Y = 650 K gives
            // m = 6.
            int m = (int)(Y/100);
            // n is the step of isotherms whose labels, and on later passes lines, are enabled:
            // every isotherm when K exceeds 2% of m·Pmax, every second one above 1%, and none
            // otherwise, since LimitT+1 divides no i up to LimitT. Example: m = 6 and Pmax =
            // 600000 give thresholds of 72000 and 36000.
            if (K > 0.02*m*Cycle.PressureRange)
            {   //o temp. 100K
                n = 1;
            }
            else if (K > 0.01*m*Cycle.PressureRange)
            {
                n = 2;
            }
            else
            {
                n = LimitT+1;
            }
            // With any nonzero range this block runs on every call, rebuilding all LimitT
            // isotherms and bands.
            if (IsothermalData == false ||      //punkty przeliczane przy pierwszym wywołaniu
                Cycle.PressureRange != 0 ||     //oraz przy niezerowym zakresie wykresu
                Cycle.VolumeRange != 0)
            {
                for (i=1; i<=LimitT; i++)
                {
                    ChartItem.WeakColor(i);
                    Y = 100*i;      //co 100K, punkt poza zakresem
                    // Each isotherm starts at 99.5% of the volume range with p = n·R·T/V.
                    P.X = (float)(0.995*X.Range); //ten wykres powinien zaczynać sie od góry
                    P.Y = (float)(Cycle.GasQuantity*Cycle.R*Y/P.X);
                    if (TestCycle == null)
                    {
                        MessageBox.Show("TestCycle == null","");
                        return;
                    }
                    Line = TestCycle.IsothermalData(P,0d,DataLength);
                    UpdateItem(gridIndex[2*i-1],Line,DataLength);
                    if (!ShowConstT)    //tylko Fill, bez Grid
                    {                   //nie znikają wtedy linie stanu A,B,C,D - wyraźniejsze
                        Disable(gridIndex[2*i-1]);
                    }

                    // The previous isotherm moves, reversed, into the second half and the new one
                    // fills the first half, so Fill becomes the closed band between isotherms i−1
                    // and i.
                    for (int select=0; select<DataLength; select++)
                    {   //druga połowa wieloboku - poprzednia izoterma
                        Fill[2*DataLength-select-1] = Fill[select];
                        Fill[select] = Line[select];
                    }
                    // The first band is closed along the axes instead: the last point is dropped
                    // to p = 0, then the origin, then the first point moved to V = 0, giving
                    // DataLength+3 = 36 points.
                    if (i==1)
                    {
                        PointF first = Fill[DataLength-1];
                        first.Y = 0;
                        Fill[DataLength] = first;
                        first.X = 0;
                        Fill[DataLength+1] = first;
                        first.Y = Fill[0].Y;
                        Fill[DataLength+2] = first;
                        UpdateItem(fillIndex[i],Fill,DataLength+3);
                        if (!ShowFillT)
                        {
                            Disable(fillIndex[i]);
                        }
                    }
                    else if (i == LimitT)
                    {//nacisk=0 - na tyle lini gridowych mamy wykresy izotermiczne
                        UpdateItem(fillIndex[i],Fill,2*DataLength);
                        // The limit polygon fillIndex[0] is the hottest isotherm inside the chart,
                        // at 100·m K, closed by the top-right corner (VolumeRange, PressureRange),
                        // for DataLength+1 = 34 points.
                        Y = 100*m;      //na tyle lini gridowych mamy wykresy izotermiczne
                        P.X = (float)(0.995*X.Range); //ten wykres powinien zaczynać sie od góry
                        P.Y = (float)(Cycle.GasQuantity*Cycle.R*Y/P.X);
                        Line = TestCycle.IsothermalData(P,0.0,DataLength);
                        for (int select=0; select<DataLength; select++)
                        {
                            Fill[select] = Line[select];
                        }
                        Fill[DataLength].X = (float)Cycle.VolumeRange;
                        Fill[DataLength].Y = (float)Cycle.PressureRange;
                        UpdateItem(fillIndex[0],Fill,DataLength+1);
                        if (!ShowFillT && !ShowLimitT)
                        {
                            Disable(fillIndex[i]);
                        }
                    }
                    else
                    {
                        UpdateItem(fillIndex[i],Fill,2*DataLength);
                        if (!ShowFillT)
                        {
                            Disable(fillIndex[i]);
                        }
                    }
                    // Each label sits at its isotherm's starting point near the right edge.
                    UpdateItem(gridIndex[2*i],P);
                    if (!ShowConstT || i%n != 0)
                    {
                        Disable(gridIndex[2*i]);
                    }
                    // Isotherms hotter than the chart corner stay disabled whatever the flags.
                    if (i>m)     //m - na podstawie zdefiniowanej objętości i nacisku
                    {
                        Disable(gridIndex[2*i-1]);
                        Disable(gridIndex[2*i]);
                        Disable(fillIndex[i]);
                    }
                }
            }
            // Once the data are built, items 1..m are enabled according to the flags, the rest are
            // disabled, and the limit polygon is rebuilt for the current m.
            if (IsothermalData)  //punkty już przeliczone
            {            
                for (i=1; i<=m; i++)
                {       //pokazujemy odpowiednie cześci siatki i fill'a
                        //pozostałe izotermy ukryte (bez grida)
                    if (ShowConstT)
                    {
                        if (i%n == 0)
                        {
                            Enable(gridIndex[2*i-1]);
                            Enable(gridIndex[2*i]);
                        }
                        else
                        {
                            Disable(gridIndex[2*i-1]);
                            Disable(gridIndex[2*i]);
                        }
                    }
                    if (ShowFillT)
                    {
                        Enable(fillIndex[i]);
                    }
                }
                for (i=m+1; i<=LimitT; i++)
                {//pozostałe izotermy sa zawsze ukryte (bez grida)
                    Disable(gridIndex[2*i-1]);
                    Disable(gridIndex[2*i]);
                    Disable(fillIndex[i]);
                }
                //pokaż wielobok izotermiczny
                Y = 100*m;      //na tyle lini gridowych mamy wykresy izotermiczne
                P.X = (float)(0.995*X.Range); //ten wykres powinien zaczynać sie od góry
                P.Y = (float)(Cycle.GasQuantity*Cycle.R*Y/P.X);
                Line = TestCycle.IsothermalData(P,0.0,DataLength);
                for (int select=0; select<DataLength; select++)
                {
                    Fill[select] = Line[select];
                }
                Fill[DataLength].X = (float)Cycle.VolumeRange;
                Fill[DataLength].Y = (float)Cycle.PressureRange;
                UpdateItem(fillIndex[0],Fill,DataLength+1);
                if (!ShowLimitT)
                {
                    Disable(fillIndex[0]);
                }
                PaintingLines = false;
                return;
            }
            PaintingLines = false;
            // Marks the data as built, so later calls also take the enabling branch.
            IsothermalData = true;
        }

        /// 
        /// /* Definicje bazowe cyklu termodynamicznego */
        /// 
        public bool InitializeCycleData()
        {//wysyła informację że punkty zostały ustawione przy uruchomieniu programu
            
            // Creates every chart item once and stores its handle, all disabled at first. The
            // items are: a line and a label per isotherm, LimitT+1 band polygons, four isolines
            // per state, the cycle and leg polygons, work polygons, process curves and line
            // arrows, point markers, ten crossing markers, state labels and edit markers. A failed
            // creation shows CreateError and returns false. The method finishes by drawing the
            // isotherm map.
            PointF P = new PointF(0.0f,0.0f);
            PointF[] Line = new PointF[DataLength];
            PointF[] Fill = new PointF[2*DataLength];
            int newIndex = 0;
            string CurveName;

            // A second call, or a nested one while Initializing is set, is refused with a message.
            if (CycleDataReady || Initializing)
            {
                MessageBox.Show(this,"Initialize() unexpected call","",MessageBoxButtons.OK);
                return false;
            }
            Initializing = true;
            for (int i=1; i<=LimitT; i++)
            {   //izotermy co 100K
                int t = 100*i;      //co 100K, punkt poza zakresem
                Color C = ChartItem.TestColor(i);
                SizeF Label = new SizeF(0.0f,0.0f);
                
                CurveName = "Grid"+i.ToString();
                //PUNKTY LINII IZOTERMICZNYCH
                newIndex = CreateCurve(CurveName,Line,DataLength,C,0,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                gridIndex[2*i-1] = newIndex;
                Disable(newIndex);
                C = ChartItem.HalfColor(i);
                string value = t.ToString()+"K";
                newIndex = CreateText(CurveName,P,Label,C,value,7,ChartItemMode.Left);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                SetBorder(newIndex,C,0);
                TextColor(newIndex,C);
                FillColor(newIndex,Color.White);
                
                gridIndex[2*i] = newIndex;
                Disable(newIndex);
            }
            for (int i=0; i<=LimitT; i++)
            {
                Color C = ChartItem.WeakColor(i);
                CurveName = "Fill"+i.ToString();
                if (i == 0)
                {
                    // Polygon sizes match how UpdateIsothermeLines fills them: 34 points for the
                    // limit polygon, 36 for the first band and 66 for the others.
                    newIndex = CreatePoligon(CurveName,Fill,DataLength+1,C,0,ChartItemLine.Normal); 
                }
                else if (i == 1)    //case 1 - no limit required
                {
                    newIndex = CreatePoligon(CurveName,Fill,DataLength+3,C,0,ChartItemLine.Normal);
                }
                else
                {
                    newIndex = CreatePoligon(CurveName,Fill,2*DataLength,C,0,ChartItemLine.Normal);
                }
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                fillIndex[i] = newIndex;
                FillColor(newIndex,C);
                SetBorder(newIndex,Color.Transparent,0);
                Disable(newIndex);
            }
            //POZOSTAŁE DEFINICJE OBIEKTÓW WYKRESONYCH            
            for (int select=1; select<=Maximum; select++)           //liczba punktów pomiarowych
            {
                // Each state's four isolines are created back to back in the order volume,
                // adiabat, isotherm, pressure. ShowIsolines reads them as 16 consecutive handles
                // starting at D[1].volumeIndex, so it depends on this order and on the handles
                // being consecutive.
                string name = new String((char)('A'+select-1),1);
                CurveName = "Volume"+name;
                newIndex = CreateVerticalLine(CurveName,0,Color.FromArgb(128,Settings.Default.IsochoricColor),
                                              2,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].volumeIndex = newIndex;
                Disable(newIndex);
                CurveName = "Adiabate"+name;
                newIndex = CreateCurve(CurveName,ProcessData,DataLength,Color.FromArgb(128,Settings.Default.AdiabaticColor),
                                       2,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].adiabateIndex = newIndex;
                Disable(newIndex);
                CurveName = "Isotherme"+name;
                newIndex = CreateCurve(CurveName,ProcessData,DataLength,Color.FromArgb(128,Settings.Default.IsothermalColor),
                                       2,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].isothermeIndex = newIndex;
                Disable(newIndex);
                CurveName = "Pressure"+name;
                newIndex = CreateHorizontalLine(CurveName,0,Color.FromArgb(128,Settings.Default.IsobaricColor),
                                                2,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].pressureIndex = newIndex;
                Disable(newIndex);
            }
            CurveName = "Cycle";
            //PUNKTY DLA FILLA ZAMKNIĘTEGO CYKLU
            newIndex = CreatePoligon(CurveName,ProcessData,DataLength,Color.FromArgb(128,Settings.Default.IsochoricColor),
                                     2,ChartItemLine.Normal);
            if (newIndex <= 0)
            {
                return CreateError(newIndex);
            }
            // The closed-cycle polygon is green; only DefineCycle enables it.
            SetColors(newIndex,Color.Green);
            cycleIndex = newIndex;
            CurveName = "Forward";
            //PUNKTY DLA FILLA STANU ekspansji
            newIndex = CreatePoligon(CurveName,ProcessData,DataLength,Color.FromArgb(92,Color.Blue),
                                     2,ChartItemLine.Normal);
            if (newIndex <= 0)
            {
                return CreateError(newIndex);
            }
            SetBorder(newIndex,Color.FromArgb(192,Color.Blue),1);
            SetColors(newIndex,Color.Blue);
            forwardIndex = newIndex;
            CurveName = "Reverse";
            //PUNKTY DLA FILLA STANU kompresji
            newIndex = CreatePoligon(CurveName,ProcessData,DataLength,Color.FromArgb(92,Color.Magenta),
                                     2,ChartItemLine.Normal);
            if (newIndex <= 0)
            {
                return CreateError(newIndex);
            }
            SetBorder(newIndex,Color.FromArgb(192,Color.Magenta),2);
            SetColors(newIndex,Color.Magenta);
            reverseIndex = newIndex;
            Disable(cycleIndex);
            Disable(forwardIndex);
            Disable(reverseIndex);
            for (int select=1; select <=Maximum; select++)
            {
                // The names pair each state with the next one cyclically: select % Maximum maps 4
                // to 0, so the last name ends in A, as in WorkDA.
                string CurveBase = "Work"+new String((char)('A'+select-1),1)+
                                   new String((char)('A'+(select%Maximum)-1),1);
                newIndex = CreatePoligon(CurveBase,ProcessData,DataLength,Color.FromArgb(64,Color.Blue),
                                         2,ChartItemLine.Normal);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                SetBorder(newIndex,Color.FromArgb(128,Color.Blue),1);
                SetColors(newIndex,Color.Blue);
                // A work polygon belongs to the start state of its process, matching
                // D[from].processIndex in DefineProcess.
                D[select].processIndex = newIndex;
                Disable(D[select].processIndex);
            }
            for (int select=1; select <=Maximum; select++)
            {
                string CurveBase = "ProcessCurve"+new String((char)('A'+select-1),1)+
                                   new String((char)('A'+(select%Maximum)-1),1);
                newIndex = CreateCurve(CurveBase,ProcessData,SegmentLength,Color.Blue,
                                       2,ChartItemLine.Arrow);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].segmentIndex = newIndex;
                Disable(D[select].segmentIndex);
                CurveBase = "ProcessLine"+new String((char)('A'+select-1),1)+
                            new String((char)('A'+(select%Maximum)-1),1);
                newIndex = CreateLine(CurveBase,P,P,Color.Blue,2,ChartItemLine.Arrow);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].valueIndex = newIndex;
                Disable(D[select].valueIndex);
            }
            // Slot 0 gets a spare point marker too; its name uses the character before 'A'.
            for (int select=0; select<=Maximum; select++)
            {
                CurveName = "Point"+new String((char)('A'+select-1),1);
                
                newIndex = CreatePoint(CurveName,P,Color.Blue,ChartItemShape.FullSquare,6);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                D[select].pointIndex = newIndex;
                Disable(D[select].pointIndex);
            }
            // Ten crossing markers are created, one for each slot of the Intersect arrays.
            for (int i=0; i<10; i++)
            {
                CurveName = "PointX"+(Convert.ToString(i));
                newIndex = CreatePoint(CurveName,P,Color.FromArgb(128,Color.Green),ChartItemShape.Circle,5);
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                crossIndex[i] = newIndex;
                Disable(crossIndex[i]);
            }
            for (int select=0; select<=Maximum; select++)
            {
                SizeF Label = new SizeF(0.0f,0.0f);
                // Slot 0's label shows a blank; states A..D show their letter inside a circle.
                if (select == 0)
                {
                    newIndex = CreateText("StateX",P,Label,Color.Blue," ",8,ChartItemMode.Center);
                }
                else
                {
                    string name = new String((char)('A'+select-1),1);
                    CurveName = "State"+name;
                    newIndex = CreateText(CurveName,P,Label,Color.Blue,name,8,ChartItemMode.Center);
                }
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                SetBorder(newIndex,Color.Blue,2);
                SetShape(newIndex,ChartItemShape.Circle);
                FillColor(newIndex,Color.White);
                D[select].labelIndex = newIndex;
                Disable(D[select].labelIndex);
            }                                                     
            for (int select=0; select<=Maximum; select++)
            {
                SizeF Label = new SizeF(0.0f,0.0f);
                //czerwonych punktów nie widać na isolines plus wybór daje mozliwość podpisu etykiety
                //zmiana koloru
                Color clearRed = Color.FromArgb(64,Color.Red);
                Color fullRed = Color.FromArgb(128,Color.Red);
                
                if (select == 0)
                {
                    // The spare edit marker is smaller; ShadowPoint uses it when labels are off.
                    newIndex = CreateText("EditX",P,Label,fullRed," ",4,ChartItemMode.Center);
                }
                else
                {
                    string name = new String((char)('A'+select-1),1);
                    CurveName = "Edit"+name;
                    newIndex = CreateText(CurveName,P,Label,fullRed,name,8,ChartItemMode.Center);
                }
                if (newIndex <= 0)
                {
                    return CreateError(newIndex);
                }
                FillColor(newIndex,clearRed);
                SetBorder(newIndex,fullRed,2);
                SetShape(newIndex,ChartItemShape.Circle);
                D[select].editIndex = newIndex;
                Disable(D[select].editIndex);
            }                                                     
            Initializing = false;
            CycleDataReady = true;
            UpdateIsothermeLines();      //grid, fill, iso-lines, skala charta, 
            return true;
        }
        /// <summary>
        /// Shows the failing handle value and returns false, so that InitializeCycleData can return
        /// its result directly.
        /// </summary>
        bool CreateError(int Next)
        {
            string message = "Cannot create more chart objects\nNext = "+Next.ToString();
            MessageBox.Show(message,"Initialize()",
                MessageBoxButtons.OK,MessageBoxIcon.Error);
            return false;
        }
        /// <summary>
        /// Returns the chart to an empty cycle. Counters, closure, the Q and W totals and all
        /// states are reset, the process curves are dropped, and every per-state, cycle and
        /// crossing item is disabled. The isotherm map is left as it is. The rebuild methods call
        /// this before replaying points.
        /// </summary>
        public void ClearCycleData()
        {
            //clear Cycle data
            ClosedCycle = 0;
            LastPoint = 0;
            Crossed = 0;
            // The model's own closure index is reset as well, so it agrees with ClosedCycle.
            TestCycle.Closed = 0;
            Q = Qr = Qf = 0d;
            W = Wr = Wf = 0d;
            DefinedProcess = SelectedProcess = 0;
            int i;
            for (i=0; i<=Maximum; i++)
            {
                TestCycle.State[i].Clear();
                D[i].Data = null;
            }
            //prepare charts - delete processes, crossing and isolines
            Disable(cycleIndex);    //Closed cycle visible over the crossing indicators
            Disable(forwardIndex);  //even if the crossing are ok
            Disable(reverseIndex);  //only points and value label is enabled

            for (i=0; i<=Maximum; i++)
            {
                Disable(D[i].pointIndex);
                Disable(D[i].labelIndex);
                Disable(D[i].volumeIndex);
                Disable(D[i].adiabateIndex);
                Disable(D[i].isothermeIndex);
                Disable(D[i].pressureIndex);
                Disable(D[i].processIndex);
                Disable(D[i].segmentIndex);
                Disable(D[i].valueIndex);
                Disable(D[i].editIndex);
            }    
            for (i=0; i<10; i++)
            {
                Disable(crossIndex[i]);
            }
            // Requests a repaint so the disabled items disappear.
            Invalidate();   //repaint
        }
        /// <summary>
        /// Returns the first state, in index order, within epsilon of point, or 0 when none is that
        /// close.
        /// </summary>
        int SelectState(PointF point,double epsilon)
		{
            if (LastPoint == 0)
            {
                return 0;
            }
            for (int select=1; select<=LastPoint; select++)
            {
                if (Distance(point,TestCycle.State[select].Point) < epsilon)
                {
                    return select;
                }
            }
            return 0;
        }
        /// <summary>
        /// Hit-tests processes. It takes the first state, scanning up to the first undefined one,
        /// whose process curve passes within epsilon of point. It then rejects hits beyond the ends
        /// of that process: the overshoot past the end volumes or pressures, relative to the
        /// ranges, must stay within epsilon. Returns the start state's index, or 0.
        /// </summary>
        int SelectProcess(PointF point)
		{
            int select = 0;
            int next = 0;
            double ydiff,ydiff1,ydiff2;
            double xdiff,xdiff1,xdiff2;
            if (LastPoint == 0)
            {
                return 0;
            }
            for (int test=1; test<=LastPoint; test++)
            {        //points are ordered data cycle A->B->C->D
                if (TestCycle.State[test].process == ProcessType.Undefined)
                {    //if state.process == Undefined, state is modified
                     //stop testing
                    break;
                }
                if (Distance(point,TestCycle.State[test].Point,
                             TestCycle.State[test].process) < epsilon)
                {
                    select = test;
                    break;
                }
            }
            if (select == 0)
            {
                return 0;
            }
            next = TestCycle.State[select].next;
            // For an isochore only the pressure overshoot counts. Example: with ends at 300 and
            // 500 and a Y.Range of 1000, a click at 510 overshoots by 0.01, more than epsilon, and
            // fails.
            if (TestCycle.State[select].process == ProcessType.ConstV)
            {
                xdiff = Math.Abs(point.X-TestCycle.State[select].V)/X.Range;
                if (TestCycle.State[select].p > TestCycle.State[next].p)
                {
                    ydiff1 = TestCycle.State[select].p;
                    ydiff2 = TestCycle.State[next].p;
                }
                else
                {
                    ydiff2 = TestCycle.State[select].p;
                    ydiff1 = TestCycle.State[next].p;
                }
                if (point.Y > ydiff1)
                {
                    ydiff = point.Y - ydiff1;
                }
                else if (point.Y < ydiff2)
                {
                    ydiff = ydiff2 - point.Y;
                }
                else
                {
                    ydiff = 0;
                }
                ydiff /= Y.Range;
                if (ydiff > epsilon)
                {   //U=Const, differences in V only
                    return 0;
                }
                else
                {
                    return select;
                }
            }
            // xdiff1 is the larger end volume and xdiff2 the smaller. ydiff1 and ydiff2 are the
            // pressures paired with them for the tests outside the volume span.
            if (TestCycle.State[select].V > TestCycle.State[next].V)
            {
                xdiff1 = TestCycle.State[select].V;
                xdiff2 = TestCycle.State[next].V;
                ydiff2 = TestCycle.State[select].p;
                ydiff1 = TestCycle.State[next].p;
            }
            else
            {
                xdiff2 = TestCycle.State[select].V;
                xdiff1 = TestCycle.State[next].V;
                ydiff1 = TestCycle.State[select].p;
                ydiff2 = TestCycle.State[next].p;
            }
            xdiff = 0.0;
            // Outside the volume span, the distance is taken past the nearer end in both axes.
            if (point.X > xdiff1)
            {
                xdiff = point.X - xdiff1;
                ydiff = ydiff2 - point.Y;
            }
            else if (point.X < xdiff2)
            {
                xdiff = xdiff2 - point.X;
                ydiff = point.Y - ydiff1;
            }
            else if (point.Y < ydiff2)
            {
                // Inside the volume span, a curved process adds an x component, while an isobar
                // counts only its pressure offset.
                if( TestCycle.State[select].process != ProcessType.ConstP)
                {
                    xdiff = (point.X - xdiff1);
                }
                ydiff = ydiff2 - point.Y;
            }
            else if (point.Y > ydiff1)
            {
                if (TestCycle.State[select].process != ProcessType.ConstP)
                {
                    xdiff = (xdiff2 - point.X);
                }
                ydiff = point.Y - ydiff1;
            }
            else
            {
                ydiff = 0.0;
            }
            xdiff = xdiff/X.Range;
            ydiff = ydiff/Y.Range;
            // Both overshoots combine as one relative distance, compared with epsilon.
            xdiff = Math.Sqrt(xdiff*xdiff + ydiff*ydiff);
            if (xdiff > epsilon)
            {   //punkt jest poza procesem w epsilon
                return 0;
            }
            return select;
        }
        /// <summary>
        /// Deletes a state by collecting the others in cycle order into Backup, clearing everything
        /// and replaying them with AddNewPoint, so processes and closure are rebuilt from scratch.
        /// An open chain allows removing only its first or last state. A closed cycle allows any
        /// state, and the replay starts right after the removed state and ends at the one before
        /// it. Removing the only state simply clears the chart.
        /// </summary>
        public void RemovePoint(int select)
        {
            int state1, state2, done;
            PointF[] Backup = new PointF[4];

            string name = "Usuwanie punktu";
            if (LastPoint == 1)
            {
                ClearCycleData();
                return;
            }
            if (ClosedCycle == 0)
            {
                if (select != LastPoint && select != 1)
                {
                    string message = "Operacja dozwolona tylko\ndla pierwszego lub ostatniego\n" +
                                     "punktu w tworzonym cyklu";
                    MessageBox.Show(message,name,MessageBoxButtons.OK,MessageBoxIcon.Error);
                    return;
                }
                // Backup holds at most three points, because at most four states exist.
                done = LastPoint-1;
                if (select == 1)
                {
                    state1 = TestCycle.State[1].next;
                    state2 = LastPoint;
                }
                else
                {
                    state1 = 1;
                    state2 = TestCycle.State[select].prev;
                }
            }
            else
            {
                done = LastPoint-1;
                state1 = TestCycle.State[select].next;
                state2 = TestCycle.State[select].prev;
            }
            select = state1;
            for (int i=0; i<done; i++)
            {
                Backup[i] = TestCycle.State[select].Point;
                // The walk also stops at a state without a successor.
                if (select == state2 || TestCycle.State[select].next <= 0)
                {
                    break;
                }
                select = TestCycle.State[select].next;
            }
            // Clearing first means AddNewPoint sees an empty chart and revalidates every point.
            ClearCycleData();
            for (int i=0; i<done; i++)
            {
                AddNewPoint(Backup[i]);
            }
        }

        /// <summary>
        /// Moves the first or last state of an open chain by rebuilding. Points go into
        /// Backup[1..], the changed point replaces the moved one, and everything is replayed
        /// through AddNewPoint, which may re-snap or reject points. If the new position lies within
        /// epsilon of its neighbour, the moved state is dropped instead of duplicated. A closed
        /// cycle is left untouched.
        /// </summary>
        public void ChangePoint(int select,PointF changed)
        {
            PointF[] Backup = new PointF[5];
            int i;
            string name = "Modyfikacja punktu";

            if (ClosedCycle != 0)
            {
                //brak modyfikacji dla zamkniętego cyklu
                return;
            }
            if (LastPoint == 1)
            {
                ClearCycleData();
                AddNewPoint(changed);
                return;
            }
            if (select != LastPoint && select != 1)
            {
                string message = "Zmiana dozwolona tylko dla\npierwszego lub ostatniego\n" +
                                 "punktu w tworzonym cyklu";
                MessageBox.Show(message,name,MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            // A state linked on both sides is refused even when it is first or last.
            if (TestCycle.State[select].next != 0 && TestCycle.State[select].prev != 0)
            {
                string message = "Punkt powiązany z następnym\noraz poprzednim punktem";
                MessageBox.Show(message,name,MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }
            if (select == 1)
            {
                // Dropping state 1 shifts states 2..LastPoint down one slot.
                if (Distance(changed,TestCycle.State[2].Point) < epsilon)
                {
                    for (i=2; i<=LastPoint; i++)
                    {
                        Backup[i-1] = TestCycle.State[i].Point;
                    }
                    LastPoint--;
                }
                else
                {
                    Backup[1] = changed;
                    for (i=2; i<=LastPoint; i++)
                    {
                        Backup[i] = TestCycle.State[i].Point;
                    }
                }
            }
            else
            {
                for (i=1; i<LastPoint; i++)
                {
                    Backup[i] = TestCycle.State[i].Point;
                }
                Backup[LastPoint] = changed;
                if (Distance(changed,TestCycle.State[LastPoint-1].Point) < epsilon)
                {
                    LastPoint--;
                }
            }
            // done is taken after the possible decrement, so a merged point is not replayed.
            int done = LastPoint;
            ClearCycleData();
            for (i=1; i<=done; i++)
            {
                AddNewPoint(Backup[i]);
            }
            return;
        }
        /// <summary>
        /// Shows the translucent edit marker at point for state select, or the small spare marker
        /// in slot 0 when labels are off, and records point in ModifiedPoint. A point with a zero
        /// coordinate instead disables the marker of ActivePoint and clears ActivePoint.
        /// </summary>
        public void ShadowPoint(int select, PointF point)
        {
            ModifiedPoint = point;              //info w okienku description
            int edit = 0;
            if (ShowLabels)
            {
                edit = select;
            }
            if (point.X == 0 || point.Y == 0)   //usuwam czerwony punkt
            {
                Disable(D[ActivePoint].editIndex);
                ActivePoint = 0;
                Invalidate();
                return;
            }
            // The marker is placed before the select == 0 message, so it moves even in that case.
            UpdateItem(D[edit].editIndex,point);
            if (select == 0)
            {
                MessageBox.Show("Selection == 0","ShadowPoint",MessageBoxButtons.OK);
            }
            ActivePoint = select;
            Invalidate();
        }
        /// <summary>
        /// Opens the point dialog for state select with its edit marker shown. Cancel only removes
        /// the marker. OK rebuilds with ModifiedPoint: a last state is first removed and re-added,
        /// and then ChangePoint applies the same position. Any other dialog result deletes the
        /// state.
        /// </summary>
        void DisplayPointInfo(int select)
        {
            ShadowPoint(0,new PointF());
            PointF Original = TestCycle.State[select].Point;
            PointF Changed = TestCycle.State[select].Point;
            ShadowPoint(select,Original);
            // Cycle.Selection and Cycle.Active are set before the dialog is created, so it can
            // read them.
            Cycle.Selection = select;
            Cycle.Active = TestCycle;
            PointInfo dv = new PointInfo();
            DialogResult answer = dv.ShowDialog(this);
            if (answer == DialogResult.Cancel)
            {           //Cancel - wróć do pracy z aktualnymi ustawieniami
                ShadowPoint(0,new PointF());
            }
            else if (answer == DialogResult.OK)
            {           //OK - zmodyfikuj dane
                if (TestCycle.State[select].next == 0)
                {
                    Changed = ModifiedPoint;
                    //usun wszystkie punkty, dodaj od tego ostatniego:
                    RemovePoint(select);
                    AddNewPoint(Changed);
                }               //sprawdź czy jesteś ostatni na liście
                //ustaw podane wartości change.X = x, change.Y = y
                ChangePoint(select,ModifiedPoint);
                ShadowPoint(0,new PointF());
            }
            else                //Else - Delete Point
            {
                RemovePoint(select);
                ShadowPoint(0,new PointF());
            }
        }
        /// <summary>
        /// Shows the isoline and highlight of the selected process, opens the process dialog, then
        /// redraws the selection and hides the isoline again, whatever the answer.
        /// </summary>
        void DisplayProcessInfo()
        {
            int select = SelectedProcess;
            if (select <= 0)
            {
                return;
            }
            ProcessType type;
            // An Undefined result means the selection has no attached process, so no dialog opens.
            type = ProcessIsoline(select); //ustawienie linii izo dla określonej przemiany
            if (ProcessType.Undefined == type)
            {
                return;
            }
            Cycle.Selection = select;
            Cycle.Active = TestCycle;
            DisplayProcess(-1); //wyswietla zaznaczony proces
            Invalidate();
            ProcessInfo dv = new ProcessInfo();
            DialogResult answer = dv.ShowDialog(this);
            if (answer == DialogResult.Cancel)
            {           //Cancel - wróć do pracy z aktualnymi ustawieniami
                DisplayProcess(-1);   //wyswietla zaznaczony proces
            }
            if (answer == DialogResult.OK)
            {           //OK - zmodyfikuj dane
                DisplayProcess(-1);   //wyswietla zaznaczony proces
            }
            ProcessIsoline(select,false);  //schowaj proces linii izolinii
            Invalidate();
        }
        /// <summary>
        /// Handles a click. A state within 3·epsilon (labels are larger) or within epsilon opens
        /// its dialog; otherwise a process under the pointer opens the process dialog; otherwise
        /// the point is offered to AddNewPoint. Always returns true.
        /// </summary>
        public bool SelectAction(PointF point)
        {
            int select = 0;
            if (ShowLabels)
            {
                select = SelectState(point,3*epsilon);
            }
            else
            {
                select = SelectState(point,epsilon);
            }
            if (select > 0)
            {           //selected State
                DisplayPointInfo(select);    //force information window
                // A rebuild in the dialog can leave fewer states than the selected index.
                if (SelectedPoint > LastPoint)  //this can happen when when labels switch
                {           //Point + control window doesn't change the selection
                    SelectedPoint = 0;
                }
                return true;
            }
            select = SelectProcess(point);
            if (select > 0)
            {           //selected Process but not 
                DisplayProcessInfo();
                return true;
            }
            AddNewPoint(point);
            
            return true;
        }
        /// 
        /// /* MOUSE come tutaj 
        /// 
        public PointF GetSelectedPoint()
        {
            // With nothing selected, this returns state 0's point.
            return TestCycle.State[SelectedPoint].Point;
        }
        /// <summary>
        /// Moves the red highlight. A different or non-positive select first turns the previous
        /// selection back to blue and ends any drag. A positive select is then highlighted on its
        /// label or, with labels off, on its marker. Always returns true.
        /// </summary>
        bool SelectPoint(int select)		//zaznaczanie punktu - schowanie starego punktu pomiarowego
        {										//jesli punkt nie został wybrany
            if (select <= 0 || select != SelectedPoint)
            {
                if (SelectedPoint > 0)	//Selected - selected poprzedni punkt
                {						//clean the highlited items and set variable to 0
                    if (ShowLabels)
                    {
                        SetTextColor(D[SelectedPoint].labelIndex,Color.Blue);
                    }
                    else
                    {
                        SetColors(D[SelectedPoint].pointIndex,Color.Blue);
                    }
                    D[select].pointIsSelected = false;
                    SelectedPoint = 0;
                    MovedPoint = 0;
                    Invalidate();
                }
                if (select <= 0)
                {
                    return true;
                }
            }  //jezeli w tym momencie punkt jest wybrany zaznacz go
            if (ShowLabels)
            {
                SetTextColor(D[select].labelIndex,Color.Red);
            }
            else
            {
                SetColors(D[select].pointIndex,Color.Red);
            }
            D[select].pointIsSelected = true;
            SelectedPoint = select;
            Invalidate();
            return true;
        }
        /// <summary>
        /// Constrains a dragged position for the selected state. With nothing selected it returns
        /// (0,0); a state linked on both sides keeps its position; otherwise the point is clamped
        /// to 1%..100% of each range. A free state is held at or below the temperature limit by
        /// lowering p. An end state is kept on its attached process (fixed V, fixed p, isotherm or
        /// adiabat), and the matching isoline is enabled.
        /// </summary>
        public PointF CheckPointState(PointF point)
        {
            if (SelectedPoint <= 0)
            {
                return new PointF();	//metoda powinna dostarczyc punkt wewnetrz
            }							//okna, innaczej operacja jest zablokowana
            double Vmin = Cycle.VolumeRange/100; //pod numer SelectState(1), kolejny SelectState(select);
            double Vmax = Cycle.VolumeRange;
            double pmin = Cycle.PressureRange/100;
            double pmax = Cycle.PressureRange;
            
            if (TestCycle.State[SelectedPoint].next != 0 && 
                TestCycle.State[SelectedPoint].prev != 0)
            {   //napowrót do Original point position
                return TestCycle.State[SelectedPoint].Point;
            }
            //OK - sprawdz dodatkowy punkt
            if (point.X < Vmin)
            {
                point.X = (float)Vmin;
            }
            if (point.X > Vmax)
            {
                point.X = (float)Vmax;
            }
            if (point.Y < pmin)
            {
                point.Y = (float)pmin;
            }
            if (point.Y > pmax)
            {
                point.Y = (float)pmax;
            }
            if (TestCycle.State[SelectedPoint].next == 0 &&
                TestCycle.State[SelectedPoint].prev == 0)
            {   //pierwszy i ostatni punkt muszą się znajdować wewnątrz wykresu
                // The limit is pV = n·R·Tmax. Example: with n·R·Tmax = 600 and V = 2, p is capped
                // at 300.
                if (point.X*point.Y >= Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange)
                {      //Y = RT/V
                    point.Y = (float)(Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange/point.X);
                    return point;
                }
                return point;
            }
            int prev = TestCycle.State[SelectedPoint].prev;
            int next = TestCycle.State[SelectedPoint].next;
            // prev == 0 means the state starts the chain, so its own process applies; next == 0
            // means it ends the chain, so the incoming process applies.
            if ((prev == 0 && TestCycle.State[SelectedPoint].process == 
                ProcessType.ConstV) ||
                (next == 0 && TestCycle.State[prev].process == 
                ProcessType.ConstV))
            {   //V=Const - modyfikowany może być <P>
                if (next == 0)
                {
                    Enable(D[prev].volumeIndex);
                }
                else
                {
                    Enable(D[SelectedPoint].volumeIndex);
                }
                // Along an isochore only pressure may change, so the volume is pinned to the
                // state's value.
                point.X = (float)TestCycle.State[SelectedPoint].V;
                if (point.X*point.Y >= Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange)
                {
                    point.Y = (float)(Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange/point.X);
                }
                return point;
            }
            if ((prev == 0 && TestCycle.State[SelectedPoint].process == 
                ProcessType.ConstP) ||
                (next == 0 && TestCycle.State[prev].process == 
                ProcessType.ConstP))
            {   //P=Const
                if (next == 0)
                {
                    Enable(D[prev].pressureIndex);
                }
                else
                {
                    Enable(D[SelectedPoint].pressureIndex);
                }
                // Along an isobar only volume may change, so the pressure is pinned.
                point.Y = (float)TestCycle.State[SelectedPoint].p;
                if (point.X*point.Y >= Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange)
                {
                    point.X = (float)(Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange/point.Y);
                }
                return point;
            }
            if ((prev == 0 && TestCycle.State[SelectedPoint].process == 
                ProcessType.ConstT) ||
                (next == 0 && TestCycle.State[prev].process == 
                ProcessType.ConstT))
            {   //T=Const
                if (next == 0)
                {
                    Enable(D[prev].isothermeIndex);
                }
                else
                {
                    Enable(D[SelectedPoint].isothermeIndex);
                }
                // The isotherm projection already clamps to the chart edges, so no temperature
                // check is needed here.
                point = PointPosition(point,TestCycle.State[SelectedPoint].Point,
                                      ProcessType.ConstT);
                return point;
            }
            if ((prev == 0 && TestCycle.State[SelectedPoint].process == 
                ProcessType.ConstQ) ||
                (next == 0 && TestCycle.State[prev].process == 
                ProcessType.ConstQ))
            {   //Q=Const, adiabata
                if (next == 0)
                {
                    Enable(D[prev].adiabateIndex);
                }
                else
                {
                    Enable(D[SelectedPoint].adiabateIndex);
                }
                point = PointPosition(point,TestCycle.State[SelectedPoint].Point,
                                      ProcessType.ConstQ);
                // A point past the limit moves to where this adiabat meets the hottest isotherm: V
                // = (K/(n·R·Tmax))^(1/(gamma−1)) and p = n·R·Tmax/V.
                if (point.X*point.Y >= Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange)
                {
                    //change <point> to something slightly lower - to get better surface
                    PointF desqState = TestCycle.State[SelectedPoint].Point;
                    double K = desqState.Y * Math.Pow(desqState.X,Cycle.gamma);
                    double max = Cycle.GasQuantity*Cycle.R*Cycle.TemperatureRange;
                    double nV =Math.Pow(K/max,1/(Cycle.gamma-1));
                    double np = max/nV;
                    point.X = (float)nV;
                    point.Y = (float)np;
                }
                return point;
            }
            MessageBox.Show("Cannot check point position\nin function CheckPoint","",
                            MessageBoxButtons.OK);
            return new PointF();
        }
        //user decides about the point position
        public bool UpdateObject (PointF point)
        {
            // Commits a drag: the constrained position replaces the selected state via
            // ChangePoint, and a selection beyond the new LastPoint is dropped.
            if (SelectedPoint > 0)
            {
                point = CheckPointState(point);
                ChangePoint(SelectedPoint,point);
                if (SelectedPoint > LastPoint)
                {
                    SelectedPoint = 0;
                }
                if (MovedPoint > 0)
                {
                    MovedPoint = 0;
                }
                Invalidate();
            }
            return true;
        }
        /// <summary>
        /// The first call of a drag only prepares it. It refuses states linked on both sides, hides
        /// all isolines, shows the isoline of the attached process and, with three states, the
        /// crossings and isolines relevant to closing, then sets MovedPoint. Later calls constrain
        /// the position and move the edit marker there. Returns point, left unconstrained on the
        /// first call.
        /// </summary>
        public PointF DragObject (PointF point)
        {
            if (SelectedPoint > 0)
            {  //aktywny iso line, nie linie ustawiane dla pierwszego pomiaru
                //default - Selected - punkt, out of iso line
                if (MovedPoint == 0)
                {
                    int previous = TestCycle.State[SelectedPoint].prev;
                    int next = TestCycle.State[SelectedPoint].next;
                    //jeśli przeniesienie dotyczy środka ciągu
                    if (next != 0 && previous != 0)
                    {          //drag nie jest dostępny
                        return point;
                    }
                    DisableIsolines(0);      //disable all isolines
                    if (previous > 0)
                    {   //SelectedPoint = LastPoint
                        // A last state's predecessor must be the state just before it in index
                        // order.
                        if (previous != LastPoint-1)
                        {
                            MessageBox.Show(this,"Unexpected: prev="+previous.ToString(),
                                            "DragObject()");
                            return point;
                        }
                        if (LastPoint == 3)
                        {       //przemiana C na pozycję startu A
                            DisplayCrossing(2,1,TestCycle.State[2].process);
                            DisplayIsolines(2,1);
                        }
                        ProcessIsoline(previous,true);     //Display Isolines
                    }
                    else if (SelectedPoint == 1)
                    {   //SelectedPoint = 1 (= LastPoint - 3), przemiana B na pozycję A
                                                        //Display isoline
                        if (LastPoint == 3)
                        {       //przemiana C na pozycję startu A
                            DisplayCrossing(2,3,TestCycle.State[1].process);
                            DisplayIsolines(2,3);
                        }
                        ProcessIsoline(1,true);
                    }
                    else
                    {
                        MessageBox.Show("Unexpected point",
                                        "DragObject()",MessageBoxButtons.OK);
                        return point;
                    }
                    // From now on every call takes the constraining branch below until
                    // UpdateObject or SelectPoint clears MovedPoint.
                    MovedPoint = SelectedPoint;     //Drag is on
                    return point;
                }
                point = CheckPointState(point);
                ShadowPoint(SelectedPoint,point);
            }
            return point;
        }
        /// <summary>
        /// Clears any point selection and always returns true.
        /// </summary>
        public bool DeselectObject ()
        {
            if (SelectedPoint > 0)
            {
                SelectPoint(0);
                return true;
            }
            return true;
        }
        /// <summary>
        /// Switches from a selected state to a process. select is decreased by one when above 1 and
        /// set to 1 otherwise, so state 3 picks process 2 (B→C). It needs at least two states and a
        /// selected state, and refuses a process whose kind is Undefined.
        /// </summary>
        public bool SelectModifiedProcess(int select)
        {
            if (LastPoint < 2)
            {   //reject process selection
                return false;
            }
            if (SelectedPoint < 1)
            {   //reject process selection
                return false;
            }
            if (select > 1)
            {
                select--;    //undo right arrow key
            }
            else
            {
                select = 1;
            }
            if (TestCycle.State[select].process == ProcessType.Undefined)
            {   //reject process selection
                return false;
            }
            SelectedProcess = select;
            // The point selection is dropped without recolouring its marker or label.
            SelectedPoint = 0;
            DisplayProcess(select);
            return true;
        }
        /// <summary>
        /// Runs the same hit tests as SelectAction without acting on them.
        /// </summary>
        public bool TestSelection(PointF point)
        {
            int select = 0;
            if (ShowLabels)
            {
                select = SelectState(point,3*epsilon);
            }
            else
            {
                select = SelectState(point,epsilon);
            }
            if (select > 0)
            {           //selected State
                return true;
            }
            select = SelectProcess(point);
            if (select > 0)
            {           //selected Process but not 
                return true;
            }
            return false;
        }
        //select point or pair of selected point & process
        public bool SelectObject (PointF point)
        {
            // Selects the state under point or, failing that, the process under it. Clicking the
            // already selected state changes nothing. A new state replaces the selection and
            // clears a selected process, unless the state is one of that process's ends and
            // ClearProcessSelection is false. With no state hit, a process hit becomes
            // SelectedProcess and is displayed; a miss clears the process selection and returns
            // false.
            int select = 0;    //Process a lub Point b

            if (ShowLabels)
            {
                select = SelectState(point,3*epsilon);
            }
            else
            {
                select = SelectState(point,epsilon);
            }
            if (SelectedPoint > 0 && SelectedPoint == select)
            {       //punkt już zaznaczony - zachowaj aktualne opcje procesu okreslającego punkt
                return true;
            }
            if (SelectedPoint != select)
            {
                SelectPoint(select);    //select point or deselect it if selected now
                if (SelectedPoint > 0 && SelectedProcess > 0)
                {
                    if (SelectedPoint == SelectedProcess ||     //niższy punkt proccesu
                        SelectedPoint == TestCycle.State[SelectedProcess].next)
                    {
                        if (ClearProcessSelection)
                        {
                            SelectedProcess = 0;    //proces percieved as selected
                            DisplayProcess(0); //wyswietla z disable(processindex)
                        }

                    }
                    else
                    {
                        SelectedProcess = 0;    //proces percieved as selected
                        DisplayProcess(0); //wyswietla z disable(processindex)
                    }
                }
                Invalidate();       //selection is confirmed
                if (SelectedPoint > 0)
                {
                    return true;
                }
            }
            select = SelectProcess(point);
            if (SelectedProcess > 0 && select == SelectedProcess)
            {                       //process already selected
                return true;
            }
            // All work polygons are reset before the new process selection is shown.
            DisplayProcess(0);    //wyswietla wszystkie z disable(processindex)
            if (select < 1 || select > Maximum)
            {
                SelectedProcess = 0;
                return false;       //dozwolone tylko dla procesów zmiany stanu
            }
            SelectedProcess = select;
            DisplayProcess(-1); //wyswietla z enable(processindex) jezeli ShowWork==true
            return true;
        }
        private string ShowIsolines()
        {
            char[] name = {'V','A','I','P'};
            string text = "";
            int addIndex = D[1].volumeIndex;
            for (int select=0; select<16; select++)
            {
                if(select%4 == 0)
                {
                    text += " ";
                }
                if (ItemEnabled(addIndex+select))
                {
                    text += name[select%4];
                }
                else
                {
                    text += '-';
                }
            }
            return text;
        }

        /// <summary>
        /// Adds a state at point after checking it and snapping it into place. It refuses more than
        /// Maximum states or a closed cycle (offering to start over), temperatures more than 0.1%
        /// above the limit, and points within epsilon of the last state. A click within epsilon of
        /// a crossing closes the cycle there, asking first when there are two states; with three
        /// states and crossings present, closing is required. Otherwise the point is snapped to an
        /// isochore, adiabat, isotherm or isobar through the last state. Finally it defines the
        /// point and process and either closes the cycle or shows the next crossings and isolines.
        /// </summary>
        public bool AddNewPoint (PointF point)      //ContextMenu Add New Point clicked
        {
            string name = "Nowy punkt";
            ProcessType newProcess = ProcessType.Undefined;
            ProcessType newEnds = ProcessType.Undefined;
            PointF origin = TestCycle.State[LastPoint].Point;
            int close = 0;
            Cycle.Active = TestCycle;
            if (LastPoint >= Maximum || ClosedCycle != 0)
            {
                if (LostSelection)
                {
                    return false;
                }
                string message = "Nie mozna definiować dodatkowych punktów\n" +
                    "dla zamkniętego cyklu termodynamicznego\n"+
                    "Czy definiować nowy cykl termodynamiczny?";
                DialogResult answer = MessageBox.Show(this,message,name,
                                                        MessageBoxButtons.YesNo,
                                                        MessageBoxIcon.Question);
                if (answer == DialogResult.Yes)
                {
                    ClearCycleData();
                    return false;
                }
                else
                {
                    return false;
                }
            }
            // A slight excess is scaled away. Example: test = 1.0005·Tmax moves the volume to
            // X/1.0005, putting the point on the limit isotherm.
            if (point.X*point.Y > Cycle.TemperatureRange*Cycle.GasQuantity*Cycle.R)
            {           //sprawdź - move point on isotherme
                double test = point.X*point.Y/Cycle.GasQuantity/Cycle.R;
                if (test/Cycle.TemperatureRange < 1.001)
                {
                    point.X = (float)(point.X*Cycle.TemperatureRange/test);
                }
                else
                {
                    if (LostSelection)
                    {
                        return false;
                    }
                    string message = "   Temperatura  "+test.ToString("F0")+
                                 "K jest wieksza\n   od dozwolonej wartości ("+
                                 Cycle.TemperatureRange.ToString("F0")+"K)";
                    MessageBox.Show(this,message,name,MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            //New point
            double distance,dist1,dist2,dist3,dist4,min;
            // The first state also stores the point in state 0, and all snap distances stay 0.
            if (LastPoint <= 0)
            {
                if (!CycleDataReady)
                {
                    InitializeCycleData();
                }
                TestCycle.State[0].Change(point);
                dist4 = dist3 = dist2 = dist1 = distance = 0;
            }
            else
            {
                distance = Distance(point,origin);
                dist1 = Distance(point,origin,ProcessType.ConstV);
                dist2 = Distance(point,origin,ProcessType.ConstQ);
                dist3 = Distance(point,origin,ProcessType.ConstT);
                dist4 = Distance(point,origin,ProcessType.ConstP);
                if (distance < epsilon)
                {
                    if (LostSelection)
                    {
                        return false;
                    }
                    string message = "Za mała odległość od poprzedniego punktu";
                    MessageBox.Show(this,message,name,MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            // Picks the nearest recorded crossing. min starts at 2, above any relative distance
            // inside the chart, since the diagonal is √2 ≈ 1.414.
            if (Crossed != 0)
            {
                int crossingIndex = 0;
                min = 2;
                for (int select=0; select<Crossed; select++)
                {
                    PointF found = Intersect[select];
                    distance = Distance(found,point);
                    if (distance < min)
                    {
                        crossingIndex = select;
                        min = distance;
                    }
                }
                if (min < epsilon)
                {//Yes - przecięcie jest wykryte
                    DialogResult answer = DialogResult.Yes;
                    // Only with two states is the user asked; with three, closing on a crossing is
                    // automatic.
                    if (LastPoint == 2)
                    {
                        answer = MessageBox.Show(this,"Czy zakończyć (zamknąć)\n"+
                                                "cykl termodynamiczny ?","Nowy punkt",
                                                MessageBoxButtons.YesNo,
                                                MessageBoxIcon.Question);
                    }
                    if (answer == DialogResult.Yes)
                    {           //Przechwytywanie punktu poprzez wykrycie na liniach izotermicznych
                    //<Yes> wszystkie przemiany sa dostępne
                        DisableIsolines(0);      //disable all isolines
                        // close is the index the new state will get. The closing point takes the
                        // crossing's exact coordinates and the two process kinds recorded with it.
                        close = LastPoint+1;
                        point = Intersect[crossingIndex];    //jest modyfikowana
                        newProcess = IntersectFrom[crossingIndex];
                        newEnds = IntersectEnds[crossingIndex];
                        ClosedCycle = close;    //define closed cycle
                        TestCycle.Closed = ClosedCycle;  //cała definicja cyklu w Cycle
                    }
                }
                else if (LastPoint >= 3)
                {       //last point mode, init close == 0;
                    if (LostSelection)
                    {
                        return false;
                    }
                    string message = "Ostatni punkt musi zamykać cykl\n"+
                                     "Wybierz jeden z zaznaczonych";
                    MessageBox.Show(this,message,name,MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            if (LastPoint > 0 && LastPoint <= 3 && close == 0)
            {           //Sprawdzanie czy nowy punkt musi być na linii izochorycznej, izobarycznej, izotermicznej, adiabatycznej 
                // Snap order is isochore, adiabat, isotherm, isobar. Each kind wins only if it is
                // within epsilon, closer than the next kind in the list, and different from the
                // process that ended at the last state, so two consecutive processes never share a
                // kind.
                if (dist1 < epsilon && dist1 < dist2 && TestCycle.State[LastPoint-1].process != ProcessType.ConstV)
                {                       //dlatego nie ma cykla kwazistatycznego zaczynającego sie od expansji
                    newProcess = ProcessType.ConstV;
                    point.X = (float)TestCycle.State[LastPoint].V;
                }
                else if (dist2 < epsilon && dist2 < dist3 && TestCycle.State[LastPoint-1].process != ProcessType.ConstQ)
                {
                    newProcess = ProcessType.ConstQ;
                    point = PointPosition(point,TestCycle.State[LastPoint].Point,
                                        ProcessType.ConstQ);
                }
                else if (dist3 < epsilon && dist3 < dist4 && TestCycle.State[LastPoint-1].process != ProcessType.ConstT)
                {
                    newProcess = ProcessType.ConstT;
                    point = PointPosition(point,TestCycle.State[LastPoint].Point,
                                            ProcessType.ConstT);
                }
                else if (dist4 < epsilon && TestCycle.State[LastPoint-1].process != ProcessType.ConstP)
                {
                    newProcess = ProcessType.ConstP;
                    point.Y = (float)TestCycle.State[LastPoint].p;
                }
                else
                {           //blok przemieszczanie punktu na wybraną linię
                    if (LostSelection)
                    {
                        return false;
                    }
                    string message = "Kolejny punkt musi znajdować się\n"+
                                     "na jednej z zaznaczonych linii";
                    MessageBox.Show(this,message,name,MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
            // Rechecked after snapping: the snapped point must still be clear of the last state
            // and, when closing, of state 1.
            if (LastPoint >= 1)
            {
                distance = Distance(point,TestCycle.State[LastPoint].Point);
                dist1 = Distance(point,TestCycle.State[1].Point);
                if (distance < epsilon || (close != 0 && dist1 < epsilon))
                {
                    if (LostSelection)
                    {
                        return false;
                    }
                    string message = "Za mała odległość pomiędzy\n"+
                                     " punktami na wykresie stanu";
                    MessageBox.Show(this,message,name,MessageBoxButtons.OK,
                                    MessageBoxIcon.Error);
                    return false;
                }
            }
	        //HINT: Here getting point-coordinates
            //HINT: One of isolines is selected, check point position inside pointer
            DisableIsolines(LastPoint);      //disable isolines defining previous isolines
            // Order matters here. DefinePoint increments LastPoint, so the process below joins the
            // old last state to the new one, and close then equals LastPoint.
            DefinePoint(point);
            if (LastPoint > 1)
            {  //Here getting current point definition
                DefineProcess(LastPoint-1,LastPoint,newProcess);
            }
            if (close != 0)
            {                                   //closecount = LastPoint+1;
                // The closing process runs from the new state back to A with the kind stored for
                // the crossing, and then DefineCycle totals the loop.
                DefineProcess(close,1,newEnds);
                DefineCycle();
                Invalidate();
            }
            else        //pokaż przecięcia i linie dla kolejnego punktu
            {
                // Crossings are always searched from the newest state back to A; with one state
                // this returns 0 at once.
                DisplayCrossing(LastPoint,1);
                int testIsolines = LastPoint;
                // The isolines shown depend on the count: one state shows all its lines, two
                // states also show A's lines dotted through crossings, and three states show C's
                // and A's lines only through crossings.
                switch (testIsolines)
                {
                    case 1:     //(enable flags process == undefined)
                        DisplayIsolines(LastPoint);
                        break;
                    case 2:
                        DisplayIsolines(LastPoint);
                        DisplayIsolines(0,1);
                        break;
                    case 3:     //(clear flags for process undefined)
                        DisplayIsolines(LastPoint,1);
                        break;
                }
            }
            return true;        //default return
        }

        /// <summary>
        /// Reads a file written by SaveCycleData, field by field in the same order: a 4-character
        /// tag, four ints and two doubles that are skipped, the four points as V/p doubles, point
        /// count, chart mode, units, the temperature, volume and pressure limits, gas quantity,
        /// model, six view flags and a trailing int. It then applies the settings, clears the chart
        /// and replays A, B, C and, for more than three points, D through AddNewPoint, so they are
        /// validated and closed as if clicked.
        /// </summary>
        public void LoadCycleData(string LoadFile)
        {
            BinaryReader openFile = new BinaryReader(File.Open(LoadFile,FileMode.Open));
            CycleData Cdata = new CycleData();
            char[] Format = new char[4];
            double mD;

            Format = openFile.ReadChars(4);
            mD = openFile.ReadInt32();                        //format i kontrola
            mD = openFile.ReadInt32();
            mD = openFile.ReadInt32();
            mD = openFile.ReadInt32();
            mD = openFile.ReadDouble();
            mD = openFile.ReadDouble();
            // The third double read is the first field kept: PointA.X.
            mD = openFile.ReadDouble();
            Cdata.PointA.X = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointA.Y = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointB.X = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointB.Y = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointC.X = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointC.Y = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointD.X = (float)mD;
            mD = openFile.ReadDouble();
            Cdata.PointD.Y = (float)mD;
            Cdata.PointCount = openFile.ReadInt32();
            Cdata.ChartMode = (DisplayMode)openFile.ReadInt32();
            Cdata.UnitV = (VolumeUnits)openFile.ReadInt32();
            Cdata.UnitP = (PressureUnits)openFile.ReadInt32();
            Cdata.LimitT = openFile.ReadDouble();
            Cdata.LimitV = openFile.ReadDouble();
            Cdata.LimitP = openFile.ReadDouble();
            Cdata.n = openFile.ReadDouble();
            Cdata.Model = openFile.ReadInt32();
            ShowConstT = openFile.ReadBoolean();
            ShowLabels = openFile.ReadBoolean();
            // ChartWindow.ShowLabels is kept in step with this chart's flag.
            ChartWindow.ShowLabels = ShowLabels;
            ShowStatus = openFile.ReadBoolean();
            ShowSelectedWork = openFile.ReadBoolean();
            ShowWork = openFile.ReadBoolean();
            ShowGrid = openFile.ReadBoolean();
            mD = openFile.ReadInt32();

            openFile.Close();

            // Ranges and gas data are applied before ChangeUnits and UpdateIsothermeLines, which
            // read them.
            Cycle.ChartMode = Cdata.ChartMode;
            Cycle.VolumeUnit = Cdata.UnitV;
            Cycle.PressureUnit = Cdata.UnitP;
            Cycle.PressureRange = Cdata.LimitP;
            Cycle.VolumeRange = Cdata.LimitV;
            Cycle.TemperatureRange = Cdata.LimitT;
            Cycle.GasModel = Cdata.Model;
            Cycle.GasQuantity = Cdata.n;
            ClearCycleData();
            ChangeUnits(Cycle.VolumeUnit,Cycle.PressureUnit);
            UpdateIsothermeLines();
            Invalidate();
            AddNewPoint(Cdata.PointA);
            AddNewPoint(Cdata.PointB);
            AddNewPoint(Cdata.PointC);
            // A three-state cycle closes on its own during the replay of C, so D is only added for
            // four-state files.
            if (Cdata.PointCount > 3)
            {
                AddNewPoint(Cdata.PointD);
            }
        }

        /// <summary>
        /// Writes the binary layout LoadCycleData reads: the tag 'C', 'G', 'D', '\0', four ints of
        /// -1, two zero doubles, then the cycle data and view flags, and a fixed closing int.
        /// Points are widened from float to double.
        /// </summary>
        public void SaveCycleData(string SaveFile)
        {
            BinaryWriter saveFile = new BinaryWriter(File.Open(SaveFile,FileMode.Create));
            CycleData Cdata = TestCycle.SaveCycleData();
            char[] Format = new char[4];
            double emptyValue = 0;



            Format[0] = 'C';
            Format[1] = 'G';
            Format[2] = 'D';
            Format[3] = '\0';
            saveFile.Write(Format,0,4);                        //format i kontrola
            saveFile.Write(-1);
            saveFile.Write(-1);
            saveFile.Write(-1);
            saveFile.Write(-1);
            saveFile.Write((Double)emptyValue);
            saveFile.Write((Double)emptyValue);
            saveFile.Write((double)Cdata.PointA.X);
            saveFile.Write((double)Cdata.PointA.Y);
            saveFile.Write((double)Cdata.PointB.X);
            saveFile.Write((double)Cdata.PointB.Y);
            saveFile.Write((double)Cdata.PointC.X);
            saveFile.Write((double)Cdata.PointC.Y);
            saveFile.Write((double)Cdata.PointD.X);
            saveFile.Write((double)Cdata.PointD.Y);
            saveFile.Write(Cdata.PointCount);
            saveFile.Write((int)Cdata.ChartMode);
            saveFile.Write((int)Cdata.UnitV);
            saveFile.Write((int)Cdata.UnitP);
            saveFile.Write(Cdata.LimitT);
            saveFile.Write(Cdata.LimitV);
            saveFile.Write(Cdata.LimitP);
            saveFile.Write(Cdata.n);
            saveFile.Write(Cdata.Model);
            saveFile.Write(ShowConstT);
            saveFile.Write(ShowLabels);
            saveFile.Write(ShowStatus);
            saveFile.Write(ShowSelectedWork);
            saveFile.Write(ShowWork);
            saveFile.Write(ShowGrid);
            saveFile.Write(20140312);

            saveFile.Close();
        }

        /// <summary>
        /// After the view dialog returns OK, applies the label switch to existing states, refreshes
        /// the process display and the isotherm map, and repaints.
        /// </summary>
        public bool ChangeViewSetup()
        {
            ViewSetup vs = new ViewSetup();
            DialogResult answer = vs.ShowDialog();
            if (answer != DialogResult.OK)
            {
                return false;
            }
            for (int select=1; select<=LastPoint; select++)
            {
                if (ShowLabels)
                {
                    Enable(D[select].labelIndex);
                }
                else
                {
                    Disable(D[select].labelIndex);
                }
            }
            DisplayProcess(-1);
            UpdateIsothermeLines();      //grid, fill, iso-lines
            Invalidate();
            return true;
        }
        private bool ChangeSetupWarning1()
        {
            DialogResult answer = MessageBox.Show("Po zmianie zadeklarowanej struktury\n"+
                                    "cząsteczkowej gazu zmienia sie wartość\nciepła właściwego i zdefiniowane punkty\n"+
                                    "na wykresie stanu muszą być wykasowane","Zmiana ustawień",
                                    MessageBoxButtons.OKCancel,MessageBoxIcon.Exclamation);
            if (answer != DialogResult.OK)
            {
                return false;
            }
            return true;
        }
        private bool ChangeSetupWarning2()
        {
            DialogResult answer = MessageBox.Show("Po zmianie ilości gazu zdefiniowane \npunkty na wykresie stanu będą wykasowane",
                                                  "Zmiana ustawień",MessageBoxButtons.OKCancel,
                                                   MessageBoxIcon.Exclamation);
            if (answer != DialogResult.OK)
            {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Opens the setup dialog and compares Cycle's settings afterwards with the values captured
        /// before. A new gas model with more than one state, or a new gas quantity, clears the
        /// states if the user agrees; otherwise the old value is restored. Unit or range changes
        /// reapply the axes, and gas, temperature or range changes redraw the isotherm map.
        /// </summary>
        public bool ChangeSetupData()
        {
            int model = Cycle.GasModel;
            double gas = Cycle.GasQuantity;
            VolumeUnits volume = Cycle.VolumeUnit;
            PressureUnits pressure = Cycle.PressureUnit;
            double temperature = Cycle.TemperatureRange;
            double maxP = Cycle.PressureRange;
            double maxV = Cycle.VolumeRange;
            // Items are created before the dialog, so the isotherm map exists when it is redrawn
            // below.
            if (!CycleDataReady)
            {
                InitializeCycleData();      //grid, fill chart, axes ok
            }
            Setup setup = new Setup();
            DialogResult answer = setup.ShowDialog();
            if (answer != DialogResult.OK)
            {
                return false;
            }
            if (model != Cycle.GasModel && LastPoint > 1)
            {
                if (ChangeSetupWarning1())
                {
                    ClearCycleData();
                }
                else
                {
                    Cycle.GasModel = model;
                }
            }
            if (gas != Cycle.GasQuantity)
            {
                if (ChangeSetupWarning2())
                {
                    ClearCycleData();
                }
                else
                {
                    Cycle.GasQuantity = gas;
                }
                UpdateIsothermeLines();      //grid, fill
            }
            else if (temperature != Cycle.TemperatureRange)
            {
                UpdateIsothermeLines();      //grid, fill
            }
            if (volume != Cycle.VolumeUnit || pressure != Cycle.PressureUnit)
            {
                ChangeUnits(Cycle.VolumeUnit,Cycle.PressureUnit);
            }
            // Range changes must be re-snapped by ChangeUnits before the isotherms are recomputed
            // against them.
            if (maxV != Cycle.VolumeRange || 
                maxP != Cycle.PressureRange)
            {
                ChangeUnits(Cycle.VolumeUnit,Cycle.PressureUnit);
                UpdateIsothermeLines();      //grid, fill
            }
            Invalidate();       //repaint always
            return true;
        }

        /// <summary>
        /// Builds a text table with the gas quantity, the model and, for states 1 to 4,
        /// tab-separated p (no decimals), V (five decimals) and T (one decimal), with lines
        /// separated by CR LF.
        /// </summary>
        public string CycleInfo()
        {
            string printValue =
                                "\r\nn\t"+Cycle.GasQuantity.ToString("f2")+
                                "\r\nk\t"+Cycle.GasModel.ToString()+
                                "\r\nPunktA\t"+TestCycle.State[1].p.ToString("F0")+"\t"+
                                TestCycle.State[1].V.ToString("F5")+"\t"+
                                TestCycle.State[1].T.ToString("F1")+
                                "\r\nPunktA\t"+TestCycle.State[2].p.ToString("F0")+"\t"+
                                TestCycle.State[2].V.ToString("F5")+"\t"+
                                TestCycle.State[2].T.ToString("F1")+
                                "\r\nPunktA\t"+TestCycle.State[3].p.ToString("F0")+"\t"+
                                TestCycle.State[3].V.ToString("F5")+"\t"+
                                TestCycle.State[3].T.ToString("F1")+
                                "\r\nPunktA\t"+TestCycle.State[4].p.ToString("F0")+"\t"+
                                TestCycle.State[4].V.ToString("F5")+"\t"+
                                TestCycle.State[4].T.ToString("F1");
            return printValue;
        }

        private void MainBox_MenuStrip_Opening(object sender, CancelEventArgs e)
        {
        }

        private System.ComponentModel.IContainer components = null;
        private ContextMenuStrip MainBox_MenuStrip;
        private ToolStripMenuItem MainBoxMenu_AddPoint;
        private ToolStripMenuItem MainBoxMenu_Move;
        private ToolStripMenuItem MainBoxMenu_Delete;
        private ToolStripMenuItem MainBoxMenu_Property;
        private ToolStripMenuItem MainBoxMenu_Settings;

        /// <summary>
        /// Disposes the container that owns the context menu, then the base control.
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
        /// Builds the context menu with five entries; Move and Delete start disabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.MainBox_MenuStrip = new ContextMenuStrip(this.components);
            this.MainBoxMenu_AddPoint = new ToolStripMenuItem();
            this.MainBoxMenu_Move = new ToolStripMenuItem();
            this.MainBoxMenu_Delete = new ToolStripMenuItem();
            this.MainBoxMenu_Property = new ToolStripMenuItem();
            this.MainBoxMenu_Settings = new ToolStripMenuItem();
            this.MainBox_MenuStrip.SuspendLayout();
            ((ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // MainBox_MenuStrip
            // 
            this.MainBox_MenuStrip.Items.AddRange(new ToolStripItem[] {
                this.MainBoxMenu_AddPoint,
                this.MainBoxMenu_Move,
                this.MainBoxMenu_Delete,
                this.MainBoxMenu_Property,
                this.MainBoxMenu_Settings});
            this.MainBox_MenuStrip.Name = "MainBox_MenuStrip";
            this.MainBox_MenuStrip.Size = new Size(140, 114);
            this.MainBox_MenuStrip.Opening += new CancelEventHandler(this.MainBox_MenuStrip_Opening);
            // 
            // MainBoxMenu_AddPoint
            // 
            this.MainBoxMenu_AddPoint.Name = "MainBoxMenu_AddPoint";
            this.MainBoxMenu_AddPoint.Size = new Size(139, 22);
            this.MainBoxMenu_AddPoint.Text = "Nowy punkt";
            this.MainBoxMenu_AddPoint.ToolTipText = "Definiuje nowy punkt określający stan gazu";
            // 
            // MainBoxMenu_Move
            // 
            this.MainBoxMenu_Move.Enabled = false;
            this.MainBoxMenu_Move.Name = "MainBoxMenu_Move";
            this.MainBoxMenu_Move.Size = new Size(139, 22);
            this.MainBoxMenu_Move.Text = "Przesuń";
            // 
            // MainBoxMenu_Delete
            // 
            this.MainBoxMenu_Delete.Enabled = false;
            this.MainBoxMenu_Delete.Name = "MainBoxMenu_Delete";
            this.MainBoxMenu_Delete.Size = new Size(139, 22);
            this.MainBoxMenu_Delete.Text = "Usuń punkt";
            // 
            // MainBoxMenu_Property
            // 
            this.MainBoxMenu_Property.Name = "MainBoxMenu_Property";
            this.MainBoxMenu_Property.Size = new Size(139, 22);
            this.MainBoxMenu_Property.Text = "Właściwości";
            // 
            // MainBoxMenu_Settings
            // 
            this.MainBoxMenu_Settings.Name = "MainBoxMenu_Settings";
            this.MainBoxMenu_Settings.Size = new Size(139, 22);
            this.MainBoxMenu_Settings.Text = "Ustawienia";
            this.MainBoxMenu_Settings.ToolTipText = "Zmiana podstawowych ustawień programu";
            this.MainBox_MenuStrip.ResumeLayout(false);
            ((ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
