/*
 * Reads and edits bookmarks in the Word document hosted by the current document form's Office
 * control, using only late-bound property reads and method calls through InvokeMember. Each method
 * walks the object chain from the control down to the active document or selection again, so no
 * state is kept between calls. GetAllBookmarks returns the collection that IsBookExists expects as
 * its first argument.
 */
using System;
using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    public class WordDocument
    {
        /// <summary>
        /// Returns the name of the first bookmark in the current selection's range, or an empty
        /// string when there is none. Item(1) is used because Word collections start at index 1.
        /// </summary>
        public string GetBookmarkName()
        {
            string BookName = String.Empty;
            object app = InvokeMember.GetObjPeoperty(Global.CurDocForm.axOffice, "Application");
            object ActiveDocument = InvokeMember.GetObjPeoperty(app, "ActiveDocument");
            object ActiveWindow = InvokeMember.GetObjPeoperty(ActiveDocument, "ActiveWindow");
            object Selection = InvokeMember.GetObjPeoperty(ActiveWindow, "Selection");
            object Range = InvokeMember.GetObjPeoperty(Selection, "Range");
            object Bookmarks = InvokeMember.GetObjPeoperty(Range, "Bookmarks");
            int count = Convert.ToInt32(InvokeMember.GetObjPeoperty(Bookmarks, "Count"));
            if (count > 0)
            {
                object Bookmark = InvokeMember.CallObjMethod(Bookmarks, "Item", new object[] { 1 });
                BookName = InvokeMember.GetObjPeoperty(Bookmark, "Name").ToString();
            }
            return BookName;
        }

        /// <summary>
        /// Adds a bookmark called Name over the current selection. Any exception from the lookup
        /// chain or from Add is caught, and the method returns false instead of throwing.
        /// </summary>
        public bool SetBookmark(string Name)
        {
            bool ret = false;
            try
            {
                object app = InvokeMember.GetObjPeoperty(Global.CurDocForm.axOffice, "Application");
                object WordDocument = InvokeMember.GetObjPeoperty(app, "ActiveDocument");
                object WordApp = InvokeMember.GetObjPeoperty(app, "Application");
                // The selection is taken from the application object, which is reached through the
                // host's Application property.
                object WordSelect = InvokeMember.GetObjPeoperty(WordApp, "Selection");
                object range = InvokeMember.GetObjPeoperty(WordSelect, "Range");
                InvokeMember.CallObjMethod(InvokeMember.GetObjPeoperty(WordDocument, "Bookmarks"), "Add", new object[] { Name, range });
                ret = true;
            }
            catch (Exception)
            {
            }
            return ret;
        }

        public object GetAllBookmarks()
        {
            object app = InvokeMember.GetObjPeoperty(Global.CurDocForm.axOffice, "Application");
            object ActiveDocument = InvokeMember.GetObjPeoperty(app, "ActiveDocument");
            object Bookmarks = InvokeMember.GetObjPeoperty(ActiveDocument, "BookMarks");//存储BookMark对象信息,还可以遍历查找BookMark的Range
            return Bookmarks;
        }

        /// <summary>
        /// Expects a Bookmarks collection, such as the one GetAllBookmarks returns. Word's Exists
        /// result is converted to a bool.
        /// </summary>
        public bool IsBookExists(object bookmarks, string Name)
        {
            return Convert.ToBoolean(InvokeMember.CallObjMethod(bookmarks, "Exists", new object[] { Name }));
        }

        /// <summary>
        /// Selects the first bookmark whose name equals bmName exactly, using the case-sensitive
        /// string comparison. If no name matches, nothing happens.
        /// </summary>
        public void SelectBookmark(string bmName)
        {
            object app = InvokeMember.GetObjPeoperty(Global.CurDocForm.axOffice, "Application");
            object WordDocument = InvokeMember.GetObjPeoperty(app, "ActiveDocument");
            object BookMarks = InvokeMember.GetObjPeoperty(WordDocument, "BookMarks");
            int count = Convert.ToInt32(InvokeMember.GetObjPeoperty(BookMarks, "Count"));
            if (count > 0)
            {
                object book;
                string name;
                // Indices run from 1 to count because Word collections start at 1. A bookmark that
                // fails to read is skipped, and the scan goes on.
                for (int i = 1; i <= count; i++)
                {
                    try
                    {
                        book = InvokeMember.CallObjMethod(BookMarks, "Item", new object[] { i });
                        name = InvokeMember.GetObjPeoperty(book, "Name").ToString();
                        if (name == bmName)
                        {
                            InvokeMember.CallObjMethod(book, "Select", null);
                            break;
                        }
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns the document's Saved flag, or false when the control has no active document.
        /// Unlike the other methods, it reads ActiveDocument directly from the control.
        /// </summary>
        public bool IsSaved()
        {
            bool ret = false;
            object WordDocument = InvokeMember.GetObjPeoperty(Global.CurDocForm.axOffice, "ActiveDocument");
            if (WordDocument != null)
                ret = Convert.ToBoolean(InvokeMember.GetObjPeoperty(WordDocument, "Saved"));
            return ret;
        }
    }
}
