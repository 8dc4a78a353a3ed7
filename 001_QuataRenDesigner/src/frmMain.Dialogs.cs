using System;
using System.Windows.Forms;
using QuataRen.Designer.Document;

namespace QuataRen.Designer
{
    /// <summary>
    /// The main window's menu items for the properties (frmPanel), filter groups and table
    /// extension windows; they need an open template.
    /// </summary>
    public partial class frmMain
    {
        protected override void OnLoad(EventArgs e)
        {
            menuTools.DropDownItems.AddRange(new ToolStripItem[] {
                new ToolStripMenuItem("属性", null, delegate { if (CheckDocument()) ShowTool(new frmPanel()); }),
                new ToolStripMenuItem("过滤组", null, delegate { if (CheckDocument()) new frmFilterGroups().ShowDialog(this); }),
                new ToolStripMenuItem("表格扩展", null, delegate { ShowTool(new frmExtension()); }),
            });
            base.OnLoad(e);
        }

        private void ShowTool(Form form)
        {
            form.MdiParent = this;
            form.Show();
        }
    }
}
