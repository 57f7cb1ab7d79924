// ProcessBox.cs: Control informacji o przemianie, dodatki do klasy CommentBox
//
using System;
using System.Windows.Forms;

using System.Drawing;

namespace GraphTest
{
    public partial class ProcessBox : CommentBox
    {
        /// <summary>
        /// Reference size for font scaling. SelectFont divides the current size by this. While its
        /// Height stays 0, as it starts out, the ratio stays 1 and the font keeps FontSize.
        /// </summary>
        private SizeF defaultSize = new System.Drawing.Size();
        /// <summary>
        /// Base font size in points at the reference size. SelectFont multiplies it by the height
        /// ratio.
        /// </summary>
        private double fontSize = 8.25;
        /// <summary>
        /// Cycle whose states UpdateProcessInfo reads. It is refreshed from Cycle.Active on every
        /// call, so it always reflects the active cycle at that moment.
        /// </summary>
        private Cycle TestCycle;
        private MainChart MainBox;
        private PointF point;
        private GasState P;
        private ProcessType process;
        private int index;
        /// <summary>
        /// Re-entry guard. It is set while SelectFont assigns a new Font, so any call that arrives
        /// during that assignment returns at once instead of recursing.
        /// </summary>
        private bool ChangingFont = false;
        /// <summary>
        /// Results of the last UpdateProcessInfo call. Each delta is end state minus start state, W
        /// is work done on the gas, and Cx is the molar heat capacity.
        /// </summary>
        private double deltaT, deltaV, deltaP, deltaU, W, Q, Cx;
        private ProcessType processType;

        public ProcessBox()
        {
            InitializeComponent();
        }

        public SizeF DefaultSize
        {
            get
            {
                return defaultSize;
            }
            set
            {
                defaultSize = value;
            }
        }

        public double FontSize
        {
            get
            {
                return fontSize;
            }
            set
            {
                fontSize = value;
            }
        }

        /// <summary>
        /// Recolours only the work, internal-energy and heat labels and their values to Color.Blue.
        /// The ∆T and ∆V rows keep their designer colour.
        /// </summary>
        public void ChangeColors()
        {
            ValueW.ForeColor = Color.Blue;
            ValueU.ForeColor = Color.Blue;
            ValueQ.ForeColor = Color.Blue;
            LabelW.ForeColor = Color.Blue;
            LabelU.ForeColor = Color.Blue;
            LabelQ.ForeColor = Color.Blue;
        }

        /// <summary>
        /// Public entry point for rescaling the font. It is skipped while a rescale is already
        /// running.
        /// </summary>
        public void ChangeFont()
        {
            if (ChangingFont)
                return;

            SelectFont();
        }

        /// <summary>
        /// Scales the font by the ratio of the current height to DefaultSize.Height. For example,
        /// with a default of 216×200 and a current size of 324×300, the ratio is 1.5 and the font
        /// becomes 8.25 × 1.5 = 12.375. Only the height ratio reaches the font.
        /// </summary>
        private void SelectFont()
        {
            if (ChangingFont)
                return;

            ChangingFont = true;

            SizeF s = this.Size;

            SizeF ratio = new System.Drawing.SizeF(1.0f, 1.0f);

            if (defaultSize.Height > 0)
            {
                ratio.Width = s.Width / defaultSize.Width;
                ratio.Height = s.Height / defaultSize.Height;
            }

            this.Font = new Font(this.Font.Name, (float)(FontSize * ratio.Height));

            ChangingFont = false;
        }

        private void ProcessBox_ClientSizeChanged(object sender, EventArgs e)
        {
        }

