/*
 * Routes device responses into calendar and timeline results, and overlays progress bars on a list
 * view's rows. ObjectCenter takes response objects from its parent, keeps calendar search results
 * in a list guarded by a lock, and mirrors every add or remove onto the parent's calendar control.
 * Timeline responses go to the parent, and the loading state ends once the parent's request and
 * response counters match. ProgressBarListView creates one bar per row and moves the bars whenever
 * the list scrolls.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using CommonLib;
using CommonLib.Control;
using CommonModuleLib;
using CommonMenuControlLib;
using LogLib;


namespace DllSearchViewMan
{
    public class ObjectCenter
    {
        /// <summary>
        /// Lock object for m_deviceCalendarList. Every add, remove and clear of the list runs
        /// inside it.
        /// </summary>
        private static object m_deviceCalrendarListLocker;
        public List<SearchTime> m_deviceCalendarList;

        private SearchViewMan m_parent;

        public ObjectCenter(SearchViewMan send_parent)
        {
            m_deviceCalrendarListLocker = new object();
            m_deviceCalendarList = new List<SearchTime>();
            m_parent = send_parent;
        }

        public void Clear()
        {

            lock (m_deviceCalrendarListLocker)
            {
                m_deviceCalendarList.Clear();
            }

        }

        /// <summary>
        /// Only the calendar-list and time-list responses do any work. The playback commands are
        /// matched but do nothing. The method returns 0 for every command.
        /// </summary>
        public int OnResponse(RequestObj ResObj)
        {
            switch (ResObj.m_nCommand)
            {
                case REQ_TYPE.MANAGER_CMD_SEARCH_CALENDAR_LIST_RESPONSE:
                    {
                        AddSearchCalendarList(ResObj.m_lstData);
                        break;
                    }
                case REQ_TYPE.MANAGER_CMD_SEARCH_TIME_LIST_ALL_RESPONSE:
                    {
                        AddTimeSearchList(ResObj.m_lstData, ResObj.m_nSeqID);
                        break;
                    }
                case REQ_TYPE.MANAGER_CMD_PLAY: break;
                case REQ_TYPE.MANAGER_CMD_PAUSE: break;
                case REQ_TYPE.MANAGER_CMD_STOP: break;
                case REQ_TYPE.MANAGER_CMD_FF: break;
                case REQ_TYPE.MANAGER_CMD_FR: break;
                case REQ_TYPE.MANAGER_CMD_FF_X: break;
                case REQ_TYPE.MANAGER_CMD_FR_X: break;
                case REQ_TYPE.MANAGER_CMD_STEP_FF: break;
                case REQ_TYPE.MANAGER_CMD_STEP_FR: break;
                case REQ_TYPE.MANAGER_CMD_LIVE: break;
                case REQ_TYPE.MANAGER_CMD_POSITION: break;
                case REQ_TYPE.MANAGER_CMD_INFO: break;
                case REQ_TYPE.MANAGER_CMD_VOLUME: break;
                case REQ_TYPE.MANAGER_CMD_SPEED: break;
                case REQ_TYPE.MANAGER_CMD_PLAY_DIRECTION: break;
            }

            return 0;
        }

        /// <summary>
        /// Unlike Clear, this also empties the results shown in the calendar control. Both steps
        /// run under the lock so the list and the display stay in step.
        /// </summary>
        public void ClearSearchCalendarList()
        {
            lock (m_deviceCalrendarListLocker)
            {
                m_deviceCalendarList.Clear();
                m_parent.m_calendar.m_calendarCtrl.ClearCalendarResult();
            }
        }

        /// <summary>
        /// Only the first element is used, and it must be a SearchTime. An empty list throws before
        /// anything is added.
        /// </summary>
        public int AddSearchCalendarList(List<BaseObj> Object_Info)
        {
            SearchTime device_calendar = (SearchTime)Object_Info[0];

            lock (m_deviceCalrendarListLocker)
            {
                m_deviceCalendarList.Add(device_calendar);
            }

            // The calendar control is updated after the lock is released, so the lock is not held
            // during the UI call.
            m_parent.m_calendar.m_calendarCtrl.SearchCalendarResult(true, device_calendar);

            return 0;
        }

        /// <summary>
        /// Removes every entry whose Uuid matches, not just the first one. The calendar control is
        /// told to drop each match (false) while the lock is still held.
        /// </summary>
        public void DelSearchCalendarList(Guid DevUuid)
        {
            lock (m_deviceCalrendarListLocker)
            {
                m_deviceCalendarList.RemoveAll(delegate(SearchTime st)
                {
                    if (st.Uuid == DevUuid)
                    {
                        m_parent.m_calendar.m_calendarCtrl.SearchCalendarResult(false, st);
                        return true;
                    }
                    return false;
                });
            }
        }

        /// <summary>
        /// The data goes to the parent first. This matters because the counter check below reads
        /// the parent's state after that call.
        /// </summary>
        public int AddTimeSearchList(List<BaseObj> Object_Info, uint seqID)
        {
            m_parent.SetTimeSearchList(Object_Info, seqID);


            // When the counters are equal, every outstanding timeline request has been answered.
            // For example, with 3 requests sent, the third response makes them equal. Only then is
            // the loading image hidden and the timeout timer stopped.
            if (m_parent.m_nNumOfTimelineRequest == m_parent.m_nNumOfTimelineResponse)
            {
                m_parent.HideLoadingImage();
                m_parent.m_TimelineRequestTimer.Stop();
            }
            return 0;
        }

    }

    internal class ProgressBarListView : ListView
    {
        // Windows Message 정의
        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        private List<ProgressBar> m_ltProgressBar;

        public ProgressBarListView()
        {
            m_ltProgressBar = new List<ProgressBar>();
        }

        protected override void WndProc(ref Message m)
        {
            // ListView 스크롤시 WndProc에서 메시지 처리
            switch (m.Msg)
            {
                case WM_HSCROLL:
                case WM_VSCROLL:
                    {
                        // ProgressBar 리사이즈 함수 호출
                        ProgressBarResize();
                    }
                    break;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Appends one bar per current item, in item order, so a bar's index in m_ltProgressBar is
        /// the same as its row index. Earlier bars are not removed. Names are 1-based: the first
        /// row's bar is "1".
        /// </summary>
        public void MakeProgresBar(int nSubItemPos)
        {
            int nCount = 1;
            ProgressBar progressBar = null;
            foreach (ListViewItem lvItem in this.Items)
            {
                // ProgressBar 생성
                progressBar = new ProgressBar();
                // ListView를 ProgressBar의 부모로 지정
                progressBar.Parent = this;
                // 위치와 크기(Bounds)를 SubItem의 그것으로 지정
                progressBar.Bounds = lvItem.SubItems[nSubItemPos].Bounds;
                // Anchor를 왼쪽-오른쪽으로 지정하여 ListView의 수평 크기가 변경될 때 
                // ProgressBar의 크기도 같이 변경
                progressBar.Anchor = ((AnchorStyles)(AnchorStyles.Left | AnchorStyles.Right));
                // ProgressBar의 Tag에 ListViewItem의 Tag를 복사
                // Tag에는 ProgressBar에 보여줄 값(value)을 지정하면 됨
                progressBar.Tag = lvItem.Tag;
                progressBar.Name = nCount.ToString();
                // 리스트 추가
                m_ltProgressBar.Add(progressBar);

                nCount++;
            }
        }

        /// <summary>
        /// nRowIndex must be less than the number of bars made, or the list indexer throws. If no
        /// bars exist, the call does nothing.
        /// </summary>
        public void SetProgressBarValue(int nRowIndex, int nValue)
        {
            if (m_ltProgressBar.Count == 0)
                return;


            ProgressBar prBar = m_ltProgressBar[nRowIndex];

            if (prBar != null)
            {
                // 제한 값 체크
                if (100 < nValue)
                    nValue = 100;
                else if (0 > nValue)
                    nValue = 0;

                prBar.Value = nValue;
            }
        }

        // ProgressBar의 크기가 ListView 스크롤로 인해 변경되었을 경우 변경된 크기에 부합되게 재조정
        public void ProgressBarResize()
        {
            if (m_ltProgressBar.Count == 0)
                return;

            int i = 0;
            ProgressBar prBar;

            // Rows and bars are paired by position, and the loop stops when the shorter of the two
            // runs out. Bounds are always taken from subitem 5, whatever column MakeProgresBar was
            // given.
            foreach (ListViewItem lvItem in this.Items)
            {
                if (i >= m_ltProgressBar.Count)
                    break;

                prBar = m_ltProgressBar[i++];

                if (prBar != null)
                {
                    // 위치와 크기(Bounds)를 재조정
                    prBar.Bounds = lvItem.SubItems[5].Bounds;
                }
            }
        }

        /// <summary>
        /// Sets every bar back to 0 but keeps the bars and their positions.
        /// </summary>
        public void ProgressBarAllReset()
        {
            if (m_ltProgressBar.Count == 0) return;


            foreach (ProgressBar prBar in m_ltProgressBar)
            {
                if (prBar != null)
                {
                    prBar.Value = 0;
                }
            }
        }
       
    }
}
