/*
 * xUnit tests that build cycles through MainChart.AddNewPoint, check the process energies against
 * ideal monatomic gas formulas, and drive the dialogs and small charts that read the same static
 * state. Cycle settings, MainChart view flags and Cycle.Display are static and shared, so parallel
 * test runs are disabled and the constructor resets them before each test. The Chart helper
 * creates a chart, makes it the Cycle.Display and adds points that must all be accepted. Dialogs
 * are never shown: controls are found by name and buttons are clicked through reflection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GraphTest.Tests
{
    public class CycleTests
    {
        /// <summary>
        /// Gas constant in J/(mol·K); with n = 1 it equals nR.
        /// </summary>
        const double R = 8.3144621;
        // cykl ABCDA: A→B izochora, B→C izoterma, C→D izochora, D→A izobara (pV = 1000, 3000, 3000, 2000 J)
        static readonly PointF A = new PointF(0.01f, 100000f);
        static readonly PointF B = new PointF(0.01f, 300000f);
        static readonly PointF C = new PointF(0.02f, 150000f);
        static readonly PointF D = new PointF(0.02f, 100000f);
        // A→T2 izoterma, T2→Q3 adiabata
        static readonly PointF T2 = new PointF(0.02f, 50000f);
        /// <summary>
        /// On the adiabat through T2 with γ = 5/3, p = 50000 · (2/3)^(5/3), about 25440 Pa.
        /// </summary>
        static readonly PointF Q3 = new PointF(0.03f, (float)(50000 * Math.Pow(0.02 / 0.03, 5.0 / 3)));

        /// <summary>
        /// xUnit builds a new instance for each test, so every test starts from these values, all
        /// within the Setup dialog's ranges.
        /// </summary>
        public CycleTests()
        {
            Cycle.GasModel = 1;
            Cycle.GasQuantity = 1;
            Cycle.TemperatureRange = 1200;
            Cycle.VolumeRange = 0.06;
            Cycle.PressureRange = 600000;
            Cycle.VolumeUnit = VolumeUnits.dm3;
            Cycle.PressureUnit = PressureUnits.atm;
            MainChart.ShowGrid = false;
            MainChart.ShowLabels = ChartWindow.ShowLabels = true;
            MainChart.ShowConstT = MainChart.ShowLimitT = MainChart.ShowFillT = true;
            MainChart.ShowWork = MainChart.ShowStatus = true;
        }

        static MainChart Chart(params PointF[] points)
        {
            MainChart chart = new MainChart();
            chart.TestCycle = new Cycle();
            chart.LostSelection = true;     // odmowy bez okien komunikatów
            // Dialogs and PointInfo read the chart through Cycle.Display, so the newest chart
            // built here is the one they see.
            Cycle.Display = chart;
            foreach (PointF point in points)
                Assert.True(chart.AddNewPoint(point));
            return chart;
        }

        static T Find<T>(Control parent, string name) where T : Control
        {
            // Single fails unless exactly one control with the name exists anywhere below the
            // parent.
            return (T)parent.Controls.Find(name, true).Single();
        }

        static void Click(Control parent, string name)
        {
            // Calls the protected OnClick on a button of a form that is never shown, which raises
            // its Click handlers.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Find<Button>(parent, name), new object[] { EventArgs.Empty });
        }

        static void Near(double expected, double actual)
        {
            // The tolerance is 1e-4 relative plus 1e-6 absolute: an expected 1000 accepts 999.9 to
            // 1000.1.
            Assert.InRange(actual, expected - 1e-4 * Math.Abs(expected) - 1e-6, expected + 1e-4 * Math.Abs(expected) + 1e-6);
        }

        static void CheckProcess(Cycle cycle, int i, ProcessType type)
        {
            // Uses State[i + 1] as the end, so it fits only processes that do not close the cycle
            // back to state 1.
            GasState s = cycle.State[i], e = cycle.State[i + 1];
            Assert.Equal(type, s.process);
            // The sign convention is work done on the gas: W = -pΔV on an isobar, -RT ln(V2/V1) on
            // an isotherm, ΔU on an adiabat, and Q = U - W.
            double dT = e.T - s.T;
            double W = 1.5 * R * dT;                                                    // adiabata: W = ∆U
            if (type == ProcessType.ConstV) W = 0;
            if (type == ProcessType.ConstP) W = -s.p * (e.V - s.V);
            if (type == ProcessType.ConstT) W = -R * s.T * Math.Log(e.V / s.V);
            Near(W, s.W);
            Near(1.5 * R * dT, s.U);
            Near(s.U - s.W, s.Q);
        }

        [Fact]
        public void AddNewPoint_DefinesProcessesWithIdealGasEnergies()
        {
            // The third point has B's pressure at twice the volume, so B→C is an isobar.
            MainChart chart = Chart(A, B, new PointF(0.02f, 300000f));
            CheckProcess(chart.TestCycle, 1, ProcessType.ConstV);
            CheckProcess(chart.TestCycle, 2, ProcessType.ConstP);

            chart = Chart(A, T2, Q3);
            CheckProcess(chart.TestCycle, 1, ProcessType.ConstT);
            CheckProcess(chart.TestCycle, 2, ProcessType.ConstQ);
        }

        [Theory]
        [InlineData(0, 0.05f, 500000f)]     // powyżej dozwolonej temperatury
        [InlineData(1, 0.0101f, 100500f)]   // za blisko poprzedniego punktu
        [InlineData(1, 0.03f, 200000f)]     // poza liniami przez punkt A
        [InlineData(2, 0.01f, 500000f)]     // druga izochora po A→B
        [InlineData(3, 0.03f, 100000f)]     // czwarty punkt poza punktami przecięcia
        public void AddNewPoint_RefusesInvalidPoint(int defined, float V, float p)
        {
            // The first defined points of A, B, C are accepted, then one invalid point must be
            // refused with LastPoint unchanged; in the first row pV = 25000 J gives about 3007 K,
            // above the 1200 K range.
            MainChart chart = Chart(new[] { A, B, C }.Take(defined).ToArray());
            Assert.False(chart.AddNewPoint(new PointF(V, p)));
            Assert.Equal(defined, chart.LastPoint);
        }

        [Fact]
        public void CrossingPoint_ClosesCycle_CycleBoxReportsWorkAndEfficiency()
        {
            MainChart chart = Chart(A, B, C, D);
            Assert.True(chart.IsClosed);
            Assert.Equal(ProcessType.ConstV, chart.TestCycle.State[3].process);
            Assert.Equal(ProcessType.ConstP, chart.TestCycle.State[4].process);
            // Isochores do no work, B→C gives -3000 ln 2 and D→A gives +1000, so W ≈ -1079.4 J;
            // the heat taken is 3000 on A→B plus 3000 ln 2 on B→C, about 5079.4 J, so η ≈ 21.3%.
            double W = 1000 - 3000 * Math.Log(2), Q = 3000 + 3000 * Math.Log(2);
            Near(W, chart.Wf + chart.Wr);

            CycleBox box = new CycleBox();
            box.UpdateInfo();
            Assert.Equal("ABCDA: cykl prosty - silnik", Find<Label>(box, "CycleInfo1").Text);
            Assert.Equal("η = W/Q = " + (-100 * W / Q).ToString("F1") + "%", Find<Label>(box, "Text_N1").Text);
            // The temperatures run from pV = 1000 to 3000 J, so ΔT/T₀ = 2/3, shown as 66.7%.
            Assert.Equal("w cyklu Carnota:  η = ΔT/T₀ = " + (200.0 / 3).ToString("F1") + "%", Find<Label>(box, "Text_N3").Text);

            chart = Chart(A, D, C, B);                   // cykl odwrócony: Q pobrane = 2500 + 1500 J, efektywność Q/W netto
            box.UpdateInfo();
            Assert.Equal("ABCDA: cykl odwrócony - lodówka", Find<Label>(box, "CycleInfo1").Text);
            // 4000 / 1079.4 ≈ 3.706, shown as 370.6%; W still holds the forward cycle's negative
            // net work.
            Assert.Equal("η = Q/W = " + (100 * 4000 / -W).ToString("F1") + "%", Find<Label>(box, "Text_N1").Text);
            // Reads a private field by name, so renaming that field breaks this test.
            int forward = (int)typeof(MainChart).GetField("forwardIndex", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(chart);
            Assert.True(chart.ItemEnabled(forward));                             // pole pod przemianami ekspansji
        }

        [Fact]
        public void PointBoxAndPointInfo_EditOnlyEndPointsOfOpenCycle()
        {
            Cycle.GasQuantity = 2;                                               // U = n·Cv·T = 1,5·pV
            MainChart chart = Chart(A, B, C);
            // B sits between A and C, so neither its volume nor its removal is offered.
            chart.SelectObject(B);
            PointBox middle = new PointBox();
            Assert.False(Find<NumericUpDown>(middle, "VolumeBox").Enabled);
            Assert.False(Find<Button>(middle, "Remove").Enabled);

            chart.SelectObject(C);
            PointBox last = new PointBox();
            Assert.True(Find<NumericUpDown>(last, "VolumeBox").Enabled);
            Assert.False(Find<NumericUpDown>(last, "TemperatureBox").Enabled);   // izoterma B→C
            Assert.True(Find<Button>(last, "Remove").Enabled);
            // C has pV = 0.02 · 150000 = 3000 J, and 1.5 · 3000 = 4500 J.
            Assert.Equal("4500 J", Find<Label>(last, "EnergyValue").Text);

            // PointInfo reads Cycle.Selection, so it is set before each dialog is created.
            Cycle.Selection = 2;
            Assert.False(Find<Button>(new PointInfo(), "Remove").Enabled);
            Cycle.Selection = 3;
            PointInfo info = new PointInfo();
            Assert.True(Find<NumericUpDown>(info, "PressureBox").Enabled);
            Assert.Equal("4500 J", Find<Label>(info, "EnergyValue").Text);

            // Cycle.Selection is still 3, so PointInfo edits Q3, the end of the adiabat.
            Chart(A, T2, Q3);                                                    // 60 dm³ na adiabacie T2→Q3: poniżej 0,1 atm
            info = new PointInfo();
            Find<NumericUpDown>(info, "VolumeBox").Value = 60;
            Assert.True(Find<NumericUpDown>(info, "VolumeBox").Value < 60);
            // Both points have pV = 100 J; at 2 atm (202650 Pa) the volume would be about 0.49
            // dm³.
            Chart(new PointF(0.004f, 25000f), new PointF(0.002f, 50000f));       // izoterma poniżej 1 dm³
            Cycle.Selection = 2;
            info = new PointInfo();
            Find<NumericUpDown>(info, "PressureBox").Value = 2;
            Assert.True(Find<NumericUpDown>(info, "PressureBox").Value < 2);
        }

        [Fact]
        public void DraggedLastPoint_StaysOnItsProcessLine()
        {
            MainChart chart = Chart(A, B);
            chart.SelectObject(B);
            PointF moved = new PointF(0.03f, 400000f);
            // The target is off the isochore through A; the asserts show the point keeps A's
            // volume and takes only the new pressure.
            chart.DragObject(moved);
            chart.DragObject(moved);
            chart.UpdateObject(moved);
            Assert.Equal(2, chart.LastPoint);
            Assert.Equal(ProcessType.ConstV, chart.TestCycle.State[1].process);
            Assert.Equal(A.X, chart.TestCycle.State[2].Point.X);
            Assert.Equal(400000f, chart.TestCycle.State[2].Point.Y);
        }

        [Theory]
        [InlineData(1, "A→B: ogrzewanie izochoryczne")]
        [InlineData(2, "B→C: rozprężanie izotermiczne")]
        [InlineData(4, "D→A: oziębianie izobaryczne")]
        public void SelectedProcess_IsReportedInStatusAndProcessInfo(int process, string label)
        {
            MainChart chart = Chart(A, B, C, D);
            GasState s = chart.TestCycle.State[process], e = chart.TestCycle.State[s.next];
            // The straight-line midpoint between the end states.
            PointF middle = new PointF((s.Point.X + e.Point.X) / 2, (s.Point.Y + e.Point.Y) / 2);
            if (s.process == ProcessType.ConstT)
                middle.Y = (float)(s.p * s.V / middle.X);
            Assert.True(chart.SelectObject(middle));
            Assert.Equal(process, chart.SelectedProcess);
            Assert.Equal(s.W, chart.GetProcessState(process).W);
            Assert.Equal(e.V, chart.GetProcessState(process).EndV);

            Cycle.Selection = process;
            ProcessInfo info = new ProcessInfo();
            Assert.Equal(label, Find<Label>(info, "ProcessLabel").Text);
            // The formatting rule checked: one decimal below 10 J, otherwise none, so the zero
            // work of an isochore gets one decimal.
            string W = Math.Abs(s.W) < 10 ? s.W.ToString("F1") : s.W.ToString("F0");
            Assert.Equal(W + " J", Find<Label>(info, "ValueW").Text);
        }

        [Fact]
        public void RemovePoint_RebuildsCycle_ClearCycleData_ClearsIt()
        {
            MainChart chart = Chart(A, B, C);
            // Removing the last point shortens the cycle; removing the first shifts B into state
            // 1.
            chart.RemovePoint(3);
            Assert.Equal(2, chart.LastPoint);
            chart.RemovePoint(1);
            Assert.Equal(1, chart.LastPoint);
            Assert.Equal(B, chart.TestCycle.State[1].Point);

            chart = Chart(A, B, C, D);
            // Removing B from the closed cycle reopens it, and the remaining points start from C,
            // the point after B.
            chart.RemovePoint(2);
            Assert.False(chart.IsClosed);
            Assert.Equal(3, chart.LastPoint);
            Assert.Equal(new[] { C, D, A }, new[] { 1, 2, 3 }.Select(i => chart.TestCycle.State[i].Point));

            chart.ClearCycleData();
            Assert.Equal(0, chart.LastPoint);
            Assert.Equal(0, chart.TestCycle.State[1].V);
        }

        [Fact]
        public void SavedCycle_LoadsWithUnitsAndViewFlags()
        {
            // GetTempFileName creates an empty file, which finally deletes even when an assertion
            // fails.
            string file = Path.GetTempFileName();
            try
            {
                MainChart saved = Chart(A, B, C, D);
                Cycle.PressureUnit = PressureUnits.kPa;
                MainChart.ShowGrid = true;
                saved.SaveCycleData(file);

                // Both settings are changed after saving, so the asserts below show that loading
                // restores them.
                Cycle.PressureUnit = PressureUnits.atm;
                MainChart.ShowGrid = false;
                MainChart loaded = Chart();
                loaded.LoadCycleData(file);
                Assert.True(loaded.IsClosed);
                Assert.Equal(4, loaded.LastPoint);
                for (int i = 1; i <= 4; i++)
                    Assert.Equal(saved.TestCycle.State[i].Point, loaded.TestCycle.State[i].Point);
                Near(saved.Wf + saved.Wr, loaded.Wf + loaded.Wr);
                Assert.Equal(PressureUnits.kPa, Cycle.PressureUnit);
                Assert.True(MainChart.ShowGrid);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void Setup_OkWritesSettings_CancelKeepsThem()
        {
            Setup setup = new Setup();
            Find<ComboBox>(setup, "ModelBox").SelectedIndex = 1;
            // Cancel leaves GasModel at the 1 set by the constructor.
            Click(setup, "Cancel");
            Assert.Equal(1, Cycle.GasModel);

            setup = new Setup();
            Find<ComboBox>(setup, "ModelBox").SelectedIndex = 1;
            Find<NumericUpDown>(setup, "QuantityBox").Value = 2;
            Find<ComboBox>(setup, "VolumeUnitBox").SelectedIndex = 1;
            Find<ComboBox>(setup, "PressureUnitBox").SelectedIndex = 2;
            Find<NumericUpDown>(setup, "TemperatureBox").Value = 2400;
            Find<NumericUpDown>(setup, "VolumeBox").Value = 290;
            Find<NumericUpDown>(setup, "PressureBox").Value = 1000;
            Click(setup, "Accept");
            Assert.Equal(DialogResult.OK, setup.DialogResult);
            Assert.Equal(2, Cycle.GasModel);
            // Index 1 means model 2, whose Cv is 2.5R.
            Near(2.5 * R, Cycle.Cv);
            Assert.Equal(2, Cycle.GasQuantity);
            Assert.Equal(VolumeUnits.m3, Cycle.VolumeUnit);
            Assert.Equal(PressureUnits.kPa, Cycle.PressureUnit);
            Assert.Equal(2400, Cycle.TemperatureRange);
            // 1000 kPa entered becomes 1000000 Pa.
            Assert.Equal(1000000, Cycle.PressureRange);

            new MainChart();     // ChangeUnits: zakres objętości w całych 10 dm³
            Near(0.29, Cycle.VolumeRange);
        }

        [Fact]
        public void ViewSetup_OkWritesViewFlags()
        {
            ViewSetup view = new ViewSetup();
            foreach (string name in new[] { "GridBox", "LabelsBox", "ConstTBox", "LimitTBox", "FillTBox", "WorkBox", "StatusBox" })
                Find<CheckBox>(view, name).Checked ^= true;
            Click(view, "Accept");
            Assert.Equal(DialogResult.OK, view.DialogResult);
            Assert.True(MainChart.ShowGrid);
            Assert.False(MainChart.ShowLabels || ChartWindow.ShowLabels);
            Assert.False(MainChart.ShowConstT || MainChart.ShowLimitT || MainChart.ShowFillT);
            Assert.False(MainChart.ShowWork || MainChart.ShowStatus);
        }

        class ProbeWindow : ChartWindow
        {
            public int Index(string name)
            {
                // Returns -1 for an unknown name, and Data then fails on the array access.
                return Array.FindIndex(ChartItemArray, item => item.Name == name);
            }
            public PointF[] Data(string name)
            {
                return ChartItemArray[Index(name)].Data;
            }
        }

        [Fact]
        public void ChartWindow_DrawsProcessesInVTandPT()
        {
            MainChart chart = Chart(A, B, C, D);
            Cycle cycle = chart.TestCycle;
            ProbeWindow vt = new ProbeWindow { StartupMode = DisplayMode.VT };
            ProbeWindow pt = new ProbeWindow { StartupMode = DisplayMode.pT };
            vt.UpdateChart(cycle);
            pt.UpdateChart(cycle);

            Assert.All(vt.Data("ProcessA"), q => Near(A.X, q.Y));                    // izochora: V stałe
            // With n = 1 an isochore has p/T = R/V.
            Assert.All(pt.Data("ProcessA"), q => Near(R / A.X, q.Y / q.X));          // izochora: p ~ T
            Assert.All(vt.Data("ProcessB"), q => Near(cycle.State[2].T, q.X));       // izoterma: T stałe
            Assert.All(pt.Data("ProcessB"), q => Near(cycle.State[2].T, q.X));
            Assert.All(vt.Data("ProcessD"), q => Near(D.X / cycle.State[4].T, q.Y / q.X));   // izobara: V ~ T
            Assert.All(pt.Data("ProcessD"), q => Near(D.Y, q.Y));
            // ProcessC starts at state C, so its first point is exactly (T_C, p_C).
            Assert.Equal(new PointF((float)cycle.State[3].T, C.Y), pt.Data("ProcessC").First());

            vt.SelectLine(cycle, 2);
            Assert.Equal(Color.Red, vt.GetColor(vt.Index("ProcessB")));
            Assert.Equal(Color.Blue, vt.GetColor(vt.Index("ProcessA")));

            Cycle open = Chart(A, T2, Q3).TestCycle;
            vt.UpdateChart(open);
            // For a monatomic gas γ - 1 = 2/3, so T·V^(2/3) stays constant along the adiabat.
            double TV = open.State[2].T * Math.Pow(T2.X, 2.0 / 3);
            Assert.All(vt.Data("ProcessB"), q => Near(TV, q.X * Math.Pow(q.Y, 2.0 / 3)));   // adiabata: T·V^(γ-1) stałe

            // Clearing zeroes the volumes of the same Cycle object vt drew, so UpdateChart skips
            // every state.
            chart.ClearCycleData();
            vt.UpdateChart(cycle);
            Assert.False(vt.ItemEnabled(vt.Index("PointA")) || vt.ItemEnabled(vt.Index("ProcessA")));
        }

        [Fact]
        public void CommentBox_CheckBoxSize_ScalesBoxAndFont()
        {
            CommentBox box = new CommentBox3();
            box.CheckBoxSize(new Size(432, 400));
            Assert.Equal(new Size(432, 400), box.Size);
            // 400 / 200 doubles the height, and 8.25 · 2 = 16.5.
            Assert.Equal(16.5f, box.Font.Size, 2);
        }

        [Fact]
        public void CycleInfoResources_HoldToolbarImages()
        {
            // The toolbar images are read from CycleInfo's embedded resources under "<button
            // name>.Image".
            ComponentResourceManager resources = new ComponentResourceManager(typeof(CycleInfo));
            foreach (string name in new[] { "toolButtonView", "toolButtonOpen", "toolButtonSave", "toolButtonClear", "toolButtonSetup" })
                Assert.IsAssignableFrom<Image>(resources.GetObject(name + ".Image"));
        }
    }
}
