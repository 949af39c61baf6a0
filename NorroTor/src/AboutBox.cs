/*
 * Fills the About dialog from the running assembly: the window title shows its name, and the
 * product label shows its name and version.
 */
using System.Reflection;
using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// The program's name and version.
    /// </summary>
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            AssemblyName assembly = Assembly.GetExecutingAssembly().GetName();
            Text = "About " + assembly.Name;
            productLabel.Text = assembly.Name + " " + assembly.Version;
        }
    }
}
