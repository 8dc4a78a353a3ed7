using System;
using System.Drawing;
using System.Windows.Forms;

namespace QuataRen.Designer.Document
{
    /// <summary>
    /// The controls of the dialogs that have no designer file (frmComputings, frmMoreDataDs,
    /// frmPara): 75 x 23 buttons, a column of rows, and the dialog's name, size and place.
    /// </summary>
    internal static class DialogControls
    {
        /// <summary>
        /// A button at x, y that runs click (when not null) and then closes the dialog with result;
        /// DialogResult.None keeps the dialog open.
        /// </summary>
        internal static Button AddButton(Form form, string text, int x, int y, DialogResult result, EventHandler click)
        {
            Button button = new Button();
            button.DialogResult = result;
            button.Location = new Point(x, y);
            button.Size = new Size(75, 23);
            button.Text = text;
            button.Click += click;
            form.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// A column of rows at the dialog's top left, one row under another, scrolling when they do
        /// not fit.
        /// </summary>
        internal static FlowLayoutPanel AddRows(Form form, int width, int height)
        {
            FlowLayoutPanel rows = new FlowLayoutPanel();
            rows.AutoScroll = true;
            rows.FlowDirection = FlowDirection.TopDown;
            rows.WrapContents = false;
            rows.Location = new Point(12, 12);
            rows.Size = new Size(width, height);
            form.Controls.Add(rows);
            return rows;
        }

        /// <summary>
        /// Removes the rows that isChecked picks, each after removed has dropped its model.
        /// </summary>
        internal static void DeleteCheckedRows<T>(FlowLayoutPanel rows, Predicate<T> isChecked, Action<T> removed) where T : Control
        {
            for (int i = rows.Controls.Count - 1; i >= 0; i--)
            {
                T row = (T)rows.Controls[i];
                if (isChecked(row))
                {
                    removed(row);
                    rows.Controls.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Names and sizes the dialog, centres it on its owner and hands it its Load handler.
        /// </summary>
        internal static void SetUp(Form form, string name, int width, int height, EventHandler load)
        {
            form.Name = name;
            form.ClientSize = new Size(width, height);
            form.StartPosition = FormStartPosition.CenterParent;
            form.Load += load;
        }
    }
}
