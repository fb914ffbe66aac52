/*
 * Manages the search view's state across modes: SEC file mode, locking the UI, authority and
 * assignment checks, and timeline and backup updates when units are removed. It also routes media
 * responses to the XScreen instance for the current search mode and keeps the form inside its
 * monitor when display settings change. It checks disk space during backup and switches search
 * modes from context requests. Finally, it reports progress, enables zoom, and tests whether a
 * camera has recordings in a time range, taking daylight saving into account. Most behaviour
 * depends on the shared m_nCurSearchMode: RECORD and POS use m_xScreen, m_lstScreen and
 * m_ltChannelInfo, while SMART and MASKING use m_SmartXScreen and m_ltSmartChannelInfo.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using System.Resources;
using System.IO;
using System.Resources;
using System.Runtime.InteropServices;
using Microsoft.Win32;

using XScreenCtrl;
using XTile;

using CommonLib;
using CommonLib.IManager;
using CommonModuleLib;
using CommonMessageForms;
using CommonMenuControlLib;
using CommonCustomControlLib;

using static CommonLib.Language;
using CommonLib.Control;
using static CommonLib.Control.PosSearchResult;
using CommonLib.Channels;






namespace DllSearchViewMan
{
	public partial class SearchViewMan : DockingCustomForm
	{
        /// <summary>
        /// Switches between SEC file mode and normal mode: it sets the calendar, backup button and
        /// record-search menu, resets the list search range to the whole of m_curDate, and enables
        /// or disables group panes 2 and 3 by mode.
        /// </summary>
        public void UpdateSECFileMode(bool bSECFileMode)
        {
            m_bSECFileMode = bSECFileMode;

            // In SEC file mode the calendar and backup button are disabled, and DisableSeachRec
            // gets false here and true in the other branch.
            if (m_bSECFileMode)
            {
                m_calendar.Enabled = false;
                BackupBtn.Enabled = false;
                SearchMenu.DisableSeachRec(false);
            }
            else
            {
                m_calendar.Enabled = true;
                // Outside SEC file mode, backup is enabled only when bit value 512 is set in
                // m_curUserCap; a cap of 515 (512 + 3) passes, 511 does not, and a failing cap
                // leaves the button unchanged.
                if (((int)m_curUserCap & 512) == 512)
                {
                    BackupBtn.Enabled = true;
                }
                SearchMenu.DisableSeachRec(true);
            }

            // The range covers 00:00:00 to 23:59:59 of m_curDate and is built as year-month-day
            // text and parsed back into DateTime.
            DateTime startTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 0, 0, 0));
            DateTime endTime = DateTime.Parse(string.Format("{0}-{1}-{2} {3}:{4}:{5}", m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay, 23, 59, 59));

            // Both calls pass the same range and SEC flag; only the last argument differs, and it
            // is true only in POS mode.
            if (m_nCurSearchMode == SEARCH_MODE.POS)
            {
                SetListSearchTimePicker(startTime, endTime, m_bSECFileMode, true);
            }
            else
            {
                SetListSearchTimePicker(startTime, endTime, m_bSECFileMode, false);
            }

            m_CommonMenu.SetCategoryAllcheck();

            // Pane 2 is collapsed in every case and stays enabled only when neither SEC file mode
            // nor POS mode is active.
            if (m_bSECFileMode || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[2].Collapse(); // resource
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[2].Enabled = false;
            }
            else
            {
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[2].Collapse(); // resource

                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[2].Enabled = true;
            }

            // Pane 3 is likewise always collapsed and stays enabled only outside SEC file mode,
            // MASKING and SMART.
            if (m_bSECFileMode || m_nCurSearchMode == SEARCH_MODE.MASKING || m_nCurSearchMode == SEARCH_MODE.SMART)
            {
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[3].Collapse(); // event
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[3].Enabled = false;
            }
            else
            {
                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[3].Collapse(); // event

                m_CommonMenu.ctrlGroupPaneBarEx.groupPane[3].Enabled = true;
            }
        }

        public bool IsSECFileMode()
        {
            return m_bSECFileMode;
        }

        /// <summary>
        /// Enables or disables every search, timeline, backup, playback and time-picker control
        /// together. When m_ltTimeSearch needs invoking, it re-enters itself through Invoke so all
        /// changes run on the form's thread.
        /// </summary>
        public void UILock(bool bEnabled)
        {
            if (m_ltTimeSearch.InvokeRequired)
            {
                UILockDelegate deleUILock = new UILockDelegate(UILock);
                Invoke(deleUILock, new object[] { bEnabled });
                return;
            }

            m_ltTimeSearch.Enabled = bEnabled;
            ListSearchCtrl.Enabled = bEnabled;
            m_calendar.Enabled = bEnabled;
            SearchMenu.Enabled = bEnabled;
            SearchUpperMenu.Enabled = bEnabled;
            m_CommonMenu.SetEnable(bEnabled);
            m_CommonMenu.Invalidate();

            MainTimelineCtrl.Enabled = bEnabled;
            TimeLineLeftMoveBtn.Enabled = bEnabled;
            TimeLineRightMoveBtn.Enabled = bEnabled;
            TimeLineRefreshBtn.Enabled = bEnabled;
            TimeLineZoomInBtn.Enabled = bEnabled;
            TimeLineZoomOutBtn.Enabled = bEnabled;
            // On unlock, the list zoom buttons are not simply enabled; SetTimeLineListZoomBtn
            // decides their state.
            if (!bEnabled)
            {
                TimeLineListZoomInBtn.Enabled = bEnabled;
                TimeLineListZoomOutBtn.Enabled = bEnabled;
            }
            else
            {
                SetTimeLineListZoomBtn();
            }

            BackupBtn.Enabled = bEnabled;
            TimeLineSearchBtn.Enabled = bEnabled;
            ListSearchBtn.Enabled = bEnabled;
            POSSearchStartBtn.Enabled = bEnabled;
            POSSearchStopBtn.Enabled = bEnabled;
            POSResultExportBtn.Enabled = bEnabled;
            GotoBtn.Enabled = bEnabled;

            startLogTimePickerCtrl.Enabled = bEnabled;
            endLogTimePickerCtrl.Enabled = bEnabled;
            GoToTimePickerCtrl.Enabled = bEnabled;

            // On unlock, the play buttons are restored from the main timeline's current state; of
            // all the GetTimeLineConfigInfo outputs, only bLive and bPause are used.
            if (!bEnabled)
            {
                SetPlayControlBtn(false, false, false);
            }
            else
            {
                uint nMainTimelineMode = 0;
                SYSTEM_TIME sysStartTime = SYSTEM_TIME.Now;
                SYSTEM_TIME sysEndTime = SYSTEM_TIME.Now;
                uint nDuration = 0;
                bool bLive = false;
                int nSpeed = 0;
                bool bPause = false;

                MainTimelineCtrl.GetTimeLineConfigInfo(ref nMainTimelineMode, ref sysStartTime, ref sysEndTime, ref nDuration, ref bLive, ref nSpeed, ref bPause);
                SetPlayControlBtn(bLive, bPause, true);
            }
        }

        /// <summary>
        /// 선택한 노드의 UUID에 대해 검색권한이 부여되었는지 확인한다.
        /// </summary>
        /// <param name="nUID"></param>
        /// <returns></returns>
        public bool CheckSearchAuthority(Guid nUID)
        {
            // In SEC file mode the check always passes. Otherwise, a node for which
            // GetAuthoritedNode returns Guid.Empty shows a warning dialog and returns false.
            bool bAuthoritied = false;

            if (m_bSECFileMode == false && m_CommonMenu.GetAuthoritedNode(nUID) == Guid.Empty)
            {
                ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING")
                             , MSG_IMAGE_TYPE.MIT_WARNING
                             , this
                             , this
                             , Language.GetInstance().GetText("IDS_CMS_MSG_SEARCH_AUTHORITY"));

                return bAuthoritied;
            }

            bAuthoritied = true;

            return bAuthoritied;
        }

        /// <summary>
        /// home tree에서 선택한 데이터가 assign한 상태의 UID인가를 체크 
        /// 어싸인을 하나의 리스트 ctrl로 구성하고 있기 때문에 이벤트를 체크할수가 없어 자체적으로 체크 해 줌
        /// </summary>
        /// <param name="nUuid"></param>
        /// <returns>true일 경우 assign상태이고, false일 경우 assign상태가 아님을 알림.</returns>
        public bool CheckAssignUID(Guid nUuid)
        {
            int i;
            bool AssignUID = false;

            // RECORD and POS modes scan m_ltChannelInfo and every other mode scans
            // m_ltSmartChannelInfo. Each list is searched linearly under its own lock, and a null
            // list counts as not assigned.
            if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.RECORD || m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
            {
                if (m_ltChannelInfo == null) return false;

                lock (m_ltChannelInfo)
                {
                    for (i = 0; i < m_ltChannelInfo.Count; i++)
                    {
                        if (m_ltChannelInfo[i].nUuid == nUuid)
                        {
                            AssignUID = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                if (m_ltSmartChannelInfo == null) return false;

                lock (m_ltSmartChannelInfo)
                {
                    for (i = 0; i < m_ltSmartChannelInfo.Count; i++)
                    {
                        if (m_ltSmartChannelInfo[i].nUuid == nUuid)
                        {
                            AssignUID = true;
                            break;
                        }
                    }
                }
            }

            return AssignUID;
        }

		/// <summary>
		/// In POS mode, clears the whole search result when a removed camera, or the parent device
		/// of the first result row's camera, is among unitList. In other modes, it collects camera
		/// ids, removes their timeline rows and re-runs the list search over the picker range.
		/// </summary>
		public void RemoveTimeLineList(List<BaseObj> unitList, bool bContainsCamUIDs)
		{
			if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
			{
				// Only the PosInfo tag of row 0 is compared; a match clears the list, the timeline
				// list, m_lstSearchTime and receiptList.
				if (ListSearchCtrl.RowCount > 0)
				{
					// The foreach casts each BaseObj to BaseUnit, so an element of any other type
					// throws InvalidCastException.
					foreach (BaseUnit unit in unitList)
					{
						if (unit.ChannelType == STPLATFORM_TYPE.STPLATFORM_TYPE_CAMERA)
						{
							Guid uid = unit.Uuid;
							foreach (Guid cam in ((PosInfo)ListSearchCtrl.GetRowByIndex(0).Tag).m_lstCamUuid)
							{
								if (uid == cam)
								{
									ListSearchCtrl.Clear();
									m_ltTimeSearch.ClearTimeLineList();
									m_lstSearchTime.Clear();
									receiptList.Clear();
									// A camera match returns at once; a device match below only
									// breaks the unit loop, which here also ends the method.
									return;
								}
							}
						}
						else if (unit.ChannelType == STPLATFORM_TYPE.STPLATFORM_TYPE_DEVICE)
						{
							Guid uid = unit.Uuid;
							// For a device, the unit id is compared with the parent of the first
							// camera id of row 0, so that row's m_lstCamUuid needs at least one
							// entry.
							Guid parent = m_DataCenter.GetParentUuid(((PosInfo)ListSearchCtrl.GetRowByIndex(0).Tag).m_lstCamUuid[0]);
							if (uid == parent)
							{
								ListSearchCtrl.Clear();
								m_ltTimeSearch.ClearTimeLineList();
								m_lstSearchTime.Clear();

								receiptList.Clear();
								break;
							}
						}
					}

				}
			}
			else
			{
				List<Guid> unitUidList = new List<Guid>();
				IEnumerable<Guid> unitUid = null;
				// When bContainsCamUIDs is false, only objects whose exact runtime type is
				// Recorder are used (subclasses are skipped), and camera ids come from their sub
				// channels in m_DataCenter.
				if (!bContainsCamUIDs)
				{
					var enumerable = unitList.Where(e => e.GetType() == typeof(Recorder));
					foreach (Recorder dev in enumerable)
					{
						List<BaseUnit> unit = new List<BaseUnit>();
						m_DataCenter.GetSubChannels(dev.Uuid, ref unit);

						// unitUid stays null when no Recorder is present. Concat only builds a
						// deferred chain, which AddRange below evaluates after all GetSubChannels
						// calls have filled their lists.
						if (unitUid == null)
						{
							unitUid = unit.Select(e => e.Uuid);
						}
						else
						{
							unitUid = unitUid.Concat(unit.Select(e => e.Uuid));
						}
					}
				}
				else
				{
					// Camera ids are taken only from objects whose exact runtime type is Camera.
					unitUid = unitList.Where(e => e.GetType() == typeof(Camera)).Select(e => e.Uuid);
				}


				if(unitUid != null)
				{
					unitUidList.AddRange(unitUid);
				}

				// Nothing is removed and no search is rerun when no ids were collected.
				if (unitUidList.Count > 0)
				{
					m_ltTimeSearch.RemoveContentLayOut(unitUidList);

					// The search is rebuilt over the range currently shown in the start and end
					// pickers, each converted with a second argument of 0.
					DateTime time = startLogTimePickerCtrl.GetTime();
					SYSTEM_TIME sysStartTime = ConvertDateTimeToSystemTime(time, 0);
					time = endLogTimePickerCtrl.GetTime();
					SYSTEM_TIME sysEndTime = ConvertDateTimeToSystemTime(time, 0);
					ReSetListSearchInfo(unitUidList, sysStartTime, sysEndTime);
				}
			}

		}

        /// <summary>
        /// Collects the camera ids affected by removed units and hands them to
        /// ForceBackupResetByDeviceDisconnect. The lock on unitList serializes this with other code
        /// that locks the same list.
        /// </summary>
        void ForceBackupRestart( List<BaseObj> unitList, bool bContainsCamUIDs )
        {
            lock (unitList)
            {
                List<Guid> unitUidList = new List<Guid>();
                IEnumerable<Guid> unitUid = null;
                if (!bContainsCamUIDs)
                {
                    // For recorders, the cameras kept are those returned by GetAllCamUIDForBackup
                    // whose parent uuid is one of the removed recorders; devs is deferred and
                    // re-enumerated for every camera inside the lock.
                    IEnumerable<Guid> devs = unitList.Where(e => e.GetType() == typeof(Recorder)).Select(e => e.Uuid);

                    unitUid = m_BackupForm.GetAllCamUIDForBackup().Where(e => devs.Contains(m_DataCenter.GetParentUuid(e)));
                }
                else
                {
                    unitUid = unitList .Where(e => e.GetType() == typeof(Camera)).Select(e => e.Uuid);
                }
                unitUidList.AddRange(unitUid);

                // No reset is requested when no affected camera was found.
                if (unitUidList.Count > 0 && m_BackupForm != null)
                {
                    m_BackupForm.ForceBackupResetByDeviceDisconnect(unitUidList);
                }
            }
        }

        //윈도우 비활성화시 팔레트 크래쉬 때문 
        public void EnableWindow(bool bEnable)
        {
            // Re-enters through Invoke when called off the form's thread.
            if (this.InvokeRequired)
            {
                DeleEnableWindow deleWnd = new DeleEnableWindow(EnableWindow);
                Invoke(deleWnd, new object[] { bEnable });
                return;
            }

            // Enabled is set, and m_CommonMenu repainted, only when the value actually changes, so
            // repeated calls with the same value do nothing.
            if (Enabled != bEnable)
            {
                Enabled = bEnable;
                m_CommonMenu.Refresh();
            }
        }

        #region [XScreen 인터페이스]
        /// <summary>
        /// Forwards a media-open response to the XScreen matching ResObj.m_nScreenID and returns
        /// its result, or 65535 when no screen matches. Res_MediaClose and Res_MediaTalk follow the
        /// same path.
        /// </summary>
        public int Res_MediaOpen(RequestObj ResObj)
        {
            XScreen pxScreen = GetXScreen(ResObj.m_nScreenID);

            if (pxScreen == null) 
                return 65535;

            return pxScreen.OnResponse(ResObj);
        }
        public int Res_MediaClose(RequestObj ResObj)
        {
            XScreen pxScreen = GetXScreen(ResObj.m_nScreenID);

            if (pxScreen == null) 
                return 65535;

            return pxScreen.OnResponse(ResObj);
        }
        public int Res_MediaTalk(RequestObj ResObj)
        {
            XScreen pxScreen = GetXScreen(ResObj.m_nScreenID);

            if (pxScreen == null)
                return 65535;

            return pxScreen.OnResponse(ResObj);
        }
        /// <summary>
        /// Picks the screen by search mode alone and ignores m_nScreenID: m_xScreen for RECORD and
        /// POS, m_SmartXScreen for SMART and MASKING. Any other mode or a null screen returns
        /// 65535.
        /// </summary>
        public int Res_GetObject(RequestObj ResObj)
        {
            XScreen pxScreen = null;
            if (m_nCurSearchMode == SEARCH_MODE.RECORD || m_nCurSearchMode == SEARCH_MODE.POS)
            { 
                pxScreen = m_xScreen; 
            }
            else if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
            { 
                pxScreen = m_SmartXScreen; 
            }

            if (pxScreen == null) 
                return 65535;

            return pxScreen.OnResponse(ResObj);
        }


        
        /// <summary>
        /// In RECORD and POS modes, returns the first entry of m_lstScreen with the requested
        /// nScreenID, searched under lock. In any other mode only m_SmartXScreen is considered,
        /// returned when its id matches. Null means no match.
        /// </summary>
        private XScreen GetXScreen(uint nScreenID)
        {
            if (m_nCurSearchMode == SEARCH_MODE.RECORD || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                lock (m_lstScreen)
                {
                    foreach (var pxScreen in m_lstScreen)
                    {
                        if (pxScreen.nScreenID == nScreenID)
                        {
                            return pxScreen;
                        }
                    }
                }
                return null;
            }
            else
            {
                if(m_SmartXScreen != null)
                {
                    if (m_SmartXScreen.nScreenID == nScreenID)
                    {
                        return this.m_SmartXScreen;
                    }
                    else
                    {
                        return null;
                    }
                }
                else
                {
                    return null;
                }
            }
            
        }
        #endregion
        
        /// <summary>
        /// m_nMonitorIndex is 1-based, so index minus one selects the Screen.AllScreens entry; it
        /// must lie between 1 and the screen count. Width is clamped to the monitor's Bounds width
        /// and height to its WorkingArea height, raising MinimumSize to the clamped size first.
        /// </summary>
        private void SystemEvents_DisplaySettingsChanged(object sender, EventArgs e)
        {
            bool bResized = false;
            if (Width > Screen.AllScreens[m_nMonitorIndex - 1].Bounds.Width)
            {
                MinimumSize = new Size(Screen.AllScreens[m_nMonitorIndex - 1].Bounds.Width, Height);
                Width = Screen.AllScreens[m_nMonitorIndex - 1].Bounds.Width;
                bResized = true;
            }

            if (Height > Screen.AllScreens[m_nMonitorIndex - 1].WorkingArea.Height)
            {
                MinimumSize = new Size(Width, Screen.AllScreens[m_nMonitorIndex - 1].WorkingArea.Height);
                Height = Screen.AllScreens[m_nMonitorIndex - 1].WorkingArea.Height;
                bResized = true;
            }

            // After a shrink, the header, upper and body panels get fixed heights of 29 and 38,
            // with the body taking the rest (a 700-pixel form gives a 671-pixel body). The
            // splitter moves to 408 only when the height is at least 728.
            if (bResized)
            {
                FormHeader.Size = new Size(Width, 29);
                FormBody.Size = new Size(Width, Height - 29);
                FormUpper.Size = new Size(Width, 38);

                if (Height >= 728)
                {
                    spScreenTimeLine.SplitterDistance = 408;
                }

                m_Framedown.Size = new Size(20, 9);
            }
            else
            {
                // When nothing shrank, the window is centred: X is Bounds.X plus half the spare
                // Bounds width, and Y is Bounds.Y plus half the spare WorkingArea height. A
                // 1920-wide monitor and a 1600-wide form give X = Bounds.X + 160.
                CommonLib.Win32API.MoveWindow(this.Handle,
                            Screen.AllScreens[m_nMonitorIndex - 1].Bounds.X + ((Screen.AllScreens[m_nMonitorIndex - 1].Bounds.Width - Width) / 2),
                            Screen.AllScreens[m_nMonitorIndex - 1].Bounds.Y + ((Screen.AllScreens[m_nMonitorIndex - 1].WorkingArea.Height - Height) / 2),
                            Width,
                            Height,
                            true);
            }
        }

		public SystemInfo GetSystemInfo()
		{
			return m_DataCenter.SysInfo;
		}

        /// <summary>
        /// WindowState is compared with mLastState on each client size change, and
        /// OnWindowStateChanged is called only when it differs, before the base handler runs.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e)
        {
            if (WindowState != mLastState)
            {
                mLastState = WindowState;
                OnWindowStateChanged(e);
            }

            base.OnClientSizeChanged(e);
        }

        /// <summary>
        /// On any change to a state other than minimized, sends a REQ_UI_COMMAND request with
        /// UI_REDRAW_DRX_PANNEL and parameter 0 through Request; minimizing sends nothing.
        /// </summary>
        protected void OnWindowStateChanged(EventArgs e)
        {
            // DMON3V-691
            if (WindowState != FormWindowState.Minimized)
            {
                RequestObj Req = new RequestObj();
                Req.m_nCommand = REQ_TYPE.REQ_UI_COMMAND;
                Req.m_nSubCommand = SUB_REQ_TYPE.UI_REDRAW_DRX_PANNEL;
                Req.m_nParam = 0;
                Request(ref Req);
            }
        }

        /// <summary>
        /// Returns true only when the total free bytes of strPath's volume reach MINIMUM_BYTES.
        /// Otherwise it reacts by mode and bStart and returns false. m_bSkipBackupErrorMSG limits
        /// the message to the first shortage; later shortages stop the backup silently.
        /// </summary>
        public bool CheckCurFreeSpace(string strPath, bool bStart)
        {
        try
        {
            ulong lpFreeBytesAvailable;
            ulong lpTotalNumberOfBytes;
            ulong lpTotalNumberOfFreeBytes;

            GetDiskFreeSpaceEx(strPath, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);

            // lpTotalNumberOfFreeBytes counts all free bytes on the volume, whereas
            // lpFreeBytesAvailable would count only those available to the calling user.
            ulong CUR_SPACE = (ulong)lpTotalNumberOfFreeBytes;
            if (CUR_SPACE < MINIMUM_BYTES)
            {
                if (bStart == true)
                {
                    if (m_bSkipBackupErrorMSG == false)
                    {
                        m_bSkipBackupErrorMSG = true;
                        string strErrMsg = string.Empty;
                        // A directory that does not exist is reported as a disk error instead of a
                        // lack of free space.
                        if (Directory.Exists(strPath))
                        {
                            strErrMsg = m_Strings.strLACK_OF_FREESPACE_FOR_BACKUP;
                        }
                        else
                        {
                            strErrMsg = m_Strings.strDISK_ERROR_WHILE_BACKUP;
                        }
                        // In MASKING mode the window is re-enabled, and the masking panel stops
                        // with the message and unlocks its controls. Other modes stop through
                        // m_BackupForm.
                        if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            EnableWindow(true);
                            m_MaskingBackupPanel.BackupStop(true, strErrMsg);
                            m_MaskingBackupPanel.UILockAll(false);
                        }
                        else
                        {
                            m_BackupForm.BackupStop(true, strErrMsg);
                        }
                    }
                    else
                    {
                        // After the first message, a shortage stops the backup without text:
                        // DoStopBackup for masking, BackupStop(false, "") otherwise.
                        if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                        {
                            m_MaskingBackupPanel.DoStopBackup();
                        }
                        else
                        {
                            m_BackupForm.BackupStop(false, "");
                        }

                       
                    }
                }
                else
                {
                    // When bStart is false, nothing is stopped; a warning dialog is shown once,
                    // modally, on the screen holding this form, then closed and released.
                    if (m_bSkipBackupErrorMSG == false)
                    {
                        m_bSkipBackupErrorMSG = true;

                        Screen currentScreen = Screen.FromControl(this);

                        if (m_FreeBoxMsgForm == null)
                        {
                            m_FreeBoxMsgForm = new OneBtnForm(m_Strings.strWARNING, MSG_IMAGE_TYPE.MIT_WARNING, currentScreen, this);
                            if (Directory.Exists(strPath))
                            {
                                m_FreeBoxMsgForm.MessageText = m_Strings.strLACK_OF_FREESPACE_FOR_BACKUP;
                            }
                            else
                            {
                                m_FreeBoxMsgForm.MessageText = m_Strings.strDISK_ERROR_WHILE_BACKUP;
                            }
                            m_FreeBoxMsgForm.ShowDialog();
                            m_FreeBoxMsgForm.Close();
                            m_FreeBoxMsgForm = null;
                        }
                    }
                    
                }

                return false;
            }

            return true;
        }
        catch (Exception err)
        {
            // Any exception counts as insufficient space. With bStart true the backup is stopped
            // without a message, and in every case false is returned.
            if (bStart == true)
            {
                if (m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    m_MaskingBackupPanel.DoStopBackup();
                }
                else
                {
                    m_BackupForm.BackupStop(false, "");
                }               
            }
            return false;
        }
       

        }
        /// <summary>
        /// Maps a context search mode to a mode radio in SearchModePanel, switching only when the
        /// current mode differs; for smart variants it also sets the sub mode on
        /// m_AdvSmartSearchPanel. The timeline row selected before the switch is reopened
        /// afterwards.
        /// </summary>
        public void XScreenOnChangeSearchMode(SEARCH_MODE_CONTEXT nSearchMode)
        {
            // bDirectSubSearchMode is set before any switch and is not reset here.
            bDirectSubSearchMode = true;

            TimeLineControl tlCtrl = null;
            // The selected timeline control is captured before SetSearchMode so the same row can
            // be reopened afterwards; -1 means no selection, and then nothing is reopened.
            if (m_ltTimeSearch.GetCurSelIndexRow() > -1)
            {
                tlCtrl = m_ltTimeSearch.getTimeLineControl(m_ltTimeSearch.GetCurSelIndexRow());
            }

            if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_RECORDER)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.RECORD)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("basicRadio");
                }

            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_SMART)
            {
                // The smart, video summary, quick view and thermal contexts all select
                // "smartRadio". They differ only in the sub mode: SMART_SEARCH, VIDEO_SUMMARY,
                // MOTION_SEARCH and HITMAP_SEARCH.
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.SMART)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("smartRadio");
                }

                m_AdvSmartSearchPanel.SetSearchMode(SUB_SEARCH_MODE.SMART_SEARCH);
            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_VIDEO_SUMMARY)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.SMART)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("smartRadio");
                }

                m_AdvSmartSearchPanel.SetSearchMode(SUB_SEARCH_MODE.VIDEO_SUMMARY);
            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_QIUCKVIEW)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.SMART)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("smartRadio");
                }

                m_AdvSmartSearchPanel.SetSearchMode(SUB_SEARCH_MODE.MOTION_SEARCH);
            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_THERMAL)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.SMART)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("smartRadio");
                }

                m_AdvSmartSearchPanel.SetSearchMode(SUB_SEARCH_MODE.HITMAP_SEARCH);
            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_POS)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.POS)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("posRadio");
                }
            }
            else if (nSearchMode == SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_MASKING)
            {
                if (m_nCurSearchMode != SearchViewMan.SEARCH_MODE.MASKING)
                {
                    m_CommonMenu.SearchModePanel.SetSearchMode("maskingRadio");
                }
            }

            if (tlCtrl != null)
            {
                SetMainTimeLineAndMediaOpen(tlCtrl, false);
            }
            
        }

        /// <summary>
        /// Re-enters on the form's thread when needed. Nothing happens without an open popup;
        /// otherwise exactly 100.0 closes it through ShowProgress and any other value updates
        /// iProgress, so 99.99 keeps it open.
        /// </summary>
        public void NotifyProgress(double progress)
        {
            if (InvokeRequired)
            {
                DeleNotifyProgress deleNotifyProgress = new DeleNotifyProgress(NotifyProgress);
                Invoke(deleNotifyProgress, new object[] { progress });
                return;
            }

            if (m_progressPopup != null)
            {
                if (progress == 100.0)
                {
                    ShowProgress(false, null, null, null);
                }
                else
                {
                    m_progressPopup.iProgress = progress;
                }
            }
        }

        /// <summary>
        /// Disabling first resets digital zoom on the selected tile of m_SmartXScreen, whose
        /// returned value in digiZoomValue is not used, then disables the three zoom buttons.
        /// Enabling only re-enables the buttons.
        /// </summary>
        public void EnableZoom(bool bEnable)
        {
            if (bEnable == false)
            {
                float digiZoomValue = 0;
                 
                m_SmartXScreen.SetDigitalZoom_SelectedTile(false, false, ref digiZoomValue);

                SearchMenu.BasicValueBt.Enabled = false;
                SearchMenu.ExpansionBt.Enabled = false;
                SearchMenu.ReductionBt.Enabled = false;
                
            }
            else
            {
                SearchMenu.BasicValueBt.Enabled = true;
                SearchMenu.ExpansionBt.Enabled = true;
                SearchMenu.ReductionBt.Enabled = true;
            }
        }

        /// <summary>
        /// Finds the SearchTime whose first camera is camUuid and reports whether any recorded
        /// segment overlaps the requested range, returning false when no entry matches. Copies of
        /// the bounds get DST flags before their Ticks are compared.
        /// </summary>
        public bool CheckAvailabilityOfVideoRange(Guid camUuid, SYSTEM_TIME startTime, SYSTEM_TIME endTime)
        {
            bool bAvailable = false;

            // Only the first camera id of each entry is compared, so every m_lstCamUuid needs at
            // least one element.
            SearchTime searchTime = m_lstSearchTime.Find(s => s.m_lstCamUuid[0] == camUuid);
            if (searchTime != null)
            {
                SYSTEM_TIME dstStartTime = CommUtil.GetDaylightSavingStartTime(camUuid, startTime.wYear);
                SYSTEM_TIME dstEndTime = CommUtil.GetDaylightSavingEndTime(camUuid, startTime.wYear);
                SYSTEM_TIME checkStartTime = startTime;
                SYSTEM_TIME checkEndTime = endTime;

                // On the day of the instant from GetDaylightSavingEndTime, the start is flagged
                // DST when before that instant, while the end is flagged DST only when more than
                // an hour earlier. With the instant at 02:00, an end of 00:59 gets 1 and 01:30
                // gets 0.
                if (checkStartTime.ToDateTime().Date == dstEndTime.ToDateTime().Date)
                {
                    if (checkStartTime.ToDateTime() < dstEndTime.ToDateTime())
                    {
                        checkStartTime.bDST = 1;
                    }
                    else
                    {
                        checkStartTime.bDST = 0;
                    }

                    if (checkEndTime.ToDateTime() < dstEndTime.ToDateTime().AddHours(-1))
                    {
                        checkEndTime.bDST = 1;
                    }
                    else
                    {
                        checkEndTime.bDST = 0;
                    }
                }
                else if (checkStartTime.ToDateTime().Date == dstStartTime.ToDateTime().Date)
                {
                    // On the day of the instant from GetDaylightSavingStartTime, each bound gets 0
                    // before that instant and 1 from it on.
                    if (checkStartTime.ToDateTime() < dstStartTime.ToDateTime())
                    {
                        checkStartTime.bDST = 0;
                    }
                    else
                    {
                        checkStartTime.bDST = 1;
                    }

                    if (checkEndTime.ToDateTime() < dstStartTime.ToDateTime())
                    {
                        checkEndTime.bDST = 0;
                    }
                    else
                    {
                        checkEndTime.bDST = 1;
                    }
                }
                else
                {
                    // On any other day both bounds copy bDST from the first recorded segment, so
                    // m_lstRecData must be non-empty here.
                    checkStartTime.bDST = searchTime.m_lstRecData[0].m_tStart.bDST;
                    checkEndTime.bDST = searchTime.m_lstRecData[0].m_tStart.bDST;
                }

                // A range lying wholly within the hour after the DST start instant, such as 02:10
                // to 02:50 with the instant at 02:00, is reported unavailable without scanning
                // segments. The test uses the original startTime and endTime.
                bool bInSkippedHour = dstStartTime.ToDateTime() <= startTime.ToDateTime()
                                   && startTime.ToDateTime() < dstStartTime.ToDateTime().AddHours(1)
                                   && dstStartTime.ToDateTime() <= endTime.ToDateTime()
                                   && endTime.ToDateTime() < dstStartTime.ToDateTime().AddHours(1);

                if (!bInSkippedHour)
                {
                    // The overlap test is inclusive at both ends, so a segment ending exactly at
                    // the check start counts; scanning stops at the first overlap found.
                    for (int i = 0; i < searchTime.m_lstRecData.Count; i++)
                    {
                        if (searchTime.m_lstRecData[i].m_tEnd.Ticks >= checkStartTime.Ticks
                            && searchTime.m_lstRecData[i].m_tStart.Ticks <= checkEndTime.Ticks)
                        {
                            bAvailable = true;
                            break;
                        }
                    }
                }
            }

            return bAvailable;
        }
	}
}
