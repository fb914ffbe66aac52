// Stand-in for CommonLib.SYSTEM_TIME (the maker's common library): a recorder's wall-clock time with its daylight-saving flag.
using System;

namespace CommonLib
{
    public struct SYSTEM_TIME
    {
        private static readonly DateTime m_Epoch = new DateTime(1970, 1, 1);

        public ushort wYear, wMonth, wDay, wHour, wMinute, wSecond;
        public byte bDST;

        public SYSTEM_TIME(int nYear, int nMonth, int nDay, int nHour, int nMinute, int nSecond, int nDST)
        {
            wYear = (ushort)nYear; wMonth = (ushort)nMonth; wDay = (ushort)nDay;
            wHour = (ushort)nHour; wMinute = (ushort)nMinute; wSecond = (ushort)nSecond;
            bDST = (byte)nDST;
        }

        public SYSTEM_TIME(DateTime dt, int nDST) : this(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, nDST) { }

        public static SYSTEM_TIME Now
        {
            get { DateTime now = DateTime.Now; return new SYSTEM_TIME(now, now.IsDaylightSavingTime() ? 1 : 0); }
        }

        // Seconds of the wall-clock time since 1970-01-01 (the daylight-saving flag left out).
        public uint Ticks
        {
            get { return (uint)(ToDateTime() - m_Epoch).TotalSeconds; }
        }

        public DateTime ToDateTime()
        {
            if (wYear == 0 || wMonth == 0 || wDay == 0) return m_Epoch;
            return new DateTime(wYear, wMonth, wDay, wHour, wMinute, wSecond);
        }

        public SYSTEM_TIME Copy()
        {
            return this;
        }

        public void Reset()
        {
            this = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
        }

        public SYSTEM_TIME AddSeconds(int nSeconds)
        {
            return new SYSTEM_TIME(ToDateTime().AddSeconds(nSeconds), bDST);
        }

        // Adds seconds of real time: the result's wall clock and flag follow the recorder's time zone.
        public SYSTEM_TIME AddSeconds(int nSeconds, TimeZoneInfo2 timeZone)
        {
            DateTime utc = CommUtil.ConvertSystemTimeToUTCDateTime(this, (int)timeZone.GetTimeZoneInfo().BaseUtcOffset.TotalSeconds);
            return timeZone.ConvertTimeTToSystemTime((uint)CommUtil.ConvertDateTimeToLocalTimeT(utc.AddSeconds(nSeconds)));
        }

        // Order: wall clock first; in the repeated hour the daylight-saving time comes first.
        private long Key
        {
            get { return ToDateTime().Ticks * 2 + (bDST == 1 ? 0 : 1); }
        }

        public static bool operator ==(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key == b.Key; }
        public static bool operator !=(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key != b.Key; }
        public static bool operator <(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key < b.Key; }
        public static bool operator >(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key > b.Key; }
        public static bool operator <=(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key <= b.Key; }
        public static bool operator >=(SYSTEM_TIME a, SYSTEM_TIME b) { return a.Key >= b.Key; }
        public override bool Equals(object obj) { return obj is SYSTEM_TIME && this == (SYSTEM_TIME)obj; }
        public override int GetHashCode() { return Key.GetHashCode(); }

        public override string ToString()
        {
            return ToDateTime().ToString("yyyy-MM-dd HH:mm:ss");
        }
    }
}
