/*
 * Tests the search view built by ViewHost.Start by driving its controls the way a user does:
 * clicking calendar day labels, buttons, tree nodes and timeline bars through ViewHost.Raise. They
 * then check the calendar marks, timeline rows, painted colours and playback times that follow.
 * The helpers at the top read the view's private state: Marked lists the day labels painted in the
 * search-day colour, Day finds a label of the shown month, Rows formats each timeline row, and
 * Colors renders a timeline bar into a bitmap so single pixels can be sampled. Results that settle
 * only after the view has processed an action are checked through ViewHost.Pump, and its bool
 * result is asserted. Each test starts its own view and disposes it, so no view state carries from
 * one test to another.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // Calendar, timeline search, main timeline, list search: the view as the example builds it, driven as a user does.
    public class CalendarTimelineTests
    {
        #region driving the view
        /// <summary>
        /// Builds left-button mouse arguments at (x, 5) with no wheel delta; tests pass nClicks 2
        /// for double clicks and set x to hit a time on a timeline bar.
        /// </summary>
        private static MouseEventArgs Left(int nClicks, int x = 5)
        {
            return new MouseEventArgs(MouseButtons.Left, nClicks, x, 5, 0);
        }

        /// <summary>
        /// A day counts as marked only when its label's BackColor equals the calendar's
        /// SearchDayBackColor; the texts come back in label order, so SequenceEqual checks the
        /// order as well as the set.
        /// </summary>
        private static string[] Marked(SearchViewMan view)
        {
            return view.m_calendar.DatelabelList.Cast<Label>().Where(l => l.BackColor == view.m_calendar.SearchDayBackColor).Select(l => l.Text).ToArray();
        }

        private static Label Day(CalendarPanel calendar, int nDay)
        {
            // Skips any labels before the first "1", so a number that also appears earlier in the
            // grid resolves to the label at or after day 1; First throws when the shown month has
            // no such day.
            return calendar.DatelabelList.Cast<Label>().SkipWhile(l => l.Text != "1").First(l => l.Text == nDay.ToString());
        }

        // Clicks a recorded day of the shown month and waits for its timeline rows (and the loading image to close).
        private static void SearchDay(SearchViewMan view, int nDay, int nRows)
        {
            // The day must already be marked before it is clicked, so a missing calendar mark
            // fails here rather than as a wrong row count later.
            Assert.True(ViewHost.Pump(() => Marked(view).Contains(nDay.ToString())));
            ViewHost.Raise(Day(view.m_calendar, nDay), "OnMouseClick", Left(1));
            // A matching row count alone is not enough: the view must be enabled again too, so
            // callers never act while the search is still finishing.
            Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == nRows && view.Enabled));
        }

        // The rows as the list shows them: "name start-end".
        internal static string[] Rows(SearchViewMan view)
        {
            // Reads each row 0..count-1 through GetItemInfo's ref outputs and drops the uuid; a
            // row reads like "Entrance(nvr-lobby) 00:00:00-17:30:00", so callers split on '(' to
            // get the bare camera name.
            return Enumerable.Range(0, view.m_ltTimeSearch.GetContentTotalCnt()).Select(i =>
            {
                // The ref arguments must be assigned before the call; these empty values are
                // overwritten by GetItemInfo.
                string strName = "", strStart = "", strEnd = "";
                Guid uuid = Guid.Empty;
                view.m_ltTimeSearch.GetItemInfo(i, ref strName, ref strStart, ref strEnd, ref uuid);
                return strName + " " + strStart + "-" + strEnd;
            }).ToArray();
        }

        private static TimeLineInfoItem Content(SearchViewMan view)
        {
            return ViewHost.Field<TimeLineInfoItem>(view.m_ltTimeSearch, "m_contentItem");
        }

        // The label of a row's cell (m_camNameBoxArrayList, ...), where the user clicks.
        private static Label Cell(SearchViewMan view, string strColumn, int nRow)
        {
            // Each column field is an ArrayList with one element per row, and each element's
            // "Label" field is the control that receives the user's clicks; nRow indexes that
            // list.
            return ViewHost.Field<Label>(ViewHost.Field<System.Collections.ArrayList>(Content(view), strColumn)[nRow], "Label");
        }

        // The colours a timeline paints along the middle of its bar, one per pixel from 00:00 to 24:00.
        private static int[] Colors(TimeLineControl timeline)
        {
            PictureBox graph = ViewHost.Field<PictureBox>(timeline, "TimeLineGraphBox");
            using (Bitmap bmp = new Bitmap(graph.Width, graph.Height))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // Raising OnPaint with a bitmap's Graphics renders the bar without showing it on
                // screen, so the pixels can be read back directly.
                ViewHost.Raise(graph, "OnPaint", new PaintEventArgs(g, graph.ClientRectangle));
                // Skips the first and last pixel columns and samples at half height, so the result
                // has Width - 2 entries covering the day.
                return Enumerable.Range(1, graph.Width - 2).Select(x => bmp.GetPixel(x, graph.Height / 2).ToArgb()).ToArray();
            }
        }

        private static Color ColorAt(TimeLineControl timeline, int nHour, int nMinute)
        {
            int[] colors = Colors(timeline);
            // Maps minutes since midnight onto that array. For 598 samples at 11:00: 598 * 660 /
            // 1440 = 274, multiplied before dividing so integer division does not drop the
            // fraction early.
            return Color.FromArgb(colors[colors.Length * (nHour * 60 + nMinute) / 1440]);
        }
        #endregion

        [Fact]
        public void CalendarMonthsMarkRecordedDaysAndTodayComesBack()
        {
            // The fixture records days 1, 2 and 3 this month and days 12, 20 and 28 the month
            // before; every assertion below depends on those two sets.
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                CalendarPanel calendar = view.m_calendar;
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "1", "2", "3" })));

                ViewHost.Field<Button>(calendar, "PrevMonthBtn").PerformClick();
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "12", "20", "28" })));
                // The month combo has to follow the arrow buttons, not just the marks.
                Assert.Equal(DateTime.Today.AddMonths(-1).Month.ToString(), calendar.combo_Month.GetSelectedItemText());
                ViewHost.Field<Button>(calendar, "NextMonthBtn").PerformClick();
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "1", "2", "3" })));

                // Steps the month combo back one place with wraparound (0 becomes 11). When today
                // is in January the year also steps back, so this reaches the same month
                // PrevMonthBtn reached.
                calendar.combo_Month.SelectedIndex = (calendar.combo_Month.SelectedIndex + 11) % 12;
                if (DateTime.Today.Month == 1)
                    calendar.combo_Year.SelectedIndex--;
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "12", "20", "28" })));
                // After the results are cleared, LoadRecDayBtn alone has to bring the marks back.
                calendar.m_calendarCtrl.ClearCalendarResult();
                ViewHost.Field<Button>(calendar, "LoadRecDayBtn").PerformClick();
                // Also requires the month combo to be enabled again, so the wait covers the end of
                // the reload and not only the reappearing marks.
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "12", "20", "28" }) && calendar.combo_Month.Enabled));

                ViewHost.Field<Button>(calendar, "TodayBtn").PerformClick();
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "1", "2", "3" })));
                // TodayBtn moves the current date back to today as well as returning the calendar
                // to this month.
                Assert.Equal(DateTime.Today, view.m_curDate.ToDateTime());
                Assert.Equal(DateTime.Today.Month.ToString(), calendar.combo_Month.GetSelectedItemText());
            }
        }

        [Fact]
        public void Calendar_OverlappedTrackOfOneRecorderAndTheDatePickerPopup()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                TreeView tree = view.m_CommonMenu.CustomDeviceTreeview.treeView;
                // With every recorder searched, day 3 gives three rows and no track choice is
                // offered.
                SearchDay(view, 3, 3);
                Assert.False(view.m_calendar.combo_Overlap.Visible);

                // Only the cameras of NVR Lobby (it records a second track) searched: its tracks are offered.
                foreach (TreeNode recorder in tree.Nodes.Cast<TreeNode>().Where(n => n.Text != "NVR Lobby"))
                    foreach (TreeNode camera in recorder.Nodes)
                        camera.Checked = false;
                // This search must settle before day 3 is searched again; otherwise its row count
                // could be mistaken for day 3's single row.
                ViewHost.Raise(Day(view.m_calendar, 2), "OnMouseClick", Left(1));
                Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 3));
                SearchDay(view, 3, 1);
                // Two tracks are offered once only the NVR Lobby cameras remain checked.
                Assert.True(ViewHost.Pump(() => view.m_calendar.combo_Overlap.Visible && view.m_calendar.combo_Overlap.Count == 2));
                // On screen inside the calendar, not in a window of its own.
                Assert.True(view.m_calendar.RectangleToScreen(view.m_calendar.ClientRectangle).Contains(view.m_calendar.combo_Overlap.RectangleToScreen(view.m_calendar.combo_Overlap.ClientRectangle)));
                // Index 1 picks the second track, whose only row is Entrance from 06:00 to 08:00.
                view.m_calendar.combo_Overlap.SelectedIndex = 1;
                Assert.True(ViewHost.Pump(() => Rows(view).SequenceEqual(new[] { "Entrance(nvr-lobby) 06:00:00-08:00:00" })));
                // Checking a camera under another recorder brings the search back to more than one
                // recorder, and the track choice disappears.
                tree.Nodes[1].Nodes[0].Checked = true;
                Assert.True(ViewHost.Pump(() => !view.m_calendar.combo_Overlap.Visible));

                // Folder mode, List tab: the start date's calendar button opens the picker; a day closes it and becomes the date.
                ((RadioButton)view.m_CommonMenu.SearchModePanel.Controls["folderRadio"]).Checked = true;
                // The mode switch reloads the view, so the test waits for it to be enabled and in
                // file mode before using the List tab.
                Assert.True(ViewHost.Pump(() => view.Enabled && view.IsSECFileMode()));
                ViewHost.Field<Button>(view, "ListSearchBtn").PerformClick();
                Button startCalendar = ViewHost.Field<Button>(view, "startCalendar");
                Assert.True(ViewHost.Pump(() => startCalendar.Visible));
                startCalendar.PerformClick();
                CalendarPanel picker = ViewHost.Field<CalendarPanel>(view, "m_startDateCalPanel");
                // The picker is shown without its Today button.
                Assert.True(picker.Visible && !picker.Controls.Find("TodayBtn", true).Single().Visible);
                ViewHost.Raise(Day(picker, 15), "OnMouseClick", Left(1));
                // Picking a day disposes the picker and clears the view's field, so the next click
                // on the calendar button builds a fresh picker.
                Assert.True(picker.IsDisposed);
                Assert.Null(ViewHost.Field<CalendarPanel>(view, "m_startDateCalPanel"));
                // The date takes this year and month with the clicked day, e.g. "yyyy-MM-15".
                Assert.Equal(DateTime.Today.ToString("yyyy-MM-") + "15", ViewHost.Field<Control>(view, "startLogDatePickerCtrl").Text);
            }
        }

        [Fact]
        public void DaySearchShowsOneRowPerCameraToSelectSortResizeZoomFilterAndRemove()
        {
            // Item2 is the recorder device; it is kept so the cameras' second names can be set
            // near the end of the test.
            Tuple<SearchViewMan, NvrDevice.RecorderDevice> built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                SearchDay(view, 1, 4);
                // Rows come in this fixed order, and each shows its first start and last end of
                // the day.
                Assert.Equal(new[] { "Entrance(nvr-lobby) 00:00:00-17:30:00", "Lobby(nvr-lobby) 07:00:00-19:00:00", "Till(dvr-store) 09:00:00-21:00:00", "Aisle(dvr-store) 09:00:00-12:00:00" }, Rows(view));
                TimeLineControl entrance = view.m_ltTimeSearch.getTimeLineControl(0);
                Assert.Equal(SearchViewMan.m_ContinueColor.ToArgb(), ColorAt(entrance, 11, 0).ToArgb());
                Assert.Equal(SearchViewMan.m_MotionColor.ToArgb(), ColorAt(entrance, 8, 10).ToArgb());
                // 19:00 lies after Entrance's last recording ends at 17:30, so it must not carry
                // the continuous-recording colour.
                Assert.NotEqual(SearchViewMan.m_ContinueColor.ToArgb(), ColorAt(entrance, 19, 0).ToArgb());

                // A mouse-down on the name cell selects that row and repaints its name in white.
                ViewHost.Raise(Cell(view, "m_camNameBoxArrayList", 1), "OnMouseDown", Left(1));
                Assert.Equal(1, view.m_ltTimeSearch.GetCurSelIndexRow());
                Assert.Equal(Color.White, Cell(view, "m_camNameBoxArrayList", 1).ForeColor);

                TimeLineInfoItem title = ViewHost.Field<TimeLineInfoItem>(view.m_ltTimeSearch, "m_titleItem");
                ViewHost.Raise(ViewHost.Field<Label>(title, "m_recEndTimeBoxTitle"), "OnClick", EventArgs.Empty);
                // After the end-time title is clicked, rows are ordered by end time, latest first:
                // Till 21:00, Lobby 19:00, Entrance 17:30, Aisle 12:00.
                Assert.Equal(new[] { "Till", "Lobby", "Entrance", "Aisle" }, Rows(view).Select(r => r.Split('(')[0]));
                ViewHost.Raise(ViewHost.Field<Label>(title, "m_camNameBoxTitle"), "OnClick", EventArgs.Empty);
                ViewHost.Raise(ViewHost.Field<Label>(title, "m_camNameBoxTitle"), "OnClick", EventArgs.Empty);
                // After two clicks on the name title, rows are ordered by name ascending.
                Assert.Equal(new[] { "Aisle", "Entrance", "Lobby", "Till" }, Rows(view).Select(r => r.Split('(')[0]));

                SplitContainer titleSplit = ViewHost.Field<SplitContainer>(title, "spCamInfo");
                titleSplit.SplitterDistance += 40;
                // Dragging the title's splitter moves the content rows' splitter to the same
                // distance.
                Assert.Equal(titleSplit.SplitterDistance, ViewHost.Field<SplitContainer>(Content(view), "spCamInfo").SplitterDistance);

                ViewHost.Field<Button>(view, "TimeLineListZoomInBtn").PerformClick();
                ViewHost.Field<Button>(view, "TimeLineListZoomInBtn").PerformClick();
                // Two zoom-ins bring every row and the title timeline to scale mode 2 together.
                Assert.True(Enumerable.Range(0, 4).All(i => view.m_ltTimeSearch.getTimeLineControl(i).GetTimeScaleMode() == 2));
                Assert.Equal(2, ViewHost.Field<TimeLineControl>(title, "m_timeLineControlTitle").GetTimeScaleMode());
                ViewHost.Field<Button>(view, "TimeLineListZoomOutBtn").PerformClick();
                ViewHost.Field<Button>(view, "TimeLineListZoomOutBtn").PerformClick();
                // After two zoom-outs the list is back at its widest scale, so zoom-out is
                // disabled.
                Assert.False(ViewHost.Field<Button>(view, "TimeLineListZoomOutBtn").Enabled);

                // The category menu's "Event" off: the motion recording is no longer drawn; on again, it is.
                view.m_CommonMenu.AdvancedSearchPanel.SetItemChecked(1, false);
                // Only the motion colour goes; the continuous recording at 11:00 is still drawn.
                Assert.True(ViewHost.Pump(() => ColorAt(entrance, 8, 10).ToArgb() != SearchViewMan.m_MotionColor.ToArgb()));
                Assert.Equal(SearchViewMan.m_ContinueColor.ToArgb(), ColorAt(entrance, 11, 0).ToArgb());
                view.m_CommonMenu.AdvancedSearchPanel.SetItemChecked(1, true);
                Assert.True(ViewHost.Pump(() => ColorAt(entrance, 8, 10).ToArgb() == SearchViewMan.m_MotionColor.ToArgb()));

                // A camera taken out of the device tree loses its row.
                view.m_CommonMenu.CustomDeviceTreeview.treeView.Nodes[0].Nodes[0].Checked = false;
                // Tree node 0/0 is Entrance, so unchecking it leaves three rows.
                Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 3));
                Assert.DoesNotContain(Rows(view), r => r.StartsWith("Entrance"));

                // The cameras' second names shown instead: every row takes its camera's.
                foreach (CommonLib.Channels.Camera camera in built.Item2.m_lstChannel.OfType<CommonLib.Channels.Camera>())
                    camera.Name2 = camera.Name + " 2";
                // Setting Name2 alone changes nothing shown; UpdateCameraName(1) is the call that
                // switches each row to the second name.
                view.m_ltTimeSearch.UpdateCameraName(1);
                Assert.All(Rows(view), r => Assert.Contains(" 2(", r));
            }
        }

        [Fact]
        public void ListTabListsTheRecordingsInRangeAndADoubleClickOpensOne()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                SearchDay(view, 1, 4);
                ViewHost.Field<Button>(view, "ListSearchBtn").PerformClick();
                DateTimePicker start = ViewHost.Field<DateTimePicker>(view, "startLogTimePickerCtrl"), end = ViewHost.Field<DateTimePicker>(view, "endLogTimePickerCtrl");
                Button search = ViewHost.Field<Button>(view, "GotoBtn");
                // The button text has to read "Search" before it is clicked, and the view must be
                // enabled.
                Assert.True(ViewHost.Pump(() => start.Visible && end.Visible && search.Text == "Search" && view.Enabled));
                start.Value = DateTime.Today.AddHours(8);
                end.Value = DateTime.Today.AddHours(9);
                search.PerformClick();

                DataGridViewRowCollection rows = view.ListSearchCtrl.Rows;
                // Between 08:00 and 09:00 four records match, two of them Entrance's.
                Assert.True(ViewHost.Pump(() => rows.Count == 4));
                Assert.Equal(new[] { "Entrance(nvr-lobby)", "Entrance(nvr-lobby)", "Till(dvr-store)", "Aisle(dvr-store)" }, rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
                Assert.Equal(RECORD_TYPE.Motion, rows[0].Cells[1].Value);
                // AddDays(1 - Day) goes back to the first of the month, e.g. on the 17th it adds
                // -16; the first record starts at 08:00 on day 1, the day SearchDay picked.
                Assert.Equal(DateTime.Today.AddMonths(0).AddDays(1 - DateTime.Today.Day).AddHours(8), rows[0].Cells[3].Value);

                view.ListSearchCtrl.CurrentCell = rows[2].Cells[0];
                ViewHost.Raise(view.ListSearchCtrl, "OnDoubleClick", EventArgs.Empty);
                // The row's Tag holds the SearchTime.Record whose camera uuid identifies the tile
                // that should open.
                Guid till = ((SearchTime.Record)rows[2].Tag).m_CamUuid;
                Assert.True(ViewHost.Pump(() => view.m_xScreen.GetTileFromCamUID(till) != null));
            }
        }

        [Fact]
        public void MainTimelineZoomsPansSeeksAndRefreshes()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                SearchDay(view, 1, 4);
                // Double-clicking row 0's name opens Entrance in the main timeline and in a
                // playback tile.
                ViewHost.Raise(Cell(view, "m_camNameBoxArrayList", 0), "OnMouseDoubleClick", Left(2));
                TimeLineControl main = view.MainTimelineCtrl;
                Button zoomIn = ViewHost.Field<Button>(view, "TimeLineZoomInBtn"), zoomOut = ViewHost.Field<Button>(view, "TimeLineZoomOutBtn");
                Label startLabel = ViewHost.Field<Label>(view, "StartTimeLabel"), endLabel = ViewHost.Field<Label>(view, "EndTimeLabel");
                // Returns the expected window when it appears within the wait, and otherwise the
                // actual label text, so a failing Assert.Equal shows what was on screen.
                Func<string, string> Shows = strWindow => ViewHost.Pump(() => startLabel.Text + " " + endLabel.Text == strWindow) ? strWindow : startLabel.Text + " " + endLabel.Text;
                Assert.True(ViewHost.Pump(() => zoomIn.Enabled && main.GetRecData().Count == 3));
                Assert.Equal("00:00 24:00", Shows("00:00 24:00"));

                // A click at 20:00, after the last recording, plays from its end; a drag to 10:00 and release plays from there.
                PictureBox graph = ViewHost.Field<PictureBox>(main, "TimeLineGraphBox");
                XTile.Tile tile = view.m_xScreen.GetTileFromCamUID(main.GetUuid());
                // Width * 20 / 24 is 20:00. That is after Entrance's last recording, so playback
                // starts at its end, 17:30 on day 1.
                ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 20 / 24));
                Assert.Equal(DateTime.Today.AddDays(1 - DateTime.Today.Day).Add(new TimeSpan(17, 30, 0)), ViewHost.Field<DateTime>(tile, "m_dtTime"));
                // The first move, to 08:00, starts the drag and the second carries it toward
                // 10:00; while dragging, the current time reads hour 9.
                ViewHost.Raise(graph, "OnMouseMove", Left(1, graph.Width / 3));
                ViewHost.Raise(graph, "OnMouseMove", Left(1, graph.Width * 10 / 24));
                Assert.Equal(9, main.GetCurTime().wHour);
                ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 10 / 24));
                Assert.Equal(9, ViewHost.Field<DateTime>(tile, "m_dtTime").Hour);
                // Puts the play time back at 17:30, because the zoom below centres on the play
                // time.
                ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 20 / 24));

                // Zoom around the play time (17:30) to 5 minutes and back; pan by half the span, within the day.
                for (int i = 0; i < 8; i++)
                    zoomIn.PerformClick();
                // Eight zoom-ins reach scale mode 7, a 5-minute window, and zoom-in is then
                // disabled.
                Assert.Equal(7, main.GetTimeScaleMode());
                Assert.False(zoomIn.Enabled);
                Assert.Equal("17:30:00 17:35:00", Shows("17:30:00 17:35:00"));
                for (int i = 0; i < 6; i++)
                    zoomOut.PerformClick();
                // Six zoom-outs widen the window to 12 hours, which can no longer centre on 17:30
                // without passing 24:00, so it shows 12:00-24:00.
                Assert.Equal("12:00 24:00", Shows("12:00 24:00"));
                Button right = ViewHost.Field<Button>(view, "TimeLineRightMoveBtn"), left = ViewHost.Field<Button>(view, "TimeLineLeftMoveBtn");
                right.PerformClick();
                // Panning right cannot go past the end of the day, so the window stays put.
                Assert.Equal("12:00 24:00", Shows("12:00 24:00"));
                left.PerformClick();
                // Panning left by half the 12-hour span gives 06:00-18:00.
                Assert.True(ViewHost.Pump(() => startLabel.Text == "06:00"));
                right.PerformClick();
                Assert.Equal("12:00 24:00", Shows("12:00 24:00"));
                zoomOut.PerformClick();
                zoomOut.PerformClick();
                // Two more zoom-outs return to the full day, and zoom-out is disabled.
                Assert.False(zoomOut.Enabled);
                Assert.Equal("00:00 24:00", Shows("00:00 24:00"));

                ViewHost.Field<Button>(view, "TimeLineRefreshBtn").PerformClick();
                // Refresh searches again: four rows, three records on the main timeline, and the
                // view enabled.
                Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 4 && main.GetRecData().Count == 3 && view.Enabled));
                // After the refresh the main timeline still shows the first row's camera.
                Assert.Equal(main.GetUuid(), view.m_ltTimeSearch.getTimeLineControl(0).GetUuid());
            }
        }

        [Fact]
        public void Timeline_DuplicatedAutumnHourAsksWhichOneIsMeant()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                // NVR Lobby keeps summer time; Parking recorded all of 2025-10-26, when 02:00-02:59 came twice.
                CalendarPanel calendar = view.m_calendar;
                Assert.True(ViewHost.Pump(() => Marked(view).Length == 3 && calendar.combo_Month.Enabled));
                // The year combo counts from 1970, so index 55 selects 2025; the month combo is
                // re-enabled after the year change.
                calendar.combo_Year.SelectedIndex = 2025 - 1970;
                Assert.True(ViewHost.Pump(() => calendar.combo_Month.Enabled));
                // Index 9 is the tenth month, October.
                calendar.combo_Month.SelectedIndex = 9;
                SearchDay(view, 26, 1);
                ViewHost.Raise(Cell(view, "m_camNameBoxArrayList", 0), "OnMouseDoubleClick", Left(2));
                TimeLineControl main = view.MainTimelineCtrl;
                Assert.True(ViewHost.Pump(() => main.GetRecData().Count > 0 && view.m_xScreen.GetTileFromCamUID(main.GetUuid()) != null));
                // The main timeline reports that this day has a daylight-saving change.
                Assert.True(main.GetDSTFlag());
                XTile.Tile tile = view.m_xScreen.GetTileFromCamUID(main.GetUuid());
                PictureBox graph = ViewHost.Field<PictureBox>(main, "TimeLineGraphBox");

                // The chooser: first "out of summer time", then "in summer time"; a click outside that hour asks nothing.
                int nAsked = 0;
                string strAnswer = "OutofDSTRadioBtn";
                using (Timer answer = new Timer { Interval = 50, Enabled = true })
                {
                    answer.Tick += (s, e) =>
                    {
                        foreach (TimeDuplicateBox box in Application.OpenForms.OfType<TimeDuplicateBox>().Where(f => f.Visible).ToList())
                        {
                            nAsked++;
                            ViewHost.Raise(ViewHost.Field<RadioButton>(box, strAnswer), "OnMouseClick", Left(1));
                        }
                    };
                    // Width * 150 / 1440 is 02:30, inside the hour that came twice.
                    ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 150 / 1440));
                    Assert.Equal(1, nAsked);
                    // Only the date and hour are compared, since the minutes depend on pixel
                    // rounding.
                    Assert.Equal(new DateTime(2025, 10, 26, 2, 0, 0), ViewHost.Field<DateTime>(tile, "m_dtTime").Date.AddHours(ViewHost.Field<DateTime>(tile, "m_dtTime").Hour));
                    // The "out of summer time" answer leaves m_bDST at 0; the "in summer time"
                    // answer below sets it to 1.
                    Assert.Equal(0, ViewHost.Field<byte>(tile, "m_bDST"));
                    strAnswer = "UnderDSTRadioBtn";
                    ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 150 / 1440));
                    Assert.Equal(2, nAsked);
                    Assert.Equal(1, ViewHost.Field<byte>(tile, "m_bDST"));
                    // Width * 330 / 1440 is 05:30, outside the repeated hour, so no chooser opens
                    // and the hour is 5.
                    ViewHost.Raise(graph, "OnMouseUp", Left(1, graph.Width * 330 / 1440));
                    Assert.Equal(2, nAsked);
                    Assert.Equal(5, ViewHost.Field<DateTime>(tile, "m_dtTime").Hour);
                }
            }
        }

        [Fact]
        public void Calendar_DaysStayMarkedWhileOneCameraRecordedThemAndOnlyMarkedDaysSearch()
        {
            Tuple<SearchViewMan, NvrDevice.RecorderDevice> built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                Assert.True(ViewHost.Pump(() => Marked(view).SequenceEqual(new[] { "1", "2", "3" })));
                // IsRecDay is per camera: Entrance recorded day 1, Parking did not.
                Assert.True(view.m_calendar.m_calendarCtrl.IsRecDay(1, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid));
                Assert.False(view.m_calendar.m_calendarCtrl.IsRecDay(1, built.Item2.m_lstChannel.Find(u => u.Name == "Parking").Uuid));
                // An answer for another month marks nothing; NVR Lobby's answers withdrawn, only DVR Store's days 1 and 3 stay.
                SearchTime other = new SearchTime { m_tStart = new SYSTEM_TIME(DateTime.Today.AddMonths(-2), 0), m_tEnd = new SYSTEM_TIME(DateTime.Today.AddMonths(-2), 0) };
                other.m_aCalendar[9] = 1;
                other.m_lstCamUuid.Add(Guid.NewGuid());
                view.m_ObjCenter.AddSearchCalendarList(new System.Collections.Generic.List<BaseObj> { other });
                Assert.Equal(new[] { "1", "2", "3" }, Marked(view));
                // Withdrawing NVR Lobby's answers unmarks day 2, which only that recorder
                // recorded.
                view.m_ObjCenter.DelSearchCalendarList(built.Item2.m_lstChannel.Find(u => u.Name == "NVR Lobby").Uuid);
                Assert.Equal(new[] { "1", "3" }, Marked(view));

                ViewHost.Raise(Day(view.m_calendar, 2), "OnMouseClick", Left(1));
                ViewHost.Raise(Day(view.m_calendar, 9), "OnMouseClick", Left(1));
                // Clicks on an unmarked day start no search: no rows appear during the wait, and
                // the current date stays today.
                Assert.False(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() > 0));
                Assert.Equal(DateTime.Today, view.m_curDate.ToDateTime());
            }
        }

        [Fact]
        public void Timeline_SnapsToRecordingsAndTheCategoryMenuChoosesTheRecordTypes()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                SearchDay(view, 1, 4);
                TimeLineControl entrance = view.m_ltTimeSearch.getTimeLineControl(0);
                // At builds a SYSTEM_TIME on day 1 of this month at the given time; Clock formats
                // one back to HH:mm:ss.
                Func<int, int, int, SYSTEM_TIME> At = (h, m, sec) => new SYSTEM_TIME(DateTime.Today.AddDays(1 - DateTime.Today.Day).Add(new TimeSpan(h, m, sec)), 0);
                Func<SYSTEM_TIME, string> Clock = t => t.ToDateTime().ToString("HH:mm:ss");
                // A time inside a recording stays as it is; 20:00 after the last recording snaps
                // back to its end at 17:30; 08:00 before Aisle's first recording snaps forward to
                // 09:00.
                Assert.Equal("10:00:00", Clock(entrance.GetTimeNearRecord(At(10, 0, 0))));
                Assert.Equal("17:30:00", Clock(entrance.GetTimeNearRecord(At(20, 0, 0))));
                Assert.Equal("09:00:00", Clock(view.m_ltTimeSearch.getTimeLineControl(3).GetTimeNearRecord(At(8, 0, 0))));
                SYSTEM_TIME jump = At(12, 0, 0);
                // With true the time moves back to the previous recording boundary (12:00 to
                // 08:20:01, then 08:00:00); with false it moves forward (08:20:01, then 17:30:00).
                entrance.GetRecTimeForStartEndRecording(ref jump, true);
                Assert.Equal("08:20:01", Clock(jump));
                entrance.GetRecTimeForStartEndRecording(ref jump, true);
                Assert.Equal("08:00:00", Clock(jump));
                entrance.GetRecTimeForStartEndRecording(ref jump, false);
                Assert.Equal("08:20:01", Clock(jump));
                entrance.GetRecTimeForStartEndRecording(ref jump, false);
                Assert.Equal("17:30:00", Clock(jump));

                // "Manual" off: day 2's manual recording (Lobby) is not drawn, its alarm (Entrance) is still asked for and drawn;
                // "Event" off: the alarm is not drawn either.
                view.m_CommonMenu.AdvancedSearchPanel.SetItemChecked(2, false);
                // With "Manual" off, day 2 still gives three rows.
                SearchDay(view, 2, 3);
                Assert.Equal(new[] { "Entrance", "Lobby", "Parking" }, Rows(view).Select(r => r.Split('(')[0]));
                // The alarm is still in Entrance's data, and the filter lets it through.
                Assert.Contains(view.m_ltTimeSearch.getTimeLineControl(0).GetRecData(), r => r.m_nRecType == RECORD_TYPE.Alarm);
                Assert.True(view.CheckCategorySearchFilter(RECORD_TYPE.Alarm, IV_EVENT_TYPE.NONE));
                // No pixel of Lobby's bar has the manual colour.
                Assert.DoesNotContain(SearchViewMan.m_ManualColor.ToArgb(), Colors(view.m_ltTimeSearch.getTimeLineControl(1)));
                view.m_CommonMenu.AdvancedSearchPanel.SetItemChecked(1, false);
                // With "Event" off as well, alarms fail the filter while continuous recording
                // still passes.
                Assert.True(ViewHost.Pump(() => !view.CheckCategorySearchFilter(RECORD_TYPE.Alarm, IV_EVENT_TYPE.NONE)));
                Assert.True(view.CheckCategorySearchFilter(RECORD_TYPE.Continue, IV_EVENT_TYPE.NONE));
            }
        }
    }
}
