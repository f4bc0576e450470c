namespace JalviVik
{
    partial class Form1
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form1));
            this.cboCameras = new System.Windows.Forms.ComboBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.evlaFenStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.liveListStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.mnuReRegister = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.contentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.chkTimeStamp = new System.Windows.Forms.CheckBox();
            this.butCamSettings = new System.Windows.Forms.Button();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.openEvlaFenToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.tmrStartup = new System.Windows.Forms.Timer(this.components);
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.tmrGetReflector = new System.Windows.Forms.Timer(this.components);
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
            this.backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
            this.backgroundWorker3 = new System.ComponentModel.BackgroundWorker();
            this.tmrArchive = new System.Windows.Forms.Timer(this.components);
            this.tmrReflector = new System.Windows.Forms.Timer(this.components);
            this.panelPTZ = new System.Windows.Forms.Panel();
            this.butDown = new System.Windows.Forms.Button();
            this.butUp = new System.Windows.Forms.Button();
            this.butHome = new System.Windows.Forms.Button();
            this.butLeft = new System.Windows.Forms.Button();
            this.butRight = new System.Windows.Forms.Button();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.camSrc = new AForge.Controls.VideoSourcePlayer();
            this.orbitControl = new AxORBITCONTROLLib.AxOrbitControl();
            this.menuStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.panelPTZ.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.orbitControl)).BeginInit();
            this.SuspendLayout();
            // 
            // cboCameras
            // 
            this.cboCameras.FormattingEnabled = true;
            this.cboCameras.Location = new System.Drawing.Point(12, 273);
            this.cboCameras.Name = "cboCameras";
            this.cboCameras.Size = new System.Drawing.Size(319, 21);
            this.cboCameras.TabIndex = 1;
            this.cboCameras.SelectedIndexChanged += new System.EventHandler(this.cboCameras_SelectedIndexChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(342, 24);
            this.menuStrip1.TabIndex = 2;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.evlaFenStripMenuItem,
            this.liveListStripMenuItem,
            this.toolStripSeparator1,
            this.settingsToolStripMenuItem,
            this.mnuReRegister,
            this.toolStripMenuItem1,
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(37, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // evlaFenStripMenuItem
            // 
            this.evlaFenStripMenuItem.Name = "evlaFenStripMenuItem";
            this.evlaFenStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.evlaFenStripMenuItem.Text = "Go to EvlaFen";
            this.evlaFenStripMenuItem.Click += new System.EventHandler(this.evlaFenStripMenuItem_Click);
            // 
            // liveListStripMenuItem
            // 
            this.liveListStripMenuItem.Name = "liveListStripMenuItem";
            this.liveListStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.liveListStripMenuItem.Text = "Go to Live List";
            this.liveListStripMenuItem.Click += new System.EventHandler(this.liveListStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(178, 6);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.settingsToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.settingsToolStripMenuItem.Text = "Settings";
            this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
            // 
            // mnuReRegister
            // 
            this.mnuReRegister.Name = "mnuReRegister";
            this.mnuReRegister.Size = new System.Drawing.Size(181, 22);
            this.mnuReRegister.Text = "Change Registration";
            this.mnuReRegister.Click += new System.EventHandler(this.mnuReRegister_Click);
            // 
            // toolStripMenuItem1
            // 
            this.toolStripMenuItem1.Name = "toolStripMenuItem1";
            this.toolStripMenuItem1.Size = new System.Drawing.Size(178, 6);
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.X)));
            this.exitToolStripMenuItem.Size = new System.Drawing.Size(181, 22);
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.contentsToolStripMenuItem,
            this.updateStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // contentsToolStripMenuItem
            // 
            this.contentsToolStripMenuItem.Name = "contentsToolStripMenuItem";
            this.contentsToolStripMenuItem.ShortcutKeys = System.Windows.Forms.Keys.F1;
            this.contentsToolStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.contentsToolStripMenuItem.Text = "Contents";
            this.contentsToolStripMenuItem.Click += new System.EventHandler(this.contentsToolStripMenuItem_Click);
            // 
            // updateStripMenuItem
            // 
            this.updateStripMenuItem.Name = "updateStripMenuItem";
            this.updateStripMenuItem.Size = new System.Drawing.Size(171, 22);
            this.updateStripMenuItem.Text = "Check for Updates";
            this.updateStripMenuItem.Click += new System.EventHandler(this.updateStripMenuItem_Click);
            // 
            // chkTimeStamp
            // 
            this.chkTimeStamp.AutoSize = true;
            this.chkTimeStamp.Checked = true;
            this.chkTimeStamp.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkTimeStamp.Location = new System.Drawing.Point(12, 304);
            this.chkTimeStamp.Name = "chkTimeStamp";
            this.chkTimeStamp.Size = new System.Drawing.Size(114, 17);
            this.chkTimeStamp.TabIndex = 3;
            this.chkTimeStamp.Text = "Time Stamp Image";
            this.chkTimeStamp.UseVisualStyleBackColor = true;
            this.chkTimeStamp.CheckedChanged += new System.EventHandler(this.chkTimeStamp_CheckedChanged);
            // 
            // butCamSettings
            // 
            this.butCamSettings.Location = new System.Drawing.Point(227, 300);
            this.butCamSettings.Name = "butCamSettings";
            this.butCamSettings.Size = new System.Drawing.Size(104, 23);
            this.butCamSettings.TabIndex = 5;
            this.butCamSettings.Text = "Camera Settings";
            this.butCamSettings.UseVisualStyleBackColor = true;
            this.butCamSettings.Click += new System.EventHandler(this.butCamSettings_Click);
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.contextMenuStrip1;
            this.notifyIcon1.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIcon1.Icon")));
            this.notifyIcon1.Text = "JalviVik";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.openEvlaFenToolStripMenuItem1,
            this.exitToolStripMenuItem1});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(177, 48);
            // 
            // openEvlaFenToolStripMenuItem1
            // 
            this.openEvlaFenToolStripMenuItem1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.openEvlaFenToolStripMenuItem1.Name = "openEvlaFenToolStripMenuItem1";
            this.openEvlaFenToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.openEvlaFenToolStripMenuItem1.Text = "Open EvlaFen";
            this.openEvlaFenToolStripMenuItem1.Click += new System.EventHandler(this.openEvlaFenToolStripMenuItem1_Click);
            // 
            // exitToolStripMenuItem1
            // 
            this.exitToolStripMenuItem1.Name = "exitToolStripMenuItem1";
            this.exitToolStripMenuItem1.Size = new System.Drawing.Size(176, 22);
            this.exitToolStripMenuItem1.Text = "Exit";
            this.exitToolStripMenuItem1.Click += new System.EventHandler(this.exitToolStripMenuItem1_Click);
            // 
            // tmrStartup
            // 
            this.tmrStartup.Interval = 1000;
            this.tmrStartup.Tick += new System.EventHandler(this.tmrStartup_Tick);
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // tmrGetReflector
            // 
            this.tmrGetReflector.Tick += new System.EventHandler(this.tmrGetReflector_Tick);
            // 
            // statusStrip1
            // 
            this.statusStrip1.AllowMerge = false;
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.toolStripStatusLabel2});
            this.statusStrip1.Location = new System.Drawing.Point(0, 329);
            this.statusStrip1.Name = "statusStrip1";
            this.statusStrip1.Size = new System.Drawing.Size(342, 24);
            this.statusStrip1.SizingGrip = false;
            this.statusStrip1.TabIndex = 6;
            this.statusStrip1.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
            this.toolStripStatusLabel1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel1.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(114, 19);
            this.toolStripStatusLabel1.Text = "Reflector Stopped";
            this.toolStripStatusLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // toolStripStatusLabel2
            // 
            this.toolStripStatusLabel2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
            this.toolStripStatusLabel2.Size = new System.Drawing.Size(152, 19);
            this.toolStripStatusLabel2.Text = "Waiting to upload images...";
            // 
            // backgroundWorker2
            // 
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // 
            // backgroundWorker3
            // 
            this.backgroundWorker3.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker3_DoWork);
            this.backgroundWorker3.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker3_RunWorkerCompleted);
            // 
            // tmrArchive
            // 
            this.tmrArchive.Interval = 60000;
            this.tmrArchive.Tick += new System.EventHandler(this.tmrArchive_Tick);
            // 
            // tmrReflector
            // 
            this.tmrReflector.Interval = 1000;
            this.tmrReflector.Tick += new System.EventHandler(this.tmrReflector_Tick);
            // 
            // panelPTZ
            // 
            this.panelPTZ.BackColor = System.Drawing.Color.Black;
            this.panelPTZ.Controls.Add(this.butDown);
            this.panelPTZ.Controls.Add(this.butUp);
            this.panelPTZ.Controls.Add(this.butHome);
            this.panelPTZ.Controls.Add(this.butLeft);
            this.panelPTZ.Controls.Add(this.butRight);
            this.panelPTZ.Location = new System.Drawing.Point(12, 243);
            this.panelPTZ.Name = "panelPTZ";
            this.panelPTZ.Size = new System.Drawing.Size(115, 24);
            this.panelPTZ.TabIndex = 9;
            this.panelPTZ.Visible = false;
            // 
            // butDown
            // 
            this.butDown.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butDown.Location = new System.Drawing.Point(92, 0);
            this.butDown.Name = "butDown";
            this.butDown.Size = new System.Drawing.Size(24, 24);
            this.butDown.TabIndex = 13;
            this.butDown.Text = "q";
            this.butDown.UseVisualStyleBackColor = true;
            this.butDown.Click += new System.EventHandler(this.butDown_Click);
            // 
            // butUp
            // 
            this.butUp.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butUp.Location = new System.Drawing.Point(69, 0);
            this.butUp.Name = "butUp";
            this.butUp.Size = new System.Drawing.Size(24, 24);
            this.butUp.TabIndex = 12;
            this.butUp.Text = "p";
            this.butUp.UseVisualStyleBackColor = true;
            this.butUp.Click += new System.EventHandler(this.butUp_Click);
            // 
            // butHome
            // 
            this.butHome.Location = new System.Drawing.Point(46, 0);
            this.butHome.Name = "butHome";
            this.butHome.Size = new System.Drawing.Size(24, 24);
            this.butHome.TabIndex = 11;
            this.butHome.UseVisualStyleBackColor = true;
            this.butHome.Click += new System.EventHandler(this.butHome_Click);
            // 
            // butLeft
            // 
            this.butLeft.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butLeft.Location = new System.Drawing.Point(0, 0);
            this.butLeft.Name = "butLeft";
            this.butLeft.Size = new System.Drawing.Size(24, 24);
            this.butLeft.TabIndex = 10;
            this.butLeft.Text = "t";
            this.butLeft.UseVisualStyleBackColor = true;
            this.butLeft.Click += new System.EventHandler(this.butLeft_Click);
            // 
            // butRight
            // 
            this.butRight.Font = new System.Drawing.Font("Wingdings 3", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(2)));
            this.butRight.Location = new System.Drawing.Point(23, 0);
            this.butRight.Name = "butRight";
            this.butRight.Size = new System.Drawing.Size(24, 24);
            this.butRight.TabIndex = 9;
            this.butRight.Text = "u";
            this.butRight.UseVisualStyleBackColor = true;
            this.butRight.Click += new System.EventHandler(this.butRight_Click);
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // camSrc
            // 
            this.camSrc.BackColor = System.Drawing.Color.Black;
            this.camSrc.Location = new System.Drawing.Point(12, 27);
            this.camSrc.Name = "camSrc";
            this.camSrc.Size = new System.Drawing.Size(320, 240);
            this.camSrc.TabIndex = 10;
            this.camSrc.VideoSource = null;
            this.camSrc.NewFrame += new AForge.Controls.VideoSourcePlayer.NewFrameHandler(this.camSrc_NewFrame);
            // 
            // orbitControl
            // 
            this.orbitControl.Enabled = true;
            this.orbitControl.Location = new System.Drawing.Point(0, 27);
            this.orbitControl.Name = "orbitControl";
            this.orbitControl.OcxState = ((System.Windows.Forms.AxHost.State)(resources.GetObject("orbitControl.OcxState")));
            this.orbitControl.Size = new System.Drawing.Size(14, 15);
            this.orbitControl.TabIndex = 11;
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(342, 353);
            this.Controls.Add(this.orbitControl);
            this.Controls.Add(this.panelPTZ);
            this.Controls.Add(this.statusStrip1);
            this.Controls.Add(this.butCamSettings);
            this.Controls.Add(this.chkTimeStamp);
            this.Controls.Add(this.cboCameras);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.camSrc);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "Form1";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "JalviVik";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
            this.Resize += new System.EventHandler(this.Form1_Resize);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.panelPTZ.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.orbitControl)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cboCameras;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.CheckBox chkTimeStamp;
        private System.Windows.Forms.Button butCamSettings;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem openEvlaFenToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem1;
        private System.Windows.Forms.Timer tmrStartup;
        private System.ComponentModel.BackgroundWorker backgroundWorker1;
        private System.Windows.Forms.Timer tmrGetReflector;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
        private System.ComponentModel.BackgroundWorker backgroundWorker2;
        private System.ComponentModel.BackgroundWorker backgroundWorker3;
        private System.Windows.Forms.Timer tmrArchive;
        private System.Windows.Forms.Timer tmrReflector;
        private System.Windows.Forms.Panel panelPTZ;
        private System.Windows.Forms.Button butUp;
        private System.Windows.Forms.Button butHome;
        private System.Windows.Forms.Button butLeft;
        private System.Windows.Forms.Button butRight;
        private System.Windows.Forms.Button butDown;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem contentsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem evlaFenStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem liveListStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Timer tmrRefresh;
        private AForge.Controls.VideoSourcePlayer camSrc;
        private AxORBITCONTROLLib.AxOrbitControl orbitControl;
        private System.Windows.Forms.ToolStripMenuItem mnuReRegister;
    }
}
