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

        /// <summary>
        /// Selects the ObjectItem of cb whose Value is the given enum number; nothing when none is.
        /// </summary>
        internal static void SelectByValue(ComboBox cb, int value)
        {
            foreach (ObjectItem item in cb.Items)
            {
                if (item.Value == value.ToString())
                {
                    cb.SelectedItem = item;
                }
            }
        }
    }
}
