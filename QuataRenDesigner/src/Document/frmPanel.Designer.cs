using System;
namespace QuataRen.Designer.Document
{
    partial class frmPanel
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
            this.cbComputing = new System.Windows.Forms.CheckBox();
            this.gbComputing = new System.Windows.Forms.GroupBox();
            this.cbGloabelValues = new System.Windows.Forms.ComboBox();
            this.cbOperators = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txtText = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cbValueType = new System.Windows.Forms.ComboBox();
            this.panelData = new System.Windows.Forms.Panel();
            this.button2 = new System.Windows.Forms.Button();
            this.cbFields = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.cbDs = new System.Windows.Forms.ComboBox();
            this.gbComputing.SuspendLayout();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbComputing
            // 
            this.cbComputing.AutoSize = true;
            this.cbComputing.Location = new System.Drawing.Point(12, 12);
            this.cbComputing.Name = "cbComputing";
            this.cbComputing.Size = new System.Drawing.Size(132, 16);
            this.cbComputing.TabIndex = 0;
            this.cbComputing.Text = "是否设置为计算单元";
            this.cbComputing.UseVisualStyleBackColor = true;
            this.cbComputing.CheckedChanged += new System.EventHandler(this.cbComputing_CheckedChanged);
            // 
            // gbComputing
            // 
            this.gbComputing.Controls.Add(this.cbGloabelValues);
            this.gbComputing.Controls.Add(this.cbOperators);
            this.gbComputing.Controls.Add(this.label3);
            this.gbComputing.Controls.Add(this.txtText);
            this.gbComputing.Controls.Add(this.label1);
            this.gbComputing.Controls.Add(this.cbValueType);
            this.gbComputing.Controls.Add(this.panelData);
            this.gbComputing.Location = new System.Drawing.Point(8, 34);
            this.gbComputing.Name = "gbComputing";
            this.gbComputing.Size = new System.Drawing.Size(164, 265);
            this.gbComputing.TabIndex = 1;
            this.gbComputing.TabStop = false;
            this.gbComputing.Text = "模式";
            this.gbComputing.Visible = false;
            // 
            // cbGloabelValues
            // 
            this.cbGloabelValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGloabelValues.FormattingEnabled = true;
            this.cbGloabelValues.Location = new System.Drawing.Point(7, 237);
            this.cbGloabelValues.Name = "cbGloabelValues";
            this.cbGloabelValues.Size = new System.Drawing.Size(144, 20);
            this.cbGloabelValues.TabIndex = 6;
            this.cbGloabelValues.SelectedIndexChanged += new System.EventHandler(this.cbGloabelValues_SelectedIndexChanged);
            // 
            // cbOperators
            // 
            this.cbOperators.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbOperators.FormattingEnabled = true;
            this.cbOperators.Location = new System.Drawing.Point(62, 17);
            this.cbOperators.Name = "cbOperators";
            this.cbOperators.Size = new System.Drawing.Size(81, 20);
            this.cbOperators.TabIndex = 5;
            this.cbOperators.SelectedIndexChanged += new System.EventHandler(this.cbOperators_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 4;
            this.label3.Text = "操作符:";
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(6, 81);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(137, 21);
            this.txtText.TabIndex = 2;
            this.txtText.TextChanged += new System.EventHandler(this.txtText_TextChanged);
            this.txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyUp);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 40);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(47, 12);
            this.label1.TabIndex = 1;
            this.label1.Text = "取值方式";
            // 
            // cbValueType
            // 
            this.cbValueType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbValueType.FormattingEnabled = true;
            this.cbValueType.Location = new System.Drawing.Point(6, 55);
            this.cbValueType.Name = "cbValueType";
            this.cbValueType.Size = new System.Drawing.Size(137, 20);
            this.cbValueType.TabIndex = 0;
            this.cbValueType.SelectedIndexChanged += new System.EventHandler(this.cbValueType_SelectedIndexChanged);
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.button2);
            this.panelData.Controls.Add(this.cbFields);
            this.panelData.Controls.Add(this.label2);
            this.panelData.Controls.Add(this.label4);
            this.panelData.Controls.Add(this.cbDs);
            this.panelData.Location = new System.Drawing.Point(6, 108);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(146, 121);
            this.panelData.TabIndex = 4;
            // 
            // button2
            // 
            this.button2.Location = new System.Drawing.Point(3, 90);
            this.button2.Name = "button2";
            this.button2.Size = new System.Drawing.Size(75, 23);
            this.button2.TabIndex = 9;
            this.button2.Text = "条件筛选";
            this.button2.UseVisualStyleBackColor = true;
            this.button2.Click += new System.EventHandler(this.button2_Click);
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.FormattingEnabled = true;
            this.cbFields.Location = new System.Drawing.Point(3, 63);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(137, 20);
            this.cbFields.TabIndex = 8;
            this.cbFields.SelectedIndexChanged += new System.EventHandler(this.cbFields_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(3, 10);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 3;
            this.label2.Text = "数据";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(3, 48);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(47, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "字段";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.FormattingEnabled = true;
            this.cbDs.Location = new System.Drawing.Point(3, 25);
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(137, 20);
            this.cbDs.TabIndex = 6;
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // frmPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(178, 311);
            this.Controls.Add(this.gbComputing);
            this.Controls.Add(this.cbComputing);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmPanel";
            this.ShowIcon = false;
            this.Text = "属性";
            this.Load += new System.EventHandler(this.frmPanel_Load);
            this.gbComputing.ResumeLayout(false);
            this.gbComputing.PerformLayout();
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion 

        internal System.Windows.Forms.CheckBox cbComputing;
        private System.Windows.Forms.GroupBox gbComputing;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbValueType;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbOperators;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbDs;
        private System.Windows.Forms.ComboBox cbFields;
        internal System.Windows.Forms.TextBox txtText;
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.Button button2;
        private System.Windows.Forms.ComboBox cbGloabelValues;
        
    }
}
