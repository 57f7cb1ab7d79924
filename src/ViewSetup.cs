/*
 * A modal "Widok" dialog with seven check boxes that mirror static MainChart view flags. The
 * constructor loads the current flags, Accept_Click writes all of them back, and Cancel_Click
 * writes nothing. AddCheckBox places the boxes one per row and adds them to the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    // okno "Widok": elementy pokazywane na wykresie p-V
    public class ViewSetup : Form {
        Container components;
        CheckBox GridBox;
        CheckBox LabelsBox;
        CheckBox ConstTBox;
        CheckBox LimitTBox;
        CheckBox FillTBox;
        CheckBox WorkBox;
        CheckBox StatusBox;
        Button Accept;
        Button Cancel;

        public ViewSetup() {
            InitializeComponent();

            GridBox.Checked = MainChart.ShowGrid;
            LabelsBox.Checked = MainChart.ShowLabels;
            ConstTBox.Checked = MainChart.ShowConstT;
            LimitTBox.Checked = MainChart.ShowLimitT;
            FillTBox.Checked = MainChart.ShowFillT;
            WorkBox.Checked = MainChart.ShowWork;
            StatusBox.Checked = MainChart.ShowStatus;
        }

        private void Accept_Click(object sender, EventArgs e) {
            MainChart.ShowGrid = GridBox.Checked;
            MainChart.ShowLabels = LabelsBox.Checked;
            // The same check box drives the labels on the small ChartWindow charts, so the main
            // chart and the small charts cannot disagree.
            ChartWindow.ShowLabels = LabelsBox.Checked;
            MainChart.ShowConstT = ConstTBox.Checked;
            MainChart.ShowLimitT = LimitTBox.Checked;
            MainChart.ShowFillT = FillTBox.Checked;
            MainChart.ShowWork = WorkBox.Checked;
            MainChart.ShowStatus = StatusBox.Checked;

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

        private CheckBox AddCheckBox(int row, string name, string text) {
            CheckBox box = new CheckBox();
            box.AutoSize = true;
            // Rows are 24 apart, so the seventh box (row 6) sits at 156, above the buttons at 184.
            box.Location = new Point(12, 12 + 24 * row);
            box.Name = name;
            // The tab order follows the rows, and the buttons continue with 7 and 8.
            box.TabIndex = row;
            box.Text = text;
            this.Controls.Add(box);
            return box;
        }

        private void InitializeComponent() {
            this.Accept = new Button();
            this.Cancel = new Button();
            this.SuspendLayout();

            this.GridBox = AddCheckBox(0, "GridBox", "Linie siatki");
            this.LabelsBox = AddCheckBox(1, "LabelsBox", "Etykiety punktów stanu");
            this.ConstTBox = AddCheckBox(2, "ConstTBox", "Izotermy (linie stałej temperatury)");
            this.LimitTBox = AddCheckBox(3, "LimitTBox", "Obszar powyżej dozwolonej temperatury");
            this.FillTBox = AddCheckBox(4, "FillTBox", "Kolory pomiędzy izotermami");
            this.WorkBox = AddCheckBox(5, "WorkBox", "Praca wybranej przemiany");
            this.StatusBox = AddCheckBox(6, "StatusBox", "Przemiana i cykl w pasku stanu");
            // 
            // Accept
            // 
            this.Accept.Location = new Point(116, 184);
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
            this.Cancel.Location = new Point(192, 184);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(70, 23);
            this.Cancel.TabIndex = 8;
            this.Cancel.Text = "Anuluj";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // ViewSetup
            // 
            this.AcceptButton = this.Accept;
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(276, 218);
            this.Controls.Add(this.Accept);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewSetup";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Widok";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
