/*
 * Fills a fixed grid of labels with a summary of the active thermodynamic cycle: net work, heat
 * taken in and given out, and either efficiency or coefficient of performance. UpdateInfo reads
 * the cycle from Cycle.Active and sums W, Q and U over states 1..PointCount. It stops at the first
 * failed check: zero net work, zero net heat, non-zero ΔU or an invalid process type. Otherwise it
 * sets the cycle type from the sign of net work and rebuilds each label's formula string with
 * subscript point numbers. InitializeComponent builds the 3-column, 14-row table whose placeholder
 * texts UpdateInfo overwrites.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
	public class CycleBox : CommentBox
  {
    public CycleBox()
    {
      InitializeComponent();

			// Read only after InitializeComponent, so these hold the 216x200 designer size rather
			// than the default control size.
			s0 = Size;
			r0 = ClientRectangle;
			s1 = ClientSize;
    }

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

    //------------------------------------------------------------------------
    // Pobranie informacji na temat cyklu termodynamicznego

		private SizeF s0;
		private SizeF s1;
		private Rectangle r0;
		private Rectangle r1;

		/// <summary>
		/// Subscript digits indexed by point number; since i runs from 1, PointCount above 9 would
		/// throw IndexOutOfRangeException.
		/// </summary>
		private string[] idx = { "₀", "₁", "₂", "₃", "₄", "₅", "₆", "₇", "₈", "₉" };

    private Cycle TestCycle;			// Testowany cykl termodynamiczny
    private MainChart MainBox;		//Wskaźnik do obszaru głównego programu
    private PointF point;					//Współrzedne wskazywanego punktu
    private GasState P;						//Stan wskazywanego punktu

    /// <summary>
    /// Shows an error dialog captioned "ProcessInfo()".
    /// </summary>
    private void UpdateInfoError(string text)
    {
      MessageBox.Show(text, "ProcessInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
    }

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.CycleInfo1 = new System.Windows.Forms.Label();
			this.Text_N5 = new System.Windows.Forms.Label();
			this.Info_W1 = new System.Windows.Forms.Label();
			this.Text_N4 = new System.Windows.Forms.Label();
			this.Text_W1 = new System.Windows.Forms.Label();
			this.Text_N3 = new System.Windows.Forms.Label();
			this.Text_N1 = new System.Windows.Forms.Label();
			this.Text_N2 = new System.Windows.Forms.Label();
			this.Text_Q1 = new System.Windows.Forms.Label();
			this.Info_Q2 = new System.Windows.Forms.Label();
			this.Info_N1 = new System.Windows.Forms.Label();
			this.Text_Q2 = new System.Windows.Forms.Label();
			this.Info_Q1 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 3;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 10F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.tableLayoutPanel1.Controls.Add(this.CycleInfo1, 0, 0);
			this.tableLayoutPanel1.Controls.Add(this.Text_N5, 0, 13);
			this.tableLayoutPanel1.Controls.Add(this.Info_W1, 0, 2);
			this.tableLayoutPanel1.Controls.Add(this.Text_N4, 0, 12);
			this.tableLayoutPanel1.Controls.Add(this.Text_W1, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.Text_N3, 0, 11);
			this.tableLayoutPanel1.Controls.Add(this.Text_N1, 2, 9);
			this.tableLayoutPanel1.Controls.Add(this.Text_N2, 0, 10);
			this.tableLayoutPanel1.Controls.Add(this.Text_Q1, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.Info_Q2, 0, 6);
			this.tableLayoutPanel1.Controls.Add(this.Info_N1, 0, 9);
			this.tableLayoutPanel1.Controls.Add(this.Text_Q2, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.Info_Q1, 0, 4);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 14;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 2F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(216, 200);
			this.tableLayoutPanel1.TabIndex = 65;
			// 
			// CycleInfo1
			// 
			this.CycleInfo1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.CycleInfo1, 3);
			this.CycleInfo1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
			this.CycleInfo1.Location = new System.Drawing.Point(3, 0);
			this.CycleInfo1.Name = "CycleInfo1";
			this.CycleInfo1.Size = new System.Drawing.Size(124, 13);
			this.CycleInfo1.TabIndex = 46;
			this.CycleInfo1.Text = "ABCD: cykl prosty - silnik";
			// 
			// Text_N5
			// 
			this.Text_N5.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_N5, 3);
			this.Text_N5.Location = new System.Drawing.Point(3, 185);
			this.Text_N5.Name = "Text_N5";
			this.Text_N5.Size = new System.Drawing.Size(167, 13);
			this.Text_N5.TabIndex = 64;
			this.Text_N5.Text = "dla Tmax=1333K oraz Tmin=423K";
			// 
			// Info_W1
			// 
			this.Info_W1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Info_W1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Info_W1, 3);
			this.Info_W1.Location = new System.Drawing.Point(3, 23);
			this.Info_W1.Name = "Info_W1";
			this.Info_W1.Size = new System.Drawing.Size(165, 13);
			this.Info_W1.TabIndex = 47;
			this.Info_W1.Text = "Praca netto wykonana przez gaz:";
			// 
			// Text_N4
			// 
			this.Text_N4.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_N4, 3);
			this.Text_N4.Location = new System.Drawing.Point(3, 171);
			this.Text_N4.Name = "Text_N4";
			this.Text_N4.Size = new System.Drawing.Size(167, 13);
			this.Text_N4.TabIndex = 63;
			this.Text_N4.Text = "dla Tmax=1333K oraz Tmin=423K";
			// 
			// Text_W1
			// 
			this.Text_W1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Text_W1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_W1, 2);
			this.Text_W1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.Text_W1.Location = new System.Drawing.Point(24, 39);
			this.Text_W1.Name = "Text_W1";
			this.Text_W1.Size = new System.Drawing.Size(151, 13);
			this.Text_W1.TabIndex = 48;
			this.Text_W1.Text = "W = W₁+W₂+W₃+W₄ = 12500J";
			// 
			// Text_N3
			// 
			this.Text_N3.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_N3, 3);
			this.Text_N3.Location = new System.Drawing.Point(3, 157);
			this.Text_N3.Name = "Text_N3";
			this.Text_N3.Size = new System.Drawing.Size(167, 13);
			this.Text_N3.TabIndex = 61;
			this.Text_N3.Text = "dla Tmax=1333K oraz Tmin=423K";
			// 
			// Text_N1
			// 
			this.Text_N1.AutoSize = true;
			this.Text_N1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.Text_N1.Location = new System.Drawing.Point(110, 125);
			this.Text_N1.Name = "Text_N1";
			this.Text_N1.Size = new System.Drawing.Size(81, 13);
			this.Text_N1.TabIndex = 62;
			this.Text_N1.Text = "η = W/Q = 33%";
			// 
			// Text_N2
			// 
			this.Text_N2.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_N2, 3);
			this.Text_N2.Location = new System.Drawing.Point(3, 143);
			this.Text_N2.Name = "Text_N2";
			this.Text_N2.Size = new System.Drawing.Size(171, 13);
			this.Text_N2.TabIndex = 60;
			this.Text_N2.Text = "W cyklu Carnota  η = ΔT/T₀ = 37%";
			// 
			// Text_Q1
			// 
			this.Text_Q1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Text_Q1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_Q1, 2);
			this.Text_Q1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.Text_Q1.Location = new System.Drawing.Point(24, 71);
			this.Text_Q1.Name = "Text_Q1";
			this.Text_Q1.Size = new System.Drawing.Size(102, 13);
			this.Text_Q1.TabIndex = 54;
			this.Text_Q1.Text = "Q = Q₁+Q₂ = 15000J";
			// 
			// Info_Q2
			// 
			this.Info_Q2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Info_Q2.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Info_Q2, 3);
			this.Info_Q2.Location = new System.Drawing.Point(3, 87);
			this.Info_Q2.Name = "Info_Q2";
			this.Info_Q2.Size = new System.Drawing.Size(128, 13);
			this.Info_Q2.TabIndex = 56;
			this.Info_Q2.Text = "Ciepło oddane przez gaz:";
			// 
			// Info_N1
			// 
			this.Info_N1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Info_N1, 2);
			this.Info_N1.Location = new System.Drawing.Point(3, 125);
			this.Info_N1.Name = "Info_N1";
			this.Info_N1.Size = new System.Drawing.Size(91, 13);
			this.Info_N1.TabIndex = 59;
			this.Info_N1.Text = "Sprawność cyklu:";
			// 
			// Text_Q2
			// 
			this.Text_Q2.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Text_Q2.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Text_Q2, 2);
			this.Text_Q2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
			this.Text_Q2.Location = new System.Drawing.Point(24, 103);
			this.Text_Q2.Name = "Text_Q2";
			this.Text_Q2.Size = new System.Drawing.Size(102, 13);
			this.Text_Q2.TabIndex = 57;
			this.Text_Q2.Text = "Q = Q₃+Q₄ = 12000J";
			// 
			// Info_Q1
			// 
			this.Info_Q1.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this.Info_Q1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Info_Q1, 3);
			this.Info_Q1.Location = new System.Drawing.Point(3, 55);
			this.Info_Q1.Name = "Info_Q1";
			this.Info_Q1.Size = new System.Drawing.Size(131, 13);
			this.Info_Q1.TabIndex = 53;
			this.Info_Q1.Text = "Ciepło pobrane przez gaz:";
			// 
			// CycleBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Name = "CycleBox";
			this.Size = new System.Drawing.Size(216, 200);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		private IContainer components;
		private Label CycleInfo1;
		private Label Info_W1;
		private Label Text_W1;
		private Label Text_Q1;
		private Label Info_Q1;
		private Label Text_Q2;
		private Label Info_Q2;
		private Label Text_N3;
		private Label Text_N2;
		private Label Info_N1;
		private Label Text_N1;
		private Label Text_N4;
		private Label Text_N5;
		private TableLayoutPanel tableLayoutPanel1;

    /// <summary>
    /// Must run after Cycle.Active holds a cycle with State[1..PointCount] filled; State[0] is
    /// never read.
    /// </summary>
    public void UpdateInfo()
    {
      // Pobranie kopii  wskaźnika do testowanego cyklu
      TestCycle = Cycle.Active;

      // Pobranie kopii wskaźnika na obszar rysowania
      MainBox = Cycle.Display;

      // Inicjalizacja parametrów termodynamicznych
      int i = 0;								// Petle , i+1 to indeks punktu
      double Wgained = 0;				// praca netto wykonana przez gaz
      double Wneeded = 0;				// praca netto pobrana przez gaz
      double Wdone = 0;					// praca oddana przez gaz
      double Qtake = 0;					// Ilość ciepła pobranego przez gaz
      double Qcharge = 0;				// Ilość ciepła pobranego przez cały obieg
      double Qcool = 0;					// Ilość ciepła oddanego przez cały obieg
      double DeltaU = 0;				// Wewnętrzna praca obiegu
      double Tmax = 0;					// temperatura grzejnika
      // Starts at the range limit and only decreases, while Tmax starts at 0 and only increases,
      // so any state temperature replaces them.
      double Tmin = Cycle.TemperatureRange;	// temperatura chłodnicy
      string Olist = "W = ";		// lista wykonanej pracy Oneeded
      string Glist = "W = ";		// lista pobranej pracy Ogained
      string Tlist = "Q = ";		// lista pobranego ciepła Otake
      string Klist = "Qₒ = ";		// lista oddanego ciepła Ogive
      int Ocount = 0;						// liczba elementów Oneeded
      int Gcount = 0;						// liczba elementów Ogained
      int Tcount = 0;						// liczba elementów Otake
      int Kcount = 0;						// liczba elementów Ogive
      ProcessType process = ProcessType.Undefined;	// Ruszamy od procesu nr 0

      // Obliczenie całkowitej pracy wykonanej przez gaz
      for (i = 1; i <= TestCycle.PointCount; i++) {
        Wgained += TestCycle.State[i].W;
        Qcharge += TestCycle.State[i].Q;
        DeltaU += TestCycle.State[i].U;

        // Poszukiwanie temperatur grzejnikai chłodnicy
        if (TestCycle.State[i].T > Tmax)
          Tmax = TestCycle.State[i].T;
        if (TestCycle.State[i].T < Tmin)
          Tmin = TestCycle.State[i].T;
      }

      // Sprawdzenie czy nie wystąpił warunek przerwania
      if (Math.Abs(Wgained) < 0.100) {
        // Each early return leaves every label showing its previous text; 0.100 is the tolerance
        // used for all zero tests.
        MessageBox.Show("Total cycle W = 0", "CycleInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      if (Math.Abs(Qcharge) < 0.100) {
        MessageBox.Show("Total cycle Q = 0", "CycleInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }
      if (Math.Abs(DeltaU) > 0.100) {
        // For a closed cycle the internal energy changes must cancel, so a larger sum means
        // inconsistent states.
        MessageBox.Show("Closed cycle ΔU != 0", "CycleInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
        return;
      }

      // Ustalenie wstępnej informacji o charakterze cyklu
      if (Wgained > 0.000) {
        // Positive net W means net work done on the gas, so the cycle is labelled a refrigerator;
        // zero or negative net W is labelled an engine.
        if (TestCycle.PointCount == 3)
        {
          CycleInfo1.Text = "ABCA: cykl odwrócony - lodówka";
        }
        else
        {
          CycleInfo1.Text = "ABCDA: cykl odwrócony - lodówka";
        }
        CycleInfo1.ForeColor = Color.DarkMagenta;
      }
      else {
				if (TestCycle.PointCount == 3)
				{
					CycleInfo1.Text = "ABCA: cykl prosty - silnik";
				}
				else
				{
					CycleInfo1.Text = "ABCDA: cykl prosty - silnik";
				}
				CycleInfo1.ForeColor = Color.DarkGreen;
				Info_N1.Text = "Sprawność cyklu:";
      }

      // Obliczenie całkowitej ilości ciepła pobranego/oddanego przez gaz
      for (i = 1; i <= TestCycle.PointCount; i++) {
        process = TestCycle.State[i].process;
        // This return happens after CycleInfo1 has already been updated, so only the heading
        // changes.
        if (process <= 0 || process > ProcessType.ConstT) {
          MessageBox.Show("Invalid process " + i + " type", "CycleInfo()", MessageBoxButtons.OK, MessageBoxIcon.Error);
          return;
        }

        // Oznaczenia pracy wykonanej w poszczególnych procesach
        if (TestCycle.State[i].W > 0.100) {
          // Works with |W| at or below 0.100 are left out of every list, e.g. a constant-volume
          // step.
          Olist = Olist + "-|W" + idx[i] + "|";
          if (Ocount == 0) {
            Glist = Glist + "W" + idx[i];
          }
          else {
            Glist = Glist + "+W" + idx[i];
          }
          Wneeded += TestCycle.State[i].W;
          Gcount++;
          Ocount++;
        }
        else if (TestCycle.State[i].W < -0.100) {
          // Gcount is also incremented for positive works, so the "+" is omitted only when no
          // earlier process had non-negligible work.
          if (Gcount == 0) {
            Olist = Olist + "|W" + idx[i] + "|";
          }
          else {
            Olist = Olist + "+|W" + idx[i] + "|";
          }
          Wdone -= TestCycle.State[i].W;
          Gcount++;
        }

        // Oznaczenia ciepła  pobranego/oddanego w poszczególnych procesach
        if (TestCycle.State[i].Q > 0.100) {
          // Heat is split by sign: positive Q goes to Qtake and the absorbed list, negative Q is
          // added as a magnitude to Qcool.
          if (Tcount == 0) {
            Tlist = Tlist + "Q" + idx[i];
          }
          else {
            Tlist = Tlist + "+Q" + idx[i];
          }
          Qtake += TestCycle.State[i].Q;
          Tcount++;
        }
        else if (TestCycle.State[i].Q < -0.100) {
          if (Kcount == 0) {
            Klist = Klist + "|Q" + idx[i] + "|";
          }
          else {
            Klist = Klist + "+|Q" + idx[i] + "|";
          }
          Qcool -= TestCycle.State[i].Q;
          Kcount++;
        }
      }
      // The engine total is printed as -Wgained, e.g. Wgained = -3000 gives "= 3000J".
      Olist = Olist + " = " + (-Wgained).ToString("F0") + "J";
      Glist = Glist + " = " + Wneeded.ToString("F0") + "J";
      Tlist = Tlist + " = " + Qtake.ToString("F0") + "J";
      Klist = Klist + " = " + Qcool.ToString("F0") + "J";

      // Aktualizacja etykiet informacyjnych
      if (Wgained < -0.100) {
        Info_W1.Text = "Praca netto wykonana prza gaz:";
        Text_W1.Text = Olist;
        Info_N1.Text = "Sprawność cyklu:";
        // Example: Wgained = -3000 and Qtake = 15000 give 100·3000/15000 = "20.0%".
        Text_N1.Text = "η = W/Q = " + (-100.0 * Wgained / Qtake).ToString("F1") + "%";
        Text_N2.Text = "Maksymalna sprawność uzyskiwana jest";
        // Example: Tmax = 1333 and Tmin = 423 give 100·910/1333 ≈ "68.3%".
        Text_N3.Text = "w cyklu Carnota:  η = ΔT/T₀ = " + (100.0 * (Tmax - Tmin) / Tmax).ToString("F1") + "%";
        Text_N4.Text = "dla temperatury grzejnika T₀=" + Tmax.ToString("F0") + "K";
        Text_N5.Text = "i temperatury chłodnicy T=" + Tmin.ToString("F0") + "K";
      }
      else if (Wgained > 0.100) {
        Info_W1.Text = "Praca pobrana prza gaz:";
        Text_W1.Text = Glist;
        Info_N1.Text = "Efektywność cyklu:";
        // Ratio of heat taken in to work supplied, e.g. Qtake = 6000 and Wgained = 2000 give
        // "300.0%", so values above 100% are expected.
        Text_N1.Text = "η = Q/W = " + (100.0 * Qtake / Wgained).ToString("F1") + "%";
        Text_N2.Text = "Tak zdefiniowana efektywność oznacza";
        Text_N3.Text = "stosunek ilości ciepła przeniesionego";
        Text_N4.Text = "z obszaru chłodniejszego do cieplejszego";
        Text_N5.Text = "do pracy wykorzystanej w tym procesie";
      }
      else {
        Text_N1.Text = "η = 0.0% (W=0J)";
        Text_N2.Text = "NIe można obliczyć sprawności cyklu";
      }
      // The heat lists are written for both cycle kinds, after the work and efficiency labels.
      Text_Q1.Text = Tlist;
      Text_Q2.Text = Klist;
    }
  }
}
