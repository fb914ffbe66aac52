// Stand-in for VSM (the maker's video-summary library, a device): VideoSummaryManager makes a short video of a camera's recordings that shows the objects passing its filter side by side. It finds the sightings in the metadata it is given, asks for the video of those times, lays the clips into `density` lanes, renders the summary frames with GDI+ (the recorded picture when it is an image, each object and its time), plays and exports them, and keeps each summary as a session folder in the working folder.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Linq;
using CommonLib;
using CommonLib.Backup;
using VSW;

namespace VSM
{
    public enum ResultCode
    {
        Success = 0, VideoDataNotFound, NoMatchingVideoFound, DiskNoFreeSpace, NotEnoughMemory, DiskFull, VideoFileReadEnded, SkipFrameCauseOfBrokenFile
    }

    public delegate void dNotify_Progress_Float(float fProgress);
    public delegate void dNotify_Progress_Integer(int nCurrentTime);
    public delegate void dNotify_Summary_Meta(List<TimeSection> lstMovieSection, int nTotalVideoTime);
    public delegate void dNotify_Complete();
    public delegate void dNotify_Complete_String(string strPath);
    public delegate void dNotify_Frame(ResultCode nResult, int nFrameTime, byte[] btFrame, int nWidth, int nHeight, string strMeta);
    public delegate void dNotify_Error(ResultCode nError, string strMessage);

    // Times are UTC.
    [Serializable]
    public class TimeSection
    {
        public DateTime StartTime;
        public DateTime EndTime;

        public TimeSection(DateTime dtStart, DateTime dtEnd)
        {
            StartTime = dtStart;
            EndTime = dtEnd;
        }
    }

    [Serializable]
    public class FilterInfo
    {
        public List<VSWMDPolygon> Roi = new List<VSWMDPolygon>();
        public List<VSWMDPolygon> Exclusive = new List<VSWMDPolygon>();
        public List<VSWMDPolyLine> Line = new List<VSWMDPolyLine>();
    }

    [Serializable]
    public class SessionInfo
    {
        public string SessionName;
        public TimeSection OriginTimeInfo;
        public string CameraNumber;
        public int Density = 1;
        public FilterInfo Filter = new FilterInfo();
        public int SummaryLength;
    }

    public class EventInfo
    {
        public DateTime CurrentTime;
    }

    public class VideoSummaryManager : IDisposable
    {
        private const int FRAME_MS = 200, WIDTH = 320, HEIGHT = 240;
        private const string SESSION_FILE = "session.bin";

        [Serializable]
        private class Sighting
        {
            public DateTime Utc;
            public int Id;
            public float X, Y;
            public string Label;
        }

        // A span of the recording and where it plays in the summary (ms).
        [Serializable]
        private class Clip
        {
            public DateTime Start;
            public int Duration, Offset;
        }

        [Serializable]
        private class Session
        {
            public SessionInfo Info = new SessionInfo();
            public List<Sighting> Sightings = new List<Sighting>();
            public List<Clip> Clips = new List<Clip>();
            public List<byte[]> Frames = new List<byte[]>();
            public List<string> Metas = new List<string>();
        }

        private string m_strWorkingDir;
        private TimeZoneInfo m_TimeZone = TimeZoneInfo.Utc;
        private long m_nMemoryLimitMB = long.MaxValue;
        private Session m_Session;
        // The recorded frames of the session being made (UTC).
        private readonly SortedList<DateTime, byte[]> m_Video = new SortedList<DateTime, byte[]>();
        // A new job (making, export) or play ends the running one.
        private volatile int m_nJob, m_nPlay;

        public event dNotify_Progress_Float CallbackProgressMeta, CallbackProgressDeleteSession, CallbackProgressDeleteAll, CallbackProgressExport;
        public event dNotify_Progress_Integer CallbackProgressSummary;
        public event dNotify_Summary_Meta CallbackSummaryMetaData;
        public event dNotify_Complete CallbackCompleteSummary, CallbackCompleteExport;
        public event dNotify_Complete_String CallbackCompleteDeleteAll, CallbackCompleteDeleteSession;
        public event dNotify_Frame CallbackFrame;
        public event dNotify_Error CallbackError;

