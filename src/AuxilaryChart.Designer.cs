namespace GraphTest
{
    partial class AuxilaryChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.AuxilaryWindow = new ChartWindow();
            ((System.ComponentModel.ISupportInitialize)(this.AuxilaryWindow)).BeginInit();
            this.SuspendLayout();
            // 
            // AuxilaryWindow
            // 
            this.AuxilaryWindow.AxisColor = System.Drawing.Color.Black;
            this.AuxilaryWindow.AxisFontSize = 10D;
            this.AuxilaryWindow.AxisLineWidth = 2D;
            this.AuxilaryWindow.ChartLineWidth = 0D;
            this.AuxilaryWindow.ChartName = null;
            this.AuxilaryWindow.ChartPointSize = 0D;
            this.AuxilaryWindow.ChartText = null;
            this.AuxilaryWindow.DataFontSize = 12D;
            this.AuxilaryWindow.DataLineWidth = 2D;
            this.AuxilaryWindow.Dock = System.Windows.Forms.DockStyle.Fill;
            this.AuxilaryWindow.FrameBottom = 0D;
            this.AuxilaryWindow.FrameColor = System.Drawing.Color.Black;
            this.AuxilaryWindow.FrameLeft = 0D;
            this.AuxilaryWindow.FrameLineWidth = 2D;
            this.AuxilaryWindow.FrameSize = new System.Drawing.SizeF(0.8F, 0.9F);
            this.AuxilaryWindow.FrameStart = new System.Drawing.SizeF(0.15F, 0.06F);
            this.AuxilaryWindow.FullSize = new System.Drawing.SizeF(720F, 720F);
            this.AuxilaryWindow.GridColor = System.Drawing.Color.Silver;
            this.AuxilaryWindow.GridLineWidth = 1D;
            this.AuxilaryWindow.LineColor = System.Drawing.Color.Silver;
            this.AuxilaryWindow.Location = new System.Drawing.Point(0, 0);
            this.AuxilaryWindow.Name = "AuxilaryWindow";
            this.AuxilaryWindow.ShowAxis = true;
            this.AuxilaryWindow.ShowGrid = true;
            this.AuxilaryWindow.Size = new System.Drawing.Size(734, 592);
            this.AuxilaryWindow.StartupMode = DisplayMode.Undefined;
            this.AuxilaryWindow.TabIndex = 0;
            this.AuxilaryWindow.TabStop = false;
            this.AuxilaryWindow.TextFontSize = 14D;
            // 
            // AuxilaryChart
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.ClientSize = new System.Drawing.Size(734, 592);
            this.Controls.Add(this.AuxilaryWindow);
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(320, 240);
            this.Name = "AuxilaryChart";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Show;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Wykres V(T)";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.AuxilaryChart_FormClosing);
            ((System.ComponentModel.ISupportInitialize)(this.AuxilaryWindow)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private ChartWindow AuxilaryWindow;
    }
}
