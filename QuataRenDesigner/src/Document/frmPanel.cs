/*
 * Edits the calculation settings of the bookmark named in the current document form's bookmark
 * name box, from a floating tool window. On load, ReadComputing first copies the stored settings
 * into private fields. The operator, value type, data source and global value lists are then
 * filled, and ShowComputing finally pushes the fields into the controls. Every combo box and text
 * box change calls SaveToValue, which looks the bookmark up again by name and writes the operator,
 * the value type and the input that matches that type into its BookmarkComputing. The check box
 * alone writes the bookmark's IsComputing flag and shows or hides the settings group.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using QuataRen.TemplateXml;
namespace QuataRen.Designer.Document
{
    public partial class frmPanel : BaseForm
    {

        public frmPanel()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opens the filter group dialog modally, and the using block disposes it once ShowDialog
        /// returns. Unlike button2_Click, it passes no bookmark to the dialog.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            
            using (frmFilterGroups frm = new frmFilterGroups())
            {
                frm.ShowDialog();
            }
        }

        /// <summary>
        /// These hold the bookmark's settings between ReadComputing and ShowComputing. strText
        /// serves the text, bookmark, parameter and global value types; strds and strField serve
        /// the data source type.
        /// </summary>
        private bool bIsComputing;
        private string comOperator;
        private int iComputingValueType;
        private string strText;
        private string strds;
        private string strField;

        /// <summary>
        /// 窗口加载完毕
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPanel_Load(object sender, EventArgs e)
        {
            // This runs before the value type list has any items. Selecting the first global value
            // fires SaveToValue, which finds no selected value type and writes nothing.
            LoadGlobalValues();

            // This reads the bookmark into fields only; the controls are filled later by
            // ShowComputing, once their item lists exist.
            ReadComputing();

            // Puts the global value list in the same slot as the text box, so only one of the
            // inputs CtrlSeting shows sits there at a time.
            cbGloabelValues.Top = txtText.Top;
            //操作符
            cbOperators.Items.Add("+");
            cbOperators.Items.Add("-");
            cbOperators.Items.Add("*");
            cbOperators.Items.Add("/");
            cbOperators.Items.Add("&");

            // Selecting "+" fires SaveToValue, which still writes nothing because cbValueType is
            // empty at this point.
            cbOperators.SelectedIndex = 0;

            // Inside BindValueType, selecting the first value type fires
            // cbValueType_SelectedIndexChanged. Its SaveToValue now writes the control defaults
            // into the bookmark. The stored settings survive only because ReadComputing has
            // already copied them into fields.
            BindValueType(); //取值方式

            //数据源初始化
            foreach (QuataRen.TemplateXml.DataSource item in Global.curConfig.DataSources.DataSourceS)
            {
                cbDs.Items.Add(item.Name);
            }

            // Selecting the first source fires cbDs_SelectedIndexChanged, which fills cbFields
            // from that source and saves. With no sources, the field list stays empty.
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                cbDs.SelectedIndex = 0;
            }

            // CtrlSeting already ran from the selection made in BindValueType. Calling it again
            // now that cbDs is filled lets the data source case select a first source and field.
            ObjectItem valueTypeItem = (ObjectItem)cbValueType.SelectedItem;
            CtrlSeting(valueTypeItem.Value);

            // This runs last, after every list has items, so the operator, type, source and field
            // names set from the fields can match list entries.
            ShowComputing();
        }

        /// <summary>
        /// 加载控件中的属性值
        /// </summary>
        public void ShowComputing()
        {
            // Setting Checked fires cbComputing_CheckedChanged only when the value actually
            // changes; that handler shows the group and writes the flag back.
            cbComputing.Checked = bIsComputing;
            // When the bookmark is not computing, the controls keep the defaults chosen in
            // frmPanel_Load.
            if (bIsComputing )
            {
                // Each assignment here fires that control's change handler, so SaveToValue writes
                // the restored values back into the bookmark one by one.
                cbOperators.Text = comOperator; //操作符
                // ReadComputing stores the enum value, and the combo holds only values above zero
                // in enum order, so value N sits at index N-1 (value 1 is index 0). This holds
                // only while BookmarkValueType has contiguous values starting at 1.
                cbValueType.SelectedIndex = Convert.ToInt16(iComputingValueType) - 1;
                txtText.Text = strText; //内容如字符"张三"
                // Changing the source refills cbFields, so the field name must be set after the
                // source.
                cbDs.Text = strds;
                cbFields.Text = strField;
                // strText is shared by the text, parameter, bookmark and global value types, so it
                // also fills the global value combo; that list is DropDownList, so a name not in
                // it leaves the selection unchanged.
                cbGloabelValues.Text = strText;
            }
        }

        /// <summary>
        /// Copies the bookmark's settings into the private fields without touching any control. An
        /// empty bookmark name leaves the fields as they were. A lookup that returns null resets
        /// only bIsComputing.
        /// </summary>
        public void ReadComputing()
        {            
            string sname = Global.CurDocForm.txtBookmarkname.Text.Trim();
            if (sname != "")
            {
                Bookmark book = Global.curConfig.Bookmarks.BookmarkS[sname];
                if (book == null)
                {
                    bIsComputing = false;
                    return;
                }

                bIsComputing = book.IsComputing;
                if (bIsComputing)
                {
                    BookmarkComputing computing = book.BookmarkComputing;
                    if (computing != null)
                    {
                        comOperator = computing.Operator;

                        // The value type is kept as a number so ShowComputing can turn it into a
                        // list index; the switch casts it back to choose which sub-object holds
                        // the value.
                        iComputingValueType = Convert.ToInt16(computing.ComputingValueType);
                        // The data source type sets strds and strField and leaves strText untouched,
                        // so ShowComputing may still put an older strText into the text box.
                        switch ((ComputingValueType)iComputingValueType)
                        { 
                            case ComputingValueType.字符:
                                strText = computing.ComputingText.Text;
                                break;
                            case ComputingValueType.书签:
                                strText = computing.ComputingBookmark.Text;
                                break;
                            case ComputingValueType.参数:
                                strText = computing.ComputingParameter.Text;
                                break;
                            case ComputingValueType.数据源:
                                strds = computing.ComputingDataSource.SourceName;
                                strField = computing.ComputingDataSource.FieldName;
                                break;
                            case ComputingValueType.全局值:
                                strText = computing.ComputingGlobalValue.Text;
                                break;

                        }
                    }
                }
            }
        }

        /// <summary>
        /// 绑定取值方式
        /// </summary>
        private void BindValueType()
        {
            // Lists the BookmarkValueType values as ObjectItem entries whose Text is the enum name
            // and whose Value is the number as a string. For example, value 3 gives Value "3".
            // CtrlSeting and SaveToValue parse that string back.
            List<string> names = Enum.GetNames(typeof(BookmarkValueType)).ToList<string>();

            Array array = Enum.GetValues(typeof(BookmarkValueType));
            int count = names.Count;

            foreach (int i in array)
            {
                // Values of zero or below are left out, which is why a list index and its value
                // differ by one.
                if (i > 0)
                {
                    ObjectItem items = new ObjectItem();
                    items.Text = Enum.GetName(typeof(BookmarkValueType), i);
                    items.Value = i.ToString();
                    cbValueType.Items.Add(items);
                }
            }

            
            cbValueType.DisplayMember = "Text";
            cbValueType.ValueMember = "Value";
            // Fires cbValueType_SelectedIndexChanged, so CtrlSeting and SaveToValue run while
            // binding.
            cbValueType.SelectedIndex = 0;
        }

        /// <summary>
        /// Shows or hides the settings group and stores the flag on the bookmark. It does not call
        /// SaveToValue, so the other settings stay as last written.
        /// </summary>
        private void cbComputing_CheckedChanged(object sender, EventArgs e)
        {          
            gbComputing.Visible = cbComputing.Checked;

            string sname = Global.CurDocForm.txtBookmarkname.Text.Trim();
            if (sname != "")
            {
                Bookmark book = Global.curConfig.Bookmarks.BookmarkS[sname];
                if (book == null)
                {
                    return;
                }

                book.IsComputing = cbComputing.Checked;
            }
           
        }

        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old fields are cleared first, so a source not found by name, or one without
            // fields, leaves an empty list.
            cbFields.Items.Clear();

            QuataRen.TemplateXml.DataSource item = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (item != null)
            {
                foreach (Field field in item.Fields.FieldS)
                {
                    cbFields.Items.Add(field.Text);
                }
            }

            SaveToValue();
        }

        /// <summary>
        /// 取值方式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when the selection is cleared, and then nothing is switched or
            // saved.
            ObjectItem valueTypeItem = (ObjectItem)cbValueType.SelectedItem;
            if (valueTypeItem != null)
            {
                CtrlSeting(valueTypeItem.Value);
                SaveToValue();
            }            
        }

        /// <summary>
        /// Takes the numeric string from an ObjectItem value. All three inputs are hidden first and
        /// then at most one is shown, so a type with no case here leaves none visible.
        /// </summary>
        private void CtrlSeting(string strValueType)
        {
            BookmarkValueType type = (BookmarkValueType)Convert.ToInt16(strValueType);
            txtText.Visible = false;
            cbGloabelValues.Visible = false;
            panelData.Visible = false;
            // panelData sits below txtText in the designer; moving it up puts it where the hidden
            // text box was.
            panelData.Top = txtText.Top;
            switch (type)
            {
                case BookmarkValueType.字符:
                    txtText.Visible = true;                    
                    break;
                case BookmarkValueType.参数:
                    txtText.Visible = true;
                    
                    break;
                case BookmarkValueType.书签:
                    txtText.Visible = true;
                    break;
                case BookmarkValueType.公式:
                    txtText.Visible = true;
                    break;
                case BookmarkValueType.数据源:
                    panelData.Visible = true;
                    
                    // Selecting index 0 fires cbDs_SelectedIndexChanged only if another source was
                    // selected before. Otherwise cbFields keeps the fields it already holds.
                    if (cbDs.Items.Count > 0)
                    {
                        cbDs.SelectedIndex = 0;
                    }

                    if (cbFields.Items.Count > 0)
                    {
                        cbFields.SelectedIndex = 0;
                    }
                    break;
                case BookmarkValueType.全局值:
                    cbGloabelValues.Visible = true;
                    break;
            }
        }

        /// <summary>
        /// 保存到书签属性
        /// </summary>
        private void SaveToValue()
        {

            // Rewrites the bookmark's BookmarkComputing from the current controls. The name is
            // read from the document form on every call, so each save goes to the bookmark named
            // there at that moment. Nothing is written for an empty name, an unknown bookmark or
            // an unselected value type.
            string sname = Global.CurDocForm.txtBookmarkname.Text.Trim();
            if (sname != "")
            {
                Bookmark book = Global.curConfig.Bookmarks.BookmarkS[sname];
                if (book == null)
                {
                    return;
                }
                BookmarkComputing computing = book.BookmarkComputing;

                ObjectItem valueTypeItem = (ObjectItem)cbValueType.SelectedItem;
                if (valueTypeItem != null)
                {
                    // The list holds BookmarkValueType numbers, cast here to ComputingValueType,
                    // so the two enums are matched by numeric value.
                    computing.ComputingValueType = (TemplateXml.ComputingValueType)Convert.ToInt16(valueTypeItem.Value);
                    computing.Operator = cbOperators.Text;

                    switch ((ComputingValueType)computing.ComputingValueType)
                    { 
                        case ComputingValueType.字符:
                            computing.ComputingText.Text = txtText.Text;
                            break;
                        case ComputingValueType.书签:
                            // A bookmark cannot take its own name as its source. The warning
                            // returns before the name is stored, but the value type and operator
                            // above are already written.
                            if (txtText.Text == book.Name)
                            {
                                MessageBox.Show("书签自身相加将会形成死循环，请注意！");
                                return;
                            }

                            computing.ComputingBookmark.Text = txtText.Text;
                            break;
                        case ComputingValueType.参数:
                            computing.ComputingParameter.Text = txtText.Text;
                            break;
                        case ComputingValueType.数据源:
                            computing.ComputingDataSource.SourceName = cbDs.Text;
                            computing.ComputingDataSource.FieldName = cbFields.Text;
                            break;
                        case ComputingValueType.全局值:
                            computing.ComputingGlobalValue.Text = cbGloabelValues.Text;
                            break;                            
                    }                    
                }
            }    
        }

        private void cbOperators_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveToValue();
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {
            SaveToValue();
        }

        private void cbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveToValue();
        }

        private void txtText_KeyUp(object sender, KeyEventArgs e)
        {
            SaveToValue();
        }

        /// <summary>
        /// Passes the current bookmark's BookmarkComputing object to the filter dialog. Nothing
        /// opens for an empty name or a bookmark the lookup does not find.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            string sname = Global.CurDocForm.txtBookmarkname.Text.Trim();
            if (sname != "")
            {
                Bookmark book = Global.curConfig.Bookmarks.BookmarkS[sname];
                if (book == null)
                {
                    return;
                }

                using (frmFilters frm = new frmFilters(book.BookmarkComputing))
                {
                    frm.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from the current configuration's global value names. Selecting the
        /// first entry fires cbGloabelValues_SelectedIndexChanged and so SaveToValue, which stores
        /// that name when the global value type is selected.
        /// </summary>
        public void LoadGlobalValues()
        {
            cbGloabelValues.Items.Clear();
            GlobalValueCollection values = Global.curConfig.GlobalValues.GlobalValueS;
            foreach (GlobalValue item in values)
            {
                cbGloabelValues.Items.Add(item.Name);
            }

            if (cbGloabelValues.Items.Count > 0)
            {
                cbGloabelValues.SelectedIndex = 0;
            }
        }

        private void cbGloabelValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            SaveToValue();
        }
    }
}