        public void SetLimitMemory(long nMaxWorkingSetMB, long nMaxVirtualMB)
        {
            m_nMemoryLimitMB = nMaxWorkingSetMB;
        }

        public ResultCode SetWorkingDir(string strDir)
        {
            try
            {
                Directory.CreateDirectory(strDir);
            }
            catch (Exception ex) when (ex is IOException || ex is UnauthorizedAccessException || ex is ArgumentException)
            {
                return ResultCode.DiskFull;
            }
            m_strWorkingDir = strDir;
            return ResultCode.Success;
        }

        #region Making a summary
        public ResultCode CreateSession(TimeSection range, string strCamera, int nTrackID, ref string strSessionName)
        {
            if (m_strWorkingDir == null)
                return ResultCode.DiskFull;
            string strDir = Path.Combine(m_strWorkingDir, "VS_" + DateTime.Now.ToString("yyyyMMdd_HHmmssfff"));
            try
            {
                Directory.CreateDirectory(strDir);
                // The caller's download folder, named as the caller writes it (a subfolder on Windows).
                Directory.CreateDirectory(m_strWorkingDir + "\\VideoSummaryFiles");
            }
            catch (IOException)
            {
                return ResultCode.DiskFull;
            }
            m_Session = new Session();
            m_Session.Info.SessionName = strSessionName = strDir;
            m_Session.Info.OriginTimeInfo = range;
            m_Session.Info.CameraNumber = strCamera;
            return ResultCode.Success;
        }

        public ResultCode SetFilter(FilterInfo filter)
        {
            if (m_Session == null)
                return ResultCode.VideoDataNotFound;
            m_Session.Info.Filter = filter;
            return ResultCode.Success;
        }

        public ResultCode SetDensity(int nDensity)
        {
            if (m_Session == null)
                return ResultCode.VideoDataNotFound;
            m_Session.Info.Density = Math.Max(1, nDensity);
            return ResultCode.Success;
        }

        // The time zone of the metadata's times.
        public ResultCode SetTimeZone(TimeZoneInfo timeZone)
        {
            m_TimeZone = timeZone;
            return ResultCode.Success;
        }

        // The metadata to ask for: the session's span in hours.
        public List<TimeSection> StartSummary()
        {
            List<TimeSection> lstChunk = new List<TimeSection>();
            if (m_Session == null)
                return lstChunk;
            m_Session.Sightings.Clear();
            m_Video.Clear();
            TimeSection range = m_Session.Info.OriginTimeInfo;
            for (DateTime dt = range.StartTime; dt < range.EndTime; dt = dt.AddHours(1))
                lstChunk.Add(new TimeSection(dt, new DateTime(Math.Min(dt.AddHours(1).Ticks, range.EndTime.Ticks))));
            return lstChunk;
        }

        // Files of metadata lines `<Object Time="yyyy-MM-dd HH:mm:ss" Id="n" X="0..1" Y="0..1"/>`; the clips with matching sightings go to CallbackSummaryMetaData.
        public ResultCode SetMetaDataInfo(List<string> lstFile)
        {
            if (m_Session == null)
                return ResultCode.VideoDataNotFound;
            for (int i = 0; i < lstFile.Count; i++)
            {
                if (File.Exists(lstFile[i]))
                    foreach (string strLine in File.ReadLines(lstFile[i]))
                        AddSighting(strLine);
                if (CallbackProgressMeta != null)
                    CallbackProgressMeta((i + 1f) / lstFile.Count);
            }
            MakeClips();
            if (m_Session.Clips.Count == 0)
                return ResultCode.NoMatchingVideoFound;
            if (CallbackSummaryMetaData != null)
                CallbackSummaryMetaData(m_Session.Clips.Select(c => new TimeSection(c.Start, c.Start.AddMilliseconds(c.Duration))).ToList(), m_Session.Info.SummaryLength);
            return ResultCode.Success;
        }

