/*
 * A dialog that creates or edits one named data set in Document.Global.curConfig: its SQL text,
 * the source it runs against, and its parameter values. On load it fills the source list from
 * DataSource.Global.gDataSources and either proposes a free "db_N" name or reloads a saved entry.
 * Choosing a source opens a connection and lists its tables, views and procedures in the tree;
 * double-clicking a listed object adds its fields, and dragging a node drops its text into the SQL
 * editor. The parameter grid is rebuilt from placeholders found in the SQL, and OK writes the SQL,
 * source and grid rows back into the configuration. The query button substitutes grid values into
 * the SQL and shows the first result table.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using PelmevelDataProvider;
using System.Text.RegularExpressions;
using QuataRen.TemplateXml;
using QuataRen.DataSourceConfig;
using QuataRen.Designer;

namespace QuataRen.Designer
{
    public partial class frmDatabaseManager : Form
    {
        /// <summary>
        /// Set to the saved name only when OK succeeds; after Cancel it keeps the empty string from
        /// the constructor, so a caller can read it after ShowDialog.
        /// </summary>
        public string returnDsName;

        /// <summary>
        /// Null or empty means a new entry; otherwise it is the key of an existing entry in
        /// curConfig.DataSources.
        /// </summary>
        private string _dsName = string.Empty;

        public frmDatabaseManager(string dsName)
        {
            returnDsName = string.Empty;
            _dsName = dsName;
            InitializeComponent();
        }

        /// <summary>
        /// The three root nodes must be added in this order, because the other handlers address
        /// them by index: 0 tables, 1 views, 2 procedures.
        /// </summary>
        private void frmDatabaseManager_Load(object sender, EventArgs e)
        {
            TreeNode tablesNode = new TreeNode("表");
            TreeNode viewsNode = new TreeNode("视图");
            TreeNode proceduresNode = new TreeNode("存储过程");
            tvTables.Nodes.Add(tablesNode);
            tvTables.Nodes.Add(viewsNode);
            tvTables.Nodes.Add(proceduresNode);
            txtSql.Document.HighlightingStrategy = ICSharpCode.TextEditor.Document.HighlightingStrategyFactory.CreateHighlightingStrategy("SQL");

            lblTips.Text = "  引用表达式如：{@表达式} ，在运算中引用普通其他字段值时必须加字段名，如 {@字段名}；";

            // The list must be filled before cbList.Text is set below; on a drop-down list,
            // setting Text selects the matching item, which raises SelectedIndexChanged and fills
            // the tree for the saved source.
            LoadList();

            if (string.IsNullOrEmpty(_dsName)==true)
            {
                // The count seeds the search: with 3 entries it tries "4", and if "db_4" is taken
                // it tries "5", and so on.
                string id = GetDsId(Document.Global.curConfig.DataSources.DataSourceS.Count);

                txtDsName.Text = "db_" + id;
            }
            else
            {
                txtDsName.Text = _dsName;
                QuataRen.TemplateXml.DataSource dataSource = Document.Global.curConfig.DataSources.DataSourceS[_dsName];
                
                txtSql.Text = dataSource.Sql.Text;
                cbList.Text = dataSource.SourceName;
                // The hidden box keeps the name the entry was opened with; btnOK_Click treats
                // empty as "create" and a differing name as "rename".
                txtOldDsName.Text = _dsName;

                // Passing the saved parameters lets each grid row show its stored value instead of
                // an empty one.
                LoadPara(txtSql.Text, dataSource.Parameters);
            }
        }

        /// <summary>
        /// Recurses with a count one higher until IsExistsId reports the candidate free, so the
        /// result is the first unused number above iCount.
        /// </summary>
        private string GetDsId(int iCount)
        {
            string newStr = (iCount + 1).ToString();

            if (IsExistsId(iCount, newStr) == false)
            {
                return newStr;
            }

            return GetDsId(iCount + 1);
        }

        /// <summary>
        /// Linear scan comparing each entry's Name with "db_" plus the candidate; the first match
        /// stops the loop.
        /// </summary>
        private bool IsExistsId(int iCount, string newId)
        {
            bool bl=false;

            for (int i = 0; i < Document.Global.curConfig.DataSources.DataSourceS.Count; i++)
            {
                if (Document.Global.curConfig.DataSources.DataSourceS[i].Name == "db_" + newId)
                {
                    bl = true;
                    break;
                }
            }

            return bl;
        }

        /// <summary>
        /// Clears the grid and adds one row per distinct placeholder, in the order RegParas
        /// returned them. The name cell's Tag carries the dictionary's bool, which btnOK_Click
        /// later stores as IsGlobal.
        /// </summary>
        private void LoadPara(string strSql, Parameters pValues)
        {
            Dictionary<string, bool> dicRegPara = RegParas(strSql);
            List<string> pNames = new List<string>();
            gridParas.Rows.Clear();

            foreach (KeyValuePair<string, bool> item in dicRegPara)
            {
                if (pNames.Contains(item.Key) == false)
                {
                    pNames.Add(item.Key);

                    DataGridViewRow dgr = new DataGridViewRow();
                    DataGridViewCell nameCell = new DataGridViewTextBoxCell();
                    nameCell.Value = item.Key;
                    nameCell.Tag = item.Value;

                    string pValue=string.Empty;

                    if (pValues != null)
                    {
                        // When the lookup by name yields null, or no collection is passed, the
                        // value cell keeps the empty string.
                        Parameter p=pValues.ParameterS[item.Key];

                        if (p != null)
                        {
                            pValue = p.Text;
                        }
                    }

                    DataGridViewCell valueCell = new DataGridViewTextBoxCell();
                    valueCell.Value = pValue;
                    dgr.Cells.Add(nameCell);
                    dgr.Cells.Add(valueCell);
                    gridParas.Rows.Add(dgr);
                }
            }
        }

        /// <summary>
        /// Two passes collect keys in first-seen order: all matches of the first pattern, then all
        /// bracket matches. Every key is stored with false.
        /// </summary>
        private Dictionary<string, bool> RegParas(string text)
        {
            Dictionary<string, bool> dic = new Dictionary<string, bool>();
            // The lazy match stops at the first closing brace, so two placeholders on one line
            // stay separate. Both forms strip down to the same key, so "@{id}" and "[id]"
            // yield one parameter "id".
            Regex r = new Regex(@"\x40\x7B.*?\x7D");
            MatchCollection mc = r.Matches(text);
            string str = string.Empty;

            // Neither pattern contains a capture group, so Groups holds only the whole match and
            // the inner loop runs once per match.
            for (int i = 0; i < mc.Count; i++)
            {
                for (int k = 0; k < mc[i].Groups.Count; k++)
                {
                    str = mc[i].Groups[k].Value.Replace("@{", "").Replace("}", "");

                    if (dic.ContainsKey(str) == false)
                    {
                        dic.Add(str, false);
                    }
                }
            }

            // Matches an opening bracket, one or more characters that are not brackets, and a
            // closing bracket; "a=[x] and b=[y]" yields "x" and "y". Any bracketed text in the
            // SQL, including a bracketed identifier, becomes a key.
            r = new Regex(@"\[[^\[\]]+\]");
            mc = r.Matches(text);

            for (int i = 0; i < mc.Count; i++)
            {
                for (int k = 0; k < mc[i].Groups.Count; k++)
                {
                    str = mc[i].Groups[k].Value.Replace("[", "").Replace("]", "");

                    if (dic.ContainsKey(str) == false)
                    {
                        dic.Add(str, false);
                    }
                }
            }

            return dic;
        }

        /// <summary>
        /// The leading empty item stands for "no source"; btnOK_Click rejects it, and the other
        /// handlers find no source under it and do nothing.
        /// </summary>
        private void LoadList()
        {
            cbList.Items.Add("");

            QuataRen.DataSourceConfig.DataSources ds = DataSource.Global.gDataSources;
            foreach (QuataRen.DataSourceConfig.DataSource d in ds.DataSourceS)
            {
                cbList.Items.Add(d.DataSourceName);
            }
        }

        /// <summary>
        /// Leaves returnDsName empty and nothing in the configuration changed.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Looks up saved values under the name currently typed, not the original one; if nothing
        /// is stored under it, the grid is rebuilt with empty values. Any values typed into the
        /// grid are discarded, since LoadPara clears it.
        /// </summary>
        private void toolMenuRefresh_Click(object sender, EventArgs e)
        {
            QuataRen.TemplateXml.DataSource d = Document.Global.curConfig.DataSources.DataSourceS[txtDsName.Text];
            if (d != null)
            {
                LoadPara(txtSql.Text, d.Parameters);
            }
            else
            {
                LoadPara(txtSql.Text, null);
            }
        }

        /// <summary>
        /// Validates the source and name, then either adds a new entry, renames the original one,
        /// or reuses the entry stored under the unchanged name, and finally overwrites its SQL,
        /// source and parameters.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            if (cbList.Text == "")
            {
                MessageBox.Show("数据源未设置", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (txtDsName.Text == "")
            {
                MessageBox.Show("数据源节点名称为空","提示",MessageBoxButtons.OK,MessageBoxIcon.Error);
                return;
            }

            // The row count is taken before any change; the grid does not allow users to add rows,
            // so it equals the number of placeholders last loaded.
            int pLength = gridParas.Rows.Count;
            QuataRen.TemplateXml.DataSource ds = Document.Global.curConfig.DataSources.DataSourceS[txtDsName.Text];

            // New entry: a name already present is rejected; otherwise a fresh entry is created
            // and added before its fields are filled below.
            if (txtOldDsName.Text == "")
            {
                if (ds != null)
                {
                    MessageBox.Show("数据源【" + txtDsName.Text + "】已存在，请修改数据源名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return; 
                }
                else
                {
                    ds = new QuataRen.TemplateXml.DataSource();
                    ds.Name = txtDsName.Text;
                    Document.Global.curConfig.DataSources.DataSourceS.Add(ds);
                }
            }
            else if (txtOldDsName.Text != txtDsName.Text)
            {
                // Rename: the new name must not collide with another entry; the original entry is
                // then looked up and renamed in place, keeping its position in the collection.
                if (ds != null)
                {
                    MessageBox.Show("数据源【" + txtDsName.Text + "】已存在，请修改数据源名称。", "提示", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }

                ds = Document.Global.curConfig.DataSources.DataSourceS[txtOldDsName.Text];
                if (ds != null)
                {
                    ds.Name = txtDsName.Text;
                }
            }

            if (ds != null)
            {
                Parameters paras = ds.Parameters;

                ds.Sql.Text = txtSql.Text;
                ds.SourceName = cbList.Text;
                // Parameters are replaced wholesale, so parameters no longer present in the grid
                // are dropped from the entry.
                paras.ParameterS.Clear();

                for (int i = 0; i < pLength; i++)
                {
                    Parameter p = new Parameter();
                    p.Name = gridParas.Rows[i].Cells[0].Value.ToString();
                    p.Text = gridParas.Rows[i].Cells[1].Value.ToString();
                    // The Tag comes from RegParas via LoadPara, which only ever stores false.
                    p.IsGlobal = Convert.ToBoolean(gridParas.Rows[i].Cells[0].Tag);

                    paras.ParameterS.Add(p);
                }
            }

            // Set before Close so the value is ready when ShowDialog returns to the caller.
            returnDsName = txtDsName.Text;
            DialogResult = DialogResult.OK;

            Close();
        }

        /// <summary>
        /// Runs the SQL against the chosen source for a preview only; nothing is saved. With no
        /// source chosen, the lookup finds nothing and the method returns silently.
        /// </summary>
        private void toolMenuSelect_Click(object sender, EventArgs e)
        {
            if (txtSql.Text.Trim() == "")
            {
                MessageBox.Show("请输入要查询的SQL语句！", "提示",  MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            // Turning @{name} into {name} first means ReplaceRef's @{ pass finds nothing here, so
            // only [name] placeholders get grid values in the preview. Example: a row id = 5
            // turns "where id=[id]" into "where id=5", while "@{id}" reaches the query as "{id}".
            string strSql = ReplaceRef(txtSql.Text.Replace("@{", "{"));
            QuataRen.DataSourceConfig.DataSource ds = DataSource.Global.gDataSources.DataSourceS[cbList.Text];

            if (ds != null)
            {
                //数据源
                PelmevelDataSource xDataSource = DataSourceFactory.CreateInstance(ds.ConnectionString.Text, ds.DataSourceType);

                try
                {
                    // Every failure from open to fill is shown as a message, and the finally block
                    // closes the connection whether or not the query succeeded.
                    xDataSource.Open();

                    DataSet xDataSet = new DataSet();

                    xDataSource.FillDataset(strSql, xDataSet);

                    // A statement that returns no result set opens no window.
                    if (xDataSet.Tables.Count > 0)
                    {
                        DataTable xTable = xDataSet.Tables[0];

                        DataSource.frmSqlSearch fSql = new DataSource.frmSqlSearch(xTable);
                        fSql.ShowDialog();
                    }
                }
                catch (Exception ex)
                {
                    MessageBox.Show(ex.Message);
                }
                finally
                {
                    xDataSource.Close();
                }
            }
        }

        /// <summary>
        /// Replaces each grid row's bracket placeholder, then its @{ form, with the row's value. A
        /// null value removes the placeholder: a row "d" with a null value turns "x=[d]" into "x=".
        /// Rows built by LoadPara hold an empty string, which gives the same result.
        /// </summary>
        private string ReplaceRef(string str)
        {
            int length = gridParas.Rows.Count;
            for (int i = 0; i < length; i++)
            {
                object value = gridParas.Rows[i].Cells[1].Value;
                if (value != null)
                {
                    str = str.Replace("[" + gridParas.Rows[i].Cells[0].Value.ToString() + "]", value.ToString());
                }
                else
                {
                    str = str.Replace("[" + gridParas.Rows[i].Cells[0].Value.ToString() + "]", "");
                }
            }

            for (int i = 0; i < length; i++)
            {
                object value = gridParas.Rows[i].Cells[1].Value;
                if (value != null)
                {
                    str = str.Replace("@{" + gridParas.Rows[i].Cells[0].Value.ToString() + "}", value.ToString());
                }
                else
                {
                    str = str.Replace("@{" + gridParas.Rows[i].Cells[0].Value.ToString() + "}", "");
                }
            }

            return str;
        }

        /// <summary>
        /// Clears the three root nodes' children and relists objects for the newly chosen source;
        /// an empty or unknown selection leaves the tree empty.
        /// </summary>
        private void cbList_SelectedIndexChanged(object sender, EventArgs e)
        {
            tvTables.Nodes[0].Nodes.Clear();
            tvTables.Nodes[1].Nodes.Clear();
            tvTables.Nodes[2].Nodes.Clear();

            QuataRen.DataSourceConfig.DataSource ds = DataSource.Global.gDataSources.DataSourceS[cbList.Text];

            if (ds != null)
            {
                //数据源
                PelmevelDataSource xDataSource = DataSourceFactory.CreateInstance(ds.ConnectionString.Text, ds.DataSourceType);

                try
                {
                    xDataSource.Open();

                    DataTable xTable = new DataTable();

                    // Both "access" and "sqlite" are listed through the sqlite_master queries
                    // below rather than through GetSchema.
                    if (ds.DataSourceType.ToLower() == "access" || ds.DataSourceType.ToLower() == "sqlite")
                    {
                        xTable = GetTables(xDataSource);
                        for (int i = 0; i < xTable.Rows.Count; i++)
                        {
                            tvTables.Nodes[0].Nodes.Add(xTable.Rows[i]["TABLE_NAME"].ToString());
                        }

                        xTable = GetViews(xDataSource);
                        for (int i = 0; i < xTable.Rows.Count; i++)
                        {
                            tvTables.Nodes[1].Nodes.Add(xTable.Rows[i]["TABLE_NAME"].ToString());
                        }

                        xTable = GetProcedures(xDataSource);
                        for (int i = 0; i < xTable.Rows.Count; i++)
                        {
                            tvTables.Nodes[2].Nodes.Add(xTable.Rows[i]["name"].ToString());
                        }
                    }
                    else
                    {
                        // Rows named "sysdiagrams" are skipped; other rows go under tables or
                        // views according to whether their TableType equals the source's
                        // TableType() or ViewType() string, and rows matching neither are left
                        // out.
                        xTable = xDataSource.GetSchema("Tables");
                        for (int i = 0; i < xTable.Rows.Count; i++)
                        {
                            if (xTable.Rows[i]["TableName"].ToString() != "sysdiagrams")
                            {
                                if (xTable.Rows[i]["TableType"].ToString() == xDataSource.TableType())
                                {
                                    tvTables.Nodes[0].Nodes.Add(xTable.Rows[i]["TableName"].ToString());
                                }
                                else if (xTable.Rows[i]["TableType"].ToString() == xDataSource.ViewType())
                                {
                                    tvTables.Nodes[1].Nodes.Add(xTable.Rows[i]["TableName"].ToString());
                                }
                            }
                        }

                        if (ds.DataSourceType.ToLower() == "mssql")
                        {
                            // For "mssql" the Views schema is appended as well, so a view can
                            // appear twice if the Tables schema already listed it.
                            xTable = xDataSource.GetSchema("Views");
                            for (int i = 0; i < xTable.Rows.Count; i++)
                            {
                                tvTables.Nodes[1].Nodes.Add(xTable.Rows[i]["TABLE_NAME"].ToString());
                            }
                        }

                        if (ds.DataSourceType.ToLower() == "mssql"
                            || ds.DataSourceType.ToLower() == "oracle"
                            || ds.DataSourceType.ToLower() == "mysql"
                            || ds.DataSourceType.ToLower() == "db2"
                            )
                        {
                            xTable = xDataSource.GetSchema("Procedures");
                            for (int i = 0; i < xTable.Rows.Count; i++)
                            {
                                // The column holding the procedure name differs by source, so the
                                // source's ProcedureType() supplies the column name.
                                tvTables.Nodes[2].Nodes.Add(xTable.Rows[i][xDataSource.ProcedureType()].ToString());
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
                    xDataSource.Close();
                }
            }
        }

        /// <summary>
        /// Aliasing name as TABLE_NAME lets the caller read these rows with the same column name as
        /// the view query.
        /// </summary>
        private DataTable GetTables(PelmevelDataSource xDataSource)
        {
            string strSql = "SELECT name as \"TABLE_NAME\" FROM [sqlite_master] where type='table';";

            DataSet ds = new DataSet();
            xDataSource.FillDataset(strSql, ds);

            return ds.Tables[0];
        }

        private DataTable GetViews(PelmevelDataSource xDataSource)
        {
            string strSql = "SELECT name as \"TABLE_NAME\" FROM [sqlite_master] where type='view';";

            DataSet ds = new DataSet();
            xDataSource.FillDataset(strSql, ds);

            return ds.Tables[0];
        }

        private DataTable GetProcedures(PelmevelDataSource xDataSource)
        {
            string strSql = "PRAGMA database_list;";

            DataSet ds = new DataSet();
            xDataSource.FillDataset(strSql, ds);

            return ds.Tables[0];
        }

        /// <summary>
        /// Only text drags are accepted; for other data the effect stays None and the drop is
        /// refused.
        /// </summary>
        private void txtSql_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.Text))
            {
                e.Effect = DragDropEffects.Move;
            }
        }

        private void txtSql_DragDrop(object sender, DragEventArgs e)
        {
            // The dropped text is appended to the end of the SQL, not inserted at the pointer.
            txtSql.Text += e.Data.GetData(DataFormats.Text).ToString();
        }

        /// <summary>
        /// Drags the selected node's text; tvTables_MouseDown has already selected the child node
        /// under the pointer, so that node is the one dragged.
        /// </summary>
        private void tvTables_ItemDrag(object sender, ItemDragEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (tvTables.SelectedNode != null)
                {
                    DoDragDrop(tvTables.SelectedNode.Text, DragDropEffects.Move);
                }
            }
        }

        /// <summary>
        /// Root nodes (no parent) are not selected here, so pressing on a root leaves the earlier
        /// selection in place.
        /// </summary>
        private void tvTables_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                Point ClickPoint = new Point(e.X, e.Y);
                TreeNode CurrentNode = tvTables.GetNodeAt(ClickPoint);
                if ((CurrentNode != null) && (CurrentNode.Parent != null))
                {
                    tvTables.SelectedNode = CurrentNode;
                }
            }
        }

        /// <summary>
        /// Only level-1 nodes (listed objects) react; their children are cleared first, so repeated
        /// double-clicks reload fields instead of duplicating them. Field nodes at level 2 are
        /// ignored.
        /// </summary>
        private void tvTables_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                if (e.Node.Level == 1)
                {
                    e.Node.Nodes.Clear();
                    QuataRen.DataSourceConfig.DataSource ds = DataSource.Global.gDataSources.DataSourceS[cbList.Text];

                    if (ds != null)
                    {
                        //数据源
                        PelmevelDataSource xDataSource = DataSourceFactory.CreateInstance(ds.ConnectionString.Text, ds.DataSourceType);

                        try
                        {
                            xDataSource.Open();

                            string[] fields = xDataSource.GetTableFieldS(e.Node.Text);

                            for (int i = 0; i < fields.Length; i++)
                            {
                                e.Node.Nodes.Add(fields[i]);
                            }
                            // The node is expanded only when the source returned at least one
                            // field.
                            if (fields.Length > 0)
                            {
                                e.Node.Expand();
                            }
                        }
                        catch (Exception ex)
                        {
                            MessageBox.Show(ex.Message);
                        }
                        finally
                        {
                            xDataSource.Close();
                        }
                    }
                }
            }
        }
    }
}
