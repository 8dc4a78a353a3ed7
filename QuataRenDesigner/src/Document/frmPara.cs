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

        public frmPara()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The text in its text box; the caller reads it when the dialog returns OK.
        /// </summary>
        public string strValue
        {
            get { return txtValue.Text; }
            set { txtValue.Text = value; }
        }

        private void frmPara_Load(object sender, EventArgs e)
        {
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

        private ListBox lbItems;
        private TextBox txtValue;

        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.lbItems = new ListBox();
            this.lbItems.Location = new System.Drawing.Point(12, 12);
            this.lbItems.Size = new System.Drawing.Size(260, 160);
            this.lbItems.DoubleClick += new EventHandler(this.lbItems_DoubleClick);
            this.Controls.Add(this.lbItems);
            this.txtValue = new TextBox();
            this.txtValue.Location = new System.Drawing.Point(12, 180);
            this.txtValue.Size = new System.Drawing.Size(260, 21);
            this.Controls.Add(this.txtValue);
            this.AcceptButton = DialogControls.AddButton(this, "确定", 116, 210, DialogResult.OK, null);
            this.CancelButton = DialogControls.AddButton(this, "取消", 197, 210, DialogResult.Cancel, null);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            DialogControls.SetUp(this, "frmPara", 284, 245, this.frmPara_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
