using System;
using System.Drawing;
using System.Windows.Forms;

namespace GraphTest
{
    public partial class CycleInfo : Form
	{
        private System.ComponentModel.IContainer components;

        private ToolStripStatusLabel Status_PressureLabel;
        private ToolStripStatusLabel Status_PressureValue;
        private ToolStripStatusLabel Status_VolumeLabel;
        private ToolStripStatusLabel Status_VolumeValue;
        private ToolStripStatusLabel Status_TemperatureLabel;
        private ToolStripStatusLabel Status_TemperatureValue;
        private StatusStrip StatusStrip;
        private ToolStripStatusLabel Status_Separator;
        private ToolStripContainer toolStripContainer1;
        private ToolStrip toolStrip1;
        private ToolStripButton toolButtonOpen;
        private ToolStripButton toolButtonSave;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton toolButtonSetup;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.ImageList imageList1;
        public TableLayoutPanel tableLayoutPanel1;
        private MainChart MainBox;
        private ToolStripStatusLabel Status_WorkLabel;
        private ToolStripStatusLabel Status_WorkValue;
        private ToolStripStatusLabel Status_HeatLabel;
        private ToolStripStatusLabel Status_HeatValue;
        private ToolStripStatusLabel Status_EnergyLabel;
        private ToolStripStatusLabel Status_EnergyValue;
        private ToolStripButton toolButtonClear;
        private ToolStripSeparator toolStripSeparator2;
        private SaveFileDialog saveFileDialog1;
        private OpenFileDialog openFileDialog1;
        private ToolStripStatusLabel Status_SummaryLabel;
        private ChartWindow SmallVT;
        private ChartWindow SmallPT;
        private ToolStripStatusLabel Status_PointLabel;
        public  Timer timer1;
        private Label ChartTitle;

