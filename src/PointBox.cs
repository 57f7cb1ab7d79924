/*
 * A WinForms dialog for viewing and editing one point of the active cycle. The constructor takes
 * Cycle.Active and Cycle.Display and calls UpdatePointBox, which works out the process type from
 * the point's neighbours, sets box limits and enabled states, then calls SetValues to fill the
 * boxes and derive temperature and energy. The three ValueChanged handlers move the working point
 * along the current process curve and clamp it into range. They then call SetValues under the
 * ChangingValues guard and send a preview to MainBox.ShadowPoint. Accept and Remove pass their
 * requests to MainBox through its fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
	public partial class PointBox : CommentBox
	{
		/// <summary>
		/// 1-based index into TestCycle.State; the point's letter comes from it (1 gives 'A'), and
		/// the constructor stops early when it is 0.
		/// </summary>
		public int Select;
		public Cycle TestCycle;

		private MainChart MainBox;

		#region Variables
		/// <summary>
		/// Working copy of the point in base units: X is volume, Y is pressure; the boxes show
		/// these multiplied by Cycle.VolumeScale and Cycle.PressureScale.
		/// </summary>
		PointF point;
		/// <summary>
		/// Reference state for curve calculations, taken from the point in UpdatePointBox and reset
		/// whenever an edit fixes the process type.
		/// </summary>
		GasState P;
		ProcessType process;
		bool enableTemperatureBox;
		/// <summary>
		/// When one of these flags is true, the matching ValueChanged handler clears it and returns
		/// without acting, which swallows one programmatic assignment.
		/// </summary>
		bool temperatureChanged = false;
		bool pressureChanged = false;
		bool volumeChanged = false;

		/// <summary>
		/// Lower limits in base units, ten times the precision, matching the boxes' Minimum divided
		/// by the scale.
		/// </summary>
		double Vmin;
		double Pmin;
		double Tmin;

		/// <summary>
		/// Last values SetValues wrote; handlers compare new input with them to detect a jump of
		/// more than about two increments.
		/// </summary>
		double savedV;
		double savedP;
		double savedT;

		/// <summary>
		/// One box increment converted to base units.
		/// </summary>
		double deltaV;
		double deltaP;

		/// <summary>
		/// Re-entrancy guard: SetValues runs only while this is true, and callers set it around the
		/// call. Box assignments inside SetValues therefore cannot start a nested SetValues from
		/// their handlers.
		/// </summary>
		bool ChangingValues = false;
		#endregion

		/// <summary>
		/// Recalculates values if changes were made in the temperature box
		/// </summary>
		public void SetValues()
		{
			if (ChangingValues == false)
				return;

			double newT;

			// Converted to display units. A value at most 0.01% above Maximum is pulled to 99.99%
			// of it with a notice, e.g. Maximum 10 and v 10.0005 become 9.999; anything else out
			// of range aborts.
			decimal v = (Decimal)(point.X * Cycle.VolumeScale);
			decimal p = (Decimal)(point.Y * Cycle.PressureScale);

			if (v > VolumeBox.Maximum || v < VolumeBox.Minimum)
			{
				if (v > VolumeBox.Maximum && v < VolumeBox.Maximum * 1.0001M)
				{
					double radjust = 0.9999 * (Double)VolumeBox.Maximum;

					MessageBox.Show("Korekcja: V=" + (1000*v).ToString("F2") + "dm³\nna: V=" + (1000 * radjust).ToString("F2") + "dm³", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);

					v = (Decimal)radjust;
				}
				else
				{
					MessageBox.Show("Błąd: V=" + v.ToString("F2") + "dm³", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// Same tolerance rule for pressure as for volume above.
			if (p > PressureBox.Maximum || p < PressureBox.Minimum)
			{
				if (p > PressureBox.Maximum && p < PressureBox.Maximum * 1.0001M)
				{
					double radjust = 0.9999 * (Double)PressureBox.Maximum;

					MessageBox.Show("Korekcja: p=" + p.ToString("F2") + "Pa\nna: p=" + radjust.ToString("F2") + "Pa", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);

					p = (Decimal)radjust;
				}
				else
				{
					MessageBox.Show("Błąd: p=" + p.ToString() + "Pa", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			// These assignments can raise the ValueChanged handlers; ChangingValues is true here,
			// so they do not re-enter SetValues.
			VolumeBox.Value = v;
			PressureBox.Value = p;

			savedV = point.X;
			savedP = point.Y;

			deltaV = (Double)VolumeBox.Increment / Cycle.VolumeScale;
			deltaP = (Double)PressureBox.Increment / Cycle.PressureScale;

			// Read back from the boxes so the point matches the possibly corrected values they now
			// hold.
			point.X = (Single)((Double)VolumeBox.Value / Cycle.VolumeScale);
			point.Y = (Single)((Double)PressureBox.Value / Cycle.PressureScale);

			newT = GasState.Temperature((double)point.Y, (double)point.X);

			// A temperature at most 0.01% above the range is fixed by shrinking what the process
			// does not hold. Pressure drops 0.01% for ConstV and volume for ConstP; otherwise both
			// drop 0.005%. Zero, negative or larger excesses abort.
			if (newT > Cycle.TemperatureRange || newT <= 0)
			{
				double quotient = ((double)newT) / Cycle.TemperatureRange;

				if (quotient >= 1 && quotient < 1.0001)
				{
					if (process == ProcessType.ConstV)
					{
						PressureBox.Value = p * 0.9999M;
					}
					else
					if (process == ProcessType.ConstP)
					{
						VolumeBox.Value = v * 0.9999M;
					}
					else
					{
						PressureBox.Value = p * 0.99995M;
						VolumeBox.Value = v * 0.99995M;
					}

					savedV = point.X = (Single)((Double)VolumeBox.Value / Cycle.VolumeScale);
					savedP = point.Y = (Single)((Double)PressureBox.Value / Cycle.PressureScale);

					newT = GasState.Temperature((double)point.Y, (double)point.X);
				}
				else
				{
					MessageBox.Show("Błąd: T=" + newT.ToString("F2") + "K", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

			if ((Decimal)newT < TemperatureBox.Minimum)
			{
				MessageBox.Show("Błąd: T=" + newT.ToString("F0") + "K", "SetValues()", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			// The flag is set before the assignment so the handler raised by it returns
			// immediately instead of moving the point.
			if (TemperatureBox.Value != (Decimal)newT)
			{
				temperatureChanged = true;
				TemperatureBox.Value = (Decimal)newT;
				savedT = newT;
			}
			else
			{
				savedT = newT;
			}

			// Clears the flag if no handler consumed it, so the next user edit is not swallowed.
			if (temperatureChanged)
				if (TemperatureBox.Value == (Decimal)newT)
					temperatureChanged = false;

			// Energy is T·Cv·GasQuantity rounded to a whole number; above 1000 it is rounded to
			// the nearest ten, e.g. 12345 gives floor(1235)·10 = 12350.
			double energyValue = (Int32)((Double)TemperatureBox.Value * Cycle.Cv * Cycle.GasQuantity + 0.5);
			if (energyValue > 1000)
			{
				energyValue = Math.Floor((energyValue + 5) / 10);
				energyValue *= 10;
			}
			EnergyValue.Text = energyValue.ToString() + " J";
		}

		/// <summary>
		/// A select of 0 keeps the current Select.
		/// </summary>
		public void UpdatePointBox(int select = 0)
		{
			int prev = 0;
			int next = 0;

			if (select != 0)
			{
				Select = select;
			}

			point = TestCycle.State[Select].Point;

			prev = TestCycle.State[Select].prev;
			next = TestCycle.State[Select].next;

			// With only a predecessor, the process is taken from the segment keyed by prev; with
			// only a successor, from the one keyed by Select. With both it is Defined; with
			// neither, Undefined.
			if (prev > 0 && next <= 0)
			{
				process = MainBox.ProcessIsoline(prev, true);
			}
			else
				if (prev <= 0 && next > 0)
				{
					process = MainBox.ProcessIsoline(Select, true);
				}
				else
					if (prev > 0 && next > 0)
					{
						process = ProcessType.Defined;
					}
					else
					{
						process = ProcessType.Undefined;
					}

			// Letter from index: Select 1 gives 'A', 2 gives 'B'.
			string header = "doskonałego w punkcie " + (new string((Char)(65 + Select - 1), 1));

			label2.Text = header;

			enableTemperatureBox = true;

			label3.ForeColor = label2.ForeColor;

			switch (process)
			{
				case ProcessType.ConstP:
					label3.Text = "(przemiana izobaryczna)";
					break;
				case ProcessType.ConstT:
					label3.Text = "(przemiana izotermiczna)";
					enableTemperatureBox = false;
					break;
				case ProcessType.ConstQ:
					label3.Text = "(przemiana adiabatyczna)";
					enableTemperatureBox = false;
					break;
				case ProcessType.ConstV:
					label3.Text = "(przemiana izochoryczna)";
					break;
				case ProcessType.Defined:
					label3.Text = "";
					break;
				default:
					label3.Text = "";
					break;
			}

			// Snapshot of the point's state, used as the origin of every curve the handlers
			// follow.
			P = new GasState((Double)point.Y, (Double)point.X);

			VolumeUnit.Text = "[" + Cycle.VolumeUnitName + "]";
			PressureUnit.Text = "[" + Cycle.PressureUnitName + "]";

			// Both boxes start disabled; only the editable branch below turns them back on.
			VolumeBox.Enabled = false;
			PressureBox.Enabled = false;

			if (Cycle.VolumeUnit == VolumeUnits.m3)
				VolumeBox.DecimalPlaces = 4;

			// Limits in display units, with the minimum at ten times the precision.
			VolumeBox.Maximum = (Decimal)(Cycle.VolumeRange * Cycle.VolumeScale);
			VolumeBox.Increment = (Decimal)(Cycle.VolumePrecision * Cycle.VolumeScale);
			VolumeBox.Minimum = (Decimal)(10 * Cycle.VolumePrecision * Cycle.VolumeScale);
			Vmin = 10 * Cycle.VolumePrecision;

			if (Cycle.PressureUnit == PressureUnits.Pa)
				PressureBox.DecimalPlaces = 0;
			else
				if (Cycle.PressureUnit == PressureUnits.kPa)
					PressureBox.DecimalPlaces = 0;
				else
					if (Cycle.PressureUnit == PressureUnits.MPa)
						PressureBox.DecimalPlaces = 3;
					else
						PressureBox.DecimalPlaces = 2;

			PressureBox.Maximum = (Decimal)(Cycle.PressureRange * Cycle.PressureScale);
			PressureBox.Increment = (Decimal)(Cycle.PressurePrecision * Cycle.PressureScale);
			PressureBox.Minimum = (Decimal)(10 * Cycle.PressurePrecision * Cycle.PressureScale);
			Pmin = 10 * Cycle.PressurePrecision;

			TemperatureBox.Maximum = (Decimal)Cycle.TemperatureRange;
			TemperatureBox.Increment = 10.0M;
			TemperatureBox.Minimum = 0.0M;

			// Parsed as (Select != 1 && next != 0) || Closed != 0. A closed cycle, or an inner
			// point that has a successor, is locked: no box, no removal.
			if (Select != 1 && next != 0 || TestCycle.Closed != 0)
			{
				VolumeBox.Enabled = false;
				PressureBox.Enabled = false;
				Remove.Enabled = false;
				enableTemperatureBox = false;

			}
			else
			{
				// The first point may not be removed once another point follows it.
				if ((Select == 1) && (next != 0))
				{
					Remove.Enabled = false;
				}
				else
				{
					Remove.Enabled = true;
				}

				// The quantity the process holds constant keeps its box disabled.
				if (process != ProcessType.ConstV)
				{
					VolumeBox.Enabled = true;
				}

				if (process != ProcessType.ConstP)
				{
					PressureBox.Enabled = true;
				}

				if (process != ProcessType.ConstQ && process != ProcessType.ConstT)
				{
					enableTemperatureBox = true;
				}

			}

			if (enableTemperatureBox)
			{
				TemperatureBox.Enabled = true;
			}
			else
			{
				TemperatureBox.Enabled = false;
			}


			// SetValues was causing the ValueChanged event firing many times
			//
			if (ChangingValues == false)
			{
				ChangingValues = true;
				SetValues();
				ChangingValues = false;
			}

		}

		/// <summary>
		/// Creates a pointbox window and fills it with the values
		/// </summary>
		public PointBox()
		{
			// A Select of 0 means no point is chosen; the dialog then shows an error and leaves
			// the boxes unconfigured.
			InitializeComponent();

			TestCycle = Cycle.Active;

			MainBox = Cycle.Display;

			Select = MainBox.SelectedPoint;

			if (Select == 0)
			{
				MessageBox.Show("Select == 0", "PointInfoBox()", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			UpdatePointBox(0);
		}

		#region ValueChanged events

		private void VolumeBox_ValueChanged(object sender, EventArgs e)
		{
			if (volumeChanged)
			{
				volumeChanged = false;
				return;
			}

			if (VolumeBox.Enabled == false)
				return;

			// Ignores events whose value already equals the point, such as those raised by
			// SetValues' own assignments.
			if (point.X == (Single)((Double)VolumeBox.Value / Cycle.VolumeScale))
				return;

			Accept.Enabled = true;

			point.X = (Single)((Double)VolumeBox.Value / Cycle.VolumeScale);

			// Adiabatic and isothermal edits compute pressure from the new volume. If that
			// pressure leaves its range, it is set just inside (0.99999 of the range or 1.00001 of
			// Pmin) and the volume is recomputed from it.
			switch (process)
			{
				case ProcessType.ConstQ:
					point.Y = (float)P.AdiabateP(point.X);
					if (point.Y > Cycle.PressureRange)
					{
						point.Y = (float)(0.99999 * Cycle.PressureRange);
						point.X = (float)P.AdiabateV(point.Y);
					}
					else if (point.Y < Pmin)
					{
						point.Y = (float)(1.00001 * Pmin);
						point.X = (float)P.AdiabateV(point.Y);
					}
					break;
				case ProcessType.ConstT:
					point.Y = (float)P.IsothermeP(point.X);
					if (point.Y > Cycle.PressureRange)
					{
						point.Y = (float)(0.99999 * Cycle.PressureRange);
						point.X = (float)P.IsothermeV(point.Y);
					}
					else if (point.Y < Pmin)
					{
						point.Y = (float)(1.00001 * Pmin);
						point.X = (float)P.IsothermeV(point.Y);
					}
					break;
				// Isobaric: if T exceeds the range, volume is reset from V = nR(Tmax−1)/p.
				case ProcessType.ConstP:
					if (GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange)
						point.X = (Single)(Cycle.GasQuantity * Cycle.R * (Cycle.TemperatureRange - 1) / point.Y);
					break;
				// When the process is the enum default, a volume move of more than 2.01 increments
				// from savedV fixes the process to isochoric. Example: increment 0.001, move
				// 0.003. It then disables this box and rebases P.
				default:
					if (GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange)
						point.Y = (Single)(Cycle.GasQuantity * Cycle.R * (Cycle.TemperatureRange - 1) / point.X);

					if (process == default(ProcessType))
						if (Math.Abs(point.X - savedV) > 2.01 * deltaV)
						{
							process = ProcessType.ConstV;
							label3.Text = "(przemiana izochoryczna)";
							label3.ForeColor = Color.Blue;
							VolumeBox.Enabled = false;
							P = new GasState(point.Y, point.X);
						}
					break;
			}

			// Values are recomputed first, then the chart receives the preview point.
			if (ChangingValues == false)
			{
				ChangingValues = true;
				SetValues();
				ChangingValues = false;
			}

			MainBox.ShadowPoint(Select, point);
		}

		private void PressureBox_ValueChanged(object sender, EventArgs e)
		{
			if (pressureChanged)
			{
				pressureChanged = false;
				return;
			}

			if (PressureBox.Enabled == false)
				return;

			if (point.Y == (Single)((Double)PressureBox.Value / Cycle.PressureScale))
				return;

			Accept.Enabled = true;

			point.Y = (Single)((Double)PressureBox.Value / Cycle.PressureScale);

			// Mirror of the volume handler with V and p swapped; a large pressure jump fixes the
			// process to isobaric.
			switch (process)
			{
				case ProcessType.ConstQ:
					point.X = (float)P.AdiabateV(point.Y);
					if (point.X > Cycle.VolumeRange)
					{
						point.X = (float)(0.99999 * Cycle.VolumeRange);
						point.Y = (float)P.AdiabateP(point.X);
					}
					else if (point.X < Vmin)
					{
						point.X = (float)(1.00001 * Vmin);
						point.Y = (float)P.AdiabateP(point.X);
					}
					break;
				case ProcessType.ConstT:
					point.X = (float)P.IsothermeV(point.Y);
					if (point.X > Cycle.VolumeRange)
					{
						point.X = (float)(0.99999 * Cycle.VolumeRange);
						point.Y = (float)P.IsothermeP(point.X);
					}
					else if (point.X < Vmin)
					{
						point.X = (float)(1.00001 * Vmin);
						point.Y = (float)P.IsothermeP(point.X);
					}
					break;
				case ProcessType.ConstV:
					if (GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange)
						point.Y = (Single)(Cycle.GasQuantity * Cycle.R * (0.99999 * Cycle.TemperatureRange) / point.X);
					break;
				default:
					if (GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange)
						point.X = (Single)(Cycle.GasQuantity * Cycle.R * (0.99999 * Cycle.TemperatureRange) / point.Y);

					if (process == default(ProcessType))
						if (Math.Abs(point.Y - savedP) > 2.01 * deltaP)
						{
							process = ProcessType.ConstP;
							label3.Text = "(przemiana izobaryczna)";
							label3.ForeColor = Color.Blue;
							PressureBox.Enabled = false;
							P = new GasState(point.Y, point.X);
						}
					break;
			}

			if (ChangingValues == false)
			{
				ChangingValues = true;
				SetValues();
				ChangingValues = false;
			}

			MainBox.ShadowPoint(Select, point);
		}

		private void TemperatureBox_ValueChanged(object sender, EventArgs e)
		{
			double newt = (Double)TemperatureBox.Value;
			double maxt = (Double)TemperatureBox.Maximum;
			double mint = (Double)TemperatureBox.Minimum;
			double incrt = (Double)TemperatureBox.Increment;

			if (temperatureChanged)
			{
				temperatureChanged = false;
				return;
			}

			if (TemperatureBox.Enabled == false)
				return;

			// Under an isothermal process the temperature is fixed, so edits are ignored.
			if (process == ProcessType.ConstT)
				return;

			// nothing to be done
			//
			if (P.T == newt)
				return;

			double np, nv;

			// round to a multiply of increment
			//
			if (Math.Abs(newt - savedT) < 1.001 * incrt && Math.Abs(newt - savedT) > 0.999 * incrt)
			{
				int incrsw = (int)(newt / incrt + 0.5);
				newt = incrsw * incrt;
			}

			// Clamped just below Maximum and to at least ten increments, e.g. 100 K with increment
			// 10.
			if (newt >= maxt)
				newt = 0.99999 * maxt;

			if (newt < mint)
				newt = mint;
			if (newt < 10 * incrt)
				newt = 10 * incrt;

			Accept.Enabled = true;

			switch (process)
			{
				case ProcessType.ConstQ:
					nv = P.AdiabateVT(newt);
					np = P.AdiabatePT(newt);
					// Below a minimum, that value is set to twice the minimum and the other
					// follows the adiabat; above a maximum, it is set to 0.99999 of the range.
					if (nv < Vmin)
					{
						nv = 2.0 * Vmin;
						np = P.AdiabateP(nv);
					}
					if (np < Pmin)
					{
						np = 2.0 * Pmin;
						nv = P.AdiabateV(np);
					}
					if (nv >= Cycle.VolumeRange)
					{
						nv = 0.99999 * Cycle.VolumeRange;
						np = P.AdiabateP(nv);
					}
					else
						if (np >= Cycle.PressureRange)
						{
							np = 0.99999 * Cycle.PressureRange;
							nv = P.AdiabateV(np);
						}
					break;
				case ProcessType.ConstV:
					np = P.IsochoreP(newt);
					nv = P.V;
					if (np < Pmin)
						np = 2.0 * Pmin;
					if (np >= Cycle.PressureRange)
						np = 0.99999 * Cycle.PressureRange;
					break;
				case ProcessType.ConstP:
					nv = P.IsobareV(newt);
					np = P.p;
					if (nv < Vmin)
						nv = 2.0 * Vmin;
					if (nv >= Cycle.VolumeRange)
						nv = 0.99999 * Cycle.VolumeRange;
					break;
				// nv = √(nRT'·V/p) and np = nRT'/nv keep the V/p ratio while meeting pV = nRT';
				// doubling T multiplies both by √2.
				default:
					nv = (Double)VolumeBox.Value / Cycle.VolumeScale;
					np = (Double)PressureBox.Value / Cycle.PressureScale;
					nv = Math.Sqrt(newt * Cycle.GasQuantity * Cycle.R * nv / np);
					np = newt * Cycle.GasQuantity * Cycle.R / nv;

					if (np >= Cycle.PressureRange)
					{
						np = 0.99999 * Cycle.PressureRange;
						nv = newt * Cycle.GasQuantity * Cycle.R / np;
					}

					if (nv >= Cycle.VolumeRange)
					{
						nv = 0.99999 * Cycle.VolumeRange;
						np = newt * Cycle.GasQuantity * Cycle.R / nv;
					}

					// A temperature jump of more than 2.01 increments fixes the process to
					// isothermal at the new state.
					if (process == default(ProcessType) && Math.Abs(newt - savedT) > 2.01 * (Double)TemperatureBox.Increment)
					{
						process = ProcessType.ConstT;
						label3.Text = "(przemiana izotermiczna)";
						label3.ForeColor = Color.Blue;
						TemperatureBox.Enabled = false;
						P = new GasState((float)np, (float)nv);
					}
					break;
			}

			// The clamped result becomes the working point before values and the preview are
			// refreshed.
			point.X = (Single)nv;
			point.Y = (Single)np;

			if (ChangingValues == false)
			{
				ChangingValues = true;
				SetValues();
				ChangingValues = false;
			}

			MainBox.ShadowPoint(Select, point);
		}
		#endregion

		/// <summary>
		/// Passes this point's index to MainBox as a delete request.
		/// </summary>
		private void Remove_Click(object sender, EventArgs e)
		{
			MainBox.PointDeleteRequest = Select;
		}

		/// <summary>
		/// Passes the index and the edited point to MainBox as a change request.
		/// </summary>
		private void Accept_Click(object sender, EventArgs e)
		{
			MainBox.PointChangeRequest = Select;
			MainBox.ChangedPointData = point;
		}

		private void Cancel_Click(object sender, EventArgs e)
		{
		}
	}
}
