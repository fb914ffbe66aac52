// Stand-in for the recorders (NVR/DVR, devices) the view searches: core (data file, units with their recorder's address, requests answered from a worker thread), channel list, recorded days, time search, overlap tracks.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;

namespace NvrDevice
{
    // One man for all recorders of the data file. Dates there are relative (month="-1" day="20": last month's 20th, clamped to the
    // month's length) unless a year is given, times of day are the recorder's wall clock. Every answer is computed from the data and the request.
    public partial class RecorderDevice : IBaseMan
    {
        // The recorders and their cameras, as the client's data center keeps them.
        public List<BaseUnit> m_lstChannel = new List<BaseUnit>();
        private readonly Dictionary<Guid, XElement> m_dicUnit = new Dictionary<Guid, XElement>();
        private readonly BlockingCollection<Action> m_queWork = new BlockingCollection<Action>();
        // The input of the view: answers, events and frames go back through it.
        private IManInput m_Input;
        private int m_nSeqID, m_nMediaID;

        public RecorderDevice(string strDataFile)
        {
            foreach (XElement xRec in XElement.Load(strDataFile).Elements("Recorder"))
            {
                TimeSpan offset = TimeSpan.Parse(((string)xRec.Attribute("utcOffset")).TrimStart('+'));
                Recorder rec = new Recorder { Uuid = Id((string)xRec.Attribute("name")), Name = (string)xRec.Attribute("name"), PeerAddress = (string)xRec.Attribute("address"), Capability = Hex(xRec),
                    RecorderType = (RECORDER_TYPE)Enum.Parse(typeof(RECORDER_TYPE), (string)xRec.Attribute("type") ?? "NVR"),
                    m_TimeZone = xRec.Attribute("dst") == null ? new TimeZoneInfo2(new TimeZoneInfo2.TIME_ZONE_INFORMATION { Bias = -(int)offset.TotalMinutes })
                        : new TimeZoneInfo2(DstZone(offset, (string)xRec.Attribute("dst"))) };
                Add(rec, xRec);
                foreach (XElement xCam in xRec.Elements("Camera"))
                    Add(new Camera { Uuid = Id(xRec.Attribute("name") + "/" + xCam.Attribute("name")), ParentUuid = rec.Uuid, Name = (string)xCam.Attribute("name"), PeerAddress = rec.PeerAddress, Capability = Hex(xCam), m_nLiveProfile = 1,
                        ChannelType = (CHANNEL_TYPE)Enum.Parse(typeof(CHANNEL_TYPE), (string)xCam.Attribute("channel") ?? "CAMERA") }, xCam);
            }
            new Thread(() => { foreach (Action work in m_queWork.GetConsumingEnumerable()) work(); }) { IsBackground = true, Name = "recorder" }.Start();
        }

        private void Add(BaseUnit unit, XElement x)
        {
            m_lstChannel.Add(unit);
            m_dicUnit[unit.Uuid] = x;
        }

        // A unit keeps its id from run to run, as a real device's does.
        private static Guid Id(string strName)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
                return new Guid(md5.ComputeHash(System.Text.Encoding.UTF8.GetBytes(strName)));
        }

