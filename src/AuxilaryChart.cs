/*
 * Shows a V(T) or p(T) chart of a cycle in its own window by wrapping the AuxilaryWindow control,
 * which gets every update, point and line selection passed straight through. The CycleInfo that
 * opens the form is kept in one of two fields, chosen by the display mode. When the form closes,
 * that CycleInfo is told through CloseChartWindow. If the click handler has already cleared the
 * reference, it is not told.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
    public partial class AuxilaryChart : Form
    {
        /// <summary>
        /// Decides which caller field is used. Any DisplayMode other than VT or pT leaves both
        /// fields null, so closing then notifies nobody.
        /// </summary>
        private DisplayMode displayMode;
        private CycleInfo VT_caller;
        private CycleInfo pT_caller;
        public AuxilaryChart()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Only VT and pT set a caller, the title and the chart mode. Any other mode keeps the
        /// designer's title and the control's default mode.
        /// </summary>
        public AuxilaryChart(CycleInfo form, DisplayMode dm)
        {
            InitializeComponent();
            displayMode = dm;
            if(displayMode == DisplayMode.VT)
            {
                VT_caller = form;
                Text = "Wykres V(T)";
                AuxilaryWindow.SelectMode(dm);
            }
            else if (displayMode == DisplayMode.pT)
            {
                pT_caller = form;
                Text = "Wykres p(T)";
                AuxilaryWindow.SelectMode(dm);
            }
        }
        /// <summary>
        /// Each public method below forwards unchanged to AuxilaryWindow, so the owner must call
        /// them whenever the cycle changes.
        /// </summary>
        public void UpdateChart(Cycle Test)
        {
            AuxilaryWindow.UpdateChart(Test);
        }
        public void ShowPoint(Cycle Test, PointF point)
        {
            AuxilaryWindow.ShowPoint(Test, point);
        }
        public void SelectPoint(Cycle Test, int selection)
        {
            AuxilaryWindow.SelectPoint(Test, selection);
        }
        public void SelectLine(Cycle Test, int selection)
        {
            AuxilaryWindow.SelectLine(Test,selection);
        }
        public void ShadowPoint(PointF point)
        {
            AuxilaryWindow.ShadowPoint(point);
        }
        public void ChangeSetupData(Cycle Test)
        {
            AuxilaryWindow.ChangeSetupData(Test);
        }
        public void ChangeViewSetup(Cycle Test)
        {
            AuxilaryWindow.ChangeViewSetup(Test);
        }
        /// <summary>
        /// The caller is set to null after notifying it, so a repeated closing event cannot call
        /// CloseChartWindow a second time.
        /// </summary>
        private void AuxilaryChart_FormClosing(object sender, FormClosingEventArgs e)
        {
            if(displayMode == DisplayMode.VT)
            {
                if (VT_caller != null)
                {
                    VT_caller.CloseChartWindow(DisplayMode.VT);
                    VT_caller = null;
                }
            }
            else if (displayMode == DisplayMode.pT)
            {
                if (pT_caller != null)
                {
                    pT_caller.CloseChartWindow(DisplayMode.pT);
                    pT_caller = null;
                }
            }
        }

        /// <summary>
        /// Dropping the caller here means a later close no longer calls CloseChartWindow on the
        /// CycleInfo that opened this form.
        /// </summary>
        private void AuxilaryWindow_Click(object sender, EventArgs e)
        {
            if(displayMode == DisplayMode.VT)
            {
                if (VT_caller != null)
                {
                    VT_caller = null;
                }
            }
            else if (displayMode == DisplayMode.pT)
            {
                if (pT_caller != null)
                {
                    pT_caller = null;
                }
            }
        }
    }
}
