/*
 * A modal dialog that edits the filter conditions of one owner object: a bookmark, a computing
 * group, a data set, a global value, a condition computing object, a condition, or a single filter
 * item. On load it copies the owner's conditions into ItemFilters, keyed by integer, and BindTree
 * shows them as tree nodes whose ToolTipText carries that key. Add, Edit, Delete and the bracket
 * buttons change ItemFilters and then rebuild the tree. The first tab lists saved filter groups
 * that use the owner's data source; with cbUserGroup checked, OK stores only the group name,
 * otherwise it replaces the owner's conditions with ItemFilters in key order. Clicking a node
 * keeps it in TempItem, which btnFilter opens in a nested frmFilters to edit that condition's own
 * data source filters.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TaltaNix;
using QuataRen;
using QuataRen.TemplateXml;
using System.Drawing;
namespace QuataRen.Designer.Document
{
    using DataSource = QuataRen.TemplateXml.DataSource;
    public partial class frmFilters : Form
    {
        /// <summary>
        /// Takes every owner at once. Elsewhere the form reads the owners in the fixed order bm,
        /// com, dataDs, gv, conCom, con, Item. So when more than one is set, the first non-null one
        /// decides the source name, the loaded conditions and which owner OK writes the conditions
        /// to.
        /// </summary>
        public frmFilters(Bookmark _bm, BookmarkComputing _com, DataDs _ds, GlobalValue _gv, ConditionComputing _conCom, Condition _con)
        {
            InitializeComponent();
            bm = _bm;
            com = _com;
            dataDs = _ds;
            gv = _gv;
            conCom = _conCom;
            con = _con;

        }
        /// <summary>
        /// 传入书签
        /// </summary>
        /// <param name="_bm"></param>
        public frmFilters(Bookmark _bm)
        {
            InitializeComponent();
            bm = _bm;
        }
        /// <summary>
        /// 传入书签动态计算组
        /// </summary>
        /// <param name="_com"></param>
        public frmFilters(BookmarkComputing _com)
        {
            InitializeComponent();
            com = _com;
            
        }
        /// <summary>
        /// 传入数据集
        /// </summary>
        /// <param name="_ds"></param>
        public frmFilters(DataDs _ds)
        {
            InitializeComponent();
            dataDs = _ds;
            
        }
        /// <summary>
        /// 传入全局变量
        /// </summary>
        /// <param name="_gv"></param>
        public frmFilters(GlobalValue _gv)
        {
            InitializeComponent();
            gv = _gv;
        }
        /// <summary>
        /// 传入动态条件计算对象
        /// </summary>
        /// <param name="_conCom"></param>
        public frmFilters(ConditionComputing _conCom)
        {
            InitializeComponent();
            conCom = _conCom;
        
        }
        /// <summary>
        /// 传入条件设计对象
        /// </summary>
        /// <param name="_con"></param>
        public frmFilters(Condition _con)
        {
            InitializeComponent();
            con = _con;
        }
        /// <summary>
        /// 传入集合子项，用于数据筛选
        /// </summary>
        /// <param name="_Item"></param>
        public frmFilters(ItemFilter _Item)
        {
            // Used by btnFilter_Click for a nested dialog. The condition itself becomes the owner,
            // so the form edits the filters of that condition's FilterDatasource, and OK writes
            // them straight into that object.
            InitializeComponent();
            Item = _Item;

        }

        /// <summary>
        /// 加载界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmFilters_Load(object sender, EventArgs e)
        {
            // Filled first, so that cbListType has items and a selection before any condition is
            // clicked and its list type is looked up by index.
            BindDataListType(); //加载集合提交类型
            //加载数据
            if (bm != null && bm.BookmarkDatasource.Filters.FilterS.Count > 0)
            {
                // Any owner that already has conditions opens on the conditions tab; otherwise the
                // group tab, which is index 0 in the designer, stays selected.
                tabControl1.SelectedTab = tabPage2;
            }
            if (com != null && com.ComputingDataSource.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            if (dataDs != null && dataDs.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            if (gv != null && gv.BookmarkDatasource.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            if (conCom != null && conCom.ComputingDataSource.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            if (con != null && con.ConditionDatasource.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            if (Item != null && Item.FilterDatasource.Filters.FilterS.Count > 0)
            {
                tabControl1.SelectedTab = tabPage2;
            }
            //加载筛选组
            FilterGroupCollection filterGroupS = Global.curConfig.FilterGroups.FilterGroupS;
            // Groups are matched on the source name of their first condition, so a group with no
            // conditions is never listed.
            foreach (FilterGroup fg in filterGroupS)
            {
                if (fg.FilterS.Count > 0)
                {
                    // A group is offered only when its first condition uses the owner's data
                    // source. For example, a group whose first filter has SourceName "Orders" is
                    // listed for an owner whose data source is also "Orders".
                    if (bm != null && fg.FilterS[0].SourceName == bm.BookmarkDatasource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (com != null && fg.FilterS[0].SourceName == com.ComputingDataSource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (dataDs != null && fg.FilterS[0].SourceName == dataDs.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (gv != null && fg.FilterS[0].SourceName == gv.BookmarkDatasource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (conCom != null && fg.FilterS[0].SourceName == conCom.ComputingDataSource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (con != null && fg.FilterS[0].SourceName == con.ConditionDatasource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                    if (Item != null && fg.FilterS[0].SourceName == Item.FilterDatasource.SourceName)
                    {
                        lbGroup.Items.Add(fg.Name);
                    }
                }
               
               
            }
            // When no group matches, nothing is selected and txtGroupName stays empty, so pressing
            // OK with cbUserGroup checked asks for a group.
            if (lbGroup.Items.Count > 0)
            {
                if (bm != null)
                {
                    if (bm.BookmarkDatasource.FilterGroupName == null || bm.BookmarkDatasource.FilterGroupName.Length == 0)
                    {
                        // With no stored group name, the first group is selected only so that its
                        // text shows in txtTips; cbUserGroup stays unchecked, so OK still saves
                        // the conditions.
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        // Setting Text selects the list entry with that name when one exists. That
                        // fires lbGroup_SelectedIndexChanged, and BindGroup then fills
                        // txtGroupName and txtTips; txtGroupName is filled only through that path.
                        lbGroup.Text = bm.BookmarkDatasource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (com != null)
                {
                    if (com.ComputingDataSource.FilterGroupName == null || com.ComputingDataSource.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = com.ComputingDataSource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (dataDs != null)
                {
                    if (dataDs.FilterGroupName == null || dataDs.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = dataDs.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (gv != null)
                {
                    if (gv.BookmarkDatasource.FilterGroupName == null || gv.BookmarkDatasource.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = gv.BookmarkDatasource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (conCom != null)
                {
                    if (conCom.ComputingDataSource.FilterGroupName == null || conCom.ComputingDataSource.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = conCom.ComputingDataSource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (con != null)
                {
                    if (con.ConditionDatasource.FilterGroupName == null || con.ConditionDatasource.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = con.ConditionDatasource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }
                else if (Item != null)
                {
                    if (Item.FilterDatasource.FilterGroupName == null || Item.FilterDatasource.FilterGroupName.Length == 0)
                    {
                        lbGroup.SelectedIndex = 0;
                    }
                    else
                    {
                        lbGroup.Text = Item.FilterDatasource.FilterGroupName;
                        cbUserGroup.Checked = true;
                    }
                }

            }
            //筛选条件加载
            InitItemFilters();

            //初始化控件位置
            txtValue.Left = 261;
            // The value box and the search button move from their designer row down to the editor
            // row, the same spot panelData takes. LoadCtrl then shows only the editor that fits
            // the chosen value type.
            txtValue.Top = 25;
            btnRef.Top = 25;
            // Runs after InitItemFilters, so the tree is already built when the field and data
            // source lists are filled.
            BindFields();
            BindOpears();
            // Selecting index 0 inside BindValueType raises cbObjectType_SelectedIndexChanged,
            // which runs LoadCtrl and sets which editor is visible for the first value type.
            BindValueType();




        }
        /// <summary>
        /// 加载数据集类型
        /// </summary>
        private void BindDataListType()
        {
            // Each ListType member becomes an ObjectItem whose Text is the member name and whose
            // Value is its number as a string. GetNewOrEditItem later parses that string back with
            // Convert.ToInt16.
            List<string> Names = Enum.GetNames(typeof(ListType)).ToList<string>();
            Array values = Enum.GetValues(typeof(ListType));
            int index = Names.Count;
            ObjectItem item;
            // Unboxing each value to int requires ListType to be backed by int. Enum.GetValues
            // returns the members sorted by value, so entry i holds the i-th smallest value.
            foreach (int id in values)
            {
                item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ListType), id);
                item.Value = id.ToString();
                cbListType.Items.Add(item);
            }
            cbListType.DisplayMember = "Text";
            cbListType.ValueMember = "Value";
            // Requires at least one ListType member. tree_NodeMouseClick later picks the entry at
            // the enum value minus one, so a value of 1 maps to index 0.
            cbListType.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载筛选条件集合
        /// </summary>
        private void InitItemFilters()
        {
            // Keys start at 0 and follow the owner's list order, so the first stored condition is
            // key 0 and the tree shows the conditions in stored order.
            int index=0;
            // When no owner is set, this empty collection is used, so ItemFilters and the tree
            // stay empty.
            FilterCollection fc = new FilterCollection();
            if (bm != null)
            {
                fc = bm.BookmarkDatasource.Filters.FilterS;
            }
            else if (com != null)
            {
                fc = com.ComputingDataSource.Filters.FilterS;
            }
            else if (dataDs != null)
            {
                fc = dataDs.Filters.FilterS;
            }
            else if (gv != null)
            {
                fc = gv.BookmarkDatasource.Filters.FilterS;
            }
            else if (conCom != null)
            {
                fc = conCom.ComputingDataSource.Filters.FilterS;
            }
            else if (con != null)
            {
                fc = con.ConditionDatasource.Filters.FilterS;
            }
            else if (Item != null)
            {
                fc = Item.FilterDatasource.Filters.FilterS;
            }
            ItemFilter item;
            foreach (Filter f in fc)
            {
                // The top-level fields of each stored Filter are copied into a new ItemFilter. The
                // owner's own list changes only when OK writes ItemFilters back.
                item = new ItemFilter();
                item.LogicSymbol = f.LogicSymbol;
                item.FieldName = f.FieldName;
                item.Comparison = f.Comparison;
                item.ComparisonObjectType = f.ComparisonObjectType;
                item.BeforeSign = f.BeforeSign;
                item.AfterSign = f.AfterSign;
                item.FilterBookmark = f.FilterBookmark;
                item.FilterDatasource = f.FilterDatasource;
                item.FilterParameter = f.FilterParameter;
                item.FilterText = f.FilterText;
                ItemFilters.Add(index, item);
                index++;
            }
            BindTree();
        }
        /// <summary>
        /// 加载控件属性
        /// </summary>
        private void BindFields()
        {
            // cbDs lists every configured data source by name. Selecting index 0 fires
            // cbDs_SelectedIndexChanged, which fills cbTargetFields with that source's fields.
            foreach (DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                cbDs.Items.Add(ds.Name);
            }
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                cbDs.SelectedIndex = 0;
            }
            DataSource source = null;
            string sourceName = string.Empty;
            // The owner's data source name decides which fields a condition can test. The same
            // first-non-null order as in InitItemFilters applies.
            if (bm != null)
            {
                sourceName = bm.BookmarkDatasource.SourceName;
            }
            else if (com != null)
            {
                sourceName = com.ComputingDataSource.SourceName;
            }
            else if (dataDs != null)
            {
                sourceName = dataDs.SourceName;
            }
            else if (gv != null)
            {
                sourceName = gv.BookmarkDatasource.SourceName;
            }
            else if (conCom != null)
            {
                sourceName = conCom.ComputingDataSource.SourceName;
            }
            else if (con != null)
            {
                sourceName = con.ConditionDatasource.SourceName;
            }
            else if (Item != null)
            {
                sourceName = Item.FilterDatasource.SourceName;
            }

            // Looked up by name. When the lookup yields null, cbFields stays empty and new
            // conditions get an empty FieldName.
            source = Global.curConfig.DataSources.DataSourceS[sourceName];
            if (source != null)
            {
                foreach (Field f in source.Fields.FieldS)
                {
                    // The field's Text is what goes into FieldName, and tree_NodeMouseClick later
                    // reselects the field by that same text.
                    cbFields.Items.Add(f.Text);
                }
                if (source.Fields.FieldS.Count > 0)
                {
                    cbFields.SelectedIndex = 0;
                }
            }

        }
        /// <summary>
        /// 加载参数类型
        /// </summary>
        private void BindOpears()
        {
            // These padded strings are stored unchanged in Comparison and shown as they are in the
            // tree text. tree_NodeMouseClick reselects an entry by setting Text, so the stored
            // spacing must match an entry exactly.
            cbComparison.Items.Add(" = ");
            cbComparison.Items.Add(" > ");
            cbComparison.Items.Add(" Typeof ");
            cbComparison.Items.Add(" >= ");
            cbComparison.Items.Add(" < ");
            cbComparison.Items.Add(" <= ");
            cbComparison.Items.Add(" <> ");
            cbComparison.SelectedIndex = 0;
        }
        /// <summary>
        /// 加载参数值类型
        /// </summary>
        private void BindValueType()
        {
            List<string> Names = Enum.GetNames(typeof(ComparisonObjectValueType)).ToList<string>();
            Array values = Enum.GetValues(typeof(ComparisonObjectValueType));
            int index = Names.Count;
            ObjectItem item;
            // Entries follow Enum.GetValues order, sorted by value. tree_NodeMouseClick expects
            // value v at index v - 1, which holds when the members are numbered 1, 2, 3 and so on
            // with no gaps.
            foreach (int id in values)
            {
                item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ComparisonObjectValueType), id);
                item.Value = id.ToString();
                cbObjectType.Items.Add(item);
            }
            cbObjectType.DisplayMember = "Text";
            cbObjectType.ValueMember = "Value";
            cbObjectType.SelectedIndex = 0;

        }
        /// <summary>
        /// 根据参数值类型，加载相应的控件
        /// </summary>
        /// <param name="strValueType"></param>
        private void LoadCtrl(string strValueType)
        {
            // strValueType is the numeric Value string of an ObjectItem, for example "2", parsed
            // and cast back to the enum.
            ComparisonObjectValueType valueType = (ComparisonObjectValueType)Convert .ToInt16(strValueType );
            //文本型参数
            txtValue.Visible = false;
            // The value box, the data source panel and the search button are all hidden first, so
            // only the editor for the new type ends up visible.
            panelData.Visible = false;
            btnRef.Visible = false;
            switch (valueType)
            {
                case ComparisonObjectValueType.字符:
                case ComparisonObjectValueType.参数:
                case ComparisonObjectValueType.书签:
                    txtValue.Visible = true;
                    break;
                case ComparisonObjectValueType.数据源:
                    panelData.Visible = true;
                    break;
                default:
                    break;
            }
            // A parameter value can also be picked through frmPara, so only this type shows btnRef
            // next to txtValue.
            if (valueType == ComparisonObjectValueType.参数)
            {
                btnRef.Visible = true;
            }
        }
        /// <summary>
        /// 对象值类型
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbObjectType_SelectedIndexChanged(object sender, EventArgs e)
        {
            //文本型参数
            ObjectItem item = (ObjectItem)cbObjectType.SelectedItem;
            // SelectedItem is always an ObjectItem, because BindValueType adds nothing else to
            // this list.
            LoadCtrl(item.Value);
            
        }
        /// <summary>
        /// 加载数据集
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // cbDs holds data source names, so its text is the lookup key. The list is cleared
            // before refilling, so fields of a previously chosen source do not stay in it.
            DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (ds != null)
            {
                cbTargetFields.Items.Clear();
                foreach (Field f in ds.Fields.FieldS)
                {
                    cbTargetFields.Items.Add(f.Text);
                }
                if (ds.Fields.FieldS.Count > 0)
                {
                    cbTargetFields.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 绑定筛选条件集合
        /// </summary>
        private void BindTree()
        {
            // The tree is rebuilt from scratch after every change, so no node outlives the
            // ItemFilters entry it shows.
            tree.Nodes.Clear();
            string Line = string.Empty;   //筛选文本
            int index =0;
            ItemFilter item;
            foreach (KeyValuePair<int, ItemFilter> kvp in ItemFilters)
            {
                Line = string.Empty;
                item = kvp.Value;
                TreeNode node = new TreeNode();
                // The logic symbol joins a condition to the one before it, so the first condition
                // shown omits it even when one is stored. After key 0 is deleted, the new first
                // item's symbol is hidden the same way.
                if (index > 0)
                {
                    Line += item.LogicSymbol;
                }
                // Example: in second place, an item with LogicSymbol " AND ", empty signs,
                // FieldName "Age", Comparison " > " and bookmark value "B1" reads " AND
                // [数据源字段:Age]  > @B1@".
                Line += item.BeforeSign;   //前部分括号
                Line = Line + "[数据源字段:" + item.FieldName;    //字段
                Line = Line + "] " + item.Comparison;     //比较值
                switch (item.ComparisonObjectType)
                {
                    case QuataRen.TemplateXml.ComparisonObjectValueType.书签:
                        Line = Line + "@" + item.FilterBookmark.Text + "@";
                        break;
                    case QuataRen.TemplateXml.ComparisonObjectValueType.参数:
                        Line += item.FilterParameter.Text;
                        break;
                    case QuataRen.TemplateXml.ComparisonObjectValueType.字符:
                        Line = Line + "\"" + item .FilterText .Text;
                        break;
                    case QuataRen.TemplateXml.ComparisonObjectValueType.数据源:
                        Line = Line + item.FilterDatasource.SourceName + "." + item.FilterDatasource.FieldName;
                        break;
                    default:
                        break;
                }
                Line += item.AfterSign;    //后部分括号
                node.Tag = "Filter";
                // The key, not the position, goes into ToolTipText, because keys can have gaps
                // after deletions. Every handler reads it back to find the item.
                node.ToolTipText = kvp.Key.ToString();
                node.Text = Line;
                tree.Nodes.Add(node);
                index++;
            }
        }
        /// <summary>
        /// 添加筛选条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            //生成筛选条件

            ItemFilter item = GetNewOrEditItem(null);
            // A null result means validation failed and a message was already shown, so nothing is
            // added.
            if (item != null)
            {
                //添加序号
                SortedDictionary<int, ItemFilter>.KeyCollection keyCol = ItemFilters.Keys;
                int id = 0;
                if (keyCol.Count > 0)
                {
                     // Keys come from max + 1, not from Count, so they stay unique after
                     // deletions and the sorted keys keep the order of adding. For example, with
                     // keys {0, 2} the next key is 3. An empty dictionary starts at 0.
                     id = keyCol.Max() + 1;
                }
                // Because the key is max + 1, it can never already be in the dictionary, so Add
                // does not meet a duplicate key.
                ItemFilters.Add(id, item);
                //加载节点
                BindTree();
            }
           

        }
        /// <summary>
        /// 获取新对象或被修改的对象
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private ItemFilter GetNewOrEditItem(ItemFilter item)
        {
            // Editing passes the existing item, which is changed in place; adding passes null and
            // gets a new one.
            if (item == null)
            {
                item = new ItemFilter();
            }
            // Both validation checks below run before any field is written, so a rejected edit
            // leaves the existing item exactly as it was.
            ObjectItem objectType = (ObjectItem)cbObjectType.SelectedItem;
            ComparisonObjectValueType objectValueType = (ComparisonObjectValueType)Convert.ToInt16(objectType.Value);
            //验证用户输入的查询条件合法性
            switch (objectValueType)
            {
                case ComparisonObjectValueType.字符:
                case ComparisonObjectValueType.参数:
                case ComparisonObjectValueType.书签:
                    // Blank or whitespace-only values are rejected for the text, parameter and
                    // bookmark types; the untrimmed text is what gets stored.
                    if (txtValue.Text.Trim() == "")
                    {
                        MessageBox.Show("请输入" + objectValueType.ToString() + "值！");
                        return null;
                    }
                    break;
                default:
                    break;
            }
            if (objectValueType == ComparisonObjectValueType.数据源)
            {
                // A data source value needs both a source and a target field.
                if (cbDs.Text == "" || cbTargetFields.Text == "")
                {
                    MessageBox.Show("请选择数据源的值！");
                    return null;
                }
            }


            // Only the value part that matches the chosen type is written. Value parts of other
            // types already on an edited item are left as they were.
            switch (objectValueType)
            {
                case ComparisonObjectValueType.参数:
                    item.FilterParameter.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.书签:
                    item.FilterBookmark.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.字符:
                    item.FilterText.Text = txtValue.Text;
                    break;
                case ComparisonObjectValueType.数据源:
                    item.FilterDatasource.SourceName = cbDs.Text;
                    item.FilterDatasource.FieldName = cbTargetFields.Text;
                    ObjectItem listTypeItem = (ObjectItem)cbListType.SelectedItem;
                    if (listTypeItem != null)
                    {
                        // The list type is parsed from the ObjectItem's number string. 默认 is used
                        // when no list type is selected.
                        item.FilterDatasource.ListType = (TemplateXml.ListType)Convert.ToInt16(listTypeItem.Value);
                    }
                    else
                    {
                        item.FilterDatasource.ListType = TemplateXml.ListType.默认;

                    }
                    // TempItem is set by clicking a node and cleared after btnFilter closes its
                    // nested dialog, so nested filters are copied only within that window.
                    if (TempItem != null)
                    {
                        // The nested filters of the last clicked condition are copied, so each
                        // item keeps its own Filters object.
                        item.FilterDatasource.Filters = Filters.MappingFromNode(TempItem.FilterDatasource.Filters.MappingToNode(new System.Xml.XmlDocument()));
                    }
                    break;
                default:
                    break;
            }

            // The spaces around AND and OR are part of the stored symbol and separate it from the
            // rest of the tree text.
            if (rbAnd.Checked)
            {
                item.LogicSymbol = " AND ";
            }
            else
            {
                item.LogicSymbol = " OR ";
            }
            // FieldName takes the field's display text from cbFields, and is an empty string when
            // no field was loaded.
            item.FieldName = cbFields.Text;
            item.Comparison = cbComparison.Text;
            // Parsed from the same ObjectItem as the validation above, so the stored type always
            // matches the value part that was written.
            item.ComparisonObjectType = (TemplateXml.ComparisonObjectValueType)Convert.ToInt16(objectType.Value);
            return item;
        }
        /// <summary>
        /// 单击节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tree_NodeMouseClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // Only nodes built by BindTree carry the "Filter" tag.
            if (e.Node != null && e.Node .Tag .ToString ()=="Filter")
            {
                // ToolTipText holds the ItemFilters key that BindTree wrote for this node.
                int id = Convert.ToInt16(e.Node.ToolTipText);
                //取出条件块
                ItemFilter item = ItemFilters[id];
                // Remembered so that btnFilter can open this condition's nested filters, and so
                // that the next data source Add or Edit copies them.
                TempItem = item;
                //填充区域
                
                ComparisonObjectValueType dataType = (ComparisonObjectValueType)item.ComparisonObjectType;
                // Setting Text on these drop-down lists selects the entry with exactly that text.
                cbFields.Text = item.FieldName;
                cbComparison.Text = item.Comparison;
                // Value v maps to index v - 1; for example, a value of 3 selects index 2. Changing
                // the index fires cbObjectType_SelectedIndexChanged, which shows the matching
                // editor.
                cbObjectType.SelectedIndex = Convert.ToInt16(dataType) - 1;
                switch (dataType)
                {
                    case ComparisonObjectValueType.字符:
                        txtValue.Text = item.FilterText.Text;
                        break;
                    case ComparisonObjectValueType.书签:
                        txtValue.Text = item.FilterBookmark .Text;
                        break;
                    case ComparisonObjectValueType.参数:
                        txtValue.Text = item.FilterParameter.Text;
                        break;
                    case ComparisonObjectValueType.数据源:
                        // Setting cbDs.Text fires cbDs_SelectedIndexChanged, which refills
                        // cbTargetFields. The target field can be selected only after that, so
                        // this order is required.
                        cbDs.Text = item.FilterDatasource.SourceName;
                        cbTargetFields.Text = item.FilterDatasource.FieldName;
                        cbListType.SelectedIndex = Convert.ToInt16(item.FilterDatasource.ListType) - 1;
                        // Red marks a condition whose data source has its own group or conditions.
                        // FilterGroupName must be non-null here.
                        if (item.FilterDatasource.FilterGroupName.Length > 0 || item.FilterDatasource.Filters.FilterS.Count > 0)
                        {
                            btnFilter.ForeColor = Color.Red;
                        }
                        else
                        {
                            btnFilter.ForeColor = Color.Black;
                        }
                        break;
                    default:
                        break;
                }
            }


           
           
        }

        /// <summary>
        /// 编辑条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnEdit_Click(object sender, EventArgs e)
        {
            // Uses the selected node and the values now in the editors. The item is updated in
            // place, so its key and its place in the order stay the same.
            if (tree.SelectedNode != null)
            {
                //节点Id
                int id = Convert.ToInt16(tree.SelectedNode.ToolTipText);
                //取出条件块
                ItemFilter item = ItemFilters[id];
                //更新item
                GetNewOrEditItem(item);
                //重加载
                BindTree();
            }
        }
        /// <summary>
        /// 删除节点
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (tree.SelectedNode != null)
            {
                //节点Id
                int id = Convert.ToInt16(tree.SelectedNode.ToolTipText);
                // The other keys are not renumbered. Gaps do no harm, because every lookup goes
                // through the key stored in ToolTipText.
                ItemFilters.Remove(id);
                BindTree();
            }
        }
        /// <summary>
        /// 取消
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            // The owner is not written to, so the edits held in ItemFilters are dropped with the
            // form.
            this.Close();
            this.DialogResult = DialogResult.Cancel;
            
        }
        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOk_Click(object sender, EventArgs e)
        {
            // Group mode stores only the group name and empties the owner's own conditions,
            // discarding ItemFilters. txtGroupName is filled only by BindGroup when a group is
            // selected in lbGroup.
            if (cbUserGroup.Checked)
            {
                //验证
                if (txtGroupName.Text == "")
                {
                    MessageBox.Show("请选择筛选组");
                    return;
                }
                // Only the first non-null owner, in the usual order, gets the group name.
                if (bm != null)
                {
                    bm.BookmarkDatasource.Filters.FilterS.Clear();
                    bm.BookmarkDatasource.FilterGroupName = txtGroupName.Text;

                }
                else if (com != null)
                {
                    com.ComputingDataSource.Filters.FilterS.Clear();
                    com.ComputingDataSource.FilterGroupName = txtGroupName.Text;
                }
                else if (dataDs != null)
                {
                    dataDs.Filters.FilterS.Clear();
                    dataDs.FilterGroupName = txtGroupName.Text;
 
                }
                else if (gv != null)
                {
                    gv.BookmarkDatasource.Filters.FilterS.Clear();
                    gv.BookmarkDatasource.FilterGroupName = txtGroupName.Text;
                }
                else if (conCom != null)
                {
                    conCom.ComputingDataSource.Filters.FilterS.Clear();
                    conCom.ComputingDataSource.FilterGroupName = txtGroupName.Text;
                }
                else if (con != null)
                {
                    con.ConditionDatasource.Filters.FilterS.Clear();
                    con.ConditionDatasource.FilterGroupName = txtGroupName.Text;
                }
                else if (Item != null)
                {
                    Item.FilterDatasource.Filters.FilterS.Clear();
                    Item.FilterDatasource.FilterGroupName = txtGroupName.Text;
                }
            }
            else
            {
                //清除筛选组
                if (bm != null)
                {
                    // Condition mode removes any group name and empties each non-null owner's
                    // list. The conditions below are added only to the first non-null owner.
                    bm.BookmarkDatasource.Filters.FilterS.Clear();
                    bm.BookmarkDatasource.FilterGroupName = "";
                }
                if (com != null)
                {
                    com.ComputingDataSource.Filters.FilterS.Clear();
                    com.ComputingDataSource.FilterGroupName = "";
                }
                if (dataDs != null)
                {
                    dataDs.Filters.FilterS.Clear();
                    dataDs.FilterGroupName = "";
                }
                if (gv != null)
                {
                    gv.BookmarkDatasource.Filters.FilterS.Clear();
                    gv.BookmarkDatasource.FilterGroupName = "";
                }
                if (conCom != null)
                {
                    conCom.ComputingDataSource.Filters.FilterS.Clear();
                    conCom.ComputingDataSource.FilterGroupName = "";
                }
                if (con != null)
                {
                    con.ConditionDatasource.Filters.FilterS.Clear();
                    con.ConditionDatasource.FilterGroupName = "";
                }
                if (Item != null)
                {
                    Item.FilterDatasource.Filters.FilterS.Clear();
                    Item.FilterDatasource.FilterGroupName = "";
                }
                //写入筛选块
                Filter item;
                // SortedDictionary enumerates keys in ascending order, which is the order of
                // adding, so the saved order matches the tree.
                foreach (KeyValuePair<int, ItemFilter> kvp in ItemFilters)
                {
                    item = kvp.Value;
                    if (bm != null)
                    {
                        // ItemFilter values are added directly as Filter, so the owner keeps the
                        // very objects edited in this dialog, in key order.
                        bm.BookmarkDatasource.Filters.FilterS.Add(item);
                    }
                    else if (com != null)
                    {
                        com.ComputingDataSource.Filters.FilterS.Add (item);
                    }
                    else if (dataDs != null)
                    {
                        dataDs.Filters.FilterS.Add(item);
                    }
                    else if (gv != null)
                    {
                        gv.BookmarkDatasource.Filters.FilterS.Add(item);
                    }
                    else if (conCom != null)
                    {
                        conCom.ComputingDataSource.Filters.FilterS.Add(item);
                    }
                    else if (con != null)
                    {
                        con.ConditionDatasource.Filters.FilterS.Add(item);
                    }
                    else if (Item != null)
                    {
                        Item.FilterDatasource.Filters.FilterS.Add(item);
                    }
                }
            }
            // DialogResult is set before Close, so the caller of ShowDialog receives OK.
            this.DialogResult = DialogResult.OK;
            
            this.Close();
        }
        /// <summary>
        /// 打开筛选设置分组界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSettingGroup_Click(object sender, EventArgs e)
        {
            // The group editor is shown modally and its result is not read here.
            frmFilterGroups fg = new frmFilterGroups();
            fg.ShowDialog();
        }
        /// <summary>
        /// 选中一个筛选组
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Also runs when frmFilters_Load selects a group by index or by name.
            BindGroup();

        }
        private void BindGroup()
        {
            // Line collects the text of every condition in the group, one per line, for txtTips.
            string Line = string.Empty;   //筛选文本

            //获取筛选组
            txtGroupName.Text = lbGroup.Text;
            int index = 0;
            // Looked up by the listed group name. When no group is found, txtTips is set to an
            // empty string.
            FilterGroup filteroup = Global.curConfig.FilterGroups.FilterGroupS[lbGroup.Text];
            if (filteroup != null)
            {
                TreeNode node;
                foreach (Filter filter in filteroup.FilterS)
                {
                    if (index > 0)
                    {
                        // Each condition after the first starts on a new line and begins with its
                        // logic symbol.
                        Line += "\r\n";
                    }
                    node = new TreeNode();
                    if (index > 0)
                    {
                        Line += filter.LogicSymbol;
                    }
                    Line += filter.BeforeSign;   //前部分括号
                    // Unlike BindTree, the group text includes each condition's own source name,
                    // since a group is stored apart from any owner.
                    Line = Line + "[数据源:" + filter.SourceName + "." + filter.FieldName;    //字段
                    Line = Line + "] " + filter.Comparison;     //比较值
                    switch (filter.ComparisonObjectType)
                    {
                        case QuataRen.TemplateXml.ComparisonObjectValueType.书签:
                            Line = Line + ":[书签" + filter.FilterBookmark.Text + "]";
                            break;
                        case QuataRen.TemplateXml.ComparisonObjectValueType.参数:
                            Line += filter.FilterParameter.Text;
                            break;
                        case QuataRen.TemplateXml.ComparisonObjectValueType.字符:
                            Line = Line + "\"" + filter.FilterText.Text;
                            break;
                        case QuataRen.TemplateXml.ComparisonObjectValueType.数据源:
                            Line = Line + filter.FilterDatasource.SourceName + "." + filter.FilterDatasource.FieldName;
                            break;
                        default:
                            break;
                    }
                    Line += filter.AfterSign;    //后部分括号
                    node.Tag = "Filter";
                    node.ToolTipText = index.ToString();
                    node.Text = Line;
                    index++;
                }
            }

            txtTips.Text = Line;


        }
        /// <summary>
        /// 打开参数选择，主要用于文本输入框
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRef_Click(object sender, EventArgs e)
        {
            // The current value is handed to the picker so it can start from it, and txtValue is
            // replaced only when the picker closes with OK.
            frmPara fp = new frmPara();
            fp.IsGloalb = true;
            fp.strValue = txtValue.Text;
            DialogResult dr = fp.ShowDialog();
            if (dr == DialogResult.OK)
            {
                txtValue.Text = fp.strValue; 
            }
        }
        /// <summary>
        /// 添加括号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnAddbracket_Click(object sender, EventArgs e)
        {
            //要使用括号，必须选择超1个节点
            int icount = 0;
            // Checked nodes are gathered in tree order, which is ascending key order, because
            // BindTree adds the nodes that way.
            List<TreeNode> listNode = new List<TreeNode>();
            for (int k = 0; k < tree.Nodes.Count; k++)
            {
                if (tree.Nodes[k].Checked)
                {
                    icount = icount + 1;
                    listNode.Add(tree.Nodes[k]);
                }
            }

            if (icount > 1)
            {
                // Brackets are applied to the conditions in ItemFilters; a checked node's
                // ToolTipText is its ItemFilters key. The first checked node gets "(" appended to
                // BeforeSign, and the last one gets ")" appended to AfterSign.
                int index = Convert.ToInt16(listNode[0].ToolTipText);
                Filter filter = ItemFilters[index];
                // For example, with keys 1 and 3 checked, key 1 gets BeforeSign "(" and key 3 gets
                // AfterSign ")". Adding brackets to the same pair twice gives "((" and "))".
                filter.BeforeSign += "(";
                index = Convert.ToInt16(listNode[icount - 1].ToolTipText);
                filter = ItemFilters[index];
                filter.AfterSign += ")";
                BindTree();

            }
        }
        /// <summary>
        /// 删除括号
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDelbracket_Click(object sender, EventArgs e)
        {
            //要使用括号，必须选择超1个节点
            int icount = 0;
            List<TreeNode> listNode = new List<TreeNode>();
            for (int k = 0; k < tree.Nodes.Count; k++)
            {
                if (tree.Nodes[k].Checked)
                {
                    icount = icount + 1;
                    listNode.Add(tree.Nodes[k]);
                }
            }

            if (icount > 1)
            {
                int index = Convert.ToInt16(listNode[0].ToolTipText);
                Filter firstFilter = ItemFilters[index];
                index = Convert.ToInt16(listNode[icount - 1].ToolTipText);
                Filter lastFilter = ItemFilters[index];
                // Both ends must hold a bracket somewhere in their signs; otherwise nothing
                // changes.
                if (firstFilter.BeforeSign.IndexOf("(") != -1 && lastFilter.AfterSign.IndexOf(")") != -1)
                {
                    // Removes the first character of BeforeSign and the last character of
                    // AfterSign. For example, "((" becomes "(" and "))" becomes ")".
                    firstFilter.BeforeSign = firstFilter.BeforeSign.Substring(1, firstFilter.BeforeSign.Length - 1);
                    lastFilter.AfterSign = lastFilter.AfterSign.Substring(0, lastFilter.AfterSign.Length - 1);
                    BindTree();

                }
            }
        }
        /// <summary>
        /// 打开过滤设置界面
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            // A condition must have been clicked in the tree first.
            if (TempItem == null)
            {
                MessageBox.Show("请选择条件块！");
                return;
            }
            // The nested dialog uses TempItem as its owner, so on OK it writes the group name or
            // the conditions straight into TempItem.FilterDatasource.
            frmFilters frm = new frmFilters(TempItem);
            frm.ShowDialog();
            // The colour is refreshed from TempItem's state after the nested dialog closes,
            // whatever that dialog returned.
            if (TempItem.FilterDatasource.FilterGroupName.Length > 0 || TempItem.FilterDatasource.Filters.FilterS.Count > 0)
            {
                btnFilter.ForeColor = Color.Red;
            }
            else
            {
                btnFilter.ForeColor = Color.Black;
            }
            // TempItem is cleared here, so the next Add or Edit copies no nested filters until a
            // node is clicked again.
            TempItem = null;

        }
    }
}
