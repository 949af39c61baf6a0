using System.Windows.Forms;

namespace NorroTor
{
    /// <summary>
    /// Shows a message box over its owner window, on the owner's thread.
    /// </summary>
    static class CenterWinDialog
    {
        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons,
            MessageBoxIcon icon = MessageBoxIcon.None)
        {
            var control = owner as Control;
            if (control != null && control.InvokeRequired)
                return (DialogResult)control.Invoke(new System.Func<DialogResult>(() => ShowMessageBox(owner, text, caption, buttons, icon)));
            return MessageBox.Show(owner, text, caption, buttons, icon);
        }
    }
}
