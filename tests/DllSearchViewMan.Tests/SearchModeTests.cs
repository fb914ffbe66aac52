using System;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib.CustomDateTimePicker;
using DllSearchViewMan.Popup;
using XTile;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // The user's steps of the search modes: the parts are the view's own (private ones read by name).
    internal static class SmartSearchSteps
    {
        public static void Click(object owner, string strButton)
        {
            ViewHost.Field<Button>(owner, strButton).PerformClick();
        }

        // The menu's radio button of a mode.
        public static void Mode(SearchViewMan view, string strRadio)
        {
            ((RadioButton)view.m_CommonMenu.SearchModePanel.Controls[strRadio]).Checked = true;
            // Setting Checked runs the handlers at once; DoEvents lets their queued layout and
            // messages run before the next assertion reads visibility.
            Application.DoEvents();
        }

        // A click on a day of this month (its timelines come), then a double-click on the camera's timeline row.
        public static void PickDay(SearchViewMan view, int nDay, int nTimelines)
        {
            // The 1st being marked shows that the calendar has loaded the recorded days.
            Assert.True(ViewHost.Pump(() => view.m_calendar.DatelabelList.Cast<Label>().Any(l => l.Text == "1" && l.BackColor == view.m_calendar.SearchDayBackColor)));
            // Only a marked label is taken, so a day without recordings is never clicked.
            Label day = view.m_calendar.DatelabelList.Cast<Label>().First(l => l.Text == nDay.ToString() && l.BackColor == view.m_calendar.SearchDayBackColor);
            Mouse(day, "OnMouseClick", 5, 5);
            // The click is done once the time search shows the expected number of timelines.
            Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == nTimelines));
        }

        public static void Open(SearchViewMan view, Guid camUuid)
        {
            // A timeline row is found by its Tag, compared as text with the camera's UUID.
            Label row = ViewHost.All(view.m_ltTimeSearch).OfType<Label>().First(l => l.Parent is TimeLineLabel && l.Tag != null && l.Tag.ToString() == camUuid.ToString());
            Mouse(row, "OnMouseDoubleClick", 5, 5);
        }

        public static void Mouse(Control control, string strEvent, int x, int y)
        {
            ViewHost.Raise(control, strEvent, new MouseEventArgs(MouseButtons.Left, 1, x, y, 0));
        }

        public static void SetTimes(Control owner, string strStart, TimeSpan start, string strEnd, TimeSpan end)
        {
            CustomDateTimePicker startPicker = ViewHost.Field<CustomDateTimePicker>(owner, strStart), endPicker = ViewHost.Field<CustomDateTimePicker>(owner, strEnd);
            startPicker.SetTime(startPicker.Value.Date + start);
            // The end uses the start picker's date, so both times fall on one day; an end before
            // the start stays before it.
            endPicker.SetTime(startPicker.Value.Date + end);
        }
    }

    public class SearchModeTests
    {
        [Fact]
        public void MenuModesCloseTheMediaAndSwapScreensAndPanels()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                Guid entrance = built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid;
                Control adv = ViewHost.Field<Control>(view, "m_AdvSmartSearchPanel"), masking = ViewHost.Field<Control>(view, "m_MaskingBackupPanel");
                Func<bool> basicShown = () => view.m_xScreen.Visible && !view.panXScreen.Visible && !adv.Visible && !masking.Visible;
                Func<bool> anyTileOpen = () => view.m_curTileStatus != null && view.m_curTileStatus.m_bMediaOpen;
                // Four timelines come for the 1st.
                SmartSearchSteps.PickDay(view, 1, 4);
                SmartSearchSteps.Open(view, entrance);
                Assert.True(ViewHost.Pump(anyTileOpen));

                SmartSearchSteps.Mode(view, "smartRadio");
                // Switching to smart mode closes the open media and puts the smart screen in place
                // of the basic one.
                Assert.True(!view.m_xScreen.Visible && view.panXScreen.Visible && adv.Visible && !masking.Visible && !anyTileOpen());
                Assert.Equal(SearchViewMan.SEARCH_MODE.SMART, view.m_nCurSearchMode);
                SmartSearchSteps.Open(view, entrance);
                // The same camera opened in smart mode becomes the single smart channel.
                Assert.True(ViewHost.Pump(() => anyTileOpen() && view.m_ltSmartChannelInfo.Count == 1));

                SmartSearchSteps.Mode(view, "maskingRadio");
                Assert.True(!view.m_xScreen.Visible && view.panXScreen.Visible && !adv.Visible && masking.Visible && !anyTileOpen());

                SmartSearchSteps.Mode(view, "posRadio");
                Assert.True(basicShown() && ViewHost.Field<Control>(view, "POSSearchStartBtn").Visible && !ViewHost.Field<Control>(view, "TimeLineSearchBtn").Visible);
                SmartSearchSteps.Mode(view, "basicRadio");
                SmartSearchSteps.PickDay(view, 1, 4);   // the full tree again: the recorded days marked again, the 1st lists its rows

                SmartSearchSteps.Mode(view, "folderRadio");
                // Folder mode searches files, so the calendar and bookmark search are disabled.
                Assert.True(basicShown() && view.IsSECFileMode() && !view.m_calendar.Enabled && !ViewHost.Field<Control>(view, "BookmarkSearchBtn").Enabled);

                SmartSearchSteps.Mode(view, "basicRadio");
                Assert.True(basicShown() && !view.IsSECFileMode() && view.m_calendar.Enabled && ViewHost.Field<Control>(view, "TimeLineSearchBtn").Visible);
                Assert.Equal(SearchViewMan.SEARCH_MODE.BASIC, view.m_nCurSearchMode);
            }
        }

        [Fact]
        public void AdvancedSearchButtonsSwitchSubModesAndThePopupsGiveTheirValues()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                AdvSmartSearchPanel adv = ViewHost.Field<AdvSmartSearchPanel>(view, "m_AdvSmartSearchPanel");
                // Single() throws unless exactly one sub-mode panel is visible.
                Func<string> shownPanel = () => new[] { "panSmartSearch", "panThumbnailSearch", "panHitmapSearch", "panVideoSummary" }.Single(p => ViewHost.Field<Control>(adv, p).Visible);
                SmartSearchSteps.PickDay(view, 1, 4);
                SmartSearchSteps.Open(view, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid);
                Assert.True(ViewHost.Pump(() => view.m_curTileStatus != null && view.m_curTileStatus.m_bMediaOpen));

                // The basic tile's menu searches its camera in the motion sub-mode.
                view.m_xScreen.ContextMenuStrip.Items.Cast<ToolStripItem>().Single(i => i.Text == "Motion search").PerformClick();
                Assert.True(view.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SMART && shownPanel() == "panThumbnailSearch");
                // The motion grid is ready once the panel is enabled with 16 columns.
                Assert.True(ViewHost.Pump(() => view.m_MotionSearchPanel.Enabled && ViewHost.Field<int>(view.m_MotionSearchPanel, "m_nGridCol") == 16));

                // The opened channel goes on in each sub-mode.
                SmartSearchSteps.Click(adv, "btnSmartSearch");
                Assert.True(ViewHost.Pump(() => shownPanel() == "panSmartSearch" && view.m_SmartSearchPanel.Enabled));
                SmartSearchSteps.Click(adv, "btnHeatmapSearch");
                Assert.True(shownPanel() == "panHitmapSearch" && view.m_HeatmapPanel.Enabled);
                SmartSearchSteps.Click(adv, "btnSmartSearch");
                // Going back to smart search toggles its button on and keeps the one channel.
                Assert.True(shownPanel() == "panSmartSearch" && ViewHost.Field<CommonCustomControlLib.CustomTextButtonEx>(adv, "btnSmartSearch").ButtonToggled);
                Assert.Single(view.m_ltSmartChannelInfo);

                // A forensic polygon: the event-type chooser offers the area's events; the user keeps Motion only.
                string[] options = null;
                SmartSearchSteps.Click(view.m_SmartSearchPanel, "btnAreaPolygon");
                SmartScreenHands.Reply<OptionPopUp>(popup =>
                {
                    CheckedListBox list = ViewHost.Field<CheckedListBox>(popup, "lstOption");
                    options = list.Items.Cast<string>().ToArray();
                    // Items 0 and 1 are Entering and Exiting; clearing them leaves Motion
                    // detection only.
                    list.SetItemChecked(0, false);
                    list.SetItemChecked(1, false);
                    SmartSearchSteps.Click(popup, "btnOK");
                }, () =>
                {
                    // The points (20,20), (120,20) and (70,90) make a triangle; the double-click
                    // on the last point closes it.
                    foreach (int x in new[] { 20, 120, 70 })
                        SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseDown", x, x == 70 ? 90 : 20);
                    SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseDoubleClick", 70, 90);
                });
                Assert.Equal(new[] { "Entering", "Exiting", "Motion detection" }, options);
                Assert.Equal(Figure.EVENT_TYPE.MD, view.m_SmartXScreen.GetSelecteTileFigure().Single().m_nEventType);

                // A masking rectangle hides the whole length; a double-click on it gives the time popup: its time of day on the viewed day.
                SmartSearchSteps.Mode(view, "maskingRadio");
                SmartSearchSteps.Open(view, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid);
                Assert.True(ViewHost.Pump(() => view.m_ltSmartChannelInfo.Count == 1));
                SmartSearchSteps.Click(ViewHost.Field<Control>(view, "m_MaskingBackupPanel"), "btnAreaRect");
                // Dragging from (20,20) to (100,80) draws the mask.
                SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseDown", 20, 20);
                SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseMove", 100, 80);
                SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseUp", 100, 80);
                Figure mask = view.m_SmartXScreen.GetSelecteTileFigure().Single();
                Assert.Equal(Figure.FIGURE_TYPE.PRIVACY_MASKING_FULL_LENGTH, mask.m_nFigureType);
                SmartScreenHands.Reply<TimePopUp>(popup =>
                {
                    // 10:00 to 11:30 on the viewed day, the 1st.
                    SmartSearchSteps.SetTimes(popup, "StartTimePicker", new TimeSpan(10, 0, 0), "EndTimePicker", new TimeSpan(11, 30, 0));
                    SmartSearchSteps.Click(popup, "btnOK");
                }, () => SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseDoubleClick", 60, 50));
                DateTime day1 = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                Assert.Equal(Figure.FIGURE_TYPE.PRIVACY_MASKING_OVERLAP, mask.m_nFigureType);
                // AddHours(11.5) is 11:30 on the 1st.
                Assert.Equal(new[] { day1.AddHours(10), day1.AddHours(11.5) }, new[] { mask.m_tStart.ToDateTime(), mask.m_tEnd.ToDateTime() });
            }
        }
    }
}
