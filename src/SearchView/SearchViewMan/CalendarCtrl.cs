/*
 * Requests which days of a month have recordings and which recordings exist on one day, for the
 * checked cameras under each authorized recorder node, and paints the calendar day labels from the
 * answers. Request_SearchCalendar sends SEARCH_CALENDAR requests through the panel, and
 * SearchCalendarResult merges each answer into the per-day camera lists in m_DeviceInfoRecDay,
 * colors matching labels and attaches the click handler. A click on a colored label goes through
 * label_date_MouseClick and RequestTimeLineByCalendar into Request_TimeLineInfoWithOverlapTrackID,
 * which sends SEARCH_TIME requests, counts them on the parent, starts its timer and may ask for
 * overlap track data. SetParentMan and SetCalendarPanelInstance must run before any request or
 * result method, since those methods dereference both fields without null checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using LogLib;
using CommonLib.Channels;
using CommonLib.Control;

namespace DllSearchViewMan
{
    /// <summary>
    /// Holds calendar search state for one month view; the date labels and combos live on the
    /// CalendarPanel, and request counters, timers and media control live on the parent
    /// SearchViewMan.
    /// </summary>
    public class CalendarCtrl : Control
    {
        #region Delege

        /// <summary>
        /// Used to marshal the overlap combo reset onto the UI thread through Invoke.
        /// </summary>
        private delegate void DeleChangeOverlapTrackIndex();
        /// <summary>
        /// Used to re-enter RequestOverlapTrackID on the UI thread with the same device list.
        /// </summary>
        private delegate void DeleRequestOverlapTrackID(List<Recorder> selectedDevList);

        #endregion

        #region consts
        /// <summary>
        /// One slot per possible day of a month, so day d is stored at index d - 1.
        /// </summary>
        private const int MONTH_DAYS = 31;
        #endregion

        #region member vars

        /// <summary>
        /// Owner that supplies the data center, the authorized tree nodes, the loading image, the
        /// timeline counters, the timer and media control.
        /// </summary>
        private SearchViewMan m_parentMan;
        /// <summary>
        /// Panel that sends requests and owns the 42 date labels, the year/month combos and the
        /// overlap combo.
        /// </summary>
        private CalendarPanel m_calendarPanel;

        /// <summary>
        /// Per-day lists of camera Guids with recordings in the shown month, filled by
        /// SearchCalendarResult and emptied by ClearCalendarResult.
        /// </summary>
        private ArrayList[] m_DeviceInfoRecDay;
        /// <summary>
        /// Date of the last accepted label click; it starts at construction time until a click sets
        /// it, and RequestOverlapTrackID reads it.
        /// </summary>
        public DateTime m_selectDate = DateTime.Now;

        //! Calendar 검색시 검색된 Source UUID 리스트
        public List<Guid> m_lstSearchCalendarCamUID = new List<Guid>();
        
        //! 최근에 TimeLine에서 검색한 시간에 대한 Record의 SequenceID 리스트
        public List<UInt32> m_ltRecentSearchTimeRecordSeqID = new List<UInt32>();
        #endregion

        #region constructor, destructor
		/// <summary>
		/// Every slot is allocated up front, so the other methods index m_DeviceInfoRecDay without
		/// null checks.
		/// </summary>
		public CalendarCtrl()
		{
            m_DeviceInfoRecDay = new ArrayList[MONTH_DAYS];
            for (int i = 0; i < MONTH_DAYS; i++)
            {
                m_DeviceInfoRecDay[i] = new ArrayList();
            }
		}

		#endregion

		#region public method

        /// <summary>
        /// Detaches the click handler from every date label; removing a handler that was never
        /// attached is a no-op for .NET events, so labels that were never highlighted are fine.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && m_calendarPanel != null)
            {
                foreach (Label itemDate in m_calendarPanel.DatelabelList)
                {
                    itemDate.MouseClick -= new MouseEventHandler(label_date_MouseClick);
                }
            }
            base.Dispose(disposing);
        }
        
        public void SetParentMan(SearchViewMan parentMan)
        {
            m_parentMan = parentMan;
        }

		public void SetCalendarPanelInstance(CalendarPanel calendarPanel)
		{
			m_calendarPanel = calendarPanel;
		}

        /// <summary>
        /// Covers the whole month, from day 1 at 00:00:00 to the panel's endDay at 23:59:59. Camera
        /// Guids are appended to m_lstSearchCalendarCamUID, which this method does not clear.
        /// </summary>
        public void Request_SearchCalendar(int SelectedYear, int SelectedMonth)
		{
			SYSTEM_TIME searchTimeStart = new SYSTEM_TIME(SelectedYear, SelectedMonth, 1, 0, 0, 0, 0);
			SYSTEM_TIME searchTimeEnd = new SYSTEM_TIME(SelectedYear, SelectedMonth, m_calendarPanel.endDay, 23, 59, 59, 0);

            bool bResult = false;
            // Drops earlier calendar results held by the object center before the new batch is
            // sent.
            m_parentMan.m_ObjCenter.ClearSearchCalendarList();

            List<BaseUnit> ltAllRecDev = m_parentMan.m_DataCenter.GetChannelList(CHANNEL_TYPE.RECORDER);
            List<System.Windows.Forms.TreeNode> nodes = m_parentMan.m_CommonMenu.GetAuthoritedNodes();
            for (int nDevIndex = 0; nDevIndex < nodes.Count; nDevIndex++)
            {
                TreeNode DeviceNode = nodes[nDevIndex];

                // Recorder nodes without child camera nodes send nothing.
                if (DeviceNode != null && DeviceNode.Nodes.Count > 0)
                {
                    // The tree node Name is parsed as a Guid and matched to a recorder Uuid; First
                    // throws if no channel matches, and Guid.Parse throws on a malformed name.
                    Recorder dev = ltAllRecDev.First(u => u.Uuid == Guid.Parse(DeviceNode.Name)) as Recorder;

                    // The DST flag is set from this recorder's time zone for the month's first and
                    // last instant; the same two SYSTEM_TIME values are reused for every device.
                    if (dev.m_TimeZone != null)
                    {
                        searchTimeStart.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeStart.ToDateTime()) ? (byte)1 : (byte)0;
                        searchTimeEnd.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeEnd.ToDateTime()) ? (byte)1 : (byte)0;
                    }

                    //! 다채널 단일 파일 레코더는
                    //! 캘린더 검색을 여러개를 쏴주는 대신 CAM UUID list를 계속 줄여나가는 방식으로 요청
                    if ((dev.Capability & DEVICE_CAPABILITY.MULTI_CH_FILE) == DEVICE_CAPABILITY.MULTI_CH_FILE)
                    {
                        List<Guid> ltCamUid = new List<Guid>();
                        for (int nCamIndex = 0; nCamIndex < DeviceNode.Nodes.Count; nCamIndex++)
                        {
                            if (DeviceNode.Nodes[nCamIndex].Checked)
                            {
                                Guid camUid = Guid.Parse(DeviceNode.Nodes[nCamIndex].Name);
                                ltCamUid.Add(camUid);

                                m_lstSearchCalendarCamUID.Add(camUid);
                            }
                        }

                        // Checked cameras are sent in batches of at most 16 per request. For
                        // example, 40 checked cameras give batches of 16, 16 and 8, which makes
                        // three requests.
                        while (ltCamUid.Count > 0)
                        {
                            SearchTime calendarSearch = new SearchTime();
                            calendarSearch.m_tStart = searchTimeStart;
                            calendarSearch.m_tEnd = searchTimeEnd;
                            calendarSearch.Uuid = dev.Uuid;
                            calendarSearch.m_nStreamType = STREAM_TYPE.STREAM_REC;
                            for (int i = 0; i < 16 && i < ltCamUid.Count; i++)
                            {
                                calendarSearch.m_lstCamUuid.Add(ltCamUid[i]);
                            }
                            // Removes exactly as many Guids as were copied into this batch, so the
                            // loop ends once the list is empty.
                            ltCamUid.RemoveRange(0, calendarSearch.m_lstCamUuid.Count);

                            RequestObj reqObj = new RequestObj();
                            reqObj.m_lstData.Add(calendarSearch);
                            reqObj.m_nCommand = REQ_TYPE.SEARCH_CALENDAR;
                            m_calendarPanel.Request(ref reqObj);

                            // Marks that at least one request went out, whichever branch sent it.
                            bResult = true;
                        }
                    }
                    else
                    {
                        // Single-channel recorders get one request per checked camera.
                        for (int nCamIndex = 0; nCamIndex < DeviceNode.Nodes.Count; nCamIndex++)
                        {
                            if (DeviceNode.Nodes[nCamIndex].Checked)
                            {
                                Guid camUid = Guid.Parse(DeviceNode.Nodes[nCamIndex].Name);

                                SearchTime calendarSearch = new SearchTime();
                                calendarSearch.m_tStart = searchTimeStart;
                                calendarSearch.m_tEnd = searchTimeEnd;
                                calendarSearch.Uuid = dev.Uuid;
                                calendarSearch.m_nStreamType = STREAM_TYPE.STREAM_REC;
                                calendarSearch.m_lstCamUuid.Add(camUid);

                                m_lstSearchCalendarCamUID.Add(camUid);

                                RequestObj reqObj = new RequestObj();
                                reqObj.m_lstData.Add(calendarSearch);
                                reqObj.m_nCommand = REQ_TYPE.SEARCH_CALENDAR;
                                m_calendarPanel.Request(ref reqObj);

                                bResult = true;
                            }
                        }
                    }
                }
            }

            // With no request sent, no result will arrive, so the load button and month navigation
            // are restored here.
            if (bResult == false)
            {
                m_calendarPanel.ShowLoadRecDayBtn();
                m_calendarPanel.EnableComboYearMonthAndNextPrevMonthBtn(true);
            }
		}

		/// <summary>
		/// Same as the track-aware overload with -1 as the track id.
		/// </summary>
		public int Request_TimeLineInfo(int SelectedYear, int SelectedMonth, int SelecteDay)
		{
            return Request_TimeLineInfoWithOverlapTrackID(SelectedYear, SelectedMonth, SelecteDay, -1);
		}

        /// <summary>
        /// Sends one day's SEARCH_TIME requests and returns how many were sent; the parent compares
        /// responses against m_nNumOfTimelineRequest. RequestTimeLineByCalendar and
        /// RequestTimeLineForRefresh both call it.
        /// </summary>
        public int Request_TimeLineInfoWithOverlapTrackID(int SelectedYear, int SelectedMonth, int SelecteDay, int TrackID)
		{
            // Both counters restart at zero so that responses are counted only against this batch.
            m_parentMan.m_nNumOfTimelineRequest = 0;
            m_parentMan.m_nNumOfTimelineResponse = 0;

            Size loadingImageSize = Size.Empty;
            // On tab 0 outside POS mode the loading image covers the time-search content panel (3
            // px taller); otherwise it covers the list control, minus 18 px.
            if (m_parentMan.m_nSelectTabIndex == 0 && m_parentMan.m_nCurSearchMode != SearchViewMan.SEARCH_MODE.POS)
            {
                loadingImageSize = new Size(m_parentMan.m_ltTimeSearch.ContentPanel.Size.Width, m_parentMan.m_ltTimeSearch.ContentPanel.Size.Height + 3);
            }
            else
            {
                loadingImageSize = new Size(m_parentMan.ListSearchCtrl.Size.Width, m_parentMan.ListSearchCtrl.Size.Height - 18);
            }

            Point loadingImagePos = Point.Empty;
            if (m_parentMan.m_nSelectTabIndex == 0 && m_parentMan.m_nCurSearchMode != SearchViewMan.SEARCH_MODE.POS)
            {
                // X offsets by the tab background plus 15; Y aligns the image with the top of the
                // covered control, plus 5.
                loadingImagePos = new Point(m_parentMan.Location.X + m_parentMan.TabBackground.Location.X + 15, m_parentMan.Bottom - m_parentMan.m_ltTimeSearch.Size.Height + 5);
            }
            else
            {
                loadingImagePos = new Point(m_parentMan.Location.X + m_parentMan.TabBackground.Location.X + 15, m_parentMan.Bottom - m_parentMan.ListSearchCtrl.Size.Height + 5);
            }
            m_parentMan.ShowLoadingImage(LOADING_STYLE.SEARCH_RECORD_LOADING, loadingImageSize, loadingImagePos, 0);

            // 30000 ms, a 30-second interval; the timer is started only later, and only if at
            // least one request was sent.
            m_parentMan.m_TimelineRequestTimer.Interval = 30000;

            // The day runs from 00:00:00 to 23:59:59 of the chosen date.
            SYSTEM_TIME searchTimeStart = new SYSTEM_TIME(SelectedYear, SelectedMonth, SelecteDay, 0, 0, 0, 0);
            SYSTEM_TIME searchTimeEnd = new SYSTEM_TIME(SelectedYear, SelectedMonth, SelecteDay, 23, 59, 59, 0);

            // Only the sequence IDs of this batch are kept, one per request in the order sent.
            m_ltRecentSearchTimeRecordSeqID.Clear();
            
            List<Recorder> selectedDevList = new List<Recorder>();
            List<BaseUnit> ltAllRecDev = m_parentMan.m_DataCenter.GetChannelList(CHANNEL_TYPE.RECORDER);
            List<System.Windows.Forms.TreeNode> nodes = m_parentMan.m_CommonMenu.GetAuthoritedNodes();
            for (int nDevIndex = 0; nDevIndex < nodes.Count; nDevIndex++)
            {
                TreeNode DeviceNode = nodes[nDevIndex];
                // This lookup runs before the null check below; it has the same First and
                // Guid.Parse behavior as in Request_SearchCalendar.
                Recorder dev = ltAllRecDev.First(u => u.Uuid == Guid.Parse(DeviceNode.Name)) as Recorder;
                if (DeviceNode != null)
                {
                    RECORD_TYPE recType = 0;
                    IV_EVENT_TYPE ivEvtType = 0;

                    // The record and IV event masks come from the parent's category filter and are
                    // the same for every device in this call.
                    SetReqestRecTypeCondition(ref recType, ref ivEvtType);

                    if (DeviceNode.Nodes.Count > 0)
                    {
                        List<Guid> uidList = new List<Guid>();
                        for (int nCamIndex = 0; nCamIndex < DeviceNode.Nodes.Count; nCamIndex++)
                        {
                            if (DeviceNode.Nodes[nCamIndex].Checked)
                            {
                                uidList.Add(Guid.Parse(DeviceNode.Nodes[nCamIndex].Name));
                            }
                        }

                        // Single-channel recorders get one request per checked camera;
                        // multi-channel recorders take the 16-per-request path below.
                        if ((dev.Capability & DEVICE_CAPABILITY.MULTI_CH_FILE) != DEVICE_CAPABILITY.MULTI_CH_FILE)
                        {
                            if (uidList != null && uidList.Count > 0)
                            {
                                for (int i = 0; i < uidList.Count; i++)
                                {
                                    SearchTime timeSearch = new SearchTime();

                                    // DST flags are recomputed from the device time zone on each
                                    // pass, because the DST-end adjustment below may have changed
                                    // them on an earlier pass.
                                    if (dev.m_TimeZone != null)
                                    {
                                        searchTimeStart.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeStart.ToDateTime()) ? (byte)1 : (byte)0;
                                        searchTimeEnd.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeEnd.ToDateTime()) ? (byte)1 : (byte)0;
                                    }

                                    // The window runs from the DST end time minus 3600 s to minus
                                    // 1 s, the hour that repeats on the wall clock. A start inside
                                    // it is flagged DST and an end inside it non-DST, so the range
                                    // covers both passes of that hour. For example, a DST end at
                                    // 01:00:00 on the chosen day gives a window of
                                    // 00:00:00–00:59:59, which holds the 00:00:00 start, so the
                                    // start gets bDST 1.
                                    SYSTEM_TIME endTime = CommUtil.GetDaylightSavingEndTime(dev.Uuid, searchTimeStart.wYear);
                                    SYSTEM_TIME startTime = endTime.AddSeconds(-3600);
                                    SYSTEM_TIME startToEndTime = startTime.AddSeconds(3599);
                                    if (startTime.ToDateTime() <= searchTimeStart.ToDateTime() && searchTimeStart.ToDateTime() <= startToEndTime.ToDateTime())
                                    {
                                        searchTimeStart.bDST = (byte)1;
                                    }

                                    if (startTime.ToDateTime() <= searchTimeEnd.ToDateTime() && searchTimeEnd.ToDateTime() <= startToEndTime.ToDateTime())
                                    {
                                        searchTimeEnd.bDST = (byte)0;
                                    }

                                    timeSearch.m_tStart = searchTimeStart;
                                    timeSearch.m_tEnd = searchTimeEnd;
                                    timeSearch.m_nTrackID = TrackID;
                                    timeSearch.Uuid = dev.Uuid;
                                    timeSearch.m_nStreamType = STREAM_TYPE.STREAM_REC;
                                    timeSearch.m_nRecType = recType;
                                    timeSearch.m_nIVEvtType = ivEvtType;

                                    timeSearch.m_lstCamUuid.Add(uidList[i]);

                                    RequestObj reqObj = new RequestObj(REQ_TYPE.SEARCH_TIME);
                                    reqObj.m_lstData.Add(timeSearch);
                                    m_calendarPanel.Request(ref reqObj);
                                    // Counts each request as it goes out; the parent uses this
                                    // total to tell when every response has arrived.
                                    m_parentMan.m_nNumOfTimelineRequest++;

                                    // The sequence ID is read after Request, which receives reqObj
                                    // by ref.
                                    m_ltRecentSearchTimeRecordSeqID.Add(reqObj.m_nSeqID);
                                }

                                // A device is added once, and only when it had at least one
                                // checked camera.
                                selectedDevList.Add(dev);
                            }
                        }
                        else
                        {
                            if (uidList != null && uidList.Count > 0)
                            {
                                // Multi-channel recorders are batched 16 cameras per request, as
                                // in Request_SearchCalendar; for example, 20 cameras give requests
                                // of 16 and 4.
                                while (uidList.Count > 0)
                                {
                                    SearchTime timeSearch = new SearchTime();

                                    if (dev.m_TimeZone != null)
                                    {
                                        searchTimeStart.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeStart.ToDateTime()) ? (byte)1 : (byte)0;
                                        searchTimeEnd.bDST = dev.m_TimeZone.IsDaylightSavingTime(searchTimeEnd.ToDateTime()) ? (byte)1 : (byte)0;
                                    }

                                    // The same DST-end hour adjustment as in the single-channel
                                    // branch.
                                    SYSTEM_TIME endTime = CommUtil.GetDaylightSavingEndTime(dev.Uuid, searchTimeStart.wYear);
                                    SYSTEM_TIME startTime = endTime.AddSeconds(-3600);
                                    SYSTEM_TIME startToEndTime = startTime.AddSeconds(3599);
                                    if (startTime.ToDateTime() <= searchTimeStart.ToDateTime() && searchTimeStart.ToDateTime() <= startToEndTime.ToDateTime())
                                    {
                                        searchTimeStart.bDST = (byte)1;
                                    }

                                    if (startTime.ToDateTime() <= searchTimeEnd.ToDateTime() && searchTimeEnd.ToDateTime() <= startToEndTime.ToDateTime())
                                    {
                                        searchTimeEnd.bDST = (byte)0;
                                    }

                                    timeSearch.m_tStart = searchTimeStart;
                                    timeSearch.m_tEnd = searchTimeEnd;
                                    timeSearch.m_nTrackID = TrackID;
                                    timeSearch.Uuid = dev.Uuid;
                                    timeSearch.m_nStreamType = STREAM_TYPE.STREAM_REC;
                                    timeSearch.m_nRecType = recType;
                                    timeSearch.m_nIVEvtType = ivEvtType;

                                    for (int i = 0; i < 16 && i < uidList.Count; i++)
                                    {
                                        timeSearch.m_lstCamUuid.Add(uidList[i]);
                                    }
                                    // Removes exactly the Guids just copied, so the while loop
                                    // ends once the list is empty.
                                    uidList.RemoveRange(0, timeSearch.m_lstCamUuid.Count);

                                    RequestObj reqObj = new RequestObj(REQ_TYPE.SEARCH_TIME);
                                    reqObj.m_lstData.Add(timeSearch);
                                    m_calendarPanel.Request(ref reqObj);
                                    m_parentMan.m_nNumOfTimelineRequest++;

                                    m_ltRecentSearchTimeRecordSeqID.Add(reqObj.m_nSeqID);
                                }

                                selectedDevList.Add(dev);
                            }
                        }
                    }
                }
            }

            // With no requests, the loading image is hidden and the timer stays stopped; otherwise
            // the overlap query is sent and the timer starts.
            if (m_parentMan.m_nNumOfTimelineRequest == 0)
            {
                m_parentMan.HideLoadingImage();
            }
            else
            {
                RequestOverlapTrackID(selectedDevList); // request overlap track id
                m_parentMan.m_TimelineRequestTimer.Start();
            }

            // The bookmark list is cleared in both cases, before the count is returned.
            m_parentMan.BookmarkSearchCtrl.Clear();
            return m_parentMan.m_nNumOfTimelineRequest;
		}

        /// <summary>
        /// Sends the expanded-timeline-offset query only when exactly one device was searched and
        /// it has the FORECAST_OVERLAPED_TIMELINE capability. The day comes from m_selectDate, not
        /// from the date given to the timeline request.
        /// </summary>
        private void RequestOverlapTrackID(List<Recorder> selectedDevList)
        {
            if (m_calendarPanel.combo_Overlap.InvokeRequired)
            {
                DeleRequestOverlapTrackID deleRequestOverlapTrackID = new DeleRequestOverlapTrackID(RequestOverlapTrackID);
                // Re-enters this method on the UI thread with the same list, then returns.
                Invoke(deleRequestOverlapTrackID, new object[] { selectedDevList });
            }
            else
            {
                // With zero devices or two or more devices, nothing is sent.
                if (selectedDevList.Count == 1)
                {
                    if ((selectedDevList[0].Capability & DEVICE_CAPABILITY.FORECAST_OVERLAPED_TIMELINE) == DEVICE_CAPABILITY.FORECAST_OVERLAPED_TIMELINE)
                    {
                        // 겹치는 것을 해결하기 위한 요청
                        SearchOverlapTrack osSearch = new SearchOverlapTrack();
                        DateTime datetime = GetSelectDate();
                        osSearch.Uuid = selectedDevList[0].Uuid;
                        SYSTEM_TIME searchTimeStart = new SYSTEM_TIME(datetime.Year, datetime.Month, datetime.Day, 0, 0, 0, 0);
                        SYSTEM_TIME searchTimeEnd = new SYSTEM_TIME(datetime.Year, datetime.Month, datetime.Day, 23, 59, 59, 0);
                        if (selectedDevList[0].m_TimeZone != null)
                        {
                            searchTimeStart.bDST = selectedDevList[0].m_TimeZone.IsDaylightSavingTime(searchTimeStart.ToDateTime()) ? (byte)1 : (byte)0;
                            searchTimeEnd.bDST = selectedDevList[0].m_TimeZone.IsDaylightSavingTime(searchTimeEnd.ToDateTime()) ? (byte)1 : (byte)0;
                        }
                        osSearch.m_tStart = searchTimeStart;
                        osSearch.m_tEnd = searchTimeEnd;
                        RequestObj reqObj = new RequestObj(REQ_TYPE.GET_EXPAND_TIMELINEINFO_OFFSET);
                        reqObj.m_lstData.Add(osSearch);
                        m_calendarPanel.Request(ref reqObj);
                    }
                }
            }
        }

        /// <summary>
        /// nDay is 1-based, so day 1 reads slot 0. It returns true when any camera has a recording
        /// that day, and false for days above 31 or days with an empty list.
        /// </summary>
        public bool IsRecDayForAllDev(uint nDay)
        {
            if (m_DeviceInfoRecDay == null)
            {
                return false;
            }

            if (m_DeviceInfoRecDay.Length == 0)
            {
                return false;
            }

            if (nDay > m_DeviceInfoRecDay.Length)
            {
                return false;
            }

            if (m_DeviceInfoRecDay[nDay - 1].Count == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only if nUID is in that day's list, checked by a linear scan after the
        /// all-device check.
        /// </summary>
        public bool IsRecDay(uint nDay, Guid nUID)
        {
            if (!IsRecDayForAllDev(nDay))
            {
                return false;
            }

             Guid unTmpUID = Guid.Empty;
            bool bRec = false;

            for (int i = 0; i < m_DeviceInfoRecDay[nDay - 1].Count; i++)
            {
                // The ArrayList stores boxed Guids, so each entry is unboxed before the
                // comparison.
                unTmpUID = (Guid)m_DeviceInfoRecDay[nDay - 1][i];

                if (nUID == unTmpUID)
                {
                    bRec = true;
                    break;
                }
            }

            return bRec;
        }
       
        /// <summary>
        /// Empties every day list, then resets each in-month label of the currently selected
        /// year/month to dark gray (68, 68, 68) and detaches its click handler. Empty cells and
        /// cells outside the month are left alone.
        /// </summary>
        public void ClearCalendarResult()
        {
            for (int n = 0; n < MONTH_DAYS; n++)
            {
                m_DeviceInfoRecDay[n].Clear();
            }

            int WeekDay;
            int EndDay = 31;
            WeekDay = 1;

            // The year and month are parsed from the combo texts, so non-numeric text throws a
            // FormatException.
            int iYear = int.Parse(m_calendarPanel.combo_Year.GetSelectedItemText());
            int iMonth = int.Parse(m_calendarPanel.combo_Month.GetSelectedItemText());
            WeekDay = m_calendarPanel.Calc_WeekDay(iYear, iMonth, 1);

            // Leap-year rule: for example, 2024 and 2000 give 29 days, while 1900 is divisible by
            // 100 but not by 400, so it falls through to 28. Months not listed keep 31.
            switch (iMonth)
            {
                case 2:
                    if (iYear % 4 == 0)
                    {
                        if (iYear % 100 != 0 || iYear % 400 == 0)
                        {
                            EndDay = 29;
                            break;
                        }
                    }
                    EndDay = 28;
                    break;
                case 4:
                case 6:
                case 9:
                case 11:
                    EndDay = 30;
                    break;
                case 1:
                case 12:
                default:
                    break;
            }
            // The 42 labels form a 6×7 grid, and day d sits at index WeekDay + d - 1. For example,
            // with WeekDay 3 and 30 days, indices 3 through 32 are in the month.
            for (int i = 0; i < 42; i++)
            {
                Label itemDate = (Label)m_calendarPanel.DatelabelList[i];
                if (itemDate.Text != "" && i >= WeekDay && i < (EndDay + WeekDay))
                {
                    itemDate.MouseClick -= new MouseEventHandler(label_date_MouseClick);
                    itemDate.BackColor = Color.FromArgb(68, 68, 68);
                }
            }
        }

        /// <summary>
        /// Applies one calendar result to the shown month. With bAdd true it merges the result's
        /// cameras into each flagged day and highlights those days; with bAdd false it removes them
        /// and resets days that become empty.
        /// </summary>
        public void SearchCalendarResult(bool bAdd, SearchTime calendarInfo)
        {
            // Results for any month other than the one the combos show are ignored. The match is
            // done as text, so wMonth 3 becomes "3".
            if (calendarInfo.m_tStart.wYear.ToString() != m_calendarPanel.combo_Year.GetSelectedItemText() ||
                calendarInfo.m_tStart.wMonth.ToString() != m_calendarPanel.combo_Month.GetSelectedItemText())
            {
                return;
            }

            if (bAdd)
            {
                // m_aCalendar[i] == 1 marks day i + 1; the IndexOf check keeps each camera in a
                // day list at most once, even when results repeat.
                for (int i = 0; i < calendarInfo.m_aCalendar.Length; i++)
                {
                    if (calendarInfo.m_aCalendar[i] == 1)
                    {
                        for (int j = 0; j < calendarInfo.m_lstCamUuid.Count; j++)
                        {
                            if (m_DeviceInfoRecDay[i].IndexOf(calendarInfo.m_lstCamUuid[j]) < 0)
                            {
                                m_DeviceInfoRecDay[i].Add(calendarInfo.m_lstCamUuid[j]);
                            }
                        }
                    }
                }

                int WeekDay = 1;
                int EndDay = 31;
                WeekDay = m_calendarPanel.Calc_WeekDay(calendarInfo.m_tStart.wYear, calendarInfo.m_tStart.wMonth, 1);
                // The result's end day sets how many grid cells belong to the month.
                EndDay = calendarInfo.m_tEnd.wDay;
                for (int i = 0; i < 42; i++)
                {
                    Label itemDate = (Label)m_calendarPanel.DatelabelList[i];
                    if (itemDate.Text != "" && i >= WeekDay && i < (EndDay + WeekDay))
                    {
                        // The day number comes from the label text and indexes both m_aCalendar
                        // and m_DeviceInfoRecDay.
                        int nYday = int.Parse(itemDate.Text.ToString());
                        if (calendarInfo.m_aCalendar[nYday - 1] == 1)
                        {
                            // A label that shows the selection color keeps it, so a result
                            // arriving later does not hide the current selection.
                            if (itemDate.BackColor != m_calendarPanel.SelectBakColor)
                            {
                                itemDate.BackColor = m_calendarPanel.SearchDayBackColor;
                            }
                            // The handler is removed before it is added, so a day flagged by
                            // several results still has exactly one handler attached.
                            itemDate.MouseClick -= new MouseEventHandler(label_date_MouseClick);
                            itemDate.MouseClick += new MouseEventHandler(label_date_MouseClick);
                        }
                        else if (m_DeviceInfoRecDay[nYday - 1].Count == 0)
                        {
                            itemDate.MouseClick -= new MouseEventHandler(label_date_MouseClick);
                            itemDate.BackColor = m_calendarPanel.DayLabelBakColor;
                        }
                    }
                }
            }
            else
            {
                for (int i = 0; i < calendarInfo.m_aCalendar.Length; i++)
                {
                    if (calendarInfo.m_aCalendar[i] == 1)
                    {
                        for (int j = 0; j < calendarInfo.m_lstCamUuid.Count; j++)
                        {
                            // ArrayList.Remove deletes the first match, which is the only one
                            // because adds are de-duplicated.
                            m_DeviceInfoRecDay[i].Remove(calendarInfo.m_lstCamUuid[j]);
                        }
                    }
                }

                int WeekDay = 1;
                int EndDay = 31;
                WeekDay = m_calendarPanel.Calc_WeekDay(calendarInfo.m_tStart.wYear, calendarInfo.m_tStart.wMonth, 1);
                EndDay = calendarInfo.m_tEnd.wDay;
                for (int i = 0; i < 42; i++)
                {
                    Label itemDate = (Label)m_calendarPanel.DatelabelList[i];
                    if (itemDate.Text != "" && i >= WeekDay && i < (EndDay + WeekDay))
                    {
                        int nYday = int.Parse(itemDate.Text.ToString());
                        // Only days this result flagged and that are now empty lose their color
                        // and click handler.
                        if (calendarInfo.m_aCalendar[nYday - 1] == 1 && m_DeviceInfoRecDay[nYday - 1].Count == 0)
                        {
                            itemDate.MouseClick -= new MouseEventHandler(label_date_MouseClick);
                            itemDate.BackColor = m_calendarPanel.DayLabelBakColor;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the date set by the last accepted label click, or construction time if no click
        /// has been accepted.
        /// </summary>
        public DateTime GetSelectDate()
        {
            return m_selectDate;
        }
        #endregion

        #region private methods

        /// <summary>
        /// The panel handles the click first; then this handler stops in folder mode, when the
        /// panel sets m_bIgnore, or when the label has the plain day color, which marks a day with
        /// no recordings.
        /// </summary>
        private void label_date_MouseClick(object sender, MouseEventArgs e)
        {
            m_calendarPanel.label_date_MouseClick(sender, e);

            if (m_parentMan.m_CommonMenu.folderBtn.Tag.ToString() == "Folder")
            {
                return;
            }

            if (m_calendarPanel.m_bIgnore == true)
            {
                return;
            }

            Label LabelDate = (Label)sender;
            if (LabelDate.BackColor == m_calendarPanel.DayLabelBakColor)
            {
                return;
            }

            // Builds a string such as "2024-3-15" from the combos and the label text;
            // DateTime.Parse reads it with the current culture.
            string sSelectDate = string.Format("{0}-{1}-{2}", m_calendarPanel.combo_Year.GetSelectedItemText(),
                                 m_calendarPanel.combo_Month.GetSelectedItemText(), LabelDate.Text.ToString());

            m_selectDate = DateTime.Parse(sSelectDate);

            // A new timeline is requested only when the clicked date differs from the parent's
            // current date, but the current date is updated in either case.
            if (m_selectDate != m_parentMan.m_curDate.ToDateTime())
            {
                RequestTimeLineByCalendar(m_selectDate.Day);
            }

            m_parentMan.SetCurDate(m_parentMan.ConvertDateTimeToSystemTime(m_selectDate, 0));
        }

        /// <summary>
        /// Resets the parent's refresh state, rebuilds the time-search list, closes all media and
        /// empties the overlap combo and track ids, then requests the day's timeline without a
        /// track (-1). In POS mode the receipt list is cleared afterwards.
        /// </summary>
        public void RequestTimeLineByCalendar(int dayOfMonth)
        {
            m_parentMan.m_bRefreshMainTimeLineOK = true;
            m_parentMan.m_bIsRefreshMode = false;
            m_parentMan.m_nRefreshMainTimeLineUID = Guid.Empty;

            m_parentMan.ClearTimeSearchList();
            m_parentMan.RememberPlayingChannelAndCloseStopedChannel();
            m_parentMan.InitTimeSearchList();
            m_parentMan.CloseAllMedia(true);

            if (m_calendarPanel.combo_Overlap.InvokeRequired)
            {
                DeleChangeOverlapTrackIndex deleChangeOverlapTrackIndex = () =>
                    {
                        // SelectionChanged is detached while the combo is cleared and then
                        // reattached, so Clear does not run the selection handler.
                        m_calendarPanel.combo_Overlap.SelectionChanged -= new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                        m_calendarPanel.combo_Overlap.Clear();
                        m_calendarPanel.combo_Overlap.SelectionChanged += new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                        m_parentMan.m_lstTrackID.Clear();
                    };

                Invoke(deleChangeOverlapTrackIndex);
            }
            else
            {
                m_calendarPanel.combo_Overlap.SelectionChanged -= new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                m_calendarPanel.combo_Overlap.Clear();
                m_calendarPanel.combo_Overlap.SelectionChanged += new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                m_parentMan.m_lstTrackID.Clear();
            }

            Request_TimeLineInfo(int.Parse(m_calendarPanel.combo_Year.GetSelectedItemText()),
                                 int.Parse(m_calendarPanel.combo_Month.GetSelectedItemText()), dayOfMonth);

            if (m_parentMan.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS && m_parentMan.ReceiptList != null)
            {
                m_parentMan.ReceiptList.Clear();
            }
        }

        /// <summary>
        /// Re-requests a day's timeline and returns the number of requests sent, or 0 in folder
        /// mode. Unlike RequestTimeLineByCalendar, it does not close media or reset the overlap
        /// combo.
        /// </summary>
        public int RequestTimeLineForRefresh(int nYear, int nMonth, int nDay, int sumOfMediaOpenAndTimeLine)
        {
            if (m_parentMan.m_CommonMenu.folderBtn.Tag.ToString() == "Folder")
            {
                return 0;
            }

            int TrackID = -1; 
            // When the given sum is 0 and the combo has entries, the first entry is selected
            // without firing the handler, and its track id is used instead of -1.
            if (sumOfMediaOpenAndTimeLine == 0 && m_calendarPanel.combo_Overlap.Count > 0) // open video, timeline이 모두 0일 경우 combo_Overlap selectIndex를 0으로 잡아줘서 처리한다.
            {
                m_calendarPanel.combo_Overlap.SelectionChanged -= new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                m_calendarPanel.combo_Overlap.SelectedIndex = 0;
                m_calendarPanel.combo_Overlap.SelectionChanged += new EventHandler(m_calendarPanel.combo_Overlap_SelectedIndexChanged);
                // m_lstTrackID is indexed by combo position, so the two lists must stay in the
                // same order.
                TrackID = m_parentMan.m_lstTrackID[m_calendarPanel.combo_Overlap.SelectedIndex];
            }

            m_parentMan.ClearTimeSearchList();
            m_parentMan.InitTimeSearchList();
            int Req = Request_TimeLineInfoWithOverlapTrackID(nYear, nMonth, nDay, TrackID);
            LogManager.OutputDebugString(LogType.DEG_LOG_TYPE_DEFAULT, this, "Request Time Line Info -Record");
            return Req;
        }

        /// <summary>
        /// Maps the parent's category filter onto bit masks: indices 0–8 go to RECORD_TYPE and 9–17
        /// to IV_EVENT_TYPE, and any index past 17 is ignored. Bits are only ORed in, so callers
        /// pass zeroed values. For example, flags at 0, 2 and 10 give MANUAL|START_BYTIMER (MANUAL
        /// set twice) and MOTION, and an all-false filter leaves both masks at 0.
        /// </summary>
        private void SetReqestRecTypeCondition(ref RECORD_TYPE recType, ref IV_EVENT_TYPE ivEvtType)
        {
            bool[] recordIndexCategoryType = m_parentMan.GetCategoryFilter();

            for (int i = 0; i < recordIndexCategoryType.Length; i++)
            {
                if (i < 9)
                {
                    if (recordIndexCategoryType[i])
                    {
                        switch (i)
                        {
                            case 0:
                                recType |= RECORD_TYPE.MANUAL;
                                recType |= RECORD_TYPE.START_BYTIMER;
                                break;
                            case 1:
                                recType |= RECORD_TYPE.EVENT;
                                recType |= RECORD_TYPE.ALARM;
                                break;
                            case 2:
                                recType |= RECORD_TYPE.MANUAL;
                                break;
                            case 3:
                                recType |= RECORD_TYPE.POS_EVENT;
                                break;
                            case 4:
                                recType |= RECORD_TYPE.OFFLINE_EVENT;
                                break;
                            case 5:
                                recType |= RECORD_TYPE.PRE_ALARM;
                                break;
                            case 6:
                                recType |= RECORD_TYPE.SCHEDULE;
                                break;
                            case 7:
                                recType |= RECORD_TYPE.PRERECORD;
                                break;
                            case 8:
                                recType |= RECORD_TYPE.BOOKMARK;
                                break;
                        }
                    }
                }
                else
                {
                    if (recordIndexCategoryType[i])
                    {
                        switch (i)
                        {
                            case 9:
                                ivEvtType |= IV_EVENT_TYPE.USER;
                                break;
                            case 10:
                                ivEvtType |= IV_EVENT_TYPE.MOTION;
                                break;
                            case 11:
                                ivEvtType |= IV_EVENT_TYPE.ENTERING;
                                break;
                            case 12:
                                ivEvtType |= IV_EVENT_TYPE.APPEARING;
                                ivEvtType |= IV_EVENT_TYPE.DISAPPEARING;
                                break;
                            case 13:
                                ivEvtType |= IV_EVENT_TYPE.LINE;
                                break;
                            case 14:
                                ivEvtType |= IV_EVENT_TYPE.LOITERING;
                                break;
                            case 15:
                                ivEvtType |= IV_EVENT_TYPE.TAMPERING;
                                break;
                            case 16:
                                ivEvtType |= IV_EVENT_TYPE.DTURE;
                                break;
                            case 17:
                                ivEvtType |= IV_EVENT_TYPE.DTURE_APPEARING;
                                break;
                        }
                    }
                }
            }
        }
        
        #endregion

    }
}
