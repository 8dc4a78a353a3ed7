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
        private Condition con;

        public frmComputings(Bookmark _bm, GlobalValue _gv, Condition _con)
        {
            con = _con;
            InitializeComponent();
        }

        /// <summary>
        /// The formula in its text box; the caller reads it when the dialog returns OK.
        /// </summary>
        public string strFormula
        {
            get { return txtFormula.Text; }
            set { txtFormula.Text = value; }
        }

        private void frmComputings_Load(object sender, EventArgs e)
        {
            foreach (ConditionComputing conCom in con.ConditionComputings.ConditionComputingS)
            {
                AddRow(new CtrlComputing(null, conCom));
            }
        }

        private void AddRow(CtrlComputing row)
        {
            panelRows.Controls.Add(row);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            ConditionComputing conCom = new ConditionComputing();
            con.ConditionComputings.ConditionComputingS.Add(conCom);
            AddRow(new CtrlComputing(null, conCom));
        }

        /// <summary>
        /// Removes the rows whose check box is ticked, and their operands.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogControls.DeleteCheckedRows<CtrlComputing>(panelRows, row => row.cbCheck.Checked, row => con.ConditionComputings.ConditionComputingS.Remove(row.conCom));
        }

        private FlowLayoutPanel panelRows;
        private TextBox txtFormula;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.panelRows = DialogControls.AddRows(this, 700, 260);
            this.txtFormula = new TextBox();
            this.txtFormula.Location = new System.Drawing.Point(12, 280);
            this.txtFormula.Size = new System.Drawing.Size(700, 21);
            this.Controls.Add(this.txtFormula);
            DialogControls.AddButton(this, "添加", 12, 310, DialogResult.None, this.btnAdd_Click);
            DialogControls.AddButton(this, "删除", 93, 310, DialogResult.None, this.btnDelete_Click);
            DialogControls.AddButton(this, "确定", 556, 310, DialogResult.OK, null);
            this.CancelButton = DialogControls.AddButton(this, "取消", 637, 310, DialogResult.Cancel, null);
            DialogControls.SetUp(this, "frmComputings", 724, 345, this.frmComputings_Load);
            this.ResumeLayout(false);
        }
    }
}
