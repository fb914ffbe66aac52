/*
 * Decides whether a recorded segment passes the category search filters, copies a per-channel
 * timeline onto the main timeline, opens media for a selected timeline in a screen tile, and
 * clears or rebuilds the searched-channel lists. GENERAL and POS modes use m_ltChannelInfo,
 * m_ltOldChannelInfo and m_xScreen, and every other mode uses the m_ltSmart lists and
 * m_SmartXScreen. MediaCloseIfTrackIdIsDifferentFromCurrentTrackId or
 * RememberPlayingChannelAndCloseStopedChannel fill the old-channel lists.
 * OpenMediaBySelectingCalendar then reopens one old entry in its former tile and removes it.
 * Several methods re-invoke themselves on the UI thread before touching controls.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using CommonLib;
using CommonLib.Control;
using CommonLib.Channels;
using CommonLib.Channels.Entities;

using CommonMessageForms;
using CommonCustomControlLib;
using CommonModuleLib;

using XScreenCtrl;

using CommonMenuControlLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan
    {
        /// <summary>
        /// Maps the record type to a slot of m_bCategorySearchFilter and returns that flag. IV
        /// records use the IV event type to pick the slot. For example, TYPE_IV with IV_EVENT_HDR
        /// reads the VAHDR slot, and TYPE_EVENT and TYPE_ALARM both read the Event slot, so one
        /// checkbox covers both.
        /// </summary>
        public bool CheckCategorySearchFilter(RECORD_TYPE curType, IV_EVENT_TYPE curIVType)
        {
            if (curType == RECORD_TYPE.TYPE_NORMAL)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Normal];
            }
            else if ((curType == RECORD_TYPE.TYPE_EVENT) ||
                     (curType == RECORD_TYPE.TYPE_ALARM))
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Event];
            }
            else if (curType == RECORD_TYPE.TYPE_MANUAL)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Manual];
            }
            else if (curType == RECORD_TYPE.TYPE_SCHEDULE)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Schedule];
            }
            else if (curType == RECORD_TYPE.TYPE_MOTION_COMFIRM)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.MotionConfirm];
            }
            else if (curType == RECORD_TYPE.TYPE_IV)
            {
                // These three IV event types share the single VideoAnalytics flag.
                if ((curIVType == IV_EVENT_TYPE.IV_EVENT_LID) ||
                    (curIVType == IV_EVENT_TYPE.IV_EVENT_HDC) ||
                    (curIVType == IV_EVENT_TYPE.IV_EVENT_TDE))
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.VideoAnalytics];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_HDR)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.VAHDR];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_SAAE)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.VASAAE];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_MD)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.MotionDetection];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_DIR)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Direction];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_TL)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Tampering];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_ED)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Etc];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_AOV)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.AOV];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_IV)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.IV];
                }
                else if (curIVType == IV_EVENT_TYPE.IV_EVENT_SECTION)
                {
                    return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.Section];
                }
                // An IV record whose event type is not listed above is rejected whatever the flags
                // are set to.
                return false;
            }
            else if (curType == RECORD_TYPE.TYPE_AUDIO_DETECTION)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.AudioDectection];
            }
            else if (curType == RECORD_TYPE.TYPE_INTELLIGENT_AUDIO)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.IntelligentAudio];
            }
            else if (curType == RECORD_TYPE.TYPE_PIR_DETECTION)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.PIR];
            }
            else if (curType == RECORD_TYPE.TYPE_MANUAL_ANALYTICS)
            {
                // Manual analytics records always pass, and no flag is consulted.
                return true;
            }
            else if (curType == RECORD_TYPE.TYPE_IV_OBJECT)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.IVObject];
            }
            else if (curType == RECORD_TYPE.TYPE_POS)
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.POS];
            }
            else if (curType == RECORD_TYPE.TYPE_ALL)
            {
                // TYPE_ALL reads the POS slot, as does every record type not listed above.
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.POS];
            }
            else
            {
                return m_bCategorySearchFilter[(int)EnumCategorySearchFilter.POS];
            }
        }

        /// <summary>
        /// Loads the timeline at nCurIndex into MainTimelineCtrl without opening any media. If no
        /// timeline exists at that index, nothing changes.
        /// </summary>
        public void SetMainTimeLineOnly(int nCurIndex, bool bFindTile)
        {
            TimeLineControl curTLControl = m_ltTimeSearch.getTimeLineControl(nCurIndex);
            if (curTLControl != null)
            {
                // In smart or masking mode the main timeline must follow the camera in the current
                // tile. If the selected timeline belongs to a different camera, the main timeline
                // is emptied and disabled instead.
                if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SMART || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.MASKING)
                {
                    if (m_curTileStatus != null && m_curTileStatus.m_CamUuid != curTLControl.GetUuid())
                    {
                        this.MainTimelineCtrl.StopPlay();
                        this.MainTimelineCtrl.ClearRecData();
                        this.MainTimelineCtrl.SetScreenAssignFlag(false);

                        SetPlayControlBtn(false, false, false);
                        this.MainTimelineCtrl.ReDrawControl();

                        return;
                    }
                }

                bool bAssignTile = false;
                // The timeline's Tag holds the camera Guid as text. Guid.Parse throws if the Tag
                // is not a valid Guid.
                Guid uid = Guid.Parse(curTLControl.Tag.ToString());

                if (bFindTile)
                {
                    // Asks the screen to locate the tile showing this camera.
                    this.m_xScreen.FindTile(uid);
                }

                // The camera counts as assigned only if it appears in the current mode's channel
                // list, which is searched under that list's lock.
                if (m_nCurSearchMode == SEARCH_MODE.GENERAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    lock (m_ltChannelInfo)
                    {
                        for (int cam = 0; cam < this.m_ltChannelInfo.Count; cam++)
                        {
                            if (uid == this.m_ltChannelInfo[cam].nUuid)
                            {
                                bAssignTile = true;
                                break;
                            }
                        }
                    }
                }
                else
                {
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int cam = 0; cam < this.m_ltSmartChannelInfo.Count; cam++)
                        {
                            if (uid == this.m_ltSmartChannelInfo[cam].nUuid)
                            {
                                bAssignTile = true;
                                break;
                            }
                        }
                    }
                }

                // For an unassigned camera the main timeline is reset, tile selection and the DST
                // duplicate flag are cleared, and zoom and play buttons are refreshed to the
                // disabled state.
                if (bAssignTile == false)
                {
                    this.MainTimelineCtrl.StopPlay();
                    this.MainTimelineCtrl.ClearRecData();
                    this.MainTimelineCtrl.SetScreenAssignFlag(false);
                    MainTimelineCtrl.m_bAssignTileSelect = false;
                    MainTimelineCtrl.SetDSTDuplicateFlag();
                    SetZoomBtn();
                    SetPlayControlBtn(false, false, false);
                    this.MainTimelineCtrl.ReDrawControl();
                    return;
                }

                // Copies recording data, bookmarks and the current time from the selected
                // timeline, so the main timeline shows the same range.
                this.MainTimelineCtrl.SetScreenAssignFlag(true);
                this.MainTimelineCtrl.Tag = curTLControl.Tag;
                this.MainTimelineCtrl.SetRecData(curTLControl.GetRecData(), curTLControl.GetCamId());
                this.MainTimelineCtrl.SetBookmarks(curTLControl.GetBookmarks());
                this.MainTimelineCtrl.SetCurTime(curTLControl.GetCurTime());

                bool bPlaying = false;
                bool bSlow = false;

                if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.GENERAL || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
                {
                    // Snapshots the channel list under its lock and searches the copy outside it,
                    // so the control calls below run without holding m_ltChannelInfo.
                    List<ASSIGN_CH_INFO> LocalAssignCamList = new List<ASSIGN_CH_INFO>();
                    lock (m_ltChannelInfo)
                    {
                        for (int cam = 0; cam < this.m_ltChannelInfo.Count; cam++)
                        {
                            LocalAssignCamList.Add(this.m_ltChannelInfo[cam]);
                        }
                    }

                    for (int cam = 0; cam < LocalAssignCamList.Count; cam++)
                    {
                        if (LocalAssignCamList[cam].nUuid == uid)
                        {
                            bPlaying = LocalAssignCamList[cam].TimeLineConfig.bPlaying;
                            bSlow = LocalAssignCamList[cam].TimeLineConfig.bSlow;
                            // Restores the channel's saved scale mode, visible unit range, item
                            // count, play state, speed and slow flag, so the main timeline resumes
                            // where that channel left off.
                            this.MainTimelineCtrl.SetTimeLineConfigInfo(LocalAssignCamList[cam].TimeLineConfig.nScaleMode,
                                                                        LocalAssignCamList[cam].TimeLineConfig.startUnitTime,
                                                                        LocalAssignCamList[cam].TimeLineConfig.endUnitTime,
                                                                        LocalAssignCamList[cam].TimeLineConfig.nTotalNum,
                                                                        LocalAssignCamList[cam].TimeLineConfig.bPlaying,
                                                                        LocalAssignCamList[cam].TimeLineConfig.nSpeed,
                                                                        LocalAssignCamList[cam].TimeLineConfig.bSlow);
                            // The scale mode is applied again as an int through SetTimeScaleMode
                            // after the config call.
                            this.MainTimelineCtrl.SetTimeScaleMode((int)LocalAssignCamList[cam].TimeLineConfig.nScaleMode);
                            break;
                        }
                    }
                }
                else
                {
                    // Same snapshot-then-search step as above, using the smart channel list for
                    // the other modes.
                    List<ASSIGN_CH_INFO> LocalAssignCamList = new List<ASSIGN_CH_INFO>();
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int cam = 0; cam < this.m_ltSmartChannelInfo.Count; cam++)
                        {
                            LocalAssignCamList.Add(this.m_ltSmartChannelInfo[cam]);
                        }
                    }

                    for (int cam = 0; cam < LocalAssignCamList.Count; cam++)
                    {
                        if (LocalAssignCamList[cam].nUuid == uid)
                        {
                            bPlaying = LocalAssignCamList[cam].TimeLineConfig.bPlaying;
                            bSlow = LocalAssignCamList[cam].TimeLineConfig.bSlow;
                            this.MainTimelineCtrl.SetTimeLineConfigInfo(LocalAssignCamList[cam].TimeLineConfig.nScaleMode,
                                                                        LocalAssignCamList[cam].TimeLineConfig.startUnitTime,
                                                                        LocalAssignCamList[cam].TimeLineConfig.endUnitTime,
                                                                        LocalAssignCamList[cam].TimeLineConfig.nTotalNum,
                                                                        LocalAssignCamList[cam].TimeLineConfig.bPlaying,
                                                                        LocalAssignCamList[cam].TimeLineConfig.nSpeed,
                                                                        LocalAssignCamList[cam].TimeLineConfig.bSlow);
                            this.MainTimelineCtrl.SetTimeScaleMode((int)LocalAssignCamList[cam].TimeLineConfig.nScaleMode);
                            break;
                        }
                    }
                }

                // While a motion search runs the play buttons are left untouched. Otherwise they
                // reflect the channel's playing and slow state and are enabled.
                if (m_MotionSearchPanel.m_bMotionSearching == false)
                {
                    SetPlayControlBtn(bPlaying, bSlow, true);
                }

                SetZoomBtn();
                this.MainTimelineCtrl.ReDrawControl();
            }
        }

        /// <summary>
        /// Returns false only when the time-sync toggle is on, the entity is a PlaybackVideoEntity,
        /// and its parent is a Recorder. In that case the parent must either be a DEVICE_NODE or
        /// lack the SYNC_PLAY_CAP bits. In all other cases, including unknown entities or parents,
        /// it returns true.
        /// </summary>
        public bool CheckSyncPlayCap(Guid CamUid)
        {
            if(TimeSyncBtn.ButtonToggled)
            { 
                // The as cast yields null for any other entity type, so the following is test acts
                // as a null check.
                PlaybackVideoEntity m_pEntity = m_DataCenter.GetEntity(CamUid) as PlaybackVideoEntity;
                if (m_pEntity is PlaybackVideoEntity)
                {
                    Recorder recorder = m_DataCenter.GetChannel(m_DataCenter.GetParentUuid(CamUid)) as Recorder;
                    if (recorder != null)
                    {
                        // The masked value must equal the full SYNC_PLAY_CAP value. For example,
                        // if m_nPlayCap has none of those bits set the masked result is 0, and the
                        // method returns false.
                        if (recorder.ChannelType == CHANNEL_TYPE.DEVICE_NODE || ((m_pEntity.m_nPlayCap & (int)PLAY_CAP.SYNC_PLAY_CAP) != (int)PLAY_CAP.SYNC_PLAY_CAP))
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Builds one MediaReq for the timeline's camera and hands it to the current mode's screen.
        /// With isBySelectCalendar it opens into tileID, otherwise into the first empty tile. A
        /// null tlControl does nothing.
        /// </summary>
        public void MediaOpenSelectItem(TimeLineControl tlControl, bool isBySelectCalendar = false, uint tileID = 0)
        {
            List<MediaReq> listReq = new List<MediaReq>();
            if (tlControl != null)
            {
                // When the system memory check fails, a warning is shown and nothing is opened.
                if (CommUtil.CheckMemory(true) == false)
                {
                    string strMessage = Language.GetInstance().GetText("IDS_CMS_SYSTEM_MEMORY_FULL_WARNING").Replace("\\n", "\n");
                    base.ShowOneBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.MSG_WARNING_70, this, this, strMessage);
                    return;
                }

                if (m_bSECFileMode == false)
                {
                    // Outside SEC file mode the user needs an authorised node for the camera.
                    // Guid.Empty means no authority, so the open is refused with a message.
                    Guid AuthoritedUID = m_CommonMenu.GetAuthoritedNode(Guid.Parse(tlControl.Tag.ToString()));
                    if (AuthoritedUID == Guid.Empty)
                    {
                        base.ShowOneBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.MSG_WARNING_70, this, this, CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_AUTHORITY"));
                        return;
                    }
                }

                MediaReq medreq = new MediaReq();
                medreq.Uuid = Guid.Parse(tlControl.Tag.ToString());
                // The track ID comes from the search result whose first camera uuid matches. Each
                // SearchTime must have at least one camera uuid, or the lookup throws. With no
                // match the request keeps its default track ID.
                SearchTime st = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == medreq.Uuid);
                if (st is SearchTime)
                {
                    medreq.m_nTrackID = st.m_nTrackID;
                }

                if (m_bSECFileMode == true)
                {
                    // In SEC file mode the request targets a local file in HD stream, using the
                    // file name registered for this uuid.
                    medreq.m_nStreamType = STREAM_TYPE.HD_STREAM;

                    SECFileInfo secFileInfo = m_ltSECFileInfo.Find(s => s.nUuid == medreq.Uuid);
                    medreq.m_strFileName = secFileInfo.strFileName;

                    medreq.m_bEncrypted = secFileInfo.bPasswordLocked;
                    if (medreq.m_bEncrypted == true)
                    {
                        // For a password-locked file, cancelling or failing the password prompt
                        // clears the main timeline and aborts the open.
                        if (GetSECPasswordFromUser(ref medreq.m_strPassword) == false)
                        {
                            this.MainTimelineCtrl.ClearAll();
                            return;
                        }
                    }

                }
                else
                {
                    // A recorder channel is requested as the SD stream and carries its parent
                    // uuid.
                    medreq.ParentUuid = m_DataCenter.GetParentUuid(medreq.Uuid);
                    medreq.m_nStreamType = STREAM_TYPE.SD_STREAM;
                }

                SYSTEM_TIME stStart = new SYSTEM_TIME();
                SYSTEM_TIME stEnd = new SYSTEM_TIME();
                // Only the start time goes into the request. The end time is passed only to the
                // smart and masking panels below.
                tlControl.GetRecTimeRange(ref stStart, ref stEnd);


                if (m_bSECFileMode == false)
                {
                    Recorder rec = m_DataCenter.GetParentChannel(medreq.Uuid) as Recorder;
                    if (rec != null)
                    {
                        // Marks the start as daylight time when the parent recorder's time zone
                        // says it falls in DST.
                        stStart.bDST = rec.m_TimeZone.IsDaylightSavingTime(stStart.ToDateTime()) ? (byte)1 : (byte)0;
                    }

                    /************************************************************************/
                    // Check End DST Time
                    /************************************************************************/
                    SYSTEM_TIME stEndTimeDST = CommUtil.GetDaylightSavingEndTime(medreq.Uuid, stStart.wYear);
                    // Forces DST on when the start falls in the hour before the DST end that
                    // CommUtil returns. The window runs from end minus 3600 s to that point plus
                    // 3599 s. For example, an end of 03:00:00 gives 02:00:00 to 02:59:59, so a
                    // start at 02:30:00 is treated as the daylight occurrence of the repeated
                    // hour.
                    SYSTEM_TIME stStartTimeDST = stEndTimeDST.AddSeconds(-3600);
                    SYSTEM_TIME stAfterTimeDST = stStartTimeDST.AddSeconds(3599);

                    if ((stStartTimeDST.ToDateTime() <= stStart.ToDateTime()) && (stStart.ToDateTime() <= stAfterTimeDST.ToDateTime()))
                    {
                        stStart.bDST = 1;
                    }
                }

                MediaReq.TimeInfo ti = new MediaReq.TimeInfo();
                ti.m_tStart = stStart;
                medreq.m_lstTime = new List<MediaReq.TimeInfo>() { ti };

                // Smart and masking modes always open paused. POS mode also opens paused unless it
                // was triggered by a double click.
                if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING || (m_nCurSearchMode == SEARCH_MODE.POS && m_bIsPOSDoubleClick == false))
                {
                    medreq.m_bPause = true;
                }

                listReq.Add(medreq);
                // Only the GENERAL and POS branches fill invalidTile. It stays 0 after the smart
                // screen calls.
                int invalidTile = 0;

                if (m_nCurSearchMode == SEARCH_MODE.GENERAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    if (isBySelectCalendar)
                    {
                        invalidTile = this.m_xScreen.MediaOpen_FromTileID(tileID, ref listReq);
                    }
                    else
                    {
                        invalidTile = this.m_xScreen.MediaOpen_FromEmptyTile(ref listReq);
                    }
                }
                else
                {
                    if (isBySelectCalendar)
                    {
                        this.m_SmartXScreen.MediaOpen_FromTileID(tileID, ref listReq);
                    }
                    else
                    {
                        this.m_SmartXScreen.MediaOpen_FromEmptyTile(ref listReq);
                    }

                    // The masking panel receives the camera and its recording range. The smart
                    // search panel receives the range and has its motion grid cleared for the new
                    // clip.
                    if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                    {
                        m_MaskingBackupPanel.SetUid(medreq.Uuid);
                        m_MaskingBackupPanel.SetRecTimeRange(stStart, stEnd);

                    }
                    else
                    {
                        m_AdvSmartSearchPanel.SetRecTimeRange(stStart, stEnd);
                        m_AdvSmartSearchPanel.ClearMotionGrid();
                    }
                }

                // In SEC file mode a RES_SLICE_GET_ARGUMENT response is built here and passed
                // straight to OnResponse. It carries the screen ID from the first request as left
                // by the MediaOpen call, and invalidTile as the result code.
                if (m_bSECFileMode == true)
                {
                    RequestObj r = new RequestObj(REQ_TYPE.RES_SLICE_GET_ARGUMENT);
                    r.m_lstData.Add(medreq);
                    r.m_nScreenID = listReq[0].m_nScreenID;
                    r.m_nResCode = (RES_CODE)invalidTile;
                    OnResponse(r);
                }
            }
        }

        /// <summary>
        /// Reopens a channel remembered in an old-channel list into its previous tile
        /// (oldChInfo.nTileID), then drops that entry. It does nothing in SEC file mode.
        /// </summary>
        private void OpenMediaBySelectingCalendar(ASSIGN_CH_INFO oldChInfo)
        {
            if (m_bSECFileMode == true)
                return;

            SetPlayControlBtn(false, false, false);

            TimeLineControl curTLControl = m_ltTimeSearch.getTimeLineControlbyUuid(oldChInfo.nUuid);

            if (curTLControl != null)
            {
                // The flag is set before SetMainTimeLineAndMediaOpen is called.
                m_bIsMediaOpenBySelectingCalendar = true;

                SetMainTimeLineAndMediaOpen(curTLControl, true, oldChInfo.nTileID);
                curTLControl.SetScreenAssignFlag(true);
            }


            // The entry is removed even when no timeline for its uuid was found, so each
            // remembered channel gets one reopen attempt.
            if (m_nCurSearchMode == SEARCH_MODE.GENERAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                lock (m_ltOldChannelInfo)
                {
                    m_ltOldChannelInfo.Remove(oldChInfo);
                }
            }
            else
            {
                lock (m_ltSmartOldChannelInfo)
                {
                    m_ltSmartOldChannelInfo.Remove(oldChInfo);
                }
            }
        }

        /// <summary>
        /// Resets the timeline list under its lock. In SEC file mode or POS mode the
        /// searched-channel group is collapsed and disabled, otherwise it is enabled.
        /// </summary>
        public void InitTimeSearchList()
        {
            lock (m_ltTimeSearch)
            {
                m_ltTimeSearch.InitTimeLineList();
            }
            if (m_bSECFileMode == true || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                this.m_CommonMenu.ctrlGroupPaneBarEx.groupPane[(int)GROUP_INDEX.SEARCHED_CHANNEL].Collapse();
                this.m_CommonMenu.ctrlGroupPaneBarEx.groupPane[(int)GROUP_INDEX.SEARCHED_CHANNEL].Enabled = false;
            }
            else
            {
                this.m_CommonMenu.ctrlGroupPaneBarEx.groupPane[(int)GROUP_INDEX.SEARCHED_CHANNEL].Enabled = true;
            }
        }

        /// <summary>
        /// When called off the UI thread, it re-invokes itself synchronously through Invoke and
        /// returns, so the clear always runs on the control's thread.
        /// </summary>
        public void ClearTimeList()
        {
            if (ListSearchCtrl.InvokeRequired == true)
            {
                DeleClearTimeSearchList ctc = new DeleClearTimeSearchList(ClearTimeList);
                this.Invoke(ctc);
                return;
            }
            this.ListSearchCtrl.Clear();
        }

        /// <summary>
        /// Empties the timelines, the result list and the search times, then blanks the main
        /// timeline. Because m_lstSearchTime is cleared, later track-ID lookups in
        /// MediaOpenSelectItem and MediaCloseIfTrackIdIsDifferentFromCurrentTrackId find no match
        /// until a new search fills it.
        /// </summary>
        public void ClearTimeSearchList()
        {
            if (m_ltTimeSearch.InvokeRequired == true)
            {
                DeleClearTimeSearchList ctc = new DeleClearTimeSearchList(ClearTimeSearchList);
                this.Invoke(ctc);
                return;
            }

            m_ltTimeSearch.ClearTimeLineList();
            ClearTimeList();

            m_lstSearchTime.Clear();

            MainTimelineCtrl.SetScreenAssignFlag(false);
            MainTimelineCtrl.ClearRecData();
            MainTimelineCtrl.ReDrawControl();

            // The motion grid is cleared only in SMART mode.
            if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SMART)
            {
                m_MotionSearchPanel.ClearMotionGrid();
            }
        }

        /// <summary>
        /// Rebuilds the old-channel list for the current mode from every assigned channel that has
        /// no current search result or whose track ID differs from it, and closes that channel's
        /// media on the screen. The walk runs from the end, so entries are added in reverse list
        /// order. These lists are not locked here.
        /// </summary>
        public void MediaCloseIfTrackIdIsDifferentFromCurrentTrackId()
        {
            if (m_nCurSearchMode == SEARCH_MODE.GENERAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {

                m_ltOldChannelInfo.Clear();

                if (m_ltChannelInfo.Count > 0)
                {
                    for (int i = m_ltChannelInfo.Count - 1; i >= 0; i--)
                    {
                        // Matches on the first camera uuid of each search result. A channel with
                        // no match is treated as changed and closed.
                        SearchTime st = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == m_ltChannelInfo[i].nUuid);
                        if (st == null || m_ltChannelInfo[i].nTrackID != st.m_nTrackID)
                        {
                            m_ltOldChannelInfo.Add(m_ltChannelInfo[i]);
                            this.m_xScreen.MediaClose_WithCamUID(m_ltChannelInfo[i].nUuid);
                        }
                    }
                }
            }
            else
            {
                m_ltSmartOldChannelInfo.Clear();

                if (m_ltSmartChannelInfo.Count > 0)
                {
                    for (int i = m_ltSmartChannelInfo.Count - 1; i >= 0; i--)
                    {
                        // Same rule for the smart list and m_SmartXScreen.
                        SearchTime st = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == m_ltSmartChannelInfo[i].nUuid);
                        if (st == null || m_ltSmartChannelInfo[i].nTrackID != st.m_nTrackID)
                        {
                            m_ltSmartOldChannelInfo.Add(m_ltSmartChannelInfo[i]);
                            this.m_SmartXScreen.MediaClose_WithCamUID(m_ltSmartChannelInfo[i].nUuid);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and holds the m_ltTimeSearch lock throughout. Both old-channel
        /// lists are cleared. The current mode's old list then keeps each channel whose saved
        /// config is playing and which still has a tile status, and the current channel list is
        /// emptied.
        /// </summary>
        public void RememberPlayingChannelAndCloseStopedChannel()
        {
            if (m_ltTimeSearch.InvokeRequired == true)
            {
                // The clear-list delegate type is reused because it has the same parameterless
                // void signature.
                DeleClearTimeSearchList ctc = new DeleClearTimeSearchList(RememberPlayingChannelAndCloseStopedChannel);
                this.Invoke(ctc);
                return;
            }

            lock (m_ltTimeSearch)
            {
                m_ltOldChannelInfo.Clear();
                m_ltSmartOldChannelInfo.Clear();

                m_calendar.m_calendarCtrl.GetSelectDate();

                if (m_nCurSearchMode == SEARCH_MODE.GENERAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    lock (m_ltChannelInfo)
                    {
                        for (int i = 0; i < m_ltChannelInfo.Count; i++)
                        {
                            TileStatus TS = m_xScreen.GetTileStatusFromCamUID(m_ltChannelInfo[i].nUuid);
                            // A channel must be both marked playing and still present on the
                            // screen to be remembered. All others are dropped from the list
                            // without being added.
                            if (m_ltChannelInfo[i].TimeLineConfig.bPlaying == true && TS != null)
                            {
                                m_ltOldChannelInfo.Add(m_ltChannelInfo[i]);
                            }
                        }
                        
                        // The whole list is emptied, remembered channels included. They survive
                        // only in m_ltOldChannelInfo.
                        m_ltChannelInfo.Clear();
                    }
                }
                else
                {
                    lock (m_ltSmartChannelInfo)
                    {
                        for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                        {
                            TileStatus TS = m_SmartXScreen.GetTileStatusFromCamUID(m_ltSmartChannelInfo[i].nUuid);
                            if (m_ltSmartChannelInfo[i].TimeLineConfig.bPlaying == true && TS != null)
                            {
                                m_ltSmartOldChannelInfo.Add(m_ltSmartChannelInfo[i]);
                            }
                        }
                        // Same clearing for the smart list, whose remembered channels survive only
                        // in m_ltSmartOldChannelInfo.
                        m_ltSmartChannelInfo.Clear();
                    }
                }

                // Blocks the calling UI thread for one second while still holding the
                // m_ltTimeSearch lock, so other threads locking that object wait as well.
                Thread.Sleep(1000);
            }
        }
    }
}