        private ProcessBox processData = null;
        private CommentBox commentBox = null;
        private CommentText commentText = null;
        private PointBox pointInfoBox = null;
        private CycleBox cycleInfoBox = null;
        private int displayedProcessInfo = 0;
        private int displayedPointInfo = 0;
        private int displayedCommentInfo = 0;
        private int displayedCycleInfo = 0;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            ToolStripButton toolButtonView;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CycleInfo));
            this.Status_PressureLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_PressureValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_VolumeLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_VolumeValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_TemperatureLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_TemperatureValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.StatusStrip = new System.Windows.Forms.StatusStrip();
            this.Status_PointLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_Separator = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_SummaryLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_WorkLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_WorkValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_HeatLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_HeatValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_EnergyLabel = new System.Windows.Forms.ToolStripStatusLabel();
            this.Status_EnergyValue = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripContainer1 = new System.Windows.Forms.ToolStripContainer();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.MainBox = new MainChart();
            this.SmallVT = new ChartWindow();
            this.SmallPT = new ChartWindow();
            this.ChartTitle = new System.Windows.Forms.Label();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolButtonOpen = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSave = new System.Windows.Forms.ToolStripButton();
            this.toolButtonClear = new System.Windows.Forms.ToolStripButton();
            this.toolButtonSetup = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            toolButtonView = new System.Windows.Forms.ToolStripButton();
            this.StatusStrip.SuspendLayout();
            this.toolStripContainer1.ContentPanel.SuspendLayout();
            this.toolStripContainer1.TopToolStripPanel.SuspendLayout();
            this.toolStripContainer1.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallVT)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPT)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolButtonView
            // 
            toolButtonView.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonView.Image")));
            toolButtonView.ImageTransparentColor = System.Drawing.Color.Magenta;
            toolButtonView.Name = "toolButtonView";
            toolButtonView.Size = new System.Drawing.Size(61, 22);
            toolButtonView.Text = "Widok";
            toolButtonView.Click += new System.EventHandler(this.toolButtonView_Click);
            // 
            // Status_PressureLabel
            // 
            this.Status_PressureLabel.AutoToolTip = true;
            this.Status_PressureLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Status_PressureLabel.Name = "Status_PressureLabel";
            this.Status_PressureLabel.Size = new System.Drawing.Size(34, 21);
            this.Status_PressureLabel.Text = "p =";
            this.Status_PressureLabel.ToolTipText = "Ciśnienie w punkcie wskazywanym przez kursor";
            // 
            // Status_PressureValue
            // 
            this.Status_PressureValue.AutoToolTip = true;
            this.Status_PressureValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Status_PressureValue.Name = "Status_PressureValue";
            this.Status_PressureValue.Size = new System.Drawing.Size(54, 21);
            this.Status_PressureValue.Text = "100Pa";
            this.Status_PressureValue.ToolTipText = "Ciśnienie w punkcie wskazywanym przez kursor";
            // 
            // Status_VolumeLabel
            // 
            this.Status_VolumeLabel.AutoToolTip = true;
            this.Status_VolumeLabel.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Status_VolumeLabel.Name = "Status_VolumeLabel";
            this.Status_VolumeLabel.Size = new System.Drawing.Size(47, 21);
            this.Status_VolumeLabel.Text = "   V =";
            this.Status_VolumeLabel.ToolTipText = "Objętość w punkcie wskazywanym przez kursor";
            // 
            // Status_VolumeValue
            // 
            this.Status_VolumeValue.AutoToolTip = true;
            this.Status_VolumeValue.Font = new System.Drawing.Font("Segoe UI", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(238)));
            this.Status_VolumeValue.Name = "Status_VolumeValue";
            this.Status_VolumeValue.Size = new System.Drawing.Size(48, 21);
            this.Status_VolumeValue.Text = "6dm³";
            this.Status_VolumeValue.ToolTipText = "Objętość w punkcie wskazywanym przez kursor";
            // 
            // Status_TemperatureLabel
            // 
            this.Status_TemperatureLabel.AutoToolTip = true;
            this.Status_TemperatureLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_TemperatureLabel.Name = "Status_TemperatureLabel";
            this.Status_TemperatureLabel.Size = new System.Drawing.Size(45, 21);
            this.Status_TemperatureLabel.Text = "   T =";
            this.Status_TemperatureLabel.ToolTipText = "Temperatura w punkcie wskazywanym przez kursor";
            // 
            // Status_TemperatureValue
            // 
            this.Status_TemperatureValue.AutoToolTip = true;
            this.Status_TemperatureValue.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_TemperatureValue.Name = "Status_TemperatureValue";
            this.Status_TemperatureValue.Size = new System.Drawing.Size(46, 21);
            this.Status_TemperatureValue.Text = "340K";
            this.Status_TemperatureValue.ToolTipText = "Temperatura w punkcie wskazywanym przez kursor";
            // 
            // StatusStrip
            // 
            this.StatusStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Status_PointLabel,
            this.Status_PressureLabel,
            this.Status_PressureValue,
            this.Status_VolumeLabel,
            this.Status_VolumeValue,
            this.Status_TemperatureLabel,
            this.Status_TemperatureValue,
            this.Status_Separator,
            this.Status_SummaryLabel,
            this.Status_WorkLabel,
            this.Status_WorkValue,
            this.Status_HeatLabel,
            this.Status_HeatValue,
            this.Status_EnergyLabel,
            this.Status_EnergyValue});
            this.StatusStrip.Location = new System.Drawing.Point(0, 704);
            this.StatusStrip.Name = "StatusStrip";
            this.StatusStrip.Size = new System.Drawing.Size(1008, 26);
            this.StatusStrip.TabIndex = 1;
            this.StatusStrip.Text = "Status";
            this.StatusStrip.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.StatusStrip_ItemClicked);
            // 
            // Status_PointLabel
            // 
            this.Status_PointLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_PointLabel.Name = "Status_PointLabel";
            this.Status_PointLabel.Size = new System.Drawing.Size(27, 21);
            this.Status_PointLabel.Text = "A: ";
            // 
            // Status_Separator
            // 
            this.Status_Separator.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold);
            this.Status_Separator.Name = "Status_Separator";
            this.Status_Separator.Size = new System.Drawing.Size(49, 21);
            this.Status_Separator.Text = "              ";
            // 
            // Status_SummaryLabel
            // 
            this.Status_SummaryLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_SummaryLabel.Name = "Status_SummaryLabel";
            this.Status_SummaryLabel.Size = new System.Drawing.Size(22, 21);
            this.Status_SummaryLabel.Text = "   ";
            // 
            // Status_WorkLabel
            // 
            this.Status_WorkLabel.AutoToolTip = true;
            this.Status_WorkLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_WorkLabel.Name = "Status_WorkLabel";
            this.Status_WorkLabel.Size = new System.Drawing.Size(14, 21);
            this.Status_WorkLabel.Text = " ";
            this.Status_WorkLabel.ToolTipText = "Praca wykonana przez gaz";
            // 
            // Status_WorkValue
            // 
            this.Status_WorkValue.AutoToolTip = true;
            this.Status_WorkValue.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_WorkValue.Name = "Status_WorkValue";
            this.Status_WorkValue.Size = new System.Drawing.Size(14, 21);
            this.Status_WorkValue.Text = " ";
            this.Status_WorkValue.ToolTipText = "Praca wykonana przez gaz";
            // 
            // Status_HeatLabel
            // 
            this.Status_HeatLabel.AutoToolTip = true;
            this.Status_HeatLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_HeatLabel.Name = "Status_HeatLabel";
            this.Status_HeatLabel.Size = new System.Drawing.Size(14, 21);
            this.Status_HeatLabel.Text = " ";
            this.Status_HeatLabel.ToolTipText = "Dostarczona energia cieplna";
            // 
            // Status_HeatValue
            // 
            this.Status_HeatValue.AutoToolTip = true;
            this.Status_HeatValue.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_HeatValue.Name = "Status_HeatValue";
            this.Status_HeatValue.Size = new System.Drawing.Size(14, 21);
            this.Status_HeatValue.Text = " ";
            this.Status_HeatValue.ToolTipText = "Dostarczona energia cieplna";
            // 
            // Status_EnergyLabel
            // 
            this.Status_EnergyLabel.AutoToolTip = true;
            this.Status_EnergyLabel.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_EnergyLabel.Name = "Status_EnergyLabel";
            this.Status_EnergyLabel.Size = new System.Drawing.Size(14, 21);
            this.Status_EnergyLabel.Text = " ";
            this.Status_EnergyLabel.ToolTipText = "Zmiana energii wewnętrznej";
            this.Status_EnergyLabel.Click += new System.EventHandler(this.Status_EnergyLabel_Click);
            // 
            // Status_EnergyValue
            // 
            this.Status_EnergyValue.AutoToolTip = true;
            this.Status_EnergyValue.Font = new System.Drawing.Font("Segoe UI", 12F);
            this.Status_EnergyValue.Name = "Status_EnergyValue";
            this.Status_EnergyValue.Size = new System.Drawing.Size(14, 21);
            this.Status_EnergyValue.Text = " ";
            this.Status_EnergyValue.ToolTipText = "Zmiana energii wewnętrznej";
            // 
            // toolStripContainer1
            // 
            this.toolStripContainer1.BottomToolStripPanelVisible = false;
            // 
            // toolStripContainer1.ContentPanel
            // 
            this.toolStripContainer1.ContentPanel.Controls.Add(this.tableLayoutPanel1);
            this.toolStripContainer1.ContentPanel.Size = new System.Drawing.Size(1008, 679);
            this.toolStripContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.toolStripContainer1.LeftToolStripPanelVisible = false;
            this.toolStripContainer1.Location = new System.Drawing.Point(0, 0);
            this.toolStripContainer1.Name = "toolStripContainer1";
            this.toolStripContainer1.RightToolStripPanelVisible = false;
            this.toolStripContainer1.Size = new System.Drawing.Size(1008, 704);
            this.toolStripContainer1.TabIndex = 2;
            this.toolStripContainer1.Text = "toolStripContainer1";
            // 
            // toolStripContainer1.TopToolStripPanel
            // 
            this.toolStripContainer1.TopToolStripPanel.Click += new System.EventHandler(this.toolStripContainer1_TopToolStripPanel_Click);
            this.toolStripContainer1.TopToolStripPanel.Controls.Add(this.toolStrip1);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 75F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableLayoutPanel1.Controls.Add(this.MainBox, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.SmallVT, 1, 2);
            this.tableLayoutPanel1.Controls.Add(this.SmallPT, 1, 3);
            this.tableLayoutPanel1.Controls.Add(this.ChartTitle, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 7F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 31F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1008, 679);
            this.tableLayoutPanel1.TabIndex = 0;
            // 
            // MainBox
            // 
            this.MainBox.AxisColor = System.Drawing.Color.Black;
            this.MainBox.AxisFontSize = 10D;
            this.MainBox.AxisLineWidth = 2D;
            this.MainBox.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.MainBox.ChartLineWidth = 0D;
            this.MainBox.ChartName = null;
            this.MainBox.ChartPointSize = 0D;
            this.MainBox.ChartText = null;
            this.MainBox.Cursor = System.Windows.Forms.Cursors.Arrow;
            this.MainBox.DataFontSize = 12D;
            this.MainBox.DataLineWidth = 2D;
            this.MainBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainBox.FrameBottom = 0D;
            this.MainBox.FrameColor = System.Drawing.Color.Black;
            this.MainBox.FrameLeft = 0D;
            this.MainBox.FrameLineWidth = 2D;
            this.MainBox.FrameSize = new System.Drawing.SizeF(0.8F, 0.9F);
            this.MainBox.FrameStart = new System.Drawing.SizeF(0.15F, 0.06F);
            this.MainBox.FullSize = new System.Drawing.SizeF(720F, 720F);
            this.MainBox.GridColor = System.Drawing.Color.Silver;
            this.MainBox.GridLineWidth = 1D;
            this.MainBox.LineColor = System.Drawing.Color.Silver;
            this.MainBox.Location = new System.Drawing.Point(3, 50);
            this.MainBox.Name = "MainBox";
            this.tableLayoutPanel1.SetRowSpan(this.MainBox, 3);
            this.MainBox.Size = new System.Drawing.Size(750, 626);
            this.MainBox.TabIndex = 9;
            this.MainBox.TabStop = false;
            this.MainBox.TextFontSize = 14D;
            this.MainBox.ChartMouseDblClick += new System.EventHandler(this.MainBox_ChartMouseDblClick);
            this.MainBox.ChartMouseClick += new System.EventHandler(this.MainBox_ChartMouseClick);
            this.MainBox.ChartMouseUp += new System.EventHandler(this.MainBox_ChartMouseUp);
            this.MainBox.ChartMouseDown += new System.EventHandler(this.MainBox_ChartMouseDown);
            this.MainBox.ChartMouseMove += new System.EventHandler(this.MainBox_ChartMouseMove);
            this.MainBox.ChartMouseEnter += new System.EventHandler(this.MainBox_ChartMouseEnter);
            this.MainBox.ChartMouseLeave += new System.EventHandler(this.MainBox_ChartMouseLeave);
            this.MainBox.ChartMouseDrag += new System.EventHandler(this.MainBox_ChartMouseDrag);
            this.MainBox.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.MainBox_PreviewKeyDown);
            // 
            // SmallVT
            // 
            this.SmallVT.AxisColor = System.Drawing.Color.Black;
            this.SmallVT.AxisFontSize = 12D;
            this.SmallVT.AxisLineWidth = 2D;
            this.SmallVT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SmallVT.ChartLineWidth = 0D;
            this.SmallVT.ChartName = null;
            this.SmallVT.ChartPointSize = 0D;
            this.SmallVT.ChartText = "V(T)";
            this.SmallVT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SmallVT.DataFontSize = 16D;
            this.SmallVT.DataLineWidth = 2D;
            this.SmallVT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SmallVT.FrameBottom = 0D;
            this.SmallVT.FrameColor = System.Drawing.Color.Black;
            this.SmallVT.FrameLeft = 0D;
            this.SmallVT.FrameLineWidth = 2D;
            this.SmallVT.FrameSize = new System.Drawing.SizeF(0.9F, 0.9F);
            this.SmallVT.FrameStart = new System.Drawing.SizeF(0.05F, 0.05F);
            this.SmallVT.FullSize = new System.Drawing.SizeF(360F, 300F);
            this.SmallVT.GridColor = System.Drawing.Color.DarkGray;
            this.SmallVT.GridLineWidth = 1D;
            this.SmallVT.LineColor = System.Drawing.Color.DarkGray;
            this.SmallVT.Location = new System.Drawing.Point(759, 260);
            this.SmallVT.Name = "SmallVT";
            this.SmallVT.ShowAxis = false;
            this.SmallVT.ShowGrid = true;
            this.SmallVT.Size = new System.Drawing.Size(246, 204);
            this.SmallVT.StartupMode = DisplayMode.VT;
            this.SmallVT.TabIndex = 10;
            this.SmallVT.TabStop = false;
            this.SmallVT.TextFontSize = 14D;
            this.SmallVT.Click += new System.EventHandler(this.SmallVT_Click);
            // 
            // SmallPT
            // 
            this.SmallPT.AxisColor = System.Drawing.Color.Black;
            this.SmallPT.AxisFontSize = 12D;
            this.SmallPT.AxisLineWidth = 2D;
            this.SmallPT.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.SmallPT.ChartLineWidth = 0D;
            this.SmallPT.ChartName = null;
            this.SmallPT.ChartPointSize = 0D;
            this.SmallPT.ChartText = "p(T)";
            this.SmallPT.Cursor = System.Windows.Forms.Cursors.Hand;
            this.SmallPT.DataFontSize = 16D;
            this.SmallPT.DataLineWidth = 2D;
            this.SmallPT.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SmallPT.FrameBottom = 0D;
            this.SmallPT.FrameColor = System.Drawing.Color.Black;
            this.SmallPT.FrameLeft = 0D;
            this.SmallPT.FrameLineWidth = 2D;
            this.SmallPT.FrameSize = new System.Drawing.SizeF(0.9F, 0.9F);
            this.SmallPT.FrameStart = new System.Drawing.SizeF(0.05F, 0.05F);
            this.SmallPT.FullSize = new System.Drawing.SizeF(360F, 300F);
            this.SmallPT.GridColor = System.Drawing.Color.DarkGray;
            this.SmallPT.GridLineWidth = 1D;
            this.SmallPT.LineColor = System.Drawing.Color.DarkGray;
            this.SmallPT.Location = new System.Drawing.Point(759, 470);
            this.SmallPT.Name = "SmallPT";
            this.SmallPT.ShowAxis = false;
            this.SmallPT.ShowGrid = true;
            this.SmallPT.Size = new System.Drawing.Size(246, 206);
            this.SmallPT.StartupMode = DisplayMode.pT;
            this.SmallPT.TabIndex = 11;
            this.SmallPT.TabStop = false;
            this.SmallPT.TextFontSize = 14D;
            this.SmallPT.Click += new System.EventHandler(this.SmallPT_Click);
            // 
            // ChartTitle
            // 
            this.ChartTitle.AutoSize = true;
            this.ChartTitle.Dock = System.Windows.Forms.DockStyle.Left;
            this.ChartTitle.Font = new System.Drawing.Font("Microsoft Sans Serif", 18F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.ChartTitle.ForeColor = System.Drawing.Color.Navy;
            this.ChartTitle.Location = new System.Drawing.Point(3, 0);
            this.ChartTitle.Name = "ChartTitle";
            this.ChartTitle.Size = new System.Drawing.Size(546, 47);
            this.ChartTitle.TabIndex = 12;
            this.ChartTitle.Text = "Przemiany gazowe i prawa gazu doskonałego";
            this.ChartTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStrip1
            // 
            this.toolStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolButtonOpen,
            this.toolButtonSave,
            this.toolButtonClear,
            this.toolButtonSetup,
            toolButtonView,
            this.toolStripSeparator1,
            this.toolStripSeparator2});
            this.toolStrip1.Location = new System.Drawing.Point(3, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(360, 25);
            this.toolStrip1.TabIndex = 0;
            // 
            // toolButtonOpen
            // 
            this.toolButtonOpen.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonOpen.Image")));
            this.toolButtonOpen.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonOpen.Name = "toolButtonOpen";
            this.toolButtonOpen.Size = new System.Drawing.Size(59, 22);
            this.toolButtonOpen.Text = "Czytaj";
            this.toolButtonOpen.ToolTipText = "Wczytaj zapamiętane dane";
            this.toolButtonOpen.Click += new System.EventHandler(this.toolButtonOpen_Click);
            // 
            // toolButtonSave
            // 
            this.toolButtonSave.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSave.Image")));
            this.toolButtonSave.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSave.Name = "toolButtonSave";
            this.toolButtonSave.Size = new System.Drawing.Size(60, 22);
            this.toolButtonSave.Text = "Zapisz";
            this.toolButtonSave.Click += new System.EventHandler(this.toolButtonSave_Click);
            // 
            // toolButtonClear
            // 
            this.toolButtonClear.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonClear.Image")));
            this.toolButtonClear.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonClear.Name = "toolButtonClear";
            this.toolButtonClear.Size = new System.Drawing.Size(72, 22);
            this.toolButtonClear.Text = "Wyczyść";
            this.toolButtonClear.Click += new System.EventHandler(this.toolButtonClear_Click);
            // 
            // toolButtonSetup
            // 
            this.toolButtonSetup.Image = ((System.Drawing.Image)(resources.GetObject("toolButtonSetup.Image")));
            this.toolButtonSetup.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolButtonSetup.Name = "toolButtonSetup";
            this.toolButtonSetup.Size = new System.Drawing.Size(84, 22);
            this.toolButtonSetup.Text = "Ustawienia";
            this.toolButtonSetup.Click += new System.EventHandler(this.toolButtonSetup_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
            // 
            // imageList1
            // 
            this.imageList1.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.imageList1.ImageSize = new System.Drawing.Size(16, 16);
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.saveFileDialog1_FileOk);
            // 
            // openFileDialog1
            // 
            this.openFileDialog1.FileName = "openFileDialog1";
            this.openFileDialog1.FileOk += new System.ComponentModel.CancelEventHandler(this.openFileDialog1_FileOk);
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // CycleInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1008, 730);
            this.Controls.Add(this.toolStripContainer1);
            this.Controls.Add(this.StatusStrip);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(800, 599);
            this.Name = "CycleInfo";
            this.Text = "Przemiany gazowe";
            this.ClientSizeChanged += new System.EventHandler(this.CycleInfo_ClientSizeChanged);
            this.SizeChanged += new System.EventHandler(this.CycleInfo_SizeChanged);
            this.StatusStrip.ResumeLayout(false);
            this.StatusStrip.PerformLayout();
            this.toolStripContainer1.ContentPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.ResumeLayout(false);
            this.toolStripContainer1.TopToolStripPanel.PerformLayout();
            this.toolStripContainer1.ResumeLayout(false);
            this.toolStripContainer1.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallVT)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SmallPT)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        public int DisplayInfoWindow()
        {
            int 	commentInfo = 0;
            int 	processSelection = 0;
            int 	pointSelection = 0;
            int 	localCommentInfo = 0;
            Size	newSize = new Size();

            if (timer1.Enabled) timer1.Stop();
            processSelection = MainBox.SelectedProcess;
            if (processSelection == 0)
            {
                pointSelection = MainBox.SelectedPoint;
            }

            if (processSelection == 0 && pointSelection == 0)
            {
                if (MainBox.IsClosed == true)
                {
                    commentInfo = 1;
                }
                else if (MainBox.LastPoint == 3)
                {
                    localCommentInfo = 4;
                }
                else if (MainBox.LastPoint == 2)
                {
                    localCommentInfo = 3;
                }
                else if (MainBox.LastPoint == 1)
                {
                    localCommentInfo = 2;
                }
                else
                {
                    localCommentInfo = 1;
                }
            }

            if (commentInfo == 0 && displayedCycleInfo != 0)
            {
                if (cycleInfoBox != null) tableLayoutPanel1.Controls.Remove(cycleInfoBox);
                cycleInfoBox = null;
                displayedCycleInfo = 0;
            }

            if (processSelection == 0 && displayedProcessInfo != 0)
            {
                if (processData != null) tableLayoutPanel1.Controls.Remove(processData);
                processData = null;
                displayedProcessInfo = 0;
            }

            if (pointSelection == 0 && displayedPointInfo != 0)
            {
                if (pointInfoBox != null) tableLayoutPanel1.Controls.Remove(pointInfoBox);
                if (MainBox.ActivePoint != 0) MainBox.ShadowPoint(0, new PointF());
                pointInfoBox = null;
                displayedPointInfo = 0;
            }

            if (localCommentInfo == 0 && displayedCommentInfo != 0)
            {
                if (commentBox != null) tableLayoutPanel1.Controls.Remove(commentBox);
                if (commentText != null) tableLayoutPanel1.Controls.Remove(commentText);
                commentBox = null;
                commentText = null;
                displayedCommentInfo = 0;
            }


            if (commentInfo != 0)
            {
                processSelection = MainBox.SelectedProcess;
                {
                    if (cycleInfoBox == null) cycleInfoBox = new CycleBox();
                    if (cycleInfoBox == null)
                    {
                        MessageBox.Show("cycleInfoBox == null", "InfoWindow",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }
                    if (displayedCycleInfo == 0)
                    {
                        newSize = SetBoxSize(newSize);
                        cycleInfoBox.CheckBoxSize(newSize);
                        tableLayoutPanel1.Controls.Add(cycleInfoBox, 1, commentRow);
                    }
                    if (commentInfo != displayedCycleInfo)
                    {
                        displayedCycleInfo = commentInfo;
                    }
                    cycleInfoBox.UpdateInfo();
                    return 0;
                }
            }
            else if (processSelection != 0)
            {
                processSelection = MainBox.SelectedProcess;
                {
                    if (processData == null) processData = new ProcessBox();
                    if (processData == null)
                    {
                        MessageBox.Show("processData == null", "InfoWindow",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }
                    if (displayedProcessInfo == 0)
                    {
                        newSize = SetBoxSize(newSize);
                        processData.CheckBoxSize(newSize);
                        tableLayoutPanel1.Controls.Add(processData, 1, commentRow);
                        processData.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
                    }
                    if (processSelection != displayedProcessInfo)
                    {
                        displayedProcessInfo = processSelection;
                    }
                    processData.UpdateProcessInfo(processSelection);
                    return 0;
                }
            }
            else if (pointSelection != 0)
            {
                processSelection = MainBox.SelectedProcess;
                {
                    if (pointInfoBox == null) pointInfoBox = new PointBox();
                    if (pointInfoBox == null)
                    {
                        MessageBox.Show("pointInfoBox == null", "InfoWindow",
                                        MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return 0;
                    }
                    if (displayedPointInfo == 0)
                    {
                        newSize = SetBoxSize(newSize);
                        pointInfoBox.CheckBoxSize(newSize);
                        tableLayoutPanel1.Controls.Add(pointInfoBox, 1, commentRow);
                        pointInfoBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
                    }
                    if (pointSelection != displayedPointInfo)
                    {
                        displayedPointInfo = pointSelection;
                    }
                    pointInfoBox.UpdatePointBox(pointSelection);
                    timer1.Start();
                    return 0;
                }
            }
            else if (displayedCommentInfo != localCommentInfo)
            {
                if (commentBox != null) tableLayoutPanel1.Controls.Remove(commentBox);
                if (commentText != null) tableLayoutPanel1.Controls.Remove(commentText);
                commentBox = null;
                commentText = null;
                displayedCommentInfo = 0;
                switch (localCommentInfo)
                {
                    case 1: commentText = new CommentText(); break;
                    case 2: commentBox = new CommentBox2(); break;
                    case 3: commentBox = new CommentBox3(); break;
                    case 4: commentBox = new CommentBox4(); break;
                    default: commentBox = new CommentBox(); break;
                }
                if (commentBox == null && commentText == null)
                {
                    MessageBox.Show("commentBox == null", "InfoWindow",
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return localCommentInfo;
                }

                if (commentText != null)
                {
                    newSize = SetBoxSize(newSize);
                    commentText.CheckBoxSize(newSize);
                    tableLayoutPanel1.Controls.Add(commentText, 1, commentRow);
                    commentText.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
                    displayedCommentInfo = localCommentInfo;
                }
                if (commentBox != null)
                {
                    newSize = SetBoxSize(newSize);
                    commentBox.CheckBoxSize(newSize);
                    tableLayoutPanel1.Controls.Add(commentBox, 1, commentRow);
                    commentBox.Anchor = ((AnchorStyles.Top | AnchorStyles.Left));
                    displayedCommentInfo = localCommentInfo;
                }
            }
            return localCommentInfo;
        }

        private Size SetBoxSize(Size oldSize)
        {
            // Find prefferer size of process box
            bool noCommentBox = true;
            if (pointInfoBox != null || processData != null || cycleInfoBox != null) noCommentBox = false;

            Size size = new Size();
            if (tableLayoutPanel1.ColumnStyles[1].SizeType == SizeType.Percent)
            {
                size.Width = (int)(0.01 * tableLayoutPanel1.ColumnStyles[1].Width * tableLayoutPanel1.ClientRectangle.Width);
            }
            else
            {
                size.Width = (int)tableLayoutPanel1.ColumnStyles[1].Width;
            }
            if (tableLayoutPanel1.RowStyles[1].SizeType == SizeType.Percent)
            {
                size.Height = (int)(0.01 * tableLayoutPanel1.RowStyles[1].Height * tableLayoutPanel1.ClientRectangle.Height);
            }
            else
            {
                size.Height = (int)tableLayoutPanel1.RowStyles[1].Height;
            }
            // 
            // Maintain PointBox aspect. Pointbox may be wider than actual.
            //
            if (noCommentBox)
            {
                if (size.Width >= (int)(size.Height * 1.15))
                {
                    size.Width = (int)(size.Height * 1.15);
                }
                else if (size.Width > size.Height * CommentBox.DefaultSize.Width / CommentBox.DefaultSize.Height)
                {
                }
                else
                {
                    size.Height = (int)(size.Width * CommentBox.DefaultSize.Height / CommentBox.DefaultSize.Width);
                }
            }
            else
            {
                if (size.Width > size.Height * CommentBox.DefaultSize.Width / CommentBox.DefaultSize.Height)
                {
                    size.Width = (int)(size.Height * CommentBox.DefaultSize.Width / CommentBox.DefaultSize.Height);
                }
                else
                {
                    size.Height = (int)(size.Width * CommentBox.DefaultSize.Height / CommentBox.DefaultSize.Width);
                }
            }
            if (oldSize == size)
            {
                return oldSize;
            }

            if (oldSize.Width == size.Width + 1 || oldSize.Width == size.Width - 1 || oldSize.Width == size.Width)
            {
                if (oldSize.Height == size.Height + 1 || oldSize.Height == size.Height - 1 || oldSize.Height == size.Height)
                {
                    return oldSize;
                }
            }
            return size;
        }

        public void ResizeInfoWindow()
        {
            CommentBox cb = null;
            if (pointInfoBox != null)
            {
                cb = pointInfoBox;
            }
            else if (processData != null)
            {
                cb = processData;
            }
            else if (cycleInfoBox != null)
            {
                cb = cycleInfoBox;
            }
            else if (commentBox != null)
            {
                cb = commentBox;
            }
            else if (commentText != null)
            {
                cb = commentText;
            }
            else
            {
                return;
            }

            Size newsize = SetBoxSize(cb.Size);
            if (cb.Size == newsize)
            {
                return;
            }
            cb.CheckBoxSize(newsize);

        }


        private void processData_Resize(object sender, EventArgs e)
        {
            if (processData != null)
            {
                SizeF s = processData.Size;
                SizeF r = new SizeF();
                r.Width = s.Width / 240f; r.Height = s.Height / 240f;
                processData.Font = new Font(processData.Font.Name, (float)(8.25 * r.Height));
            }
        }

	}
}
