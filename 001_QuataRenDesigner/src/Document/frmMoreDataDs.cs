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
            for (int i = panelRows.Controls.Count - 1; i >= 0; i--)
            {
                CtrlDataDs row = (CtrlDataDs)panelRows.Controls[i];
                if (row.cbDelete.Checked)
                {
                    bm.BookmarkChart.DataList.DataDsS.Remove(row.dataDs);
                    panelRows.Controls.RemoveAt(i);
                }
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private FlowLayoutPanel panelRows;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnOk;

        private void InitializeComponent()
        {
            this.panelRows = new FlowLayoutPanel();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnOk = new Button();
            this.SuspendLayout();
            this.panelRows.AutoScroll = true;
            this.panelRows.FlowDirection = FlowDirection.TopDown;
            this.panelRows.WrapContents = false;
            this.panelRows.Location = new System.Drawing.Point(12, 12);
            this.panelRows.Size = new System.Drawing.Size(560, 300);
            this.btnAdd.Location = new System.Drawing.Point(12, 320);
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new System.Drawing.Point(93, 320);
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnOk.Location = new System.Drawing.Point(497, 320);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.ClientSize = new System.Drawing.Size(584, 355);
            this.Controls.Add(this.panelRows);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOk);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmMoreDataDs";
            this.Load += new EventHandler(this.frmMoreDataDs_Load);
            this.ResumeLayout(false);
        }
    }
}
