namespace QuataRen.Designer.Document
{
    partial class CtrlDataDs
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
            this.数据组 = new System.Windows.Forms.GroupBox();
            this.cbDelete = new System.Windows.Forms.CheckBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cbColumnToRow = new System.Windows.Forms.CheckBox();
            this.cbFieldData = new System.Windows.Forms.ComboBox();
            this.lblField = new System.Windows.Forms.Label();
            this.cbDsData = new System.Windows.Forms.ComboBox();
            this.label7 = new System.Windows.Forms.Label();
            this.数据组.SuspendLayout();
            this.SuspendLayout();
            // 
            // 数据组
            // 
            this.数据组.Controls.Add(this.cbDelete);
            this.数据组.Controls.Add(this.btnFilter);
            this.数据组.Controls.Add(this.cbColumnToRow);
            this.数据组.Controls.Add(this.cbFieldData);
            this.数据组.Controls.Add(this.lblField);
            this.数据组.Controls.Add(this.cbDsData);
            this.数据组.Controls.Add(this.label7);
            this.数据组.Dock = System.Windows.Forms.DockStyle.Fill;
            this.数据组.Location = new System.Drawing.Point(0, 0);
            this.数据组.Name = "数据组";
            this.数据组.Size = new System.Drawing.Size(490, 78);
            this.数据组.TabIndex = 13;
            this.数据组.TabStop = false;
            // 
            // cbDelete
            // 
            this.cbDelete.AutoSize = true;
            this.cbDelete.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbDelete.Font = new System.Drawing.Font(this.cbDelete.Font.FontFamily, 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.cbDelete.Location = new System.Drawing.Point(11, 2);
            this.cbDelete.Name = "cbDelete";
            this.cbDelete.Size = new System.Drawing.Size(12, 11);
            this.cbDelete.TabIndex = 19;
            this.cbDelete.UseVisualStyleBackColor = true;
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(339, 44);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(139, 23);
            this.btnFilter.TabIndex = 18;
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cbColumnToRow
            // 
            this.cbColumnToRow.AutoSize = true;
            this.cbColumnToRow.Location = new System.Drawing.Point(8, 47);
            this.cbColumnToRow.Name = "cbColumnToRow";
            this.cbColumnToRow.Size = new System.Drawing.Size(84, 16);
            this.cbColumnToRow.TabIndex = 17;
            this.cbColumnToRow.UseVisualStyleBackColor = true;
            this.cbColumnToRow.CheckedChanged += new System.EventHandler(this.cbColumnToRow_CheckedChanged);
            // 
            // cbFieldData
            // 
            this.cbFieldData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFieldData.FormattingEnabled = true;
            this.cbFieldData.Location = new System.Drawing.Point(306, 18);
            this.cbFieldData.Name = "cbFieldData";
            this.cbFieldData.Size = new System.Drawing.Size(172, 20);
            this.cbFieldData.TabIndex = 16;
            this.cbFieldData.SelectedIndexChanged += new System.EventHandler(this.cbFieldData_SelectedIndexChanged);
            // 
            // lblField
            // 
            this.lblField.AutoSize = true;
            this.lblField.Location = new System.Drawing.Point(273, 21);
            this.lblField.Name = "lblField";
            this.lblField.Size = new System.Drawing.Size(35, 12);
            this.lblField.TabIndex = 15;
            // 
            // cbDsData
            // 
            this.cbDsData.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDsData.FormattingEnabled = true;
            this.cbDsData.Location = new System.Drawing.Point(59, 17);
            this.cbDsData.Name = "cbDsData";
            this.cbDsData.Size = new System.Drawing.Size(208, 20);
            this.cbDsData.TabIndex = 14;
            this.cbDsData.SelectedIndexChanged += new System.EventHandler(this.cbDsData_SelectedIndexChanged);
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(6, 21);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(47, 12);
            this.label7.TabIndex = 13;
            // 
            // CtrlDataDs
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.数据组);
            this.Name = "CtrlDataDs";
            this.Size = new System.Drawing.Size(490, 78);
            this.Load += new System.EventHandler(this.CtrlDataDs_Load);
            this.数据组.ResumeLayout(false);
            this.数据组.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.GroupBox 数据组;
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.CheckBox cbColumnToRow;
        private System.Windows.Forms.ComboBox cbFieldData;
        private System.Windows.Forms.Label lblField;
        private System.Windows.Forms.ComboBox cbDsData;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.CheckBox cbDelete;
    }
}
