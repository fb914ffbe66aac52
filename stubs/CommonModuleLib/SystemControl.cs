// Stand-in for CommonModuleLib.SystemControl (the maker's module library): formats a time in the client's date and time formats.
using System;
using CommonLib;

namespace CommonModuleLib
{
    public static class SystemControl
    {
        public static string ConvertDateTimeFormat(DateTime time, DATE_FORMAT_TYPE nDateFormat, TIME_FORMAT_TYPE nTimeFormat)
        {
            string strDate = nDateFormat == DATE_FORMAT_TYPE.MDYHMS ? "MM-dd-yyyy" : nDateFormat == DATE_FORMAT_TYPE.DMYHMS ? "dd-MM-yyyy" : "yyyy-MM-dd";
            return time.ToString(strDate + (nTimeFormat == TIME_FORMAT_TYPE.HOUR12 ? " hh:mm:ss tt" : " HH:mm:ss"));
        }
    }
}
