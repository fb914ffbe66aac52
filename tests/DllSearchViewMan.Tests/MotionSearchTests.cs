/*
 * Tests the smart-search motion sub-mode on a recorded day. OpenEntrance picks the day, switches
 * to smart mode, opens the Entrance camera and waits for the 16 x 12 motion grid. Search sets the
 * two time pickers, starts a search, waits until it stops and the progress popup has closed, and
 * returns the thumbnail times shown. SelectedCells counts the painted cells of the selected tile's
 * motion grid. The tests cover motion results and playback from a thumbnail, time-range warnings,
 * a single painted cell, paging through twelve-thumbnail pages, cancelling, and a range that falls
 * in a gap between recordings.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using Xunit;

namespace DllSearchViewMan.Tests
{
    public class MotionSearchTests
    {
        // Smart mode's motion sub-mode on a day (1 unless named) with the Entrance camera opened; its motion grid shown.
        private static MotionSearchPanel OpenEntrance(Tuple<SearchViewMan, NvrDevice.RecorderDevice> built, int nDay = 1, int nTimelines = 4)
        {
            SearchViewMan view = built.Item1;
            MotionSearchPanel panel = view.m_MotionSearchPanel;
            SmartSearchSteps.PickDay(view, nDay, nTimelines);
            SmartSearchSteps.Mode(view, "smartRadio");
            SmartSearchSteps.Click(ViewHost.Field<Control>(view, "m_AdvSmartSearchPanel"), "btnThumbnailSearch");
            SmartSearchSteps.Open(view, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid);
            // The panel is ready only when it is enabled, its grid has 12 rows and the motion area
            // is shown.
            Assert.True(ViewHost.Pump(() => panel.Enabled && ViewHost.Field<int>(panel, "m_nGridRow") == 12 && ViewHost.Field<CheckBox>(panel, "ShowMotionAreaChkbox").Checked));
            return panel;
        }

        private static string[] Thumbnails(MotionSearchPanel panel)
        {
            // Empty labels are dropped, so a partly filled page returns fewer than twelve times.
            return Enumerable.Range(1, 12).Select(i => ViewHost.Field<Label>(panel, "ThumbnailTimeLabel" + i).Text).Where(s => s != "").ToArray();
        }

        private static string[] Search(MotionSearchPanel panel, TimeSpan start, TimeSpan end)
        {
            SmartSearchSteps.SetTimes(panel, "StartTimePicker", start, "EndTimePicker", end);
            SmartSearchSteps.Click(panel, "SearchBtn");
            // Waits for both the searching flag to clear and every ProgressPopUp to close, so the
            // labels read next are final.
            Assert.True(ViewHost.Pump(() => !panel.m_bMotionSearching && !Application.OpenForms.OfType<ProgressPopUp>().Any()));
            return Thumbnails(panel);
        }

        private static int SelectedCells(XScreenCtrl.XScreen screen)
        {
            int nCols = 0, nRows = 0;
            // A 64 x 64 buffer is filled through the ref argument; only nonzero cells are counted,
            // and the reported column and row counts are not used.
            byte[,] grid = new byte[64, 64];
            screen.GetMotionGrid_SelectedTile(ref nCols, ref nRows, ref grid);
            return grid.Cast<byte>().Count(b => b != 0);
        }

        [Fact]
        public void MotionSearchListsTheRecordersMotionInTheGridAndAThumbnailPlaysFromItsTime()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                MotionSearchPanel panel = OpenEntrance(built);
                Assert.True(ViewHost.Field<CheckBox>(panel, "MotionSearchChkbox").Checked);
                Assert.False(ViewHost.Field<Control>(panel, "TimeLabel").Bounds.IntersectsWith(ViewHost.Field<Control>(panel, "StartTimePicker").Bounds));
                SmartSearchSteps.Click(panel, "AllAreaCheckBtn");
                // Selecting every area fills all 16 * 12 = 192 cells.
                Assert.Equal(16 * 12, SelectedCells(view.m_SmartXScreen));

                // Between 08:00 and 09:00 Entrance's motion gives three thumbnails.
                Assert.Equal(new[] { "08:01:10", "08:07:45", "08:15:02" }, Search(panel, new TimeSpan(8, 0, 0), new TimeSpan(9, 0, 0)));

                DateTime played = DateTime.MinValue;
                view.m_SmartXScreen.OnNotifyPlaybackTime += (s, e) => played = e.m_tRecTime.ToDateTime();
                SmartSearchSteps.Mouse(ViewHost.Field<Control>(ViewHost.Field<Control>(panel, "thumbTileBox2"), "Thumbnail"), "OnMouseClick", 5, 5);
                // The second thumbnail is 08:07:45, and playback must move past it while staying
                // before 08:08:00 and in PLAY state.
                Assert.True(ViewHost.Pump(() => played.TimeOfDay > new TimeSpan(8, 7, 46)));
                Assert.True(played.TimeOfDay < new TimeSpan(8, 8, 0) && view.m_SmartXScreen.GetSelectedTileStatus().m_nPbCtrl == MEDIA_CONTROL.PLAY);
            }
        }

        [Fact]
        public void RangeChecksGridSelectionPagingAndCancel()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                MotionSearchPanel panel = OpenEntrance(built);
                string strWarning = null;
                // Reply answers the warning popup raised while Search runs, keeping its text and
                // closing it with OK.
                Action<TimeSpan, TimeSpan> refused = (start, end) => SmartScreenHands.Reply<OneBtnForm>(popup =>
                {
                    strWarning = popup.MessageText;
                    popup.DialogResult = DialogResult.OK;
                }, () => Search(panel, start, end));
                // 08:00 to 09:00:01 is one second over an hour, which is refused; an end before
                // the start is refused as an invalid range.
                refused(new TimeSpan(8, 0, 0), new TimeSpan(9, 0, 1));
                Assert.Equal(view.m_Strings.strSMART_OVER_ONE_HOUR, strWarning);
                refused(new TimeSpan(9, 0, 0), new TimeSpan(8, 30, 0));
                Assert.Equal(view.m_Strings.strINVALID_TIME_RANGE, strWarning);

                // Only the grid cell the user paints counts: column 8, row 6 of the 16 x 12 grid.
                SmartSearchSteps.Click(panel, "AllAreaClearBtn");
                Assert.Equal(0, SelectedCells(view.m_SmartXScreen));
                System.Drawing.Size tile = view.m_SmartXScreen.ClientSize;
                // Column 8 of 16 spans 16/32 to 18/32 of the width and row 6 of 12 spans 12/24 to
                // 14/24 of the height, so 17/32 and 13/24 hit the centre of that cell.
                SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseDown", tile.Width * 17 / 32, tile.Height * 13 / 24);
                SmartSearchSteps.Mouse(view.m_SmartXScreen, "OnMouseUp", tile.Width * 17 / 32, tile.Height * 13 / 24);
                Assert.Equal(1, SelectedCells(view.m_SmartXScreen));
                // Only the 08:07:45 motion falls in that cell.
                Assert.Equal(new[] { "08:07:45" }, Search(panel, new TimeSpan(8, 0, 0), new TimeSpan(9, 0, 0)));

                // Thumbnails every minute: twelve a page.
                ViewHost.Field<CheckBox>(panel, "MotionSearchChkbox").Checked = false;
                Func<string, bool> enabled = strButton => ViewHost.Field<Control>(panel, strButton).Enabled;
                string[] firstPage = Enumerable.Range(0, 12).Select(m => string.Format("08:{0:00}:00", m)).ToArray();
                // With motion search off there is one thumbnail per minute; 08:00 to 08:13 gives
                // fourteen, so the first page holds twelve and only the right button is enabled.
                Assert.Equal(firstPage, Search(panel, new TimeSpan(8, 0, 0), new TimeSpan(8, 13, 0)));
                Assert.True(enabled("RightMoveBtn") && !enabled("LeftMoveBtn"));
                SmartSearchSteps.Click(panel, "RightMoveBtn");
                Assert.True(ViewHost.Pump(() => !panel.m_bMotionSearching && enabled("LeftMoveBtn")));
                // The second page holds the last two minutes, and no further page exists.
                Assert.Equal(new[] { "08:12:00", "08:13:00" }, Thumbnails(panel));
                Assert.False(enabled("RightMoveBtn"));
                SmartSearchSteps.Click(panel, "LeftMoveBtn");
                Assert.True(ViewHost.Pump(() => !panel.m_bMotionSearching && enabled("RightMoveBtn")));
                Assert.Equal(firstPage, Thumbnails(panel));

                // Cancel on the progress popup stops a search of fifty thumbnails after the first ones.
                SmartSearchSteps.SetTimes(panel, "StartTimePicker", new TimeSpan(9, 0, 0), "EndTimePicker", new TimeSpan(9, 50, 0));
                SmartSearchSteps.Click(panel, "SearchBtn");
                // The search is stopped once two thumbnails are showing.
                Assert.True(ViewHost.Pump(() => Thumbnails(panel).Length == 2));
                SmartSearchSteps.Click(Application.OpenForms.OfType<ProgressPopUp>().Single(), "btnStop");
                Assert.True(ViewHost.Pump(() => !panel.m_bMotionSearching && !Application.OpenForms.OfType<ProgressPopUp>().Any() && enabled("SearchBtn")));
                // One more thumbnail may arrive before the stop takes effect, so two or three are
                // accepted.
                Assert.InRange(Thumbnails(panel).Length, 2, 3);
            }
        }

        [Fact]
        public void ThumbnailSearchInAGapBetweenRecordingsEndsWithNoThumbnailAndNoProgressLeftOpen()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                // Day 2 records 09:00-12:05 and 12:30-18:00: every minute of 12:10-12:20 is nearest a recording outside the range.
                MotionSearchPanel panel = OpenEntrance(built, 2, 3);
                ViewHost.Field<CheckBox>(panel, "MotionSearchChkbox").Checked = false;
                // No thumbnail is found, and the search button is enabled again.
                Assert.Empty(Search(panel, new TimeSpan(12, 10, 0), new TimeSpan(12, 20, 0)));
                Assert.True(ViewHost.Field<Control>(panel, "SearchBtn").Enabled);
            }
        }
    }
}
