using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonCustomControlLib.CustomDateTimePicker;
using CommonLib;
using CommonLib.Backup;
using CommonLib.Control;
using CommonMenuControlLib;
using XScreenCtrl;

namespace DllSearchViewMan
{
    // SearchViewMan's declarations: the designer's controls, the fields, types and constants the other pieces use.
    public partial class SearchViewMan
    {
        #region types
        // Only BASIC, SMART, POS and MASKING are ever set; the other names are the basic mode under the names the pieces test.
        // SMART is 1: it is passed as MotionSearchPanel's motion mode.
        public enum SEARCH_MODE
        {
            BASIC = 0, SMART = 1, POS, MASKING,
            TIME = BASIC, FAST = BASIC, EVENT = BASIC, NORMAL = BASIC, GENERAL = BASIC, MANUAL = BASIC, PRELUDE = BASIC,
            SUPERFAST = BASIC, SEC = BASIC, RECORD = BASIC, EvmSearch = BASIC, ALARM = BASIC, SEARCH_MODE_NVR = BASIC
        }

        // The bottom tabs, numbered as m_nSelectTabIndex: 0 timeline, 1 list, 2 bookmark.
        public enum SEARCH_TITLE { TIMELINE = 0, LIST = 1 }
        public enum SEARCH_TAB_BUTTON { TIME_SEARCH = 0, LIST_SEARCH = 1, CATEGORY_SEARCH = 2 }

        // The speed argument of a playback command: a seek by timeline click, or real speed.
        public enum PLAY_TYPE { TIMELINE_CLICK = 0, REAL_SPEED = 1 }

        public struct TIMELINE_CONFIG
        {
            public uint nScaleMode;
            public SYSTEM_TIME startUnitTime, endUnitTime;
            public uint nTotalNum;
            public bool bPlaying;
            public int nSpeed;
            public bool bSlow;
        }

        // A channel open in a tile, with the main timeline's state for it.
        public struct ASSIGN_CH_INFO
        {
            public Guid nUuid, nParentUuid;
            public uint nMediaID, nTileID;
            public int nTrackID;
            public bool bFrameReceived;
            public TIMELINE_CONFIG TimeLineConfig;

            public void Init() { this = new ASSIGN_CH_INFO(); }
            public void Set(Guid uuid, uint mediaID, uint tileID, int trackID)
            {
                nUuid = uuid; nMediaID = mediaID; nTileID = tileID; nTrackID = trackID;
            }
            public void SetParentUID(Guid uuid) { nParentUuid = uuid; }
            public void SetMainTimeLineInfo(uint nScaleMode, SYSTEM_TIME startUnitTime, SYSTEM_TIME endUnitTime, uint nTotalNum, bool bPlaying, int nSpeed, bool bSlow)
            {
                TimeLineConfig = new TIMELINE_CONFIG { nScaleMode = nScaleMode, startUnitTime = startUnitTime, endUnitTime = endUnitTime,
                    nTotalNum = nTotalNum, bPlaying = bPlaying, nSpeed = nSpeed, bSlow = bSlow };
            }
            public void SetPlaySpeed(int nSpeed) { TimeLineConfig.nSpeed = nSpeed; }
            public void SetPlaySpeed(PLAY_TYPE type) { TimeLineConfig.nSpeed = (int)type; }
            public void SetSlowPlay(bool bSlow) { TimeLineConfig.bSlow = bSlow; }
            public void SetPlaying(bool bPlaying) { TimeLineConfig.bPlaying = bPlaying; }
        }

        // A local .sec file shown as a timeline in folder mode.
        public struct SECFileInfo
        {
            public string strFileName;
            public Guid nUuid;
            public bool bPasswordLocked;
        }

        public struct DevAuthority
        {
            public Guid devUuid;
            public bool bAuthority;
        }

