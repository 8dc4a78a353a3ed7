/*
 * Provides a one-row editor that lets the user pick where a computed value comes from (text,
 * parameter, bookmark, a data source field with list style and filters, or a global value) and
 * writes that choice into a BookmarkComputing or a ConditionComputing model. On Load it fills the
 * combo boxes from two enums and from Global.curConfig. It then pushes the model into the controls
 * through ShowValue and clears IsLoad as its last step. After that, every change handler calls
 * SaveToValue, which reads the chosen type and copies the matching control's text into the
 * matching model field. CtrlSeting only switches which editors are visible for the chosen type.
 * The control shares state with Global.curConfig for lists and with Global.CurDocForm for the
 * current bookmark name.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// 计算控件
    /// </summary>
    public partial class CtrlComputing : UserControl
    {
        //书签计算, 单元格计算
        public BookmarkComputing com;
        //条件计算
        public ConditionComputing conCom;
        /// <summary>
        /// IsLoad starts true so that filling the combo boxes during setup does not write back into
        /// the model. The change handlers save only once it is cleared. Normally only one of the
        /// two models is non-null; SaveToValue prefers com when both are set.
        /// </summary>
        public CtrlComputing(BookmarkComputing _com, ConditionComputing _conCom)
        {
            IsLoad = true;
            com = _com;
            conCom = _conCom;
            // InitializeComponent attaches the change handlers. By this point IsLoad is already
            // true, so selection changes made during setup do not call SaveToValue.
            InitializeComponent();
        }
        /// <summary>
        /// Fills the list-style combo from the ListType enum. Each item's Value is the enum's
        /// integer as a string, which SaveToValue parses back. Setting SelectedIndex to 0 raises
        /// the change event; it does not save while IsLoad is true.
        /// </summary>
        private void BindDataListType()
        {
            // The foreach below unboxes each enum value to int. Items are added in the order
            // Enum.GetValues returns them, which is by underlying value, so index 0 is the
            // lowest-valued member.
            List<string> names = Enum.GetNames(typeof(ListType)).ToList<string>();
            Array values = Enum.GetValues(typeof(ListType));
            int capacity = names.Count;
            foreach (int value in values)
            {

                ObjectItem item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ListType), value);
                // The enum integer is kept as a string, for example "1". It is turned back into
                // the enum with Convert.ToInt16 in SaveToValue and compared through
                // ObjectItem.SelectByValue in ShowValue.
                item.Value = value.ToString();
                this.cbListType.Items.Add(item);
            }
            this.cbListType.DisplayMember = "Text";
            this.cbListType.ValueMember = "Value";
            this.cbListType.SelectedIndex = 0;

        }
        /// <summary>
        /// 加载全局值
        /// </summary>
        public void LoadGlobalValues()
        {
            // Cleared first so that calling this again does not duplicate entries.
            cbGloabelValues.Items.Clear();
            // The list is read from the current configuration on each call, so calling this again
            // picks up global values added since the control loaded.
            GlobalValueCollection values = Global.curConfig.GlobalValues.GlobalValueS;
            foreach (GlobalValue value in values)
            {
                cbGloabelValues.Items.Add(value.Name);
            }
            // With no global values nothing is selected, and SaveToValue would store an empty
            // name.
            if (cbGloabelValues.Items.Count > 0)
            {
                cbGloabelValues.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Same Text/Value scheme as the list-style combo. DropDownList stops free typing, so
        /// SelectedItem is always an ObjectItem or null.
        /// </summary>
        private void BindValueType()
        {
            List<string> names = Enum.GetNames(typeof(ComputingValueType)).ToList<string>();
            Array values = Enum.GetValues(typeof(ComputingValueType));
            int capacity = names.Count;
            foreach (int value in values)
            {
                
                ObjectItem item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ComputingValueType), value);
                item.Value = value.ToString();
                // Items are only ever added here, so every Value in cbValueType is an integer
                // string that CtrlSeting and SaveToValue can convert.
                this.cbValueType.Items.Add(item);
            }
            this.cbValueType.DisplayMember = "Text";
            this.cbValueType.ValueMember = "Value";
            this.cbValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            // Selecting index 0 raises cbValueType_SelectedIndexChanged, which runs CtrlSeting so
            // that only the first type's editors are visible before ShowValue picks the stored
            // type.
            this.cbValueType.SelectedIndex = 0;

        }

        /// <summary>
        /// 设置控件的显示
        /// </summary>
        /// <param name="strValueType"></param>
        private void CtrlSeting(string strValueType)
        {
            // The value string is the enum integer, for example "2", which becomes
            // (ComputingValueType)2.
            ComputingValueType valueType = (ComputingValueType)Convert.ToInt16(strValueType);
            // Every optional editor is hidden first, so switching type never leaves the previous
            // type's controls showing.
            this.txtText.Visible = false;
            this.lblDs.Visible = false;
            this.cbDs.Visible = false;
            this.lblFields.Visible = false;
            this.cbFields.Visible = false;
            this.btnFilter.Visible = false;
            this.cbGloabelValues.Visible = false;
            this.cbListType.Visible = false;
            // A type with no case here leaves every optional editor hidden, and only the check box
            // and the type combo remain visible.
            switch (valueType)
            {
                // Bookmark, text and parameter all share the one text box; only the field written
                // in SaveToValue differs.
                case ComputingValueType.书签:
                    txtText.Visible = true;
                    break;
                case ComputingValueType.字符:
                    txtText.Visible = true;
                    break;
                case ComputingValueType.参数:
                    txtText.Visible = true;
                    break;
                case ComputingValueType.数据源:
                    // The data source layout shows six controls at once: the source and field
                    // combos with their labels, the list-style combo and the filter button.
                    lblDs.Visible = true;
                    lblFields.Visible = true;
                    cbFields.Visible = true;
                    cbDs.Visible = true;
                    btnFilter.Visible = true;
                    cbListType.Visible = true;
                    break;
                case ComputingValueType.全局值:
                    cbGloabelValues.Visible = true;
                    break;

            }
        }

        private void cbValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedItem is null when no type is selected. CtrlSeting is then skipped, but
            // SaveToValue still runs and does nothing because of its own null check.
            ObjectItem item = (ObjectItem)cbValueType.SelectedItem;
            if (item != null)
            {
                CtrlSeting(item.Value);
            }
            // Showing the right controls always happens, but the model is only written after
            // loading finishes.
            if (IsLoad == false)
            {
                SaveToValue();
            }
        }
        /// <summary>
        /// 保存至值
        /// </summary>
        public void SaveToValue()
        {
            // The name is read from the document window on every save, so Global.CurDocForm must
            // be set whenever a value changes.
            string curBookmark = Global.CurDocForm.txtBookmarkname.Text.Trim();
            ObjectItem item = (ObjectItem)cbValueType.SelectedItem;
            if (item != null)
            {
                if (com != null)
                {
                    // The type is stored before the switch, so it changes even when the bookmark
                    // branch below refuses the value.
                    com.ComputingValueType = (TemplateXml.ComputingValueType)Convert.ToInt16(item.Value);
                    // The switch uses the value just stored rather than the combo item, so the
                    // branch taken always matches what the model now holds.
                    switch (com.ComputingValueType)
                    {
                        case TemplateXml.ComputingValueType.字符:

                            // Only the field for the current type is written, and the other fields
                            // keep their old contents. Because all three text types share txtText,
                            // switching from 字符 with "abc" to 参数 also copies "abc" into
                            // ComputingParameter.
                            com.ComputingText.Text = txtText.Text;

                            break;
                        case TemplateXml.ComputingValueType.书签:
                            // A bookmark computed from itself would recurse without end. The old
                            // bookmark text is kept and only a message is shown. The check is
                            // exact: txtText is not trimmed while the current bookmark name is.
                            if (txtText.Text == curBookmark)
                            {
                                MessageBox.Show("计算书签失败(书签自已计算自已将引起死循环),请更换右侧书签名.");
                                break;
                            }
                            com.ComputingBookmark.Text = txtText.Text;
                            break;
                        case TemplateXml.ComputingValueType.参数:

                            com.ComputingParameter.Text = txtText.Text;

                            break;
                        case TemplateXml.ComputingValueType.数据源:
                            // These take the combos' display text, which is an empty string when
                            // nothing is selected, so empty names can be stored.
                            com.ComputingDataSource.SourceName = cbDs.Text;
                            com.ComputingDataSource.FieldName = cbFields.Text;
                            // With no list style selected, List is stored as the default.
                            ObjectItem listTypeItem = (ObjectItem)cbListType.SelectedItem;
                            if (listTypeItem != null)
                            {

                                // The list-style Value is the ListType integer string produced by
                                // BindDataListType, for example "0", which becomes (ListType)0.
                                com.ComputingDataSource.ListType = (TemplateXml.ListType)Convert.ToInt16(listTypeItem.Value);


                            }
                            else
                            {
                                com.ComputingDataSource.ListType = TemplateXml.ListType.List;
                            }
                            break;
                        case TemplateXml.ComputingValueType.全局值:
                            com.ComputingGlobalValue.Text = cbGloabelValues.Text;
                            break;

                    }
                }
                else if (conCom != null)
                {
                    // This branch is reached only when com is null, and it mirrors the com branch
                    // field by field.
                    conCom.ComputingValueType = (TemplateXml.ComputingValueType)Convert.ToInt16(item.Value);
                    switch (conCom.ComputingValueType)
                    {
                        case TemplateXml.ComputingValueType.字符:

                            conCom.ComputingText.Text = txtText.Text;

                            break;
                        case TemplateXml.ComputingValueType.书签:
                            // Same self-reference guard as the bookmark branch above.
                            if (txtText.Text == curBookmark)
                            {
                                MessageBox.Show("计算书签失败(书签自已计算自已将引起死循环),请更换右侧书签名.");
                                break;
                            }
                            conCom.ComputingBookmark.Text = txtText.Text;
                            break;
                        case TemplateXml.ComputingValueType.参数:

                            conCom.ComputingParameter.Text = txtText.Text;

                            break;
                        case TemplateXml.ComputingValueType.数据源:
                            // As in the com branch, an empty source or field combo stores empty
                            // names.
                            conCom.ComputingDataSource.SourceName = cbDs.Text;
                            conCom.ComputingDataSource.FieldName = cbFields.Text;
                            // Same fallback to List as the branch above.
                            ObjectItem listTypeItem = (ObjectItem)cbListType.SelectedItem;
                            if (listTypeItem != null)
                            {
                                conCom.ComputingDataSource.ListType = (TemplateXml.ListType)Convert.ToInt16(listTypeItem.Value);

                            }
                            else
                            {
                                conCom.ComputingDataSource.ListType = TemplateXml.ListType.List;
                            }
                            break;
                        case TemplateXml.ComputingValueType.全局值:
                            conCom.ComputingGlobalValue.Text = cbGloabelValues.Text;
                            break;

                    }
                }
                
            }
            
        }

        /// <summary>
        /// Reloads the fields of the chosen data source by name. If the name is unknown, the field
        /// list stays empty. Selecting the first field raises that combo's handler, so the model
        /// may be saved twice.
        /// </summary>
        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The old source's fields are dropped first, so the field list never mixes fields from
            // two sources.
            cbFields.Items.Clear();
            // The lookup is by the source's displayed name, which Load fills from the same
            // DataSourceS collection.
            TemplateXml.DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (ds != null)
            {
                foreach (TemplateXml.Field field in ds.Fields.FieldS)
                {
                    cbFields.Items.Add(field.Text);
                }
                if (cbFields.Items.Count > 0)
                {
                    cbFields.SelectedIndex = 0;
                }
            }
            // During Load this handler runs too (when cbDs gets its first selection or ShowValue
            // sets its text), refilling the fields without saving.
            if (IsLoad == false)
            {
                SaveToValue();
            }
        }

        /// <summary>
        /// The filter button turns red when a filter group name or at least one filter is set, and
        /// black otherwise. The colour only updates when the dialog returns OK.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            string curBookmark = Global.CurDocForm.txtBookmarkname.Text.Trim();
            if (com != null)
            {
                // The dialog is given com itself, and the colour check below reads the filter
                // state back from com. The using block disposes the dialog once it closes.
                using (frmFilters frm = new frmFilters(com))
                {
                    frm.ShowDialog();
                    // Cancelling leaves the button colour unchanged.
                    if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        if (com.ComputingDataSource.FilterGroupName.Length > 0 || com.ComputingDataSource.Filters.FilterS.Count > 0)
                        {
                            this.btnFilter.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.btnFilter.ForeColor = Color.Black;
                        }
                    }
                }
            }
            else if (conCom != null)
            {
                // Same dialog and colour logic as above, applied to conCom when com is null.
                using (frmFilters frm = new frmFilters(conCom))
                {
                    frm.ShowDialog();
                    if (frm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        if (conCom.ComputingDataSource.FilterGroupName.Length > 0 || conCom.ComputingDataSource.Filters.FilterS.Count > 0)
                        {
                            this.btnFilter.ForeColor = Color.Red;
                        }
                        else
                        {
                            this.btnFilter.ForeColor = Color.Black;
                        }
                    }
                }
            }
            
        }

        /// <summary>
        /// Saves on every key release, so the model follows typing without needing a focus change.
        /// </summary>
        private void txtText_KeyUp(object sender, KeyEventArgs e)
        {
            // KeyUp also fires for keys that do not change the text, such as arrows. Those cause a
            // save that rewrites the same text.
            if (IsLoad == false)
            {
                SaveToValue();
            }
        }

        private void cbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Fires both for user picks and for the automatic first-field selection in
            // cbDs_SelectedIndexChanged.
            if (IsLoad == false)
            {
                SaveToValue();
            }
        }
        #region 自动生成
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            // Only managed components are released when disposing is true, and the base class
            // disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        private System.Windows.Forms.Button btnFilter;
        private System.Windows.Forms.Label lblFields;
        private System.Windows.Forms.Label lblDs;
        internal System.Windows.Forms.Panel panelModule;
        internal System.Windows.Forms.CheckBox cbCheck;
        internal System.Windows.Forms.ComboBox cbFields;
        internal System.Windows.Forms.ComboBox cbDs;
        internal System.Windows.Forms.TextBox txtText;
        internal System.Windows.Forms.ComboBox cbValueType;
        private System.Windows.Forms.ComboBox cbGloabelValues;
        
        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.panelModule = new System.Windows.Forms.Panel();
            this.cbGloabelValues = new System.Windows.Forms.ComboBox();
            this.btnFilter = new System.Windows.Forms.Button();
            this.cbFields = new System.Windows.Forms.ComboBox();
            this.lblFields = new System.Windows.Forms.Label();
            this.cbDs = new System.Windows.Forms.ComboBox();
            this.lblDs = new System.Windows.Forms.Label();
            this.cbCheck = new System.Windows.Forms.CheckBox();
            this.txtText = new System.Windows.Forms.TextBox();
            this.cbValueType = new System.Windows.Forms.ComboBox();
            this.cbListType = new System.Windows.Forms.ComboBox();
            this.panelModule.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelModule
            // 
            this.panelModule.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelModule.Controls.Add(this.cbListType);
            this.panelModule.Controls.Add(this.cbGloabelValues);
            this.panelModule.Controls.Add(this.btnFilter);
            this.panelModule.Controls.Add(this.cbFields);
            this.panelModule.Controls.Add(this.lblFields);
            this.panelModule.Controls.Add(this.cbDs);
            this.panelModule.Controls.Add(this.lblDs);
            this.panelModule.Controls.Add(this.cbCheck);
            this.panelModule.Controls.Add(this.txtText);
            this.panelModule.Controls.Add(this.cbValueType);
            this.panelModule.Location = new System.Drawing.Point(3, 3);
            this.panelModule.Name = "panelModule";
            this.panelModule.Size = new System.Drawing.Size(671, 30);
            this.panelModule.TabIndex = 4;
            // 
            // cbGloabelValues
            // 
            this.cbGloabelValues.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGloabelValues.FormattingEnabled = true;
            this.cbGloabelValues.Location = new System.Drawing.Point(98, 4);
            this.cbGloabelValues.Name = "cbGloabelValues";
            this.cbGloabelValues.Size = new System.Drawing.Size(202, 20);
            this.cbGloabelValues.TabIndex = 8;
            this.cbGloabelValues.SelectedIndexChanged += new System.EventHandler(this.cbGloabelValues_SelectedIndexChanged);
            // 
            // btnFilter
            // 
            this.btnFilter.Location = new System.Drawing.Point(623, 2);
            this.btnFilter.Name = "btnFilter";
            this.btnFilter.Size = new System.Drawing.Size(43, 23);
            this.btnFilter.TabIndex = 7;
            this.btnFilter.Text = "筛选";
            this.btnFilter.UseVisualStyleBackColor = true;
            this.btnFilter.Click += new System.EventHandler(this.btnFilter_Click);
            // 
            // cbFields
            // 
            this.cbFields.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFields.FormattingEnabled = true;
            this.cbFields.Location = new System.Drawing.Point(421, 5);
            this.cbFields.Name = "cbFields";
            this.cbFields.Size = new System.Drawing.Size(139, 20);
            this.cbFields.TabIndex = 6;
            this.cbFields.SelectedIndexChanged += new System.EventHandler(this.cbFields_SelectedIndexChanged);
            // 
            // lblFields
            // 
            this.lblFields.AutoSize = true;
            this.lblFields.Location = new System.Drawing.Point(380, 10);
            this.lblFields.Name = "lblFields";
            this.lblFields.Size = new System.Drawing.Size(35, 12);
            this.lblFields.TabIndex = 5;
            this.lblFields.Text = "字段:";
            // 
            // cbDs
            // 
            this.cbDs.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbDs.FormattingEnabled = true;
            this.cbDs.Location = new System.Drawing.Point(151, 5);
            this.cbDs.Name = "cbDs";
            this.cbDs.Size = new System.Drawing.Size(223, 20);
            this.cbDs.TabIndex = 4;
            this.cbDs.SelectedIndexChanged += new System.EventHandler(this.cbDs_SelectedIndexChanged);
            // 
            // lblDs
            // 
            this.lblDs.AutoSize = true;
            this.lblDs.Location = new System.Drawing.Point(104, 9);
            this.lblDs.Name = "lblDs";
            this.lblDs.Size = new System.Drawing.Size(47, 12);
            this.lblDs.TabIndex = 3;
            this.lblDs.Text = "数据源:";
            // 
            // cbCheck
            // 
            this.cbCheck.AutoSize = true;
            this.cbCheck.Location = new System.Drawing.Point(4, 8);
            this.cbCheck.Name = "cbCheck";
            this.cbCheck.Size = new System.Drawing.Size(15, 14);
            this.cbCheck.TabIndex = 0;
            this.cbCheck.UseVisualStyleBackColor = true;
            // 
            // txtText
            // 
            this.txtText.Location = new System.Drawing.Point(98, 5);
            this.txtText.Name = "txtText";
            this.txtText.Size = new System.Drawing.Size(317, 21);
            this.txtText.TabIndex = 2;
            this.txtText.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtText_KeyUp);
            // 
            // cbValueType
            // 
            this.cbValueType.FormattingEnabled = true;
            this.cbValueType.Location = new System.Drawing.Point(25, 5);
            this.cbValueType.Name = "cbValueType";
            this.cbValueType.Size = new System.Drawing.Size(70, 20);
            this.cbValueType.TabIndex = 1;
            this.cbValueType.SelectedIndexChanged += new System.EventHandler(this.cbValueType_SelectedIndexChanged);
            // 
            // cbListType
            // 
            this.cbListType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbListType.FormattingEnabled = true;
            this.cbListType.Location = new System.Drawing.Point(567, 4);
            this.cbListType.Name = "cbListType";
            this.cbListType.Size = new System.Drawing.Size(50, 20);
            this.cbListType.TabIndex = 9;
            this.cbListType.SelectedIndexChanged += new System.EventHandler(this.cbListType_SelectedIndexChanged);
            // 
            // CtrlComputing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelModule);
            this.Name = "CtrlComputing";
            this.Size = new System.Drawing.Size(679, 35);
            this.Load += new System.EventHandler(this.CtrlComputing_Load);
            this.panelModule.ResumeLayout(false);
            this.panelModule.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
        //浏览列表展示方式
        //简单方式用CheckBox,复杂方式用DataGirdView
        private ComboBox cbListType;
        /// <summary>
        /// Gates every change handler: while true, UI changes are not saved into com or conCom.
        /// </summary>
        public bool IsLoad;


        /// <summary>
        /// Fills the combos, then shows com (or conCom) in the controls; the change handlers do
        /// not save until IsLoad is cleared at the end.
        /// </summary>
        private void CtrlComputing_Load(object sender, EventArgs e)
        {
            // The order matters. The combos must hold their items before ShowValue selects values
            // in them, and IsLoad stays true throughout.
            BindDataListType();
            BindValueType();
            LoadGlobalValues();
            // Data source names come from the current configuration. If none exist, cbDs stays
            // empty and cbFields is never filled.
            cbDs.Items.AddRange(Global.curConfig.DataSources.DataSourceS.Select(ds => ds.Name).ToArray());
            if (cbDs.Items.Count > 0)
            {
                // Selecting the first source raises cbDs_SelectedIndexChanged, which loads that
                // source's fields as a default before ShowValue may pick another source.
                cbDs.SelectedIndex = 0;
            }
            // com takes precedence over conCom, matching SaveToValue. If both are null, the
            // controls keep their defaults.
            if (com != null)
            {
                ShowValue(com.ComputingValueType, com.ComputingText.Text, com.ComputingParameter.Text, com.ComputingBookmark.Text, com.ComputingGlobalValue.Text, com.ComputingDataSource);
            }
            else if (conCom != null)
            {
                ShowValue(conCom.ComputingValueType, conCom.ComputingText.Text, conCom.ComputingParameter.Text, conCom.ComputingBookmark.Text, conCom.ComputingGlobalValue.Text, conCom.ComputingDataSource);
            }
            // Cleared only after ShowValue, so the selection changes it makes do not write the
            // same values straight back into the model.
            IsLoad = false;
        }

        private void ShowValue(TemplateXml.ComputingValueType valueType, string text, string parameter, string bookmark, string globalValue, ComputingDataSource ds)
        {
            // When this changes the type selection, cbValueType_SelectedIndexChanged runs
            // CtrlSeting, so the right editors are visible before their values are filled in.
            ObjectItem.SelectByValue(cbValueType, (int)valueType);
            switch ((ComputingValueType)valueType)
            {
                case ComputingValueType.字符:
                    txtText.Text = text;
                    break;
                case ComputingValueType.参数:
                    txtText.Text = parameter;
                    break;
                case ComputingValueType.书签:
                    txtText.Text = bookmark;
                    break;
                case ComputingValueType.数据源:
                    // The source must be set before the field, because choosing a source reloads
                    // cbFields and selects its first field, which the next line then replaces.
                    cbDs.Text = ds.SourceName;
                    cbFields.Text = ds.FieldName;
                    ObjectItem.SelectByValue(cbListType, (int)ds.ListType);
                    // The button is only turned red here. Its default colour stands when no filter
                    // group name or filter is set.
                    if (ds.FilterGroupName.Length > 0 || ds.Filters.FilterS.Count > 0)
                    {
                        this.btnFilter.ForeColor = Color.Red;
                    }
                    break;
                case ComputingValueType.全局值:
                    // cbGloabelValues is a DropDownList filled by LoadGlobalValues, so the stored
                    // name is shown only if it is still among the configured global values.
                    cbGloabelValues.Text = globalValue;
                    break;
            }
        }

        private void cbGloabelValues_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsLoad == false)
            {
                // Saving copies the combo's text into the model's global value field when that
                // type is selected.
                SaveToValue();
            }
        }

        private void cbListType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A list-style change is written only while the data source type is selected;
            // otherwise SaveToValue ignores it.
            if (IsLoad == false)
            {
                SaveToValue();
            }
        }
        #endregion

    }
}
