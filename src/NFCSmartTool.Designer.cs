namespace NFCSmartTool
{
    partial class NFCSmartTool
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

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(NFCSmartTool));
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPageWork = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.btnManual = new System.Windows.Forms.Button();
            this.btnAuto = new System.Windows.Forms.Button();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.btnDelete = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.txtBatch = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.chkBatch = new System.Windows.Forms.CheckBox();
            this.txtBox = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.chkBox = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.labPassCnt = new System.Windows.Forms.Label();
            this.tabPageCongf = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnLock = new System.Windows.Forms.Button();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnOpen = new System.Windows.Forms.Button();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupName = new System.Windows.Forms.GroupBox();
            this.labName = new System.Windows.Forms.Label();
            this.groupCurrent = new System.Windows.Forms.GroupBox();
            this.numUpper = new System.Windows.Forms.NumericUpDown();
            this.numLower = new System.Windows.Forms.NumericUpDown();
            this.labMaxCurrent = new System.Windows.Forms.Label();
            this.labMinCurrent = new System.Windows.Forms.Label();
            this.groupCh1 = new System.Windows.Forms.GroupBox();
            this.labCurrent = new System.Windows.Forms.Label();
            this.numCurrent = new System.Windows.Forms.NumericUpDown();
            this.groupCh2 = new System.Windows.Forms.GroupBox();
            this.numCurrent2 = new System.Windows.Forms.NumericUpDown();
            this.labCurrent2 = new System.Windows.Forms.Label();
            this.groupColor = new System.Windows.Forms.GroupBox();
            this.picHepxnfc = new System.Windows.Forms.PictureBox();
            this.numWarm = new System.Windows.Forms.NumericUpDown();
            this.numCool = new System.Windows.Forms.NumericUpDown();
            this.numPhyWarm = new System.Windows.Forms.NumericUpDown();
            this.numPhyCool = new System.Windows.Forms.NumericUpDown();
            this.labWarm = new System.Windows.Forms.Label();
            this.labCool = new System.Windows.Forms.Label();
            this.labPhyWarm = new System.Windows.Forms.Label();
            this.labPhyCool = new System.Windows.Forms.Label();
            this.groupDps = new System.Windows.Forms.GroupBox();
            this.radioDpsOff = new System.Windows.Forms.RadioButton();
            this.radioDpsOn = new System.Windows.Forms.RadioButton();
            this.label14 = new System.Windows.Forms.Label();
            this.groupDgps = new System.Windows.Forms.GroupBox();
            this.radioDgpsOff = new System.Windows.Forms.RadioButton();
            this.radioDgpsOn = new System.Windows.Forms.RadioButton();
            this.label15 = new System.Windows.Forms.Label();
            this.groupMode = new System.Windows.Forms.GroupBox();
            this.radioModePwm = new System.Windows.Forms.RadioButton();
            this.radioModeDali = new System.Windows.Forms.RadioButton();
            this.groupDt8Plus = new System.Windows.Forms.GroupBox();
            this.label17 = new System.Windows.Forms.Label();
            this.numStep = new System.Windows.Forms.NumericUpDown();
            this.radioAplusOn = new System.Windows.Forms.RadioButton();
            this.radioAplusOff = new System.Windows.Forms.RadioButton();
            this.label16 = new System.Windows.Forms.Label();
            this.tabPageTable = new System.Windows.Forms.TabPage();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.labResult = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.labUsb = new System.Windows.Forms.Label();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.btnUpdate = new System.Windows.Forms.Button();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tabControl1.SuspendLayout();
            this.tabPageWork.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).BeginInit();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            this.tabPageCongf.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.groupName.SuspendLayout();
            this.groupCurrent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpper)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLower)).BeginInit();
            this.groupCh1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrent)).BeginInit();
            this.groupCh2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrent2)).BeginInit();
            this.groupColor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHepxnfc)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCool)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPhyWarm)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPhyCool)).BeginInit();
            this.groupDps.SuspendLayout();
            this.groupDgps.SuspendLayout();
            this.groupMode.SuspendLayout();
            this.groupDt8Plus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).BeginInit();
            this.tabPageTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPageWork);
            this.tabControl1.Controls.Add(this.tabPageCongf);
            this.tabControl1.Controls.Add(this.tabPageTable);
            this.tabControl1.Font = new System.Drawing.Font("新細明體", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tabControl1.Location = new System.Drawing.Point(-1, 69);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(790, 540);
            this.tabControl1.TabIndex = 1;
            this.tabControl1.Selecting += new System.Windows.Forms.TabControlCancelEventHandler(this.tabControl1_Selecting);
            // 
            // tabPageWork
            // 
            this.tabPageWork.Controls.Add(this.splitContainer2);
            this.tabPageWork.Font = new System.Drawing.Font("Arial Narrow", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageWork.Location = new System.Drawing.Point(4, 26);
            this.tabPageWork.Name = "tabPageWork";
            this.tabPageWork.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageWork.Size = new System.Drawing.Size(782, 510);
            this.tabPageWork.TabIndex = 1;
            this.tabPageWork.Text = "WORK";
            this.tabPageWork.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.IsSplitterFixed = true;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.btnManual);
            this.splitContainer2.Panel1.Controls.Add(this.btnAuto);
            this.splitContainer2.Panel1.Controls.Add(this.pictureBox3);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.label6);
            this.splitContainer2.Panel2.Controls.Add(this.txtDelay);
            this.splitContainer2.Panel2.Controls.Add(this.label2);
            this.splitContainer2.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer2.Panel2.Controls.Add(this.label5);
            this.splitContainer2.Panel2.Controls.Add(this.txtBatch);
            this.splitContainer2.Panel2.Controls.Add(this.label4);
            this.splitContainer2.Panel2.Controls.Add(this.chkBatch);
            this.splitContainer2.Panel2.Controls.Add(this.txtBox);
            this.splitContainer2.Panel2.Controls.Add(this.label3);
            this.splitContainer2.Panel2.Controls.Add(this.chkBox);
            this.splitContainer2.Panel2.Controls.Add(this.label1);
            this.splitContainer2.Panel2.Controls.Add(this.labPassCnt);
            this.splitContainer2.Size = new System.Drawing.Size(776, 504);
            this.splitContainer2.SplitterDistance = 545;
            this.splitContainer2.TabIndex = 0;
            // 
            // btnManual
            // 
            this.btnManual.BackgroundImage = global::NFCSmartTool.Properties.Resources.manul;
            this.btnManual.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnManual.Location = new System.Drawing.Point(329, 365);
            this.btnManual.Name = "btnManual";
            this.btnManual.Size = new System.Drawing.Size(100, 100);
            this.btnManual.TabIndex = 2;
            this.btnManual.UseVisualStyleBackColor = true;
            this.btnManual.Click += new System.EventHandler(this.btnManual_Click);
            // 
            // btnAuto
            // 
            this.btnAuto.BackgroundImage = global::NFCSmartTool.Properties.Resources.auto;
            this.btnAuto.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnAuto.Location = new System.Drawing.Point(124, 365);
            this.btnAuto.Name = "btnAuto";
            this.btnAuto.Size = new System.Drawing.Size(100, 100);
            this.btnAuto.TabIndex = 1;
            this.btnAuto.UseVisualStyleBackColor = true;
            this.btnAuto.Click += new System.EventHandler(this.btnAuto_Click);
            // 
            // pictureBox3
            // 
            this.pictureBox3.Image = global::NFCSmartTool.Properties.Resources.wait;
            this.pictureBox3.Location = new System.Drawing.Point(124, 28);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(305, 303);
            this.pictureBox3.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox3.TabIndex = 0;
            this.pictureBox3.TabStop = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(151, 404);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(27, 20);
            this.label6.TabIndex = 15;
            this.label6.Text = "ms";
            // 
            // txtDelay
            // 
            this.txtDelay.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDelay.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDelay.Location = new System.Drawing.Point(89, 402);
            this.txtDelay.Multiline = true;
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(60, 24);
            this.txtDelay.TabIndex = 14;
            this.txtDelay.Text = "4000";
            this.txtDelay.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtDelay_KeyPress);
            this.txtDelay.Leave += new System.EventHandler(this.txtDelay_Leave);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(12, 403);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(72, 20);
            this.label2.TabIndex = 13;
            this.label2.Text = "Delay time";
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = global::NFCSmartTool.Properties.Resources.clear;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnDelete.FlatAppearance.BorderSize = 0;
            this.btnDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDelete.Location = new System.Drawing.Point(170, 4);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(50, 50);
            this.btnDelete.TabIndex = 12;
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial Narrow", 20.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(7, 26);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(87, 31);
            this.label5.TabIndex = 10;
            this.label5.Text = "Results";
            // 
            // txtBatch
            // 
            this.txtBatch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBatch.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBatch.Location = new System.Drawing.Point(89, 453);
            this.txtBatch.Multiline = true;
            this.txtBatch.Name = "txtBatch";
            this.txtBatch.Size = new System.Drawing.Size(60, 24);
            this.txtBatch.TabIndex = 9;
            this.txtBatch.Text = "1";
            this.txtBatch.Visible = false;
            this.txtBatch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBatch_KeyPress);
            this.txtBatch.Leave += new System.EventHandler(this.txtBatch_Leave);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 454);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(71, 20);
            this.label4.TabIndex = 8;
            this.label4.Text = "Batch size";
            this.label4.Visible = false;
            // 
            // chkBatch
            // 
            this.chkBatch.AutoSize = true;
            this.chkBatch.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBatch.Location = new System.Drawing.Point(15, 426);
            this.chkBatch.Name = "chkBatch";
            this.chkBatch.Size = new System.Drawing.Size(93, 24);
            this.chkBatch.TabIndex = 7;
            this.chkBatch.Text = "Batch Size";
            this.chkBatch.UseVisualStyleBackColor = true;
            this.chkBatch.Visible = false;
            // 
            // txtBox
            // 
            this.txtBox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtBox.Enabled = false;
            this.txtBox.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtBox.Location = new System.Drawing.Point(89, 371);
            this.txtBox.Multiline = true;
            this.txtBox.Name = "txtBox";
            this.txtBox.Size = new System.Drawing.Size(60, 24);
            this.txtBox.TabIndex = 6;
            this.txtBox.Text = "1";
            this.txtBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtBox_KeyPress);
            this.txtBox.Leave += new System.EventHandler(this.txtBox_Leave);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(12, 373);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(62, 20);
            this.label3.TabIndex = 5;
            this.label3.Text = "Box size";
            // 
            // chkBox
            // 
            this.chkBox.AutoSize = true;
            this.chkBox.Enabled = false;
            this.chkBox.Font = new System.Drawing.Font("Arial Narrow", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkBox.Location = new System.Drawing.Point(15, 344);
            this.chkBox.Name = "chkBox";
            this.chkBox.Size = new System.Drawing.Size(141, 24);
            this.chkBox.TabIndex = 4;
            this.chkBox.Text = "Box Programming";
            this.chkBox.UseVisualStyleBackColor = true;
            this.chkBox.CheckedChanged += new System.EventHandler(this.chkBox_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Britannic Bold", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.label1.Location = new System.Drawing.Point(144, 210);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(65, 27);
            this.label1.TabIndex = 1;
            this.label1.Text = "PASS";
            // 
            // labPassCnt
            // 
            this.labPassCnt.Font = new System.Drawing.Font("Britannic Bold", 27.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labPassCnt.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            this.labPassCnt.Location = new System.Drawing.Point(4, 200);
            this.labPassCnt.Name = "labPassCnt";
            this.labPassCnt.Size = new System.Drawing.Size(142, 41);
            this.labPassCnt.TabIndex = 0;
            this.labPassCnt.Text = "0";
            this.labPassCnt.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // tabPageCongf
            // 
            this.tabPageCongf.Controls.Add(this.splitContainer1);
            this.tabPageCongf.Font = new System.Drawing.Font("Arial Narrow", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageCongf.Location = new System.Drawing.Point(4, 26);
            this.tabPageCongf.Name = "tabPageCongf";
            this.tabPageCongf.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCongf.Size = new System.Drawing.Size(782, 510);
            this.tabPageCongf.TabIndex = 0;
            this.tabPageCongf.Text = "CONFIGURATION";
            this.tabPageCongf.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.BackColor = System.Drawing.Color.Transparent;
            this.splitContainer1.Panel1.Controls.Add(this.btnLock);
            this.splitContainer1.Panel1.Controls.Add(this.btnSave);
            this.splitContainer1.Panel1.Controls.Add(this.btnRead);
            this.splitContainer1.Panel1.Controls.Add(this.btnOpen);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Size = new System.Drawing.Size(776, 504);
            this.splitContainer1.SplitterDistance = 132;
            this.splitContainer1.TabIndex = 0;
            // 
            // btnLock
            // 
            this.btnLock.BackgroundImage = global::NFCSmartTool.Properties.Resources.unlock;
            this.btnLock.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnLock.Location = new System.Drawing.Point(1, 376);
            this.btnLock.Name = "btnLock";
            this.btnLock.Size = new System.Drawing.Size(125, 125);
            this.btnLock.TabIndex = 3;
            this.btnLock.UseVisualStyleBackColor = true;
            this.btnLock.Click += new System.EventHandler(this.btnLock_Click);
            this.btnLock.MouseLeave += new System.EventHandler(this.btnLock_MouseLeave);
            this.btnLock.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnLock_MouseMove);
            // 
            // btnSave
            // 
            this.btnSave.BackgroundImage = global::NFCSmartTool.Properties.Resources.save;
            this.btnSave.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnSave.Location = new System.Drawing.Point(1, 251);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(125, 125);
            this.btnSave.TabIndex = 2;
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            this.btnSave.MouseLeave += new System.EventHandler(this.btnSave_MouseLeave);
            this.btnSave.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnSave_MouseMove);
            // 
            // btnRead
            // 
            this.btnRead.BackgroundImage = global::NFCSmartTool.Properties.Resources.read_ecg;
            this.btnRead.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnRead.Location = new System.Drawing.Point(1, 126);
            this.btnRead.Name = "btnRead";
            this.btnRead.Size = new System.Drawing.Size(125, 125);
            this.btnRead.TabIndex = 1;
            this.btnRead.UseVisualStyleBackColor = true;
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            this.btnRead.MouseLeave += new System.EventHandler(this.btnRead_MouseLeave);
            this.btnRead.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnRead_MouseMove);
            // 
            // btnOpen
            // 
            this.btnOpen.BackgroundImage = global::NFCSmartTool.Properties.Resources.open_file;
            this.btnOpen.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnOpen.Location = new System.Drawing.Point(1, 1);
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new System.Drawing.Size(125, 125);
            this.btnOpen.TabIndex = 0;
            this.btnOpen.UseVisualStyleBackColor = true;
            this.btnOpen.Click += new System.EventHandler(this.btnOpen_Click);
            this.btnOpen.MouseLeave += new System.EventHandler(this.btnOpen_MouseLeave);
            this.btnOpen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.btnOpen_MouseMove);
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.groupName);
            this.flowLayoutPanel1.Controls.Add(this.groupCurrent);
            this.flowLayoutPanel1.Controls.Add(this.groupCh1);
            this.flowLayoutPanel1.Controls.Add(this.groupCh2);
            this.flowLayoutPanel1.Controls.Add(this.groupColor);
            this.flowLayoutPanel1.Controls.Add(this.groupDps);
            this.flowLayoutPanel1.Controls.Add(this.groupDgps);
            this.flowLayoutPanel1.Controls.Add(this.groupMode);
            this.flowLayoutPanel1.Controls.Add(this.groupDt8Plus);
            this.flowLayoutPanel1.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(639, 498);
            this.flowLayoutPanel1.TabIndex = 6;
            // 
            // groupName
            // 
            this.groupName.Controls.Add(this.labName);
            this.groupName.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupName.Location = new System.Drawing.Point(3, 3);
            this.groupName.Name = "groupName";
            this.groupName.Size = new System.Drawing.Size(627, 32);
            this.groupName.TabIndex = 8;
            this.groupName.TabStop = false;
            this.groupName.Text = "Device name";
            this.groupName.Visible = false;
            // 
            // labName
            // 
            this.labName.AutoSize = true;
            this.labName.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labName.Location = new System.Drawing.Point(34, 15);
            this.labName.Name = "labName";
            this.labName.Size = new System.Drawing.Size(0, 16);
            this.labName.TabIndex = 0;
            // 
            // groupCurrent
            // 
            this.groupCurrent.Controls.Add(this.numUpper);
            this.groupCurrent.Controls.Add(this.numLower);
            this.groupCurrent.Controls.Add(this.labMaxCurrent);
            this.groupCurrent.Controls.Add(this.labMinCurrent);
            this.groupCurrent.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCurrent.Location = new System.Drawing.Point(3, 41);
            this.groupCurrent.Name = "groupCurrent";
            this.groupCurrent.Size = new System.Drawing.Size(627, 62);
            this.groupCurrent.TabIndex = 1;
            this.groupCurrent.TabStop = false;
            this.groupCurrent.Text = "Current range";
            this.groupCurrent.Visible = false;
            // 
            // numUpper
            // 
            this.numUpper.Location = new System.Drawing.Point(420, 35);
            this.numUpper.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numUpper.Name = "numUpper";
            this.numUpper.Size = new System.Drawing.Size(120, 22);
            this.numUpper.TabIndex = 5;
            this.numUpper.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numUpper.ValueChanged += new System.EventHandler(this.numUpper_ValueChanged);
            this.numUpper.Leave += new System.EventHandler(this.numUpper_Leave);
            // 
            // numLower
            // 
            this.numLower.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.numLower.Location = new System.Drawing.Point(420, 10);
            this.numLower.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numLower.Name = "numLower";
            this.numLower.Size = new System.Drawing.Size(120, 22);
            this.numLower.TabIndex = 4;
            this.numLower.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numLower.ValueChanged += new System.EventHandler(this.numLower_ValueChanged);
            this.numLower.Leave += new System.EventHandler(this.numLower_Leave);
            // 
            // labMaxCurrent
            // 
            this.labMaxCurrent.AutoSize = true;
            this.labMaxCurrent.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMaxCurrent.Location = new System.Drawing.Point(32, 43);
            this.labMaxCurrent.Name = "labMaxCurrent";
            this.labMaxCurrent.Size = new System.Drawing.Size(152, 16);
            this.labMaxCurrent.TabIndex = 2;
            this.labMaxCurrent.Text = "Maximum value [200 - 700mA]";
            // 
            // labMinCurrent
            // 
            this.labMinCurrent.AutoSize = true;
            this.labMinCurrent.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labMinCurrent.Location = new System.Drawing.Point(32, 18);
            this.labMinCurrent.Name = "labMinCurrent";
            this.labMinCurrent.Size = new System.Drawing.Size(148, 16);
            this.labMinCurrent.TabIndex = 1;
            this.labMinCurrent.Text = "Minimum value [200 - 700mA]";
            // 
            // groupCh1
            // 
            this.groupCh1.Controls.Add(this.labCurrent);
            this.groupCh1.Controls.Add(this.numCurrent);
            this.groupCh1.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCh1.Location = new System.Drawing.Point(3, 109);
            this.groupCh1.Name = "groupCh1";
            this.groupCh1.Size = new System.Drawing.Size(627, 36);
            this.groupCh1.TabIndex = 9;
            this.groupCh1.TabStop = false;
            this.groupCh1.Text = "LED current";
            this.groupCh1.Visible = false;
            // 
            // labCurrent
            // 
            this.labCurrent.AutoSize = true;
            this.labCurrent.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labCurrent.Location = new System.Drawing.Point(32, 18);
            this.labCurrent.Name = "labCurrent";
            this.labCurrent.Size = new System.Drawing.Size(144, 16);
            this.labCurrent.TabIndex = 0;
            this.labCurrent.Text = "Output current [200 - 700mA]";
            // 
            // numCurrent
            // 
            this.numCurrent.Location = new System.Drawing.Point(420, 10);
            this.numCurrent.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numCurrent.Name = "numCurrent";
            this.numCurrent.Size = new System.Drawing.Size(120, 22);
            this.numCurrent.TabIndex = 3;
            this.numCurrent.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrent.ValueChanged += new System.EventHandler(this.numCurrent_ValueChanged);
            this.numCurrent.Leave += new System.EventHandler(this.numCurrent_Leave);
            // 
            // groupCh2
            // 
            this.groupCh2.Controls.Add(this.numCurrent2);
            this.groupCh2.Controls.Add(this.labCurrent2);
            this.groupCh2.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupCh2.Location = new System.Drawing.Point(3, 151);
            this.groupCh2.Name = "groupCh2";
            this.groupCh2.Size = new System.Drawing.Size(627, 34);
            this.groupCh2.TabIndex = 10;
            this.groupCh2.TabStop = false;
            this.groupCh2.Text = "CW current";
            this.groupCh2.Visible = false;
            // 
            // numCurrent2
            // 
            this.numCurrent2.Location = new System.Drawing.Point(420, 9);
            this.numCurrent2.Maximum = new decimal(new int[] {
            5000,
            0,
            0,
            0});
            this.numCurrent2.Name = "numCurrent2";
            this.numCurrent2.Size = new System.Drawing.Size(120, 22);
            this.numCurrent2.TabIndex = 1;
            this.numCurrent2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCurrent2.ValueChanged += new System.EventHandler(this.numCurrent2_ValueChanged);
            this.numCurrent2.Leave += new System.EventHandler(this.numCurrent2_Leave);
            // 
            // labCurrent2
            // 
            this.labCurrent2.AutoSize = true;
            this.labCurrent2.Location = new System.Drawing.Point(32, 16);
            this.labCurrent2.Name = "labCurrent2";
            this.labCurrent2.Size = new System.Drawing.Size(144, 16);
            this.labCurrent2.TabIndex = 0;
            this.labCurrent2.Text = "Output current [200 - 700mA]";
            // 
            // groupColor
            // 
            this.groupColor.Controls.Add(this.picHepxnfc);
            this.groupColor.Controls.Add(this.numWarm);
            this.groupColor.Controls.Add(this.numCool);
            this.groupColor.Controls.Add(this.numPhyWarm);
            this.groupColor.Controls.Add(this.numPhyCool);
            this.groupColor.Controls.Add(this.labWarm);
            this.groupColor.Controls.Add(this.labCool);
            this.groupColor.Controls.Add(this.labPhyWarm);
            this.groupColor.Controls.Add(this.labPhyCool);
            this.groupColor.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupColor.Location = new System.Drawing.Point(3, 191);
            this.groupColor.Name = "groupColor";
            this.groupColor.Size = new System.Drawing.Size(627, 114);
            this.groupColor.TabIndex = 2;
            this.groupColor.TabStop = false;
            this.groupColor.Text = "Color temperature range";
            this.groupColor.Visible = false;
            // 
            // picHepxnfc
            // 
            this.picHepxnfc.Image = global::NFCSmartTool.Properties.Resources.hepxnfc_ena;
            this.picHepxnfc.Location = new System.Drawing.Point(547, 13);
            this.picHepxnfc.Name = "picHepxnfc";
            this.picHepxnfc.Size = new System.Drawing.Size(43, 48);
            this.picHepxnfc.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.picHepxnfc.TabIndex = 8;
            this.picHepxnfc.TabStop = false;
            this.picHepxnfc.Click += new System.EventHandler(this.picHepxnfc_Click);
            this.picHepxnfc.MouseHover += new System.EventHandler(this.picHepxnfc_MouseHover);
            // 
            // numWarm
            // 
            this.numWarm.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numWarm.Location = new System.Drawing.Point(420, 88);
            this.numWarm.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numWarm.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numWarm.Name = "numWarm";
            this.numWarm.Size = new System.Drawing.Size(120, 22);
            this.numWarm.TabIndex = 7;
            this.numWarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numWarm.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numWarm.ValueChanged += new System.EventHandler(this.numWarm_ValueChanged);
            this.numWarm.Leave += new System.EventHandler(this.numWarm_Leave);
            // 
            // numCool
            // 
            this.numCool.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numCool.Location = new System.Drawing.Point(420, 62);
            this.numCool.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numCool.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numCool.Name = "numCool";
            this.numCool.Size = new System.Drawing.Size(120, 22);
            this.numCool.TabIndex = 6;
            this.numCool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numCool.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numCool.ValueChanged += new System.EventHandler(this.numCool_ValueChanged);
            this.numCool.Leave += new System.EventHandler(this.numCool_Leave);
            // 
            // numPhyWarm
            // 
            this.numPhyWarm.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPhyWarm.Location = new System.Drawing.Point(420, 37);
            this.numPhyWarm.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPhyWarm.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numPhyWarm.Name = "numPhyWarm";
            this.numPhyWarm.Size = new System.Drawing.Size(120, 22);
            this.numPhyWarm.TabIndex = 5;
            this.numPhyWarm.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPhyWarm.Value = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numPhyWarm.ValueChanged += new System.EventHandler(this.numPhyWarm_ValueChanged);
            this.numPhyWarm.Leave += new System.EventHandler(this.numPhyWarm_Leave);
            // 
            // numPhyCool
            // 
            this.numPhyCool.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numPhyCool.Location = new System.Drawing.Point(420, 12);
            this.numPhyCool.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPhyCool.Minimum = new decimal(new int[] {
            1500,
            0,
            0,
            0});
            this.numPhyCool.Name = "numPhyCool";
            this.numPhyCool.Size = new System.Drawing.Size(120, 22);
            this.numPhyCool.TabIndex = 4;
            this.numPhyCool.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numPhyCool.Value = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.numPhyCool.ValueChanged += new System.EventHandler(this.numPhyCool_ValueChanged);
            this.numPhyCool.Leave += new System.EventHandler(this.numPhyCool_Leave);
            // 
            // labWarm
            // 
            this.labWarm.AutoSize = true;
            this.labWarm.Location = new System.Drawing.Point(32, 94);
            this.labWarm.Name = "labWarm";
            this.labWarm.Size = new System.Drawing.Size(220, 16);
            this.labWarm.TabIndex = 3;
            this.labWarm.Text = "Minimum colour temperature [1500 - 10000K]";
            // 
            // labCool
            // 
            this.labCool.AutoSize = true;
            this.labCool.Location = new System.Drawing.Point(32, 69);
            this.labCool.Name = "labCool";
            this.labCool.Size = new System.Drawing.Size(224, 16);
            this.labCool.TabIndex = 2;
            this.labCool.Text = "Maximum colour temperature [1500 - 10000K]";
            // 
            // labPhyWarm
            // 
            this.labPhyWarm.AutoSize = true;
            this.labPhyWarm.Location = new System.Drawing.Point(32, 44);
            this.labPhyWarm.Name = "labPhyWarm";
            this.labPhyWarm.Size = new System.Drawing.Size(276, 16);
            this.labPhyWarm.TabIndex = 1;
            this.labPhyWarm.Text = "Minimum light engine colour temperature [1500 - 10000K]";
            // 
            // labPhyCool
            // 
            this.labPhyCool.AutoSize = true;
            this.labPhyCool.Location = new System.Drawing.Point(32, 19);
            this.labPhyCool.Name = "labPhyCool";
            this.labPhyCool.Size = new System.Drawing.Size(280, 16);
            this.labPhyCool.TabIndex = 0;
            this.labPhyCool.Text = "Maximum light engine colour temperature [1500 - 10000K]";
            // 
            // groupDps
            // 
            this.groupDps.Controls.Add(this.radioDpsOff);
            this.groupDps.Controls.Add(this.radioDpsOn);
            this.groupDps.Controls.Add(this.label14);
            this.groupDps.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDps.Location = new System.Drawing.Point(3, 311);
            this.groupDps.Name = "groupDps";
            this.groupDps.Size = new System.Drawing.Size(627, 38);
            this.groupDps.TabIndex = 3;
            this.groupDps.TabStop = false;
            this.groupDps.Text = "Integrated DALI power supply";
            this.groupDps.Visible = false;
            // 
            // radioDpsOff
            // 
            this.radioDpsOff.AutoSize = true;
            this.radioDpsOff.Location = new System.Drawing.Point(400, 14);
            this.radioDpsOff.Name = "radioDpsOff";
            this.radioDpsOff.Size = new System.Drawing.Size(48, 20);
            this.radioDpsOff.TabIndex = 2;
            this.radioDpsOff.Text = "OFF";
            this.radioDpsOff.UseVisualStyleBackColor = true;
            // 
            // radioDpsOn
            // 
            this.radioDpsOn.AutoSize = true;
            this.radioDpsOn.Checked = true;
            this.radioDpsOn.Location = new System.Drawing.Point(470, 14);
            this.radioDpsOn.Name = "radioDpsOn";
            this.radioDpsOn.Size = new System.Drawing.Size(42, 20);
            this.radioDpsOn.TabIndex = 1;
            this.radioDpsOn.TabStop = true;
            this.radioDpsOn.Text = "ON";
            this.radioDpsOn.UseVisualStyleBackColor = true;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(32, 18);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(36, 16);
            this.label14.TabIndex = 0;
            this.label14.Text = "Status";
            // 
            // groupDgps
            // 
            this.groupDgps.Controls.Add(this.radioDgpsOff);
            this.groupDgps.Controls.Add(this.radioDgpsOn);
            this.groupDgps.Controls.Add(this.label15);
            this.groupDgps.Enabled = false;
            this.groupDgps.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDgps.Location = new System.Drawing.Point(3, 355);
            this.groupDgps.Name = "groupDgps";
            this.groupDgps.Size = new System.Drawing.Size(627, 34);
            this.groupDgps.TabIndex = 5;
            this.groupDgps.TabStop = false;
            this.groupDgps.Text = "Integrated dongle power supply";
            this.groupDgps.Visible = false;
            // 
            // radioDgpsOff
            // 
            this.radioDgpsOff.AutoSize = true;
            this.radioDgpsOff.Location = new System.Drawing.Point(400, 12);
            this.radioDgpsOff.Name = "radioDgpsOff";
            this.radioDgpsOff.Size = new System.Drawing.Size(48, 20);
            this.radioDgpsOff.TabIndex = 2;
            this.radioDgpsOff.Text = "OFF";
            this.radioDgpsOff.UseVisualStyleBackColor = true;
            // 
            // radioDgpsOn
            // 
            this.radioDgpsOn.AutoSize = true;
            this.radioDgpsOn.Checked = true;
            this.radioDgpsOn.Location = new System.Drawing.Point(470, 12);
            this.radioDgpsOn.Name = "radioDgpsOn";
            this.radioDgpsOn.Size = new System.Drawing.Size(42, 20);
            this.radioDgpsOn.TabIndex = 1;
            this.radioDgpsOn.TabStop = true;
            this.radioDgpsOn.Text = "ON";
            this.radioDgpsOn.UseVisualStyleBackColor = true;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(32, 15);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(36, 16);
            this.label15.TabIndex = 0;
            this.label15.Text = "Status";
            // 
            // groupMode
            // 
            this.groupMode.Controls.Add(this.radioModePwm);
            this.groupMode.Controls.Add(this.radioModeDali);
            this.groupMode.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupMode.Location = new System.Drawing.Point(3, 395);
            this.groupMode.Name = "groupMode";
            this.groupMode.Size = new System.Drawing.Size(627, 36);
            this.groupMode.TabIndex = 6;
            this.groupMode.TabStop = false;
            this.groupMode.Text = "Device operating mode";
            this.groupMode.Visible = false;
            // 
            // radioModePwm
            // 
            this.radioModePwm.AutoSize = true;
            this.radioModePwm.Location = new System.Drawing.Point(160, 14);
            this.radioModePwm.Name = "radioModePwm";
            this.radioModePwm.Size = new System.Drawing.Size(51, 20);
            this.radioModePwm.TabIndex = 1;
            this.radioModePwm.Text = "PWM";
            this.radioModePwm.UseVisualStyleBackColor = true;
            // 
            // radioModeDali
            // 
            this.radioModeDali.AutoSize = true;
            this.radioModeDali.Checked = true;
            this.radioModeDali.Location = new System.Drawing.Point(38, 14);
            this.radioModeDali.Name = "radioModeDali";
            this.radioModeDali.Size = new System.Drawing.Size(50, 20);
            this.radioModeDali.TabIndex = 0;
            this.radioModeDali.TabStop = true;
            this.radioModeDali.Text = "DALI";
            this.radioModeDali.UseVisualStyleBackColor = true;
            // 
            // groupDt8Plus
            // 
            this.groupDt8Plus.Controls.Add(this.label17);
            this.groupDt8Plus.Controls.Add(this.numStep);
            this.groupDt8Plus.Controls.Add(this.radioAplusOn);
            this.groupDt8Plus.Controls.Add(this.radioAplusOff);
            this.groupDt8Plus.Controls.Add(this.label16);
            this.groupDt8Plus.Font = new System.Drawing.Font("Arial Narrow", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupDt8Plus.Location = new System.Drawing.Point(3, 437);
            this.groupDt8Plus.Name = "groupDt8Plus";
            this.groupDt8Plus.Size = new System.Drawing.Size(627, 36);
            this.groupDt8Plus.TabIndex = 7;
            this.groupDt8Plus.TabStop = false;
            this.groupDt8Plus.Text = "A+ DT8";
            this.groupDt8Plus.Visible = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(384, 12);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(87, 16);
            this.label17.TabIndex = 4;
            this.label17.Text = "Interval value(K)";
            // 
            // numStep
            // 
            this.numStep.Increment = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.numStep.Location = new System.Drawing.Point(318, 10);
            this.numStep.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numStep.Minimum = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numStep.Name = "numStep";
            this.numStep.Size = new System.Drawing.Size(59, 22);
            this.numStep.TabIndex = 3;
            this.numStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.numStep.Value = new decimal(new int[] {
            300,
            0,
            0,
            0});
            this.numStep.ValueChanged += new System.EventHandler(this.numStep_ValueChanged);
            this.numStep.Leave += new System.EventHandler(this.numStep_Leave);
            // 
            // radioAplusOn
            // 
            this.radioAplusOn.AutoSize = true;
            this.radioAplusOn.Location = new System.Drawing.Point(263, 10);
            this.radioAplusOn.Name = "radioAplusOn";
            this.radioAplusOn.Size = new System.Drawing.Size(42, 20);
            this.radioAplusOn.TabIndex = 2;
            this.radioAplusOn.Text = "ON";
            this.radioAplusOn.UseVisualStyleBackColor = true;
            this.radioAplusOn.CheckedChanged += new System.EventHandler(this.radioAplusOn_CheckedChanged);
            // 
            // radioAplusOff
            // 
            this.radioAplusOff.AutoSize = true;
            this.radioAplusOff.Checked = true;
            this.radioAplusOff.Location = new System.Drawing.Point(160, 10);
            this.radioAplusOff.Name = "radioAplusOff";
            this.radioAplusOff.Size = new System.Drawing.Size(48, 20);
            this.radioAplusOff.TabIndex = 1;
            this.radioAplusOff.TabStop = true;
            this.radioAplusOff.Text = "OFF";
            this.radioAplusOff.UseVisualStyleBackColor = true;
            this.radioAplusOff.CheckedChanged += new System.EventHandler(this.radioAplusOff_CheckedChanged);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(32, 15);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(36, 16);
            this.label16.TabIndex = 0;
            this.label16.Text = "Status";
            // 
            // tabPageTable
            // 
            this.tabPageTable.Controls.Add(this.dataGridView1);
            this.tabPageTable.Font = new System.Drawing.Font("Arial Narrow", 20.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabPageTable.Location = new System.Drawing.Point(4, 26);
            this.tabPageTable.Name = "tabPageTable";
            this.tabPageTable.Size = new System.Drawing.Size(782, 510);
            this.tabPageTable.TabIndex = 2;
            this.tabPageTable.Text = "A+ DT8";
            this.tabPageTable.UseVisualStyleBackColor = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.Location = new System.Drawing.Point(137, 57);
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowTemplate.Height = 24;
            this.dataGridView1.Size = new System.Drawing.Size(453, 260);
            this.dataGridView1.TabIndex = 0;
            this.dataGridView1.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dataGridView1_EditingControlShowing);
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(128)))), ((int)(((byte)(0)))));
            this.panel1.Controls.Add(this.labResult);
            this.panel1.Controls.Add(this.label7);
            this.panel1.Controls.Add(this.labUsb);
            this.panel1.Location = new System.Drawing.Point(-1, 608);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(790, 38);
            this.panel1.TabIndex = 2;
            // 
            // labResult
            // 
            this.labResult.AutoSize = true;
            this.labResult.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labResult.Location = new System.Drawing.Point(75, 7);
            this.labResult.Name = "labResult";
            this.labResult.Size = new System.Drawing.Size(0, 23);
            this.labResult.TabIndex = 2;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(13, 7);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(63, 23);
            this.label7.TabIndex = 1;
            this.label7.Text = "Status:";
            // 
            // labUsb
            // 
            this.labUsb.Font = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labUsb.Location = new System.Drawing.Point(297, 7);
            this.labUsb.Name = "labUsb";
            this.labUsb.Size = new System.Drawing.Size(492, 23);
            this.labUsb.TabIndex = 0;
            this.labUsb.Text = "Reader : CPR30 CONNECTED";
            this.labUsb.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // timer
            // 
            this.timer.Interval = 4000;
            this.timer.Tick += new System.EventHandler(this.timer_Tick_1);
            // 
            // btnUpdate
            // 
            this.btnUpdate.BackColor = System.Drawing.Color.Transparent;
            this.btnUpdate.BackgroundImage = global::NFCSmartTool.Properties.Resources.update;
            this.btnUpdate.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Zoom;
            this.btnUpdate.FlatAppearance.BorderSize = 0;
            this.btnUpdate.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpdate.Location = new System.Drawing.Point(728, 12);
            this.btnUpdate.Name = "btnUpdate";
            this.btnUpdate.Size = new System.Drawing.Size(50, 50);
            this.btnUpdate.TabIndex = 4;
            this.btnUpdate.UseVisualStyleBackColor = true;
            this.btnUpdate.Click += new System.EventHandler(this.btnUpdate_Click);
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBox1.Image = global::NFCSmartTool.Properties.Resources.vellanex;
            this.pictureBox1.Location = new System.Drawing.Point(-1, 0);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(786, 65);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            // 
            // NFCSmartTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.Window;
            this.ClientSize = new System.Drawing.Size(788, 643);
            this.Controls.Add(this.btnUpdate);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.pictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "NFCSmartTool";
            this.Text = "NFCSmartTool";
            this.Load += new System.EventHandler(this.NFCSmartTool_Load);
            this.Shown += new System.EventHandler(this.NFCSmartTool_Shown);
            this.tabControl1.ResumeLayout(false);
            this.tabPageWork.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer2)).EndInit();
            this.splitContainer2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            this.tabPageCongf.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.groupName.ResumeLayout(false);
            this.groupName.PerformLayout();
            this.groupCurrent.ResumeLayout(false);
            this.groupCurrent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numUpper)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numLower)).EndInit();
            this.groupCh1.ResumeLayout(false);
            this.groupCh1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrent)).EndInit();
            this.groupCh2.ResumeLayout(false);
            this.groupCh2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numCurrent2)).EndInit();
            this.groupColor.ResumeLayout(false);
            this.groupColor.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picHepxnfc)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numWarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numCool)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPhyWarm)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numPhyCool)).EndInit();
            this.groupDps.ResumeLayout(false);
            this.groupDps.PerformLayout();
            this.groupDgps.ResumeLayout(false);
            this.groupDgps.PerformLayout();
            this.groupMode.ResumeLayout(false);
            this.groupMode.PerformLayout();
            this.groupDt8Plus.ResumeLayout(false);
            this.groupDt8Plus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numStep)).EndInit();
            this.tabPageTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPageCongf;
        private System.Windows.Forms.TabPage tabPageWork;
        private System.Windows.Forms.TabPage tabPageTable;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.Button btnOpen;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.Button btnLock;
        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label labPassCnt;
        private System.Windows.Forms.TextBox txtBox;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox chkBox;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txtBatch;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.CheckBox chkBatch;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Button btnAuto;
        private System.Windows.Forms.Button btnManual;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labUsb;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.GroupBox groupName;
        private System.Windows.Forms.GroupBox groupCurrent;
        private System.Windows.Forms.NumericUpDown numUpper;
        private System.Windows.Forms.NumericUpDown numLower;
        private System.Windows.Forms.NumericUpDown numCurrent;
        private System.Windows.Forms.Label labMaxCurrent;
        private System.Windows.Forms.Label labMinCurrent;
        private System.Windows.Forms.Label labCurrent;
        private System.Windows.Forms.GroupBox groupColor;
        private System.Windows.Forms.NumericUpDown numWarm;
        private System.Windows.Forms.NumericUpDown numCool;
        private System.Windows.Forms.NumericUpDown numPhyWarm;
        private System.Windows.Forms.NumericUpDown numPhyCool;
        private System.Windows.Forms.Label labWarm;
        private System.Windows.Forms.Label labCool;
        private System.Windows.Forms.Label labPhyWarm;
        private System.Windows.Forms.Label labPhyCool;
        private System.Windows.Forms.GroupBox groupDps;
        private System.Windows.Forms.RadioButton radioDpsOff;
        private System.Windows.Forms.RadioButton radioDpsOn;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.GroupBox groupDgps;
        private System.Windows.Forms.RadioButton radioDgpsOff;
        private System.Windows.Forms.RadioButton radioDgpsOn;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.GroupBox groupMode;
        private System.Windows.Forms.RadioButton radioModePwm;
        private System.Windows.Forms.RadioButton radioModeDali;
        private System.Windows.Forms.GroupBox groupDt8Plus;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.NumericUpDown numStep;
        private System.Windows.Forms.RadioButton radioAplusOn;
        private System.Windows.Forms.RadioButton radioAplusOff;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label labName;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Label labResult;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.PictureBox picHepxnfc;
        private System.Windows.Forms.GroupBox groupCh1;
        private System.Windows.Forms.GroupBox groupCh2;
        private System.Windows.Forms.NumericUpDown numCurrent2;
        private System.Windows.Forms.Label labCurrent2;
        private System.Windows.Forms.Button btnUpdate;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox txtDelay;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label6;
    }
}
