// Stand-in for CommonLib's client services (the maker's common library): licence check (always refuses), date/time text in the system's format, the client's log-in file.
using System;
using System.IO;
using System.Xml.Serialization;

namespace CommonLib
{
    public enum LICENSE_CAP
    {
        IsSupport2ManRule = 0, MULTI_CHANNEL_BACKUP
    }

    public enum LICENSE_FEATURE_ID
    {
        NONE = 0, VIDEO_SUMMARY_ENABLED, VIDEO_PLUS_SUMMARY_ENABLED
    }

    // No licence is installed here: every check refuses.
    public static class LicenseHandler
    {
        public static bool CheckActivation(LICENSE_CAP nCap)
        {
            return false;
        }

        public static LICENSE_FEATURE_ID GetLicenseFeatureID()
        {
            return LICENSE_FEATURE_ID.NONE;
        }
    }

    public static class SystemControl
    {
        // A date and time as text in the system's date order, 24-hour clock.
        public static string ConvertDateTimeFormat(DateTime dt, DATE_FORMAT_TYPE nDateFormat, TIME_FORMAT_TYPE nTimeFormat)
        {
            string strDate = nDateFormat == DATE_FORMAT_TYPE.MDYHMS ? "MM/dd/yyyy" : nDateFormat == DATE_FORMAT_TYPE.DMYHMS ? "dd/MM/yyyy" : "yyyy/MM/dd";
            return dt.ToString(strDate + " HH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
        }
    }

    public class LogInInfo : BaseObj
    {
        public string m_strID;
        public string m_strPassword;
    }

    // The client's settings file (XML); here it keeps the last log-in.
    public class XMLManager
    {
        private readonly string m_strFile;

        public XMLManager(string strFile)
        {
            m_strFile = strFile;
        }

        public LogInInfo GetLogInInfo()
        {
            if (!File.Exists(m_strFile)) return new LogInInfo();
            using (FileStream fs = File.OpenRead(m_strFile))
                return (LogInInfo)new XmlSerializer(typeof(LogInInfo)).Deserialize(fs);
        }
    }
}
