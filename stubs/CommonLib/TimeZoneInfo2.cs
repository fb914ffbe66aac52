// Stand-in for CommonLib.TimeZoneInfo2 (the maker's common library): a recorder's time zone and daylight-saving rules.
using System;

namespace CommonLib
{
    public class TimeZoneInfo2
    {
        // The Win32 form of a time zone; Bias is the minutes to add to local standard time to get UTC.
        public struct TIME_ZONE_INFORMATION
        {
            public int Bias;
        }

        private readonly TimeZoneInfo m_TimeZone;

        public TimeZoneInfo2(TIME_ZONE_INFORMATION tzi)
        {
            m_TimeZone = TimeZoneInfo.CreateCustomTimeZone("UTC" + (-tzi.Bias), TimeSpan.FromMinutes(-tzi.Bias), "UTC" + (-tzi.Bias), "UTC" + (-tzi.Bias));
        }

        public TimeZoneInfo2(TimeZoneInfo timeZone)
        {
            m_TimeZone = timeZone;
        }

        public TimeZoneInfo GetTimeZoneInfo()
        {
            return m_TimeZone;
        }

        public bool IsDaylightSavingTime(DateTime dt)
        {
            return m_TimeZone.IsDaylightSavingTime(DateTime.SpecifyKind(dt, DateTimeKind.Unspecified));
        }

        // time_t (seconds since 1970 UTC) to this zone's wall clock, with the daylight-saving flag.
        public SYSTEM_TIME ConvertTimeTToSystemTime(uint timeT)
        {
            DateTime utc = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).AddSeconds(timeT);
            return new SYSTEM_TIME(TimeZoneInfo.ConvertTimeFromUtc(utc, m_TimeZone), m_TimeZone.IsDaylightSavingTime(utc) ? 1 : 0);
        }
    }
}
