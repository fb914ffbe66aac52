/*
 * Runs a privacy-masked backup of one channel to a .sec file. The user picks a time-of-day range,
 * draws rectangles on the parent's screen, chooses a folder and an optional password, and the
 * parent SearchViewMan writes the file. btnBackup_Click validates the input and calls
 * ExcuteBackup, which adjusts the range around daylight-saving changes, collects the mask list and
 * calls StartBackup. Progress comes in through UpdateProgressStatus and BackupComplete, and stops
 * through DoStopBackup, BackupStop or MediaClose; these marshal to the UI thread with Invoke when
 * needed. SetParent, SetSmartXScreen, SetUid and SetRecTimeRange must run before a backup, because
 * most methods dereference m_parent without a null check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using XScreenCtrl;
using CommonLib;
using CommonMessageForms;
using CommonLib.Control;
using LogLib;
using CommonLib.Channels;
using CommonLib.Backup;
using static CommonLib.Backup.SecWriter;

using CommonCustomControlLib;
using CommonCustomControlLib.CustomDateTimePicker;

namespace DllSearchViewMan
{
    public partial class MaskingBackupPanel : UserControl
    {
        #region Private Fields
        /// <summary>
        /// Source of the drawn figures read by ExcuteBackup; figure mode is switched through
        /// m_parent.m_SmartXScreen instead.
        /// </summary>
        private XScreen SmartXScreen;
        private IManager.DeleRequest Del_Request;
        /// <summary>
        /// Owning view that supplies strings, dialogs, disk checks and the backup calls; only
        /// SetSizeSmartXScreen tolerates it being null.
        /// </summary>
        private SearchViewMan m_parent;
        /// <summary>
        /// Rebuilt on each ExcuteBackup and handed to the parent as an array by StartBackup.
        /// </summary>
        private List<PrivacyMasking> m_MaskList = new List<PrivacyMasking>();
        /// <summary>
        /// True from a validated click until finish or stop; while false, UpdateProgressStatus
        /// drops every update, and the value is also passed to the parent's free-space check.
        /// </summary>
        private bool m_bStart;
        /// <summary>
        /// Set by ExcuteBackup when the range touches the repeated hour at the end of daylight
        /// saving, so UpdateProgressStatus shifts standard-time positions by 3600.
        /// </summary>
        private bool m_bDstDuplicateTimeFlag;
        /// <summary>
        /// Backup span in SYSTEM_TIME.Ticks units, including the extra 3600 when the flag above is
        /// set; it is the denominator of the progress percentage.
        /// </summary>
        private long m_totalTime;
        /// <summary>
        /// Date copied from the parent on each click; the pickers supply only hour, minute and
        /// second.
        /// </summary>
        private SYSTEM_TIME m_CurDate;
        /// <summary>
        /// Effective backup start, rebuilt from the pickers and then adjusted in ExcuteBackup.
        /// </summary>
        private SYSTEM_TIME m_startRecTime;
        private SYSTEM_TIME m_endRecTime;
        /// <summary>
        /// Recorded bounds from SetRecTimeRange; ExcuteBackup clamps the chosen range to them.
        /// </summary>
        private SYSTEM_TIME m_orgStartRecTime;
        private SYSTEM_TIME m_orgEndRecTime;
        private int m_nCurIndex;
        /// <summary>
        /// Snapshot of the path text box taken on each click.
        /// </summary>
        private string m_strPath;
        /// <summary>
        /// Channel id most recently handed to the parent's StartBackup.
        /// </summary>
        private Guid m_nCurBackupUuid;
        /// <summary>
        /// Warning dialog currently shown, or null; BackupStop shows no second warning while one is
        /// open.
        /// </summary>
        private OneBtnForm m_FreeBoxMsgForm;

        /// <summary>
        /// Channel id from SetUid; used for DST lookup, recorder lookup, starting, stopping and
        /// completion matching.
        /// </summary>
        public Guid m_nUuid;
        /// <summary>
        /// Both flags are filled by the parent's CheckSmartChannelInfo; when isIPCam is true,
        /// ExcuteBackup leaves the backup in READY without starting it.
        /// </summary>
        public bool isPlaying;
        public bool isIPCam;

        /// <summary>
        /// Created anew by ShowProgress; null until the first backup.
        /// </summary>
        private Popup.ProgressPopUp progress = null;

        /// <summary>
        /// FINISH is idle or done, READY means validated but not yet started, WRITING follows
        /// StartBackup.
        /// </summary>
        public enum BACKUP_STATUS
        {
            FINISH = 0,
            READY,
            WRITING
        }

        public BACKUP_STATUS m_BackupStatus;

        /// <summary>
        /// Tick count of the last accepted progress update. Unsigned subtraction keeps the 100 ms
        /// throttle correct across wraparound: last 0xFFFFFFF0 and now 0x10 give 32, so the update
        /// is dropped.
        /// </summary>
        private uint m_nUpdateProgressTime = Win32API.GetTickCount();

        /// <summary>
        /// Delegates that let each public method re-invoke itself on the UI thread with the same
        /// arguments.
        /// </summary>
        private delegate void BackupStopDelegate(bool bShowMsg = false, string msg = "");
        private delegate bool CheckCurFreeSpaceDelegate();
        private delegate void InitPanelDelegate();
        private delegate void MediaCloseDelegate();
        private delegate void RespondToMediaOpneDelegate(MediaReq medReq);
        private delegate void UILockAllDelegate(bool bLock);
        private delegate void UpdateProgressStatusDelegate(double dStep);
        #endregion
        /// <summary>
        /// The designer leaves the area button's image array empty, so the image is placed in the
        /// fourth slot here.
        /// </summary>
        public MaskingBackupPanel()
        {
            InitializeComponent();
            
            m_bStart = false;
            m_bDstDuplicateTimeFlag = false;
            m_totalTime = 0;
            m_nCurIndex = 0;
            m_FreeBoxMsgForm = null;

            btnAreaRect.BackgroundImageSet = new Image[] { null, null, null, Properties.Resources.forensic_search_area_btn01 };
        }

        /// <summary>
        /// Resets the pickers to SYSTEM_TIME's reset value, turns off rectangle drawing, selects no
        /// password, and then disables the whole panel.
        /// </summary>
        public void InitPanel()
        {            
            if (this.InvokeRequired)
            {
                InitPanelDelegate del = new InitPanelDelegate(InitPanel);
                this.Invoke(del);
            }
            else
            {
                SYSTEM_TIME time = new SYSTEM_TIME();
                time.Reset();
                StartTimePicker.SetTime(time.ToDateTime());
                EndTimePicker.SetTime(time.ToDateTime());

                // SetXScreenFigureMode needs m_parent, so SetParent must have run.
                btnAreaRect.ButtonToggled = false;
                SetXScreenFigureMode();
                
                // 패스워드 설정
                rdoPasswordNotUse.Checked = true;
                // The explicit call sets panPassword's state even when no CheckedChanged handler
                // runs.
                SetPasswordMode();

                // The panel stays disabled until RespondToMediaOpne or DoStopBackup unlocks it.
                UILockAll(true);
            }
        }

        public void SetSmartXScreen( XScreen xscreen)
        {
            SmartXScreen = xscreen;
        }

        public void SetReqeust(IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
        }

        /// <summary>
        /// Also loads the localized labels, which read m_parent.m_Strings.
        /// </summary>
        public void SetParent(SearchViewMan parent)
        {
            m_parent = parent;
            Init_Language();
        }

        public void SetUid(Guid uuid)
        {
            m_nUuid = uuid;
        }

        /// <summary>
        /// Stores the recorded bounds for clamping and preselects at most one minute. A recording
        /// from 10:00:00 to 10:30:00 gives pickers of 10:00:00 and 10:01:00, while one from
        /// 10:00:00 to 10:00:40 gives 10:00:00 and 10:00:40.
        /// </summary>
        public void SetRecTimeRange(SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            m_orgStartRecTime = startRecTime;
            m_orgEndRecTime = endRecTime;

            DateTime org_startRecTime = startRecTime.ToDateTime();
            DateTime org_endRecTime = endRecTime.ToDateTime();
            // A negative span also takes this branch and shows both bounds unchanged.
            if ((org_endRecTime.Subtract(org_startRecTime)).TotalMinutes < 1)
            {
                StartTimePicker.SetTime(org_startRecTime);
                EndTimePicker.SetTime(org_endRecTime);
            }
            else
            {
                // 분단위 선택으로 수정
                // NumericUpDown이 초를 입력받을 수 없음.
                StartTimePicker.SetTime(org_startRecTime);
                EndTimePicker.SetTime(org_startRecTime.AddMinutes(1));
            }
            
        }

        /// <summary>
        /// Requires m_parent, since every label text comes from its string table.
        /// </summary>
        public void Init_Language()
        {
            lblTime.Text = m_parent.m_Strings.strTimeOfDay;
            Arealbl.Text = m_parent.m_Strings.strAREA;
            Pathlbl.Text = m_parent.m_Strings.strPATH;
            Passwordlbl.Text = m_parent.m_Strings.strPASSWORD;
            rdoPasswordUse.Text = m_parent.m_Strings.strUSE;
            rdoPasswordNotUse.Text = m_parent.m_Strings.strNOT_USE;
            NewPasswordlbl.Text = m_parent.m_Strings.strNEW_PASSWORD;
            ConfirmPasswordlbl.Text = m_parent.m_Strings.strCONFIRM_PASSWORD;

        }

        /// <summary>
        /// Keeps the parent's video panel in step with this panel's size.
        /// </summary>
        private void MaskingBackupPanel_Resize(object sender, EventArgs e)
        {
            SetSizeSmartXScreen();
        }

        /// <summary>
        /// The video panel goes to (10,48) with width Width-400 and height
        /// Height-panBottom.Height-150. At the designed 838x490 size with a 57-pixel bottom bar,
        /// that gives 438x283.
        /// </summary>
        private void SetSizeSmartXScreen()
        {
            int height = this.Height;
            int width = this.Width;

            if (m_parent != null)
            {
                m_parent.panXScreen.Location = new System.Drawing.Point(10, 48);
                m_parent.panXScreen.Size = new System.Drawing.Size(width - 400, (height - (panBottom.Height) - 150));
            }
        }

        /// <summary>
        /// Resizing also on visibility changes catches size changes made while the panel was
        /// hidden.
        /// </summary>
        private void MaskingBackupPanel_VisibleChanged(object sender, EventArgs e)
        {
            SetSizeSmartXScreen();
        }

        /// <summary>
        /// Flips the area button's toggle and applies the matching drawing mode.
        /// </summary>
        private void btnAreaRect_Click(object sender, EventArgs e)
        {
            if (btnAreaRect.ButtonToggled)
            {
                btnAreaRect.ButtonToggled = false;
            }
            else
            {
                btnAreaRect.ButtonToggled = true;
            }

            SetXScreenFigureMode();
        }

        /// <summary>
        /// While the area button is toggled, the secondary screen draws rectangles and zoom is
        /// disabled so that drags create masks; otherwise drawing stops and zoom returns.
        /// </summary>
        public void SetXScreenFigureMode()
        {
            if (btnAreaRect.ButtonToggled)
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.RECT, XScreenCtrl.FIGURE_SCREEN_TYPE.SEC_SCREEN);
                m_parent.EnableZoom(false);
            }
            else
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.NONE, XScreenCtrl.FIGURE_SCREEN_TYPE.SEC_SCREEN);
                m_parent.EnableZoom(true);
            }
        }

        /// <summary>
        /// The path text box is read-only, so this dialog is its only source. Cancel leaves both
        /// the box and the parent's m_BackupPath unchanged.
        /// </summary>
        private void btn_BackupPath_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog folderBrowser = new FolderBrowserDialog();

            folderBrowser.Description = Language.GetInstance().GetText("IDS_CMS_BACKUP_PATH");
            folderBrowser.ShowNewFolderButton = true;
            folderBrowser.RootFolder = Environment.SpecialFolder.MyComputer;

            if (folderBrowser.ShowDialog(this) == DialogResult.OK)
            {
                txt_BackupPath.Text = folderBrowser.SelectedPath;
                m_parent.m_BackupPath = folderBrowser.SelectedPath;
            }

            folderBrowser.Dispose();
        }

        /// <summary>
        /// Checks run in this order: path empty or missing, start before end, free space, low-space
        /// confirmation, password rules, and recorded video in range. Any failure returns before
        /// m_bStart is set; the progress popup appears only when ExcuteBackup returns true.
        /// </summary>
        private void btnBackup_Click(object sender, EventArgs e)
        {
            m_CurDate = m_parent.m_curDate;
            m_parent.m_bSkipBackupErrorMSG = false;

            m_strPath = txt_BackupPath.Text;

            if (m_strPath.Length == 0)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_BACKUP_FILE_PATH_CHECK"));
                return;
            }
            else if (!Directory.Exists(m_strPath))
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_BACKUP_FILE_PATH_WRONG"));
                return;
            }
            
            // Both ends use the same date, so a range across midnight, such as 23:50 to 00:10,
            // fails the start-before-end check below.
            m_startRecTime = new SYSTEM_TIME((int)m_CurDate.wYear, (int)m_CurDate.wMonth, (int)m_CurDate.wDay, StartTimePicker.m_nHour, StartTimePicker.m_nMinute, StartTimePicker.m_nSecond, 0);
            m_endRecTime = new SYSTEM_TIME((int)m_CurDate.wYear, (int)m_CurDate.wMonth, (int)m_CurDate.wDay, EndTimePicker.m_nHour, EndTimePicker.m_nMinute, EndTimePicker.m_nSecond, 0);

            if (m_startRecTime.ToDateTime() >= m_endRecTime.ToDateTime())
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strINVALID_TIME_RANGE);
                return;
            }

            //백업 폴더의 FreeSpace가 부족하면 사용자에게 알린다.
            if (!CheckCurFreeSpace())
            {
                return;
            }

            ulong FreeBytesAvailable;
            ulong TotalNumberOfBytes;
            ulong TotalNumberOfFreeBytes;
            // TotalNumberOfFreeBytes is compared against 2,147,483,648 bytes (2 GiB) below.
            SearchViewMan.GetDiskFreeSpaceEx(m_strPath, out FreeBytesAvailable, out TotalNumberOfBytes, out TotalNumberOfFreeBytes);
            LogManager.OutputDebugString(4, this, "Free space : " + TotalNumberOfFreeBytes + " Bytes \n Available Free space : " + FreeBytesAvailable + " Bytes", SUB_LOG_TYPE.LOG_DETAIL);
            // Below 2 GiB the user gets a yes/no dialog, and any result other than OK aborts.
            if (TotalNumberOfFreeBytes < (ulong)2147483648/*2048MB*/)//2GByte..
            {
                //检测到剩余空间小于2G时提示用户继续进行备份操作
                Screen myScreen = Screen.FromControl(this);
                DialogResult result = new TwoBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, MSG_FORM_TYPE.TYPE_YES_NO, myScreen, m_parent)
                {
                    MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_FREESPACE_CHECK")
                }
                .ShowDialog();
                if (result != DialogResult.OK)
                {
                    return;
                }
            }
            #region 패스워드 설정여부 체크
            // The password is checked only when Use is selected; the format rule lives in
            // CommUtil.CheckPasswordValidation.
            if (rdoPasswordUse.Checked)
            {
                if (!CommUtil.CheckPasswordValidation(txtNewPassword.Text))
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_PW_MUSTBE"));
                    return;
                }
                else if (txtNewPassword.Text != txtConfirmPassword.Text)
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_MSG_CONFIRM_PW"));
                    return;
                }                
            }
            #endregion

            // The parent confirms that recorded video exists for this channel over the whole
            // chosen range.
            bool bIsAvailableVideoRange = m_parent.CheckAvailabilityOfVideoRange(m_nUuid, m_startRecTime, m_endRecTime);

            if (!bIsAvailableVideoRange)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strINVALID_TIME_RANGE);
                return;
            }

            // Set before ExcuteBackup so that progress reports arriving once the backup starts are
            // accepted.
            m_bStart = true;
            m_nCurIndex = 0;

            // Clears the parent's lists of over-three-megapixel cameras, so BackupStop's
            // notification reflects only this run.
            m_parent.m_lstAlreadyCheckedCamUIDForOberThreeMegaPixel.Clear();
            m_parent.m_lstCamUIDOverThreeMegaPixel.Clear();

            if (!ExcuteBackup())
            {
                return;
            }

            ShowProgress();
            // Forces an immediate repaint of both pickers.
            StartTimePicker.Invalidate();
            StartTimePicker.Update();
            StartTimePicker.Refresh();

            EndTimePicker.Invalidate();
            EndTimePicker.Update();
            EndTimePicker.Refresh();
        }

        /// <summary>
        /// Creates a fresh popup for each backup and disables the parent window until finish,
        /// cancel or MediaClose re-enables it.
        /// </summary>
        void ShowProgress()
        {
            progress = new Popup.ProgressPopUp(m_parent);
            progress.ProgressFinish += new Popup.ProgressDelegate(progress_ProgressFinish);
            progress.ProgressCancel += new Popup.ProgressDelegate(progress_ProgressCancel);
            progress.WindowTitle = m_parent.m_Strings.strBACKUP;
            progress.sMessage = m_parent.m_Strings.strBACKUP_PROGRESS;
            progress.sCancelText = m_parent.m_Strings.strBACKUP_FORCE_STOP2;
            progress.BtnStopText = m_parent.m_Strings.strCANCEL;
            progress.iProgress = 0;
            progress.iProgressORLoading = 0;
            m_parent.EnableWindow(false);
            progress.Show();
        }

        /// <summary>
        /// Resets the run state and shows the completion dialog. OK opens the backup folder with
        /// explorer.exe, or xdg-open on Unix; afterwards the parent window is re-enabled and the
        /// popup disposed.
        /// </summary>
        void progress_ProgressFinish()
        {
            m_totalTime = 0;
            m_nCurIndex = 0;
            m_bStart = false;

            Screen myscr = Screen.FromControl(this);
            DialogResult result = new TwoBtnForm("File Backup", MSG_IMAGE_TYPE.MEMO, MSG_FORM_TYPE.TYPE_OK_FOLDER, myscr, m_parent)
            {
                MessageText = Language.GetInstance().GetText("IDS_CMS_MSG_BACKUP_COMPLETE")
            }
            .ShowDialog();
            if (result == DialogResult.OK)
            {
                Process proc = new Process();
                ProcessStartInfo info = new ProcessStartInfo(Environment.OSVersion.Platform == PlatformID.Unix ? "xdg-open" : "explorer.exe");

                String param = txt_BackupPath.Text;

                // Quoting keeps a path containing spaces as one argument.
                info.Arguments = "\"" + param + "\"";

                proc.StartInfo = info;
                proc.Start();
            }

            m_parent.EnableWindow(true);
            progress.Dispose();
        }

        void progress_ProgressCancel()
        {
            // Cancel from the popup takes the same route as an external stop request.
            DoStopBackup();
        }

        /// <summary>
        /// Re-enables the parent window, stops the backup, then re-enables this panel.
        /// </summary>
        public void DoStopBackup()
        {
            // UI LOCK 해제.
            m_parent.EnableWindow(true);

            BackupStop();

            // UI LOCK
            UILockAll(false);
        }

        /// <summary>
        /// Runs on the UI thread, using btnBackup to test for cross-thread calls, and returns the
        /// parent's verdict for m_strPath.
        /// </summary>
        public bool CheckCurFreeSpace()
        {
            if (this.btnBackup.InvokeRequired)
            {
                CheckCurFreeSpaceDelegate del = new CheckCurFreeSpaceDelegate(CheckCurFreeSpace);
                return (bool)this.Invoke(del);
            }
            else
            {
                return m_parent.CheckCurFreeSpace(m_strPath,m_bStart);
            }
        }

        /// <summary>
        /// Called with the current backup position. The percentage is elapsed divided by
        /// m_totalTime; for example, 150 elapsed of 600 gives 25. Values of 100 are never
        /// forwarded, because BackupComplete sets 100 when the backup succeeds.
        /// </summary>
        public void UpdateProgressStatus(SYSTEM_TIME curBackupTime)
        {
			uint nowCheckTime = Win32API.GetTickCount();
            if ((nowCheckTime - m_nUpdateProgressTime) < 100)
            {
                return;
            }
            m_nUpdateProgressTime = nowCheckTime;
            
            if (!m_bStart)
            {
                return;
            }
                                

            double dstep = 0.0;
            SYSTEM_TIME curTime = new SYSTEM_TIME((int)curBackupTime.wYear, (int)curBackupTime.wMonth, (int)curBackupTime.wDay, (int)curBackupTime.wHour, (int)curBackupTime.wMinute, (int)curBackupTime.wSecond, 0);
            SYSTEM_TIME startTime = new SYSTEM_TIME((int)m_startRecTime.wYear, (int)m_startRecTime.wMonth, (int)m_startRecTime.wDay, (int)m_startRecTime.wHour, (int)m_startRecTime.wMinute, (int)m_startRecTime.wSecond, 0);

            // After the clock falls back, standard-time positions inside the repeated hour would
            // look an hour earlier. Adding the same 3600 that ExcuteBackup added to m_totalTime
            // keeps progress rising.
            if (m_bDstDuplicateTimeFlag == true && Convert.ToBoolean(curBackupTime.bDST) == false)
            {
                curTime = curTime.AddSeconds(3600);
            }

            // With a zero span the step is 100, which the check below filters out, so nothing is
            // shown.
            if (m_totalTime == 0)
            {
                dstep = 100.0;
            }
            else
            {
                #region BACKUP - PROGRESS CALC
                double curTotalTime = Convert.ToDouble(curTime.Ticks) - Convert.ToDouble(startTime.Ticks);
                dstep = ((curTotalTime * 100.0) / m_totalTime);
                // Clamps positions outside the range, such as frames before the start, to 0 to
                // 100.
                if (dstep < 0) dstep = 0;
                if (dstep > 100) dstep = 100;
                #endregion
            }

            if (dstep < 100.0)
            {
                DoUpdateProgressStatus(dstep);
            }
        }

        /// <summary>
        /// Requires progress to be non-null, which ShowProgress ensures before updates are
        /// accepted.
        /// </summary>
        private void DoUpdateProgressStatus(double dStep)
        {
            if (this.btnBackup.InvokeRequired)
            {
                UpdateProgressStatusDelegate del = new UpdateProgressStatusDelegate(DoUpdateProgressStatus);
                this.Invoke(del, new object[] { dStep });
            }
            else
            {
                progress.iProgress = dStep;
            }
        }

        /// <summary>
        /// Prepares and, for non-IP cameras, starts the backup. It returns false in SEC file mode
        /// or when the parent rejects the playing channel; otherwise it returns true, even when the
        /// start is deferred in READY for an IP camera.
        /// </summary>
        public bool ExcuteBackup()
        {
            // Rebuilt from the pickers so this method gives the same result when called outside
            // the click handler; m_CurDate must already be set.
            m_startRecTime = new SYSTEM_TIME((int)m_CurDate.wYear, (int)m_CurDate.wMonth, (int)m_CurDate.wDay, StartTimePicker.m_nHour, StartTimePicker.m_nMinute, StartTimePicker.m_nSecond, 0);
            m_endRecTime = new SYSTEM_TIME((int)m_CurDate.wYear, (int)m_CurDate.wMonth, (int)m_CurDate.wDay, EndTimePicker.m_nHour, EndTimePicker.m_nMinute, EndTimePicker.m_nSecond, 0);

            // DST boundaries for this channel in the start year.
            SYSTEM_TIME	dstStartDT = CommUtil.GetDaylightSavingStartTime(m_nUuid, (int)m_startRecTime.wYear);
            SYSTEM_TIME dstEndDT = CommUtil.GetDaylightSavingEndTime(m_nUuid, (int)m_startRecTime.wYear);
            // The repeated hour is the hour before dstEndDT: if dstEndDT were 02:00:00, the window
            // would be 01:00:00 to 01:59:59.
            SYSTEM_TIME dstEndDT_TimeOverlap = dstEndDT.AddSeconds(-3600);
            SYSTEM_TIME dstEndDT_TimeOverlapEnd = dstEndDT_TimeOverlap.AddSeconds(3599);

            // A start inside the skipped hour moves to the end of that hour. With a DST start at
            // 02:00, a start of 02:30 becomes 03:00; a start exactly at 02:00 is not moved.
            if (dstStartDT.ToDateTime() < m_startRecTime.ToDateTime())
            {
                if (m_startRecTime.ToDateTime() < dstStartDT.ToDateTime().AddHours(1))
                {
                    m_startRecTime = dstStartDT.AddSeconds(3600);
                }
            }

            // An end inside the skipped hour becomes one second before it, on the DST start's
            // date: an end of 02:20 becomes 01:59:59.
            if (dstStartDT.ToDateTime() < m_endRecTime.ToDateTime())
            {
                if (m_endRecTime.ToDateTime() < dstStartDT.ToDateTime().AddHours(1))
                {
                    SYSTEM_TIME dstStartDT_Rewind = dstStartDT.AddSeconds(-1);
                    m_endRecTime = new SYSTEM_TIME((int)dstStartDT.wYear, (int)dstStartDT.wMonth, (int)dstStartDT.wDay, (int)dstStartDT_Rewind.wHour, (int)dstStartDT_Rewind.wMinute, (int)dstStartDT_Rewind.wSecond, 0);
                }
            }

            // The recorder's time zone sets each end's DST flag; if the channel's parent is not a
            // Recorder, the flags stay as constructed.
            Recorder recorder = m_parent.m_DataCenter.GetParentChannel(m_nUuid) as Recorder;
            if (recorder != null)
            {
                m_startRecTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(m_startRecTime.ToDateTime()) == true ? (byte)1 : (byte)0;
                m_endRecTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(m_endRecTime.ToDateTime()) == true ? (byte)1 : (byte)0;
            }

            // Inside the repeated hour, the start is taken as the first, DST pass and the end as
            // the second, standard pass, so the range covers both passes.
            if (dstEndDT_TimeOverlap.ToDateTime() <= m_startRecTime.ToDateTime() && m_startRecTime.ToDateTime() <= dstEndDT_TimeOverlapEnd.ToDateTime())
            {
                m_startRecTime.bDST = 1;
            }

            if (dstEndDT_TimeOverlap.ToDateTime() <= m_endRecTime.ToDateTime() && m_endRecTime.ToDateTime() <= dstEndDT_TimeOverlapEnd.ToDateTime())
            {
                m_endRecTime.bDST = 0;
            }

            // Both sides are compared in one time base by subtracting an hour from DST values. A
            // start earlier than the recording start, such as 08:30 against 09:00 with neither in
            // DST, is raised to 09:00.
            if ((m_orgStartRecTime.bDST == 1 ? m_orgStartRecTime.ToDateTime().AddHours(-1) : m_orgStartRecTime.ToDateTime()) > (m_startRecTime.bDST == 1 ? m_startRecTime.ToDateTime().AddHours(-1) : m_startRecTime.ToDateTime()))
            {
                m_startRecTime = m_orgStartRecTime;
            }

            // Likewise, an end later than the recording end is lowered to the recorded end.
            if ((m_orgEndRecTime.bDST == 1 ? m_orgEndRecTime.ToDateTime().AddHours(-1) : m_orgEndRecTime.ToDateTime()) < (m_endRecTime.bDST == 1 ? m_endRecTime.ToDateTime().AddHours(-1) : m_endRecTime.ToDateTime()))
            {
                m_endRecTime = m_orgEndRecTime;
            }

            // Only a range lying wholly before the repeated hour, or wholly after dstEndDT, gets
            // the plain span; any other range adds 3600 for the replayed hour and sets the flag
            // used by UpdateProgressStatus.
            m_bDstDuplicateTimeFlag = false;
            if ((dstEndDT_TimeOverlap.ToDateTime() > m_startRecTime.ToDateTime() && dstEndDT_TimeOverlap.ToDateTime() > m_endRecTime.ToDateTime()) ||
                (dstEndDT.ToDateTime() < m_startRecTime.ToDateTime() && dstEndDT.ToDateTime() < m_endRecTime.ToDateTime()))
            {
                m_totalTime = m_endRecTime.Ticks - m_startRecTime.Ticks;
            }
            else
            {
                m_totalTime = m_endRecTime.Ticks - m_startRecTime.Ticks + 3600;
                m_bDstDuplicateTimeFlag = true;
            }

            // 마스킹 영역을 수집 (RECT만)
            List<XTile.Figure> figureList = SmartXScreen.GetSelecteTileFigure();

            // Cleared first so masks from an earlier run never carry over; a null figure list
            // gives an empty mask list.
            m_MaskList.Clear();
            if (figureList != null)
            {
                foreach (XTile.Figure figure in figureList)
                {
                    if (figure.m_nFigureType == XTile.Figure.FIGURE_TYPE.PRIVACY_MASKING_OVERLAP || figure.m_nFigureType == XTile.Figure.FIGURE_TYPE.PRIVACY_MASKING_FULL_LENGTH)
                    {
                        int nOrgWidth = figure.m_SizeOrg.Width;
                        int nOrgHeight = figure.m_SizeOrg.Height;

                        PrivacyMasking masking = new PrivacyMasking();

                        // Points 0 and 2 are taken as the opposite corners of the rectangle and
                        // scaled to the 320x240 reference space.
                        masking.left_up = GetPointNormalize(figure.m_lstPoints[0], nOrgWidth, nOrgHeight);
                        masking.right_down = GetPointNormalize(figure.m_lstPoints[2], nOrgWidth, nOrgHeight);

                        if (figure.m_nFigureType == XTile.Figure.FIGURE_TYPE.PRIVACY_MASKING_OVERLAP)
                            masking.isFullLengthMasking = false;
                        else
                            masking.isFullLengthMasking = true;

                        // Each mask applies only within its figure's own start and end times.
                        masking.start_time = figure.m_tStart;
                        masking.end_time = figure.m_tEnd;

                        m_MaskList.Add(masking);
                    }
                }
            }

            // In SEC file mode no backup starts and the click handler shows no progress.
            if (m_parent.m_bSECFileMode == true)
            {
                return false;
            }

            isPlaying = false;
            isIPCam = false;
            m_parent.CheckSmartChannelInfo(ref isPlaying, ref isIPCam);

            if (!m_parent.CheckPlayingChannelForBackup())
            {
                return false;
            }

            if (!m_parent.CheckPlayingIPCamChannelForBackup())
            {
                return false;
            }

            // Non-IP cameras move straight to WRITING through StartBackup; IP cameras stay READY
            // here.
            m_BackupStatus = BACKUP_STATUS.READY;
            if (isIPCam == false)
            {
                StartBackup();
            }

            return true;
        }

        /// <summary>
        /// Writes "&lt;model&gt;_&lt;camera&gt;.sec" into the chosen folder; for example, model M1
        /// and camera Cam01 give M1_Cam01.sec. The password is empty unless Use is selected,
        /// whatever the password boxes hold.
        /// </summary>
        public void StartBackup()
        {
            m_BackupStatus = BACKUP_STATUS.WRITING;

            String saveFolder = txt_BackupPath.Text;

            string modelName = m_parent.GetModelNamebyCamUID(m_nUuid.ToString());
            string cameraName = m_parent.GetCameraName(m_nUuid.ToString());

            string fileName = modelName + "_" + cameraName; 
            fileName += ".sec";

            string password = string.Empty;
            if(rdoPasswordUse.Checked)
                password = txtNewPassword.Text;
            
            m_parent.StartBackup(m_nUuid, m_startRecTime, m_endRecTime, BACKUP_TYPE.SEC_TYPE, saveFolder, fileName, password, m_MaskList.ToArray(), MULTI_BACKUP_TYPE.SINGLE);
            m_nCurBackupUuid = m_nUuid;
        }
        
        /// <summary>
        /// Scales a point into 320x240 by truncating integer multiplication; (640,360) on a
        /// 1280x720 original becomes (160,120). A zero dimension leaves that axis unscaled.
        /// </summary>
        public Point GetPointNormalize(Point point, int orgWidth, int orgHeight)
        {

            double widthRatio = 1;
            if (orgWidth != 0)
                widthRatio = 320.0 / orgWidth;

            double heightRatio = 1;
            if (orgHeight != 0)
                heightRatio = 240.0 / orgHeight;

            int nX = (int)(point.X * widthRatio);
            int nY = (int)(point.Y * heightRatio);

            return new Point(nX, nY);
        }

        /// <summary>
        /// On the UI thread: closes the popup, clears m_bStart, asks the parent to stop, waits one
        /// second on this thread, then shows any megapixel notification and the optional warning.
        /// </summary>
        public void BackupStop(bool bShowMsg = false, string msg = "")
        {
            if (btnBackup.InvokeRequired)
            {
                BackupStopDelegate del = new BackupStopDelegate(BackupStop);
                this.Invoke(del, new object[] { bShowMsg, msg });
            }
            else
            {
                if (progress != null)
                    progress.Close(false);

                m_bStart = false;
                m_parent.StopBackup(m_nUuid);

                Thread.Sleep(1 * 1000);

                if (m_parent.m_lstCamUIDOverThreeMegaPixel.Count > 0)
                {
                    m_parent.ShowNotificationForOverThreeMegaPixelAVIBackup();
                }

                if (bShowMsg == true)
                {
                    Screen myScreen = Screen.FromControl(this);

                    if (m_FreeBoxMsgForm == null)
                    {
                        m_FreeBoxMsgForm = new OneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, myScreen, m_parent);
                        m_FreeBoxMsgForm.MessageText = msg;
                        m_FreeBoxMsgForm.ShowDialog();
                        m_FreeBoxMsgForm.Close();
                        m_FreeBoxMsgForm = null;
                    }
                }
            }
        }

        /// <summary>
        /// Marks the backup finished, re-enables the parent window and closes any popup, on the UI
        /// thread.
        /// </summary>
        public void MediaClose()
        {
            if (btnBackup.InvokeRequired)
            {
                MediaCloseDelegate del = new MediaCloseDelegate(MediaClose);
                Invoke(del);
            }
            else
            {
                m_BackupStatus = BACKUP_STATUS.FINISH;

                m_parent.EnableWindow(true);

                if (progress != null)
                    progress.Close(false);
            }
        }

        // 진행중인 백업 아이템이 완료되었는 지 확인
        public bool SetBackupItemAsCompletedIfNot(Guid UID)
        {
            // True only when UID is this panel's channel and the backup was READY or WRITING; the
            // status then becomes FINISH, so a repeat call returns false.
            if (m_nUuid == UID)
            {
                if (m_BackupStatus == BACKUP_STATUS.READY || m_BackupStatus == BACKUP_STATUS.WRITING)
                {
                    m_BackupStatus = BACKUP_STATUS.FINISH;
                    return true;
                }

                return false;
            }

            return false;
        }

        private delegate void BackupCompleteDelegate(string message);

        /// <summary>
        /// The exact string "100%" means success and fills the bar; any other message is treated as
        /// an error, which closes the popup and shows the message in a modal warning.
        /// </summary>
        public void BackupComplete(string message)
        {
            if (btnBackup.InvokeRequired)
            {
                BackupCompleteDelegate del = new BackupCompleteDelegate(BackupComplete);
                Invoke(del, new object[] { message });
            }
            else
            {
                if (message == "100%")
                {
                    progress.iProgress = 100;
                }
                else // 에러
                {
                    progress.Close(false);

                    Screen myScreen = Screen.FromControl(this);

                    m_FreeBoxMsgForm = new OneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, myScreen, m_parent);
                    m_FreeBoxMsgForm.MessageText = message;
                    m_FreeBoxMsgForm.ShowDialog();
                    m_FreeBoxMsgForm.Close();
                    m_FreeBoxMsgForm = null;
                }
            }
        }


        /// <summary>
        /// Returns m_nUuid, the panel's channel id, not m_nCurBackupUuid.
        /// </summary>
        public Guid GetCurBackupUID()
        {
            return m_nUuid;
        }


        /// <summary>
        /// Both radio buttons share this handler, so either change updates the password panel.
        /// </summary>
        private void rdoPasswordUse_CheckedChanged(object sender, EventArgs e)
        {
            SetPasswordMode();
        }

        /// <summary>
        /// Disabling panPassword keeps the typed values, but StartBackup ignores them unless Use is
        /// checked.
        /// </summary>
        public void SetPasswordMode()
        {
            if (rdoPasswordUse.Checked)
            {
                panPassword.Enabled = true;
            }
            else
            {
                panPassword.Enabled = false;               
            }
        }

        /// <summary>
        /// Draws a dark line over a light line, 1 px each at y=1 and y=2, inset 8 px; this.Width
        /// matches panBottom because it is docked to the bottom.
        /// </summary>
        private void panBottom_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush brushTop = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen penTop = new Pen(brushTop);

            SolidBrush brushBottom = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen penBottom = new Pen(brushBottom);

            e.Graphics.DrawLine(penTop, new Point(8, 1), new Point(this.Width-8, 1));
            e.Graphics.DrawLine(penBottom, new Point(8, 2), new Point(this.Width-8, 2));

            penTop.Dispose();
            penBottom.Dispose();
            brushTop.Dispose();
            brushBottom.Dispose();
        }

        /// <summary>
        /// Draws a black border from y=38 to the bottom edge, closing along the y=38 line, so the
        /// top 38 pixels have no frame.
        /// </summary>
        private void MaskingBackupPanel_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush brush = new SolidBrush(Color.FromArgb(0, 0, 0));
            Pen pen = new Pen(brush);

            Point[] point = new Point[] { 
                new Point(0, 38),
                new Point(0, this.Height - 1),
                new Point(this.Width - 1, this.Height - 1),
                new Point(this.Width - 1, 38),
                new Point(0, 38) };

            e.Graphics.DrawLines(pen, point);

            pen.Dispose();
            brush.Dispose();
        }

        /// <summary>
        /// Enabling or disabling the control itself covers every child control at once.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (this.InvokeRequired)
            {
                UILockAllDelegate del = new UILockAllDelegate(UILockAll);
                this.Invoke(del, new object[] { bLock });
            }
            else
            {
                if (bLock)
                {
                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                }
            }
        }

        /// <summary>
        /// When media opens, the panel is unlocked and rectangle drawing is reset to off.
        /// </summary>
        public void RespondToMediaOpne(MediaReq medReq)
        {
            if (this.InvokeRequired)
            {
                RespondToMediaOpneDelegate medDel = new RespondToMediaOpneDelegate(RespondToMediaOpne);
                this.Invoke(medDel, new object[] { medReq });
            }
            else
            {
                // UI LOCK
                UILockAll(false);
                btnAreaRect.ButtonToggled = false;
                SetXScreenFigureMode();
            }
        }

    }
}
