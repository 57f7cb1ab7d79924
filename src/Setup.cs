/*
 * A modal "Ustawienia" dialog for gas model, gas amount, units and chart ranges. The constructor
 * copies the static Cycle settings into the controls, showing volume in dm³ and pressure in kPa.
 * Accept_Click converts the values back to m³ and Pa and writes them to Cycle, while Cancel_Click
 * writes nothing. The controls are laid out in rows by AddRow, and NumberBox and ListBox set up
 * their ranges and item lists.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    // okno "Ustawienia": model i ilość gazu, jednostki oraz zakresy wykresu
    public class Setup : Form {
        Container components;
        ComboBox ModelBox;
        NumericUpDown QuantityBox;
        ComboBox VolumeUnitBox;
        ComboBox PressureUnitBox;
        NumericUpDown TemperatureBox;
        NumericUpDown VolumeBox;
        NumericUpDown PressureBox;
        Button Accept;
        Button Cancel;

        public Setup() {
            InitializeComponent();

            // GasModel is 1-based and the list 0-based: model 1 selects "jednoatomowy" at index 0.
            ModelBox.SelectedIndex = Cycle.GasModel - 1;
            QuantityBox.Value = (decimal)Cycle.GasQuantity;
            // The enum value is used as the list index, relying on both having the same order.
            VolumeUnitBox.SelectedIndex = (int)Cycle.VolumeUnit;
            PressureUnitBox.SelectedIndex = (int)Cycle.PressureUnit;
            // NumericUpDown throws ArgumentOutOfRangeException when a value lies outside Minimum
            // and Maximum, so the current Cycle values must lie within the ranges set in
            // InitializeComponent.
            TemperatureBox.Value = (decimal)Cycle.TemperatureRange;
            // Cycle keeps volume in m³ and pressure in Pa: 0.06 m³ shows as 60 and 600000 Pa as
            // 600.
            VolumeBox.Value = (decimal)Cycle.VolumeRange * 1000;      // [dm³]
            PressureBox.Value = (decimal)Cycle.PressureRange / 1000;  // [kPa]
        }

        private void Accept_Click(object sender, EventArgs e) {
            // Model, quantity and ranges are assigned only when they differ from the current
            // value, while both units are always written.
            if(ModelBox.SelectedIndex + 1 != Cycle.GasModel)
                Cycle.GasModel = ModelBox.SelectedIndex + 1;
            if(QuantityBox.Value != (decimal)Cycle.GasQuantity)
                Cycle.GasQuantity = (double)QuantityBox.Value;
            Cycle.VolumeUnit = (VolumeUnits)VolumeUnitBox.SelectedIndex;
            Cycle.PressureUnit = (PressureUnits)PressureUnitBox.SelectedIndex;
            if(TemperatureBox.Value != (decimal)Cycle.TemperatureRange)
                Cycle.TemperatureRange = (double)TemperatureBox.Value;
            if(VolumeBox.Value != (decimal)Cycle.VolumeRange * 1000)
                Cycle.VolumeRange = (double)VolumeBox.Value / 1000;
            if(PressureBox.Value != (decimal)Cycle.PressureRange / 1000)
                Cycle.PressureRange = (double)PressureBox.Value * 1000;

            // The OK result lets the caller apply the new settings; Cancel leaves Cycle unchanged.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void Cancel_Click(object sender, EventArgs e) {
            DialogResult = DialogResult.Cancel;
            this.Close();
        }

        protected override void Dispose(bool disposing) {
            if(disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void AddRow(int row, string text, Control box, string unit) {
            Label label = new Label();
            label.AutoSize = true;
            // Rows are 26 apart and the label sits 2 lower than its control: row 6 puts the label
            // at 170 and the box at 168, above the buttons at 200.
            label.Location = new Point(12, 14 + 26 * row);
            label.Text = text;
            box.Location = new Point(150, 12 + 26 * row);
            box.Size = new Size(100, 20);
            // The tab order follows the rows, and the buttons continue with 7 and 8.
            box.TabIndex = row;
            Label unitLabel = new Label();
            unitLabel.AutoSize = true;
            unitLabel.Location = new Point(256, 14 + 26 * row);
            unitLabel.Text = unit;
            this.Controls.Add(label);
            this.Controls.Add(box);
            this.Controls.Add(unitLabel);
        }

        private NumericUpDown NumberBox(string name, decimal minimum, decimal maximum, decimal increment, int decimals) {
            NumericUpDown box = new NumericUpDown();
            box.Name = name;
            box.Minimum = minimum;
            box.Maximum = maximum;
            box.Increment = increment;
            box.DecimalPlaces = decimals;
            return box;
        }

        private ComboBox ListBox(string name, params string[] items) {
            ComboBox box = new ComboBox();
            box.Name = name;
            // DropDownList allows no typed text, so SelectedIndex always refers to one of the
            // listed items.
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.Items.AddRange(items);
            return box;
        }

        /// <summary>
        /// Quantity runs from 0.01 to 100 mol in steps of 0.1, temperature from 100 to 2400 K,
        /// volume from 10 to 1000 dm³ and pressure from 100 to 10000 kPa; AcceptButton and
        /// CancelButton bind Enter and Escape to the two buttons.
        /// </summary>
        private void InitializeComponent() {
            this.ModelBox = ListBox("ModelBox", "jednoatomowy", "dwuatomowy");
            this.QuantityBox = NumberBox("QuantityBox", 0.01M, 100, 0.1M, 2);
            this.VolumeUnitBox = ListBox("VolumeUnitBox", "dm³", "m³");
            this.PressureUnitBox = ListBox("PressureUnitBox", "atm", "Pa", "kPa", "MPa");
            this.TemperatureBox = NumberBox("TemperatureBox", 100, 2400, 100, 0);
            this.VolumeBox = NumberBox("VolumeBox", 10, 1000, 10, 0);
            this.PressureBox = NumberBox("PressureBox", 100, 10000, 100, 0);
            this.Accept = new Button();
            this.Cancel = new Button();
            this.SuspendLayout();

            AddRow(0, "Gaz doskonały", this.ModelBox, "");
            AddRow(1, "Ilość gazu", this.QuantityBox, "[mol]");
            AddRow(2, "Jednostka objętości", this.VolumeUnitBox, "");
            AddRow(3, "Jednostka ciśnienia", this.PressureUnitBox, "");
            AddRow(4, "Zakres temperatury", this.TemperatureBox, "[K]");
            AddRow(5, "Zakres objętości", this.VolumeBox, "[dm³]");
            AddRow(6, "Zakres ciśnienia", this.PressureBox, "[kPa]");
            // 
            // Accept
            // 
            this.Accept.Location = new Point(140, 200);
            this.Accept.Name = "Accept";
            this.Accept.Size = new Size(70, 23);
            this.Accept.TabIndex = 7;
            this.Accept.Text = "OK";
            this.Accept.UseVisualStyleBackColor = true;
            this.Accept.Click += new EventHandler(this.Accept_Click);
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(216, 200);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(70, 23);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Anuluj";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // Setup
            // 
            this.AcceptButton = this.Accept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(300, 235);
            this.Controls.Add(this.Accept);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Setup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Ustawienia";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
