/*
 * Handles requests sent to the search view and then forwards most of them to RequestEx with
 * MAN_TYPE.DOWN. For opened playback media, it moves the matching timeline and can restart
 * playback at speed 1. On screen control, it refreshes the category filter and stops any POS
 * search still running. IMV and fisheye PTZ commands go to xScreen's handlers. SYNC and TIMESYNC
 * media controls can be played through xScreen's own sync mode. Showing the object type filter
 * ends an active time sync. m_nCurSearchMode is shared state: ALARM and POS modes read
 * m_ltChannelInfo, and every other mode reads m_ltSmartChannelInfo.
 */
namespace DllSearchViewMan
{
    using CommonLib;
    using CommonLib.Channels;
    using CommonLib.Control;
    using CommonModuleLib;
    using CommonMenuControlLib;
    using CommonMessageForms;
    using CommonCustomControlLib;
    using Direct2DScreen;
    using LogLib;
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using System.Drawing.Imaging;
    using XScreenCtrl;
    using XTile;
    using Encoding = System.Text.Encoding;
    using System.Text;
    using System.Timers;
    using System.Windows;

    public partial class SearchViewMan : DockingCustomForm
    {
        #region Request

        /// <summary>
        /// PTZ requests and locally handled SYNC/TIMESYNC controls return 0 and are not forwarded.
        /// Every other path ends in RequestEx. ReqObj is passed by ref, so changes made here, such
        /// as the TIMESYNC start reset, are what RequestEx receives.
        /// </summary>
        public override int Request(ref RequestObj ReqObj)
        {
            switch (ReqObj.m_nCommand)
            {
                case REQ_TYPE.OPEN_DATA:
                    {
                        foreach (MediaReq info in ReqObj.m_lstData)
                        {
                            // Both PLAYBACK and BACKUP_PLAYBACK move the timeline control for the
                            // request's Uuid to the first time range's start. Each MediaReq of
                            // these types must carry at least one entry in m_lstTime.
                            if (info.m_nStreamType == STREAM_TYPE.PLAYBACK || info.m_nStreamType == STREAM_TYPE.BACKUP_PLAYBACK)
                            {
                                TimeLineControl timeLine = m_ltTimeSearch.getTimeLineControlbyUuid(info.Uuid);

                                if (timeLine != null)
                                    timeLine.SetCurTime(info.m_lstTime[0].m_tStart);
                            }

                            // Only live PLAYBACK, not BACKUP_PLAYBACK, goes on to the playback
                            // restart below.
                            if (info.m_nStreamType == STREAM_TYPE.PLAYBACK)
                            {
                                if (m_DataCenter.GetChannel(info.Uuid) is Camera camInfo)
                                {
                                    BaseUnit parentUnit = m_DataCenter.GetChannel(camInfo.ParentUuid);
                                    // The parent unit must exist and must not have every ALLVIEW
                                    // bit in Capability. If the parent's mask contains all ALLVIEW
                                    // bits, the AND equals ALLVIEW, the comparison fails, and no
                                    // restart happens.
                                    if ((parentUnit != null) && ((parentUnit.Capability & Convert.ToUInt64(DeviceCapability.ALLVIEW)) != Convert.ToUInt64(DeviceCapability.ALLVIEW)) && (camInfo != null))
                                    {
                                        List<ASSIGN_CH_INFO> lstTmpChInfo = new List<ASSIGN_CH_INFO>();
                                        // The search mode decides which assignment list is
                                        // searched for channels under the same parent unit.
                                        // MEDIA_CONTROL below makes the same choice.
                                        if (m_nCurSearchMode == SEARCH_MODE.ALARM || m_nCurSearchMode == SEARCH_MODE.POS)
                                        {

                                            lstTmpChInfo = m_ltChannelInfo.FindAll(delegate (ASSIGN_CH_INFO c)
                                            {
                                                return c.nParentUuid == camInfo.ParentUuid;
                                            });
                                        }
                                        else
                                        {


                                            lstTmpChInfo = m_ltSmartChannelInfo.FindAll(delegate (ASSIGN_CH_INFO c)
                                            {
                                                return c.nParentUuid == camInfo.ParentUuid;
                                            });
                                        }


                                        // The restart only happens when exactly one assigned
                                        // channel shares this parent. With zero matches or two or
                                        // more, the timeline has already moved and nothing else is
                                        // done. The tile is looked up by that assigned channel's
                                        // nUuid, not by info.Uuid.
                                        if (lstTmpChInfo.Count == 1)
                                        {
                                            XTile.Tile tile = xScreen.GetTileFromCamUID(lstTmpChInfo[0].nUuid);
                                            if (tile != null)
                                            {
                                                // The tile's m_nPlayCapV2 must include the
                                                // DLL_X1_REQUEST bit. If any bit of that flag is
                                                // missing, the masked value differs from the flag
                                                // and the step is skipped.
                                                if ((tile.Status.m_nPlayCapV2 & CHModelCapV2.DLL_X1_REQUEST) == CHModelCapV2.DLL_X1_REQUEST)
                                                {
                                                    // Playback is only requested when the assigned
                                                    // channel's timeline speed is 0. It then plays at
                                                    // speed 1 from the requested start.
                                                    if (lstTmpChInfo[0].TimeLineConfig.nSpeed == 0)
                                                    {
                                                        // 타임라인 이동
                                                        RequestMediaControl(lstTmpChInfo[0].nUuid, MEDIA_CONTROL.PLAY, 1, info.m_lstTime[0].m_tStart);
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    // OPEN_DATA is still forwarded after this local timeline handling.
                    break;

                case REQ_TYPE.XSCREEN_CONTROL:
                    {
                        // The category filter flag is refreshed on every XSCREEN_CONTROL request,
                        // whatever the search mode.
                        m_bCategorySearchFilter = GetCategoryFilter();

                        if (m_nCurSearchMode == SEARCH_MODE.POS)
                        {
                            // A non-negative m_nPOSSearchSeqID marks a POS search in progress. The
                            // id is set to -1 before the stop handler runs and the menu's
                            // searching flag is cleared afterwards, so a repeated request skips
                            // this block.
                            if (m_nPOSSearchSeqID >= 0)  // 새로운 명령을 보내는데 만약 POS 재생이 중지되지 않았다면 정지.
                            {
                                // 이미 검색이 진행중이라면 검색을 중지하고 새로운 검색 요청을 받는다.
                                m_nPOSSearchSeqID = -1;
                                // The click handler is invoked directly with null sender and event
                                // args.
                                POSSearchStopBtn_Click(null, null); // 중지, UI에 출력.
                                m_CommonMenu.m_bIsPosSearching = false;
                            }
                        }
                    }
                    break;

                case REQ_TYPE.IMV_PTZ_CONTROL:
                    {
                        // The first data element is cast directly, so m_lstData must hold at least
                        // one element of type PtzCtrl. A null element returns 0 without
                        // forwarding.
                        PtzCtrl msg = (PtzCtrl)ReqObj.m_lstData[0];

                        if (msg == null)
                            return 0;

                        // Under SETUP, AREAZOOM_ON and AREAZOOM_OFF share one handler that takes
                        // an enable flag. AREAZOOM_X1 has its own handler, and other actions are
                        // ignored.
                        if (msg.m_nCommand == PTZ_COMMAND.SETUP)
                        {
                            // Area move, digital zoom, PTZ
                            // 각 메시지 핸들러로 전송, 해당 움직임만을 처리. 
                            if (msg.m_nAction == PTZ_ACTION.AREAZOOM_ON)
                            {
                                xScreen.IMVAreaZoom_EnabledChange(msg, true);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.AREAZOOM_OFF)
                            {
                                xScreen.IMVAreaZoom_EnabledChange(msg, false);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.AREAZOOM_X1)
                            {
                                xScreen.IMVAreaZoom_X1(msg);
                            }
                        }
                        else if (msg.m_nCommand == PTZ_COMMAND.PTZ)
                        {
                            // The ten movement, zoom, focus and iris actions start motion. Any
                            // other action under the PTZ command is treated as a stop for that
                            // message.
                            if (msg.m_nAction == PTZ_ACTION.LEFT ||
                                msg.m_nAction == PTZ_ACTION.RIGHT ||
                                msg.m_nAction == PTZ_ACTION.UP ||
                                msg.m_nAction == PTZ_ACTION.DOWN ||
                                msg.m_nAction == PTZ_ACTION.ZOOM_OUT ||
                                msg.m_nAction == PTZ_ACTION.ZOOM_IN ||
                                msg.m_nAction == PTZ_ACTION.FOCUS_FAR ||
                                msg.m_nAction == PTZ_ACTION.FOCUS_NEAR ||
                                msg.m_nAction == PTZ_ACTION.IRIS_CLOSE ||
                                msg.m_nAction == PTZ_ACTION.IRIS_OPEN)
                            {
                                xScreen.IMVPtzEvent(msg);
                            }
                            else
                            {
                                xScreen.IMVPtzEventStop(msg);
                            }
                        }
                        else if (msg.m_nCommand == PTZ_COMMAND.PRESET)
                        {
                            // Under PRESET, only GO_PTZ_POS and STOP_TOUR are acted on. Other
                            // commands and actions fall through to return 0 with no effect.
                            if (msg.m_nAction == PTZ_ACTION.GO_PTZ_POS)
                            {
                                xScreen.SetIMVPreset(msg);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.STOP_TOUR)
                            {
                                xScreen.StopIMVPreset(msg);
                            }
                        }
                    }
                    // IMV PTZ requests are consumed here and never reach RequestEx.
                    return 0;

                // Fisheye PTZ follows the same command and action branching as IMV PTZ, but calls
                // xScreen's fisheye handlers.
                case REQ_TYPE.FISHEYE_PTZ_CONTROL:
                    {
                        PtzCtrl msg = (PtzCtrl)ReqObj.m_lstData[0];

                        if (msg == null)
                            return 0;

                        if (msg.m_nCommand == PTZ_COMMAND.SETUP)
                        {
                            if (msg.m_nAction == PTZ_ACTION.AREAZOOM_ON)
                            {
                                xScreen.FisheyeAreaZoom_EnabledChange(msg, true);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.AREAZOOM_OFF)
                            {
                                xScreen.FisheyeAreaZoom_EnabledChange(msg, false);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.AREAZOOM_X1)
                            {
                                xScreen.FisheyeAreaZoom_X1(msg);
                            }
                        }
                        else if (msg.m_nCommand == PTZ_COMMAND.PTZ)
                        {
                            if (msg.m_nAction == PTZ_ACTION.LEFT ||
                                msg.m_nAction == PTZ_ACTION.RIGHT ||
                                msg.m_nAction == PTZ_ACTION.UP ||
                                msg.m_nAction == PTZ_ACTION.DOWN ||
                                msg.m_nAction == PTZ_ACTION.ZOOM_OUT ||
                                msg.m_nAction == PTZ_ACTION.ZOOM_IN ||
                                msg.m_nAction == PTZ_ACTION.FOCUS_FAR ||
                                msg.m_nAction == PTZ_ACTION.FOCUS_NEAR ||
                                msg.m_nAction == PTZ_ACTION.IRIS_CLOSE ||
                                msg.m_nAction == PTZ_ACTION.IRIS_OPEN)
                            {
                                xScreen.FisheyePtzEvent(msg);
                            }
                            else
                            {
                                xScreen.FisheyePtzEventStop(msg);
                            }
                        }
                        else if (msg.m_nCommand == PTZ_COMMAND.PRESET)
                        {
                            if (msg.m_nAction == PTZ_ACTION.GO_PTZ_POS)
                            {
                                xScreen.SetFisheyePreset(msg);
                            }
                            else if (msg.m_nAction == PTZ_ACTION.STOP_TOUR)
                            {
                                xScreen.StopFisheyePreset(msg);
                            }
                        }
                    }
                    // Fisheye PTZ requests are likewise consumed here and not forwarded.
                    return 0;

                case REQ_TYPE.MEDIA_CONTROL:
                    {
                        // If the first element is not a MediaCtrl, nothing is done locally and the
                        // request is still forwarded.
                        if (ReqObj.m_lstData[0] is MediaCtrl medCtrl)
                        {
                            if (medCtrl.m_nControl == MEDIA_CONTROL.SYNC || medCtrl.m_nControl == MEDIA_CONTROL.TIMESYNC)
                            {
                                if (m_DataCenter.GetChannel(medCtrl.Uuid) is Camera camInfo)
                                {
                                    if (camInfo != null)
                                    {
                                        List<ASSIGN_CH_INFO> lstTmpChInfo = new List<ASSIGN_CH_INFO>();
                                        // The same mode-based choice between the normal and smart
                                        // assignment lists as in OPEN_DATA.
                                        if (m_nCurSearchMode == SEARCH_MODE.ALARM || m_nCurSearchMode == SEARCH_MODE.POS)
                                        {
                                            lstTmpChInfo = m_ltChannelInfo.FindAll(delegate (ASSIGN_CH_INFO c)
                                            {
                                                return c.nParentUuid == camInfo.ParentUuid;
                                            });
                                        }
                                        else
                                        {
                                            lstTmpChInfo = m_ltSmartChannelInfo.FindAll(delegate (ASSIGN_CH_INFO c)
                                            {
                                                return c.nParentUuid == camInfo.ParentUuid;
                                            });
                                        }

                                        // Unlike OPEN_DATA, the tile here is looked up by the
                                        // requested camera's own Uuid.
                                        XTile.Tile tile = xScreen.GetTileFromCamUID(camInfo.Uuid);
                                        // Local handling needs exactly one channel under the
                                        // parent, the DLL_X1_REQUEST capability on the tile, and a
                                        // timeline speed of 0. If any check fails, control reaches
                                        // the TIMESYNC reset below and the request is forwarded.
                                        if (lstTmpChInfo.Count == 1)
                                        {
                                            if (tile != null)
                                            {
                                                if ((tile.Status.m_nPlayCapV2 & CHModelCapV2.DLL_X1_REQUEST) == CHModelCapV2.DLL_X1_REQUEST)
                                                {
                                                    if (lstTmpChInfo[0].TimeLineConfig.nSpeed == 0)
                                                    {
                                                        if (medCtrl.m_nControl == MEDIA_CONTROL.SYNC)
                                                        {
                                                            // For SYNC, the screen gets the search-time entries
                                                            // whose first camera is this one. Sync mode then
                                                            // begins at m_tStart with speed 1.
                                                            xScreen.SetTimeLine(m_lstSearchTime.FindAll(timeline => timeline.m_lstCamUuid[0] == medCtrl.Uuid));

                                                            // 그리고는 동기화 채널 재생
                                                            xScreen.BeginTimeSyncMode(MEDIA_CONTROL.SYNC, medCtrl.m_tStart, 1, true);

                                                            // Returning here keeps SYNC from also being
                                                            // forwarded to RequestEx.
                                                            return 0;
                                                        }
                                                        else if (medCtrl.m_nControl == MEDIA_CONTROL.TIMESYNC)
                                                        {
                                                            // For TIMESYNC, the camera's timeline is only loaded
                                                            // when the screen's current sync timeline has no
                                                            // entry whose first camera matches, so it is not
                                                            // added twice.
                                                            List<SearchTime> syncTimeline = xScreen.GetSyncTimeline();

                                                            if (syncTimeline.Exists(timeline => timeline.m_lstCamUuid[0] == medCtrl.Uuid) == false)
                                                            {
                                                                xScreen.SetTimeLine(m_lstSearchTime.FindAll(timeline => timeline.m_lstCamUuid[0] == medCtrl.Uuid));
                                                            }

                                                            // The sync time is set before synchronization
                                                            // starts, and the run uses the request's own speed,
                                                            // not 1.
                                                            xScreen.SetSyncTime(medCtrl.m_tStart);
                                                            xScreen.DoSynchronization(MEDIA_CONTROL.TIMESYNC, medCtrl.m_nSpeed);

                                                            return 0;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                                // This is reached only when TIMESYNC was not handled locally. Its
                                // start is overwritten with 1970-01-01 00:00:00.000 in the shared
                                // request object before forwarding. SYNC is forwarded unchanged.
                                if (medCtrl.m_nControl == MEDIA_CONTROL.TIMESYNC)
                                {
                                    medCtrl.m_tStart = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
                                }
                            }
                        }
                    }
                    break;

                case REQ_TYPE.SHOW_OBJECT_TYPE_FILTER:
                    {
                        // When the time sync button is toggled on, showing the object type filter
                        // first ends the screen's sync mode and then untoggles the button. The
                        // request is forwarded either way.
                        if (TimeSyncBtn.ButtonToggled)
                        {
                            xScreen.EndTimeSyncMode();  // XScreen의 timeLine 변수를 초기화한다.
                            TimeSyncBtn.ButtonToggled = false; // TimeSync 버튼을 클릭선행 상태로
                        }
                    }
                    break;
            }

            // Every case that did not return above, including requests not matched by the switch,
            // is passed down through RequestEx, and its result becomes this method's result.
            return RequestEx(ref ReqObj, MAN_TYPE.DOWN);
        }
        #endregion 
    }
}