        private void AddSighting(string strLine)
        {
            try
            {
                XElement e = XElement.Parse(strLine);
                DateTime dtLocal = DateTime.Parse((string)e.Attribute("Time"), CultureInfo.InvariantCulture);
                DateTime dtUtc = dtLocal - m_TimeZone.GetUtcOffset(dtLocal);
                TimeSection range = m_Session.Info.OriginTimeInfo;
                if (dtUtc >= range.StartTime && dtUtc <= range.EndTime)
                    m_Session.Sightings.Add(new Sighting { Utc = dtUtc, Id = (int)e.Attribute("Id"), X = (float)e.Attribute("X"), Y = (float)e.Attribute("Y"), Label = dtLocal.ToString("HH:mm:ss") });
            }
            catch (Exception ex) when (ex is XmlException || ex is FormatException || ex is ArgumentNullException)
            {
            }
        }

        // An object's sighting counts when it is in no exclusive area and, with no area or line given, always; else when it is in an area
        // as it appears, disappears or stops (as the area asks), or when the object has just crossed a line to the asked side.
        private void MakeClips()
        {
            FilterInfo filter = m_Session.Info.Filter;
            List<DateTime> lstHit = new List<DateTime>();
            foreach (List<Sighting> lstTrack in m_Session.Sightings.GroupBy(s => s.Id).Select(g => g.OrderBy(s => s.Utc).ToList()))
            {
                for (int k = 0; k < lstTrack.Count; k++)
                {
                    Sighting s = lstTrack[k], prev = k > 0 ? lstTrack[k - 1] : null;
                    if (filter.Exclusive.Any(ed => Inside(ed.points, s)))
                        continue;
                    bool bHit = filter.Roi.Count == 0 && filter.Line.Count == 0;
                    foreach (VSWMDPolygon roi in filter.Roi)
                        bHit |= Inside(roi.points, s) && (roi.appearanceType == 0
                            || (roi.appearanceType & (int)VSWAppearanceType.vsWAppearanceAll) != 0 && prev == null
                            || (roi.appearanceType & (int)VSWAppearanceType.vsWDisappearanceAll) != 0 && k == lstTrack.Count - 1
                            || (roi.appearanceType & (int)VSWAppearanceType.vsWStopAll) != 0 && prev != null && Math.Abs(prev.X - s.X) + Math.Abs(prev.Y - s.Y) < 0.01f);
                    foreach (VSWMDPolyLine line in filter.Line)
                        bHit |= prev != null && (Cross(line.points, prev, s) & (line.passType == 0 ? ~0 : line.passType)) != 0;
                    if (bHit)
                        lstHit.Add(s.Utc);
                }
            }
            // A clip runs from 2 s before a hit to 3 s after; clips go one after another in the lane that ends first.
            lstHit.Sort();
            TimeSection range = m_Session.Info.OriginTimeInfo;
            int[] nLaneEnd = new int[m_Session.Info.Density];
            m_Session.Clips.Clear();
            for (int i = 0; i < lstHit.Count; )
            {
                DateTime dtStart = new DateTime(Math.Max(lstHit[i].AddSeconds(-2).Ticks, range.StartTime.Ticks)), dtEnd = lstHit[i].AddSeconds(3);
                for (i++; i < lstHit.Count && lstHit[i].AddSeconds(-2) <= dtEnd; i++)
                    dtEnd = lstHit[i].AddSeconds(3);
                int nLane = Array.IndexOf(nLaneEnd, nLaneEnd.Min());
                Clip clip = new Clip { Start = dtStart, Duration = (int)(new DateTime(Math.Min(dtEnd.Ticks, range.EndTime.Ticks)) - dtStart).TotalMilliseconds, Offset = nLaneEnd[nLane] };
                nLaneEnd[nLane] += clip.Duration;
                m_Session.Clips.Add(clip);
            }
            m_Session.Info.SummaryLength = nLaneEnd.Max();
        }

        private static bool Inside(VSWMDPoint[] pts, Sighting s)
        {
            bool bIn = false;
            for (int i = 0, j = pts.Length - 1; i < pts.Length; j = i++)
                if ((pts[i].y > s.Y) != (pts[j].y > s.Y) && s.X < (pts[j].x - pts[i].x) * (s.Y - pts[i].y) / (pts[j].y - pts[i].y) + pts[i].x)
                    bIn = !bIn;
            return bIn;
        }

