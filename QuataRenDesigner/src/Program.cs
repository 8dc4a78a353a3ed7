using System;
using System.Windows.Forms;

namespace QuataRen.Designer
{
    static class Program
    {
        /// <summary>
        /// The designer's entry point: runs the main window.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new frmMain());
        }
    }
}
