/*
 * Fills and prunes the search result list, tracks channels as they leave the screens, and builds
 * display names for channels. SetListSearchInfo rebuilds ListSearchCtrl from the records in
 * m_lstSearchTime, keeping those whose start falls in a time window on a chosen day.
 * ReSetListSearchInfo prunes that same shared list and the rows for removed cameras. Both lock
 * m_lstSearchTime and first re-enter themselves on the UI thread through Invoke. The RemoveChInfo
 * overloads pick m_ltChannelInfo or m_ltSmartChannelInfo by search mode, and the name helpers read
 * either SEC file names or data-center channel objects depending on m_bSECFileMode.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;

using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonModuleLib;
using Direct2DScreen;
using XScreenCtrl;
using LogLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    { 
        /// <summary>
        /// Only the hour, minute and second of startTime and endTime are used. The day comes from
        /// the two log date pickers in SEC file mode, or from m_curDate (set by SetCurDate)
        /// otherwise, and then every record in the window is inserted again.
        /// </summary>
        private void SetListSearchInfo(SYSTEM_TIME startTime, SYSTEM_TIME endTime)
        {
            // Callers may be on worker threads, so the method calls itself again on the UI thread
            // with the same arguments before touching the controls.
            if (ListSearchCtrl.InvokeRequired)
            {
                SetListSearchInfoDelegate MethodInstance = new SetListSearchInfoDelegate(SetListSearchInfo);
                Invoke(MethodInstance, new object[] { startTime, endTime });
            }
            else
            {
                // The list is emptied first, so each call rebuilds the rows from scratch rather
                // than appending to earlier results.
                ListSearchCtrl.Clear();

                string strTime_Start = "";
                string strTime_End = "";
                if (m_bSECFileMode)
                {
                    strTime_Start = startLogDatePickerCtrl.GetCurrentDate();
                    strTime_End = endLogDatePickerCtrl.GetCurrentDate();

                    // Convert.ToDateTime parses the picker text with the current culture and
                    // throws FormatException if the text cannot be parsed.
                    DateTime tmpStart = Convert.ToDateTime(strTime_Start);
                    DateTime tmpEnd = Convert.ToDateTime(strTime_End);

                    // The year, month and day are replaced while the time of day is kept and
                    // milliseconds are set to 0. Here start and end may fall on different picker
                    // days, while the branch below puts both on m_curDate, so the window stays
                    // within that one day.
                    startTime = new SYSTEM_TIME(tmpStart.Year, tmpStart.Month, tmpStart.Day, startTime.wHour, startTime.wMinute, startTime.wSecond, 0);
                    endTime = new SYSTEM_TIME(tmpEnd.Year, tmpEnd.Month, tmpEnd.Day, endTime.wHour, endTime.wMinute, endTime.wSecond, 0);
                }
                else
                {
                    startTime = new SYSTEM_TIME(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, startTime.wHour, startTime.wMinute, startTime.wSecond, 0); 
                    endTime = new SYSTEM_TIME(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, endTime.wHour, endTime.wMinute, endTime.wSecond, 0);
                }

                int nSearchOverlappingEvntsCnt = 0;
                foreach (var lstSearch in m_lstSearchTime)
                {
                    nSearchOverlappingEvntsCnt += lstSearch.m_lstRecData.Count;
                }

                // The loading overlay is shown only outside SEC file mode. It covers the timeline
                // content panel on tab 0 and the list control on any other tab.
                if (!m_bSECFileMode)
                {
                    Point pt = Point.Empty;
                    Size size = Size.Empty;

                    if (m_nSelectTabIndex == 0)
                    {
                        size = new Size(this.m_ltTimeSearch.ContentPanel.Size.Width, this.m_ltTimeSearch.ContentPanel.Size.Height + 3);
                    }
                    else
                    {
                        size = new Size(ListSearchCtrl.Size.Width, ListSearchCtrl.Size.Height - 18);
                    }

                    pt = Point.Empty;
                    if (m_nSelectTabIndex == 0)
                    {
                        // Y is measured up from the form's bottom by the panel height and then
                        // moved down 5. For example, with Bottom 900 and a panel height of 300,
                        // the overlay top is at 605.
                        pt = new Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - this.m_ltTimeSearch.Size.Height + 5);
                    }
                    else
                    {
                        pt = new Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - this.ListSearchCtrl.Size.Height + 5);
                    }

                    ShowLoadingImage(LOADING_STYLE.STYLE_1, size, pt);
                }

                lock (m_lstSearchTime)
                {
                    if (m_lstSearchTime.Count > 0)
                    {
                        for (int i = 0; i < m_lstSearchTime.Count; i++)
                        {
                            SearchTime lstSearch = m_lstSearchTime[i];

                            for (int j = 0; j < lstSearch.m_lstRecData.Count; j++)
                            {
                                // Both bounds are inclusive and test only the record's start. With
                                // a window of 09:00 to 10:00, a record from 09:59 to 10:30 is
                                // kept, while one from 08:50 to 09:10 is dropped.
                                if (lstSearch.m_lstRecData[j].m_tStart.ToDateTime() >= startTime.ToDateTime() && lstSearch.m_lstRecData[j].m_tStart.ToDateTime() <= endTime.ToDateTime())
                                {
                                    DateTime rEvent = lstSearch.m_lstRecData[j].m_tStart.ToDateTime();
                                    DateTime nEvent = lstSearch.m_lstRecData[j].m_tEnd.ToDateTime();

                                    if (!m_bSECFileMode)
                                    {
                                        // In live mode, EVENT_ALL records are skipped and the
                                        // category filter decides the rest. In SEC file mode every
                                        // record in the window is inserted unfiltered.
                                        if (lstSearch.m_lstRecData[j].m_nRecType != RECORD_TYPE.EVENT_ALL && CheckCategorySearchFilter(lstSearch.m_lstRecData[j].m_nRecType, lstSearch.m_lstRecData[j].m_nIVEvtType))
                                        {
                                            // Smart-search rows show the IV event type in the type
                                            // column instead of the record type.
                                            if (lstSearch.m_lstRecData[j].m_nRecType == RECORD_TYPE.SMARTSEARCH_EVENT)
                                            {                                                
                                                // RowCount + 1 gives 1-based row numbers in
                                                // insertion order. The record itself is passed along
                                                // with the column values.
                                                ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, lstSearch.m_lstRecData[j].m_nIVEvtType, GetCameraName((lstSearch.m_lstRecData[j].m_CamUuid).ToString()), rEvent, nEvent }, lstSearch.m_lstRecData[j], false);
                                            }
                                            else
                                            {
                                                ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, lstSearch.m_lstRecData[j].m_nRecType, GetCameraName((lstSearch.m_lstRecData[j].m_CamUuid).ToString()), rEvent, nEvent }, lstSearch.m_lstRecData[j], false);
                                            }
                                        }
                                    }
                                    else
                                    {
                                        ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, lstSearch.m_lstRecData[j].m_nRecType, GetCameraName((lstSearch.m_lstRecData[j].m_CamUuid).ToString()), rEvent, nEvent }, lstSearch.m_lstRecData[j], false);
                                    }
                                }
                            }
                        }

                        // The list view is refreshed once after all inserts, and only when there
                        // were search entries. If m_lstSearchTime is empty, the list is left
                        // cleared with no refresh.
                        ListSearchCtrl.RefreshListView();
                    }                    
                }

                if (!m_bSECFileMode)
                {
                    // This hides the overlay shown above, again only outside SEC file mode.
                    HideLoadingImage();
                }               
            }
        }

        /// <summary>
        /// A SearchTime entry survives if at least one of its cameras is not in the removal list.
        /// For example, an entry with cameras {A, B} is kept when only A is removed but dropped
        /// when both are removed. An entry with no cameras is always dropped, because the inner
        /// loop never adds it.
        /// </summary>
        private void ReSetListSearchInfo(List<Guid> RemoveCameraUIDList, SYSTEM_TIME startTime, SYSTEM_TIME endTime)
        {
            if (ListSearchCtrl.InvokeRequired)
            {
                Action<List<Guid>, SYSTEM_TIME, SYSTEM_TIME> MethodInstance = new Action<List<Guid>, SYSTEM_TIME, SYSTEM_TIME>(ReSetListSearchInfo);
                Invoke(MethodInstance, new object[] { RemoveCameraUIDList, startTime, endTime });
            }
            else
            {
                bool bFlag = false;
                
                List<SearchTime> NewSearchList = new List<SearchTime>();

                lock (m_lstSearchTime)
                {
                    for (int i = 0; i < m_lstSearchTime.Count; i++)
                    {
                        SearchTime lstSearch = m_lstSearchTime[i];

                        foreach(Guid SearchUUID in lstSearch.m_lstCamUuid)
                        {
                            // The flag is reset for each camera, so a single camera not in the
                            // removal list is enough to keep the entry.
                            bFlag = false;
                            for (int k = 0; k < RemoveCameraUIDList.Count; k++)
                            {
                                if(SearchUUID == RemoveCameraUIDList[k])
                                {
                                    bFlag = true;
                                    break;
                                }
                            }

                            if(!bFlag)
                            {
                                NewSearchList.Add(lstSearch);
                                // The break stops the entry from being added once per surviving
                                // camera.
                                break;
                            }
                        }                   
                    }

                    // The old list is emptied and the field then points at the new list, all while
                    // the lock is held.
                    m_lstSearchTime.Clear();
                    m_lstSearchTime = NewSearchList;
                }

                // RemoveRow is called once per removed camera Guid, whether or not that camera's
                // SearchTime entry survived above.
                for (int j = 0; j < RemoveCameraUIDList.Count; j++)
                {
                    ListSearchCtrl.RemoveRow(RemoveCameraUIDList[j]);
                }
            }
        }

        /// <summary>
        /// m_curDate supplies the day that SetListSearchInfo uses outside SEC file mode. The date
        /// is forwarded to the advanced smart-search panel only when the mode is neither EVM search
        /// nor POS.
        /// </summary>
        public void SetCurDate(SYSTEM_TIME selectDate)
        {
            m_curDate = selectDate;

            if(m_nCurSearchMode != SEARCH_MODE.EvmSearch && m_nCurSearchMode != SEARCH_MODE.POS)
            {
                m_AdvSmartSearchPanel.SetCurDate(selectDate);
            }
        }

        /// <summary>
        /// A new 18-slot array is allocated on each call and filled in place by the advanced search
        /// panel.
        /// </summary>
        public bool[] GetCategoryFilter()
        {
            bool[] bArrFilter = new bool[18];
            m_CommonMenu.AdvancedSearchPanel.GetCategoryInfo(bArrFilter);

            return bArrFilter;
        }

        /// <summary>
        /// The first entry whose nUuid matches the event's Uuid is removed from the channel list
        /// for the current mode, and its timeline's screen-assign flag is cleared. If the main
        /// timeline shows that camera, it is also reset.
        /// </summary>
        private void RemoveChInfo(EventObj EvtObj)
        {
            // TimeSyncBtn decides whether the call must be marshalled onto the UI thread.
            if (TimeSyncBtn.InvokeRequired)
            {
                DeleEvtRemoveChInfo MethodInstance = new DeleEvtRemoveChInfo(RemoveChInfo);
                Invoke(MethodInstance, new object[] { EvtObj });
            }
            else
            {
                if (m_nCurSearchMode == SEARCH_MODE.EvmSearch || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    lock (m_ltChannelInfo)
                    {
                        for (int i = 0; i < m_ltChannelInfo.Count; i++)
                        {
                            if (m_ltChannelInfo[i].nUuid == EvtObj.m_Uuid)
                            {
                                TimeLineControl tmp = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltChannelInfo[i].nUuid);
                                if (tmp != null)
                                {
                                    tmp.SetScreenAssignFlag(false);
                                }

                                m_ltChannelInfo.RemoveAt(i);
                                // The loop stops right after RemoveAt, so removing an item during
                                // the index loop skips nothing, and at most one entry goes.
                                break;
                            }
                        }

                        // Once no EVM/POS channels remain, time-sync mode is ended and the toggle
                        // is cleared so the button matches the screen state.
                        if (m_ltChannelInfo.Count == 0)
                        {
                            if (TimeSyncBtn.ButtonToggled == true)
                            {
                                xScreen.EndTimeSyncMode();
                                TimeSyncBtn.ButtonToggled = false;
                            }
                        }                        
                    }
                }
                else
                {
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                        {
                            if (m_ltSmartChannelInfo[i].nUuid == EvtObj.m_Uuid)
                            {
                                TimeLineControl tmp = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltSmartChannelInfo[i].nUuid);
                                if (tmp != null)
                                {
                                    tmp.SetScreenAssignFlag(false);
                                }

                                m_ltSmartChannelInfo.RemoveAt(i);
                                break;
                            }
                        }
                    }
                }

                // If the removed channel was in the main timeline, that timeline is cleared and
                // the selection is reset to Guid.Empty when any timelines exist. The play controls
                // are then called with all three flags false, and the zoom buttons are refreshed.
                if (MainTimelineCtrl.GetCamId() == EvtObj.m_Uuid)
                {
                    MainTimelineCtrl.ClearAll();

                    if (m_ltTimeSearch != null && m_ltTimeSearch.GetContentTotalCnt() > 0)
                    {
                        m_ltTimeSearch.DoSelectTimeLineControl(Guid.Empty);
                    }

                    SetPlayControlBtn(false, false, false);
                    SetZoomBtn();
                }
            }
        }

        /// <summary>
        /// The request's first data item must be a MediaReq. An empty m_lstData throws, and any
        /// other type makes the cast throw InvalidCastException.
        /// </summary>
        private void RemoveChInfo(RequestObj ResObj)
        {
            if (TimeSyncBtn.InvokeRequired)
            {
                DeleResRemoveChInfo MethodInstance = new DeleResRemoveChInfo(RemoveChInfo);
                Invoke(MethodInstance, new object[] { ResObj });
            }
            else
            {
                MediaReq playReq = (MediaReq)ResObj.m_lstData[0];

                // This blocks the UI thread for 100 ms before the timeline and channel lists are
                // touched.
                Thread.Sleep(100);

                // The screen-assign flag is cleared for any stream type, even when the list
                // removal below is skipped.
                TimeLineControl tmp = m_ltTimeSearch.getTimeLineControlbyUuid(playReq.Uuid);
                if (tmp != null)
                {
                    tmp.SetScreenAssignFlag(false);
                }
                
                if (m_nCurSearchMode == SEARCH_MODE.EvmSearch || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    lock (m_ltChannelInfo)
                    {
                        for (int i = 0; i < m_ltChannelInfo.Count; i++)
                        {
                            // Requests for STREAM_TYPE.ALL remove nothing from the EVM/POS list.
                            if (playReq.m_nStreamType != STREAM_TYPE.ALL)
                            {
                                if (m_ltChannelInfo[i].nUuid == playReq.Uuid)
                                {
                                    m_ltChannelInfo.RemoveAt(i);
                                    break;
                                }
                            }
                        }

                        // In POS mode on an NVR, the current metadata is closed when the last
                        // channel leaves, before time sync is checked.
                        if (IsSelectedNVRPOS && m_nCurSearchMode == SEARCH_MODE.POS && m_ltChannelInfo.Count == 0)
                        {
                            RequestCloseCurrentMetadata();
                        }

                        if (m_ltChannelInfo.Count == 0)
                        {
                            if (TimeSyncBtn.ButtonToggled == true)
                            {
                                xScreen.EndTimeSyncMode();
                                TimeSyncBtn.ButtonToggled = false;
                            }
                        }
                    }
                }
                else
                {
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                        {
                            if (playReq.m_nStreamType != STREAM_TYPE.ALL)
                            {
                                // From the smart list, only a METADATA request for that Uuid
                                // removes an entry. All other stream types leave the entry in
                                // place.
                                if (m_ltSmartChannelInfo[i].nUuid == playReq.Uuid && playReq.m_nStreamType == STREAM_TYPE.METADATA)
                                {
                                    m_ltSmartChannelInfo.RemoveAt(i);
                                    break;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// This returns the text after the last backslash, so "dir\rec_Cam1.sec" gives
        /// "rec_Cam1.sec". A string without a backslash is returned whole.
        /// </summary>
        protected string GetPathName(string stringPath)
        {
            string[] strArray = stringPath.Split(new Char[] { '\\' });
            Int32 rLength = strArray.Length;

            return strArray[rLength - 1];
        }

        /// <summary>
        /// In SEC file mode the name is the text between the first '_' and the last '.' of the file
        /// name, so "rec_Cam1.sec" gives "Cam1". Without a '_' the name starts at index 0, and
        /// without a '.' Substring throws. Guid.Parse throws FormatException on a malformed strUID,
        /// and an unknown id gives an empty string.
        /// </summary>
        public string GetCameraName(string strUID)
        {
            string strName = string.Empty;

            if (m_bSECFileMode)
            {
                for (var i = 0; i < m_ltSECFileInfo.Count; i++)
                {
                    if (m_ltSECFileInfo[i].nUuid == Guid.Parse(strUID))
                    {
                        string strFolderPath = GetPathName(m_ltSECFileInfo[i].strFileName);
                        int nFrontIndex = strFolderPath.IndexOf('_');
                        int nRearIndex = strFolderPath.LastIndexOf('.');

                        strName = strFolderPath.Substring(nFrontIndex + 1, nRearIndex - nFrontIndex - 1);

                        break;
                    }
                }
            }
            else
            {
                var bu = m_DataCenter.GetChannel(Guid.Parse(strUID));
                if (bu != null)
                {
                    // The exact-type comparison means a channel of any class derived from Camera
                    // or Epos gets an empty name.
                    if (bu.GetType() == typeof(Camera))
                    {
                        // A value of 0 shows Name, 1 shows Name2, and anything else falls back to
                        // the raw id. Both names get the peer address in parentheses.
                        if (m_bViewCameraNameOfDevice == 0)
                        {
                            strName = (bu as Camera).Name + "(" + (bu as Camera).PeerAddress + ")";
                        }
                        else if (m_bViewCameraNameOfDevice == 1)
                        {
                            strName = (bu as Camera).Name2 + "(" + (bu as Camera).PeerAddress + ")";
                        }
                        else
                        {
                            strName = strUID;
                        }
                    }
                    else if (bu.GetType() == typeof(Epos))
                    {
                        if (m_bViewCameraNameOfDevice == 0)
                        {
                            strName = (bu as Epos).Name + "(" + (bu as Epos).PeerAddress + ")";
                        }
                        else if (m_bViewCameraNameOfDevice == 1)
                        {
                            strName = (bu as Epos).Name2 + "(" + (bu as Epos).PeerAddress + ")";
                        }
                        else
                        {
                            strName = strUID;
                        }
                    }
                }       
            }

            return strName;
        }

        /// <summary>
        /// This works like GetCameraName but adds no address suffix and handles only Camera, so an
        /// Epos channel returns an empty string here.
        /// </summary>
        public string GetCameraNameWithoutExt(string strUID)
        {
            string strName = string.Empty;

            if (m_bSECFileMode)
            {
                for (int i = 0; i < m_ltSECFileInfo.Count; i++)
                {
                    if (m_ltSECFileInfo[i].nUuid == Guid.Parse(strUID))
                    {
                        string strFolderPath = GetPathName(m_ltSECFileInfo[i].strFileName);
                        int nFrontIndex = strFolderPath.IndexOf('_');
                        int nRearIndex = strFolderPath.LastIndexOf('.');

                        strName = strFolderPath.Substring(nFrontIndex + 1, nRearIndex - nFrontIndex - 1);

                        break;
                    }
                }
            }
            else
            {
                var bu = m_DataCenter.GetChannel(Guid.Parse(strUID));
                if (bu != null && bu.GetType() == typeof(Camera))
                {
                    if (m_bViewCameraNameOfDevice == 0)
                    {
                        strName = (bu as Camera).Name;
                    }
                    else if (m_bViewCameraNameOfDevice == 1)
                    {
                        strName = (bu as Camera).Name2;
                    }
                    else
                    {
                        strName = strUID;
                    }
                }            
            }

            return strName;
        }

        /// <summary>
        /// This returns the name of the camera's parent recorder. The choice between Name and Name2
        /// comes from the system info flag m_bViewCamName2, not from m_bViewCameraNameOfDevice. It
        /// returns an empty string unless the channel is a Camera and its parent is a Recorder of
        /// type RECORDER.
        /// </summary>
        public string GetModelNamebyCamUID(string strUID)
        {
            string strName = "";

            var cam = m_DataCenter.GetChannel(Guid.Parse(strUID)) as Camera;
            if (cam != null && cam.GetType() == typeof(Camera))
            {
                var rec = m_DataCenter.GetChannel(cam.ParentUuid) as Recorder;
                if (rec != null && rec.ChannelType == REC_CHANNEL_TYPE.RECORDER)
                {
                    if (GetSystemInfo().m_bViewCamName2)
                    {
                        strName = rec.Name2;
                    }
                    else
                    {
                        strName = rec.Name;
                    }
                }
            }        

            return strName;
        }       

        /// <summary>
        /// This does nothing when there is no timeline control or it has no content. Otherwise it
        /// passes the current name display mode to every timeline.
        /// </summary>
        public void UpdateCameraName()
        {
            if (m_ltTimeSearch == null)
            {
                return;
            }

            if (m_ltTimeSearch.GetContentTotalCnt() == 0)
            {
                return;
            }

            m_ltTimeSearch.UpdateCameraName(m_bViewCameraNameOfDevice);
        }

        /// <summary>
        /// The lock flag is flipped before the request is sent, so each click alternates between
        /// REQ_LOCK_PASSWORD and REQ_LOCK_FREE.
        /// </summary>
        private void MenuLock_Event(object sender, EventArgs e)
        {
            if (m_IsUiLocked == false)
            {
                m_IsUiLocked = true;
                RequestObj requestLockUI = new RequestObj();
                requestLockUI.m_nCommand = REQ_TYPE.REQ_LOCK_PASSWORD;
                Request(ref requestLockUI);
            }
            else if (m_IsUiLocked == true)
            {
                m_IsUiLocked = false;
                RequestObj requestOpenUI = new RequestObj();
                requestOpenUI.m_nCommand = REQ_TYPE.REQ_LOCK_FREE;
                Request(ref requestOpenUI);
            }
        }        

        /// <summary>
        /// Logging out closes all playback, with both flags passed as true.
        /// </summary>
        private void LogOut()
        {
            ClosePlayAll(true, true);
        }
        
    }
}
