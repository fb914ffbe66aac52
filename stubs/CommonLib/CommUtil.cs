// Stand-in for CommonLib.CommUtil (the maker's common library): shared helpers of the client (fonts, form placement, a recorder's daylight-saving times, time conversions, memory and password checks, install path).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib.Channels;

namespace CommonLib
{
    public static class CommUtil
    {
        private static readonly DateTime m_Epoch = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        private static readonly Dictionary<string, SYSTEM_TIME> m_dicTransition = new Dictionary<string, SYSTEM_TIME>();

        public static string GetDefaultFont()
        {
            return SystemFonts.DefaultFont.FontFamily.Name;
        }

        public static Size MeasureString(string strText, Font font)
        {
            return TextRenderer.MeasureText(strText, font);
        }

        public static void FormLocate_MonitorCenter(Form form, Screen screen)
        {
            Rectangle rc = (screen ?? Screen.PrimaryScreen).WorkingArea;
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(rc.X + (rc.Width - form.Width) / 2, rc.Y + (rc.Height - form.Height) / 2);
        }

        public static void SetCenterParent(Form form, int nX, int nY, int nWidth, int nHeight)
        {
            form.StartPosition = FormStartPosition.Manual;
            form.Location = new Point(nX + (nWidth - form.Width) / 2, nY + (nHeight - form.Height) / 2);
        }

        // The time zone of the recorder a camera (or the recorder itself) belongs to; null when unknown.
        private static TimeZoneInfo GetTimeZone(Guid uuid)
        {
            DataCenter dc = DataCenter.GetInstance();
            Recorder rec = (dc.GetChannel(uuid) as Recorder) ?? (dc.GetParentChannel(uuid) as Recorder);
            return rec == null || rec.m_TimeZone == null ? null : rec.m_TimeZone.GetTimeZoneInfo();
        }

        // The wall-clock time (standard time) at which daylight saving starts in that year; 1970-01-01 when there is none.
        public static SYSTEM_TIME GetDaylightSavingStartTime(Guid uuid, int nYear)
        {
            return GetTransition(uuid, nYear, true);
        }

        // The wall-clock time (daylight time) at which daylight saving ends; the hour before it is repeated.
        public static SYSTEM_TIME GetDaylightSavingEndTime(Guid uuid, int nYear)
        {
            return GetTransition(uuid, nYear, false);
        }

        // Found by stepping through the year hour by hour (on the zone's standard clock) and keeping the first change of the flag.
        private static SYSTEM_TIME GetTransition(Guid uuid, int nYear, bool bStart)
        {
            TimeZoneInfo tz = GetTimeZone(uuid);
            SYSTEM_TIME st = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            if (tz == null || !tz.SupportsDaylightSavingTime) return st;
            string strKey = tz.Id + nYear + bStart;
            lock (m_dicTransition)
            {
                if (m_dicTransition.TryGetValue(strKey, out st)) return st;
                st = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
                DateTime utc = new DateTime(nYear, 1, 1, 0, 0, 0, DateTimeKind.Utc) - tz.BaseUtcOffset;
                for (bool bPrev = tz.IsDaylightSavingTime(utc); (utc + tz.BaseUtcOffset).Year == nYear; utc = utc.AddHours(1))
                {
                    bool bDST = tz.IsDaylightSavingTime(utc);
                    if (bDST != bPrev && bDST == bStart)
                    {
                        st = new SYSTEM_TIME(utc + tz.GetUtcOffset(utc.AddSeconds(-1)), bStart ? 0 : 1);
                        break;
                    }
                    bPrev = bDST;
                }
                m_dicTransition[strKey] = st;
            }
            return st;
        }

        // A recorder's wall-clock time to UTC, given the recorder's standard offset from UTC in seconds.
        public static DateTime ConvertSystemTimeToUTCDateTime(SYSTEM_TIME st, int nUtcOffsetSeconds)
        {
            DateTime dt = st.ToDateTime().AddSeconds(-nUtcOffsetSeconds - (st.bDST == 1 ? 3600 : 0));
            return DateTime.SpecifyKind(dt, DateTimeKind.Utc);
        }

        // A UTC time to time_t (seconds since 1970 UTC).
        public static long ConvertDateTimeToLocalTimeT(DateTime dtUtc)
        {
            return (long)(DateTime.SpecifyKind(dtUtc, DateTimeKind.Utc) - m_Epoch).TotalSeconds;
        }

        // Whether the process may take more memory for media (its working set under the configured limit).
        public static bool CheckMemory(bool bForMedia)
        {
            long nLimitMB = bForMedia ? INI_VALUE.nMaxWorkingSetMemForMedia : INI_VALUE.nMaxVirtualMem;
            return Process.GetCurrentProcess().WorkingSet64 / (1024 * 1024) < nLimitMB;
        }

        // Backup passwords: 8 to 16 letters and digits, at least one of each.
        public static bool CheckPasswordValidation(string strPassword)
        {
            return strPassword != null && strPassword.Length >= 8 && strPassword.Length <= 16 && strPassword.All(char.IsLetterOrDigit)
                && strPassword.Any(char.IsLetter) && strPassword.Any(char.IsDigit);
        }

        // The part of the sensor image a frame of another aspect ratio shows (centred crop), in sensor pixels.
        public static void CaculateResolutionRateDifferences(int nSensorHeight, int nSensorWidth, int nFrameHeight, int nFrameWidth,
            ref int nTruncatedHeight, ref int nTruncatedWidth, ref int nTruncatedX, ref int nTruncatedY)
        {
            if ((long)nSensorWidth * nFrameHeight > (long)nFrameWidth * nSensorHeight)
            {
                nTruncatedHeight = nSensorHeight;
                nTruncatedWidth = (int)((long)nSensorHeight * nFrameWidth / nFrameHeight);
            }
            else
            {
                nTruncatedWidth = nSensorWidth;
                nTruncatedHeight = (int)((long)nSensorWidth * nFrameHeight / nFrameWidth);
            }
            nTruncatedX = (nSensorWidth - nTruncatedWidth) / 2;
            nTruncatedY = (nSensorHeight - nTruncatedHeight) / 2;
        }

        // The folder the client runs from.
        public static string GetInstPathRegValue()
        {
            return Path.GetDirectoryName(typeof(CommUtil).Assembly.Location);
        }

        // The client's settings file (log-in information) in the install folder.
        public static string GetDBFilePathRegValue()
        {
            return Path.Combine(GetInstPathRegValue(), "ClientDB.xml");
        }
    }

    // Limits from the client's settings file, in MB.
    public static class INI_VALUE
    {
        public static long nMaxWorkingSetMemForMedia = 1536;
        public static long nMaxVirtualMem = 3072;
    }
}
