using System;
using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    public class frmDataformat : System.Windows.Forms.Form
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        private System.Windows.Forms.TabControl tabControl1;
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.ListBox lbSelect;
        private System.Windows.Forms.TextBox txtValue;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label lblSample;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.RadioButton rbTime;
        private System.Windows.Forms.RadioButton rbDate;
        private System.Windows.Forms.RadioButton rbPrecent;
        private System.Windows.Forms.RadioButton rbMoney;
        private System.Windows.Forms.RadioButton rbNumber;
        private System.Windows.Forms.RadioButton rbText;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;

        private QuataRen.TemplateXml.Bookmark bm;
        private TemplateXml.GlobalValue gv;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.lbSelect = new System.Windows.Forms.ListBox();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.txtOldValue = new System.Windows.Forms.TextBox();
            this.lblSample = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.rbTime = new System.Windows.Forms.RadioButton();
            this.rbDate = new System.Windows.Forms.RadioButton();
            this.rbPrecent = new System.Windows.Forms.RadioButton();
            this.rbMoney = new System.Windows.Forms.RadioButton();
            this.rbNumber = new System.Windows.Forms.RadioButton();
            this.rbText = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.txtScript = new ICSharpCode.TextEditor.TextEditorControl();
            this.lbPlugs = new System.Windows.Forms.ListBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.btnScriptHelp = new System.Windows.Forms.Button();
            this.rbJavascript = new System.Windows.Forms.RadioButton();
            this.rbUserPlug = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.cbShowBarCodeText = new System.Windows.Forms.CheckBox();
            this.lbBarCode = new System.Windows.Forms.CheckedListBox();
            this.IsUserBarCode = new System.Windows.Forms.CheckBox();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnCancelP = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtBarWidth = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txtBarHeight = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl1
            // 
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Controls.Add(this.tabPage3);
            this.tabControl1.Dock = System.Windows.Forms.DockStyle.Top;
            this.tabControl1.Location = new System.Drawing.Point(0, 0);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(558, 285);
            this.tabControl1.TabIndex = 6;
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.lbSelect);
            this.tabPage1.Controls.Add(this.txtValue);
            this.tabPage1.Controls.Add(this.groupBox2);
            this.tabPage1.Controls.Add(this.groupBox1);
            this.tabPage1.Location = new System.Drawing.Point(4, 22);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(550, 259);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "数据格式化";
            this.tabPage1.UseVisualStyleBackColor = true;
            // 
            // lbSelect
            // 
            this.lbSelect.FormattingEnabled = true;
            this.lbSelect.ItemHeight = 12;
            this.lbSelect.Location = new System.Drawing.Point(109, 92);
            this.lbSelect.Name = "lbSelect";
            this.lbSelect.Size = new System.Drawing.Size(329, 124);
            this.lbSelect.TabIndex = 9;
            this.lbSelect.Click += new System.EventHandler(this.lbSelect_SelectedIndexChanged);
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(109, 65);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(329, 21);
            this.txtValue.TabIndex = 8;
            this.txtValue.Click += new System.EventHandler(this.txtValue_TextChanged);
            this.txtValue.TextChanged += new System.EventHandler(this.txtValue_TextChanged_1);
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.txtOldValue);
            this.groupBox2.Controls.Add(this.lblSample);
            this.groupBox2.Location = new System.Drawing.Point(10, 11);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(428, 39);
            this.groupBox2.TabIndex = 7;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "示例";
            // 
            // txtOldValue
            // 
            this.txtOldValue.Location = new System.Drawing.Point(59, 12);
            this.txtOldValue.Name = "txtOldValue";
            this.txtOldValue.Size = new System.Drawing.Size(146, 21);
            this.txtOldValue.TabIndex = 1;
            this.txtOldValue.Text = "1375368.55";
            // 
            // lblSample
            // 
            this.lblSample.AutoSize = true;
            this.lblSample.Location = new System.Drawing.Point(231, 17);
            this.lblSample.Name = "lblSample";
            this.lblSample.Size = new System.Drawing.Size(29, 12);
            this.lblSample.TabIndex = 0;
            this.lblSample.Text = "1.38";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.rbTime);
            this.groupBox1.Controls.Add(this.rbDate);
            this.groupBox1.Controls.Add(this.rbPrecent);
            this.groupBox1.Controls.Add(this.rbMoney);
            this.groupBox1.Controls.Add(this.rbNumber);
            this.groupBox1.Controls.Add(this.rbText);
            this.groupBox1.Location = new System.Drawing.Point(10, 56);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(93, 186);
            this.groupBox1.TabIndex = 6;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "数据类型";
            // 
            // rbTime
            // 
            this.rbTime.AutoSize = true;
            this.rbTime.Location = new System.Drawing.Point(15, 151);
            this.rbTime.Name = "rbTime";
            this.rbTime.Size = new System.Drawing.Size(47, 16);
            this.rbTime.TabIndex = 5;
            this.rbTime.Text = "时间";
            this.rbTime.UseVisualStyleBackColor = true;
            this.rbTime.CheckedChanged += new System.EventHandler(this.rbTime_CheckedChanged);
            // 
            // rbDate
            // 
            this.rbDate.AutoSize = true;
            this.rbDate.Location = new System.Drawing.Point(15, 125);
            this.rbDate.Name = "rbDate";
            this.rbDate.Size = new System.Drawing.Size(47, 16);
            this.rbDate.TabIndex = 4;
            this.rbDate.Text = "日期";
            this.rbDate.UseVisualStyleBackColor = true;
            this.rbDate.CheckedChanged += new System.EventHandler(this.rbDate_CheckedChanged);
            // 
            // rbPrecent
            // 
            this.rbPrecent.AutoSize = true;
            this.rbPrecent.Location = new System.Drawing.Point(15, 99);
            this.rbPrecent.Name = "rbPrecent";
            this.rbPrecent.Size = new System.Drawing.Size(59, 16);
            this.rbPrecent.TabIndex = 3;
            this.rbPrecent.Text = "百分比";
            this.rbPrecent.UseVisualStyleBackColor = true;
            this.rbPrecent.CheckedChanged += new System.EventHandler(this.rbPrecent_CheckedChanged);
            // 
            // rbMoney
            // 
            this.rbMoney.AutoSize = true;
            this.rbMoney.Location = new System.Drawing.Point(15, 73);
            this.rbMoney.Name = "rbMoney";
            this.rbMoney.Size = new System.Drawing.Size(47, 16);
            this.rbMoney.TabIndex = 2;
            this.rbMoney.Text = "金额";
            this.rbMoney.UseVisualStyleBackColor = true;
            this.rbMoney.CheckedChanged += new System.EventHandler(this.rbMoney_CheckedChanged);
            // 
            // rbNumber
            // 
            this.rbNumber.AutoSize = true;
            this.rbNumber.Location = new System.Drawing.Point(15, 47);
            this.rbNumber.Name = "rbNumber";
            this.rbNumber.Size = new System.Drawing.Size(47, 16);
            this.rbNumber.TabIndex = 1;
            this.rbNumber.Text = "数字";
            this.rbNumber.UseVisualStyleBackColor = true;
            this.rbNumber.CheckedChanged += new System.EventHandler(this.rbNumber_CheckedChanged);
            // 
            // rbText
            // 
            this.rbText.AutoSize = true;
            this.rbText.Location = new System.Drawing.Point(15, 21);
            this.rbText.Name = "rbText";
            this.rbText.Size = new System.Drawing.Size(47, 16);
            this.rbText.TabIndex = 0;
            this.rbText.Text = "文本";
            this.rbText.UseVisualStyleBackColor = true;
            this.rbText.CheckedChanged += new System.EventHandler(this.rbText_CheckedChanged);
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.txtScript);
            this.tabPage2.Controls.Add(this.lbPlugs);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Location = new System.Drawing.Point(4, 22);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(550, 259);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "文本格式化";
            this.tabPage2.UseVisualStyleBackColor = true;
            // 
            // txtScript
            // 
            this.txtScript.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtScript.IsReadOnly = false;
            this.txtScript.Location = new System.Drawing.Point(3, 156);
            this.txtScript.Name = "txtScript";
            this.txtScript.Size = new System.Drawing.Size(544, 100);
            this.txtScript.TabIndex = 16;
            // 
            // lbPlugs
            // 
            this.lbPlugs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbPlugs.FormattingEnabled = true;
            this.lbPlugs.ItemHeight = 12;
            this.lbPlugs.Location = new System.Drawing.Point(3, 30);
            this.lbPlugs.Name = "lbPlugs";
            this.lbPlugs.Size = new System.Drawing.Size(544, 226);
            this.lbPlugs.TabIndex = 14;
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add(this.btnCancelP);
            this.panel1.Controls.Add(this.btnScriptHelp);
            this.panel1.Controls.Add(this.rbJavascript);
            this.panel1.Controls.Add(this.rbUserPlug);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 3);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(544, 27);
            this.panel1.TabIndex = 15;
            // 
            // btnScriptHelp
            // 
            this.btnScriptHelp.FlatAppearance.BorderSize = 0;
            this.btnScriptHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnScriptHelp.Image = global::QuataRen.Designer.Properties.Resources.help;
            this.btnScriptHelp.Location = new System.Drawing.Point(507, 1);
            this.btnScriptHelp.Name = "btnScriptHelp";
            this.btnScriptHelp.Size = new System.Drawing.Size(28, 23);
            this.btnScriptHelp.TabIndex = 12;
            this.btnScriptHelp.UseVisualStyleBackColor = true;
            this.btnScriptHelp.Click += new System.EventHandler(this.btnScriptHelp_Click);
            // 
            // rbJavascript
            // 
            this.rbJavascript.AutoSize = true;
            this.rbJavascript.Location = new System.Drawing.Point(94, 5);
            this.rbJavascript.Name = "rbJavascript";
            this.rbJavascript.Size = new System.Drawing.Size(131, 16);
            this.rbJavascript.TabIndex = 1;
            this.rbJavascript.TabStop = true;
            this.rbJavascript.Text = "使用脚本来生成数据";
            this.rbJavascript.UseVisualStyleBackColor = true;
            this.rbJavascript.CheckedChanged += new System.EventHandler(this.rbJavascript_CheckedChanged);
            // 
            // rbUserPlug
            // 
            this.rbUserPlug.AutoSize = true;
            this.rbUserPlug.Location = new System.Drawing.Point(5, 5);
            this.rbUserPlug.Name = "rbUserPlug";
            this.rbUserPlug.Size = new System.Drawing.Size(83, 16);
            this.rbUserPlug.TabIndex = 0;
            this.rbUserPlug.TabStop = true;
            this.rbUserPlug.Text = "使用插件类";
            this.rbUserPlug.UseVisualStyleBackColor = true;
            this.rbUserPlug.CheckedChanged += new System.EventHandler(this.rbUserPlug_CheckedChanged);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.txtBarHeight);
            this.tabPage3.Controls.Add(this.label2);
            this.tabPage3.Controls.Add(this.txtBarWidth);
            this.tabPage3.Controls.Add(this.label1);
            this.tabPage3.Controls.Add(this.cbShowBarCodeText);
            this.tabPage3.Controls.Add(this.lbBarCode);
            this.tabPage3.Controls.Add(this.IsUserBarCode);
            this.tabPage3.Location = new System.Drawing.Point(4, 22);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage3.Size = new System.Drawing.Size(550, 259);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "条形码";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // cbShowBarCodeText
            // 
            this.cbShowBarCodeText.AutoSize = true;
            this.cbShowBarCodeText.Location = new System.Drawing.Point(127, 19);
            this.cbShowBarCodeText.Name = "cbShowBarCodeText";
            this.cbShowBarCodeText.Size = new System.Drawing.Size(108, 16);
            this.cbShowBarCodeText.TabIndex = 2;
            this.cbShowBarCodeText.Text = "显示条码下的文字";
            this.cbShowBarCodeText.UseVisualStyleBackColor = true;
            // 
            // lbBarCode
            // 
            this.lbBarCode.CheckOnClick = true;
            this.lbBarCode.FormattingEnabled = true;
            this.lbBarCode.Location = new System.Drawing.Point(17, 47);
            this.lbBarCode.Name = "lbBarCode";
            this.lbBarCode.Size = new System.Drawing.Size(374, 196);
            this.lbBarCode.TabIndex = 1;
            this.lbBarCode.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lbBarCode_ItemCheck);
            // 
            // IsUserBarCode
            // 
            this.IsUserBarCode.AutoSize = true;
            this.IsUserBarCode.Location = new System.Drawing.Point(20, 19);
            this.IsUserBarCode.Name = "IsUserBarCode";
            this.IsUserBarCode.Size = new System.Drawing.Size(84, 16);
            this.IsUserBarCode.TabIndex = 0;
            this.IsUserBarCode.Text = "使用条形码";
            this.IsUserBarCode.UseVisualStyleBackColor = true;
            this.IsUserBarCode.CheckedChanged += new System.EventHandler(this.IsUserBarCode_CheckedChanged);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(468, 291);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "取消";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(378, 291);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnCancelP
            // 
            this.btnCancelP.Location = new System.Drawing.Point(261, 1);
            this.btnCancelP.Name = "btnCancelP";
            this.btnCancelP.Size = new System.Drawing.Size(75, 23);
            this.btnCancelP.TabIndex = 13;
            this.btnCancelP.Text = "清空选择";
            this.btnCancelP.UseVisualStyleBackColor = true;
            this.btnCancelP.Click += new System.EventHandler(this.btnCancelP_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(407, 85);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 12);
            this.label1.TabIndex = 3;
            this.label1.Text = "宽度:";
            // 
            // txtBarWidth
            // 
            this.txtBarWidth.Location = new System.Drawing.Point(409, 100);
            this.txtBarWidth.Name = "txtBarWidth";
            this.txtBarWidth.Size = new System.Drawing.Size(100, 21);
            this.txtBarWidth.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(409, 128);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(29, 12);
            this.label2.TabIndex = 5;
            this.label2.Text = "高度:";
            // 
            // txtBarHeight
            // 
            this.txtBarHeight.Location = new System.Drawing.Point(411, 156);
            this.txtBarHeight.Name = "txtBarHeight";
            this.txtBarHeight.Size = new System.Drawing.Size(100, 21);
            this.txtBarHeight.TabIndex = 6;
            // 
            // frmDataformat
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(558, 326);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.btnOk);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataformat";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "数据格式化/发布用户类";
            this.Load += new System.EventHandler(this.frmDataformat_Load);
            this.tabControl1.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion


        private System.Collections.Generic.Dictionary<string,string[]> formatSamples;

        public frmDataformat(QuataRen.TemplateXml.Bookmark _bm,TemplateXml.GlobalValue _gv)
        {
            formatSamples = new System.Collections.Generic.Dictionary<string, string[]>();
            bm = _bm;
            gv = _gv;
            InitializeComponent();
        }
        private System.Windows.Forms.CheckBox IsUserBarCode;
        private System.Windows.Forms.CheckedListBox lbBarCode;
        private System.Windows.Forms.CheckBox cbShowBarCodeText;
        private System.Windows.Forms.TextBox txtOldValue;
        private System.Windows.Forms.ListBox lbPlugs;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.RadioButton rbUserPlug;
        private System.Windows.Forms.RadioButton rbJavascript;
        private ICSharpCode.TextEditor.TextEditorControl txtScript;
        private System.Windows.Forms.Button btnScriptHelp;
        private System.Windows.Forms.Button btnCancelP;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtBarWidth;
        private System.Windows.Forms.TextBox txtBarHeight;
        private TemplateXml.ConditionAttNewValue newV;
        
        public frmDataformat(TemplateXml.ConditionAttNewValue newValue)
        {
            formatSamples = new System.Collections.Generic.Dictionary<string, string[]>();
            newV = newValue;
            InitializeComponent();
        }

        #region 添加数据

        private void AddToDict()
        {
            string[] strText = new string[] { 
                "$!VALUE",
                "$$!VALUE",
                "$VALUE",
                "$!VALUE.xxxx",
                "$!VALUE.xxxx%",
                "$!{VALUE}",
                "独立添加文本 ($TEXT:文本)"};
            string[] strNumber = new string[] { 
                                        "$!VALUE",
                                        "$$!VALUE",
                                        "$VALUE",
                                        "$!VALUE.xxxx",
                                        "$!{VALUE}",
                                        "$FORNAT.Number(VALUE,type)",
                                        "C:类型，H\\D ",
                                        "独立添加文本 ($TEXT:文本)"};
            string[] strPrecent = new string[] { 
                                        "$FORMAT.Percent(VALUE)",
                                        "$FORMAT.Percent(VALUE,nc)",
                                        "n:小数位数;c:货币或百分比( %C1\\%C2 )",
                                         "独立添加文本 ($TEXT:文本)"};
            string[] strMoney = new string[] { 
                                        "$FORNAT.Money(VALUE)",
                                        "$FORNAT.Money(VALUE,nc)",
                                        "n:小数位数;c:货币符号",
                                        "独立添加文本 ($TEXT:文本)"};
            string[] strDate = new string[] { 
                                        "$FORMAT.Date(VALUE,format)",
                                        "format:日期格式  ",
                                        "独立添加文本 ($TEXT:文本)"};
            string[] strTime = new string[] { 
                                        "$FORMAT.DateTime(VALUE,format)",
                                        "format:日期时间格式  ",
                                        "独立添加文本 ($TEXT:文本)"};

            formatSamples.Add("1", strText);
            formatSamples.Add("2", strNumber);
            formatSamples.Add("3", strPrecent);
            formatSamples.Add("4", strMoney);
            formatSamples.Add("5", strDate);
            formatSamples.Add("6", strTime);
        }

        #region Load Items
        private void FillToList(string formatType)
        {
            string[] samples;
            if (formatSamples.TryGetValue(formatType, out samples))
            {
                foreach (string sample in samples)
                {
                    this.lbSelect.Items.Add(sample);
                }
                txtValue.Text = lbSelect.Items[0].ToString();
            }
        }
        #endregion

        private void InitlbBarCode()
        {
            lbBarCode.Items.Add("Code128A");
            lbBarCode.Items.Add("Code128B");
            lbBarCode.Items.Add("Code128C");
            lbBarCode.Items.Add("Code39");
            lbBarCode.Items.Add("Code93");
            lbBarCode.Items.Add("ACode_OR");
            lbBarCode.Items.Add("ACode_15");
            lbBarCode.Items.Add("ACode_DIN");
            lbBarCode.Items.Add("ACode_25");
            lbBarCode.Items.Add("POSTNET_BarCode");
            lbBarCode.Items.Add("FedExGroundBarCode");
            lbBarCode.Items.Add("太阳码");
        }
        #endregion

        #region Control Event
        private void frmDataformat_Load(object sender, EventArgs e)
        {
            //
            // 语法高亮代码颜色设置部分
            //
            txtScript.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("C#");

            AddToDict();

            InitlbBarCode();

            rbText.Checked = true;
            TemplateXml.DataFormatType dataFormatType = TemplateXml.DataFormatType.Text;
            if (bm != null)
            {
                dataFormatType = bm.BookmarkDataformat.DataFormatType;
            }
            else if (gv != null)
            {
                dataFormatType = gv.Dataformat.DataFormatType;
            }

            switch (dataFormatType)
            {
                case TemplateXml.DataFormatType.Text: 
                    rbText.Checked = true; 
                    break;
                case TemplateXml.DataFormatType.Number: 
                    rbNumber.Checked = true; 
                    break;
                case TemplateXml.DataFormatType.Precent: 
                    rbPrecent.Checked = true; 
                    break;
                case TemplateXml.DataFormatType.Money: 
                    rbMoney.Checked = true; 
                    break;
                case TemplateXml.DataFormatType.Date: 
                    rbDate.Checked = true; 
                    break;
                case TemplateXml.DataFormatType.Time: 
                    rbTime.Checked = true; 
                    break;
            }
            if (bm != null&&bm.BookmarkDataformat.FormatString!=null)
            {
                txtValue.Text = bm.BookmarkDataformat.FormatString.Text;
            }
            else if(gv!=null&&gv.Dataformat.FormatString!=null)
            {
                txtValue.Text = gv.Dataformat.FormatString.Text;
            }

            // 初始化Plugs
            LoadPlugs();
            rbUserPlug.Checked = false;
            lbPlugs.Visible = false;
            txtScript.Visible = false;

            if (bm != null)
            {

                if (bm.BookmarkDataformat.IsUserPlug && bm.BookmarkDataformat.PlugName.Text.Length > 0)
                {
                    this.rbUserPlug.Checked = true;
                    lbPlugs.Visible = true;
                    lbPlugs.Text = bm.BookmarkDataformat.PlugName.Text;

                    if (bm.BookmarkDataformat.DataFormatType == TemplateXml.DataFormatType.Text)
                    {
                        tabControl1.SelectedTab = tabPage2;
                    }
                }
                else if (bm.BookmarkDataformat.IsUserPlug && bm.BookmarkDataformat.ScriptCode.Text.Length > 0)
                {
                    this.rbJavascript.Checked = true;
                    txtScript.Text = bm.BookmarkDataformat.ScriptCode.Text;

                    if (bm.BookmarkDataformat.DataFormatType == TemplateXml.DataFormatType.Text)
                    {
                        tabControl1.SelectedTab = tabPage2;
                    }
                }

                // 加载条形码属性
                IsUserBarCode.Checked = bm.BookmarkDataformat.IsBarCode;
                txtBarWidth.Text = bm.BookmarkDataformat.BarCodeWidth.ToString();
                txtBarHeight.Text = bm.BookmarkDataformat.BarCodeHeight.ToString();

                for (int i=0;i<lbBarCode.Items.Count;i++)
                {
                    if (lbBarCode.Items[i].ToString() == bm.BookmarkDataformat.BarCodeType)
                    {
                        lbBarCode.SetItemCheckState(i, CheckState.Checked);
                    }
                }
                cbShowBarCodeText.Checked = bm.BookmarkDataformat.IsShowBarCodeText;

                if (!IsUserBarCode.Checked)
                {
                    cbShowBarCodeText.Checked = false;
                    cbShowBarCodeText.Enabled = false;
                }
                else
                {
                    cbShowBarCodeText.Enabled = true;
                }
            }
            else if (gv != null)
            {
                if (gv.Dataformat.IsUserPlug && gv.Dataformat.PlugName.Text.Length > 0)
                {
                    this.rbUserPlug.Checked = true;
                    lbPlugs.Visible = true;
                    lbPlugs.Text = gv.Dataformat.PlugName.Text;

                    if (gv.Dataformat.DataFormatType == TemplateXml.DataFormatType.Text)
                    {
                        tabControl1.SelectedTab = tabPage2;
                        return;
                    }
                }
                else if (gv.Dataformat.IsUserPlug && gv.Dataformat.ScriptCode.Text.Length > 0)
                {
                    this.rbJavascript.Checked = true;
                    txtScript.Text = gv.Dataformat.ScriptCode.Text;

                    if (gv.Dataformat.DataFormatType == TemplateXml.DataFormatType.Text)
                    {
                        tabControl1.SelectedTab = tabPage2;
                        return;
                    }
                }
            }
            else if (newV != null)
            {
                tabControl1.TabPages.Remove(tabPage3);
                if (newV.IsUserPlugin)
                {
                    this.rbUserPlug.Checked = true;
                    lbPlugs.Text = newV.PluginName;
                }
            }

        }
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (bm == null && gv == null)
            {
                // Opened for a rule set's new value: ConditionAttNewValue keeps only the plugin choice.
                if (newV != null)
                {
                    newV.IsUserPlugin = this.rbUserPlug.Checked && this.lbPlugs.SelectedIndex != -1;
                    newV.PluginName = newV.IsUserPlugin ? lbPlugs.Text : "";
                }
                this.DialogResult = DialogResult.OK;
                this.Close();
                return;
            }
            // The bar code input is checked before anything is written, so a refused OK leaves
            // the bookmark as it was.
            float barWidth = 0, barHeight = 0;
            if (bm != null && IsUserBarCode.Checked)
            {
                if (lbBarCode.CheckedItems.Count == 0)
                {
                    MessageBox.Show("请选择条码类型!");
                    return;
                }
                if (!float.TryParse(txtBarWidth.Text, out barWidth) || !float.TryParse(txtBarHeight.Text, out barHeight))
                {
                    MessageBox.Show("请输入条码的宽度和高度!");
                    return;
                }
            }
            if (rbText.Checked)
            {
                if(bm!=null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Text;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Text;
            }
            else if (rbNumber.Checked)
            {
                if (bm != null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Number;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Number;
            }
            else if (rbPrecent.Checked)
            {
                if (bm != null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Precent;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Precent;
            }
            else if (rbMoney.Checked)
            {
                if (bm != null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Money;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Money;
            }
            else if (rbDate.Checked)
            {
                if (bm != null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Date;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Date;
            }
            else if (rbTime.Checked)
            {
                if (bm != null)
                    bm.BookmarkDataformat.DataFormatType = TemplateXml.DataFormatType.Time;
                else
                    gv.Dataformat.DataFormatType = TemplateXml.DataFormatType.Time;
            }
            // 保存 string format
            if (bm != null)
            {
                if (bm.BookmarkDataformat.FormatString != null)
                {
                    bm.BookmarkDataformat.FormatString.Text = txtValue.Text;
                }
                else
                {
                    bm.BookmarkDataformat.FormatString =new QuataRen.TemplateXml.FormatString();
                    bm.BookmarkDataformat.FormatString.Text = txtValue.Text;
                }
            }else
            {
                if (gv.Dataformat.FormatString!= null)
                {
                    gv.Dataformat.FormatString.Text = txtValue.Text;
                }
                else
                {
                    gv.Dataformat.FormatString = new QuataRen.TemplateXml.FormatString();
                    gv.Dataformat.FormatString.Text = txtValue.Text;
                }
            }

            if (bm != null)
            {
                if (this.rbUserPlug.Checked && this.lbPlugs.SelectedIndex != -1)
                {
                    bm.BookmarkDataformat.IsUserPlug = true;
                    bm.BookmarkDataformat.PlugName.Text = lbPlugs.Text;
                }
                else if (rbJavascript.Checked && txtScript.Text.Length > 0)
                {
                    bm.BookmarkDataformat.IsUserPlug = true;
                    bm.BookmarkDataformat.PlugName.Text = "";
                    bm.BookmarkDataformat.ScriptCode.Text = txtScript.Text;
                }
                else
                {
                    bm.BookmarkDataformat.IsUserPlug = false;
                }

                if (IsUserBarCode.Checked)
                {
                    bm.BookmarkDataformat.IsBarCode = true;
                    bm.BookmarkDataformat.BarCodeWidth = barWidth;
                    bm.BookmarkDataformat.BarCodeHeight = barHeight;
                }
                else
                {
                    bm.BookmarkDataformat.IsBarCode = false;
                }

                if (lbBarCode.CheckedItems.Count == 0)
                {
                    bm.BookmarkDataformat.BarCodeType = "";
                }
                else
                {
                    bm.BookmarkDataformat.BarCodeType = lbBarCode.CheckedItems[0].ToString();
                }

                bm.BookmarkDataformat.IsShowBarCodeText = cbShowBarCodeText.Checked;
            }
            else
            {
                if (this.rbUserPlug.Checked && this.lbPlugs.SelectedIndex != -1)
                {
                    gv.Dataformat.IsUserPlug = true;
                    gv.Dataformat.PlugName.Text = lbPlugs.Text;
                }
                else if (rbJavascript.Checked && txtScript.Text.Length > 0)
                {
                    gv.Dataformat.IsUserPlug = true;
                    gv.Dataformat.PlugName.Text = "";
                    gv.Dataformat.ScriptCode.Text = txtScript.Text;
                }
                else
                {
                    gv.Dataformat.IsUserPlug = false;
                }
            }

            this.DialogResult = DialogResult.OK;
            this.Close();
        }
        private void rbText_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear(); 
            txtValue.Text = "";
            txtValue.Enabled = false;
        }
        private void rbNumber_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear();
            txtValue.Enabled = true;
            FillToList("2");
        }
        private void lbSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            txtValue.Text = lbSelect.Text;
            ToSample();
        }
        private void ToSample()
        {
            try
            {
                string format = txtValue.Text;
                if (rbText.Checked)
                {
                    lblSample.Text = "没有示例";
                }
                else if (rbNumber.Checked)
                {
                    lblSample.Text = Convert.ToDouble(txtOldValue.Text).ToString(format);
                }
                else if (rbPrecent.Checked)
                {
                    lblSample.Text = Convert.ToDouble(txtOldValue.Text).ToString(format);
                }
                else if (rbMoney.Checked)
                {
                    lblSample.Text = Convert.ToDouble(txtOldValue.Text).ToString(format);
                }
                else if (rbDate.Checked)
                {
                    lblSample.Text = DateTime.Now.ToString(format);
                }
                else if (rbTime.Checked)
                {
                    lblSample.Text = DateTime.Now.ToString(format);
                }
            }
            catch (Exception)
            {

            }
        }
        private void rbMoney_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear();
            txtValue.Enabled = true;
            FillToList("4");
        }
        private void rbPrecent_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear();
            txtValue.Enabled = true;
            FillToList("3");
        }
        private void rbDate_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear();
            txtValue.Enabled = true;
            FillToList("5");
        }
        private void rbTime_CheckedChanged(object sender, EventArgs e)
        {
            lbSelect.Items.Clear();
            txtValue.Enabled = true;
            FillToList("6");
        }
        private void txtValue_TextChanged(object sender, EventArgs e)
        {
            ToSample();
        }
        #endregion
        #region Load Plugs

        private void LoadPlugs()
        {
            for (int i = 0; i < Global.plugins.Count; i++)
            {
                object obj = Global.plugins[i];

                // 得到这个对象所属的类
                Type type = obj.GetType();

                lbPlugs.Items.Add(type.FullName);
            }
        }

        private void cbUserPlug_CheckedChanged(object sender, EventArgs e)
        {

            int pidx = lbPlugs.SelectedIndex;
        }

        #endregion

        #region Item CheckEvent
        private void lbBarCode_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            for(int i=0;i<lbBarCode.Items.Count;i++)
            {
                if (i != e.Index)
                {
                    lbBarCode.SetItemCheckState(i, CheckState.Unchecked);
                }
            }
        }

        private void txtValue_TextChanged_1(object sender, EventArgs e)
        {
            ToSample();

        }

        private void IsUserBarCode_CheckedChanged(object sender, EventArgs e)
        {
            if (!IsUserBarCode.Checked)
            {
                cbShowBarCodeText.Checked = false;
                cbShowBarCodeText.Enabled = false;
            }
            else
            {
                cbShowBarCodeText.Enabled = true;
            }
        }
        #endregion

        private void rbJavascript_CheckedChanged(object sender, EventArgs e)
        {
            if (rbJavascript.Checked)
            {
                lbPlugs.Visible = false;
                txtScript.Visible = true;
                txtScript.Dock = DockStyle.Fill;
            }
        }

        private void rbUserPlug_CheckedChanged(object sender, EventArgs e)
        {
            if (rbUserPlug.Checked)
            {
                lbPlugs.Visible = true;
                txtScript.Visible = false;
            }
        }

        private void btnScriptHelp_Click(object sender, EventArgs e)
        {

            QuataRen.Designer.Document.frmHelp ofrm = new frmHelp(this.Name, this.btnScriptHelp.Name);
            ofrm.Show();
        }

        private void btnCancelP_Click(object sender, EventArgs e)
        {
            rbJavascript.Checked = false;
            rbUserPlug.Checked = false;
        }

    }
}
