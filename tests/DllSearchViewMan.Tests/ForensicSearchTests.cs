/*
 * UI tests drive the smart search screen as a user would. SmartScreenHands turns fractions of the
 * selected tile into mouse events, and answers popups and Mono's file dialogs by polling
 * Application.OpenForms for a visible form that was not open before the step ran.
 * ForensicSearchTests opens Entrance in smart mode on this month's 1st, draws areas and lines, and
 * runs searches through the progress popup. It then checks the listed events, the jump to an
 * event, the CSV export, Stop, the refusal of a backward range, and paging; the step helpers come
 * from SmartSearchSteps through using static.
 */
using System;
using System.Drawing;
using System.IO;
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
    // The user's hands on the smart screen and on the file dialogs (Mono's own forms).
    internal static class SmartScreenHands
    {
        // A drag (or, with more points, clicks and a double-click) over the selected tile, in fractions of the tile.
        public static void Draw(XScreen screen, params float[] xy)
        {
            // The tile's drawn area, in screen client pixels, is what the fractions scale against.
            Rectangle rc = ViewHost.Field<Rectangle>(screen.GetTileFromCamUID(screen.GetSelectedTileStatus().m_CamUuid), "m_rcArea");
            // For example, an area at (100,50) sized 400x300 turns the pair (0.5, 0.5) into (300,
            // 200).
            Func<int, Point> at = i => new Point(rc.X + (int)(xy[i] * rc.Width), rc.Y + (int)(xy[i + 1] * rc.Height));
            // Four values are a drag: press at the first point, move to the second, release there.
            // Any other count presses at every point and ends with a double-click on the last
            // point.
            for (int i = 0; i < xy.Length; i += 2)
                Mouse(screen, xy.Length == 4 && i == 2 ? "OnMouseMove" : "OnMouseDown", at(i).X, at(i).Y);
            Mouse(screen, xy.Length == 4 ? "OnMouseUp" : "OnMouseDoubleClick", at(xy.Length - 2).X, at(xy.Length - 2).Y);
        }

        // The popup of the type that the step opened (forms other steps left open are not it).
        public static T Opened<T>(Action step) where T : Form
        {
            // Forms already open before the step are excluded, so a popup an earlier step left
            // open is not returned.
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            step();
            // Last throws unless the step opened a visible T and returned, so this fits only
            // popups that do not block the step.
            return Application.OpenForms.OfType<T>().Last(f => f.Visible && !before.Contains(f));
        }

        // Answers the modal popup of the type that the step opens, as the user would.
        public static void Reply<T>(Action<T> answer, Action step) where T : Form
        {
            Form[] before = Application.OpenForms.Cast<Form>().ToArray();
            // The ticks run on the UI thread while the step's modal loop pumps messages, which
            // lets the timer find and answer the popup the step is waiting on.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T popup = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && !before.Contains(f));
                if (popup == null)
                    return;
                // The timer stops before answering, so the answer runs once even if the popup
                // stays open for a tick.
                timer.Stop();
                answer(popup);
            };
            timer.Start();
            step();
            // If no popup ever appears, the answer is never called and the timer is dropped once
            // the step returns.
            timer.Dispose();
        }

        // Answers the file or folder dialog (Mono's own form) that the step opens: the choice, then Save or OK.
        public static void Choose(Action<Form> choose, Action step)
        {
            // Any new visible form matches here, so the first form the step opens is taken as the
            // dialog.
            Reply<Form>(dialog =>
            {
                choose(dialog);
                dialog.Controls.OfType<Button>().First(b => b.Text == "Save" || b.Text == "OK").PerformClick();
            }, step);
        }

        public static void SaveAs(string strPath, Action step)
        {
            // The file name box is the only plain ComboBox whose text is not a type filter, CSV or
            // SEC; Single throws if none or several match.
            Choose(d => d.Controls.OfType<ComboBox>().Single(c => c.GetType() == typeof(ComboBox) && c.Text != "CSV" && c.Text != "SEC").Text = strPath, step);
        }
    }

    public class ForensicSearchTests
    {
        // Smart mode (forensic search first), the 1st of this month, Entrance opened.
        private static SmartSearchPanel OpenEntrance(Tuple<SearchViewMan, NvrDevice.RecorderDevice> built)
        {
            SearchViewMan view = built.Item1;
            Mode(view, "smartRadio");
            PickDay(view, 1, 4);
            Open(view, built.Item2.m_lstChannel.Find(u => u.Name == "Entrance").Uuid);
            // The wait ends only once the panel is enabled and exactly one channel is in smart
            // search.
            Assert.True(ViewHost.Pump(() => view.m_SmartSearchPanel.Enabled && view.m_ltSmartChannelInfo.Count == 1));
            return view.m_SmartSearchPanel;
        }

        private static string[] Rows(SmartSearchPanel panel)
        {
            return ViewHost.Field<DataListViewEx>(panel, "ListSmartSearch").Rows.Cast<DataGridViewRow>()
                .Select(r => ((SYSTEM_TIME)r.Cells[1].Value).ToDateTime().ToString("HH:mm:ss ") + r.Cells[2].Value).ToArray();
        }

        private static string[] Search(SearchViewMan view, SmartSearchPanel panel)
        {
            ProgressPopUp progress = SmartScreenHands.Opened<ProgressPopUp>(() => Click(panel, "btnSearch"));
            // The search is done when the view is enabled again and the progress popup is hidden.
            Assert.True(ViewHost.Pump(() => view.Enabled && !progress.Visible));
            return Rows(panel);
        }

        private static string Day(int nDay)
        {
            // For example, on the 17th, Day(1) subtracts 16 days and gives the 1st.
            return DateTime.Today.AddDays(nDay - DateTime.Today.Day).ToString("yyyy-MM-dd");
        }

        [Fact]
        public void AreasAndLinesDrawnOnTheSmartScreenFindTheEventsInRangeThatJumpExportAndStop()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                SmartSearchPanel panel = OpenEntrance(built);
                Assert.False(ViewHost.Field<Control>(panel, "lblTime").Bounds.IntersectsWith(ViewHost.Field<Control>(panel, "StartTimePicker").Bounds));
                Click(panel, "btnAreaROE");
                // A drag from the tile's centre to 0.9, 0.9 draws an area; only the 08:12:40 entry
                // falls in it.
                SmartScreenHands.Draw(view.m_SmartXScreen, 0.5f, 0.5f, 0.9f, 0.9f);
                Assert.Equal(new[] { "08:12:40 Entering" }, Search(view, panel));
                Click(panel, "btnAreaLine");
                SmartScreenHands.Draw(view.m_SmartXScreen, 0.15f, 0.4f, 0.35f, 0.4f);
                // The line adds the passing at 08:03:20, and the results come back in time order.
                Assert.Equal(new[] { "08:03:20 Passing", "08:12:40 Entering" }, Search(view, panel));

                DateTime shown = DateTime.MinValue;
                // Double-clicking row 1 should move playback to that event, and this handler
                // records the time reached.
                view.m_SmartXScreen.OnNotifyPlaybackTime += (s, e) => shown = e.m_tRecTime.ToDateTime();
                DataListViewEx list = ViewHost.Field<DataListViewEx>(panel, "ListSmartSearch");
                list.CurrentCell = list.Rows[1].Cells[1];
                Mouse(list, "OnDoubleClick", 5, 5);
                Assert.True(ViewHost.Pump(() => shown.TimeOfDay == new TimeSpan(8, 12, 40)));

                string strCsv = Path.Combine(Path.GetTempPath(), "ForensicExport.csv");
                // The old file is deleted so that File.Exists proves this export wrote the file.
                File.Delete(strCsv);
                SmartScreenHands.SaveAs(strCsv, () => Click(panel, "btnExport"));
                Assert.True(ViewHost.Pump(() => File.Exists(strCsv) && view.Enabled));
                Assert.Equal(new[] { "Time\tDescription", Day(1) + " 08:03:20\tPassing", Day(1) + " 08:12:40\tEntering" }, File.ReadAllLines(strCsv));

                ProgressPopUp progress = SmartScreenHands.Opened<ProgressPopUp>(() => Click(panel, "btnSearch"));
                Click(progress, "btnStop");
                Assert.True(ViewHost.Pump(() => view.Enabled && !progress.Visible));
                System.Diagnostics.Stopwatch late = System.Diagnostics.Stopwatch.StartNew();
                // The test waits a further second so that results from a search that kept running
                // would have time to show.
                ViewHost.Pump(() => late.ElapsedMilliseconds > 1000);
                Assert.Empty(Rows(panel));
            }
        }

        [Fact]
        public void ForensicSearch_RefusesABackwardRangeAndPagesWithinItsPages()
        {
            var built = ViewHost.Start();
            using (SearchViewMan view = built.Item1)
            {
                SmartSearchPanel panel = OpenEntrance(built);
                SetTimes(panel, "StartTimePicker", new TimeSpan(9, 0, 0), "EndTimePicker", new TimeSpan(8, 0, 0));
                string strMessage = null;
                // The backward range brings up a one-button message; its text is kept and the form
                // is closed.
                SmartScreenHands.Reply<OneBtnForm>(f => { strMessage = f.MessageText; f.Close(); }, () => Click(panel, "btnSearch"));
                Assert.Equal(view.m_Strings.strINVALID_TIME_RANGE, strMessage);

                SetTimes(panel, "StartTimePicker", new TimeSpan(8, 0, 0), "EndTimePicker", new TimeSpan(9, 0, 0));
                CustomPaging paging = ViewHost.Field<CustomPaging>(panel, "fsResultPaging");
                // One row per page puts the two events on two pages.
                paging.RowNumPerPage = 1;
                Assert.Equal(new[] { "08:03:20 Passing" }, Search(view, panel));
                Click(paging, "btnNextPage");
                Assert.Equal(new[] { "08:12:40 Entering" }, Rows(panel));
                Click(paging, "btnNextPage");
                // Neither Next on the last page nor asking for page 3 of 2 leaves the second page.
                panel.ShowSearchResult(3);
                Assert.Equal(new[] { "08:12:40 Entering" }, Rows(panel));
                Click(paging, "btnPreviewPage");
                Assert.Equal(new[] { "08:03:20 Passing" }, Rows(panel));
            }
        }
    }
}