        // The localised texts, filled by Init_Language.
        public class STRINGS
        {
            public string strADVANCED_SEARCH, strALL, strANALYZE_METADATA, strAND, strAPPEARING, strAREA, strAUTOMOBILE, strBACKUP,
                strBACKUP_FORCE_STOP, strBACKUP_FORCE_STOP2, strBACKUP_PROGRESS, strBACKUP_STOP_MSG, strBASIC_SEARCH, strBOOKMARK,
                strBOOKMARK_EXIST_ALREADY, strCALENDAR, strCAMERA, strCANCEL, strCATEGORY, strCHECK, strCLOSE, strCONFIRM_DELETE,
                strCONFIRM_PASSWORD, strCREATE_SUMMARIZED_VIDEO, strDELETE, strDELETE_IN_PROGRESS, strDELETE_VIDEO_SUMMARY_HISTORY,
                strDENSITY, strDENSITY_CHECK, strDESCRIPTION, strDESELECT_ALL, strDEVICE, strDEVICE_IN_USE, strDIGITAL_SIGNATURE,
                strDISAPPEARING, strDISK_ERROR_WHILE_BACKUP, strDISK_WRITE_FAIL, strDOWNLOAD_METADATA, strDOWNLOAD_VIDEO,
                strDevice_DISCONNECT_WHILE_BACKUP, strEND_FIRST, strEND_TIME, strENTERING, strEVENT, strEXPORT, strEXPORT_IN_PROGRESS,
                strEXTING, strFAST_BACKWARD, strFAST_FORWORD, strFILEFORMAT, strFILE_BACKUP, strFILE_FORMAT, strFILE_NAME, strFOLDER,
                strFOLDER_SEARCH, strFORENSIC_SEARCH, strFRI, strGOTO, strGOTO_FIRST, strHARDDISK_ONLY, strHEATMAP_SEARCH,
                strHEATMAP_SEARCH_CANCEL, strHEATMAP_SEARCH_NORESULT, strHEATMAP_SEARCH_PROGRESS, strHUMAN, strINTERVAL,
                strINVALID_TIME_RANGE, strKEYWORD, strLACK_OF_FREESPACE_FOR_BACKUP, strLIST, strLOAD, strMANUAL, strMASKING_BACKUP,
                strMATCHCASE, strMATCHWHOLEWORD, strMAX_MIN, strMODIFY, strMON, strMOTION_DETECTION, strMOTION_SEARCH,
                strMOTION_SEARCHING, strMULTI_CH_BACKUP, strNAME, strNEW_PASSWORD, strNEXT_FRAME, strNEXT_RECORDING, strNOT_USE,
                strNO_FILE_PATH, strNO_SEARCH_RESULT, strNO_SYNC_PLAY_CAM_EXIST, strNO_TRACK_ID, strNO_VIDEO_AT_TIME, strNumber, strOK,
                strONETIME_SCHEDULEBACKUP, strONETIME_SCHEDULEBACKUP_STATUS, strOR, strOVERWRITE_DECODING, strOVER_THREE_MEGA_PIXEL_CAM,
                strOverlapTrack, strPASSING, strPASSWORD, strPATH, strPAUSE, strPLAY, strPOST_FILTER, strPOS_SEARCH, strPREVIOUS_FRAME,
                strPREV_RECORDING, strREFRESH, strREMOTE, strSAT, strSAVE_AS, strSEARCH, strSELECT_ALL, strSENSOR, strSHOW_AREA,
                strSHOW_MOTION_AREA, strSLOW_BACKWARD, strSLOW_FORWARD, strSMART_OVER_ONE_HOUR, strSMART_SEARCH, strSMART_SEARCHING,
                strSTART_TIME, strSTATUS, strSTOP, strSTOP_SEARCH, strSTOP_VERIFYING_DIGITAL_SIGNATURE, strSTORAGE, strSUN,
                strSYNCHRONIZED_PLAYBACK, strTEXT, strTHU, strTIME, strTIMELINE, strTIMELINE_LEFT, strTIMELINE_RIGHT, strTODAY, strTUE,
                strTYPE, strTimeOfDay, strUSE, strUSE_SEC_PASSWORD, strVERIFYING_DIGITAL_SIGNATURE, strVIDEO_SUMMARY,
                strVIDEO_SUMMARY_CANCEL, strVIDEO_SUMMARY_DISK_ERROR, strVIDEO_SUMMARY_INITIALIZED_WHEN_CHANGE_PATH,
                strVIDEO_SUMMARY_LACK_OF_FREE_SPACE, strVIDEO_SUMMARY_PROGRESS, strVIEW_HEATMAP, strWAITING, strWARNING, strWED,
                strZOOMIN, strZOOMOUT;
        }

        // Hands the view's keys (arrows, space) to SearchViewForm_KeyDown while the focus is in the view.
        public class SearchViewerKeyEventHandler : IMessageFilter
        {
            public bool bActivate = true;
            private readonly SearchViewMan m_parent;

            public SearchViewerKeyEventHandler(SearchViewMan parent) { m_parent = parent; }

            public bool PreFilterMessage(ref Message m)
            {
                if (bActivate && m.Msg == 0x0100 /* WM_KEYDOWN */ && m_parent.ContainsFocus)
                    m_parent.SearchViewForm_KeyDown((Keys)(int)m.WParam);
                return false;
            }
        }

