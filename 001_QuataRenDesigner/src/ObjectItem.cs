using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace QuataRen.Designer
{
    /// <summary>
    /// Plain text/value pair; both properties are null until assigned.
    /// </summary>
    public class ObjectItem
    {
        private string _text;
        private string _value;

        public string Text
        {
            get { return _text; }
            set { _text = value; }
        }

        public string Value
        {
            get { return _value; }
            set { _value = value; }
        }
    }
}
