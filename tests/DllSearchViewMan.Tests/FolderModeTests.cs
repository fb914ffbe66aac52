using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using CommonMenuControlLib;
using CommonMessageForms;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // Folder (SEC file) mode and signature verification, on SEC files the view's own file backup wrote.
    public class FolderModeTests
    {
        // A folder of SEC files written as a user's backups write them (backup form from this month's 1st): Entrance and Lobby
        // 09:00-09:01, then Till 09:30-09:31 with a password. Written once, by the first test that needs it.
        private static class SecFolder
        {
            public const string PASSWORD = "secret12";
            private static string s_strPath;

            public static string Path
            {
                // Write runs only while s_strPath is null. If it throws, the path stays null and
                // the next test that needs the folder tries again.
                get { return s_strPath ?? (s_strPath = Write()); }
            }

            private static string Write()
            {
                string strPath = FileBackupTests.NewFolder("FolderMode");
                Tuple<SearchViewMan, FileBackupTests.Client> started = FileBackupTests.StartOnFirstDay();
                using (SearchViewMan view = started.Item1)
                using (FileBackupTests.Boxes boxes = new FileBackupTests.Boxes())
                {
                    view.m_BackupPath = strPath;
                    // Rows 0 and 1 go into one backup at 09:00-09:01, and row 2 into a second
                    // backup at 09:30-09:31. The file names the tests expect depend on this grid
                    // order.
                    Backup(view, boxes, new[] { 0, 1 }, 0, null);
                    Backup(view, boxes, new[] { 2 }, 30, PASSWORD);
                }
                return strPath;
            }

            private static void Backup(SearchViewMan view, FileBackupTests.Boxes boxes, int[] rows, int nMinute, string strPassword)
            {
                Button backup = ViewHost.Field<Button>(view, "BackupBtn");
                // The backup button is not enabled until the view is ready, so the test waits for
                // it rather than clicking at once.
                Assert.True(ViewHost.Pump(() => backup.Enabled));
                backup.PerformClick();
                FileBackupForm form = Application.OpenForms.OfType<FileBackupForm>().Single();
                DataGridView grid = FileBackupTests.Find<DataGridView>(form, "dgv_Backup");
                foreach (int nRow in rows)
                {
                    // The current cell is set before the click handler is raised, so the grid's
                    // state matches the row the click names.
                    grid.CurrentCell = grid.Rows[nRow].Cells[0];
                    ViewHost.Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, nRow, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
                }
                FileBackupTests.Find<DateTimePicker>(form, "StartTimePicker").Value = DateTime.Today.AddHours(9).AddMinutes(nMinute);
                FileBackupTests.Find<DateTimePicker>(form, "EndTimePicker").Value = DateTime.Today.AddHours(9).AddMinutes(nMinute + 1);
                if (strPassword != null)
                {
                    FileBackupTests.Find<CheckBox>(form, "chkSecPassword").Checked = true;
                    // The password and its confirmation get the same text. A mismatch would not
                    // pass for the user's entry.
                    FileBackupTests.Find<TextBox>(form, "txtSecPassword").Text = FileBackupTests.Find<TextBox>(form, "txtSecPasswordConfirm").Text = strPassword;
                }
                // This counts the completion messages already seen, so the message from the first
                // backup cannot satisfy the wait for the second.
                int nDone = boxes.Seen.Count(m => m == "The backup is complete.");
                FileBackupTests.Find<Button>(form, "btn_Backup").PerformClick();
                Assert.True(ViewHost.Pump(() => boxes.Seen.Count(m => m == "The backup is complete.") > nDone));
                // Closing the form lets the next Backup call find exactly one FileBackupForm with
                // Single().
                FileBackupTests.Find<Button>(form, "btn_Close").PerformClick();
            }
        }

        // The view as the example builds it (showing this month's 1st, or today), switched to folder mode on the side menu.
        private static SearchViewMan StartInFolderMode(bool bFirstDay = true)
        {
            Assert.True(Directory.Exists(SecFolder.Path));
            SearchViewMan view = bFirstDay ? FileBackupTests.StartOnFirstDay().Item1 : ViewHost.Start().Item1;
            // A day label in the search-day colour shows the first day's search has finished.
            // Switching mode before that would race it.
            Assert.True(ViewHost.Pump(() => ViewHost.Field<Button>(view, "BackupBtn").Enabled && view.Enabled
                && view.m_calendar.DatelabelList.Cast<Label>().Any(l => l.BackColor == view.m_calendar.SearchDayBackColor)));
            ((RadioButton)view.m_CommonMenu.SearchModePanel.Controls["folderRadio"]).Checked = true;
            return view;
        }

        // The folder button's choice: the menu hands the view the folder's .sec files (Mono's folder dialog cannot be driven here).
        private static void ChooseFolder(SearchViewMan view)
        {
            // The private callback is invoked directly, with the files the folder dialog would
            // have handed over.
            Action<List<string>> chosen = ViewHost.Field<Action<List<string>>>(view.m_CommonMenu, "SecFilesSelected");
            // The files are sorted by name so the order they are handed in does not depend on the
            // file system's listing order.
            chosen(Directory.GetFiles(SecFolder.Path, "*.sec").OrderBy(f => f).ToList());
            // Three timeline rows and three file infos stand for the three SEC files the backups
            // wrote.
            Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 3 && view.m_ltSECFileInfo.Count == 3 && view.Enabled));
        }

        // The file's timeline row stands for the camera the file names (its own id).
        private static Guid Uuid(SearchViewMan view, string strFile)
        {
            // Single throws when no file, or more than one file, has this name.
            return view.m_ltSECFileInfo.Single(f => Path.GetFileName(f.strFileName) == strFile).nUuid;
        }

        // A double-click on the file's row (its name), as the user opens it in a tile.
        private static void Open(SearchViewMan view, string strFile)
        {
            SmartSearchSteps.Open(view, Uuid(view, strFile));
        }

        // Answers the password prompt the step brings up (null: Cancel) and says whether it came.
        private static bool AnswerPassword(string strPassword, Action step)
        {
            bool bAsked = false;
            // This is a WinForms timer, so it ticks on the UI thread inside the modal loop the
            // step opens. That is how it can answer a prompt the step is blocked on.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                PasswordInputForm prompt = Application.OpenForms.OfType<PasswordInputForm>().FirstOrDefault(f => f.Visible);
                if (prompt == null)
                    return;
                timer.Stop();
                bAsked = true;
                // A null password leaves the box empty and presses Cancel.
                prompt.Controls.OfType<TextBox>().Single().Text = strPassword ?? "";
                prompt.Controls.OfType<Button>().Single(b => b.Text == (strPassword == null ? "Cancel" : "OK")).PerformClick();
            };
            timer.Start();
            step();
            // Disposing stops the timer, so a prompt raised by a later step is not answered here.
            // If no prompt came while the step ran, bAsked stays false.
            timer.Dispose();
            return bAsked;
        }

        // The file's last byte (of its last frame) changed, or changed back.
        private static void Flip(string strFile)
        {
            byte[] btFile = File.ReadAllBytes(strFile);
            // XOR with 1 undoes itself, so calling Flip twice leaves the file as it was written.
            btFile[btFile.Length - 1] ^= 1;
            File.WriteAllBytes(strFile, btFile);
        }

        [Fact]
        public void FolderModeMakesOneTimelinePerSecFileAndGreysOutCalendarAndBackup()
        {
            using (SearchViewMan view = StartInFolderMode())
            {
                Assert.True(view.m_CommonMenu.folderBtn.Visible && view.m_CommonMenu.folderBtn.Enabled);
                Assert.False(view.m_calendar.Enabled || ViewHost.Field<Button>(view, "BackupBtn").Enabled);
                ChooseFolder(view);
                // The rows follow the sorted file names ChooseFolder handed in.
                Assert.Equal(new[] { "DVR Store_Till(dvr-store) 09:30:00-09:31:00", "NVR Lobby_Entrance(nvr-lobby) 09:00:00-09:01:00", "NVR Lobby_Lobby(nvr-lobby) 09:00:00-09:01:00" }, CalendarTimelineTests.Rows(view));
                // The rows belong to the window's thread (made on the file reader's thread they are never drawn).
                Assert.DoesNotContain(ViewHost.All(view.m_ltTimeSearch), c => c.InvokeRequired);

                // A file plays in a tile from its first frame, as the main timeline shows.
                Open(view, "NVR Lobby_Entrance(nvr-lobby).sec");
                Assert.True(ViewHost.Pump(() => view.m_curTileStatus != null && view.m_curTileStatus.m_bMediaOpen && view.m_curTileStatus.m_nPbSpeed == 1));
                // This compares to the minute: the current seconds are subtracted (09:00:07
                // becomes 09:00:00). AddDays(1 - Day) gives the 1st, for example Day 17 gives
                // AddDays(-16).
                Assert.Equal(DateTime.Today.AddDays(1 - DateTime.Today.Day).AddHours(9), view.MainTimelineCtrl.GetCurTime().ToDateTime().AddSeconds(-view.MainTimelineCtrl.GetCurTime().wSecond));

                // Basic mode again: the device tree open, the recorded days marked, the 1st's four rows.
                SmartSearchSteps.Mode(view, "basicRadio");
                Assert.True(view.m_CommonMenu.CustomDeviceTreeview.Enabled && view.m_CommonMenu.CustomDeviceTreeview.Height > 0);
                SmartSearchSteps.PickDay(view, 1, 4);
            }
        }

        [Fact]
        public void AnEncryptedFileAsksForItsPasswordAndCancelClearsTheMainTimeline()
        {
            using (SearchViewMan view = StartInFolderMode())
            {
                ChooseFolder(view);
                // Cancel still counts as asked. Afterwards nothing is loaded on the main timeline
                // and no tile shows the file.
                Assert.True(AnswerPassword(null, () => Open(view, "DVR Store_Till(dvr-store).sec")));
                Assert.Empty(view.MainTimelineCtrl.GetRecData());
                Assert.Null(view.m_xScreen.GetTileFromCamUID(Uuid(view, "DVR Store_Till(dvr-store).sec")));

                // A wrong password does not open it.
                Assert.True(AnswerPassword("wrong123", () => Open(view, "DVR Store_Till(dvr-store).sec")));
                // The test waits rather than checking once, so any tile opened while the prompt
                // was answered has time to be gone.
                Assert.True(ViewHost.Pump(() => view.m_xScreen.GetTileFromCamUID(Uuid(view, "DVR Store_Till(dvr-store).sec")) == null));

                Assert.True(AnswerPassword(SecFolder.PASSWORD, () => Open(view, "DVR Store_Till(dvr-store).sec")));
                Assert.True(ViewHost.Pump(() => view.m_curTileStatus != null && view.m_curTileStatus.m_bMediaOpen));
                // Lobby was backed up without a password, so no prompt comes and AnswerPassword
                // returns false.
                Assert.False(AnswerPassword(null, () => Open(view, "NVR Lobby_Lobby(nvr-lobby).sec")));
            }
        }

        [Fact]
        public void ListTabListsTheFilesRecordingsWithinTheChosenRange()
        {
            // The view starts on today. The range below is moved to the 1st through the date
            // pickers.
            using (SearchViewMan view = StartInFolderMode(false))
            {
                ChooseFolder(view);
                ViewHost.Field<Button>(view, "ListSearchBtn").PerformClick();
                DataGridViewRowCollection rows = view.ListSearchCtrl.Rows;
                // Cells 2, 3 and 4 are the name, the start and the end of the recording.
                Func<string[]> listed = () => rows.Cast<DataGridViewRow>().Select(r => string.Format("{0} {1:dd HH:mm}-{2:HH:mm}", r.Cells[2].Value, r.Cells[3].Value, r.Cells[4].Value)).ToArray();
                string strDay = DateTime.Today.AddDays(1 - DateTime.Today.Day).ToString("dd");
                Assert.Equal(new[] { "Till(dvr-store) " + strDay + " 09:30-09:31", "Entrance(nvr-lobby) " + strDay + " 09:00-09:01", "Lobby(nvr-lobby) " + strDay + " 09:00-09:01" }, listed());

                // The range's days come from the date pickers (the calendar popups), its times from the time pickers.
                foreach (string strEnd in new[] { "start", "end" })
                {
                    ViewHost.Field<Button>(view, strEnd + "Calendar").PerformClick();
                    CalendarPanel picker = ViewHost.Field<CalendarPanel>(view, "m_" + strEnd + "DateCalPanel");
                    ViewHost.Raise(picker.DatelabelList.Cast<Label>().First(l => l.Text == "1"), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                }
                // A 09:15 start leaves out the 09:00-09:01 recordings and keeps Till's
                // 09:30-09:31. The end time is left as it was.
                ViewHost.Field<DateTimePicker>(view, "startLogTimePickerCtrl").Value = DateTime.Today.AddHours(9).AddMinutes(15);
                ViewHost.Field<Button>(view, "GotoBtn").PerformClick();
                Assert.True(ViewHost.Pump(() => rows.Count == 1));
                Assert.Equal(new[] { "Till(dvr-store) " + strDay + " 09:30-09:31" }, listed());

                // A double-click on a listed recording plays its file.
                view.ListSearchCtrl.CurrentCell = rows[0].Cells[0];
                // Till is the password-protected backup, so the double-click brings up the prompt.
                Assert.True(AnswerPassword(SecFolder.PASSWORD, () => ViewHost.Raise(view.ListSearchCtrl, "OnDoubleClick", EventArgs.Empty)));
                Assert.True(ViewHost.Pump(() => view.m_curTileStatus != null && view.m_curTileStatus.m_bMediaOpen && view.m_curTileStatus.m_CamUuid == ((CommonLib.Control.SearchTime.Record)rows[0].Tag).m_CamUuid));
            }
        }

        [Fact]
        public void SignatureVerificationShowsItsProgressGivesEachFilesResultAndCancelStopsIt()
        {
            using (SearchViewMan view = StartInFolderMode())
            {
                ChooseFolder(view);
                Open(view, "NVR Lobby_Entrance(nvr-lobby).sec");
                Open(view, "NVR Lobby_Lobby(nvr-lobby).sec");
                Assert.True(ViewHost.Pump(() => view.m_xScreen.GetTileStatusFromCamUID(Uuid(view, "NVR Lobby_Lobby(nvr-lobby).sec")).m_bMediaOpen));
                // The result the tile shows under its name.
                Func<string, string> result = strFile => ViewHost.Field<string>(view.m_xScreen.GetTileFromCamUID(Uuid(view, strFile)), "m_strSignature");
                Button verify = ViewHost.Field<CommonViewMenu>(view, "SearchMenu").DigitalSignitureBt;

                // Stop, pressed while the first file is read, ends it: the popup closes, the window comes back, no file gets a result.
                verify.PerformClick();
                Popup.ProgressPopUp progress = Application.OpenForms.OfType<Popup.ProgressPopUp>().Single();
                // The progress popup is up without blocking PerformClick, and the view stays
                // disabled while it shows.
                Assert.True(progress.Visible && !view.Enabled);
                Assert.Equal("Digital signature", progress.WindowTitle);
                ViewHost.Raise(progress.Controls.Find("btnStop", true).Single(), "OnClick", EventArgs.Empty);
                Assert.True(progress.IsDisposed && view.Enabled);
                System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
                // Half a second gives work still running after Stop time to post a result. The
                // wait's own outcome is not checked.
                ViewHost.Pump(() => watch.ElapsedMilliseconds > 500);
                // The ?? expression is null only when neither tile got a result.
                Assert.Null(result("NVR Lobby_Entrance(nvr-lobby).sec") ?? result("NVR Lobby_Lobby(nvr-lobby).sec"));

                // Run through, it gives each file's result (the backups were signed) and the popup closes at 100 %; a frame byte changed fails it.
                foreach (string strLobby in new[] { "Signature verified", "Signature invalid" })
                {
                    verify.PerformClick();
                    Assert.True(ViewHost.Pump(() => !Application.OpenForms.OfType<Popup.ProgressPopUp>().Any() && view.Enabled));
                    Assert.Equal("Signature verified", result("NVR Lobby_Entrance(nvr-lobby).sec"));
                    Assert.Equal(strLobby, result("NVR Lobby_Lobby(nvr-lobby).sec"));
                    // Flipping after each run corrupts Lobby's last frame for the second run, and
                    // the second flip restores it for the tests that share the folder.
                    Flip(Path.Combine(SecFolder.Path, "NVR Lobby_Lobby(nvr-lobby).sec"));
                }
            }
        }
    }
}
