/*
 * Shows the current template's data sources in a dockable tree, one node per source with its field
 * names as children, and offers add, edit, query, delete and re-read actions on them. A 500 ms
 * timer polls Global state: it enables the toolbar and rebuilds the tree when Global.curConfig
 * changes, and disables and empties the panel when no document is open. Add, edit and re-read run
 * the source's SQL through RefreshDs to refill its field list, then rebuild the tree with
 * RefreshConfig and call Global.RefreshDsAndFields, in that order, so the tree and other views see
 * the new fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using QuataRen.Designer.Document;
using QuataRen.TemplateXml;
using PelmevelDataProvider;

namespace QuataRen.Designer
{
    public partial class frmDataSet : WeifenLuo.WinFormsUI.Docking.DockContent
    {
        /// <summary>
        /// Config whose data sources the tree last showed; timer1_Tick compares it by reference
        /// with Global.curConfig to decide when to rebuild, and resets it to null when no document
        /// is open.
        /// </summary>
        TemplateXml.Config dsConfig;

        public frmDataSet()
        {
            InitializeComponent();
        }

        private void dsBtnAddDataBase_Click(object sender, EventArgs e)
        {
            AddDs();
        }

        #region 加载数据源

        /// <summary>
        /// 用参数值替换SQL中的参数引用
        /// </summary>
        private string ReplaceRef(string str, TemplateXml.DataSource ds)
        {
            // Each parameter is substituted in both [Name] and @{Name} form, the forms whose names
            // frmDatabaseManager's grid lists. Replacement is plain text with no quoting, so for
            // example a parameter id with value 5 turns "where a=[id]" into "where a=5".
            int count = ds.Parameters.ParameterS.Count;
            for (int i = 0; i < count; i++)
            {
                // Parameters are applied in list order, so if a value itself contains a later
                // parameter's [Name] or @{Name}, that reference is substituted too.
                str = str.Replace("[" + ds.Parameters.ParameterS[i].Name + "]", ds.Parameters.ParameterS[i].Text);
                str = str.Replace("@{" + ds.Parameters.ParameterS[i].Name + "}", ds.Parameters.ParameterS[i].Text);
            }
            return str;
        }

        /// <summary>
        /// 刷新数据源
        /// </summary>
        private void RefreshDs(string dsName, bool IsShow)
        {
            // The template source is found by name, and its SourceName then picks a connection
            // from DataSource.Global.gDataSources; when no connection has that name the method
            // does nothing.
            TemplateXml.DataSource _ds = Global.curConfig.DataSources.DataSourceS[dsName];
            string _sql = ReplaceRef(_ds.Sql.Text, _ds);
            DataSourceConfig.DataSource dataSource = DataSource.Global.gDataSources.DataSourceS[_ds.SourceName];
            if (dataSource != null)
            {
                // Open runs inside try, so a failed connect or query ends in a message box, and
                // Close in finally runs either way.
                PelmevelDataSource pelmevelDataSource = DataSourceFactory.CreateInstance(dataSource.ConnectionString.Text, dataSource.DataSourceType);
                try
                {
                    pelmevelDataSource.Open();
                    DataSet ds = new DataSet();
                    pelmevelDataSource.FillDataset(_sql, ds);
                    // Only the first result table is used; a query that returns no table leaves
                    // the fields unchanged and shows nothing.
                    if (ds.Tables.Count > 0)
                    {
                        DataTable dt = ds.Tables[0];
                        if (!IsShow)
                        {
                            // The field list is replaced, not merged: for columns id and name the
                            // fields become exactly id and name in column order. It is cleared
                            // only after the query succeeds, so on error the old fields stay.
                            _ds.Fields.FieldS.Clear();
                            for (int i = 0; i < dt.Columns.Count; i++)
                            {
                                Field f = new Field();
                                f.Text = dt.Columns[i].ColumnName;
                                _ds.Fields.FieldS.Add(f);
                            }
                        }
                        else
                        {
                            // Show mode only displays the rows and leaves the stored field list
                            // untouched.
                            using (DataSource.frmSqlSearch frmSqlQuery = new DataSource.frmSqlSearch(dt))
                            {
                                frmSqlQuery.ShowDialog();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    pelmevelDataSource.Close();
                }
            }
        }

        /// <summary>
        /// 刷新配置文件
        /// </summary>
        private void RefreshConfig()
        {
            // The tree is rebuilt from scratch, so expansion and selection are lost;
            // dsbtnEdit_Click restores expansion itself.
            tvDs.Nodes.Clear();
            TemplateXml.DataSourceCollection dataSources = Global.curConfig.DataSources.DataSourceS;
            foreach (TemplateXml.DataSource ds in dataSources)
            {
                TreeNode node = new TreeNode();
                node.Text = ds.Name;
                node.Tag = ds.SourceName;  //源码配置文件的名字作为TAG
                foreach (Field f in ds.Fields.FieldS)
                {
                    node.Nodes.Add(f.Text);
                }
                tvDs.Nodes.Add(node);
            }
        }
        #endregion


        /// <summary>
        /// 添加数据源
        /// </summary>
        private void dsBtnAdd_ButtonClick(object sender, EventArgs e)
        {
            AddDs();
        }

        private void AddDs()
        {
            // When Global.IsInialPara returns false, Global.Message is shown instead of opening
            // the manager.
            if (Global.IsInialPara())
            {
                string _savePath = Global.CurDocForm.axOffice.DocFileName;
                // An empty name opens the manager for a new source; after OK, returnDsName names
                // the saved source, which is then queried for its fields.
                using (frmDatabaseManager frmDatabaseM = new frmDatabaseManager(""))
                {
                    DialogResult result = frmDatabaseM.ShowDialog();

                    if (result == DialogResult.OK)
                    {
                        RefreshDs(frmDatabaseM.returnDsName, false);
                        RefreshConfig();
                        Global.RefreshDsAndFields();
                    }
                }
            }
            else
            {
                MessageBox.Show(Global.Message);
            }
        }

        /// <summary>
        /// 调整菜单是否有效
        /// </summary>
        private void frmDataSet_Load(object sender, EventArgs e)
        {
            // From here on the panel follows document state by polling every 500 ms.
            timer1.Start();
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            if (Global.IsHaveDocument)
            {
                if (!toolMenu.Enabled)
                {
                    toolMenu.Enabled = true;
                }
                if (dsConfig == null)
                {
                    tvDs.Nodes.Clear();
                }
                // Rebuilds whenever a config exists and is a different object from the one last
                // shown, which also covers the first config after none.
                if (dsConfig == null && Global.curConfig != null ||
                    (Global.curConfig != null && dsConfig != Global.curConfig))
                {
                    RefreshConfig();
                    dsConfig = Global.curConfig;
                }
                // While a document is open, the Office control of the current document form is
                // kept visible.
                if (Global.CurDocForm != null)
                {
                    if (!Global.CurDocForm.axOffice.Visible)
                    {
                        Global.CurDocForm.axOffice.Visible = true;
                    }
                }

            }
            else
            {
                // With no document open, the cache is cleared so the next config seen is rebuilt,
                // and the toolbar is disabled.
                dsConfig = null;
                toolMenu.Enabled = false;
                tvDs.Nodes.Clear();
                if (Global.CurDocForm != null)
                {
                    // The Office control is hidden only when it has no active document.
                    if (Global.CurDocForm.axOffice.ActiveDocument == null)
                    {
                        Global.CurDocForm.axOffice.Visible = false;
                    }
                    else
                    {
                        Global.CurDocForm.axOffice.Visible = true;
                    }
                }
            }
        }

        /// <summary>
        /// 编辑数据源
        /// </summary>
        private void dsbtnEdit_Click(object sender, EventArgs e)
        {
            string _dsName = string.Empty;
            TreeNode node = tvDs.SelectedNode;
            if (node == null) { return; }
            // Position and expansion are saved before RefreshConfig clears the tree; expansion is
            // restored by position, not by name.
            int index = node.Index;
            bool IsExpanded = node.IsExpanded;
            if (node != null && node.Level == 0) //数据源节点
            {
                _dsName = node.Text;
                using (frmDatabaseManager frmDatabaseM = new frmDatabaseManager(_dsName))
                {
                    try
                    {
                        DialogResult result = frmDatabaseM.ShowDialog();
                        if (result == DialogResult.OK)
                        {
                            RefreshDs(frmDatabaseM.returnDsName, false);
                            RefreshConfig();
                            Global.RefreshDsAndFields();
                            if (IsExpanded)
                            {
                                tvDs.Nodes[index].Expand();
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        MessageBox.Show(ex.Message);
                    }
                }
            }
        }
        /// <summary>
        /// 搜索数据源
        /// </summary>
        private void dsbtnSearch_Click(object sender, EventArgs e)
        {
            string _dsName = string.Empty;
            TreeNode node = tvDs.SelectedNode;
            // Running the query here only displays its result; the stored fields are not changed.
            if (node != null && node.Level == 0) //数据源节点，数据源名为唯一
            {
                _dsName = node.Text;
                RefreshDs(_dsName, true);
            }
        }
        /// <summary>
        /// 删除数据源
        /// </summary>
        private void dsBtnDelete_Click(object sender, EventArgs e)
        {
            // Confirmation is asked before the selection is checked, so answering Yes with no
            // source node selected does nothing.
            DialogResult result = MessageBox.Show(
                 "确定要删除此数据源吗？\r\n将从服务器端永久删除\r\n备注：此操作不可恢复",
                 "提示", MessageBoxButtons.YesNo,
                 MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                string _dsName = string.Empty;
                TreeNode node = tvDs.SelectedNode;
                if (node != null && node.Level == 0) //数据源节点
                {
                    _dsName = node.Text;
                    // The data source is removed only from the in-memory configuration.
                    Global.curConfig.DataSources.DataSourceS.Remove(_dsName);
                    RefreshConfig();
                    Global.RefreshDsAndFields();
                }
            }
        }
        /// <summary>
        /// 刷新数据源
        /// </summary>
        private void dsbtnRefrash_Click(object sender, EventArgs e)
        {
            // Re-reads the selected source's columns into its field list, then refreshes the tree
            // and the global views.
            string _dsName = string.Empty;
            TreeNode node = tvDs.SelectedNode;
            if (node != null && node.Level == 0) //数据源节点
            {
                _dsName = node.Text;
                RefreshDs(_dsName, false);
                RefreshConfig();
                Global.RefreshDsAndFields();
            }
        }
    }
}
