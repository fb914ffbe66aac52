/*
 * Handles the search view's playback and bookmark controls: stop, time-sync on/off, fast and slow
 * play in both directions, jump to previous recording, single-frame step, and creating, editing or
 * removing bookmarks. Most handlers read the current position and speed from MainTimelineCtrl and
 * the tile's capability flags from m_curTileStatus. They then send the command to the time-sync
 * screen when sync is toggled on, otherwise to the selected tile of m_xScreen (TIME or POS search)
 * or m_SmartXScreen (other modes). Bookmark changes are sent as RequestObj items through
 * Request(ref req).
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using CommonMessageForms;
using XScreenCtrl;
using XTile;
using CommonLib;
using CommonLib.Control;
using CommonLib.Channels;
using CommonLib.Channels.Entities;
using CommonCustomControlLib;
using CommonModuleLib;
using LogLib;
using Direct2DScreen;
using CommonMenuControlLib;
using CommonMenuControlLib.Popup;
using DllSearchViewMan.Popup;
using System.Xml.Linq;
using System.Runtime.InteropServices;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        #region control events

        /// <summary>
        /// Stop goes through the same DoStopOrPause path used for pause, passing STOP as the
        /// control.
        /// </summary>
        private void StopBtn_Click(object sender, EventArgs e)
        {
            DoStopOrPause(CommonLib.MEDIA_CONTROL.STOP);
        }

        /// <summary>
        /// Returns the highest forward speed flag set in speedCap. The checks run from x1 up to
        /// x128 and each match overwrites speed, so FORWARD_x2 | FORWARD_x8 gives 8. NONE returns
        /// 0, which callers treat as "fast play not allowed". Any other value with no forward flag
        /// set, such as backward flags only, still returns 1.
        /// </summary>
        private int GetMaxForwardSpeedCap(PLAYBACK_SPEED_CAP speedCap)
        {
            int speed = 1;

            if (speedCap == PLAYBACK_SPEED_CAP.NONE)
                return 0;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x1) == PLAYBACK_SPEED_CAP.FORWARD_x1)
                speed = 1;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x2) == PLAYBACK_SPEED_CAP.FORWARD_x2)
                speed = 2;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x4) == PLAYBACK_SPEED_CAP.FORWARD_x4)
                speed = 4;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x8) == PLAYBACK_SPEED_CAP.FORWARD_x8)
                speed = 8;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x16) == PLAYBACK_SPEED_CAP.FORWARD_x16)
                speed = 16;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x32) == PLAYBACK_SPEED_CAP.FORWARD_x32)
                speed = 32;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x64) == PLAYBACK_SPEED_CAP.FORWARD_x64)
                speed = 64;
            if ((speedCap & PLAYBACK_SPEED_CAP.FORWARD_x128) == PLAYBACK_SPEED_CAP.FORWARD_x128)
                speed = 128;

            return speed;
        }

        /// <summary>
        /// Mirror of GetMaxForwardSpeedCap for the BACKWARD_x flags, returning a positive
        /// magnitude: BACKWARD_x4 | BACKWARD_x16 gives 16, NONE gives 0, and no backward flag gives
        /// 1.
        /// </summary>
        private int GetMaxBackwardSpeedCap(PLAYBACK_SPEED_CAP speedCap)
        {
            int speed = 1;

            if (speedCap == PLAYBACK_SPEED_CAP.NONE)
                return 0;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x1) == PLAYBACK_SPEED_CAP.BACKWARD_x1)
                speed = 1;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x2) == PLAYBACK_SPEED_CAP.BACKWARD_x2)
                speed = 2;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x4) == PLAYBACK_SPEED_CAP.BACKWARD_x4)
                speed = 4;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x8) == PLAYBACK_SPEED_CAP.BACKWARD_x8)
                speed = 8;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x16) == PLAYBACK_SPEED_CAP.BACKWARD_x16)
                speed = 16;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x32) == PLAYBACK_SPEED_CAP.BACKWARD_x32)
                speed = 32;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x64) == PLAYBACK_SPEED_CAP.BACKWARD_x64)
                speed = 64;
            if ((speedCap & PLAYBACK_SPEED_CAP.BACKWARD_x128) == PLAYBACK_SPEED_CAP.BACKWARD_x128)
                speed = 128;

            return speed;
        }

        /// <summary>
        /// An untoggled button means sync is off, so this click turns it on; a toggled button turns
        /// it off. The toggle flips only after one of the two branches completes, and the Cancel
        /// return leaves it unchanged.
        /// </summary>
        private void TimeSyncBtn_Click(object sender, EventArgs e)
        {
            CustomButtonEx sBtn = sender as CustomButtonEx;
            
            if (sBtn != null)
            {
                if (sBtn.ButtonToggled == false)
                {
                    // Sync can only start when the current tile has media open.
                    if ((m_curTileStatus == null) || (m_curTileStatus.m_bMediaOpen == false)) return;

                    bool blExistPlaying = false;
                    // Looks for any assigned camera whose parent recorder is a PLAYBACK_RECORDER,
                    // or for which the current tile's capability lacks END_PLAYING. The
                    // END_PLAYING test reads m_curTileStatus, not per-channel data, so it gives
                    // the same answer for every channel.
                    foreach (ASSIGN_CH_INFO chInfo in m_ltChannelInfo)
                    {
                        Camera cam = m_DataCenter.GetChannel(chInfo.nUuid) as Camera;
                        if (cam != null)
                        {
                            CommonLib.Channels.Recorder cRec = m_DataCenter.GetChannel(cam.ParentUuid) as CommonLib.Channels.Recorder;

                            if ((cam != null) && (cRec != null))
                            {
                                if (cRec.RecorderType == RECORDER_TYPE.PLAYBACK_RECORDER || (m_curTileStatus.m_nPlayCapV2 & PLAYBACK_CAP_V2.END_PLAYING) != PLAYBACK_CAP_V2.END_PLAYING)
                                {
                                    blExistPlaying = true;
                                    break;
                                }
                            }
                        }
                    }

                    // When such cameras exist the user must confirm. OK closes their media before
                    // sync starts; any other result abandons the toggle.
                    if (blExistPlaying)
                    {
                        Screen curScreen = Screen.FromControl(this);

                        DialogResult res = new TwoBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.INFORMATION, MSG_FORM_TYPE.NONE, curScreen, this)
                        {
                            MessageText = m_Strings.strNO_SYNC_PLAY_CAM_EXIST
                        }.ShowDialog();

                        if (res == DialogResult.OK)
                        {
                            // Walks the list from the last index down, applying the same test as
                            // the scan above. If closing a tile's media removes its entry from
                            // m_ltChannelInfo, the lower indices still to be visited stay valid.
                            for (int index = m_ltChannelInfo.Count - 1; index >= 0; index--)
                            {
                                ASSIGN_CH_INFO chInfo = m_ltChannelInfo[index];
                                Camera cam = m_DataCenter.GetChannel(chInfo.nUuid) as Camera;
                                CommonLib.Channels.Recorder cRec = (cam != null) ? m_DataCenter.GetChannel(cam.ParentUuid) as CommonLib.Channels.Recorder : null;

                                if ((cam != null) && (cRec != null))
                                {
                                    if (cRec.RecorderType == RECORDER_TYPE.PLAYBACK_RECORDER || (m_curTileStatus.m_nPlayCapV2 & PLAYBACK_CAP_V2.END_PLAYING) != PLAYBACK_CAP_V2.END_PLAYING)
                                    {
                                        m_xScreen.MediaClose_WithCamUID(cam.Uuid);
                                    }
                                }
                            }                           
                        }
                        else
                        {
                            return;
                        }
                    }
                    // A current speed of 0 (paused or frame-stepping) restarts sync at normal
                    // forward speed 1.
                    ReStartTimeSync(MainTimelineCtrl.GetCurTime(), MainTimelineCtrl.GetCurSpeed() == 0 ? 1 : MainTimelineCtrl.GetCurSpeed());
                }
                else
                {
                    xScreen.EndTimeSyncMode();
                }

                sBtn.ButtonToggled = !sBtn.ButtonToggled;

                // Refreshes the goto button state now that the sync mode has changed.
                EnableGotoBtn();
            }
        }

        private void BookmarkBtn_Click(object sender, EventArgs e)
        {
            // A bookmark is placed on the main timeline's camera at the exact current time.
            List<BaseObj> lBm = MainTimelineCtrl.GetBookmarks();
            SYSTEM_TIME time = MainTimelineCtrl.GetCurTime();

            // Rejects a second bookmark with the same start time on this timeline; the comparison
            // is exact equality on SYSTEM_TIME.
            if (lBm.Exists(b => (b as Bookmark).m_tStart == time))
            {
                ShowOneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.INFORMATION, this, this, m_Strings.strBOOKMARK_EXIST_ALREADY);
                return;
            }

            Guid uuid = MainTimelineCtrl.GetUuid();
            // The popup is filled with localized labels, the camera's display name, and the time
            // formatted with the system date and time formats.
            BookmarkPopup bm = new BookmarkPopup(this);
            
            bm.SetHeaderText(m_Strings.strBOOKMARK);
            bm.SetName(m_Strings.strNAME);
            bm.SetTime(m_Strings.strTIME);
            bm.SetCamera(m_Strings.strCAMERA);
            bm.SetOk(m_Strings.strOK);
            bm.SetCancel(m_Strings.strCANCEL);
            bm.SetBookmarkCamera(GetCameraName(uuid.ToString()));
            bm.SetBookmarkTime(SystemControl.ConvertDateTimeFormat(time.ToDateTime(), m_DataCenter.SysInfo.m_nDateFormat, m_DataCenter.SysInfo.m_nTimeFormat));

            bm.ShowDialog();

            if (bm.DialogResult == DialogResult.OK)
            {
                // The request is sent only when the camera's parent channel is a Recorder;
                // otherwise an OK from the popup does nothing.
                CommonLib.Channels.Recorder rec = m_DataCenter.GetParentChannel(uuid) as CommonLib.Channels.Recorder;

                if (rec != null)
                {
                    RequestObj req = new RequestObj(COMMON.REQ.SET.DIRECT.BOOKMARK);
                    Bookmark bookmark = new Bookmark();

                    bookmark.m_strDescription = bm.GetBookmarkName();
                    bookmark.m_tStart = time;
                    bookmark.Uuid = uuid;
                    bookmark.ParentUuid = rec.Uuid;

                    // The track ID comes from the search-time entry whose first camera UUID is the
                    // timeline's camera.
                    bookmark.m_nTrackID = m_lstSearchTime.Find(timeline => timeline.m_lstCamUuid[0] == MainTimelineCtrl.GetUuid()).m_nTrackID;
                    bookmark.m_bLockFlag = bm.GetUsingEvidenceLocking();
                    bookmark.m_nStreamType = STREAM_TYPE.RECORDED_VIDEO_MAIN;

                    // Only a locked bookmark carries an end time, taken from the popup's end date
                    // picker.
                    if (bookmark.m_bLockFlag)
                    {
                        DateTime time2 = bm.GetEndTime();
                        // Components are cast to ushort. The last argument is 1 when the
                        // recorder's time zone is in daylight saving at that end time, else 0,
                        // matching the bDST flag tested in the play handlers.
                        bookmark.m_tEnd = new SYSTEM_TIME((ushort)time2.Year, (ushort)time2.Month, (ushort)time2.Day, (ushort)time2.Hour, (ushort)time2.Minute, (ushort)time2.Second, (ushort)(rec.m_TimeZone.IsDaylightSavingTime(time2) ? 1 : 0));
                    }

                    req.m_lstData.Add(bookmark);

                    Request(ref req);
                }
            }
        }
        
        /// <summary>
        /// Right-clicking a real bookmark row opens a Modify/Delete context menu. "Empty_Cells" is
        /// the tag of filler rows, which get no menu.
        /// </summary>
        private void BookmarkSearchCtrl_Click(object sender, MouseEventArgs e)
        {
            if (BookmarkSearchCtrl.SelectedTag == null || BookmarkSearchCtrl.SelectedTag.ToString() == "Empty_Cells")
                return;

            if (e.Button == MouseButtons.Right)
            {
                // A negative row index means the click did not land on a row.
                int rowIndex = BookmarkSearchCtrl.HitTest(e.X, e.Y).RowIndex;

                if (rowIndex >= 0)
                {
                    // A new menu is built on each right-click, and BookmarkContext_ItemClicked
                    // handles its items.
                    ContextMenuStrip menu = new ContextMenuStrip();
                    ToolStripMenuItem menu_modify = new ToolStripMenuItem();
                    ToolStripMenuItem menu_delete = new ToolStripMenuItem();
                    
                    menu_modify.Text = m_Strings.strMODIFY;
                    menu_delete.Text = m_Strings.strDELETE;

                    menu.Items.Add(menu_modify);
                    menu.Items.Add(menu_delete);

                    menu.ItemClicked += BookmarkContext_ItemClicked;
                    menu.Show(BookmarkSearchCtrl, new Point(e.X, e.Y));
                }
            }
        }

        /// <summary>
        /// Acts on the bookmark currently selected in BookmarkSearchCtrl, not on the row under the
        /// mouse when the menu opened. A selected tag that is not a Bookmark is ignored.
        /// </summary>
        private void BookmarkContext_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            if (BookmarkSearchCtrl.SelectedTag == null || BookmarkSearchCtrl.SelectedTag.ToString() == "Empty_Cells")
                return;

            Bookmark bookmark = BookmarkSearchCtrl.SelectedTag as Bookmark;

            if (bookmark == null)
                return;

            // Dispatch is by item text. Only the Modify text opens the editor; any other clicked
            // item removes the bookmark.
            if (e.ClickedItem.Text == m_Strings.strMODIFY)
            {
                // Pre-fills the popup with the stored name, camera, start time, lock flag and end
                // time.
                BookmarkPopup bm = new BookmarkPopup(this);

                bm.SetHeaderText(m_Strings.strBOOKMARK);
                bm.SetName(m_Strings.strNAME);
                bm.SetTime(m_Strings.strTIME);
                bm.SetCamera(m_Strings.strCAMERA);
                bm.SetOk(m_Strings.strOK);
                bm.SetCancel(m_Strings.strCANCEL);
                bm.SetBookmarkName(bookmark.m_strDescription);
                bm.SetBookmarkCamera(GetCameraName(bookmark.Uuid.ToString()));
                bm.SetBookmarkTime(SystemControl.ConvertDateTimeFormat(bookmark.m_tStart.ToDateTime(), m_DataCenter.SysInfo.m_nDateFormat, m_DataCenter.SysInfo.m_nTimeFormat));
                bm.SetUseLocking(bookmark.m_bLockFlag);
                bm.SetEndDatePicker(bookmark.m_tEnd);

                bm.ShowDialog();

                if (bm.DialogResult == DialogResult.OK)
                {
                    RequestObj req = new RequestObj(COMMON.REQ.SET.DIRECT.MODIFY_BOOKMARK);
                    // The modify request carries the popup's name together with the original
                    // bookmark's start time, UUIDs, bookmark ID and track ID, always for the main
                    // recorded stream.
                    Bookmark res = new Bookmark();
                    
                    res.m_strDescription = bm.GetBookmarkName();
                    res.m_tStart = bookmark.m_tStart;
                    res.Uuid = bookmark.Uuid;
                    res.ParentUuid = bookmark.ParentUuid;
                    res.m_nBookmarkID = bookmark.m_nBookmarkID;
                    res.m_nTrackID = bookmark.m_nTrackID;
                    res.m_nStreamType = STREAM_TYPE.RECORDED_VIDEO_MAIN;

                    req.m_lstData.Add(res);

                    Request(ref req);
                }
            }
            else
            {
                // Removal sends the selected Bookmark object as it is, with no confirmation
                // dialog.
                RequestObj req = new RequestObj(COMMON.REQ.SET.DIRECT.REMOVE_BOOKMARK);
                
                req.m_lstData.Add(bookmark);
                Request(ref req);
            }
        }

        /// <summary>
        /// Starts or restarts synchronized playback of every assigned channel from syncTime at
        /// speed, which may be negative for reverse. With no assigned channels nothing happens.
        /// </summary>
        private void ReStartTimeSync(SYSTEM_TIME syncTime, int speed)
        {
            if (m_ltChannelInfo.Count == 0)
                return;

            // The sync screen gets only the search-time entries whose first camera UUID belongs to
            // an assigned channel.
            xScreen.SetTimeLine(m_lstSearchTime.FindAll(timeline => m_ltChannelInfo.Exists(chInfo => timeline.m_lstCamUuid[0] == chInfo.nUuid)).ToList());
            xScreen.BeginTimeSyncMode(MEDIA_CONTROL.PLAY, syncTime, speed, true);

            // Under a lock on the list, each entry is marked playing at the new speed with slow
            // play off, and the list contents are replaced by the updated entries in the same
            // order. The pause-clicked flag is cleared as well.
            lock (m_ltChannelInfo)
            {
                List<ASSIGN_CH_INFO> newList = new List<ASSIGN_CH_INFO>();

                for (int i = 0; i < m_ltChannelInfo.Count; i++)
                {
                    m_bPauseBtnClicked = false;
                    ASSIGN_CH_INFO chInfo = m_ltChannelInfo[i];
                    chInfo.SetPlaySpeed(speed);
                    chInfo.SetSlowPlay(false);
                    chInfo.SetPlaying(true);

                    newList.Add(chInfo);
                }

                m_ltChannelInfo.Clear();
                for (int i = 0; i < newList.Count; i++)
                    m_ltChannelInfo.Add(newList[i]);                
            }
        }

        /// <summary>
        /// Each click doubles the forward speed up to the tile's cap, then wraps back to 1. Tag
        /// "FAST" chooses normal fast-play caps and PLAY; any other tag uses slow-play caps and
        /// PLAY_SLOW.
        /// </summary>
        private void FastForwardBtn_Click(object sender, EventArgs e)
        {
            if (m_curTileStatus == null)
                return;

            SYSTEM_TIME time = MainTimelineCtrl.GetCurTime();

            // 23:59:59 is treated as the end of the day's timeline, so there is no further forward
            // play.
            if (time.wHour == 23 && time.wMinute == 59 && time.wSecond == 59)
                return;

            // At or past the end of recordings the click is ignored. The one exception is a
            // current time with DST flag 1 against an end time with flag 0; in that case the DST
            // flags decide, not the compared DateTime values.
            if (time.ToDateTime() >= MainTimelineCtrl.m_endRecTime.ToDateTime())
            {
                if(time.bDST != 1 || MainTimelineCtrl.m_endRecTime.bDST != 0)
                    return;
            }

            int maxSpeedCap = 0;

            if (FastForwardBtn.Tag.ToString() == "FAST")
                maxSpeedCap = GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2);
            else
                maxSpeedCap = GetMaxForwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2);
            
            if (maxSpeedCap == 0)
                return;

            // Speed steps: 0 or any reverse speed becomes 1; otherwise it doubles. With cap 8 the
            // sequence is 1, 2, 4, 8, then 16 exceeds the cap and becomes 1 again.
            m_nSpeed = MainTimelineCtrl.GetCurSpeed();

            if (m_nSpeed <= 0)
                m_nSpeed = 1;
            else
                m_nSpeed = m_nSpeed * 2;

            if (m_nSpeed > maxSpeedCap)
                m_nSpeed = 1;


            int selectedRow = -1;
            
            MainTimelineCtrl.SetCurPlaySpeed(m_nSpeed);
            SYSTEM_TIME curTime = MainTimelineCtrl.GetCurTime();
            SetAssignCH_MainTimeLine();
            
            // Fast mode with sync on restarts sync for all channels. Otherwise only the timeline's
            // channel's tile is driven, identified by its track ID. Fast mode returns before
            // SetPlayControlBtn, which only the slow path calls.
            if (FastForwardBtn.Tag.ToString() == "FAST")
            {
                if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    if (TimeSyncBtn.ButtonToggled)
                    {
                        ReStartTimeSync(curTime, m_nSpeed);
                    }
                    else
                    {
                        ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                        selectedRow = chInfo.nTrackID;

                        m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, curTime, selectedRow);
                    }
                }
                else
                {
                    // Modes other than TIME and POS use the smart channel list and the smart
                    // screen.
                    ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    selectedRow = chInfo.nTrackID;

                    m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, curTime, selectedRow);
                }
                return;
            }

            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY_SLOW, m_nSpeed, curTime, selectedRow);
            }
            else
            {
                ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY_SLOW, m_nSpeed, curTime, selectedRow);
            }

            SetPlayControlBtn(true, true, true);
        }

        /// <summary>
        /// Each click doubles the reverse speed down to minus the tile's backward cap, then wraps
        /// to -1. The Tag selects fast (PLAY) or slow (PLAY_SLOW) caps as in FastForwardBtn_Click.
        /// </summary>
        private void FastBackwardBtn_Click(object sender, EventArgs e)
        {
            if (m_curTileStatus == null)
                return;

            int maxSpeedCap = 0;

            if (FastBackwardBtn.Tag.ToString() == "FAST")
                maxSpeedCap = GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedCapV2);
            else
                maxSpeedCap = GetMaxBackwardSpeedCap(m_curTileStatus.m_nPlaySpeedSlowCapV2);

            if (maxSpeedCap == 0)
                return;

            // The cap is negated so it can be compared with the negative speed.
            maxSpeedCap *= -1;
            m_nSpeed = MainTimelineCtrl.GetCurSpeed();

            // Speed steps: any forward speed becomes -1; otherwise it doubles. With cap 4 the
            // sequence is -1, -2, -4, then -8 is below -4 and becomes -1.
            if (m_nSpeed > 0)
                m_nSpeed = -1;
            else
                m_nSpeed = m_nSpeed * 2;


            if (m_nSpeed < maxSpeedCap)
                m_nSpeed = -1;

            // A paused speed of 0 doubles to 0, so this turns it into -1.
            if (m_nSpeed >= 0)
                m_nSpeed = -1;

            SYSTEM_TIME time = MainTimelineCtrl.GetCurTime();

            // 00:00:00 is treated as the start of the day's timeline, so there is no further
            // reverse play.
            if(time.wHour == 0 && time.wMinute == 0 && time.wSecond == 0)
                return;

            // At or before the start of recordings the click is ignored, unless the current time
            // has DST flag 0 and the start time has flag 1.
            if (time.ToDateTime() <= MainTimelineCtrl.m_startRecTime.ToDateTime())
            {
                if(time.bDST != 0 || MainTimelineCtrl.m_startRecTime.bDST != 1)
                    return;
            }
            
            MainTimelineCtrl.SetCurPlaySpeed(m_nSpeed);

            int selectedRow = -1;
            
            SetAssignCH_MainTimeLine();

            SYSTEM_TIME curTime = MainTimelineCtrl.GetCurTime();

            // Dispatch follows the same pattern as fast forward, using the negative speed.
            if (FastBackwardBtn.Tag.ToString() == "FAST")
            {
                if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    if (TimeSyncBtn.ButtonToggled)
                    {
                        ReStartTimeSync(curTime, m_nSpeed);
                    }
                    else
                    {
                        ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                        selectedRow = chInfo.nTrackID;

                        m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, curTime, selectedRow);
                    }
                }
                else
                {
                    ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    selectedRow = chInfo.nTrackID;

                    m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY, m_nSpeed, curTime, selectedRow);
                }
                return;
            }

            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY_SLOW, m_nSpeed, curTime, selectedRow);
            }
            else
            {
                ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAY_SLOW, m_nSpeed, curTime, selectedRow);
            }

            SetPlayControlBtn(true, true, true);
        }

        /// <summary>
        /// Requires the tile to report GOTO_START_REC and the timeline to hold recording data.
        /// </summary>
        private void PreviouseRecordingBtn_Click(object sender, EventArgs e)
        {
            if (m_curTileStatus == null)
                return;

            if ((m_curTileStatus.m_nPlayCapV2 & PLAYBACK_CAP_V2.GOTO_START_REC) == 0)
                return;

            if (MainTimelineCtrl.GetRecData().Count == 0)
                return;

            SYSTEM_TIME time = MainTimelineCtrl.GetCurTime();

            // Each call may rewrite time through ref, and the second call starts from the first
            // call's result.
            MainTimelineCtrl.GetRecTimeForStartEndRecording(ref time, true);

            MainTimelineCtrl.GetRecTimeForStartEndRecording(ref time, true);

            int selectedRow = -1;

            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // The synchronized jump is used only in TIME mode, outside SEC file mode, with
                // sync toggled. POS mode always drives the single selected tile.
                if ((m_nCurSearchMode == SEARCH_MODE.TIME) && (!m_bSECFileMode) && (TimeSyncBtn.ButtonToggled))
                {
                    xScreen.BeginTimeSyncMode(MEDIA_CONTROL.BACKWARD, time, 1, true);
                }
                else
                {
                    ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    selectedRow = chInfo.nTrackID;
                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.BACKWARD, 1, time, selectedRow);
                }
            }
            else
            {
                ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.BACKWARD, 1, time, selectedRow);
            }
        }

        /// <summary>
        /// Steps one frame forward. It first sets speed 0 both in the field and on the timeline, so
        /// playback is treated as paused.
        /// </summary>
        private void NextFrameBtn_Click(object sender, EventArgs e)
        {
            if (MainTimelineCtrl.GetRecData().Count == 0)
                return;

            SYSTEM_TIME time = MainTimelineCtrl.GetCurTime();

            // No frame step from 23:59:59, the end of the day's timeline.
            if (time.wHour == 23 && time.wMinute == 59 && time.wSecond == 59)
                return;

            m_nSpeed = 0;
            MainTimelineCtrl.SetCurPlaySpeed(0);

            int selectedRow = -1;

            if (m_nCurSearchMode == SEARCH_MODE.TIME || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                // Unlike the previous-recording jump, the synchronized step applies in both TIME
                // and POS modes whenever sync is on outside SEC file mode.
                if (!m_bSECFileMode && TimeSyncBtn.ButtonToggled)
                {
                    xScreen.DoSynchronization(MEDIA_CONTROL.FORWARD, 1);
                }
                else
                {
                    ASSIGN_CH_INFO chInfo = m_ltChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                    selectedRow = chInfo.nTrackID;

                    m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.FORWARD, 1, MainTimelineCtrl.GetCurTime(), selectedRow);
                }
            }
            else
            {
                ASSIGN_CH_INFO chInfo = m_ltSmartChannelInfo.Find(c => c.nUuid == MainTimelineCtrl.GetUuid());
                selectedRow = chInfo.nTrackID;

                m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.FORWARD, 1, MainTimelineCtrl.GetCurTime(), selectedRow);
            }

            // Counts frame steps taken with the previous/next frame buttons.
            m_nFrameByPrevOrNextFrameBtn++;
        }

        #endregion

        /// <summary>
        /// Returns the first record's start time or the last record's end time exactly as
        /// GetRecData orders them, so these are true bounds only if the records are in time order.
        /// An empty record list makes the indexer throw ArgumentOutOfRangeException.
        /// </summary>
        public SYSTEM_TIME GetBeginningOrEndTimeFromTimeline(TimeLineControl tl, bool beginning)
        {
            List<SearchTime.Record> recData = tl.GetRecData();

            if (beginning)
            {
                return recData[0].m_tStart;
            }
            else
            {
                return recData[recData.Count - 1].m_tEnd;
            }
        }
    }
}
