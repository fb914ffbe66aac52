/*
 * Reacts to changes in the search view's camera set, lays out its toolbar and panels on resize,
 * and drives the main timeline: zoom, move, refresh and the "continue?" prompt before playback
 * changes. The search mode picks which state is used: SEC and POS modes work on m_ltChannelInfo
 * with m_xScreen, and other modes on m_ltSmartChannelInfo with m_SmartXScreen. Timeline buttons
 * change MainTimelineCtrl first, then copy its settings into the matching channel entry through
 * SetAssignCH_MainTimeLine, then update button states. Refresh records each channel's current time
 * and the main timeline settings before asking the calendar control for new timelines.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;
using Microsoft.Win32;

using CommonLib;
using CommonLib.Channels;
using CommonCustomControlLib;
using CommonModuleLib;

using XScreenCtrl;
using LogLib;
using CommonMenuControlLib;

namespace DllSearchViewMan
{
	public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
	{
		/// <summary>
		/// Acts only on a DELETE operation. A tile, backup camera or masking backup is closed or
		/// reset only when the current user group's Uuid equals the deleted entry's Uuid and the
		/// site table no longer holds that camera's node; if the group does not match, nothing is
		/// closed.
		/// </summary>
		private void CheckDeviceAssignTable( SiteTableInfo siteTableInfo )
		{
			if( siteTableInfo.Operation == SiteTableInfo.OPERATION.DELETE )
			{
				SiteTable siteTable = m_DataCenter.GetSiteTable(siteTableInfo.Uuid);
				#region Close Tile Channels
				List<ASSIGN_CH_INFO> ltCurrentChannelInfo = new List<ASSIGN_CH_INFO>();
				// The open channels are copied under the lock and the loop then runs on the copy,
				// so the lock is not held while tiles close and later changes to the shared list
				// do not disturb the loop.
				if( m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEC || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
				{
					lock( m_ltChannelInfo )
						ltCurrentChannelInfo.AddRange( m_ltChannelInfo );

					for( int i = 0 ; i < ltCurrentChannelInfo.Count ; ++i )
					{
						ASSIGN_CH_INFO assignCHInfo = ltCurrentChannelInfo[i];
						// 해당 사이트가 포함하는 자원이 아니면 닫아준다.
						var userGroup      = m_DataCenter.GetConfig(m_DataCenter.UserGroupUuid) as UserGroup;
						// The user group is looked up again for every channel, but the test does
						// not depend on the channel, so it gives the same answer for each one.
						if (userGroup != null && userGroup.Uuid == siteTableInfo.Uuid)
						{
							if( siteTable.GetNode( assignCHInfo.nUuid ) == null )
							{
								m_xScreen.MediaClose_WithCamUID( assignCHInfo.nUuid );
							}
						}
					}
				}
				else
				{
					// Same steps as the SEC/POS branch, using the smart channel list and the smart
					// screen.
					lock (m_ltSmartChannelInfo)
						ltCurrentChannelInfo.AddRange( m_ltSmartChannelInfo );

					for (int i = 0 ; i < ltCurrentChannelInfo.Count ; ++i)
					{
						ASSIGN_CH_INFO assignCHInfo = ltCurrentChannelInfo[i];
						// 해당 사이트가 포함하는 자원이 아니면 닫아준다.
						var userGroup = m_DataCenter.GetConfig(m_DataCenter.UserGroupUuid) as UserGroup;
						if (userGroup != null && userGroup.Uuid == siteTableInfo.Uuid)
						{
							if (siteTable.GetNode(assignCHInfo.nUuid) == null)
							{
								m_SmartXScreen.MediaClose_WithCamUID(assignCHInfo.nUuid);
							}
						}
					}
				}
				#endregion Close Tile Channels

	
				#region Backup 장치 정리
				// Status starts as true, so a backup camera is reset only when the group matches
				// and its node is gone. Example: backup cameras [A, B], the site table holds only
				// A and the group matches, so ForceBackupResetByDeviceDisconnect gets [B].
				if (m_BackupForm != null)
				{
					var o_PlayingCamList = new List<Guid>();
					var PlayingCamList = m_BackupForm.GetAllCamUIDForBackup();

					if (PlayingCamList.Count > 0)
					{
						for (int i = 0; i < PlayingCamList.Count; i++)
						{
							Guid CamUID = PlayingCamList[i];

							var Status = true;
							var userGroup = m_DataCenter.GetConfig(m_DataCenter.UserGroupUuid) as UserGroup;
							
							if (userGroup != null && userGroup.Uuid == siteTableInfo.Uuid)
							{
								Status = siteTable.GetNode(CamUID) != null;
							}

							if (Status == false)
							{
								o_PlayingCamList.Add(CamUID);
							}
						}

						// The reset call is made once for all removed cameras, and not at all when
						// the batch is empty.
						if (o_PlayingCamList.Count > 0)
						{
							m_BackupForm.ForceBackupResetByDeviceDisconnect(o_PlayingCamList);
						}
					}
				}

				// The masking backup is checked only while it is writing; its single camera
				// m_nUuid gets the same site-table test as above.
				if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.MASKING && m_MaskingBackupPanel.m_BackupStatus == MaskingBackupPanel.BACKUP_STATUS.WRITING)
				{
					var userGroup = m_DataCenter.GetConfig(m_DataCenter.UserGroupUuid) as UserGroup;
					var Status = true;

					if (userGroup != null && userGroup.Uuid == siteTableInfo.Uuid)
					{
						Status = siteTable.GetNode(m_MaskingBackupPanel.m_nUuid) != null;
					}

					if (Status == false)						
					{
						m_MaskingBackupPanel.MediaClose();
					}
				}
				#endregion Backup 장치 정리
			}
		}

        /// <summary>
        /// Delegates to the data center's parent-permission lookup for the given UID.
        /// </summary>
        public CommonLib.USER_CAP GetUserCap(System.Guid UID)
        {
            return m_DataCenter.FindParentUserPermission(UID);
        }

		/// <summary>
		/// Continues only for a non-failed response whose first data item is a ShowViewer hiding
		/// the SUBTOPFRAME manager. m_lstData[0] must be a ShowViewer, or the cast throws
		/// InvalidCastException. It then marks every screen as closing before closing its tiles,
		/// releases the menu and detaches the display-settings handler.
		/// </summary>
		public void Res_ShowViewer( RequestObj ResObj )
		{
			if((ResObj.m_nResCode == RES_CODE.FAIL) || ((ShowViewer)ResObj.m_lstData[0]).m_bShow)
			{
				return;
			}

			if(((ShowViewer)ResObj.m_lstData[0]).m_nManType != MAN_TYPE.SUBTOPFRAME)
			{
				return;
			}

			m_SmartXScreen.bParentFormClosing = true;
			m_SmartXScreen.MediaClose_AllTiles(false);

			foreach( XScreenCtrl.XScreen screen in m_lstScreen )
			{
				screen.bParentFormClosing = true;
				screen.MediaClose_AllTiles(false);
			}

			m_CommonMenu.Release();

			// Removing a new delegate works because delegate equality compares the target and the
			// method, not the instance.
			SystemEvents.DisplaySettingsChanged -= new EventHandler(SystemEvents_DisplaySettingsChanged);
		}
		#region ===== Interface ( Service )
		/// <summary>
		/// Sets STARTING, starts the message thread before the channel-list request is sent, and
		/// returns 0 whatever Request returns.
		/// </summary>
		public override int StartService()
		{
			m_nStatus = SERVICE_STATUS.STARTING;

			StartMsgThread();
			
			RequestObj ReqObj  = new RequestObj();
			ReqObj.m_nCommand    = REQ_TYPE.REQ_CHANNEL;
			ReqObj.m_nSubCommand = SUB_REQ_TYPE.CHANNEL_LIST_ALL;
			Request( ref ReqObj );
			
			return 0;
		}
		/// <summary>
		/// Sets STOPPING before stopping the message thread and returns 0.
		/// </summary>
		public override int StopService()
		{
			m_nStatus = SERVICE_STATUS.STOPPING;

			StopMsgThread();

			return 0;
		}
		#endregion

		#region ===== Interface ( ModuleManager )
		/// <summary>
		/// This manager takes no direct input and always returns -1.
		/// </summary>
		public override int AcceptInput( IManager.IManInput Input )
		{
			return -1;
		}
		#endregion
		
		#region ===== Functions ( Static )
		/// <summary>
		/// Returns -1 when no input exists for the destination manager. Otherwise it records this
		/// manager's type on the request and returns the destination's Request result.
		/// </summary>
		private int RequestEx( ref RequestObj ReqObj, MAN_TYPE nDestManType )
		{
			IManager.IManInput NextInput = null;

			if( (NextInput = GetInput( nDestManType )) == null )
			{
				return -1;
			}
            
			ReqObj.PushRequestor(m_nManType);
			return NextInput.Request( ref ReqObj );
		}
		#endregion

		#region ===== Properties ( Logic )
		public bool Visable_FormStatus
		{
			get { return Visible; }
			set { Visible = value; }
		}
		#endregion

		#region ==================== Event Handler ==================== 
		/// <summary>
		/// Places the toolbar buttons left to right. x starts at Width/16, and each step adds
		/// ScreenSaveBt.Width plus a gap of Width/70, so every slot is as wide as ScreenSaveBt.
		/// Example: Width 1400 and button width 30 give x = 87 and a gap of 20, so FullScreenBt
		/// sits at 137 and ScreenRatio at 187.
		/// </summary>
		private void spTreeScreen_Resize(object sender, EventArgs e)
		{
			int x = SearchMenu.Width / 16;
			int plus = SearchMenu.Width / 70;

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.FullScreenBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.ScreenRatio.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.DeleteImageViewBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.OsdOnOffBt.Location = new Point(x, 3);

			// Each separator sits 5 px to the right of the button in the slot before it, at y = 8.
			SearchMenu.LinePictureBox1.Location = new Point(x + SearchMenu.ScreenSaveBt.Width + 5, 8);
			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.ScreenSaveBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.ScreenPrintBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.RecBt.Location = new Point(x, 3);

			SearchMenu.LinePictureBox2.Location = new Point(x + SearchMenu.ScreenPrintBt.Width + 5, 8);
			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.SpeakerBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.VolumeBt.Location = new Point(x, 3);

			SearchMenu.LinePictureBox3.Location = new Point(x + SearchMenu.VolumeBt.Width + 5, 8);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.ExpansionBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.ReductionBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.BasicValueBt.Location = new Point(x, 3);

			SearchMenu.LinePictureBox4.Location = new Point(x + SearchMenu.BasicValueBt.Width + 5, 8);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.BrightBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.DefinitionBt.Location = new Point(x, 3);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			// This button is placed at y = 5, while the others use y = 3.
			SearchMenu.DigitalSignitureBt.Location = new Point(x, 5);

			x += SearchMenu.ScreenSaveBt.Width + plus;
			SearchMenu.PosBt.Location = new Point(x, 3);

			// The folder button is kept 40 px left of the splitter, and it moves only when the
			// splitter distance is above 40, so its X stays positive.
			if (spTreeScreen.SplitterDistance > 40)
			{
				m_CommonMenu.folderBtn.Location = new Point(spTreeScreen.SplitterDistance - 40, m_CommonMenu.folderBtn.Location.Y);
			}
		}

		private void FormBody_SizeChanged(object sender, EventArgs e)
		{
			// Skipped when the body has no area, so the handles are not placed at zero or negative
			// positions.
			if (FormBody.Width > 0 && FormBody.Height > 0)
			{
				#region snap
				// The bottom handle is centred on the form width and sits 11 px above the body's
				// bottom; the left handle sits 100 px above the body's vertical middle.
				m_Framedown.Location = new Point( Width / 2, FormBody.Height - 11 );
				m_FrameLeft.Location = new Point( m_FrameLeft.Location.X, FormBody.Height / 2 - 100 );
                pic_VerticalFramedevider.Location = new Point(pic_VerticalFramedevider.Location.X, spTreeScreen.Height / 2);
                pic_HorFramedevider.Location = new Point(Width / 2, pic_HorFramedevider.Location.Y);
				#endregion snap
			}	
		}		 

		private void spScreenTimeLinePanel2_Resize(object sender, EventArgs e)
		{
			if( FormBody.Width > 0 && FormBody.Height > 0 )
			{
				// The bottom background panel is aligned to the splitter's top edge and redrawn at
				// that position.
				BottomFrameBgPanel.SetBounds( FormBody.Location.X , spScreenTimeLine.SplitterDistance , FormBody.Width, BottomFrameBgPanel.Height);
				DrawBottomBackground( spScreenTimeLine.SplitterDistance , true);
				
				// The tab background starts 7 px above the bottom of TimeLineSearchBtn and fills
				// the rest of Panel2. The arguments are evaluated before SetBounds runs, so the
				// width and height use TabBackground's current location.
				TabBackground.SetBounds( TimeLineSearchBtn.Location.X , TimeLineSearchBtn.Location.Y + TimeLineSearchBtn.Height - 7,
                                    spScreenTimeLine.Panel2.Width - TabBackground.Location.X, spScreenTimeLine.Panel2.Height - TabBackground.Location.Y);
			}
		}

		private void SearchViewMan_SizeChanged(object sender, EventArgs e)
		{
			// Layout happens only when the form is at least 1024x768.
			if( Width >= 1024 && Height >= 768 )
			{
				FormUpper.Width = Width;
				SearchUpperMenu.Size = new Size(Width, 36);
				// The second size assignment is the one that stays.
				SearchUpperMenu.Size = new Size(Width - 2, 38);

                if (!IsOpenAboveMenu)
                {
                    SearchUpperMenu.HideTopHeaderArrow.Location = new Point(this.Width / 2, SearchUpperMenu.HideTopHeaderArrow.Location.Y);
                }
                else
                {

                    int nTempWidth = this.Width / 2;

                    // With the upper menu open, the arrow moves left of centre by the tree panel
                    // width plus 12. Example: form width 1600 and Panel1 width 300 give 800 - 300
                    // - 12 = 488.
                    int nArrowBtnPosX = nTempWidth - spTreeScreen.Panel1.Width - 12;
                    SearchUpperMenu.HideTopHeaderArrow.Location = new Point(nArrowBtnPosX, 0);
                    SearchUpperMenu.HideTopHeaderArrow.BringToFront();
                }
                
				LogManager.OutputDebugString(LOG_KIND.INFO, this, string.Format("=========================== SearchMan_Resize Resize  ({0} {1}) ============================", FormBody.Width, FormBody.Height));
			}
		}

		public void SetAssignCH_MainTimeLine()
		{
			// Tag must hold a Guid string; Guid.Parse throws FormatException otherwise, and a null
			// Tag throws NullReferenceException.
			Guid nUID = Guid.Parse(MainTimelineCtrl.Tag.ToString());

			if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEC || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
			{
				lock (m_ltChannelInfo)
				{
					int p_index = m_ltChannelInfo.FindIndex(c => c.nUuid == nUID);

					if (p_index >= 0)
					{
						ASSIGN_CH_INFO assiginChInfo = m_ltChannelInfo[p_index];

						// These starting values only satisfy definite assignment for the ref
						// arguments; GetTimeLineConfigInfo overwrites them.
						uint nScaleMode = 0;
						SYSTEM_TIME startTime = CommonLib.SYSTEM_TIME.Now;
						SYSTEM_TIME endTime = CommonLib.SYSTEM_TIME.Now;
						uint nTotalNum = 0;
						bool bPlaying = false;
						int nSpeed = 0;
						bool bSlow = false;

						MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startTime, ref endTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);

						assiginChInfo.SetMainTimeLineInfo(nScaleMode, startTime, endTime, nTotalNum, bPlaying, nSpeed, bSlow);

						// The entry is written back at the same index, so list order is kept; if
						// ASSIGN_CH_INFO is a value type, this write-back is what stores the
						// change.
						m_ltChannelInfo.RemoveAt(p_index);
						m_ltChannelInfo.Insert(p_index, assiginChInfo);
					}
				}
			}
			else
			{
				lock (m_ltSmartChannelInfo)
				{
					int p_index = m_ltSmartChannelInfo.FindIndex(c => c.nUuid == nUID);

					if (p_index >= 0)
					{
						ASSIGN_CH_INFO assiginChInfo = m_ltSmartChannelInfo[p_index];

						uint nScaleMode = 0;
						SYSTEM_TIME startTime = CommonLib.SYSTEM_TIME.Now;
						SYSTEM_TIME endTime = CommonLib.SYSTEM_TIME.Now;
						uint nTotalNum = 0;
						bool bPlaying = false;
						int nSpeed = 0;
						bool bSlow = false;

						MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startTime, ref endTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);

						assiginChInfo.SetMainTimeLineInfo(nScaleMode, startTime, endTime, nTotalNum, bPlaying, nSpeed, bSlow);
						m_ltSmartChannelInfo.RemoveAt(p_index);
						m_ltSmartChannelInfo.Insert(p_index, assiginChInfo);
					}
				}
			}
		}
		public void SetTimeLineListZoomBtn()
		{
			// Tabs 1 and 2 turn both list zoom buttons off. Otherwise scale 7 turns off zoom-in
			// and scale 0 turns off zoom-out. With no m_ltTimeSearch, the scale counts as 0, so
			// only zoom-in stays enabled.
			if (m_nSelectTabIndex == 1 || m_nSelectTabIndex == 2)
			{
				TimeLineListZoomInBtn.Enabled = false;
				TimeLineListZoomOutBtn.Enabled = false;
				return;
			}

			int nZoomMode = 0;

			if (m_ltTimeSearch != null)
			{
				nZoomMode = m_ltTimeSearch.GetCurTimeListScaleMode();
			}

			if (nZoomMode == 7)
			{
				TimeLineListZoomInBtn.Enabled = false;
				TimeLineListZoomOutBtn.Enabled = true;
			}
			else if (nZoomMode == 0)
			{
				TimeLineListZoomInBtn.Enabled = true;
				TimeLineListZoomOutBtn.Enabled = false;
			}
			else
			{
				TimeLineListZoomInBtn.Enabled = true;
				TimeLineListZoomOutBtn.Enabled = true;
			}
		}

        private void SetZoomBtn()
        {
            // When called off the UI thread, the method re-runs itself through a synchronous
            // Invoke.
            if (TimeLineZoomInBtn.InvokeRequired)
            {
                SetZoomBtnDelegate del = new SetZoomBtnDelegate(SetZoomBtn);
                this.Invoke(del);
            }
            else
            {
                // With no assigned tile selected, both zoom buttons stay off whatever the scale
                // is.
                if (MainTimelineCtrl.m_bAssignTileSelect == false)
                {
                    TimeLineZoomInBtn.Enabled = false;
                    TimeLineZoomOutBtn.Enabled = false;
                    return;
                }

                switch (MainTimelineCtrl.GetTimeScaleMode())
                {
                    case 7:
                        TimeLineZoomInBtn.Enabled = false;
                        TimeLineZoomOutBtn.Enabled = true;
                        break;
                    case 0:
                        TimeLineZoomInBtn.Enabled = true;
                        TimeLineZoomOutBtn.Enabled = false;
                        break;
                    default:
                        TimeLineZoomInBtn.Enabled = true;
                        TimeLineZoomOutBtn.Enabled = true;
                        break;
                }
            }
        }

		private void TimeLineZoomInBtn_Click(object sender, EventArgs e)
		{
			// The scale runs from 0 to 7 and is clamped at 7. The order of steps is: change the
			// control, store its settings in the channel entry, then refresh the buttons.
			int nScaleMode = MainTimelineCtrl.GetTimeScaleMode();
			nScaleMode++;

			if (nScaleMode > 7)
				nScaleMode = 7;

			MainTimelineCtrl.SetTimeScaleMode(nScaleMode);
			SetAssignCH_MainTimeLine();
			SetZoomBtn();
		}

		private void TimeLineZoomOutBtn_Click(object sender, EventArgs e)
		{
			// Clamped at 0. Example: at scale 0 it stays 0 and zoom-out stays disabled.
			int nScaleMode = MainTimelineCtrl.GetTimeScaleMode();
			nScaleMode--;

			if (nScaleMode < 0)
				nScaleMode = 0;

			MainTimelineCtrl.SetTimeScaleMode(nScaleMode);
			SetAssignCH_MainTimeLine();
			SetZoomBtn();
		}

		public void SetOverlapTrackUI(int checkedDeviceCount)
		{
			// Any count other than exactly one clears and hides the overlap track selector along
			// with its track IDs.
			if (checkedDeviceCount != 1)
			{
				m_calendar.combo_Overlap.Clear();
				m_lstTrackID.Clear();
				m_calendar.combo_Overlap.Visible = false;
			}

			// In POS mode the DVR/NVR flags come from the recorder whose tree node is checked, or
			// from an NVR with a checked child node.
			if (m_nCurSearchMode == SEARCH_MODE.POS)
			{
				Recorder recorder = null;
				List<BaseUnit> lstRecorderList = m_DataCenter.GetChannelList(CHANNEL_TYPE.RECORDER);
				for (int i = 0; i < lstRecorderList.Count; i++)
				{
					recorder = lstRecorderList[i] as Recorder;
					TreeNode[] arrFinds = m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Find(recorder.Uuid.ToString(), true);
					if (arrFinds.Length > 0)
					{
						if (arrFinds[0].Checked == true)
						{
							IsSelectedDVRPOS = (recorder.RecorderType == RECORDER_TYPE.DVR);
							IsSelectedNVRPOS = (recorder.RecorderType == RECORDER_TYPE.NVR);
							break;
						}
						else if (recorder.RecorderType == RECORDER_TYPE.NVR)
						{
							foreach (TreeNode node in arrFinds[0].Nodes)
							{
								if (node.Checked == true)
								{
									IsSelectedDVRPOS = (recorder.RecorderType == RECORDER_TYPE.DVR);
									IsSelectedNVRPOS = (recorder.RecorderType == RECORDER_TYPE.NVR);
									// This break leaves only the child loop, so the recorder scan
									// goes on and a later match can overwrite the flags; only a
									// checked recorder node ends the scan.
									break;
								}
							}
						}
					}
				}

				// With nothing checked, the flags fall back to DVR.
				if (checkedDeviceCount == 0)
				{
					IsSelectedDVRPOS = true;
					IsSelectedNVRPOS = false;
				}
			}
		}

		/// <summary>
		/// Runs the refresh handler without a sender or event arguments.
		/// </summary>
		public void DoLikeRefreshBtn_Click()
		{
			TimeLineRefreshBtn_Click(null, null);
		}

		private void TimeLineRefreshBtn_Click(object sender, EventArgs e)
		{
			// The button is re-enabled here only for SEC file mode; the refresh path leaves it
			// disabled.
			TimeLineRefreshBtn.Enabled = false;

			if (IsSECFileMode())
			{
				TimeLineRefreshBtn.Enabled = true;
				return;
			}

			m_bRefreshMainTimeLineOK = false;

			Guid nTileUID = Guid.Parse(MainTimelineCtrl.Tag.ToString());
			m_bIsRefreshMode = true;
			m_dicRefreshTime.Clear();

			List<ASSIGN_CH_INFO> ltAssignChInfo = (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEC || m_nCurSearchMode==SearchViewMan.SEARCH_MODE.POS) ?
				m_ltChannelInfo : m_ltSmartChannelInfo;
			// Each channel's current timeline time is saved in m_dicRefreshTime, keyed by the
			// channel Uuid.
			foreach (ASSIGN_CH_INFO chInfo in ltAssignChInfo)
			{
				TimeLineControl timelineCtrlInfo = m_ltTimeSearch.getTimeLineControlbyUuid(chInfo.nUuid);
				if (null != timelineCtrlInfo)
				{
					m_dicRefreshTime[chInfo.nUuid] = timelineCtrlInfo.GetCurTime();
				}
			}

			// An empty Guid in Tag means no tile is bound to the main timeline, so only the UID is
			// reset and no settings are saved.
			if (nTileUID != Guid.Empty)
			{
				m_nRefreshMainTimeLineUID = Guid.Parse(MainTimelineCtrl.Tag.ToString());

				uint nScaleMode = 0;
				SYSTEM_TIME startTime = CommonLib.SYSTEM_TIME.Now;
				SYSTEM_TIME endTime = CommonLib.SYSTEM_TIME.Now;
				uint nTotalNum = 0;
				bool bPlaying = false;
				int nSpeed = 0;
				bool bSlow = false;

				// This runs before the main timeline settings are read into
				// m_timeLineRefreshConfig.
				MediaCloseIfTrackIdIsDifferentFromCurrentTrackId();

				// 메인 타임라인의 상태를 가져온다.
				MainTimelineCtrl.GetTimeLineConfigInfo(ref nScaleMode, ref startTime, ref endTime, ref nTotalNum, ref bPlaying, ref nSpeed, ref bSlow);

				m_timeLineRefreshConfig.nScaleMode = nScaleMode;
				m_timeLineRefreshConfig.startUnitTime = startTime;
				m_timeLineRefreshConfig.endUnitTime = endTime;
				m_timeLineRefreshConfig.nTotalNum = nTotalNum;
				m_timeLineRefreshConfig.bPlaying = bPlaying;
				m_timeLineRefreshConfig.nSpeed = nSpeed;
				m_timeLineRefreshConfig.bSlow = bSlow;

				// The number returned for the requested timelines is stored in
				// m_nNumOfRefreshTimeLine. The count passed is normal channels plus smart channels
				// plus time-search contents.
				m_nNumOfRefreshTimeLine = m_calendar.m_calendarCtrl.RequestTimeLineForRefresh(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay,
					m_ltChannelInfo.Count + m_ltSmartChannelInfo.Count + m_ltTimeSearch.GetContentTotalCnt());
			}
			else
			{
				m_nRefreshMainTimeLineUID = Guid.Empty;

				m_nNumOfRefreshTimeLine = m_calendar.m_calendarCtrl.RequestTimeLineForRefresh(m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay,
					m_ltChannelInfo.Count + m_ltSmartChannelInfo.Count + m_ltTimeSearch.GetContentTotalCnt());
			}

			// The main timeline is cleared and the play controls turned off after the request is
			// made.
			MainTimelineCtrl.ClearAll();
			SetPlayControlBtn(false, false, false);
		}

		private void TimeLineRightMoveBtn_Click(object sender, EventArgs e)
		{
			// The new position is stored in the channel entry straight away, as the zoom buttons
			// do.
			MainTimelineCtrl.MoveRight();
			SetAssignCH_MainTimeLine();
		}

		private void TimeLineLeftMoveBtn_Click(object sender, EventArgs e)
		{
			MainTimelineCtrl.MoveLeft();
			SetAssignCH_MainTimeLine();
		}

		private void TimeLineListZoomInBtn_Click(object sender, EventArgs e)
		{
			// Button states are updated from the list's new scale.
			m_ltTimeSearch.TimeLineItemZoomIn();
			SetTimeLineListZoomBtn();
		}

		private void TimeLineListZoomOutBtn_Click(object sender, EventArgs e)
		{
			m_ltTimeSearch.TimeLineItemZoomOut();
			SetTimeLineListZoomBtn();
		}
		#endregion

		/// <summary>
		/// Returns true when the user cancels, and false when no channel is assigned or the user
		/// confirms with OK. The list lock is held for the whole modal dialog, so other threads
		/// that lock the list wait until it closes.
		/// </summary>
		public bool CheckPlaying()
		{
			if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEC || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
			{
				lock (m_ltChannelInfo)
				{
					if (m_ltChannelInfo.Count > 0)
					{
						Screen nowScreen = Screen.FromControl(this);

						var form = new CommonMessageForms.TwoBtnForm(
							m_Strings.strWARNING,
							CommonMessageForms.MSG_IMAGE_TYPE.Travle,
							CommonMessageForms.MSG_FORM_TYPE.OK_CANCEL,
							nowScreen, this);

						// POS mode shows a date-change warning; other modes show a
						// play-time-change warning.
						if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
						{
							form.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_POS_DATE_CHANGE_CONTINUE") + "\n"
									+ CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_CONTINUE");
						}
						else
						{
							form.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_PLAYTIME_CHANGE") + "\n"
								+ CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_CONTINUE");
						}							
							
						DialogResult dlgRes = form.ShowDialog();
						if (dlgRes == DialogResult.OK)
						{
							return false;
						}
						return true;
					}
					return false;
				}
			}

			lock (m_ltSmartChannelInfo)
			{
				if (m_ltSmartChannelInfo.Count > 0)
				{
					Screen nowScreen = Screen.FromControl(this);
					DialogResult dlgRes = new CommonMessageForms.TwoBtnForm(
					m_Strings.strWARNING, CommonMessageForms.MSG_IMAGE_TYPE.Travle, CommonMessageForms.MSG_FORM_TYPE.OK_CANCEL,
					nowScreen, this)
					{
					    MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_PLAYTIME_CHANGE") + "\n"
					                  + CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_CONTINUE")
					}.ShowDialog();
					if (dlgRes == DialogResult.OK)
					{
						return false;
					}
					return true;
				}
				return false;
			}
		}

		/// <summary>
		/// Returns the first entry with a matching Uuid from the list for the current mode, or
		/// default(ASSIGN_CH_INFO) when there is none.
		/// </summary>
		private ASSIGN_CH_INFO FindAssignChInfo(Guid nUuid)
		{
			if( m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEC || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
			{
				lock( m_ltChannelInfo )
					return m_ltChannelInfo.Find( c => c.nUuid == nUuid );
			}
			else
			{
				lock( m_ltSmartChannelInfo )
					return m_ltSmartChannelInfo.Find( c => c.nUuid == nUuid );
			}
		}
	}
}
