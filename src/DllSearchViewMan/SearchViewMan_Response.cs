/*
 * Handles the responses that come back for the search view. OnResponse picks a handler by command.
 * Many cases pass the response on to m_CommonMenu, using Invoke when called off the UI thread.
 * Other cases route it to the object center, the menus, the calendar, the two screens or the
 * smart, masking, motion and POS panels, depending on m_nCurSearchMode. Bookmark results edit the
 * bookmark lists held by each TimeLineControl in m_ltTimeSearch. RefreshBookmarkList then rebuilds
 * BookmarkSearchCtrl from all of them, so the timelines hold the bookmark data and the search list
 * is only a copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.Runtime.InteropServices;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;
using CommonCustomControlLib;
using CommonMessageForms;
using CommonModuleLib;
using XScreenCtrl;
using XTile;
using CommonMenuControlLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        #region Response
        /// <summary>
        /// Returns 0 on every path, including the early exits, so the caller cannot tell from the
        /// result whether the response was used.
        /// </summary>
        public override int OnResponse(RequestObj ResObj)
        {
            // Responses that arrive while the form is being disposed are dropped, because every
            // handler below touches child controls.
            if (this.Disposing || this.IsDisposed)
                return 0;

            switch (ResObj.m_nCommand)
            {
                ///////////////////////////////////////// 공통 /////////////////////////////////////////
                case REQ_TYPE.RES_APPLICATION_PERMISION:
                    // Once the service status is CLOSING, permission results are ignored and no
                    // menu is updated during shutdown.
                    if (m_nStatus == SERVICE_STATUS.CLOSING)
                        break;

                    m_ObjCenter.OnResponse(ResObj);
                    SearchUpperMenu.OnResponse(ResObj);
                    // When the caller is not on the thread that owns m_CommonMenu, Invoke marshals
                    // the call and blocks until the UI thread has run it; otherwise the call is
                    // direct. del_CommonMenuResponse is one shared field, overwritten each time
                    // this pattern runs.
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);

                    // Only a User whose Name equals the ID text shown in the upper menu updates
                    // the permissions. The exact GetType comparison skips types derived from User,
                    // and all other users in the list are ignored.
                    foreach (BaseObj obj in ResObj.m_lstData)
                    {
                        if (obj.GetType() == typeof(CommonLib.Channels.User))
                        {
                            CommonLib.Channels.User user = (CommonLib.Channels.User)obj;
                            if (user.Name == SearchUpperMenu.Login_ID.Text)
                                CheckUserPermission(user.m_nPermission);
                        }
                    }
                    break;
                case REQ_TYPE.RES_LOG_IN:
                    // After login, the button shows the log-out label and the ID label becomes
                    // visible; RES_LOG_OUT reverses both before LogOut runs.
                    SearchUpperMenu.LogOut.Text = "로그아웃";
                    SearchUpperMenu.Login_ID.Visible = true;
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);
                    break;
                case REQ_TYPE.RES_LOG_OUT:
                    SearchUpperMenu.Login_ID.Visible = false;
                    SearchUpperMenu.LogOut.Text = "로그인";
                    LogOut();
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);
                    break;
                case REQ_TYPE.RES_GET_OBJECT:
                    // Event colors are applied from the event table before Res_GetObject runs, and
                    // SearchMenu receives m_lstScreen before its own OnResponse call.
                    SetEventColorByEventInfo(m_DataCenter.EvtTable);
                    Res_GetObject(ResObj);
                    SearchMenu.SetlstScreen(m_lstScreen);
                    SearchMenu.OnResponse(ResObj);
                    SearchUpperMenu.OnResponse(ResObj);
                    if (m_DataCenter.SysInfo != null)
                    {
                        CommonLib.Channels.SystemInfo sysInfo = m_DataCenter.SysInfo;
                        // An empty capture path only changes the tooltip, which then shows C:\.
                        // The stored system setting is left as it is.
                        if (!sysInfo.m_strCapturePath.Equals(""))
                            SearchMenu.ScreenSaveBt.ToolTipText = string.Format("{0} {1}", Language.GetInstance().GetText("IDS_CMS_SCREEN_CAPTUREPATH"), sysInfo.m_strCapturePath);
                        else
                            SearchMenu.ScreenSaveBt.ToolTipText = string.Format("{0} {1}", Language.GetInstance().GetText("IDS_CMS_SCREEN_CAPTUREPATH"), "C:\\");

                        // The date and time formats are copied to the list control, the main
                        // timeline, the time search (only if it exists) and both screens, so all
                        // displays format times the same way.
                        m_nDateFormat = sysInfo.m_nDateFormat;
                        m_nTimeFormat = sysInfo.m_nTimeFormat;
                        ListSearchCtrl.DateFormatType = sysInfo.m_nDateFormat;
                        ListSearchCtrl.TimeFormatType = sysInfo.m_nTimeFormat;
                        MainTimelineCtrl.SetDateFormat(m_nDateFormat);
                        if (m_ltTimeSearch != null)
                            m_ltTimeSearch.SetDateTimeFormat(m_nDateFormat);

                        // Both screens get the same parameters; the last two arguments are always
                        // 0 and false.
                        m_xScreen.SetParam(sysInfo.m_nDisplayOSD, sysInfo.m_nDateFormat, sysInfo.m_nTimeFormat, sysInfo.m_bViewCamName2, sysInfo.m_bKeepAspectRatio, sysInfo.m_nEventSingleMode, sysInfo.m_nUseLowVideoUID, sysInfo.m_nFullDecChannel, sysInfo.m_nDeblockingChannel, 0, false);
                        m_SmartXScreen.SetParam(sysInfo.m_nDisplayOSD, sysInfo.m_nDateFormat, sysInfo.m_nTimeFormat, sysInfo.m_bViewCamName2, sysInfo.m_bKeepAspectRatio, sysInfo.m_nEventSingleMode, sysInfo.m_nUseLowVideoUID, sysInfo.m_nFullDecChannel, sysInfo.m_nDeblockingChannel, 0, false);
                    }
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);
                    break;
                case REQ_TYPE.RES_SET_OBJECT:
                case REQ_TYPE.RES_EVENT_GET:
                    m_ObjCenter.OnResponse(ResObj);
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);
                    break;
                case REQ_TYPE.RES_MEDIA_OPEN:
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);
                    // The common menu handles the open first, then RespondToMediaOpen runs, and
                    // EnableGotoBtn re-evaluates the button only after both.
                    RespondToMediaOpen(ResObj);
                    EnableGotoBtn();
                    break;
                case REQ_TYPE.RES_MEDIA_CLOSE:
                    {
                        // The first data item is assumed to be a MediaReq. Audio, talk and
                        // metadata closes leave at once, so only video stream closes clear channel
                        // info or touch the panels.
                        MediaReq mediaReq = (MediaReq)ResObj.m_lstData[0];
                        if (mediaReq.m_nStreamType == STREAM_TYPE.AUDIO || mediaReq.m_nStreamType == STREAM_TYPE.TALK || mediaReq.m_nStreamType == STREAM_TYPE.METADATA)
                            break;

                        // Res_MediaClose runs only while time sync is toggled on, but RemoveChInfo
                        // runs for every video close.
                        if (TimeSyncBtn.ButtonToggled)
                            Res_MediaClose(ResObj);
                        RemoveChInfo(ResObj);

                        // In smart mode a close ends the advanced search as SUCCESS, clears its
                        // results, locks the UI and resets the panel UID to Guid.Empty.
                        if (m_nCurSearchMode == SEARCH_MODE.SMART)
                        {
                            m_AdvSmartSearchPanel.StopAdvancedSearching(RES_CODE.SUCCESS);
                            m_AdvSmartSearchPanel.ClearAdvancedSearchResult();
                            m_AdvSmartSearchPanel.UILockAll(true);
                            m_AdvSmartSearchPanel.SetUid(Guid.Empty);
                        }
                        else if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            m_MaskingBackupPanel.UILockAll(true);
                            // The running backup stops only if the closed media ID matches the
                            // backup's media ID. A panel left READY whose backup UID equals the
                            // closed stream's Uuid then starts its backup with isIPCam set to
                            // false.
                            if (mediaReq.m_nMediaID == m_nCurBakcupMediaID)
                                m_MaskingBackupPanel.DoStopBackup();

                            if (m_MaskingBackupPanel.m_BackupStatus == MaskingBackupPanel.BACKUP_STATUS.READY && m_MaskingBackupPanel.GetCurBackupUID() == mediaReq.Uuid)
                            {
                                m_MaskingBackupPanel.isIPCam = false;
                                m_MaskingBackupPanel.StartBackup();
                            }
                        }
                        EnableGotoBtn();

                        if (m_CommonMenu.InvokeRequired)
                        {
                            del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                            this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                        }
                        else
                            m_CommonMenu.OnResponse(ResObj);
                    }
                    break;
                case REQ_TYPE.RES_MEDIA_TALK:               Res_MediaTalk(ResObj);                          break;
                case REQ_TYPE.RES_SEARCH_CALENDAR:
                    {
                        // A calendar reply for a year or month other than the one selected in the
                        // combos is dropped. For example, a reply for month 5 that arrives after
                        // the user picked month 6 returns without changing the pending camera
                        // list.
                        SearchTime searchTime = (SearchTime)ResObj.m_lstData[0];
                        if (searchTime.m_tStart.wYear.ToString() != m_calendar.combo_Year.GetSelectedItemText() ||
                            searchTime.m_tStart.wMonth.ToString() != m_calendar.combo_Month.GetSelectedItemText())
                            return 0;

                        // m_lstSearchCalendarCamUID lists the camera UIDs still waiting for
                        // calendar replies, and each camera in this reply is removed under the
                        // list's lock. If a camera is not in the list, the method returns at once:
                        // cameras removed earlier in the loop stay removed, and the object center
                        // is not updated.
                        lock (m_calendar.m_calendarCtrl.m_lstSearchCalendarCamUID)
                        {
                            foreach (Guid camUid in searchTime.m_lstCamUuid)
                            {
                                int nIdx = m_calendar.m_calendarCtrl.m_lstSearchCalendarCamUID.IndexOf(camUid);
                                if (nIdx < 0)
                                    return 0;
                                m_calendar.m_calendarCtrl.m_lstSearchCalendarCamUID.RemoveAt(nIdx);
                            }
                        }

                        m_ObjCenter.OnResponse(ResObj);
                        if (m_CommonMenu.InvokeRequired)
                        {
                            del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                            this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                        }
                        else
                            m_CommonMenu.OnResponse(ResObj);

                        // An empty pending list means every camera has answered, so the label, the
                        // load button and the navigation are restored and the timer stops.
                        // Otherwise the timer is restarted, which starts its interval over; for
                        // example, with 3 cameras pending and one reply, 2 remain and the wait
                        // starts again.
                        if (m_calendar.m_calendarCtrl.m_lstSearchCalendarCamUID.Count == 0)
                        {
                            m_calendar.SetTodayLabel();
                            m_calendar.ShowLoadRecDayBtn();
                            m_calendar.EnableComboYearMonthAndNextPrevMonthBtn(true);
                            m_calendar.m_LoadRecDayTimer.Stop();
                        }
                        else
                        {
                            m_calendar.m_LoadRecDayTimer.Stop();
                            m_calendar.m_LoadRecDayTimer.Start();
                        }
                    }
                    break;
                case REQ_TYPE.RES_SEARCH_TIME:
                    {
                        SearchTime searchTime = (SearchTime)ResObj.m_lstData[0];
                        CommonLib.Channels.SystemInfo sysInfo = GetSystemInfo();
                        if (sysInfo != null)
                        {
                            // The flag becomes 1 or 0. The object center gets the time result only
                            // when system info is available.
                            m_bViewCameraNameOfDevice = (uint)(sysInfo.m_bViewCamName2 ? 1 : 0);
                            m_ObjCenter.OnResponse(ResObj);
                        }
                        EnableGotoBtn();

                        // && binds tighter than ||, so bookmark loading is skipped for SUPERFAST
                        // together with SEC file mode, and for POS mode whatever the SEC flag is.
                        if (m_nCurSearchMode == SEARCH_MODE.SUPERFAST && m_bSECFileMode == true || m_nCurSearchMode == SEARCH_MODE.POS)
                            break;

                        // 북마크를 지원하는 레코더일 경우 카메라별 북마크 요청
                        CommonLib.Channels.Recorder recorder = m_DataCenter.GetChannel(searchTime.Uuid) as CommonLib.Channels.Recorder;
                        // The capability is widened to long so the mask above bit 31 can be
                        // tested; a channel that is not a Recorder also stops here.
                        if (recorder == null || ((long)recorder.Capability & 0x100000000L) != 0x100000000L)
                            break;

                        // One bookmark query per camera, carrying the recorder UUID, the searched
                        // time range and the track ID; each request goes out through Request.
                        foreach (Guid camUid in searchTime.m_lstCamUuid)
                        {
                            RequestObj reqObj = new RequestObj(REQ_TYPE.RES_BOOKMARK_SET_RESULT);
                            BookmarkQuery query = new BookmarkQuery();
                            query.ParentUuid = searchTime.Uuid;
                            query.Uuid = camUid;
                            query.m_tStart = searchTime.m_tStart;
                            query.m_tEnd = searchTime.m_tEnd;
                            query.m_nTrackID = searchTime.m_nTrackID;
                            reqObj.m_lstData.Add(query);
                            this.Request(ref reqObj);
                        }
                    }
                    break;
                // Unlike the other common-menu cases, this call has no InvokeRequired check, so it
                // runs on the calling thread.
                case REQ_TYPE.RES_GET_RECORDER_INFO:        m_CommonMenu.OnResponse(ResObj);                break;
                case REQ_TYPE.RES_DEVICE_STATUS_ALL_GET:
                    if (m_CommonMenu.InvokeRequired)
                    {
                        del_CommonMenuResponse = new IManager.DeleOnResponse(m_CommonMenu.OnResponse);
                        this.Invoke(del_CommonMenuResponse, new object[] { ResObj });
                    }
                    else
                        m_CommonMenu.OnResponse(ResObj);

                    // The goto button is re-evaluated only when the sub command is
                    // SET_PLAYBACK_TIME.
                    if (ResObj.m_nSubCommand == SUB_REQ_TYPE.SET_PLAYBACK_TIME)
                        EnableGotoBtn();
                    break;
                case REQ_TYPE.RES_MOTION_GRID_GET:
                    {
                        // The grid size is stored on the panel before ReqMotionGrid is called.
                        SearchMotionGrid grid = (SearchMotionGrid)ResObj.m_lstData[0];
                        m_MotionSearchPanel.SetMotionGridInfo(grid.m_nGridRow, grid.m_nGridColumn);
                        m_MotionSearchPanel.ReqMotionGrid();
                    }
                    break;
                case REQ_TYPE.RES_MOTION_SEARCH:            m_MotionSearchPanel.SetSearchMotionInfo((SearchMotion)ResObj.m_lstData[0]);  break;
                // A motion search cancel is acknowledged with no action.
                case REQ_TYPE.RES_MOTIONSEARCH_CANCEl:       break;
                case REQ_TYPE.RES_SHOW_VIEWER:              Res_ShowViewer(ResObj);                         break;
                case REQ_TYPE.RES_OVERLAPTRACK_SEARCH:      ReceiveSearchOverlapTrackID((SearchOverlapTrack)ResObj.m_lstData[0]);       break;
                case REQ_TYPE.RES_METADATA_OPEN:            OnResponseMetadataOpen(ResObj);                 break;
                case REQ_TYPE.RES_METADATA_CLOSE:           OnResponseMetadataClose(ResObj);                break;

                ///////////////////////////////////////// POS Search /////////////////////////////////////////
                case REQ_TYPE.RES_POS_SEARCH:
                    // 1) POS 검색을 하면 보고 있는 TimeScope를 모두 지움.
                    // 2) POS결과 처리시 MUL_NOT_INITIALIZED이 입수되면 실패로 보지 않음.
                    if(m_nCurSearchMode != SEARCH_MODE.POS)
                        break;
                    // The renewal flag is set when a search finishes. The time list is therefore
                    // cleared when the first response of the next POS search arrives, and the
                    // finished results stay visible until then.
                    if (m_bPOSListRenewalNeeded == true)
                    {
                        m_bPOSListRenewalNeeded = false;
                        ClearTimeList();
                    }

                    // SUCCESS or MUL_NOT_INITIALIZED ends the search: the sequence ID goes back to
                    // -1, the searching flag is cleared, and each of the three button methods is
                    // called with false.
                    if (ResObj.m_nResCode == RES_CODE.SUCCESS || ResObj.m_nResCode == RES_CODE.MUL_NOT_INITIALIZED)
                    {
                        m_nPOSSearchSeqID = -1;

                        m_bPOSListRenewalNeeded = true;    // 다음 POS 결과 시작 받기 직전에 Clear 수행해야 함
                        m_CommonMenu.m_bIsPosSearching = false;
                        EnablePOSSearchButton(false);
                        EnablePOSSearchStopButton(false);
                        EnablePOSResultExportButton(false);
                    }
                    else if (ResObj.m_nResCode == RES_CODE.MUL_PROCESSING)
                    {
                        // MUL_PROCESSING carries a partial result. The sequence ID is turned into
                        // text and parsed back with Int32.Parse, so it must fit in an int.
                        PosSearchResult result = (PosSearchResult)ResObj.m_lstData[0];
                        ReceivePOSSearchResult(Int32.Parse(ResObj.m_nSeqID.ToString()), result);
                    }                    
                    break;                                    
                case REQ_TYPE.RES_POS_SEARCH_CANCEL:
                    // POS 검색을 중지하더라도 Overlap은 자동 취소되지는 않음. Overlap은 따로 사용자가 중지해야 함.
                    EnablePOSSearchButton(false);
                    // Cancel only updates the search and export buttons and leaves the sequence
                    // and renewal state as they are.
                    EnablePOSResultExportButton(false);
                    break;

                ///////////////////////////////////////// Bookmark /////////////////////////////////////////
                case REQ_TYPE.RES_BOOKMARK_GET:
                    // While a backup form is open, the response is read as a CameraMask for the
                    // backup item with the same Uuid. Empty data, another type or an unknown item
                    // is ignored.
                    if (m_BackupForm != null)
                    {
                        if (ResObj.m_lstData == null || ResObj.m_lstData.Count <= 0)
                            break;

                        CameraMask mask = null;
                        if(ResObj.m_lstData[0].GetType() == typeof(CameraMask))
                            mask = (CameraMask)ResObj.m_lstData[0];

                        if (mask == null)
                            break;

                        FileBackupForm.BACKUP_ITEM bitem = this.m_BackupForm.getBackupItem(mask.Uuid);
                        if (bitem == null)
                            break;

                        bitem.CameraMask = mask;
                    }
                    else if ((SEARCH_MODE.SMART == m_nCurSearchMode) ||
                              (SEARCH_MODE.MASKING == m_nCurSearchMode))
                    {
                        // With no backup form, SMART and MASKING modes send the bookmark data to
                        // the smart screen, and every other mode sends it to the main screen.
                        m_SmartXScreen.OnResponse(ResObj);
                    }
                    else
                    {
                        m_xScreen.OnResponse(ResObj);
                    }
                    break;
                case REQ_TYPE.RES_BOOKMARK_SET_RESULT:      
                    // Only result code 0 with data is used. The list update runs on the UI thread
                    // through a blocking Invoke.
                    if (ResObj.m_nResCode == 0)
                    {
                        if (ResObj.m_lstData.Count > 0)
                        {
                            //북마크 로드는 SEC 파일 모드와 POS모드에서는 다루지 않음
                            if (!(m_nCurSearchMode == SEARCH_MODE.SUPERFAST && m_bSECFileMode == true) && m_nCurSearchMode != SEARCH_MODE.POS)
                            {
                                this.Invoke((Action)(() =>
                                {
                                    //북마크 리스트 업데이트
                                    this.SetBookmarkList(ResObj.m_lstData);
                                }));
                            }
                        }
                    }
                    break;
                case REQ_TYPE.RES_BOOKMARK_ADD:             
                    if (ResObj.m_nResCode == 0)
                    {
                        //북마크 추가 결과시에 추가된 북마크 표출
                        this.Invoke((Action)(() =>
                        {
                            // Bookmarks with the same IDs are removed first, so a resent bookmark
                            // replaces the old one instead of being listed twice. Both calls
                            // refresh, so the search list is rebuilt twice.
                            this.DeleteBookmarkList(ResObj.m_lstData, true);
                            this.AddBookmarkList(ResObj.m_lstData);
                        }));
                    }
                    break;
                case REQ_TYPE.RES_BOOKMARK_DEL:             
                    if (ResObj.m_nResCode == 0)
                    {
                        //북마크 삭제 결과시에 삭제된 북마크 반영
                        this.Invoke((Action)(() =>
                        {
                            DeleteBookmarkList(ResObj.m_lstData);
                        }));
                    }
                    break;
                case REQ_TYPE.RES_BOOKMARK_MOD:
                    if (ResObj.m_nResCode == 0)
                    {
                        //북마크 수정 결과시에 수정된 북마크 반영
                        this.Invoke((Action)(() =>
                        {
                            UpdateBookmarkList(ResObj.m_lstData);
                        }));
                    }
                    break;

                ///////////////////////////////////////// Digital Signiture /////////////////////////////////////////
                case REQ_TYPE.RES_DS_INFO_GET:
                    // The file is stored only when the first file's type is DIGITALSIGSETUP; any
                    // other reply keeps the previous m_digitalSignitureFile.
                    if (ResObj.m_nResCode == RES_CODE.SUCCESS && ResObj.m_lstData.Count > 0)
                    {
                        FileManageCtrl fileCtrl = ResObj.m_lstData[0] as FileManageCtrl;
                        if (fileCtrl == null || fileCtrl.m_lstFile.Count <= 0)
                            break;

                        if (fileCtrl.m_lstFile[0].m_nFileType == FILE_TYPE.DIGITALSIGSETUP)
                            this.m_digitalSignitureFile = fileCtrl.m_lstFile[0];
                    }
                break;

                ///////////////////////////////////////// Smart Search /////////////////////////////////////////
                case REQ_TYPE.RES_VIDEO_PROFILE:
                    {
                        // A video profile goes to the main screen in SUPERFAST mode and to the
                        // smart panel in SMART mode; in other modes it is ignored. The as cast can
                        // pass null to the panel.
                        if (m_nCurSearchMode == SEARCH_MODE.SUPERFAST && m_xScreen != null)
                            m_xScreen.OnResponse(ResObj);
                      
                        if(m_nCurSearchMode == SEARCH_MODE.SMART)                        
                            m_AdvSmartSearchPanel.SetVideoProfile(ResObj.m_lstData[0] as VideoProfile);                           
                    }
                    break;
                case REQ_TYPE.RES_FORENSIC_SEARCH:
                    {
                        if (m_nCurSearchMode != SEARCH_MODE.SMART) break;
					                    
                        // A successful reply holding a ForensicSearch is passed on together with
                        // its sequence ID, and any failure code stops the search with that code.
                        if (ResObj.m_nResCode == RES_CODE.SUCCESS)
                        {
                            if (ResObj.m_lstData.Count <= 0) break;

                            ForensicSearch fs = ResObj.m_lstData[0] as ForensicSearch;
                            if (fs == null) break;                            

                            m_AdvSmartSearchPanel.SetSmartSearchResult(fs, ResObj.m_nSeqID);
                        }
                        else
                        {
                            m_AdvSmartSearchPanel.StopAdvancedSearching(ResObj.m_nResCode);
                        }                        
                    }
                    break;

                case REQ_TYPE.RES_HEATMAP_METADATA:
                    {
                        if (m_nCurSearchMode != SEARCH_MODE.SMART) break;

                        // The result code is written to the trace listeners before it is checked.
                        System.Diagnostics.Trace.WriteLine(ResObj.m_nResCode.ToString());

                        if (ResObj.m_nResCode != RES_CODE.SUCCESS || ResObj.m_lstData.Count <= 0) break;

                        // The direct cast throws if the item is another type; the null check only
                        // catches a null item.
                        CommonLib.Control.HeatmapGrid hg = (CommonLib.Control.HeatmapGrid)ResObj.m_lstData[0];
                        if (hg == null) break;

                        m_AdvSmartSearchPanel.SetHeatmapGridInfo(hg);                        
                    }
                break;

                case REQ_TYPE.RES_HEATMAP_SEARCH_TIME:
                    if (m_nCurSearchMode != SEARCH_MODE.SMART) break;                    

                    // A failed heatmap time search cancels the heatmap search in the panel.
                    if (ResObj.m_nResCode == RES_CODE.SUCCESS)
                    {
                        if (ResObj.m_lstData.Count <= 0) break;

                        CommonLib.Control.SearchTime st = (CommonLib.Control.SearchTime)ResObj.m_lstData[0];
                        if (st == null) break;

                        m_AdvSmartSearchPanel.SetHeatmapSearchResult(st);
                    }
                    else
                    {
                        m_AdvSmartSearchPanel.CancelHeatmapSearch();
                    }
                break;

                case REQ_TYPE.RES_HEATMAP_SEARCH_COLOR:
                    {
                        if (m_nCurSearchMode != SEARCH_MODE.SMART) break;

                        if (ResObj.m_nResCode == RES_CODE.SUCCESS)
                        {
                            if (ResObj.m_lstData.Count <= 0) break;

                            // The as cast gives null for another type, so a wrong item ends up at
                            // the null check instead of throwing.
                            HeatmapGridSearchQuery hs = (HeatmapGridSearchQuery)(ResObj.m_lstData[0] as HeatmapGridSearchQuery);
                            if (hs == null) break;

                            m_AdvSmartSearchPanel.SetHeatmapSearchColorResult(hs);
                        }
                        else
                        {                            
                            m_AdvSmartSearchPanel.CancelHeatmapSearch();
                        }
                    }
                break;
            }
            return 0;
        }
        #endregion

        #region Response - DataList 처리(Bookmark, POS, Contents Update)
        /// <summary>
        /// 북마크 리스트를 업데이트시켜준다
        /// </summary>
        /// <param name="lstBookmark">업데이트할 북마크 리스트</param>
        private void UpdateBookmarkList(List<BaseObj> lstBookmark)
        {
            // The target timeline is found by the first bookmark's Uuid, so every entry is assumed
            // to belong to that same timeline.
            if (lstBookmark.Count == 0)
                return;

            TimeLineControl control = m_ltTimeSearch.getTimeLineControlbyUuid(((Bookmark)lstBookmark[0]).Uuid);
            if (control == null)
                return;

            // Each bookmark replaces the stored entry with the same m_nBookmarkID at the same
            // index, which keeps the order. IDs not found on the timeline are ignored.
            for (int nCnt = 0; nCnt < lstBookmark.Count; nCnt++)
            {
                Bookmark bookmark = lstBookmark[nCnt] as Bookmark;
                // FindIndex casts every stored entry to Bookmark, so the timeline lists must hold
                // only Bookmark objects.
                int nIdx = control.GetBookmarks().FindIndex(b => ((Bookmark)b).m_nBookmarkID == bookmark.m_nBookmarkID);
                if (nIdx >= 0)
                {
                    control.GetBookmarks().RemoveAt(nIdx);
                    control.GetBookmarks().Insert(nIdx, bookmark);
                }
            }

            // The search list is rebuilt from all timelines, not only from the one that changed.
            RefreshBookmarkList();
        }

        /// <summary>
        /// 북마크리스트를 삭제한다
        /// </summary>
        /// <param name="lstBookmark">삭제할 북마크 리스트</param>
        /// <param name="bRefresh">서버에서 응답이 왔을 경우 삭제한 후 Refresh할 것인가의 여부</param>
        private void DeleteBookmarkList(List<BaseObj> lstBookmark, bool bRefresh = true)
        {
            if (lstBookmark.Count == 0)
                return;

            // Every timeline is checked against every bookmark; for example, 4 timelines and 2
            // bookmarks make 8 checks.
            for (int nCnt = 0; nCnt < m_ltTimeSearch.GetContentTotalCnt(); nCnt++)
            {
                for (int i = 0; i < lstBookmark.Count(); i++)
                {
                    Bookmark bookmark = lstBookmark[i] as Bookmark;

                    TimeLineControl control = m_ltTimeSearch.getTimeLineControl(nCnt);
                    if (control == null)
                        continue;

                    // A timeline is skipped for this bookmark unless it already holds some
                    // bookmark with the same ParentUuid. Within a matching timeline, the entry is
                    // then found by ID.
                    if (control.GetBookmarks().FindIndex(b => ((Bookmark)b).ParentUuid == bookmark.ParentUuid) == -1)
                        continue;

                    int nIdx = control.GetBookmarks().FindIndex(b => ((Bookmark)b).m_nBookmarkID == bookmark.m_nBookmarkID);
                    if (nIdx >= 0)
                        control.GetBookmarks().RemoveAt(nIdx);
                }
            }

            // With bRefresh false, the timelines are changed but BookmarkSearchCtrl keeps its old
            // entries until the next refresh.
            if (bRefresh == true)
                RefreshBookmarkList();
        }

        /// <summary>
        /// 북마크 리스트를 리프래쉬 시켜준다
        /// </summary>
        private void RefreshBookmarkList()
        {
            // The control is cleared first and refilled from each timeline in index order, so it
            // always mirrors the timeline lists.
            BookmarkSearchCtrl.Clear();            
            for (int nCnt = 0; nCnt < m_ltTimeSearch.GetContentTotalCnt(); nCnt++)
            {
                SetBookmarkList(m_ltTimeSearch.getTimeLineControl(nCnt).GetBookmarks());
             }            
        }

        /// <summary>
        /// 북마크 리스트를 특정 TimeLineControl에 add한다
        /// </summary>
        /// <param name="lstBookmark"></param>
        private void AddBookmarkList(List<BaseObj> lstBookmark)
        {
            if (lstBookmark.Count == 0)
                return;

            // The whole list is appended to the timeline of the first bookmark's Uuid with no
            // duplicate check; the ADD case removes matching IDs before calling this.
            TimeLineControl control = m_ltTimeSearch.getTimeLineControlbyUuid(((Bookmark)lstBookmark[0]).Uuid);
            if (control == null)
                return;

            control.GetBookmarks().AddRange(lstBookmark);
            RefreshBookmarkList();
        }
        #endregion
    }
}
