/*
 * Owner-draws each PenDocument as a three-line row beside a system icon chosen by its status: bold
 * name, then status with document number, then message. The whole list repaints whenever the bound
 * list reports any change.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// The document list: each document is drawn with its status icon, name, status and message.
    /// </summary>
    public class ImageListBox : ListBox
    {
        private const int ItemPadding = 4;

        // A document's changes reach the list as ItemChanged, which does not repaint the item by itself
        protected override void OnDataSourceChanged(EventArgs e)
        {
            base.OnDataSourceChanged(e);
            // Only an IBindingList raises ListChanged; any other data source gets no repaint hook.
            var list = DataSource as IBindingList;
            if (list != null)
                list.ListChanged += (sender, args) => Invalidate();
        }

        protected override void OnMeasureItem(MeasureItemEventArgs e)
        {
            // Three text lines plus padding above and below. With a 13-pixel font: 3×13 + 2×4 = 47
            // pixels.
            e.ItemHeight = 3 * Font.Height + 2 * ItemPadding;
        }

        private static Icon StatusIcon(PenDocument.DocumentStatus status)
        {
            switch (status)
            {
                case PenDocument.DocumentStatus.OK: return SystemIcons.Information;
                case PenDocument.DocumentStatus.Failed: return SystemIcons.Error;
                case PenDocument.DocumentStatus.Retry: return SystemIcons.Warning;
                // New, Sending and NorroTorLookingUp all fall through to the plain application
                // icon.
                default: return SystemIcons.Application;
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // Index is −1 when there is no item to draw.
            if (e.Index < 0 || e.Index >= Items.Count)
                return;
            var document = Items[e.Index] as PenDocument;
            if (document == null)
                return;

            // The icon is square and fills the row height less the padding. The text starts after
            // the icon and two more paddings.
            int iconSize = e.Bounds.Height - 2 * ItemPadding;
            e.Graphics.DrawIcon(StatusIcon(document.Status), new Rectangle(e.Bounds.X + ItemPadding, e.Bounds.Y + ItemPadding, iconSize, iconSize));
            int x = e.Bounds.X + iconSize + 2 * ItemPadding, y = e.Bounds.Y + ItemPadding;
            string name = string.IsNullOrEmpty(document.Name) ? "(No name)" : document.Name;
            // A DocId of 0 shows no number: compare "OK, document 42" with plain "Retry".
            string status = document.Status + (document.DocId != 0 ? ", document " + document.DocId : "");
            using (var bold = new Font(Font, FontStyle.Bold))
            using (var brush = new SolidBrush(e.ForeColor))
            {
                e.Graphics.DrawString(name, bold, brush, x, y);
                e.Graphics.DrawString(status, Font, brush, x, y + Font.Height);
                // Newlines become spaces so the message stays on its single line.
                e.Graphics.DrawString((document.Message ?? "").Replace('\n', ' '), Font, brush, x, y + 2 * Font.Height);
            }
            e.DrawFocusRectangle();
        }
    }
}
