using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using QuataRen.TemplateXml;
using PelmevelDataProvider;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// 数据源对象
    /// </summary>
    public partial class CtrlDataDs : UserControl
    {
        /// <summary>
        /// Bound item being edited; may be null, in which case the combo boxes change only their
        /// own display and no values are written back.
        /// </summary>
        public DataDs dataDs;
        /// <summary>
        /// Guards the change handlers from writing to dataDs while Load fills the controls.
        /// </summary>
        public bool IsLoad = false;


        public CtrlDataDs(DataDs _ds)
        {
            dataDs = _ds;
            InitializeComponent();
        }

        /// <summary>
        /// 加载，初始化数据
        /// </summary>
        private void CtrlDataDs_Load(object sender, EventArgs e)
        {
            IsLoad = true;
            // The source list is rebuilt from the current document's configuration on every load.
            cbDsData.Items.Clear();
            foreach (TemplateXml.DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                cbDsData.Items.Add(ds.Name);
            }
            if (cbDsData.Items.Count > 0)
            {
                // Selecting index 0 fires cbDsData_SelectedIndexChanged, which fills the field
                // list before the saved values below are applied.
                cbDsData.SelectedIndex = 0;
            }
            if (dataDs != null)
            {
                // Assigning Text on a DropDownList combo selects the matching item.
                cbDsData.Text = dataDs.SourceName;
                cbFieldData.Text = dataDs.FieldName;
                cbColumnToRow.Checked = dataDs.IsColumnToRow;
            }

            IsLoad = false;
        }

        /// <summary>
        /// 保存输入值
        /// </summary>
        public void SaveToValue()
        {
        }

        /// <summary>
        /// 数据源对象改变时，刷新字段信息
        /// </summary>
        private void cbDsData_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Runs for both user and programmatic selection, so the field list is rebuilt every
            // time the source changes.
            if (dataDs != null && !IsLoad)
            {
                dataDs.SourceName = cbDsData.Text;
            }
            //刷新字段信息
            TemplateXml.DataSource ds = Global.curConfig.DataSources.DataSourceS[cbDsData.Text];
            if (ds != null)
            {
                // The old field list is cleared only when the name resolves to a source, so an
                // unknown name leaves the previous fields in place.
                cbFieldData.Items.Clear();
                foreach (Field f in ds.Fields.FieldS)
                {
                    cbFieldData.Items.Add(f.Text);
                }
                if (cbFieldData.Items.Count > 0)
                {
                    // Selecting the first field overwrites dataDs.FieldName through
                    // cbFieldData_SelectedIndexChanged.
                    cbFieldData.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// 字段改变
        /// </summary>
        private void cbFieldData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (dataDs != null && !IsLoad)
            {
                dataDs.FieldName = cbFieldData.Text;
            }
        }

        /// <summary>
        /// 转置改变
        /// </summary>
        private void cbColumnToRow_CheckedChanged(object sender, EventArgs e)
        {
            if (dataDs != null)
            {
                // Setting Checked during Load raises this event: the controls are hidden, the
                // filters are cleared only by the user's check.
                dataDs.IsColumnToRow = cbColumnToRow.Checked;
                //必须将字段控件以及过滤按钮去掉，否则按转置显示就没什么意义了
                if (cbColumnToRow.Checked)
                {
                    cbFieldData.Visible = false;
                    lblField.Visible = false;
                    btnFilter.Visible = false;
                    //过滤条件也有必要去掉
                    if (!IsLoad)
                    {
                        dataDs.FilterGroupName = "";
                        // Turning transpose on discards the filters for good; unchecking it does not
                        // restore them.
                        dataDs.Filters.FilterS.Clear();
                    }
                }
                else
                {
                    cbFieldData.Visible = true;
                    lblField.Visible = true;
                    btnFilter.Visible = true;
                }
            }
        }

        /// <summary>
        /// 设置过滤条件
        /// </summary>
        private void btnFilter_Click(object sender, EventArgs e)
        {
            if (dataDs != null)
            {
                using (frmFilters f = new frmFilters(null, null, dataDs, null, null, null))
                {
                    f.ShowDialog();
                }
            }
        }
    }
}
