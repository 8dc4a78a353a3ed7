namespace QuataRen.Designer
{
    partial class frmMain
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

        private void InitializeComponent()
        {
            this.menuMain = new System.Windows.Forms.MenuStrip();
            this.menuFile = new System.Windows.Forms.ToolStripMenuItem();
            this.menuOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.menuCreateConfig = new System.Windows.Forms.ToolStripMenuItem();
            this.menuSave = new System.Windows.Forms.ToolStripMenuItem();
            this.menuClose = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFileSeparator = new System.Windows.Forms.ToolStripSeparator();
            this.menuExit = new System.Windows.Forms.ToolStripMenuItem();
            this.menuTools = new System.Windows.Forms.ToolStripMenuItem();
            this.menuDataSet = new System.Windows.Forms.ToolStripMenuItem();
            this.menuPanel = new System.Windows.Forms.ToolStripMenuItem();
            this.menuFilterGroups = new System.Windows.Forms.ToolStripMenuItem();
            this.menuExtension = new System.Windows.Forms.ToolStripMenuItem();
            this.menuReport = new System.Windows.Forms.ToolStripMenuItem();
            this.menuParameterSet = new System.Windows.Forms.ToolStripMenuItem();
            this.statusMain = new System.Windows.Forms.StatusStrip();
            this.lblLableStatus = new System.Windows.Forms.ToolStripStatusLabel();
            this.menuMain.SuspendLayout();
            this.statusMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuMain
            // 
            this.menuMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuFile,
            this.menuTools,
            this.menuReport});
            this.menuMain.Location = new System.Drawing.Point(0, 0);
            this.menuMain.Name = "menuMain";
            this.menuMain.Size = new System.Drawing.Size(1000, 24);
            this.menuMain.TabIndex = 0;
            // 
            // menuFile
            // 
            this.menuFile.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuOpen,
            this.menuCreateConfig,
            this.menuSave,
            this.menuClose,
            this.menuFileSeparator,
            this.menuExit});
            this.menuFile.Name = "menuFile";
            this.menuFile.Text = "报告管理(&F)";
            // 
            // menuOpen
            // 
            this.menuOpen.Name = "menuOpen";
            this.menuOpen.Text = "打开报告(&O)...";
            this.menuOpen.Click += new System.EventHandler(this.menuOpen_Click);
            // 
            // menuCreateConfig
            // 
            this.menuCreateConfig.Name = "menuCreateConfig";
            this.menuCreateConfig.Text = "从当前文档创建报告(&C)";
            this.menuCreateConfig.Click += new System.EventHandler(this.menuCreateConfig_Click);
            // 
            // menuSave
            // 
            this.menuSave.Name = "menuSave";
            this.menuSave.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.S)));
            this.menuSave.Text = "保存(&S)";
            this.menuSave.Click += new System.EventHandler(this.menuSave_Click);
            // 
            // menuClose
            // 
            this.menuClose.Name = "menuClose";
            this.menuClose.Text = "关闭(&X)";
            this.menuClose.Click += new System.EventHandler(this.menuClose_Click);
            // 
            // menuExit
            // 
            this.menuExit.Name = "menuExit";
            this.menuExit.Text = "退出(&Q)";
            this.menuExit.Click += new System.EventHandler(this.menuExit_Click);
            // 
            // menuTools
            // 
            this.menuTools.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuDataSet,
            this.menuPanel,
            this.menuFilterGroups,
            this.menuExtension});
            this.menuTools.Name = "menuTools";
            this.menuTools.Text = "设计(&D)";
            // 
            // menuDataSet
            // 
            this.menuDataSet.Name = "menuDataSet";
            this.menuDataSet.Text = "数据集";
            this.menuDataSet.Click += new System.EventHandler(this.menuDataSet_Click);
            // 
            // menuPanel
            // 
            this.menuPanel.Name = "menuPanel";
            this.menuPanel.Text = "属性";
            this.menuPanel.Click += new System.EventHandler(this.menuPanel_Click);
            // 
            // menuFilterGroups
            // 
            this.menuFilterGroups.Name = "menuFilterGroups";
            this.menuFilterGroups.Text = "过滤组";
            this.menuFilterGroups.Click += new System.EventHandler(this.menuFilterGroups_Click);
            // 
            // menuExtension
            // 
            this.menuExtension.Name = "menuExtension";
            this.menuExtension.Text = "表格扩展";
            this.menuExtension.Click += new System.EventHandler(this.menuExtension_Click);
            // 
            // menuReport
            // 
            this.menuReport.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuParameterSet});
            this.menuReport.Name = "menuReport";
            this.menuReport.Text = "生成(&G)";
            // 
            // menuParameterSet
            // 
            this.menuParameterSet.Name = "menuParameterSet";
            this.menuParameterSet.Text = "参数设置并生成报告...";
            this.menuParameterSet.Click += new System.EventHandler(this.menuParameterSet_Click);
            // 
            // statusMain
            // 
            this.statusMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblLableStatus});
            this.statusMain.Location = new System.Drawing.Point(0, 678);
            this.statusMain.Name = "statusMain";
            this.statusMain.Size = new System.Drawing.Size(1000, 22);
            this.statusMain.TabIndex = 1;
            // 
            // lblLableStatus
            // 
            this.lblLableStatus.Name = "lblLableStatus";
            this.lblLableStatus.Spring = true;
            this.lblLableStatus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.Controls.Add(this.statusMain);
            this.Controls.Add(this.menuMain);
            this.IsMdiContainer = true;
            this.MainMenuStrip = this.menuMain;
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "QuataRen 报告设计器";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.menuMain.ResumeLayout(false);
            this.menuMain.PerformLayout();
            this.statusMain.ResumeLayout(false);
            this.statusMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.MenuStrip menuMain;
        private System.Windows.Forms.ToolStripMenuItem menuFile;
        private System.Windows.Forms.ToolStripMenuItem menuOpen;
        private System.Windows.Forms.ToolStripMenuItem menuCreateConfig;
        private System.Windows.Forms.ToolStripMenuItem menuSave;
        private System.Windows.Forms.ToolStripMenuItem menuClose;
        private System.Windows.Forms.ToolStripSeparator menuFileSeparator;
        private System.Windows.Forms.ToolStripMenuItem menuExit;
        private System.Windows.Forms.ToolStripMenuItem menuTools;
        private System.Windows.Forms.ToolStripMenuItem menuDataSet;
        private System.Windows.Forms.ToolStripMenuItem menuPanel;
        private System.Windows.Forms.ToolStripMenuItem menuFilterGroups;
        private System.Windows.Forms.ToolStripMenuItem menuExtension;
        private System.Windows.Forms.ToolStripMenuItem menuReport;
        private System.Windows.Forms.ToolStripMenuItem menuParameterSet;
        private System.Windows.Forms.StatusStrip statusMain;
        internal System.Windows.Forms.ToolStripStatusLabel lblLableStatus;
    }
}
