/*
 * Handles the user's work on the main chart and keeps every view of the cycle in step. Mouse
 * handlers on MainBox add, select, drag and delete points. After each change they call the same
 * refresh steps: CycleStatus for the status strip, DisplayInfoWindow for the side panel, and the
 * Select/Update broadcast methods for the two small charts and any pop-out charts. The static
 * fields IsLeft, IsRight, Drag, Start and Last carry one gesture from mouse-down through
 * mouse-move to mouse-up, so a drag or a new point only completes when mouse-down ran first.
 * Toolbar buttons clear, load, save or reconfigure the cycle and then repeat that refresh. A timer
 * applies point edits and deletions that the info boxes queue on MainBox.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
    public partial class CycleInfo : System.Windows.Forms.Form
	{
        private void InitializePanel()
        {
        }

        /// <summary>
        /// Drag state for the first or last point: 0 means no drag, and mouse-down sets 1. While
        /// the left button is held, each move to a new position adds 1, and each move handled with
        /// Drag above 1 drags the point and subtracts 1. Mouse-up treats any value above 0 as a
        /// finished drag and resets it to 0.
        /// </summary>
        private static int Drag = 0;
        private static bool IsLeft = false;
        private static bool IsRight = false;
        private static bool IsSelected = false;
		private bool AnimateCursor = true;
        private static bool EnableDblClick = true;
        private bool EnableLeftButton = true;
        private static bool EnableRightClick = true;
		private bool CrossCursor = true;
        /// <summary>
        /// Cursor codes used by the move handler are 1 Arrow, 2 Cross, 3 SizeAll and 4 Hand.
        /// activeCursor is the code now shown, so the control's cursor is only reassigned when the
        /// two codes differ.
        /// </summary>
        private int selectedCursor = 1;
        private int activeCursor = 1;
        private static PointF Start = new PointF(0f, 0f);
        private static PointF Last = new PointF(0f, 0f);
        /// <summary>
        /// Holds the last DisplayInfoWindow result. It is above 0 only when nothing is selected and
        /// the cycle is open; it then gives the hint stage 1 to 4 chosen from MainBox.LastPoint.
        /// </summary>
        private int selectedInfo = 0;
        private int LastSelection = 0;
        /// <summary>
        /// When true, the move handler returns before the cursor and coordinate readouts are
        /// updated. Each full pass of that handler sets it back to false.
        /// </summary>
        private bool bUpdateStatus = false;
        private bool bDisplayInfo = true;
        /// <summary>
        /// Static, so the blanking branch of CycleStatus runs once until a later call shows values
        /// again and resets it.
        /// </summary>
        private static bool StatusDisabled = false;
        private Color pointStatusColor = Color.White;
        private Color processStatusColor = Color.White;
        private string OpenFile = "";
        private string SaveFile = "";

        /// <summary>
        /// Pop-out chart windows. They are null until the matching small chart is clicked, and
        /// CloseChartWindow sets them back to null. Every broadcast method checks them for null
        /// before use.
        /// </summary>
        public static AuxilaryChart VT_Chart = null;
        public static AuxilaryChart pT_Chart = null;

        /// <summary>
        /// Row of tableLayoutPanel1, column 1, into which DisplayInfoWindow places the point,
        /// process, cycle or hint box.
        /// </summary>
        public int commentRow = 1;
		/// <summary>
		/// Controls are created first. An empty Cycle is then attached to MainBox, the side panel
		/// is filled for that empty state, and the introduction dialog is shown.
		/// </summary>
		public CycleInfo()
		{
			InitializeComponent();
            InitializePanel();
            MainBox.TestCycle = new Cycle();
            selectedInfo = DisplayInfoWindow();
            DisplayTextWindow();
		}
		
		private void mToolStripMenuItem_Click(object sender, EventArgs e)
		{
		}

		private void toolStripContainer1_TopToolStripPanel_Click(object sender, EventArgs e)
		{
		
		}

        /// <summary>
        /// After the setup dialog, the status strip, the side panel and the setup of all secondary
        /// charts are refreshed from the changed cycle.
        /// </summary>
        private void toolButtonSetup_Click(object sender, EventArgs e)
		{
			MainBox.ChangeSetupData();
			CycleStatus();
			selectedInfo = DisplayInfoWindow();
			ChangeChartWindowSetup(MainBox.TestCycle);
		}

        private void MainBox_ChartMouseClick(object sender, EventArgs e)
        {
        }
        /// <summary>
        /// A double click cancels any drag that the preceding mouse-down started. It then selects
        /// the object under the cursor and runs its action.
        /// </summary>
        private void MainBox_ChartMouseDblClick(object sender, EventArgs e)
        {
            double x, y;
            ChartBox.ChartEventArgs cev = e as ChartBox.ChartEventArgs;
            if (!EnableDblClick) return;
            if(IsLeft)
            {
                if (Drag > 0) Drag = 0;
                IsLeft = false;
            }
            x = cev.X;
            y = cev.Y;
            PointF po = new PointF();
            po.X = (float)x;
            po.Y = (float)y;

            MainBox.SelectObject(po);
            MainBox.SelectAction(po);
            CycleStatus(); 
            selectedInfo = DisplayInfoWindow();
        }

        private void MainBox_ChartMouseEnter(object sender, EventArgs e)
        {
        }

        private void MainBox_ChartMouseLeave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Finishes the gesture that MainBox_ChartMouseDown began, using the IsLeft, IsRight and
        /// Drag values that handler left behind.
        /// </summary>
        private void MainBox_ChartMouseUp(object sender, EventArgs e)
        {
            double x, y;
            ChartBox.ChartEventArgs cev = e as ChartBox.ChartEventArgs;
            x = cev.X;
            y = cev.Y;
            PointF po = new PointF();
            po.X = (float)x;
            po.Y = (float)y;
            MainBox.Invalidate();
           
            Control c = sender as Control;
            // Cycle.Display is set to MainBox by whichever of the mouse-down or mouse-up handlers
            // runs first.
            if (Cycle.Display == null) Cycle.Display = MainBox;
            
            if(IsLeft)
            {
                // A drag ends by moving the point to the release position. The selected point
                // number is read before the shadow is cleared and the object is updated, and it is
                // then passed to SelectModifiedProcess.
                if (Drag > 0)
                {
                    int s = MainBox.SelectedPoint;
                    MainBox.ShadowPoint(0, new PointF());
                    MainBox.UpdateObject(po);
                    MainBox.SelectModifiedProcess(s);
                    CycleStatus();
                    selectedInfo = DisplayInfoWindow();
                    Drag = 0;
                }
                else if (MainBox.SelectedPoint == 0 && MainBox.SelectedProcess == 0)
                {
                    MainBox.AddNewPoint(po);
                    CycleStatus();
                    selectedInfo = DisplayInfoWindow();
                }
            }
            // A right click selects the object under the cursor, refreshes, runs the object's
            // action, and refreshes the side panel again so that it shows the result of that
            // action.
            if(IsRight)
            {
                    MainBox.SelectObject(po);
                    CycleStatus();
                    selectedInfo = DisplayInfoWindow();
                    MainBox.SelectAction(po);
                    selectedInfo = DisplayInfoWindow();
            }

            UpdateChartWindow();       // Nie mozna wprowadzac zmian w UpdateChartWindow i SelectChartWindowPoint
            // All gesture flags are cleared so that the next mouse-move is not counted as part of
            // a drag.
            IsLeft = IsRight = false;
            MainBox.LostSelection = false;
            Drag = 0;

			// After release the cursor is Arrow for a closed cycle. It is Cross while the cycle is
			// open and nothing is selected (selectedInfo > 0), and Arrow otherwise.
			if(AnimateCursor)
			{
				if(MainBox.IsClosed)
				{
					c.Cursor = Cursors.Arrow;
					selectedCursor = 1;
				}
				else
				
				{
					if (selectedInfo > 0)
					{
						c.Cursor = Cursors.Cross;
						selectedCursor = 2;
					}
					else
					{ 
						c.Cursor = Cursors.Arrow;
						selectedCursor = 1;
					}
				}
                activeCursor = selectedCursor;
            }
            else
			{
				c.Cursor = Cursors.Default;
			}
        }

        private void MainBox_ChartMouseDown(object sender, EventArgs e)
        {
            double x, y;
            Control c = sender as Control;
            if (AnimateCursor)
            {
                if (selectedInfo > 0)
                {
                    c.Cursor = Cursors.Cross;
                    selectedCursor = 2;
                }
                else
                {
                    c.Cursor = Cursors.Cross;
                    selectedCursor = 2;
                }
                activeCursor = selectedCursor;
            }
            else
            {
                c.Cursor = Cursors.Cross;
            }
            if (Cycle.Display == null) Cycle.Display = MainBox;

            ChartBox.ChartEventArgs cev = e as ChartBox.ChartEventArgs;
            x = cev.X;
            y = cev.Y;
            // The press position is recorded. The move handler compares later positions with Last
            // to detect real motion.
            Start.X = (float)x;
            Start.Y = (float)y;
            Last.X = (float)x; Last.Y = (float)y;


            if (EnableLeftButton && cev.Button == MouseButtons.Left)
            {
                IsLeft = true;
                PointF po = new PointF();
                bool Selected = false;
                if (MainBox.SelectedProcess > 0) Selected = true;
                po.X = (float)x;
                po.Y = (float)y;
                // With a point already selected, a click that selects that same point again can
                // start a drag. This happens only if the cycle is open and the point is the first
                // or the last one. For example, with points A to D and D selected (LastPoint 4),
                // clicking D again starts a drag, while clicking B only changes the selection.
                if (MainBox.SelectedPoint > 0)
                {
                    int s = MainBox.SelectedPoint;
                    if (MainBox.SelectObject(po))
                    {
                        IsSelected = true;
                        if (MainBox.SelectedPoint == s && !MainBox.IsClosed)
                        {
                            if (s == MainBox.LastPoint || s == 1)
                            {
                                po = MainBox.GetSelectedPoint();
                                MainBox.ShadowPoint(s, po);
                                c.Cursor = Cursors.SizeAll;
                                activeCursor = selectedCursor = 3;
                                Drag = 1;
                            }
                        }       

                        SelectChartWindowPoint(MainBox.TestCycle, MainBox.SelectedPoint);
                        SelectChartWindowLine(MainBox.TestCycle, MainBox.SelectedProcess);
                        CycleStatus();
                        selectedInfo = DisplayInfoWindow();
                    }
                    else
                    {
                        SelectChartWindowPoint(MainBox.TestCycle, 0);
                        SelectChartWindowLine(MainBox.TestCycle, 0);
                        IsSelected = false;
                        MainBox.LostSelection = true;
                        CycleStatus();
                        selectedInfo = DisplayInfoWindow();
                    }
                }
                else if (MainBox.SelectObject(po))
                {
                    SelectChartWindowPoint(MainBox.TestCycle, MainBox.SelectedPoint);
                    SelectChartWindowLine(MainBox.TestCycle, MainBox.SelectedProcess);
                    IsSelected = true;
                    CycleStatus();
                    selectedInfo = DisplayInfoWindow();
                }
                else
                {
                    SelectChartWindowPoint(MainBox.TestCycle, MainBox.SelectedPoint);
                    SelectChartWindowLine(MainBox.TestCycle, MainBox.SelectedProcess);
                    IsSelected = false;
                    // LostSelection is set only if a process was selected before this click.
                    if(Selected) MainBox.LostSelection = true;
                    CycleStatus();
                    selectedInfo = DisplayInfoWindow();
                }
            }
            // The right button only raises a flag here; its action runs on mouse-up.
            if (cev.Button == MouseButtons.Right && EnableRightClick)
            {
                IsRight = true;
            }
        }

        /// <summary>
        /// pointStatusColor caches the colour last applied, starting as White, so the seven labels
        /// are only repainted when the colour changes.
        /// </summary>
        private void PointStatusColor(Color color)
        {
            if (color == pointStatusColor) return;
            Status_PointLabel.ForeColor = color;
            Status_PressureValue.ForeColor = color;
            Status_VolumeValue.ForeColor = color;
            Status_TemperatureValue.ForeColor = color;
            Status_PressureLabel.ForeColor = color;
            Status_VolumeLabel.ForeColor = color;
            Status_TemperatureLabel.ForeColor = color;
            pointStatusColor = color;
        }

        private void ProcessStatusColor(Color color)
        {
            if (color == processStatusColor) return;
            Status_SummaryLabel.ForeColor = color;
            Status_WorkLabel.ForeColor = color;
            Status_HeatLabel.ForeColor = color;
            Status_EnergyLabel.ForeColor = color;
            Status_WorkValue.ForeColor = color;
            Status_HeatValue.ForeColor = color;
            Status_EnergyValue.ForeColor = color;
            processStatusColor = color;
        }

        /// <summary>
        /// bDisplayInfo is cleared after the first showing, so the introduction appears at most
        /// once per form.
        /// </summary>
        private void DisplayTextWindow()
        {
            if (bDisplayInfo)
            {
                string caption = "Przemiany gazowe";
                string message = "Program PRZEMIANY GAZOWE umożliwia sprawdzenie podstawowych praw\nokreślających zachowanie się gazu doskonałego podlegającego zmianom\nstanu związanym ze standardowymi przemianami termodynamicznym.\n\nNa wykresie mogą być umieszczone punkty określające stan gazu.\nKolejne punkty połaczone są liniami obrazującymi przemiany:\nizochoryczną, adiabatyczną, izotermiczną lub izobaryczną.\n\nDla każdej z przemian obliczana jest wartość wykonanej przez gaz pracy\noraz ilość dostarczonego ciepła. Przemiany mogą utworzyć zamknięty cykl\ntermodynamiczny, dla którego dostępne są dane o bilansie energetycznym.\n\nKolejne punkty określające stan umieszczane są na wykresie przy\npomocy myszki. Szczegółowe dane dotyczące zdefiniowanych wcześniej\npunktów lub przemian są wyświetlane po ich wybraniu kursorem myszki.\nMożna zmodyfikować położenie pierwszego lub ostatniego punktu wpisując\nnowe wartości liczbowe lub przesuwając go przy pomocy myszki.";
                MessageBox.Show(this, message, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
                bDisplayInfo = false;
            }
        }

        private void MainBox_ChartMouseMove(object sender, EventArgs e)
        {
            double x, y, temp;
            Control c = sender as Control;
            ChartBox.ChartEventArgs cev = e as ChartBox.ChartEventArgs;
            x = cev.X; y = cev.Y;

            if(IsLeft)
            {
                // Only a real change of position advances Drag. Repeated events at the same spot
                // are ignored.
                if((float)x != Last.X || (float)y != Last.Y)
                {
                    if(Drag > 0) Drag ++;
                }
                Last.X = (float)x; Last.Y = (float)y;
            }
            // While MainBox is painting, the rest of the handler is skipped. A raised Drag count
            // is then left for later moves to work off.
            if (MainBox.IsPainting) return;

            PointF po = new PointF();
            po.X = (float)x; po.Y = (float)y;


            // During a drag the readout uses the position that DragObject returns instead of the
            // raw cursor position.
            if (Drag > 1)
            {
                po = MainBox.DragObject(po);
                Drag--;
            }  

            if (bUpdateStatus)     // This if is for Update_Status
            {
                return;
            } ;
            
            if (Drag == 0)
			{
				if(AnimateCursor)
				{
					if (MainBox.TestSelection(po))
					{
						if(activeCursor != 4) c.Cursor = Cursors.Hand;
						activeCursor = 4;
					}
					else
					{
						if (activeCursor != selectedCursor)
						{
							if (selectedCursor == 1) c.Cursor = Cursors.Arrow;
							else if (selectedCursor == 2) c.Cursor = Cursors.Cross;
							else if (selectedCursor == 3) c.Cursor = Cursors.SizeAll;
							else if (selectedCursor == 4) c.Cursor = Cursors.Hand;
							else c.Cursor = Cursors.Cross;
							activeCursor = selectedCursor;
						}
					}
				}
            }

            if (MainBox.SelectedPoint > 0)
            {
                // Point numbers map to letters from 'A'. Selected point 1 shows "A: " and point 3
                // shows "C: ".
                string s = new string((char)('A' + MainBox.SelectedPoint - 1), 1) + ": ";
                Status_PointLabel.Text = s;
                PointStatusColor(Color.Red);
                // When not dragging, the readout shows the selected point's stored values instead
                // of the cursor position.
                if(Drag <= 0) po = MainBox.GetSelectedPoint();
            }
            else
            {
                Status_PointLabel.Text = "<> ";
                PointStatusColor(Color.Black);
            }

            if (po.X > .05) po.X = (float)(po.X + 1E-7);
            x = po.X; y = po.Y;
            // y is the pressure coordinate and x the volume coordinate, as PressureToText(y) and
            // VolumeToText(x) show. Temperature takes them in that order.
            temp = GasState.Temperature(y, x);
            Status_PressureValue.Text = Cycle.PressureToText(y);
            Status_VolumeValue.Text = Cycle.VolumeToText(x);
			Status_TemperatureValue.Text = Cycle.TemperatureToText(temp);
			bUpdateStatus = false;
		}

        private void MainBox_ChartMouseDrag(object sender, EventArgs e)
        {
            MainBox.Invalidate();
        }

        private void MainBox_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            // The Delete key removes the selected point, clears the selection and then runs the
            // full refresh, including the secondary charts.
            if(e.KeyCode == Keys.Delete)
            {
                if(MainBox.SelectedPoint != 0)
                {
                    MainBox.RemovePoint(MainBox.SelectedPoint);
                    MainBox.SelectedPoint = 0;
                    CycleStatus();
                    UpdateChartWindow();       
                    selectedInfo = DisplayInfoWindow();
                }
            }
        }
		
		/// <summary>
		/// The value from ProcessSelection chooses the display. Below 1, or with ShowStatus off,
		/// the fields are blanked once, guarded by StatusDisabled. Values 1 to 5 are handed to
		/// ProcessStatus. Values of 6 and above show the cycle totals with an efficiency η.
		/// </summary>
		public void CycleStatus()
		{
			double  labWork = MainBox.Wf;
			double  compWork = MainBox.Wr;
			double  labHeat = MainBox.Qf;
            double	labWQ, compWQ;
			int     summary = MainBox.ProcessSelection();
			
			if (summary < 1 || MainChart.ShowStatus == false)
			{
				if (StatusDisabled) return;
				Status_SummaryLabel.Text = " ";
				Status_WorkLabel.Text = " ";
				Status_HeatLabel.Text = " ";
				Status_EnergyLabel.Text = " ";
				Status_WorkValue.Text = " ";
				Status_HeatValue.Text = " ";
				Status_EnergyValue.Text = " ";
				StatusDisabled = true;
			}
			else if (summary < 6)
			{
				StatusDisabled = false;
				ProcessStatus();
			}
			else
			{
				labWQ = labWork + compWork;
				compWQ = labHeat;
				StatusDisabled = false;
				ProcessStatusColor(Color.DarkGreen);
                Status_SummaryLabel.Text = MainBox.ProcessLabel();
				Status_WorkLabel.Text = " W =";
				Status_HeatLabel.Text = " Q =";
				// The efficiency is a percentage built from the summed labWQ and compWQ. For
				// example, labWQ −300 and compWQ 1200 give −(−300)/1200·100 = 25.0%. In the other
				// branch, compWQ 300 and labWQ 1200 give 300/1200·100 = 25.0%.
				if (labWQ < 0)
				{
					Status_WorkValue.Text = labWQ.ToString("F0") + "J";
					Status_HeatValue.Text = compWQ.ToString("F0") + "J";
					labWQ = -labWQ / compWQ * 100;
					Status_EnergyLabel.Text = " η =";
					Status_EnergyValue.Text = labWQ.ToString("F1") + "%";
				}
				else
				{
					Status_WorkValue.Text = labWQ.ToString("F0") + "J";
					Status_HeatValue.Text = compWQ.ToString("F0") + "J";
					labWQ = compWQ / labWQ * 100;
					Status_EnergyLabel.Text = " η =";
					Status_EnergyValue.Text = labWQ.ToString("F1") + "%";
				}
			}
		}

		/// <summary>
		/// Colours the process readout by how n relates to MainBox: dark red when n is the selected
		/// process, which is also highlighted in the secondary charts. It is dark blue when n
		/// equals DefinedProcess and black for any other positive n. In every case except the
		/// selected one, the line highlight is cleared.
		/// </summary>
		public void ProcessStatus()
		{
			double	labWork = MainBox.W;
			double	labHeat = MainBox.Q;
			double	labEnergy = labHeat - labWork;

			Color myColor = Color.DarkRed;
            int n = MainBox.ProcessSelection();
			if (n == MainBox.SelectedProcess)				
			{
				myColor = Color.DarkRed;
				SelectChartWindowLine(MainBox.TestCycle, n);
			}
			else if (n == MainBox.DefinedProcess)					
			{
				myColor = Color.DarkBlue;
				SelectChartWindowLine(MainBox.TestCycle, 0);
			}
			else if (n > 0)					
			{
				myColor = Color.Black;
				SelectChartWindowLine(MainBox.TestCycle, 0);
			}
            else
            {
                SelectChartWindowLine(MainBox.TestCycle, 0);
            }

			if (n == 0 || MainChart.ShowStatus == false)					
			{
				Status_SummaryLabel.Text = " ";
				Status_WorkLabel.Text = " ";
				Status_HeatLabel.Text = " ";
				Status_EnergyLabel.Text = " ";
				Status_WorkValue.Text = " ";
				Status_HeatValue.Text = " ";
				Status_EnergyValue.Text = " ";
			}
			else
			{
                // The values shown come from GetProcessState(n). They replace the values read at
                // the start of the method.
                ProcessState ps = MainBox.GetProcessState(n);
				labWork = ps.W; labHeat = ps.Q; labEnergy = ps.U;
				ProcessStatusColor(myColor);
                Status_SummaryLabel.Text = MainBox.ProcessLabel();
				Status_WorkLabel.Text = " W =";
				Status_HeatLabel.Text = " Q =";
				Status_EnergyLabel.Text = " ∆U =";
				Status_WorkValue.Text = labWork.ToString("F0") + "J";
				Status_HeatValue.Text = labHeat.ToString("F0") + "J";
				Status_EnergyValue.Text = labEnergy.ToString("F0") + "J";
			}
		}

        private void toolButtonClear_Click(object sender, EventArgs e)
        {
            // Clearing the cycle also drops the point selection before the full refresh, so no
            // stale point stays highlighted.
            MainBox.ClearCycleData();
            MainBox.SelectedPoint = 0;
            CycleStatus();
            UpdateChartWindow();
            selectedInfo = DisplayInfoWindow();
        }

        private void toolButtonSave_Click(object sender, EventArgs e)
        {
            // Only closed cycles can be saved. An open cycle only gets an error dialog.
            if(MainBox.IsClosed == false)
            {
                MessageBox.Show("   Zapisywane są tylko zamkniete\n   cykle termodynamiczne", "Zapisywanie danych",
                MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // A new dialog is created for each save. It is prefilled with the last chosen file
            // name, which is stored only after the dialog is confirmed.
            SaveFileDialog sd = new SaveFileDialog();

            sd.FileName = SaveFile;
            sd.DefaultExt = "cgd";
            sd.Filter ="Przemiany gazu doskonałego (*.cgd)|*.cgd|Wszystkie pliki (*.*)|*.*";
            sd.FilterIndex = 1;
            sd.RestoreDirectory = true;
            sd.AddExtension = true;

            DialogResult result = sd.ShowDialog();
            if (result == DialogResult.OK)
            {
                SaveFile = sd.FileName;
                MainBox.SaveCycleData(sd.FileName);
            }
            return;
        }

        private void saveFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        private void toolButtonOpen_Click(object sender, EventArgs e)
        {
            OpenFileDialog od = new OpenFileDialog();

            od.FileName = OpenFile;
            od.DefaultExt = "cgd";
            od.Filter ="Przemiany gazu doskonałego (*.cgd)|*.cgd|Wszystkie pliki (*.*)|*.*";
            od.FilterIndex = 1;

            DialogResult result = od.ShowDialog();
            if (result == DialogResult.OK)
            {
                OpenFile = od.FileName;
                // After loading, both the setup and the view settings are pushed to the secondary
                // charts before the side panel is rebuilt.
                MainBox.LoadCycleData(od.FileName);
                CycleStatus();
                ChangeChartWindowSetup(MainBox.TestCycle);
                ChangeChartWindowViewSetup(MainBox.TestCycle);
                selectedInfo = DisplayInfoWindow();
            }
            return;
        }

        private void openFileDialog1_FileOk(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void toolButtonView_Click(object sender, EventArgs e)
        {
            // A changed view is followed by the status strip, the side panel and the view settings
            // of the secondary charts.
            MainBox.ChangeViewSetup();
            CycleStatus();
            selectedInfo = DisplayInfoWindow();
            ChangeChartWindowViewSetup(MainBox.TestCycle);
        }

        private void Status_EnergyLabel_Click(object sender, EventArgs e)
        {

        }

        private void StatusStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

        }

        private void toolStripButton_VT_Click(object sender, EventArgs e)
        {

        }

        private void toolStripButton_pT_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Redraws the cycle in every secondary chart: the pop-outs that are open and both small
        /// charts.
        /// </summary>
        public void UpdateChartWindow()
        {
            if (pT_Chart != null) pT_Chart.UpdateChart(MainBox.TestCycle);
            if (VT_Chart != null) VT_Chart.UpdateChart(MainBox.TestCycle);
            SmallPT.UpdateChart(MainBox.TestCycle);
            SmallVT.UpdateChart(MainBox.TestCycle);

        }

        public void ShowChartWindowPoint(Cycle Test, PointF point)
        {
            if (pT_Chart != null) pT_Chart.ShowPoint(Test, point);
            if (VT_Chart != null) VT_Chart.ShowPoint(Test, point);
            SmallPT.ShowPoint(Test, point);
            SmallVT.ShowPoint(Test, point);
        }

        public void SelectChartWindowPoint(Cycle Test, int select)
        {
            if (pT_Chart != null) pT_Chart.SelectPoint(Test, select);
            if (VT_Chart != null) VT_Chart.SelectPoint(Test, select);
            SmallPT.SelectPoint(Test, select);
            SmallVT.SelectPoint(Test, select);
            
        }

        public void SelectChartWindowLine(Cycle Test, int select)
        {
            if (pT_Chart != null) pT_Chart.SelectLine(Test, select);
            if (VT_Chart != null) VT_Chart.SelectLine(Test, select);
            SmallPT.SelectLine(Test, select);
            SmallVT.SelectLine(Test, select);
        }

        public void ChangeChartWindowSetup(Cycle Test)
        {
            if (pT_Chart != null) pT_Chart.ChangeSetupData(Test);
            if (VT_Chart != null) VT_Chart.ChangeSetupData(Test);
            SmallPT.ChangeSetupData(Test);
            SmallVT.ChangeSetupData(Test);
            
        }

        public void ChangeChartWindowViewSetup(Cycle Test)
        {
            // The small charts take the main chart's static ShowGrid value before applying the
            // view setup. The pop-out windows get no such copy here.
            bool savedShowGrid = MainChart.ShowGrid;
            if (pT_Chart != null) pT_Chart.ChangeViewSetup(Test);
            if (VT_Chart != null) VT_Chart.ChangeViewSetup(Test);
            SmallPT.ShowGrid = savedShowGrid;
            SmallPT.ChangeViewSetup(Test);
            
            SmallVT.ShowGrid = savedShowGrid;
            SmallVT.ChangeViewSetup(Test);
           
        }

        public void CloseChartWindow(DisplayMode dm)
        {
            // Clearing the reference makes the next click on the matching small chart create a new
            // pop-out window.
            if (dm == DisplayMode.VT) VT_Chart = null;
            else if (dm == DisplayMode.pT) pT_Chart = null;
        }

        private void SmallVT_Click(object sender, EventArgs e)
        {
            // The first click creates a pop-out owned by this form and fills it with the current
            // cycle. Later clicks only activate the existing window.
            if (VT_Chart == null)
            {
                VT_Chart = new AuxilaryChart(this, DisplayMode.VT);
                VT_Chart.Show(this);
                VT_Chart.UpdateChart(MainBox.TestCycle);
            }
            else
            {
                VT_Chart.Activate();
            }
        }

        private void SmallPT_Click(object sender, EventArgs e)
        {
            if (pT_Chart == null)
            {
                pT_Chart = new AuxilaryChart(this, DisplayMode.pT);
                pT_Chart.Show(this);
                pT_Chart.UpdateChart(MainBox.TestCycle);
            }
            else
            {
                // Later clicks cycle through BringToFront, Select and Activate. select_focus
                // advances on every click, including the one that creates the window. So click 1
                // creates it, click 2 calls Select, click 3 Activate and click 4 BringToFront.
                if (select_focus == 0) pT_Chart.BringToFront();
                else if (select_focus == 1) pT_Chart.Select();
                else pT_Chart.Activate();
            }
            select_focus = (select_focus+1)%3;
        }
        private int select_focus = 0;

        private void richTextBox1_TextChanged(object sender, EventArgs e)
        {

        }
        //
        // This routine is used to eliminate a problem in commentBox filleds. When
        // the user changes one of the fields in commentBox, an event is activated
        // which tries to update the point information and change information in
        // another fields of commentBox causing another event to be activated too.
        // To avoid this chain of events, value of the sourece field is saved in TestCycle
        // as a PointChangeRequest and then in the timer events this request is
        // executed (timer is selected in the active commentBox only).
        // 
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (MainBox.PointChangeRequest != 0)
            {
                // The request number is read and reset to 0 first. The stored point data is then
                // applied, the process holding that point is reselected, and the full refresh
                // runs.
                int p = MainBox.PointChangeRequest;
                MainBox.PointChangeRequest = 0;
                MainBox.UpdateObject(MainBox.ChangedPointData);
                MainBox.SelectModifiedProcess(p);
                CycleStatus();
                UpdateChartWindow();
                selectedInfo = DisplayInfoWindow();
            }
            // A delete request carries no point number. It removes whichever point is selected at
            // that moment.
            if (MainBox.PointDeleteRequest != 0)
            {
                MainBox.PointDeleteRequest = 0;
                MainBox.RemovePoint(MainBox.SelectedPoint);
                MainBox.SelectedPoint = 0;
                CycleStatus();
                UpdateChartWindow();
                selectedInfo = DisplayInfoWindow();
            }
        }

        private void CycleInfo_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void CycleInfo_SizeChanged(object sender, EventArgs e)
        {
            // Each resize rescales the visible info box, keeping the proportions that SetBoxSize
            // computes.
            ResizeInfoWindow();
        }
	}
}
