using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// Help window for one control of one form (frmDataformat's script help). The product ships
    /// no help text, so the window only names its topic, form and control, in its caption.
    /// </summary>
    public class frmHelp : Form
    {
        public frmHelp(string formName, string controlName)
        {
            this.Name = "frmHelp";
            this.Text = formName + "." + controlName;
            this.ClientSize = new System.Drawing.Size(400, 300);
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }
}
