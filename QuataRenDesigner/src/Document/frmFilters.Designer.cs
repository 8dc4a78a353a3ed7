using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using QuataRen.Designer.Document;
using QuataRen.TemplateXml;
namespace QuataRen.Designer.Document
{
    partial class frmFilters
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbGroup = new System.Windows.Forms.ListBox();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.cbUserGroup = new System.Windows.Forms.CheckBox();
            this.txtTips = new System.Windows.Forms.TextBox();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnRef = new System.Windows.Forms.Button();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.panelData = new System.Windows.Forms.Panel();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cbListType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTargetFields = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDs = new System.Windows.Forms.ComboBox();
            this.cbObjectType = new System.Windows.Forms.ComboBox();
            this.cbComparison = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFields = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tree = new System.Windows.Forms.TreeView();
            this.btnDelbracket = new System.Windows.Forms.Button();
            this.btnAddbracket = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnSettingGroup = new System.Windows.Forms.Button();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(827, 341);
            this.tabControl1.TabIndex = 10;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.splitContainer2);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(819, 315);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "组类型";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer2.Location = new System.Drawing.Point(3, 3);
            this.splitContainer2.Name = "splitContainer2";
            // 
            // splitContainer2.Panel1
            // 
            this.splitContainer2.Panel1.Controls.Add(this.lbGroup);
            // 
            // splitContainer2.Panel2
            // 
            this.splitContainer2.Panel2.Controls.Add(this.txtGroupName);
            this.splitContainer2.Panel2.Controls.Add(this.cbUserGroup);
            this.splitContainer2.Panel2.Controls.Add(this.txtTips);
            this.splitContainer2.Size = new System.Drawing.Size(813, 309);
            this.splitContainer2.SplitterDistance = 186;
            this.splitContainer2.TabIndex = 0;
            // 
            // lbGroup
            // 
            this.lbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGroup.FormattingEnabled = true;
            this.lbGroup.ItemHeight = 12;
            this.lbGroup.Location = new System.Drawing.Point(0, 0);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new System.Drawing.Size(186, 309);
            this.lbGroup.TabIndex = 0;
            this.lbGroup.SelectedIndexChanged += new System.EventHandler(this.lbGroup_SelectedIndexChanged);
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(104, 273);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(100, 21);
            this.txtGroupName.TabIndex = 2;
            // 
            // cbUserGroup
            // 
            this.cbUserGroup.AutoSize = true;
            this.cbUserGroup.Location = new System.Drawing.Point(14, 277);
            this.cbUserGroup.Name = "cbUserGroup";
            this.cbUserGroup.Size = new System.Drawing.Size(84, 16);
            this.cbUserGroup.TabIndex = 1;
            this.cbUserGroup.Text = "运用以下组";
            this.cbUserGroup.UseVisualStyleBackColor = true;
            // 
            // txtTips
            // 
            this.txtTips.BackColor = System.Drawing.SystemColors.Window;
            this.txtTips.Dock = System.Windows.Forms.DockStyle.Top;
            this.txtTips.Location = new System.Drawing.Point(0, 0);
            this.txtTips.Multiline = true;
            this.txtTips.Name = "txtTips";
            this.txtTips.ReadOnly = true;
            this.txtTips.Size = new System.Drawing.Size(623, 258);
            this.txtTips.TabIndex = 0;
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.splitContainer1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(819, 315);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "筛选条件";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(3, 3);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.btnRef);
            this.splitContainer1.Panel1.Controls.Add(this.txtValue);
            this.splitContainer1.Panel1.Controls.Add(this.panelData);
            this.splitContainer1.Panel1.Controls.Add(this.cbObjectType);
            this.splitContainer1.Panel1.Controls.Add(this.cbComparison);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.cbFields);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tree);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelbracket);
            this.splitContainer1.Panel2.Controls.Add(this.btnAddbracket);
            this.splitContainer1.Panel2.Controls.Add(this.btnDown);
            this.splitContainer1.Panel2.Controls.Add(this.btnUp);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.btnEdit);
            this.splitContainer1.Panel2.Controls.Add(this.btnAdd);
            this.splitContainer1.Panel2.Controls.Add(this.rbOr);
            this.splitContainer1.Panel2.Controls.Add(this.rbAnd);
            this.splitContainer1.Size = new System.Drawing.Size(813, 309);
            this.splitContainer1.SplitterDistance = 58;
            this.splitContainer1.TabIndex = 10;
            // 
            // btnRef
            // 
            this.btnRef.BackgroundImage = global::QuataRen.Designer.Properties.Resources.magnifier_zoom_in;
            this.btnRef.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRef.FlatAppearance.BorderSize = 0;
            this.btnRef.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRef.Location = new System.Drawing.Point(506, 0);
            this.btnRef.Name = "btnRef";
            this.btnRef.Size = new System.Drawing.Size(35, 21);
            this.btnRef.TabIndex = 16;
            this.btnRef.UseVisualStyleBackColor = true;
            this.btnRef.Click += new System.EventHandler(this.btnRef_Click);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(261, 0);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(239, 21);
            this.txtValue.TabIndex = 14;
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.btnFilter);
            this.panelData.Controls.Add(this.cbListType);
            this.panelData.Controls.Add(this.label4);
            this.panelData.Controls.Add(this.cbTargetFields);
            this.panelData.Controls.Add(this.label3);
            this.panelData.Controls.Add(this.cbDs);
            this.panelData.Location = new System.Drawing.Point(261, 23);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(540, 24);
            this.panelData.TabIndex = 15;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(488, -1);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(47, 23);
            this.btnFilter.TabIndex = 9;
            this.btnFilter.Text = "过滤...";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cbListType
            // 
            this.cbListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListType.FormattingEnabled = true;
            this.cbListType.Location = new System.Drawing.Point(427, 1);
            this.cbListType.Name = "cbListType";
            this.cbListType.Size = new System.Drawing.Size(56, 20);
            this.cbListType.TabIndex = 8;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(275, 5);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "字段:";
            // 
            // cbTargetFields
            // 
            this.cbTargetFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTargetFields.FormattingEnabled = true;
            this.cbTargetFields.Location = new System.Drawing.Point(311, 2);
            this.cbTargetFields.Name = "cbTargetFields";
            this.cbTargetFields.Size = new System.Drawing.Size(110, 20);
            this.cbTargetFields.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "数据源:";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.FormattingEnabled = true;
            this.cbDs.Location = new System.Drawing.Point(51, 1);
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(218, 20);
            this.cbDs.TabIndex = 6;
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // cbObjectType
            // 
            this.cbObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjectType.FormattingEnabled = true;
            this.cbObjectType.Location = new System.Drawing.Point(197, 25);
            this.cbObjectType.Name = "cbObjectType";
            this.cbObjectType.Size = new System.Drawing.Size(58, 20);
            this.cbObjectType.TabIndex = 13;
            this.cbObjectType.SelectedIndexChanged += new System.EventHandler(this.cbObjectType_SelectedIndexChanged);
            // 
            // cbComparison
            // 
            this.cbComparison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComparison.FormattingEnabled = true;
            this.cbComparison.Location = new System.Drawing.Point(136, 25);
            this.cbComparison.Name = "cbComparison";
            this.cbComparison.Size = new System.Drawing.Size(51, 20);
            this.cbComparison.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(134, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "比较方式";
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.FormattingEnabled = true;
            this.cbFields.Location = new System.Drawing.Point(14, 25);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(116, 20);
            this.cbFields.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "目标字段";
            // 
            // tree
            // 
            this.tree.CheckBoxes = true;
            this.tree.Location = new System.Drawing.Point(3, 34);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(705, 201);
            this.tree.TabIndex = 12;
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            // 
            // btnDelbracket
            // 
            this.btnDelbracket.Location = new System.Drawing.Point(726, 150);
            this.btnDelbracket.Name = "btnDelbracket";
            this.btnDelbracket.Size = new System.Drawing.Size(75, 23);
            this.btnDelbracket.TabIndex = 9;
            this.btnDelbracket.Text = "删除( ... )";
            this.btnDelbracket.UseVisualStyleBackColor = true;
            this.btnDelbracket.Click += new System.EventHandler(this.btnDelbracket_Click);
            // 
            // btnAddbracket
            // 
            this.btnAddbracket.Location = new System.Drawing.Point(726, 121);
            this.btnAddbracket.Name = "btnAddbracket";
            this.btnAddbracket.Size = new System.Drawing.Size(75, 23);
            this.btnAddbracket.TabIndex = 8;
            this.btnAddbracket.Text = "添加( ... )";
            this.btnAddbracket.UseVisualStyleBackColor = true;
            this.btnAddbracket.Click += new System.EventHandler(this.btnAddbracket_Click);
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(726, 92);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 7;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(726, 63);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 6;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = global::QuataRen.Designer.Properties.Resources.delete;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDelete.Location = new System.Drawing.Point(726, 34);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackgroundImage = global::QuataRen.Designer.Properties.Resources.table_edit;
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEdit.Location = new System.Drawing.Point(743, 5);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(58, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "编辑";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackgroundImage = global::QuataRen.Designer.Properties.Resources.add;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAdd.Location = new System.Drawing.Point(679, 5);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.Location = new System.Drawing.Point(410, 5);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(35, 16);
            this.rbOr.TabIndex = 2;
            this.rbOr.Text = "或";
            this.rbOr.UseVisualStyleBackColor = true;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.Checked = true;
            this.rbAnd.Location = new System.Drawing.Point(363, 5);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(41, 16);
            this.rbAnd.TabIndex = 1;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "且";
            this.rbAnd.UseVisualStyleBackColor = true;
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(652, 347);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(733, 347);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnSettingGroup
            // 
            this.btnSettingGroup.Location = new System.Drawing.Point(12, 347);
            this.btnSettingGroup.Name = "btnSettingGroup";
            this.btnSettingGroup.Size = new System.Drawing.Size(75, 23);
            this.btnSettingGroup.TabIndex = 13;
            this.btnSettingGroup.Text = "筛选组设置";
            this.btnSettingGroup.UseVisualStyleBackColor = true;
            this.btnSettingGroup.Click += new System.EventHandler(this.btnSettingGroup_Click);
            // 
            // frmFilters
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(827, 378);
            this.Controls.Add(this.btnSettingGroup);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.tabControl1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilters";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "筛选条件";
            this.Load += new System.EventHandler(this.frmFilters_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.Panel2.PerformLayout();
            this.splitContainer2.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        #region Local Define
        private QuataRen.TemplateXml.Bookmark bm;

        private QuataRen.TemplateXml.BookmarkComputing com;

        private QuataRen.TemplateXml.DataDs dataDs;

        private QuataRen.TemplateXml.GlobalValue gv;

        private QuataRen.TemplateXml.ConditionComputing conCom;

        private QuataRen.TemplateXml.Condition con;

        private ItemFilter Item;

        private ItemFilter TempItem = null;

        private TabControl tabControl1;
        private TabPage tabPage1;
        private TabPage tabPage2;
        private SplitContainer splitContainer1;
        private TextBox txtValue;
        private Panel panelData;
        private Label label4;
        private ComboBox cbTargetFields;
        private Label label3;
        private ComboBox cbDs;
        private ComboBox cbObjectType;
        private ComboBox cbComparison;
        private Label label2;
        private ComboBox cbFields;
        private Label label1;
        private TreeView tree;
        private Button btnOk;
        private Button btnDelbracket;
        private Button btnAddbracket;
        private Button btnDown;
        private Button btnUp;
        private Button btnDelete;
        private Button btnEdit;
        private Button btnAdd;
        private RadioButton rbOr;
        private RadioButton rbAnd;
        private Button btnCancel;
        private SplitContainer splitContainer2;
        private Button btnSettingGroup;
        private ListBox lbGroup;
        private TextBox txtTips;
        private CheckBox cbUserGroup;
        private SortedDictionary<int, ItemFilter> ItemFilters = new SortedDictionary<int, ItemFilter>();
        private TextBox txtGroupName;
        private Button btnRef;
        private Button btnFilter;
        private ComboBox cbListType;
        #endregion
    }
}