        private delegate void SetTimeSearchListDelegate(List<BaseObj> Object_Info, uint seqID);
        private delegate void SetListSearchTimepickerDelegate(DateTime startTime, DateTime endTime, bool bSECFileMode, bool bPOSmode);
        private delegate void SetListSearchInfoDelegate(SYSTEM_TIME startTime, SYSTEM_TIME endTime);
        private delegate void DeleClearTimeSearchList();
        private delegate void DeleEvtRemoveChInfo(EventObj EvtObj);
        private delegate void DeleResRemoveChInfo(RequestObj ResObj);
        private delegate void DeleSetSearchMode(string mode);
        private delegate void DeleChangeScreenMode(LAYOUT_PATTERN pattern);
        private delegate void SetPlayControlBtnDelegate(bool bPlaying, bool bSlow, bool bEnable);
        private delegate void SetControlEnableDelegate(bool bEnable);
        private delegate void UILockDelegate(bool bEnabled);
        private delegate void DeleEnableWindow(bool bEnable);
        private delegate void DeleNotifyProgress(double progress);
        private delegate void SetZoomBtnDelegate();
        private delegate void DeleEnablePOSSearchButton(bool isSearchStart);
        private delegate void DeleEnablePOSSearchStopButton(bool isSearchStart);
        private delegate void DeleEnablePOSResultExportButton(bool isSearchStart);
        private delegate void DeleReceivePOSSearchResult(int seqID, PosSearchResult posResult);
        private delegate void DeleShowThumbnailForPOSResultOneClick(object o, System.Timers.ElapsedEventArgs e);
        #endregion

        #region constants
        private static readonly Point LOCATION_OF_TIMELINELISTZOOMOUTBTN = new Point(877, 66), LOCATION_OF_TIMELINELISTZOOMINBTN = new Point(901, 66),
            LOCATION_OF_EXEOTSBTN = new Point(949, 66), LOCATION_OF_BACKUPBTN = new Point(973, 66),
            LOCATION_OF_POSSEARCHBTN = new Point(925, 66), LOCATION_OF_POSSEARCHSTOPBTN = new Point(949, 66), LOCATION_OF_POSSAVEBTN = new Point(973, 66),
            LOCATION_OF_POSWAVE = new Point(366, 70);
        private static readonly Size SIZE_OF_BACKUPBTN = new Size(23, 24), SIZE_OF_TIMELINELISTZOOMOUTBTN = new Size(23, 24), SIZE_OF_TIMELINELISTZOOMINBTN = new Size(23, 24),
            SIZE_OF_POSSEARCHBTN = new Size(23, 24), SIZE_OF_POSSEARCHSTOPBTN = new Size(23, 24), SIZE_OF_POSSAVEBTN = new Size(23, 24);
        // ShowLoadingImage's last argument: where the loading image stands.
        private const int IS_IN_WORK_SPACE = 0, IS_IN_XSCREEN = 1;
        // Free space under which a backup stops.
        private const ulong MINIMUM_BYTES = 100UL * 1024 * 1024;
        #endregion

        #region designer controls
        private System.ComponentModel.IContainer components;
        public XScreen m_xScreen;
        private SplitContainer spScreenTimeLine, spTreeScreen;
        private CommonViewMenu SearchMenu;
        private CommonUpperViewMenu SearchUpperMenu;
        private HideButtonCotrol m_FrameLeft, m_Framedown;
        public PictureBox PlayingSeekBar;
        private PictureBox pic_VerticalFramedevider, MainTimeLineBackGroundOutLine, pic_HorFramedevider, MainTimeLineBackGroundInLine,
            BottomFrameLine, BottomFrameTopLine, BottomFrameBgTopLine;
        private Label EndTimeLabel, StartTimeLabel, lbWaveForTimePicker, GotoLabel, POSTimeLabel, POSKeywordLabel;
        private CustomDateTimePicker endLogTimePickerCtrl, startLogTimePickerCtrl, POSStartTime, POSEndTime, GoToTimePickerCtrl;
        private CustomCalendarPicker endLogDatePickerCtrl, startLogDatePickerCtrl;
        private CustomButtonEx startCalendar, endCalendar, GotoBtn, EndRecordingBtn, PreviousFrameBtn, NextFrameBtn, StartRecordingBtn,
            FastBackwardBtn, StopBtn, PlayBtn, FastForwardBtn, TimeSyncBtn, BookmarkBtn, BackupBtn, ExecuteOTSBackupStatusBtn,
            TimeLineListZoomOutBtn, TimeLineListZoomInBtn, POSSearchStartBtn, POSSearchStopBtn, POSResultExportBtn,
            TimeLineLeftMoveBtn, TimeLineRightMoveBtn, TimeLineRefreshBtn, TimeLineZoomOutBtn, TimeLineZoomInBtn;
        private TextBox m_txtPOSKeyword;
        private CustomCheckBoxEx m_cbPOSMatchWholeWord, m_cbPOSMatchCase;
        public TimeLineControl MainTimelineCtrl;
        public Panel TabBackground;
        private Panel MainTimeLineBackGround, SearchListBgPanel, FormUpper, iPOLiSTitleForSearch, BottomFrameBgPanel, FullPanel;
        public DataListViewEx ListSearchCtrl, BookmarkSearchCtrl;
        private CustomTextButtonEx BookmarkSearchBtn, ListSearchBtn, TimeLineSearchBtn;
        private ColumnHeader No, Type, Device, StartDatetime, EndDatetime;
        private ImageList m_ListItemMargin, EventStateImg;
        // Built by CreateEPosContainer: the screen beside the EPOS receipt list.
        private SplitContainer spXScreenAndPOS;
        private CommonCustomControlLib.WPFControls.ReceiptControls.View.ReceiptListControl receiptList;
        #endregion

