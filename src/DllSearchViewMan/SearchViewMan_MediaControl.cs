/*
 * Translates playback commands (play, pause, stop, speed and step changes) into calls on the
 * normal or smart screen, and keeps the timeline controls and the bottom play-button bar in step
 * with each channel's play state. The search mode picks the data set: NORMAL and POS use
 * m_ltChannelInfo with m_xScreen, and every other mode uses m_ltSmartChannelInfo with
 * m_SmartXScreen. RequestMediaControl updates the channel record first, then copies its
 * TimeLineConfig into the matching timelines through SetTimeLineConfigInfo, which also refreshes
 * the buttons through SetPlayControlBtn. The button handlers set m_nSpeed, drive the selected tile
 * and MainTimelineCtrl, and mark the bar's state in PlayBtn.Tag so the next click knows whether to
 * play or pause.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Timers;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Xml.XPath;
using CommonMessageForms;
using DllSearchViewMan.Properties;
using System.Windows;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Channels.Entities;
using CommonLib.Control;
using CommonMenuControlLib;
using CommonModuleLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        #region Media제어
        /// <summary>
        /// Applies a media command to the channel whose nUuid equals camUuid. Nothing is sent when
        /// no channel matches. The media ID comes from the first lookup, and the track ID comes
        /// from the record as it stands after UpdateChannelInfo has run.
        /// </summary>
        public void RequestMediaControl(Guid camUuid, MEDIA_CONTROL command, int speed, SYSTEM_TIME startTime)
        {
            var bFindChannel = false;

            // NORMAL and POS share the normal channel list and screen. Every other mode takes the
            // else branch, which does the same work on the smart list and screen.
            if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                uint channel = 0;
                ASSIGN_CH_INFO chInfo = new ASSIGN_CH_INFO();
                // The list is read under its own lock, so another thread holding the lock cannot
                // change it between FindIndex and the indexer.
                lock (m_ltChannelInfo)
                {
                    var nChIdx = m_ltChannelInfo.FindIndex(x => x.nUuid == camUuid);

                    if (nChIdx >= 0)
                    {
                        bFindChannel = true;
                        channel = m_ltChannelInfo[nChIdx].nMediaID;
                        chInfo = m_ltChannelInfo[nChIdx];
                    }
                }

                if (bFindChannel)
                {
                    var mediaCtrl = new MediaCtrl();

                    mediaCtrl.m_nControl = command;
                    mediaCtrl.m_nSpeed = speed;
                    mediaCtrl.Uuid = chInfo.nUuid;

                    // UpdateChannelInfo receives the command, speed and uuid, and the entry is
                    // looked up again below, so the timeline is given the record's values as they
                    // stand after this call.
                    UpdateChannelInfo(mediaCtrl);

                    // The index is looked up again instead of being reused, because the list may
                    // have changed while the lock was released.
                    lock (m_ltChannelInfo)
                    {
                        var nChIdx = m_ltChannelInfo.FindIndex(x => x.nUuid == camUuid);

                        if (nChIdx >= 0)
                        {
                            bFindChannel = true;
                            chInfo = m_ltChannelInfo[nChIdx];
                        }
                    }

                    if (bFindChannel)
                    {
                        SetTimeLineConfigInfo(camUuid, chInfo);
                    }
                    // The channel passed here is nMediaID from the first lookup, and the track ID
                    // comes from the re-read record.
                    m_xScreen.MediaControl(channel, command, speed, startTime, chInfo.nTrackID);
                }
            }
            else
            {
                // Smart-mode path: the same lookup, update, re-read and send sequence as above,
                // run against m_ltSmartChannelInfo and m_SmartXScreen.
                uint channel = 0;
                ASSIGN_CH_INFO chInfo = new ASSIGN_CH_INFO();
                lock (m_ltSmartChannelInfo)
                {
                    var nChIdx = m_ltSmartChannelInfo.FindIndex(x => x.nUuid == camUuid);

                    if (nChIdx >= 0)
                    {
                        bFindChannel = true;
                        channel = m_ltSmartChannelInfo[nChIdx].nMediaID;
                        chInfo = m_ltSmartChannelInfo[nChIdx];
                    }
                }

                if (bFindChannel)
                {
                    var mediaCtrl = new MediaCtrl();

                    mediaCtrl.m_nControl = command;
                    mediaCtrl.m_nSpeed = speed;
                    mediaCtrl.Uuid = chInfo.nUuid;

                    UpdateChannelInfo(mediaCtrl);

                    lock (m_ltSmartChannelInfo)
                    {
                        var nChIdx = m_ltSmartChannelInfo.FindIndex(x => x.nUuid == camUuid);

                        if (nChIdx >= 0)
                        {
                            bFindChannel = true;
                            chInfo = m_ltSmartChannelInfo[nChIdx];
                        }
                    }

                    if (bFindChannel)
                    {
                        SetTimeLineConfigInfo(camUuid, chInfo);
                    }
                    // The command goes to the smart screen, using the smart list's media ID and
                    // track ID.
                    m_SmartXScreen.MediaControl(channel, command, speed, startTime, chInfo.nTrackID);
                }
            }
        }
        #endregion
        #region 타임라인 제어
        /// <summary>
        /// Pushes the play state in chInfo.TimeLineConfig (playing, speed, slow) into the main
        /// timeline when that timeline shows camUuid, and into the time-search timeline registered
        /// for camUuid when one exists. Channel, start, end and selected-channel values in each
        /// timeline are kept as they are.
        /// </summary>
        private void SetTimeLineConfigInfo(Guid camUuid, ASSIGN_CH_INFO chInfo)
        {
            // MainTimelineCtrl.Tag must hold a Guid string. Guid.Parse throws a FormatException
            // for any other text.
            if (Guid.Parse(MainTimelineCtrl.Tag.ToString()) == camUuid)
            {
                uint nChannel = 0;
                SYSTEM_TIME startTime = SYSTEM_TIME.Now;
                SYSTEM_TIME endTime = SYSTEM_TIME.Now;
                uint selectChannel = 0;
                bool playing = false;
                int speed = 0;
                bool bSlow = false;
                // The current values are read first so that the Set call below can write them back
                // unchanged. Only the three play-state arguments come from chInfo.
                MainTimelineCtrl.GetTimeLineConfigInfo(ref nChannel, ref startTime, ref endTime, ref selectChannel, ref playing, ref speed,
                    ref bSlow);
                MainTimelineCtrl.SetTimeLineConfigInfo(nChannel, startTime, endTime, selectChannel, chInfo.TimeLineConfig.bPlaying,
                    chInfo.TimeLineConfig.nSpeed, chInfo.TimeLineConfig.bSlow);

                // The bar follows the main timeline only, so the buttons are refreshed only when
                // camUuid is the channel the main timeline shows.
                SetPlayControlBtn(chInfo.TimeLineConfig.bPlaying, chInfo.TimeLineConfig.bSlow, true);
            }

            // A null result means no time-search timeline is open for this camera, and that step
            // is skipped.
            var refreshTimeline = m_ltTimeSearch.getTimeLineControlbyUuid(camUuid);

            if (refreshTimeline != null)
            {
                uint nChannel = 0;
                bool playing = false;
                SYSTEM_TIME startTime = SYSTEM_TIME.Now;
                SYSTEM_TIME endTime = SYSTEM_TIME.Now;
                uint selectChannel = 0;
                int speed = 0;
                bool bSlow = false;
                refreshTimeline.GetTimeLineConfigInfo(ref nChannel, ref startTime, ref endTime, ref selectChannel, ref playing, ref speed,
                    ref bSlow);

                refreshTimeline.SetTimeLineConfigInfo(nChannel, startTime, endTime, selectChannel,
                    chInfo.TimeLineConfig.bPlaying, chInfo.TimeLineConfig.nSpeed, chInfo.TimeLineConfig.bSlow);
            }
        }

        /// <summary>
        /// Sets the enabled state, image, tooltip and Tag of every playback button from two flags.
        /// bPlaying with bSlow chooses one of four layouts, and bEnable false disables the whole
        /// bar. When called off the UI thread, it re-runs itself on the UI thread through Invoke
        /// and returns.
        /// </summary>
        public void SetPlayControlBtn(bool bPlaying, bool bSlow, bool bEnable)
        {
            // Windows Forms controls may only be changed on the thread that created them, and
            // Invoke blocks until the UI thread has run the call.
            if (this.PlayBtn.InvokeRequired)
            {
                SetPlayControlBtnDelegate setControlDel = SetPlayControlBtn;
                this.Invoke(setControlDel, bPlaying, bSlow, bEnable);
                return;
            }

            if (bEnable)
            {
                StopBtn.Enabled = true;
                PlayBtn.Enabled = true;
                // Time sync is offered only in NORMAL mode outside SEC file mode. A toggled button
                // always stays enabled so the user can switch it off.
                if (m_nCurSearchMode == SEARCH_MODE.NORMAL && !m_bSECFileMode)
                {
                    if (
                            TimeSyncBtn.ButtonToggled)
                    {
                        TimeSyncBtn.Enabled = true;
                    }
                    else
                    {
                        if (m_curTileStatus != null)
                        {
                            if (m_curTileStatus.m_bMediaOpen)
                            {
                                var recorder = m_DataCenter.GetChannel(m_curTileStatus.m_DeviceUuid) as Recorder;
                                if (recorder != null)
                                {
                                    // Both conditions must hold: the recorder is an SD card
                                    // recorder and the tile's play caps include the SDCARD_SYNC
                                    // bit. For example, an eSDCARD recorder whose m_nPlayCapV2
                                    // lacks that bit leaves time sync disabled.
                                    if (recorder.RecorderType == RECORDER_TYPE.eSDCARD &&
                                        (m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.SDCARD_SYNC) == (uint)ePLAY_CAP.SDCARD_SYNC)
                                    {
                                        TimeSyncBtn.Enabled = true;
                                    }
                                    else
                                    {
                                        TimeSyncBtn.Enabled = false;
                                    }
                                }
                            }
                            else
                            {
                                TimeSyncBtn.Enabled = false;
                            }
                        }
                        else
                        {
                            TimeSyncBtn.Enabled = false;
                        }
                    }
                }
                else
                {
                    TimeSyncBtn.Enabled = false;
                }

                // True except in POS mode and in NORMAL mode with SEC file mode. For example,
                // NORMAL with m_bSECFileMode false gives true, so the bookmark button follows the
                // device's UseMemo capability.
                if ((m_nCurSearchMode != SEARCH_MODE.NORMAL || !m_bSECFileMode) && m_nCurSearchMode != SEARCH_MODE.POS)
                {
                    if (m_curTileStatus != null)
                    {
                        if (m_curTileStatus.m_bMediaOpen)
                        {
                            var recorder = m_DataCenter.GetChannel(m_curTileStatus.m_DeviceUuid);

                            if (recorder != null)
                            {
                                // UseMemo is a bit in the device's 64-bit Capability mask, and the
                                // button is enabled only when that bit is set.
                                if ((recorder.Capability & (ulong)eSYS_CAP.UseMemo) == (ulong)eSYS_CAP.UseMemo)
                                    BookmarkBtn.Enabled = true;
                                else
                                    BookmarkBtn.Enabled = false;
                            }
                        }
                        else
                        {
                            BookmarkBtn.Enabled = false;
                        }
                    }
                    else
                    {
                        BookmarkBtn.Enabled = false;
                    }
                }
                else
                {
                    BookmarkBtn.Enabled = false;
                }

                // The four branches below cover every combination of bPlaying and bSlow, so
                // exactly one runs. The "PAUSE" or "PLAY" Tag is what PlayBtn_Click reads to
                // decide what a click means.
                if (bPlaying && !bSlow)
                {
                    PlayBtn.Tag = "PAUSE";
                    PlayBtn.ToolTipText = m_Strings.strPAUSE;
                    PlayBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_pause };
                    if (MainTimelineCtrl != null) MainTimelineCtrl.SetPlaySlowFlag(bSlow);
                    FastBackwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_fastbackward };
                    FastForwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_fastforward };
                    FastBackwardBtn.ToolTipText = m_Strings.strFAST_BACKWARD;
                    FastForwardBtn.ToolTipText = m_Strings.strFAST_FORWORD;
                    FastBackwardBtn.Tag = "FAST";
                    FastForwardBtn.Tag = "FAST";
                    // Fast backward needs a current tile, a speed cap other than NONE, and a
                    // maximum backward cap that is neither 0 nor 1. A maximum of 1 is treated like
                    // having no fast step at all.
                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2) == 0 || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2) == 1)
                    {
                        FastBackwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastBackwardBtn.Enabled = true;
                    }

                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2) == 0 || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2) == 1)
                    {
                        FastForwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastForwardBtn.Enabled = true;
                    }
                    // During playback, frame stepping and the recording buttons are always
                    // disabled.
                    PreviousFrameBtn.Enabled = false;
                    NextFrameBtn.Enabled = false;
                    EndRecordingBtn.Enabled = false;
                    StartRecordingBtn.Enabled = false;
                }
                else if (bPlaying && bSlow)
                {
                    // Slow playback: the speed buttons switch to their slow images and Tag "SLOW",
                    // and they are judged by m_nPlaySpeedSlowCapV2 instead of the normal speed
                    // cap.
                    PlayBtn.Tag = "PAUSE";
                    PlayBtn.ToolTipText = m_Strings.strPAUSE;
                    PlayBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_pause };
                    if (MainTimelineCtrl != null) MainTimelineCtrl.SetPlaySlowFlag(bSlow);
                    FastBackwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_slowbackward };
                    FastForwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_slowforward };
                    FastBackwardBtn.ToolTipText = m_Strings.strSLOW_BACKWARD;
                    FastForwardBtn.ToolTipText = m_Strings.strSLOW_FORWARD;
                    FastBackwardBtn.Tag = "SLOW";
                    FastForwardBtn.Tag = "SLOW";
                    // The slow caps get the same rule as the fast ones: a tile must exist, the cap
                    // must not be NONE, and the maximum must be neither 0 nor 1.
                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedSlowCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 0 || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 1)
                    {
                        FastBackwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastBackwardBtn.Enabled = true;
                    }

                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedSlowCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 0 || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 1)
                    {
                        FastForwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastForwardBtn.Enabled = true;
                    }
                    PreviousFrameBtn.Enabled = false;
                    NextFrameBtn.Enabled = false;
                    EndRecordingBtn.Enabled = false;
                    StartRecordingBtn.Enabled = false;
                }
                else if (!bPlaying && bSlow)
                {
                    // Paused state, which DoStopOrPause sets for PAUSE. The slow speed buttons
                    // stay available and, unlike during playback, frame stepping and recording can
                    // be enabled.
                    PlayBtn.Tag = "PLAY";
                    PlayBtn.ToolTipText = m_Strings.strPLAY;
                    PlayBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_play };
                    if (MainTimelineCtrl != null) MainTimelineCtrl.SetPlaySlowFlag(bSlow);
                    FastBackwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_slowbackward };
                    FastForwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_slowforward };
                    FastBackwardBtn.ToolTipText = m_Strings.strSLOW_BACKWARD;
                    FastForwardBtn.ToolTipText = m_Strings.strSLOW_FORWARD;
                    FastBackwardBtn.Tag = "SLOW";
                    FastForwardBtn.Tag = "SLOW";
                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedSlowCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 0 || GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 1)
                    {
                        FastBackwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastBackwardBtn.Enabled = true;
                    }

                    if (m_curTileStatus == null || m_curTileStatus.m_nPlaySpeedSlowCapV2 == PLAYBACK_SPEED_CAP.PLAYBACK_SPEED_CAP_NONE || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 0 || GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2) == 1)
                    {
                        FastForwardBtn.Enabled = false;
                    }
                    else
                    {
                        FastForwardBtn.Enabled = true;
                    }
                    // Recording is blocked only for an IP camera whose play caps lack
                    // PLAYBACK_REC. Any other device gets both recording buttons enabled.
                    if (m_curTileStatus != null)
                    {
                        bool IPCamera = IsIPCam(m_curTileStatus.m_DeviceUuid);
                        if (IPCamera && (m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) != (uint)ePLAY_CAP.PLAYBACK_REC)
                        {
                            EndRecordingBtn.Enabled = false;
                            StartRecordingBtn.Enabled = false;
                        }
                        else
                        {
                            EndRecordingBtn.Enabled = true;
                            StartRecordingBtn.Enabled = true;
                        }
                    }

                    // Previous frame is enabled by either REVERSE_FRAME_BY_FRAME or PLAYBACK_REC.
                    // For example, caps holding only PLAYBACK_REC still enable it.
                    if (m_curTileStatus != null && ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.REVERSE_FRAME_BY_FRAME)
                                                    == (uint)ePLAY_CAP.REVERSE_FRAME_BY_FRAME || ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) == (uint)ePLAY_CAP.PLAYBACK_REC)))
                    {
                        PreviousFrameBtn.Enabled = true;
                    }
                    else
                    {
                        PreviousFrameBtn.Enabled = false;
                    }

                    if (m_curTileStatus != null && ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.FRAME_BY_FRAME)
                                                    == (uint)ePLAY_CAP.FRAME_BY_FRAME || ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) == (uint)ePLAY_CAP.PLAYBACK_REC)))
                    {
                        NextFrameBtn.Enabled = true;
                    }
                    else
                    {
                        NextFrameBtn.Enabled = false;
                    }
                }
                else if (!bPlaying && !bSlow)
                {
                    // Stopped state: the fast images and Tag return, and the recording and
                    // frame-step rules match the paused state.
                    PlayBtn.Tag = "PLAY";
                    PlayBtn.ToolTipText = m_Strings.strPLAY;
                    PlayBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_play };
                    if (MainTimelineCtrl != null) MainTimelineCtrl.SetPlaySlowFlag(bSlow);
                    FastBackwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_fastbackward };
                    FastForwardBtn.BackgroundImageSet = new Image[] { null, null, null, Resources.bottomframe_timesearch_playbutton_fastforward };
                    FastBackwardBtn.ToolTipText = m_Strings.strFAST_BACKWARD;
                    FastForwardBtn.ToolTipText = m_Strings.strFAST_FORWORD;
                    FastBackwardBtn.Tag = "FAST";
                    FastForwardBtn.Tag = "FAST";
                    // Fast speeds are never offered while stopped, whatever the tile's caps allow.
                    FastBackwardBtn.Enabled = false;
                    FastForwardBtn.Enabled = false;
                    if (m_curTileStatus != null)
                    {
                        bool IPCamera = IsIPCam(m_curTileStatus.m_DeviceUuid);
                        if (IPCamera && (m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) != (uint)ePLAY_CAP.PLAYBACK_REC)
                        {
                            EndRecordingBtn.Enabled = false;
                            StartRecordingBtn.Enabled = false;
                        }
                        else
                        {
                            EndRecordingBtn.Enabled = true;
                            StartRecordingBtn.Enabled = true;
                        }
                    }

                    if (m_curTileStatus != null && ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.REVERSE_FRAME_BY_FRAME)
                                                    == (uint)ePLAY_CAP.REVERSE_FRAME_BY_FRAME || ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) == (uint)ePLAY_CAP.PLAYBACK_REC)))
                    {
                        PreviousFrameBtn.Enabled = true;
                    }
                    else
                    {
                        PreviousFrameBtn.Enabled = false;
                    }

                    if (m_curTileStatus != null && ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.FRAME_BY_FRAME)
                                                    == (uint)ePLAY_CAP.FRAME_BY_FRAME || ((m_curTileStatus.m_nPlayCapV2 & (uint)ePLAY_CAP.PLAYBACK_REC) == (uint)ePLAY_CAP.PLAYBACK_REC)))
                    {
                        NextFrameBtn.Enabled = true;
                    }
                    else
                    {
                        NextFrameBtn.Enabled = false;
                    }
                }
            }
            else
            {
                // bEnable false disables every button on the bar, including time sync and
                // bookmark, and resets the Play tooltip.
                PreviousFrameBtn.Enabled = false;
                NextFrameBtn.Enabled = false;
                EndRecordingBtn.Enabled = false;
                StartRecordingBtn.Enabled = false;
                StopBtn.Enabled = false;
                PlayBtn.Enabled = false;
                FastBackwardBtn.Enabled = false;
                FastForwardBtn.Enabled = false;
                PlayBtn.ToolTipText = m_Strings.strPLAY;
                TimeSyncBtn.Enabled = false;
                BookmarkBtn.Enabled = false;
            }
        }

        /// <summary>
        /// Enables or disables the main timeline together with its refresh button, marshalling to
        /// the UI thread through Invoke when needed.
        /// </summary>
        public void SetMainTimeLinePanelEnable(bool bEnable)
        {
            if (this.MainTimelineCtrl.InvokeRequired)
            {
                SetControlEnableDelegate setControlDel = SetMainTimeLinePanelEnable;
                this.Invoke(setControlDel, bEnable);
                return;
            }

            if (bEnable)
            {
                MainTimelineCtrl.Enabled = bEnable;
                TimeLineRefreshBtn.Enabled = bEnable;
            }
            else
            {
                MainTimelineCtrl.Enabled = bEnable;
                TimeLineRefreshBtn.Enabled = bEnable;
            }

            // In SEC file mode the refresh button stays disabled even when bEnable is true.
            if (IsSECFileMode())
            {
                TimeLineRefreshBtn.Enabled = false;
            }
        }
        #endregion
        #region TimeLine Play Button Event
        /// <summary>
        /// Shared by pause and stop. Both send a STOP command to the media and stop the timeline at
        /// speed 0. They differ only in the resulting button layout and in m_bPauseBtnClicked.
        /// Nothing happens when no tile is selected.
        /// </summary>
        private void DoStopOrPause(MEDIA_CONTROL control)
        {
            if (m_curTileStatus == null) return;
            m_nSpeed = 0;

            // In NORMAL mode with time sync toggled, all synced tiles are stopped together.
            // Otherwise only the selected tile is stopped, at the timeline's current time.
            if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                if (m_nCurSearchMode == SEARCH_MODE.NORMAL && TimeSyncBtn.ButtonToggled)
                {
                    StopAll();
                }
                else
                {
                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.STOP, 0, MainTimelineCtrl.GetCurTime());
                }
            }
            else
            {
                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.STOP, 0, MainTimelineCtrl.GetCurTime());
            }
            MainTimelineCtrl.StopPlay();
            MainTimelineCtrl.SetCurPlaySpeed(0);
            // PAUSE maps to the not-playing, slow layout, which keeps frame stepping available.
            // STOP maps to the not-playing, normal layout.
            if (control == MEDIA_CONTROL.PAUSE)
            {
                SetPlayControlBtn(false, true, true);
                m_bPauseBtnClicked = true;
            }
            else if (control == MEDIA_CONTROL.STOP)
            {
                SetPlayControlBtn(false, false, true);
                m_bPauseBtnClicked = false;
                SetAssignCH_MainTimeLine();
            }

            // Leaving playback also ends refresh mode, and Guid.Empty marks that no main-timeline
            // channel is being refreshed.
            m_bIsRefreshMode = false;
            m_nRefreshMainTimeLineUID = Guid.Empty;

            // This runs for every control value, so on STOP SetAssignCH_MainTimeLine is called
            // twice.
            SetAssignCH_MainTimeLine();
        }

        /// <summary>
        /// A single button both plays and pauses. A Tag of "PAUSE" means playback is running, so
        /// the click pauses. Otherwise playback starts at speed 1 from the timeline's current time.
        /// </summary>
        private void PlayBtn_Click(object sender, EventArgs e)
        {
            if (PlayBtn.Tag == "PAUSE")
            {
                DoStopOrPause(MEDIA_CONTROL.PAUSE);
                return;
            }

            if (m_curTileStatus == null) return;


            var time = MainTimelineCtrl.GetCurTime();

            // Play is refused at 23:59:59 unless in SEC file mode, since the day's timeline has no
            // further second to play from.
            if (time.wHour == 23 && time.wMinute == 59 && time.wSecond == 59 && !m_bSECFileMode)
                return;

            // Play is refused at or after the end of recording, except when the current time is
            // flagged DST (bDST 1) and the end time is not (0). For example, 01:30 DST against an
            // end of 01:10 standard time is still played.
            if (time.ToDateTime() >= MainTimelineCtrl.m_endRecTime.ToDateTime())
            {
                if (!(time.bDST == 1 && MainTimelineCtrl.m_endRecTime.bDST == 0))
                    return;
            }

            // Normal play always starts at speed 1. The trackID of -1 reaches no call, because the
            // time-sync path does not take a track ID.
            m_nSpeed = 1;
            int trackID = -1;

            if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // With time sync toggled, synced playback is restarted from this time instead of
                // one tile being played.
                if (TimeSyncBtn.ButtonToggled)
                {
                    ReStartTimeSync(time, m_nSpeed);
                }
                else
                {
                    // The track ID comes from the channel record whose nUuid matches the uuid of
                    // the main timeline.
                    var chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    trackID = chInfo.nTrackID;
                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, time, trackID);
                }
            }
            else
            {
                var chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                trackID = chInfo.nTrackID;
                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, time, trackID);
            }

            // Once the command is sent, the timeline is started, taken out of slow mode and given
            // the same speed as the media, so its cursor moves at the rate being played.
            MainTimelineCtrl.StarPlay();
            MainTimelineCtrl.SetPlaySlowFlag(false);
            MainTimelineCtrl.SetCurPlaySpeed(m_nSpeed);

            // Switches the bar to the playing, normal layout, which sets PlayBtn.Tag to "PAUSE" so
            // the next click pauses.
            SetPlayControlBtn(true, false, true);
            SetAssignCH_MainTimeLine();

            PlayBtn.ToolTipText = m_Strings.strPAUSE;
        }


        /// <summary>
        /// Matches the System.Timers elapsed-event signature. When the request time limit passes,
        /// it hides the loading image and clears m_prevOrNextRecording, so no pending previous or
        /// next recording lookup is left behind.
        /// </summary>
        public void ElapseTimeLimitForTimelineRequest(Object o, ElapsedEventArgs e)
        {
            HideLoadingImage();
            m_prevOrNextRecording.Clear();
        }
        #endregion
    }
}
