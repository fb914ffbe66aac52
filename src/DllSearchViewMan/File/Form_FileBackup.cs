/*
 * Lets the user pick cameras in a grid, a time window on one day, an output folder and a format
 * (SEC at index 0 or AVI at index 1), then either backs the cameras up one after another through
 * the parent SearchViewMan or sends it a one-time scheduled request. For an immediate backup,
 * BackupBtn_Click validates the input and flags rows through BACKUP_ITEM.bChecked. ExcuteBackup
 * takes the first flagged row, clears its flag and starts it. BackupComplete, marshalled onto the
 * UI thread, records the result and calls ExcuteBackup again until m_nCompleteCnt reaches
 * m_nTotalBackupItem. m_nCurIndex, the two counters, m_bStart and the start time and total span
 * read by UpdateProgressStatus are shared by all these paths, and the stop, close and
 * device-disconnect paths reset them. SetParent and SetCurDate have to run before a backup,
 * because nearly every method dereferences m_parentMan and every time is built from m_CurDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using CommonLib.Channels;
using CommonMessageForms;
using CommonCustomControlLib;

using CommonLib;
using CommonLib.Backup;
using CommonLib.Control;

using LogLib;

using MULTI_BACKUP_TYPE = CommonLib.Backup.SecWriter.MULTI_BACKUP_TYPE;
using PrivacyMasking = CommonLib.Backup.SecWriter.PrivacyMasking;

namespace DllSearchViewMan
{
    public partial class FileBackupForm : BaseForm
    {
        /// <summary>
        /// Row that SetData is building; it is replaced on every call and only read while the row
        /// is assembled.
        /// </summary>
        private DataGridViewRow searchRow;
        /// <summary>
        /// Per-row cells rebuilt by each SetData call: the checkbox, number, camera, storage, start
        /// and end text, and the progress bar.
        /// </summary>
        private CustomDataGridViewCheckBoxCell cell1;
        private CustomDataGridViewTextBoxCell cell2;
        private CustomDataGridViewTextBoxCell cell3;
        private CustomDataGridViewTextBoxCell cell4;
        private CustomDataGridViewTextBoxCell cell5;
        private CustomDataGridViewTextBoxCell cell6;
        private CustomDataGridViewProgressBarCell cell7;
        /// <summary>
        /// Number of checked rows, recomputed from scratch wherever it is used and shown in the
        /// list info label.
        /// </summary>
        private int nTotalChkCnt;
        /// <summary>
        /// Chooses the date and time patterns used in BackupForm_Load and SetCurDate; SetDateFormat
        /// changes it and it defaults to YYYY_MM_DD.
        /// </summary>
        private DATE_FORMAT_TYPE m_nDateFormat;
        private SearchViewMan m_parentMan;
        private Thread m_BackupThread;
        private bool m_bStart;
        /// <summary>
        /// Day whose year, month and day are combined with the picker hours, minutes and seconds to
        /// build every backup start and end time.
        /// </summary>
        private SYSTEM_TIME m_CurDate;
        /// <summary>
        /// Range of the current backup, rebuilt by ExcuteBackup per camera; UpdateProgressStatus
        /// measures progress from m_startRecTime.
        /// </summary>
        public SYSTEM_TIME m_startRecTime;
        public SYSTEM_TIME m_endRecTime;
        /// <summary>
        /// Tick span of the current backup, the divisor for the progress percentage; zero makes
        /// progress read as 100%.
        /// </summary>
        private long m_totalTime;
        private string m_strDateTimeFormat;
        /// <summary>
        /// Grid row whose backup is running and whose status and progress cells get updated;
        /// DeleteBackupItemByCamUID sets it to -1 when that row is removed.
        /// </summary>
        private int m_nCurIndex;
        /// <summary>
        /// Number of rows queued in this run, counted in BackupBtn_Click and recounted after a
        /// device disconnect.
        /// </summary>
        private int m_nTotalBackupItem;
        /// <summary>
        /// Rows finished in this run; the run ends when it reaches m_nTotalBackupItem.
        /// </summary>
        private int m_nCompleteCnt;
        private uint m_nDuplicateIndex;
        /// <summary>
        /// Camera of the most recently started backup, returned by GetCurBackupUID.
        /// </summary>
        private Guid m_nCurBackupUuid;
        private FolderBrowserDialog dlg;
        private string m_strPath;
        /// <summary>
        /// Set by ExcuteBackup when the backup range overlaps the repeated hour at the end of
        /// daylight saving.
        /// </summary>
        private bool m_bDstDuplicateTimeFlag;
        /// <summary>
        /// Non-null only while BackupStop shows its warning, so a second stop message cannot open
        /// while one is showing.
        /// </summary>
        private OneBtnForm m_FreeBoxMsgForm;
        /// <summary>
        /// Tick count of the last accepted progress update, used to limit updates to one per 500
        /// ms.
        /// </summary>
        private uint m_nUpdateProgressTime;

        public FileBackupForm()
        {
            InitializeComponent();
            // Seeding the tick count here means progress reports in the first 500 ms after
            // construction are dropped too.
            m_nUpdateProgressTime = Win32API.GetTickCount();
            base.TitleText = "File Backup";

            m_nDateFormat = DATE_FORMAT_TYPE.YYYY_MM_DD;
            m_BackupThread = null;

            m_bStart = false;
            m_nCurIndex = 0;
            m_nTotalBackupItem = 0;
            m_nCompleteCnt = 0;
            m_nDuplicateIndex = 1;
            m_nCurBackupUuid = Guid.Empty;

            txt_Path.ReadOnly = true;
            m_bDstDuplicateTimeFlag = false;
            m_FreeBoxMsgForm = null;

            // Pins the list info label 250 pixels left of the form's right edge, on the row of the
            // date label.
            this.ListInfoLabel.Location = new Point((this.Width - 250), this.ListInfoLabel.Location.Y);

            InitializeImg();

            // These handlers are attached in code, not in the designer; the designer's Dispose
            // detaches them again.
            this.dgv_Backup.CellMouseClick += new DataGridViewCellMouseEventHandler(dgv_Backup_CellMouseClick);
            this.dgv_Backup.MouseWheel += new MouseEventHandler(vsb_Backup_MouseWheel);
            this.vsb_Backup.ValueChanged += new EventHandler(vsb_Backup_ValueChanged);
            // Stop stays disabled until BackupBtn_Click starts an immediate backup, and
            // SetBackupUI and BackupComplete disable it again.
            this.btn_Stop.Enabled = false;
        }

        /// <summary>
        /// Turns wheel deltas into scroll offsets of 24 per notch, one row height, so a delta of
        /// -120 moves down one row and 240 moves up two rows. Deltas other than ±120, ±240 and ±360
        /// leave the value unchanged; the range and grid are still resynced below.
        /// </summary>
        private void vsb_Backup_MouseWheel(object sender, MouseEventArgs e)
        {
            switch (e.Delta)
            {
                case -360:
                    vsb_Backup.Value += 72;
                    break;

                case -240:
                    vsb_Backup.Value += 48;
                    break;

                case -120:
                    vsb_Backup.Value += 24;
                    break;

                case 120:
                    vsb_Backup.Value -= 24;
                    break;

                case 240:
                    vsb_Backup.Value -= 48;
                    break;

                case 360:
                    vsb_Backup.Value -= 72;
                    break;

            }
            // Called directly because the handler also recomputes the scroll range and pushes the
            // offset into the grid.
            vsb_Backup_ValueChanged(null, null);
        }

        private void vsb_Backup_ValueChanged(object sender, EventArgs e)
        {
            // 144 is six rows of 24 pixels, the rows the grid shows without scrolling. With 10
            // rows the maximum is 240 - 144 = 96, four rows of travel.
            this.vsb_Backup.Maximum = 24 * this.dgv_Backup.RowCount - 144;
            this.vsb_Backup.Minimum = dgv_Backup.GetMin();
            // The thumb covers the visible share of the list: six of 10 rows gives 0.6.
            this.vsb_Backup.ThumbSizeRate = (float)6 / (float)dgv_Backup.RowCount;

            // The grid has its own scroll bars turned off and is scrolled only through this
            // offset.
            this.dgv_Backup.SetValue(vsb_Backup.Value);
            this.vsb_Backup.Invalidate();
        }

        /// <summary>
        /// Loads the scroll bar skin images from the project resources; the designer leaves them
        /// null.
        /// </summary>
        private void InitializeImg()
        {
            vsb_Backup.ScrollAreaImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_area_bg;
            vsb_Backup.ThumbBottomImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_control_bottom;
            vsb_Backup.ThumbBottomSpanImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_control_bg;
            vsb_Backup.ThumbMiddleImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_control_dot;
            vsb_Backup.ThumbTopImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_control_top;
            vsb_Backup.ThumbTopSpanImage = global::DllSearchViewMan.Properties.Resources.popup_scroll_control_bg;
        }

        /// <summary>
        /// Toggles a row's checkbox when its cell is clicked, sets the row status to waiting or
        /// blank, and refreshes the counts and the all-check box.
        /// </summary>
        void dgv_Backup_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            //먼저 터치한 셀의 해당 행
            if (e.RowIndex == -1)
                return;

            //터치한 셀이 체크박스라면
            if (this.dgv_Backup.SelectedCells[e.ColumnIndex].GetType() == typeof(CustomDataGridViewCheckBoxCell))
            {
                // SelectedCells is indexed by the clicked column index; the cast is safe because
                // of the type test above.
                CustomDataGridViewCheckBoxCell cell = (CustomDataGridViewCheckBoxCell)this.dgv_Backup.SelectedCells[e.ColumnIndex];
                // Cap is false for rows added without backup permission in SetData, so those rows
                // can never be checked by clicking.
                if (cell.Cap == false)
                    return;

                cell.CHECKED = !cell.CHECKED;

                if (cell.CHECKED == true)
                {
                    this.dgv_Backup.Rows[e.RowIndex].Cells[7].Value = Language.GetInstance().GetText("IDS_CMS_WAITING");
                    nTotalChkCnt++;
                }
                else
                {
                    this.dgv_Backup.Rows[e.RowIndex].Cells[7].Value = "";
                }

                // The count is rebuilt over every row, so the increment above does not carry over
                // into the total.
                nTotalChkCnt = 0;
                for (int i = 0; i < this.dgv_Backup.Rows.Count; i++)
                {
                    if (((CustomDataGridViewCheckBoxCell)this.dgv_Backup.Rows[i].Cells[0]).CHECKED == true)
                    {
                        nTotalChkCnt++;
                    }
                }
                // Right after a click every checked row is still waiting, so the checked and
                // waiting counts are the same and the success count is zero.
                SetListInfo(nTotalChkCnt, nTotalChkCnt, 0);

                // The all-check box is ticked only when every row is checked and the grid is not
                // empty.
                if (nTotalChkCnt == this.dgv_Backup.Rows.Count && nTotalChkCnt > 0)
                    this.Allcheck.Checked = true;
                else
                    this.Allcheck.Checked = false;

                this.dgv_Backup.Invalidate();
            }
        }

        /// <summary>
        /// Picks the date-time pattern for the schedule picker, sets the format list and start
        /// times, and centres the form over the parent.
        /// </summary>
        private void BackupForm_Load(object sender, EventArgs e)
        {
            if (m_nDateFormat == DATE_FORMAT_TYPE.YYYY_MM_DD)
            {
                m_strDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            }
            else if (m_nDateFormat == DATE_FORMAT_TYPE.MM_DD_YYYY)
            {
                m_strDateTimeFormat = "MM-dd-yyyy HH:mm:ss";
            }
            else if (m_nDateFormat == DATE_FORMAT_TYPE.DD_MM_YYYY)
            {
                // DD_MM_YYYY uses a two-digit year here, unlike the other patterns.
                m_strDateTimeFormat = "dd-MM-yy HH:mm:ss";
            }
            else
            {
                m_strDateTimeFormat = "yyyy-MM-dd HH:mm:ss";
            }

            // The schedule picker starts at the current time and stays disabled until the one-time
            // schedule box is checked.
            this.dtp_OneTimeScheduleBackup.Format = DateTimePickerFormat.Custom;
            this.dtp_OneTimeScheduleBackup.CustomFormat = m_strDateTimeFormat;
            this.dtp_OneTimeScheduleBackup.Value = DateTime.Now;
            this.dtp_OneTimeScheduleBackup.Enabled = false;

            // List order matters: the selected index is cast to BACKUP_TYPE and OTSB_BACKUP_TYPE,
            // and ExcuteBackup treats index 1 as AVI and any other index as SEC.
            this.cbo_FileFormat.Add("SEC");
            this.cbo_FileFormat.Add("AVI");
            
            this.cbo_FileFormat.SelectedIndex = 0;

            // Fills the time pickers from the first row, so rows added before the form loads
            // decide the default window.
            this.SetBackupTime();
            this.Text = "File Backup";

            if (m_parentMan != null)
                CommUtil.SetCenterParent(this, m_parentMan.Location.X, m_parentMan.Location.Y, m_parentMan.Width, m_parentMan.Height);

            // The multi-channel option appears only when the license activates that capability;
            // while it is hidden it keeps its unchecked state.
            chk_MultiChannelBackup.Visible = LicenseHandler.CheckActivation(LICENSE_CAP.MULTI_CHANNEL_BACKUP);
        }

        /// <summary>
        /// Must be called before the form is used, since almost every handler and Init_Language
        /// read m_parentMan.
        /// </summary>
        public void SetParent(SearchViewMan parent)
        {
            m_parentMan = parent;
            Init_Language();
        }

        public void SetBackupPath(string path)
        {
            txt_Path.Text = path;
        }
        /// <summary>
        /// Applies the parent's localized strings to the title, labels, buttons and grid headers,
        /// then relabels the list info text in place.
        /// </summary>
        public void Init_Language()
        {
            base.TitleText = m_parentMan.m_Strings.strFILE_BACKUP;
            this.Text = m_parentMan.m_Strings.strFILE_BACKUP;

            btn_Backup.Text = m_parentMan.m_Strings.strBACKUP;
            btn_Stop.Text = m_parentMan.m_Strings.strSTOP;

            TimeLabel.Text = m_parentMan.m_Strings.strTimeOfDay;
            PathLabel.Text = m_parentMan.m_Strings.strPATH;
            FileFormatLabel.Text = m_parentMan.m_Strings.strFILE_FORMAT;

            btn_Close.Text = m_parentMan.m_Strings.strCLOSE;
            chkSecPassword.Text = m_parentMan.m_Strings.strUSE_SEC_PASSWORD;
            lblSecPassword.Text = m_parentMan.m_Strings.strNEW_PASSWORD;
            lblSecPasswordConfirm.Text = m_parentMan.m_Strings.strCONFIRM_PASSWORD;            
            chk_OneTimeScheduleBackup.Text = m_parentMan.m_Strings.strONETIME_SCHEDULEBACKUP;
            lbl_OneTimeScheduleBackup.Text = m_parentMan.m_Strings.strSTART_TIME;
            chk_MultiChannelBackup.Text = m_parentMan.m_Strings.strMULTI_CH_BACKUP;

            // Headers are written only when the grid has exactly eight columns; otherwise the grid
            // keeps its current headers.
            if (this.dgv_Backup.Columns.Count == 8)
            {
                this.dgv_Backup.Columns[0].HeaderText = "";
                this.dgv_Backup.Columns[1].HeaderText = m_parentMan.m_Strings.strNumber;
                this.dgv_Backup.Columns[2].HeaderText = m_parentMan.m_Strings.strCAMERA;
                this.dgv_Backup.Columns[3].HeaderText = m_parentMan.m_Strings.strSTORAGE;
                this.dgv_Backup.Columns[4].HeaderText = m_parentMan.m_Strings.strSTART_TIME;
                this.dgv_Backup.Columns[5].HeaderText = m_parentMan.m_Strings.strEND_TIME;
                this.dgv_Backup.Columns[6].HeaderText = m_parentMan.m_Strings.strSTATUS;
                this.dgv_Backup.Columns[7].HeaderText = "";
            }
            ChangeLanguageOfListInfo();
        }

        /// <summary>
        /// Stores the backup day and shows it in the date label using the selected date format.
        /// </summary>
        public void SetCurDate (DateTime curDate)
        {
            // The second argument is passed as 0 to the parent's conversion.
            m_CurDate = this.m_parentMan.ConvertDateTimeToSystemTime(curDate,0);
            
            String strDateForm = null;

            if (m_nDateFormat == DATE_FORMAT_TYPE.YYYY_MM_DD )
            {
                strDateForm = "yyyy-MM-dd ";
            }
            else if (m_nDateFormat == DATE_FORMAT_TYPE.MM_DD_YYYY)
            {
                strDateForm = "MM-dd-yyyy";
            }
            else if (m_nDateFormat == DATE_FORMAT_TYPE.DD_MM_YYYY)
            {
                strDateForm = "dd-MM-yy " ;
            }
            else
            {
                strDateForm = "yyyy-MM-dd ";
            }

            // For DD_MM_YYYY the label is built from the fields with a four-digit year, so day 5
            // of month 3 shows as "05-03-" followed by the full year.
            if (m_nDateFormat == DATE_FORMAT_TYPE.DD_MM_YYYY)
                DateLabel.Text = string.Format("{0:00}-{1:00}-{2:0000}", m_CurDate.wDay, m_CurDate.wMonth, m_CurDate.wYear);
            else
                DateLabel.Text = m_CurDate.ToDateTime().ToString(strDateForm);
        }

        /// <summary>
        /// Defaults the window to the first row's start time and one minute after it; an empty grid
        /// leaves both pickers unchanged.
        /// </summary>
        public void SetBackupTime()
        {
            if (this.dgv_Backup.Rows.Count > 0)
            {
                // StartRecTime is the text given to SetData, so it has to be in a form
                // DateTime.Parse accepts under the current culture, or a FormatException is
                // thrown.
                DateTime timeFromCam = DateTime.Parse(((BACKUP_ITEM)dgv_Backup.Rows[0].Tag).StartRecTime);
                StartTimePicker.SetCurrentTime(timeFromCam);
                EndTimePicker.SetCurrentTime(timeFromCam.AddMinutes(1));
            }
        }

        /// <summary>
        /// Relabels the three parts of the list info text after a language change but keeps the
        /// numbers. It expects the "A: n / B: n / C: n" layout written by SetListInfo.
        /// </summary>
        private void ChangeLanguageOfListInfo()
        {
            string strInfo;
            if (ListInfoLabel.Text.Length > 0)
            {
                // Locks on the label's current string instance while the text is rewritten.
                lock (ListInfoLabel.Text)
                {
                    strInfo = ListInfoLabel.Text;

                    // CHECK 항목
                    strInfo = strInfo.Remove(0, strInfo.IndexOf(":", 0));
                    // Everything before the first ':' is the check label. For "Check: 3 / OK: 0 /
                    // Waiting: 3" it is replaced, leaving ": 3 / OK: 0 / Waiting: 3" behind the
                    // new text.
                    strInfo = strInfo.Insert(0, m_parentMan.m_Strings.strCHECK);

                    // OK 항목
                    int nStart = strInfo.IndexOf("/", 0) + 2;
                    // nStart skips the first "/ " and nEnd is the second ':', so the span between
                    // them is the success label.
                    int nEnd = strInfo.IndexOf(":", strInfo.IndexOf(":", 0) + 1);
                    strInfo = strInfo.Remove(nStart, nEnd - nStart);
                    strInfo = strInfo.Insert(nStart, Language.GetInstance().GetText("IDS_CMS_SUCCEED2"));

                    // WAITING 항목
                    nStart = strInfo.LastIndexOf("/") + 2;
                    // The last "/ " and the last ':' frame the waiting label. All positions come
                    // from these characters, so the layout holds only while the label texts
                    // contain no ':' or '/'.
                    nEnd = strInfo.LastIndexOf(":");
                    strInfo = strInfo.Remove(nStart, nEnd - nStart);
                    strInfo = strInfo.Insert(nStart, m_parentMan.m_Strings.strWAITING);

                    ListInfoLabel.Text = strInfo;
                }
            }
        }

        /// <summary>
        /// Writes the summary line; the parameters are checked, waiting and success, but the line
        /// shows checked, success and waiting in that order.
        /// </summary>
        private void SetListInfo(int nChkCnt, int nWaitCnt, int nSuccessCnt)
        {
            string CHECK = m_parentMan.m_Strings.strCHECK;
            string OK = CommonLib.Language.GetInstance().GetText("IDS_CMS_SUCCEED2");
            string WAITING = m_parentMan.m_Strings.strWAITING;

            // Example: 3 checked, 1 waiting and 2 succeeded gives "Check: 3 / OK: 2 / Waiting: 1",
            // with the localized words in place of these.
            ListInfoLabel.Text = string.Format("{0}: {1} / {2}: {3} / {4}: {5}", CHECK, nChkCnt, OK, nSuccessCnt, WAITING, nWaitCnt);
        }

        /// <summary>
        /// Validates the path, time range, free space, camera presence, video availability and
        /// password, then either starts the first immediate backup or hands the checked cameras to
        /// the parent as a one-time schedule and closes.
        /// </summary>
        private void BackupBtn_Click(object sender, EventArgs e)
        {
            // Cleared at every start so that backup errors in this run are reported again.
            m_parentMan.m_bSkipBackupErrorMSG = false;
            // Output Path Error Check
            m_strPath = this.txt_Path.Text;

            if (m_strPath.Length == 0)    //경로를 입력하지 않았다.
            {
                m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, CommonLib.Language.GetInstance().GetText("IDS_CMS_BACKUP_FILE_PATH_CHECK"));
                return;
            }

            if (Directory.Exists(m_strPath) == false)    //경로를 잘못 입력했다.
            {                
                m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, CommonLib.Language.GetInstance().GetText("IDS_CMS_BACKUP_FILE_PATH_WRONG"));
                return;
            }

            // Both ends fall on the m_CurDate day, so a window can never cross midnight.
            m_startRecTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, StartTimePicker.m_nHour, StartTimePicker.m_nMinute, StartTimePicker.m_nSecond, 0);
            m_endRecTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, EndTimePicker.m_nHour, EndTimePicker.m_nMinute, EndTimePicker.m_nSecond, 0);

            // Equal times are rejected as well, so the window is at least one second long.
            if (m_startRecTime.ToDateTime() >= m_endRecTime.ToDateTime())   //끝시간을 시작 시간보다 크거나 같게 입력
            {
                m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, m_parentMan.m_Strings.strINVALID_TIME_RANGE);
                return;
            }

            //----------------------------------------

            if (!CheckCurFreeSpace())
                return;

            //Backup File의 저장 권장 공간(2GB이상)에 대한 Confirm Message 추가
            ulong FreeBytesAvailable, TotalNumberOfBytes, TotalNumberOfFreeBytes;
            // The free-space figures are read here only for the log line and the 2 GB check below.
            SearchViewMan.GetDiskFreeSpaceEx(m_strPath, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
            LogManager.OutputDebugString(LogLib.LOG_TYPE.INFORM, this, "Free space : " + TotalNumberOfFreeBytes + " Bytes \n " +
            "Available Free space : " + FreeBytesAvailable + " Bytes"
            , SUB_LOG_TYPE.BACKUP);

            // 2 × 1024³ = 2,147,483,648 bytes. The check uses the total free bytes of the drive
            // rather than the bytes available to the caller, and below it the user may still go on
            // by pressing OK.
            UInt64 nMinRecmdFreeSpace = (UInt64)2 * 1024 * 1024 * 1024;
            if (TotalNumberOfFreeBytes < nMinRecmdFreeSpace)    //Free Space:2GB 미만
            {
                Screen screen = Screen.FromControl(this);
                TwoBtnForm tbfPopup = new TwoBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, MSG_FORM_TYPE.OK, screen, this);
                tbfPopup.MessageText = CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_FREESPACE_CHECK");
                DialogResult dlgResult = tbfPopup.ShowDialog();
                if (dlgResult != DialogResult.OK)
                {
                    return;
                }
            }

            m_nTotalBackupItem = 0;

            // This check runs only when the grid and the parent's search list differ in size. Each
            // row's camera name in cell 2 is compared with the camera name of the first recording
            // of every search entry, and a checked row with no match stops the backup with a
            // disconnect warning.
            if (dgv_Backup.Rows.Count != m_parentMan.m_lstSearchTime.Count)
            {
                for (int i = 0; i < dgv_Backup.Rows.Count; i++)
                {
                    bool foundIt = false;

                    for (int j = 0; j < m_parentMan.m_lstSearchTime.Count; j++)
                    {
                        if (dgv_Backup.Rows[i].Cells[2].Value.ToString() == (m_parentMan.GetCameraName(m_parentMan.m_lstSearchTime[j].m_lstRecData[0].m_CamUuid.ToString())))
                        {
                            foundIt = true;
                            break;
                        }
                    }

                    if (foundIt == false && ((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[i].Cells[0]).CHECKED == true)
                    {
                        m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, String.Format(dgv_Backup.Rows[i].Cells[2].Value.ToString() + "\r\n" + CommonLib.Language.GetInstance().GetText("IDS_CMS_LOG_DISCONNECT")));
                        return;
                    }
                }
            }            

            // bAlreadySelected records that at least one row was checked, so that "nothing
            // selected" can be told apart from "no checked row has video".
            bool bAvailable = false;
            bool bAlreadySelected = false;

            // Checked rows with video in the window are flagged through BACKUP_ITEM.bChecked and
            // counted. Checked rows without video are marked as failures and unchecked. Unchecked
            // rows are unflagged. Every row's isFinished is cleared for the new run.
            for (int i = 0; i < dgv_Backup.Rows.Count; i++)
            {
                if (((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[i].Cells[0]).CHECKED == true)   //dgv_Backup의 해당 행의 체크박스가 체크돼 있다.
                {
                    if (bAlreadySelected == false)
                    {
                        bAlreadySelected = true;
                    }

                    // Asks the parent whether this camera has any recording between m_startRecTime
                    // and m_endRecTime.
                    bAvailable = m_parentMan.CheckAvailabilityOfVideoRange(((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).Uuid, m_startRecTime, m_endRecTime);

                    if (bAvailable == false)   //요청한 시간대에 일치하는 비디오가 하나도 없을 때
                    {  
                        dgv_Backup.Rows[i].Cells[7].Value = Language.GetInstance().GetText("IDS_CMS_FAILURE");
                        ((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[i].Cells[0]).CHECKED = false;
                        ((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).SetCheck(false);
                        if (Allcheck.Checked == true)
                        {
                            Allcheck.Checked = false;
                        }
                    }
                    else
                    {
                        ((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).SetCheck(true);
                        // CompleteBackupSearch 시 ExecuteBckup 여부 위해
                        m_nTotalBackupItem++;
                    }                   
                }
                else
                {
                    ((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).SetCheck(false);
                }

                ((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).isFinished = false;
            }

            // Forces an immediate repaint so the failure statuses and cleared boxes show before
            // any dialog below opens.
            dgv_Backup.Refresh();
    

            // With nothing queued the run never starts; the warning appears only when no row was
            // checked at all, because rows without video already show their failure status.
            if (m_nTotalBackupItem == 0)  //Backup 대상이 없는 경우
            {
                if (bAlreadySelected == false)
                {
                    m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, Language.GetInstance().GetText("IDS_CMS_MSG_NOITEM_SELECT"));
                }

                return;
            }

            // Password rules apply only when the SEC password box is checked, and both the
            // validity rule and the exact match with the confirmation must hold.
            if (chkSecPassword.Checked)  // Security 항목 Error Check
            {
                if (!CommUtil.CheckPasswordValidation(txtSecPassword.Text))
                {
                    m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, Language.GetInstance().GetText("IDS_CMS_PW_MUSTBE"));
                    return;
                }

                if (txtSecPassword.Text != txtSecPasswordConfirm.Text)
                {
                    m_parentMan.ShowOneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, this, this, Language.GetInstance().GetText("IDS_CMS_MSG_CONFIRM_PW"));
                    return;
                }
            }            

            // Unchecked schedule box means back up now: lock every input, enable Stop and start
            // the first camera. Later cameras are started from BackupComplete.
            if (!chk_OneTimeScheduleBackup.Checked)
            {
                btn_Backup.Enabled = false;
                Allcheck.Enabled = false;
                dgv_Backup.Enabled = false;
                cbo_FileFormat.Enabled = false;
                StartTimePicker.Enabled = false;
                EndTimePicker.Enabled = false;
                PathBtn.Enabled = false;

                chkSecPassword.Enabled = false;
                lblSecPassword.Enabled = false;
                txtSecPassword.Enabled = false;
                lblSecPasswordConfirm.Enabled = false;
                txtSecPasswordConfirm.Enabled = false;

                chk_OneTimeScheduleBackup.Enabled = false;
                dtp_OneTimeScheduleBackup.Enabled = false;


                btn_Stop.Enabled = true;

                m_bStart = true;
                m_nCurIndex = 0;

                // Clears the parent's record of cameras over three megapixels, so that
                // ShowNotificationForOverThreeMegaPixelAVIBackup at the end only covers this run.
                m_parentMan.m_lstAlreadyCheckedCamUIDForOberThreeMegaPixel.Clear();
                m_parentMan.m_lstCamUIDOverThreeMegaPixel.Clear();

                
                // Only the first camera of a multi-channel run uses MULTI_FIRST; BackupComplete
                // and the disconnect path start the following ones with MULTI.
                MULTI_BACKUP_TYPE eType = MULTI_BACKUP_TYPE.NORMAL;
                if (chk_MultiChannelBackup.Checked) 
                {
                    eType = MULTI_BACKUP_TYPE.MULTI_FIRST;
                }
                ExcuteBackup(eType);

                // Repaints both custom time pickers at once after they were disabled.
                StartTimePicker.Invalidate();
                StartTimePicker.Update();
                StartTimePicker.Refresh();

                EndTimePicker.Invalidate();
                EndTimePicker.Update();
                EndTimePicker.Refresh();
            }
            else
            {
                // Scheduled branch: every checked row becomes an OTSBChannel carrying the same
                // path, format, password and scheduled start, and nothing is backed up locally.
                string strPath = this.txt_Path.Text;
                DateTime scheduledTime = GetStartTime();
                uint FileFormatType = (uint)cbo_FileFormat.SelectedIndex;
                string UNCPath = "";

                string strSecPassword = string.Empty;

                if (chkSecPassword.Checked)
                    strSecPassword = txtSecPassword.Text;

                List<OTSBChannel> Otsbchannel = new List<OTSBChannel>();

                // Reads the grid checkbox, not BACKUP_ITEM.bChecked; rows without video were
                // already unchecked by the availability loop above.
                for (int index = 0; index < dgv_Backup.Rows.Count; index++)
                {
                    if (((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[index].Cells[0]).CHECKED == true)
                    {
                        BACKUP_ITEM item = (BACKUP_ITEM)dgv_Backup.Rows[index].Tag;
                        SYSTEM_TIME otsbStartTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, StartTimePicker.m_nHour, StartTimePicker.m_nMinute, StartTimePicker.m_nSecond, 0);
                        SYSTEM_TIME otsbEndTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, EndTimePicker.m_nHour, EndTimePicker.m_nMinute, EndTimePicker.m_nSecond, 0);

                        OTSBChannel channel = new OTSBChannel();
                        // The Uuid is turned to text and parsed back, which yields a Guid equal to
                        // it.
                        channel.CHANNEL_UID = Guid.Parse(item.Uuid.ToString());
                        channel.BACKUP_TYPE = (OTSB_BACKUP_TYPE)FileFormatType;
                        channel.BACKUP_PATH = strPath;

                        // The daylight-saving adjustment below matches the one in ExcuteBackup,
                        // applied per channel with each channel's own DST dates; the comments
                        // there trace it.
                        SYSTEM_TIME stDstStart, stDstEnd, stDuplicated, stDuplicatedEnd, tempTime;
                        
                        stDstStart = CommUtil.GetDaylightSavingStartTime(Guid.Parse(channel.CHANNEL_UID.ToString()), (int)otsbStartTime.wYear);
                        stDstEnd = CommUtil.GetDaylightSavingEndTime(Guid.Parse(channel.CHANNEL_UID.ToString()), (int)otsbStartTime.wYear);
                        stDuplicated = stDstEnd.AddSeconds(-3600);
                        stDuplicatedEnd = stDuplicated.AddSeconds(3599);
                        
                        if (stDstStart.ToDateTime() < otsbStartTime.ToDateTime())
                        {
                            if (otsbStartTime.ToDateTime() < stDstStart.ToDateTime().AddHours(1))
                            {
                                otsbStartTime = stDstStart.AddSeconds(3600);
                            }
                        }
                        if (stDstStart.ToDateTime() < otsbEndTime.ToDateTime())
                        {
                            if (otsbEndTime.ToDateTime() < stDstStart.ToDateTime().AddHours(1))
                            {
                                tempTime = stDstStart.AddSeconds(-1);
                                otsbEndTime = new SYSTEM_TIME(stDstStart.wYear, stDstStart.wMonth, stDstStart.wDay, tempTime.wHour, tempTime.wMinute, tempTime.wSecond, 0);
                            }
                        }

                        
                        // Looks up the recorder owning this channel; without one the bDST flags
                        // are left as set by the SYSTEM_TIME constructor.
                        Recorder recorder = m_parentMan.m_DataCenter.GetParentChannel(Guid.Parse(channel.CHANNEL_UID.ToString())) as Recorder;

                        if (recorder != null)
                        {
                            otsbStartTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(otsbStartTime.ToDateTime()) == true ? (byte)1 : (byte)0;
                            otsbEndTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(otsbEndTime.ToDateTime()) == true ? (byte)1 : (byte)0;


                        }
                        if (stDuplicated.ToDateTime() <= otsbStartTime.ToDateTime() && otsbStartTime.ToDateTime() <= stDuplicatedEnd.ToDateTime())
                        {
                            otsbStartTime.bDST = 1;
                        }
                        if (stDuplicated.ToDateTime() <= otsbEndTime.ToDateTime() && otsbEndTime.ToDateTime() <= stDuplicatedEnd.ToDateTime())
                        {
                            otsbEndTime.bDST = 0;
                        }

                        // Clamps the window to the recording range stored with the row: the start
                        // is not earlier than the recording start and the end is not later than
                        // the recording end.
                        SYSTEM_TIME temp = item.stStarRecTime;
                        if (temp > otsbStartTime)
                        {
                            otsbStartTime = temp;
                        }
                        SYSTEM_TIME temp2 = item.stEndRecTime;
                        if (temp2 < otsbEndTime)
                        {
                            otsbEndTime = temp2;
                        }


                        channel.REC_STARTTIME = otsbStartTime;
                        channel.REC_ENDTIME = otsbEndTime;
                        channel.BACKUP_STARTTIME = scheduledTime;
                        channel.BACKUP_UNC_PATH = UNCPath;
                        channel.SEC_PWD = strSecPassword;

                        Otsbchannel.Add(channel);
                    }
                }

                // Authority is released and the parent re-enabled before the form disposes itself,
                // because this branch ends the dialog.
                m_parentMan.ReqReleaseAuthority();
                m_parentMan.Req_OTSBackup(Otsbchannel);
                m_parentMan.EnableWindow(true);
                this.Dispose();
            }

        }

        /// <summary>
        /// Ends the parent's SEC list, but only for multi-channel runs.
        /// </summary>
        private void TerminateSecList()
        {
            if (chk_MultiChannelBackup.Checked)
            {
                m_parentMan.TerminateSecList();
            }
        }


        /// <summary>
        /// Starts the backup of the first row still flagged in BACKUP_ITEM.bChecked and clears that
        /// flag, so each call moves to the next queued row. It also sets the values
        /// UpdateProgressStatus uses.
        /// </summary>
        public void ExcuteBackup(MULTI_BACKUP_TYPE multiType = MULTI_BACKUP_TYPE.NORMAL)
        {
            Guid nSelecteduuid = Guid.Empty;
            // These placeholders are replaced further down before they are used.
            m_startRecTime = m_CurDate;
            m_endRecTime = m_CurDate;
            uint FileFormatType = (uint)cbo_FileFormat.SelectedIndex;
            string strPath = this.txt_Path.Text;

            BACKUP_ITEM BackupItem = new BACKUP_ITEM();

            //Backup 대상이 아닌 항목 건너띄기
            for (int i = 0; i < dgv_Backup.Rows.Count; i++)
            {
                if (((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).bChecked == true)
                {
                    m_nCurIndex = i;
                    BackupItem = (BACKUP_ITEM)dgv_Backup.Rows[i].Tag;
                    BackupItem.SetCheck(false);
                    break;
                }
            }

            nSelecteduuid = BackupItem.Uuid;

            // The window is read again from the pickers because each camera clamps it to its own
            // recording range further down.
            m_startRecTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, StartTimePicker.m_nHour, StartTimePicker.m_nMinute, StartTimePicker.m_nSecond, 0);
            m_endRecTime = new SYSTEM_TIME(m_CurDate.wYear, m_CurDate.wMonth, m_CurDate.wDay, EndTimePicker.m_nHour, EndTimePicker.m_nMinute, EndTimePicker.m_nSecond, 0);

            SYSTEM_TIME stDstStart, stDstEnd, stDuplicated, stDuplicatedEnd, tempTime;

            //--this is code to check if file backup over DST

            stDstStart = CommUtil.GetDaylightSavingStartTime(nSelecteduuid, (int)m_startRecTime.wYear);
            stDstEnd = CommUtil.GetDaylightSavingEndTime(nSelecteduuid, (int)m_startRecTime.wYear);
            stDuplicated = stDstEnd.AddSeconds(-3600);
            stDuplicatedEnd = stDuplicated.AddSeconds(3599);

            // A start inside the hour skipped when DST begins moves to one hour after DST start.
            // With DST starting at 02:00, a start of 02:30 becomes 03:00.
            if (stDstStart.ToDateTime() < m_startRecTime.ToDateTime())
            {
                if (m_startRecTime.ToDateTime() < stDstStart.ToDateTime().AddHours(1))
                {
                    m_startRecTime = stDstStart.AddSeconds(3600);
                }
            }
            // An end inside that skipped hour moves to one second before DST start, on the DST
            // start date: an end of 02:30 becomes 01:59:59.
            if (stDstStart.ToDateTime() < m_endRecTime.ToDateTime())
            {
                if (m_endRecTime.ToDateTime() < stDstStart.ToDateTime().AddHours(1))
                {
                    tempTime = stDstStart.AddSeconds(-1);
                    m_endRecTime = new SYSTEM_TIME(stDstStart.wYear, stDstStart.wMonth, stDstStart.wDay, tempTime.wHour, tempTime.wMinute, tempTime.wSecond, 0);
                }
            }
            //-----
            Recorder recorder = (m_parentMan.m_DataCenter.GetParentChannel(nSelecteduuid) as Recorder);

            // The bDST flags follow the recorder's time zone; without a recorder they stay as the
            // constructor set them.
            if (recorder != null)
            {
                m_startRecTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(m_startRecTime.ToDateTime()) == true ? (byte)1 : (byte)0;
                m_endRecTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(m_endRecTime.ToDateTime()) == true ? (byte)1 : (byte)0;
            }
            // Inside the repeated hour the start is flagged as DST time and the end as standard
            // time, so the range covers both passes of that hour.
            if (stDuplicated.ToDateTime() <= m_startRecTime.ToDateTime() && m_startRecTime.ToDateTime() <= stDuplicatedEnd.ToDateTime())
            {
                m_startRecTime.bDST = 1;
            }
            if (stDuplicated.ToDateTime() <= m_endRecTime.ToDateTime() && m_endRecTime.ToDateTime() <= stDuplicatedEnd.ToDateTime())
            {
                m_endRecTime.bDST = 0;
            }

            // Clamps to the row's recording range so the request never asks for time before its
            // first or after its last recording.
            SYSTEM_TIME temp = BackupItem.stStarRecTime;
            if (temp > m_startRecTime)
            {
                m_startRecTime = temp;
            }
            SYSTEM_TIME temp2 = BackupItem.stEndRecTime;
            if (temp2 < m_endRecTime)
            {
                m_endRecTime = temp2;
            }
            m_bDstDuplicateTimeFlag = false;
            // Because && binds tighter than ||, this reads as "both ends after DST end, or both
            // ends before the repeated hour". Then the plain tick difference is used; otherwise
            // the range touches the repeated hour, 3600 is added and the flag is set.
            if ((stDstEnd.ToDateTime() < m_startRecTime.ToDateTime() && stDstEnd.ToDateTime() < m_endRecTime.ToDateTime())
                || stDuplicated.ToDateTime() > m_startRecTime.ToDateTime() && stDuplicated.ToDateTime() > m_endRecTime.ToDateTime())
            {
                m_totalTime = m_endRecTime.Ticks - m_startRecTime.Ticks;  //Calculate Total Time for individul backup
            }
            else
            {
                m_totalTime = m_endRecTime.Ticks - m_startRecTime.Ticks + 3600;  //Calculate Total Time for individul backup
                m_bDstDuplicateTimeFlag = true;
            }

            // Output name is model, underscore and camera name plus the extension: model "M1" and
            // camera "Cam2" in SEC give "M1_Cam2.sec".
            string strModelName = m_parentMan.GetModelNamebyCamUID(nSelecteduuid.ToString());
            string strCamName = dgv_Backup.Rows[m_nCurIndex].Cells[2].Value.ToString();
            // File name (model name + camera name)
            string strData = strModelName + "_" + strCamName;
            if (FileFormatType == 1)
            {
                strData += ".avi";
            }
            else
            {
                strData += ".sec";
            }

            string strSecPassword = string.Empty;

            if (chkSecPassword.Checked)
                strSecPassword = txtSecPassword.Text;

            // Privacy masking is passed as an empty array.
            List<PrivacyMasking> lstMask = new List<PrivacyMasking>();

            // The parent runs the backup; progress comes back through UpdateProgressStatus and the
            // end through BackupComplete.
            m_parentMan.StartBackup(nSelecteduuid, m_startRecTime, m_endRecTime, (BACKUP_TYPE)FileFormatType, strPath, strData, strSecPassword, lstMask.ToArray(), multiType);
            m_nCurBackupUuid = nSelecteduuid;
            // Waiting leaves out the camera just started: 3 queued and 0 done show 2 waiting.
            SetListInfo(m_nTotalBackupItem, (m_nTotalBackupItem - m_nCompleteCnt - 1), m_nCompleteCnt);

        }

        /// <summary>
        /// Reacts to cameras disconnecting: warns, stops the current backup if its camera is gone,
        /// removes those cameras' rows, recounts the run and starts the next camera, finishes, or
        /// only corrects the counts.
        /// </summary>
        public void ForceBackupResetByDeviceDisconnect(List<Guid> ltCam)
        {
            // Nothing to do when none of the cameras is in the grid or the current row was already
            // removed.
            if (!IsCamUIDExist(ltCam) || m_nCurIndex < 0)
                return;

            Guid nUuid = ((BACKUP_ITEM)dgv_Backup.Rows[m_nCurIndex].Tag).Uuid;

            // bBackup ends up true only while a backup is running and its camera is still
            // connected.
            bool bBackup = m_bStart;

            if (m_bStart)
            {
                Screen screen = Screen.FromControl(this);
                // These notices are shown without blocking so the reset below continues at once.
                new OneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR,screen, this) { MessageText = m_parentMan.m_Strings.strDevice_DISCONNECT_WHILE_BACKUP, TopMost = true }.Show();
                
                if (ltCam.Exists(u => u == nUuid))
                {
                    // Stop current backup
                    m_parentMan.StopBackup(nUuid);
                    bBackup = false;                    
                    new OneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR,screen, this) { MessageText = String.Format("{0}\r\n{1}", dgv_Backup.Rows[m_nCurIndex].Cells[2].Value.ToString(), CommonLib.Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_FORCESTOP")), TopMost=true}.Show();
                }
            }

            // Must run after the current row's Uuid was read above, because removal shifts row
            // indices and can set m_nCurIndex to -1.
            DeleteBackupItemByCamUID(ltCam);

            // Recount from the grid: every checked row is in the run, and one whose bChecked flag
            // is already cleared was taken by ExcuteBackup, so it counts as complete. That
            // includes the row running now.
            m_nTotalBackupItem = 0;
            m_nCompleteCnt = 0;

            for (int i = 0; i < dgv_Backup.Rows.Count; i++)
            {
                if (((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[i].Cells[0]).CHECKED == true)
                {
                    m_nTotalBackupItem++;
                    if (((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).bChecked == false)
                    {
                        m_nCompleteCnt++;
                    }
                }
            }

            if (m_bStart)
            {
                if (dgv_Backup.Rows.Count > 0)
                {
                    // Queued rows remain and nothing is running because the current camera was
                    // stopped, so the next one is started.
                    if (m_nTotalBackupItem > 0 && m_nTotalBackupItem != m_nCompleteCnt && bBackup == false)
                    {
                        MULTI_BACKUP_TYPE type = MULTI_BACKUP_TYPE.NORMAL;
                        if (chk_MultiChannelBackup.Checked) 
                        {
                            type = MULTI_BACKUP_TYPE.MULTI;
                        }
                        ExcuteBackup(type);
                    }
                    else if (m_nTotalBackupItem == 0 || m_nTotalBackupItem == m_nCompleteCnt && bBackup == false)
                    {
                        SetListInfo(m_nTotalBackupItem, 0 , m_nCompleteCnt);
                        m_bStart = false;

                        if (m_parentMan.m_lstCamUIDOverThreeMegaPixel.Count > 0)
                        {
                            m_parentMan.ShowNotificationForOverThreeMegaPixelAVIBackup();
                        }

                        SetBackupUI(true);
                    }
                    else if (m_nTotalBackupItem > 0 )
                    {
                        if (bBackup)
                        {
                            m_nCompleteCnt--;
                            SetListInfo(m_nTotalBackupItem, (m_nTotalBackupItem - m_nCompleteCnt-1), m_nCompleteCnt);
                        }
                    }
                }
                // No backup item.
                else
                {
                    TerminateSecList();
                    SetListInfo(0, 0, 0);
                    m_bStart = false;

                    if (m_parentMan.m_lstCamUIDOverThreeMegaPixel.Count > 0)
                    {
                        m_parentMan.ShowNotificationForOverThreeMegaPixelAVIBackup();
                    }

                    SetBackupUI(true);
                }
            }
            else
            {
                // With no run active, the label only shows the remaining checked count.
                SetListInfo(m_nTotalBackupItem, 0, 0);
            }
        }

        /// <summary>
        /// Returns every row's camera Guid in grid order, checked or not.
        /// </summary>
        public List<Guid> GetAllCamUIDForBackup()
        {
            List<Guid> ltCamUID = new List<Guid>();

            for (int i = 0; i < dgv_Backup.Rows.Count; i++)
            {
                ltCamUID.Add(((BACKUP_ITEM)dgv_Backup.Rows[i].Tag).Uuid);
            }

            return ltCamUID;
        }

        /// <summary>
        /// True when any of the given cameras has a row in the grid; an empty list gives false.
        /// </summary>
        public bool IsCamUIDExist(List<Guid> ltCam)
        {
            Guid nUuid = Guid.Empty;
            for (int i = 0; i < ltCam.Count; i++)
            {
                for (int j = 0; j < dgv_Backup.Rows.Count; j++)
                {
                    nUuid = ((BACKUP_ITEM)dgv_Backup.Rows[j].Tag).Uuid;
                    if (ltCam[i] == nUuid)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the first row found for each given camera, keeping m_nCurIndex on the same row.
        /// With the current row at 2, removing row 0 makes it 1, and removing row 2 makes it -1.
        /// </summary>
        private void DeleteBackupItemByCamUID(List<Guid> ltCam)
        {
            Guid nUuid = Guid.Empty;
            for (int i = 0; i < ltCam.Count; i++)
            {
                for (int j = 0; j < dgv_Backup.Rows.Count; j++)
                {
                    nUuid = ((BACKUP_ITEM)dgv_Backup.Rows[j].Tag).Uuid;
                    if (ltCam[i] == nUuid)
                    {
                        if (m_nCurIndex > j)
                        {
                            m_nCurIndex--;
                        }
                        else if (m_nCurIndex == j)
                        {
                            m_nCurIndex = -1;
                        }
                        dgv_Backup.Rows.RemoveAt(j);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Only a true argument does anything: it unlocks the inputs, restores the waiting statuses
        /// of checked rows, zeroes the progress bars and resets the run counters.
        /// </summary>
        private void SetBackupUI(bool bStop)
        {
            if (bStop)
            {
                btn_Backup.Enabled = true;
                Allcheck.Enabled = true;
                dgv_Backup.Enabled = true;
                cbo_FileFormat.Enabled = true;
                StartTimePicker.Enabled = true;
                EndTimePicker.Enabled = true;
                PathBtn.Enabled = true;

                chk_OneTimeScheduleBackup.Enabled = true;
                dtp_OneTimeScheduleBackup.Enabled = true;

                // The password controls are unlocked only for SEC, at index 0, and its text boxes
                // only while the password box is checked.
                if (cbo_FileFormat.SelectedIndex == 0)
                {
                    chkSecPassword.Enabled = true;
                    if (chkSecPassword.Checked)
                    {
                        lblSecPassword.Enabled = true;
                        txtSecPassword.Enabled = true;
                        lblSecPasswordConfirm.Enabled = true;
                        txtSecPasswordConfirm.Enabled = true;
                    }
                }

                ProgressbarResetAll();

                nTotalChkCnt = 0;

                // Rows without permission keep their permission message and are not counted.
                for (int i = 0; i < this.dgv_Backup.Rows.Count; i++)
                {
                    CustomDataGridViewCheckBoxCell cell = (CustomDataGridViewCheckBoxCell)this.dgv_Backup.Rows[i].Cells[0];
                    if (cell.Cap == true)
                    {
                        if (cell.CHECKED == true)
                        {
                            this.dgv_Backup.Rows[i].Cells[7].Value = Language.GetInstance().GetText("IDS_CMS_WAITING");
                            nTotalChkCnt++;
                        }
                        else
                        {
                            this.dgv_Backup.Rows[i].Cells[7].Value = "";
                        }
                    }
                }
                SetListInfo(nTotalChkCnt, nTotalChkCnt, 0);

                m_nCompleteCnt = 0;
                m_totalTime = 0;
                m_nCurIndex = 0;
                m_nTotalBackupItem = 0;
                m_nDuplicateIndex = 1;
                this.dgv_Backup.Invalidate();

                btn_Stop.Enabled = false;
            }
        }

        private delegate void BackupStopDelegate(bool bShowMsg = false, string msg = "");
        
        /// <summary>
        /// Stops the current camera's backup and returns the form to its idle state; it can be
        /// called from any thread and is marshalled onto the UI thread first.
        /// </summary>
        public void BackupStop(bool bShowMsg = false,string msg ="")
        {
            if (btn_Backup.InvokeRequired)
            {
                BackupStopDelegate rdgc = (bShowMsg1, msg1) =>  BackupStop(bShowMsg1, msg1);
                // Invoke blocks the calling thread until the UI thread has run BackupStop.
                this.Invoke(rdgc, new object[] { bShowMsg, msg });
                return;
            }
            m_bStart = false;
            if (dgv_Backup.Rows.Count > 0)
            {
                // The camera is taken from the row at m_nCurIndex, so this needs a valid current
                // index.
                Guid nUuid = ((BACKUP_ITEM)dgv_Backup.Rows[m_nCurIndex].Tag).Uuid;
                m_parentMan.StopBackup(nUuid);
            }
            // Waits one second on the UI thread before the follow-up work.
            Thread.Sleep(1000);
            if (m_parentMan.m_lstCamUIDOverThreeMegaPixel.Count > 0)
            {
                m_parentMan.ShowNotificationForOverThreeMegaPixelAVIBackup();
            }

            if (bShowMsg == true)
            {
                Screen screen = Screen.FromControl(this);

                // The message is shown only while no other one from here is open; the field is
                // cleared again once it closes.
                if (m_FreeBoxMsgForm == null)
                {
                    m_FreeBoxMsgForm = new OneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, screen, this);
                    m_FreeBoxMsgForm.MessageText = msg;
                    m_FreeBoxMsgForm.ShowDialog();
                    m_FreeBoxMsgForm.Close();
                    m_FreeBoxMsgForm = null;
                }
            }
            TerminateSecList();
            
            SetBackupUI(true);

        }

        /// <summary>
        /// Stops a running backup after the user confirms; it does nothing when no run is queued or
        /// the grid is empty.
        /// </summary>
        private void StopBtn_Click(object sender, EventArgs e)
        {
           
            if (m_nTotalBackupItem == 0)
            {
                return;
            }

            if (dgv_Backup.Rows.Count == 0)
            {
                return;
            }

            Screen screen = Screen.FromControl(this);
            DialogResult result = new TwoBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, MSG_FORM_TYPE.OK, screen, this)
            {
                MessageText = Language.GetInstance().GetText("IDS_CMS_BACKUP_FORCE_STOP")
            }.ShowDialog();
            if (result != System.Windows.Forms.DialogResult.OK)
            {
                // On cancel the start picker is shown again and the backup continues.
                StartTimePicker.Show();
                return;
            }

            BackupStop();
            StartTimePicker.Invalidate();
            StartTimePicker.Update();
            StartTimePicker.Refresh();

            EndTimePicker.Invalidate();
            EndTimePicker.Update();
            EndTimePicker.Refresh();
        }

        /// <summary>
        /// Handles both the Close button and FormClosing. An unfinished run is stopped first, then
        /// the counters are reset, the parent re-enabled, authority released and the form disposed.
        /// </summary>
        private void CloseBtn_Click(object sender, EventArgs e)
        {
            // With an empty grid the form closes at once, without releasing authority.
            if (dgv_Backup.Rows.Count == 0)
            {
                m_parentMan.EnableWindow(true);
                Dispose();
                return;
            }

            if (m_nTotalBackupItem != m_nCompleteCnt)
            {
                Screen screen = Screen.FromControl(this);

                // The comparison is on the exact type, so only a plain Button sender while the
                // parent's login check is on gets the confirm dialog. Every other case stops at
                // once and only informs the user.
                if (m_parentMan.m_bCheckLoginState && sender.GetType() == typeof(System.Windows.Forms.Button))
                {
                    DialogResult result = new TwoBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, MSG_FORM_TYPE.OK, screen,this)
                    {
                        MessageText = m_parentMan.m_Strings.strBACKUP_FORCE_STOP2 
                    }.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        BackupStop();
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    BackupStop();
                    using (OneBtnForm obfPopup = new OneBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, screen, this) { 
                            MessageText = m_parentMan.m_Strings.strBACKUP_FORCE_STOP})                   
                        obfPopup.ShowDialog();
                }
            }
             
            // Waits one second on the UI thread before the counters are reset.
            Thread.Sleep(1000);

            m_bStart = false;

            m_nCompleteCnt = 0;
            m_totalTime = 0;
            m_nCurIndex = 0;
            m_nTotalBackupItem = 0;
            m_nDuplicateIndex = 1;

            m_parentMan.EnableWindow(true);
            m_parentMan.ReqReleaseAuthority();
            Dispose();
        }

        /// <summary>
        /// The chosen folder also goes to the parent's m_BackupPath; cancelling keeps the previous
        /// path.
        /// </summary>
        private void PathBtn_Click(object sender, EventArgs e)
        {
            dlg = new FolderBrowserDialog();
            dlg.Description = CommonLib.Language.GetInstance().GetText("IDS_CMS_BACKUP_PATH");  //"백업 경로 선택";

            dlg.ShowNewFolderButton = true;
            dlg.RootFolder = System.Environment.SpecialFolder.MyComputer;

            if (dlg.ShowDialog(this) == DialogResult.OK)
            {
                txt_Path.Text = dlg.SelectedPath;
                m_parentMan.m_BackupPath = dlg.SelectedPath;
            }
        }

        /// <summary>
        /// Removes every row, together with the BACKUP_ITEM stored in each row's Tag.
        /// </summary>
        public void ClearBackupList()
        {
            this.dgv_Backup.Rows.Clear();
        }

        /// <summary>
        /// Appends one camera row and stores its BACKUP_ITEM in the row Tag, which every other
        /// method casts back, so rows have to come from here.
        /// </summary>
        public void SetData(String strName, String startRecTime, SYSTEM_TIME stStart, String endRecTime, SYSTEM_TIME stEnd, Guid nUuid, bool backupCap)
        {
            BACKUP_ITEM item = new BACKUP_ITEM();
            item.Set(nUuid, strName, startRecTime, stStart, endRecTime, stEnd, backupCap);

            cell1 = new CustomDataGridViewCheckBoxCell();
            cell2 = new CustomDataGridViewTextBoxCell();
            cell3 = new CustomDataGridViewTextBoxCell();
            cell4 = new CustomDataGridViewTextBoxCell();
            cell5 = new CustomDataGridViewTextBoxCell();
            cell6 = new CustomDataGridViewTextBoxCell();
            cell7 = new CustomDataGridViewProgressBarCell();

            cell1.CHECKED = false;
            int index = this.dgv_Backup.Rows.Count;
            // The number column is the 1-based position when the row is added and is not
            // renumbered when rows are removed later.
            cell2.Value = (index + 1).ToString();
            cell3.Value = strName;
            cell4.Value = Language.GetInstance().GetText("IDS_CMS_REMOTE");
            cell5.Value = startRecTime;
            cell6.Value = endRecTime;
            
            cell7.VALUE = 0;
            
            this.searchRow = new DataGridViewRow();
            this.searchRow.Cells.Add(cell1);
            this.searchRow.Cells.Add(cell2);
            this.searchRow.Cells.Add(cell3);
            this.searchRow.Cells.Add(cell4);
            this.searchRow.Cells.Add(cell5);
            this.searchRow.Cells.Add(cell6);
            this.searchRow.Cells.Add(cell7);

            this.dgv_Backup.Rows.Insert(index, this.searchRow);

            // Without backup permission the row shows the permission error, and Cap = false keeps
            // both clicks and the all-check from checking it.
            if (backupCap == false)
            {
                this.dgv_Backup.Rows[index].Cells[7].Value = Language.GetInstance().GetText("IDS_CMS_MSG_ERR_PERMISSION");
                ((CustomDataGridViewCheckBoxCell)this.dgv_Backup.Rows[index].Cells[0]).Cap = false;
            }

            // Height 24 is the row height the scroll arithmetic in vsb_Backup_ValueChanged
            // assumes.
            this.searchRow.Height = 24;
            this.searchRow.Tag = item;

            // Scrolls back to the top and recomputes the scroll range for the new row count.
            vsb_Backup.Value = 0;
            vsb_Backup_ValueChanged(vsb_Backup, null);
        }

        public void SetDateFormat(DATE_FORMAT_TYPE nDateTypeFormat)
        {
            m_nDateFormat = nDateTypeFormat;
        }
        private delegate bool CheckCurFreeSpaceDelegate();
        /// <summary>
        /// Asks the parent whether the backup path has enough free space, with the started flag;
        /// when called off the UI thread it runs there through Invoke.
        /// </summary>
        public bool CheckCurFreeSpace()
        {
            if (btn_Backup.InvokeRequired)
            {
                CheckCurFreeSpaceDelegate cdgg = () =>  CheckCurFreeSpace();
                return (bool)this.Invoke(cdgg);
            }
           return  m_parentMan.CheckCurFreeSpace(m_strPath, m_bStart);
        }
        /// <summary>
        /// Sets the current row's progress bar and percentage text from the time the backup has
        /// reached, at most once every 500 ms.
        /// </summary>
        public void UpdateProgressStatus(SYSTEM_TIME curBackupTime, bool isVideo = true)
        {
            uint nCurrentTime = Win32API.GetTickCount();
            // Unsigned subtraction keeps the interval right when the 32-bit tick count wraps
            // around.
            if (nCurrentTime - m_nUpdateProgressTime < 500)
            {
                return;
            }

            // The timestamp moves on before m_bStart is checked, so a report while stopped also
            // uses up the 500 ms slot.
            m_nUpdateProgressTime = nCurrentTime;

            if (!m_bStart)
                return;

            double nPercent = 0.0;

            if (m_totalTime == 0)
            {
                nPercent = 100.0;
            }
            else
            {
                // Percent is elapsed ticks over the total span, clamped to 0..100. With a start of
                // 1000, a total of 600 and a current time of 1300 it gives 50.
                double processedTime = Convert.ToDouble(curBackupTime.Ticks) - Convert.ToDouble(m_startRecTime.Ticks);
                nPercent = (processedTime) / ((double)m_totalTime) * 100;

                if (nPercent < 0)
                {
                    nPercent = 0;
                }
                else if (nPercent > 100)
                {
                    nPercent = 100;
                }
            }

            // In POS search mode video maps onto 0–90% and anything else onto 90–100%: 50% video
            // shows 45, and 50% of the rest shows 95.
            if (m_parentMan.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.POS)
            {
                if (isVideo)
                {
                    nPercent = nPercent * 90.0 / 100.0;
                }
                else
                {
                    nPercent = 90.0 + (nPercent * 10.0 / 100.0);
                }
            }

            ((CustomDataGridViewProgressBarCell)dgv_Backup.Rows[m_nCurIndex].Cells[6]).VALUE = (int)nPercent;

            dgv_Backup.InvalidateCell(dgv_Backup.Rows[m_nCurIndex].Cells[6]);

            String strNum = string.Format("{0:#0.00}%", nPercent);
            // "100.00%" is never written here; BackupComplete writes the final status text.
            if(strNum != "100.00%" )
            {
                if (((string)dgv_Backup.Rows[m_nCurIndex].Cells[7].Value != strNum))
                {
                    DoUpdateProgressStatus(strNum);
                }
            }
        }

        private delegate void UpdateProgressStatusDelegate(String strNum);
   
        /// <summary>
        /// Writes the percentage into the current row's status cell on the UI thread.
        /// </summary>
        private void DoUpdateProgressStatus(String strNum)
        {
            if (dgv_Backup.InvokeRequired)
            {
                UpdateProgressStatusDelegate rdgs = (strNum1) => DoUpdateProgressStatus(strNum1);
                this.Invoke(rdgs, new object[] { strNum });
                return;
            }
            dgv_Backup.Rows[m_nCurIndex].Cells[7].Value = strNum;
        
        }

        /// <summary>
        /// Zeroes the progress bar in cell 6 of every row and repaints the grid.
        /// </summary>
        public void ProgressbarResetAll()
        {
            foreach (DataGridViewRow row in dgv_Backup.Rows)
            {
                ((CustomDataGridViewProgressBarCell)row.Cells[6]).VALUE = 0;
            }
            dgv_Backup.Invalidate();
        }

        public Guid GetCurBackupUID()
        {
            return m_nCurBackupUuid;
        }
        private delegate void BackupCompleteDelegate(String message);   //로딩 Thread에서 form에 접근하기 위해 
        /// <summary>
        /// Called when one camera's backup ends, from any thread. It writes the result, then either
        /// starts the next queued camera after three seconds or ends the run, resets the form and
        /// offers to open the output folder.
        /// </summary>
        public void BackupComplete(String message)
        {
            if (btn_Backup.InvokeRequired)
            {
                BackupCompleteDelegate rdgg = (message1) =>  BackupComplete(message1);
                this.Invoke(rdgg, new object[] { message } );
                return;
            }

            if (dgv_Backup.Rows.Count == 0)
            {
                return;
            }

            // Only the exact text "100%" fills the bar; any other message is written as the status
            // and leaves the bar as it is.
            if (message == "100%")
            {
                ((CustomDataGridViewProgressBarCell)dgv_Backup.Rows[m_nCurIndex].Cells[6]).VALUE = 100;
                dgv_Backup.InvalidateCell(dgv_Backup.Rows[m_nCurIndex].Cells[6]);
            }

            dgv_Backup.Rows[m_nCurIndex].Cells[7].Value = message;

            m_nCompleteCnt++;

            if (m_nTotalBackupItem > m_nCompleteCnt)
            {
                // Sleeps three seconds on the UI thread before the next camera starts.
                Thread.Sleep(3000);

                MULTI_BACKUP_TYPE type = MULTI_BACKUP_TYPE.NORMAL;
                if (chk_MultiChannelBackup.Checked) 
                {
                    type = MULTI_BACKUP_TYPE.MULTI;
                }
                ExcuteBackup(type);
            }
            else
            {
                TerminateSecList(); 
                if (m_parentMan.m_lstCamUIDOverThreeMegaPixel.Count > 0)
                {
                    m_parentMan.ShowNotificationForOverThreeMegaPixelAVIBackup();
                }

                btn_Backup.Enabled = true;
                Allcheck.Enabled = true;
                dgv_Backup.Enabled = true;
                cbo_FileFormat.Enabled = true;
                StartTimePicker.Enabled = true;
                EndTimePicker.Enabled = true;
                PathBtn.Enabled = true;

                chk_OneTimeScheduleBackup.Enabled = true;
                dtp_OneTimeScheduleBackup.Enabled = true;

                if (cbo_FileFormat.SelectedIndex == 0)
                {
                    chkSecPassword.Enabled = true;
                    if (chkSecPassword.Checked)
                    {
                        lblSecPassword.Enabled = true;
                        txtSecPassword.Enabled = true;
                        lblSecPasswordConfirm.Enabled = true;
                        txtSecPasswordConfirm.Enabled = true;
                    }
                }

                btn_Stop.Enabled = false;

                ProgressbarResetAll();

                int progressCnt = 0;
                // Unchecks every row so the next run starts with nothing selected.
                for (progressCnt = 0; progressCnt < dgv_Backup.Rows.Count; progressCnt++)
                {
                    if (((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[progressCnt].Cells[0]).CHECKED == true)
                    {
                        ((CustomDataGridViewCheckBoxCell)dgv_Backup.Rows[progressCnt].Cells[0]).CHECKED = false;
                        dgv_Backup.InvalidateCell(dgv_Backup.Rows[progressCnt].Cells[0]);  // !!Row Invalidate가 아니라 지정한 Row의 Cell invalidate함수를 call하세요!!

                    }
                }
                Allcheck.Checked = false;

                // The summary keeps the final success count before the counters are zeroed.
                SetListInfo(0, 0, m_nCompleteCnt);
                m_nCompleteCnt = 0;
                m_totalTime = 0;
                m_nCurIndex = 0;
                m_nTotalBackupItem = 0;
                m_nDuplicateIndex = 1;
                m_bStart = false;

                Screen screen = Screen.FromControl(this);
                if (new TwoBtnForm("File Backup", MSG_IMAGE_TYPE.NORMAL, MSG_FORM_TYPE.YES, screen ,this)
                    { MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_COMPLETE") }.ShowDialog()
                    == System.Windows.Forms.DialogResult.OK)
                {
                    Process exProcess = new Process();
                    // Opens the folder with xdg-open on Unix and explorer.exe elsewhere, with the
                    // path in quotes so spaces survive.
                    ProcessStartInfo startInfo = new ProcessStartInfo(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer.exe");

                    String strCmdLine = txt_Path.Text;
                    startInfo.Arguments = "\"" + strCmdLine + "\"";
                    exProcess.StartInfo = startInfo;
                    exProcess.Start();
                }
            }
        }

        /// <summary>
        /// Title-bar close: always asks before stopping an unfinished run, then unlocks the inputs,
        /// resets the run, sets DialogResult to OK and disposes the form.
        /// </summary>
        public override void CloseTitle()
        {
            if (dgv_Backup.Rows.Count == 0)
            {
                DialogResult = DialogResult.OK;
                m_parentMan.EnableWindow(true);
                Dispose();
                return;
            }

            if (m_nTotalBackupItem != m_nCompleteCnt)
            {
                Screen screen = Screen.FromControl(this);
                DialogResult result = new TwoBtnForm(m_parentMan.m_Strings.strWARNING, MSG_IMAGE_TYPE.ERROR, MSG_FORM_TYPE.OK, screen,this)
                {
                    MessageText = Language.GetInstance().GetText("IDS_CMS_BACKUP_FORCE_STOP")
                }.ShowDialog();
                if (result == DialogResult.OK)
                {
                    BackupStop();
                }
                else
                {
                    return;
                }
            }

            // Waits one second on the UI thread before the inputs are unlocked.
            Thread.Sleep(1000);

            btn_Backup.Enabled = true;
            Allcheck.Enabled = true;
            dgv_Backup.Enabled = true;
            cbo_FileFormat.Enabled = true;
            StartTimePicker.Enabled = true;
            EndTimePicker.Enabled = true;
            PathBtn.Enabled = true;

            chk_OneTimeScheduleBackup.Enabled = true;
            dtp_OneTimeScheduleBackup.Enabled = true;

            if (cbo_FileFormat.SelectedIndex == 0)
            {
                chkSecPassword.Enabled = true;
                if (chkSecPassword.Checked)
                {
                    lblSecPassword.Enabled = true;
                    txtSecPassword.Enabled = true;
                    lblSecPasswordConfirm.Enabled = true;
                    txtSecPasswordConfirm.Enabled = true;
                }
            }

            ProgressbarResetAll();

            m_bStart = false;
            m_nCompleteCnt = 0;
            m_totalTime = 0;
            m_nCurIndex = 0;
            m_nTotalBackupItem = 0;
            m_nDuplicateIndex = 1;
            DialogResult = DialogResult.OK;
            m_parentMan.EnableWindow(true);
            m_parentMan.ReqReleaseAuthority();
            Dispose();
        }

        /// <summary>
        /// Checks or unchecks every row that has permission, matching the all-check box, and sets
        /// statuses and counts to match.
        /// </summary>
        private void Allcheck_Click(object sender, EventArgs e)
        {
            if (Allcheck.Checked)    //dgv_Backup의 Allcheck 체크할 때
            {   
                int cnt = 0;
                for (int i = 0; i < dgv_Backup.Rows.Count; i++)
                {
                    CustomDataGridViewCheckBoxCell cell = (CustomDataGridViewCheckBoxCell)this.dgv_Backup.Rows[i].Cells[0];
                    
                    if (cell.Cap == true)
                    {
                        cell.CHECKED = true;
                        this.dgv_Backup.Rows[i].Cells[7].Value = Language.GetInstance().GetText("IDS_CMS_WAITING");
                    }
                    else
                    {
                        cnt++;
                    }
                }

                // Rows without permission are left out: 5 rows with 1 such row report 4 checked
                // and 4 waiting.
                SetListInfo(dgv_Backup.Rows.Count - cnt, dgv_Backup.Rows.Count - cnt, 0);
            }
            else //dgv_Backup의 Allcheck 체크해제할 때
            { 
                for (int i = 0; i < this.dgv_Backup.Rows.Count; i++)
                {
                    CustomDataGridViewCheckBoxCell cell = (CustomDataGridViewCheckBoxCell)this.dgv_Backup.Rows[i].Cells[0];

                    if (cell.Cap == true)
                    {
                        cell.CHECKED = false;
                        this.dgv_Backup.Rows[i].Cells[7].Value = "";
                    }
                }

                SetListInfo(0, 0, 0);
            }
            dgv_Backup.Invalidate();
        }

        /// <summary>
        /// Returns isFinished of the first row for the camera; a camera with no row counts as
        /// complete.
        /// </summary>
        public bool IsBackupComplete(Guid UID)
        {
            foreach (DataGridViewRow row in dgv_Backup.Rows)
            {
                BACKUP_ITEM item = (BACKUP_ITEM)row.Tag;
                if (item.Uuid == UID)
                {
                    return item.isFinished;
                }
            }
            return true;
        }

        /// <summary>
        /// Marks the camera's item finished and returns true only for the first call after the run
        /// started; isFinished is cleared in BackupBtn_Click. The lock makes the check and the set
        /// one step for callers that lock the grid too.
        /// </summary>
        public bool SetBackupItemAsCompletedIfNot(Guid UID)
        {
            lock (dgv_Backup)
            {
                if (!IsBackupComplete(UID))
                {
                    BACKUP_ITEM item = getBackupItem(UID);
                    if (item != null)
                    {
                        item.isFinished = true;
                    }
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Returns the item of the first row for the camera, or null when it has no row.
        /// </summary>
        public BACKUP_ITEM getBackupItem(Guid UID)
        {
            foreach (DataGridViewRow row in dgv_Backup.Rows)
            {
                BACKUP_ITEM item = (BACKUP_ITEM)row.Tag;
                if (item.Uuid == UID)
                {
                    return item;
                }
            }
            return null;
        }

        /// <summary>
        /// Per-row data kept in the row Tag: bChecked means still queued in this run, isFinished
        /// means completion was recorded, and the SYSTEM_TIME fields set the window ExcuteBackup
        /// clamps to.
        /// </summary>
        public class BACKUP_ITEM
        {
            public Guid Uuid;
            public String DeviceName;
            public String StartRecTime;
            public SYSTEM_TIME stStarRecTime;
            public String EndRecTime;
            public SYSTEM_TIME stEndRecTime;
            public CommonLib.Control.CameraMask CameraMask;
            public bool m_bBackupCap;
            public bool bChecked;
            public bool isFinished;

            public void SetCheck(bool bCheck)
            {
                bChecked = bCheck;
            }

            /// <summary>
            /// Sets identity, the recording range as text and as SYSTEM_TIME, and the permission;
            /// bChecked and isFinished are left as they are.
            /// </summary>
            public void Set(Guid nUuid, String strDeviceName, String strStartRecTime, SYSTEM_TIME stStart, String strEndRecTime, SYSTEM_TIME stEnd, bool backupCap)
            {
                Uuid = nUuid;
                DeviceName = strDeviceName;
                StartRecTime = strStartRecTime;
                stStarRecTime = stStart;
                EndRecTime = strEndRecTime;
                stEndRecTime = stEnd;
                m_bBackupCap = backupCap;
            }
        }

        /// <summary>
        /// A password is offered only for SEC at index 0; choosing another format unchecks it,
        /// which through chkSecPassword_Checked also disables the password fields.
        /// </summary>
        private void cbo_FileFormat_SelectionChanged(object sender, EventArgs e)
        {
            if (((CustomComboBoxEx)sender).SelectedIndex == 0)
            {
                chkSecPassword.Enabled = true;
            }
            else
            {
                chkSecPassword.Checked = false;
                chkSecPassword.Enabled = false;
            }
            chkSecPassword.Refresh();
        }

        /// <summary>
        /// Enables the password and confirmation fields only while the box is checked, and repaints
        /// them immediately.
        /// </summary>
        private void chkSecPassword_Checked(object sender, EventArgs args)
        {
            if (((CheckBox)sender).Checked)
            {
                lblSecPassword.Enabled = true;
                txtSecPassword.Enabled = true;
                lblSecPasswordConfirm.Enabled = true;
                txtSecPasswordConfirm.Enabled = true;
            }
            else
            {
                lblSecPassword.Enabled = false;
                txtSecPassword.Enabled = false;
                lblSecPasswordConfirm.Enabled = false;
                txtSecPasswordConfirm.Enabled = false;
            }
            lblSecPassword.Refresh();
            txtSecPassword.Refresh();
            lblSecPasswordConfirm.Refresh();
            txtSecPasswordConfirm.Refresh();
        }

        /// <summary>
        /// Links the schedule label and picker to the box; the repaints keep the neighbouring
        /// custom controls drawn correctly.
        /// </summary>
        private void chkOneTimeScheduleBackup_Checked(object sender, EventArgs args)
        {
            lbl_OneTimeScheduleBackup.Enabled = ((CheckBox)sender).Checked;
            dtp_OneTimeScheduleBackup.Enabled = ((CheckBox)sender).Checked;

            lbl_OneTimeScheduleBackup.Refresh();
            chk_OneTimeScheduleBackup.Refresh();
            chkSecPassword.Refresh();
            lblSecPassword.Refresh();
            txtSecPassword.Refresh();
            lblSecPasswordConfirm.Refresh();
            txtSecPasswordConfirm.Refresh();
        }

        /// <summary>
        /// Scheduled start time for the one-time request, the picker value in local time.
        /// </summary>
        public DateTime GetStartTime()
        {
            return dtp_OneTimeScheduleBackup.Value;
        }
    }
}
