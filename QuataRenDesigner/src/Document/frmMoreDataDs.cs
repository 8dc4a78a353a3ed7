using System;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// A chart's further series: one CtrlDataDs row for each DataDs after the first (frmChartData
    /// edits the first). Each row writes its own DataDs; Add appends one, Delete drops the rows
    /// whose cbDelete is ticked. With no bookmark the window stays empty.
    /// </summary>
    public class frmMoreDataDs : Form
    {
        private Bookmark bm;

        public frmMoreDataDs(Bookmark _bm)
        {
            bm = _bm;
            InitializeComponent();
        }

        private void frmMoreDataDs_Load(object sender, EventArgs e)
        {
            if (bm != null)
            {
                for (int i = 1; i < bm.BookmarkChart.DataList.DataDsS.Count; i++)
                {
                    panelRows.Controls.Add(new CtrlDataDs(bm.BookmarkChart.DataList.DataDsS[i]));
                }
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (bm != null)
            {
                DataDs ds = new DataDs();
                bm.BookmarkChart.DataList.DataDsS.Add(ds);
                panelRows.Controls.Add(new CtrlDataDs(ds));
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogControls.DeleteCheckedRows<CtrlDataDs>(panelRows, row => row.cbDelete.Checked, row => bm.BookmarkChart.DataList.DataDsS.Remove(row.dataDs));
        }

        private FlowLayoutPanel panelRows;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.panelRows = DialogControls.AddRows(this, 560, 300);
            DialogControls.AddButton(this, "添加", 12, 320, DialogResult.None, this.btnAdd_Click);
            DialogControls.AddButton(this, "删除", 93, 320, DialogResult.None, this.btnDelete_Click);
            DialogControls.AddButton(this, "确定", 497, 320, DialogResult.OK, null);
            DialogControls.SetUp(this, "frmMoreDataDs", 584, 355, this.frmMoreDataDs_Load);
            this.ResumeLayout(false);
        }
    }
}