        // The side of the line the object crossed to between two sightings, as VSWDirectionType (0: it did not cross).
        private static int Cross(VSWMDPoint[] line, Sighting a, Sighting b)
        {
            Func<VSWMDPoint, VSWMDPoint, float, float, float> side = (p, q, x, y) => (q.x - p.x) * (y - p.y) - (q.y - p.y) * (x - p.x);
            VSWMDPoint pa = new VSWMDPoint(a.X, a.Y), pb = new VSWMDPoint(b.X, b.Y);
            float fA = side(line[0], line[1], a.X, a.Y), fB = side(line[0], line[1], b.X, b.Y);
            if (fA * fB >= 0 || side(pa, pb, line[0].x, line[0].y) * side(pa, pb, line[1].x, line[1].y) >= 0)
                return 0;
            return (int)(fB < 0 ? VSWDirectionType.vsWDirectionLeft : VSWDirectionType.vsWDirectionRight);
        }

        public ResultCode OnChunkFinish(int nChunkIndex)
        {
            return m_Session != null && nChunkIndex >= 0 && nChunkIndex < m_Session.Clips.Count ? ResultCode.Success : ResultCode.VideoDataNotFound;
        }

        // A SEC file of the clips' video (no password).
        public ResultCode SetVideoDataInfo(string strFile)
        {
            List<BaseFrame> lstFrame = File.Exists(strFile) ? new SecReader(strFile).ReadFrames("") : null;
            if (lstFrame == null)
                return ResultCode.VideoDataNotFound;
            foreach (VideoFrame frame in lstFrame.OfType<VideoFrame>())
                m_Video[frame.m_tRecTime.ToDateTime()] = frame.m_btFrame;
            if (Process.GetCurrentProcess().WorkingSet64 >> 20 > m_nMemoryLimitMB && CallbackError != null)
                CallbackError(ResultCode.NotEnoughMemory, "Working set over " + m_nMemoryLimitMB + " MB");
            return ResultCode.Success;
        }

        // All the video is there: the summary is rendered frame by frame (playable as it grows) and kept.
        public ResultCode CompleteVideoData()
        {
            Session session = m_Session;
            if (session == null)
                return ResultCode.VideoDataNotFound;
            int nJob = ++m_nJob;
            new Thread(() =>
            {
                lock (session)
                {
                    session.Frames.Clear();
                    session.Metas.Clear();
                }
                for (int nMs = 0; nMs <= session.Info.SummaryLength && nJob == m_nJob; nMs += FRAME_MS)
                {
                    Render(session, nMs);
                    if (CallbackProgressSummary != null)
                        CallbackProgressSummary(nMs);
                }
                if (nJob != m_nJob)
                    return;
                try
                {
                    using (FileStream fs = File.Create(Path.Combine(session.Info.SessionName, SESSION_FILE)))
                        new BinaryFormatter().Serialize(fs, session);
                }
                catch (IOException ex)
                {
                    if (CallbackError != null)
                        CallbackError(ResultCode.DiskFull, ex.Message);
                }
                m_Video.Clear();
                if (CallbackCompleteSummary != null)
                    CallbackCompleteSummary();
            }) { IsBackground = true }.Start();
            return ResultCode.Success;
        }

        public ResultCode CancelSummary()
        {
            ++m_nJob;
            return ResultCode.Success;
        }

        // The recording's time of each clip playing at a summary time.
        private static List<DateTime> ClipTimes(Session session, int nMs)
        {
            return session.Clips.Where(c => c.Offset <= nMs && nMs < c.Offset + c.Duration).Select(c => c.Start.AddMilliseconds(nMs - c.Offset)).ToList();
        }

        private static IEnumerable<Sighting> Visible(Session session, int nMs)
        {
            return ClipTimes(session, nMs).SelectMany(dt => session.Sightings.Where(s => s.Utc >= dt && s.Utc < dt.AddSeconds(1)));
        }

