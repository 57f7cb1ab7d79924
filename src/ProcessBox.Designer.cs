namespace GraphTest
{
    partial class ProcessBox
    {
        /// <summary> 
        /// Wymagana zmienna projektanta.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Wyczyść wszystkie używane zasoby.
        /// </summary>
        /// <param name="disposing">prawda, jeżeli zarządzane zasoby powinny zostać zlikwidowane; Fałsz w przeciwnym wypadku.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Kod generowany przez Projektanta formularzy Windows

        /// <summary>
        /// Metoda wymagana do obsługi projektanta — nie należy modyfikować
        /// jej zawartości w edytorze kodu.
        /// </summary>
        private void InitializeComponent()
        {
            this.ValueQ = new System.Windows.Forms.Label();
            this.CommentC2 = new System.Windows.Forms.Label();
            this.CommentC1 = new System.Windows.Forms.Label();
            this.CommentW2 = new System.Windows.Forms.Label();
            this.CommentW1 = new System.Windows.Forms.Label();
            this.CommentU = new System.Windows.Forms.Label();
            this.ValueW = new System.Windows.Forms.Label();
            this.ValueU = new System.Windows.Forms.Label();
            this.ValueT = new System.Windows.Forms.Label();
            this.LabelC = new System.Windows.Forms.Label();
            this.LabelQ = new System.Windows.Forms.Label();
            this.LabelW = new System.Windows.Forms.Label();
            this.LabelU = new System.Windows.Forms.Label();
            this.LabelV = new System.Windows.Forms.Label();
            this.LabelT = new System.Windows.Forms.Label();
            this.ProcessLabel = new System.Windows.Forms.Label();
            this.Font1 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.ValueV = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ValueQ
            // 
            this.ValueQ.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValueQ.AutoSize = true;
            this.ValueQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ValueQ.Location = new System.Drawing.Point(150, 117);
            this.ValueQ.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ValueQ.Name = "ValueQ";
            this.ValueQ.Size = new System.Drawing.Size(45, 13);
            this.ValueQ.TabIndex = 41;
            this.ValueQ.Text = "19999 J";
            // 
            // CommentC2
            // 
            this.CommentC2.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.CommentC2, 4);
            this.CommentC2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentC2.Location = new System.Drawing.Point(0, 168);
            this.CommentC2.Margin = new System.Windows.Forms.Padding(0);
            this.CommentC2.Name = "CommentC2";
            this.CommentC2.Size = new System.Drawing.Size(216, 16);
            this.CommentC2.TabIndex = 40;
            this.CommentC2.Text = "dla gazu dwuatomowegoj";
            this.CommentC2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentC1
            // 
            this.CommentC1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.CommentC1, 4);
            this.CommentC1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentC1.Location = new System.Drawing.Point(0, 152);
            this.CommentC1.Margin = new System.Windows.Forms.Padding(0);
            this.CommentC1.Name = "CommentC1";
            this.CommentC1.Size = new System.Drawing.Size(216, 16);
            this.CommentC1.TabIndex = 39;
            this.CommentC1.Text = "5/2•R dla przemiany izochorycznej";
            this.CommentC1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentW2
            // 
            this.CommentW2.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.CommentW2, 4);
            this.CommentW2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentW2.Location = new System.Drawing.Point(0, 96);
            this.CommentW2.Margin = new System.Windows.Forms.Padding(0);
            this.CommentW2.Name = "CommentW2";
            this.CommentW2.Size = new System.Drawing.Size(216, 16);
            this.CommentW2.TabIndex = 38;
            this.CommentW2.Text = "pracę przy sprężaniu gazu";
            this.CommentW2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentW1
            // 
            this.CommentW1.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.CommentW1, 4);
            this.CommentW1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentW1.Location = new System.Drawing.Point(0, 80);
            this.CommentW1.Margin = new System.Windows.Forms.Padding(0);
            this.CommentW1.Name = "CommentW1";
            this.CommentW1.Size = new System.Drawing.Size(216, 16);
            this.CommentW1.TabIndex = 37;
            this.CommentW1.Text = "∆V < 0,  W > 0,   otoczenie wykonało";
            this.CommentW1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CommentU
            // 
            this.CommentU.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.CommentU, 4);
            this.CommentU.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CommentU.Location = new System.Drawing.Point(0, 40);
            this.CommentU.Margin = new System.Windows.Forms.Padding(0);
            this.CommentU.Name = "CommentU";
            this.CommentU.Size = new System.Drawing.Size(216, 16);
            this.CommentU.TabIndex = 36;
            this.CommentU.Text = "Energia wewnętrzna gazu wzrosła";
            this.CommentU.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ValueW
            // 
            this.ValueW.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValueW.AutoSize = true;
            this.ValueW.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ValueW.Location = new System.Drawing.Point(150, 61);
            this.ValueW.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ValueW.Name = "ValueW";
            this.ValueW.Size = new System.Drawing.Size(45, 13);
            this.ValueW.TabIndex = 35;
            this.ValueW.Text = "12999 J";
            // 
            // ValueU
            // 
            this.ValueU.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValueU.AutoSize = true;
            this.ValueU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ValueU.Location = new System.Drawing.Point(150, 21);
            this.ValueU.Margin = new System.Windows.Forms.Padding(0);
            this.ValueU.Name = "ValueU";
            this.ValueU.Size = new System.Drawing.Size(39, 13);
            this.ValueU.TabIndex = 34;
            this.ValueU.Text = "3999 J";
            // 
            // ValueT
            // 
            this.ValueT.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValueT.AutoSize = true;
            this.ValueT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ValueT.Location = new System.Drawing.Point(43, 21);
            this.ValueT.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ValueT.Name = "ValueT";
            this.ValueT.Size = new System.Drawing.Size(41, 13);
            this.ValueT.TabIndex = 31;
            this.ValueT.Text = "1399 K";
            // 
            // LabelC
            // 
            this.LabelC.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.LabelC, 4);
            this.LabelC.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LabelC.Location = new System.Drawing.Point(0, 136);
            this.LabelC.Margin = new System.Windows.Forms.Padding(0);
            this.LabelC.Name = "LabelC";
            this.LabelC.Size = new System.Drawing.Size(216, 16);
            this.LabelC.TabIndex = 30;
            this.LabelC.Text = "C = Q/(n•∆T) =";
            this.LabelC.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelQ
            // 
            this.LabelQ.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelQ.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.LabelQ, 2);
            this.LabelQ.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LabelQ.Location = new System.Drawing.Point(73, 117);
            this.LabelQ.Name = "LabelQ";
            this.LabelQ.Size = new System.Drawing.Size(74, 13);
            this.LabelQ.TabIndex = 29;
            this.LabelQ.Text = "Q = ∆U - W  =";
            // 
            // LabelW
            // 
            this.LabelW.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelW.AutoSize = true;
            this.LabelW.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LabelW.Location = new System.Drawing.Point(120, 61);
            this.LabelW.Name = "LabelW";
            this.LabelW.Size = new System.Drawing.Size(27, 13);
            this.LabelW.TabIndex = 28;
            this.LabelW.Text = "W =";
            // 
            // LabelU
            // 
            this.LabelU.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelU.AutoSize = true;
            this.LabelU.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LabelU.Location = new System.Drawing.Point(119, 21);
            this.LabelU.Margin = new System.Windows.Forms.Padding(0);
            this.LabelU.Name = "LabelU";
            this.LabelU.Size = new System.Drawing.Size(31, 13);
            this.LabelU.TabIndex = 27;
            this.LabelU.Text = "∆U =";
            // 
            // LabelV
            // 
            this.LabelV.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelV.AutoSize = true;
            this.LabelV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LabelV.Location = new System.Drawing.Point(10, 61);
            this.LabelV.Name = "LabelV";
            this.LabelV.Size = new System.Drawing.Size(30, 13);
            this.LabelV.TabIndex = 25;
            this.LabelV.Text = "∆V =";
            // 
            // LabelT
            // 
            this.LabelT.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.LabelT.AutoSize = true;
            this.LabelT.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.LabelT.Location = new System.Drawing.Point(10, 21);
            this.LabelT.Name = "LabelT";
            this.LabelT.Size = new System.Drawing.Size(30, 13);
            this.LabelT.TabIndex = 24;
            this.LabelT.Text = "∆T =";
            // 
            // ProcessLabel
            // 
            this.ProcessLabel.AutoSize = true;
            this.tableLayoutPanel1.SetColumnSpan(this.ProcessLabel, 4);
            this.ProcessLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcessLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.ProcessLabel.Location = new System.Drawing.Point(0, 0);
            this.ProcessLabel.Margin = new System.Windows.Forms.Padding(0);
            this.ProcessLabel.Name = "ProcessLabel";
            this.ProcessLabel.Size = new System.Drawing.Size(216, 16);
            this.ProcessLabel.TabIndex = 43;
            this.ProcessLabel.Text = "A-B: ogrzewanie izochoryczne";
            this.ProcessLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Font1
            // 
            this.Font1.AutoSize = true;
            this.Font1.Location = new System.Drawing.Point(184, 8);
            this.Font1.Name = "Font1";
            this.Font1.Size = new System.Drawing.Size(13, 13);
            this.Font1.TabIndex = 44;
            this.Font1.Text = "  ";
            this.Font1.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 4;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30F));
            this.tableLayoutPanel1.Controls.Add(this.ProcessLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.LabelT, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.ValueQ, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.ValueT, 1, 1);
            this.tableLayoutPanel1.Controls.Add(this.LabelU, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.ValueU, 3, 1);
            this.tableLayoutPanel1.Controls.Add(this.CommentU, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.LabelQ, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.CommentW1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.LabelV, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.ValueW, 3, 3);
            this.tableLayoutPanel1.Controls.Add(this.LabelW, 2, 3);
            this.tableLayoutPanel1.Controls.Add(this.CommentW2, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.LabelC, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.CommentC1, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.CommentC2, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.ValueV, 1, 3);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 12F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 8F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(216, 200);
            this.tableLayoutPanel1.TabIndex = 46;
            // 
            // ValueV
            // 
            this.ValueV.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ValueV.AutoSize = true;
            this.ValueV.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.ValueV.Location = new System.Drawing.Point(43, 61);
            this.ValueV.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ValueV.Name = "ValueV";
            this.ValueV.Size = new System.Drawing.Size(54, 13);
            this.ValueV.TabIndex = 31;
            this.ValueV.Text = "22,99 dm³";
            // 
            // ProcessBox
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.Font1);
            this.Name = "ProcessBox";
            this.Size = new System.Drawing.Size(216, 200);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Label ValueQ;
        private System.Windows.Forms.Label CommentC2;
        private System.Windows.Forms.Label CommentC1;
        private System.Windows.Forms.Label CommentW2;
        private System.Windows.Forms.Label CommentW1;
        private System.Windows.Forms.Label CommentU;
        private System.Windows.Forms.Label ValueW;
        private System.Windows.Forms.Label ValueU;
        private System.Windows.Forms.Label ValueT;
        private System.Windows.Forms.Label LabelC;
        private System.Windows.Forms.Label LabelQ;
        private System.Windows.Forms.Label LabelW;
        private System.Windows.Forms.Label LabelU;
        private System.Windows.Forms.Label LabelV;
        private System.Windows.Forms.Label LabelT;
        private System.Windows.Forms.Label ProcessLabel;
        private System.Windows.Forms.Label Font1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label ValueV;
    }
}
