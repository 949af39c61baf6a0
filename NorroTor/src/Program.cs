using System;
using System.Threading;
using System.Windows.Forms;

namespace NorroTor
{
    static class Program
    {
        /// <summary>
        /// One instance at a time: a second start asks the running one to show its window, and ends.
        /// </summary>
        [STAThread]
        static void Main()
        {
            bool createdNew;
            using (var mutex = new Mutex(true, "NorroTor-SingleInstance", out createdNew))
            {
                if (!createdNew)
                {
                    NorroTorLogger.Logger.Info("Program::Already running, asking it to show its window");
                    NorroTorGUI.NativeMethods.PostMessage((IntPtr)NorroTorGUI.NativeMethods.HWND_BROADCAST,
                        NorroTorGUI.NativeMethods.WM_SHOWMEALF, IntPtr.Zero, IntPtr.Zero);
                    return;
                }
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new NorroTorApplicationContext());
            }
        }
    }
}
