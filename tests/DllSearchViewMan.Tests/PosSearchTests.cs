/*
 * Drives the POS search of SearchViewMan through its real controls, using ViewHost to start the
 * view, read private fields by name, raise protected mouse handlers and pump messages until a
 * condition holds or 20 s pass. Each test first runs PosModeOnTheStoreThe1st and then calls
 * Search, which only types the keyword and presses start, so every result is awaited with Pump
 * afterwards. Answering wraps any step that may open a modal box, so a test can compare the exact
 * warnings shown. The tests cover the listed receipts, stopping, preview and play, CSV export and
 * the input checks.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomDateTimePicker;
using CommonLib;
using CommonLib.Control;
using CommonMessageForms;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // POS search in POS mode, from the example's start, on the receipts of the DVR Store's till.
    public class PosSearchTests
    {
        // Runs the action, answering every message box it shows (and the save dialog, with the path); returns the messages.
        private static List<string> Answering(Action act, string strSavePath = null)
        {
            // Messages are kept in the order the boxes appeared, so a test can compare the whole
            // sequence.
            List<string> lstMessage = new List<string>();
            // A Windows Forms timer ticks on the UI thread, so it still fires while act is blocked
            // inside a modal dialog's own message loop; disposing it once act returns stops it
            // from answering a later step's boxes.
            using (Timer timer = new Timer { Interval = 50 })
            {
                timer.Tick += (s, e) =>
                {
                    // The open forms are copied to a list first, so the loop walks a fixed set
                    // even if a form closes meanwhile.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        OneBtnForm box = form as OneBtnForm;
                        if (box != null)
                        {
                            lstMessage.Add(box.MessageText);
                            // Setting DialogResult ends the modal loop of the box, which lets act
                            // continue.
                            box.DialogResult = DialogResult.OK;
                        }
                        else if (strSavePath != null)
                        {
                            // Mono's save dialog: the file name box, then Save.
                            List<Control> all = ViewHost.All(form).ToList();
                            // The save dialog is found by its file name box still holding the
                            // default name; until that box exists the form is skipped and tried
                            // again on the next tick, and once the path is written the prefix no
                            // longer matches, so Save is not clicked twice.
                            ComboBox fileName = all.OfType<ComboBox>().FirstOrDefault(c => c.Text.StartsWith("POS_Search_Result"));
                            if (fileName == null)
                                continue;
                            fileName.Text = strSavePath;
                            // The ampersand is stripped because it only marks the button's access
                            // key in its text.
                            all.OfType<Button>().First(b => b.Text.Replace("&", "") == "Save").PerformClick();
                        }
                    }
                };
                // The timer must run before act, because act does not return while a box is open.
                timer.Start();
                act();
            }
            // An empty list means the action showed no message box.
            return lstMessage;
        }

        // As a user does: the pos radio (the tree as it comes: the recorders with POS), the range's end at 23:00 (it starts at the time of now), this month's 1st picked in the calendar.
        private static void PosModeOnTheStoreThe1st(SearchViewMan view)
        {
            // Waits until the calendar marks the three recorded days, the start state, before
            // touching the mode radio.
            Assert.True(ViewHost.Pump(() => view.m_calendar.DatelabelList.Cast<Label>().Count(l => l.BackColor == view.m_calendar.SearchDayBackColor) == 3));
            ((RadioButton)view.m_CommonMenu.SearchModePanel.Controls["posRadio"]).PerformClick();
            ViewHost.Field<CustomDateTimePicker>(view, "POSEndTime").SetTime(DateTime.Today.AddHours(23));
            // Read anew on each call because the labels' colours change after the mode switch; it
            // yields null while no marked "1" exists and throws if more than one does.
            Func<Label> the1st = () => view.m_calendar.DatelabelList.Cast<Label>().SingleOrDefault(l => l.Text == "1" && l.BackColor == view.m_calendar.SearchDayBackColor);
            Assert.True(ViewHost.Pump(() => the1st() != null && view.IsSelectedDVRPOS));
            // One left click at (3,3) on the label, as OnMouseClick would get it from the mouse.
            ViewHost.Raise(the1st(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0));
            // The pick is done once the calendar holds one overlap entry, the view holds two
            // search times and the view is enabled.
            Assert.True(ViewHost.Pump(() => view.m_calendar.combo_Overlap.Count == 1 && view.m_lstSearchTime.Count == 2 && view.Enabled));
        }

        /// <summary>
        /// Returns right after the click; the caller waits for the outcome.
        /// </summary>
        private static void Search(SearchViewMan view, string strKeyword)
        {
            ViewHost.Field<TextBox>(view, "m_txtPOSKeyword").Text = strKeyword;
            ViewHost.Field<CustomButtonEx>(view, "POSSearchStartBtn").PerformClick();
        }

        /// <summary>
        /// Stopping at once leaves an empty list; a full search lists three receipts regardless of
        /// the keyword's case; a click shows a receipt paused at its time and a double click plays
        /// from it.
        /// </summary>
        [Fact]
        public void PosSearchListsTheMatchingReceipts_StopStopsIt_ClickPreviewsAndDoubleClickPlaysTheTill()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                PosModeOnTheStoreThe1st(view);
                foreach (string strName in new[] { "m_txtPOSKeyword", "m_cbPOSMatchWholeWord", "m_cbPOSMatchCase", "POSStartTime", "POSEndTime", "POSSearchStartBtn", "POSSearchStopBtn", "POSResultExportBtn" })
                    Assert.True(ViewHost.Field<Control>(view, strName).Visible, strName);
                Assert.True(view.m_xScreen.Top >= ViewHost.Field<Control>(view, "SearchMenu").Bottom && view.m_xScreen.Height > 300);
                CustomButtonEx btnStart = ViewHost.Field<CustomButtonEx>(view, "POSSearchStartBtn"), btnStop = ViewHost.Field<CustomButtonEx>(view, "POSSearchStopBtn");

                Search(view, "coffee");
                // Stop is pressed before any receipt can arrive, so the list must stay empty and
                // start must come back.
                btnStop.PerformClick();
                Assert.True(ViewHost.Pump(() => btnStart.Enabled));
                Assert.Equal(0, view.ListSearchCtrl.RowCount);

                Search(view, "coffee");
                Assert.True(ViewHost.Pump(() => btnStart.Enabled && view.ListSearchCtrl.RowCount == 3));
                // After a completed search, stop is disabled again.
                Assert.False(btnStop.Enabled);
                // The first day of this month: on the 17th, AddDays(1 - 17) goes back 16 days.
                DateTime day1 = DateTime.Today.AddDays(1 - DateTime.Today.Day);
                // Each row is rendered as device, time and the first line of the receipt text;
                // "COFFEE", "Coffee" and "coffee" all match the keyword "coffee".
                Assert.Equal(new[] { "Till 09:15:20 COFFEE 2.50", "Till 11:42:05 Coffee beans 1kg 14.90", "Till 15:03:48 REFUND coffee 2.50" },
                    view.ListSearchCtrl.Rows.Cast<DataGridViewRow>().Select(r => string.Format("{0} {1:HH:mm:ss} {2}", r.Cells[1].Value, r.Cells[2].Value, ((string)r.Cells[3].Value).Split('\n')[0])));
                Assert.True(view.ListSearchCtrl.Rows.Cast<DataGridViewRow>().All(r => ((DateTime)r.Cells[2].Value).Date == day1));

                // The row's Tag carries the receipt's camera list, which holds exactly the till's
                // one camera.
                Guid till = ((PosSearchResult.PosInfo)view.ListSearchCtrl.Rows[1].Tag).m_lstCamUuid.Single();
                SYSTEM_TIME shown = new SYSTEM_TIME();
                // Records the last playback time the screen reports, so the shown moment can be
                // checked.
                view.m_xScreen.OnNotifyPlaybackTime += (s, e) => shown = e.m_tRecTime;
                view.ListSearchCtrl.CurrentCell = view.ListSearchCtrl.Rows[1].Cells[0];
                // A single click on the 11:42:05 receipt opens the till's media at that exact time
                // and leaves it paused, speed 0.
                ViewHost.Raise(view.ListSearchCtrl, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, 1, 3, 3, new MouseEventArgs(MouseButtons.Left, 1, 3, 3, 0)));
                Assert.True(ViewHost.Pump(() => view.m_xScreen.GetTileStatusFromCamUID(till)?.m_bMediaOpen == true && shown.ToDateTime() == day1.Add(new TimeSpan(11, 42, 5)) && view.Enabled));
                Assert.Equal(0, view.m_xScreen.GetTileStatusFromCamUID(till).m_nPbSpeed);

                view.ListSearchCtrl.CurrentCell = view.ListSearchCtrl.Rows[2].Cells[0];
                // A double click on the 15:03:48 receipt starts playback at speed 1, so the
                // reported time moves past the receipt's time.
                ViewHost.Raise(view.ListSearchCtrl, "OnDoubleClick", EventArgs.Empty);
                Assert.True(ViewHost.Pump(() => view.m_xScreen.GetTileStatusFromCamUID(till)?.m_nPbSpeed == 1 && shown.ToDateTime() > day1.Add(new TimeSpan(15, 3, 48))));
            }
        }

        /// <summary>
        /// Export with nothing listed warns; with one receipt listed it writes a tab separated
        /// UTF-16 file to the path typed into the save dialog.
        /// </summary>
        [Fact]
        public void ExportWritesTheListToTheChosenCsvFile_AnEmptyListWarns()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                PosModeOnTheStoreThe1st(view);
                CustomButtonEx btnExport = ViewHost.Field<CustomButtonEx>(view, "POSResultExportBtn");
                // The empty list gives exactly this one warning and nothing else.
                Assert.Equal(new[] { "No POS data found." }, Answering(btnExport.PerformClick));

                // The keyword matches the second line of the 2.50 coffee receipt, so one row is
                // listed.
                Search(view, "TOTAL 2.50");
                Assert.True(ViewHost.Pump(() => btnExport.Enabled && view.ListSearchCtrl.RowCount == 1));
                string strPath = Path.Combine(Path.GetTempPath(), "PosExport-" + Guid.NewGuid() + ".csv");
                // No box appears on a successful export; the timer only fills in the save dialog.
                Assert.Empty(Answering(btnExport.PerformClick, strPath));
                // Encoding.Unicode reads the file as UTF-16.
                string[] lines = File.ReadAllLines(strPath, Encoding.Unicode);
                // Deleted before the comparison, so a failed assertion does not leave the file
                // behind.
                File.Delete(strPath);
                // A header, then row 0 with its time as the cell's value prints it; the receipt's
                // text keeps its line break, so its second line "TOTAL 2.50 CASH" becomes a third
                // line of the file.
                Assert.Equal(new[] { "No.\tDevice\tTime\tText", "0\tTill\t" + view.ListSearchCtrl.Rows[0].Cells[2].Value + "\tCOFFEE 2.50", "TOTAL 2.50 CASH" }, lines);
            }
        }

        /// <summary>
        /// A 128-character keyword, a start after the end and a tree with no recorder checked are
        /// each refused with their own message.
        /// </summary>
        [Fact]
        public void SearchChecksItsInput()
        {
            using (SearchViewMan view = ViewHost.Start().Item1)
            {
                PosModeOnTheStoreThe1st(view);
                CustomDateTimePicker startTime = ViewHost.Field<CustomDateTimePicker>(view, "POSStartTime"), endTime = ViewHost.Field<CustomDateTimePicker>(view, "POSEndTime");
                // 128 characters of 'x' are rejected before any search runs.
                Assert.Equal(new[] { "The keyword is too long." }, Answering(() => Search(view, new string('x', 128))));
                startTime.SetTime(DateTime.Today.AddHours(12));
                // Start 12:00 after end 11:00 makes the range invalid.
                endTime.SetTime(DateTime.Today.AddHours(11));
                Assert.Equal(new[] { "The search time range is not valid." }, Answering(() => Search(view, "coffee")));

                // The DVR Store unchecked (its cameras with it): no recordings.
                view.m_CommonMenu.CustomDeviceTreeview.treeView.Nodes.Cast<TreeNode>().Single().Checked = false;
                // With nothing checked, no calendar day keeps the recorded-day colour.
                Assert.True(ViewHost.Pump(() => view.m_calendar.DatelabelList.Cast<Label>().All(l => l.BackColor != view.m_calendar.SearchDayBackColor)));
                Assert.Equal(new[] { "No recorded data." }, Answering(() => Search(view, "coffee")));
                // The refused search lists nothing.
                Assert.Equal(0, view.ListSearchCtrl.RowCount);
            }
        }
    }
}
