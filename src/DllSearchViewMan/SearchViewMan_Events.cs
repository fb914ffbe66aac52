/*
 * Wires up and implements the search form's event handlers. Mouse events of the title strip, the
 * video screen and the main timeline go to shared ChildeControl_* handlers, buttons go to their
 * own click handlers, and several panels get Paint handlers that draw one-pixel black borders.
 * Most methods branch on m_nCurSearchMode: NORMAL and POS work on m_xScreen with m_ltChannelInfo,
 * while other modes work on m_SmartXScreen with m_ltSmartChannelInfo. The arrow keys and Space are
 * turned into the fast-backward, fast-forward and play button handlers only when focus is on an
 * allowed control. Closing the form can be cancelled; otherwise it clears the search panels first
 * and the recording lists last.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CommonCustomControlLib;

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        /// <summary>
        /// Subscribes every handler with +=, so it must run exactly once per form instance; a
        /// second call would attach each handler again and every click, paint or drag would be
        /// handled twice. EndRecordingBtn is routed to NextRecordingBtn_Click and StartRecordingBtn
        /// to PreviouseRecordingBtn_Click, so look under those names when changing those buttons.
        /// </summary>
        private void SetEvent()
        {
            // The title strip, the video screen and the main timeline share one set of
            // ChildeControl_* mouse handlers, so any change to those handlers affects all three
            // controls.
            this.iPOLiSTitleForSearch.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseClick);
            this.iPOLiSTitleForSearch.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDoubleClick);
            this.iPOLiSTitleForSearch.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDown);
            this.iPOLiSTitleForSearch.MouseEnter += new System.EventHandler(this.ChildeControl_MouseEnter);
            this.iPOLiSTitleForSearch.MouseLeave += new System.EventHandler(this.ChildeControl_MouseLeave);
            this.iPOLiSTitleForSearch.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseMove);
            this.iPOLiSTitleForSearch.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseUp);

            this.m_xScreen.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseClick);
            this.m_xScreen.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDoubleClick);
            this.m_xScreen.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDown);
            this.m_xScreen.MouseEnter += new System.EventHandler(this.ChildeControl_MouseEnter);
            this.m_xScreen.MouseLeave += new System.EventHandler(this.ChildeControl_MouseLeave);
            this.m_xScreen.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseMove);
            this.m_xScreen.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseUp);
            // Among the controls wired here, only m_xScreen gets DragOver and DragDrop handlers.
            this.m_xScreen.DragOver += new System.Windows.Forms.DragEventHandler(this.OnXScreenDragOver);
            this.m_xScreen.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnXScreenDragDrop);

            this.MainTimelineCtrl.MouseClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseClick);
            this.MainTimelineCtrl.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDoubleClick);
            this.MainTimelineCtrl.MouseDown += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseDown);
            this.MainTimelineCtrl.MouseEnter += new System.EventHandler(this.ChildeControl_MouseEnter);
            this.MainTimelineCtrl.MouseLeave += new System.EventHandler(this.ChildeControl_MouseLeave);
            this.MainTimelineCtrl.MouseMove += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseMove);
            this.MainTimelineCtrl.MouseUp += new System.Windows.Forms.MouseEventHandler(this.ChildeControl_MouseUp);

            // These resize and paint hooks keep the bottom background panel in line with the
            // splitter layout; FormBody_Paint moves BottomFrameBgPanel on each repaint.
            this.FormBody.SizeChanged += new System.EventHandler(this.FormBody_SizeChanged);
            this.spScreenTimeLine.Panel2.Resize += new System.EventHandler(this.spScreenTimeLinePanel2_Resize);
            this.spTreeScreen.Resize += new System.EventHandler(this.spTreeScreen_Resize);
            this.FormBody.Paint += new System.Windows.Forms.PaintEventHandler(this.FormBody_Paint);

            this.BackupBtn.Click += new System.EventHandler(this.BackupBtn_Click);
            this.ExecuteOTSBackupStatusBtn.Click += new System.EventHandler(this.ExecuteOTSBackupStatusBtn_Click);
            this.startCalendar.Click += new System.EventHandler(this.startCalendar_Click);
            this.endCalendar.Click += new System.EventHandler(this.endCalendar_Click);
            this.GotoBtn.Click += new System.EventHandler(this.GotoBtn_Click);
            this.PreviousFrameBtn.Click += new System.EventHandler(this.PreviousFrameBtn_Click);
            this.NextFrameBtn.Click += new System.EventHandler(this.NextFrameBtn_Click);
            this.EndRecordingBtn.Click += new System.EventHandler(this.NextRecordingBtn_Click);
            this.FastBackwardBtn.Click += new System.EventHandler(this.FastBackwardBtn_Click);
            this.StartRecordingBtn.Click += new System.EventHandler(this.PreviouseRecordingBtn_Click);
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            this.PlayBtn.Click += new System.EventHandler(this.PlayBtn_Click);
            this.FastForwardBtn.Click += new System.EventHandler(this.FastForwardBtn_Click);
            this.TimeSyncBtn.Click += new System.EventHandler(this.TimeSyncBtn_Click);
            this.BookmarkBtn.Click += new System.EventHandler(this.BookmarkBtn_Click);
            this.TimeLineListZoomOutBtn.Click += new System.EventHandler(this.TimeLineListZoomOutBtn_Click);
            this.TimeLineListZoomInBtn.Click += new System.EventHandler(this.TimeLineListZoomInBtn_Click);
            this.TimeLineLeftMoveBtn.Click += new System.EventHandler(this.TimeLineLeftMoveBtn_Click);
            this.TimeLineRightMoveBtn.Click += new System.EventHandler(this.TimeLineRightMoveBtn_Click);
            this.TimeLineRefreshBtn.Click += new System.EventHandler(this.TimeLineRefreshBtn_Click);
            this.TimeLineZoomOutBtn.Click += new System.EventHandler(this.TimeLineZoomOutBtn_Click);
            this.TimeLineZoomInBtn.Click += new System.EventHandler(this.TimeLineZoomInBtn_Click);
            this.POSSearchStartBtn.Click += new System.EventHandler(this.POSSearchStartBtn_Click);
            this.POSSearchStopBtn.Click += new System.EventHandler(this.POSSearchStopBtn_Click);
            this.POSResultExportBtn.Click += new System.EventHandler(this.POSResultExportBtn_Click);
            // The list and bookmark search grids take handlers through registration methods rather
            // than raw events. Both share SearchCtrl_DoubleClick, but the list grid reacts to cell
            // clicks and the bookmark grid reacts to mouse-up.
            this.ListSearchCtrl.AddDoubleClickEventHandler(new EventHandler(this.SearchCtrl_DoubleClick));
            this.ListSearchCtrl.AddCellMouseClickEventHandler(new DataGridViewCellMouseEventHandler(this.ListSearchCtrl_Click));
            this.BookmarkSearchCtrl.AddDoubleClickEventHandler(new EventHandler(this.SearchCtrl_DoubleClick));
            this.BookmarkSearchCtrl.AddMouseUpEventHandler(new MouseEventHandler(this.BookmarkSearchCtrl_Click));
            this.FormClosing += new FormClosingEventHandler(this.SearchViewMan_FormClosing);
            this.TabBackground.Paint += new PaintEventHandler(this.TabBackground_Paint);
            this.spScreenTimeLine.Panel2.Paint += new PaintEventHandler(this.spScreenTimeLine_Panel2_Paint);
            this.BottomFrameBgPanel.Paint += new PaintEventHandler(this.BottomFrameBgPanel_Paint);
        }

        /// <summary>
        /// Draws a horizontal line six pixels from the top, plus left and right edge lines. The
        /// right line sits at Width - 1 because x = Width lies outside the panel; for example, a
        /// width of 300 draws at x = 299. Both pens are created for each paint and disposed before
        /// returning.
        /// </summary>
        void BottomFrameBgPanel_Paint(object sender, PaintEventArgs e)
        {
            Pen blackPen = new Pen(Color.Black);
            Pen gPen = new Pen(Color.Black, 1);
            e.Graphics.DrawLine(blackPen, 0, 6, BottomFrameBgPanel.Width, 6);
            e.Graphics.DrawLine(gPen, new Point(0, 0), new Point(0, BottomFrameBgPanel.Height));
            e.Graphics.DrawLine(gPen, new Point(BottomFrameBgPanel.Width - 1, 0), new Point(BottomFrameBgPanel.Width - 1, BottomFrameBgPanel.Height));
            blackPen.Dispose();
            gPen.Dispose();
        }

        /// <summary>
        /// Draws one black line three pixels below the top of the splitter's lower panel. The line
        /// spans FormBody's width, not the panel's own width.
        /// </summary>
        void spScreenTimeLine_Panel2_Paint(object sender, PaintEventArgs e)
        {
            Pen blackPen = new Pen(Color.Black);
            e.Graphics.DrawLine(blackPen, 0, 3, FormBody.Width, 3);
            blackPen.Dispose();
        }

        /// <summary>
        /// Draws the frame around the tab strip: the left and right edges, the bottom edge at
        /// Height - 1, and a top edge that leaves a gap above the selected tab so that tab looks
        /// open.
        /// </summary>
        void TabBackground_Paint(object sender, PaintEventArgs e)
        {
            Pen blackPen = new Pen(Color.Black);
            e.Graphics.DrawLine(blackPen, 0, 0, 0, this.TabBackground.Height);
            e.Graphics.DrawLine(blackPen, this.TabBackground.Width - 1, 0, this.TabBackground.Width - 1, this.TabBackground.Height);

            // In POS mode the top line is drawn unbroken. In other modes the gap is computed from
            // the summed widths of the tab buttons left of the selection, minus one pixel for each
            // button boundary passed.
            if (m_nCurSearchMode != SEARCH_MODE.POS)
            {
                // When m_nSelectTabIndex is outside 0..2 outside POS mode, no top line is drawn at
                // all.
                if (m_nSelectTabIndex == 0)
                {
                    e.Graphics.DrawLine(blackPen, TimeLineSearchBtn.Width - 1, 0, this.TabBackground.Width, 0);
                }
                else if (m_nSelectTabIndex == 1)
                {
                    // Example with every tab button 80 pixels wide: tab 1 draws the top line over
                    // 0..79 and from 158 to the right edge, leaving 79..158 open; tab 2 draws
                    // 0..158 and then from 237 onward.
                    e.Graphics.DrawLine(blackPen, 0, 0, TimeLineSearchBtn.Width - 1, 0);
                    e.Graphics.DrawLine(blackPen, ListSearchBtn.Width + TimeLineSearchBtn.Width - 2, 0, this.TabBackground.Width, 0);
                }
                else if (m_nSelectTabIndex == 2)
                {
                    e.Graphics.DrawLine(blackPen, 0, 0, ListSearchBtn.Width + TimeLineSearchBtn.Width - 2, 0);
                    e.Graphics.DrawLine(blackPen, BookmarkSearchBtn.Width + ListSearchBtn.Width + TimeLineSearchBtn.Width - 3, 0, this.TabBackground.Width, 0);
                }
            }
            else
            {
                e.Graphics.DrawLine(blackPen, 0, 0, this.TabBackground.Width, 0);
            }

            e.Graphics.DrawLine(blackPen, 0, this.TabBackground.Height - 1, this.TabBackground.Width, TabBackground.Height - 1);
            blackPen.Dispose();
        }

        /// <summary>
        /// Once the close is allowed, cleanup runs in a fixed order: smart search history, then the
        /// motion panel, and the recording list and object center last.
        /// </summary>
        void SearchViewMan_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Image viewer가 열려 있는 경우에는 창을 닫지 않는다.
            if (ShowViewer(CommonLib.MAN_TYPE.SEARCH, false) == 25)
            {
                // When ShowViewer returns 25, the close is cancelled and the method returns before
                // any list or panel is cleared, so the form stays fully usable.
                e.Cancel = true;
                return;
            }

            // The advanced smart search history is cleared only when the form closes in SMART
            // mode.
            if (m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SMART)
            {
                m_AdvSmartSearchPanel.ClearAllAdvSearchHistory();
            }

            // SearchViewForm 닫을 때 마다 IDR_STOP key가 전달되어져, 계속 히스토리가 누적되어 출력이 제대로 되지 않는 현상이 있음.
            if (m_MotionSearchPanel != null)
            {
                m_MotionSearchPanel.Clear();
            }

            // Object들은 가장 마지막에 정리한다.
            // 녹화 데이터 목록 정리
            m_lstInput.Clear();
            m_ObjCenter.Clear();
        }

        /// <summary>
        /// Recursively removes and disposes a control tree from the bottom up. Children are
        /// disposed before their parent, and each control is removed from its parent's Controls
        /// collection before Dispose. A null argument does nothing.
        /// </summary>
        private void DisposeAllChildControls(Control control)
        {
            if (control != null)
            {
                // This branch matches the exact SplitContainer type only, so subclasses are
                // handled by the general Controls loop alone. For a plain SplitContainer, the
                // children of each panel are disposed first, and then the panels themselves
                // through control.Controls.
                if (control.GetType() == typeof(SplitContainer))
                {
                    // The loops run from Count down to 1 and index i - 1 because each recursive
                    // call removes that child from the collection. Counting upward would shift the
                    // remaining children into indices already visited and skip every other one.
                    for (int i = ((SplitContainer)control).Panel1.Controls.Count; i > 0; i--)
                    {
                        DisposeAllChildControls(((SplitContainer)control).Panel1.Controls[i - 1]);
                    }

                    for (int j = ((SplitContainer)control).Panel2.Controls.Count; j > 0; j--)
                    {
                        DisposeAllChildControls(((SplitContainer)control).Panel2.Controls[j - 1]);
                    }
                }

                for (int i = control.Controls.Count; i > 0; i--)
                {
                    DisposeAllChildControls(control.Controls[i - 1]);
                }

                // Any exception from removal or disposal is swallowed, so one failing control does
                // not stop its siblings from being processed. Controls that are already disposed
                // are skipped.
                try
                {
                    if (!control.IsDisposed)
                    {
                        if (control.Parent != null)
                        {
                            control.Parent.Controls.Remove(control);
                        }
                        control.Dispose();
                        control = null;
                    }
                }
                catch (Exception)
                {
                    
                }
            }
        }

        /// <summary>
        /// Each repaint moves BottomFrameBgPanel to spScreenTimeLine's splitter position, keeping
        /// FormBody's X and width and the panel's own height. It then redraws the bottom background
        /// at that same splitter distance.
        /// </summary>
        private void FormBody_Paint(object sender, PaintEventArgs e)
        {
            BottomFrameBgPanel.SetBounds(FormBody.Location.X, this.spScreenTimeLine.SplitterDistance, FormBody.Width, BottomFrameBgPanel.Height);
            DrawBottomBackground(this.spScreenTimeLine.SplitterDistance, true);
        }

        /// <summary>
        /// Returns the screen for the current mode: m_SmartXScreen for SMART and MASKING, and
        /// m_xScreen for every other mode, including NORMAL and POS.
        /// </summary>
        public XScreenCtrl.XScreen xScreen
        {
            get
            {
                if (m_nCurSearchMode == SEARCH_MODE.SMART || m_nCurSearchMode == SEARCH_MODE.MASKING)
                {
                    return m_SmartXScreen;
                }
                else
                {
                    return m_xScreen;
                }
            }
        }

        /// <summary>
        /// Returns the WinForms control that owns the handle reported by GetFocus, or null when
        /// that handle is zero.
        /// </summary>
        private System.Windows.Forms.Control GetFocusedControl()
        {
            System.Windows.Forms.Control focusedControl = null;

            // To get hold of the focused control:
            IntPtr focusedHandle = GetFocus();
            if (focusedHandle != IntPtr.Zero)
            {
                // Note that if the focused Control is not a .Net control, then this will return null.
                focusedControl = System.Windows.Forms.Control.FromHandle(focusedHandle);
            }

            return focusedControl;
        }

        /// <summary>
        /// Maps Right, Left and Space to the fast-forward, fast-backward and play handlers, passing
        /// null event args; other keys are ignored. Nothing happens when no .NET control has focus,
        /// when the target button is disabled, or when focus is not on an allowed control.
        /// </summary>
        private void SearchViewForm_KeyDown(Keys keyData)
        {
            Control focusedControl = GetFocusedControl();
            if (focusedControl == null) return;

            Control control;
            ContainerControl container = this;
            // Walks ActiveControl down through nested ContainerControls until it reaches one that
            // is not a container. A null ActiveControl also ends the loop, because null as
            // ContainerControl is null.
            for (; ; )
            {
                control = container.ActiveControl;
                container = control as ContainerControl;
                if (container == null)
                    break;
            }

            if (keyData == Keys.Right)
            {
                // In NORMAL and POS modes, focus must be on m_xScreen or on the menu's
                // DeleteImageViewBt or PropertyManager. In other modes, the focused control's Name
                // is checked against a fixed list of sixteen names, so renaming any of those
                // controls silently disables the shortcut.
                if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    if (!(m_xScreen.Focused || SearchMenu.DeleteImageViewBt.Focused || SearchMenu.PropertyManager.Focused) || !FastForwardBtn.Enabled) return;

                    FastForwardBtn_Click(this.FastForwardBtn, null);
                }
                else
                {
                    if (focusedControl.Name != "SearchBtn" && focusedControl.Name != "SmartXScreen" && focusedControl.Name != "thumbTileBox1" && focusedControl.Name != "thumbTileBox2" &&
                        focusedControl.Name != "thumbTileBox3" && focusedControl.Name != "thumbTileBox4" && focusedControl.Name != "thumbTileBox5" && focusedControl.Name != "thumbTileBox6" &&
                        focusedControl.Name != "thumbTileBox7" && focusedControl.Name != "thumbTileBox8" && focusedControl.Name != "thumbTileBox9" && focusedControl.Name != "thumbTileBox10" &&
                        focusedControl.Name != "thumbTileBox11" && focusedControl.Name != "thumbTileBox12" && focusedControl.Name != "RightMoveBtn" && focusedControl.Name != "LeftMoveBtn") return;

                    if (!FastForwardBtn.Enabled) return;

                    FastForwardBtn_Click(FastForwardBtn, null);
                }
            }
            else if (keyData == Keys.Left)
            {
                if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    if (!(m_xScreen.Focused || SearchMenu.DeleteImageViewBt.Focused || SearchMenu.PropertyManager.Focused) || !FastBackwardBtn.Enabled) return;

                    FastBackwardBtn_Click(this.FastBackwardBtn, null);
                }
                else
                {
                    if (focusedControl.Name != "SearchBtn" && focusedControl.Name != "SmartXScreen" && focusedControl.Name != "thumbTileBox1" && focusedControl.Name != "thumbTileBox2" &&
                        focusedControl.Name != "thumbTileBox3" && focusedControl.Name != "thumbTileBox4" && focusedControl.Name != "thumbTileBox5" && focusedControl.Name != "thumbTileBox6" &&
                        focusedControl.Name != "thumbTileBox7" && focusedControl.Name != "thumbTileBox8" && focusedControl.Name != "thumbTileBox9" && focusedControl.Name != "thumbTileBox10" &&
                        focusedControl.Name != "thumbTileBox11" && focusedControl.Name != "thumbTileBox12" && focusedControl.Name != "RightMoveBtn" && focusedControl.Name != "LeftMoveBtn") return;

                    if (!FastBackwardBtn.Enabled) return;

                    FastBackwardBtn_Click(FastBackwardBtn, null);
                }
            }
            else if (keyData == Keys.Space)
            {
                if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
                {
                    // For Space in NORMAL and POS modes, only m_xScreen or DeleteImageViewBt focus
                    // counts; unlike the arrow keys, PropertyManager focus does not start
                    // playback.
                    if (!(m_xScreen.Focused || SearchMenu.DeleteImageViewBt.Focused) || !PlayBtn.Enabled) return;

                    PlayBtn_Click(PlayBtn, null);
                }
                else
                {
                    if (focusedControl.Name != "SearchBtn" && focusedControl.Name != "SmartXScreen" && focusedControl.Name != "thumbTileBox1" && focusedControl.Name != "thumbTileBox2" &&
                        focusedControl.Name != "thumbTileBox3" && focusedControl.Name != "thumbTileBox4" && focusedControl.Name != "thumbTileBox5" && focusedControl.Name != "thumbTileBox6" &&
                        focusedControl.Name != "thumbTileBox7" && focusedControl.Name != "thumbTileBox8" && focusedControl.Name != "thumbTileBox9" && focusedControl.Name != "thumbTileBox10" &&
                        focusedControl.Name != "thumbTileBox11" && focusedControl.Name != "thumbTileBox12" && focusedControl.Name != "RightMoveBtn" && focusedControl.Name != "LeftMoveBtn") return;

                    if (PlayBtn.Enabled)
                        PlayBtn_Click(PlayBtn, null);
                }
            }
        }

        /// <summary>
        /// Unassigns each channel in the current mode's list from its timeline control, then
        /// empties both the current and the old channel lists inside the same lock. Channels
        /// without a matching timeline control only lose their list entry. NORMAL and POS use
        /// m_ltChannelInfo; every other mode uses m_ltSmartChannelInfo.
        /// </summary>
        private void ClearAssignChList()
        {
            int i;
            TimeLineControl timeLineCtrl;
            if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                lock (m_ltChannelInfo)
                {
                    for (i = 0; i < m_ltChannelInfo.Count; i++)
                    {
                        timeLineCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltChannelInfo[i].nUuid);
                        if (timeLineCtrl != null)
                        {
                            timeLineCtrl.SetScreenAssignFlag(false);
                        }
                    }
                    m_ltChannelInfo.Clear();
                    m_ltOldChannelInfo.Clear();
                }
            }
            else
            {
                lock (m_ltSmartChannelInfo)
                {
                    for (i = 0; i < m_ltSmartChannelInfo.Count; i++)
                    {
                        timeLineCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltSmartChannelInfo[i].nUuid);
                        if (timeLineCtrl != null)
                        {
                            timeLineCtrl.SetScreenAssignFlag(false);
                        }
                    }
                    m_ltSmartChannelInfo.Clear();
                    m_ltSmartOldChannelInfo.Clear();
                }
            }
        }

        /// <summary>
        /// Resets playback for each channel of the current mode and drops channels whose camera no
        /// longer has a tile on the screen. Each kept channel gets a PLAY media command at its
        /// timeline control's current time, or at SYSTEM_TIME.Now when it has no timeline control.
        /// Its state is then set to real speed, not slow and not playing.
        /// </summary>
        private void StopAll()
        {
            int i;
            CommonLib.Control.TileStatus ts;
            TimeLineControl timeLineCtrl;
            ASSIGN_CH_INFO chInfo;
            List<ASSIGN_CH_INFO> newChInfoList;

            if (m_nCurSearchMode == SEARCH_MODE.NORMAL || m_nCurSearchMode == SEARCH_MODE.POS)
            {
                lock (m_ltChannelInfo)
                {
                    // The list is rebuilt rather than edited in place: updated entries go into
                    // newChInfoList, and after the clear only those are added back. For example,
                    // three channels where the second camera has no tile leave a two-entry list in
                    // the original order.
                    newChInfoList = new List<ASSIGN_CH_INFO>();

                    for (i = 0; i < m_ltChannelInfo.Count; i++)
                    {
                        ts = m_xScreen.GetTileStatusFromCamUID(m_ltChannelInfo[i].nUuid);
                        if (ts != null)
                        {
                            timeLineCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltChannelInfo[i].nUuid);
                            if (timeLineCtrl != null)
                            {
                                m_xScreen.MediaControl(m_ltChannelInfo[i].nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 0, timeLineCtrl.GetCurTime());
                            }
                            else
                            {
                                m_xScreen.MediaControl(m_ltChannelInfo[i].nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 0, CommonLib.SYSTEM_TIME.Now);
                            }

                            // m_bPauseBtnClicked is reset only when at least one channel is kept;
                            // with an empty list, or when no channel has a tile, it keeps its old
                            // value.
                            m_bPauseBtnClicked = false;
                            chInfo = m_ltChannelInfo[i];
                            chInfo.SetPlaySpeed(PLAY_TYPE.REAL_SPEED);
                            chInfo.SetSlowPlay(false);
                            chInfo.SetPlaying(false);
                            newChInfoList.Add(chInfo);
                        }
                    }

                    m_ltChannelInfo.Clear();

                    for (int j = 0; j < newChInfoList.Count; j++)
                    {
                        m_ltChannelInfo.Add(newChInfoList[j]);
                    }
                }
            }
            else
            {
                // Performs the same steps against m_SmartXScreen and m_ltSmartChannelInfo for any
                // mode other than NORMAL and POS.
                lock (m_ltSmartChannelInfo)
                {
                    newChInfoList = new List<ASSIGN_CH_INFO>();

                    for (i = 0; i < m_ltSmartChannelInfo.Count; i++)
                    {
                        ts = m_SmartXScreen.GetTileStatusFromCamUID(m_ltSmartChannelInfo[i].nUuid);
                        if (ts != null)
                        {
                            timeLineCtrl = m_ltTimeSearch.getTimeLineControlbyUuid(m_ltSmartChannelInfo[i].nUuid);
                            if (timeLineCtrl != null)
                            {
                                m_SmartXScreen.MediaControl(m_ltSmartChannelInfo[i].nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 0, timeLineCtrl.GetCurTime());
                            }
                            else
                            {
                                m_SmartXScreen.MediaControl(m_ltSmartChannelInfo[i].nMediaID, CommonLib.MEDIA_CONTROL.PLAY, 0, CommonLib.SYSTEM_TIME.Now);
                            }

                            m_bPauseBtnClicked = false;
                            chInfo = m_ltSmartChannelInfo[i];
                            chInfo.SetPlaySpeed(PLAY_TYPE.REAL_SPEED);
                            chInfo.SetSlowPlay(false);
                            chInfo.SetPlaying(false);
                            newChInfoList.Add(chInfo);
                        }
                    }

                    m_ltSmartChannelInfo.Clear();

                    for (int j = 0; j < newChInfoList.Count; j++)
                    {
                        m_ltSmartChannelInfo.Add(newChInfoList[j]);
                    }
                }
            }

            // After the lock is released, the main timeline stops and SetPlayControlBtn is called
            // with three false flags, in every mode and even when no channel was kept.
            MainTimelineCtrl.StopPlay();
            SetPlayControlBtn(false,false,false);
        }
    }
}
