namespace QuataRen.Designer.Document
{
    partial class frmCondition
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
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.lbConditions = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.btnDelete = new System.Windows.Forms.ToolStripButton();
            this.btnUp = new System.Windows.Forms.ToolStripButton();
            this.btnDown = new System.Windows.Forms.ToolStripButton();
            this.txtCurValueFormat = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cbIsFullCurValue = new System.Windows.Forms.CheckBox();
            this.btnFormart = new System.Windows.Forms.Button();
            this.btnRef = new System.Windows.Forms.Button();
            this.cbNewFields = new System.Windows.Forms.ComboBox();
            this.cbNewDs = new System.Windows.Forms.ComboBox();
            this.cbNewValueType = new System.Windows.Forms.ComboBox();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAddCondition = new System.Windows.Forms.Button();
            this.boxBasic = new System.Windows.Forms.GroupBox();
            this.btnRef1 = new System.Windows.Forms.Button();
            this.cbListType = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.txtMin = new System.Windows.Forms.TextBox();
            this.lblMin = new System.Windows.Forms.Label();
            this.txtMax = new System.Windows.Forms.TextBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.cbFields = new System.Windows.Forms.ComboBox();
            this.lblFields = new System.Windows.Forms.Label();
            this.cbDs = new System.Windows.Forms.ComboBox();
            this.lblDs = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbValueType = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.cbOpearte = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.rbResult = new System.Windows.Forms.RadioButton();
            this.label2 = new System.Windows.Forms.Label();
            this.rbBool = new System.Windows.Forms.RadioButton();
            this.label3 = new System.Windows.Forms.Label();
            this.btnComputs = new System.Windows.Forms.Button();
            this.txtNewValue = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.条件列 = new System.Windows.Forms.GroupBox();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDeleteCondition = new System.Windows.Forms.Button();
            this.lbCondition = new System.Windows.Forms.ListBox();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.boxBasic.SuspendLayout();
            this.条件列.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Panel1.Controls.Add(this.lbConditions);
            this.splitContainer1.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer1.Panel2.Controls.Add(this.txtCurValueFormat);
            this.splitContainer1.Panel2.Controls.Add(this.label7);
            this.splitContainer1.Panel2.Controls.Add(this.cbIsFullCurValue);
            this.splitContainer1.Panel2.Controls.Add(this.btnFormart);
            this.splitContainer1.Panel2.Controls.Add(this.btnRef);
            this.splitContainer1.Panel2.Controls.Add(this.cbNewFields);
            this.splitContainer1.Panel2.Controls.Add(this.cbNewDs);
            this.splitContainer1.Panel2.Controls.Add(this.cbNewValueType);
            this.splitContainer1.Panel2.Controls.Add(this.rbOr);
            this.splitContainer1.Panel2.Controls.Add(this.rbAnd);
            this.splitContainer1.Panel2.Controls.Add(this.btnEdit);
            this.splitContainer1.Panel2.Controls.Add(this.btnAddCondition);
            this.splitContainer1.Panel2.Controls.Add(this.boxBasic);
            this.splitContainer1.Panel2.Controls.Add(this.txtNewValue);
            this.splitContainer1.Panel2.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.条件列);
            this.splitContainer1.Size = new System.Drawing.Size(708, 427);
            this.splitContainer1.SplitterDistance = 135;
            this.splitContainer1.TabIndex = 0;
            // 
            // lbConditions
            // 
            this.lbConditions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbConditions.FormattingEnabled = true;
            this.lbConditions.ItemHeight = 12;
            this.lbConditions.Location = new System.Drawing.Point(0, 25);
            this.lbConditions.Name = "lbConditions";
            this.lbConditions.Size = new System.Drawing.Size(135, 402);
            this.lbConditions.TabIndex = 1;
            this.lbConditions.SelectedIndexChanged += new System.EventHandler(this.lbConditions_SelectedIndexChanged);
            this.lbConditions.DoubleClick += new System.EventHandler(this.lbConditions_DoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnAdd,
            this.btnDelete,
            this.btnUp,
            this.btnDown});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(135, 25);
            this.toolStrip1.TabIndex = 0;
            this.toolStrip1.Text = "";
            // 
            // btnAdd
            // 
            this.btnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnAdd.Image = global::QuataRen.Designer.Properties.Resources.add;
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(23, 22);
            this.btnAdd.Text = "";
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnDelete
            // 
            this.btnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDelete.Image = global::QuataRen.Designer.Properties.Resources.delete;
            this.btnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(23, 22);
            this.btnDelete.Text = "";
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnUp
            // 
            this.btnUp.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnUp.Image = global::QuataRen.Designer.Properties.Resources.arrow_up;
            this.btnUp.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(23, 22);
            this.btnUp.Text = "";
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // btnDown
            // 
            this.btnDown.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.btnDown.Image = global::QuataRen.Designer.Properties.Resources.arrow_down;
            this.btnDown.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(23, 22);
            this.btnDown.Text = "";
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // txtCurValueFormat
            // 
            this.txtCurValueFormat.Location = new System.Drawing.Point(175, 63);
            this.txtCurValueFormat.Name = "txtCurValueFormat";
            this.txtCurValueFormat.Size = new System.Drawing.Size(300, 21);
            this.txtCurValueFormat.TabIndex = 15;
            this.txtCurValueFormat.TextChanged += new System.EventHandler(this.txtCurValueFormat_TextChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(16, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(149, 12);
            this.label7.TabIndex = 14;
            this.label7.Text = "";
            // 
            // cbIsFullCurValue
            // 
            this.cbIsFullCurValue.AutoSize = true;
            this.cbIsFullCurValue.Location = new System.Drawing.Point(125, 13);
            this.cbIsFullCurValue.Name = "cbIsFullCurValue";
            this.cbIsFullCurValue.Size = new System.Drawing.Size(360, 16);
            this.cbIsFullCurValue.TabIndex = 13;
            this.cbIsFullCurValue.Text = "";
            this.cbIsFullCurValue.UseVisualStyleBackColor = true;
            this.cbIsFullCurValue.CheckedChanged += new System.EventHandler(this.cbIsFullCurValue_CheckedChanged);
            // 
            // btnFormart
            // 
            this.btnFormart.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnFormart.FlatAppearance.BorderSize = 0;
            this.btnFormart.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnFormart.Image = global::QuataRen.Designer.Properties.Resources.page_white_code_red;
            this.btnFormart.Location = new System.Drawing.Point(365, 33);
            this.btnFormart.Name = "btnFormart";
            this.btnFormart.Size = new System.Drawing.Size(25, 23);
            this.btnFormart.TabIndex = 12;
            this.btnFormart.UseVisualStyleBackColor = true;
            this.btnFormart.Click += new System.EventHandler(this.btnFormart_Click);
            // 
            // btnRef
            // 
            this.btnRef.BackgroundImage = global::QuataRen.Designer.Properties.Resources.magnifier_zoom_in;
            this.btnRef.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRef.FlatAppearance.BorderSize = 0;
            this.btnRef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRef.Location = new System.Drawing.Point(396, 34);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(31, 23);
            this.btnRef.TabIndex = 11;
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // cbNewFields
            // 
            this.cbNewFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewFields.FormattingEnabled = true;
            this.cbNewFields.Location = new System.Drawing.Point(338, 36);
            this.cbNewFields.Name = "cbNewFields";
            this.cbNewFields.Size = new System.Drawing.Size(137, 20);
            this.cbNewFields.TabIndex = 10;
            this.cbNewFields.SelectedIndexChanged += new System.EventHandler(this.cbNewFields_SelectedIndexChanged);
            // 
            // cbNewDs
            // 
            this.cbNewDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewDs.FormattingEnabled = true;
            this.cbNewDs.Location = new System.Drawing.Point(147, 36);
            this.cbNewDs.Name = "cbNewDs";
            this.cbNewDs.Size = new System.Drawing.Size(177, 20);
            this.cbNewDs.TabIndex = 9;
            this.cbNewDs.SelectedIndexChanged += new System.EventHandler(this.cbNewDs_SelectedIndexChanged);
            // 
            // cbNewValueType
            // 
            this.cbNewValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbNewValueType.FormattingEnabled = true;
            this.cbNewValueType.Location = new System.Drawing.Point(59, 10);
            this.cbNewValueType.Name = "cbNewValueType";
            this.cbNewValueType.Size = new System.Drawing.Size(60, 20);
            this.cbNewValueType.TabIndex = 8;
            this.cbNewValueType.SelectedIndexChanged += new System.EventHandler(this.cbNewValueType_SelectedIndexChanged);
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.Location = new System.Drawing.Point(357, 226);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(35, 16);
            this.rbOr.TabIndex = 5;
            this.rbOr.Text = "";
            this.rbOr.UseVisualStyleBackColor = true;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.Checked = true;
            this.rbAnd.Location = new System.Drawing.Point(313, 226);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(41, 16);
            this.rbAnd.TabIndex = 4;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "";
            this.rbAnd.UseVisualStyleBackColor = true;
            // 
            // btnEdit
            // 
            this.btnEdit.Location = new System.Drawing.Point(478, 226);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(51, 23);
            this.btnEdit.TabIndex = 2;
            this.btnEdit.Text = "";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAddCondition
            // 
            this.btnAddCondition.Enabled = false;
            this.btnAddCondition.Location = new System.Drawing.Point(419, 226);
            this.btnAddCondition.Name = "btnAddCondition";
            this.btnAddCondition.Size = new System.Drawing.Size(51, 23);
            this.btnAddCondition.TabIndex = 1;
            this.btnAddCondition.Text = "";
            this.btnAddCondition.UseVisualStyleBackColor = true;
            this.btnAddCondition.Click += new System.EventHandler(this.btnAddCondition_Click);
            // 
            // boxBasic
            // 
            this.boxBasic.Controls.Add(this.btnRef1);
            this.boxBasic.Controls.Add(this.cbListType);
            this.boxBasic.Controls.Add(this.btnFilter);
            this.boxBasic.Controls.Add(this.txtMin);
            this.boxBasic.Controls.Add(this.lblMin);
            this.boxBasic.Controls.Add(this.txtMax);
            this.boxBasic.Controls.Add(this.lblMax);
            this.boxBasic.Controls.Add(this.cbFields);
            this.boxBasic.Controls.Add(this.lblFields);
            this.boxBasic.Controls.Add(this.cbDs);
            this.boxBasic.Controls.Add(this.lblDs);
            this.boxBasic.Controls.Add(this.txtText);
            this.boxBasic.Controls.Add(this.label6);
            this.boxBasic.Controls.Add(this.cbValueType);
            this.boxBasic.Controls.Add(this.label5);
            this.boxBasic.Controls.Add(this.cbOpearte);
            this.boxBasic.Controls.Add(this.label4);
            this.boxBasic.Controls.Add(this.rbResult);
            this.boxBasic.Controls.Add(this.label2);
            this.boxBasic.Controls.Add(this.rbBool);
            this.boxBasic.Controls.Add(this.label3);
            this.boxBasic.Controls.Add(this.btnComputs);
            this.boxBasic.Location = new System.Drawing.Point(14, 93);
            this.boxBasic.Name = "boxBasic";
            this.boxBasic.Size = new System.Drawing.Size(524, 127);
            this.boxBasic.TabIndex = 2;
            this.boxBasic.TabStop = false;
            this.boxBasic.Text = "";
            // 
            // btnRef1
            // 
            this.btnRef1.BackgroundImage = global::QuataRen.Designer.Properties.Resources.magnifier_zoom_in;
            this.btnRef1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRef1.FlatAppearance.BorderSize = 0;
            this.btnRef1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRef1.Location = new System.Drawing.Point(341, 97);
            this.btnRef1.Name = "btnRef1";
            this.btnRef1.Size = new System.Drawing.Size(31, 23);
            this.btnRef1.TabIndex = 16;
            this.btnRef1.UseVisualStyleBackColor = true;
            this.btnRef1.Click += new System.EventHandler(this.btnRef1_Click);
            // 
            // cbListType
            // 
            this.cbListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListType.FormattingEnabled = true;
            this.cbListType.Location = new System.Drawing.Point(481, 67);
            this.cbListType.Name = "cbListType";
            this.cbListType.Size = new System.Drawing.Size(62, 20);
            this.cbListType.TabIndex = 20;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(365, 96);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(46, 23);
            this.btnFilter.TabIndex = 18;
            this.btnFilter.Text = "";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // txtMin
            // 
            this.txtMin.Location = new System.Drawing.Point(174, 98);
            this.txtMin.Name = "txtMin";
            this.txtMin.Size = new System.Drawing.Size(100, 21);
            this.txtMin.TabIndex = 17;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(143, 101);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(35, 12);
            this.lblMin.TabIndex = 16;
            this.lblMin.Text = "";
            // 
            // txtMax
            // 
            this.txtMax.Location = new System.Drawing.Point(45, 98);
            this.txtMax.Name = "txtMax";
            this.txtMax.Size = new System.Drawing.Size(92, 21);
            this.txtMax.TabIndex = 15;
            // 
            // lblMax
            // 
            this.lblMax.AutoSize = true;
            this.lblMax.Location = new System.Drawing.Point(13, 101);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(35, 12);
            this.lblMax.TabIndex = 14;
            this.lblMax.Text = "";
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.FormattingEnabled = true;
            this.cbFields.Location = new System.Drawing.Point(386, 67);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(89, 20);
            this.cbFields.TabIndex = 13;
            this.cbFields.SelectedIndexChanged += new System.EventHandler(this.cbFields_SelectedIndexChanged);
            // 
            // lblFields
            // 
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new System.Drawing.Point(367, 70);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(23, 12);
            this.lblFields.TabIndex = 12;
            this.lblFields.Text = "";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.FormattingEnabled = true;
            this.cbDs.Location = new System.Drawing.Point(253, 68);
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(106, 20);
            this.cbDs.TabIndex = 11;
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // lblDs
            // 
            this.lblDs.AutoSize = true;
            this.lblDs.Location = new System.Drawing.Point(207, 71);
            this.lblDs.Name = "lblDs";
            this.lblDs.Size = new System.Drawing.Size(47, 12);
            this.lblDs.TabIndex = 10;
            this.lblDs.Text = "";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(133, 68);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(218, 21);
            this.txtText.TabIndex = 9;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(131, 52);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(23, 12);
            this.label6.TabIndex = 8;
            this.label6.Text = "";
            // 
            // cbValueType
            // 
            this.cbValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValueType.FormattingEnabled = true;
            this.cbValueType.Location = new System.Drawing.Point(66, 67);
            this.cbValueType.Name = "cbValueType";
            this.cbValueType.Size = new System.Drawing.Size(60, 20);
            this.cbValueType.TabIndex = 7;
            this.cbValueType.SelectedIndexChanged += new System.EventHandler(this.cbValueType_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(65, 52);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 6;
            this.label5.Text = "";
            // 
            // cbOpearte
            // 
            this.cbOpearte.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOpearte.FormattingEnabled = true;
            this.cbOpearte.Location = new System.Drawing.Point(13, 67);
            this.cbOpearte.Name = "cbOpearte";
            this.cbOpearte.Size = new System.Drawing.Size(45, 20);
            this.cbOpearte.TabIndex = 5;
            this.cbOpearte.SelectedIndexChanged += new System.EventHandler(this.cbOpearte_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(13, 52);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 4;
            this.label4.Text = "";
            // 
            // rbResult
            // 
            this.rbResult.AutoSize = true;
            this.rbResult.Location = new System.Drawing.Point(182, 19);
            this.rbResult.Name = "rbResult";
            this.rbResult.Size = new System.Drawing.Size(59, 16);
            this.rbResult.TabIndex = 2;
            this.rbResult.TabStop = true;
            this.rbResult.Text = "";
            this.rbResult.UseVisualStyleBackColor = true;
            this.rbResult.CheckedChanged += new System.EventHandler(this.rbResult_CheckedChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(11, 21);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(35, 12);
            this.label2.TabIndex = 1;
            this.label2.Text = "";
            // 
            // rbBool
            // 
            this.rbBool.AutoSize = true;
            this.rbBool.Location = new System.Drawing.Point(84, 19);
            this.rbBool.Name = "rbBool";
            this.rbBool.Size = new System.Drawing.Size(71, 16);
            this.rbBool.TabIndex = 0;
            this.rbBool.TabStop = true;
            this.rbBool.Text = "";
            this.rbBool.UseVisualStyleBackColor = true;
            this.rbBool.CheckedChanged += new System.EventHandler(this.rbBool_CheckedChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.ForeColor = System.Drawing.SystemColors.AppWorkspace;
            this.label3.Location = new System.Drawing.Point(11, 31);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(371, 12);
            this.label3.TabIndex = 3;
            this.label3.Text = "";
            // 
            // btnComputs
            // 
            this.btnComputs.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnComputs.FlatAppearance.BorderSize = 0;
            this.btnComputs.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnComputs.Image = global::QuataRen.Designer.Properties.Resources.text_superscript;
            this.btnComputs.Location = new System.Drawing.Point(365, 66);
            this.btnComputs.Name = "btnComputs";
            this.btnComputs.Size = new System.Drawing.Size(27, 23);
            this.btnComputs.TabIndex = 19;
            this.btnComputs.UseVisualStyleBackColor = true;
            this.btnComputs.Click += new System.EventHandler(this.btnComputs_Click);
            // 
            // txtNewValue
            // 
            this.txtNewValue.Location = new System.Drawing.Point(14, 36);
            this.txtNewValue.Name = "txtNewValue";
            this.txtNewValue.Size = new System.Drawing.Size(345, 21);
            this.txtNewValue.TabIndex = 1;
            this.txtNewValue.TextChanged += new System.EventHandler(this.txtNewValue_TextChanged);
            this.txtNewValue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtNewValue_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 13);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "";
            // 
            // 条件列
            // 
            this.条件列.Controls.Add(this.btnOk);
            this.条件列.Controls.Add(this.btnDeleteCondition);
            this.条件列.Controls.Add(this.lbCondition);
            this.条件列.Location = new System.Drawing.Point(14, 248);
            this.条件列.Name = "条件列";
            this.条件列.Size = new System.Drawing.Size(524, 168);
            this.条件列.TabIndex = 3;
            this.条件列.TabStop = false;
            this.条件列.Text = "";
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(395, 129);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(51, 23);
            this.btnOk.TabIndex = 4;
            this.btnOk.Text = "";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDeleteCondition
            // 
            this.btnDeleteCondition.Location = new System.Drawing.Point(395, 20);
            this.btnDeleteCondition.Name = "btnDeleteCondition";
            this.btnDeleteCondition.Size = new System.Drawing.Size(51, 23);
            this.btnDeleteCondition.TabIndex = 3;
            this.btnDeleteCondition.Text = "";
            this.btnDeleteCondition.UseVisualStyleBackColor = true;
            this.btnDeleteCondition.Click += new System.EventHandler(this.btnDeleteCondition_Click);
            // 
            // lbCondition
            // 
            this.lbCondition.Dock = System.Windows.Forms.DockStyle.Left;
            this.lbCondition.FormattingEnabled = true;
            this.lbCondition.ItemHeight = 12;
            this.lbCondition.Location = new System.Drawing.Point(3, 17);
            this.lbCondition.Name = "lbCondition";
            this.lbCondition.Size = new System.Drawing.Size(379, 148);
            this.lbCondition.TabIndex = 0;
            this.lbCondition.SelectedIndexChanged += new System.EventHandler(this.lbCondition_SelectedIndexChanged);
            // 
            // frmCondition
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(708, 427);
            this.Controls.Add(this.splitContainer1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmCondition";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "";
            this.Load += new System.EventHandler(this.frmCondition_Load);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.boxBasic.ResumeLayout(false);
            this.boxBasic.PerformLayout();
            this.条件列.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnDelete;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtNewValue;
        private System.Windows.Forms.ListBox lbConditions;
        private System.Windows.Forms.GroupBox boxBasic;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.RadioButton rbBool;
        private System.Windows.Forms.RadioButton rbResult;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbOpearte;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox cbValueType;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Label lblDs;
        private System.Windows.Forms.ComboBox cbDs;
        private System.Windows.Forms.Label lblFields;
        private System.Windows.Forms.ComboBox cbFields;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;
        private System.Windows.Forms.TextBox txtMax;
        private System.Windows.Forms.TextBox txtMin;
        private System.Windows.Forms.GroupBox 条件列;
        private System.Windows.Forms.Button btnAddCondition;
        private System.Windows.Forms.ListBox lbCondition;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDeleteCondition;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.RadioButton rbOr;
        private System.Windows.Forms.RadioButton rbAnd;
        private System.Windows.Forms.ComboBox cbNewValueType;
        private System.Windows.Forms.ComboBox cbNewFields;
        private System.Windows.Forms.ComboBox cbNewDs;
        private System.Windows.Forms.Button btnRef;
        private System.Windows.Forms.Button btnFormart;
        private System.Windows.Forms.CheckBox cbIsFullCurValue;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txtCurValueFormat;
        private System.Windows.Forms.Button btnComputs;
        private System.Windows.Forms.ToolStripButton btnUp;
        private System.Windows.Forms.ToolStripButton btnDown;
        private System.Windows.Forms.ComboBox cbListType;
        private System.Windows.Forms.Button btnRef1;
    }
}
