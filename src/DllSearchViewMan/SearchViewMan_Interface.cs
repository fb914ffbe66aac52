/*
 * Playback actions for the rest of the program: closing media on the screen for the current search
 * mode, resetting the calendar and timeline, looking up a channel by UUID, and seeking when a
 * timeline time is picked. FAST and POS modes use m_xScreen with m_ltChannelInfo; other modes use
 * the smart screen and its channel list.
 */
using System;
using System.Windows.Forms;

using LogLib;
using XScreenCtrl;

using CommonLib;
using CommonLib.Backup;
using CommonLib.Control;

namespace DllSearchViewMan
{
	public partial class SearchViewMan : CommonCustomControlLib.DockingCustomForm
	{
        public void CloseAllMedia(bool isBySelectCalendar = false)
        {
            if ((m_nCurSearchMode == SEARCH_MODE.FAST) || (m_nCurSearchMode == SEARCH_MODE.POS))
            {
                m_xScreen.MediaClose_AllTiles(isBySelectCalendar);
            }
            else
            {
                m_SmartXScreen.MediaClose_AllTiles(isBySelectCalendar);
            }
        }

        /// <summary>
        /// Closes media, then deactivates the search menu buttons. The flags choose whether
        /// calendar label colors reset to today and whether timeline rows are cleared.
        /// </summary>
        public void ClosePlayAll(bool bClearTimeLine, bool bClearCalendar)
		{
            CloseAllMedia();

			SearchMenu.ActivateButtonControlState(false, new TileEventArgs());
            if (bClearCalendar && m_calendar != null)
            {
                m_calendar.Clear_AllLabelColor();
                m_calendar.SetTodayLabel();
            }
			
			if (bClearTimeLine && m_ltTimeSearch != null)
			{				
				ClearTimeSearchList();
			}
		}

		/// <summary>
		/// Returns null when the data center has no channel for UID.
		/// </summary>
		public BaseUnit GetUnitObjectByUID(Guid UID)
		{
            BaseUnit unit = m_DataCenter.GetChannel(UID);
            if (unit == null)
            {
                return null;
            }

            return unit;
		}

		/// <summary>
		/// Seeks to curTime for nUID. With time sync toggled outside SEC mode, xScreen syncs to
		/// curTime; otherwise the selected tile plays at curTime on the channel's track. The
		/// timeline selection is updated even when m_lstScreen is null.
		/// </summary>
		public void setCurTimeSelectedItem(Guid nUID, SYSTEM_TIME curTime, SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
		{
            if (m_lstScreen != null)
            {
                if ((m_nCurSearchMode == SEARCH_MODE.FAST) || (m_nCurSearchMode == SEARCH_MODE.POS))
                {
                    if ((!m_bSECFileMode) && (TimeSyncBtn.ButtonToggled))
                    {
                        xScreen.BeginTimeSyncMode(MEDIA_CONTROL.ENABLE_PLAY, curTime);
                    }
                    else
                    {
                        ASSIGN_CH_INFO findCh = m_ltChannelInfo.Find(delegate(ASSIGN_CH_INFO c)
                        {
                            return c.nUuid == nUID;
                        });

                        m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.ENABLE_PLAY, (int)PLAY_TYPE.TIMELINE_CLICK, curTime, findCh.nTrackID);
                    }
                }
                else
                {
                    ASSIGN_CH_INFO findCh = m_ltSmartChannelInfo.Find(delegate(ASSIGN_CH_INFO c)
                    {
                        return c.nUuid == nUID;
                    });

                    m_SmartXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.ENABLE_PLAY, (int)PLAY_TYPE.TIMELINE_CLICK, curTime, findCh.nTrackID);

                    m_AdvSmartSearchPanel.SetCurrTime(curTime);
                }

            }

            m_ltTimeSearch.SetCurTimeSelectedItem(curTime, startRecTime, endRecTime);
		}
	}
}
