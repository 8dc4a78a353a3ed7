using System;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// The document window (MDI child of frmMain): the Word template in axOffice and a toolbar that
    /// binds the selected text to a data set field as a bookmark shown as cbShowType says (the
    /// names of ShowType, same numbers as BookmarkShowType) and reads the current bookmark.
    /// </summary>
    public partial class frmDocument : Form
    {
        public frmDocument()
        {
            InitializeComponent();
            cbShowType.SelectedIndex = 0;
        }

        /// <summary>
        /// 加载模版的全局的值
        /// </summary>
        public void LoadGlobalValues()
        {
            cbGlobalValues.Items.Clear();
            foreach (GlobalValue value in Global.curConfig.GlobalValues.GlobalValueS)
            {
                cbGlobalValues.Items.Add(value.Name);
            }
        }

        /// <summary>
        /// Refills the field list with the fields of the chosen data set.
        /// </summary>
        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbFields.Items.Clear();
            if (Global.curConfig == null)
            {
                return;
            }
            TemplateXml.DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (ds == null)
            {
                return;
            }
            foreach (Field f in ds.Fields.FieldS)
            {
                cbFields.Items.Add(f.Text);
            }
            if (cbFields.Items.Count > 0)
            {
                cbFields.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Sets the selected text as a bookmark bound to the chosen data set and field, shown as chosen
        /// in cbShowType. The name is the one in txtBookmarkname unless another place already has
        /// that bookmark; else a new "bm" + number.
        /// </summary>
        private void btnSetBookmark_Click(object sender, EventArgs e)
        {
            if (!Global.IsHaveDocument || cbDs.Text == "" || cbFields.Text == "")
            {
                MessageBox.Show("请先选择数据集和字段！");
                return;
            }
            BookmarkCollection books = Global.curConfig.Bookmarks.BookmarkS;
            string name = txtBookmarkname.Text.Trim();
            if (books[name] != null && name != new WordDocument().GetBookmarkName())
            {
                name = "";
            }
            for (int i = books.Count + 1; name == ""; i++)
            {
                if (books["bm" + i] == null)
                {
                    name = "bm" + i;
                }
            }
            if (!new WordDocument().SetBookmark(name))
            {
                MessageBox.Show("书签【" + name + "】设置失败！");
                return;
            }
            Bookmark bm = books[name];
            if (bm == null)
            {
                bm = new Bookmark();
                bm.Name = name;
                bm.Bookmarks = Global.curConfig.Bookmarks;
                bm.BookmarkDatasource.ListType = TemplateXml.ListType.Value;
                books.Add(bm);
            }
            bm.ValueType = TemplateXml.BookmarkValueType.Datasource;
            bm.ShowType = (BookmarkShowType)(cbShowType.SelectedIndex + 1);
            if (bm.ShowType == BookmarkShowType.WordTable)
            {
                bm.BookmarkWordTable.Extension = frmExtension.Extension;
            }
            bm.BookmarkDatasource.SourceName = cbDs.Text;
            bm.BookmarkDatasource.FieldName = cbFields.Text;
            txtBookmarkname.Text = name;
            Global.BookmarkName = name;
        }

        /// <summary>
        /// Shows the bookmark at the selection and the data set and field it is bound to.
        /// </summary>
        private void btnGetBookmark_Click(object sender, EventArgs e)
        {
            if (!Global.IsHaveDocument)
            {
                return;
            }
            ShowBookmark(new WordDocument().GetBookmarkName());
        }

        /// <summary>
        /// Lists the template's bookmarks; choosing one selects it in the document.
        /// </summary>
        private void txtBookmarkname_DropDown(object sender, EventArgs e)
        {
            txtBookmarkname.Items.Clear();
            if (!Global.IsHaveDocument)
            {
                return;
            }
            foreach (Bookmark bm in Global.curConfig.Bookmarks.BookmarkS)
            {
                txtBookmarkname.Items.Add(bm.Name);
            }
        }

        private void txtBookmarkname_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!Global.IsHaveDocument || txtBookmarkname.SelectedIndex < 0)
            {
                return;
            }
            string name = txtBookmarkname.Text;
            new WordDocument().SelectBookmark(name);
            ShowBookmark(name);
        }

        private void ShowBookmark(string name)
        {
            txtBookmarkname.Text = name;
            Global.BookmarkName = name;
            Bookmark bm = Global.curConfig.Bookmarks.BookmarkS[name];
            if (bm != null && bm.ShowType > 0)
            {
                cbShowType.SelectedIndex = (int)bm.ShowType - 1;
            }
            if (bm != null && bm.ValueType == TemplateXml.BookmarkValueType.Datasource && cbDs.Items.Contains(bm.BookmarkDatasource.SourceName))
            {
                cbDs.SelectedItem = bm.BookmarkDatasource.SourceName;
                if (cbFields.Items.Contains(bm.BookmarkDatasource.FieldName))
                {
                    cbFields.SelectedItem = bm.BookmarkDatasource.FieldName;
                }
            }
        }

        /// <summary>
        /// Opens a per-bookmark dialog for the bookmark named in txtBookmarkname.
        /// </summary>
        private void OpenForBookmark(Action<Bookmark> open)
        {
            Bookmark bm = Global.curConfig == null ? null : Global.curConfig.Bookmarks.BookmarkS[txtBookmarkname.Text.Trim()];
            if (bm == null)
            {
                MessageBox.Show("请先设置或读取书签！");
                return;
            }
            open(bm);
        }

        /// <summary>
        /// Opens a global-value dialog for the value chosen in cbGlobalValues.
        /// </summary>
        private void OpenForGlobalValue(Action<GlobalValue> open)
        {
            GlobalValue gv = Global.curConfig == null ? null : Global.curConfig.GlobalValues.GlobalValueS[cbGlobalValues.Text];
            if (gv == null)
            {
                MessageBox.Show("请先选择全局值！");
                return;
            }
            open(gv);
        }

        private void btnPanel_Click(object sender, EventArgs e)
        {
            OpenForBookmark(bm => new frmPanel().ShowDialog(this));
        }

        private void btnCondition_Click(object sender, EventArgs e)
        {
            OpenForBookmark(bm => new frmCondition(bm, null).ShowDialog(this));
        }

        private void btnDataformat_Click(object sender, EventArgs e)
        {
            OpenForBookmark(bm => new frmDataformat(bm, null).ShowDialog(this));
        }

        private void btnFilters_Click(object sender, EventArgs e)
        {
            OpenForBookmark(bm => new frmFilters(bm).ShowDialog(this));
        }

        private void btnChartData_Click(object sender, EventArgs e)
        {
            OpenForBookmark(bm =>
            {
                frmChartData f = new frmChartData();
                f.BookMarkName = bm.Name;
                f.ShowDialog(this);
            });
        }

        private void btnGlobalCondition_Click(object sender, EventArgs e)
        {
            OpenForGlobalValue(gv => new frmCondition(null, gv).ShowDialog(this));
        }

        private void btnGlobalDataformat_Click(object sender, EventArgs e)
        {
            OpenForGlobalValue(gv => new frmDataformat(null, gv).ShowDialog(this));
        }

        private void btnGlobalFilters_Click(object sender, EventArgs e)
        {
            OpenForGlobalValue(gv => new frmFilters(gv).ShowDialog(this));
        }

        private void frmDocument_FormClosed(object sender, FormClosedEventArgs e)
        {
            axOffice.Close();
            Global.CloseDocument(this);
        }
    }
}