        #region parts and host objects
        public XScreen m_SmartXScreen;
        public Panel panXScreen;
        private List<XScreen> m_lstScreen = new List<XScreen>();
        public TimeLineList m_ltTimeSearch;
        public CalendarPanel m_calendar;
        private CalendarPanel m_startDateCalPanel, m_endDateCalPanel;
        private CalendarCtrl m_startDateCalCtrl, m_endDateCalCtrl;
        public ObjectCenter m_ObjCenter;
        private FileBackupForm m_BackupForm;
        private MaskingBackupPanel m_MaskingBackupPanel;
        private AdvSmartSearchPanel m_AdvSmartSearchPanel;
        public MotionSearchPanel m_MotionSearchPanel;
        public SmartSearchPanel m_SmartSearchPanel;
        public VideoSummaryPanel m_VideoSummaryPanel;
        public HeatmapPanel m_HeatmapPanel;
        private LoadingForm m_LoadingForm;
        private Popup.ProgressPopUp m_progressPopup;
        private CommonMessageForms.PasswordInputForm m_PasswordInputForm;
        private CommonMessageForms.OneBtnForm m_FreeBoxMsgForm;
        private SearchViewerKeyEventHandler m_searchViewerKeyEventHandler;
        private CommonLib.IManager.DeleOnResponse del_CommonMenuResponse;
        private Language m_searchLanguage;
        public STRINGS m_Strings = new STRINGS();
        #endregion

        #region search and playback state
        public SEARCH_MODE m_nCurSearchMode = SEARCH_MODE.BASIC;
        public bool m_bSECFileMode, m_bIsRefreshMode, m_bRefreshMainTimeLineOK, m_bIsMediaOpenBySelectingCalendar, m_bCheckLoginState;
        private bool m_bPauseBtnClicked, m_bIsPOSDoubleClick, m_bPOSListRenewalNeeded, m_IsUiLocked, m_bIsMax, bFullScreen,
            bDirectSubSearchMode, IsOpenAboveMenu, IsOpenBelowList, IsOpenSideMenu, isSelectedDVRPOS, isSelectedNVRPOS;
        public List<SearchTime> m_lstSearchTime = new List<SearchTime>();
        private List<ASSIGN_CH_INFO> m_ltChannelInfo = new List<ASSIGN_CH_INFO>(), m_ltOldChannelInfo = new List<ASSIGN_CH_INFO>(),
            m_ltSmartOldChannelInfo = new List<ASSIGN_CH_INFO>();
        public List<ASSIGN_CH_INFO> m_ltSmartChannelInfo = new List<ASSIGN_CH_INFO>();
        public List<SECFileInfo> m_ltSECFileInfo = new List<SECFileInfo>();
        private List<string> m_lstSecFile = new List<string>();
        private Thread m_SECFileUpdater;
        public List<int> m_lstTrackID = new List<int>();
        private Dictionary<Guid, SYSTEM_TIME> m_prevOrNextRecording = new Dictionary<Guid, SYSTEM_TIME>(),
            m_dicRefreshTime = new Dictionary<Guid, SYSTEM_TIME>();
        private bool[] m_bCategorySearchFilter = Enumerable.Repeat(true, 18).ToArray();
        public TileStatus m_curTileStatus;
        public SYSTEM_TIME m_curDate = new SYSTEM_TIME(DateTime.Today, 0);
        public USER_CAP m_curUserCap;
        private DATE_FORMAT_TYPE m_nDateFormat;
        private TIME_FORMAT_TYPE m_nTimeFormat;
        private uint m_bViewCameraNameOfDevice;
        private TIMELINE_CONFIG m_timeLineRefreshConfig;
        public Guid m_nRefreshMainTimeLineUID;
        private Guid m_nPOSSearchingDeviceUID, currentEposDeviceUid;
        private uint m_nPosMetadataMediaID;
        public int m_nSelectTabIndex, m_nNumOfTimelineRequest, m_nNumOfTimelineResponse;
        private int m_nSpeed, m_nFrameByPrevOrNextFrameBtn, m_nNumOfRefreshTimeLine, m_nPOSSearchSeqID = -1, m_nMonitorIndex = 1;
        public System.Timers.Timer m_TimelineRequestTimer = new System.Timers.Timer();
        private System.Timers.Timer m_ListOneClickTimer = new System.Timers.Timer();
        private Point m_InitFormPoint;
        private int m_InitFormWidth, m_InitFormHeight;
        private FormWindowState mLastState;
        // The timeline colours of the recording types, replaced by the host's event table.
        public static Color m_ContinueColor = Color.FromArgb(0, 160, 233), m_ManualColor = Color.FromArgb(0, 200, 120),
            m_AlarmColor = Color.FromArgb(230, 40, 40), m_MotionColor = Color.FromArgb(250, 170, 0), m_LossColor = Color.Gray,
            m_IVColor = Color.FromArgb(160, 80, 220), m_AudioColor = Color.FromArgb(240, 110, 180), m_ESBColor = Color.FromArgb(120, 190, 60),
            m_EncColor = Color.FromArgb(100, 100, 220), m_UDEColor = Color.FromArgb(0, 190, 190), m_UnknowColor = Color.DarkGray;
        #endregion

