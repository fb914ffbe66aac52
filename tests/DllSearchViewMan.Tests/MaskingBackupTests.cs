/*
 * Drives the masking backup panel: a mask is drawn on Entrance's tile, and an hour or more of its
 * recording is written into a .sec file in a fresh folder. OpenEntrance starts the view in masking
 * mode, opens Entrance from its timeline row and sets the panel's folder. Progress finds the
 * visible progress popup and returns null once it has closed. The tests check a finished file and
 * its mask, a stop partway through, and how progress is counted through the hour that repeats when
 * daylight saving time ends.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Backup;
using CommonLib.Channels;
using CommonLib.Control;
using DllSearchViewMan.Popup;
using Xunit;
using static DllSearchViewMan.Tests.FileBackupTests;

namespace DllSearchViewMan.Tests
{
    // Masking mode on the example's first day of the month; Entrance's recording is opened in the tile.
    public class MaskingBackupTests
    {
        // Masking mode with Entrance opened (double-click on its timeline row), the panel's folder chosen.
        private static Tuple<SearchViewMan, Client, MaskingBackupPanel> OpenEntrance(string strFolder)
        {
            // StartOnFirstDay gives the view and the fake client whose requests the tests inspect
            // later.
            Tuple<SearchViewMan, Client> started = StartOnFirstDay("maskingRadio");
            SearchViewMan view = started.Item1;
            MaskingBackupPanel panel = ViewHost.Field<MaskingBackupPanel>(view, "m_MaskingBackupPanel");
            // The panel is visible but disabled until a channel is opened.
            Assert.True(panel.Visible && !panel.Enabled);
            Label row = ViewHost.All(view.m_ltTimeSearch).OfType<Label>().First(l => l.Text == "Entrance(nvr-lobby)");
            // The label text joins the channel name with the recorder's name in brackets.
            ViewHost.Raise(row, "OnMouseDoubleClick", new MouseEventArgs(MouseButtons.Left, 2, 5, 5, 0));
            Assert.True(ViewHost.Pump(() => panel.Enabled));
            Find<TextBox>(panel, "txt_BackupPath").Text = strFolder;
            return Tuple.Create(view, started.Item2, panel);
        }

        private static ProgressPopUp Progress()
        {
            // FirstOrDefault returns null when no visible popup is open, which the tests use to
            // mean the backup has ended.
            return Application.OpenForms.OfType<ProgressPopUp>().FirstOrDefault(p => p.Visible);
        }

        [Fact]
        public void MaskingModeTakesTheOpenedChannelDrawsAMaskAndWritesAMaskedSecFile()
        {
            string strFolder = NewFolder("MaskingBackup");
            Tuple<SearchViewMan, Client, MaskingBackupPanel> opened = OpenEntrance(strFolder);
            SearchViewMan view = opened.Item1;
            MaskingBackupPanel panel = opened.Item3;
            using (view)
            using (Boxes boxes = new Boxes())
            {
                // Today minus (Day - 1) days is the 1st of this month, e.g. on the 17th
                // AddDays(-16).
                DateTime day = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                Assert.Equal(view.m_DataCenter.GetChannel(panel.m_nUuid).Name, "Entrance");
                Assert.Equal(day, Find<DateTimePicker>(panel, "StartTimePicker").Value);   // the recording's start

                // After the rectangle tool is chosen, a press at (40, 30), a drag and a release at
                // (120, 90) draw exactly one figure on the selected tile.
                Find<Button>(panel, "btnAreaRect").PerformClick();
                ViewHost.Raise(view.m_SmartXScreen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 40, 30, 0));
                ViewHost.Raise(view.m_SmartXScreen, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 120, 90, 0));
                ViewHost.Raise(view.m_SmartXScreen, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 120, 90, 0));
                XTile.Figure figure = view.m_SmartXScreen.GetSelecteTileFigure().Single();

                Find<DateTimePicker>(panel, "StartTimePicker").Value = day.AddHours(7);
                Find<DateTimePicker>(panel, "EndTimePicker").Value = day.AddHours(8);
                Find<Button>(panel, "btnBackup").PerformClick();
                // Progress must be seen strictly between 0 and 100, so the popup really reports
                // steps on the way.
                Assert.True(ViewHost.Pump(() => Progress() != null && Progress().iProgress > 0 && Progress().iProgress < 100));
                Assert.True(ViewHost.Pump(() => boxes.Shown("The backup is complete.")));
                // The popup closes and the view takes input again only after the completion
                // message.
                Assert.True(ViewHost.Pump(() => Progress() == null && view.Enabled));

                // The file is named after the recorder and the channel label.
                SecReader reader = new SecReader(Path.Combine(strFolder, "NVR Lobby_Entrance(nvr-lobby).sec"));
                SearchTime spans = reader.GetTimeIndexInfo();
                // The file's time index spans exactly the picked 07:00 to 08:00.
                Assert.True(spans.m_tStart.ToDateTime() == day.AddHours(7) && spans.m_tEnd.ToDateTime() == day.AddHours(8));
                SecWriter.PrivacyMasking mask = reader.m_lstMask.Single();
                Assert.True(mask.isFullLengthMasking);
                // The mask is stored in 320 x 240 coordinates, scaled from the figure's original
                // size. If m_SizeOrg were 640 x 480, (40, 30) would be stored as (20, 15). The
                // product is taken before dividing, so truncation happens once.
                Assert.Equal(new Point(40 * 320 / figure.m_SizeOrg.Width, 30 * 240 / figure.m_SizeOrg.Height), mask.left_up);
                Assert.Equal(new Point(120 * 320 / figure.m_SizeOrg.Width, 90 * 240 / figure.m_SizeOrg.Height), mask.right_down);
            }
        }

        [Fact]
        public void MaskingBackup_StopInTheProgressPopupStopsTheStreamAndFreesThePanel()
        {
            string strFolder = NewFolder("MaskStop");
            Tuple<SearchViewMan, Client, MaskingBackupPanel> opened = OpenEntrance(strFolder);
            SearchViewMan view = opened.Item1;
            MaskingBackupPanel panel = opened.Item3;
            using (view)
            using (Boxes boxes = new Boxes())
            {
                DateTime day = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                Find<DateTimePicker>(panel, "StartTimePicker").Value = day.AddHours(7);
                Find<DateTimePicker>(panel, "EndTimePicker").Value = day.AddHours(10);
                // 07:00 to 10:00 is long enough for the stop to come well before the end.
                Find<Button>(panel, "btnBackup").PerformClick();
                Assert.True(ViewHost.Pump(() => Progress() != null && Progress().iProgress > 0));
                Find<Button>(Progress(), "btnStop").PerformClick();

                // After Stop, the popup closes and both the view and the panel take input again.
                Assert.True(ViewHost.Pump(() => Progress() == null && view.Enabled && panel.Enabled));
                // Exactly one start and one stop request were sent, and the stop names the same
                // media ID as the start.
                Assert.Equal(opened.Item2.Of(REQ_TYPE.BACKUP_START).Single().m_lstData.Cast<MediaReq>().Single().m_nMediaID,
                    opened.Item2.Of(REQ_TYPE.BACKUP_STOP).Single().m_lstData.Cast<MediaReq>().Single().m_nMediaID);
                Assert.False(boxes.Shown("The backup is complete."));
                // The partial file stays, and its recording ends before 10:00.
                Assert.True(new SecReader(Path.Combine(strFolder, "NVR Lobby_Entrance(nvr-lobby).sec")).GetTimeIndexInfo().m_tEnd.ToDateTime() < day.AddHours(10));
            }
        }

        [Fact]
        public void MaskingBackup_ProgressCountsTheRepeatedHourOfTheDaylightSavingEndTwice()
        {
            string strFolder = NewFolder("MaskDst");
            Tuple<SearchViewMan, Client, MaskingBackupPanel> opened = OpenEntrance(strFolder);
            SearchViewMan view = opened.Item1;
            MaskingBackupPanel panel = opened.Item3;
            using (view)
            using (Boxes boxes = new Boxes())
            {
                // Entrance's recorder keeps daylight saving time until 03:00 on the 1st: the clock goes back to 02:00, 02:00-02:59 comes twice.
                DateTime day = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                // Summer time runs from 02:00 on the 1st of last month to 03:00 on the 1st of this
                // month, with a one-hour saving on a +1 h base. In January, AddMonths(-1).Month
                // gives 12.
                TimeZoneInfo.AdjustmentRule rule = TimeZoneInfo.AdjustmentRule.CreateAdjustmentRule(DateTime.MinValue.Date, DateTime.MaxValue.Date, TimeSpan.FromHours(1),
                    TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, 2, 0, 0), day.AddMonths(-1).Month, 1),
                    TimeZoneInfo.TransitionTime.CreateFixedDateRule(new DateTime(1, 1, 1, 3, 0, 0), day.Month, 1));
                ((Recorder)view.m_DataCenter.GetParentChannel(panel.m_nUuid)).m_TimeZone = new TimeZoneInfo2(
                    TimeZoneInfo.CreateCustomTimeZone("Test DST " + day.Month, TimeSpan.FromHours(1), "Test DST", "Test", "Test summer", new[] { rule }));
                // The recorder's stream is played here: the frames of the two passes of the hour.
                opened.Item2.Answer = r => r.m_nCommand == REQ_TYPE.BACKUP_START;
                // 01:30 to 03:30 on the wall clock spans 180 real minutes, because 02:00 to 02:59
                // passes twice.
                Find<DateTimePicker>(panel, "StartTimePicker").Value = day.AddHours(1).AddMinutes(30);
                Find<DateTimePicker>(panel, "EndTimePicker").Value = day.AddHours(3).AddMinutes(30);
                Find<Button>(panel, "btnBackup").PerformClick();
                Assert.True(ViewHost.Pump(() => Progress() != null));

                // The test feeds frames to the view's search input itself, so it controls which
                // time each frame reports.
                ISearchInput input = new ISearchInput(view, MAN_TYPE.DOWN);
                Func<int, int, int, double> progressAt = (nHour, nMinute, nDST) =>
                {
                    // The last SYSTEM_TIME argument is the DST flag: 1 is the first, summer pass
                    // of the hour and 0 is the second, standard one.
                    VideoFrame frame = new VideoFrame { m_tRecTime = new SYSTEM_TIME(day.AddHours(nHour).AddMinutes(nMinute), nDST), m_btFrame = new byte[] { 1 } };
                    MediaObj media = new MediaObj { m_Uuid = panel.m_nUuid };
                    media.m_lstFrame.Add(frame);
                    System.Threading.Thread.Sleep(150);   // the panel shows progress at most every 100 ms
                    // OnMedia runs on a worker task while the UI thread pumps messages, so any
                    // update it posts to the panel can be processed before progress is read.
                    System.Threading.Tasks.Task sent = System.Threading.Tasks.Task.Run(() => input.OnMedia(media));
                    Assert.True(ViewHost.Pump(() => sent.IsCompleted));
                    return Progress().iProgress;
                };
                // 01:45 in summer time is 15 of the 180 minutes, about 8.3 %. The last argument
                // compares both values rounded to one decimal.
                Assert.Equal(100.0 * 15 / 180, progressAt(1, 45, 1), 1);
                Assert.Equal(100.0 * 60 / 180, progressAt(2, 30, 1), 1);
                // The same 02:30 in the second pass counts 120 minutes, not 60, so the repeated
                // hour is counted twice.
                Assert.Equal(100.0 * 120 / 180, progressAt(2, 30, 0), 1);
                // 03:15 standard time is 165 minutes in, about 91.7 %.
                Assert.Equal(100.0 * 165 / 180, progressAt(3, 15, 0), 1);
                Find<Button>(Progress(), "btnStop").PerformClick();
                Assert.True(ViewHost.Pump(() => Progress() == null));
            }
        }
    }
}
