/*
 * Drives the search view's playback navigation: stepping back one frame, jumping to the next
 * recording, the Goto/Search button, the bottom-bar layout for each search tab, filling the list
 * search from cached recordings, and the loading overlay. Most handlers read the main timeline's
 * current time and record data. m_nCurSearchMode then chooses the target: m_xScreen with
 * m_ltChannelInfo, or m_SmartXScreen with m_ltSmartChannelInfo. The selected tile's track ID comes
 * from the entry whose nUuid matches the main timeline's uuid. NextRecordingBtn_Click shows the
 * overlay through ShowLoadingImage and hides it at once when no later recording exists. Tab
 * changes and calendar-driven list filling marshal themselves onto the UI thread with Invoke
 * before touching controls.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Generic;

using CommonLib;
using static CommonLib.Control.SearchTime;
using CommonCustomControlLib;
using CommonMessageForms;
using CommonLib.Channels;
using CommonLib.Control;
using System.Xml.Linq;


namespace DllSearchViewMan
{
    public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
    {
        /// <summary>
        /// Steps the selected tile, or every synchronized tile, back one frame while paused. It
        /// does nothing unless the current time is strictly later than the boundary returned by
        /// GetBeginningOrEndTimeFromTimeline with true.
        /// </summary>
        private void PreviousFrameBtn_Click(object sender, EventArgs e)
        {
            // With no recordings on the main timeline there is no boundary to compare against, so
            // the click is ignored.
            if (MainTimelineCtrl.GetRecData().Count == 0)
                return;

            // Both the current time and the boundary carry a bDST flag that is applied before they
            // are compared below.
            CommonLib.SYSTEM_TIME curTime = MainTimelineCtrl.GetCurTime();

            // recording data의 시작 시간을 과거로 너무 거슬러 올라가지 않도록 PrevRecording 함수랑 같게 수정.
            CommonLib.SYSTEM_TIME endRecTime = GetBeginningOrEndTimeFromTimeline(MainTimelineCtrl, true);

            // Converted to DateTime so the DST adjustment and the comparison work on plain values.
            DateTime curDateTime = curTime.ToDateTime();
            DateTime endRecDateTime = endRecTime.ToDateTime();

            // <-------------------------- FALL BACK METHOD [S] ------------------------->
            if (curTime.bDST == 1)
                curDateTime = curDateTime.AddHours(-1);
            // A time flagged bDST = 1 is moved back one hour so both sides compare on the same
            // basis; for example 01:30 with bDST 1 compares as 00:30 against an unflagged
            // boundary.
            if (endRecTime.bDST == 1)
                endRecDateTime = endRecDateTime.AddHours(-1);
            // <-------------------------- FALL BACK METHOD [E] ------------------------->

            if (curDateTime <= endRecDateTime)
                return;

            // Reaching here means the current time is past the boundary. Speed is zeroed in the
            // field and on the timeline so the frame step happens from a paused state.
            m_nSpeed = 0;

            // Stays -1 on the synchronized path, which needs no per-tile track.
            int nMaskingTrackID = -1;

            // The timeline's speed is cleared as well as m_nSpeed, so the play-speed display
            // matches the paused state.
            MainTimelineCtrl.SetCurPlaySpeed(0);
            
            // TIME and POS modes drive m_xScreen and its channel list; every other mode drives
            // m_SmartXScreen with the smart channel list.
            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // Outside SEC file mode with time sync toggled on, all tiles step together through
                // DoSynchronization. Otherwise only the selected tile steps.
                if (m_bSECFileMode == false && TimeSyncBtn.ButtonToggled == true)
                {
                    // The synchronized step takes no time or track; each tile steps from its own
                    // position.
                    m_xScreen.DoSynchronization(MEDIA_CONTROL.PREV_FRAME);
                }
                else
                {
                    // The assignment for the main timeline's channel supplies the track ID used
                    // for the selected tile.
                    ASSIGN_CH_INFO curAssignInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    // This track ID is the only value taken from the assignment entry.
                    nMaskingTrackID = curAssignInfo.nTrackID;

                    // The current time is read from the timeline again rather than reusing
                    // curTime.
                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PREV_FRAME, -1, MainTimelineCtrl.GetCurTime(), nMaskingTrackID);
                }
            }
            else
            {
                // Same lookup as the TIME/POS branch, but against the smart channel assignments.
                ASSIGN_CH_INFO curAssignInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                nMaskingTrackID = curAssignInfo.nTrackID;
                // Smart modes never use the synchronized path; only the selected smart tile steps
                // back.
                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PREV_FRAME, -1, MainTimelineCtrl.GetCurTime(), nMaskingTrackID);
            }

            // Counts frame steps issued from this button.
            ++m_nFrameByPrevOrNextFrameBtn;
        }

        /// <summary>
        /// Seeks to the start of the recording after the current position. It requires a tile
        /// status, the CAP_SEEK_RECORDING capability bit and at least one recording on the main
        /// timeline.
        /// </summary>
        private void NextRecordingBtn_Click(object sender, EventArgs e)
        {
            // With no selected tile status there are no capability bits to check, so nothing is
            // done.
            if (m_curTileStatus == null)
                return;

            // The capability is a bit in m_nPlayCapV2; if the bit is clear the button does
            // nothing.
            if ((m_curTileStatus.m_nPlayCapV2 & (uint)PLAY_CAP_MODE_V2.CAP_SEEK_RECORDING) == 0) // next recording은 불가능하게 수정.
                return;

            // An empty record list leaves no next recording to resolve.
            if (MainTimelineCtrl.GetRecData().Count == 0)
                return;

            // CAUTION - FHD에서 SETTING 저 창 크기를 IDLE한 상태에서 확인하면 searchTime Loading Image Control 크기를 잘못 잡아서 Start 일때 약간 다르게 나옴.. 흠.. 118->114
            Size loadingVisionSize = Size.Empty;
            // The overlay covers the time search content panel plus 3 px of height on the time
            // tab. On the other tabs it covers the list search control minus 18 px.
            if( m_nSelectTabIndex == (int)SEARCH_TAB_BUTTON.TIME_SEARCH)
                loadingVisionSize = new System.Drawing.Size(m_ltTimeSearch.ContentPanel.Size.Width, m_ltTimeSearch.ContentPanel.Size.Height + 3);
            else
                loadingVisionSize = new Size(this.ListSearchCtrl.Size.Width, this.ListSearchCtrl.Size.Height - 18);

            // Starts empty and is set by one of the two branches below.
            Point loadingLocation = Point.Empty;
            // X is the form's left edge plus the tab background's X plus 15. Y is the form's
            // bottom minus the covered control's height plus 5, so the overlay sits over that
            // control.
            if (m_nSelectTabIndex == (int)SEARCH_TAB_BUTTON.TIME_SEARCH)
                loadingLocation = new System.Drawing.Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - m_ltTimeSearch.Size.Height + 5);
            else
                loadingLocation = new System.Drawing.Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - this.ListSearchCtrl.Size.Height + 5);

            // ShowLoadingImage returns early while an undisposed loading form exists, so repeated
            // clicks do not stack overlays.
            ShowLoadingImage(LOADING_STYLE.MULTI_IMG, loadingVisionSize, loadingLocation);
            // The request timer is re-armed with a 5000 ms interval on every click.
            m_TimelineRequestTimer.Interval = 5000;
            // Start is called after the interval is set, so each click runs with the 5000 ms
            // interval.
            m_TimelineRequestTimer.Start();

            // curTime is the input that the next call rewrites in place.
            CommonLib.SYSTEM_TIME curTime = MainTimelineCtrl.GetCurTime();
            // Default track ID, replaced in the non-synchronized branches below.
            int nMaskingTrackID = -1;

            // Passed by ref with false; the call rewrites curTime, and the result is the target of
            // the seek sent below.
            MainTimelineCtrl.GetRecTimeForStartEndRecording(ref curTime, false);

            // Cleared so the map holds only this request's target.
            m_prevOrNextRecording.Clear();

            // A target at or after the timeline's m_endRecTime means there is no later recording,
            // so the overlay is hidden immediately. Otherwise the target is stored under the main
            // timeline uuid. The seek is sent in both cases.
            if (curTime >= MainTimelineCtrl.m_endRecTime)
            {
                // Only the overlay is affected here; the seek request below is still issued.
                HideLoadingImage();
            }
            else
            {
                // The target is keyed by the main timeline's uuid.
                m_prevOrNextRecording[MainTimelineCtrl.GetUuid()] = curTime;
            }

            // Same mode split as the frame step: TIME and POS use m_xScreen, other modes use
            // m_SmartXScreen.
            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // Unlike the frame step, the synchronized path is limited to TIME mode, so POS
                // mode always seeks only the selected tile.
                if ((m_nCurSearchMode == SEARCH_MODE.TIME) &&
                    (m_bSECFileMode == false) && (TimeSyncBtn.ButtonToggled == true))
                {
                    // Starts the synchronized seek from the resolved time with 1 and false as
                    // passed here.
                    xScreen.BeginTimeSyncMode(MEDIA_CONTROL.NEXT_RECORDING, curTime, 1, false);
                }
                else
                {
                    // Looks up the main timeline's assignment to get the selected tile's track.
                    ASSIGN_CH_INFO curAssignInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    // The track ID passed with the seek comes from this assignment.
                    nMaskingTrackID = curAssignInfo.nTrackID;

                    // Only the selected tile seeks, to the resolved next-recording time.
                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.NEXT_RECORDING, 1, curTime, nMaskingTrackID);
                }
            }
            else
            {
                // Smart modes look up the selected tile in the smart channel list.
                ASSIGN_CH_INFO curAssignInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                // Same track lookup as the TIME/POS branch, against the smart assignments.
                nMaskingTrackID = curAssignInfo.nTrackID;
                // The smart screen receives the same NEXT_RECORDING command and resolved time.
                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.NEXT_RECORDING, 1, curTime, nMaskingTrackID);
            }
        }

        /// <summary>
        /// Acts on the selected tab. On the time tab it moves the selected tile and every assigned
        /// channel to the picker's time of day. On the list tab it reloads the list for the picked
        /// start and end times. Other tabs do nothing.
        /// </summary>
        private void GotoBtn_Click(object sender, EventArgs e)
        {
            // Stays -1 until the selected tile's assignment is found.
            int nMaskingTrackID = -1;
            // Only the TIME_SEARCH and LIST_SEARCH tabs are handled.
            switch (m_nSelectTabIndex)
            {
                // Time search tab: move playback to the picked time of day.
                case (int)SEARCH_TAB_BUTTON.TIME_SEARCH:
                    {
                        // Only hour, minute and second of the picker value are used; the date
                        // comes from elsewhere.
                        DateTime gotoTime = GoToTimePickerCtrl.GetTime();

                        // Placeholder, overwritten in both branches below before use.
                        CommonLib.SYSTEM_TIME systemTime = (CommonLib.SYSTEM_TIME)CommonLib.SYSTEM_TIME.Now;
                        // Goto needs at least one timeline row, a selected tile with a non-empty
                        // camera uuid, and at least one channel assignment in either list.
                        if (m_ltTimeSearch == null ||
                            (m_ltTimeSearch.GetContentTotalCnt() == 0))
                            return;

                        // Without a selected tile status there is no tile to move.
                        if (m_curTileStatus == null)
                            return;

                        // The goto proceeds if either assignment list has entries.
                        if (m_ltChannelInfo.Count == 0 &&
                            m_ltSmartChannelInfo.Count == 0)
                            return;

                        // A selected tile whose camera uuid is Guid.Empty has no channel to move.
                        if (m_curTileStatus.m_CamUuid == Guid.Empty)
                            return;

                        // In SEC file mode the date comes from the selected row's timeline; with
                        // no row selected the goto is dropped.
                        if (IsSECFileMode())
                        {
                            // -1 means no row is selected.
                            int curRow = m_ltTimeSearch.GetCurSelIndexRow();
                            // Fallback date, used when the selected row has no timeline control.
                            CommonLib.SYSTEM_TIME curTime = CommonLib.SYSTEM_TIME.Now;

                            if (curRow != -1)
                            {
                                // The selected row's timeline supplies the date for the goto.
                                TimeLineControl timeLineControl = m_ltTimeSearch.getTimeLineControl(curRow);
                                if (timeLineControl != null)
                                    curTime = timeLineControl.GetCurTime();
                            }
                            else
                            {
                                // Without a selected row there is no date to combine with the
                                // picked time.
                                return;
                            }

                            // Combines the row's date with the picked hour, minute and second;
                            // milliseconds are 0.
                            systemTime = new CommonLib.SYSTEM_TIME((ushort)curTime.wYear, (ushort)curTime.wMonth, (ushort)curTime.wDay, (ushort)gotoTime.Hour, (ushort)gotoTime.Minute, (ushort)gotoTime.Second, 0);
                        }
                        else
                        {
                            // Outside SEC file mode the view's current date m_curDate supplies the
                            // day.
                            systemTime = new CommonLib.SYSTEM_TIME((ushort)m_curDate.wYear, (ushort)m_curDate.wMonth, (ushort)m_curDate.wDay, gotoTime.Hour, gotoTime.Minute, gotoTime.Second, 0);
                        }

                        // POS mode is excluded, so Goto does nothing there.
                        if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            // The goto is skipped when m_lstScreen is null.
                            if (m_lstScreen != null)
                            {
                                // Time based playback(not by searching), Multi-channel에서 Goto 시간 Record에 가까운 시간으로 보정. GOTO, CLICK시
                                CommonLib.SYSTEM_TIME gotoTimeForMainTimeLine = systemTime;

                                // DST resolution for the main timeline happens only outside SEC
                                // file mode; in SEC file mode the combined time goes straight to
                                // the selected tile.
                                if (!m_bSECFileMode && this.MainTimelineCtrl != null)
                                {
                                    // Stays null unless the main timeline's parent channel is
                                    // found.
                                    Channel ch = null;
                                    if (this.MainTimelineCtrl != null)
                                        ch = m_DataCenter.GetParentChannel(MainTimelineCtrl.GetUuid());

                                    // Only a Recorder parent provides the time zone used for the
                                    // DST flag.
                                    Recorder camera = ch as Recorder;

                                    // Without a Recorder the goto time keeps its original DST
                                    // flag.
                                    if (camera != null)
                                    {
                                        // DST 중복문제 해결위해 추가.
                                        gotoTimeForMainTimeLine.bDST = camera.m_TimeZone.IsDaylightSavingTime(gotoTimeForMainTimeLine.ToDateTime()) ? (byte)1 : (byte)0;

                                        // Inside the timeline's DST duplicate range, and when its
                                        // DST flag is false, the time zone's answer is replaced.
                                        // The flag is copied from the recording that contains the
                                        // goto time.
                                        if (MainTimelineCtrl.GetDstDuplicateRangeStartTime().ToDateTime() <= gotoTimeForMainTimeLine.ToDateTime() &&
                                            gotoTimeForMainTimeLine.ToDateTime() <= MainTimelineCtrl.GetDstDuplicateRangeEndTime().ToDateTime())
                                        {
                                            // DST 중복 시간일 때. (DST 중복 시간이 아니면 TimeLine 코드에서 DST 계산해서 넣어줌)
                                            if (MainTimelineCtrl.GetDSTFlag() == false)
                                            {
                                                // Term 없으면
                                                Record matchRec = MainTimelineCtrl.GetRecData().Find((Record rec) =>
                                                {
                                                    // Both ends are inclusive; Find returns the first
                                                    // recording containing the goto time.
                                                    if (rec.m_tStart <= gotoTimeForMainTimeLine && gotoTimeForMainTimeLine <= rec.m_tEnd)
                                                        return true;
                                                    else
                                                        return false;
                                                });

                                                // With no containing recording, the time zone's DST
                                                // flag stays.
                                                if (matchRec != null)
                                                {
                                                    // The start time is checked first, so when both ends
                                                    // of the recording lie in the duplicate range the
                                                    // start's flag wins.
                                                    if (MainTimelineCtrl.GetDstDuplicateRangeStartTime().ToDateTime() <= matchRec.m_tStart.ToDateTime() &&
                                                        matchRec.m_tStart.ToDateTime() <= MainTimelineCtrl.GetDstDuplicateRangeEndTime().ToDateTime())
                                                    {
                                                        // The goto time takes the DST flag of the
                                                        // recording's start.
                                                        gotoTimeForMainTimeLine.bDST = matchRec.m_tStart.bDST;
                                                    }
                                                    else if (MainTimelineCtrl.GetDstDuplicateRangeStartTime().ToDateTime() <= matchRec.m_tEnd.ToDateTime() &&
                                                        matchRec.m_tEnd.ToDateTime() <= MainTimelineCtrl.GetDstDuplicateRangeEndTime().ToDateTime())
                                                    {
                                                        // The goto time takes the DST flag of the
                                                        // recording's end, used only when the start lies
                                                        // outside the range.
                                                        gotoTimeForMainTimeLine.bDST = matchRec.m_tEnd.bDST;
                                                    }
                                                }
                                            }
                                        }
                                    }

                                    // The snapped result from GetTimeNearRecord is what the
                                    // selected tile is sent below.
                                    if (this.MainTimelineCtrl != null)
                                        gotoTimeForMainTimeLine = this.MainTimelineCtrl.GetTimeNearRecord(gotoTimeForMainTimeLine);
                                }

                                // TIME mode moves the selected tile on m_xScreen; SMART and
                                // MASKING move it on m_SmartXScreen with the smart assignments.
                                if (m_nCurSearchMode == SEARCH_MODE.TIME)
                                {
                                    var curAssignInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                                    nMaskingTrackID = curAssignInfo.nTrackID;
                                    // The goto is issued as a NEXT_RECORDING command with 1,
                                    // carrying the target time.
                                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.NEXT_RECORDING, 1, gotoTimeForMainTimeLine, nMaskingTrackID);
                                }
                                else
                                {
                                    // SMART and MASKING use the smart assignment list to find the
                                    // selected tile's track.
                                    var curAssignInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                                    // Track ID of the selected tile's channel in the smart
                                    // assignments.
                                    nMaskingTrackID = curAssignInfo.nTrackID;
                                    // The smart screen receives the same NEXT_RECORDING goto with
                                    // the snapped time.
                                    m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.NEXT_RECORDING, 1, gotoTimeForMainTimeLine, nMaskingTrackID);
                                }

                                // A copy of the assignment list is taken under its lock, so the
                                // loop below iterates a stable snapshot. In MASKING mode the copy
                                // stays empty and only the selected tile moves.
                                List<ASSIGN_CH_INFO> chInfo = new List<ASSIGN_CH_INFO>();
                                if (m_nCurSearchMode == SEARCH_MODE.TIME)
                                {
                                    // The lock is held only while copying.
                                    lock (m_ltChannelInfo)
                                    {
                                        // Entries are copied in list order.
                                        for (int ch = 0; ch < m_ltChannelInfo.Count; ch++)
                                        {
                                            chInfo.Add(m_ltChannelInfo[ch]);
                                        }
                                    }
                                }
                                else if (m_nCurSearchMode == SEARCH_MODE.SMART)
                                {
                                    // The smart list is locked while it is copied.
                                    lock (m_ltSmartChannelInfo)
                                    {
                                        // Entries are copied in list order.
                                        for (int ch = 0; ch < m_ltSmartChannelInfo.Count; ch++)
                                        {
                                            chInfo.Add(m_ltSmartChannelInfo[ch]);
                                        }
                                    }
                                }

                                // Every assigned channel, the selected one included, gets its own
                                // target time and command.
                                for (int nIndex = 0; nIndex < chInfo.Count; ++nIndex)
                                {
                                    // nextrecording은 멈춤 상태라도 다른 channel들은 goto time 이동이 이루어짐으로 

                                    var chContent = m_ltTimeSearch.getTimeLineControlbyUuid(chInfo[nIndex].nUuid);
                                    // Assigned in both branches below before use.
                                    CommonLib.SYSTEM_TIME gotoTimeForEachChannel;

                                    // Outside SEC file mode each channel starts from the shared
                                    // goto time, then gets its DST flag from its own recorder and
                                    // timeline.
                                    if (m_bSECFileMode == false)
                                    {
                                        // Starts from the shared goto time before the per-channel
                                        // DST adjustment.
                                        gotoTimeForEachChannel = systemTime;

                                        // Without a timeline control for this channel, DST
                                        // handling is skipped and the time is used as is.
                                        if (chContent != null)
                                        {
                                            // 각 채널타임으로 이동!!
                                            Recorder camera = m_DataCenter.GetChannel(chInfo[nIndex].nParentUuid) as Recorder;
                                            // The recorder is looked up by the assignment's
                                            // nParentUuid with GetChannel, whereas the selected
                                            // tile used GetParentChannel on the timeline uuid.
                                            if (camera != null)
                                            {
                                                // DST 중복문제 해결위해 추가.
                                                gotoTimeForEachChannel.bDST = camera.m_TimeZone.IsDaylightSavingTime(gotoTimeForEachChannel.ToDateTime()) ? (byte)1 : (byte)0;

                                                // Same duplicate-range rule as the selected tile,
                                                // evaluated against this channel's own timeline
                                                // range and records.
                                                if (chContent.GetDstDuplicateRangeStartTime().ToDateTime() <= gotoTimeForEachChannel.ToDateTime() &&
                                                    gotoTimeForEachChannel.ToDateTime() <= chContent.GetDstDuplicateRangeEndTime().ToDateTime())
                                                {
                                                    // DST 중복 시간일 때. (DST 중복 시간이 아니면 TimeLine 코드에서 DST 계산해서 넣어줌)
                                                    if (chContent.GetDSTFlag() == false)
                                                    {
                                                        // Term 없으면
                                                        Record matchRec = chContent.GetRecData().Find((Record rec) =>
                                                        {
                                                            // Inclusive on both ends; the first matching
                                                            // recording is used.
                                                            if (rec.m_tStart <= gotoTimeForEachChannel && gotoTimeForEachChannel <= rec.m_tEnd)
                                                                return true;
                                                            else
                                                                return false;
                                                        });

                                                        // No containing recording leaves the time zone's
                                                        // flag in place.
                                                        if (matchRec != null)
                                                        {
                                                            // Start end wins over end when both lie inside the
                                                            // duplicate range.
                                                            if (chContent.GetDstDuplicateRangeStartTime().ToDateTime() <= matchRec.m_tStart.ToDateTime() &&
                                                                matchRec.m_tStart.ToDateTime() <= chContent.GetDstDuplicateRangeEndTime().ToDateTime())
                                                            {
                                                                // The channel's goto time takes the flag of the
                                                                // recording's start.
                                                                gotoTimeForEachChannel.bDST = matchRec.m_tStart.bDST;
                                                            }
                                                            else if (chContent.GetDstDuplicateRangeStartTime().ToDateTime() <= matchRec.m_tEnd.ToDateTime() &&
                                                                matchRec.m_tEnd.ToDateTime() <= chContent.GetDstDuplicateRangeEndTime().ToDateTime())
                                                            {
                                                                // The channel's goto time takes the flag of the
                                                                // recording's end.
                                                                gotoTimeForEachChannel.bDST = matchRec.m_tEnd.bDST;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    else
                                    {
                                        // In SEC file mode each channel keeps its own timeline's
                                        // date, or today's date if it has no timeline. Only hour,
                                        // minute and second come from the goto time.
                                        var curContentLogTime = chContent != null ? chContent.GetCurTime() : CommonLib.SYSTEM_TIME.Now;
                                        // Milliseconds are set to 0.
                                        gotoTimeForEachChannel = new CommonLib.SYSTEM_TIME(curContentLogTime.wYear, curContentLogTime.wMonth, curContentLogTime.wDay, systemTime.wHour, systemTime.wMinute, systemTime.wSecond, 0);
                                    }

                                    if (chContent != null)
                                    {
                                        // Each channel is snapped with its own timeline's
                                        // GetTimeNearRecord, so channels can land at different
                                        // times.
                                        gotoTimeForEachChannel = chContent.GetTimeNearRecord(gotoTimeForEachChannel);
                                    }

                                    // Each channel's command goes to the screen matching the
                                    // current mode.
                                    if (m_nCurSearchMode == SEARCH_MODE.TIME)
                                    {
                                        // Addressed by the channel's media ID with its own track;
                                        // the trailing null, false and true are passed as given.
                                        m_xScreen.MediaControl(chInfo[nIndex].nMediaID, MEDIA_CONTROL.NEXT_RECORDING, 1, gotoTimeForEachChannel, chInfo[nIndex].nTrackID, null, false, true);
                                    }
                                    else if (m_nCurSearchMode == SEARCH_MODE.SMART)
                                    {
                                        // The same per-channel command goes to the smart screen in
                                        // SMART mode.
                                        m_SmartXScreen.MediaControl(chInfo[nIndex].nMediaID, MEDIA_CONTROL.NEXT_RECORDING, 1, gotoTimeForEachChannel, chInfo[nIndex].nTrackID, null, false, true);
                                    }

                                }
                            }
                        }
                    }
                    // Ends the time search case.
                    break;

                // List search tab: in TIME, SMART or MASKING mode, the start and end picker times
                // are converted with flag 0 and handed to SetListSearchInfo.
                case (int)SEARCH_TAB_BUTTON.LIST_SEARCH:
                    {
                        // POS mode is excluded here as well.
                        if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            // Start of the list search range, read from the start picker.
                            var start = startLogTimePickerCtrl.GetTime();
                            // End of the list search range, read from the end picker.
                            var end = endLogTimePickerCtrl.GetTime();

                            // Both bounds are converted with 0 before being passed on.
                            SetListSearchInfo(ConvertDateTimeToSystemTime(start, 0), ConvertDateTimeToSystemTime(end, 0));
                        }
                    }
                    // Ends the list search case.
                    break;
            }
        }

        /// <summary>
        /// Lets SearchMainTabSelectedIndexChanged re-invoke itself on the UI thread.
        /// </summary>
        private delegate void DeleSearchMainTabSelectedIndexChanged();
        /// <summary>
        /// Shows and hides the bottom-bar controls for the selected tab. The call is marshalled
        /// synchronously onto the UI thread when made from another thread.
        /// </summary>
        private void SearchMainTabSelectedIndexChanged()
        {
            // GotoBtn's handle decides whether marshalling is needed; the re-entrant call then
            // runs the whole method on the UI thread.
            if (GotoBtn.InvokeRequired)
            {
                // The delegate wraps this same method.
                DeleSearchMainTabSelectedIndexChanged dele = new DeleSearchMainTabSelectedIndexChanged(SearchMainTabSelectedIndexChanged);
                // Invoke blocks until the UI-thread call has finished.
                this.Invoke(dele);
                // The rest of the method runs only in the invoked call.
                return;
            }

            // Zoom buttons are refreshed before the tab-specific layout is applied.
            SetTimeLineListZoomBtn();

            // The layout is chosen by m_nSelectTabIndex.
            switch (m_nSelectTabIndex)
            {
                // Time search shows only the single goto time picker.
                case (int)SEARCH_TAB_BUTTON.TIME_SEARCH:
                    {
                        // The list search range controls and date pickers are hidden on the time
                        // tab.
                        startLogTimePickerCtrl.Hide();
                        endLogTimePickerCtrl.Hide();
                        this.lbWaveForTimePicker.Hide();
                        startCalendar.Hide();
                        endCalendar.Hide();
                        startLogDatePickerCtrl.Hide();
                        endLogDatePickerCtrl.Hide();
                        // The goto picker is the only time input shown on this tab.
                        GoToTimePickerCtrl.Show();

                        // The label shows the goto string and is refreshed at once.
                        GotoLabel.Text = m_Strings.strGOTO;
                        GotoLabel.Show();
                        GotoLabel.Refresh();

                        // The button text is the fixed word Goto. Only the last slot of the
                        // four-image set is given an image.
                        this.GotoBtn.Text = "Goto";
                        this.GotoBtn.ToolTipText = m_Strings.strGOTO;
                        // The image set has four slots; only the last is set.
                        this.GotoBtn.BackgroundImageSet = new Image[4] {null, null, null, DllSearchViewMan.Properties.Resources.bottomframe_timesearch_search};
                        // The button is shown on this tab.
                        this.GotoBtn.Show();
                    }
                    break;
                // List search shows the start and end time pickers.
                case (int)SEARCH_TAB_BUTTON.LIST_SEARCH:
                    {
                        // The single goto picker is hidden in favour of the range pickers.
                        GoToTimePickerCtrl.Hide();
                        // Start and end time pickers define the list search range.
                        startLogTimePickerCtrl.Show();
                        endLogTimePickerCtrl.Show();
                        this.lbWaveForTimePicker.Show();

                        // Calendars and date pickers appear only in SEC file mode; otherwise
                        // SetListSearchInfoByCalendar takes the date from m_curDate.
                        if (m_bSECFileMode == true)
                        {
                            startCalendar.Show();
                            endCalendar.Show();
                            startLogDatePickerCtrl.Show();
                            endLogDatePickerCtrl.Show();
                        }

                        // The label is cleared as well as hidden.
                        GotoLabel.Text = "";
                        GotoLabel.Hide();
                        GotoLabel.Refresh();

                        // The same button becomes Search, with a different image in the last slot.
                        this.GotoBtn.Text = "Search";
                        this.GotoBtn.ToolTipText = m_Strings.strSEARCH;
                        this.GotoBtn.BackgroundImageSet = new Image[4] { null, null, null, DllSearchViewMan.Properties.Resources.bottomframe_search_btn };
                        // The button is shown on this tab.
                        this.GotoBtn.Show();
                    }
                    break;

                // Category search hides every time control and the button itself, so GotoBtn_Click
                // cannot be triggered from this tab.
                case (int)SEARCH_TAB_BUTTON.CATEGORY_SEARCH:
                    {
                        // The goto picker is hidden on this tab.
                        GoToTimePickerCtrl.Hide();
                        startLogTimePickerCtrl.Hide();
                        endLogTimePickerCtrl.Hide();
                        this.lbWaveForTimePicker.Hide();

                        // Calendars and date pickers are hidden on this tab regardless of SEC file
                        // mode.
                        startCalendar.Hide();
                        endCalendar.Hide();
                        startLogDatePickerCtrl.Hide();
                        endLogDatePickerCtrl.Hide();

                        // Both the label and the button are hidden.
                        GotoLabel.Hide();
                        GotoBtn.Hide();
                    }
                    break;
            }
        }

        /// <summary>
        /// Pushes m_bCategorySearchFilter to the time search list; does nothing while that list is
        /// null.
        /// </summary>
        public void SetCategorySearchInfoList()
        {
            // No time search list means there is nothing to apply the filter to.
            if (this.m_ltTimeSearch == null)
                return;
            m_ltTimeSearch.SetCategorySearchInfo(m_bCategorySearchFilter);
        }

        /// <summary>
        /// Lets SetListSearchInfoByCalendar re-invoke itself on the UI thread.
        /// </summary>
        private delegate void SetListSearchInfoByCalendarDelegate(System.DateTime startTime, System.DateTime endTime);
        /// <summary>
        /// Appends rows to ListSearchCtrl for cameras not yet listed. A row is added for each
        /// cached recording whose start time falls in the given window.
        /// </summary>
        private void SetListSearchInfoByCalendar(System.DateTime startTime, System.DateTime endTime)
        {
            // Marshals the call, with both times, onto the UI thread.
            if (ListSearchCtrl.InvokeRequired)
            {
                SetListSearchInfoByCalendarDelegate del = new SetListSearchInfoByCalendarDelegate(SetListSearchInfoByCalendar);
                // Both DateTime arguments are packed for the invoked call.
                this.Invoke(del, new object[] { startTime, endTime });
                return;
            }

            // Only the time of day of each argument is kept; the date comes from the date pickers
            // in SEC file mode and from m_curDate otherwise.
            if (m_bSECFileMode == true)
            {
                // Filled from the date pickers just below.
                string startDate = "";
                string endDate = "";
                // The pickers return dates as strings, parsed with Convert.ToDateTime.
                startDate = startLogDatePickerCtrl.GetCurrentDate();
                endDate = endLogDatePickerCtrl.GetCurrentDate();

                // The parsed values supply only year, month and day.
                DateTime startTimePickerDate = Convert.ToDateTime(startDate);
                DateTime endTimePickerDate = Convert.ToDateTime(endDate);
                // The fields are not zero-padded; 9:05:00 is written as 9:5:0 before
                // DateTime.Parse reads the string back.
                startTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", startTimePickerDate.Year, startTimePickerDate.Month, startTimePickerDate.Day, startTime.Hour, startTime.Minute, startTime.Second));
                endTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", endTimePickerDate.Year, endTimePickerDate.Month, endTimePickerDate.Day, endTime.Hour, endTime.Minute, endTime.Second));
            }
            else
            {
                // Outside SEC file mode both bounds use the view's current date m_curDate.
                startTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, startTime.Hour, startTime.Minute, startTime.Second));
                endTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, endTime.Hour, endTime.Minute, endTime.Second));
            }

            // With no cached search results nothing is added.
            if (m_lstSearchTime.Count > 0)
            {
                // Holds the distinct camera uuids already present in the list.
                List<Guid> matchGuids = new List<Guid>();
                // Collects the distinct camera uuids of the rows already in the list, read from
                // each row's Record tag.
                for (int rowCount = 0; rowCount < ListSearchCtrl.RowCount; rowCount++)
                {
                    // Each row's Tag is cast to Record to read its camera uuid.
                    var rec1 = (Record)ListSearchCtrl.GetRowByIndex(rowCount).Tag;

                    // List<Guid>.Find returns Guid.Empty when nothing matches, which is how "not
                    // yet collected" is detected.
                    var matchGuid = matchGuids.Find(camUuid => camUuid == rec1.m_CamUuid);
                    if (matchGuid == Guid.Empty)
                    {
                        // Each camera uuid is added once, however many rows it has.
                        matchGuids.Add(rec1.m_CamUuid);
                    }
                }

                // Each cached search entry is processed in order.
                for (int reloadCount = 0; reloadCount < m_lstSearchTime.Count; reloadCount++)
                {
                    // One cached search entry per camera.
                    var searchTimeInfo = m_lstSearchTime[reloadCount];
                    // Each entry is identified by the first uuid in its camera list; an entry
                    // whose camera is already listed is skipped as a whole.
                    var matchGuid = matchGuids.Find(camUid => camUid == searchTimeInfo.m_lstCamUuid[0]);
                    if (matchGuid != Guid.Empty)
                    {
                        // 이미 목록에 있는 CAM 은 continue
                        continue;
                    }

                    // Each cached recording of the entry is checked against the window.
                    for (int recCount = 0; recCount < searchTimeInfo.m_lstRecData.Count; recCount++)
                    {
                        // Only the start time is tested, inclusive at both ends; a recording may
                        // end after endTime and still be added.
                        if (searchTimeInfo.m_lstRecData[recCount].m_tStart.ToDateTime() >= startTime &&
                            searchTimeInfo.m_lstRecData[recCount].m_tStart.ToDateTime() <= endTime)
                        {
                            // Start and end are shown as DateTime in the row.
                            DateTime nStart = searchTimeInfo.m_lstRecData[recCount].m_tStart.ToDateTime();
                            DateTime nEnd = searchTimeInfo.m_lstRecData[recCount].m_tEnd.ToDateTime();

                            // The filtering rules depend on SEC file mode.
                            if (m_bSECFileMode == false)
                            {
                                // Outside SEC file mode, DIVISION records are skipped and
                                // CheckCategorySearchFilter must pass. In SEC file mode every
                                // recording in the window is inserted unfiltered.
                                if (searchTimeInfo.m_lstRecData[recCount].m_nRecType != RECORD_TYPE.DIVISION
                                    && CheckCategorySearchFilter(searchTimeInfo.m_lstRecData[recCount].m_nRecType, searchTimeInfo.m_lstRecData[recCount].m_nIVEvtType)==true)
                                {
                                    // VIDEO_ANALYTICS rows show the IV event type in the type
                                    // column; other rows show the record type. Each row holds a
                                    // number, type, camera name, start and end, with the Record as
                                    // its tag. The last argument is true only for the entry's
                                    // final recording.
                                    if (searchTimeInfo.m_lstRecData[recCount].m_nRecType == RECORD_TYPE.VIDEO_ANALYTICS)
                                        ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, searchTimeInfo.m_lstRecData[recCount].m_nIVEvtType, GetCameraName(searchTimeInfo.m_lstRecData[recCount].m_CamUuid.ToString()), nStart, nEnd }, searchTimeInfo.m_lstRecData[recCount], (recCount + 1 < searchTimeInfo.m_lstRecData.Count) ? false : true);
                                    else
                                        ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, searchTimeInfo.m_lstRecData[recCount].m_nRecType, GetCameraName(searchTimeInfo.m_lstRecData[recCount].m_CamUuid.ToString()), nStart, nEnd }, searchTimeInfo.m_lstRecData[recCount], (recCount + 1 < searchTimeInfo.m_lstRecData.Count) ? false : true);
                                }
                            }
                            else
                            {
                                // SEC file rows always show the record type, with the same row
                                // layout and last-argument rule.
                                ListSearchCtrl.Insert(new object[] { ListSearchCtrl.RowCount + 1, searchTimeInfo.m_lstRecData[recCount].m_nRecType, GetCameraName(searchTimeInfo.m_lstRecData[recCount].m_CamUuid.ToString()), nStart, nEnd }, searchTimeInfo.m_lstRecData[recCount], (recCount + 1 < searchTimeInfo.m_lstRecData.Count) ? false : true);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens at most one loading overlay: it returns while an undisposed form exists. MULTI_IMG
        /// fills in an empty size or location from the current tab. FIRST_CONNECT uses both values
        /// as given and starts with count. Any other style opens nothing.
        /// </summary>
        public void ShowLoadingImage(LOADING_STYLE style, Size size, Point location, int count = 0)
        {
            // An undisposed overlay means one is already showing, so no second form is created.
            if (m_LoadingForm != null && !m_LoadingForm.IsDisposed)
                return;

            // MULTI_IMG is the overlay used by NextRecordingBtn_Click.
            if (style == LOADING_STYLE.MULTI_IMG)
            {
                // Same geometry as NextRecordingBtn_Click, except that POS mode uses the list
                // search control's size and position even on the time tab.
                if (size.IsEmpty)
                {
                    if ((m_nSelectTabIndex == (int)SEARCH_TAB_BUTTON.TIME_SEARCH) && (m_nCurSearchMode != SEARCH_MODE.POS))
                        size = new System.Drawing.Size(m_ltTimeSearch.ContentPanel.Size.Width, m_ltTimeSearch.ContentPanel.Size.Height + 3);
                    else
                        size = new Size(this.ListSearchCtrl.Size.Width, this.ListSearchCtrl.Size.Height - 18);
                }

                // An empty location is replaced by a position over the covered control.
                if (location.IsEmpty)
                {
                    if ((m_nSelectTabIndex == (int)SEARCH_TAB_BUTTON.TIME_SEARCH) && (m_nCurSearchMode != SEARCH_MODE.POS))
                        location = new System.Drawing.Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - m_ltTimeSearch.Size.Height + 5);
                    else
                        location = new System.Drawing.Point(this.Location.X + TabBackground.Location.X + 15, this.Bottom - this.ListSearchCtrl.Size.Height + 5);
                }

                // The new form is stored in m_LoadingForm, which ShowLoadingImage and
                // HideLoadingImage both check.
                m_LoadingForm = new LoadingForm(LOADING_STYLE.MULTI_IMG, this);
                // Manual start position lets the computed location take effect.
                m_LoadingForm.StartPosition = FormStartPosition.Manual;
                m_LoadingForm.Size = size;
                m_LoadingForm.Location = location;
                m_LoadingForm.FlushMouseMessage = this.FlushMouseMessage;
                // m_bNeedLoading set here is the flag HideLoadingImage later clears.
                m_LoadingForm.m_bNeedLoading = true;
                // MULTI_IMG starts without a count.
                m_LoadingForm.LoadingStartWithNoParam();
            }
            else if (style == LOADING_STYLE.FIRST_CONNECT)
            {
                // FIRST_CONNECT overlays take size and location exactly as passed.
                m_LoadingForm = new LoadingForm(LOADING_STYLE.FIRST_CONNECT, this);
                m_LoadingForm.Size = size;
                m_LoadingForm.StartPosition = FormStartPosition.Manual;
                m_LoadingForm.Location = location;
                m_LoadingForm.FlushMouseMessage = this.FlushMouseMessage;
                // Started with the caller's count, which defaults to 0.
                m_LoadingForm.LoadingStart(count);
            }
        }

        /// <summary>
        /// Clears m_bNeedLoading on a live MULTI_IMG overlay; it does not close or dispose the
        /// form. FIRST_CONNECT overlays are left untouched.
        /// </summary>
        public void HideLoadingImage()
        {
            // Does nothing when the form is null, disposed or of another style.
            if (m_LoadingForm is null == false && m_LoadingForm.IsDisposed == false && m_LoadingForm.Style == LOADING_STYLE.MULTI_IMG)
            {
                m_LoadingForm.m_bNeedLoading = false;
            }
        }
    }
}
