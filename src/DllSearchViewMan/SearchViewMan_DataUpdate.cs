/*
 * Feeds search results into the search view. Recording-index replies from a calendar search are
 * filtered to the selected day and the latest request IDs, split into one timeline row per camera,
 * and used to reopen media. Local SEC files are read on a worker thread into the same timeline and
 * search list. Both paths put their rows into m_lstSearchTime under its lock and then adjust the
 * list-tab time pickers, which are laid out relative to GotoBtn. Other helpers prune timeline rows
 * for cameras no longer in a unit list, compute a camera's recording span, and set a tile's
 * no-data flag, treating DVR channels that share one parent together.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using CommonLib;
using CommonLib.Control;
using CommonLib.Backup;
using LogLib;
using XScreenCtrl;
using XTile;

namespace DllSearchViewMan
{
	public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
	{
		/// <summary>
		/// Entry point for a timeline search reply, callable from any thread. The whole reply is
		/// dropped if any item starts on a day other than the calendar's selected date, or if seqID
		/// is not among the recent request IDs, so stale replies after another day is picked are
		/// ignored. Each accepted call counts one timeline response and one refresh step.
		/// </summary>
		public void SetTimeSearchList(List<BaseObj> Object_Info, UInt32 seqID)
		{
            // Marshals to the UI thread because controls and timeline state are touched below, so
            // the rest of the method runs only on the UI thread.
            if (this.TimeLineRefreshBtn.InvokeRequired)
            {
                SetTimeSearchListDelegate d = new SetTimeSearchListDelegate(SetTimeSearchList);
                this.Invoke(d, new object[] { Object_Info, seqID });
                return;
            }
            // The foreach casts each entry to SearchTime. Returning here skips every side effect
            // below, including the response count and the timer restart.
            foreach (SearchTime item in Object_Info)
            {
                // 현재와 다른 달력 데이터는 블록한다.
                if (item.m_tStart.ToDateTime().Date != m_calendar.m_dtSelDate.Date)
                {
                    return;
                }

                List<UInt32> seqIDList = m_calendar.m_calendarCtrl.m_ltRecentSearchTimeRecordSeqID;
                if (seqIDList.Exists(e => e.Equals(seqID)) == false)
                {
                    return;
                }
            }

            // Each accepted reply lowers the pending refresh count by one. Refresh mode ends at
            // the bottom of this method when the count reaches zero or below, e.g. a count of 3
            // ends after the third accepted reply.
            if (m_bIsRefreshMode)
            {
                m_nNumOfRefreshTimeLine--;
            }

            m_bSECFileMode = false;
            this.TimeLineRefreshBtn.Enabled = true;
            m_nNumOfTimelineResponse++;

            // Stop then Start makes the request timer count its full interval again from this
            // reply.
            m_TimelineRequestTimer.Stop();
            m_TimelineRequestTimer.Start();

			// Only the first item is used; its records may mix several cameras and are split
			// below.
			SearchTime joinedSearchCalendar = (SearchTime)Object_Info[0];

			if (joinedSearchCalendar == null) return;

            if (joinedSearchCalendar.m_lstRecData.Count > 0)
            {
                List<CommonLib.Control.SearchTime> ltSearchTime = new List<SearchTime>();
                List<Guid> ltCameraUID = new List<Guid>();

                // CAM 리스트 정리
                for (int i = 0; i < joinedSearchCalendar.m_lstRecData.Count; i++)
                {
                    // Find returns Guid.Empty when there is no match, which is read as not listed
                    // yet. ltCameraUID therefore ends with each camera once, in order of first
                    // appearance.
                    Guid guid = ltCameraUID.Find(e => e.Equals(joinedSearchCalendar.m_lstRecData[i].m_CamUuid));

                    if (guid == Guid.Empty)
                    {
                        ltCameraUID.Add(joinedSearchCalendar.m_lstRecData[i].m_CamUuid);
                    }
                }

                // 카메라별 파일 리스트 정리
                for (int i = 0; i < ltCameraUID.Count; i++)
                {
                    Guid uid = ltCameraUID[i];

                    // Each per-camera SearchTime copies the reply's header fields and holds only
                    // that camera's records, sorted by start ticks. For example, records A1, B1,
                    // A2 become a row for A with [A1, A2] and a row for B with [B1].
                    SearchTime search = new SearchTime();
                    search.m_lstCamUuid.Add(uid);
                    search.m_nIVEvtType = joinedSearchCalendar.m_nIVEvtType;
                    search.ParentUuid = joinedSearchCalendar.ParentUuid;
                    search.m_nRecType = joinedSearchCalendar.m_nRecType;
                    search.m_nStreamType = joinedSearchCalendar.m_nStreamType;
                    search.m_nTrackID = joinedSearchCalendar.m_nTrackID;
                    search.Uuid = joinedSearchCalendar.Uuid;
                    search.m_tEnd = joinedSearchCalendar.m_tEnd;
                    search.m_tStart = joinedSearchCalendar.m_tStart;

                    // RecData 리스트 정리 (카메라 uid로만 필터링후 저장한다.)
                    search.m_lstRecData = joinedSearchCalendar.m_lstRecData.Where(e => e.m_CamUuid.Equals(uid)).OrderBy(e => e.m_tStart.Ticks).ToList();

                    ltSearchTime.Add(search);
                }

                foreach (SearchTime searchCalendar in ltSearchTime)
                {
                    // The lock guards m_lstSearchTime, which the SEC worker thread replaces.
                    lock (m_lstSearchTime)
                    {
                        m_lstSearchTime.Add(searchCalendar);
                        SetCategorySearchInfoList();
                        m_ltTimeSearch.AddTimeLineItem(searchCalendar);

                        // The list search range takes its date from m_curDate and the hour, minute
                        // and second from the two time pickers.
                        DateTime startTime = startLogTimePickerCtrl.GetTime();
                        DateTime endTime = endLogTimePickerCtrl.GetTime();
                        DateTime sTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, startTime.Hour, startTime.Minute, startTime.Second));
                        DateTime eTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, endTime.Hour, endTime.Minute, endTime.Second));

                        if ((m_nCurSearchMode != SEARCH_MODE.POS) && m_nSelectTabIndex == (int)SEARCH_TITLE.LIST)
                            SetListSearchInfoByCalendar(sTime, eTime);
                    }

                    // In refresh mode each camera's timeline returns to its saved time. The main
                    // timeline is restored once, with the saved scale and playback config. It uses
                    // the saved time of m_nRefreshMainTimeLineUID if that camera has one,
                    // otherwise the current time. A false result from RefreshMainTimeLineControl
                    // leaves the restore for a later camera, and m_bRefreshMainTimeLineOK stops
                    // further attempts after success.
                    if (m_bIsRefreshMode)
                    {
                        SYSTEM_TIME time = SYSTEM_TIME.Now;
                        Guid camUuid = searchCalendar.m_lstCamUuid[0];
                        if (m_dicRefreshTime.ContainsKey(camUuid))
                        {
                            SYSTEM_TIME refreshTime = m_dicRefreshTime[camUuid];
                            TimeLineControl ctrl = m_ltTimeSearch.getTimeLineControlbyUuid(camUuid);
                            if (ctrl != null)
                            {
                                ctrl.SetCurTime(refreshTime);
                                ctrl.ReDrawControl();
                            }

                            if (camUuid == m_nRefreshMainTimeLineUID)
                            {
                                time = refreshTime;
                            }
                        }

                        if (!m_bRefreshMainTimeLineOK)
                        {
                            if (m_ltTimeSearch.RefreshMainTimeLineControl(m_nRefreshMainTimeLineUID))
                            {
                                MainTimelineCtrl.SetTimeLineConfigInfo(m_timeLineRefreshConfig.nScaleMode, m_timeLineRefreshConfig.startUnitTime, m_timeLineRefreshConfig.endUnitTime, m_timeLineRefreshConfig.nTotalNum, m_timeLineRefreshConfig.bPlaying, m_timeLineRefreshConfig.nSpeed, m_timeLineRefreshConfig.bSlow);
                                MainTimelineCtrl.SetCurTime(time);
                                MainTimelineCtrl.ReDrawControl();
                                m_bRefreshMainTimeLineOK = true;

                                // Playback resumes only if the saved config says it was running.
                                if (m_timeLineRefreshConfig.bPlaying)
                                {
                                    MainTimelineCtrl.StarPlay();
                                }
                            }
                        }
                    }

                    // Channels assigned before the calendar selection are looked up for this
                    // camera in the list for the current mode, FAST or SMART. Other modes keep the
                    // newly constructed value. The result is reopened unless the view is in POS
                    // mode.
                    if (m_ltOldChannelInfo.Count > 0 || m_ltSmartOldChannelInfo.Count > 0)
                    {
                        ASSIGN_CH_INFO assignedChannel = new ASSIGN_CH_INFO();
                        switch (m_nCurSearchMode)
                        {
                            case SEARCH_MODE.FAST:
                                lock (m_ltOldChannelInfo)
                                {
                                    assignedChannel = m_ltOldChannelInfo.Find(delegate(ASSIGN_CH_INFO c)
                                    {
                                        return c.nUuid == searchCalendar.m_lstCamUuid[0];
                                    });
                                }
                                break;
                            case SEARCH_MODE.SMART:
                                lock (m_ltSmartOldChannelInfo)
                                {
                                    assignedChannel = m_ltSmartOldChannelInfo.Find(delegate(ASSIGN_CH_INFO c)
                                    {
                                        return c.nUuid == searchCalendar.m_lstCamUuid[0];
                                    });
                                }
                                break;
                        }

                        if (m_nCurSearchMode != SEARCH_MODE.POS)
                        {
                            OpenMediaBySelectingCalendar(assignedChannel);
                        }
                    }
                }
            }

            // Clears all refresh state once the expected number of replies has arrived.
            if ((m_bIsRefreshMode) && (m_nNumOfRefreshTimeLine <= 0))
            {
                m_bIsRefreshMode = false;
                m_nRefreshMainTimeLineUID = Guid.Empty;
                m_nNumOfRefreshTimeLine = 0;
                m_bRefreshMainTimeLineOK = true;
            }

            if (!this.TimeLineRefreshBtn.Enabled)
            {
                this.TimeLineRefreshBtn.Enabled = true;
            }
        }

        /// <summary>
        /// Returns, through ref, the earliest start and latest end among the lstRecData entries for
        /// camUID. The first and third loops seed start and end from the first and last matching
        /// record, and the other two widen them. For example, starts 10:05 and 09:50 with ends
        /// 10:30 and 10:10 give 09:50 to 10:30. With no matching record, start and end keep the
        /// caller's values.
        /// </summary>
        public void GetStartOrEndTimeFromRecDataList(List<SearchTime.Record> lstRecData, Guid camUID, ref SYSTEM_TIME start, ref SYSTEM_TIME end)
        {
            for (int i = 0; i < lstRecData.Count; i++)
            {
                if (camUID == lstRecData[i].m_CamUuid)
                {
                    start = lstRecData[i].m_tStart;
                    break;
                }
            }

            for (int i = 0; i < lstRecData.Count; i++)
            {
                if ((lstRecData[i].m_CamUuid == camUID) && (start.Ticks > lstRecData[i].m_tStart.Ticks))
                {
                    start = lstRecData[i].m_tStart;
                }
            }

            for (int i = lstRecData.Count - 1; i >= 0; i--)
            {
                if (camUID == lstRecData[i].m_CamUuid)
                {
                    end = lstRecData[i].m_tEnd;
                    break;
                }
            }

            for (int i = lstRecData.Count - 1; i >= 0; i--)
            {
                if ((lstRecData[i].m_CamUuid == camUID) && (end.Ticks < lstRecData[i].m_tEnd.Ticks))
                {
                    end = lstRecData[i].m_tEnd;
                }
            }
        }

        /// <summary>
        /// Keeps the timeline rows in step with the units in ltUnit. In POS mode it only clears
        /// everything when ltUnit is empty and rows exist. Otherwise each row whose camera UUID is
        /// not in ltUnit is collected and its bookmarks are deleted. The collected rows are then
        /// removed together, their list entries are reset over the picker range, and the bookmark
        /// list is rebuilt.
        /// </summary>
        public void UpdateTimeIineAfterCheck(List<BaseUnit> ltUnit)
        {
            if (m_nCurSearchMode == SEARCH_MODE.POS)
            {
                if (m_ltTimeSearch.GetContentTotalCnt() > 0 && ltUnit.Count == 0)
                {
                    ClearTimeSearchList();
                }
                return;
            }

            if (m_ltTimeSearch == null)
            {
                return;
            }

            int totalCnt = m_ltTimeSearch.GetContentTotalCnt();
            if (totalCnt == 0)
            {
                return;
            }

            string strBottom1 = "";
            string strBottom2 = "";
            string strBackup = "";
            Guid camUUID = Guid.Empty;
            bool isFound = false;

            List<Guid> ltRemoveUID = new List<Guid>();
            for (int i = 0; i < totalCnt; i++)
            {
                // Only camUUID is read afterwards; the three strings are filled but unused.
                m_ltTimeSearch.GetItemInfo(i, ref strBottom1, ref strBottom2, ref strBackup, ref camUUID);

                isFound = false;
                for (int j = 0; j < ltUnit.Count; j++)
                {
                    if (camUUID == ltUnit[j].Uuid)
                    {
                        isFound = true;
                        break;
                    }
                }

                if (!isFound)
                {
                    ltRemoveUID.Add(camUUID);
                    TimeLineControl timelineCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(camUUID);
                    if (timelineCtrl != null)
                    {
                        DeleteBookmarkList(timelineCtrl.GetBookmarks());
                    }
                }
            }

            if (ltRemoveUID.Count > 0)
            {
                // Removal happens after the scan, so the indexes passed to GetItemInfo stay within
                // totalCnt during the loop.
                m_ltTimeSearch.RemoveContentLayOut(ltRemoveUID);

                DateTime startTime = startLogTimePickerCtrl.GetTime();
                DateTime endTime = endLogTimePickerCtrl.GetTime();
                ReSetListSearchInfo(ltRemoveUID, ConvertDateTimeToSystemTime(startTime, 0), ConvertDateTimeToSystemTime(endTime, 0));

                RefreshBookmarkList();
            }
        }

        /// <summary>
        /// Switches the view to local SEC file playback. It closes all tiles, empties the timeline
        /// and SEC file info, sets SEC mode and disables timeline refresh; SetTimeSearchList clears
        /// SEC mode and enables the button again. An empty list leaves this emptied state.
        /// Otherwise a loading image is shown over the active tab and the files are parsed on a new
        /// thread.
        /// </summary>
        public void UpdateTimeSearchLocalList(List<string> strSecFileList)
        {
            m_xScreen.MediaClose_AllTiles(false);
            ClearTimeSearchList();
            InitTimeSearchList();

            if (m_ltSECFileInfo.Count > 0)
            {
                m_ltSECFileInfo.Clear();
            }

            m_bSECFileMode = true;
            this.TimeLineRefreshBtn.Enabled = false;

            if (strSecFileList.Count == 0)
            {
                return;
            }

            // The loading image covers the timeline content panel or the list control, depending
            // on the selected tab, and sits 15 pixels right of the tab background, near the form's
            // bottom.
            Size paintSize = Size.Empty;
            if (m_nSelectTabIndex == (int)SEARCH_TITLE.TIMELINE)
                paintSize = new Size(m_ltTimeSearch.ContentPanel.Size.Width, m_ltTimeSearch.ContentPanel.Size.Height + 3);
            else
                paintSize = new Size(ListSearchCtrl.Size.Width, ListSearchCtrl.Size.Height - 18);

            Point paintLoc = Point.Empty;
            if (m_nSelectTabIndex == (int)SEARCH_TITLE.TIMELINE)
                paintLoc = new Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - m_ltTimeSearch.Size.Height + 5);
            else
                paintLoc = new Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - ListSearchCtrl.Size.Height + 5);

            ShowLoadingImage(LOADING_STYLE.SEC_PROCESS, paintSize, paintLoc);

            // Stored in a field for the worker, which copies it under a lock before use.
            m_lstSecFile = strSecFileList;

            m_SECFileUpdater = new Thread(new ThreadStart(ExecuteUpdateSECFileList));
            m_SECFileUpdater.Start();
        }

        /// <summary>
        /// Worker-thread body started by UpdateTimeSearchLocalList. Each file with at least one
        /// record becomes a timeline row labelled with its path, plus an SECFileInfo entry with the
        /// first record's camera and the reader's encryption flag. Files without records are only
        /// logged. The span of all collected times then sets the list pickers and the list search.
        /// </summary>
        private void ExecuteUpdateSECFileList()
        {
            // Both default to the current time, which becomes the picker range when no file yields
            // records.
            DateTime minDate = DateTime.Now;
            DateTime maxDate = DateTime.Now;
            ArrayList arrDateTime = new ArrayList();

            List<string> strList = new List<string>();
            lock (m_lstSecFile)
            {
                strList.AddRange(m_lstSecFile);
            }

            List<SearchTime> lstSearchTime = new List<SearchTime>();
            for (int i = 0; i < strList.Count; i++)
            {
                SecReader secReader = new SecReader(strList[i]);
                SearchTime searchTime = new SearchTime();
                searchTime = secReader.GetTimeIndexInfo();

                if (searchTime.m_lstRecData.Count > 0)
                {
                    lstSearchTime.Add(searchTime);

                    arrDateTime.Add(searchTime.m_lstRecData[0].m_tStart);
                    arrDateTime.Add(searchTime.m_lstRecData[searchTime.m_lstRecData.Count - 1].m_tEnd);

                    m_ltTimeSearch.AddTimeLineItem(searchTime, strList[i]);

                    SECFileInfo secFileInfo = new SECFileInfo();
                    secFileInfo.strFileName = strList[i].ToString();
                    secFileInfo.nUuid = searchTime.m_lstRecData[0].m_CamUuid;
                    secFileInfo.bPasswordLocked = secReader.bEncrypt;
                    m_ltSECFileInfo.Add(secFileInfo);
                }
                else
                {
                    LogManager.OutputDebugString(LOG_LEVEL.EXCEPTION, this, "SEC FILE RecData Count = 0", SUB_LOG_TYPE.REPLAY);
                }
            }

            // m_lstSearchTime is replaced as a whole, so earlier calendar results are dropped.
            lock (m_lstSearchTime)
            {
                m_lstSearchTime.Clear();
                m_lstSearchTime.AddRange(lstSearchTime);
            }

            // The span is the minimum and maximum over each file's first record start and last
            // record end.
            if (arrDateTime.Count > 0)
            {
                minDate = ((SYSTEM_TIME)arrDateTime[0]).ToDateTime();
                maxDate = minDate;

                foreach (SYSTEM_TIME dt in arrDateTime)
                {
                    DateTime tempDt = dt.ToDateTime();

                    if (tempDt < minDate)
                    {
                        minDate = tempDt;
                    }

                    if (tempDt > maxDate)
                    {
                        maxDate = tempDt;
                    }
                }
            }

            if (m_nCurSearchMode != SEARCH_MODE.POS)
            {
                SetListSearchTimePicker(minDate, maxDate, true, false);
                DateTime startTime = startLogTimePickerCtrl.GetTime();
                DateTime endTime = endLogTimePickerCtrl.GetTime();
                SetListSearchInfo(ConvertDateTimeToSystemTime(startTime, 0), ConvertDateTimeToSystemTime(endTime, 0));
            }

            EnableGotoBtn();
            HideLoadingImage();

            // This method runs on m_SECFileUpdater itself, so Abort raises ThreadAbortException
            // here and ends the worker.
            if (m_SECFileUpdater.IsAlive)
                m_SECFileUpdater.Abort();
        }

        /// <summary>
        /// Drops milliseconds and passes bDST through unchanged; the callers in this class pass 0.
        /// </summary>
        public SYSTEM_TIME ConvertDateTimeToSystemTime(DateTime dt, byte bDST)
        {
            return new SYSTEM_TIME(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, bDST);
        }

        /// <summary>
        /// Lays out and fills the list-tab range pickers, marshalling to the UI thread because the
        /// SEC worker calls it. POS mode changes nothing. All positions are offsets from a base
        /// point 334 pixels left of GotoBtn. SEC mode fills date pickers with the yyyy-MM-dd dates
        /// of the range and gives the start time picker a date-time format chosen by m_nDateFormat.
        /// Otherwise the date controls are hidden and both time pickers show HH:mm:ss.
        /// </summary>
        private void SetListSearchTimePicker(DateTime startTime, DateTime endTime, bool bSECFileMode, bool bPOSmode)
        {
            if (lbWaveForTimePicker.InvokeRequired)
            {
                SetListSearchTimepickerDelegate d = new SetListSearchTimepickerDelegate(SetListSearchTimePicker);
                this.Invoke(d, new object[] { startTime, endTime, bSECFileMode, bPOSmode });
                return;
            }

            if (bPOSmode == false)
            {
                // CALENDAR POPUP
                int nY = this.GotoBtn.Location.Y;
                int nX = this.GotoBtn.Location.X;
                nX -= 334;  //  30 + 304;

                // Pickers are shown only on the list tab; on the timeline tab they are positioned
                // but their visibility is not changed.
                if (m_nSelectTabIndex == (int)SEARCH_TITLE.LIST)
                {
                    this.startLogTimePickerCtrl.Show();
                    this.endLogTimePickerCtrl.Show();
                    this.lbWaveForTimePicker.Show();
                }

                if (bSECFileMode)
                {
                    if (m_nSelectTabIndex == (int)SEARCH_TITLE.LIST)
                    {
                        this.startCalendar.Show();
                        this.endCalendar.Show();
                        this.startLogDatePickerCtrl.Show();
                        this.endLogDatePickerCtrl.Show();
                    }

                    this.startCalendar.Location = new Point(nX - 3, nY);
                    this.startLogDatePickerCtrl.Location = new Point(nX + 10, nY);
                    this.lbWaveForTimePicker.Location = new Point(nX + 159, nY + 7);
                    this.lbWaveForTimePicker.Size = new Size(14, 12);
                    this.endCalendar.Location = new Point(nX + 170, nY);
                    this.endLogDatePickerCtrl.Location = new Point(nX + 185, nY);

                    string strStartTime = "";
                    string strEndTime = "";

                    strStartTime = startTime.ToString("yyyy-MM-dd");
                    strEndTime = endTime.ToString("yyyy-MM-dd");

                    this.startLogDatePickerCtrl.SetCalendarText(strStartTime);
                    this.endLogDatePickerCtrl.SetCalendarText(strEndTime);

                    this.endLogTimePickerCtrl.Location = new Point(nX + 254, nY);
                    this.endLogTimePickerCtrl.Size = new Size(79, 21);
                    this.endLogTimePickerCtrl.SetTime(endTime);

                    if (m_nDateFormat == DATE_FORMAT_TYPE.YMDHMS)
                        this.startLogTimePickerCtrl.CustomFormat = "yyyy-MM-dd HH:mm:ss";
                    else if (m_nDateFormat == DATE_FORMAT_TYPE.MDYHMS)
                        this.startLogTimePickerCtrl.CustomFormat = "MM-dd-yyyy HH:mm:ss";
                    else if (m_nDateFormat == DATE_FORMAT_TYPE.DMYHMS)
                        this.startLogTimePickerCtrl.CustomFormat = "dd-MM-yy HH:mm:ss";
                    else
                        this.startLogTimePickerCtrl.CustomFormat = "yyyy-MM-dd HH:mm:ss";

                    this.startLogTimePickerCtrl.Location = new Point(nX + 79, nY);
                    this.startLogTimePickerCtrl.Size = new Size(79, 21);
                    this.startLogTimePickerCtrl.SetTime(startTime);
                }
                else
                {
                    this.startLogDatePickerCtrl.Hide();
                    this.endLogDatePickerCtrl.Hide();
                    this.startCalendar.Hide();
                    this.endCalendar.Hide();

                    this.lbWaveForTimePicker.Location = new Point(nX + 239, nY + 7);
                    this.lbWaveForTimePicker.Size = new Size(14, 12);
                    this.endLogTimePickerCtrl.CustomFormat = "HH:mm:ss";
                    this.endLogTimePickerCtrl.Location = new Point(nX + 252, nY);
                    this.endLogTimePickerCtrl.Size = new Size(79, 21);
                    this.endLogTimePickerCtrl.SetTime(endTime);

                    this.startLogTimePickerCtrl.CustomFormat = "HH:mm:ss";
                    this.startLogTimePickerCtrl.Location = new Point(nX + 155, nY);
                    this.startLogTimePickerCtrl.Size = new Size(79, 21);
                    this.startLogTimePickerCtrl.SetTime(startTime);
                }
            }
        }

        /// <summary>
        /// Sets the no-data flag of the tile showing nCamID, on the normal or smart screen
        /// depending on search mode. Nothing happens in SEC mode or when no tile is found. For a
        /// camera under a DVR, a no-data report becomes false while any assigned channel of that
        /// DVR, this one included, has a timeline control whose record type is displayed. A DVR
        /// tile therefore reads no-data only when none of its channels has displayable recordings.
        /// </summary>
        public void CheckTimelineDisplayNoData2(Guid nCamID, bool bNodata)
        {
            if (IsSECFileMode())
            {
                return;
            }

            Tile tile = null;
            if ((m_nCurSearchMode == SEARCH_MODE.FAST) || (m_nCurSearchMode == SEARCH_MODE.POS))
            {
                tile = m_xScreen.GetTileFromCamUID(nCamID);
            }
            else
            {
                tile = m_SmartXScreen.GetTileFromCamUID(nCamID);
            }
            if (tile != null)
            {
                Guid nParentUuid = m_DataCenter.GetParentUuid(nCamID);
                if (IsDVR(nParentUuid))
                {
                    if (bNodata)
                    {
                        lock (m_ltChannelInfo)
                        {
                            for (int i = 0; i < m_ltChannelInfo.Count; i++)
                            {
                                ASSIGN_CH_INFO assignedChannel = m_ltChannelInfo[i];
                                if (assignedChannel.nParentUuid == nParentUuid)
                                {
                                    TimeLineControl ctrl = m_ltTimeSearch.getTimeLineControlbyUuid(assignedChannel.nUuid);
                                    if ((ctrl != null) && (!ctrl.IsNoDisplayRecType()))
                                    {
                                        bNodata = false;
                                        break;
                                    }
                                }
                            }
                        }

                        tile.bNoData = bNodata;
                    }
                    else
                    {
                        tile.bNoData = bNodata;
                    }
                }
                else
                {
                    tile.bNoData = bNodata;
                }
            }
        }

        public void UpdateCategorySearchFilter(bool[] categorySearchFilter, bool bStop)
        {
        }
    }
}
