using System;
using System.IO;
using System.Windows.Forms;
using QuataRen.Data;
using QuataRen.Designer.Document;

namespace QuataRen.Designer
{
    /// <summary>
    /// The designer's main window: an MDI parent holding the document window and the data-set
    /// window, with the report commands in its menu and the status text in lblLableStatus.
    /// </summary>
    public partial class frmMain : Form
    {
        private frmDataSet dataSetForm;

        public frmMain()
        {
            InitializeComponent();
        }

        private void frmMain_Load(object sender, EventArgs e)
        {
            Global.LoadAllPlugs();
            // The connections come from DataSource.xml beside the program, read as the engine reads it.
            try
            {
                ReadDataSource.Read();
                DataSource.Global.gDataSources = ReadDataSource.GetDataSource();
            }
            catch (Exception ex)
            {
                lblLableStatus.Text = ex.Message;
            }
            ShowDataSet();
        }

        /// <summary>
        /// Opens a Word template in a new document window; its config beside it is loaded, or a new
        /// one started.
        /// </summary>
        public frmDocument OpenDocument(string fileName)
        {
            if (Global.CurDocForm != null && !Global.CurDocForm.IsDisposed)
            {
                Global.CurDocForm.Close();
            }
            frmDocument frmDoc = new frmDocument();
            frmDoc.MdiParent = this;
            // Beside the data-set window, which is shown at the left.
            frmDoc.StartPosition = FormStartPosition.Manual;
            frmDoc.Location = new System.Drawing.Point(dataSetForm != null && !dataSetForm.IsDisposed ? dataSetForm.Right : 0, 0);
            frmDoc.Show();
            frmDoc.axOffice.Open(fileName);
            Global.InialPara(frmDoc);
            frmDoc.Text = Path.GetFileName(fileName);
            lblLableStatus.Text = Global.DocumentConfig;
            return frmDoc;
        }

        /// <summary>
        /// Writes the config and the Word document of the open template.
        /// </summary>
        public bool SaveDocument()
        {
            if (!CheckDocument())
            {
                return false;
            }
            Global.ClearNoUserBookMark();
            Global.CurDocForm.axOffice.Save();
            bool saved = Global.curConfig.Save(Global.DocumentConfig);
            lblLableStatus.Text = (saved ? "已保存：" : "保存失败：") + Global.DocumentConfig;
            return saved;
        }

        private bool CheckDocument()
        {
            if (Global.IsHaveDocument)
            {
                return true;
            }
            Global.IsInialPara();
            MessageBox.Show(Global.Message);
            return false;
        }

        private void ShowDataSet()
        {
            if (dataSetForm == null || dataSetForm.IsDisposed)
            {
                dataSetForm = new frmDataSet();
                dataSetForm.MdiParent = this;
                dataSetForm.StartPosition = FormStartPosition.Manual;
                dataSetForm.Location = new System.Drawing.Point(0, 0);
            }
            dataSetForm.Show();
            dataSetForm.Activate();
        }

        private void menuOpen_Click(object sender, EventArgs e)
        {
            using (OpenFileDialog dlg = new OpenFileDialog())
            {
                dlg.Filter = "Word 文档 (*.docx)|*.docx";
                if (dlg.ShowDialog(this) == DialogResult.OK)
                {
                    OpenDocument(dlg.FileName);
                }
            }
        }

        private void menuCreateConfig_Click(object sender, EventArgs e)
        {
            if (!CheckDocument())
            {
                return;
            }
            if (File.Exists(Global.DocumentConfig))
            {
                MessageBox.Show("报告配置已存在：" + Global.DocumentConfig);
                return;
            }
            // The open document has started with a new, empty config (Global.InialPara); it is
            // written beside the document.
            Global.curConfig.Save(Global.DocumentConfig);
            lblLableStatus.Text = "已创建：" + Global.DocumentConfig;
        }

        private void menuSave_Click(object sender, EventArgs e)
        {
            SaveDocument();
        }

        private void menuClose_Click(object sender, EventArgs e)
        {
            if (Global.CurDocForm != null && !Global.CurDocForm.IsDisposed)
            {
                Global.CurDocForm.Close();
            }
        }

        private void menuExit_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void menuParameterSet_Click(object sender, EventArgs e)
        {
            if (!CheckDocument())
            {
                return;
            }
            new frmParameterSet().ShowDialog(this);
        }

        private void menuDataSet_Click(object sender, EventArgs e)
        {
            ShowDataSet();
        }

        private void ShowTool(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }

        private void menuPanel_Click(object sender, EventArgs e)
        {
            if (CheckDocument())
            {
                ShowTool(new frmPanel());
            }
        }

        private void menuFilterGroups_Click(object sender, EventArgs e)
        {
            if (CheckDocument())
            {
                new frmFilterGroups().ShowDialog(this);
            }
        }

        private void menuExtension_Click(object sender, EventArgs e)
        {
            ShowTool(new frmExtension());
        }
    }
}
