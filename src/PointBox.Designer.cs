namespace GraphTest
{
	partial class PointBox
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
			this.EnergyValue = new System.Windows.Forms.Label();
			this.EnergyLabel = new System.Windows.Forms.Label();
			this.TemperaturUnit = new System.Windows.Forms.Label();
			this.PressureUnit = new System.Windows.Forms.Label();
			this.VolumeUnit = new System.Windows.Forms.Label();
			this.TemperatureBox = new System.Windows.Forms.NumericUpDown();
			this.PressureBox = new System.Windows.Forms.NumericUpDown();
			this.VolumeBox = new System.Windows.Forms.NumericUpDown();
			this.TemperatureLabel = new System.Windows.Forms.Label();
			this.PressureLabel = new System.Windows.Forms.Label();
			this.VolumeLabel = new System.Windows.Forms.Label();
			this.Accept = new System.Windows.Forms.Button();
			this.Remove = new System.Windows.Forms.Button();
			this.label1 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.tableLayoutPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.TemperatureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.PressureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.VolumeBox)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel1
			// 
			this.tableLayoutPanel1.ColumnCount = 5;
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 40F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 15F));
			this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
			this.tableLayoutPanel1.Controls.Add(this.EnergyLabel, 1, 9);
			this.tableLayoutPanel1.Controls.Add(this.EnergyValue, 3, 9);
			this.tableLayoutPanel1.Controls.Add(this.label1, 1, 0);
			this.tableLayoutPanel1.Controls.Add(this.Accept, 2, 10);
			this.tableLayoutPanel1.Controls.Add(this.TemperaturUnit, 4, 7);
			this.tableLayoutPanel1.Controls.Add(this.label2, 1, 1);
			this.tableLayoutPanel1.Controls.Add(this.PressureUnit, 4, 5);
			this.tableLayoutPanel1.Controls.Add(this.label3, 1, 2);
			this.tableLayoutPanel1.Controls.Add(this.VolumeUnit, 4, 3);
			this.tableLayoutPanel1.Controls.Add(this.VolumeLabel, 1, 3);
			this.tableLayoutPanel1.Controls.Add(this.PressureLabel, 1, 5);
			this.tableLayoutPanel1.Controls.Add(this.TemperatureLabel, 1, 7);
			this.tableLayoutPanel1.Controls.Add(this.VolumeBox, 2, 3);
			this.tableLayoutPanel1.Controls.Add(this.TemperatureBox, 2, 7);
			this.tableLayoutPanel1.Controls.Add(this.Remove, 1, 10);
			this.tableLayoutPanel1.Controls.Add(this.PressureBox, 2, 5);
			this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
			this.tableLayoutPanel1.Name = "tableLayoutPanel1";
			this.tableLayoutPanel1.RowCount = 13;
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
			this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 4F));
			this.tableLayoutPanel1.Size = new System.Drawing.Size(218, 202);
			this.tableLayoutPanel1.TabIndex = 63;
			// 
			// EnergyValue
			// 
			this.EnergyValue.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.EnergyValue, 2);
			this.EnergyValue.Dock = System.Windows.Forms.DockStyle.Left;
			this.EnergyValue.Location = new System.Drawing.Point(143, 144);
			this.EnergyValue.Name = "EnergyValue";
			this.EnergyValue.Size = new System.Drawing.Size(51, 16);
			this.EnergyValue.TabIndex = 59;
			this.EnergyValue.Text = "13500 kJ";
			this.EnergyValue.TextAlign = System.Drawing.ContentAlignment.TopRight;
			// 
			// EnergyLabel
			// 
			this.EnergyLabel.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.EnergyLabel, 2);
			this.EnergyLabel.Location = new System.Drawing.Point(13, 144);
			this.EnergyLabel.Name = "EnergyLabel";
			this.EnergyLabel.Size = new System.Drawing.Size(103, 13);
			this.EnergyLabel.TabIndex = 58;
			this.EnergyLabel.Text = "Energia wewnętrzna";
			this.EnergyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TemperaturUnit
			// 
			this.TemperaturUnit.AutoSize = true;
			this.TemperaturUnit.Dock = System.Windows.Forms.DockStyle.Left;
			this.TemperaturUnit.Location = new System.Drawing.Point(175, 112);
			this.TemperaturUnit.Name = "TemperaturUnit";
			this.tableLayoutPanel1.SetRowSpan(this.TemperaturUnit, 2);
			this.TemperaturUnit.Size = new System.Drawing.Size(20, 32);
			this.TemperaturUnit.TabIndex = 57;
			this.TemperaturUnit.Text = "[K]";
			this.TemperaturUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PressureUnit
			// 
			this.PressureUnit.AutoSize = true;
			this.PressureUnit.Dock = System.Windows.Forms.DockStyle.Left;
			this.PressureUnit.Location = new System.Drawing.Point(175, 80);
			this.PressureUnit.Name = "PressureUnit";
			this.tableLayoutPanel1.SetRowSpan(this.PressureUnit, 2);
			this.PressureUnit.Size = new System.Drawing.Size(30, 32);
			this.PressureUnit.TabIndex = 56;
			this.PressureUnit.Text = "[atm]";
			this.PressureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VolumeUnit
			// 
			this.VolumeUnit.AutoSize = true;
			this.VolumeUnit.Dock = System.Windows.Forms.DockStyle.Left;
			this.VolumeUnit.Location = new System.Drawing.Point(175, 48);
			this.VolumeUnit.Name = "VolumeUnit";
			this.tableLayoutPanel1.SetRowSpan(this.VolumeUnit, 2);
			this.VolumeUnit.Size = new System.Drawing.Size(30, 32);
			this.VolumeUnit.TabIndex = 55;
			this.VolumeUnit.Text = "[dm³]";
			this.VolumeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// TemperatureBox
			// 
			this.TemperatureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.TemperatureBox, 2);
			this.TemperatureBox.Enabled = false;
			this.TemperatureBox.Increment = new decimal(new int[] {
			10,
			0,
			0,
			0});
			this.TemperatureBox.Location = new System.Drawing.Point(105, 118);
			this.TemperatureBox.Maximum = new decimal(new int[] {
			12500,
			0,
			0,
			0});
			this.TemperatureBox.Name = "TemperatureBox";
			this.tableLayoutPanel1.SetRowSpan(this.TemperatureBox, 2);
			this.TemperatureBox.Size = new System.Drawing.Size(64, 20);
			this.TemperatureBox.TabIndex = 49;
			this.TemperatureBox.Value = new decimal(new int[] {
			300,
			0,
			0,
			0});
			this.TemperatureBox.ValueChanged += new System.EventHandler(this.TemperatureBox_ValueChanged);
			// 
			// PressureBox
			// 
			this.PressureBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.PressureBox, 2);
			this.PressureBox.DecimalPlaces = 2;
			this.PressureBox.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.PressureBox.Location = new System.Drawing.Point(105, 86);
			this.PressureBox.Maximum = new decimal(new int[] {
			6,
			0,
			0,
			0});
			this.PressureBox.Name = "PressureBox";
			this.tableLayoutPanel1.SetRowSpan(this.PressureBox, 2);
			this.PressureBox.Size = new System.Drawing.Size(64, 20);
			this.PressureBox.TabIndex = 48;
			this.PressureBox.Value = new decimal(new int[] {
			3,
			0,
			0,
			0});
			this.PressureBox.ValueChanged += new System.EventHandler(this.PressureBox_ValueChanged);
			// 
			// VolumeBox
			// 
			this.VolumeBox.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this.tableLayoutPanel1.SetColumnSpan(this.VolumeBox, 2);
			this.VolumeBox.DecimalPlaces = 1;
			this.VolumeBox.Increment = new decimal(new int[] {
			1,
			0,
			0,
			65536});
			this.VolumeBox.Location = new System.Drawing.Point(105, 54);
			this.VolumeBox.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.VolumeBox.Name = "VolumeBox";
			this.tableLayoutPanel1.SetRowSpan(this.VolumeBox, 2);
			this.VolumeBox.Size = new System.Drawing.Size(64, 20);
			this.VolumeBox.TabIndex = 47;
			this.VolumeBox.ValueChanged += new System.EventHandler(this.VolumeBox_ValueChanged);
			// 
			// TemperatureLabel
			// 
			this.TemperatureLabel.AutoSize = true;
			this.TemperatureLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.TemperatureLabel.Location = new System.Drawing.Point(13, 112);
			this.TemperatureLabel.Name = "TemperatureLabel";
			this.tableLayoutPanel1.SetRowSpan(this.TemperatureLabel, 2);
			this.TemperatureLabel.Size = new System.Drawing.Size(67, 32);
			this.TemperatureLabel.TabIndex = 53;
			this.TemperatureLabel.Text = "Temperatura";
			this.TemperatureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// PressureLabel
			// 
			this.PressureLabel.AutoSize = true;
			this.PressureLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.PressureLabel.Location = new System.Drawing.Point(13, 80);
			this.PressureLabel.Name = "PressureLabel";
			this.tableLayoutPanel1.SetRowSpan(this.PressureLabel, 2);
			this.PressureLabel.Size = new System.Drawing.Size(49, 32);
			this.PressureLabel.TabIndex = 51;
			this.PressureLabel.Text = "Ciśnienie";
			this.PressureLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// VolumeLabel
			// 
			this.VolumeLabel.AutoSize = true;
			this.VolumeLabel.Dock = System.Windows.Forms.DockStyle.Left;
			this.VolumeLabel.Location = new System.Drawing.Point(13, 48);
			this.VolumeLabel.Name = "VolumeLabel";
			this.tableLayoutPanel1.SetRowSpan(this.VolumeLabel, 2);
			this.VolumeLabel.Size = new System.Drawing.Size(49, 32);
			this.VolumeLabel.TabIndex = 50;
			this.VolumeLabel.Text = "Objętość";
			this.VolumeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// Accept
			// 
			this.Accept.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Accept.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.Accept, 2);
			this.Accept.Enabled = false;
			this.Accept.Location = new System.Drawing.Point(108, 169);
			this.Accept.Margin = new System.Windows.Forms.Padding(0);
			this.Accept.Name = "Accept";
			this.tableLayoutPanel1.SetRowSpan(this.Accept, 2);
			this.Accept.Size = new System.Drawing.Size(64, 23);
			this.Accept.TabIndex = 54;
			this.Accept.Text = "Zmień";
			this.Accept.UseVisualStyleBackColor = true;
			this.Accept.Click += new System.EventHandler(this.Accept_Click);
			// 
			// Remove
			// 
			this.Remove.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.Remove.AutoSize = true;
			this.Remove.Location = new System.Drawing.Point(23, 169);
			this.Remove.Margin = new System.Windows.Forms.Padding(0);
			this.Remove.Name = "Remove";
			this.tableLayoutPanel1.SetRowSpan(this.Remove, 2);
			this.Remove.Size = new System.Drawing.Size(74, 23);
			this.Remove.TabIndex = 52;
			this.Remove.Text = "Usuń";
			this.Remove.UseVisualStyleBackColor = true;
			this.Remove.Click += new System.EventHandler(this.Remove_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.label1, 4);
			this.label1.Location = new System.Drawing.Point(13, 0);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(139, 13);
			this.label1.TabIndex = 60;
			this.label1.Text = "Stan termodynamiczny gazu";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.label2, 4);
			this.label2.Location = new System.Drawing.Point(13, 16);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(132, 13);
			this.label2.TabIndex = 61;
			this.label2.Text = "doskonałego w punkcie A";
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.tableLayoutPanel1.SetColumnSpan(this.label3, 4);
			this.label3.Location = new System.Drawing.Point(13, 32);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(127, 13);
			this.label3.TabIndex = 62;
			this.label3.Text = "(przemiana adiabatyczna)";
			// 
			// PointBox
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.Controls.Add(this.tableLayoutPanel1);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.Name = "PointBox";
			this.Size = new System.Drawing.Size(218, 202);
			this.tableLayoutPanel1.ResumeLayout(false);
			this.tableLayoutPanel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.TemperatureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.PressureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.VolumeBox)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.Label EnergyValue;
		private System.Windows.Forms.Label EnergyLabel;
		private System.Windows.Forms.Label TemperaturUnit;
		private System.Windows.Forms.Label PressureUnit;
		private System.Windows.Forms.Label VolumeUnit;
		private System.Windows.Forms.NumericUpDown TemperatureBox;
		private System.Windows.Forms.NumericUpDown PressureBox;
		private System.Windows.Forms.NumericUpDown VolumeBox;
		private System.Windows.Forms.Label TemperatureLabel;
		private System.Windows.Forms.Label PressureLabel;
		private System.Windows.Forms.Label VolumeLabel;
		private System.Windows.Forms.Button Accept;
		private System.Windows.Forms.Button Remove;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
	}
}
