/*
 * Edits the chart data-source settings of one bookmark: the longitudinal axis source and field, an
 * optional cross axis source and field, and the first entry of the chart's data list. Load fills
 * the three source combos from the global configuration and then copies the bookmark's saved
 * values into the controls. Each source combo's handler refills its field combo, and every handler
 * writes its selection straight into the bookmark, creating LongitudinalDs, CrossDs, DataList or
 * its first DataDs when missing. IsLoad is raised for the whole of Load so the change events it
 * triggers don't overwrite the saved values. Filters and further data sources are edited in child
 * dialogs that receive the same objects.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    using DataSource = QuataRen.TemplateXml.DataSource;
    public partial class frmChartData : BaseForm
    {
        /// <summary>
        /// Key into Global.curConfig.Bookmarks.BookmarkS; it must be set before the form loads,
        /// because Load reads it once. Left empty, bm stays null and the handlers only refresh the
        /// combos.
        /// </summary>
        public String BookMarkName = String.Empty;
        /// <summary>
        /// Bookmark being edited; the handlers change it in place, so every edit takes effect
        /// immediately.
        /// </summary>
        QuataRen.TemplateXml.Bookmark bm;
        /// <summary>
        /// Raised only while frmChartData_Load runs; every combo handler checks it before writing a
        /// name into bm.
        /// </summary>
        public bool IsLoad;//是否为加载状态

        public frmChartData()
        {
            InitializeComponent();
        }

        private void frmChartData_Load(object sender, EventArgs e)
        {
            IsLoad = true;//是否为加载状态
            if (BookMarkName != "")
            {
                bm = Global.curConfig.Bookmarks.BookmarkS[BookMarkName];
            }

            this.cbDsX.Items.Clear();
            this.cbDsY.Items.Clear();
            this.cbDsData.Items.Clear();
            foreach (QuataRen.TemplateXml.DataSource ds in Global.curConfig.DataSources.DataSourceS)
            {
                this.cbDsX.Items.Add(ds.Name);
                this.cbDsY.Items.Add(ds.Name);
                this.cbDsData.Items.Add(ds.Name);
            }
            // Selecting index 0 fires the source handlers, which fill each field combo. With
            // IsLoad raised they create any missing child objects but store no names: with sources
            // A and B and B saved, selecting A would otherwise write A and A's first field into
            // the bookmark before the saved values are restored.
            if (Global.curConfig.DataSources.DataSourceS.Count > 0)
            {
                this.cbDsX.SelectedIndex = 0;
                this.cbDsY.SelectedIndex = 0;
                this.cbDsData.SelectedIndex = 0;
            }

            if (bm != null)
            {
                // The source text is set before the field text because assigning it reselects the
                // source, and its handler refills the field combo; only after that can the saved
                // field name be matched.
                this.cbDsX.Text = bm.BookmarkChart.LongitudinalDs.SourceName;
                this.cbFieldX.Text = bm.BookmarkChart.LongitudinalDs.FieldName;

                this.cbDsY.Text = bm.BookmarkChart.CrossDs.SourceName;
                this.cbFieldY.Text = bm.BookmarkChart.CrossDs.FieldName;
                if (bm.BookmarkChart.DataList.DataDsS.Count > 0)
                {
                    if (bm.BookmarkChart.DataList.DataDsS[0] != null)//20120811 加判断
                    {
                        this.cbDsData.Text = bm.BookmarkChart.DataList.DataDsS[0].SourceName;
                        this.cbFieldData.Text = bm.BookmarkChart.DataList.DataDsS[0].FieldName;
                        this.cbColumnToRow.Checked = bm.BookmarkChart.DataList.DataDsS[0].IsColumnToRow;
                    }
                }
                
                // Assigning Checked raises cbHaveCross_CheckedChanged when the value differs,
                // which enables gbCross to match.
                this.cbHaveCross.Checked = bm.BookmarkChart.IsHaveCrossDs;
            }
            IsLoad = false;//是否为加载状态
        }

        /// <summary>
        /// Stores the chosen longitudinal source and rebuilds cbFieldX from that source's fields.
        /// Selecting the first field runs cbFieldX_SelectedIndexChanged, so outside Load a change
        /// of source also resets the stored field name to the new source's first field.
        /// </summary>
        private void cbDsX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                if (bm.BookmarkChart.LongitudinalDs == null)
                {
                    bm.BookmarkChart.LongitudinalDs = new LongitudinalDs();
                }
                if (IsLoad == false)
                {
                    bm.BookmarkChart.LongitudinalDs.SourceName = this.cbDsX.Text;
                }
            }
            DataSource ds = Global.curConfig.DataSources.DataSourceS[this.cbDsX.Text];
            // When the lookup yields null, cbFieldX keeps its previous items.
            if (ds != null)
            {
                cbFieldX.Items.Clear();
                foreach (QuataRen.TemplateXml.Field f in ds.Fields.FieldS)
                {
                    cbFieldX.Items.Add(f.Text);
                }
                if (cbFieldX.Items.Count > 0)
                {
                    cbFieldX.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Every handler has already written to bm, so closing is all that OK needs to do.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void cbHaveCross_CheckedChanged(object sender, EventArgs e)
        {
            if (cbHaveCross.Checked)
            {
                gbCross.Enabled = true;
            }
            else
            {
                gbCross.Enabled = false;
            }
            // Unchecking only disables the group; CrossDs keeps its names, and IsHaveCrossDs
            // records whether they apply.
            if (bm != null)
            {
                bm.BookmarkChart.IsHaveCrossDs = cbHaveCross.Checked;
            }
        }

        /// <summary>
        /// 列转行数据
        /// </summary>
        private void cbColumnToRow_CheckedChanged(object sender, EventArgs e)
        {
            // With no bookmark bound the entry is a scratch one, as the combo handlers write nothing.
            DataList dataList = bm == null ? new DataList() : bm.BookmarkChart.DataList;
            // Reached only for a bookmark whose DataList is null, because the scratch list is
            // never null.
            if (dataList == null)
            {
                dataList = new DataList();
                bm.BookmarkChart.DataList = dataList;
            }
            DataDs ds = new DataDs();
            // Only the first DataDs is edited here; one is appended when the list is empty, so all
            // data handlers work on the same entry.
            if (dataList.DataDsS.Count > 0)
            {
                ds = dataList.DataDsS[0];
            }
            else
            {
                dataList.DataDsS.Add(ds);
            }
            ds.IsColumnToRow = cbColumnToRow.Checked;
            // Checking hides the field picker and the filter button and erases the entry's
            // FilterGroupName and filters; unchecking shows them again, but the filters stay
            // cleared. This handler has no IsLoad check, so restoring a checked state in Load runs
            // it too.
            if (cbColumnToRow.Checked)
            {
                cbFieldData.Visible = false;
                lblField.Visible = false;
                btnFilter.Visible = false;
                ds.FilterGroupName = "";
                ds.Filters.FilterS.Clear();
            }
            else
            {
                cbFieldData.Visible = true;
                lblField.Visible = true;
                btnFilter.Visible = true;
            }
        }

        /// <summary>
        /// Creates LongitudinalDs even during Load; only the FieldName write is gated.
        /// </summary>
        private void cbFieldX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                if (bm.BookmarkChart.LongitudinalDs == null)
                {
                    bm.BookmarkChart.LongitudinalDs = new LongitudinalDs();
                }
                if (IsLoad == false)
                {
                    bm.BookmarkChart.LongitudinalDs.FieldName = this.cbFieldX.Text;
                }
            }
        }

        /// <summary>
        /// Mirrors cbDsX_SelectedIndexChanged for the cross axis: stores the source in CrossDs and
        /// refills cbFieldY, whose first-item selection resets CrossDs.FieldName when not loading.
        /// </summary>
        private void cbDsY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                if (bm.BookmarkChart.CrossDs == null)
                {
                    bm.BookmarkChart.CrossDs = new CrossDs();
                }
                if (IsLoad == false)
                {
                    bm.BookmarkChart.CrossDs.SourceName = this.cbDsY.Text;
                }
            }
            DataSource ds = Global.curConfig.DataSources.DataSourceS[this.cbDsY.Text];
            if (ds != null)
            {
                cbFieldY.Items.Clear();
                foreach (QuataRen.TemplateXml.Field f in ds.Fields.FieldS)
                {
                    cbFieldY.Items.Add(f.Text);
                }
                if (cbFieldY.Items.Count > 0)
                {
                    cbFieldY.SelectedIndex = 0;
                }
            }
        }

        private void cbFieldY_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                if (bm.BookmarkChart.CrossDs == null)
                {
                    bm.BookmarkChart.CrossDs = new CrossDs();
                }
                if (IsLoad == false)
                {
                    bm.BookmarkChart.CrossDs.FieldName = this.cbFieldY.Text;
                }
            }
        }

        /// <summary>
        /// Uses the same get-or-create of the first DataDs; the entry is created even during Load,
        /// and only the SourceName write is gated.
        /// </summary>
        private void cbDsData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                DataList dataList = bm.BookmarkChart.DataList;
                if (dataList == null)
                {
                    dataList = new DataList();
                    bm.BookmarkChart.DataList = dataList;
                }
                DataDs ds = new DataDs();
                if (dataList.DataDsS.Count > 0)
                {
                    ds = dataList.DataDsS[0];
                }
                else
                {
                    dataList.DataDsS.Add(ds);
                }

                if (IsLoad == false)
                {
                    ds.SourceName = this.cbDsData.Text;
                }
            }
            // The field list is refreshed whether or not a bookmark is bound.
            DataSource dataSource = Global.curConfig.DataSources.DataSourceS[this.cbDsData.Text];
            if (dataSource != null)
            {
                cbFieldData.Items.Clear();
                foreach (QuataRen.TemplateXml.Field f in dataSource.Fields.FieldS)
                {
                    cbFieldData.Items.Add(f.Text);
                }
                if (cbFieldData.Items.Count > 0)
                {
                    cbFieldData.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Writes FieldName into the same first DataDs that cbDsData_SelectedIndexChanged fills.
        /// </summary>
        private void cbFieldData_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (bm != null)
            {
                DataList dataList = bm.BookmarkChart.DataList;
                if (dataList == null)
                {
                    dataList = new DataList();
                    bm.BookmarkChart.DataList = dataList;
                }
                DataDs ds = new DataDs();
                if (dataList.DataDsS.Count > 0)
                {
                    ds = dataList.DataDsS[0];
                }
                else
                {
                    dataList.DataDsS.Add(ds);
                }
                if (IsLoad == false)
                {
                    ds.FieldName = this.cbFieldData.Text;
                }
            }
        }

        private void btnFilter_Click(object sender, EventArgs e)
        {
            DataList dataList = bm == null ? new DataList() : bm.BookmarkChart.DataList;
            if (dataList == null)
            {
                dataList = new DataList();
                bm.BookmarkChart.DataList = dataList;
            }
            DataDs ds = new DataDs();
            if (dataList.DataDsS.Count > 0)
            {
                ds = dataList.DataDsS[0];
            }
            else
            {
                dataList.DataDsS.Add(ds);
            }
            // frmFilters receives that DataDs object itself, so filters edited in the dialog land
            // on the entry the data combos write to.
            using (frmFilters frm = new frmFilters(ds))
            {
                frm.ShowDialog();
            }
        }

        private void btnMoreDataDs_Click(object sender, EventArgs e)
        {
            // bm is passed as it is, which is null when the form opened without a bookmark name.
            using (frmMoreDataDs frm = new frmMoreDataDs(this.bm))
            {
                frm.ShowDialog();
            }
        }
    }
}
