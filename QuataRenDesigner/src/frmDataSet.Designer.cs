namespace QuataRen.Designer
{
    partial class frmDataSet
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
            this.components = new System.ComponentModel.Container();
            this.toolMenu = new System.Windows.Forms.ToolStrip();
            this.dsBtnAdd = new System.Windows.Forms.ToolStripSplitButton();
            this.dsBtnAddDataBase = new System.Windows.Forms.ToolStripMenuItem();
            this.dsbtnEdit = new System.Windows.Forms.ToolStripButton();
            this.dsbtnSearch = new System.Windows.Forms.ToolStripButton();
            this.dsBtnDelete = new System.Windows.Forms.ToolStripButton();
            this.dsbtnRefrash = new System.Windows.Forms.ToolStripButton();
            this.tvDs = new System.Windows.Forms.TreeView();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.toolMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolMenu
            // 
            this.toolMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dsBtnAdd,
            this.dsbtnEdit,
            this.dsbtnSearch,
            this.dsBtnDelete,
            this.dsbtnRefrash});
            this.toolMenu.Location = new System.Drawing.Point(0, 0);
            this.toolMenu.Name = "toolMenu";
            this.toolMenu.Size = new System.Drawing.Size(173, 25);
            this.toolMenu.TabIndex = 0;
            // 
            // dsBtnAdd
            // 
            this.dsBtnAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dsBtnAdd.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.dsBtnAddDataBase});
            this.dsBtnAdd.Image = global::QuataRen.Designer.Properties.Resources.add;
            this.dsBtnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dsBtnAdd.Name = "dsBtnAdd";
            this.dsBtnAdd.Size = new System.Drawing.Size(32, 22);
            this.dsBtnAdd.ButtonClick += new System.EventHandler(this.dsBtnAdd_ButtonClick);
            // 
            // dsBtnAddDataBase
            // 
            this.dsBtnAddDataBase.Image = global::QuataRen.Designer.Properties.Resources.database;
            this.dsBtnAddDataBase.Name = "dsBtnAddDataBase";
            this.dsBtnAddDataBase.Size = new System.Drawing.Size(136, 22);
            this.dsBtnAddDataBase.Click += new System.EventHandler(this.dsBtnAddDataBase_Click);
            // 
            // dsbtnEdit
            // 
            this.dsbtnEdit.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dsbtnEdit.Image = global::QuataRen.Designer.Properties.Resources.database_edit;
            this.dsbtnEdit.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dsbtnEdit.Name = "dsbtnEdit";
            this.dsbtnEdit.Size = new System.Drawing.Size(23, 22);
            this.dsbtnEdit.Click += new System.EventHandler(this.dsbtnEdit_Click);
            // 
            // dsbtnSearch
            // 
            this.dsbtnSearch.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dsbtnSearch.Image = global::QuataRen.Designer.Properties.Resources.database_table;
            this.dsbtnSearch.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dsbtnSearch.Name = "dsbtnSearch";
            this.dsbtnSearch.Size = new System.Drawing.Size(23, 22);
            this.dsbtnSearch.Click += new System.EventHandler(this.dsbtnSearch_Click);
            // 
            // dsBtnDelete
            // 
            this.dsBtnDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dsBtnDelete.Image = global::QuataRen.Designer.Properties.Resources.delete;
            this.dsBtnDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dsBtnDelete.Name = "dsBtnDelete";
            this.dsBtnDelete.Size = new System.Drawing.Size(23, 22);
            this.dsBtnDelete.Click += new System.EventHandler(this.dsBtnDelete_Click);
            // 
            // dsbtnRefrash
            // 
            this.dsbtnRefrash.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.dsbtnRefrash.Image = global::QuataRen.Designer.Properties.Resources.database_refresh;
            this.dsbtnRefrash.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.dsbtnRefrash.Name = "dsbtnRefrash";
            this.dsbtnRefrash.Size = new System.Drawing.Size(23, 22);
            this.dsbtnRefrash.Click += new System.EventHandler(this.dsbtnRefrash_Click);
            // 
            // tvDs
            // 
            this.tvDs.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tvDs.Location = new System.Drawing.Point(0, 25);
            this.tvDs.Name = "tvDs";
            this.tvDs.Size = new System.Drawing.Size(173, 371);
            this.tvDs.TabIndex = 1;
            // 
            // timer1
            // 
            this.timer1.Interval = 500;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // frmDataSet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(173, 396);
            this.Controls.Add(this.tvDs);
            this.Controls.Add(this.toolMenu);
            this.Font = new System.Drawing.Font(this.Font.FontFamily, 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HideOnClose = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmDataSet";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.frmDataSet_Load);
            this.toolMenu.ResumeLayout(false);
            this.toolMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ToolStrip toolMenu;
        private System.Windows.Forms.ToolStripButton dsbtnEdit;
        private System.Windows.Forms.ToolStripButton dsbtnSearch;
        private System.Windows.Forms.ToolStripButton dsBtnDelete;
        private System.Windows.Forms.ToolStripButton dsbtnRefrash;
        private System.Windows.Forms.TreeView tvDs;
        private System.Windows.Forms.ToolStripSplitButton dsBtnAdd;
        private System.Windows.Forms.ToolStripMenuItem dsBtnAddDataBase;
        private System.Windows.Forms.Timer timer1;
    }
}
