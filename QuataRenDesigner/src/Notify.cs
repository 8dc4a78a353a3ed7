/*
 * Notify is an empty class with only a default constructor.
 */
using System.Windows.Forms;
using QuataRen.Excel;

namespace QuataRen.Designer
{
    class Notify
    {
        public Notify()
        {
        }
    }
}