        #region backup state
        public string m_BackupPath;
        private string m_strBackupPath;
        public bool m_bSkipBackupErrorMSG;
        private bool m_bGetFrameForBackup;
        private BACKUP_TYPE m_nBackupType;
        private SecWriter m_SecWriter;
        private AviWriter m_AVIWriter;
        private SecWriter.SecListInfo secLstInfo;
        private uint m_nCurBakcupMediaID, m_curBackupMediaID;
        private SYSTEM_TIME m_stFirstFrameTime, m_stLastFrameTime;
        public List<Guid> m_lstAlreadyCheckedCamUIDForOberThreeMegaPixel = new List<Guid>(), m_lstCamUIDOverThreeMegaPixel = new List<Guid>();
        private IntPtr m_pADecID, m_pAEncID;
        private byte[] m_btTmpDecFrame, m_btTmpEncFrame;
        private readonly object m_WriteLogLocker = new object(), m_BackupCheckTimerLocker = new object();
        private System.Timers.Timer m_BackupCheckTimer;
        private FileManageCtrl.FileItem m_digitalSignitureFile;
        private List<SearchAuthority> lstReqSearchAuthority = new List<SearchAuthority>();
        private List<DevAuthority> lstDevAuthority = new List<DevAuthority>();
        #endregion

