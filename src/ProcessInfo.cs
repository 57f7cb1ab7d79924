/*
 * A modal dialog that shows the ProcessBox report for the process starting at state
 * Cycle.Selection and names it in the title bar. The constructor reads the static Cycle.Selection
 * and Cycle.Active, so both must be set before the dialog is created.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest {
    // okno informacji o przemianie Cycle.Selection (raport ProcessBox)
    public class ProcessInfo : Form {
        Container components;
        ProcessBox Report;
        Button Cancel;

        public ProcessInfo() {
            InitializeComponent();

            // Runs after InitializeComponent, which creates Report.
            Report.UpdateProcessInfo(Cycle.Selection);
            int next = Cycle.Active.State[Cycle.Selection].next;
            // The letters are 'A' + index - 1: Selection 4 with next 1 gives "Przemiana D→A".
            this.Text = "Przemiana " + new String((char)('A' + Cycle.Selection - 1), 1) + "→" +
                        new String((char)('A' + next - 1), 1);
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

        private void InitializeComponent() {
            this.Report = new ProcessBox();
            this.Cancel = new Button();
            this.SuspendLayout();
            // 
            // Report
            // 
            this.Report.Location = new Point(4, 4);
            this.Report.Name = "Report";
            this.Report.CheckBoxSize(new Size(270, 250));
            // 
            // Cancel
            // 
            this.Cancel.DialogResult = DialogResult.Cancel;
            this.Cancel.Location = new Point(204, 262);
            this.Cancel.Name = "Cancel";
            this.Cancel.Size = new Size(70, 23);
            this.Cancel.TabIndex = 0;
            this.Cancel.Text = "Zamknij";
            this.Cancel.UseVisualStyleBackColor = true;
            this.Cancel.Click += new EventHandler(this.Cancel_Click);
            // 
            // ProcessInfo
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = this.Cancel;
            this.ClientSize = new Size(278, 292);
            this.Controls.Add(this.Report);
            this.Controls.Add(this.Cancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProcessInfo";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Przemiana";
            this.TopMost = true;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
