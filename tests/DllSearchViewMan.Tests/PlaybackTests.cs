/*
 * Tests playback in the search view the way a user drives it, through the Viewer helpers. Those
 * helpers reach the view's private buttons and timeline graph by reflection, pick a calendar day,
 * open a camera's row into a playing tile and feed keys to the view's key filter. They also read
 * timeline times as HH:mm:ss text, so equal-width strings can be compared ordinally as times. The
 * tests cover play, pause, seek, frame steps, time sync, running across gaps and past the last
 * recording, speed steps limited by the tile's capabilities, and jumps between recordings.
 */
using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Control;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // What a user does in the view: pick a day, double-click a row, press buttons and keys, answer popups.
    internal static class Viewer
    {
        public static CustomButtonEx Button(SearchViewMan view, string strName)
        {
            // The name must match a private instance field of SearchViewMan; a wrong name makes
            // GetField return null and the call throw.
            return (CustomButtonEx)typeof(SearchViewMan).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
        }

        // Clicked once the view takes input again (a loading image holds it while the recorder is asked).
        public static void Click(SearchViewMan view, string strName)
        {
            // If the view never takes input, Pump returns false and the assert fails before the
            // click.
            Assert.True(ViewHost.Pump(() => view.Enabled));
            ((Button)typeof(SearchViewMan).GetField(strName, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view)).PerformClick();
        }

        // The day of this month (or of a month before) in the calendar, and its timeline rows.
        public static void PickDay(SearchViewMan view, int nMonthsBack, int nDay)
        {
            // Only days drawn in the search-day colour, the days the calendar marks for searching,
            // can be picked. The label's text must equal the day number.
            Func<Label> day = () => view.m_calendar.DatelabelList.Cast<Label>().FirstOrDefault(l => l.Text == nDay.ToString() && l.BackColor == view.m_calendar.SearchDayBackColor);
            // Waits for the calendar to mark its days before paging back a month.
            Assert.True(ViewHost.Pump(() => view.m_calendar.DatelabelList.Cast<Label>().Any(l => l.BackColor == view.m_calendar.SearchDayBackColor)));
            for (int i = 0; i < nMonthsBack; i++)
                ((Button)view.m_calendar.Controls.Find("PrevMonthBtn", true).Single()).PerformClick();
            // After paging back, the month combo must show today's month minus nMonthsBack, e.g.
            // 12 when one month back from January.
            Assert.True(ViewHost.Pump(() => day() != null && view.m_calendar.combo_Month.GetSelectedItemText() == DateTime.Today.AddMonths(-nMonthsBack).Month.ToString()));
            ViewHost.Raise(day(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0));
            // Done once the timeline list has at least one row for the picked day.
            Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() > 0));
        }

        public static TimeLineControl Row(SearchViewMan view, string strCamera)
        {
            // Waits until some row's channel has the camera's name, then returns the first such
            // row.
            Assert.True(ViewHost.Pump(() => Enumerable.Range(0, view.m_ltTimeSearch.GetContentTotalCnt()).Any(i => Camera(view.m_ltTimeSearch.getTimeLineControl(i)) == strCamera)));
            return Enumerable.Range(0, view.m_ltTimeSearch.GetContentTotalCnt()).Select(i => view.m_ltTimeSearch.getTimeLineControl(i)).First(t => Camera(t) == strCamera);
        }

        private static string Camera(TimeLineControl row)
        {
            return DataCenter.GetInstance().GetChannel(row.GetUuid()).Name;
        }

        public static Control Graph(TimeLineControl timeline)
        {
            // The graph box is the private TimeLineGraphBox field that takes the mouse events.
            return (Control)typeof(TimeLineControl).GetField("TimeLineGraphBox", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(timeline);
        }

        // A double-click on the row's timeline: the camera's recording opens in a tile and plays (and the loading image of the day has gone).
        public static TileStatus Open(SearchViewMan view, string strCamera)
        {
            TimeLineControl row = Row(view, strCamera);
            ViewHost.Raise(Graph(row), "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            // Opened means the current tile shows this row's camera, the Play button's Tag reads
            // "PAUSE" (it is playing) and the view takes input.
            Assert.True(ViewHost.Pump(() => view.m_curTileStatus != null && view.m_curTileStatus.m_CamUuid == row.GetUuid() && "PAUSE".Equals(Button(view, "PlayBtn").Tag) && view.Enabled));
            return view.m_curTileStatus;
        }

        // A key pressed while the focus is in the view, as the view's key filter takes it.
        public static void Key(SearchViewMan view, Keys key)
        {
            // The message is given straight to the view's filter rather than through the message
            // loop, and the filter's return value is ignored.
            IMessageFilter filter = (IMessageFilter)typeof(SearchViewMan).GetField("m_searchViewerKeyEventHandler", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(view);
            Message msg = Message.Create(view.Handle, 0x0100, (IntPtr)(int)key, IntPtr.Zero);
            filter.PreFilterMessage(ref msg);
        }

        public static string Time(TimeLineControl timeline)
        {
            return timeline.GetCurTime().ToDateTime().ToString("HH:mm:ss");
        }

        // The main timeline's time once it shows the one awaited (or what it shows after 20 s).
        public static string TimeAfter(SearchViewMan view, string strAwaited)
        {
            // Pump's result is dropped on purpose: the time is returned anyway, so a failing
            // Assert.Equal shows what the timeline really reached.
            ViewHost.Pump(() => Time(view.MainTimelineCtrl) == strAwaited);
            return Time(view.MainTimelineCtrl);
        }
    }

    public class PlaybackTests
    {
        [Fact]
        public void RowOpensInATileThatPlaysPausesSeeksAndStepsByButtonsKeysAndTimeline()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                // Play is disabled until a tile is opened.
                Assert.False(Viewer.Button(view, "PlayBtn").Enabled);
                Viewer.PickDay(view, 0, 1);
                TileStatus tile = Viewer.Open(view, "Entrance");
                TimeLineControl row = Viewer.Row(view, "Entrance");
                Assert.Equal(MEDIA_CONTROL.PLAY, tile.m_nPbCtrl);
                // Ordinal comparison works as a time comparison because HH:mm:ss is fixed width
                // and zero padded. The row's timeline must follow the main one.
                Assert.True(ViewHost.Pump(() => string.CompareOrdinal(Viewer.Time(view.MainTimelineCtrl), "00:00:02") >= 0 && Viewer.Time(row) == Viewer.Time(view.MainTimelineCtrl)));

                // The press on the screen comes before the key, so the Space key reaches the
                // opened tile.
                ViewHost.Raise(view.m_xScreen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
                Viewer.Key(view, Keys.Space);
                // A paused tile reports speed 0, and the Play button's Tag flips to "PLAY".
                Assert.Equal(0, tile.m_nPbSpeed);
                Assert.Equal("PLAY", Viewer.Button(view, "PlayBtn").Tag);

                ((DateTimePicker)view.Controls.Find("GoToTimePickerCtrl", true).Single()).Value = DateTime.Today.AddHours(8).AddMinutes(10);
                Viewer.Click(view, "GotoBtn");
                Assert.Equal("08:10:00", Viewer.TimeAfter(view, "08:10:00"));
                Assert.Equal("08:10:00", Viewer.Time(row));
                Viewer.Click(view, "NextFrameBtn");
                // A frame step moves one second here: 08:10:00 to 08:10:01 and back.
                Assert.Equal("08:10:01", Viewer.TimeAfter(view, "08:10:01"));
                Viewer.Click(view, "PreviousFrameBtn");
                Assert.Equal("08:10:00", Viewer.TimeAfter(view, "08:10:00"));

                Control graph = Viewer.Graph(view.MainTimelineCtrl);
                // A release a quarter of the way across the day's graph seeks to about 06:00, so
                // the check only asks for a time between 04 and 08 o'clock.
                ViewHost.Raise(graph, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, graph.Width / 4, 5, 0));
                Assert.True(ViewHost.Pump(() => string.CompareOrdinal(Viewer.Time(view.MainTimelineCtrl), "04") > 0 && string.CompareOrdinal(Viewer.Time(view.MainTimelineCtrl), "08") < 0
                    && Viewer.Time(row) == Viewer.Time(view.MainTimelineCtrl)));

                Viewer.Key(view, Keys.Space);
                Assert.Equal(MEDIA_CONTROL.PLAY, tile.m_nPbCtrl);
                Viewer.Key(view, Keys.Right);
                // Right doubles forward speed to 2, and Left then goes to -1 rather than stepping
                // down to 1.
                Assert.Equal(2, tile.m_nPbSpeed);
                Viewer.Key(view, Keys.Left);
                Assert.Equal(-1, tile.m_nPbSpeed);
                Viewer.Click(view, "StopBtn");
                Assert.Equal(MEDIA_CONTROL.STOP, tile.m_nPbCtrl);
                // After Stop, fast forward is disabled.
                Assert.False(Viewer.Button(view, "FastForwardBtn").Enabled);
            }
        }

        [Fact]
        public void TimeSyncPlaysTheOpenChannelsTogetherFromOneTimeAndSpeedUntilTurnedOff()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Viewer.PickDay(view, 1, 28);
                TileStatus entrance = Viewer.Open(view, "Entrance");
                TileStatus gate = Viewer.Open(view, "Gate");
                // Time sync becomes available once two tiles are open.
                Assert.True(Viewer.Button(view, "TimeSyncBtn").Enabled);

                Viewer.Click(view, "TimeSyncBtn");
                Assert.True(Viewer.Button(view, "TimeSyncBtn").ButtonToggled);
                // With sync on, both rows show one time, at or after 09:00:01.
                Assert.True(ViewHost.Pump(() => string.CompareOrdinal(Viewer.Time(Viewer.Row(view, "Gate")), "09:00:01") >= 0
                    && Viewer.Time(Viewer.Row(view, "Entrance")) == Viewer.Time(Viewer.Row(view, "Gate"))));
                Viewer.Click(view, "FastForwardBtn");
                // A fast forward in sync applies to both tiles.
                Assert.Equal(new[] { 2, 2 }, new[] { entrance.m_nPbSpeed, gate.m_nPbSpeed });

                Viewer.Click(view, "TimeSyncBtn");
                Assert.False(Viewer.Button(view, "TimeSyncBtn").ButtonToggled);
                Viewer.Click(view, "FastForwardBtn");
                // With sync off, only Gate, the tile opened last, doubles from 2 to 4; Entrance
                // stays at 2.
                Assert.Equal(new[] { 2, 4 }, new[] { entrance.m_nPbSpeed, gate.m_nPbSpeed });
            }
        }

        // The tile plays the recorder's stream: across a gap it goes on at the next recording, after the day's last it stops at its end.
        [Fact]
        public void PlayGoesOnAtTheNextRecordingAndStopsAfterTheLast()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Viewer.PickDay(view, 0, 2);
                TileStatus tile = Viewer.Open(view, "Entrance");
                DateTimePicker goTo = (DateTimePicker)view.Controls.Find("GoToTimePickerCtrl", true).Single();
                goTo.Value = DateTime.Today.AddHours(12).AddMinutes(4).AddSeconds(58);
                Viewer.Click(view, "GotoBtn");
                // A seek to 12:04:58 ends at 12:30:00, where the next recording starts, and play
                // goes on.
                Assert.Equal("12:30:00", Viewer.TimeAfter(view, "12:30:00"));
                Assert.Equal(MEDIA_CONTROL.PLAY, tile.m_nPbCtrl);

                goTo.Value = DateTime.Today.AddHours(17).AddMinutes(59).AddSeconds(58);
                Viewer.Click(view, "GotoBtn");
                // Past 17:59:58, playback stops and the timeline rests at 18:00:00.
                Assert.True(ViewHost.Pump(() => tile.m_nPbCtrl == MEDIA_CONTROL.STOP));
                Assert.Equal("18:00:00", Viewer.TimeAfter(view, "18:00:00"));
            }
        }

        // Fast steps double up to the top speed the tile can do, then go back to 1; slow steps (from a pause) the same with the slow caps.
        [Fact]
        public void FastAndSlowSpeedsStepThroughTheTilesCapabilityAndBackToOne()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Viewer.PickDay(view, 0, 1);
                TileStatus tile = Viewer.Open(view, "Entrance");
                // Fast steps may reach x4 forward and x2 backward; slow steps x2 in both
                // directions.
                tile.m_nPlaySpeedCapV2 = PLAYBACK_SPEED_CAP.FORWARD_x1 | PLAYBACK_SPEED_CAP.FORWARD_x2 | PLAYBACK_SPEED_CAP.FORWARD_x4
                    | PLAYBACK_SPEED_CAP.BACKWARD_x1 | PLAYBACK_SPEED_CAP.BACKWARD_x2;
                tile.m_nPlaySpeedSlowCapV2 = PLAYBACK_SPEED_CAP.FORWARD_x1 | PLAYBACK_SPEED_CAP.FORWARD_x2 | PLAYBACK_SPEED_CAP.BACKWARD_x1 | PLAYBACK_SPEED_CAP.BACKWARD_x2;
                ((DateTimePicker)view.Controls.Find("GoToTimePickerCtrl", true).Single()).Value = DateTime.Today.AddHours(10);
                Viewer.Click(view, "GotoBtn");
                Assert.Equal("10:00:00", Viewer.TimeAfter(view, "10:00:00"));
                Func<string, int> press = strButton => { Viewer.Click(view, strButton); return tile.m_nPbSpeed; };

                // Forward steps go 2, 4, then back to 1 because x8 is not allowed, then 2 again.
                Assert.Equal(new[] { 2, 4, 1, 2 }, new[] { press("FastForwardBtn"), press("FastForwardBtn"), press("FastForwardBtn"), press("FastForwardBtn") });
                // The first backward press gives -1 even though the tile was at +2.
                Assert.Equal(new[] { -1, -2, -1 }, new[] { press("FastBackwardBtn"), press("FastBackwardBtn"), press("FastBackwardBtn") });

                Viewer.Click(view, "PlayBtn");
                // After Play pauses, the same button steps through the slow caps and the tile
                // reports PLAY_SLOW.
                Assert.Equal(new[] { 1, 2, 1 }, new[] { press("FastForwardBtn"), press("FastForwardBtn"), press("FastForwardBtn") });
                Assert.Equal(MEDIA_CONTROL.PLAY_SLOW, tile.m_nPbCtrl);
                Assert.Equal(new[] { -1, -2, -1 }, new[] { press("FastBackwardBtn"), press("FastBackwardBtn"), press("FastBackwardBtn") });

                tile.m_nPlaySpeedCapV2 = PLAYBACK_SPEED_CAP.FORWARD_x1 | PLAYBACK_SPEED_CAP.BACKWARD_x1;
                Viewer.Click(view, "StopBtn");
                Viewer.Click(view, "PlayBtn");
                // With only x1 allowed, both speed buttons stay disabled after Stop and Play.
                Assert.False(Viewer.Button(view, "FastForwardBtn").Enabled || Viewer.Button(view, "FastBackwardBtn").Enabled);
            }
        }

        // Next recording goes to the start of the next recording (the end of the last one at the end); previous recording two starts back.
        [Fact]
        public void NextAndPreviousRecordingJumpBetweenTheRecordingsOfTheDay()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                Viewer.PickDay(view, 0, 1);
                Viewer.Open(view, "Entrance");
                Viewer.Click(view, "PlayBtn");

                // Four Next presses: 08:00:00, 08:20:01, 17:30:00, then 17:30:00 again, since
                // there is no later recording.
                foreach (string strTime in new[] { "08:00:00", "08:20:01", "17:30:00", "17:30:00" })
                {
                    Viewer.Click(view, "EndRecordingBtn");
                    Assert.Equal(strTime, Viewer.TimeAfter(view, strTime));
                }
                // From 17:30:00, Previous lands on 08:00:00 and then 00:00:00, and it stays there
                // at the day's first recording.
                foreach (string strTime in new[] { "08:00:00", "00:00:00", "00:00:00" })
                {
                    Viewer.Click(view, "StartRecordingBtn");
                    Assert.Equal(strTime, Viewer.TimeAfter(view, strTime));
                }
            }
        }
    }
}