        #region constructor
        // The designer's controls, the parts nothing else creates joined to the view, and the handlers the pieces define.
        public SearchViewMan()
        {
            InitializeComponent();
            Init_Language();
            FormBody.SetBounds(0, FormUpper.Bottom, ClientSize.Width, ClientSize.Height - FormUpper.Bottom);
            FormBody.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;

            m_xScreen.Init(Request);
            m_lstScreen.Add(m_xScreen);
            m_SmartXScreen = new XScreen { Dock = DockStyle.Fill, nScreenID = 2 };
            m_SmartXScreen.Init(Request);
            panXScreen = new Panel { Visible = false };
            panXScreen.Controls.Add(m_SmartXScreen);

            m_ObjCenter = new ObjectCenter(this);
            m_calendar = new CalendarPanel(new CalendarCtrl()) { Bounds = new Rectangle(0, 10, 253, 219) };
            m_calendar.m_calendarCtrl.SetCalendarPanelInstance(m_calendar);
            m_calendar.SetParent(this);
            m_calendar.Delegate_Request(Request);
            spScreenTimeLine.Panel2.Controls.Add(m_calendar);
            m_ltTimeSearch = new TimeLineList { Dock = DockStyle.Fill };
            m_ltTimeSearch.SetParentPanel(this);
            m_ltTimeSearch.Init(0, TabBackground.Width, TabBackground.Height);
            m_ltTimeSearch.Init_Language();
            TabBackground.Controls.Add(m_ltTimeSearch);
            MainTimelineCtrl.SetParentPanel(this);
            m_CommonMenu.Dock = DockStyle.Fill;
            spTreeScreen.Panel1.Controls.Add(m_CommonMenu);

            m_MotionSearchPanel = new MotionSearchPanel { Dock = DockStyle.Fill };
            m_SmartSearchPanel = new SmartSearchPanel { Dock = DockStyle.Fill };
            m_VideoSummaryPanel = new VideoSummaryPanel { Dock = DockStyle.Fill };
            m_HeatmapPanel = new HeatmapPanel { Dock = DockStyle.Fill };
            m_AdvSmartSearchPanel = new AdvSmartSearchPanel { Dock = DockStyle.Fill, Visible = false };
            m_AdvSmartSearchPanel.panThumbnailSearch.Controls.Add(m_MotionSearchPanel);
            m_AdvSmartSearchPanel.panSmartSearch.Controls.Add(m_SmartSearchPanel);
            m_AdvSmartSearchPanel.panVideoSummary.Controls.Add(m_VideoSummaryPanel);
            m_AdvSmartSearchPanel.panHitmapSearch.Controls.Add(m_HeatmapPanel);
            m_AdvSmartSearchPanel.SetParent(this);
            m_AdvSmartSearchPanel.SetReqeust(Request);
            m_AdvSmartSearchPanel.SetSmartXScreen(m_SmartXScreen);
            m_MaskingBackupPanel = new MaskingBackupPanel { Dock = DockStyle.Fill, Visible = false };
            m_MaskingBackupPanel.SetParent(this);
            m_MaskingBackupPanel.SetReqeust(Request);
            m_MaskingBackupPanel.SetSmartXScreen(m_SmartXScreen);
            // The basic screen fills the right below the tool bar; the smart one's panel lies over the advanced-search and masking panels.
            spTreeScreen.Panel2.Controls.AddRange(new Control[] { panXScreen, m_AdvSmartSearchPanel, m_MaskingBackupPanel, m_xScreen });
            m_xScreen.Dock = DockStyle.Fill;
            m_xScreen.BringToFront();
            // Put back by the POS layout or after full screen, the docked screen comes in front again: below the tool bar, not under it.
            m_xScreen.ParentChanged += (s, e) => m_xScreen.BringToFront();
            UnsetPOSSearchUI();
            SearchMainTabSelectedIndexChanged();
            SetPlayControlBtn(false, false, false);

            SetEvent();
            foreach (XScreen screen in new[] { m_xScreen, m_SmartXScreen })
            {
                screen.OnNotifySelectedTileStatus += OnSelectedTile;
                screen.OnNotifyPlaybackTime += OnNotifyPlaybackTime;
            }
            m_xScreen.OnNotifyVerifyProgress += NotifyProgress;
            m_SmartXScreen.OnSetAreaEventType += m_AdvSmartSearchPanel.SetXScreenAreaEventType;
            m_SmartXScreen.OnSetMaskTime += m_AdvSmartSearchPanel.ShowMaskTimePopup;
            m_xScreen.OnChangeSearchMode += XScreenOnChangeSearchMode;
            SearchMenu.ControlEvent += SearchMenu_ControlEvent;
            SearchMenu.DigitalSignitureBt.Click += SearchMenu_StartDigitalSignatureVerify;
            SearchUpperMenu.ControlEvent += SearchUpperMenu_ControlEvent;
            SearchUpperMenu.UiLockEvent += MenuLock_Event;
            foreach (HideButtonCotrol arrow in new[] { m_FrameLeft, m_Framedown, SearchUpperMenu.HideTopHeaderArrow })
                arrow.HideEvent += HideWindow_HideEvent;
            m_CommonMenu.SearchModePanel.SearchModeChanged += SetSearchMode;
            m_CommonMenu.SecFilesSelected += UpdateTimeSearchLocalList;
            m_CommonMenu.CustomDeviceTreeview.treeView.AfterCheck += (s, e) => BeginInvoke((Action)ReloadRecDays);
            m_CommonMenu.AdvancedSearchPanel.ItemCheck += (s, e) => BeginInvoke((Action)ApplyCategoryFilter);
            m_TimelineRequestTimer.Elapsed += ElapseTimeLimitForTimelineRequest;
            Microsoft.Win32.SystemEvents.DisplaySettingsChanged += SystemEvents_DisplaySettingsChanged;
            m_searchViewerKeyEventHandler = new SearchViewerKeyEventHandler(this);
            Application.AddMessageFilter(m_searchViewerKeyEventHandler);
            // The window's place and size from the registry once it is laid out (sized before, the bottom list's resize left it 1x1).
            Load += (s, e) => SetFormPosition();
        }

