/*
 * Lists a document's status changes, one row per entry in the order they were recorded, with the
 * time and the status name. The title carries the document's name, or "(No name)".
 */
using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// The status history of one document.
    /// </summary>
    public partial class HistoryForm : Form
    {
        public HistoryForm(PenDocument document)
        {
            InitializeComponent();
            Text = "History of " + (string.IsNullOrEmpty(document.Name) ? "(No name)" : document.Name);
            foreach (PenDocument.StatusChange change in document.History)
            {
                historyListView.Items.Add(new ListViewItem(new[] { change.Time.ToString("yyyy-MM-dd HH:mm:ss"), change.Status.ToString() }));
            }
        }
    }
}
