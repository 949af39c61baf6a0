/*
 * Shows in one label whether a PenProvider is reading a pen, switching the text on the provider's
 * activity events.
 */
using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// The side panel: tells whether a pen is being read.
    /// </summary>
    public partial class RightPanel : UserControl
    {
        public RightPanel()
        {
            InitializeComponent();
        }

        public PenProvider PenDataProvider
        {
            set
            {
                // Each assignment adds another pair of handlers, and none are removed.
                value.PenActivityBegan += () => ShowPenActivity(true);
                value.PenActivityEnded += () => ShowPenActivity(false);
            }
        }

        private void ShowPenActivity(bool reading)
        {
            // The events fire on the reading thread while it holds its read lock, and BeginInvoke
            // queues the change on the UI thread without waiting.
            BeginInvoke(new MethodInvoker(delegate
            {
                penStatusLabel.Text = reading ? "Reading pen..." : "Dock a pen to read it";
            }));
        }
    }
}