        // Another choice of cameras in the device tree (or the tree rebuilt after a mode switch cleared the marks, no answer pending) marks their
        // recorded days of the shown month and drops the rows of the cameras left out; the devices checked set the overlap-track choice and the POS screen.
        private void ReloadRecDays()
        {
            SetOverlapTrackUI(m_CommonMenu.GetAuthoritedNodes().Count(n => n.Checked || n.Nodes.Cast<TreeNode>().Any(c => c.Checked)));
            UpdateTimeIineAfterCheck(m_CommonMenu.GetAuthoritedNodes().SelectMany(n => n.Nodes.Cast<TreeNode>()).Where(c => c.Checked).Select(c => m_DataCenter.GetChannel(Guid.Parse(c.Name))).ToList());
            if (!m_calendar.CheckSameSelectCamList() || (m_calendar.m_calendarCtrl.m_lstSearchCalendarCamUID.Count == 0
                && !m_calendar.DatelabelList.Cast<Label>().Any(l => l.BackColor == m_calendar.SearchDayBackColor || l.BackColor == m_calendar.SelectBakColor)))
                m_calendar.m_calendarCtrl.Request_SearchCalendar(int.Parse(m_calendar.combo_Year.GetSelectedItemText()), int.Parse(m_calendar.combo_Month.GetSelectedItemText()));
        }

        // The category menu: the timelines show only the record types it keeps.
        private void ApplyCategoryFilter()
        {
            m_bCategorySearchFilter = GetCategoryFilter();
            SetCategorySearchInfoList();
            m_ltTimeSearch.ReDrawList();
            MainTimelineCtrl.ReDrawControl();
        }

        // The client's events name a device or camera that went (removed or disconnected): its tiles and timelines go.
        public override int OnEvent(EventObj EvtObj)
        {
            List<BaseUnit> lstUnit = new List<BaseUnit>();
            m_DataCenter.GetSubChannels(EvtObj.m_Uuid, ref lstUnit);
            lstUnit.Add(m_DataCenter.GetChannel(EvtObj.m_Uuid));
            lstUnit.RemoveAll(u => u == null);
            foreach (BaseUnit unit in lstUnit)
                RemoveChInfo(new EventObj { m_Uuid = unit.Uuid });
            ReactForDeviceDisconnect(lstUnit.Cast<BaseObj>().ToList());
            return 0;
        }
        #endregion

        // The designer calls this first: the POS split container, screen above and EPOS receipt list below, shown in POS mode.
        private void CreateEPosContainer()
        {
            spXScreenAndPOS = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal, Visible = false, Panel2Collapsed = true };
            receiptList = new CommonCustomControlLib.WPFControls.ReceiptControls.View.ReceiptListControl { Dock = DockStyle.Fill };
            receiptList.DisplayMember = "Key";
            receiptList.Notify_ReceiptSelected += OnReceiptListSelectedItemChanged;
            spXScreenAndPOS.Panel2.Controls.Add(receiptList);
            spTreeScreen.Panel2.Controls.Add(spXScreenAndPOS);
        }

