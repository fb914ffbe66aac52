/*
 * Tests file backup, the one-time schedule backup and the two-man rule popup on the example's
 * view, opened on this month's 1st. Client takes the place of the view's first input, so each
 * request the view sends is recorded before it goes on to the recorder, unless a test's Answer
 * handles it first. Boxes answers every message box the view shows and keeps its text, so modal
 * messages do not stop a test. Each test builds the view with StartOnFirstDay, opens the backup
 * form on a fresh temp folder, ticks rows, sets the time range and checks the statuses, the
 * requests sent and the files written.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Xml.Serialization;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Backup;
using CommonLib.Control;
using CommonLib.IManager;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using NvrDevice;
using Xunit;

namespace DllSearchViewMan.Tests
{
    // File backup, one-time schedule and two-man rule: the backup form opened from the timelines of the example's first day of the month.
    public class FileBackupTests
    {
        // The message boxes the view shows, as the user read them; each is answered (the completion's "open the folder?" with No).
        internal sealed class Boxes : IDisposable
        {
            /// <summary>
            /// The texts of the boxes seen so far, in the order they were answered.
            /// </summary>
            public readonly List<string> Seen = new List<string>();
            private readonly Timer m_Timer = new Timer { Interval = 50 };

            public Boxes()
            {
                // Every 50 ms, each visible OneBtnForm is recorded and answered. Setting
                // DialogResult closes a modal form. The completion message gets Cancel, which
                // stands for No to opening the folder; every other box gets OK.
                m_Timer.Tick += (s, e) =>
                {
                    foreach (OneBtnForm box in Application.OpenForms.OfType<OneBtnForm>().Where(f => f.Visible).ToList())
                    {
                        Seen.Add(box.MessageText);
                        box.DialogResult = box.MessageText == "The backup is complete." ? DialogResult.Cancel : DialogResult.OK;
                    }
                };
                m_Timer.Start();
            }

            public bool Shown(string strText)
            {
                return Seen.Any(m => m.Contains(strText));
            }

            public void Dispose()
            {
                m_Timer.Dispose();
            }
        }

        // Passes the view's requests down to the example's client and recorder, keeping them; a request it answers itself goes no further.
        internal sealed class Client : IBaseMan
        {
            /// <summary>
            /// The requests in the order they were made. They are read and written under their own
            /// lock.
            /// </summary>
            public readonly List<RequestObj> Got = new List<RequestObj>();
            public IBaseMan Recorder;
            /// <summary>
            /// When Answer returns true, the request counts as handled and 0 is returned without
            /// passing it to Recorder; by default every request is passed on.
            /// </summary>
            public Func<RequestObj, bool> Answer = r => false;

            public int Request(ref RequestObj ReqObj)
            {
                lock (Got) Got.Add(ReqObj);
                return Answer(ReqObj) ? 0 : Recorder.Request(ref ReqObj);
            }

            public List<RequestObj> Of(REQ_TYPE nCommand)
            {
                lock (Got) return Got.Where(r => r.m_nCommand == nCommand).ToList();
            }

            public int AcceptInput(IManInput Input) { return 0; }
            public int OnResponse(RequestObj ResObj) { return 0; }
            public int OnEvent(EventObj EvtObj) { return 0; }
            public int OnMedia(MediaObj MedObj) { return 0; }
        }

        internal static T Find<T>(Control parent, string strName) where T : Control
        {
            // Searches child controls at every depth; Single throws unless exactly one control has
            // the name.
            return (T)parent.Controls.Find(strName, true).Single();
        }

        internal static string NewFolder(string strName)
        {
            // A leftover folder from an earlier run is deleted with its contents, so each test
            // starts on an empty folder.
            string strDir = Path.Combine(Path.GetTempPath(), "DllSearchViewMan.Tests." + strName);
            if (Directory.Exists(strDir))
                Directory.Delete(strDir, true);
            return Directory.CreateDirectory(strDir).FullName;
        }

        // The view as the example builds it, its requests kept, in the search mode chosen on the side menu (basicRadio, maskingRadio, ...),
        // showing this month's 1st (the user clicked it in the calendar).
        internal static Tuple<SearchViewMan, Client> StartOnFirstDay(string strMode = "basicRadio")
        {
            Tuple<SearchViewMan, RecorderDevice> built = ViewHost.Start();
            SearchViewMan view = built.Item1;
            // Keeps the view's own first input as the recorder to pass requests to, then puts
            // Client in its place.
            Client client = new Client { Recorder = view.m_lstInput[0].m_BaseMan };
            view.m_lstInput[0] = new IManInput { m_nManType = MAN_TYPE.DOWN, m_BaseMan = client };
            // Takes the visible, marked "1", which leaves out any other "1" label in the grid.
            Func<Label> day = () => view.m_calendar.DatelabelList.Cast<Label>().FirstOrDefault(l => l.Text == "1" && l.Visible && l.BackColor == view.m_calendar.SearchDayBackColor);
            Assert.True(ViewHost.Pump(() => day() != null));
            ((RadioButton)view.m_CommonMenu.SearchModePanel.Controls[strMode]).Checked = true;
            ViewHost.Raise(day(), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            Assert.True(ViewHost.Pump(() => view.m_ltTimeSearch.GetContentTotalCnt() == 4));
            return Tuple.Create(view, client);
        }

        private static FileBackupForm OpenBackupForm(SearchViewMan view, string strFolder)
        {
            // Presets the folder the form opens with; the first test checks it appears in the path
            // box.
            view.m_BackupPath = strFolder;   // the folder chosen last time
            Button backup = ViewHost.Field<Button>(view, "BackupBtn");
            Assert.True(ViewHost.Pump(() => backup.Enabled));
            // The click returns with the form still open, so it is found among the open forms;
            // Single requires exactly one.
            backup.PerformClick();
            return Application.OpenForms.OfType<FileBackupForm>().Single();
        }

        private static void Tick(FileBackupForm form, int nRow)
        {
            DataGridView grid = Find<DataGridView>(form, "dgv_Backup");
            grid.CurrentCell = grid.Rows[nRow].Cells[0];
            // Makes the cell current, then raises a click on column 0 of the row, as a user
            // ticking the row; a ticked row reads "Waiting".
            ViewHost.Raise(grid, "OnCellMouseClick", new DataGridViewCellMouseEventArgs(0, nRow, 5, 5, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0)));
        }

        private static void SetRange(Control form, int nStartHour, int nStartMinute, int nEndHour, int nEndMinute)
        {
            Find<DateTimePicker>(form, "StartTimePicker").Value = DateTime.Today.AddHours(nStartHour).AddMinutes(nStartMinute);
            Find<DateTimePicker>(form, "EndTimePicker").Value = DateTime.Today.AddHours(nEndHour).AddMinutes(nEndMinute);
        }

        private static string Status(FileBackupForm form, int nRow)
        {
            // Column 7 is the status; prefixing "" turns a null value into an empty string.
            return "" + Find<DataGridView>(form, "dgv_Backup").Rows[nRow].Cells[7].Value;
        }

        private static DateTime FirstDay(int nHour, int nMinute)
        {
            // E.g. FirstDay(7, 2) is 07:02 on this month's 1st.
            return DateTime.Today.AddDays(1 - DateTime.Today.Day).AddHours(nHour).AddMinutes(nMinute);
        }

        [Fact]
        public void BackupOfTwoCamerasWritesTwoSecFilesThatReadBackWithTheirFramesTimes()
        {
            string strFolder = NewFolder("FileBackup");
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            using (SearchViewMan view = started.Item1)
            using (Boxes boxes = new Boxes())
            using (FileBackupForm form = OpenBackupForm(view, strFolder))
            {
                Assert.Equal(strFolder, Find<TextBox>(form, "txt_Path").Text);
                // The rows follow the timeline list's order: Entrance, Lobby, Till, Aisle.
                Assert.Equal(new[] { "Entrance(nvr-lobby)", "Lobby(nvr-lobby)", "Till(dvr-store)", "Aisle(dvr-store)" }, Find<DataGridView>(form, "dgv_Backup").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
                Tick(form, 0);
                Tick(form, 1);
                Assert.Equal("Waiting", Status(form, 1));
                SetRange(form, 7, 0, 7, 2);
                Find<Button>(form, "btn_Backup").PerformClick();

                Assert.True(ViewHost.Pump(() => boxes.Shown("The backup is complete.")));
                // Only the two ticked rows reach 100%. Each one got its own BACKUP_START request.
                Assert.Equal(new[] { "100%", "100%", "", "" }, Enumerable.Range(0, 4).Select(i => Status(form, i)));
                Assert.Equal(2, started.Item2.Of(REQ_TYPE.BACKUP_START).Count);
                foreach (string strCamera in new[] { "Entrance(nvr-lobby)", "Lobby(nvr-lobby)" })
                {
                    // Files are named recorder_camera.sec in the chosen folder.
                    SecReader reader = new SecReader(Path.Combine(strFolder, "NVR Lobby_" + strCamera + ".sec"));
                    SearchTime spans = reader.GetTimeIndexInfo();
                    Assert.Single(spans.m_lstRecData);
                    Assert.Equal(FirstDay(7, 0), spans.m_tStart.ToDateTime());
                    Assert.Equal(FirstDay(7, 2), spans.m_tEnd.ToDateTime());
                    // The two-minute range 07:00-07:02 reads back as one span with those ends and
                    // 121 frames.
                    Assert.Equal(121, reader.ReadFrames("").Count);
                }

                // The user's group without the backup right: the form offers no camera.
                Find<Button>(form, "btn_Close").PerformClick();
                ((UserGroup)DataCenter.GetInstance().GetConfig(DataCenter.GetInstance().UserGroupUuid)).m_nPermission = USER_CAP.USER_CAP_SEARCH;
                using (FileBackupForm denied = OpenBackupForm(view, strFolder))
                {
                    Assert.True(boxes.Shown("Backup is not allowed"));
                    Assert.Equal(0, Find<DataGridView>(denied, "dgv_Backup").RowCount);
                }
            }
        }

        [Fact]
        public void OneTimeScheduleSendsEachChannelsRangeSerialisedAndTheStatusButtonAsksForTheViewer()
        {
            string strFolder = NewFolder("OneTimeSchedule");
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            using (SearchViewMan view = started.Item1)
            using (Boxes boxes = new Boxes())
            using (FileBackupForm form = OpenBackupForm(view, strFolder))
            {
                Tick(form, 1);
                Tick(form, 2);
                SetRange(form, 6, 0, 20, 0);
                // With the one-time schedule ticked, btn_Backup closes the form and sends a single
                // ADD_OTSBACKUP instead of starting any backup.
                Find<CheckBox>(form, "chk_OneTimeScheduleBackup").Checked = true;
                Find<Button>(form, "btn_Backup").PerformClick();

                Assert.True(form.IsDisposed);
                Assert.Empty(started.Item2.Of(REQ_TYPE.BACKUP_START));
                string strXml = ((OTSBRequest)started.Item2.Of(REQ_TYPE.ADD_OTSBACKUP).Single().m_lstData[0]).m_strDataXml;
                // The request carries the schedule as XML; it is deserialised here to check each
                // channel.
                OTSB_Info info = (OTSB_Info)new XmlSerializer(typeof(OTSB_Info)).Deserialize(new StringReader(strXml));
                List<OTSBChannel> channels = info.BACKUP_DEVICE.SelectMany(d => d.BACKUP_CHANNEL).ToList();
                Assert.Equal(new[] { "NVR Lobby_Lobby(nvr-lobby).sec", "DVR Store_Till(dvr-store).sec" }, channels.Select(c => c.BACKUP_FILENAME));
                Assert.All(channels, c => Assert.Equal(strFolder, c.BACKUP_PATH));
                // each channel's own recording clamps the chosen 06:00-20:00
                Assert.Equal(new[] { FirstDay(7, 0), FirstDay(9, 0) }, channels.Select(c => c.REC_STARTTIME.ToDateTime()));
                Assert.Equal(new[] { FirstDay(19, 0), FirstDay(20, 0) }, channels.Select(c => c.REC_ENDTIME.ToDateTime()));

                ViewHost.Field<Button>(view, "ExecuteOTSBackupStatusBtn").PerformClick();
                // The status button asks for the OTS status viewer to be shown, through an
                // ACTIVATE_VIEWER request.
                ShowViewer viewer = (ShowViewer)started.Item2.Of(REQ_TYPE.ACTIVATE_VIEWER).Single().m_lstData[0];
                Assert.True(viewer.m_nManType == MAN_TYPE.OTS_STATUSVIEWMAN && viewer.m_bShow);
            }
        }

        [Fact]
        public void TwoManRulePopupSendsTheApproversIdAndPasswordAndShowsTheAnswer()
        {
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            // Answers the validation check in place of the recorder: a wrong ID gives INVALID_ID,
            // a wrong password INVALID_PASSWORD, and both right give SUCCESS.
            started.Item2.Answer = r =>
            {
                if (r.m_nCommand != REQ_TYPE.REQUEST_VALIDATION_CHECK)
                    return false;
                LogInInfo login = (LogInInfo)r.m_lstData[0];
                r.m_nResCode = login.m_strID != "approver" ? RES_CODE.INVALID_ID : login.m_strPassword != "secret1" ? RES_CODE.INVALID_PASSWORD : RES_CODE.SUCCESS;
                return true;
            };
            using (SearchViewMan view = started.Item1)
            using (TwoManRulePopup popup = new TwoManRulePopup(view))
            {
                // Shown without blocking, so the test can fill the fields and press OK itself.
                popup.Show(view);
                ViewHost.Field<TextBox>(popup, "txt_ID").Text = "approver";
                ViewHost.Field<TextBox>(popup, "txt_PW").Text = "wrong";
                ViewHost.Field<Button>(popup, "btn_OK").PerformClick();
                Assert.Equal("The password does not match.", ViewHost.Field<TextBox>(popup, "lbl_Msg3").Text);
                // A rejected password shows its message and keeps the popup open for another try.
                Assert.True(popup.Visible);

                ViewHost.Field<TextBox>(popup, "txt_PW").Text = "secret1";
                ViewHost.Field<Button>(popup, "btn_OK").PerformClick();
                Assert.Equal(DialogResult.OK, popup.DialogResult);
                // Both attempts were sent, in order, each with the ID and password typed.
                Assert.Equal(new[] { "approver/wrong", "approver/secret1" },
                    started.Item2.Of(REQ_TYPE.REQUEST_VALIDATION_CHECK).Select(r => ((LogInInfo)r.m_lstData[0]).m_strID + "/" + ((LogInInfo)r.m_lstData[0]).m_strPassword));
            }
        }

        [Fact]
        public void FileBackup_ChecksTheRangeBeforeStartingAndWritesAvisWithTheThreeMegapixelNotice()
        {
            string strFolder = NewFolder("Avi");
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            using (SearchViewMan view = started.Item1)
            using (Boxes boxes = new Boxes())
            using (FileBackupForm form = OpenBackupForm(view, strFolder))
            {
                Tick(form, 0);
                Tick(form, 3);
                // An empty range (11:59 to 11:59) is refused with a message before anything
                // starts.
                SetRange(form, 11, 59, 11, 59);
                Find<Button>(form, "btn_Backup").PerformClick();
                Assert.True(ViewHost.Pump(() => boxes.Shown("The time range is not valid.")));

                // Index 1 is AVI; choosing it disables the SEC password option.
                Find<CustomComboBoxEx>(form, "cbo_FileFormat").SelectedIndex = 1;
                Assert.False(Find<CheckBox>(form, "chkSecPassword").Enabled);
                SetRange(form, 11, 59, 12, 1);
                Find<Button>(form, "btn_Backup").PerformClick();
                Assert.True(ViewHost.Pump(() => boxes.Shown("The backup is complete.")));
                // One file per ticked camera, with the .avi extension.
                Assert.Equal(new[] { "NVR Lobby_Entrance(nvr-lobby).avi", "DVR Store_Aisle(dvr-store).avi" }.OrderBy(f => f), Directory.GetFiles(strFolder).Select(Path.GetFileName).OrderBy(f => f));
                byte[] btAvi = File.ReadAllBytes(Path.Combine(strFolder, "DVR Store_Aisle(dvr-store).avi"));
                Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(btAvi, 0, 4));
                Assert.Equal("AVI ", System.Text.Encoding.ASCII.GetString(btAvi, 8, 4));
                // In the RIFF AVI layout, offset 48 is the main header's total frame count.
                // Aisle's recording ends at 12:00, so only 11:59-12:00 is written, which gives 61
                // frames.
                Assert.Equal(61, BitConverter.ToInt32(btAvi, 48));   // frames of 11:59:00-12:00:00, where Aisle's recording ends
                // The notice lists Aisle, the camera over 3 megapixels, and not Entrance.
                Assert.Contains(boxes.Seen, m => m.StartsWith("Cameras over 3 megapixels") && m.Contains("Aisle(dvr-store)") && !m.Contains("Entrance(nvr-lobby)"));

                // nothing recorded in the range: the row fails and nothing is asked of the recorder
                Tick(form, 3);
                // Aisle recorded nothing at 17:00-17:02: its row reads "Failed." and no third
                // BACKUP_START is sent.
                SetRange(form, 17, 0, 17, 2);
                Find<Button>(form, "btn_Backup").PerformClick();
                Assert.Equal("Failed.", Status(form, 3));
                Assert.Equal(2, started.Item2.Of(REQ_TYPE.BACKUP_START).Count);
            }
        }

        [Fact]
        public void FileBackup_StopAndAFolderThatIsGoneStopTheBackupAndResetTheRows()
        {
            string strFolder = NewFolder("Stop");
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            using (SearchViewMan view = started.Item1)
            using (Boxes boxes = new Boxes())
            using (FileBackupForm form = OpenBackupForm(view, strFolder))
            {
                // Matches a percentage between 1 and 99 with two decimals, such as "37.50%", so
                // neither "0.00%" nor "100%" counts as still running.
                Func<bool> progressing = () => System.Text.RegularExpressions.Regex.IsMatch(Status(form, 0), @"^[1-9]\d?\.\d\d%$");
                Tick(form, 0);
                SetRange(form, 7, 0, 10, 0);
                Find<Button>(form, "btn_Backup").PerformClick();
                Assert.True(ViewHost.Pump(progressing));
                // The stop is confirmed with OK by Boxes, and the stop request carries the same
                // media ID as the start.
                Find<Button>(form, "btn_Stop").PerformClick();
                Assert.True(boxes.Shown("Do you want to stop the backup?"));
                Assert.Equal(started.Item2.Of(REQ_TYPE.BACKUP_START)[0].m_lstData.Cast<CommonLib.Control.MediaReq>().Single().m_nMediaID,
                    started.Item2.Of(REQ_TYPE.BACKUP_STOP).Single().m_lstData.Cast<CommonLib.Control.MediaReq>().Single().m_nMediaID);
                Assert.Equal("Waiting", Status(form, 0));
                Assert.True(Find<Button>(form, "btn_Backup").Enabled && !Find<Button>(form, "btn_Stop").Enabled);
                // The partial file keeps what was written: it starts at 07:00 and ends before
                // 10:00.
                SearchTime spans = new SecReader(Path.Combine(strFolder, "NVR Lobby_Entrance(nvr-lobby).sec")).GetTimeIndexInfo();
                Assert.True(spans.m_tStart.ToDateTime() == FirstDay(7, 0) && spans.m_tEnd.ToDateTime() < FirstDay(10, 0));

                Find<Button>(form, "btn_Backup").PerformClick();
                Assert.True(ViewHost.Pump(progressing));
                // Deleting the folder in the middle of the backup raises the disk-error box,
                // resets the row to "Waiting" and sends a second stop.
                Directory.Delete(strFolder, true);
                Assert.True(ViewHost.Pump(() => boxes.Shown("A disk error occurred during the backup.")));
                Assert.True(ViewHost.Pump(() => Status(form, 0) == "Waiting"));
                Assert.Equal(2, started.Item2.Of(REQ_TYPE.BACKUP_STOP).Count);
            }
        }

        [Fact]
        public void FileBackup_DeviceGoneDuringABackupRemovesItsRowsAndTheNextCameraGoesOn()
        {
            string strFolder = NewFolder("Gone");
            Tuple<SearchViewMan, Client> started = StartOnFirstDay();
            using (SearchViewMan view = started.Item1)
            using (Boxes boxes = new Boxes())
            using (FileBackupForm form = OpenBackupForm(view, strFolder))
            {
                Tick(form, 0);
                Tick(form, 1);
                Tick(form, 2);
                SetRange(form, 9, 0, 10, 0);
                Find<Button>(form, "btn_Backup").PerformClick();
                // The backup must be under way, with row 0 showing a percentage, before the device
                // goes.
                Assert.True(ViewHost.Pump(() => Status(form, 0).EndsWith("%")));
                // The row's Tag holds the backup item; its parent uuid is NVR Lobby, the recorder
                // of Entrance and Lobby.
                Guid lobbyUuid = DataCenter.GetInstance().GetParentUuid(((FileBackupForm.BACKUP_ITEM)Find<DataGridView>(form, "dgv_Backup").Rows[0].Tag).Uuid);
                ISearchInput input = new ISearchInput(view, MAN_TYPE.DOWN);
                // The device event is delivered from another thread; Wait returns once OnEvent has
                // returned.
                Task.Run(() => input.OnEvent(new EventObj { m_Uuid = lobbyUuid })).Wait();

                Assert.True(ViewHost.Pump(() => boxes.Shown("The backup is complete.")));
                Assert.True(boxes.Shown("The device was disconnected during the backup.") && boxes.Shown("Entrance(nvr-lobby)\r\nThe backup was stopped."));
                // Both of NVR Lobby's rows are removed, so Till is now row 0. It completes, and
                // only Till's file is written.
                Assert.Equal(new[] { "Till(dvr-store)", "Aisle(dvr-store)" }, Find<DataGridView>(form, "dgv_Backup").Rows.Cast<DataGridViewRow>().Select(r => r.Cells[2].Value));
                Assert.Equal("100%", Status(form, 0));
                Assert.True(File.Exists(Path.Combine(strFolder, "DVR Store_Till(dvr-store).sec")) && !File.Exists(Path.Combine(strFolder, "NVR Lobby_Lobby(nvr-lobby).sec")));
            }
        }
    }
}
