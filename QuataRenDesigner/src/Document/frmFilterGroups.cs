/*
 * Edits the filter groups in Global.curConfig through a dialog. The left side lists the groups,
 * and the right side shows the selected group's filters as tree nodes, with controls to build,
 * change, delete and bracket them. The read-only txtGroupName holds the current group's name, and
 * every filter handler finds its group through it. Each node's ToolTipText holds the filter's
 * position in FilterS, so BindTree must rerun after any change to the list. Renaming a group also
 * updates the bookmarks and global values that store its name, and no step reverts an edit when
 * the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuataRen.TemplateXml;
using QuataRen.Engine;
using QuataRen.Designer;

namespace QuataRen.Designer.Document
{
    using DataSource = QuataRen.TemplateXml.DataSource;
    /// <summary>
    /// Dialog that edits Global.curConfig.FilterGroups directly. Each group shows as a name in
    /// lbGroup, and its filters show as top-level nodes in tree.
    /// </summary>
    public class frmFilterGroups : Form
    {
        /// <summary>
        /// Inline editor placed over a lbGroup item on double-click to rename the group. It is
        /// created in code, so its events are wired in frmFilterGroups_Load.
        /// </summary>
        private TextBox txtEdit = new TextBox();

        private void txtEdit_KeyDown(object sender, KeyEventArgs e)
        {
            // The trimmed text is read on every key, but only Return and Escape act on it; any
            // other key just edits the box as usual.
            string strNew = txtEdit.Text.Trim();
           
            // Return only commits a non-empty name. Escape puts the old name back before hiding
            // the editor, so the Leave that hiding raises renames nothing.
            if (strNew.Trim().Length > 0&&e.KeyCode==Keys.Return )
            {
                // On success UpdateGroupName hides the editor. On a duplicate name it shows a
                // message and returns without hiding it, so the user can correct the text.
                UpdateGroupName();
               
            }

            if (e.KeyCode == Keys.Escape)
            {
                txtEdit.Text = lbGroup.Text;
                txtEdit.Visible = false;
                return;
            }
           
        }

        /// <summary>
        /// 修改组名称
        /// </summary>
        private void UpdateGroupName()
        {
            // Renames the selected group and keeps bookmarks pointing at it. An empty name just
            // closes the editor, leaving the old name.
            string strNew = txtEdit.Text.Trim();//新名称
            // Trimming first means a name made only of spaces is handled like an empty one.
            if (strNew.Length == 0)
            {
                txtEdit.Visible = false;
                return;
            }
            // The editor was opened over the selected item, so SelectedIndex identifies the group
            // being renamed.
            int iIndex = lbGroup.SelectedIndex;
            string str = lbGroup.Items[iIndex].ToString();
           
            // The item being renamed is skipped, so saving an unchanged name is not reported as a
            // duplicate.
            for (int i = 0; i < lbGroup.Items.Count; i++)
            {
                if (i == iIndex) continue;
                // String equality here is exact and case-sensitive, so "A" and "a" count as
                // different group names.
                if (lbGroup.Items[i].ToString() == strNew)
                {
                    MessageBox.Show("组名称已存在!");
                    return;
                }
            }

            // FilterGroupS is looked up by the old name, so the list text must still hold the old
            // name at this point.
            if (str != strNew)
            {
                // Only the FilterGroup object's Name changes; its filters stay where they are.
                Global.curConfig.FilterGroups.FilterGroupS[str].Name = strNew;
            }

            // Bookmarks (their data source, computing cell and chart series) and global values
            // store the group by name, so every one that used the old name must follow the rename.
            foreach (TemplateXml.Bookmark item in Global.curConfig.Bookmarks.BookmarkS)
            {
                if (item.BookmarkDatasource.FilterGroupName == str)
                {
                    item.BookmarkDatasource.FilterGroupName = strNew;
                }
                if (item.BookmarkComputing.ComputingDataSource.FilterGroupName == str)
                {
                    item.BookmarkComputing.ComputingDataSource.FilterGroupName = strNew;
                }
                // Each chart data entry stores its own group name, so one bookmark can refer to
                // the group several times.
                foreach (DataDs ds in item.BookmarkChart.DataList.DataDsS)
                {
                    if (ds.FilterGroupName == str)
                    {
                        ds.FilterGroupName = strNew;
                    }
                }
            }
            // Global values keep their group in the same BookmarkDatasource shape that bookmarks
            // use.
            foreach (GlobalValue item in Global.curConfig.GlobalValues.GlobalValueS)
            {
                if (item.BookmarkDatasource.FilterGroupName == str)
                {
                    item.BookmarkDatasource.FilterGroupName = strNew;
                }
            }

          
                // The list is updated last because the lookup and the bookmark match above both
                // rely on the old text.
                lbGroup.Items[lbGroup.SelectedIndex] = strNew;

            txtEdit.Visible = false;
        }

        /// <summary>
        /// Only builds the controls. The configuration is first read in frmFilterGroups_Load, so
        /// Global.curConfig must be set before the form is shown.
        /// </summary>
        public frmFilterGroups()
        {
            InitializeComponent();
        }

        private void frmFilterGroups_Load(object sender, EventArgs e)
        {
            // The hint is needed because the toolbar offers only add and delete, and
            // double-clicking is the only way to start a rename.
            lblTips.Text = "双击编辑组名称";
            // txtEdit is not placed on the form here; lbGroup_DoubleClick parents it to lbGroup
            // each time an edit starts.
            txtEdit.KeyDown += new KeyEventHandler(txtEdit_KeyDown);
            txtEdit.Leave += new EventHandler(txtEdit_Leave);

            // Replaces the designer's item height of 12 so the 18-pixel inline editor fits over an
            // item.
            lbGroup.ItemHeight = 20;
            // Fills the group list and, through the first selection, the tree. The combo boxes are
            // still empty at this point, which is fine because BindTree reads only the
            // configuration.
            InitItemFilters();

            // txtValue and btnRefGet share the spot where panelData sits (top 55, left 370).
            // LoadCtrl shows only one of them at a time.
            txtValue.Top = 55;
            txtValue.Left = 370;

            btnRefGet.Top = 55;
            // btnRefGet sits 5 pixels to the right of txtValue. With the designer width of 224, it
            // lands at left 370 + 224 + 5 = 599.
            btnRefGet.Left = 370 + txtValue.Width + 5;

            // The bindings set SelectedIndex, which fires the SelectedIndexChanged handlers. Those
            // fill the field lists and choose the visible value controls.
            BindFields();
            // BindOpears and BindValueType each end with SelectedIndex = 0, so a new filter
            // defaults to ">" and the first value type.
            BindOpears();
            BindValueType();
        }

        void txtEdit_Leave(object sender, EventArgs e)
        {
            // Losing focus commits the edit. This also runs after Escape hides the box, if hiding
            // moves focus away; Escape has put the old name back by then.
            txtEdit.Visible = false;
            // The editor is already hidden, so hiding it again inside UpdateGroupName changes
            // nothing. On a duplicate name the editor stays hidden and the list keeps the old
            // name.
            UpdateGroupName();

        }

        private void InitItemFilters()
        {
            // Group names are listed in the order FilterGroupS enumerates them.
            FilterGroupCollection groups = Global.curConfig.FilterGroups.FilterGroupS;
            foreach (FilterGroup item in groups)
            {
                lbGroup.Items.Add(item.Name);
            }
            // Selecting the first group fires lbGroup_SelectedIndexChanged, which fills
            // txtGroupName and the tree.
            if (lbGroup.Items.Count > 0)
            {
                lbGroup.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 绑定数据
        /// </summary>
        private void BindFields()
        {
            // Both combos list every data source by name. cbSourceDs picks the source being
            // filtered, and cbDs picks the target of a 数据源 comparison.
            foreach (DataSource item in Global.curConfig.DataSources.DataSourceS)
            {
                cbSourceDs.Items.Add(item.Name);
                cbDs.Items.Add(item.Name);
            }
            // With no data sources both combos stay empty, so a new filter gets an empty
            // SourceName and a 数据源 comparison is rejected in GetNewOrEditItem.
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                cbSourceDs.SelectedIndex = 0;
                cbDs.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 绑定运算符
        /// </summary>
        private void BindOpears()
        {
            // These strings are stored verbatim in Filter.Comparison, and tree_NodeMouseClick
            // restores them through Text, so a stored operator must match one of these entries
            // exactly to be selected again.
            cbComparison.Items.Add(">");
            cbComparison.Items.Add(">=");
            cbComparison.Items.Add("<");
            cbComparison.Items.Add("<=");
            cbComparison.Items.Add("<>");
            cbComparison.Items.Add("=");
            cbComparison.Items.Add("like");
            cbComparison.SelectedIndex = 0;
        }

        /// <summary>
        /// 绑定值类型
        /// </summary>
        private void BindValueType()
        {
            // Items are added in GetValues order with the numeric value stored as text.
            // tree_NodeMouseClick picks an item by value minus one, so the enum values must start
            // at 1 and have no gaps in this order.
            List<string> nameList = System.Enum.GetNames(typeof(ComparisonObjectValueType)).ToList<string>();
            var valuelist = System.Enum.GetValues(typeof(ComparisonObjectValueType));
            int iLength = nameList.Count; 
            // Example: if the enum values are 1 to 4, items 0 to 3 hold Value "1" to "4", and a
            // filter of value 3 is reselected at index 2.
            foreach (int val in valuelist)
            {
                ObjectItem obj = new ObjectItem();
                obj.Text = System.Enum.GetName(typeof(ComparisonObjectValueType), val);
                obj.Value = val.ToString();
                cbObjectType.Items.Add(obj);
            }
            // ObjectItem.Text is what the list shows. The handlers read Value by casting
            // SelectedItem, not through SelectedValue.
            cbObjectType.DisplayMember = "Text";
            cbObjectType.ValueMember = "Value";
            // Selecting index 0 fires cbObjectType_SelectedIndexChanged, which calls LoadCtrl so
            // the first type's value controls are shown.
            cbObjectType.SelectedIndex = 0;
        }

        private void LoadCtrl(string strValueType)
        {
            // Hides every value control first, then shows only the ones this comparison type uses.
            // 参数 also shows the parameter picker button.
            ComparisonObjectValueType model =  (ComparisonObjectValueType)Convert.ToInt16(strValueType);

            txtValue.Visible = false;
            panelData.Visible = false;
            btnRefGet.Visible = false;
            // A type with no case below leaves all three value controls hidden.
            switch (model)
            {
                case ComparisonObjectValueType.字符:
                case ComparisonObjectValueType.参数:
                case ComparisonObjectValueType.书签:
                    txtValue.Visible = true;
                    break;
                case ComparisonObjectValueType.数据源:
                    panelData.Visible = true;
                    break;
            }
            if (model== ComparisonObjectValueType.参数)
            {
                btnRefGet.Visible = true;
            }
        }

        private void cbObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The cast holds because BindValueType adds only ObjectItem instances to this combo.
            ObjectItem item = (ObjectItem)cbObjectType.SelectedItem;
            LoadCtrl(item.Value);

        }

        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            
            // The data source is looked up by its displayed name. If nothing is found, the old
            // target field list is kept.
            DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (ds != null)
            {
                // Clearing and refilling also resets the target field selection to the first
                // field, or to none if the source has no fields.
                cbTargetFields.Items.Clear();
                foreach (Field item in ds.Fields.FieldS)
                {
                    cbTargetFields.Items.Add(item.Text);
                }
                if (ds.Fields.FieldS.Count > 0)
                {
                    cbTargetFields.SelectedIndex = 0;
                }
            }

        }

        /// <summary>
        /// 绑定树
        /// </summary>
        private void BindTree()
        {
            // Rebuilds the whole tree from the group named in txtGroupName. Each node's
            // ToolTipText holds the filter's index in FilterS. Edit, delete and bracket handlers
            // use that index, so the tree must be rebuilt after every change to FilterS.
            tree.Nodes.Clear();
            string sN = string.Empty;
            // The group is chosen by txtGroupName, which after menuAdd_Click can differ from the
            // item highlighted in lbGroup.
            string sC = txtGroupName.Text;
            int i = 0;
            // If the lookup yields null, for example for the empty name when no groups exist, the
            // tree stays empty.
            FilterGroup group = Global.curConfig.FilterGroups.FilterGroupS[sC];
            if (group != null)
            {
                foreach (Filter item in group.FilterS)
                {
                    sN = string.Empty;
                    TreeNode node = new TreeNode();
                    // The and/or of the first filter is not shown, because it has nothing before
                    // it to join to.
                    if (i > 0)
                    {
                        sN += item.LogicSymbol;
                    }

                    sN += item.BeforeSign;
                    // Example display: "and( ds.f > 'x)", built as logic, before-sign,
                    // source.field, operator, value, after-sign.
                    sN = sN + " " + item.SourceName + "." + item.FieldName;
                    sN += " " + item.Comparison;
                    switch ((ComparisonObjectValueType)item.ComparisonObjectType)
                    {
                        case ComparisonObjectValueType.书签:
                            sN += " " + item.FilterBookmark.Text + "";
                            break;
                        case ComparisonObjectValueType.参数:
                            sN += item.FilterParameter.Text;
                            break;
                        case ComparisonObjectValueType.字符:
                            sN += " '" + item.FilterText.Text;
                            break;
                        case ComparisonObjectValueType.数据源:
                            sN += " " + item.FilterDatasource.SourceName + "." + item.FilterDatasource.FieldName;
                            break;
                    }
                    sN += item.AfterSign;
                    node.Tag = "filter";
                    node.ToolTipText = i.ToString();
                    node.Text = sN;
                    tree.Nodes.Add(node);
                    i++;
                }
            }
        }
        private void btnAdd_Click(object sender, EventArgs e)
        {
            // Validation runs before the group is checked, so a null result means a message was
            // already shown.
            Filter model = GetNewOrEditItem(null);
         
            if (model != null)
            {
                // txtGroupName, not the list selection, decides which group receives the new
                // filter.
                string sGroupName = txtGroupName.Text;
                // If the name is not listed, for example when there are no groups, the filter is
                // not stored anywhere and the tree just redraws.
                if (IsInList(sGroupName))
                {
                    FilterGroup group = Global.curConfig.FilterGroups.FilterGroupS[sGroupName];
                    // The first filter of a non-empty group sets the source for the group; an
                    // empty group accepts any source.
                    if (group.FilterS.Count > 0)
                    {
                        // All filters in one group must use the same source data source as the
                        // first filter.
                        if (group.FilterS[0].SourceName != model.SourceName)
                        {
                            MessageBox.Show("选择的对象应与组内第一个对象属于同一数据源");
                            return;
                        }
                    }
                    group.FilterS.Add(model);
                }
               
                BindTree();
            }

        }

        /// <summary>
        /// 检查组名称在列表里是否已存在
        /// </summary>
        /// <param name="sN"></param>
        /// <returns></returns>
        private bool IsInList(string sN)
        {
            // Compares against the displayed group names, not against the configuration.
            bool isIn = false;
            // The loop casts each item to string, which holds because only names are ever added to
            // lbGroup.
            foreach (string item in lbGroup.Items)
            {
                if (item == sN)
                {
                    isIn = true;
                    break;
                }
            }

            return isIn;
        }

        /// <summary>
        /// 获取过滤器,如果非新增返回修改
        /// </summary>
        /// <returns></returns>
        private Filter GetNewOrEditItem(Filter Item)
        {
            // With null, a new Filter is built. Otherwise the passed filter is changed in place,
            // so editing updates the stored filter directly. Validation returns null before
            // anything is assigned.
            if (Item == null)
            {
                Item = new Filter();
            }

            // The value type comes from the selected ObjectItem and is parsed as a 16-bit number
            // here and again when it is stored below.
            ObjectItem obj = (ObjectItem)cbObjectType.SelectedItem;

            ComparisonObjectValueType type = (ComparisonObjectValueType)Convert.ToInt16(obj.Value);
            switch (type)
            {
                case ComparisonObjectValueType.参数:
                case ComparisonObjectValueType.书签:
                case ComparisonObjectValueType.字符:
                    // A value of only whitespace is rejected, but when a value passes, the
                    // untrimmed text is what gets stored.
                    if (txtValue.Text.Trim() == "")
                    {
                        MessageBox.Show("比较目标类型为" + type.ToString()+ "，选项内容不能为空");
                        return null;
                    }
                break;
            }
            

            if (type == ComparisonObjectValueType.数据源)
            {
                if (cbDs.Text == "" || cbTargetFields.Text == "")
                {
                    MessageBox.Show("比较目标类型为数据源，选项内容不能为空");
                    return null;
                }
            }

            // Only the target member for the chosen type is written. When an existing filter
            // changes type, its other target members keep their old values.
            switch (type)
            {
                case ComparisonObjectValueType.参数:
                    Item.FilterParameter.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.书签:
                    Item.FilterBookmark.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.字符:
                    Item.FilterText.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.数据源:
                    Item.FilterDatasource.SourceName = cbDs.Text;
                    Item.FilterDatasource.FieldName = cbTargetFields.Text;
                    break;
            }

            // rbAnd and rbOr form a radio pair, so anything other than and is saved as or.
            if (rbAnd.Checked)
            {
                Item.LogicSymbol = "and";
            }
            else
            {
                Item.LogicSymbol = "or";
            }
            // Source, field and operator are copied from the combos without checks, so empty text
            // is stored as it is.
            Item.SourceName=cbSourceDs.Text;
            Item.FieldName=cbFields.Text;
            Item.Comparison=cbComparison.Text;
            Item.ComparisonObjectType = (TemplateXml.ComparisonObjectValueType)Convert.ToInt16(obj.Value);
            return Item;
        }

        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            if (e.Node != null)
            {
                // BindTree gives every node the Tag "filter", so this test passes for every node
                // it built.
                if (e.Node.Tag.ToString() == "filter")
                {
                    // ToolTipText is the filter index written by BindTree.
                    int iIndex = Convert.ToInt16(e.Node.ToolTipText);
                    Filter modelFilter = Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text].FilterS[iIndex];
                    ComparisonObjectValueType modelFilterChildType = (ComparisonObjectValueType)modelFilter.ComparisonObjectType;
                    // When the text names a different source, setting it fires
                    // cbSourceDs_SelectedIndexChanged, which refills cbFields and selects its
                    // first field. cbFields is set after it so the stored field wins.
                    cbSourceDs.Text = modelFilter.SourceName;
                    cbFields.Text = modelFilter.FieldName;
                    cbComparison.Text = modelFilter.Comparison;
                    // Assumes enum value n sits at combo index n-1, as laid out by BindValueType.
                    // Setting it fires LoadCtrl to show the matching value controls.
                    cbObjectType.SelectedIndex =Convert.ToInt16(modelFilterChildType)-1;
                    switch (modelFilterChildType)
                    {
                        case ComparisonObjectValueType.字符:
                            txtValue.Text = modelFilter.FilterText.Text;
                            break;
                        case ComparisonObjectValueType.书签:
                            txtValue.Text = modelFilter.FilterBookmark.Text;
                            break;
                        case ComparisonObjectValueType.参数:
                            txtValue.Text = modelFilter.FilterParameter.Text;
                            break;
                        case ComparisonObjectValueType.数据源:
                            // As with the source combo, cbDs is set first because its change
                            // handler refills cbTargetFields, which is set next.
                            cbDs.Text = modelFilter.FilterDatasource.SourceName;
                            cbTargetFields.Text = modelFilter.FilterDatasource.FieldName;
                            break;
                    }
                }
            }
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {

            // Only the selected node is edited; the checkboxes play no part here.
            if (tree.SelectedNode != null)
            {
                // Reuses the index stored by BindTree. GetNewOrEditItem overwrites that filter
                // with the current control values.
                int iIndex = Convert.ToInt16(tree.SelectedNode.ToolTipText);
                Filter model = Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text].FilterS[iIndex];
                // As in btnAdd_Click, every filter of a group uses the same source data source.
                FilterCollection others = Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text].FilterS;
                // The new source is compared with another filter in the group. Example: with three
                // filters, editing index 2 compares against FilterS[0], while editing index 0
                // compares against FilterS[1], since index 0 would otherwise be compared with
                // itself.
                if (others.Count > 1 && others[iIndex == 0 ? 1 : 0].SourceName != cbSourceDs.Text)
                {
                    MessageBox.Show("选择的对象应与组内第一个对象属于同一数据源");
                    return;
                }
                // The return value is not needed. If validation fails, the method returns null
                // before assigning anything, so the stored filter is left as it was.
                GetNewOrEditItem(model);
                BindTree();
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tree.SelectedNode != null)
            {
                // The index comes from the selected node, so it matches FilterS only while the
                // tree is from the latest BindTree.
                int iIndex = Convert.ToInt16(tree.SelectedNode.ToolTipText);
                // Removing shifts later indexes, so the tree is rebuilt straight away to renumber
                // ToolTipText.
                Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text].FilterS.RemoveAt(iIndex);
                BindTree();
            }
        }

        /// <summary>
        /// Nothing is rolled back on close; every edit made in the dialog has already been written
        /// to Global.curConfig.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The caller sees OK, but the configuration holds the same edits whether the dialog
            // ends this way or not.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void cbSourceDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs on every source change, including the first selection that BindFields makes
            // during load.
            DataSource ds = Global.curConfig.DataSources.DataSourceS[cbSourceDs.Text];
            if (ds != null)
            {
                cbFields.Items.Clear();
                foreach (Field item in ds.Fields.FieldS)
                {
                    cbFields.Items.Add(item.Text);
                }
                if (ds.Fields.FieldS.Count > 0)
                {
                    cbFields.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 添加组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void menuAdd_Click(object sender, EventArgs e)
        {
            // Example: with 3 groups, "过滤组4" is tried first. If that name exists, "过滤组5" is tried
            // next, and so on.
            string keyName = "过滤组" + (GetGroupId(lbGroup.Items.Count));
            // txtGroupName is set directly and lbGroup's selection does not move, so the next
            // added filter goes into the new group while the list still highlights the previous
            // one.
            this.txtGroupName.Text =keyName;
            FilterGroup group = new FilterGroup();
            group.Name = keyName;
            lbGroup.Items.Add(keyName);
            Global.curConfig.FilterGroups.FilterGroupS.Add(group);
            // The new group has no filters, so the tree is cleared rather than rebuilt.
            tree.Nodes.Clear();
        }

        /// <summary>
        /// Recursively moves to the next number until IsExistsId finds no group with that name.
        /// </summary>
        private string GetGroupId(int iCount)
        {
            // Example: with groups 过滤组1, 过滤组2 and 过滤组4, a call with 3 tries "4". IsExistsId scans
            // three groups and finds 过滤组4, so the call moves on with 4 and tries "5". That scan
            // covers min(4, 3) = 3 groups, finds no match and returns "5".
            string strNewId = (iCount + 1).ToString();
            if (IsExistsId(iCount, strNewId))
            {
                return GetGroupId(iCount + 1);
            }
            else
            {
                return strNewId;
            }
        }

        private bool IsExistsId(int iCount,string newId)
        {
           bool blExist=false;
           // Only the first iCount groups are scanned. Because iCount grows with each retry, later
           // calls look further into the list.
           int iTotal = Math.Min(iCount, Global.curConfig.FilterGroups.FilterGroupS.Count);
           for (int i = 0; i < iTotal; i++)
            {
                if (Global.curConfig.FilterGroups.FilterGroupS[i].Name == "过滤组" + newId)
                {
                    blExist = true;
                    return blExist;
                }
            }
           return blExist;
        }

        private void lbGroup_DoubleClick(object sender, EventArgs e)
        {
            int iIndex = lbGroup.SelectedIndex;
            if (iIndex > -1)
            {

                string sGroupName = lbGroup.Items[iIndex].ToString();

                // GetItemRectangle is in lbGroup's client coordinates; with ItemHeight 20 and no
                // scrolling, for example, the second item starts at y 20.
                Rectangle recItem = lbGroup.GetItemRectangle(iIndex);
              
                // Parenting the editor to lbGroup makes the item rectangle's coordinates line up
                // with it.
                txtEdit.Parent = lbGroup;
                txtEdit.Bounds = recItem;
                txtEdit.Visible = true;
                txtEdit.Text = sGroupName;
                // Focus comes before SelectAll so the whole old name is highlighted and typing
                // replaces it.
                txtEdit.Focus();
                txtEdit.SelectAll();
                // Height is forced after Bounds, because the item rectangle is 20 pixels high.
                txtEdit.Height = 18;

            }
        }

        private void lbGroup_DrawItem(object sender, DrawItemEventArgs e)
        {
           
        }

        private void menuDelete_Click(object sender, EventArgs e)
        {
           
            if (lbGroup.SelectedIndex > -1)
            {
                // Deleting a group removes its filters only. Bookmarks that name the group keep
                // that name.
                DialogResult rt = MessageBox.Show("系统使用过滤组中的过滤器对书签生成的数据进行过滤\n删除过滤组只删除组中的过滤\n相关书签仍会由系统进行过滤\n确认删除过滤组？", "提示", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                if (rt == DialogResult.Yes)
                {
                    // lbGroup.Text is the name of the selected item.
                    string name = lbGroup.Text;
                    int iIndex = -1;
                    int j = 0;
                    // Only the first configuration group with this name is removed. If no group
                    // matches, the configuration is untouched but the list item is still removed.
                    foreach (FilterGroup item in Global.curConfig.FilterGroups.FilterGroupS)
                    {
                        if (item.Name == name)
                        {
                            iIndex = j;
                            break;
                        }
                        j++;
                    }
                    if (iIndex > -1)
                    {
                        Global.curConfig.FilterGroups.FilterGroupS.RemoveAt(iIndex);
                    }
                    // Items.Remove drops the first list item equal to the name.
                    lbGroup.Items.Remove(name);
                    tree.Nodes.Clear();
                }
            }
        }

        private void lbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // txtGroupName is the key that BindTree and the filter handlers use to find the
            // current group, so it must change before the rebuild.
            this.txtGroupName.Text = lbGroup.Text;
            BindTree();
        }

        /// <summary>
        /// 参数赋值
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRefGet_Click(object sender, EventArgs e)
        {
            
            frmPara frmPar = new frmPara();
            // Opens the parameter picker with the current text and copies back the chosen value
            // only on OK.
            frmPar.IsGloalb = true;
            frmPar.strValue = txtValue.Text;
            DialogResult dia = frmPar.ShowDialog();
            if (dia == DialogResult.OK)
            {
                this.txtValue.Text = frmPar.strValue;
            }
        }

        private void btnAddbracket_Click(object sender, EventArgs e)
        {
            int iChecked = 0;
            
            List<TreeNode> nodes = new List<TreeNode>();
            
            // Checked nodes are gathered in tree order, which matches FilterS order. So the first
            // and last checked nodes are the outermost filters of the bracket.
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                if (tree.Nodes[i].Checked)
                {
                    iChecked++;
                    nodes.Add(tree.Nodes[i]);
                }
            }
            // A bracket needs at least two checked filters. Nodes between the first and last are
            // not changed.
            if (iChecked > 1)
            {
                FilterGroup model = Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text];

                // Example: with nodes 1 and 3 checked, FilterS[1].BeforeSign gains "(" and
                // FilterS[3].AfterSign gains ")", so filter 2 ends up inside the bracket
                // unchanged.
                int iIndex = Convert.ToInt16(nodes[0].ToolTipText);
                Filter f = model.FilterS[iIndex];
                // Signs accumulate, so nested brackets stack, for example "(" becomes "((".
                f.BeforeSign += "(";
               iIndex = Convert.ToInt16(nodes[iChecked - 1].ToolTipText);
               f = model.FilterS[iIndex];
               f.AfterSign +=")";
              
                this.BindTree();
            }
        }

        private void btnDelbracket_Click(object sender, EventArgs e)
        {
            int iChecked = 0;
            List<TreeNode> nodes = new List<TreeNode>();
            for (int i = 0; i < tree.Nodes.Count; i++)
            {
                if (tree.Nodes[i].Checked)
                {
                    iChecked++;
                    nodes.Add(tree.Nodes[i]);
                }
            }
            // The same first and last checked nodes as in btnAddbracket_Click are used, so the
            // same outer pair must be checked to remove a bracket that was added.
            if (iChecked > 1)
            {
                FilterGroup model = Global.curConfig.FilterGroups.FilterGroupS[txtGroupName.Text];

                int iIndex = Convert.ToInt16(nodes[0].ToolTipText);
                Filter firstFilter = model.FilterS[iIndex];
                iIndex = Convert.ToInt16(nodes[iChecked - 1].ToolTipText);
                Filter lastFilter = model.FilterS[iIndex];
                // Removes one level only, and only when both ends still have a bracket. For
                // example, a before-sign of "((" becomes "(" and an after-sign of "))" becomes
                // ")".
                if (firstFilter.BeforeSign.IndexOf("(") != -1 && lastFilter.AfterSign.IndexOf(")") != -1)
                {
                    // The first character is dropped from the before-sign and the last from the
                    // after-sign, matching where btnAddbracket appends them.
                    firstFilter.BeforeSign = firstFilter.BeforeSign.Substring(1, firstFilter.BeforeSign.Length - 1);
                    lastFilter.AfterSign = lastFilter.AfterSign.Substring(0, lastFilter.AfterSign.Length - 1);
                    this.BindTree();
                }
                
            }
        }

        private void tree_AfterSelect(object sender, TreeViewEventArgs e)
        {
            
        }

        /// <summary>
        /// Holds components for disposal. InitializeComponent never assigns it, so the disposal
        /// step in Dispose only runs if something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. The left panel holds the group list under a toolbar with add and
        /// delete buttons. The upper right holds the filter input controls, and the lower right
        /// holds the filter tree with its buttons. The tree shows checkboxes so the bracket buttons
        /// can read the checked nodes.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer2 = new System.Windows.Forms.SplitContainer();
            this.lbGroup = new System.Windows.Forms.ListBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.menuAdd = new System.Windows.Forms.ToolStripButton();
            this.menuDelete = new System.Windows.Forms.ToolStripButton();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.btnRefGet = new System.Windows.Forms.Button();
            this.lblTips = new System.Windows.Forms.Label();
            this.txtGroupName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.cbSourceDs = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txtValue = new System.Windows.Forms.TextBox();
            this.panelData = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.cbTargetFields = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbDs = new System.Windows.Forms.ComboBox();
            this.cbObjectType = new System.Windows.Forms.ComboBox();
            this.cbComparison = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cbFields = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tree = new System.Windows.Forms.TreeView();
            this.btnOk = new System.Windows.Forms.Button();
            this.btnDelbracket = new System.Windows.Forms.Button();
            this.btnAddbracket = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnAdd = new System.Windows.Forms.Button();
            this.rbOr = new System.Windows.Forms.RadioButton();
            this.rbAnd = new System.Windows.Forms.RadioButton();
            this.splitContainer2.Panel1.SuspendLayout();
            this.splitContainer2.Panel2.SuspendLayout();
            this.splitContainer2.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.panelData.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer2
            // 
            this.splitContainer2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer2.Location = new System.Drawing.Point(0, 0);
            this.splitContainer2.Name = "splitContainer2";
            this.splitContainer2.Panel1.Controls.Add(this.lbGroup);
            this.splitContainer2.Panel1.Controls.Add(this.toolStrip1);
            this.splitContainer2.Panel2.Controls.Add(this.splitContainer1);
            this.splitContainer2.Size = new System.Drawing.Size(854, 367);
            this.splitContainer2.SplitterDistance = 141;
            this.splitContainer2.TabIndex = 10;
            // 
            // lbGroup
            // 
            this.lbGroup.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lbGroup.FormattingEnabled = true;
            this.lbGroup.ItemHeight = 12;
            this.lbGroup.Location = new System.Drawing.Point(0, 25);
            this.lbGroup.Name = "lbGroup";
            this.lbGroup.Size = new System.Drawing.Size(141, 342);
            this.lbGroup.TabIndex = 0;
            this.lbGroup.SelectedIndexChanged += new System.EventHandler(this.lbGroup_SelectedIndexChanged);
            this.lbGroup.DoubleClick += new System.EventHandler(this.lbGroup_DoubleClick);
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuAdd,
            this.menuDelete});
            this.toolStrip1.Location = new System.Drawing.Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new System.Drawing.Size(141, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // menuAdd
            // 
            this.menuAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuAdd.Image = global::QuataRen.Designer.Properties.Resources.add;
            this.menuAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuAdd.Name = "menuAdd";
            this.menuAdd.Size = new System.Drawing.Size(23, 22);
            this.menuAdd.Text = "添加组";
            this.menuAdd.Click += new System.EventHandler(this.menuAdd_Click);
            // 
            // menuDelete
            // 
            this.menuDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.menuDelete.Image = global::QuataRen.Designer.Properties.Resources.delete;
            this.menuDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.menuDelete.Name = "menuDelete";
            this.menuDelete.Size = new System.Drawing.Size(23, 22);
            this.menuDelete.Text = "删除组";
            this.menuDelete.Click += new System.EventHandler(this.menuDelete_Click);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainer1.Panel1.Controls.Add(this.btnRefGet);
            this.splitContainer1.Panel1.Controls.Add(this.lblTips);
            this.splitContainer1.Panel1.Controls.Add(this.txtGroupName);
            this.splitContainer1.Panel1.Controls.Add(this.label6);
            this.splitContainer1.Panel1.Controls.Add(this.cbSourceDs);
            this.splitContainer1.Panel1.Controls.Add(this.label5);
            this.splitContainer1.Panel1.Controls.Add(this.txtValue);
            this.splitContainer1.Panel1.Controls.Add(this.panelData);
            this.splitContainer1.Panel1.Controls.Add(this.cbObjectType);
            this.splitContainer1.Panel1.Controls.Add(this.cbComparison);
            this.splitContainer1.Panel1.Controls.Add(this.label2);
            this.splitContainer1.Panel1.Controls.Add(this.cbFields);
            this.splitContainer1.Panel1.Controls.Add(this.label1);
            this.splitContainer1.Panel2.Controls.Add(this.tree);
            this.splitContainer1.Panel2.Controls.Add(this.btnOk);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelbracket);
            this.splitContainer1.Panel2.Controls.Add(this.btnAddbracket);
            this.splitContainer1.Panel2.Controls.Add(this.btnDown);
            this.splitContainer1.Panel2.Controls.Add(this.btnUp);
            this.splitContainer1.Panel2.Controls.Add(this.btnDelete);
            this.splitContainer1.Panel2.Controls.Add(this.btnEdit);
            this.splitContainer1.Panel2.Controls.Add(this.btnAdd);
            this.splitContainer1.Panel2.Controls.Add(this.rbOr);
            this.splitContainer1.Panel2.Controls.Add(this.rbAnd);
            this.splitContainer1.Size = new System.Drawing.Size(709, 367);
            this.splitContainer1.SplitterDistance = 86;
            this.splitContainer1.TabIndex = 10;
            // 
            // btnRefGet
            // 
            this.btnRefGet.BackgroundImage = global::QuataRen.Designer.Properties.Resources.magnifier_zoom_in;
            this.btnRefGet.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnRefGet.FlatAppearance.BorderSize = 0;
            this.btnRefGet.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnRefGet.Location = new System.Drawing.Point(462, 8);
            this.btnRefGet.Name = "btnRefGet";
            this.btnRefGet.Size = new System.Drawing.Size(25, 23);
            this.btnRefGet.TabIndex = 21;
            this.btnRefGet.UseVisualStyleBackColor = true;
            this.btnRefGet.Click += new System.EventHandler(this.btnRefGet_Click);
            // 
            // lblTips
            // 
            this.lblTips.AutoSize = true;
            this.lblTips.Location = new System.Drawing.Point(373, 13);
            this.lblTips.Name = "lblTips";
            this.lblTips.Size = new System.Drawing.Size(53, 12);
            this.lblTips.TabIndex = 20;
            this.lblTips.Text = "提示信息";
            // 
            // txtGroupName
            // 
            this.txtGroupName.Location = new System.Drawing.Point(53, 10);
            this.txtGroupName.Name = "txtGroupName";
            this.txtGroupName.ReadOnly = true;
            this.txtGroupName.Size = new System.Drawing.Size(170, 21);
            this.txtGroupName.TabIndex = 19;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(12, 13);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(35, 12);
            this.label6.TabIndex = 18;
            this.label6.Text = "组名：";
            // 
            // cbSourceDs
            // 
            this.cbSourceDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbSourceDs.FormattingEnabled = true;
            this.cbSourceDs.Location = new System.Drawing.Point(12, 57);
            this.cbSourceDs.Name = "cbSourceDs";
            this.cbSourceDs.Size = new System.Drawing.Size(105, 20);
            this.cbSourceDs.TabIndex = 17;
            this.cbSourceDs.SelectedIndexChanged += new System.EventHandler(this.cbSourceDs_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(10, 38);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 12);
            this.label5.TabIndex = 16;
            this.label5.Text = "数据源：";
            // 
            // txtValue
            // 
            this.txtValue.Location = new System.Drawing.Point(229, 10);
            this.txtValue.Name = "txtValue";
            this.txtValue.Size = new System.Drawing.Size(224, 21);
            this.txtValue.TabIndex = 14;
            // 
            // panelData
            // 
            this.panelData.Controls.Add(this.label4);
            this.panelData.Controls.Add(this.cbTargetFields);
            this.panelData.Controls.Add(this.label3);
            this.panelData.Controls.Add(this.cbDs);
            this.panelData.Location = new System.Drawing.Point(370, 53);
            this.panelData.Name = "panelData";
            this.panelData.Size = new System.Drawing.Size(362, 24);
            this.panelData.TabIndex = 15;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(171, 6);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(35, 12);
            this.label4.TabIndex = 7;
            this.label4.Text = "字段：";
            // 
            // cbTargetFields
            // 
            this.cbTargetFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbTargetFields.FormattingEnabled = true;
            this.cbTargetFields.Location = new System.Drawing.Point(207, 1);
            this.cbTargetFields.Name = "cbTargetFields";
            this.cbTargetFields.Size = new System.Drawing.Size(121, 20);
            this.cbTargetFields.TabIndex = 7;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(3, 5);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(47, 12);
            this.label3.TabIndex = 0;
            this.label3.Text = "数据源：";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.FormattingEnabled = true;
            this.cbDs.Location = new System.Drawing.Point(51, 1);
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(113, 20);
            this.cbDs.TabIndex = 6;
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // cbObjectType
            // 
            this.cbObjectType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbObjectType.FormattingEnabled = true;
            this.cbObjectType.Location = new System.Drawing.Point(306, 57);
            this.cbObjectType.Name = "cbObjectType";
            this.cbObjectType.Size = new System.Drawing.Size(58, 20);
            this.cbObjectType.TabIndex = 13;
            this.cbObjectType.SelectedIndexChanged += new System.EventHandler(this.cbObjectType_SelectedIndexChanged);
            // 
            // cbComparison
            // 
            this.cbComparison.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbComparison.FormattingEnabled = true;
            this.cbComparison.Location = new System.Drawing.Point(245, 57);
            this.cbComparison.Name = "cbComparison";
            this.cbComparison.Size = new System.Drawing.Size(51, 20);
            this.cbComparison.TabIndex = 12;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(243, 41);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(53, 12);
            this.label2.TabIndex = 11;
            this.label2.Text = "运算符：";
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.FormattingEnabled = true;
            this.cbFields.Location = new System.Drawing.Point(123, 57);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(116, 20);
            this.cbFields.TabIndex = 10;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(121, 41);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(53, 12);
            this.label1.TabIndex = 9;
            this.label1.Text = "字段名：";
            // 
            // tree
            // 
            this.tree.CheckBoxes = true;
            this.tree.Location = new System.Drawing.Point(12, 41);
            this.tree.Name = "tree";
            this.tree.Size = new System.Drawing.Size(608, 229);
            this.tree.TabIndex = 12;
            this.tree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tree_AfterSelect);
            this.tree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tree_NodeMouseClick);
            // 
            // btnOk
            // 
            this.btnOk.Location = new System.Drawing.Point(626, 242);
            this.btnOk.Name = "btnOk";
            this.btnOk.Size = new System.Drawing.Size(75, 23);
            this.btnOk.TabIndex = 10;
            this.btnOk.Text = "确定";
            this.btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnDelbracket
            // 
            this.btnDelbracket.Location = new System.Drawing.Point(626, 157);
            this.btnDelbracket.Name = "btnDelbracket";
            this.btnDelbracket.Size = new System.Drawing.Size(75, 23);
            this.btnDelbracket.TabIndex = 9;
            this.btnDelbracket.Text = "删除括号";
            this.btnDelbracket.UseVisualStyleBackColor = true;
            this.btnDelbracket.Click += new System.EventHandler(this.btnDelbracket_Click);
            // 
            // btnAddbracket
            // 
            this.btnAddbracket.Location = new System.Drawing.Point(626, 128);
            this.btnAddbracket.Name = "btnAddbracket";
            this.btnAddbracket.Size = new System.Drawing.Size(75, 23);
            this.btnAddbracket.TabIndex = 8;
            this.btnAddbracket.Text = "添加括号";
            this.btnAddbracket.UseVisualStyleBackColor = true;
            this.btnAddbracket.Click += new System.EventHandler(this.btnAddbracket_Click);
            // 
            // btnDown
            // 
            this.btnDown.Enabled = false;
            this.btnDown.Location = new System.Drawing.Point(626, 99);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(75, 23);
            this.btnDown.TabIndex = 7;
            this.btnDown.Text = "下移";
            this.btnDown.UseVisualStyleBackColor = true;
            // 
            // btnUp
            // 
            this.btnUp.Enabled = false;
            this.btnUp.Location = new System.Drawing.Point(626, 70);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(75, 23);
            this.btnUp.TabIndex = 6;
            this.btnUp.Text = "上移";
            this.btnUp.UseVisualStyleBackColor = true;
            // 
            // btnDelete
            // 
            this.btnDelete.BackgroundImage = global::QuataRen.Designer.Properties.Resources.delete;
            this.btnDelete.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnDelete.Location = new System.Drawing.Point(626, 41);
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new System.Drawing.Size(75, 23);
            this.btnDelete.TabIndex = 5;
            this.btnDelete.Text = "删除";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            this.btnEdit.BackgroundImage = global::QuataRen.Designer.Properties.Resources.table_edit;
            this.btnEdit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnEdit.Location = new System.Drawing.Point(643, 12);
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.Size = new System.Drawing.Size(58, 23);
            this.btnEdit.TabIndex = 4;
            this.btnEdit.Text = "修改";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnAdd
            // 
            this.btnAdd.BackgroundImage = global::QuataRen.Designer.Properties.Resources.add;
            this.btnAdd.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.btnAdd.Location = new System.Drawing.Point(579, 12);
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(58, 23);
            this.btnAdd.TabIndex = 3;
            this.btnAdd.Text = "添加";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // rbOr
            // 
            this.rbOr.AutoSize = true;
            this.rbOr.Location = new System.Drawing.Point(509, 15);
            this.rbOr.Name = "rbOr";
            this.rbOr.Size = new System.Drawing.Size(35, 16);
            this.rbOr.TabIndex = 2;
            this.rbOr.Text = "or";
            this.rbOr.UseVisualStyleBackColor = true;
            // 
            // rbAnd
            // 
            this.rbAnd.AutoSize = true;
            this.rbAnd.Checked = true;
            this.rbAnd.Location = new System.Drawing.Point(462, 15);
            this.rbAnd.Name = "rbAnd";
            this.rbAnd.Size = new System.Drawing.Size(41, 16);
            this.rbAnd.TabIndex = 1;
            this.rbAnd.TabStop = true;
            this.rbAnd.Text = "and";
            this.rbAnd.UseVisualStyleBackColor = true;
            // 
            // frmFilterGroups
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(854, 367);
            this.Controls.Add(this.splitContainer2);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmFilterGroups";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "过滤组设置";
            this.Load += new System.EventHandler(this.frmFilterGroups_Load);
            this.splitContainer2.Panel1.ResumeLayout(false);
            this.splitContainer2.Panel1.PerformLayout();
            this.splitContainer2.Panel2.ResumeLayout(false);
            this.splitContainer2.ResumeLayout(false);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel1.PerformLayout();
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.Panel2.PerformLayout();
            this.splitContainer1.ResumeLayout(false);
            this.panelData.ResumeLayout(false);
            this.panelData.PerformLayout();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.SplitContainer splitContainer2;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Holds the target text for 字符, 参数 and 书签 comparisons; frmFilterGroups_Load moves it into
        /// panelData's spot.
        /// </summary>
        private System.Windows.Forms.TextBox txtValue;
        /// <summary>
        /// Groups cbDs and cbTargetFields, which are used only for 数据源 comparisons.
        /// </summary>
        private System.Windows.Forms.Panel panelData;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbTargetFields;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbDs;
        private System.Windows.Forms.ComboBox cbObjectType;
        private System.Windows.Forms.ComboBox cbComparison;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbFields;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// A flat list of filter nodes. A click loads a filter into the inputs, and the checkboxes
        /// mark the outer pair for the bracket buttons.
        /// </summary>
        private System.Windows.Forms.TreeView tree;
        private System.Windows.Forms.Button btnOk;
        private System.Windows.Forms.Button btnDelbracket;
        private System.Windows.Forms.Button btnAddbracket;
        private System.Windows.Forms.Button btnDown;
        private System.Windows.Forms.Button btnUp;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.RadioButton rbOr;
        private System.Windows.Forms.RadioButton rbAnd;
        /// <summary>
        /// Shows group names only; the FilterGroup objects are found again by name.
        /// </summary>
        private System.Windows.Forms.ListBox lbGroup;
        private System.Windows.Forms.ComboBox cbSourceDs;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        /// <summary>
        /// Read-only, so only a list selection or menuAdd_Click changes the group that the filter
        /// handlers edit.
        /// </summary>
        private System.Windows.Forms.TextBox txtGroupName;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton menuAdd;
        private System.Windows.Forms.ToolStripButton menuDelete;
        private System.Windows.Forms.Label lblTips;
        private System.Windows.Forms.Button btnRefGet;
    }
}