        // Windows' GetDiskFreeSpaceEx, from the drive that holds the path; fails (all 0) when the directory is not there, as Windows' does.
        public static bool GetDiskFreeSpaceEx(string lpDirectoryName, out ulong lpFreeBytesAvailable, out ulong lpTotalNumberOfBytes, out ulong lpTotalNumberOfFreeBytes)
        {
            lpFreeBytesAvailable = lpTotalNumberOfBytes = lpTotalNumberOfFreeBytes = 0;
            if (!Directory.Exists(lpDirectoryName)) return false;
            try
            {
                string path = Path.GetFullPath(lpDirectoryName);
                DriveInfo drive = DriveInfo.GetDrives().Where(d => path.StartsWith(d.Name, StringComparison.OrdinalIgnoreCase))
                    .OrderBy(d => d.Name.Length).Last();
                lpFreeBytesAvailable = (ulong)drive.AvailableFreeSpace;
                lpTotalNumberOfBytes = (ulong)drive.TotalSize;
                lpTotalNumberOfFreeBytes = (ulong)drive.TotalFreeSpace;
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        // Windows' GetFocus: the handle of the focused control of the form that holds the focus.
        private static IntPtr GetFocus()
        {
            Control control = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
            while (control is ContainerControl && ((ContainerControl)control).ActiveControl != null)
                control = ((ContainerControl)control).ActiveControl;
            return control == null ? IntPtr.Zero : control.Handle;
        }

        private static void DEC_Release(IntPtr hDecID)
        {
            Decoder.DEC_Release(hDecID);
        }

        // AVI backups hold the video only: the audio frames are passed over (no AAC decoder in this build).
        private int WriteAVIAudioFrame(AudioFrame frame)
        {
            return 0;
        }

        // After the loading image closes: the buttons that depend on the channels and the tab.
        public void UpdateControlState()
        {
            EnableGotoBtn();
            SetZoomBtn();
            SetTimeLineListZoomBtn();
        }

        // The strip of the bottom frame at the splitter.
        private void DrawBottomBackground(int nSplitterDistance, bool bRedraw)
        {
            BottomFrameBgPanel.Top = nSplitterDistance;
            if (BottomFrameBgPanel.BackgroundImage == null)
                BottomFrameBgPanel.BackgroundImage = Properties.Resources.bottomframe_top_bg;
            if (bRedraw)
                BottomFrameBgPanel.Invalidate();
        }

        // The list tab's columns: the recordings, or the receipts in POS mode.
        private void SetTimeListColumn(SEARCH_MODE mode)
        {
            ListSearchCtrl.ClearColumn();
            foreach (string strHeader in (mode == SEARCH_MODE.POS) ? new[] { No.Text, Device.Text, m_Strings.strTIME, m_Strings.strTEXT }
                : new[] { No.Text, Type.Text, Device.Text, StartDatetime.Text, EndDatetime.Text })
                ListSearchCtrl.InsertTextBoxColumn(strHeader, 100);
        }

        private void SetBookmarkListColumn()
        {
            BookmarkSearchCtrl.ClearColumn();
            foreach (string strHeader in new[] { No.Text, m_Strings.strNAME, m_Strings.strCAMERA, m_Strings.strTIME })
                BookmarkSearchCtrl.InsertTextBoxColumn(strHeader, 100);
        }

        // Hiding the upper menu (nTop 0) or showing it (nTop its height) keeps the search-mode choice in view below it.
        private void SetSearchMode(bool bShow, int nTop)
        {
            m_CommonMenu.SearchModePanel.Visible = bShow;
            m_CommonMenu.Padding = new Padding(0, nTop, 0, 0);
        }

        #region EPOS receipts
        // The EPOS device's metadata stream: each frame is a receipt, listed with its time.
        private int OnPosMetadata(MediaObj MedObj)
        {
            if (receiptList.InvokeRequired)
                return (int)receiptList.Invoke(new Func<MediaObj, int>(OnPosMetadata), MedObj);
            foreach (BaseFrame frame in MedObj.m_lstFrame.Where(f => f.nMediaType == MEDIA_TYPE.META && f.m_btFrame != null))
                receiptList.Items.Add(new KeyValuePair<string, SYSTEM_TIME>(System.Text.Encoding.UTF8.GetString(frame.m_btFrame), frame.m_tRecTime));
            return 0;
        }

        // A chosen receipt moves the selected tile to its time.
        private void OnReceiptListSelectedItemChanged(object sender, EventArgs e)
        {
            if (receiptList.SelectedItem is KeyValuePair<string, SYSTEM_TIME>)
                m_xScreen.MediaControl_SelectedTile(MEDIA_CONTROL.ENABLE_PLAY, (int)PLAY_TYPE.TIMELINE_CLICK,
                    ((KeyValuePair<string, SYSTEM_TIME>)receiptList.SelectedItem).Value, 0);
        }

        private void OnResponseMetadataOpen(RequestObj ResObj)
        {
            if (ResObj.m_nResCode == RES_CODE.SUCCESS && ResObj.m_lstData.Count > 0)
                m_nPosMetadataMediaID = ((MediaReq)ResObj.m_lstData[0]).m_nMediaID;
        }

        private void OnResponseMetadataClose(RequestObj ResObj)
        {
            currentEposDeviceUid = Guid.Empty;
            receiptList.Clear();
        }

        private void RequestCloseCurrentMetadata()
        {
            if (currentEposDeviceUid == Guid.Empty)
                return;
            RequestObj req = new RequestObj(REQ_TYPE.REQ_DISCONNECT_STREAM);
            req.m_lstData.Add(new MediaReq { Uuid = currentEposDeviceUid, m_nMediaID = m_nPosMetadataMediaID });
            Request(ref req);
        }
        #endregion

        // A timeline or list row dragged onto a screen opens there.
        private void OnXScreenDragOver(object sender, DragEventArgs e)
        {
            e.Effect = e.Data.GetDataPresent(typeof(RequestObj)) ? DragDropEffects.Copy : DragDropEffects.None;
        }

        private void OnXScreenDragDrop(object sender, DragEventArgs e)
        {
            RequestObj reqObj = e.Data.GetData(typeof(RequestObj)) as RequestObj;
            if (reqObj == null)
                return;
            List<MediaReq> lstMedObj = reqObj.m_lstData.OfType<MediaReq>().ToList();
            ((XScreen)sender).MediaOpen_FromEmptyTile(ref lstMedObj, false, false);
        }
    }
}
