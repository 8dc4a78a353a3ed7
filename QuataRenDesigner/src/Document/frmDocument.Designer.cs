namespace QuataRen.Designer.Document
{
    partial class frmDocument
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
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.lblDs = new System.Windows.Forms.ToolStripLabel();
            this.cbDs = new System.Windows.Forms.ToolStripComboBox();
            this.lblFields = new System.Windows.Forms.ToolStripLabel();
            this.cbFields = new System.Windows.Forms.ToolStripComboBox();
            this.cbShowType = new System.Windows.Forms.ToolStripComboBox();
            this.lblBookmarkname = new System.Windows.Forms.ToolStripLabel();
            this.txtBookmarkname = new System.Windows.Forms.ToolStripComboBox();
            this.btnSetBookmark = new System.Windows.Forms.ToolStripButton();
            this.btnGetBookmark = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.lblGlobalValues = new System.Windows.Forms.ToolStripLabel();
            this.cbGlobalValues = new System.Windows.Forms.ToolStripComboBox();
            this.toolSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.btnPanel = new System.Windows.Forms.ToolStripButton();
            this.btnCondition = new System.Windows.Forms.ToolStripButton();
            this.btnDataformat = new System.Windows.Forms.ToolStripButton();
            this.btnFilters = new System.Windows.Forms.ToolStripButton();
            this.btnChartData = new System.Windows.Forms.ToolStripButton();
            this.toolSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.btnGlobalCondition = new System.Windows.Forms.ToolStripButton();
            this.btnGlobalDataformat = new System.Windows.Forms.ToolStripButton();
            this.btnGlobalFilters = new System.Windows.Forms.ToolStripButton();
            this.axOffice = new OfficeControl.AxOfficeControl();
            this.toolMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolMenu
            // 
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblDs,
            this.cbDs,
            this.lblFields,
            this.cbFields,
            this.cbShowType,
            this.lblBookmarkname,
            this.txtBookmarkname,
            this.btnSetBookmark,
            this.btnGetBookmark,
            this.toolSeparator1,
            this.lblGlobalValues,
            this.cbGlobalValues,
            this.toolSeparator2,
            this.btnPanel,
            this.btnCondition,
            this.btnDataformat,
            this.btnFilters,
            this.btnChartData,
            this.toolSeparator3,
            this.btnGlobalCondition,
            this.btnGlobalDataformat,
            this.btnGlobalFilters});
            this.toolMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.toolMenu.Location = new System.Drawing.Point(0, 0);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(800, 25);
            this.toolMenu.TabIndex = 0;
            // 
            // lblDs
            // 
            this.lblDs.Name = "lblDs";
            this.lblDs.Text = "数据集";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(100, 25);
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // lblFields
            // 
            this.lblFields.Name = "lblFields";
            this.lblFields.Text = "字段";
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(100, 25);
            // 
            // cbShowType
            // 
            this.cbShowType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbShowType.Items.AddRange(new object[] {
            "文本",
            "图表",
            "Excel表格",
            "Word表格"});
            this.cbShowType.Name = "cbShowType";
            this.cbShowType.Size = new System.Drawing.Size(80, 25);
            // 
            // lblBookmarkname
            // 
            this.lblBookmarkname.Name = "lblBookmarkname";
            this.lblBookmarkname.Text = "书签";
            // 
            // txtBookmarkname
            // 
            this.txtBookmarkname.Name = "txtBookmarkname";
            this.txtBookmarkname.Size = new System.Drawing.Size(100, 25);
            this.txtBookmarkname.DropDown += new System.EventHandler(this.txtBookmarkname_DropDown);
            this.txtBookmarkname.SelectedIndexChanged += new System.EventHandler(this.txtBookmarkname_SelectedIndexChanged);
            // 
            // btnSetBookmark
            // 
            this.btnSetBookmark.Name = "btnSetBookmark";
            this.btnSetBookmark.Text = "设置书签";
            this.btnSetBookmark.Click += new System.EventHandler(this.btnSetBookmark_Click);
            // 
            // btnGetBookmark
            // 
            this.btnGetBookmark.Name = "btnGetBookmark";
            this.btnGetBookmark.Text = "当前书签";
            this.btnGetBookmark.Click += new System.EventHandler(this.btnGetBookmark_Click);
            // 
            // toolSeparator1
            // 
            this.toolSeparator1.Name = "toolSeparator1";
            // 
            // lblGlobalValues
            // 
            this.lblGlobalValues.Name = "lblGlobalValues";
            this.lblGlobalValues.Text = "全局值";
            // 
            // cbGlobalValues
            // 
            this.cbGlobalValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGlobalValues.Name = "cbGlobalValues";
            this.cbGlobalValues.Size = new System.Drawing.Size(100, 25);
            // 
            // toolSeparator2
            // 
            this.toolSeparator2.Name = "toolSeparator2";
            // 
            // btnPanel
            // 
            this.btnPanel.Name = "btnPanel";
            this.btnPanel.Text = "属性";
            this.btnPanel.Click += new System.EventHandler(this.btnPanel_Click);
            // 
            // btnCondition
            // 
            this.btnCondition.Name = "btnCondition";
            this.btnCondition.Text = "条件";
            this.btnCondition.Click += new System.EventHandler(this.btnCondition_Click);
            // 
            // btnDataformat
            // 
            this.btnDataformat.Name = "btnDataformat";
            this.btnDataformat.Text = "格式";
            this.btnDataformat.Click += new System.EventHandler(this.btnDataformat_Click);
            // 
            // btnFilters
            // 
            this.btnFilters.Name = "btnFilters";
            this.btnFilters.Text = "筛选";
            this.btnFilters.Click += new System.EventHandler(this.btnFilters_Click);
            // 
            // btnChartData
            // 
            this.btnChartData.Name = "btnChartData";
            this.btnChartData.Text = "图表数据";
            this.btnChartData.Click += new System.EventHandler(this.btnChartData_Click);
            // 
            // toolSeparator3
            // 
            this.toolSeparator3.Name = "toolSeparator3";
            // 
            // btnGlobalCondition
            // 
            this.btnGlobalCondition.Name = "btnGlobalCondition";
            this.btnGlobalCondition.Text = "全局值条件";
            this.btnGlobalCondition.Click += new System.EventHandler(this.btnGlobalCondition_Click);
            // 
            // btnGlobalDataformat
            // 
            this.btnGlobalDataformat.Name = "btnGlobalDataformat";
            this.btnGlobalDataformat.Text = "全局值格式";
            this.btnGlobalDataformat.Click += new System.EventHandler(this.btnGlobalDataformat_Click);
            // 
            // btnGlobalFilters
            // 
            this.btnGlobalFilters.Name = "btnGlobalFilters";
            this.btnGlobalFilters.Text = "全局值筛选";
            this.btnGlobalFilters.Click += new System.EventHandler(this.btnGlobalFilters_Click);
            // 
            // axOffice
            // 
            this.axOffice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.axOffice.Location = new System.Drawing.Point(0, 25);
            this.axOffice.Name = "axOffice";
            this.axOffice.Size = new System.Drawing.Size(800, 575);
            this.axOffice.TabIndex = 1;
            // 
            // frmDocument
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(760, 560);
            this.Controls.Add(this.axOffice);
            this.Controls.Add(this.toolMenu);
            this.Name = "frmDocument";
            this.ShowIcon = false;
            this.Text = "文档";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.frmDocument_FormClosed);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStripLabel lblDs;
        private System.Windows.Forms.ToolStripLabel lblFields;
        private System.Windows.Forms.ToolStripLabel lblBookmarkname;
        private System.Windows.Forms.ToolStripButton btnSetBookmark;
        private System.Windows.Forms.ToolStripButton btnGetBookmark;
        private System.Windows.Forms.ToolStripSeparator toolSeparator1;
        private System.Windows.Forms.ToolStripLabel lblGlobalValues;
        private System.Windows.Forms.ToolStripSeparator toolSeparator2;
        private System.Windows.Forms.ToolStripButton btnPanel;
        private System.Windows.Forms.ToolStripButton btnCondition;
        private System.Windows.Forms.ToolStripButton btnDataformat;
        private System.Windows.Forms.ToolStripButton btnFilters;
        private System.Windows.Forms.ToolStripButton btnChartData;
        private System.Windows.Forms.ToolStripSeparator toolSeparator3;
        private System.Windows.Forms.ToolStripButton btnGlobalCondition;
        private System.Windows.Forms.ToolStripButton btnGlobalDataformat;
        private System.Windows.Forms.ToolStripButton btnGlobalFilters;
        public System.Windows.Forms.ToolStrip toolMenu;
        public System.Windows.Forms.ToolStripComboBox cbDs;
        public System.Windows.Forms.ToolStripComboBox cbFields;
        public System.Windows.Forms.ToolStripComboBox cbShowType;
        public System.Windows.Forms.ToolStripComboBox cbGlobalValues;
        public System.Windows.Forms.ToolStripComboBox txtBookmarkname;
        public OfficeControl.AxOfficeControl axOffice;
    }
}
