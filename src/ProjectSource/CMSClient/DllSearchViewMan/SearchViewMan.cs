/*
 * Turns a double click or drag on a search result into requests that play the chosen camera from
 * the result's time. The double-click handler reads a Record, Bookmark or POS entry from the
 * selected row and checks authority and sync-play capability. It then either seeks a tile that
 * already shows that camera, found through m_ltChannelInfo or m_ltSmartChannelInfo, or opens the
 * media in an empty tile of m_xScreen or m_SmartXScreen. POS results clear the screen, choose a
 * split layout from the camera count and open the linked cameras; for a known EPOS device they
 * also open the device with a metadata callback. Helpers classify recorders by type, and the
 * backup check closes IP-camera tiles once the user confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    /// <summary>
    /// Search view man form
    /// </summary>
    public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
    {
        /// <summary>
        /// Event on double click of search result
        /// </summary>
        void SearchCtrl_DoubleClick(object sender, EventArgs e)
        { 
            // POS results are handled in the else branch below; every other search mode goes
            // through this path, which builds one MediaReq for the selected camera.
            if (m_nCurSearchMode != SEARCH_MODE.POS)
            {
                // A null tag or the "Empty_Cells" placeholder marks a row with no result, so
                // nothing is opened.
                if (((CommonCustomControlLib.DataListViewEx)sender).SelectedTag == null || ((CommonCustomControlLib.DataListViewEx)sender).SelectedTag.Equals("Empty_Cells"))
                    return;

                // If the tag is neither a Record nor a Bookmark, these defaults, an empty camera
                // id and a default time, are carried into the steps below unchanged.
                Guid CamUuid = Guid.Empty;
                CommonLib.SYSTEM_TIME stTime = new CommonLib.SYSTEM_TIME();

                // The comparison is on the exact runtime type, so a subclass of Record or Bookmark
                // would not match either branch.
                if (((CommonCustomControlLib.DataListViewEx)sender).SelectedTag.GetType() == typeof(CommonLib.Control.SearchTime.Record))
                {
                    CommonLib.Control.SearchTime.Record record = (CommonLib.Control.SearchTime.Record)(((CommonCustomControlLib.DataListViewEx)sender).SelectedTag);
                    CamUuid = record.m_CamUuid;
                    stTime = record.m_tStart;
                }
                else if (((CommonCustomControlLib.DataListViewEx)sender).SelectedTag.GetType() == typeof(CommonLib.Control.Bookmark))
                {
                    CommonLib.Control.Bookmark bk = (CommonLib.Control.Bookmark)(((CommonCustomControlLib.DataListViewEx)sender).SelectedTag);

                    CamUuid = bk.Uuid;
                    stTime = bk.m_tStart;
                }

                // The authority lookup runs only outside SEC file mode; in file mode the media is
                // read from a local file, as set further down.
                if (!m_bSECFileMode)
                {
                    // An empty Guid from GetAuthoritedNode is taken as no permission for this
                    // camera: a warning is shown and the handler stops before any request is
                    // built.
                    if (this.m_CommonMenu.GetAuthoritedNode(CamUuid) == Guid.Empty)
                    {
                        ShowOneBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.MSG_ERROR, this, this, CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_AUTHORITY"));
                        return;
                    }
                }

                // A false result from CheckSyncPlayCap ends the handler here with nothing opened.
                if (!CheckSyncPlayCap(CamUuid))
                    return;

                List<CommonLib.Control.MediaReq> lstMedObj = new List<CommonLib.Control.MediaReq>();
                CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();
                MedObj.Uuid = CamUuid;

                // The track ID comes from the first search-time entry whose first camera matches.
                // m_lstCamUuid[0] is indexed directly, so each entry needs at least one camera.
                // With no match the request keeps its default track ID.
                CommonLib.Control.SearchTime searchTime = this.m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == MedObj.Uuid);
                if (searchTime != null)
                {
                    MedObj.m_nTrackID = searchTime.m_nTrackID;
                }
                // In SEC file mode the camera's file name and lock flag are taken from its
                // m_ltSECFileInfo entry and the stream type is RECORDED; other modes use a
                // received stream.
                if (m_bSECFileMode)
                {
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECORDED;
                    SECFileInfo fileInfo = m_ltSECFileInfo.Find(s => s.nUuid == MedObj.Uuid);

                    MedObj.m_strFileName = fileInfo.strFileName;
                    MedObj.m_bEncrypted = fileInfo.bPasswordLocked;
                    
                    // For a password-locked file the password is written straight into the request
                    // by ref. A false return from the prompt abandons the open.
                    if (MedObj.m_bEncrypted)
                    {
                        if (!GetSECPasswordFromUser(ref MedObj.m_strPassword))
                        {
                            return;
                        }
                    }
                }
                else
                {
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                }

                // A single time entry holding only a start time is the point playback seeks to.
                MedObj.ParentUuid = Guid.Empty;
                CommonLib.Control.MediaReq.TimeInfo timeInfo = new CommonLib.Control.MediaReq.TimeInfo();
                timeInfo.m_tStart = stTime;

                MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { timeInfo };

                // In SMART mode the media opens paused at the start time instead of playing.
                if (m_nCurSearchMode == SEARCH_MODE.SMART)
                    MedObj.m_bPause = true;

                lstMedObj.Add(MedObj);

                // bCheckGrid becomes true only when the camera has a channel entry and its tile
                // still exists. The existing media ID is then reused and that media is seeked
                // instead of opening a new tile.
                bool bCheckGrid = false;
                
                // Prelude mode works on m_xScreen and m_ltChannelInfo; every other non-POS mode
                // works on the smart screen and m_ltSmartChannelInfo.
                if (m_nCurSearchMode == SEARCH_MODE.PRELUDE)
                {
                    if (m_ltChannelInfo != null)
                    {
                        // The list is locked while it is searched and possibly pruned, as in the
                        // other places in this class that lock it.
                        lock (m_ltChannelInfo)
                        {
                            for (int i = 0; i < m_ltChannelInfo.Count; i++)
                            {
                                if (m_ltChannelInfo[i].nUuid == MedObj.Uuid)
                                {
                                    if (m_xScreen.FindTile(MedObj.Uuid) != null)
                                    {
                                        MedObj.m_nMediaID = m_ltChannelInfo[i].nMediaID;
                                        bCheckGrid = true;
                                    }
                                    else//이미 tile이 Close되어있는경우
                                    {
                                        // A channel entry whose tile has already closed is stale,
                                        // so it is removed and the camera later opens in an empty
                                        // tile. The break that follows stops the loop before it
                                        // reads the shifted index.
                                        m_ltChannelInfo.RemoveAt(i);
                                    }
                                    break;
                                }
                            }
                        }
                    }  
                }
                else if (m_ltSmartChannelInfo != null)
                {
                    // Same search and pruning as in prelude mode, done on the smart channel list
                    // and the smart screen.
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                        {
                            if (m_ltSmartChannelInfo[i].nUuid == MedObj.Uuid)
                            {
                                if (m_SmartXScreen.FindTile(MedObj.Uuid) != null)
                                {
                                    MedObj.m_nMediaID = m_ltSmartChannelInfo[i].nMediaID;
                                    bCheckGrid = true;
                                }
                                else//이미 tile이 Close되어있는경우
                                {
                                    m_ltSmartChannelInfo.RemoveAt(i);
                                }
                                break;
                            }
                        }
                    }
                }

                // nResult is assigned only on the prelude open-from-empty-tile path. It is
                // reported as the response code in SEC file mode further down.
                int nResult = 0;
                
                if (m_nCurSearchMode == SEARCH_MODE.PRELUDE)
                {
                    // Without a matching open tile, the request list goes to
                    // MediaOpen_FromEmptyTile by ref, and its result code is kept.
                    if (!bCheckGrid)
                        nResult = m_xScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                    else
                    {
                        // With time sync toggled on outside file mode, the time-sync mode is
                        // started at the result's start time instead of controlling only this
                        // media ID.
                        if (!m_bSECFileMode && TimeSyncBtn.ButtonToggled)
                        {
                            xScreen.BeginTimeSyncMode(CommonLib.MEDIA_CONTROL.PLAY, lstMedObj[0].m_lstTime[0].m_tStart, 1, true);
                        }
                        else
                        {
                            // Seeks the already open media to the start time at speed 1 with the
                            // found track ID.
                            m_xScreen.MediaControl(lstMedObj[0].m_nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 1, lstMedObj[0].m_lstTime[0].m_tStart, MedObj.m_nTrackID, null, false, true);
                        }
                    }
                }
                else if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    // In masking mode a new open also primes the masking backup panel with the
                    // camera's recorded time range from its timeline control. If no timeline
                    // control exists for the camera, nothing is opened.
                    if (bCheckGrid == false)
                    {
                        TimeLineControl tlc = m_ltTimeSearch.getTimeLineControlbyUuid(MedObj.Uuid);
                        if (tlc != null)
                        {
                            // Both times start at Now only as initial values; they are passed by
                            // ref to GetRecTimeRange, which supplies the recorded range.
                            CommonLib.SYSTEM_TIME start = CommonLib.SYSTEM_TIME.Now;
                            CommonLib.SYSTEM_TIME end = CommonLib.SYSTEM_TIME.Now;
                            tlc.GetRecTimeRange(ref start, ref end);
                            // The panel's camera id is set only when the timeline control reports
                            // the same id, while the time range is set in either case.
                            if (tlc.GetUuid() == MedObj.Uuid)
                            {
                                m_MaskingBackupPanel.SetUid(MedObj.Uuid);
                            }
                            m_MaskingBackupPanel.SetRecTimeRange(start, end);
                            // The media opens in an empty tile of the smart screen; unlike the
                            // prelude path, its result code is not kept.
                            m_SmartXScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                        }
                    }
                    else
                    {
                        //다른 tile에 이미 재생하고 있는 cam인 경우 현재 위치로 setting
                        m_SmartXScreen.MediaControl(lstMedObj[0].m_nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 1, lstMedObj[0].m_lstTime[0].m_tStart, MedObj.m_nTrackID, null, false, true);
                    }
                }
                else
                {
                    // The other smart modes work the same way with the advanced smart-search
                    // panel, which also receives the camera's capability.
                    if (bCheckGrid == false)
                    {
                        TimeLineControl tlc = m_ltTimeSearch.getTimeLineControlbyUuid(MedObj.Uuid);
                        if (tlc != null)
                        {
                            // GetChannel may return a non-camera channel or null, which the
                            // as-cast turns into null. The panel then gets only the time range,
                            // without a camera selection.
                            CommonLib.Channels.Camera camera = m_DataCenter.GetChannel(MedObj.Uuid) as CommonLib.Channels.Camera;
                            CommonLib.SYSTEM_TIME start = CommonLib.SYSTEM_TIME.Now;
                            CommonLib.SYSTEM_TIME end = CommonLib.SYSTEM_TIME.Now;
                            tlc.GetRecTimeRange(ref start, ref end);
                            if (camera != null && tlc.GetUuid() == camera.Uuid)
                            {
                                m_AdvSmartSearchPanel.SelectCamera(camera.Capability);
                                m_AdvSmartSearchPanel.SetUid(camera.Uuid);
                            }
                            m_AdvSmartSearchPanel.SetRecTimeRange(start, end);
                            m_SmartXScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                        }
                    }
                    else
                    {
                        //다른 tile에 이미 재생하고 있는 cam인 경우 현재 위치로 setting
                        m_SmartXScreen.MediaControl(lstMedObj[0].m_nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 1, lstMedObj[0].m_lstTime[0].m_tStart, MedObj.m_nTrackID, null, false, true);
                    }
                }

                // In SEC file mode the outcome is fed back through OnResponse as a KIND_MALL
                // request carrying the opened MediaReq, its screen ID and nResult cast to a
                // response code.
                if (m_bSECFileMode)
                {
                    CommonLib.RequestObj req = new CommonLib.RequestObj(CommonLib.REQ_TYPE.KIND_MALL);
                    req.m_lstData.Add(MedObj);
                    req.m_nScreenID = lstMedObj[0].m_nScreenID;
                    req.m_nResCode = (CommonLib.RES_CODE)nResult;
                    OnResponse(req);
                }     
            }
            else if (m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // item click event가 발생하지 않도록
                this.m_ListOneClickTimer.Stop();
                
                // Same guard as above: a row with no result or the "Empty_Cells" placeholder opens
                // nothing.
                if (((CommonCustomControlLib.DataListViewEx)sender).SelectedTag == null || ((CommonCustomControlLib.DataListViewEx)sender).SelectedTag.Equals("Empty_Cells"))
                    return;

                // NVR POS results are opened through OpenLinkedChannels, and DVR POS results
                // inline below; the two flags are tested independently of each other.
                if (IsSelectedNVRPOS)
                {
                    OpenLinkedChannels(ListSearchCtrl.SelectedTag as CommonLib.Control.PosSearchResult.PosInfo);
                }

                if (IsSelectedDVRPOS)
                {
                    // The direct cast throws for a tag of another type; a null tag returns here
                    // instead.
                    CommonLib.Control.PosSearchResult.PosInfo posInfo = (CommonLib.Control.PosSearchResult.PosInfo)ListSearchCtrl.SelectedTag;
                    if (posInfo == null) return;

                    // The current channel assignments and all open media are cleared first, so the
                    // result's cameras fill the screen from an empty layout.
                    ClearAssignChList();
                    CloseAllMedia(false);

                    // The layout grows with the camera count, e.g. 1 gives ONE, 3 gives FOUR, 7
                    // gives NINE, 10 gives SIXTEEN and 17 or more gives THIRTYTWO. Zero cameras
                    // leave the screen empty and skip the loading image.
                    int nRecordedNum = posInfo.m_lstCamUuid.Count;
                    if (nRecordedNum == 0)
                        return;
                    else if (nRecordedNum == 1)
                        ChangeScreenMode(CommonLib.LAYOUT_PATTERN.ONE);
                    else if (nRecordedNum <= 4)
                        ChangeScreenMode(CommonLib.LAYOUT_PATTERN.FOUR);
                    else if (nRecordedNum <= 9)
                        ChangeScreenMode(CommonLib.LAYOUT_PATTERN.NINE);
                    else if (nRecordedNum <= 16)
                        ChangeScreenMode(CommonLib.LAYOUT_PATTERN.SIXTEEN);
                    else
                        ChangeScreenMode(CommonLib.LAYOUT_PATTERN.THIRTYTWO);

                    // Each camera gets its own single-item request at the POS event time and is
                    // opened in the next empty tile of the prelude screen.
                    foreach (Guid cameraUid in posInfo.m_lstCamUuid)
                    {
                        List<CommonLib.Control.MediaReq> lstMedObj = new List<CommonLib.Control.MediaReq>();
                        CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();
                        MedObj.Uuid = cameraUid;
                        MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                        MedObj.ParentUuid = Guid.Empty;

                        CommonLib.Control.MediaReq.TimeInfo tinfo = new CommonLib.Control.MediaReq.TimeInfo();
                        tinfo.m_tStart = posInfo.m_tEventTime;
                        MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { tinfo };
                        CommonLib.Control.SearchTime searchInfo = this.m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == MedObj.Uuid);
                        if (searchInfo != null)
                        {
                            MedObj.m_nTrackID = searchInfo.m_nTrackID;
                        }
                        lstMedObj.Add(MedObj);

                        m_xScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                    } 
                }

                // The flag marks that a POS double click took place, and a POS-style loading image
                // is shown sized and positioned against the result list.
                m_bIsPOSDoubleClick = true;
                ShowLoadingImage(CommonLib.LOADING_STYLE.POS, new Size(this.ListSearchCtrl.Size.Width, this.ListSearchCtrl.Size.Height - 18), new Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - this.ListSearchCtrl.Size.Height + 5), 3);

            }
        }

        /// <summary>
        /// Opens the cameras of an NVR POS result after clearing the screen. Without a known EPOS
        /// device it opens every listed camera; with one it opens at most 16 cameras plus the
        /// device itself, whose metadata arrives through OnPosMetadata. A null posInfo does
        /// nothing.
        /// </summary>
        private void OpenLinkedChannels(CommonLib.Control.PosSearchResult.PosInfo posInfo)
        {
            if (posInfo == null)
            {
                return;
            }

            ClearAssignChList();
            CloseAllMedia(false);

            Guid eposDeviceUid = posInfo.m_nEposUuid;
            // The as-cast yields null when the id is unknown or not an EPOS channel, and that null
            // selects the cameras-only path below.
            CommonLib.Channels.Epos eposdevice = m_DataCenter.GetChannel(eposDeviceUid) as CommonLib.Channels.Epos;

            int nRecordedNum = posInfo.m_lstCamUuid.Count;
            // Unlike the DVR path, a result with no cameras still opens when the EPOS device is
            // known, using a sixteen-tile layout filled from the device's own camera list.
            if (nRecordedNum == 0 && eposdevice == null)
                return;
            else if (nRecordedNum == 0)
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.SIXTEEN);
            else if (nRecordedNum == 1)
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.ONE);
            else if (nRecordedNum <= 4)
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.FOUR);
            else if (nRecordedNum <= 9)
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.NINE);
            else if (nRecordedNum <= 16)
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.SIXTEEN);
            else
                ChangeScreenMode(CommonLib.LAYOUT_PATTERN.THIRTYTWO);

            // receiptList is emptied before any media for the new result is opened.
            receiptList.Clear();

            if (eposdevice == null)
            {
                // An empty currentEposDeviceUid records that no EPOS device belongs to the shown
                // result.
                currentEposDeviceUid = Guid.Empty;

                foreach (Guid cameraUid in posInfo.m_lstCamUuid)
                {
                    List<CommonLib.Control.MediaReq> lstMedObj = new List<CommonLib.Control.MediaReq>();
                    CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();
                    MedObj.Uuid = cameraUid;
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                    MedObj.ParentUuid = Guid.Empty;

                    CommonLib.Control.MediaReq.TimeInfo tinfo = new CommonLib.Control.MediaReq.TimeInfo();
                    // This path seeks to the result's play time, whereas the DVR path in the
                    // double-click handler uses the event time.
                    tinfo.m_tStart = posInfo.m_tPlayTime;
                    MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { tinfo };
                    CommonLib.Control.SearchTime searchInfo = this.m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == MedObj.Uuid);
                    if (searchInfo != null)
                    {
                        MedObj.m_nTrackID = searchInfo.m_nTrackID;
                    }
                    lstMedObj.Add(MedObj);

                    m_xScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                }
            }
            else
            {
                currentEposDeviceUid = eposDeviceUid;

                // At most 16 cameras are taken: the counter is decremented after each add and the
                // loop stops at zero, so 20 cameras yield the first 16 and 5 cameras yield all 5.
                int limitChannels = 16;
                List<Guid> actualEposChannels = new List<Guid>();

                // With no cameras on the result, the EPOS device's own camera list is used, locked
                // while it is copied.
                if (nRecordedNum == 0)
                {
                    lock (eposdevice.m_lstCameraGuid)
                    {
                        foreach (Guid cameraUid in eposdevice.m_lstCameraGuid)
                        {
                            actualEposChannels.Add(cameraUid);

                            if (--limitChannels == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // The result's camera list is copied under its own lock with the same
                    // 16-camera limit.
                    lock (posInfo.m_lstCamUuid)
                    {
                        foreach (Guid cameraUid in posInfo.m_lstCamUuid)
                        {
                            actualEposChannels.Add(cameraUid);

                            if (--limitChannels == 0)
                            {
                                break;
                            }
                        }
                    }
                }


                foreach (Guid cameraUid in actualEposChannels)
                {
                    List<CommonLib.Control.MediaReq> lstMedObj = new List<CommonLib.Control.MediaReq>();
                    CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                    MedObj.Uuid = cameraUid;
                    MedObj.ParentUuid = Guid.Empty;

                    CommonLib.Control.MediaReq.TimeInfo tinfo = new CommonLib.Control.MediaReq.TimeInfo();
                    tinfo.m_tStart = posInfo.m_tPlayTime;
                    MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { tinfo };

                    // Here the track ID comes from the calendar's overlap combo selection, not
                    // from the per-camera search-time entries. It is applied only when track IDs
                    // exist and an item is selected, and the stored value goes through
                    // Convert.ToInt32.
                    if (m_lstTrackID.Count != 0 && m_calendar.combo_Overlap.SelectedIndex >= 0)
                    {
                        MedObj.m_nTrackID = Convert.ToInt32(m_lstTrackID[m_calendar.combo_Overlap.SelectedIndex]);
                    }
                    lstMedObj.Add(MedObj);

                    m_xScreen.MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
                }


                //set OnMedia
                currentEposDeviceUid = eposDeviceUid;

                // A separate request opens the EPOS device itself at the same play time. It goes
                // out through Request with OPEN_MEDIA_WITH_UUID instead of a screen tile, and
                // OnPosMetadata is its D_OnMedia callback.
                CommonLib.Control.MediaReq MedObj2 = new CommonLib.Control.MediaReq();
                MedObj2.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                MedObj2.Uuid = eposDeviceUid;
                MedObj2.ParentUuid = Guid.Empty;
                MedObj2.D_OnMedia = OnPosMetadata;

                CommonLib.Control.MediaReq.TimeInfo tinfo2 = new CommonLib.Control.MediaReq.TimeInfo();
                tinfo2.m_tStart = posInfo.m_tPlayTime;
                MedObj2.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { tinfo2 };

                CommonLib.RequestObj req = new CommonLib.RequestObj(CommonLib.REQ_TYPE.OPEN_MEDIA_WITH_UUID);
                req.m_lstData = new List<CommonLib.BaseObj> { MedObj2 };

                Request(ref req);
            }
        }
        
        /// <summary>
        /// 검색 화면 비율을 설정
        /// </summary>
        private void ChangeScreenMode(CommonLib.LAYOUT_PATTERN pattern)
        {
            // The ratio setting form is a control, so a call from another thread is marshalled
            // through Invoke and re-enters this method on the UI thread. The direct call below
            // only runs there.
            if (this.SearchMenu.RatioSettingForm.InvokeRequired)
            {
                DeleChangeScreenMode de = new DeleChangeScreenMode(ChangeScreenMode);
                this.Invoke(de, new object[] { pattern });
                return;
            }

            this.SearchMenu.RatioSettingForm.SettingScreenMode(CommonLib.SCREEN_MODE.SPLIT, pattern);
        }

        /// <summary>
        /// The sender is the dragged DataGridViewRow, not the list control. A drag starts only in
        /// prelude mode, or in POS mode with an NVR POS selection.
        /// </summary>
        private void ListSearchCtrl_ItemDrag(object sender, EventArgs e)
        {
            if (m_nCurSearchMode == SEARCH_MODE.PRELUDE)
            {
                DataGridViewRow row = (DataGridViewRow)sender;

                if (row.Tag == null || row.Tag.Equals("Empty_Cells"))
                    return;

                // The row tag is cast directly to Record here, so in prelude mode any tag other
                // than the placeholder has to be a Record.
                if (!CheckSyncPlayCap(((CommonLib.Control.SearchTime.Record)row.Tag).m_CamUuid))
                    return;

                // The request goes to the CLIENT manager and is the drag payload with one
                // MediaReq; its command is set to KIND_MALL just before the drag starts.
                CommonLib.RequestObj req = new CommonLib.RequestObj();
                req.m_DestMan = CommonLib.MAN_TYPE.CLIENT;

                CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();
                MedObj.Uuid = ((CommonLib.Control.SearchTime.Record)row.Tag).m_CamUuid;

                CommonLib.Control.SearchTime searchInfo = this.m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == MedObj.Uuid);
                if (searchInfo != null)
                {
                    MedObj.m_nTrackID = searchInfo.m_nTrackID;
                }

                if (m_bSECFileMode)
                {
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECORDED;
                    // The file name comes from the first file entry with the same camera id; if
                    // none matches, the name stays unset.
                    if (m_ltSECFileInfo.Count > 0)
                    {
                        for (int i = 0; i < m_ltSECFileInfo.Count; i++)
                        {
                            if (MedObj.Uuid == m_ltSECFileInfo[i].nUuid)
                            {
                                MedObj.m_strFileName = m_ltSECFileInfo[i].strFileName;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    MedObj.m_nStreamType = CommonLib.STREAM_TYPE.RECV_STREAM;
                }
                MedObj.ParentUuid = Guid.Empty;

                CommonLib.SYSTEM_TIME stTime = ((CommonLib.Control.SearchTime.Record)row.Tag).m_tStart;

                CommonLib.Control.MediaReq.TimeInfo timeInfo = new CommonLib.Control.MediaReq.TimeInfo();
                timeInfo.m_tStart = stTime;

                MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo> { timeInfo };
                req.m_lstData.Add(MedObj);

                req.m_nCommand = CommonLib.REQ_TYPE.KIND_MALL;
                LogLib.LogManager.OutputDebugString(7, this, string.Format("=========================== DoDragDrop : {0} UID ============================", row.Tag.ToString()));

                // DoDragDrop blocks until the drag ends; the returned effect is None when no
                // target accepted the drop.
                DragDropEffects dde = this.DoDragDrop(req, DragDropEffects.Copy);

                // Without a current tile status, nothing further is done after the drop.
                if (m_curTileStatus == null)
                    return;

                // After an accepted drop, the selected tile is played from the record's start time
                // at speed 1 with the found track ID.
                if (dde != DragDropEffects.None)
                {
                    if (m_nCurSearchMode == SEARCH_MODE.PRELUDE)
                    {
                        // With time sync on outside file mode, the time-sync mode is started at
                        // the record's start time instead of controlling only the selected tile.
                        if (!m_bSECFileMode && TimeSyncBtn.ButtonToggled)
                        {
                            xScreen.BeginTimeSyncMode(CommonLib.MEDIA_CONTROL.PLAY, MedObj.m_lstTime[0].m_tStart, 1, true);
                        }
                        else
                        {                        
                            m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.PLAY,
                                                                1,
                                                                MedObj.m_lstTime[0].m_tStart, MedObj.m_nTrackID);
                        }
                    }
                    else
                    {
                        m_SmartXScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.PLAY,
                                                                1,
                                                                MedObj.m_lstTime[0].m_tStart, MedObj.m_nTrackID);
                    }

                    // In SEC file mode each item in the request is reported through OnResponse
                    // with screen ID 1, and the first item is removed after each call until the
                    // list is empty. With one item, OnResponse runs once.
                    if (m_bSECFileMode)
                    {
                        req.m_nScreenID = 1;
                        while (req.m_lstData.Count > 0)
                        {
                            OnResponse(req);
                            req.m_lstData.RemoveAt(0);
                        }
                    } 
                }
            }
            else if (IsSelectedNVRPOS && m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // The soft as-cast here returns quietly for a sender that is not a row, unlike the
                // hard cast in the prelude branch.
                DataGridViewRow row = sender as DataGridViewRow;
                if (row == null)
                    return;

                if (row.Tag == null || row.Tag.Equals("Empty_Cells"))
                    return;

                CommonLib.Control.PosSearchResult.PosInfo posInfo = row.Tag as CommonLib.Control.PosSearchResult.PosInfo;
                if (posInfo == null)
                    return;

                // An NVR POS row drags the PosInfo itself, so the drop target receives the POS
                // result rather than a media request.
                this.DoDragDrop(posInfo, DragDropEffects.Copy);
            }
        }

        /// <summary>
        /// DVR 여부 판별
        /// </summary>
        private bool IsDVR(Guid nDeviceUID)
        {
            // Returns true only for a channel whose type is MEDIA_SOURCE_RESVRVER and whose
            // RecorderType is DVR. A null m_ObjCenter, an unknown id or any other type gives
            // false.
            if (m_ObjCenter == null)
                return false;

            bool bRet = false;
            CommonLib.BaseUnit uObj = m_DataCenter.GetChannel(nDeviceUID);
            // The explicit cast to Recorder depends on channels of this type being Recorder
            // objects.
            if (uObj != null && uObj.ChannelType == CommonLib.MEDIA_SOURCE_TYPE.MEDIA_SOURCE_RESVRVER)
            {
                bRet = (((CommonLib.Channels.Recorder)uObj).RecorderType == CommonLib.Channels.RECORDER_TYPE.DVR);
            }
            if (bRet == false)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns true only for a Recorder channel of type MEDIA_SOURCE_RESVRVER whose
        /// RecorderType is IPCAM. The as-cast gives null for non-Recorder channels, so they give
        /// false.
        /// </summary>
        public bool IsIPCam(Guid nDeviceUuid)
        {
            if (m_ObjCenter == null) return false;

            bool bRet = false;
            CommonLib.Channels.Recorder recorder = m_DataCenter.GetChannel(nDeviceUuid) as CommonLib.Channels.Recorder;
            if (recorder != null && recorder.ChannelType == CommonLib.MEDIA_SOURCE_TYPE.MEDIA_SOURCE_RESVRVER)
            {
                bRet = (recorder.RecorderType == CommonLib.Channels.RECORDER_TYPE.IPCAM);
            }

            return bRet;
        }

        /// <summary>
        /// Gets open tiles ready for a backup by closing the ones whose parent device is an IP
        /// camera. It returns false only when such tiles exist and the user declines the prompt,
        /// and true when there are none or they were closed.
        /// </summary>
        public bool CheckPlayingIPCamChannelForBackup()
        {
            bool bIpDevice = false;
            List<Guid> lstUuid = new List<Guid>();

            // POS mode shares the prelude screen and its channel list; every other mode is checked
            // against the smart screen.
            if( m_nCurSearchMode == SEARCH_MODE.PRELUDE || m_nCurSearchMode == SEARCH_MODE.POS)
            {

                // The channel list is copied under the lock, so the IsIPCam lookups below run
                // without holding it.
                List<ASSIGN_CH_INFO> ALLChannelList = new List<ASSIGN_CH_INFO>();
                lock (m_ltChannelInfo)
                {
                    for (int i = 0; i < m_ltChannelInfo.Count; i++)
                        ALLChannelList.Add(m_ltChannelInfo[i]);
                }

                for (int i = 0; i < ALLChannelList.Count; i++)
                {
                    ASSIGN_CH_INFO OneChannel = ALLChannelList[i];
                    // The parent device is checked, so a channel counts when the recorder it
                    // belongs to is an IP camera.
                    bIpDevice = IsIPCam(OneChannel.nParentUuid);
                    if (bIpDevice == true)
                    {
                        lstUuid.Add(OneChannel.nUuid);
                    }
                }
                if (lstUuid.Count > 0)
                {
                    Screen scr = Screen.FromControl(this);
                    CommonMessageForms.TwoBtnForm frmDeleteMsg = new CommonMessageForms.TwoBtnForm(m_Strings.strWARNING, CommonMessageForms.MSG_IMAGE_TYPE.MSG_ERROR, CommonMessageForms.MSG_FORM_TYPE.Client, scr, this);
                    frmDeleteMsg.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_TILE_DELETE") + "\n" + CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_CONTINUE");
                    DialogResult dlgResult = frmDeleteMsg.ShowDialog();

                    // On OK the media of every matched channel is closed and the list is rebuilt
                    // under one lock from the channels that were not closed.
                    if (dlgResult == DialogResult.OK)
                    {
                        List<ASSIGN_CH_INFO> CloseAfters = new List<ASSIGN_CH_INFO>();

                        bool isFound = false;
                        
                        lock (m_ltChannelInfo)
                        {
                            for (int i = 0; i < m_ltChannelInfo.Count; i++)
                            {
                                ASSIGN_CH_INFO OneChannel = m_ltChannelInfo[i];
                                isFound = false;

                                for (int j = 0; j < lstUuid.Count; j++)
                                {
                                    if (OneChannel.nUuid == lstUuid[j])
                                    {
                                        // Closing goes by camera id through the prelude screen,
                                        // and the closed channel is left out of the rebuilt list.
                                        m_xScreen.MediaClose_WithCamUID(OneChannel.nUuid);
                                        isFound = true;
                                        break;
                                    }
                                }
                                if (!isFound)
                                {
                                    CloseAfters.Add(OneChannel);
                                }
                            }
                            // Clearing and re-adding keeps the remaining entries in their original
                            // order.
                            m_ltChannelInfo.Clear();
                            for (int i = 0; i < CloseAfters.Count; i++)
                            {
                                m_ltChannelInfo.Add(CloseAfters[i]);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            else
            {
                // The smart modes run the same check and prompt on m_ltSmartChannelInfo, closing
                // tiles through m_SmartXScreen.
                for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                {
                    ASSIGN_CH_INFO OneChannel = m_ltSmartChannelInfo[i];
                    bIpDevice = IsIPCam(OneChannel.nParentUuid);
                    if (bIpDevice == true)
                    {
                        lstUuid.Add(OneChannel.nUuid);
                    }
                }
                if (lstUuid.Count > 0)
                {
                    Screen scr = Screen.FromControl(this);
                    CommonMessageForms.TwoBtnForm frmDeleteMsg = new CommonMessageForms.TwoBtnForm(m_Strings.strWARNING, CommonMessageForms.MSG_IMAGE_TYPE.MSG_ERROR, CommonMessageForms.MSG_FORM_TYPE.Client, scr, this);
                    frmDeleteMsg.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_TILE_DELETE") + "\n" + CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_CONTINUE");
                    DialogResult dlgResult = frmDeleteMsg.ShowDialog();

                    if (dlgResult == DialogResult.OK)
                    {
                        List<ASSIGN_CH_INFO> CloseAfters = new List<ASSIGN_CH_INFO>();

                        bool isFound = false;
                        
                        lock (m_ltSmartChannelInfo)
                        {
                            for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                            {
                                ASSIGN_CH_INFO OneChannel = m_ltSmartChannelInfo[i];
                                isFound = false;

                                for (int j = 0; j < lstUuid.Count; j++)
                                {
                                    if (OneChannel.nUuid == lstUuid[j])
                                    {
                                        m_SmartXScreen.MediaClose_WithCamUID(OneChannel.nUuid);
                                        isFound = true;
                                        break;
                                    }
                                }
                                if (!isFound)
                                {
                                    CloseAfters.Add(OneChannel);
                                }
                            }
                            m_ltSmartChannelInfo.Clear();
                            for (int i = 0; i < CloseAfters.Count; i++)
                            {
                                m_ltSmartChannelInfo.Add(CloseAfters[i]);
                            }
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            // Reached when no IP-camera channel was open or the user agreed to close them.
            return true;
        }
    }
}
