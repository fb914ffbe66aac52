/*
 * Tears down the search view form when it is disposed. It first disposes the designer component
 * container and stops the base message thread. On the managed path (disposing true) it then
 * detaches the handlers this form attached: on its child controls, on the static display-settings
 * event, on the menus, on the backup timer and on the calendar panels. It also removes its
 * application message filter. Next it disposes child controls from the last index down. The base
 * Dispose runs last, so the base class cleans up only after this form's subscriptions and children
 * are gone.
 */
#region Using
using System;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Timers;

using CommonLib;
using CommonModuleLib;
using CommonMenuControlLib;
using CommonMessageForms;
using CommonCustomControlLib;
using XScreenCtrl;

#endregion

namespace DllSearchViewMan
{
    public partial class SearchViewMan : DockingCustomForm
    {
        /// <summary>
        /// Follows the standard Dispose(bool) pattern. The disposing flag is true for an explicit
        /// Dispose call and false on the finalizer path, where other managed objects must not be
        /// touched.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The designer container may be null if the form created no components, so it is only
            // disposed when it exists and the call is managed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Placed outside any disposing check, so the base message thread is asked to stop on
            // both the explicit and the finalizer path.
            base.StopMsgThread();

            if (disposing)
            {
                // DisplaySettingsChanged is a static event, so its invocation list holds a
                // reference to this form for the life of the process. Without this removal the
                // form could never be collected and the handler could still fire after disposal.
                Microsoft.Win32.SystemEvents.DisplaySettingsChanged -= new System.EventHandler(SystemEvents_DisplaySettingsChanged);

                // Each removal builds a new delegate. Delegates compare equal when target and
                // method match, so this detaches the subscription made earlier. These seven lines
                // unhook the base class's shared child-control mouse handlers from the title
                // control; the same set is repeated for each forwarded control below.
                this.iPOLiSTitleForSearch.MouseClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseClick);
                this.iPOLiSTitleForSearch.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDoubleClick);
                this.iPOLiSTitleForSearch.MouseDown -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDown);
                this.iPOLiSTitleForSearch.MouseEnter -= new System.EventHandler(base.ChildeControl_MouseEnter);
                this.iPOLiSTitleForSearch.MouseLeave -= new System.EventHandler(base.ChildeControl_MouseLeave);
                this.iPOLiSTitleForSearch.MouseMove -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseMove);
                this.iPOLiSTitleForSearch.MouseUp -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseUp);

                this.m_xScreen.MouseClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseClick);
                this.m_xScreen.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDoubleClick);
                this.m_xScreen.MouseDown -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDown);
                this.m_xScreen.MouseEnter -= new System.EventHandler(base.ChildeControl_MouseEnter);
                this.m_xScreen.MouseLeave -= new System.EventHandler(base.ChildeControl_MouseLeave);
                this.m_xScreen.MouseMove -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseMove);
                this.m_xScreen.MouseUp -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseUp);

                this.MainTimelineCtrl.MouseClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseClick);
                this.MainTimelineCtrl.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDoubleClick);
                this.MainTimelineCtrl.MouseDown -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDown);
                this.MainTimelineCtrl.MouseEnter -= new System.EventHandler(base.ChildeControl_MouseEnter);
                this.MainTimelineCtrl.MouseLeave -= new System.EventHandler(base.ChildeControl_MouseLeave);
                this.MainTimelineCtrl.MouseMove -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseMove);
                this.MainTimelineCtrl.MouseUp -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseUp);

                // Resize and size-change handlers are detached before the children are disposed
                // further down. Disposal can change sizes, and these handlers would otherwise run
                // against a form that is being torn down.
                this.FormBody.SizeChanged -= new System.EventHandler(this.FormBody_SizeChanged);
                this.spScreenTimeLine.Panel2.Resize -= new System.EventHandler(this.spScreenTimeLinePanel2_Resize);
                this.spTreeScreen.Resize -= new System.EventHandler(this.spTreeScreen_Resize);

                this.FormBody.Paint -= new System.Windows.Forms.PaintEventHandler(this.FormBody_Paint);

                this.BackupBtn.Click -= new System.EventHandler(this.BackupBtn_Click);
                this.ExecuteOTSBackupStatusBtn.Click -= new System.EventHandler(this.ExecuteOTSBackupStatusBtn_Click);

                this.startCalendar.Click -= new System.EventHandler(this.startCalendar_Click);
                this.endCalendar.Click -= new System.EventHandler(this.endCalendar_Click);

                this.GotoBtn.Click -= new System.EventHandler(this.GotoBtn_Click);
                this.PreviousFrameBtn.Click -= new System.EventHandler(this.PreviousFrameBtn_Click);
                this.NextFrameBtn.Click -= new System.EventHandler(this.NextFrameBtn_Click);
                // For a standard event, a removal only takes effect when it names the same control
                // and method that were attached; removing a pair that was never attached leaves
                // the event unchanged. Here the end-recording button is paired with
                // NextRecordingBtn_Click, and the start button below with
                // PreviouseRecordingBtn_Click.
                this.EndRecordingBtn.Click -= new System.EventHandler(this.NextRecordingBtn_Click);
                this.FastBackwardBtn.Click -= new System.EventHandler(this.FastBackwardBtn_Click);
                this.StartRecordingBtn.Click -= new System.EventHandler(this.PreviouseRecordingBtn_Click);
                this.StopBtn.Click -= new System.EventHandler(this.StopBtn_Click);
                this.PlayBtn.Click -= new System.EventHandler(this.PlayBtn_Click);
                this.FastForwardBtn.Click -= new System.EventHandler(this.FastForwardBtn_Click);
                this.TimeSyncBtn.Click -= new System.EventHandler(this.TimeSyncBtn_Click);
                this.BookmarkBtn.Click -= new System.EventHandler(this.BookmarkBtn_Click);

                this.TimeLineListZoomOutBtn.Click -= new System.EventHandler(this.TimeLineListZoomOutBtn_Click);
                this.TimeLineListZoomInBtn.Click -= new System.EventHandler(this.TimeLineListZoomInBtn_Click);

                this.POSSearchStartBtn.Click -= new System.EventHandler(this.POSSearchStartBtn_Click);
                this.POSSearchStopBtn.Click -= new System.EventHandler(this.POSSearchStopBtn_Click);
                this.POSResultExportBtn.Click -= new System.EventHandler(this.POSResultExportBtn_Click);

                this.TimeLineLeftMoveBtn.Click -= new System.EventHandler(this.TimeLineLeftMoveBtn_Click);
                this.TimeLineRightMoveBtn.Click -= new System.EventHandler(this.TimeLineRightMoveBtn_Click);
                this.TimeLineRefreshBtn.Click -= new System.EventHandler(this.TimeLineRefreshBtn_Click);
                this.TimeLineZoomOutBtn.Click -= new System.EventHandler(this.TimeLineZoomOutBtn_Click);
                this.TimeLineZoomInBtn.Click -= new System.EventHandler(this.TimeLineZoomInBtn_Click);

                // Detaching FormClosing here means the closing handler cannot be invoked again on
                // a form that is already being disposed.
                this.FormClosing -= new System.Windows.Forms.FormClosingEventHandler(this.SearchViewMan_FormClosing);

                this.TabBackground.Paint -= new System.Windows.Forms.PaintEventHandler(this.TabBackground_Paint);
                this.spScreenTimeLine.Panel2.Paint -= new System.Windows.Forms.PaintEventHandler(this.spScreenTimeLine_Panel2_Paint);
                this.BottomFrameBgPanel.Paint -= new System.Windows.Forms.PaintEventHandler(this.BottomFrameBgPanel_Paint);

                // The screen control's notifications call back into this form. Both screen
                // controls, m_xScreen here and m_SmartXScreen below, have the same two callbacks
                // removed.
                m_xScreen.OnNotifySelectedTileStatus -= new NotifySelectedTile(this.OnSelectedTile);
                m_xScreen.OnNotifyPlaybackTime -= new NotifyPlaybackTime(this.OnNotifyPlaybackTime);

                m_ltTimeSearch.MouseClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseClick);
                m_ltTimeSearch.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDoubleClick);
                m_ltTimeSearch.MouseDown -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDown);
                m_ltTimeSearch.MouseEnter -= new System.EventHandler(base.ChildeControl_MouseEnter);
                m_ltTimeSearch.MouseLeave -= new System.EventHandler(base.ChildeControl_MouseLeave);
                m_ltTimeSearch.MouseMove -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseMove);
                m_ltTimeSearch.MouseUp -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseUp);

                m_calendar.MouseClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseClick);
                m_calendar.MouseDoubleClick -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDoubleClick);
                m_calendar.MouseDown -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseDown);
                m_calendar.MouseEnter -= new System.EventHandler(base.ChildeControl_MouseEnter);
                m_calendar.MouseLeave -= new System.EventHandler(base.ChildeControl_MouseLeave);
                m_calendar.MouseMove -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseMove);
                m_calendar.MouseUp -= new System.Windows.Forms.MouseEventHandler(base.ChildeControl_MouseUp);

                SearchUpperMenu.UiLockEvent -= new CommonUpperViewMenu.EventHandler(this.MenuLock_Event);

                m_SmartXScreen.OnNotifySelectedTileStatus -= new NotifySelectedTile(this.OnSelectedTile);
                m_SmartXScreen.OnNotifyPlaybackTime -= new NotifyPlaybackTime(this.OnNotifyPlaybackTime);

                SearchMenu.ControlEvent -= new CommonViewMenu.EventHandler(this.SearchMenu_ControlEvent);
                SearchUpperMenu.ControlEvent -= new CommonUpperViewMenu.EventHandler(this.SearchUpperMenu_ControlEvent);

                m_FrameLeft.HideEvent -= new HideButtonCotrol.EventHandler(this.HideWindow_HideEvent);
                m_Framedown.HideEvent -= new HideButtonCotrol.EventHandler(this.HideWindow_HideEvent);

                receiptList.Notify_ReceiptSelected -= this.OnReceiptListSelectedItemChanged;
                // The upper menu's hide arrow may not exist, so its handler is only detached when
                // the reference is non-null.
                if (SearchUpperMenu.HideTopHeaderArrow != null)
                {
                    SearchUpperMenu.HideTopHeaderArrow.HideEvent -= new HideButtonCotrol.EventHandler(this.HideWindow_HideEvent);
                }

                // System.Timers.Timer raises Elapsed on a thread-pool thread. Holding the same
                // locker keeps the null check and the detach together as one step with respect to
                // any other code that takes this lock.
                lock (m_BackupCheckTimerLocker)
                {
                    if (m_BackupCheckTimer != null)
                    {
                        m_BackupCheckTimer.Elapsed -= new System.Timers.ElapsedEventHandler(this.CompleteBackupInForce);
                    }
                }

                // The start and end calendar panels may never have been created, so each Disposed
                // handler is detached only when its panel exists.
                if (m_startDateCalPanel != null)
                {
                    m_startDateCalPanel.Disposed -= new System.EventHandler(this.m_startDateCalPanel_Disposed);
                }
                if (m_endDateCalPanel != null)
                {
                    m_endDateCalPanel.Disposed -= new System.EventHandler(this.m_endDateCalPanel_Disposed);
                }

                // These buttons expose a custom BtnClick event rather than Click, so that is the
                // event their handlers are removed from.
                this.BookmarkSearchBtn.BtnClick -= new System.EventHandler(this.BookmarkSearchBtn_Click);
                this.ListSearchBtn.BtnClick -= new System.EventHandler(this.ListSearchBtn_Click);
                this.TimeLineSearchBtn.BtnClick -= new System.EventHandler(this.TimeLineSearchBtn_Click);

                this.SizeChanged -= new System.EventHandler(this.SearchViewMan_SizeChanged);
                this.KeyDown -= new System.Windows.Forms.KeyEventHandler(this.SearchViewMan_KeyDown);

                // The flag on the key handler is cleared before the filter leaves the application.
                m_searchViewerKeyEventHandler.bActivate = false;
                // The key handler is registered as an application message filter. Until it is
                // removed, the message loop keeps referencing it and keeps passing it messages
                // even after this form is gone.
                Application.RemoveMessageFilter(m_searchViewerKeyEventHandler);
            }

            if (disposing)
            {
                // Walks from the last control down to the first. With three controls, indices 2, 1
                // and 0 are passed in turn. If DisposeAllChildControls removes a control from
                // this.Controls, only later slots shift, and those have already been visited.
                for (int index = this.Controls.Count; index > 0; index--)
                {
                    DisposeAllChildControls(this.Controls[index - 1]);
                }
            }
            // Called last so the base form runs its own cleanup only after this class has released
            // its subscriptions and child controls.
            base.Dispose(disposing);
        }
    }
}