        // One summary frame: the first clip's recorded picture under the objects of every clip; the meta lists each object's time where it is.
        private void Render(Session session, int nMs)
        {
            StringBuilder sbMeta = new StringBuilder("<Objects>");
            using (Bitmap bmp = new Bitmap(WIDTH, HEIGHT))
            using (MemoryStream ms = new MemoryStream())
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.FromArgb(48, 48, 48));
                    List<DateTime> lstTime = ClipTimes(session, nMs);
                    byte[] btPicture = lstTime.Count == 0 ? null : m_Video.Where(kv => kv.Key <= lstTime[0] && kv.Key > lstTime[0].AddSeconds(-1)).Select(kv => kv.Value).LastOrDefault();
                    try
                    {
                        if (btPicture != null)
                            using (Image img = Image.FromStream(new MemoryStream(btPicture)))
                                g.DrawImage(img, 0, 0, WIDTH, HEIGHT);
                    }
                    catch (ArgumentException)
                    {
                    }
                    foreach (Sighting s in Visible(session, nMs))
                    {
                        g.DrawRectangle(Pens.Yellow, s.X * WIDTH - 10, s.Y * HEIGHT - 10, 20, 20);
                        sbMeta.AppendFormat(CultureInfo.InvariantCulture, "<Object X=\"{0}\" Y=\"{1}\">{2}</Object>", s.X, s.Y, s.Label);
                    }
                }
                bmp.Save(ms, ImageFormat.Jpeg);
                lock (session)
                {
                    session.Frames.Add(ms.ToArray());
                    session.Metas.Add(sbMeta.Append("</Objects>").ToString());
                }
            }
        }
        #endregion

        #region Playing and exporting
        public ResultCode PlaybackVideoFrame(int nMs, int nSpeed)
        {
            Session session = m_Session;
            if (session == null)
                return ResultCode.VideoDataNotFound;
            int nPlay = ++m_nPlay;
            new Thread(() =>
            {
                for (int n = nMs; nPlay == m_nPlay; Thread.Sleep(FRAME_MS))
                {
                    if (n < 0 || n > session.Info.SummaryLength)
                    {
                        if (CallbackFrame != null)
                            CallbackFrame(ResultCode.VideoFileReadEnded, Math.Max(0, Math.Min(n, session.Info.SummaryLength)), null, 0, 0, null);
                        return;
                    }
                    if (SendFrame(session, n))
                        n += FRAME_MS * nSpeed;
                }
            }) { IsBackground = true }.Start();
            return ResultCode.Success;
        }

        public ResultCode GetSummaryFrame(int nMs)
        {
            ++m_nPlay;
            return m_Session != null && SendFrame(m_Session, nMs) ? ResultCode.Success : ResultCode.VideoDataNotFound;
        }

        public ResultCode StopVideoFrame()
        {
            ++m_nPlay;
            return ResultCode.Success;
        }

        private bool SendFrame(Session session, int nMs)
        {
            byte[] btFrame;
            string strMeta;
            lock (session)
            {
                int i = nMs / FRAME_MS;
                if (i >= session.Frames.Count)
                    return false;
                btFrame = session.Frames[i];
                strMeta = session.Metas[i];
            }
            if (CallbackFrame != null)
                CallbackFrame(ResultCode.Success, nMs, btFrame, WIDTH, HEIGHT, strMeta);
            return true;
        }

        // The object shown nearest the point (0..1 of the picture) at a summary time, with its time in the recording.
        public EventInfo GetEventInfo(System.Windows.Point pt, int nMs)
        {
            Session session = m_Session;
            Sighting s = session == null ? null : Visible(session, nMs).OrderBy(v => Math.Abs(v.X - pt.X) + Math.Abs(v.Y - pt.Y)).FirstOrDefault();
            return s == null || Math.Abs(s.X - pt.X) + Math.Abs(s.Y - pt.Y) > 0.1 ? null : new EventInfo { CurrentTime = s.Utc };
        }

        // The summary as a SEC file of its frames (MJPEG, 5 a second, stamped from the start of the summarised span).
        public ResultCode ExportResultVideo(string strFile, string strSystemDir)
        {
            Session session = m_Session;
            if (session == null || session.Frames.Count == 0)
                return ResultCode.VideoDataNotFound;
            string strPath = Path.GetDirectoryName(Path.GetFullPath(strFile));
            if (new DriveInfo(Path.GetPathRoot(strPath)).AvailableFreeSpace < session.Frames.Sum(f => (long)f.Length))
                return ResultCode.DiskNoFreeSpace;
            int nJob = ++m_nJob;
            new Thread(() =>
            {
                try
                {
                    SecWriter writer = new SecWriter(strPath, Path.GetFileName(strFile), "VideoSummary", session.Info.CameraNumber, "", 0, 0, null, false, "", "", "", false, SecWriter.MULTI_BACKUP_TYPE.NONE);
                    for (int i = 0; i < session.Frames.Count && nJob == m_nJob; i++)
                    {
                        writer.WriteVideoFrame(new VideoFrame { m_btFrame = session.Frames[i], m_nFrameType = FRAME_TYPE.I_FRAME, m_nCodecType = CODEC_TYPE.CODEC_MJPEG, m_nWidth = WIDTH, m_nHeight = HEIGHT,
                            m_nTimeStamp = (uint)(i * FRAME_MS), m_tRecTime = new SYSTEM_TIME(session.Info.OriginTimeInfo.StartTime.AddMilliseconds(i * FRAME_MS), 0) });
                        if (CallbackProgressExport != null)
                            CallbackProgressExport((i + 1f) / session.Frames.Count);
                    }
                    writer.Close();
                }
                catch (IOException ex)
                {
                    if (CallbackError != null)
                        CallbackError(ResultCode.DiskFull, ex.Message);
                }
                if (nJob == m_nJob && CallbackCompleteExport != null)
                    CallbackCompleteExport();
            }) { IsBackground = true }.Start();
            return ResultCode.Success;
        }

        public ResultCode CancelSessionExport()
        {
            ++m_nJob;
            return ResultCode.Success;
        }
        #endregion

        #region Sessions
        public List<string> GetSessions(string strWorkingDir)
        {
            return Directory.Exists(strWorkingDir) ? Directory.GetDirectories(strWorkingDir).Where(d => File.Exists(Path.Combine(d, SESSION_FILE))).ToList() : new List<string>();
        }

        private static Session Load(string strSession)
        {
            try
            {
                using (FileStream fs = File.OpenRead(Path.Combine(strSession, SESSION_FILE)))
                    return (Session)new BinaryFormatter().Deserialize(fs);
            }
            catch (Exception ex) when (ex is IOException || ex is SerializationException)
            {
                return null;
            }
        }

        public SessionInfo GetSessionInfo(string strSession)
        {
            Session session = Load(strSession);
            return session == null ? null : session.Info;
        }

        public ResultCode SetSession(string strSession)
        {
            Session session = Load(strSession);
            if (session == null)
                return ResultCode.VideoDataNotFound;
            CloseSession();
            m_Session = session;
            return ResultCode.Success;
        }

        public ResultCode CloseSession()
        {
            ++m_nPlay;
            ++m_nJob;
            m_Session = null;
            return ResultCode.Success;
        }

        public ResultCode DeleteSession(string strSession)
        {
            return Delete(new List<string> { strSession }, CallbackProgressDeleteSession, CallbackCompleteDeleteSession, strSession);
        }

        public ResultCode DeleteAll(string strWorkingDir)
        {
            return Delete(GetSessions(strWorkingDir), CallbackProgressDeleteAll, CallbackCompleteDeleteAll, strWorkingDir);
        }

        private ResultCode Delete(List<string> lstSession, dNotify_Progress_Float progress, dNotify_Complete_String complete, string strPath)
        {
            for (int i = 0; i < lstSession.Count; i++)
            {
                if (m_Session != null && m_Session.Info.SessionName == lstSession[i])
                    CloseSession();
                try
                {
                    Directory.Delete(lstSession[i], true);
                }
                catch (IOException)
                {
                    return ResultCode.DiskFull;
                }
                if (progress != null)
                    progress((i + 1f) / lstSession.Count);
            }
            if (complete != null)
                complete(strPath);
            return ResultCode.Success;
        }
        #endregion

        public void Dispose()
        {
            CloseSession();
        }
    }
}
