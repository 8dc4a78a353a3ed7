using System;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// Picks a template parameter (the data sets' parameters) or, with IsGloalb, also a global
    /// value, listed as the engine finds them in a text: [name] and $[[global]name]]. A
    /// double-clicked one is inserted into the text; OK hands the text back in strValue.
    /// </summary>
    public class frmPara : Form
    {
        public bool IsGloalb;
        public string strValue = string.Empty;

        public frmPara()
        {
            InitializeComponent();
        }

        private void frmPara_Load(object sender, EventArgs e)
        {
            txtValue.Text = strValue;
            foreach (TemplateXml.DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                foreach (Parameter parameter in ds.Parameters.ParameterS)
                {
                    if (!lbItems.Items.Contains("[" + parameter.Name + "]"))
                    {
                        lbItems.Items.Add("[" + parameter.Name + "]");
                    }
                }
            }
            if (IsGloalb)
            {
                foreach (GlobalValue value in Global.curConfig.GlobalValues.GlobalValueS)
                {
                    lbItems.Items.Add("$[[global]" + value.Name + "]]");
                }
            }
        }

        private void lbItems_DoubleClick(object sender, EventArgs e)
        {
            if (lbItems.SelectedIndex > -1)
            {
                txtValue.SelectedText = lbItems.Text;
            }
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            strValue = txtValue.Text;
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private ListBox lbItems;
        private TextBox txtValue;
        private Button btnOk;
        private Button btnCancel;

        private void InitializeComponent()
        {
            this.lbItems = new ListBox();
            this.txtValue = new TextBox();
            this.btnOk = new Button();
            this.btnCancel = new Button();
            this.SuspendLayout();
            this.lbItems.Location = new System.Drawing.Point(12, 12);
            this.lbItems.Size = new System.Drawing.Size(260, 160);
            this.lbItems.DoubleClick += new EventHandler(this.lbItems_DoubleClick);
            this.txtValue.Location = new System.Drawing.Point(12, 180);
            this.txtValue.Size = new System.Drawing.Size(260, 21);
            this.btnOk.Location = new System.Drawing.Point(116, 210);
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.Text = "确定";
            this.btnOk.Click += new EventHandler(this.btnOk_Click);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 210);
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.Text = "取消";
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 245);
            this.Controls.Add(this.lbItems);
            this.Controls.Add(this.txtValue);
            this.Controls.Add(this.btnOk);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Name = "frmPara";
            this.Load += new EventHandler(this.frmPara_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
