/*
 * Keeps the search view's main timeline, search menu and per-channel state in step with
 * screen-tile events. When a channel is put on a tile, InsertAssignChInfo stores an ASSIGN_CH_INFO
 * with a snapshot of the main timeline, in m_ltChannelInfo for manual/POS search or in
 * m_ltSmartChannelInfo for the other modes. Both lists are guarded by lock. OnSelectedTile saves
 * the outgoing channel's timeline config into its entry, then switches the menu, PTZ panel and
 * timeline to the newly selected tile. OnNotifyPlaybackTime matches each playback report to an
 * entry by media and tile ID, so channels must be assigned first; it then moves timelines, handles
 * day boundaries and highlights the nearest bookmark.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using CommonLib.Channels;
using CommonLib.Control;
using CommonModuleLib;
using XScreenCtrl;
using CommonLib;
using CommonCustomControlLib;
using System;
using System.Timers;
using System.Reflection;
using CommonMenuControlLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        #region Delegates

        /// <summary>
        /// Lets SetSearchMenu re-invoke itself on the UI thread when it is called from another
        /// thread.
        /// </summary>
        public delegate void DeleSetSearchMenu(TileEventArgs args);

        #endregion

        /// <summary>
        /// function for insert AssignChannelInfo
        /// </summary>
        /// <param name="nUuid">uuid</param>
        /// <param name="nMediaID">mediaID</param>
        /// <param name="nTileID">tileID</param>
        /// <param name="nParentUuid">parent uuid</param>
        /// <param name="medCtrl">medCtrl</param>
        /// <param name="speed">playback speed</param>
        /// <param name="trackID">media track id</param>
        private void InsertAssignChInfo(Guid nUuid, uint nMediaID, uint nTileID, Guid nParentUuid, MEDIA_CONTROL medCtrl, int speed, int trackID)
        {
            // Save ch info 
            if (m_nCurSearchMode == SEARCH_MODE.MANUAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // In SEC file mode, a channel that is already listed only has its IDs refreshed.
                // Its parent uuid and saved timeline config stay as they were. The element is
                // read, updated and written back into the same list slot, and the method returns
                // before any new entry is built.
                lock (m_ltChannelInfo)
                {
                    if (m_bSECFileMode)
                    {
                        //Check the same ch
                        for (int j = 0; j < m_ltChannelInfo.Count; j++)
                        {
                            if (m_ltChannelInfo[j].nUuid == nUuid)
                            {
                                var ach0 = m_ltChannelInfo[j];
                                ach0.Set(nUuid, nMediaID, nTileID, trackID);
                                m_ltChannelInfo[j] = ach0;
                                return;
                            }
                        }
                    }
                }
                // The new entry is built outside the lock and is only stored under the second lock
                // below, so the two lock sections are not atomic with each other.
                ASSIGN_CH_INFO ach = new ASSIGN_CH_INFO();
                ach.Init();
                ach.Set(nUuid, nMediaID, nTileID, trackID);
                ach.SetParentUID(nParentUuid);
                uint nScaleMode = 0;
                SYSTEM_TIME startUnitTime = SYSTEM_TIME.Now;
                SYSTEM_TIME endUnitTime = SYSTEM_TIME.Now;
                uint nTotalNum = 12;
                bool bPlaying = false;
                int nSpeed = 0;
                bool bSlow = false;

                // Starts from the current main timeline config, then overrides the playback fields
                // from the caller's arguments. STOP and PAUSE mean not playing; every other
                // control, SLOW included, means playing; only SLOW sets the slow flag. Example:
                // medCtrl SLOW with speed 2 stores bPlaying true, nSpeed 2 and bSlow true.
                MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startUnitTime, ref endUnitTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);
                nSpeed = speed;
                if (medCtrl == MEDIA_CONTROL.STOP || medCtrl == MEDIA_CONTROL.PAUSE)
                {
                    bPlaying = false;
                }
                else
                {
                    bPlaying = true;
                }

                if (medCtrl == MEDIA_CONTROL.SLOW)
                {
                    bSlow = true;
                }
                else
                {
                    bSlow = false;
                }
                ach.SetMainTimeLineInfo(nScaleMode, startUnitTime, endUnitTime, nTotalNum, bPlaying, nSpeed, bSlow);


                //Set TimeLineCtrl ScreenAssign Flag 
                TimeLineControl tmpctrl = m_ltTimeSearch.getTimeLineControlbyUuid(nUuid);
                // Marks the channel's timeline row as assigned to a screen tile, when such a row
                // exists.
                if (tmpctrl != null)
                    tmpctrl.SetScreenAssignFlag(true);

                //Check the same ch
                bool bExist = false;

                // Replaces every entry with the same uuid in place, keeping its position, because
                // the loop does not break. A new channel is appended instead.
                lock (m_ltChannelInfo)
                {
                    for (int j = 0; j < m_ltChannelInfo.Count; j++)
                    {
                        if (m_ltChannelInfo[j].nUuid == nUuid)
                        {
                            m_ltChannelInfo.RemoveAt(j);
                            m_ltChannelInfo.Insert(j, ach);
                            bExist = true;
                        }
                    }
                    if (!bExist)
                    {
                        m_ltChannelInfo.Add(ach);
                        // For a newly added channel in SEC file mode, the selected timeline row is
                        // pushed into the main timeline and opened. The FindTile result is not
                        // used. SetMainTimeLineAndMediaOpen takes the lock on m_ltChannelInfo
                        // again; C# lock (Monitor) is reentrant on the same thread, so the nested
                        // lock does not block.
                        if (m_bSECFileMode)
                        {
                            m_xScreen.FindTile(nUuid);
                            int indexRow = m_ltTimeSearch.GetCurSelIndexRow();
                            if (indexRow != -1)
                            {
                                TimeLineControl timeLine = (TimeLineControl)m_ltTimeSearch.getTimeLineControl(indexRow);
                                SetMainTimeLineAndMediaOpen(timeLine);
                            }
                        }
                    }
                }
            }
            else
            {
                //Save Smart Search ch info 
                ASSIGN_CH_INFO ach = new ASSIGN_CH_INFO();
                // Builds the smart-search entry. Here playback is always stored as stopped, at
                // speed 0 and not slow, whatever medCtrl and speed were passed.
                ach.Init();
                ach.Set(nUuid, nMediaID, nTileID, trackID);
                ach.SetParentUID(nParentUuid);

                uint nScaleMode = 0;
                SYSTEM_TIME startUnitTime = SYSTEM_TIME.Now;
                SYSTEM_TIME endUnitTime = SYSTEM_TIME.Now;
                uint nTotalNum = 0;
                bool bPlaying = false;
                int nSpeed = 0;
                bool bSlow = false;

                MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startUnitTime, ref endUnitTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);
                bPlaying = false;
                nSpeed = 0;
                bSlow = false;

                ach.SetMainTimeLineInfo(nScaleMode, startUnitTime, endUnitTime, nTotalNum, bPlaying, nSpeed, bSlow);


                //Set TimeLineCtrl ScreenAssign Flag 
                TimeLineControl tmpctrl = m_ltTimeSearch.getTimeLineControlbyUuid(nUuid);
                if (tmpctrl != null)
                    tmpctrl.SetScreenAssignFlag(true);

                //Check the same ch
                bool bExist = false;
                bool bPanelClick = false;

                // Uses the same replace-or-append rule on the smart list. Because an entry has
                // just been stored, the count is at least one, so bPanelClick is true on each
                // call.
                lock (m_ltSmartChannelInfo)
                {
                    for (int j = 0; j < m_ltSmartChannelInfo.Count; j++)
                    {
                        if (m_ltSmartChannelInfo[j].nUuid == nUuid)
                        {
                            m_ltSmartChannelInfo.RemoveAt(j);
                            m_ltSmartChannelInfo.Insert(j, ach);
                            bExist = true;
                        }
                    }
                    if (!bExist)
                    {
                        m_ltSmartChannelInfo.Add(ach);
                    }
                    bPanelClick = m_ltSmartChannelInfo.Count > 0;
                }

                if (bPanelClick)
                {
                    // Unlocks the advanced smart search panel once a channel is stored for smart
                    // search.
                    m_AdvSmartSearchPanel.UILockAll(false);
                    m_AdvSmartSearchPanel.UILock(false);
                }
            }
        }

        /// <summary>
        /// Runs on the UI thread and records the selected tile's status in m_curTileStatus. It then
        /// refreshes the zoom tooltips and the enabled state of the menu buttons. When media is
        /// open, buttons are only activated if the user has the VIDEO_RECORDER_SEARCH capability;
        /// without it, the button state is left unchanged.
        /// </summary>
        private void SetSearchMenu(TileEventArgs args)
        {
            if (SearchMenu.ScreenPrintBt.InvokeRequired)
            {
                DeleSetSearchMenu dele = new DeleSetSearchMenu(SetSearchMenu);
                // Invoke runs synchronously, so m_curTileStatus has been updated by the time the
                // caller continues.
                Invoke(dele, new object[] { args });
                return;
            }

            m_curTileStatus = args.Status;

            // Formats the digital zoom ratio with one decimal place, e.g. 1.5 gives "1.5" and 2
            // gives "2.0". The same text is appended to both the zoom-in and zoom-out tooltips.
            string strPcnt = string.Format("{0}  {1:0.0}", Language.GetInstance().GetText("IDS_CMS_SCRREN_NOWPECENT"), args.Status.m_fDzRatio);

            SearchMenu.ExpansionBt.ToolTipText = string.Format("[{0}]  {1}", Language.GetInstance().GetText("IDS_CMS_SCREEN_ZOOMIN"), strPcnt);
            SearchMenu.ReductionBt.ToolTipText = string.Format("[{0}]  {1}", Language.GetInstance().GetText("IDS_CMS_SCREEN_ZOOMOUT"), strPcnt);

            if (args.Status.m_bMediaOpen)
            {
                // This is a bitwise capability test: every bit of VIDEO_RECORDER_SEARCH must be
                // present in m_curUserCap.
                if ((m_curUserCap & USER_CAP.VIDEO_RECORDER_SEARCH) == USER_CAP.VIDEO_RECORDER_SEARCH)
                {
                    SearchMenu.SetSearchUserAuth(m_curUserCap);
                    SetZoomBtn();
                    // Checks the form's own thread affinity. When a different thread is involved,
                    // the activation is marshalled through SearchMenu.
                    if (InvokeRequired)
                    {
                        SearchMenu.Invoke((MethodInvoker)delegate { SearchMenu.ActivateButtonControlState(true, args); });
                    }
                    else
                    {
                        SearchMenu.ActivateButtonControlState(true, args);
                    }
                }
            }
            else
            {
                if (InvokeRequired)
                {
                    SearchMenu.Invoke((MethodInvoker)delegate { SearchMenu.ActivateButtonControlState(false, args); });
                }
                else
                {
                    // The direct path passes a fresh TileEventArgs rather than args to deactivate
                    // the buttons.
                    SearchMenu.ActivateButtonControlState(false, new TileEventArgs());
                }
            }
        }

        /// <summary>
        /// function when ontile is selected
        /// </summary>
        /// <param name="sender">Xscreen</param>
        /// <param name="args">args</param>
        private void OnSelectedTile(object sender, TileEventArgs args)
        {
            // SetSearchMenu runs first because it sets m_curTileStatus to the new tile's status,
            // and the checks below read it. The PTZ panel is enabled, with PTZ authority, for
            // NVR_PTZ or NVR subtypes and disabled for all others.
            SetSearchMenu(args);
            // NVR PTZ CAM 일 때
            if ((args.Status.m_nChannelSubType & (long)CHANNEL_SUBTYPE.NVR_PTZ) == (long)CHANNEL_SUBTYPE.NVR_PTZ)
            {
                args.Status.m_bPTZautho = true;
                m_CommonMenu.Ptzctrlpanel.ActivatePTZcontrol((XScreen)sender, args.Status);
            }
            // NVR 일 때
            else if ((args.Status.m_nChannelSubType & (long)CHANNEL_SUBTYPE.NVR) == (long)CHANNEL_SUBTYPE.NVR)
            {
                args.Status.m_bPTZautho = true;
                m_CommonMenu.Ptzctrlpanel.ActivatePTZcontrol((XScreen)sender, args.Status);
            }
            else
            {
                args.Status.m_bPTZautho = false;
                m_CommonMenu.Ptzctrlpanel.DeactivatePTZcontrol();
            }

            Guid uid = Guid.Empty;
            // The main timeline's uuid identifies the channel it is currently showing, which is
            // the previously selected tile's channel.
            uid = MainTimelineCtrl.GetUuid();

            if (m_nCurSearchMode == SEARCH_MODE.MANUAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                //if we selected already selected tile on manual mode. we should not do anything. just refresh.
                if (m_curTileStatus.m_CamUuid != Guid.Empty && m_curTileStatus.m_CamUuid == uid)
                {
                    bool bExist = false;
                    //if find ch
                    List<ASSIGN_CH_INFO> ltCh = new List<ASSIGN_CH_INFO>();

                    // Copies the list under the lock so the timeline and button calls below run
                    // without holding it.
                    lock (m_ltChannelInfo)
                    {
                        for (int i = 0; i < m_ltChannelInfo.Count; i++)
                        {
                            ltCh.Add(m_ltChannelInfo[i]);
                        }
                    }

                    for (int i = 0; i < ltCh.Count; i++)
                    {
                        if (ltCh[i].nUuid == m_curTileStatus.m_CamUuid)
                        {
                            // Restores the scale, time range, playing state, speed and slow flag
                            // that were stored for this channel.
                            MainTimelineCtrl.SetTimeLineConfigInfo(ltCh[i].TimeLineConfig.nScaleMode, ltCh[i].TimeLineConfig.startUnitTime, ltCh[i].TimeLineConfig.endUnitTime, ltCh[i].TimeLineConfig.nTotalNum, ltCh[i].TimeLineConfig.bPlaying, ltCh[i].TimeLineConfig.nSpeed, ltCh[i].TimeLineConfig.bSlow);
                            SetMainTimeLinePanelEnable(true);
                            SetPlayControlBtn(ltCh[i].TimeLineConfig.bPlaying, ltCh[i].TimeLineConfig.bSlow, true);
                            SetZoomBtn();
                            bExist = true;
                            break;
                        }
                    }

                    // With no stored entry, the panel is disabled. The play buttons are reset only
                    // if at least one of them is enabled.
                    if (!bExist)
                    {
                        SetMainTimeLinePanelEnable(false);
                        if (StopBtn.Enabled || PlayBtn.Enabled)
                        {
                            SetPlayControlBtn(false, false, false);
                        }
                    }
                    return;
                }
            }

            // Saves the current main timeline config into the outgoing channel's entry, so that
            // reselecting that channel later restores it. The entry is replaced in place at the
            // same index.
            if (m_nCurSearchMode == SEARCH_MODE.MANUAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                //Save Cur Main Timeline config to assign channel info
                lock (m_ltChannelInfo)
                {
                    for (int i = 0; i < m_ltChannelInfo.Count; i++)
                    {
                        if (m_ltChannelInfo[i].nUuid == uid)
                        {
                            ASSIGN_CH_INFO ach = m_ltChannelInfo[i];
                            uint nScaleMode = 0;
                            SYSTEM_TIME startUnitTime = SYSTEM_TIME.Now;
                            SYSTEM_TIME endUnitTime = SYSTEM_TIME.Now;
                            uint nTotalNum = 0;
                            bool bPlaying = false;
                            int nSpeed = 0;
                            bool bSlow = false;

                            MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startUnitTime, ref endUnitTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);
                            ach.SetMainTimeLineInfo(nScaleMode, startUnitTime, endUnitTime, nTotalNum, bPlaying, nSpeed, bSlow);
                            m_ltChannelInfo.RemoveAt(i);
                            m_ltChannelInfo.Insert(i, ach);
                            break;
                        }
                    }
                }
            }
            else
            {
                //Smart search mode
                lock (m_ltSmartChannelInfo)
                {
                    // In smart mode the entry is matched on the newly selected tile's camera
                    // rather than on uid. The current main timeline config is therefore stored
                    // under the new tile's entry.
                    for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                    {
                        if (m_ltSmartChannelInfo[i].nUuid == args.Status.m_CamUuid)
                        {
                            ASSIGN_CH_INFO ach = m_ltSmartChannelInfo[i];
                            uint nScaleMode = 0;
                            SYSTEM_TIME startUnitTime = SYSTEM_TIME.Now;
                            SYSTEM_TIME endUnitTime = SYSTEM_TIME.Now;
                            uint nTotalNum = 0;
                            bool bPlaying = false;
                            int nSpeed = 0;
                            bool bSlow = false;

                            MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startUnitTime, ref endUnitTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);
                            ach.SetMainTimeLineInfo(nScaleMode, startUnitTime, endUnitTime, nTotalNum, bPlaying, nSpeed, bSlow);

                            m_ltSmartChannelInfo.RemoveAt(i);
                            m_ltSmartChannelInfo.Insert(i, ach);
                            break;
                        }
                    }
                }
            }
            
            // A tile with no open media clears the main timeline and deselects any timeline row.
            // It also disables playback controls and clears the main timeline's screen-assign
            // flag.
            if (!args.Status.m_bMediaOpen)
            {
                MainTimelineCtrl.ClearAll();
                
                if (m_ltTimeSearch != null && m_ltTimeSearch.GetContentTotalCnt() > 0)
                {
                    m_ltTimeSearch.DoSelectTimeLineControl(Guid.Empty);
                }
                
                SetMainTimeLinePanelEnable(false);
                SetPlayControlBtn(false, false, false);
                SetZoomBtn();
                MainTimelineCtrl.SetScreenAssignFlag(false);
            }
            else if (m_ltTimeSearch == null)
            {
                SetMainTimeLinePanelEnable(false);
                SetPlayControlBtn(false, false, false);
            }
            else
            {
                // When no timeline row exists for the tile's camera, the main timeline is cleared
                // and the play buttons are disabled.
                if (!m_ltTimeSearch.DoSelectTimeLineControl(args.Status.m_CamUuid))
                {
                    MainTimelineCtrl.ClearAll();
                    
                    SetPlayControlBtn(false, false, false);
                }
            }

            // The play time defaults to a new SYSTEM_TIME when the tile has no camera or no
            // timeline row. The bookmark highlight is refreshed either way.
            SYSTEM_TIME curPlayTime = new SYSTEM_TIME();
            if (m_curTileStatus != null && m_curTileStatus.m_CamUuid != Guid.Empty && m_ltTimeSearch != null)
            {
                TimeLineControl tlCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(m_curTileStatus.m_CamUuid);
                if (tlCtrl != null)
                {
                    curPlayTime = tlCtrl.GetCurTime();
                }
            }
            SelectTheNearestBookmark(curPlayTime);
        }

        /// <summary>
        /// function when PlaybackTime is notified
        /// </summary>
        /// <param name="sender">Xscreen</param>
        /// <param name="args">args</param>
        private void OnNotifyPlaybackTime(object sender, PlaybackEventArgs args)
        {
            //Set CurTime for search 
            Guid uid = Guid.Empty;
            // Finds the reporting channel by media ID and tile ID; Exists and Find run without the
            // lock. If no entry matches, uid stays Guid.Empty and the main timeline is not
            // touched.
            if (m_nCurSearchMode == SEARCH_MODE.MANUAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                if (m_ltChannelInfo.Exists(c => c.nMediaID == args.m_nMediaID && c.nTileID == args.m_nTileID))
                {
                    ASSIGN_CH_INFO ach = m_ltChannelInfo.Find(c => c.nMediaID == args.m_nMediaID && c.nTileID == args.m_nTileID);
                    //if changed day
                    if (!m_bSECFileMode)
                    {
                        // m_prevOrNextRecording maps a channel to a target time. While reported
                        // times are still earlier than the target, the timer is restarted, PLAY at
                        // speed 1 is requested from the reported time, and the report is dropped.
                        // Once the target is reached, the timer stops, the whole map is cleared
                        // for all channels, and the loading image is hidden.
                        if (m_prevOrNextRecording.ContainsKey(ach.nUuid))
                        {
                            if (m_prevOrNextRecording[ach.nUuid] > args.m_tRecTime)
                            {
                                // restart timer
                                m_TimelineRequestTimer.Stop();
                                m_TimelineRequestTimer.Start();
                                RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PLAY, 1, args.m_tRecTime);
                                return;
                            }
                            else
                            {
                                m_TimelineRequestTimer.Stop();
                                m_prevOrNextRecording.Clear();
                                HideLoadingImage();
                            }
                        }
                        else if (ach.TimeLineConfig.nSpeed == 0)
                        {
                            if (m_curDate.ToDateTime().Date != args.m_tRecTime.ToDateTime().Date)
                            {
                                return;
                            }

                        }
                        else if (ach.TimeLineConfig.nSpeed > 0)
                        {
                            if (m_curDate.ToDateTime() < args.m_tRecTime.ToDateTime().Date)
                            {
                                if (ach.bFrameReceived)
                                {
                                    RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PAUSE, 0, m_curDate);
                                }
                                return;
                            }
                        }
                        else if (ach.TimeLineConfig.nSpeed < 0)
                        {
                            if (m_curDate.ToDateTime() > args.m_tRecTime.ToDateTime().Date)
                            {
                                if (ach.bFrameReceived)
                                {
                                    RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PAUSE, 0, m_curDate);
                                }
                                return;
                            }
                        }
                    }
                    
                    //Set first time flag 
                    if (!ach.bFrameReceived)
                    {
                        lock (m_ltChannelInfo)
                        {
                            for (int i = 0; i < m_ltChannelInfo.Count; i++)
                            {
                                if (ach.nUuid == m_ltChannelInfo[i].nUuid)
                                {
                                    ASSIGN_CH_INFO ach1 = m_ltChannelInfo[i];
                                    ach1.bFrameReceived = true;
                                    m_ltChannelInfo.RemoveAt(i);
                                    m_ltChannelInfo.Insert(i, ach1);
                                    break;
                                }
                            }
                        }
                    }
                    
                    //update timeline by day
                    if (m_curDate.wDay == args.m_tRecTime.wDay || m_bSECFileMode)
                    {
                        // Only the wDay field is compared. In SEC file mode the row's time is
                        // always updated.
                        m_ltTimeSearch.SetCurTime(ach.nUuid, args.m_tRecTime);
                    }
                    uid = ach.nUuid;
                }
            }
            else
            {
                // Smart search uses the same rules without the SEC file exception. A paused
                // channel that reports another day while a motion search runs is sent PLAY at
                // speed 1 from the reported time.
                if (m_ltSmartChannelInfo.Exists(c => c.nMediaID == args.m_nMediaID && c.nTileID == args.m_nTileID))
                {
                    ASSIGN_CH_INFO ach = m_ltSmartChannelInfo.Find(c => c.nMediaID == args.m_nMediaID && c.nTileID == args.m_nTileID);
                    if (m_prevOrNextRecording.ContainsKey(ach.nUuid))
                    {
                        if (m_prevOrNextRecording[ach.nUuid] > args.m_tRecTime)
                        {
                            m_TimelineRequestTimer.Stop();
                            m_TimelineRequestTimer.Start();
                            RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PLAY, 1, args.m_tRecTime);
                            return;
                        }
                        else
                        {
                            m_TimelineRequestTimer.Stop();
                            m_prevOrNextRecording.Clear();
                            HideLoadingImage();
                        }
                    }
                    else if (ach.TimeLineConfig.nSpeed == 0)
                    {
                        if (m_curDate.ToDateTime().Date != args.m_tRecTime.ToDateTime().Date)
                        {
                            if (m_MotionSearchPanel.m_bMotionSearching)
                            {
                                RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PLAY, 1, args.m_tRecTime);
                            }
                            return;
                        }
                    }
                    else if (ach.TimeLineConfig.nSpeed > 0)
                    {
                        if (m_curDate.ToDateTime() < args.m_tRecTime.ToDateTime().Date)
                        {
                            if (ach.bFrameReceived)
                            {
                                RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PAUSE, 0, m_curDate);
                            }
                            return;
                        }
                    }
                    else if (ach.TimeLineConfig.nSpeed < 0)
                    {
                        if (m_curDate.ToDateTime() > args.m_tRecTime.ToDateTime().Date)
                        {
                            if (ach.bFrameReceived)
                            {
                                RequestMediaControl(ach.nUuid, MEDIA_CONTROL.PAUSE, 0, m_curDate);
                            }
                            return;
                        }
                    }
                    
                    //Set first time flag 
                    if (!ach.bFrameReceived)
                    {
                        lock (m_ltSmartChannelInfo)
                        {
                            for (int i = 0; i < m_ltSmartChannelInfo.Count; i++)
                            {
                                if (ach.nUuid == m_ltSmartChannelInfo[i].nUuid)
                                {
                                    ASSIGN_CH_INFO ach1 = m_ltSmartChannelInfo[i];
                                    ach1.bFrameReceived = true;
                                    m_ltSmartChannelInfo.RemoveAt(i);
                                    m_ltSmartChannelInfo.Insert(i, ach1);
                                    break;
                                }
                            }
                        }
                    }
                    
                    //update timeline by day
                    if (m_curDate.wDay == args.m_tRecTime.wDay)
                    {
                        m_ltTimeSearch.SetCurTime(ach.nUuid, args.m_tRecTime);
                    }
                    uid = ach.nUuid;
                }
            }
            
            // The comparison requires MainTimelineCtrl.Tag to hold a Guid string; a null Tag
            // throws. SetMainTimeLineAndMediaOpen copies the Tag from the timeline row.
            if (uid == Guid.Parse(MainTimelineCtrl.Tag.ToString()))
            {
                if (m_curDate.wDay == args.m_tRecTime.wDay || (m_nCurSearchMode == SEARCH_MODE.MANUAL && m_bSECFileMode))
                {
                    // The main timeline cursor is not moved while the user is pressing on its
                    // graph, so a drag is not overridden.
                    if (!MainTimelineCtrl.m_bMousePressedOnGraph)
                    {
                        MainTimelineCtrl.SetCurTime((SYSTEM_TIME)(args.m_tRecTime));
                        MainTimelineCtrl.ReDrawControl();
                    }
                }
                // The counter decreases by one for each report from the main timeline's channel
                // and never goes below zero.
                if (m_nFrameByPrevOrNextFrameBtn > 0)
                {
                    m_nFrameByPrevOrNextFrameBtn--;
                }
                // Runs the bookmark highlight synchronously through the form's Invoke.
                Invoke(new Action(() => { SelectTheNearestBookmark(args.m_tRecTime); }));
            }
        }

        /// <summary>
        /// Highlights in red the bookmark row nearest to curPlayTime and resets any other red row
        /// to gray. Everything runs under a lock on BookmarkSearchCtrl.
        /// </summary>
        private void SelectTheNearestBookmark(CommonLib.SYSTEM_TIME curPlayTime)
        {
            int rowIdxOfTheNearestBookmark = -1;
            lock (BookmarkSearchCtrl)
            {
                List<BaseObj> bookmarks = MainTimelineCtrl.GetBookmarks();
                if (bookmarks != null && bookmarks.Count > 0)
                {
                    // Picks the first bookmark for which no other bookmark is strictly closer, so
                    // ties go to the earlier list item. Example: distances of 50, 10 and 10 ticks
                    // select the second bookmark, and 10 is within 30, so its row is highlighted.
                    Bookmark nearestBookmark = (Bookmark)bookmarks.Find(b1 => bookmarks.Find(b2 => Math.Abs((b2 as Bookmark).m_tStart.Ticks - curPlayTime.Ticks) < Math.Abs((b1 as Bookmark).m_tStart.Ticks - curPlayTime.Ticks)) == null);
                    // A bookmark more than 30 ticks away is not highlighted.
                    // rowIdxOfTheNearestBookmark then stays -1, and the loop below resets every
                    // red row.
                    if (nearestBookmark != null && Math.Abs(nearestBookmark.m_tStart.Ticks - curPlayTime.Ticks) <= 30)
                    {
                        for (int i = 0; i < BookmarkSearchCtrl.RowCount; i++)
                        {
                            DataGridViewRow row = BookmarkSearchCtrl.GetRowByIndex(i);
                            if (nearestBookmark.m_nBookmarkID.Equals((row.Tag as Bookmark).m_nBookmarkID))
                            {
                                if (row.DefaultCellStyle.ForeColor != Color.Red)
                                {
                                    BookmarkSearchCtrl.SetRowForeColor(Color.Red, i);
                                }
                                // If several rows share the bookmark ID, the last one is kept. The
                                // earlier ones turn red here and are reset to gray by the loop
                                // below.
                                rowIdxOfTheNearestBookmark = i;
                            }
                        }
                    }
                }
                for (int j = 0; j < BookmarkSearchCtrl.RowCount; j++)
                {
                    DataGridViewRow row = BookmarkSearchCtrl.GetRowByIndex(j);
                    if (row.DefaultCellStyle.ForeColor == Color.Red && j != rowIdxOfTheNearestBookmark)
                    {
                        BookmarkSearchCtrl.SetRowForeColor(Color.FromArgb(213, 213, 213), j);
                    }
                }
            }
        }

        /// <summary>
        /// Used to re-invoke SetMainTimeLineCtrl on the UI thread.
        /// </summary>
        public delegate void SetTimelineCtrlDelegate(int speed, bool bSlow);
        /// <summary>
        /// function for SetTimelineCtrlDelegate
        /// </summary>
        /// <param name="speed">playback speed</param>
        /// <param name="bSlow">play mode</param>
        public void SetMainTimeLineCtrl(int speed, bool bSlow)
        {
            // The thread check is made on MainTimelineCtrl, but the call is marshalled with the
            // form's Invoke.
            if (MainTimelineCtrl.InvokeRequired)
            {
                SetTimelineCtrlDelegate dele = new SetTimelineCtrlDelegate(SetMainTimeLineCtrl);
                Invoke(dele, new object[] { speed, bSlow });
                return;
            }
            // Starts play on the main timeline with the given speed and slow flag, then calls
            // SetAssignCH_MainTimeLine. The speed is cached in m_nSpeed at the end.
            MainTimelineCtrl.StarPlay();
            MainTimelineCtrl.SetCurPlaySpeed(speed);
            MainTimelineCtrl.SetPlaySlowFlag(bSlow);
            SetAssignCH_MainTimeLine();
            m_nSpeed = speed;
        }

        /// <summary>
        /// function for TimeLineControl
        /// </summary>
        /// <param name="tlControl">control</param>
        public void SetMainTimeLineAndMediaOpen(TimeLineControl tlControl, bool isBySelectCalendar = false, uint tileId = 0)
        {
            // A null control is ignored. Otherwise, the row's Tag, recording data, current time
            // and bookmarks are copied into the main timeline at scale mode 0. Media is then
            // opened, unless the channel already has an entry and a tile on its screen.
            if (tlControl != null)
            {
                if (m_nCurSearchMode == SEARCH_MODE.SMART)
                {
                    Camera cam = m_DataCenter.GetChannel(tlControl.GetUuid()) as Camera;
                    // For a video-analytics camera in smart mode, the advanced panel's gallery
                    // selection is moved to this camera unless the panel already holds its uuid.
                    if (cam != null && cam.ChannelType == CHANNEL_TYPE.VIDEO_ANALY && m_AdvSmartSearchPanel.m_nUuid != cam.Uuid)
                    {
                        //select the list item of Camera Galary in the advance smart search control 
                        m_AdvSmartSearchPanel.SelectCamera(cam.Capability);
                    }
                }
                MainTimelineCtrl.Tag = tlControl.Tag;
                MainTimelineCtrl.SetRecData(tlControl.GetRecData(), tlControl.GetCamId());
                MainTimelineCtrl.SetTimeScaleMode(0);
                MainTimelineCtrl.SetCurTime(tlControl.GetCurTime());
                MainTimelineCtrl.SetBookmarks(tlControl.GetBookmarks());
                MainTimelineCtrl.ReDrawControl();

                // The row's Tag must be a Guid string; Guid.Parse throws otherwise.
                Guid nUID = Guid.Parse(tlControl.Tag.ToString());
                if (m_nCurSearchMode == SEARCH_MODE.MANUAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    lock (m_ltChannelInfo)
                    {
                        int index = m_ltChannelInfo.FindIndex(c => c.nUuid == nUID);
                        if (index >= 0)
                        {
                            // An entry whose tile is still on screen is left as it is and no media
                            // is opened. An entry without a tile is removed so that
                            // MediaOpenSelectItem can assign it again.
                            if (m_xScreen.FindTile(nUID) != null)   //had been assigned
                                return;
                            m_ltChannelInfo.RemoveAt(index);        //will be reassigned
                        }
                    }
                }
                else
                {
                    lock (m_ltSmartChannelInfo)
                    {
                        int index = m_ltSmartChannelInfo.FindIndex(c => c.nUuid == nUID);
                        if (index >= 0)
                        {
                            // Applies the same rule to the smart search screen and its channel
                            // list.
                            if (m_SmartXScreen.FindTile(nUID) != null)     //smart search screen had been assigned
                                return;
                            m_ltSmartChannelInfo.RemoveAt(index);          //will be reassigned
                        }
                    }
                }
                // Reached when the channel has no entry or its stale entry has just been removed.
                MediaOpenSelectItem(tlControl, isBySelectCalendar, tileId);
            }
        }
    }
}
