/*
 * Handles search-side responses and UI state for the docking search form. It loads bookmarks into
 * the timelines and the bookmark list, and applies event colors. It routes media-open responses by
 * stream type and search mode, and keeps per-channel play and pause flags in step. It also enables
 * or disables controls on permission changes and cleans up after device disconnects. The current
 * search mode picks the working set: m_ltChannelInfo and m_xScreen for basic and POS, and
 * m_ltSmartChannelInfo and m_SmartXScreen for smart and masking. The UI-touching entry points
 * re-call themselves through Invoke when off the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace DllSearchViewMan
{
	public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
	{
		/// <summary>
		/// The list is treated as belonging to one camera: the first element's Uuid picks the
		/// timeline and the camera name for every row. That first element is cast directly, so it
		/// must be a Bookmark. An empty list or an unknown timeline returns before anything
		/// changes.
		/// </summary>
		private void SetBookmarkList(List<CommonLib.BaseObj> lstBookmark)
		{
			if (lstBookmark.Count == 0)
				return;
			TimeLineControl targetCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(((CommonLib.Control.Bookmark)lstBookmark[0]).Uuid);
			if (targetCtrl == null)
				return;
			targetCtrl.SetBookmarks(lstBookmark);
			// The main timeline gets the same bookmarks only when it shows the camera that owns
			// this list.
			if (targetCtrl.GetUuid() == MainTimelineCtrl.GetUuid())
				MainTimelineCtrl.SetBookmarks(lstBookmark);

			string strCameraName = GetCameraName(((CommonLib.Control.Bookmark)lstBookmark[0]).Uuid.ToString());
			// Row numbers continue from RowCount + 1 so rows already in the list keep their
			// numbers. Later elements that are not bookmarks are skipped. The last argument is
			// true only for the final element; for three bookmarks it is false, false, true.
			for (int n = 0; n < lstBookmark.Count; n++)
			{
				CommonLib.Control.Bookmark bookmark = lstBookmark[n] as CommonLib.Control.Bookmark;
				if (bookmark != null)
					BookmarkSearchCtrl.Insert(new object[] { BookmarkSearchCtrl.RowCount + 1, bookmark.m_strDescription, strCameraName, bookmark.m_tStart },
						bookmark, (n + 1 < lstBookmark.Count) ? false : true);
			}

		}
		/// <summary>
		/// Reads one color per event type from the table into the color fields. The continuous,
		/// manual and user-defined colors are not changed here and are passed on from their current
		/// values. Every open timeline then redraws with the new colors.
		/// </summary>
		private void SetEventColorByEventInfo(CommonLib.Control.EventTable evtTable)
		{
			if (evtTable == null)
				return;
			List<CommonLib.Control.EventInfo> lstEventInfo = evtTable.GetList();
			m_AlarmColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_IN_ALARM_ON).m_Color;
			m_MotionColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_MD_ON).m_Color;
			m_LossColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_CAMERA_LOSS_ON).m_Color;
			m_IVColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_IV_ON).m_Color;
			m_AudioColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_AUDIO_DETECTION_ON).m_Color;
			m_ESBColor = lstEventInfo.Find(e => e.m_nLogType == CommonLib.SMART_EVENT_TYPE.SMART_EVENT_CDC_ON).m_Color;
			m_CommonMenu.AdvancedSearchPanel.SetEventColor(m_MotionColor, m_LossColor, m_AudioColor, m_IVColor, m_AlarmColor, m_ESBColor, m_ContinueColor, m_ManualColor, m_UDEColor);
			if (MainTimelineCtrl != null)
				MainTimelineCtrl.SetTimeLineEventColor();
			if (m_ltTimeSearch != null)
			{
				// Each timeline in the search list refreshes, not only the main one.
				for (int n = 0; n < m_ltTimeSearch.GetContentTotalCnt(); n++)
				{
					TimeLineControl timeCtrl = m_ltTimeSearch.getTimeLineControl(n);
					timeCtrl.SetTimeLineEventColor();
				}
			}
		}
		#region Masking Backup
		/// <summary>
		/// Stops the backup checker thread before tearing down the writer, so the checker does not
		/// act on a closed writer. For SEC backups only the writer is closed. For AVI backups the
		/// decoder handles are also released and zeroed so they are not released twice, and the
		/// temporary frame buffers are dropped. The backup form is then told the row failed.
		/// </summary>
		private void SkipCurrentBackupRow()
		{
			RunBackupCheckerThread(BACKUP_CHECKER_OPERATION.STOP);

			if (m_nBackupType == BACKUP_TYPE.SEC_TYPE)
			{
				if (m_SecWriter != null)
				{
					// Locking on the writer serializes Close with any other code that locks the
					// same object.
					lock (m_SecWriter)
					{
						m_SecWriter.Close();
					}
				}
			}
			else if (m_nBackupType == BACKUP_TYPE.AVI_TYPE)
			{
				if (m_pADecID != IntPtr.Zero)
				{
					DEC_Release(m_pADecID);
					m_pADecID = IntPtr.Zero;
				}
				if (m_pAEncID != IntPtr.Zero)
				{
					DEC_Release(m_pAEncID);
					m_pAEncID = IntPtr.Zero;
				}

				if (m_btTmpDecFrame != null)
				{
					m_btTmpDecFrame = null;
				}
				if (m_btTmpEncFrame != null)
				{
					m_btTmpEncFrame = null;
				}
				if (m_AVIWriter != null)
				{
					lock (m_AVIWriter)
					{
						m_AVIWriter.Close();
					}
				}
			}

			m_BackupForm.BackupComplete(CommonLib.Language.GetInstance().GetText("IDS_CMS_FAILURE"));
		}
		#endregion
		#region resonse Event
		private delegate void DeleOneBtnForm(string titleText, CommonMessageForms.MSG_IMAGE_TYPE type,
			System.Windows.Forms.Control screen, System.Windows.Forms.Form parent, string message);
		/// <summary>
		/// When called off the UI thread it re-invokes itself synchronously, so the caller waits
		/// until the modal dialog closes. The dialog opens on the monitor that contains the given
		/// control.
		/// </summary>
		public void ShowOneBtnForm(string titleText, CommonMessageForms.MSG_IMAGE_TYPE type,
			System.Windows.Forms.Control screen, System.Windows.Forms.Form parent, string message)
		{
			if (InvokeRequired)
			{
				DeleOneBtnForm d = new DeleOneBtnForm(ShowOneBtnForm);
				Invoke(d, new object[] { titleText, type, screen, parent, message });
			}
			else
			{
				System.Windows.Forms.Screen scr = System.Windows.Forms.Screen.FromControl(screen);
				CommonMessageForms.OneBtnForm resultForm = new CommonMessageForms.OneBtnForm(titleText, type, scr, parent);
				resultForm.MessageText = message;
				resultForm.ShowDialog();
			}
		}

		/// <summary>
		/// Res_MediaOpen always runs first, then the response is routed by stream type. Live play
		/// takes its speed and control from the tile and returns on failure. Backup records the
		/// media ID and handles failure. Motion and masking playback only report smart-mode
		/// failures. Successful play then reaches section 5 to sync the timeline.
		/// </summary>
		private void RespondToMediaOpen(CommonLib.RequestObj resObj)
		{
			CommonLib.Control.MediaReq mediaReqData = (CommonLib.Control.MediaReq)resObj.m_lstData[0];
			#region 1. initialize default play control and speed
			// Defaults of speed 1 and forward play are used when no tile status is found for the
			// camera.
			int nSpeed = 1;
			CommonLib.MEDIA_CONTROL nMediaCtrl = CommonLib.MEDIA_CONTROL.PLAY_FORWORD;
			CommonLib.Control.TileStatus curTileStatus = null;
			CommonLib.SYSTEM_TIME time = CommonLib.SYSTEM_TIME.Now;//session 설정하는 장소에서 초기화 해줌.
			#endregion

			Res_MediaOpen(resObj);

			#region 2. Timeline Play (tile status checking exception)
			if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY || mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY_NOTRTP)
			{
				// The start of the first requested time range becomes the play position used by
				// the later MediaControl calls.
				time = mediaReqData.m_lstTime[0].m_tStart;
				if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
					curTileStatus = m_SmartXScreen.GetTileStatusFromCamUID(mediaReqData.Uuid);
				else
					curTileStatus = m_xScreen.GetTileStatusFromCamUID(mediaReqData.Uuid);

				if (curTileStatus != null)
				{
					nSpeed = curTileStatus.m_nPbSpeed;
					nMediaCtrl = curTileStatus.m_nPbCtrl;
				}

				if (resObj.m_nResCode == CommonLib.RES_CODE.OK)
				{
					// assign channel information
					InsertAssignChInfo(mediaReqData.Uuid, mediaReqData.m_nMediaID, mediaReqData.m_nTileID, mediaReqData.ParentUuid, nMediaCtrl, nSpeed, mediaReqData.m_nTrackID);
				}

				// A failed open clears the main timeline only if it shows this camera, and returns
				// before any timeline syncing.
				if (resObj.m_nResCode != CommonLib.RES_CODE.OK)
				{
					if (MainTimelineCtrl.GetUuid() == mediaReqData.Uuid)
					{
						MainTimelineCtrl.ClearAll();
					}
					return;
				}
			}
			#endregion

			#region 3. Backup (Masking/Basic backup failure)
			if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAYBACK_BACKUP)
			{
				// The backup media ID is recorded whether or not the open succeeded.
				m_nCurBakcupMediaID = mediaReqData.m_nMediaID;
				if (resObj.m_nResCode != CommonLib.RES_CODE.OK)
				{
					if (m_nCurSearchMode == SEARCH_MODE.MASKING)
					{
						m_MaskingBackupPanel.DoStopBackup();
						ShowOneBtnForm(CommonLib.Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.ERROR, this, this, CommonLib.Language.GetInstance().GetText("IDS_CMS_FAILURE"));
					}
					else
						SkipCurrentBackupRow();
					WriteLog(string.Format("failure message called from here: {0}, {1}, Time({2}), ERR({3})", GetCameraName(mediaReqData.Uuid.ToString()), "RespondToMediaOpen", DateTime.Now, resObj.m_nResCode.ToString()));
				}

				return;
			}
			#endregion

			#region 4. God Mode (Advanced search failure)
			// For these stream types nothing is done on success, and a failure is acted on only in
			// smart mode.
			if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAYBACK_MOTION || mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAYBACK_MASKING)
			{
				if (m_nCurSearchMode == SEARCH_MODE.SMART && resObj.m_nResCode != CommonLib.RES_CODE.OK)
				{
					m_AdvSmartSearchPanel.StopAdvancedSearching(resObj.m_nResCode);
				}
				return;
			}
			#endregion

			#region 5. Not search play (TimeLineControl sync or File mode exception)
			// Only successful PLAY or PLAY_NOTRTP responses get here, because section 2 returns on
			// any failure for these stream types.
			if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY || mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY_NOTRTP)
			{
				if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY)
				{
					if (m_nCurSearchMode == SEARCH_MODE.SMART)
					{
						if (m_AdvSmartSearchPanel != null)
							m_AdvSmartSearchPanel.RespondToMediaOpen(mediaReqData);
					}
					else if (m_nCurSearchMode == SEARCH_MODE.MASKING)
					{
						if (m_MaskingBackupPanel != null)
							m_MaskingBackupPanel.RespondToMediaOpne(mediaReqData);
					}
				}


				// 완료되지 않았다면 뒤에 실행되면 안됨...
				if (!m_bIsMediaOpenBySelectingCalendar && m_curTileStatus != null && curTileStatus != null
					&& ((curTileStatus.m_nPlayCapV2 & CommonLib.CHECK_CAP_V2.CHECK_CAP_V2_MEDIA_SYNCHRONIZATION) == 0))
					return;

				// Both tile statuses are required. The check just above has already returned when
				// the tile lacks media synchronization capability and the open did not come from
				// the calendar.
				if (curTileStatus == null || m_curTileStatus == null)
				{
					LogLib.LogManager.OutputDebugString(LogLib.LOG_TYPE.WARN, this, "No current tile status.", LogLib.SUB_LOG_TYPE.RUNNING_LOG);
					return;
				}
				// Basic mode stores the tile's control and speed. With time sync toggled on, and
				// not in SEC file mode, every tile restarts at the screen's sync time. Otherwise
				// only this media ID is driven at the tile's control and speed.
				if (m_nCurSearchMode == SEARCH_MODE.BASIC)
				{
					#region Timeline Basic MediaControl
					m_curTileStatus.m_nPbCtrl = nMediaCtrl;
					m_nSpeed = nSpeed;
					if (!m_bSECFileMode && TimeSyncBtn.ButtonToggled)
					{
						// 타임 라인 반시
						ReStartTimeSync(m_xScreen.GetSyncTime(), m_xScreen.GetSyncSpeed());
					}
					else
					{
						m_xScreen.MediaControl(mediaReqData.m_nMediaID, nMediaCtrl, nSpeed, time, mediaReqData.m_nTrackID, null, false/*isSyncByTimeline*/, true);
					}
					#endregion
				}
				else if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
				{
					// Smart and masking modes snap the selected tile to the time and leave the
					// timeline paused at speed 0 with refresh mode cleared. A PLAY_NOTRTP stream
					// falls through with no further action.
					if (mediaReqData.m_nStreamType == CommonLib.STREAM_TYPE.PLAY)
					{
						#region Masking super middle search selected tile MediaControl
						m_SmartXScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.TIMELINE_SYNC, 1, time, mediaReqData.m_nTrackID);
						MainTimelineCtrl.SetCurTime(time);
						// refresh timeline control

						MainTimelineCtrl.StopPlay();
						MainTimelineCtrl.SetCurPlaySpeed(0);
						SetPlayControlBtn(false, false, true);
						MainTimelineCtrl.SetPlaySlowFlag(false);
						m_bIsRefreshMode = false;
						m_nRefreshMainTimeLineUID = Guid.Empty;
						m_nSpeed = 0;
						m_bPauseBtnClicked = false;
						return;
						#endregion
					}
				}
				else if (m_nCurSearchMode == SEARCH_MODE.POS)
				{
					// A single POS selection seeks and pauses like smart mode. A double click
					// instead plays forward at speed 1 from the requested time and marks the tile
					// as playing.
					if (m_bIsPOSDoubleClick != true)
					{
						m_xScreen.MediaControl_SelectedTile(CommonLib.MEDIA_CONTROL.TIMELINE_SYNC, 1, time, mediaReqData.m_nTrackID);
						MainTimelineCtrl.SetCurTime(time);
						// refresh timeline control

						MainTimelineCtrl.StopPlay();
						MainTimelineCtrl.SetCurPlaySpeed(0);
						MainTimelineCtrl.SetPlaySlowFlag(false);
						SetPlayControlBtn(false, false, true);
						m_bIsRefreshMode = false;
						m_nRefreshMainTimeLineUID = Guid.Empty;
						SetAssignCH_MainTimeLine();
						m_nSpeed = 0;
						m_bPauseBtnClicked = false;
						return;
					}
					else
					{
						m_xScreen.MediaControl(((CommonLib.Control.MediaReq)resObj.m_lstData[0]).m_nMediaID, CommonLib.MEDIA_CONTROL.PLAY_FORWORD, 1, time, mediaReqData.m_nTrackID, null, false/*isSyncByTimeline*/, true);
						m_curTileStatus.m_nPbCtrl = CommonLib.MEDIA_CONTROL.PLAY_FORWORD;
						MainTimelineCtrl.StarPlay();
						MainTimelineCtrl.SetCurTime(time);
						MainTimelineCtrl.SetCurPlaySpeed(1);
						MainTimelineCtrl.SetPlaySlowFlag(false);
						SetPlayControlBtn(true, false, true);
						SetAssignCH_MainTimeLine();
						m_nSpeed = 1;
					}
				}
			}
			#endregion
		}
		#endregion

		#region UI Manage

		private delegate void DeleEnableGotoBtn();
		/// <summary>
		/// POS mode always disables the button. Tab 0 enables it only when time sync is off in
		/// basic mode and at least one channel is assigned, or in smart and masking modes when any
		/// smart channel is assigned. Tab 1 depends on whether search times exist. Tab 2 disables
		/// it. Any other tab leaves the button unchanged.
		/// </summary>
		private void EnableGotoBtn()
		{
			// check goto button enable/disable
			if (GotoBtn.InvokeRequired)
			{
				DeleEnableGotoBtn d = new DeleEnableGotoBtn(EnableGotoBtn);
				Invoke(d, new object[] { });
			}
			else
			{
				if (m_nCurSearchMode == SEARCH_MODE.POS)
				{
					GotoBtn.Enabled = false;
					return;
				}

				if (m_nSelectTabIndex == 0)
				{
					if (m_nCurSearchMode == SEARCH_MODE.BASIC)
					{
						if (TimeSyncBtn.ButtonToggled)
							GotoBtn.Enabled = false;
						else
						{
							if (m_ltChannelInfo.Count == 0)
								GotoBtn.Enabled = false;
							else
								GotoBtn.Enabled = true;
						}
					}
					else if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
					{
						if (m_ltSmartChannelInfo.Count == 0)
							GotoBtn.Enabled = false;
						else
							GotoBtn.Enabled = true;
					}
				}
				else if (m_nSelectTabIndex == 1)
				{
					if (m_lstSearchTime.Count > 0)
						GotoBtn.Enabled = true;
					else GotoBtn.Enabled = false;
				}
				else if (m_nSelectTabIndex == 2)
				{
					GotoBtn.Enabled = false;
				}
			}
		}
		private delegate void DeleReceiveSearchOverlapTrackID(CommonLib.Control.SearchOverlapTrack lstTrackID);
		/// <summary>
		/// Rebuilds the overlap combo and the track-ID list in the same order, so combo index i
		/// maps to m_lstTrackID[i].
		/// </summary>
		private void ReceiveSearchOverlapTrackID(CommonLib.Control.SearchOverlapTrack lstTrackID)
		{
			if (m_calendar.combo_Overlap.InvokeRequired == true)
			{
				DeleReceiveSearchOverlapTrackID d = new DeleReceiveSearchOverlapTrackID(ReceiveSearchOverlapTrackID);
				Invoke(d, new object[] { lstTrackID });
			}
			else
			{
				// A selection of -1 or 0 both become 0, so the first entry is selected after a
				// rebuild when the list is not empty.
				int nSelectedOverlapIndex = 0;
				if (m_calendar.combo_Overlap.SelectedIndex > 0)
				{
					nSelectedOverlapIndex = m_calendar.combo_Overlap.SelectedIndex;
				}
				m_lstTrackID.Clear();
				m_calendar.combo_Overlap.Clear();
				for (int i = 0; i < lstTrackID.m_lstTrackID.Count; i++)
				{
					m_calendar.combo_Overlap.Insert(i, i);
					m_lstTrackID.Insert(i, lstTrackID.m_lstTrackID[i]);
				}
				m_calendar.combo_Overlap.Visible = true;
				// The earlier selection is restored only if it still fits. With a previous index
				// of 2 and two new tracks, Count - 1 is 1, so nothing is selected. With no tracks,
				// Count - 1 is -1 and even index 0 is skipped. The handler is detached around the
				// assignment so restoring the index does not fire a selection change.
				if (nSelectedOverlapIndex >= 0 && m_calendar.combo_Overlap.Count - 1 >= nSelectedOverlapIndex)
				{
					m_calendar.combo_Overlap.SelectionChanged -= new System.EventHandler(m_calendar.combo_Overlap_SelectedIndexChanged);
					m_calendar.combo_Overlap.SelectedIndex = nSelectedOverlapIndex;
					m_calendar.combo_Overlap.SelectionChanged += new System.EventHandler(m_calendar.combo_Overlap_SelectedIndexChanged);
				}
			}
		}
		#endregion

		#region Device Cap Check


		/// <summary>
		/// Returns true only when the channel exists, is either a V2 camera or a pass-through
		/// channel, and has every bit in unitCap. If unitCap asks for two flags and the channel has
		/// one of them, the result is false.
		/// </summary>
		public bool CheckDeviceUnitCap(CommonLib.ENTITY_CAPABILITY unitCap, Guid nUID)
		{
			CommonLib.BaseUnit theChannel = m_DataCenter.GetChannel(nUID);
			if (theChannel != null)
			{
				if (theChannel.ChannelType == CommonLib.ENTITY_TYPE.ENTITY_DEVICE_CAMERA_V2)
				{
					if ((theChannel.Capability & unitCap) == unitCap)
						return true;
					else
						return false;
				}
				else if (theChannel.ChannelType == CommonLib.ENTITY_TYPE.ENTITY_PASS_THROUGH_CHANNEL)
				{
					if ((theChannel.Capability & unitCap) == unitCap)
						return true;
					else
						return false;
				}
			}
			return false;
		}
		#endregion

		#region Check User Permission
		/// <summary>
		/// Acts on transitions by comparing the new rights with the previous ones. A previous value
		/// of USER_CAP_NONE counts as a change, so the first call applies the full state. Gaining
		/// search enables the search controls. Losing search releases device authority, disables
		/// everything, closes all playback, stops backups and cancels any open password prompt.
		/// </summary>
		public void CheckUserPermission(CommonLib.USER_CAP userPermission)
		{
			CommonLib.USER_CAP _nPrevUserPermission = m_curUserCap;
			m_curUserCap = userPermission;
			if ((userPermission & CommonLib.USER_CAP.USER_CAP_SEARCH) == CommonLib.USER_CAP.USER_CAP_SEARCH)
			{
				if (_nPrevUserPermission == CommonLib.USER_CAP.USER_CAP_NONE || ((_nPrevUserPermission & CommonLib.USER_CAP.USER_CAP_SEARCH) != CommonLib.USER_CAP.USER_CAP_SEARCH))
				{
					m_CommonMenu.SetEnable(true);
					m_calendar.Enabled = true;
					ListSearchBtn.Enabled = true;
					TimeLineSearchBtn.Enabled = true;
					m_ltTimeSearch.Enabled = true;
					ListSearchCtrl.Enabled = true;
					SearchMenu.Enabled = true;
					SearchUpperMenu.Enabled = true;
				}

				#region Backup permission check
				// Backup rights are checked only while search is allowed. Losing backup stops and
				// closes the backup form, and in masking mode stops the masking backup and
				// switches to basic mode.
				if ((userPermission & CommonLib.USER_CAP.USER_CAP_BACKUP) == CommonLib.USER_CAP.USER_CAP_BACKUP)
				{
					if (_nPrevUserPermission == CommonLib.USER_CAP.USER_CAP_NONE || ((_nPrevUserPermission & CommonLib.USER_CAP.USER_CAP_BACKUP) != CommonLib.USER_CAP.USER_CAP_BACKUP))
					{
						BackupBtn.Enabled = true;
					}
					// The search-mode panel is told the backup permission on every call, not only
					// on a transition.
					m_CommonMenu.SearchModePanel.SetBackupPermission(true);
				}
				else
				{
					if (_nPrevUserPermission == CommonLib.USER_CAP.USER_CAP_NONE || ((_nPrevUserPermission & CommonLib.USER_CAP.USER_CAP_BACKUP) == CommonLib.USER_CAP.USER_CAP_BACKUP))
					{
						if (m_BackupForm != null)
						{
							m_BackupForm.BackupStop(false, "");
							m_BackupForm.Close();
						}
						if (m_nCurSearchMode == SEARCH_MODE.MASKING)
						{
							m_MaskingBackupPanel.DoStopBackup();
							m_CommonMenu.SearchModePanel.SetSearchMode("basicRadio");
						}
						BackupBtn.Enabled = false;
					}
					m_CommonMenu.SearchModePanel.SetBackupPermission(false);
				}
				#endregion
			}
			else
			{
				if (_nPrevUserPermission == CommonLib.USER_CAP.USER_CAP_NONE || ((_nPrevUserPermission & CommonLib.USER_CAP.USER_CAP_SEARCH) == CommonLib.USER_CAP.USER_CAP_SEARCH))
				{
					m_CommonMenu.ReleaseAllDevcieAuthority();
					m_CommonMenu.ctrlGroupPaneBarEx.CollapseAll();
					m_CommonMenu.SetEnable(false);
					m_calendar.Enabled = false;
					SearchMenu.ScreenPrintBt.Enabled = false;
					BackupBtn.Enabled = false;
					ListSearchBtn.Enabled = false;
					TimeLineSearchBtn.Enabled = false;
					m_ltTimeSearch.Enabled = false;
					ListSearchCtrl.Enabled = false;
					SearchMenu.Enabled = false;
					SearchUpperMenu.Enabled = false;
					ClosePlayAll(true, true);
					if (m_BackupForm != null)
					{
						m_BackupForm.BackupStop(false, "");
						m_BackupForm.Close();
					}
					if (m_nCurSearchMode == SEARCH_MODE.MASKING)
					{
						m_MaskingBackupPanel.DoStopBackup();
						m_CommonMenu.SearchModePanel.SetSearchMode("basicRadio");
					}
					if (m_PasswordInputForm != null)
					{
						m_PasswordInputForm.DialogResult = System.Windows.Forms.DialogResult.Cancel;
						m_PasswordInputForm.Close();
						m_PasswordInputForm = null;
					}
				}
			}
		}

		#endregion
		#region Assign Channel Refresh
		/// <summary>
		/// Recomputes the playing and paused flags of one assigned channel and writes the entry
		/// back into the same slot under the list's lock. A channel that is not assigned is
		/// ignored.
		/// </summary>
		private void UpdateChannelInfo(CommonLib.Control.MediaCtrl chInfo)
		{
			bool bPlayV2 = false;
			bool bPauseV2 = false;
			if (m_nCurSearchMode == SEARCH_MODE.BASIC || m_nCurSearchMode == SEARCH_MODE.POS)
			{
				lock (m_ltChannelInfo)
				{
					int nCurIndex = m_ltChannelInfo.FindIndex(x => x.nUuid == chInfo.Uuid);
					if (nCurIndex < 0)
						return;
					ASSIGN_CH_INFO curCheckAssignInfo = m_ltChannelInfo[nCurIndex];
					// Playing means any control other than stop, pause or backward I-frame play,
					// with a nonzero speed, and not a TIMELINE_SYNC while the entry is not already
					// playing. Paused means pause or backward I-frame play after the pause button
					// was clicked, or any rewind. For PAUSE with m_bPauseBtnClicked false, both
					// flags are false. A TIMELINE_SYNC keeps the stored speed instead of the
					// command's speed.
					bPlayV2 = (chInfo.m_nControl != CommonLib.MEDIA_CONTROL.STOP && chInfo.m_nControl != CommonLib.MEDIA_CONTROL.PAUSE && chInfo.m_nControl != CommonLib.MEDIA_CONTROL.PLAY_IFRAME_BACKWARD
						&& chInfo.m_nSpeed != 0 && !(chInfo.m_nControl == CommonLib.MEDIA_CONTROL.TIMELINE_SYNC && !curCheckAssignInfo.TimeLineConfig.bPlaying))
						? true : false;
					bPauseV2 = (((chInfo.m_nControl == CommonLib.MEDIA_CONTROL.PAUSE || chInfo.m_nControl == CommonLib.MEDIA_CONTROL.PLAY_IFRAME_BACKWARD)) && m_bPauseBtnClicked)
						|| chInfo.m_nControl == CommonLib.MEDIA_CONTROL.REWIND ? true : false;
					curCheckAssignInfo.SetMainTimeLineInfo(curCheckAssignInfo.TimeLineConfig.nScaleMode, curCheckAssignInfo.TimeLineConfig.startUnitTime, curCheckAssignInfo.TimeLineConfig.endUnitTime, curCheckAssignInfo.TimeLineConfig.nTotalNum, bPlayV2
						, (chInfo.m_nControl == CommonLib.MEDIA_CONTROL.TIMELINE_SYNC) ? curCheckAssignInfo.TimeLineConfig.nSpeed : chInfo.m_nSpeed, bPauseV2);
					m_ltChannelInfo.RemoveAt(nCurIndex);
					m_ltChannelInfo.Insert(nCurIndex, curCheckAssignInfo);
				}
			}
			else
			{
				// Every mode other than basic and POS, including smart and masking, updates the
				// smart channel list with the same rules.
				lock (m_ltSmartChannelInfo)
				{
					int nCurIndex = m_ltSmartChannelInfo.FindIndex(x => x.nUuid == chInfo.Uuid);
					if (nCurIndex < 0)
						return;
					ASSIGN_CH_INFO curCheckAssignInfo = m_ltSmartChannelInfo[nCurIndex];
					bPlayV2 = (chInfo.m_nControl != CommonLib.MEDIA_CONTROL.STOP && chInfo.m_nControl != CommonLib.MEDIA_CONTROL.PAUSE && chInfo.m_nControl != CommonLib.MEDIA_CONTROL.PLAY_IFRAME_BACKWARD
						&& chInfo.m_nSpeed != 0 && !(chInfo.m_nControl == CommonLib.MEDIA_CONTROL.TIMELINE_SYNC && !curCheckAssignInfo.TimeLineConfig.bPlaying))
						? true : false;
					bPauseV2 = (((chInfo.m_nControl == CommonLib.MEDIA_CONTROL.PAUSE || chInfo.m_nControl == CommonLib.MEDIA_CONTROL.PLAY_IFRAME_BACKWARD)) && m_bPauseBtnClicked)
						|| chInfo.m_nControl == CommonLib.MEDIA_CONTROL.REWIND ? true : false;
					curCheckAssignInfo.SetMainTimeLineInfo(curCheckAssignInfo.TimeLineConfig.nScaleMode, curCheckAssignInfo.TimeLineConfig.startUnitTime, curCheckAssignInfo.TimeLineConfig.endUnitTime, curCheckAssignInfo.TimeLineConfig.nTotalNum, bPlayV2
						, (chInfo.m_nControl == CommonLib.MEDIA_CONTROL.TIMELINE_SYNC) ? curCheckAssignInfo.TimeLineConfig.nSpeed : chInfo.m_nSpeed, bPauseV2);
					m_ltSmartChannelInfo.RemoveAt(nCurIndex);
					m_ltSmartChannelInfo.Insert(nCurIndex, curCheckAssignInfo);
				}
			}
		}
		#endregion

		#region Disconnect response
		/// <summary>
		/// Runs in this order: stop a POS search that uses the removed objects, drop their
		/// timelines, stop the smart motion search for affected cameras, then restart the backup if
		/// a backup form exists.
		/// </summary>
		private void ReactForDeviceDisconnect(List<CommonLib.BaseObj> lstDeviceAndCamera)
		{
			if (m_nCurSearchMode == SEARCH_MODE.POS)
			{
				StopPOSSearchForDeleteObjectOrDisconnect(lstDeviceAndCamera);
			}

			RemoveTimeLineList(lstDeviceAndCamera, true);

			if (m_nCurSearchMode == SEARCH_MODE.SMART)
			{
				// The type test matches exactly Camera, so subclasses and devices are excluded.
				// The query is lazy and runs only when the motion search panel enumerates it.
				IEnumerable<Guid> lstCamera = from e in lstDeviceAndCamera
											  where e.GetType() == typeof(CommonLib.Channels.Camera)
											  select ((CommonLib.Channels.Camera)e).Uuid;
				m_MotionSearchPanel.DoLikeStopBtn_Click(lstCamera);
			}
			if (m_BackupForm != null)
			{
				ForceBackupRestart(lstDeviceAndCamera, true);
			}
		}
		#endregion
	}
}
