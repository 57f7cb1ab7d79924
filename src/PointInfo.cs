/*
 * Dialog for viewing and editing one point of the active cycle, chosen by Cycle.Selection, showing
 * its volume, pressure, derived temperature and internal energy. The constructor reads the point
 * and its neighbour links, asks the chart for the process of the adjoining segment when only one
 * link is positive, and enables only the inputs that process leaves free. Edits in the volume or
 * pressure box move the point along that process's curve through the original state P, clamp it to
 * the chart ranges, refresh the boxes through SetValues and preview it with ShadowPoint. The
 * buttons close the dialog with Abort, OK or Cancel and may disable the point's isoline on the
 * chart.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    public class PointInfo : Form {
        /// <summary>
        /// Index into TestCycle.State; 1 maps to the title letter A.
        /// </summary>
        public int Select;
        public Cycle TestCycle;
        MainChart MainBox;

        /// <summary>
        /// Edited position in model units, X being volume and Y pressure; the boxes show these
        /// multiplied by the unit scales.
        /// </summary>
        PointF point;
        /// <summary>
        /// Snapshot of the point when the dialog opened; the adiabat and isotherm constraints
        /// always run through this state, not the current edit.
        /// </summary>
        GasState P;
        /// <summary>
        /// Process of the adjoining segment; stays Undefined unless exactly one neighbour link is
        /// positive.
        /// </summary>
        ProcessType process;
        int index;

        Container components;
        Button Remove;
        Button Accept;
        Button Cancel;

        Label VolumeLabel;
        Label PressureLabel;
        Label TemperatureLabel;

        NumericUpDown VolumeBox;
        NumericUpDown PressureBox;
        NumericUpDown TemperatureBox;

        Label VolumeUnit;
        Label PressureUnit;
        Label TemperaturUnit;
        Label EnergyLabel;
        Label EnergyValue;

        /// <summary>
        /// Writes the scaled point into the boxes and reads it back, so point matches what the
        /// boxes hold. Temperature comes from p·V/(n·R) and energy from T·Cv·n rounded to a whole
        /// joule.
        /// </summary>
        void SetValues() {
            VolumeBox.Value = (decimal)(point.X * Cycle.VolumeScale);
            PressureBox.Value = (decimal)(point.Y * Cycle.PressureScale);

            point.X = (float)((double)(VolumeBox.Value) / Cycle.VolumeScale);
            point.Y = (float)((double)(PressureBox.Value) / Cycle.PressureScale);

            TemperatureBox.Value = (decimal)GasState.Temperature(point.Y, point.X);

            int energy = (int)((double)(TemperatureBox.Value) * Cycle.Cv * Cycle.GasQuantity + 0.5);

            // Above 1000 J, rounds to the nearest 10: 3747 becomes (3747 + 5) / 10 = 375, then
            // 3750.
            if(energy > 1000) {
                energy = (energy + 5) / 10;
                energy *= 10;
            }

            EnergyValue.Text = energy.ToString() + " J";
        }

        public PointInfo() {
            InitializeComponent();

            TestCycle = Cycle.Active;
            MainBox = Cycle.Display;
            Select = Cycle.Selection;

            int prev = 0, next = 0;

            point = TestCycle.State[Select].Point;
            prev = TestCycle.State[Select].prev;
            next = TestCycle.State[Select].next;

            // With only prev set, the segment ending here is looked up by prev; with only next
            // set, the segment starts at this point, so Select is used.
            if(prev > 0 && next <= 0)
                process = MainBox.ProcessIsoline(prev, true);
            else if(prev <= 0 && next > 0)
                process = MainBox.ProcessIsoline(Select, true);

            // Selection 1 gives 'A', 2 gives 'B', and so on.
            this.Text = "Punkt " + new String((char)('A' + Select - 1), 1);
            P = new GasState(point.Y, point.X);

            VolumeUnit.Text = "[" + Cycle.VolumeUnitName + "]";
            PressureUnit.Text = "[" + Cycle.PressureUnitName + "]";

            // Both boxes start disabled so the range changes below don't run the ValueChanged
            // handlers, which return early on a disabled box.
            VolumeBox.Enabled = false;
            PressureBox.Enabled = false;

            if(Cycle.VolumeUnit == VolumeUnits.m3)
                VolumeBox.DecimalPlaces = 4;

            VolumeBox.Maximum = (decimal)(Cycle.VolumeRange * Cycle.VolumeScale);
            VolumeBox.Increment = (decimal)(Cycle.VolumePrecision * Cycle.VolumeScale);
            // The lower limit of ten precision steps matches the lower volume clamp in the
            // pressure handler.
            VolumeBox.Minimum = (decimal)(10 * Cycle.VolumePrecision * Cycle.VolumeScale);

            if(Cycle.PressureUnit == PressureUnits.Pa)
                PressureBox.DecimalPlaces = 0;
            else if(Cycle.PressureUnit == PressureUnits.kPa)
                PressureBox.DecimalPlaces = 0;
            else if(Cycle.PressureUnit == PressureUnits.MPa)
                PressureBox.DecimalPlaces = 3;
            else
                PressureBox.DecimalPlaces = 2;

            PressureBox.Maximum = (decimal)(Cycle.PressureRange * Cycle.PressureScale);
            PressureBox.Increment = (decimal)(Cycle.PressurePrecision * Cycle.PressureScale);
            PressureBox.Minimum = (decimal)(10 * Cycle.PressurePrecision * Cycle.PressureScale);

            // A point with both links keeps its boxes locked, and in a cycle whose Closed is 0 it
            // can't be removed either. Otherwise each box is editable unless the process fixes it:
            // ConstV locks volume, ConstP locks pressure.
            if(next != 0 && prev != 0) {
                VolumeBox.Enabled = false;
                PressureBox.Enabled = false;

                if(TestCycle.Closed == 0)
                    Remove.Enabled = false;
            }
            else {
                if(process != ProcessType.ConstV)
                    VolumeBox.Enabled = true;

                if(process != ProcessType.ConstP)
                    PressureBox.Enabled = true;
            }

            SetValues();
        }

        private void VolumeBox_ValueChanged(object sender, EventArgs e) {
            if(VolumeBox.Enabled == false)
                return;
            // Ignores a change that leaves the point where it is.
            if(point.X == (float)((double)(VolumeBox.Value) / Cycle.VolumeScale))
                return;

            Accept.Enabled = true;
            point.X = (float)((double)(VolumeBox.Value) / Cycle.VolumeScale);

            // Keeps the point on the curve through P: ConstQ follows the adiabat, ConstT the
            // isotherm. If the resulting pressure leaves the box range it is pinned just inside,
            // at 0.99999 of the maximum or 1.00001 of the minimum, and the volume is solved back
            // from it.
            switch(process) {
                case ProcessType.ConstQ:
                    point.Y = (float)P.AdiabateP(point.X);

                    if(point.Y > Cycle.PressureRange) {
                        point.Y = (float)(0.99999 * Cycle.PressureRange);
                        point.X = (float)P.AdiabateV(point.Y);
                    }
                    else if(point.Y < 10 * Cycle.PressurePrecision) {
                        point.Y = (float)(1.00001 * 10 * Cycle.PressurePrecision);
                        point.X = (float)P.AdiabateV(point.Y);
                    }
                    break;

                case ProcessType.ConstT:
                    point.Y = (float)P.IsothermeP(point.X);

                    if(point.Y > Cycle.PressureRange) {
                        point.Y = (float)(0.99999 * Cycle.PressureRange);
                        point.X = (float)P.IsothermeV(point.Y);
                    }
                    else if(point.Y < 10 * Cycle.PressurePrecision) {
                        point.Y = (float)(1.00001 * 10 * Cycle.PressurePrecision);
                        point.X = (float)P.IsothermeV(point.Y);
                    }
                    break;

                // At constant pressure the volume is pulled back so temperature sits one unit
                // below TemperatureRange; other processes keep V and lower p instead.
                case ProcessType.ConstP:
                    if(GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange) {
                        point.X = (float)(Cycle.GasQuantity * Cycle.R * (Cycle.TemperatureRange - 1) / point.Y);
                    }
                    break;

                default:
                    if(GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange) {
                        point.Y = (float)(Cycle.GasQuantity * Cycle.R * (Cycle.TemperatureRange - 1) / point.X);
                    }
                    break;
            }

            // Re-quantises the clamped point before it is previewed on the chart.
            SetValues();

            MainBox.ShadowPoint(Select, point);
        }

        private void PressureBox_ValueChanged(object sender, EventArgs e) {
            if(PressureBox.Enabled == false)
                return;
            if(point.Y == (float)((double)(PressureBox.Value) / Cycle.PressureScale))
                return;

            Accept.Enabled = true;
            point.Y = (float)((double)(PressureBox.Value) / Cycle.PressureScale);

            // Mirror of the volume handler: volume follows the curve, is clamped to the volume box
            // range and pressure is solved back; here the temperature cap uses 0.99999 of
            // TemperatureRange.
            switch(process) {
                case ProcessType.ConstQ:
                    point.X = (float)P.AdiabateV(point.Y);

                    if(point.X > Cycle.VolumeRange) {
                        point.X = (float)(0.99999 * Cycle.VolumeRange);
                        point.Y = (float)P.AdiabateP(point.X);
                    }
                    else if(point.X < 10 * Cycle.VolumePrecision) {
                        point.X = (float)(1.00001 * 10 * Cycle.VolumePrecision);
                        point.Y = (float)P.AdiabateP(point.X);
                    }
                    break;

                case ProcessType.ConstT:
                    point.X = (float)P.IsothermeV(point.Y);

                    if(point.X > Cycle.VolumeRange) {
                        point.X = (float)(0.99999 * Cycle.VolumeRange);
                        point.Y = (float)P.IsothermeP(point.X);
                    }
                    else if(point.X < 10 * Cycle.VolumePrecision) {
                        point.X = (float)(1.00001 * 10 * Cycle.VolumePrecision);
                        point.Y = (float)P.IsothermeP(point.X);
                    }
                    break;

                // At constant volume the pressure gives way; other processes shrink the volume.
                case ProcessType.ConstV:
                    if(GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange) {
                        point.Y = (float)(Cycle.GasQuantity * Cycle.R * (0.99999 * Cycle.TemperatureRange) / point.X);
                    }
                    break;

                default:
                    if(GasState.Temperature(point.Y, point.X) > Cycle.TemperatureRange) {
                        point.X = (float)(Cycle.GasQuantity * Cycle.R * (0.99999 * Cycle.TemperatureRange) / point.Y);
                    }
                    break;
            }

            SetValues();

            MainBox.ShadowPoint(Select, point);
        }
        private void TemperatureBox_ValueChanged(object sender, EventArgs e) {

        }

        /// <summary>
        /// Abort tells whoever showed the dialog that removal was chosen; the chart's isoline
        /// recorded for the selected point is disabled first when a process was found.
        /// </summary>
        private void Remove_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Abort;

            if(process != ProcessType.Undefined)
                MainBox.Disable(MainBox.D[Cycle.Selection].isolineIndex);

            MainBox.Invalidate();
            this.Close();
        }

        /// <summary>
        /// Accept starts disabled and is enabled by the first real edit in either handler.
        /// </summary>
        private void Accept_Click(object sender, EventArgs e) {
            if(index != 0) {
                if(process != ProcessType.Undefined)
                    MainBox.Disable(MainBox.D[Cycle.Selection].isolineIndex);

                MainBox.Invalidate();
            }

            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e) {
            if(index != 0) {
                if(process != ProcessType.Undefined)
                    MainBox.Disable(MainBox.D[Cycle.Selection].isolineIndex);

                MainBox.Invalidate();
            }

            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// AcceptButton and CancelButton bind Enter and Escape to Accept and Cancel; the
        /// temperature box stays disabled as a read-out.
        /// </summary>
        private void InitializeComponent() {
            this.Remove = new System.Windows.Forms.Button();
            this.Accept = new System.Windows.Forms.Button();
            this.Cancel = new System.Windows.Forms.Button();
            this.VolumeLabel = new System.Windows.Forms.Label();
            this.PressureLabel = new System.Windows.Forms.Label();
            this.TemperatureLabel = new System.Windows.Forms.Label();
            this.VolumeBox = new System.Windows.Forms.NumericUpDown();
            this.PressureBox = new System.Windows.Forms.NumericUpDown();
            this.TemperatureBox = new System.Windows.Forms.NumericUpDown();
            this.VolumeUnit = new System.Windows.Forms.Label();
            this.PressureUnit = new System.Windows.Forms.Label();
            this.TemperaturUnit = new System.Windows.Forms.Label();
            this.EnergyLabel = new System.Windows.Forms.Label();
            this.EnergyValue = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.PressureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // Remove
            // 
            this.Remove.Location = new System.Drawing.Point(11, 133);
            this.Remove.Name = "Remove";
            this.Remove.Size = new System.Drawing.Size(64, 23);
            this.Remove.TabIndex = 4;
            this.Remove.Text = "Usuń";
            this.Remove.UseVisualStyleBackColor = true;
            this.Remove.Click += new System.EventHandler(this.Remove_Click);
            // 
            // Accept
            // 
            this.Accept.Enabled = false;
            this.Accept.Location = new System.Drawing.Point(81, 133);
            this.Accept.Name = "Accept";
            this.Accept.Size = new System.Drawing.Size(63, 23);
            this.Accept.TabIndex = 5;
            this.Accept.Text = "Zmień";
            this.Accept.UseVisualStyleBackColor = true;
            this.Accept.Click += new System.EventHandler(this.Accept_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.Cancel.Location = new System.Drawing.Point(150, 133);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new System.Drawing.Size(61, 23);
            this.Cancel.TabIndex = 0;
            this.Cancel.Text = "Zamknij";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // VolumeLabel
            // 
            this.VolumeLabel.AutoSize = true;
            this.VolumeLabel.Location = new System.Drawing.Point(12, 14);
            this.VolumeLabel.Name = "VolumeLabel";
            this.VolumeLabel.Size = new System.Drawing.Size(49, 13);
            this.VolumeLabel.TabIndex = 3;
            this.VolumeLabel.Text = "Objętość";
            // 
            // PressureLabel
            // 
            this.PressureLabel.AutoSize = true;
            this.PressureLabel.Location = new System.Drawing.Point(12, 40);
            this.PressureLabel.Name = "PressureLabel";
            this.PressureLabel.Size = new System.Drawing.Size(49, 13);
            this.PressureLabel.TabIndex = 4;
            this.PressureLabel.Text = "Ciśnienie";
            // 
            // TemperatureLabel
            // 
            this.TemperatureLabel.AutoSize = true;
            this.TemperatureLabel.Location = new System.Drawing.Point(12, 66);
            this.TemperatureLabel.Name = "TemperatureLabel";
            this.TemperatureLabel.Size = new System.Drawing.Size(67, 13);
            this.TemperatureLabel.TabIndex = 5;
            this.TemperatureLabel.Text = "Temperatura";
            // 
            // VolumeBox
            // 
            this.VolumeBox.DecimalPlaces = 1;
            this.VolumeBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.VolumeBox.Location = new System.Drawing.Point(130, 12);
            this.VolumeBox.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.VolumeBox.Name = "VolumeBox";
            this.VolumeBox.Size = new System.Drawing.Size(85, 20);
            this.VolumeBox.TabIndex = 1;
            this.VolumeBox.ValueChanged += new System.EventHandler(this.VolumeBox_ValueChanged);
            // 
            // PressureBox
            // 
            this.PressureBox.DecimalPlaces = 2;
            this.PressureBox.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.PressureBox.Location = new System.Drawing.Point(130, 38);
            this.PressureBox.Maximum = new decimal(new int[] {
            6,
            0,
            0,
            0});
            this.PressureBox.Name = "PressureBox";
            this.PressureBox.Size = new System.Drawing.Size(85, 20);
            this.PressureBox.TabIndex = 2;
            this.PressureBox.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.PressureBox.ValueChanged += new System.EventHandler(this.PressureBox_ValueChanged);
            // 
            // TemperatureBox
            // 
            this.TemperatureBox.Enabled = false;
            this.TemperatureBox.Increment = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.TemperatureBox.Location = new System.Drawing.Point(130, 64);
            this.TemperatureBox.Maximum = new decimal(new int[] {
            12500,
            0,
            0,
            0});
            this.TemperatureBox.Name = "TemperatureBox";
            this.TemperatureBox.Size = new System.Drawing.Size(85, 20);
            this.TemperatureBox.TabIndex = 3;
            this.TemperatureBox.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.TemperatureBox.ValueChanged += new System.EventHandler(this.TemperatureBox_ValueChanged);
            // 
            // VolumeUnit
            // 
            this.VolumeUnit.AutoSize = true;
            this.VolumeUnit.Location = new System.Drawing.Point(89, 14);
            this.VolumeUnit.Name = "VolumeUnit";
            this.VolumeUnit.Size = new System.Drawing.Size(30, 13);
            this.VolumeUnit.TabIndex = 9;
            this.VolumeUnit.Text = "[dm³]";
            // 
            // PressureUnit
            // 
            this.PressureUnit.AutoSize = true;
            this.PressureUnit.Location = new System.Drawing.Point(89, 40);
            this.PressureUnit.Name = "PressureUnit";
            this.PressureUnit.Size = new System.Drawing.Size(30, 13);
            this.PressureUnit.TabIndex = 10;
            this.PressureUnit.Text = "[atm]";
            // 
            // TemperaturUnit
            // 
            this.TemperaturUnit.AutoSize = true;
            this.TemperaturUnit.Location = new System.Drawing.Point(89, 66);
            this.TemperaturUnit.Name = "TemperaturUnit";
            this.TemperaturUnit.Size = new System.Drawing.Size(20, 13);
            this.TemperaturUnit.TabIndex = 11;
            this.TemperaturUnit.Text = "[K]";
            // 
            // EnergyLabel
            // 
            this.EnergyLabel.AutoSize = true;
            this.EnergyLabel.Location = new System.Drawing.Point(12, 101);
            this.EnergyLabel.Name = "EnergyLabel";
            this.EnergyLabel.Size = new System.Drawing.Size(103, 13);
            this.EnergyLabel.TabIndex = 12;
            this.EnergyLabel.Text = "Energia wewnętrzna";
            // 
            // EnergyValue
            // 
            this.EnergyValue.AutoSize = true;
            this.EnergyValue.Location = new System.Drawing.Point(147, 101);
            this.EnergyValue.Name = "EnergyValue";
            this.EnergyValue.Size = new System.Drawing.Size(27, 13);
            this.EnergyValue.TabIndex = 13;
            this.EnergyValue.Text = "0 kJ";
            this.EnergyValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // PointInfo
            // 
            this.AcceptButton = this.Accept;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new System.Drawing.Size(224, 162);
            this.Controls.Add(this.EnergyValue);
            this.Controls.Add(this.EnergyLabel);
            this.Controls.Add(this.TemperaturUnit);
            this.Controls.Add(this.PressureUnit);
            this.Controls.Add(this.VolumeUnit);
            this.Controls.Add(this.TemperatureBox);
            this.Controls.Add(this.PressureBox);
            this.Controls.Add(this.VolumeBox);
            this.Controls.Add(this.TemperatureLabel);
            this.Controls.Add(this.PressureLabel);
            this.Controls.Add(this.VolumeLabel);
            this.Controls.Add(this.Cancel);
            this.Controls.Add(this.Accept);
            this.Controls.Add(this.Remove);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PointInfo";
            this.Opacity = 0.8D;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Punkt A";
            this.TopMost = true;
            ((System.ComponentModel.ISupportInitialize)(this.VolumeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.PressureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TemperatureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
