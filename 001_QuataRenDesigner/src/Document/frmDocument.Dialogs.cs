using System;
using System.Windows.Forms;
using QuataRen.TemplateXml;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// The document window's part that opens the per-bookmark dialogs for the bookmark named in
    /// txtBookmarkname, and the global-value ones for the value chosen in cbGlobalValues.
    /// </summary>
    public partial class frmDocument
    {
        protected override void OnLoad(EventArgs e)
        {
            ToolStripItem[] items = new ToolStripItem[] {
                new ToolStripButton("属性", null, delegate { OpenForBookmark(bm => new frmPanel().ShowDialog(this)); }),
                new ToolStripButton("条件", null, delegate { OpenForBookmark(bm => new frmCondition(bm, null).ShowDialog(this)); }),
                new ToolStripButton("格式", null, delegate { OpenForBookmark(bm => new frmDataformat(bm, null).ShowDialog(this)); }),
                new ToolStripButton("筛选", null, delegate { OpenForBookmark(bm => new frmFilters(bm).ShowDialog(this)); }),
                new ToolStripButton("图表数据", null, delegate { OpenForBookmark(bm => { frmChartData f = new frmChartData(); f.BookMarkName = bm.Name; f.ShowDialog(this); }); }),
                new ToolStripSeparator(),
                new ToolStripButton("全局值条件", null, delegate { OpenForGlobalValue(gv => new frmCondition(null, gv).ShowDialog(this)); }),
                new ToolStripButton("全局值格式", null, delegate { OpenForGlobalValue(gv => new frmDataformat(null, gv).ShowDialog(this)); }),
                new ToolStripButton("全局值筛选", null, delegate { OpenForGlobalValue(gv => new frmFilters(gv).ShowDialog(this)); }),
            };
            toolMenu.Items.AddRange(items);
            // Runs after the window's own handler: a Word-table bookmark takes frmExtension's choice.
            btnSetBookmark.Click += delegate
            {
                Bookmark bm = Global.curConfig == null ? null : Global.curConfig.Bookmarks.BookmarkS[txtBookmarkname.Text.Trim()];
                if (bm != null && bm.ShowType == BookmarkShowType.WordTable)
                {
                    bm.BookmarkWordTable.Extension = frmExtension.Extension;
                }
            };
            base.OnLoad(e);
        }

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
    }
}
