/*
 * Runs the Smart mode's heatmap search against the test recorder and checks what the user sees.
 * OpenEntrance brings the panel up with Entrance's 16 x 12 motion grid. Grid reads that grid back,
 * Rows reads the result list as text, and Warning catches the one-button popup a refused search
 * raises. The first test covers area selection, results, heat colours, jumping by double-click,
 * cancelling and clearing. The second covers refused time ranges and paging through the list.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using XScreenCtrl;
using Xunit;
using static DllSearchViewMan.Tests.SmartSearchSteps;

namespace DllSearchViewMan.Tests
{
    public class HeatmapSearchTests
    {
        // Smart mode, Heatmap Search, the 1st of this month, Entrance opened (its grid comes).
        private static HeatmapPanel OpenEntrance(Tuple<SearchViewMan, NvrDevice.RecorderDevice> built)
        {
            SearchViewMan view = built.Item1;
            Mode(view, "smartRadio");
            Click(view.m_HeatmapPanel.Parent.Parent, "btnHeatmapSearch");
            PickDay(view, 1, 4);
            Open(view, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid);
            // Waits until the panel takes input and the selected tile's grid has 192 cells; every
            // later step needs both.
            Assert.True(ViewHost.Pump(() => view.m_HeatmapPanel.Enabled && Grid(view.m_SmartXScreen).Length == 16 * 12));
            return view.m_HeatmapPanel;
        }

        // The selected tile's grid cells, row after row.
        private static byte[] Grid(XScreen screen)
        {
            // The 64 x 64 buffer is only room for the call to fill; nCols and nRows say how much
            // of it holds the tile's grid.
            int nCols = 0, nRows = 0;
            byte[,] grid = new byte[64, 64];
            screen.GetMotionGrid_SelectedTile(ref nCols, ref nRows, ref grid);
            // Flattens row by row, so index i reads grid[i / nCols, i % nCols]; with 16 columns, i
            // = 17 gives grid[1, 1].
            return Enumerable.Range(0, nRows * nCols).Select(i => grid[i / nCols, i % nCols]).ToArray();
        }

        private static string[] Rows(HeatmapPanel panel)
        {
            // Each row's cell values are joined by spaces, with SYSTEM_TIME cells shown as
            // HH:mm:ss, giving text such as "2 08:10:00 08:10:00".
            return ViewHost.Field<DataListViewEx>(panel, "ListHeatmapSearch").Rows.Cast<DataGridViewRow>()
                .Select(r => string.Join(" ", r.Cells.Cast<DataGridViewCell>().Select(c => c.Value is SYSTEM_TIME ? ((SYSTEM_TIME)c.Value).ToDateTime().ToString("HH:mm:ss") : c.Value))).ToArray();
        }

        private static string Warning(HeatmapPanel panel)
        {
            string strMessage = null;
            // Reply answers the OneBtnForm that the click opens: it takes the message and closes
            // the form, so the click returns. strMessage stays null if no popup comes.
            SmartScreenHands.Reply<OneBtnForm>(f => { strMessage = f.MessageText; f.Close(); }, () => Click(panel, "btnViewHeatmap"));
            return strMessage;
        }

        [Fact]
        public void HeatmapOfTheOpenedCameraListsItsHeatTimesInColourJumpsAndCancels()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                HeatmapPanel panel = OpenEntrance(built);
                // On opening, the area overlay is shown but no cell is selected.
                Assert.True(ViewHost.Field<CheckBox>(panel, "ShowAreaChkbox").Checked && Grid(view.m_SmartXScreen).All(b => b == 0));
                Click(panel, "AllAreaCheckBtn");
                Assert.True(Grid(view.m_SmartXScreen).All(b => b == 1));

                Click(panel, "btnViewHeatmap");
                // Waits for all three results and for the view to take input again before the rows
                // are compared.
                Assert.True(ViewHost.Pump(() => Rows(panel).Length == 3 && view.Enabled));
                // With the default settings the list shows the highest-numbered result first.
                Assert.Equal(new[] { "3 09:00:00 09:00:00", "2 08:10:00 08:10:00", "1 08:02:00 08:02:00" }, Rows(panel));
                Color[,] heat = ViewHost.Field<Color[,]>(view.m_SmartXScreen.GetTileFromCamUID(view.m_SmartXScreen.GetSelectedTileStatus().m_CamUuid), "m_Heatmap");
                // Heat is drawn only where motion was found, so [0, 0] stays fully transparent.
                Assert.True(heat[6, 8].A > 0 && heat[4, 3].A > 0 && heat[6, 9].A > 0 && heat[0, 0].A == 0);
                // The two spots must have different colours, not just any visible colour.
                Assert.NotEqual(heat[6, 8], heat[4, 3]);

                DateTime shown = DateTime.MinValue;
                view.m_SmartXScreen.OnNotifyPlaybackTime += (s, e) => shown = e.m_tRecTime.ToDateTime();
                DataListViewEx list = ViewHost.Field<DataListViewEx>(panel, "ListHeatmapSearch");
                // Row 1 is the 08:10:00 result; double-clicking it must move playback to that
                // time.
                list.CurrentCell = list.Rows[1].Cells[0];
                Mouse(list, "OnDoubleClick", 5, 5);
                Assert.True(ViewHost.Pump(() => shown.TimeOfDay == new TimeSpan(8, 10, 0)));

                ProgressPopUp progress = SmartScreenHands.Opened<ProgressPopUp>(() => Click(panel, "btnViewHeatmap"));
                Click(progress, "btnStop");
                Assert.True(ViewHost.Pump(() => view.Enabled && !progress.Visible));
                // The one-second wait shows that no results from the stopped search land in the
                // list afterwards.
                System.Diagnostics.Stopwatch late = System.Diagnostics.Stopwatch.StartNew();
                ViewHost.Pump(() => late.ElapsedMilliseconds > 1000);
                Assert.Empty(Rows(panel));
                Click(panel, "AllAreaClearBtn");
                Assert.True(Grid(view.m_SmartXScreen).All(b => b == 0));
            }
        }

        [Fact]
        public void HeatmapSearch_RefusesBackwardOrUnrecordedRangesAndPagesOnePageAtATime()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                HeatmapPanel panel = OpenEntrance(built);
                // A start later than the end is refused.
                SetTimes(panel, "StartTimePicker", new TimeSpan(9, 0, 0), "EndTimePicker", new TimeSpan(8, 0, 0));
                Assert.Equal(view.m_Strings.strINVALID_TIME_RANGE, Warning(panel));
                // 18:00 to 19:00 is in the right order but still gets the same warning, and the
                // list stays empty.
                SetTimes(panel, "StartTimePicker", new TimeSpan(18, 0, 0), "EndTimePicker", new TimeSpan(19, 0, 0));
                Assert.Equal(view.m_Strings.strINVALID_TIME_RANGE, Warning(panel));
                Assert.Empty(Rows(panel));

                SetTimes(panel, "StartTimePicker", new TimeSpan(8, 0, 0), "EndTimePicker", new TimeSpan(9, 30, 0));
                Click(panel, "AllAreaCheckBtn");
                CustomPaging paging = ViewHost.Field<CustomPaging>(panel, "heatmapListPaging");
                // With one row per page, the three results make three pages. The first page shows
                // result 1, so paging runs in ascending order.
                paging.RowNumPerPage = 1;
                Click(panel, "btnViewHeatmap");
                Assert.True(ViewHost.Pump(() => paging.TotalPage == 3 && Rows(panel).Length == 1));
                Assert.Equal("1 08:02:00 08:02:00", Rows(panel).Single());
                Click(paging, "btnNextPage");
                Assert.Equal("2 08:10:00 08:10:00", Rows(panel).Single());
                Click(paging, "btnNextPage");
                // A second Next on the last page leaves it there.
                Click(paging, "btnNextPage");
                Assert.Equal("3 09:00:00 09:00:00", Rows(panel).Single());
                Click(paging, "btnPreviewPage");
                Assert.Equal("2 08:10:00 08:10:00", Rows(panel).Single());
            }
        }
    }
}
