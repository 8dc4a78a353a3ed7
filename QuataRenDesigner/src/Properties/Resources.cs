using System.Drawing;

namespace QuataRen.Designer.Properties
{
    /// <summary>
    /// The toolbar images the forms name; the original pictures are not part of the code, so each
    /// is a blank 16x16 placeholder with a grey frame, so that the button can be found.
    /// </summary>
    internal class Resources
    {
        private static Bitmap Blank()
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.DrawRectangle(Pens.Gray, 1, 1, 13, 13);
            }
            return bmp;
        }

        internal static Bitmap add { get { return Blank(); } }
        internal static Bitmap arrow_down { get { return Blank(); } }
        internal static Bitmap arrow_refresh { get { return Blank(); } }
        internal static Bitmap arrow_up { get { return Blank(); } }
        internal static Bitmap database { get { return Blank(); } }
        internal static Bitmap database_edit { get { return Blank(); } }
        internal static Bitmap database_refresh { get { return Blank(); } }
        internal static Bitmap database_table { get { return Blank(); } }
        internal static Bitmap delete { get { return Blank(); } }
        internal static Bitmap help { get { return Blank(); } }
        internal static Bitmap magnifier_zoom_in { get { return Blank(); } }
        internal static Bitmap page_white_code_red { get { return Blank(); } }
        internal static Bitmap table_edit { get { return Blank(); } }
        internal static Bitmap text_superscript { get { return Blank(); } }
    }
}
