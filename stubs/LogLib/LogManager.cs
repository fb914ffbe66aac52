// Stand-in for LogLib (the maker's logging library): writes log lines to the debug trace.
using System.Diagnostics;

namespace LogLib
{
    public enum SUB_LOG_TYPE
    {
        DISK
    }

    public static class LogManager
    {
        public static void OutputDebugString(int nLevel, object sender, string strMessage, SUB_LOG_TYPE subType)
        {
            Debug.WriteLine(string.Format("[{0}][{1}] {2}: {3}", nLevel, subType, sender == null ? "" : sender.GetType().Name, strMessage));
        }
    }
}
