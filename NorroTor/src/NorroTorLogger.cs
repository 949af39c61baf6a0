using Common.Logging;

namespace NorroTor
{
    /// <summary>
    /// The program's log; where it is written is set in App.config (the log file beside NorroTor.exe).
    /// </summary>
    static class NorroTorLogger
    {
        public static ILog Logger
        {
            get { return LogManager.GetLogger("NorroTor"); }
        }
    }
}
