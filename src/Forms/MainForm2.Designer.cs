namespace TmCommander.Forms {
   partial class MainForm2 {
      /// <summary>
      /// Required designer variable.
      /// </summary>
      private System.ComponentModel.IContainer components = null;

      /// <summary>
      /// Clean up any resources being used.
      /// </summary>
      /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
      protected override void Dispose( bool disposing ) {
         if( disposing && (components != null) ) {
            components.Dispose();
         }
         base.Dispose( disposing );
      }

      #region Windows Form Designer generated code

      /// <summary>
      /// Required method for Designer support - do not modify
      /// the contents of this method with the code editor.
      /// </summary>
      private void InitializeComponent() {
         this.components = new System.ComponentModel.Container();
         System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( MainForm2 ) );
         this._ToolContainer = new System.Windows.Forms.ToolStripContainer();
         this.panel2 = new System.Windows.Forms.Panel();
         this.panel5 = new System.Windows.Forms.Panel();
         this.itemsGroupBox = new System.Windows.Forms.GroupBox();
         this.itemsGridView = new System.Windows.Forms.DataGridView();
         this.splitter2 = new System.Windows.Forms.Splitter();
         this.panel4 = new System.Windows.Forms.Panel();
         this._QueuesPanel = new System.Windows.Forms.Panel();
         this.groupBox2 = new System.Windows.Forms.GroupBox();
         this._MainDataGridView = new System.Windows.Forms.DataGridView();
         this.panel1 = new System.Windows.Forms.Panel();
         this._MeasureLabel1 = new System.Windows.Forms.Label();
         this.jobPowerBox = new System.Windows.Forms.TextBox();
         this.label6 = new System.Windows.Forms.Label();
         this.splitter1 = new System.Windows.Forms.Splitter();
         this._JobPanel = new System.Windows.Forms.Panel();
         this.groupBox1 = new System.Windows.Forms.GroupBox();
         this.panel3 = new System.Windows.Forms.Panel();
         this._JobMonitorPanel = new System.Windows.Forms.Panel();
         this._StreamsGroupBox = new System.Windows.Forms.GroupBox();
         this._JobStreamsDataGridView = new System.Windows.Forms.DataGridView();
         this._JobResultPanel = new System.Windows.Forms.Panel();
         this.label7 = new System.Windows.Forms.Label();
         this.checkedValueMeasureLabel3 = new System.Windows.Forms.Label();
         this.checkedValueMeasureLabel2 = new System.Windows.Forms.Label();
         this._JobDescentInPercTextBox = new System.Windows.Forms.TextBox();
         this._JobDetailsButton = new System.Windows.Forms.Button();
         this.label2 = new System.Windows.Forms.Label();
         this.label1 = new System.Windows.Forms.Label();
         this._JobDescentTextBox = new System.Windows.Forms.TextBox();
         this._JobStartValueTextBox = new System.Windows.Forms.TextBox();
         this._JobParamsPanel = new System.Windows.Forms.Panel();
         this._JobParamsPanel2 = new System.Windows.Forms.Panel();
         this._UsesStreamsCheckBox = new System.Windows.Forms.CheckBox();
         this.toolStrip1 = new System.Windows.Forms.ToolStrip();
         this.runJobToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.breakJobToolStripButton = new System.Windows.Forms.ToolStripButton();
         this._ToolStripProgressBar = new System.Windows.Forms.ToolStripProgressBar();
         this.statusStrip = new System.Windows.Forms.StatusStrip();
         this.connectionStatusLabel = new System.Windows.Forms.ToolStripStatusLabel();
         this._TopPanel = new System.Windows.Forms.Panel();
         this.checkedValueMeasureLabel = new System.Windows.Forms.Label();
         this.checkedValueTitleLabel = new System.Windows.Forms.Label();
         this.checkedValueBox = new System.Windows.Forms.TextBox();
         this._SignPanel = new System.Windows.Forms.Panel();
         this.label4 = new System.Windows.Forms.Label();
         this._ToolStrip = new System.Windows.Forms.ToolStrip();
         this.mNewJobToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.changeGraphicToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.showItemsToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.mExitToolStripButton = new System.Windows.Forms.ToolStripButton();
         this._LogToolStripButton = new System.Windows.Forms.ToolStripButton();
         this.switchOnAllToolStripButton = new System.Windows.Forms.ToolStripButton();
         this._LogOpenFileDialog = new System.Windows.Forms.OpenFileDialog();
         this._JobStreamCollectionBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this.itemsBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this._MonitorBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this._JobCoreBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this._JobBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this._MainCollectionBindingSource = new System.Windows.Forms.BindingSource( this.components );
         this._ToolContainer.ContentPanel.SuspendLayout();
         this._ToolContainer.TopToolStripPanel.SuspendLayout();
         this._ToolContainer.SuspendLayout();
         this.panel2.SuspendLayout();
         this.panel5.SuspendLayout();
         this.itemsGroupBox.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).BeginInit();
         this.panel4.SuspendLayout();
         this._QueuesPanel.SuspendLayout();
         this.groupBox2.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._MainDataGridView)).BeginInit();
         this.panel1.SuspendLayout();
         this._JobPanel.SuspendLayout();
         this.groupBox1.SuspendLayout();
         this.panel3.SuspendLayout();
         this._JobMonitorPanel.SuspendLayout();
         this._StreamsGroupBox.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._JobStreamsDataGridView)).BeginInit();
         this._JobResultPanel.SuspendLayout();
         this._JobParamsPanel.SuspendLayout();
         this._JobParamsPanel2.SuspendLayout();
         this.toolStrip1.SuspendLayout();
         this.statusStrip.SuspendLayout();
         this._TopPanel.SuspendLayout();
         this._SignPanel.SuspendLayout();
         this._ToolStrip.SuspendLayout();
         ((System.ComponentModel.ISupportInitialize)(this._JobStreamCollectionBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._MonitorBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._JobCoreBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._JobBindingSource)).BeginInit();
         ((System.ComponentModel.ISupportInitialize)(this._MainCollectionBindingSource)).BeginInit();
         this.SuspendLayout();
         // 
         // _ToolContainer
         // 
         this._ToolContainer.BottomToolStripPanelVisible = false;
         // 
         // _ToolContainer.ContentPanel
         // 
         this._ToolContainer.ContentPanel.Controls.Add( this.panel2 );
         this._ToolContainer.ContentPanel.Controls.Add( this.statusStrip );
         this._ToolContainer.ContentPanel.Controls.Add( this._TopPanel );
         this._ToolContainer.ContentPanel.Controls.Add( this._SignPanel );
         this._ToolContainer.ContentPanel.Size = new System.Drawing.Size( 1218, 649 );
         this._ToolContainer.Dock = System.Windows.Forms.DockStyle.Fill;
         this._ToolContainer.LeftToolStripPanelVisible = false;
         this._ToolContainer.Location = new System.Drawing.Point( 0, 0 );
         this._ToolContainer.Name = "_ToolContainer";
         this._ToolContainer.RightToolStripPanelVisible = false;
         this._ToolContainer.Size = new System.Drawing.Size( 1218, 680 );
         this._ToolContainer.TabIndex = 9;
         this._ToolContainer.TopToolStripPanel.Controls.Add( this._ToolStrip );
         // 
         // panel2
         // 
         this.panel2.Controls.Add( this.panel5 );
         this.panel2.Controls.Add( this.splitter2 );
         this.panel2.Controls.Add( this.panel4 );
         this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel2.Location = new System.Drawing.Point( 0, 54 );
         this.panel2.Name = "panel2";
         this.panel2.Size = new System.Drawing.Size( 1218, 570 );
         this.panel2.TabIndex = 10;
         // 
         // panel5
         // 
         this.panel5.Controls.Add( this.itemsGroupBox );
         this.panel5.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel5.Location = new System.Drawing.Point( 729, 0 );
         this.panel5.Name = "panel5";
         this.panel5.Size = new System.Drawing.Size( 489, 570 );
         this.panel5.TabIndex = 5;
         // 
         // itemsGroupBox
         // 
         this.itemsGroupBox.Controls.Add( this.itemsGridView );
         this.itemsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this.itemsGroupBox.Location = new System.Drawing.Point( 0, 0 );
         this.itemsGroupBox.Name = "itemsGroupBox";
         this.itemsGroupBox.Size = new System.Drawing.Size( 489, 570 );
         this.itemsGroupBox.TabIndex = 0;
         this.itemsGroupBox.TabStop = false;
         this.itemsGroupBox.Text = "Присоединения";
         // 
         // itemsGridView
         // 
         this.itemsGridView.AllowUserToAddRows = false;
         this.itemsGridView.AllowUserToDeleteRows = false;
         this.itemsGridView.AllowUserToOrderColumns = true;
         this.itemsGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this.itemsGridView.Dock = System.Windows.Forms.DockStyle.Fill;
         this.itemsGridView.Location = new System.Drawing.Point( 3, 18 );
         this.itemsGridView.Name = "itemsGridView";
         this.itemsGridView.Size = new System.Drawing.Size( 483, 549 );
         this.itemsGridView.TabIndex = 7;
         // 
         // splitter2
         // 
         this.splitter2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.splitter2.Location = new System.Drawing.Point( 723, 0 );
         this.splitter2.Name = "splitter2";
         this.splitter2.Size = new System.Drawing.Size( 6, 570 );
         this.splitter2.TabIndex = 4;
         this.splitter2.TabStop = false;
         // 
         // panel4
         // 
         this.panel4.Controls.Add( this._QueuesPanel );
         this.panel4.Controls.Add( this.splitter1 );
         this.panel4.Controls.Add( this._JobPanel );
         this.panel4.Dock = System.Windows.Forms.DockStyle.Left;
         this.panel4.Location = new System.Drawing.Point( 0, 0 );
         this.panel4.Name = "panel4";
         this.panel4.Size = new System.Drawing.Size( 723, 570 );
         this.panel4.TabIndex = 0;
         // 
         // _QueuesPanel
         // 
         this._QueuesPanel.Controls.Add( this.groupBox2 );
         this._QueuesPanel.Controls.Add( this.panel1 );
         this._QueuesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this._QueuesPanel.Location = new System.Drawing.Point( 0, 0 );
         this._QueuesPanel.Name = "_QueuesPanel";
         this._QueuesPanel.Size = new System.Drawing.Size( 723, 295 );
         this._QueuesPanel.TabIndex = 2;
         // 
         // groupBox2
         // 
         this.groupBox2.Controls.Add( this._MainDataGridView );
         this.groupBox2.Dock = System.Windows.Forms.DockStyle.Fill;
         this.groupBox2.Location = new System.Drawing.Point( 0, 0 );
         this.groupBox2.Name = "groupBox2";
         this.groupBox2.Size = new System.Drawing.Size( 723, 265 );
         this.groupBox2.TabIndex = 0;
         this.groupBox2.TabStop = false;
         this.groupBox2.Text = "Очереди ограничений";
         // 
         // _MainDataGridView
         // 
         this._MainDataGridView.AllowUserToAddRows = false;
         this._MainDataGridView.AllowUserToDeleteRows = false;
         this._MainDataGridView.AllowUserToOrderColumns = true;
         this._MainDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this._MainDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
         this._MainDataGridView.Location = new System.Drawing.Point( 3, 18 );
         this._MainDataGridView.Name = "_MainDataGridView";
         this._MainDataGridView.RowTemplate.Height = 24;
         this._MainDataGridView.Size = new System.Drawing.Size( 717, 244 );
         this._MainDataGridView.TabIndex = 8;
         // 
         // panel1
         // 
         this.panel1.Controls.Add( this._MeasureLabel1 );
         this.panel1.Controls.Add( this.jobPowerBox );
         this.panel1.Controls.Add( this.label6 );
         this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.panel1.Location = new System.Drawing.Point( 0, 265 );
         this.panel1.Name = "panel1";
         this.panel1.Size = new System.Drawing.Size( 723, 30 );
         this.panel1.TabIndex = 1;
         // 
         // _MeasureLabel1
         // 
         this._MeasureLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this._MeasureLabel1.AutoSize = true;
         this._MeasureLabel1.Location = new System.Drawing.Point( 688, 6 );
         this._MeasureLabel1.Name = "_MeasureLabel1";
         this._MeasureLabel1.Size = new System.Drawing.Size( 35, 17 );
         this._MeasureLabel1.TabIndex = 9;
         this._MeasureLabel1.Text = "МВт";
         // 
         // jobPowerBox
         // 
         this.jobPowerBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.jobPowerBox.BackColor = System.Drawing.SystemColors.ButtonFace;
         this.jobPowerBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this._MonitorBindingSource, "JobPower", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3" ) );
         this.jobPowerBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this.jobPowerBox.ForeColor = System.Drawing.Color.Red;
         this.jobPowerBox.Location = new System.Drawing.Point( 565, 3 );
         this.jobPowerBox.Name = "jobPowerBox";
         this.jobPowerBox.ReadOnly = true;
         this.jobPowerBox.Size = new System.Drawing.Size( 117, 23 );
         this.jobPowerBox.TabIndex = 8;
         this.jobPowerBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // label6
         // 
         this.label6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.label6.AutoSize = true;
         this.label6.Location = new System.Drawing.Point( 314, 6 );
         this.label6.Name = "label6";
         this.label6.Size = new System.Drawing.Size( 242, 17 );
         this.label6.TabIndex = 7;
         this.label6.Text = "Выбранное ограничение мощности";
         // 
         // splitter1
         // 
         this.splitter1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
         this.splitter1.Dock = System.Windows.Forms.DockStyle.Bottom;
         this.splitter1.Location = new System.Drawing.Point( 0, 295 );
         this.splitter1.Name = "splitter1";
         this.splitter1.Size = new System.Drawing.Size( 723, 6 );
         this.splitter1.TabIndex = 3;
         this.splitter1.TabStop = false;
         // 
         // _JobPanel
         // 
         this._JobPanel.Controls.Add( this.groupBox1 );
         this._JobPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
         this._JobPanel.Location = new System.Drawing.Point( 0, 301 );
         this._JobPanel.Name = "_JobPanel";
         this._JobPanel.Size = new System.Drawing.Size( 723, 269 );
         this._JobPanel.TabIndex = 1;
         // 
         // groupBox1
         // 
         this.groupBox1.Controls.Add( this.panel3 );
         this.groupBox1.Controls.Add( this.toolStrip1 );
         this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
         this.groupBox1.Location = new System.Drawing.Point( 0, 0 );
         this.groupBox1.Name = "groupBox1";
         this.groupBox1.Size = new System.Drawing.Size( 723, 269 );
         this.groupBox1.TabIndex = 0;
         this.groupBox1.TabStop = false;
         this.groupBox1.Text = "Выдача команд на отключение ( согласно выбранных очередей )";
         // 
         // panel3
         // 
         this.panel3.Controls.Add( this._JobMonitorPanel );
         this.panel3.Controls.Add( this._JobParamsPanel );
         this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
         this.panel3.Location = new System.Drawing.Point( 3, 49 );
         this.panel3.Name = "panel3";
         this.panel3.Size = new System.Drawing.Size( 717, 217 );
         this.panel3.TabIndex = 3;
         // 
         // _JobMonitorPanel
         // 
         this._JobMonitorPanel.Controls.Add( this._StreamsGroupBox );
         this._JobMonitorPanel.Controls.Add( this._JobResultPanel );
         this._JobMonitorPanel.Dock = System.Windows.Forms.DockStyle.Fill;
         this._JobMonitorPanel.Location = new System.Drawing.Point( 0, 25 );
         this._JobMonitorPanel.Name = "_JobMonitorPanel";
         this._JobMonitorPanel.Size = new System.Drawing.Size( 717, 192 );
         this._JobMonitorPanel.TabIndex = 2;
         // 
         // _StreamsGroupBox
         // 
         this._StreamsGroupBox.Controls.Add( this._JobStreamsDataGridView );
         this._StreamsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
         this._StreamsGroupBox.Location = new System.Drawing.Point( 0, 52 );
         this._StreamsGroupBox.Name = "_StreamsGroupBox";
         this._StreamsGroupBox.Size = new System.Drawing.Size( 717, 140 );
         this._StreamsGroupBox.TabIndex = 3;
         this._StreamsGroupBox.TabStop = false;
         this._StreamsGroupBox.Text = "Потоки выдачи команд";
         // 
         // _JobStreamsDataGridView
         // 
         this._JobStreamsDataGridView.AllowUserToAddRows = false;
         this._JobStreamsDataGridView.AllowUserToDeleteRows = false;
         this._JobStreamsDataGridView.AllowUserToOrderColumns = true;
         this._JobStreamsDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
         this._JobStreamsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
         this._JobStreamsDataGridView.Location = new System.Drawing.Point( 3, 18 );
         this._JobStreamsDataGridView.Name = "_JobStreamsDataGridView";
         this._JobStreamsDataGridView.RowTemplate.Height = 24;
         this._JobStreamsDataGridView.Size = new System.Drawing.Size( 711, 119 );
         this._JobStreamsDataGridView.TabIndex = 7;
         // 
         // _JobResultPanel
         // 
         this._JobResultPanel.Controls.Add( this.label7 );
         this._JobResultPanel.Controls.Add( this.checkedValueMeasureLabel3 );
         this._JobResultPanel.Controls.Add( this.checkedValueMeasureLabel2 );
         this._JobResultPanel.Controls.Add( this._JobDescentInPercTextBox );
         this._JobResultPanel.Controls.Add( this._JobDetailsButton );
         this._JobResultPanel.Controls.Add( this.label2 );
         this._JobResultPanel.Controls.Add( this.label1 );
         this._JobResultPanel.Controls.Add( this._JobDescentTextBox );
         this._JobResultPanel.Controls.Add( this._JobStartValueTextBox );
         this._JobResultPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this._JobResultPanel.Location = new System.Drawing.Point( 0, 0 );
         this._JobResultPanel.Name = "_JobResultPanel";
         this._JobResultPanel.Size = new System.Drawing.Size( 717, 52 );
         this._JobResultPanel.TabIndex = 1;
         // 
         // label7
         // 
         this.label7.AutoSize = true;
         this.label7.Location = new System.Drawing.Point( 350, 10 );
         this.label7.Name = "label7";
         this.label7.Size = new System.Drawing.Size( 74, 17 );
         this.label7.TabIndex = 10;
         this.label7.Text = "Снижение";
         // 
         // checkedValueMeasureLabel3
         // 
         this.checkedValueMeasureLabel3.AutoSize = true;
         this.checkedValueMeasureLabel3.Location = new System.Drawing.Point( 310, 28 );
         this.checkedValueMeasureLabel3.Name = "checkedValueMeasureLabel3";
         this.checkedValueMeasureLabel3.Size = new System.Drawing.Size( 35, 17 );
         this.checkedValueMeasureLabel3.TabIndex = 9;
         this.checkedValueMeasureLabel3.Text = "МВт";
         // 
         // checkedValueMeasureLabel2
         // 
         this.checkedValueMeasureLabel2.AutoSize = true;
         this.checkedValueMeasureLabel2.Location = new System.Drawing.Point( 132, 28 );
         this.checkedValueMeasureLabel2.Name = "checkedValueMeasureLabel2";
         this.checkedValueMeasureLabel2.Size = new System.Drawing.Size( 35, 17 );
         this.checkedValueMeasureLabel2.TabIndex = 8;
         this.checkedValueMeasureLabel2.Text = "МВт";
         // 
         // _JobDescentInPercTextBox
         // 
         this._JobDescentInPercTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this._JobCoreBindingSource, "DescentInPerc", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "0.0 '%'" ) );
         this._JobDescentInPercTextBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this._JobDescentInPercTextBox.Location = new System.Drawing.Point( 353, 26 );
         this._JobDescentInPercTextBox.Name = "_JobDescentInPercTextBox";
         this._JobDescentInPercTextBox.ReadOnly = true;
         this._JobDescentInPercTextBox.Size = new System.Drawing.Size( 66, 23 );
         this._JobDescentInPercTextBox.TabIndex = 7;
         // 
         // _JobDetailsButton
         // 
         this._JobDetailsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
         this._JobDetailsButton.Location = new System.Drawing.Point( 597, 23 );
         this._JobDetailsButton.Name = "_JobDetailsButton";
         this._JobDetailsButton.Size = new System.Drawing.Size( 111, 23 );
         this._JobDetailsButton.TabIndex = 6;
         this._JobDetailsButton.Text = "Детализация";
         this._JobDetailsButton.UseVisualStyleBackColor = true;
         this._JobDetailsButton.Click += new System.EventHandler( this._JobDetailsButton_Click );
         // 
         // label2
         // 
         this.label2.AutoSize = true;
         this.label2.Location = new System.Drawing.Point( 201, 10 );
         this.label2.Name = "label2";
         this.label2.Size = new System.Drawing.Size( 74, 17 );
         this.label2.TabIndex = 5;
         this.label2.Text = "Снижение";
         // 
         // label1
         // 
         this.label1.AutoSize = true;
         this.label1.Location = new System.Drawing.Point( 6, 10 );
         this.label1.Name = "label1";
         this.label1.Size = new System.Drawing.Size( 140, 17 );
         this.label1.TabIndex = 4;
         this.label1.Text = "Исходная мощность";
         // 
         // _JobDescentTextBox
         // 
         this._JobDescentTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this._JobCoreBindingSource, "DescentPower", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3" ) );
         this._JobDescentTextBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this._JobDescentTextBox.Location = new System.Drawing.Point( 204, 26 );
         this._JobDescentTextBox.Name = "_JobDescentTextBox";
         this._JobDescentTextBox.ReadOnly = true;
         this._JobDescentTextBox.Size = new System.Drawing.Size( 100, 23 );
         this._JobDescentTextBox.TabIndex = 3;
         this._JobDescentTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // _JobStartValueTextBox
         // 
         this._JobStartValueTextBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this._JobCoreBindingSource, "StartPower", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "N3" ) );
         this._JobStartValueTextBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this._JobStartValueTextBox.Location = new System.Drawing.Point( 9, 26 );
         this._JobStartValueTextBox.Name = "_JobStartValueTextBox";
         this._JobStartValueTextBox.ReadOnly = true;
         this._JobStartValueTextBox.Size = new System.Drawing.Size( 117, 23 );
         this._JobStartValueTextBox.TabIndex = 2;
         this._JobStartValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // _JobParamsPanel
         // 
         this._JobParamsPanel.Controls.Add( this._JobParamsPanel2 );
         this._JobParamsPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this._JobParamsPanel.Location = new System.Drawing.Point( 0, 0 );
         this._JobParamsPanel.Name = "_JobParamsPanel";
         this._JobParamsPanel.Size = new System.Drawing.Size( 717, 25 );
         this._JobParamsPanel.TabIndex = 1;
         // 
         // _JobParamsPanel2
         // 
         this._JobParamsPanel2.Controls.Add( this._UsesStreamsCheckBox );
         this._JobParamsPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
         this._JobParamsPanel2.Location = new System.Drawing.Point( 0, 0 );
         this._JobParamsPanel2.Name = "_JobParamsPanel2";
         this._JobParamsPanel2.Size = new System.Drawing.Size( 717, 25 );
         this._JobParamsPanel2.TabIndex = 0;
         // 
         // _UsesStreamsCheckBox
         // 
         this._UsesStreamsCheckBox.AutoSize = true;
         this._UsesStreamsCheckBox.DataBindings.Add( new System.Windows.Forms.Binding( "Checked", this._JobBindingSource, "UsesStreams", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged ) );
         this._UsesStreamsCheckBox.Location = new System.Drawing.Point( 9, 5 );
         this._UsesStreamsCheckBox.Name = "_UsesStreamsCheckBox";
         this._UsesStreamsCheckBox.Size = new System.Drawing.Size( 378, 21 );
         this._UsesStreamsCheckBox.TabIndex = 0;
         this._UsesStreamsCheckBox.Text = "Использовать параллельные потоки выдачи команд";
         this._UsesStreamsCheckBox.UseVisualStyleBackColor = true;
         // 
         // toolStrip1
         // 
         this.toolStrip1.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.runJobToolStripButton,
            this.breakJobToolStripButton,
            this._ToolStripProgressBar} );
         this.toolStrip1.Location = new System.Drawing.Point( 3, 18 );
         this.toolStrip1.Name = "toolStrip1";
         this.toolStrip1.Size = new System.Drawing.Size( 717, 31 );
         this.toolStrip1.Stretch = true;
         this.toolStrip1.TabIndex = 1;
         // 
         // runJobToolStripButton
         // 
         this.runJobToolStripButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.runJobToolStripButton.Image = global::TmCommander.Properties.Resources.Run;
         this.runJobToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.runJobToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.runJobToolStripButton.Name = "runJobToolStripButton";
         this.runJobToolStripButton.Size = new System.Drawing.Size( 75, 28 );
         this.runJobToolStripButton.Tag = "JOB_RUN";
         this.runJobToolStripButton.Text = "Старт";
         // 
         // breakJobToolStripButton
         // 
         this.breakJobToolStripButton.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
         this.breakJobToolStripButton.Image = global::TmCommander.Properties.Resources.Stop;
         this.breakJobToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.breakJobToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.breakJobToolStripButton.Name = "breakJobToolStripButton";
         this.breakJobToolStripButton.Size = new System.Drawing.Size( 70, 28 );
         this.breakJobToolStripButton.Tag = "JOB_BREAK";
         this.breakJobToolStripButton.Text = "Стоп";
         // 
         // _ToolStripProgressBar
         // 
         this._ToolStripProgressBar.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
         this._ToolStripProgressBar.AutoSize = false;
         this._ToolStripProgressBar.Name = "_ToolStripProgressBar";
         this._ToolStripProgressBar.Size = new System.Drawing.Size( 150, 10 );
         // 
         // statusStrip
         // 
         this.statusStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.connectionStatusLabel} );
         this.statusStrip.Location = new System.Drawing.Point( 0, 624 );
         this.statusStrip.Name = "statusStrip";
         this.statusStrip.Size = new System.Drawing.Size( 1218, 25 );
         this.statusStrip.TabIndex = 4;
         this.statusStrip.Text = "statusStrip1";
         // 
         // connectionStatusLabel
         // 
         this.connectionStatusLabel.Name = "connectionStatusLabel";
         this.connectionStatusLabel.Size = new System.Drawing.Size( 151, 20 );
         this.connectionStatusLabel.Text = "toolStripStatusLabel1";
         // 
         // _TopPanel
         // 
         this._TopPanel.Controls.Add( this.checkedValueMeasureLabel );
         this._TopPanel.Controls.Add( this.checkedValueTitleLabel );
         this._TopPanel.Controls.Add( this.checkedValueBox );
         this._TopPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this._TopPanel.Location = new System.Drawing.Point( 0, 22 );
         this._TopPanel.Name = "_TopPanel";
         this._TopPanel.Size = new System.Drawing.Size( 1218, 32 );
         this._TopPanel.TabIndex = 0;
         // 
         // checkedValueMeasureLabel
         // 
         this.checkedValueMeasureLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.checkedValueMeasureLabel.AutoSize = true;
         this.checkedValueMeasureLabel.Location = new System.Drawing.Point( 1183, 7 );
         this.checkedValueMeasureLabel.Name = "checkedValueMeasureLabel";
         this.checkedValueMeasureLabel.Size = new System.Drawing.Size( 35, 17 );
         this.checkedValueMeasureLabel.TabIndex = 5;
         this.checkedValueMeasureLabel.Text = "МВт";
         // 
         // checkedValueTitleLabel
         // 
         this.checkedValueTitleLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
         this.checkedValueTitleLabel.Location = new System.Drawing.Point( 12, 7 );
         this.checkedValueTitleLabel.Name = "checkedValueTitleLabel";
         this.checkedValueTitleLabel.Size = new System.Drawing.Size( 1042, 18 );
         this.checkedValueTitleLabel.TabIndex = 1;
         this.checkedValueTitleLabel.Text = "Текущее потребление активной мощности городом Екатеринбург";
         this.checkedValueTitleLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
         // 
         // checkedValueBox
         // 
         this.checkedValueBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
         this.checkedValueBox.DataBindings.Add( new System.Windows.Forms.Binding( "Text", this._MonitorBindingSource, "Power", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, null, "N3" ) );
         this.checkedValueBox.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this.checkedValueBox.Location = new System.Drawing.Point( 1060, 3 );
         this.checkedValueBox.Name = "checkedValueBox";
         this.checkedValueBox.ReadOnly = true;
         this.checkedValueBox.Size = new System.Drawing.Size( 117, 23 );
         this.checkedValueBox.TabIndex = 0;
         this.checkedValueBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
         // 
         // _SignPanel
         // 
         this._SignPanel.Controls.Add( this.label4 );
         this._SignPanel.Dock = System.Windows.Forms.DockStyle.Top;
         this._SignPanel.Location = new System.Drawing.Point( 0, 0 );
         this._SignPanel.Name = "_SignPanel";
         this._SignPanel.Size = new System.Drawing.Size( 1218, 22 );
         this._SignPanel.TabIndex = 2;
         // 
         // label4
         // 
         this.label4.Dock = System.Windows.Forms.DockStyle.Fill;
         this.label4.Font = new System.Drawing.Font( "Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)) );
         this.label4.ForeColor = System.Drawing.Color.Red;
         this.label4.Location = new System.Drawing.Point( 0, 0 );
         this.label4.Name = "label4";
         this.label4.Size = new System.Drawing.Size( 1218, 22 );
         this.label4.TabIndex = 0;
         this.label4.Text = "Конфигурация не подписана !";
         this.label4.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
         // 
         // _ToolStrip
         // 
         this._ToolStrip.Dock = System.Windows.Forms.DockStyle.None;
         this._ToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.mNewJobToolStripButton,
            this.changeGraphicToolStripButton,
            this.showItemsToolStripButton,
            this.mExitToolStripButton,
            this._LogToolStripButton,
            this.switchOnAllToolStripButton} );
         this._ToolStrip.Location = new System.Drawing.Point( 0, 0 );
         this._ToolStrip.Name = "_ToolStrip";
         this._ToolStrip.Size = new System.Drawing.Size( 1218, 31 );
         this._ToolStrip.Stretch = true;
         this._ToolStrip.TabIndex = 0;
         // 
         // mNewJobToolStripButton
         // 
         this.mNewJobToolStripButton.AutoToolTip = false;
         this.mNewJobToolStripButton.Image = global::TmCommander.Properties.Resources.New;
         this.mNewJobToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.mNewJobToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.mNewJobToolStripButton.Name = "mNewJobToolStripButton";
         this.mNewJobToolStripButton.Size = new System.Drawing.Size( 181, 28 );
         this.mNewJobToolStripButton.Tag = "JOB_NEW";
         this.mNewJobToolStripButton.Text = "Исходное состояние";
         this.mNewJobToolStripButton.ToolTipText = "Вернуться в исходное состояние пользовательского интерфейса";
         // 
         // changeGraphicToolStripButton
         // 
         this.changeGraphicToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.changeGraphicToolStripButton.Image = global::TmCommander.Properties.Resources._54;
         this.changeGraphicToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.changeGraphicToolStripButton.ImageTransparentColor = System.Drawing.Color.White;
         this.changeGraphicToolStripButton.Name = "changeGraphicToolStripButton";
         this.changeGraphicToolStripButton.Size = new System.Drawing.Size( 28, 28 );
         this.changeGraphicToolStripButton.Tag = "TRY_CHANGE_GRAPHIC";
         this.changeGraphicToolStripButton.Text = "Выбрать график";
         // 
         // showItemsToolStripButton
         // 
         this.showItemsToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
         this.showItemsToolStripButton.Image = global::TmCommander.Properties.Resources.Details;
         this.showItemsToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.showItemsToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.showItemsToolStripButton.Name = "showItemsToolStripButton";
         this.showItemsToolStripButton.Size = new System.Drawing.Size( 28, 28 );
         this.showItemsToolStripButton.Tag = "SHOW_ITEMS";
         this.showItemsToolStripButton.Text = "Все присоединения";
         // 
         // mExitToolStripButton
         // 
         this.mExitToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
         this.mExitToolStripButton.Image = global::TmCommander.Properties.Resources.Exit;
         this.mExitToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this.mExitToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.mExitToolStripButton.Name = "mExitToolStripButton";
         this.mExitToolStripButton.Size = new System.Drawing.Size( 81, 28 );
         this.mExitToolStripButton.Text = "Выход";
         this.mExitToolStripButton.Click += new System.EventHandler( this.mExitToolStripButton_Click );
         // 
         // _LogToolStripButton
         // 
         this._LogToolStripButton.Image = global::TmCommander.Properties.Resources.History;
         this._LogToolStripButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
         this._LogToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this._LogToolStripButton.Name = "_LogToolStripButton";
         this._LogToolStripButton.Size = new System.Drawing.Size( 91, 28 );
         this._LogToolStripButton.Text = "Журнал";
         this._LogToolStripButton.ToolTipText = "Журнал запуска заданий";
         this._LogToolStripButton.Click += new System.EventHandler( this._LogToolStripButton_Click );
         // 
         // switchOnAllToolStripButton
         // 
         this.switchOnAllToolStripButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
         this.switchOnAllToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject( "switchOnAllToolStripButton.Image" )));
         this.switchOnAllToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
         this.switchOnAllToolStripButton.Name = "switchOnAllToolStripButton";
         this.switchOnAllToolStripButton.Size = new System.Drawing.Size( 108, 28 );
         this.switchOnAllToolStripButton.Text = "Switch ON All!";
         this.switchOnAllToolStripButton.ToolTipText = "Включить все что есть :(";
         this.switchOnAllToolStripButton.Click += new System.EventHandler( this.switchOnAllToolStripButton_Click );
         // 
         // _LogOpenFileDialog
         // 
         this._LogOpenFileDialog.FileName = "openFileDialog1";
         // 
         // _JobStreamCollectionBindingSource
         // 
         this._JobStreamCollectionBindingSource.DataMember = "Streams";
         this._JobStreamCollectionBindingSource.DataSource = this._JobCoreBindingSource;
         this._JobStreamCollectionBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler( this._StreamCollectionBindingSource_BindingComplete );
         // 
         // _MonitorBindingSource
         // 
         this._MonitorBindingSource.DataSource = typeof( TmCommander.Model.Monitor );
         this._MonitorBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler( this._MonitorBindingSource_BindingComplete );
         // 
         // _JobCoreBindingSource
         // 
         this._JobCoreBindingSource.DataSource = typeof( TmCommander.Model.JobCore );
         // 
         // _JobBindingSource
         // 
         this._JobBindingSource.DataSource = typeof( TmCommander.Model.Job );
         this._JobBindingSource.BindingComplete += new System.Windows.Forms.BindingCompleteEventHandler( this._JobBindingSource_BindingComplete );
         // 
         // _MainCollectionBindingSource
         // 
         this._MainCollectionBindingSource.DataSource = typeof( TmCommander.Model.RestrCollection );
         this._MainCollectionBindingSource.CurrentChanged += new System.EventHandler( this._MainCollectionBindingSource_CurrentChanged );
         // 
         // MainForm2
         // 
         this.AutoScaleDimensions = new System.Drawing.SizeF( 8F, 16F );
         this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
         this.ClientSize = new System.Drawing.Size( 1218, 680 );
         this.Controls.Add( this._ToolContainer );
         this.Name = "MainForm2";
         this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
         this.Text = "Отключение потребителей";
         this._ToolContainer.ContentPanel.ResumeLayout( false );
         this._ToolContainer.ContentPanel.PerformLayout();
         this._ToolContainer.TopToolStripPanel.ResumeLayout( false );
         this._ToolContainer.TopToolStripPanel.PerformLayout();
         this._ToolContainer.ResumeLayout( false );
         this._ToolContainer.PerformLayout();
         this.panel2.ResumeLayout( false );
         this.panel5.ResumeLayout( false );
         this.itemsGroupBox.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this.itemsGridView)).EndInit();
         this.panel4.ResumeLayout( false );
         this._QueuesPanel.ResumeLayout( false );
         this.groupBox2.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this._MainDataGridView)).EndInit();
         this.panel1.ResumeLayout( false );
         this.panel1.PerformLayout();
         this._JobPanel.ResumeLayout( false );
         this.groupBox1.ResumeLayout( false );
         this.groupBox1.PerformLayout();
         this.panel3.ResumeLayout( false );
         this._JobMonitorPanel.ResumeLayout( false );
         this._StreamsGroupBox.ResumeLayout( false );
         ((System.ComponentModel.ISupportInitialize)(this._JobStreamsDataGridView)).EndInit();
         this._JobResultPanel.ResumeLayout( false );
         this._JobResultPanel.PerformLayout();
         this._JobParamsPanel.ResumeLayout( false );
         this._JobParamsPanel2.ResumeLayout( false );
         this._JobParamsPanel2.PerformLayout();
         this.toolStrip1.ResumeLayout( false );
         this.toolStrip1.PerformLayout();
         this.statusStrip.ResumeLayout( false );
         this.statusStrip.PerformLayout();
         this._TopPanel.ResumeLayout( false );
         this._TopPanel.PerformLayout();
         this._SignPanel.ResumeLayout( false );
         this._ToolStrip.ResumeLayout( false );
         this._ToolStrip.PerformLayout();
         ((System.ComponentModel.ISupportInitialize)(this._JobStreamCollectionBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this.itemsBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._MonitorBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._JobCoreBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._JobBindingSource)).EndInit();
         ((System.ComponentModel.ISupportInitialize)(this._MainCollectionBindingSource)).EndInit();
         this.ResumeLayout( false );
      }
      #endregion

      private System.Windows.Forms.ToolStripContainer _ToolContainer;
      private System.Windows.Forms.ToolStrip _ToolStrip;
      private System.Windows.Forms.ToolStripButton mNewJobToolStripButton;
      private System.Windows.Forms.ToolStripButton mExitToolStripButton;
      private System.Windows.Forms.Panel _JobPanel;
      private System.Windows.Forms.GroupBox groupBox1;
      private System.Windows.Forms.Panel _TopPanel;
      private System.Windows.Forms.TextBox checkedValueBox;
      private System.Windows.Forms.BindingSource _MonitorBindingSource;
      private System.Windows.Forms.BindingSource _JobBindingSource;
      private System.Windows.Forms.Panel panel3;
      private System.Windows.Forms.ToolStrip toolStrip1;
      private System.Windows.Forms.ToolStripButton runJobToolStripButton;
      private System.Windows.Forms.ToolStripButton breakJobToolStripButton;
      private System.Windows.Forms.BindingSource _JobStreamCollectionBindingSource;
      private System.Windows.Forms.Label checkedValueTitleLabel;
      private System.Windows.Forms.ToolStripProgressBar _ToolStripProgressBar;
      private System.Windows.Forms.ToolStripButton _LogToolStripButton;
      private System.Windows.Forms.BindingSource _JobCoreBindingSource;
      private System.Windows.Forms.BindingSource _MainCollectionBindingSource;
      private System.Windows.Forms.Panel _QueuesPanel;
      private System.Windows.Forms.GroupBox groupBox2;
      public System.Windows.Forms.DataGridView _MainDataGridView;
      private System.Windows.Forms.Splitter splitter1;
      private System.Windows.Forms.Panel _JobMonitorPanel;
      private System.Windows.Forms.Panel _JobResultPanel;
      private System.Windows.Forms.Label label2;
      private System.Windows.Forms.Label label1;
      private System.Windows.Forms.TextBox _JobDescentTextBox;
      private System.Windows.Forms.TextBox _JobStartValueTextBox;
      private System.Windows.Forms.Panel _JobParamsPanel;
      private System.Windows.Forms.GroupBox _StreamsGroupBox;
      public System.Windows.Forms.DataGridView _JobStreamsDataGridView;
      private System.Windows.Forms.Panel _JobParamsPanel2;
      private System.Windows.Forms.CheckBox _UsesStreamsCheckBox;
      private System.Windows.Forms.Button _JobDetailsButton;
      private System.Windows.Forms.OpenFileDialog _LogOpenFileDialog;
      private System.Windows.Forms.Panel _SignPanel;
      private System.Windows.Forms.Label label4;
      private System.Windows.Forms.TextBox _JobDescentInPercTextBox;
      private System.Windows.Forms.Label checkedValueMeasureLabel;
      private System.Windows.Forms.Label checkedValueMeasureLabel3;
      private System.Windows.Forms.Label checkedValueMeasureLabel2;
      private System.Windows.Forms.Panel panel1;
      private System.Windows.Forms.Label _MeasureLabel1;
      private System.Windows.Forms.TextBox jobPowerBox;
      private System.Windows.Forms.Label label6;
      private System.Windows.Forms.Label label7;
      private System.Windows.Forms.StatusStrip statusStrip;
      private System.Windows.Forms.ToolStripStatusLabel connectionStatusLabel;
      private System.Windows.Forms.ToolStripButton switchOnAllToolStripButton;
      private System.Windows.Forms.ToolStripButton changeGraphicToolStripButton;
      private System.Windows.Forms.ToolStripButton showItemsToolStripButton;
      private System.Windows.Forms.Panel panel2;
      private System.Windows.Forms.Panel panel5;
      private System.Windows.Forms.Splitter splitter2;
      private System.Windows.Forms.Panel panel4;
      private System.Windows.Forms.GroupBox itemsGroupBox;
      private System.Windows.Forms.DataGridView itemsGridView;
      private System.Windows.Forms.BindingSource itemsBindingSource;
      private System.Windows.Forms.DataGridViewTextBoxColumn _gridColumnName1;
      private System.Windows.Forms.DataGridViewTextBoxColumn _gridColumnName2;
      private System.Windows.Forms.DataGridViewTextBoxColumn _gridColumnPower;
   }
}