        // A zone one hour ahead in summer, between two yearly changes written "month.week.weekday hh:mm" (week 5: the last; weekday 0: Sunday).
        private static TimeZoneInfo DstZone(TimeSpan offset, string strDst)
        {
            string[] a = strDst.Split(' ');
            Func<int, TimeZoneInfo.TransitionTime> change = i =>
            {
                int[] n = a[i].Split('.').Select(int.Parse).ToArray();
                return TimeZoneInfo.TransitionTime.CreateFloatingDateRule(DateTime.MinValue + TimeSpan.Parse(a[i + 1]), n[0], n[1], (DayOfWeek)n[2]);
            };
            return TimeZoneInfo.CreateCustomTimeZone(offset + " " + strDst, offset, strDst, strDst, strDst,
                new[] { TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, TimeSpan.FromHours(1), change(0), change(2)) });
        }

        private static ulong Hex(XElement x)
        {
            return Convert.ToUInt64((string)x.Attribute("capability") ?? "0", 16);
        }

        #region the man
        public int AcceptInput(IManInput Input)
        {
            m_Input = Input;
            return 0;
        }

        // A request gets its sequence number (and its stream a media id) at once; the answer comes later from the worker thread.
        public int Request(ref RequestObj ReqObj)
        {
            RequestObj req = ReqObj;
            req.m_nSeqID = (uint)Interlocked.Increment(ref m_nSeqID);
            foreach (MediaReq media in req.m_lstData.OfType<MediaReq>().Where(m => m.m_nMediaID == 0))
                media.m_nMediaID = (uint)Interlocked.Increment(ref m_nMediaID);
            m_queWork.Add(() => Answer(req));
            return 0;
        }

        public int OnResponse(RequestObj ResObj) { return 0; }
        public int OnEvent(EventObj EvtObj) { return 0; }
        public int OnMedia(MediaObj MedObj) { return 0; }

        private void Answer(RequestObj req)
        {
            switch (req.m_nCommand)
            {
                case REQ_TYPE.REQ_CHANNEL: Reply(req, REQ_TYPE.RES_GET_OBJECT, true, m_lstChannel.ToArray()); break;
                case REQ_TYPE.SEARCH_CALENDAR: SearchCalendar(req); break;
                case REQ_TYPE.SEARCH_TIME: SearchTimeOfDay(req); break;
                case REQ_TYPE.GET_EXPAND_TIMELINEINFO_OFFSET: SearchOverlapTrack(req); break;
                case REQ_TYPE.BOOKMARK: case REQ_TYPE.MODIFY_BOOKMARK: case REQ_TYPE.REMOVE_BOOKMARK: case REQ_TYPE.RES_BOOKMARK_SET_RESULT: Bookmarks(req); break;
                case REQ_TYPE.REQ_POS_SEARCH: case REQ_TYPE.REQ_POS_SEARCH_STOP: SearchPos(req); break;
                case REQ_TYPE.RECORD_SEARCH_MOTION_GRID: case REQ_TYPE.RECORD_SEARCH_MOTION: SearchMotion(req); break;
                case REQ_TYPE.REQ_GET_HEATMAP_GRID_INFO: case REQ_TYPE.REQ_GET_HEATMAP_SEARCH: case REQ_TYPE.REQ_GET_HEATMAP_COLOR: case REQ_TYPE.REQ_STOP_HEATMAP_SEARCH: SearchHeatmap(req); break;
                case REQ_TYPE.RES_FSEARCH_START: SearchForensic(req); break;
                case REQ_TYPE.GetVideoProfile: GetVideoProfile(req); break;
                case REQ_TYPE.MEDIA_OPEN: case REQ_TYPE.MEDIA_CONTROL: case REQ_TYPE.MEDIA_CLOSE: case REQ_TYPE.REQ_DISCONNECT_STREAM: Media(req); break;
                case REQ_TYPE.BACKUP_START: case REQ_TYPE.BACKUP_STOP: Backup(req); break;
            }
        }

        // The answer to a request, with its sequence number and screen; an error code when the data holds nothing for it.
        private void Reply(RequestObj req, REQ_TYPE nCommand, bool bFound, params BaseObj[] data)
        {
            RequestObj res = new RequestObj(nCommand) { m_nResCode = bFound ? RES_CODE.SUCCESS : RES_CODE.FAIL, m_nSeqID = req.m_nSeqID, m_nScreenID = req.m_nScreenID };
            res.m_lstData.AddRange(data);
            m_Input.OnResponse(res);
        }
        #endregion

        #region the data
        // The day an element names and a time of day on it.
        private static DateTime Day(XElement x)
        {
            if (x.Attribute("year") != null)
                return new DateTime((int)x.Attribute("year"), (int)x.Attribute("month"), (int)x.Attribute("day"));
            DateTime month = DateTime.Today.AddDays(1 - DateTime.Today.Day).AddMonths((int)x.Attribute("month"));
            return month.AddDays(Math.Min((int)x.Attribute("day"), DateTime.DaysInMonth(month.Year, month.Month)) - 1);
        }

        private static DateTime At(XElement x, string strAttr)
        {
            return Day(x) + TimeSpan.Parse((string)x.Attribute(strAttr));
        }

        // A wall-clock time of the unit's recorder, with its daylight-saving flag.
        private SYSTEM_TIME Time(Guid uuid, DateTime dt)
        {
            Recorder rec = m_lstChannel.Find(u => u.Uuid == uuid) as Recorder ?? m_lstChannel.Find(u => u.Uuid == m_lstChannel.Find(c => c.Uuid == uuid).ParentUuid) as Recorder;
            return new SYSTEM_TIME(dt, rec.m_TimeZone.IsDaylightSavingTime(dt) ? 1 : 0);
        }

        // The elements of that name of a camera, or of all cameras of a recorder, with the camera they belong to.
        private IEnumerable<Tuple<Guid, XElement>> Items(Guid uuid, string strName)
        {
            return m_lstChannel.Where(u => u.Uuid == uuid && u is Camera || u.ParentUuid == uuid)
                .SelectMany(cam => m_dicUnit[cam.Uuid].Elements(strName).Select(x => Tuple.Create(cam.Uuid, x)));
        }

        private static bool Within(DateTime dt, SYSTEM_TIME tStart, SYSTEM_TIME tEnd)
        {
            return tStart.ToDateTime() <= dt && dt <= tEnd.ToDateTime();
        }

        // A camera's recordings: <Rec month day start end type [iv] [track]/>.
        private IEnumerable<SearchTime.Record> Records(Guid camUuid)
        {
            return Items(camUuid, "Rec").Select(t => new SearchTime.Record { m_CamUuid = t.Item1, m_tStart = Time(t.Item1, At(t.Item2, "start")), m_tEnd = Time(t.Item1, At(t.Item2, "end")),
                m_nRecType = (RECORD_TYPE)Enum.Parse(typeof(RECORD_TYPE), (string)t.Item2.Attribute("type")),
                m_nIVEvtType = (IV_EVENT_TYPE)Enum.Parse(typeof(IV_EVENT_TYPE), (string)t.Item2.Attribute("iv") ?? "NONE"), m_nTrackID = (int?)t.Item2.Attribute("track") ?? 0 });
        }
        #endregion

        #region recorded days, time search, overlap tracks
        // Each day of the month that holds a recording of the cameras is marked.
        private void SearchCalendar(RequestObj req)
        {
            SearchTime query = (SearchTime)req.m_lstData[0];
            foreach (SearchTime.Record rec in query.m_lstCamUuid.SelectMany(Records).Where(r => Within(r.m_tStart.ToDateTime(), query.m_tStart, query.m_tEnd)))
                query.m_aCalendar[rec.m_tStart.wDay - 1] = 1;
            Reply(req, REQ_TYPE.RES_SEARCH_CALENDAR, query.m_aCalendar.Contains((byte)1), query);
        }

        // The recordings of the day on the track asked (-1: the first), of the kinds asked: a record type of the set, or an analytics event of it.
        private void SearchTimeOfDay(RequestObj req)
        {
            SearchTime query = (SearchTime)req.m_lstData[0];
            query.m_lstRecData = query.m_lstCamUuid.SelectMany(Records).Where(r => r.m_nTrackID == Math.Max(query.m_nTrackID, 0)
                && r.m_tEnd.ToDateTime() >= query.m_tStart.ToDateTime() && r.m_tStart.ToDateTime() <= query.m_tEnd.ToDateTime()
                && ((r.m_nRecType & query.m_nRecType) != 0 || (r.m_nRecType == RECORD_TYPE.IVEvent && (r.m_nIVEvtType & query.m_nIVEvtType) != 0))).ToList();
            Reply(req, REQ_TYPE.RES_SEARCH_TIME, query.m_lstRecData.Count > 0, query);
        }

        // The tracks that hold recordings of the recorder on that day.
        private void SearchOverlapTrack(RequestObj req)
        {
            SearchOverlapTrack query = (SearchOverlapTrack)req.m_lstData[0];
            query.m_lstTrackID = m_lstChannel.Where(u => u.ParentUuid == query.Uuid).SelectMany(cam => Records(cam.Uuid))
                .Where(r => Within(r.m_tStart.ToDateTime(), query.m_tStart, query.m_tEnd)).Select(r => r.m_nTrackID).Distinct().OrderBy(n => n).ToList();
            Reply(req, REQ_TYPE.RES_OVERLAPTRACK_SEARCH, query.m_lstTrackID.Count > 0, query);
        }
        #endregion
    }
}