        private void ProcessBox_Resize(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Shows the text in an error box with the same caption that UpdateProcessInfo uses. The
        /// caller carries on afterwards.
        /// </summary>
        private void UpdateInfoError(String text)
        {
            MessageBox.Show(text, "ProcessInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        /// <summary>
        /// Fills every label for the process that starts at state select and ends at that state's
        /// next state. States are numbered from 1, and the letter labels map 1 to A. The select
        /// value itself is not range-checked before it indexes State and indexes.
        /// </summary>
        public void UpdateProcessInfo(int select)
        {
            TestCycle = Cycle.Active;
            MainBox = Cycle.Display;
            int next = 0;
            
            // Subscript digits, indexed by state number, so select 2 yields labels such as "∆T₂ =
            // ". A select above 9 would run past this array.
            string[] indexes = {
                                "\x2080",
                                "\x2081",
                                "\x2082",
                                "\x2083",
                                "\x2084",
                                "\x2085",
                                "\x2086",
                                "\x2087",
                                "\x2088",
                                "\x2089",
                                };
            string label;

            processType = TestCycle.State[select].process;

            // Rejects process types outside the range ConstV through ConstT and returns, leaving
            // every label unchanged.
            if (processType < ProcessType.ConstV ||
                processType > ProcessType.ConstT)
            {
                MessageBox.Show("Invalid process type", "ProcessInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            next = TestCycle.State[select].next;

            // The end state must lie between 1 and 4. Otherwise two message boxes appear and the
            // labels keep their previous contents.
            if (next > 4 || next < 1)
            {
                MessageBox.Show("Invalid process endpoint", "ProcessInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
                UpdateInfoError(@"deltaV != 0, W == 0");
                return;
            }

            LabelT.Text = @"∆T" + indexes[select] + @" = ";
            LabelU.Text = @"∆U" + indexes[select] + @" = ";
            LabelV.Text = @"∆V" + indexes[select] + @" = ";
            LabelW.Text = @"W" + indexes[select] + @" = ";
            LabelQ.Text = @"Q" + indexes[select] + @" = ∆U" + indexes[select] + @" − W" + indexes[select] + @" = ";

            deltaT = TestCycle.State[next].T - TestCycle.State[select].T;
            deltaV = TestCycle.State[next].V - TestCycle.State[select].V;
            deltaP = TestCycle.State[next].p - TestCycle.State[select].p;

            ValueT.Text = Cycle.TemperatureToText(deltaT);
            ValueV.Text = Cycle.VolumeToText(deltaV);

            // W starts at zero so that ConstV, which has no work term below, reports no work.
            W = 0;
            // Builds the process prefix from state letters, for example select 1 and next 2 give
            // "A→B: ".
            label = new String((char)('A' + select - 1), 1)
                 + @"→" + new String((char)('A' + next - 1), 1)
                 + @": ";

            switch (processType)
            {
                case ProcessType.ConstP:
                    // Isobaric work on the gas is −p·∆V. For instance, ∆V = −2 at p = 50 gives W =
                    // 100, which is positive because the gas is compressed.
                    W = -deltaV * TestCycle.State[select].p;
                    
                    break;
                case ProcessType.ConstT:
                    // Isothermal work is −nRT·ln(V_end/V_start). Expansion makes the logarithm
                    // positive, so W comes out negative.
                    W = -Cycle.GasQuantity * Cycle.R * TestCycle.State[select].T;
                    W *= Math.Log(TestCycle.State[next].V / TestCycle.State[select].V);
                    break;
                case ProcessType.ConstQ:
                    // Adiabatic work is −pV/(1−γ)·((V_start/V_end)^(γ−1) − 1), using the start
                    // state. When Gamma exceeds 1, compression (V_start > V_end) gives a positive
                    // W.
                    W = (-TestCycle.State[select].p * TestCycle.State[select].V) / (1.0 - Cycle.Gamma);
                    W *= Math.Pow(TestCycle.State[select].V / TestCycle.State[next].V, Cycle.Gamma - 1.0) - 1;
                    break;
                case ProcessType.ConstV:
                    break;
            }

            // Values below 10 in magnitude keep one decimal, for example 3.46 shows as "3.5 J".
            // Larger values are rounded to whole numbers, for example 1234.6 shows as "1235 J".
            if (Math.Abs(W) < 10.0)
                ValueW.Text = W.ToString(@"F1") + @" J";
            else
                ValueW.Text = W.ToString(@"F0") + @" J";

            // The change in internal energy is n·Cv·∆T, so it takes the sign of ∆T.
            deltaU = deltaT * Cycle.Cv * Cycle.GasQuantity;
            if (Math.Abs(deltaU) < 10.0)
                ValueU.Text = deltaU.ToString(@"F1") + @" J";
            else
                ValueU.Text = deltaU.ToString(@"F0") + @" J";
                
            // First law with W as work done on the gas: the heat supplied equals ∆U minus W.
            Q = deltaU - W;
            if (Math.Abs(Q) < 10.0)
                ValueQ.Text = Q.ToString(@"F1") + @" J";
            else
                ValueQ.Text = Q.ToString(@"F0") + @" J";

            // Cx stays 0 when ∆T is exactly zero, which avoids a division by zero. The absolute
            // value makes cooling positive too, so Q = −500 with ∆T = −20 and n = 1 gives 25.
            Cx = 0;
            if (deltaT != 0)
                Cx = Math.Abs(Q / deltaT / Cycle.GasQuantity);

            // The isobaric and isochoric wording depends on the sign of ∆T, and the isothermal and
            // adiabatic wording on the sign of ∆V. A zero delta counts as cooling or compression.
            switch (processType)
            {
                case ProcessType.ConstP:
                    if (deltaT > 0)
                        ProcessLabel.Text = label + @"ogrzewanie izobaryczne";
                    else
                        ProcessLabel.Text = label + @"oziębianie izobaryczne";
                    break;
                case ProcessType.ConstT:
                    if (deltaV > 0)
                        ProcessLabel.Text = label + @"rozprężanie izotermiczne";
                    else
                        ProcessLabel.Text = label + @"sprężanie izotermiczne";
                    break;
                case ProcessType.ConstQ:
                    if (deltaV > 0)
                        ProcessLabel.Text = label + @"rozprężanie adiabatyczne";
                    else
                        ProcessLabel.Text = label + @"sprężanie adiabatyczne";
                    break;
                case ProcessType.ConstV:
                    if (deltaT > 0)
                        ProcessLabel.Text = label + @"ogrzewanie izochoryczne";
                    else
                        ProcessLabel.Text = label + @"oziębianie izochoryczne";
                    break;
                default:
                    ProcessLabel.Text = label + @"?????";
                    break;
            }

            // A change of 0.1 or more in ∆T counts as a rise or fall. Smaller changes run through
            // finer tests: below 0.0001 is no change, then ∆U under 0.001, then ∆T under 0.001,
            // and otherwise ∆U is shown to three decimals.
            if (deltaT >= 0.1)
                CommentU.Text = @"Energia wewnętrzna gazu wzrosła";
            else if (deltaT <= -0.1)
                CommentU.Text = @"Energia wewnętrzna gazu zmalała";
            else if (Math.Abs(deltaT) < 0.0001)
                CommentU.Text = @"Energia wewnętrzna nie zmienia się";
            else if (Math.Abs(deltaU) < 0.001)
                CommentU.Text = @"Bez zmian energii wewnętrznej (∆U<1mJ)";
            else if (Math.Abs(deltaT) < 0.001)
                CommentU.Text = @"Bez zmian energii wewnętrznej (∆T<1mK)";
            else
                CommentU.Text = @"Bez zmian energii wewnętrznej (" + deltaU.ToString(@"F3") + @")";

            // W within ±0.1 of zero counts as no work. When the sign of W disagrees with ∆V an
            // error box appears, but the comment text is still set by the sign of W.
            if (W > 0.1)
            {
                if (deltaV > 0)
                    UpdateInfoError(@"deltaV > 0, W > 0");
                CommentW1.Text = @"∆V < 0,  W > 0,  otoczenie wykonało";
                CommentW2.Text = @"pracę przy sprężaniu gazu";
            }
            else if (W < -0.1)
            {
                if (deltaV < 0)
                    UpdateInfoError(@"deltaV < 0, W < 0");
                CommentW1.Text = @"∆V > 0,  W < 0,  gaz rozprężając się";
                CommentW2.Text = @"wykonał prace na rzecz otoczenia";
            }
            else if (Math.Abs(W) < 0.001)
            {
                if (deltaV != 0)
                    UpdateInfoError(@"deltaV != 0, W < 0");
                CommentW1.Text = @"Nie nastąpiła zmiana objętości gazu,";
                CommentW2.Text = @"gaz nie wykonał pracy mechanicznej";
            }
            else
            {
                CommentW1.Text = @"Bez zmian objętości gazu (∆V~0),";
                CommentW2.Text = @"gaz nie wykonał pracy mechanicznej";
            }

            // The isochoric and isobaric cases show the computed Cx and pick the diatomic text
            // when Cycle.GasModel is 2, otherwise the monatomic text. The other two cases clear
            // the second comment line.
            switch (processType)
            {
                case ProcessType.ConstV:
                    LabelC.Text = @"Cv = Q/(n•∆T) = " + Cx.ToString(@"F2") + @" J/mol•K";
                    if (Cycle.GasModel == 2)
                    {
                        CommentC1.Text = @"= 5/2•R w przemianie izochorycznej";
                        CommentC2.Text = @"dla gazu doskonałego dwuatomowego";
                    }
                    else
                    {
                        CommentC1.Text = @"= 3/2•R w przemianie izochorycznej";
                        CommentC2.Text = @"dla gazu doskonałego jednoatomowego";
                    }
                    break;
                case ProcessType.ConstT:
                    LabelC.Text = @"Temperatura nie zmienia się, nie ";
                    CommentC1.Text = @"można wyznaczać ciepła właściwego";
                    CommentC2.Text = @"";
                    break;
                case ProcessType.ConstQ:
                    LabelC.Text = @"Nie wystepuje wymiana ciepła";
                    CommentC1.Text = @"ciepło właściwe nie jest określone";
                    CommentC2.Text = @"";
                    break;
                case ProcessType.ConstP:
                    LabelC.Text = @"Cp = Q/(n•∆T) = " + Cx.ToString(@"F2") + @" J/mol•K";
                    if (Cycle.GasModel == 2)
                    {
                        CommentC1.Text = @"= 7/2•R w przemianie izobarycznej";
                        CommentC2.Text = @"dla gazu doskonałego dwuatomowego";
                    }
                    else
                    {
                        CommentC1.Text = @"= 5/2•R w przemianie izobarycznej";
                        CommentC2.Text = @"dla gazu doskonałego jednoatomowego";
                    }
                    break;
            }
        }
    }
}
