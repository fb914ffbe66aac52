// Stand-in for LogLib (the maker's logging library): writes log lines to the debug trace.
using System.Diagnostics;

namespace LogLib
{
    public enum LOG_TYPE { LOG_TYPE_APP_LOG, ERROR, VS_LIB, WARN, INFORM, DBG_CMS }
    public enum LOG_LEVEL { EXCEPTION }
    public enum LOG_KIND { INFO }
    public enum LogType { DEG_LOG_TYPE_DEFAULT }

    public enum SUB_LOG_TYPE
    {
        DISK, BACKUP, EXCEPTION, FILE_TRACE_FUNCTION, WARNING, REPLAY, CALL, RESULT, DEBUG, LOG_DETAIL,
        RUNNING_LOG, FUNCTION_HISTORY_LOG, SUB_LOG_TYPE_WRITE, SUB_LOG_TYPE_ERROR, SUB_LOG_TYPE_NORMAL, SUB_LOG_TYPE_MESSAGE_RESULT
    }

    public static class LogManager
    {
        // Callers also write LogManager.LOG_TYPE.X.
        public static class LOG_TYPE
        {
            public const LogLib.LOG_TYPE DBG_CMS = LogLib.LOG_TYPE.DBG_CMS;
        }

        // The level is an int or any of the level enums above.
        public static void OutputDebugString(object level, object sender, string strMessage, SUB_LOG_TYPE subType = SUB_LOG_TYPE.DEBUG)
        {
            Debug.WriteLine(string.Format("[{0}][{1}] {2}: {3}", level, subType, sender == null ? "" : sender.GetType().Name, strMessage));
        }
    }
}
