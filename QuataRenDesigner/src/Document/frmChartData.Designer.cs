namespace QuataRen.Designer.Document
{
    partial class frmChartData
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
            this.btnOk = new System.Windows.Forms.Button();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cbColumnToRow = new System.Windows.Forms.CheckBox();
            this.cbFieldData = new System.Windows.Forms.ComboBox();
            this.lblField = new System.Windows.Forms.Label();
            this.cbDsData = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.gbCross = new System.Windows.Forms.GroupBox();
            this.cbFieldY = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cbDsY = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.cbFieldX = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDsX = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cbHaveCross = new System.Windows.Forms.CheckBox();
            this.btnMoreDataDs = new System.Windows.Forms.Button();
            this.groupBox3.SuspendLayout();
            this.gbCross.SuspendLayout();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(337, 261);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 6;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.btnFilter);
            this.groupBox3.Controls.Add(this.cbColumnToRow);
            this.groupBox3.Controls.Add(this.cbFieldData);
            this.groupBox3.Controls.Add(this.lblField);
            this.groupBox3.Controls.Add(this.cbDsData);
            this.groupBox3.Controls.Add(this.label7);
            this.groupBox3.Location = new System.Drawing.Point(14, 168);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(496, 87);
            this.groupBox3.TabIndex = 5;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "数据源";
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(333, 47);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(121, 23);
            this.btnFilter.TabIndex = 5;
            this.btnFilter.Text = "开窗读数筛选...";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cbColumnToRow
            // 
            this.cbColumnToRow.AutoSize = true;
            this.cbColumnToRow.Location = new System.Drawing.Point(12, 46);
            this.cbColumnToRow.Name = "cbColumnToRow";
            this.cbColumnToRow.Size = new System.Drawing.Size(84, 16);
            this.cbColumnToRow.TabIndex = 4;
            this.cbColumnToRow.Text = "列转化数据";
            this.cbColumnToRow.UseVisualStyleBackColor = true;
            this.cbColumnToRow.CheckedChanged += new System.EventHandler(this.cbColumnToRow_CheckedChanged);
            // 
            // cbFieldData
            // 
            this.cbFieldData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldData.FormattingEnabled = true;
            this.cbFieldData.Location = new System.Drawing.Point(333, 21);
            this.cbFieldData.Name = "cbFieldData";
            this.cbFieldData.Size = new System.Drawing.Size(147, 20);
            this.cbFieldData.TabIndex = 3;
            this.cbFieldData.SelectedIndexChanged += new System.EventHandler(this.cbFieldData_SelectedIndexChanged);
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(300, 24);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(35, 12);
            this.lblField.TabIndex = 2;
            this.lblField.Text = "字段:";
            // 
            // cbDsData
            // 
            this.cbDsData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDsData.FormattingEnabled = true;
            this.cbDsData.Location = new System.Drawing.Point(62, 20);
            this.cbDsData.Name = "cbDsData";
            this.cbDsData.Size = new System.Drawing.Size(232, 20);
            this.cbDsData.TabIndex = 1;
            this.cbDsData.SelectedIndexChanged += new System.EventHandler(this.cbDsData_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(9, 24);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 0;
            this.label7.Text = "函数表:";
            // 
            // gbCross
            // 
            this.gbCross.Controls.Add(this.cbFieldY);
            this.gbCross.Controls.Add(this.label4);
            this.gbCross.Controls.Add(this.cbDsY);
            this.gbCross.Controls.Add(this.label5);
            this.gbCross.Enabled = false;
            this.gbCross.Location = new System.Drawing.Point(14, 114);
            this.gbCross.Name = "gbCross";
            this.gbCross.Size = new System.Drawing.Size(496, 48);
            this.gbCross.TabIndex = 4;
            this.gbCross.TabStop = false;
            this.gbCross.Text = "交横轴数据源";
            // 
            // cbFieldY
            // 
            this.cbFieldY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldY.FormattingEnabled = true;
            this.cbFieldY.Location = new System.Drawing.Point(333, 20);
            this.cbFieldY.Name = "cbFieldY";
            this.cbFieldY.Size = new System.Drawing.Size(147, 20);
            this.cbFieldY.TabIndex = 3;
            this.cbFieldY.SelectedIndexChanged += new System.EventHandler(this.cbFieldY_SelectedIndexChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(300, 23);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 2;
            this.label4.Text = "字段:";
            // 
            // cbDsY
            // 
            this.cbDsY.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDsY.FormattingEnabled = true;
            this.cbDsY.Location = new System.Drawing.Point(62, 20);
            this.cbDsY.Name = "cbDsY";
            this.cbDsY.Size = new System.Drawing.Size(232, 20);
            this.cbDsY.TabIndex = 1;
            this.cbDsY.SelectedIndexChanged += new System.EventHandler(this.cbDsY_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(9, 24);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 0;
            this.label5.Text = "函数表:";
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.cbFieldX);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.cbDsX);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Location = new System.Drawing.Point(14, 37);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(496, 48);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "纵轴数据源";
            // 
            // cbFieldX
            // 
            this.cbFieldX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldX.FormattingEnabled = true;
            this.cbFieldX.Location = new System.Drawing.Point(333, 20);
            this.cbFieldX.Name = "cbFieldX";
            this.cbFieldX.Size = new System.Drawing.Size(147, 20);
            this.cbFieldX.TabIndex = 3;
            this.cbFieldX.SelectedIndexChanged += new System.EventHandler(this.cbFieldX_SelectedIndexChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(300, 23);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(35, 12);
            this.label3.TabIndex = 2;
            this.label3.Text = "字段:";
            // 
            // cbDsX
            // 
            this.cbDsX.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDsX.FormattingEnabled = true;
            this.cbDsX.Location = new System.Drawing.Point(62, 20);
            this.cbDsX.Name = "cbDsX";
            this.cbDsX.Size = new System.Drawing.Size(232, 20);
            this.cbDsX.TabIndex = 1;
            this.cbDsX.SelectedIndexChanged += new System.EventHandler(this.cbDsX_SelectedIndexChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(9, 24);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(47, 12);
            this.label2.TabIndex = 0;
            this.label2.Text = "函数表:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(185, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "(提示：右键点击函数表节点可添加函数表)";
            // 
            // cbHaveCross
            // 
            this.cbHaveCross.AutoSize = true;
            this.cbHaveCross.Location = new System.Drawing.Point(14, 92);
            this.cbHaveCross.Name = "cbHaveCross";
            this.cbHaveCross.Size = new System.Drawing.Size(96, 16);
            this.cbHaveCross.TabIndex = 7;
            this.cbHaveCross.Text = "存在交横轴数据";
            this.cbHaveCross.UseVisualStyleBackColor = true;
            this.cbHaveCross.CheckedChanged += new System.EventHandler(this.cbHaveCross_CheckedChanged);
            // 
            // btnMoreDataDs
            // 
            this.btnMoreDataDs.Location = new System.Drawing.Point(418, 261);
            this.btnMoreDataDs.Name = "btnMoreDataDs";
            this.btnMoreDataDs.Size = new System.Drawing.Size(92, 23);
            this.btnMoreDataDs.TabIndex = 6;
            this.btnMoreDataDs.Text = "其他数据源..";
            this.btnMoreDataDs.UseVisualStyleBackColor = true;
            this.btnMoreDataDs.Click += new System.EventHandler(this.btnMoreDataDs_Click);
            // 
            // frmChartData
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(522, 304);
            this.Controls.Add(this.btnMoreDataDs);
            this.Controls.Add(this.cbHaveCross);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.gbCross);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.label1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Float;
            this.Font = new System.Drawing.Font("微软雅黑", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.Name = "frmChartData";
            this.ShowIcon = false;
            this.TabText = "数据源设定";
            this.Text = "数据源设定";
            this.Load += new System.EventHandler(this.frmChartData_Load);
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gbCross.ResumeLayout(false);
            this.gbCross.PerformLayout();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbDsX;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbFieldX;
        private System.Windows.Forms.GroupBox gbCross;
        private System.Windows.Forms.ComboBox cbFieldY;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbDsY;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.ComboBox cbFieldData;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.ComboBox cbDsData;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.CheckBox cbHaveCross;
        private System.Windows.Forms.CheckBox cbColumnToRow;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Button btnMoreDataDs;
    }
}
