using System.Data;
using System.Windows.Forms;

namespace QuataRen.Designer.DataSource
{
    /// <summary>
    /// Shows the rows of a query result.
    /// </summary>
    public class frmSqlSearch : Form
    {
        private DataGridView gridResult;

        public frmSqlSearch(DataTable table)
        {
            InitializeComponent();
            // gridResult exists only after InitializeComponent, so binding must come after it.
            gridResult.DataSource = table;
        }

        private void InitializeComponent()
        {
            this.gridResult = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).BeginInit();
            this.SuspendLayout();
            // 
            // gridResult
            // 
            this.gridResult.AllowUserToAddRows = false;
            this.gridResult.AllowUserToDeleteRows = false;
            this.gridResult.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridResult.Name = "gridResult";
            this.gridResult.ReadOnly = true;
            this.gridResult.TabIndex = 0;
            // 
            // frmSqlSearch
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(640, 400);
            this.Controls.Add(this.gridResult);
            this.Name = "frmSqlSearch";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查询结果";
            ((System.ComponentModel.ISupportInitialize)(this.gridResult)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
