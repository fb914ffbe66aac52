/*
 * Exercises VideoSummaryPanel built in its own host form over a view set to smart search on the
 * Entrance channel. MakePanel prepares the view, then wires the panel with SetParent, SetRequest,
 * InitPanel, an 08:00 to 08:30 range, a media-open answer and UILockAll(false), and returns it
 * ready for clicks. The first test walks one session: choose a folder, draw an area, stop one run,
 * finish another, seek, jump the main screen, export, reopen from history and delete it. The
 * second checks the three warnings shown before a run may start. Each test uses a uniquely named
 * temp folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib.Backup;
using CommonLib.Control;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using Direct2DScreen;
using Xunit;
using static DllSearchViewMan.Tests.SmartSearchSteps;

namespace DllSearchViewMan.Tests
{
    public class VideoSummaryTests
    {
        // Entrance opened in smart mode; behind the licence check (its button stays hidden) the panel is made over the view and joined
        // as its container joins its own.
        private static VideoSummaryPanel MakePanel(Tuple<SearchViewMan, NvrDevice.RecorderDevice> built, Form host)
        {
            SearchViewMan view = built.Item1;
            CommonLib.BaseUnit entrance = built.Item2.m_lstChannel.Find(u => u.Name == "Entrance");
            Mode(view, "smartRadio");
            PickDay(view, 1, 4);
            Open(view, entrance.Uuid);
            // The view is ready once the smart panel is enabled and holds one channel.
            Assert.True(ViewHost.Pump(() => view.m_SmartSearchPanel.Enabled && view.m_ltSmartChannelInfo.Count == 1));
            // The container the panel is joined to is the grandparent of the view's own summary
            // panel.
            AdvSmartSearchPanel adv = (AdvSmartSearchPanel)view.m_VideoSummaryPanel.Parent.Parent;
            Assert.False(ViewHost.Field<Button>(adv, "btnVideoSummary").Visible);
            VideoSummaryPanel panel = new VideoSummaryPanel { Dock = DockStyle.Fill };
            host.Controls.Add(panel);
            // The host is shown with the view as owner.
            host.Show(view);
            panel.SetParent(view, adv);
            panel.SetRequest(view.Request);
            panel.InitPanel();
            // 8.5 hours gives the range's end at 08:30.
            panel.SetSearchTimeRage(DateTime.Today.AddHours(8), DateTime.Today.AddHours(8.5));
            panel.RespondToMediaOpen(new MediaReq { Uuid = entrance.Uuid, ParentUuid = entrance.ParentUuid });
            panel.UILockAll(false);
            return panel;
        }

        [Fact]
        public void SummaryPanelMadeOverTheViewSummarisesTheAreaPlaysJumpsExportsAndKeepsItsHistory()
        {
            var built = ViewHost.Start();
            // The Guid in "N" form keeps the folder name unique between runs.
            string strDir = Path.Combine(Path.GetTempPath(), "VideoSummary_" + Guid.NewGuid().ToString("N"));
            using (SearchViewMan view = built.Item1)
            using (Form host = new Form { Width = 900, Height = 600 })
            {
                VideoSummaryPanel panel = MakePanel(built, host);
                // The folder dialog's choice is written to the panel's path box.
                SmartScreenHands.Choose(d => ViewHost.Field<FolderBrowserDialog>(panel, "dlg").SelectedPath = strDir, () => Click(panel, "btn_SummaryPath"));
                Assert.Equal(strDir, ViewHost.Field<Control>(panel, "txt_SummaryPath").Text);
                // The polygon area tool is selected before the area is drawn on the smart screen.
                Click(panel, "btnAreaPolygon");
                SmartScreenHands.Draw(view.m_SmartXScreen, 0.5f, 0.5f, 0.9f, 0.5f, 0.9f, 0.9f, 0.5f, 0.9f);

                // The panel's private phase field, read as its name.
                Func<string> phase = () => ViewHost.Field<object>(panel, "m_currentPhase").ToString();
                Button create = ViewHost.Field<Button>(panel, "btnVideoSummary");
                DataListViewEx history = ViewHost.Field<DataListViewEx>(panel, "ListVideoSummary");
                CustomTrackBar bar = ViewHost.Field<CustomTrackBar>(panel, "vsTimeLine");
                // The first run is stopped from its progress box.
                Click(SmartScreenHands.Opened<ProgressPopUp>(() => Click(panel, "btnVideoSummary")), "btnStop");
                System.Diagnostics.Stopwatch late = System.Diagnostics.Stopwatch.StartNew();
                // Waits a fixed second, since the condition only turns true after it, so late
                // results from the stopped run would have shown up by the next check.
                ViewHost.Pump(() => late.ElapsedMilliseconds > 1000);
                // The stopped run leaves no session: phase NONE, the button enabled with its first
                // text and an empty history.
                Assert.True(phase() == "NONE" && create.Enabled && create.Text == view.m_Strings.strVIDEO_SUMMARY && history.RowCount == 0);

                ProgressPopUp progress = SmartScreenHands.Opened<ProgressPopUp>(() => Click(panel, "btnVideoSummary"));
                Assert.StartsWith(view.m_Strings.strVIDEO_SUMMARY_PROGRESS, progress.sMessage);
                // A finished run adds one history row, advances the bar and closes the progress
                // box.
                Assert.True(ViewHost.Pump(() => history.RowCount == 1 && bar.Value > 0 && !progress.Visible));
                // The summary lasts 5000 on the bar and the button turns into the post filter.
                Assert.True(bar.Duration == 5000 && create.Text == view.m_Strings.strPOST_FILTER);

                Click(panel, "StopBtn");
                Assert.True(bar.Speed == 0 && ViewHost.Field<Button>(panel, "PlayBtn").Enabled);
                D2dSwapRender render = ViewHost.Field<D2dSwapRender>(panel, "d2dSwapRender");
                Func<string, int> field = name => ViewHost.Field<int>(bar, name);
                // A press at 32% of the track: 0.32 × 5000 = 1600, accepted within 100, where the
                // stamped time is 08:12:40.
                Mouse(bar, "OnMouseDown", field("_ClickAreaStartX") + field("_TrackBarWidth") * 32 / 100, bar.Height / 2);
                Mouse(bar, "OnMouseUp", field("_ClickAreaStartX") + field("_TrackBarWidth") * 32 / 100, bar.Height / 2);
                Assert.True(ViewHost.Pump(() => Math.Abs(bar.Value - 1600) < 100 && ViewHost.Field<string>(render, "m_strMeta").Contains(">08:12:40<")));
                Assert.True(ViewHost.Field<bool>(render, "m_bShowMeta"));
                ViewHost.Field<CheckBox>(panel, "chkTimeStamp").Checked = false;
                // Unchecking the time stamp hides the meta text on the render.
                Assert.True(ViewHost.Pump(() => !ViewHost.Field<bool>(render, "m_bShowMeta")));

                DateTime shown = DateTime.MinValue;
                view.m_SmartXScreen.OnNotifyPlaybackTime += (s, e) => shown = e.m_tRecTime.ToDateTime();
                // A click on the summary picture sends the main smart screen to the recorded time
                // shown there, 08:12:40.
                Mouse(render, "OnMouseClick", render.Width * 65 / 100, render.Height * 70 / 100);
                Assert.True(ViewHost.Pump(() => shown.TimeOfDay == new TimeSpan(8, 12, 40)));

                string strSec = Path.Combine(strDir, "Exported.sec");
                SmartScreenHands.SaveAs(strSec, () => Click(panel, "btnExport"));
                // Export is done once the phase is back to STARTED, the view is enabled and the
                // file exists.
                Assert.True(ViewHost.Pump(() => phase() == "STARTED" && view.Enabled && File.Exists(strSec)));
                // The exported file holds 26 frames.
                Assert.Equal(26, new SecReader(strSec).ReadFrames("").Count);

                view.m_SmartXScreen.ResetFigureList_SelectedTile();   // as a sub-mode switch clears them: the reopened session brings its area back
                // A double click on the history row reopens its session, playing at speed 1 with
                // the same 5000 length.
                history.CurrentCell = history.Rows[0].Cells[0];
                Mouse(history, "OnDoubleClick", 5, 5);
                Assert.True(ViewHost.Pump(() => phase() == "STARTED" && bar.Duration == 5000 && bar.Speed == 1));
                // A press beside the bar, moved and let go, leaves the bar following the play.
                Mouse(bar, "OnMouseDown", 1, bar.Height / 2);
                Mouse(bar, "OnMouseMove", 30, bar.Height / 2);
                Mouse(bar, "OnMouseUp", 30, bar.Height / 2);
                long lValue = bar.Value;
                // The bar keeps moving after the release.
                Assert.True(ViewHost.Pump(() => bar.Value > lValue));
                // The reopened session restores exactly one area figure, a ROI.
                Assert.Equal(XTile.Figure.FIGURE_TYPE.ROI, view.m_SmartXScreen.GetSelecteTileFigure().Single().m_nFigureType);
                // The session name is the folder that deleting the row must remove.
                string strSession = ((VSM.SessionInfo)history.Rows[0].Tag).SessionName;
                // A click on column 3 of row 0, raised through DataGridView's own handler, asks to
                // delete; OK in the two-button box confirms.
                SmartScreenHands.Reply<TwoBtnForm>(f => f.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick(),
                    () => typeof(DataGridView).GetMethod("OnCellMouseClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(history, new object[] { new DataGridViewCellMouseEventArgs(3, 0, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)) }));
                // The row and its session folder are gone, while the chosen folder stays.
                Assert.True(history.RowCount == 0 && Directory.Exists(strDir) && !Directory.Exists(strSession));
            }
            // Removes every temp entry whose name begins with the folder's name, folders with
            // their contents.
            foreach (string strPath in Directory.GetFileSystemEntries(Path.GetTempPath(), Path.GetFileName(strDir) + "*"))
                if (Directory.Exists(strPath)) Directory.Delete(strPath, true); else File.Delete(strPath);
        }

        [Fact]
        public void VideoSummary_AsksForAFolderAForwardRangeAndRecordedVideoBeforeItStarts()
        {
            var built = ViewHost.Start();
            string strDir = Path.Combine(Path.GetTempPath(), "VideoSummary_" + Guid.NewGuid().ToString("N"));
            using (SearchViewMan view = built.Item1)
            using (Form host = new Form { Width = 900, Height = 600 })
            {
                VideoSummaryPanel panel = MakePanel(built, host);
                // Presses create and returns the text of the warning box, closing it; null if no
                // box opened.
                Func<string> warning = () =>
                {
                    string strMessage = null;
                    SmartScreenHands.Reply<OneBtnForm>(f => { strMessage = f.MessageText; f.Close(); }, () => Click(panel, "btnVideoSummary"));
                    return strMessage;
                };
                // Without a folder chosen, the path warning comes first.
                Assert.Equal(view.m_Strings.strNO_FILE_PATH, warning());
                SmartScreenHands.Choose(d => ViewHost.Field<FolderBrowserDialog>(panel, "dlg").SelectedPath = strDir, () => Click(panel, "btn_SummaryPath"));
                // Start 09:00 after end 08:00 is refused as an invalid range.
                SetTimes(panel, "StartTimePicker", new TimeSpan(9, 0, 0), "EndTimePicker", new TimeSpan(8, 0, 0));
                Assert.Equal(view.m_Strings.strINVALID_TIME_RANGE, warning());
                // A forward range from 18:00 to 19:00 with no recorded video is refused too.
                SetTimes(panel, "StartTimePicker", new TimeSpan(18, 0, 0), "EndTimePicker", new TimeSpan(19, 0, 0));
                Assert.Equal(view.m_Strings.strNO_VIDEO_AT_TIME, warning());
                // None of the refusals starts a run.
                Assert.Equal("NONE", ViewHost.Field<object>(panel, "m_currentPhase").ToString());
            }
            Directory.Delete(strDir, true);
        }
    }
}
