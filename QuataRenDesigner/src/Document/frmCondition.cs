/*
 * Edits the rule sets (ConditionAtt) held by a bookmark, a global value or a condition group,
 * whichever owner the constructor received. Every handler finds the rule set again by the name
 * selected in lbConditions, testing bm, then gv, then cg. The upper controls edit the rule set's
 * new value and write it back as soon as they change. The middle box edits one condition, and Add
 * or Edit commits it. lbCondition lists the conditions, and LoadConditions rebuilds it after each
 * change. The shared IsLoad flag stops code-driven control changes from being saved back, and all
 * edits go straight into the owner's objects.
 */
using QuataRen.TemplateXml;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    using DataSource = QuataRen.TemplateXml.DataSource;
    public partial class frmCondition : Form
    {

        /// <summary>
        /// In-place rename editor for a rule set. lbConditions_DoubleClick parents it to the list
        /// and lays it over the selected row. Its KeyDown and Leave handlers are attached once in
        /// frmCondition_Load.
        /// </summary>
        private TextBox txtEdit = new TextBox();
        /// <summary>
        /// True while controls are filled in code, in Load and in
        /// lbConditions_SelectedIndexChanged. The new-value handlers test it so that filling the
        /// combos does not write their values into the rule set on display.
        /// </summary>
        private bool IsLoad = false;
        /// <summary>
        /// The first constructor can set both bm and gv. Every lookup tests bm, then gv, then cg,
        /// so bm wins when both are given.
        /// </summary>
        private Bookmark bm = null;
        private GlobalValue gv = null;
        private ConditionGroup cg = null;
        /// <summary>
        /// Edits a bookmark's rule sets, or a global value's when _bm is null. A non-null gv also
        /// opens the parameter pickers in global mode.
        /// </summary>
        public frmCondition(Bookmark _bm, GlobalValue _gv)
        {
            InitializeComponent();
            bm = _bm;
            gv = _gv;
        }
        /// <summary>
        /// Edits the rule sets held directly by a condition group; bm and gv stay null, so every
        /// lookup falls through to cg.
        /// </summary>
        public frmCondition(ConditionGroup _cg)
        {
            InitializeComponent();
            cg = _cg;
        }

        //是否符合条件时的操作
        private void rbBool_CheckedChanged(object sender, EventArgs e)
        {
            // The handler does not test Checked, so it rebuilds the operator list on every change
            // of this button. It hides the range inputs and offers six match operators. Selecting
            // index 0 leaves an operator chosen in the fresh list.
            lblMax.Visible = false;
            lblMin.Visible = false;
            txtMax.Visible = false;
            txtMin.Visible = false;
            cbOpearte.Items.Clear();
            cbOpearte.Items.Add("等于");
            cbOpearte.Items.Add("不等于");
            cbOpearte.Items.Add("为空");
            cbOpearte.Items.Add("不为空");
            cbOpearte.Items.Add("包含");
            cbOpearte.Items.Add("不包含");
            cbOpearte.SelectedIndex = 0;
        }

        //是否取得范围的变化事件
        private void rbResult_CheckedChanged(object sender, EventArgs e)
        {
            // Shows the min and max inputs and offers four operators. One of them, 大于, is stored
            // by NewOrEdit as > and mapped back when a condition is shown.
            lblMax.Visible = true;
            lblMin.Visible = true;
            txtMax.Visible = true;
            txtMin.Visible = true;
            cbOpearte.Items.Clear();
            cbOpearte.Items.Add("等于");
            cbOpearte.Items.Add("不等于");
            cbOpearte.Items.Add("大于");
            cbOpearte.Items.Add("小于");
            cbOpearte.SelectedIndex = 0;
        }



        private void frmCondition_Load(object sender, EventArgs e)
        {
            // Held for the whole of Load so the selections made below do not trigger SaveNewValue
            // against a rule set before one is chosen.
            IsLoad = true;
            cbNewDs.Left = txtNewValue.Left;
            // The field combo is placed right of the data source combo. This happens in Load, after
            // InitializeComponent has laid things out.
            cbNewFields.Left = cbNewDs.Left + cbNewDs.Width + 16;

            // txtEdit is created in code with the form rather than by the designer, so its
            // handlers are wired here, once.
            txtEdit.KeyDown += new KeyEventHandler(txtEdit_KeyDown);
            txtEdit.Leave += new EventHandler(txtEdit_Leave);

             
            // Shifts the condition's data source pickers left and chains the following controls
            // from cbDs. Example: cbDs goes from 253 to 180, so lblFields sits at 180 + 106 = 286.
            // cbFields moves from 386 to 313, cbListType sits at 313 + 89 = 402, and btnFilter at
            // 402 + 62 = 464. btnFilter's top is 67 - 2 = 65.
            int iReduceW = 73;
            lblDs.Left -= iReduceW;
            cbDs.Left -= iReduceW;
            lblFields.Left = cbDs.Left + cbDs.Width;
            cbFields.Left -= iReduceW;
            cbListType.Left = cbFields.Left + cbFields.Width;
            btnFilter.Left = cbListType.Left + cbListType.Width;
            btnFilter.Top = cbFields.Top - 2;
            btnRef1.Top = btnFilter.Top;

            // Checking rbBool fills the operator list before any condition can be shown in the
            // editing controls.
            rbBool.Checked = true;
            // BindNewValueType selects index 0, which raises cbNewValueType_SelectedIndexChanged
            // while IsLoad is set. That shows the new-value controls without saving. The next line
            // reads the same selection.
            BindNewValueType();
            ObjectItem item = (ObjectItem)cbNewValueType.SelectedItem;
            CtrlNewSeting(item.Value);

            // Both data source combos list the configured sources by name. Selecting the first
            // raises cbNewDs_SelectedIndexChanged, which fills cbNewFields, and IsLoad keeps it
            // from saving.
            cbNewDs.Items.Clear();
            foreach (DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                cbNewDs.Items.Add(ds.Name);
            }
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                cbNewDs.SelectedIndex = 0;
            }


            // Same steps for the condition editor. The type and list-type combos get their items,
            // CtrlSeting shows the controls for the first type, and cbDs is filled and its first
            // source selected, which lists that source's fields.
            BindValueType();
            BindDataListType();
            ObjectItem valueTypeItem = (ObjectItem)cbValueType.SelectedItem;
            CtrlSeting(valueTypeItem.Value);
            cbDs.Items.Clear();
            foreach (DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                cbDs.Items.Add(ds.Name);
            }
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                cbDs.SelectedIndex = 0;
            }

            // Lists the rule-set names of whichever owner is set. Selecting the first runs
            // lbConditions_SelectedIndexChanged, which loads its new value and conditions into the
            // controls.
            if (bm != null)
            {
                foreach (ConditionAtt att in bm.ConditionAtts.ConditionAttS)
                {
                    lbConditions.Items.Add(att.Name);
                }
            }
            else if (gv != null)
            {
                foreach (ConditionAtt att in gv.ConditionAtts.ConditionAttS)
                {
                    lbConditions.Items.Add(att.Name);
                }
            }
            else if (cg!=null)
            {
                foreach (ConditionAtt att in cg.ConditionAttS)
                {
                    lbConditions.Items.Add(att.Name);
                }
            }
            if (lbConditions.Items.Count > 0)
            {
                lbConditions.SelectedIndex = 0;
            }

            // From here on, user edits to the new-value controls are saved through SaveNewValue.
            IsLoad = false;

        }

        /// <summary>
        /// Adds one ObjectItem per ListType member. Text holds the member name and Value the
        /// numeric value as a string, which NewOrEdit turns back into the enum with
        /// Convert.ToInt16.
        /// </summary>
        private void BindDataListType()
        {
            List<string> li = Enum.GetNames(typeof(ListType)).ToList<string>();
            Array array = Enum.GetValues(typeof(ListType));
            int iCount = li.Count;

            ObjectItem item;
            foreach (int value in array)
            {
                item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ListType), value);
                item.Value = value.ToString();
                cbListType.Items.Add(item);
            }
            cbListType.DisplayMember = "Text";
            cbListType.ValueMember = "Value";
            // A data source condition therefore gets the first listed list type unless the user
            // picks another.
            cbListType.SelectedIndex = 0;
        }


        /// <summary>
        /// Hides every value-entry control first, then shows only the ones the chosen comparison
        /// type uses. Switching types therefore leaves nothing from the previous type visible.
        /// Example: 数据源 shows the source, field, list type and filter controls and hides txtText.
        /// 参数 shows txtText with the parameter picker.
        /// </summary>
        private void CtrlSeting(string strValueType)
        {
            ComparisonObjectValueType iValueType = (ComparisonObjectValueType)Convert.ToInt16(strValueType);
            txtText.Visible = false;
            lblDs.Visible = false;
            cbDs.Visible = false;
            lblFields.Visible = false;
            cbFields.Visible = false;
            btnFilter.Visible = false;
            btnComputs.Visible = false;
            cbListType.Visible = false;
            btnRef1.Visible = false;
            switch (iValueType)
            {
                case ComparisonObjectValueType.字符:
                    txtText.Visible = true;
                    break;
                case ComparisonObjectValueType.参数:
                    txtText.Visible = true;
                    btnRef1.Visible = true;
                    break;
                case ComparisonObjectValueType.书签:
                    txtText.Visible = true;
                    break;
                case ComparisonObjectValueType.数据源:
                    lblDs.Visible = true;
                    lblFields.Visible = true;
                    cbFields.Visible = true;
                    cbDs.Visible = true;
                    btnFilter.Visible = true;
                    cbListType.Visible = true;
                    break;
                case ComparisonObjectValueType.公式:
                    txtText.Visible = true;
                    btnComputs.Visible = true;
                    break;
                // A value that matches no case leaves all of these controls hidden.
                default:
                    break;
            }
        }

        /// <summary>
        /// Same pattern as BindDataListType. Selecting index 0 raises
        /// cbValueType_SelectedIndexChanged, which runs CtrlSeting for the first type.
        /// </summary>
        private void BindValueType()
        {
            List<string> li = Enum.GetNames(typeof(ComparisonObjectValueType)).ToList<string>();
            Array array = Enum.GetValues(typeof(ComparisonObjectValueType));
            int iCount = li.Count;

            ObjectItem item;
            foreach (int value in array)
            {
                item = new ObjectItem();
                item.Text = Enum.GetName(typeof(ComparisonObjectValueType), value);
                item.Value = value.ToString();
                cbValueType.Items.Add(item);
            }
            cbValueType.DisplayMember = "Text";
            cbValueType.ValueMember = "Value";
            cbValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbValueType.SelectedIndex = 0;
        }


        /// <summary>
        /// Items follow the order of Enum.GetValues, which is sorted by value. LoadConditions
        /// relies on this when it turns a stored type into a combo index.
        /// </summary>
        private void BindNewValueType()
        {
            List<string> li = Enum.GetNames(typeof(NewValueValueType)).ToList<string>();
            Array array = Enum.GetValues(typeof(NewValueValueType));
            int iCount = li.Count;

            ObjectItem item;
            foreach (int value in array)
            {
                item = new ObjectItem();
                item.Text = Enum.GetName(typeof(NewValueValueType), value);
                item.Value = value.ToString();
                cbNewValueType.Items.Add(item);
            }
            cbNewValueType.DisplayMember = "Text";
            cbNewValueType.ValueMember = "Value";
            cbNewValueType.DropDownStyle = ComboBoxStyle.DropDownList;
            cbNewValueType.SelectedIndex = 0;
        }


        /// <summary>
        /// When nothing is selected, SelectedItem is null and the visible controls are left as they
        /// were.
        /// </summary>
        private void cbValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjectItem item = (ObjectItem)cbValueType.SelectedItem;
            if (item != null)
            {
                CtrlSeting(item.Value);
            }
        }

        /// <summary>
        /// Looks up the source by its displayed name and lists its field texts. When the lookup
        /// yields null, cbFields stays empty after the Clear.
        /// </summary>
        private void cbDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbFields.Items.Clear();
            DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDs.Text];
            if (ds != null)
            {
                foreach (Field field in ds.Fields.FieldS)
                {
                    cbFields.Items.Add(field.Text);
                }
                if (cbFields.Items.Count > 0)
                {
                    cbFields.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Opens the filter dialog for the condition selected in lbCondition. The list index is
        /// used directly on ConditionS, relying on LoadConditions having added the lines in
        /// collection order.
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                int iSelIdx = lbCondition.SelectedIndex;
                if (iSelIdx > -1 && att.ConditionS[iSelIdx] != null)
                {
                    Condition condition = att.ConditionS[iSelIdx];
                    // The dialog receives the condition object itself and no other context. Any
                    // change it makes to that object is a change to the rule set.
                    frmFilters f = new frmFilters(null, null, null, null,null,condition);
                    f.ShowDialog();
                }
            }

        }

        /// <summary>
        /// Loads the selected condition into the editing controls that btnEdit (NewOrEdit(false))
        /// reads back.
        /// </summary>
        private void lbCondition_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Uses the same bm, gv, cg precedence as the other handlers. Nested conditionals make
            // a missing owner give null rather than an empty placeholder rule set.
            ConditionAttCollection atts = bm != null ? bm.ConditionAtts.ConditionAttS : gv != null ? gv.ConditionAtts.ConditionAttS : cg != null ? cg.ConditionAttS : null;
            ConditionAtt att = atts != null ? atts[lbConditions.Text] : null;
            int iSelIdx = lbCondition.SelectedIndex;
            // The range check keeps the index valid while lbCondition and ConditionS are out of
            // step, for example while LoadConditions clears and refills the list.
            if (att == null || iSelIdx < 0 || iSelIdx >= att.ConditionS.Count)
            {
                return;
            }
            Condition condition = att.ConditionS[iSelIdx];
            // Checking a mode refills the operator list, so it comes before the operator.
            if (condition.HaveResult)
            {
                rbBool.Checked = true;
            }
            else
            {
                rbResult.Checked = true;
            }
            // Only > differs between stored and displayed form; every other operator is stored as
            // its label and assigned unchanged.
            cbOpearte.Text = condition.Comparison == ">" ? "大于" : condition.Comparison;
            txtMin.Text = condition.ResultMin.ToString();
            txtMax.Text = condition.ResultMax.ToString();
            // Any symbol other than 或 shows as the rbAnd choice. NewOrEdit writes only 且 or 或.
            rbOr.Checked = condition.LogicSymbol == "或";
            rbAnd.Checked = !rbOr.Checked;
            // The value type is matched before the type-specific controls are filled below, so the
            // stored value lands in the control shown for that type.
            ObjectItem.SelectByValue(cbValueType, Convert.ToInt16(condition.ComparisonObjectType));
            switch ((ComparisonObjectValueType)condition.ComparisonObjectType)
            {
                case ComparisonObjectValueType.字符:
                    txtText.Text = condition.ConditionText.Text;
                    break;
                case ComparisonObjectValueType.参数:
                    txtText.Text = condition.ConditionParameter.Text;
                    break;
                case ComparisonObjectValueType.书签:
                    txtText.Text = condition.ConditionBookmark.Text;
                    break;
                case ComparisonObjectValueType.数据源:
                    // The source is set before the field because choosing a source refills
                    // cbFields through cbDs_SelectedIndexChanged.
                    cbDs.Text = condition.ConditionDatasource.SourceName;
                    cbFields.Text = condition.ConditionDatasource.FieldName;
                    ObjectItem.SelectByValue(cbListType, Convert.ToInt16(condition.ConditionDatasource.ListType));
                    break;
                case ComparisonObjectValueType.公式:
                    txtText.Text = condition.ConditionComputings.OperatorString;
                    break;
            }
        }

        /// <summary>
        /// Keeps IsLoad set during the reload so filling the new-value controls for the newly
        /// chosen rule set does not write them back into it.
        /// </summary>
        private void lbConditions_SelectedIndexChanged(object sender, EventArgs e)
        {
            IsLoad = true;
            LoadConditions();
            IsLoad = false;
        }

        /// <summary>
        /// Shows the selected rule set, its new value in the upper controls and each condition as
        /// one summary line in lbCondition. Add, Edit and Delete call it to rebuild the list after
        /// changing ConditionS.
        /// </summary>
        private void LoadConditions()
        {
            // If none of the three owners is set, this empty placeholder is what gets shown.
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[lbConditions.Text];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[lbConditions.Text];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[lbConditions.Text];
            }
            if (att != null)
            {
                if (att.NewValue != null)
                {
                    int iTypeIdx = Convert.ToInt16(att.NewValue.ValueType);
                    // The combo is filled in enum order by BindNewValueType, so index = value - 1
                    // holds only while the enum values run 1, 2, 3 with no gaps. A stored type of
                    // 3 selects index 2; a type the combo does not list selects nothing.
                    cbNewValueType.SelectedIndex = iTypeIdx <= cbNewValueType.Items.Count ? iTypeIdx - 1 : -1;
                    txtCurValueFormat.Text = att.NewValue.CurValueFormat;
                    cbIsFullCurValue.Checked = att.NewValue.IsFillCurValue;
                    // The format box is visible only while filling with the current value is
                    // checked, matching cbIsFullCurValue_CheckedChanged.
                    if (cbIsFullCurValue.Checked)
                    {
                        txtCurValueFormat.Visible = true;
                    }
                    else
                    {
                        txtCurValueFormat.Visible = false;
                    }
                    // Shows the stored value in the control CtrlNewSeting makes visible for its
                    // type. That is the text box for 字符 and 参数, or the two combos for 数据源.
                    switch ((BookmarkValueType)att.NewValue.ValueType)
                    {
                        case BookmarkValueType.字符:
                            txtNewValue.Text = att.NewValue.Text.Text;
                            break;
                        case BookmarkValueType.参数:
                            txtNewValue.Text = att.NewValue.Parameter.Text;
                            break;
                        case BookmarkValueType.数据源:
                            cbNewDs.Text = att.NewValue.Datasource.SourceName;
                            cbNewFields.Text = att.NewValue.Datasource.FieldName;
                            break;
                        default:
                            break;
                    }
                }
                else
                {
                    // A rule set with no new value shows blank text and the first type. No
                    // NewValue is created here; SaveNewValue creates it on the first edit.
                    txtNewValue.Text = "";
                    cbNewValueType.SelectedIndex = 0;
                }


                // Each line is the logic symbol (skipped for the first condition), a space, the
                // operator, then the value with no separator. Example: a second condition with 且,
                // 等于 and text abc becomes "且  等于abc". A first one becomes " 等于abc".
                lbCondition.Items.Clear();
                string strCon = string.Empty;
                int iIdx = 0;
                foreach (var condition in att.ConditionS)
                {
                    strCon = string.Empty;
                    if (iIdx > 0)
                    {
                        strCon = strCon + condition.LogicSymbol + " ";
                    }
                    strCon = strCon + " " + condition.Comparison;
                    switch ((ComparisonObjectValueType)condition.ComparisonObjectType)
                    {
                        case ComparisonObjectValueType.字符:
                            strCon = strCon + condition.ConditionText.Text; break;
                        case ComparisonObjectValueType.书签:
                            strCon = strCon + condition.ConditionBookmark.Text; break;
                        case ComparisonObjectValueType.参数:
                            strCon = strCon + condition.ConditionParameter.Text; break;
                        case ComparisonObjectValueType.数据源:
                            strCon = strCon + condition.ConditionDatasource.SourceName + " " + condition.ConditionDatasource.FieldName; break;
                        case ComparisonObjectValueType.公式:
                            strCon = strCon + condition.ConditionComputings.OperatorString; break;
                        default:
                            break;
                    }
                    
                    lbCondition.Items.Add(strCon);
                    // The selection returns to the first line as lines are added. The editing
                    // controls therefore show the first condition once the loop ends.
                    if (lbCondition.Items.Count > 0)
                    {
                        lbCondition.SelectedIndex = 0;
                    }
                    iIdx++;
                }
                // btnAddCondition starts disabled in the designer and is enabled once a rule set
                // has been shown.
                btnAddCondition.Enabled = true;
            }
        }
        /// <summary>
        /// Creates an empty rule set and appends it to the current owner. It names the set 过滤规则
        /// plus the number GetAttId returns, then selects it, which loads it through
        /// lbConditions_SelectedIndexChanged.
        /// </summary>
        private void btnAdd_Click(object sender, EventArgs e)
        {
            ConditionAtt cnAtt = new ConditionAtt();
            // The id is computed before the Add, so the count passed in covers only the existing,
            // already named entries.
            string newId = string.Empty;
            if (bm != null)
            {
                //计算新的ConditionAttId
                newId = GetAttId(bm.ConditionAtts.ConditionAttS.Count);
                bm.ConditionAtts.ConditionAttS.Add(cnAtt);
            }
            else if (gv != null)
            {
                newId = GetAttId(gv.ConditionAtts.ConditionAttS.Count);
                gv.ConditionAtts.ConditionAttS.Add(cnAtt);
            }
            else if (cg != null)
            {
                newId = GetAttId(cg.ConditionAttS.Count);
                cg.ConditionAttS.Add(cnAtt);
            }
            // The name must be set before the list selection below, because selecting it looks the
            // rule set up by this name.
            cnAtt.Name = "过滤规则" + newId;
            lbConditions.Items.Add(cnAtt.Name);
            lbConditions.SelectedIndex = lbConditions.Items.Count - 1;
        }

        private string GetAttId(int iCount, int iStep = 1)
        {
            // The candidate number starts one above the current count and rises by iStep until
            // IsExistsId finds no rule set with that name among the iCount existing entries.
            string strValue = (iCount + iStep).ToString();
            if (!IsExistsId(iCount, strValue))
            {
                return strValue;
            }
            else
            {
                // Example: three sets named 过滤规则1, 过滤规则4 and 过滤规则2 give candidate 4. That name is
                // taken, so the call recurses with step 2 and returns 5.
                return GetAttId(iCount, iStep + 1);
            }
        }
        /// <summary>
        /// Compares the first iCount entries of the current owner against 过滤规则 followed by newId
        /// using exact string equality. It stops at the first match.
        /// </summary>
        private bool IsExistsId(int iCount, string newId)
        {
            bool rtnValue = false;
            for (int i = 0; i < iCount; i++)
            {
                if (bm != null)
                {
                    if (bm.ConditionAtts.ConditionAttS[i].Name == ("过滤规则" + newId))
                    {
                        rtnValue = true;
                        return rtnValue;
                    }
                }
                else if (gv != null)
                {
                    if (gv.ConditionAtts.ConditionAttS[i].Name == ("过滤规则" + newId))
                    {
                        rtnValue = true;
                        return rtnValue;
                    }
                }
                else if (cg != null)
                {
                    if (cg.ConditionAttS[i].Name == ("过滤规则" + newId))
                    {
                        rtnValue = true;
                        return rtnValue;
                    }
                }
            }
            return rtnValue;
        }
        /// <summary>
        /// Edits are already written into the owner's objects as the user works. This handler only
        /// sets the result and closes the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Saves on each key release whenever a rule set is found, in addition to the TextChanged
        /// path. Unlike that path, it does not test IsLoad.
        /// </summary>
        private void txtNewValue_KeyUp(object sender, KeyEventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                SaveNewValue();
            }

        }

        private void btnAddCondition_Click(object sender, EventArgs e)
        {
            NewOrEdit(true);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            NewOrEdit(false);
        }

        /// <summary>
        /// Copies the editing controls into a condition and rebuilds the list. When IsNew is set,
        /// it uses a new condition appended to the selected rule set. Otherwise it uses the
        /// condition selected in lbCondition.
        /// </summary>
        private void NewOrEdit(bool IsNew)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                Condition condition = new Condition();
                if (IsNew)
                {
                    // The new condition is in ConditionS before its fields are filled, so it is
                    // added even when the fields below keep their defaults.
                    att.ConditionS.Add(condition);
                }
                else
                {
                    int iSelIdx = lbCondition.SelectedIndex;
                    if (iSelIdx > -1 && att.ConditionS[iSelIdx] != null)
                    {
                        condition = att.ConditionS[iSelIdx];
                    }
                    else
                    {
                        // With no condition selected, Edit changes nothing and the list is not
                        // rebuilt.
                        return;
                    }
                }
                ObjectItem item = (ObjectItem)cbValueType.SelectedItem;
                condition.ComparisonObjectType = (TemplateXml.ComparisonObjectValueType)Convert.ToInt16(item.Value);
                condition.Comparison = cbOpearte.Text;
                // Only 大于 is translated; 小于 and the other labels are stored as they appear in the
                // combo.
                if (condition.Comparison == "大于")
                {
                    condition.Comparison = ">";
                }
                // Only the member for the chosen type is written. Members for other types keep
                // whatever an earlier edit put there.
                switch ((ComparisonObjectValueType)condition.ComparisonObjectType)
                {
                    case ComparisonObjectValueType.字符:
                        condition.ConditionText.Text = txtText.Text.Trim();
                        break;
                    case ComparisonObjectValueType.参数:
                        condition.ConditionParameter.Text = txtText.Text.Trim();
                        break;
                    case ComparisonObjectValueType.书签:
                        condition.ConditionBookmark.Text = txtText.Text.Trim();
                        break;
                    case ComparisonObjectValueType.数据源:
                        condition.ConditionDatasource.SourceName = cbDs.Text;
                        condition.ConditionDatasource.FieldName = cbFields.Text;
                        //取数据的条数方式
                        ObjectItem itemList = (ObjectItem)cbListType.SelectedItem;
                        if (itemList != null)
                        {
                            // Value holds the numeric enum value as text, so it converts straight
                            // back to ListType.
                            condition.ConditionDatasource.ListType = (TemplateXml.ListType)Convert.ToInt16(itemList.Value);
                        }
                        else
                        {
                            condition.ConditionDatasource.ListType = TemplateXml.ListType.第一条;
                        }
                        break;
                    case ComparisonObjectValueType.公式:
                        condition.ConditionComputings.OperatorString = txtText.Text;
                        break;
                    default:
                        break;
                }
        
                // HaveResult follows rbBool, and lbCondition_SelectedIndexChanged checks the same
                // button when HaveResult is true.
                condition.HaveResult = rbBool.Checked;
                if (rbResult.Checked)
                {
                    try
                    {
                        condition.ResultMin = Convert.ToDouble(txtMin.Text);
                    }
                    catch (Exception ex)
                    {
                        condition.ResultMin = 0;
                    }
                    try
                    {
                        condition.ResultMax = Convert.ToDouble(txtMax.Text);
                    }
                    catch (Exception ex)
                    {
                        condition.ResultMax = 0;
                    }
                }
                else
                {
                    // Match mode keeps no range, so both bounds are reset to 0.
                    condition.ResultMax = 0;
                    condition.ResultMin = 0;
                }
                // Only 且 and 或 are ever written, and rbAnd is checked in the designer.
                if (rbAnd.Checked)
                {
                    condition.LogicSymbol = "且";
                }
                else
                {
                    condition.LogicSymbol = "或";
                }

                // Rebuilding reselects the first line, so after an edit the controls show the
                // first condition rather than the edited one.
                LoadConditions();
            }
        }

        /// <summary>
        /// Removes the condition at lbCondition's index, relying on the list matching ConditionS
        /// order. LoadConditions then rebuilds the list whether or not anything was removed.
        /// </summary>
        private void btnDeleteCondition_Click(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                int iSelIdx = lbCondition.SelectedIndex;
                if (iSelIdx > -1 && att.ConditionS[iSelIdx] != null)
                {
                    Condition condition = att.ConditionS[iSelIdx];
                    att.ConditionS.RemoveAt(iSelIdx);
                }
            }
            LoadConditions();
        }
        /// <summary>
        /// Lays txtEdit over the selected rule set's row so it can be renamed in place. With no
        /// selection, Items[-1] throws and the empty catch ignores it.
        /// </summary>
        private void lbConditions_DoubleClick(object sender, EventArgs e)
        {
            try
            {
                int index = lbConditions.SelectedIndex;
                string text = lbConditions.Items[index].ToString();
                Rectangle rect = lbConditions.GetItemRectangle(index);
                txtEdit.Parent = lbConditions;
                txtEdit.Bounds = rect;
                txtEdit.Visible = true;
                txtEdit.Text = text;
                txtEdit.Focus();
                txtEdit.SelectAll();
                // Set after Bounds, so it overrides the 12-pixel row height taken from the item
                // rectangle.
                txtEdit.Height = 18;
            }
            catch
            { }
        }
        private void txtEdit_KeyDown(object sender, KeyEventArgs e)
        {
            string text = txtEdit.Text.Trim();
            // Enter with a blank name does nothing. Escape puts the old name back before hiding
            // the editor, so the Leave that hiding raises renames nothing.
            if (text.Trim().Length > 0 && e.KeyCode == Keys.Enter)
            {
                UpdateGroupName();
            }
            if (e.KeyCode == Keys.Escape)
            {
                txtEdit.Text = lbConditions.Text;
                txtEdit.Visible = false;
            }
        }
        /// <summary>
        /// Renames the selected rule set to the editor's text unless another entry already shows
        /// that text. The owner's collection is looked up by the old name, so it is renamed before
        /// the list item is overwritten.
        /// </summary>
        private void UpdateGroupName()
        {
            string text = txtEdit.Text.Trim();
            int index = lbConditions.SelectedIndex;
            string Key = lbConditions.Items[index].ToString();
            for (int i = 0; i < lbConditions.Items.Count; i++)
            {
                if (i != index && lbConditions.Items[i].ToString() == text)
                {
                    MessageBox.Show("名称不能重复!");
                    // On a duplicate nothing is renamed; when reached from Enter the editor stays
                    // open with the rejected text.
                    return;
                }
            }
            if (Key != text)
            {
                if (bm != null)
                {
                    bm.ConditionAtts.ConditionAttS[Key].Name = text;
                }
                else if (gv != null)
                {
                    gv.ConditionAtts.ConditionAttS[Key].Name = text;
                }
                else if (cg != null)
                {
                    cg.ConditionAttS[Key].Name = text;
                }
            }
            // The list item is replaced even when the name is unchanged, and the editor is then
            // hidden.
            lbConditions.Items[lbConditions.SelectedIndex] = text;
            txtEdit.Visible = false;
        }
        private void txtEdit_Leave(object sender, EventArgs e)
        {
            // The editor is hidden before saving, so losing focus commits the rename the same way
            // Enter does, and like Enter a blank name renames nothing.
            txtEdit.Visible = false;
            if (txtEdit.Text.Trim().Length > 0)
            {
                UpdateGroupName();
            }
        }
        /// <summary>
        /// Removes the rule set at the same index from both the list and the owner's collection.
        /// Both must therefore share one order, which btnUp and btnDown keep. No new selection is
        /// made afterwards.
        /// </summary>
        private void btnDelete_Click(object sender, EventArgs e)
        {
            DialogResult result = MessageBox.Show("确定删除吗?", "删除", MessageBoxButtons.YesNo, MessageBoxIcon.Question);
            if (result == DialogResult.Yes)
            {
                int index = lbConditions.SelectedIndex;
                if (index > -1)
                {
                    string Key = lbConditions.Items[index].ToString();
                    lbConditions.Items.RemoveAt(index);
                    if (bm != null)
                    {
                        bm.ConditionAtts.ConditionAttS.RemoveAt(index);
                    }
                    else if (gv != null)
                    {
                        gv.ConditionAtts.ConditionAttS.RemoveAt(index);
                    }
                    else if (cg != null)
                    {
                        cg.ConditionAttS.RemoveAt(index);
                    }
                }
            }
        }

        /// <summary>
        /// Shows the controls for the new type. Outside loads it saves at once, so the stored type
        /// always follows the combo.
        /// </summary>
        private void cbNewValueType_SelectedIndexChanged(object sender, EventArgs e)
        {
            ObjectItem item = (ObjectItem)cbNewValueType.SelectedItem;
            if (item != null)
            {
                CtrlNewSeting(item.Value);
            }
            if (!IsLoad)
            {
                SaveNewValue();
            }
        }


        /// <summary>
        /// Hides all new-value controls, then shows the ones for the chosen type. 字符 gets the text
        /// box, 参数 the text box and parameter picker, and 数据源 the two combos and the format button.
        /// Any other value leaves them hidden.
        /// </summary>
        private void CtrlNewSeting(string strValueType)
        {
            BookmarkValueType iValueType = (BookmarkValueType)Convert.ToInt16(strValueType);
            txtNewValue.Visible = false;
            cbNewDs.Visible = false;
            cbNewFields.Visible = false;
            btnRef.Visible = false;
            btnFormart.Visible = false;
            switch (iValueType)
            {
                case BookmarkValueType.字符:
                    txtNewValue.Visible = true;
                    break;
                case BookmarkValueType.参数:
                    txtNewValue.Visible = true;
                    btnRef.Visible = true;
                    break;
                case BookmarkValueType.数据源:
                    cbNewDs.Visible = true;
                    cbNewFields.Visible = true;
                    btnFormart.Visible = true;
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Refills the field list from the chosen source. Selecting the first field raises
        /// cbNewFields_SelectedIndexChanged, which also saves outside a load.
        /// </summary>
        private void cbNewDs_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbNewFields.Items.Clear();
            DataSource ds = Global.curConfig.DataSources.DataSourceS[cbNewDs.Text];
            if (ds != null)
            {
                foreach (Field field in ds.Fields.FieldS)
                {
                    cbNewFields.Items.Add(field.Text);
                }
                if (cbNewFields.Items.Count > 0)
                {
                    cbNewFields.SelectedIndex = 0;
                }
            }
            if (!IsLoad)
            {
                SaveNewValue();
            }
        }

        private void txtText_TextChanged(object sender, EventArgs e)
        {

        }

        private void cbFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            
        }

        private void txtNewValue_TextChanged(object sender, EventArgs e)
        {
            // IsLoad stops the text set by LoadConditions from being saved straight back.
            if (!IsLoad)
            {
                SaveNewValue();
            }
        }
        /// <summary>
        /// Writes every new-value control into the selected rule set and creates its NewValue on
        /// first use. It is the shared save path for the type, text and data source handlers. Only
        /// the member for the selected type is written; the others keep their values.
        /// </summary>
        private void SaveNewValue()
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                ConditionAttNewValue cNewValue = att.NewValue;
                if (cNewValue == null)
                {
                    cNewValue = new ConditionAttNewValue();
                    att.NewValue = cNewValue;
                }
                cNewValue.IsFillCurValue = cbIsFullCurValue.Checked;
                cNewValue.CurValueFormat = txtCurValueFormat.Text;
                ObjectItem item = (ObjectItem)cbNewValueType.SelectedItem;
                if (item != null)
                {
                    cNewValue.ValueType = (TemplateXml.BookmarkValueType)Convert.ToInt16(item.Value);
                    switch ((BookmarkValueType)cNewValue.ValueType)
                    {
                        case BookmarkValueType.字符:
                            // Text and parameter values are trimmed before storing; the data
                            // source names are stored as shown.
                            cNewValue.Text.Text = txtNewValue.Text.Trim();
                            break;
                        case BookmarkValueType.参数:
                            cNewValue.Parameter.Text = txtNewValue.Text.Trim();
                            break;
                        case BookmarkValueType.数据源:
                            cNewValue.Datasource.SourceName = cbNewDs.Text;
                            cNewValue.Datasource.FieldName = cbNewFields.Text;
                            break;
                        default:
                            break;
                    }

                }
            }

        }

        private void cbNewFields_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!IsLoad)
            {
                SaveNewValue();
            }
        }

        private void cbOpearte_SelectedIndexChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Opens the parameter picker prefilled with the current text; IsGloalb is set only when
        /// editing a global value. Accepting writes the choice into txtNewValue, whose TextChanged
        /// handler then saves it.
        /// </summary>
        private void btnRef_Click(object sender, EventArgs e)
        {
            frmPara form = new frmPara();
            if (gv != null)
            {
                form.IsGloalb = true;
            }
            form.strValue = txtNewValue.Text;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtNewValue.Text = form.strValue;
            }
        }

        /// <summary>
        /// Opens the data format dialog on the rule set's NewValue object as it stands. The dialog
        /// opens only when the form edits a bookmark; otherwise the button does nothing.
        /// </summary>
        private void btnFormart_Click(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                ConditionAttNewValue newValue = att.NewValue;
                if (bm != null)
                {
                    frmDataformat bookmarkf = new frmDataformat(newValue);
                    DialogResult result = bookmarkf.ShowDialog();
                }
            }
        }

        /// <summary>
        /// Writes the flag and current format into the NewValue, creating it if needed. It then
        /// shows the format box only while the box is checked. No IsLoad test is made, so the value
        /// LoadConditions sets is written back as well.
        /// </summary>
        private void cbIsFullCurValue_CheckedChanged(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                ConditionAttNewValue cNewValue = att.NewValue;
                if (cNewValue == null)
                {
                    cNewValue = new ConditionAttNewValue();
                    att.NewValue = cNewValue;
                }
                cNewValue.IsFillCurValue = cbIsFullCurValue.Checked;
                cNewValue.CurValueFormat = txtCurValueFormat.Text;
            }
            if (cbIsFullCurValue.Checked)
            {
                txtCurValueFormat.Visible = true;
            }
            else
            {
                txtCurValueFormat.Visible = false;
            }
        }

        /// <summary>
        /// Stores the format text on every change, creating the NewValue if needed, and updates the
        /// box's visibility from the checkbox.
        /// </summary>
        private void txtCurValueFormat_TextChanged(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                ConditionAttNewValue cNewValue = att.NewValue;
                if (cNewValue == null)
                {
                    cNewValue = new ConditionAttNewValue();
                    att.NewValue = cNewValue;
                }
                cNewValue.CurValueFormat = txtCurValueFormat.Text;
            }
            if (cbIsFullCurValue.Checked)
            {
                txtCurValueFormat.Visible = true;
            }
            else
            {
                txtCurValueFormat.Visible = false;
            }
        }

        /// <summary>
        /// Opens the formula editor for the condition selected in lbCondition, seeded with txtText.
        /// The result goes back into txtText only, so it reaches the condition when Add or Edit is
        /// pressed.
        /// </summary>
        private void btnComputs_Click(object sender, EventArgs e)
        {
            string strText = lbConditions.Text;
            ConditionAtt att = new ConditionAtt();
            if (bm != null)
            {
                att = bm.ConditionAtts.ConditionAttS[strText];
            }
            else if (gv != null)
            {
                att = gv.ConditionAtts.ConditionAttS[strText];
            }
            else if (cg != null)
            {
                att = cg.ConditionAttS[strText];
            }
            if (att != null)
            {
                int iSelIdx = lbCondition.SelectedIndex;
                if (iSelIdx > -1 && att.ConditionS[iSelIdx] != null)
                {
                    Condition condition = att.ConditionS[iSelIdx];
                    frmComputings f = new frmComputings(null, null, condition);
                    f.strFormula = txtText.Text;
                    DialogResult result = f.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        txtText.Text = f.strFormula;
                    }
                }
            }
        }

        /// <summary>
        /// Swaps the selected name with the one above it, then moves the rule set one place earlier
        /// in the owner's collection to keep both in the same order. The name is captured first
        /// because the swap changes what Text reports. Example: in A, B, C, moving C removes it to
        /// give A, B, then inserts it at 2 - 1 = 1, giving A, C, B.
        /// </summary>
        private void btnUp_Click(object sender, EventArgs e)
        {
            if (this.lbConditions.SelectedIndex > 0)
            {
                string cAttName = lbConditions.Text;
                object tmp = this.lbConditions.Items[this.lbConditions.SelectedIndex - 1];                          //取得当前选中项的上一项
                this.lbConditions.Items[this.lbConditions.SelectedIndex - 1] = this.lbConditions.SelectedItem;      //把当前选中项向上挪一项
                this.lbConditions.Items[this.lbConditions.SelectedIndex] = tmp;                                     //把上一项放到原来位置
                this.lbConditions.SelectedItem = this.lbConditions.Items[this.lbConditions.SelectedIndex - 1];      //把当前焦点始终放置在当前选中项
                ConditionAtt cAtt = new ConditionAtt();

                if (bm != null)
                {
                    cAtt = bm.ConditionAtts.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = bm.ConditionAtts.ConditionAttS.Index(cAtt);
                        bm.ConditionAtts.ConditionAttS.Remove(cAtt);
                        // The object returned by Clone is what goes back into the collection, at
                        // the position the removed one had minus one.
                        ConditionAtt newAtt = cAtt.Clone();
                        bm.ConditionAtts.ConditionAttS.Insert(iIndex - 1, newAtt);
                    }
                }
                else if (gv != null)
                {
                    cAtt = gv.ConditionAtts.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = gv.ConditionAtts.ConditionAttS.Index(cAtt);
                        gv.ConditionAtts.ConditionAttS.Remove(cAtt);
                        ConditionAtt newAtt = cAtt.Clone();
                        gv.ConditionAtts.ConditionAttS.Insert(iIndex - 1, newAtt);
                    }
                }
                else if (cg != null)
                {
                    cAtt = cg.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = cg.ConditionAttS.Index(cAtt);
                        cg.ConditionAttS.Remove(cAtt);
                        ConditionAtt newAtt = cAtt.Clone();
                        cg.ConditionAttS.Insert(iIndex - 1, newAtt);
                    }
                }

            }
        }

        /// <summary>
        /// Same as btnUp in the other direction, and only when a row other than the last is
        /// selected. Remove shifts later entries down one, so inserting at iIndex + 1 places the
        /// set after its former successor. Example: in A, B, C, moving B gives A, C and then A, C,
        /// B.
        /// </summary>
        private void btnDown_Click(object sender, EventArgs e)
        {
            if (this.lbConditions.SelectedIndex > -1 && this.lbConditions.SelectedIndex < this.lbConditions.Items.Count - 1)
            {
                string cAttName = lbConditions.Text;
                object tmp = this.lbConditions.Items[this.lbConditions.SelectedIndex + 1];
                this.lbConditions.Items[this.lbConditions.SelectedIndex + 1] = this.lbConditions.SelectedItem;
                this.lbConditions.Items[this.lbConditions.SelectedIndex] = tmp;
                this.lbConditions.SelectedItem = this.lbConditions.Items[this.lbConditions.SelectedIndex + 1];
                ConditionAtt cAtt = new ConditionAtt();

                if (bm != null)
                {
                    cAtt = bm.ConditionAtts.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = bm.ConditionAtts.ConditionAttS.Index(cAtt);
                        bm.ConditionAtts.ConditionAttS.Remove(cAtt);
                        ConditionAtt newAtt = cAtt.Clone();
                        bm.ConditionAtts.ConditionAttS.Insert(iIndex + 1, newAtt);
                    }
                }
                else if (gv != null)
                {
                    cAtt = gv.ConditionAtts.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = gv.ConditionAtts.ConditionAttS.Index(cAtt);
                        gv.ConditionAtts.ConditionAttS.Remove(cAtt);
                        ConditionAtt newAtt = cAtt.Clone();
                        gv.ConditionAtts.ConditionAttS.Insert(iIndex + 1, newAtt);
                    }
                }
                else if (cg != null)
                {
                    cAtt = cg.ConditionAttS[cAttName];
                    if (cAtt != null)
                    {
                        int iIndex = cg.ConditionAttS.Index(cAtt);
                        cg.ConditionAttS.Remove(cAtt);
                        ConditionAtt newAtt = cAtt.Clone();
                        cg.ConditionAttS.Insert(iIndex + 1, newAtt);
                    }
                }
            }
        }

        /// <summary>
        /// Same picker as btnRef, but it fills the condition's text in txtText rather than the new
        /// value.
        /// </summary>
        private void btnRef1_Click(object sender, EventArgs e)
        {
            frmPara form = new frmPara();
            if (gv!=null)
            {
                form.IsGloalb =true;
            }
            form.strValue = txtText.Text;
            DialogResult result = form.ShowDialog();
            if (result == DialogResult.OK)
            {
                txtText.Text = form.strValue;
            }
        }
    }
}
