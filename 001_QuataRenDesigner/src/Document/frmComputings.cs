using System;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// The computing operands of a condition as rows of CtrlComputing (each row writes its own
    /// operand) and the formula that joins them, handed in and out through strFormula. frmCondition
    /// passes (null, null, condition): the bookmark and the global value are not read.
    /// </summary>
    public class frmComputings : Form
    {
        public string strFormula = string.Empty;
        private Condition con;

        public frmComputings(Bookmark _bm, GlobalValue _gv, Condition _con)
        {
            con = _con;
            InitializeComponent();
        }

        private void frmComputings_Load(object sender, EventArgs e)
        {
            txtFormula.Text = strFormula;
            if (con != null)
            {
                foreach (ConditionComputing conCom in con.ConditionComputings.ConditionComputingS)
                {
                    AddRow(new CtrlComputing(null, conCom));
                }
            }
        }

        private void AddRow(CtrlComputing row)
        {
            panelRows.Controls.Add(row);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            if (con != null)
            {
                ConditionComputing conCom = new ConditionComputing();
                con.ConditionComputings.ConditionComputingS.Add(conCom);
                AddRow(new CtrlComputing(null, conCom));
            }
        }

        /// <summary>
        /// Removes the rows whose check box is ticked, and their operands.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            for (int i = panelRows.Controls.Count - 1; i >= 0; i--)
            {
                CtrlComputing row = (CtrlComputing)panelRows.Controls[i];
                if (!row.cbCheck.Checked)
                {
                    continue;
                }
                con.ConditionComputings.ConditionComputingS.Remove(row.conCom);
                panelRows.Controls.RemoveAt(i);
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            strFormula = txtFormula.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private FlowLayoutPanel panelRows;
        private TextBox txtFormula;
        private Button btnAdd;
        private Button btnDelete;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.panelRows = new FlowLayoutPanel();
            this.txtFormula = new TextBox();
            this.btnAdd = new Button();
            this.btnDelete = new Button();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.panelRows.AutoScroll = true;
            this.panelRows.FlowDirection = FlowDirection.TopDown;
            this.panelRows.WrapContents = false;
            this.panelRows.Location = new System.Drawing.Point(12, 12);
            this.panelRows.Size = new System.Drawing.Size(700, 260);
            this.txtFormula.Location = new System.Drawing.Point(12, 280);
            this.txtFormula.Size = new System.Drawing.Size(700, 21);
            this.btnAdd.Location = new System.Drawing.Point(12, 310);
            this.btnAdd.Size = new System.Drawing.Size(75, 23);
            this.btnAdd.Text = "添加";
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            this.btnDelete.Location = new System.Drawing.Point(93, 310);
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.Text = "删除";
            this.btnDelete.Click += new EventHandler(this.btnDelete_Click);
            this.btnOk.Location = new System.Drawing.Point(556, 310);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(637, 310);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(724, 345);
            this.Controls.Add(this.panelRows);
            this.Controls.Add(this.txtFormula);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.btnDelete);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmComputings";
            this.Load += new EventHandler(this.frmComputings_Load);
            this.ResumeLayout(false);
        }
    }
}
