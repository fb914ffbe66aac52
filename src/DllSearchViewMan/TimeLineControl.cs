using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using LogLib;
using CommonCustomControlLib;
using CommonLib;

namespace DllSearchViewMan
{
    public class TimeLineControl : UserControl
    {
        /// <summary>
        /// Layout chosen at construction. MODE_DETAIL draws a thin 6 px color band with minor ticks
        /// and a floating seek label. MODE_PREVIEW draws full-height bars and supports dragging a
        /// row out to start playback. MODE_TIME draws no records, only the time labels and the
        /// scroll buttons. The int passed to the constructor or to SetTimeLineMode is cast straight
        /// to this enum.
        /// </summary>
        public enum TIME_LINE_MODE 
        {
            MODE_DETAIL = 0,
            MODE_PREVIEW,
            MODE_TIME
        };

        /// <summary>
        /// Zoom level of the visible window. Each value's ordinal indexes m_TIME_RANGE_Arry, so the
        /// order here must match TIME_RANGE_1..TIME_RANGE_8. For example, MODE_2H is 3 and selects
        /// TIME_RANGE_4, which is 7200 seconds.
        /// </summary>
        public enum TIME_RANGE_MODE
        {
            MODE_24H = 0,
            MODE_12H,
            MODE_6H,
            MODE_2H,
            MODE_1H,
            MODE_30M,
            MODE_10M,
            MODE_5M
        };

        /// <summary>
        /// Lets SetScreenAssignFlag re-invoke itself on the UI thread when it is called from
        /// another thread.
        /// </summary>
        private delegate void SetScreenAssignFlagDelegate(bool bAssign);

        /// <summary>
        /// Width of the visible window in seconds for each TIME_RANGE_MODE, indexed by
        /// m_nCurTimeScaleMode. Every entry divides 86400 evenly: 1, 2, 4, 12, 24, 48, 144 and 288
        /// windows per day. That lets SetTimeScaleRange step from midnight in whole windows, and
        /// lets TimeToPos and PosToTime use the entry as the pixel-to-second scale.
        /// </summary>
        private int[] m_TIME_RANGE_Arry = { 
            TIME_RANGE_1, 
            TIME_RANGE_2, 
            TIME_RANGE_3, 
            TIME_RANGE_4, 
            TIME_RANGE_5,
            TIME_RANGE_6,
            TIME_RANGE_7,
            TIME_RANGE_8
        };

        /// <summary>
        /// Number of slots in m_recColorArray, which is indexed by RecColor (11 values). It is also
        /// the number of passes DrawTimeLineGraph makes over the records.
        /// </summary>
        private const int COLOR_CNT = 12;

        /// <summary>
        /// Window widths in seconds, from 86400 for a whole day down to 300 for five minutes.
        /// TIME_RANGE_5 (3600) also serves as the one-hour length of the daylight-saving gap and of
        /// the repeated hour.
        /// </summary>
        private const int TIME_RANGE_1 = 24 * 60 * 60;  //'24Hour
        private const int TIME_RANGE_2 = 12 * 60 * 60;  //'12Hour
        private const int TIME_RANGE_3 = 6 * 60 * 60;   //'6Hour
        private const int TIME_RANGE_4 = 2 * 60 * 60;   //'2Hour
        private const int TIME_RANGE_5 = 60 * 60;       //'1Hour
        private const int TIME_RANGE_6 = 30 * 60;       //'30Min
        private const int TIME_RANGE_7 = 10 * 60;       //'10Min
        private const int TIME_RANGE_8 = 5 * 60;        //'5Min


        /// <summary>
        /// The graph is split into 12 major divisions of 5 minor divisions each, so 60 minor ticks.
        /// The position arrays below get one extra slot for the right edge.
        /// </summary>
        private const int MAX_B_UNIT_NUM = 12;
        private const int MAX_S_UNIT_NUM = 60;
        /// <summary>
        /// Pixel width set aside for an HH:mm:ss string drawn left of the seek marker in preview
        /// and time modes.
        /// </summary>
        private const int TIMESTRING_LENGTH = 60;

        /// <summary>
        /// Index into m_recColorArray. Its order is unrelated to the order in which
        /// DrawTimeLineGraph paints record types.
        /// </summary>
        private enum RecColor
        {
            Continue = 0,
            Manual,
            Alarm,
            Motion,
            VideoLoss,
            IV,
            AudioDetect,
            EdgeStorageBackup,
            Encrypted,
            UserDefinedEvent,
            UnKnown
        }

        /// <summary>
        /// Owning search view. It is stored only in detail and preview modes, and graph painting,
        /// dragging and clicking in those modes call into it.
        /// </summary>
        private SearchViewMan m_parentPanel;
        /// <summary>
        /// Row list that receives scroll commands from the time-mode header buttons. It is stored
        /// only in MODE_TIME.
        /// </summary>
        private TimeLineList m_parentList;
        /// <summary>
        /// Item holding the preview rows. It is used to select rows and to collect the other
        /// selected rows for a multi-camera drag. It is stored only in MODE_PREVIEW.
        /// </summary>
        private TimeLineInfoItem m_parentItem;
        private Guid m_nCamUuid;
        /// <summary>
        /// Records for m_nCamUuid after camera filtering and the daylight-saving split in
        /// SetRecData. The same list object is the lock for the daylight-saving and nearest-record
        /// code.
        /// </summary>
        private List<CommonLib.Control.SearchTime.Record> m_lstRecData = new List<CommonLib.Control.SearchTime.Record>();
        private List<CommonLib.BaseObj> m_lstBookmarks = new List<CommonLib.BaseObj>();

        private string m_strPlayModeIcon;
        private TIME_LINE_MODE m_nTimeLineMode;
        private long m_nCurTimeBarPos;
        private int m_nCurTimeScaleMode;
        /// <summary>
        /// Number of labeled divisions the time box draws. SetTimeTotalNum sets 12 or 6,
        /// TimeLineTimeBox_Paint also handles 4, and a value of 0 makes it draw nothing.
        /// </summary>
        private int m_nCurTimeTotalNum;
        /// <summary>
        /// Becomes true after the first graph paint has filled m_nBigUnitPos. Until then
        /// TimeLineTimeBox_Paint returns, because it would place labels at unset positions.
        /// </summary>
        private bool m_bTimeLineLoad;

        /// <summary>
        /// Background color of a selected preview row. DrawTimeLineGraph compares the graph box
        /// color with it and adds a translucent overlay on a match.
        /// </summary>
        private Color SELECT_ITEM_COLOR = Color.FromArgb(0, 154, 252);

        /// <summary>
        /// X positions in pixels of the 13 major and 61 minor tick points, rebuilt on every graph
        /// paint from the current width. The time box reads the major positions to place its
        /// labels.
        /// </summary>
        private float[] m_nBigUnitPos = new float[(MAX_B_UNIT_NUM + 1)];
        private float[] m_nSmalluintPos = new float[(MAX_S_UNIT_NUM + 1)];
        private CommonLib.DATE_FORMAT_TYPE m_nDateFormat = CommonLib.DATE_FORMAT_TYPE.DATE_FORMAT_DEFAULT;
        private CommonLib.TIME_FORMAT_TYPE m_nTimeFormat = CommonLib.TIME_FORMAT_TYPE.TIME_FORMAT_DEFAULT;

        /// <summary>
        /// Overall recording span handed to the parent with a clicked time, and used in non-detail
        /// modes to see whether the span crosses midnight.
        /// </summary>
        public CommonLib.SYSTEM_TIME m_startRecTime;
        public CommonLib.SYSTEM_TIME m_endRecTime;
        /// <summary>
        /// Seek position drawn as the red marker. Clicks, drags, the timer and SetCurTime all move
        /// it.
        /// </summary>
        private CommonLib.SYSTEM_TIME m_curPlayTime;
        /// <summary>
        /// Visible window. TimeToPos measures from the start's clock time, and the Move methods
        /// keep both ends on the same calendar day.
        /// </summary>
        private CommonLib.SYSTEM_TIME m_curStartUnitTime;
        private CommonLib.SYSTEM_TIME m_curEndUnitTime;
        /// <summary>
        /// Day the time line shows. PosToTime adds seconds to this day's midnight, and
        /// SetTimeScaleRange and the Move methods use it to clamp the window.
        /// </summary>
        private CommonLib.SYSTEM_TIME m_curDate;

        /// <summary>
        /// Repeated hour at daylight-saving end, filled in by SetDSTDuplicateRange. Until that
        /// runs, both ends hold the same 1970-01-01 time, so the range tests in the mouse-up
        /// handler match no current date.
        /// </summary>
        private CommonLib.SYSTEM_TIME m_dstDuplicateRangeStartTime = new CommonLib.SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 1);
        private CommonLib.SYSTEM_TIME m_dstDuplicateRangeEndTime = new CommonLib.SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 1);

        /// <summary>
        /// False while the seek position lies outside the visible window. DrawSeekBar then hides
        /// the marker and labels, and sets the flag back to true once the position returns to the
        /// window.
        /// </summary>
        private bool m_bDrawSeekBar;

        /// <summary>
        /// Playback speed. The sign gives the direction and 0 means stopped. The magnitude is shown
        /// as "x4", or as "x/4" when m_bSlowFlag marks slow play.
        /// </summary>
        private int m_nCurPlaySpeed;

        private bool m_bPlaying;

        /// <summary>
        /// True when records come from a local file instead of a recorder. Drags then request a
        /// Local stream with file details from the parent, and every record is drawn regardless of
        /// the category filter.
        /// </summary>
        private bool m_bSECFileMode;

        /// <summary>
        /// m_bDSTDuplicateRange is true when the records cover the repeated hour at daylight-saving
        /// end. m_bUnderDSTFlag records that the user picked the first, daylight-time occurrence in
        /// the dialog.
        /// </summary>
        private bool m_bDSTDuplicateRange;
        private bool m_bUnderDSTFlag;

        /// <summary>
        /// Colors by RecColor, brush and pen shared by all draw helpers. TimeLineControl_Load
        /// creates them, and each helper sets m_br.Color before it fills.
        /// </summary>
        private Color[] m_recColorArray;
        private SolidBrush m_br;
        private Pen m_pn;
        private PointF[] m_ArrowPoint = new PointF[3];
        private bool m_bMousePressed;

        private string m_strSECFileName;
        private bool m_bSlowFlag;
        /// <summary>
        /// m_bAssignTileSelect is set by SetRecData and gates the detail-mode arrow and floating
        /// label. m_bScreenAssign gates the preview seek line and is toggled through
        /// SetScreenAssignFlag.
        /// </summary>
        public bool m_bAssignTileSelect;
        public bool m_bScreenAssign;
        /// <summary>
        /// True when no record passes the category filter (or the list is empty). It suppresses the
        /// seek bar and makes GetTimeNearRecord return its input unchanged.
        /// </summary>
        private bool m_bNoDisplayRecType;

        /// <summary>
        /// Pointer position at the last preview press. The move handlers start work only once the
        /// pointer has left it on both axes.
        /// </summary>
        private int m_nXOnMouseDown;
        private int m_nYOnMouseDown;
        public bool m_bMousePressedOnGraph;

        /// <summary>
        /// Guards the flag changes in SetScreenAssignFlag.
        /// </summary>
        private object lockobj = new object();

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox TimeLineGraphBox;
        private System.Windows.Forms.PictureBox TimeLineTimeBox;
        private System.Windows.Forms.Timer timer1;
        private CommonCustomControlLib.CustomButtonEx TimeMoveLeftBtn;
        private CommonCustomControlLib.CustomButtonEx TimeMoveRightBtn;
        private CommonCustomControlLib.CustomButtonEx ForwardPlayIcon;
        private CommonCustomControlLib.CustomButtonEx BackwardPlayIcon;
        private SeekTimeLabel CurSeekTimeLabel;

        /// <summary>
        /// Builds a detail-mode control showing today's 24-hour window. Play time, window,
        /// recording span and m_curDate all start at the current moment.
        /// </summary>
        public TimeLineControl()
        {
            m_nCamUuid = Guid.Empty;
            m_parentItem = null;
            m_nCurPlaySpeed = 1;
            m_bSECFileMode = false;
            m_nTimeLineMode = TIME_LINE_MODE.MODE_DETAIL;
            m_bTimeLineLoad = false;
            m_nCurTimeScaleMode = (int)TIME_RANGE_MODE.MODE_24H;
            m_curPlayTime = SYSTEM_TIME.Now;
            m_curStartUnitTime = m_curPlayTime;
            m_curEndUnitTime = m_curPlayTime;
            m_startRecTime = m_curPlayTime;
            m_endRecTime = m_curPlayTime;
            m_curDate = m_curPlayTime;
            // This runs before InitializeComponent, while the picture boxes are still null. The
            // null checks in SetTimeScaleMode skip the repaint, and m_parentPanel is null, so no
            // parent call is made. It still sets 12 divisions and the window 00:00 to 23:59:59.
            SetTimeScaleMode(m_nCurTimeScaleMode);
            InitializeComponent();

            TimeMoveRightBtn.Hide();
            TimeMoveLeftBtn.Hide();
            CurSeekTimeLabel.Hide();
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                TimeLineTimeBox.BackColor = Color.FromArgb(19, 19, 19);  //'NEW UI theme color
                TimeLineGraphBox.BackColor = Color.FromArgb(19, 19, 19); //'NEW UI theme color
                CurSeekTimeLabel.Show();
            }
            // Tag holds the camera Guid. GetUuid and the drag code parse Tag.ToString(), so
            // whatever the owner stores there must format as a Guid.
            this.Tag = Guid.Empty;
            m_bMousePressed = false;
            m_bSlowFlag = false;
            m_bDSTDuplicateRange = false;
            
            m_bAssignTileSelect = false;
            m_bUnderDSTFlag = false;
            m_bScreenAssign = false;
            m_bNoDisplayRecType = false;
        }

        /// <summary>
        /// Builds a control for the given TIME_LINE_MODE value and lays it out for that mode. m_br
        /// and m_pn are cleared here and are created later by the Load handler.
        /// </summary>
        public TimeLineControl(int nMode)
        {
            m_nCamUuid = Guid.Empty;
            m_nTimeLineMode = (TIME_LINE_MODE)nMode;
            m_bTimeLineLoad = false;
            m_bDrawSeekBar = true;
            m_bSECFileMode = false;
            m_nCurTimeScaleMode = (int)TIME_RANGE_MODE.MODE_24H;
            m_curPlayTime = SYSTEM_TIME.Now;
            m_curStartUnitTime = m_curPlayTime;
            m_curEndUnitTime = m_curPlayTime;
            m_startRecTime = m_curPlayTime;
            m_endRecTime = m_curPlayTime;
            m_curDate = m_curPlayTime;

            SetTimeScaleMode(m_nCurTimeScaleMode);
            InitializeComponent();
            CurSeekTimeLabel.Hide();
            m_bMousePressed = false;
            m_bSlowFlag = false;
            m_bPlaying = false;
            m_bNoDisplayRecType = false;

            int nControlHeight = 23;

            // Preview rows are 22 px high and show only the graph. The private drag handlers are
            // attached here, so only preview rows can be dragged to start playback.
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_PREVIEW)
            {
                TimeLineTimeBox.Hide();
                this.Size = new Size(this.Width, 22);
                TimeLineGraphBox.Location = new Point(0, 1);
                TimeMoveRightBtn.Hide();
                TimeMoveLeftBtn.Hide();
                TimeLineGraphBox.AllowDrop = true;
                TimeLineGraphBox.MouseDown += new MouseEventHandler(TimeLineControl_MouseDown);
                TimeLineGraphBox.MouseUp += new MouseEventHandler(TimeLineControl_MouseUp);
            }
            else if (m_nTimeLineMode == TIME_LINE_MODE.MODE_TIME)
            {
                TimeLineTimeBox.BackColor = Color.FromArgb(42, 42, 42);
                TimeLineGraphBox.BackColor = Color.FromArgb(42, 42, 42);
                this.BackColor = Color.FromArgb(42, 42, 42);
                this.Size = new Size(this.Width, nControlHeight);
                TimeLineTimeBox.Location = new Point(0, 0);
                TimeLineGraphBox.Location = new Point(0, 0);
                TimeMoveRightBtn.Show();
                TimeMoveLeftBtn.Show();
            }
            this.Tag = Guid.Empty;
            m_bDSTDuplicateRange = false;
            m_bAssignTileSelect = false;
            m_bUnderDSTFlag = false;
            m_bScreenAssign = false;
            m_br = null;
            m_pn = null;
        }

        /// <summary>
        /// Disposes the shared brush and pen. Dispose calls it only when the designer container
        /// exists.
        /// </summary>
        private void Relese()
        {
            if (m_br != null)
            {
                m_br.Dispose();
            }

            if (m_pn != null)
            {
                m_pn.Dispose();
            }
        }

        /// <summary>
        /// Arms a drag only for a left press in EVENT search mode. The move handler is removed
        /// before it is added, so repeated presses leave at most one subscription, since removing a
        /// handler that is not attached does nothing.
        /// </summary>
        private void TimeLineControl_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (m_parentPanel.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.EVENT)
                {
                    m_bMousePressed = true;
                    m_nXOnMouseDown = e.X;
                    m_nYOnMouseDown = e.Y;

                    TimeLineGraphBox.MouseMove -= new MouseEventHandler(TimeLineControl_MouseMove);
                    TimeLineGraphBox.MouseMove += new MouseEventHandler(TimeLineControl_MouseMove);
                }
            }
        }

        private void TimeLineControl_MouseMove(object sender, MouseEventArgs e)
        {
            // The drag starts only when both X and Y differ from the press point. Movement along
            // one axis alone is ignored.
            if (e.X == m_nXOnMouseDown || e.Y == m_nYOnMouseDown)
                return;

            // The handler detaches itself at once, so one press yields at most one drag.
            TimeLineGraphBox.MouseMove -= new MouseEventHandler(TimeLineControl_MouseMove);
            if (m_bMousePressed)
            {
                if (e.Button == MouseButtons.Left)
                {
                    CommonLib.RequestObj reqObj;

                    m_bMousePressed = false;
                    // The camera must pass both the search-authority check and the sync-play
                    // capability check, or no drag starts.
                    if (!m_parentPanel.CheckSearchAuthority(Guid.Parse(this.Tag.ToString())))
                    {
                        return;
                    }
                    if (!m_parentPanel.CheckSyncPlayCap(Guid.Parse(this.Tag.ToString())))
                    {
                        return;
                    }

                    reqObj = new CommonLib.RequestObj();
                    CommonLib.Control.MediaReq MedObj = new CommonLib.Control.MediaReq();

                    MedObj.Uuid = Guid.Parse(this.Tag.ToString());
                    // The first record's track ID goes into the request. With no records, the
                    // request's default is kept.
                    if (m_lstRecData.Count > 0)
                    {
                        MedObj.m_nTrackID = m_lstRecData[0].m_nTrackID;
                    }

                    // Local files are requested by file name and lock state, looked up in the
                    // parent's file list by camera Guid.
                    if (m_bSECFileMode == true)
                    {
                        MedObj.m_nStreamType = CommonLib.STREAM_TYPE.Local;
                        SearchViewMan.SECFileInfo seci = m_parentPanel.m_ltSECFileInfo.Find(s => s.nUuid == MedObj.Uuid);
                        MedObj.m_strFileName = seci.strFileName;
                        MedObj.m_bEncrypted = seci.bPasswordLocked;
                    }
                    else
                    {
                        // Recorder playback first sets the start time's daylight flag from the
                        // recorder's time zone.
                        MedObj.ParentUuid = m_parentPanel.m_DataCenter.GetParentUuid(MedObj.Uuid);
                        MedObj.m_nStreamType = CommonLib.STREAM_TYPE.Playback;

                        CommonLib.Channels.Recorder rec = m_parentPanel.m_DataCenter.GetChannel(MedObj.ParentUuid) as CommonLib.Channels.Recorder;
                        if (rec != null)
                        {
                            m_startRecTime.bDST = (rec.m_TimeZone.IsDaylightSavingTime(m_startRecTime.ToDateTime()) ? (byte)1 : (byte)0);
                        }

                        // A start time inside the repeated hour (DST end time minus 3600 s,
                        // through 3599 s later) is then forced to the daylight occurrence. For
                        // example, if the end time is 03:00, starts from 02:00:00 to 02:59:59 get
                        // bDST = 1.
                        SYSTEM_TIME dstMonthTime = CommUtil.GetDaylightSavingEndTime(MedObj.Uuid, m_startRecTime.wYear);
                        SYSTEM_TIME dstDuplicateRangeStartTm = dstMonthTime.AddSeconds(-3600);
                        SYSTEM_TIME dstCompareRangeTm = dstDuplicateRangeStartTm.AddSeconds(TIME_RANGE_5 - 1);

                        if (dstDuplicateRangeStartTm.ToDateTime() <= m_startRecTime.ToDateTime() && m_startRecTime.ToDateTime() <= dstCompareRangeTm.ToDateTime())
                        {
                            m_startRecTime.bDST = (byte)1;
                        }
                    }

                    CommonLib.Control.MediaReq.TimeInfo Time = new CommonLib.Control.MediaReq.TimeInfo();
                    Time.m_tStart = m_startRecTime;
                    MedObj.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo>();
                    MedObj.m_lstTime.Add(Time);
                    // In SMART search mode the playback opens paused.
                    if (m_parentPanel.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SMART)
                    {
                        MedObj.m_bPause = true;
                    }

                    reqObj.m_lstData.Add(MedObj);

                    // In EVENT mode, every other selected row of the same item whose camera has
                    // sync-play capability is added to the same request, each with its own track
                    // ID and start time.
                    if (m_parentPanel.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.EVENT)
                    {
                        List<int> itemIndexes = m_parentItem.GetCurSelContentItemIndexes();
                        if (itemIndexes.Count > 0)
                        {
                            foreach (var index in itemIndexes)
                            {
                                TimeLineControl tlGraph = m_parentItem.GetTimeLineControl(index);
                                if (tlGraph != null)
                                {
                                    Guid timelineControlGuid = Guid.Parse(tlGraph.Tag.ToString());
                                    if (m_parentPanel.CheckSyncPlayCap(timelineControlGuid) && (MedObj.Uuid != timelineControlGuid))
                                    {
                                        CommonLib.Control.MediaReq medReq = new CommonLib.Control.MediaReq();
                                        medReq.Uuid = timelineControlGuid;
                                        if (tlGraph.m_lstRecData.Count > 0)
                                        {
                                            medReq.m_nTrackID = tlGraph.m_lstRecData[0].m_nTrackID;
                                        }

                                        CommonLib.SYSTEM_TIME cloneStartTime = tlGraph.m_startRecTime;
                                        if (m_bSECFileMode == true)
                                        {
                                            medReq.m_nStreamType = CommonLib.STREAM_TYPE.Local;
                                            SearchViewMan.SECFileInfo seci = m_parentPanel.m_ltSECFileInfo.Find(s => s.nUuid == medReq.Uuid );
                                            medReq.m_strFileName = seci.strFileName;
                                            medReq.m_bEncrypted = seci.bPasswordLocked;
                                        }
                                        else
                                        {
                                            medReq.ParentUuid = m_parentPanel.m_DataCenter.GetParentUuid(medReq.Uuid);
                                            medReq.m_nStreamType = CommonLib.STREAM_TYPE.Playback;

                                            CommonLib.Channels.Recorder rec = m_parentPanel.m_DataCenter.GetChannel(medReq.ParentUuid) as CommonLib.Channels.Recorder;
                                            if (rec != null)
                                            {
                                                cloneStartTime.bDST = (rec.m_TimeZone.IsDaylightSavingTime(cloneStartTime.ToDateTime()) ? (byte)1 : (byte)0);
                                            }

                                            // For the added rows, a start from one hour before the
                                            // DST end time up to the end time itself is marked as
                                            // daylight time.
                                            SYSTEM_TIME dstMonthTime = CommUtil.GetDaylightSavingEndTime(medReq.Uuid, cloneStartTime.wYear);
                                            SYSTEM_TIME dstDuplicateRangeStartTm = dstMonthTime.AddSeconds(-3600);
                                            if (dstDuplicateRangeStartTm.ToDateTime() <= cloneStartTime.ToDateTime() && dstMonthTime.ToDateTime() >= cloneStartTime.ToDateTime())
                                            {
                                                cloneStartTime.bDST = 1;
                                            }
                                        }

                                        CommonLib.Control.MediaReq.TimeInfo curIndexTime = new CommonLib.Control.MediaReq.TimeInfo();
                                        curIndexTime.m_tStart = cloneStartTime;
                                        medReq.m_lstTime = new List<CommonLib.Control.MediaReq.TimeInfo>();
                                        medReq.m_lstTime.Add(curIndexTime);

                                        reqObj.m_lstData.Add(medReq);
                                    }
                                }
                            }

                        }
                    }

                    // The request starts media on the normal view manager, and it travels as the
                    // drag payload.
                    reqObj.m_nCommand = REQ_TYPE.ReqMediaStart;
                    reqObj.m_DestMan = MAN_TYPE.MAN_VIEW_NORMAL;

                    LogManager.OutputDebugString(7, this, "=========================== DoDragDrop : {0} UID ============================", default(SUB_LOG_TYPE));
                    // DoDragDrop blocks until the drop finishes and returns the effect the target
                    // accepted.
                    DragDropEffects nRslt = this.DoDragDrop(reqObj, DragDropEffects.Copy);
                    
                    // When a local-file drag is accepted, the requests are also sent straight to
                    // the parent for screen 1. After each call the head is removed, so with two
                    // requests the first call sees [A, B] and the second sees [B].
                    if (nRslt != DragDropEffects.None && m_bSECFileMode)
                    {
                        reqObj.m_nScreenID = 1;

                        while (reqObj.m_lstData.Count > 0)
                        {
                            m_parentPanel.OnResponse(reqObj);
                            reqObj.m_lstData.RemoveAt(0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A left release cancels an armed drag before the pointer has moved.
        /// </summary>
        private void TimeLineControl_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressed = false;
                TimeLineGraphBox.MouseMove -= new MouseEventHandler(TimeLineControl_MouseMove);
            }
        }

        /// <summary>
        /// The color array must exist before SetTimeLineEventColor fills it. The brush starts in
        /// the unknown-record color at alpha 220, and the 1 px black pen draws outlines and ticks.
        /// </summary>
        private void TimeLineControl_Load(object sender, EventArgs e)
        {
            m_recColorArray = new Color[COLOR_CNT];
            SetTimeLineEventColor();
            m_br = new SolidBrush(Color.FromArgb(220, m_recColorArray[(int)RecColor.UnKnown]));
            m_pn = new Pen(Color.FromArgb(0, 0, 0), 1f);
        }

        /// <summary>
        /// Copies the parent's static palette into the local array and repaints. It can be called
        /// again after the palette changes, but only after Load has allocated the array.
        /// </summary>
        public void SetTimeLineEventColor()
        {
            m_recColorArray[(int)RecColor.Continue] = SearchViewMan.m_ContinueColor;
            m_recColorArray[(int)RecColor.Manual] = SearchViewMan.m_ManualColor;
            m_recColorArray[(int)RecColor.Alarm] = SearchViewMan.m_AlarmColor;
            m_recColorArray[(int)RecColor.Motion] = SearchViewMan.m_MotionColor;
            m_recColorArray[(int)RecColor.VideoLoss] = SearchViewMan.m_LossColor;
            m_recColorArray[(int)RecColor.IV] = SearchViewMan.m_IVColor;
            m_recColorArray[(int)RecColor.AudioDetect] = SearchViewMan.m_AudioColor;
            m_recColorArray[(int)RecColor.EdgeStorageBackup] = SearchViewMan.m_ESBColor;
            m_recColorArray[(int)RecColor.Encrypted] = SearchViewMan.m_EncColor;
            m_recColorArray[(int)RecColor.UserDefinedEvent] = SearchViewMan.m_UDEColor;
            m_recColorArray[(int)RecColor.UnKnown] = SearchViewMan.m_UnknowColor;

            ReDrawControl();
        }

        /// <summary>
        /// Keeps the panel only in detail and preview modes. In time mode the call is ignored and
        /// the field stays null.
        /// </summary>
        public void SetParentPanel(SearchViewMan tlPanel)
        {
            if ((m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL || m_nTimeLineMode == TIME_LINE_MODE.MODE_PREVIEW))
            {
                m_parentPanel = tlPanel;
            }
        }

        /// <summary>
        /// Keeps the row list only in time mode, the only mode whose scroll buttons use it.
        /// </summary>
        public void SetParentList(TimeLineList tlList)
        {
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_TIME)
            {
                m_parentList = tlList;
            }
        }

        /// <summary>
        /// Keeps the parent item only in preview mode. The double-click and press handlers do
        /// nothing without it.
        /// </summary>
        public void SetParentItem(TimeLineInfoItem parentItem)
        {
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_PREVIEW)
            {
                m_parentItem = parentItem;
            }
        }

        /// <summary>
        /// Stores a copy of the caller's list. Only detail mode draws bookmarks, so only it
        /// repaints.
        /// </summary>
        public void SetBookmarks(List<CommonLib.BaseObj> bookmarks)
        {
            m_lstBookmarks = new List<CommonLib.BaseObj>(bookmarks);

            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                ReDrawControl();
            }
        }

        /// <summary>
        /// Replaces the shown records with those of nCamUuid, sets the span and seek position to
        /// the span's start, and in detail and preview modes recomputes the daylight-saving flags.
        /// Without a parent panel nothing changes at all.
        /// </summary>
        public void SetRecData(List<CommonLib.Control.SearchTime.Record> ltRecData, Guid nCamUuid)
        {
            if (m_parentPanel == null)
            {
                return;
            }
            m_nCamUuid = nCamUuid;
            int nCnt;

            if (m_lstRecData.Count > 0)
            {
                m_lstRecData.RemoveRange(0, m_lstRecData.Count);
            }
            for (int i = 0; i < ltRecData.Count; i++)
            {
                if (ltRecData[i].m_CamUuid == nCamUuid)
                {
                    m_lstRecData.Add(ltRecData[i]);
                }
            }

            if (m_lstRecData.Count > 0)
            {
                // If the first record falls on the daylight-saving start day, any record that
                // begins before the start time and ends more than an hour after it is split around
                // the skipped hour. For example, with the start at 02:00, a record from 01:00 to
                // 05:00 becomes 01:00 to 01:59:59 (standard time) and 03:00 to 05:00. Other
                // records are kept as they are.
                SYSTEM_TIME dstMonthTime = CommUtil.GetDaylightSavingStartTime(nCamUuid, m_lstRecData[0].m_tStart.wYear);
                if (m_lstRecData[0].m_tStart.ToDateTime().Date == dstMonthTime.ToDateTime().Date)
                {
                    List<CommonLib.Control.SearchTime.Record> tmpRecData = new List<CommonLib.Control.SearchTime.Record>();
                    for (nCnt = 0; nCnt < m_lstRecData.Count; nCnt++)
                    {
                        tmpRecData.Add(m_lstRecData[nCnt]);
                    }

                    if (m_lstRecData.Count > 0)
                    {
                        m_lstRecData.RemoveRange(0, m_lstRecData.Count);
                    }
                    
                    SYSTEM_TIME dstDuplicateRangeStartTm = dstMonthTime.AddSeconds(TIME_RANGE_5);
                    
                    for (nCnt = 0; nCnt < tmpRecData.Count; nCnt++)
                    {
                        if (dstMonthTime.ToDateTime() > tmpRecData[nCnt].m_tStart.ToDateTime() && dstDuplicateRangeStartTm.ToDateTime() < tmpRecData[nCnt].m_tEnd.ToDateTime())
                        {
                            CommonLib.Control.SearchTime.Record rec1 = new CommonLib.Control.SearchTime.Record();
                            rec1.m_CamUuid = tmpRecData[nCnt].m_CamUuid;
                            rec1.m_nIVEvtType = tmpRecData[nCnt].m_nIVEvtType;
                            rec1.m_nTrackID = tmpRecData[nCnt].m_nTrackID;
                            rec1.m_nRecType = tmpRecData[nCnt].m_nRecType;
                            rec1.m_tStart = tmpRecData[nCnt].m_tStart;
                            rec1.m_tEnd = dstMonthTime.AddSeconds(-1);
                            rec1.m_tEnd.bDST = 0;
                            CommonLib.Control.SearchTime.Record rec2 = new CommonLib.Control.SearchTime.Record();
                            rec2.m_CamUuid = tmpRecData[nCnt].m_CamUuid;
                            rec2.m_nIVEvtType = tmpRecData[nCnt].m_nIVEvtType;
                            rec2.m_nTrackID = tmpRecData[nCnt].m_nTrackID;
                            rec2.m_nRecType = tmpRecData[nCnt].m_nRecType;
                            SYSTEM_TIME tmpStartMonth = dstDuplicateRangeStartTm;
                            rec2.m_tStart = tmpStartMonth;
                            rec2.m_tEnd = tmpRecData[nCnt].m_tEnd;

                            m_lstRecData.Add(rec1);
                            m_lstRecData.Add(rec2);
                        }
                        else
                        {
                            m_lstRecData.Add(tmpRecData[nCnt]);
                        }
                    }
                }

                // The parent computes the span for this camera from the full input list. The seek
                // position and m_curDate then move to its start.
                SYSTEM_TIME startRecTm = SYSTEM_TIME.Now;
                SYSTEM_TIME endRecTm = SYSTEM_TIME.Now;
                m_parentPanel.GetStartOrEndTimeFromRecDataList(ltRecData, nCamUuid, ref startRecTm, ref endRecTm);
                SetRecTimeRange(startRecTm, endRecTm);
                SetCurTime(startRecTm);
            }

            // Marks the row as assigned, then decides whether the repeated hour is covered and
            // stores that hour's bounds for drawing and click handling.
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL || m_nTimeLineMode == TIME_LINE_MODE.MODE_PREVIEW)
            {
                m_bAssignTileSelect = true;
                SetDSTDuplicateFlag();
                SetDSTDuplicateRange();
            }
        }

        /// <summary>
        /// Stores the repeated hour as the DST end time minus 3600 s through 3599 s later, for the
        /// year of the first record. For example, an end time of 03:00 gives 02:00:00 to 02:59:59.
        /// With no records, the previous bounds are kept.
        /// </summary>
        private void SetDSTDuplicateRange()
        {
            lock (m_lstRecData)
            {
                if (m_lstRecData.Count == 0)
                {
                    return;
                }

                Guid id = GetUuid();

                SYSTEM_TIME dstMonthTime = CommUtil.GetDaylightSavingEndTime(id, m_lstRecData[0].m_tStart.wYear);
                SYSTEM_TIME dstDuplicateRangeStartTm = dstMonthTime.AddSeconds(-3600);

                m_dstDuplicateRangeStartTime = dstDuplicateRangeStartTm;
                m_dstDuplicateRangeEndTime = m_dstDuplicateRangeStartTime.AddSeconds(TIME_RANGE_5 - 1);
            }
        }

        /// <summary>
        /// Sets m_bDSTDuplicateRange only if all of these hold: there are records, there is a
        /// parent panel, the latest end is not marked as daylight time, the first record is on the
        /// same day as the repeated hour, the latest end comes after that hour begins, and the
        /// earliest start is not after the DST end time.
        /// </summary>
        public void SetDSTDuplicateFlag()
        {
            m_bDSTDuplicateRange = false;
 
            lock (m_lstRecData)
            {
                if (m_lstRecData.Count > 0)
                {
                    if (m_parentPanel == null)
                    {
                        return;
                    }

                    // The first loop finds the record with the latest end. The second loop then
                    // runs a minimum search over starts, beginning from that record, which yields
                    // the earliest start in the list.
                    int indexMaxEndRecTime = 0;
                    for (int nCnt = 0; nCnt < m_lstRecData.Count; nCnt++)
                    {
                        if (m_lstRecData[nCnt].m_tEnd > m_lstRecData[indexMaxEndRecTime].m_tEnd)
                        {
                            indexMaxEndRecTime = nCnt;
                        }
                    }
                    SYSTEM_TIME endRecTime = m_lstRecData[indexMaxEndRecTime].m_tEnd;

                    for (int nCnt = 0; nCnt < m_lstRecData.Count; nCnt++)
                    {
                        if (m_lstRecData[nCnt].m_tStart < m_lstRecData[indexMaxEndRecTime].m_tStart)
                        {
                            indexMaxEndRecTime = nCnt;
                        }
                    }
                    SYSTEM_TIME startRecTime = m_lstRecData[indexMaxEndRecTime].m_tStart;

                    // If the latest end is still in daylight time, the records cannot reach the
                    // repeated standard-time hour.
                    if (endRecTime.bDST == 1)
                    {
                        return;
                    }

                    Guid id = GetUuid();
                    SYSTEM_TIME dstMonthTime = CommUtil.GetDaylightSavingEndTime(id, m_lstRecData[0].m_tStart.wYear);
                    SYSTEM_TIME compareTime = dstMonthTime.AddSeconds(-3600);

                    if (compareTime.ToDateTime().Date != m_lstRecData[0].m_tStart.ToDateTime().Date)
                    {
                        return;
                    }

                    SYSTEM_TIME dstBeginTime = dstMonthTime.AddSeconds(-3600);
                    if (!(dstBeginTime.ToDateTime() < endRecTime.ToDateTime()))
                    {
                        return;
                    }

                    if (dstMonthTime.ToDateTime() < startRecTime.ToDateTime())
                    {
                        return;
                    }

                    m_bDSTDuplicateRange = true; 
                }
            }
        }


        public bool GetDSTFlag()
        {
            return m_bDSTDuplicateRange;
        }

        public bool GetSelectDSTRangeInfo()
        {
            return m_bUnderDSTFlag;
        }

        public void UnSelectDSTRangeInfo() 
        {
            m_bUnderDSTFlag = false;
        }

        /// <summary>
        /// The file name is kept only while local mode is on, and is cleared to an empty string
        /// otherwise.
        /// </summary>
        public void SetLocalMode(bool bFlag, string strSECFileName)
        {
            m_bSECFileMode = bFlag;
            if (m_bSECFileMode == true)
            {
                m_strSECFileName = strSECFileName;
            }
            else
            {
                m_strSECFileName = "";
            }
        }

        public string GetSECFileName()
        {
            return m_strSECFileName;
        }

        /// <summary>
        /// Returns the control's own list, so changes the caller makes show up on the next paint.
        /// </summary>
        public List<CommonLib.Control.SearchTime.Record> GetRecData()
        {
            return m_lstRecData;
        }

        public List<CommonLib.BaseObj> GetBookmarks()
        {
            return m_lstBookmarks;
        }

        public Guid GetCamId()
        {
            return m_nCamUuid;
        }

        public int GetCurSpeed()
        {
            return m_nCurPlaySpeed;
        }

        public SYSTEM_TIME GetCurTime()
        {
            return m_curPlayTime;
        }

        /// <summary>
        /// Copies out the window, scale, label count and play state so another control can mirror
        /// this view through SetTimeLineConfigInfo.
        /// </summary>
        public void GetTimeLineConfigInfo(ref uint nScaleMode, ref SYSTEM_TIME startUnitTime, ref SYSTEM_TIME endUnitTime, ref uint nTotalNum, ref bool bPlaying, ref int nSpeed, ref bool bSlow)
        {
            nScaleMode = (uint)m_nCurTimeScaleMode;
            startUnitTime = m_curStartUnitTime;
            endUnitTime = m_curEndUnitTime;
            nTotalNum = (uint)m_nCurTimeTotalNum;
            nSpeed = m_nCurPlaySpeed;
            bPlaying = m_bPlaying;
            bSlow = m_bSlowFlag;
        }

        /// <summary>
        /// Applies a state captured by GetTimeLineConfigInfo without recomputing the window.
        /// bPlaying and bSlow are stored last, so they override the flags that SetCurPlaySpeed or
        /// StopPlay just set.
        /// </summary>
        public void SetTimeLineConfigInfo(uint nScaleMode, SYSTEM_TIME startUnitTime, SYSTEM_TIME endUnitTime, uint nTotalNum, bool bPlaying, int nSpeed, bool bSlow)
        {
            m_nCurTimeScaleMode = (int)nScaleMode;
            m_nCurTimeTotalNum = (int)nTotalNum;
            m_curStartUnitTime = startUnitTime;
            m_curEndUnitTime = endUnitTime;
            if (nSpeed != 0)
            {
                SetCurPlaySpeed(nSpeed);
            }
            else
            {
                StopPlay();
            }
            m_bPlaying = bPlaying;
            m_bSlowFlag = bSlow;
        }

        /// <summary>
        /// Also moves m_curDate, so PosToTime and the window clamps work on the new time's day.
        /// </summary>
        public void SetCurTime(SYSTEM_TIME curTime)
        {
            m_curPlayTime = curTime;
            m_curDate = curTime;
        }

        /// <summary>
        /// Speed 0 stops playback, clears slow mode and hides the play icon. Otherwise the sign
        /// picks the icon direction and the label shows the magnitude. For example, -2 shows
        /// backward "x2", and 4 in slow mode shows forward "x/4".
        /// </summary>
        public void SetCurPlaySpeed(int nSpeed)
        {
            if (nSpeed == 0)
            {
                lock (this)
                {
                    m_nCurPlaySpeed = 0;
                    m_bPlaying = false;
                    m_bSlowFlag = false;
                }
                CurSeekTimeLabel.SetSpeed("0");
                CurSeekTimeLabel.PlayIconShow(false);
            }
            else
            {
                bool bFlag = false;
                lock (this)
                {
                    m_nCurPlaySpeed = nSpeed;
                    m_bPlaying = true;
                    bFlag = m_bSlowFlag;
                }

                if (nSpeed < 0)
                {
                    CurSeekTimeLabel.SetBackward();
                }
                else
                {
                    CurSeekTimeLabel.SetForward();
                }

                if (bFlag == true)
                {
                    CurSeekTimeLabel.SetSpeed("x/" + Math.Abs(m_nCurPlaySpeed).ToString());
                }
                else
                {
                    CurSeekTimeLabel.SetSpeed("x" + Math.Abs(m_nCurPlaySpeed).ToString());
                }
                CurSeekTimeLabel.PlayIconShow(true);
            }
        }

        public void SetDateFormat(CommonLib.DATE_FORMAT_TYPE dateFormat)
        {
            lock (this)
            {
                m_nDateFormat = dateFormat;
            }
        }

        public void SetTimeFormat(CommonLib.TIME_FORMAT_TYPE timeFormat)
        {
            lock (this)
            {
                m_nTimeFormat = timeFormat;
            }
        }

        public SYSTEM_TIME GetCurStartUnitTime()
        {
            return m_curStartUnitTime;
        }

        public void SetCurStartUnitTime(SYSTEM_TIME startUnitTime)
        {
            m_curStartUnitTime = startUnitTime;
        }

        public SYSTEM_TIME GetCurEndUnitTime()
        {
            return m_curEndUnitTime;
        }

        public void SetCurEndUnitTime(SYSTEM_TIME endUnitTime)
        {
            m_curEndUnitTime = endUnitTime;
        }

        /// <summary>
        /// Only shows the play icon. Speed and flags are left unchanged.
        /// </summary>
        public void StarPlay()
        {
            CurSeekTimeLabel.PlayIconShow(true);
        }

        /// <summary>
        /// Unlike SetCurPlaySpeed(0), this leaves m_bSlowFlag as it is.
        /// </summary>
        public void StopPlay()
        {
            CurSeekTimeLabel.PlayIconShow(false);
            m_nCurPlaySpeed = 0;
            m_bPlaying = false;
        }

        /// <summary>
        /// Tick positions and record bars scale with the width, so both boxes are repainted.
        /// </summary>
        private void TimeLineControl_Resize(object sender, EventArgs e)
        {
            TimeLineGraphBox.Invalidate();
            TimeLineTimeBox.Invalidate();
        }

        /// <summary>
        /// Paints the background band, re-aims the window if needed, then draws records, the
        /// repeated-hour box, ticks, the seek marker and bookmarks in that order, so later items
        /// lie on top. It also refreshes the tick positions and the load flag that the time box
        /// relies on.
        /// </summary>
        private void TimeLineGraphBox_Paint(object sender, PaintEventArgs e)
        {
            Graphics graph = e.Graphics;
            Rectangle rect = TimeLineGraphBox.ClientRectangle;

            // The area is inset by one pixel on each side so the outline and band stay inside the
            // box.
            rect.X++;
            rect.Width -= 2;

            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                rect.Y = 3;
                rect.Height = 6;
                SolidBrush tlGraphBgBrush = new SolidBrush(Color.FromArgb(68, 68, 68));
                graph.FillRectangle(tlGraphBgBrush, rect);
                tlGraphBgBrush.Dispose();
            }
            else
            {
                rect.Y++;
                rect.Height -= 6;
                graph.DrawRectangle(m_pn, rect);
            }

            // In detail mode, a seek position outside the window moves the window to the step that
            // contains it. For example, on the 2-hour scale, a play time of 13:10 gives 12:00 to
            // 14:00.
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL &&
                m_bDrawSeekBar &&
                (m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime() ||
                m_curPlayTime.ToDateTime() > m_curEndUnitTime.ToDateTime()))
            {
                SetTimeScaleRange();
            }
            else if (m_nTimeLineMode != TIME_LINE_MODE.MODE_DETAIL)
            {
                DateTime dtStart = m_startRecTime.ToDateTime();
                if (dtStart.Date != m_endRecTime.ToDateTime().Date)
                {
                    DateTime dtStartUnit = m_curStartUnitTime.ToDateTime();
                    if (dtStartUnit.Date != m_curPlayTime.ToDateTime().Date)
                    {
                        DateTime dtStartUnit2 = m_curStartUnitTime.ToDateTime();
                        if (dtStartUnit2.Date < m_curPlayTime.ToDateTime().Date)
                        {
                            m_curStartUnitTime = m_curStartUnitTime.AddSeconds(TIME_RANGE_1);
                            m_curEndUnitTime = m_curEndUnitTime.AddSeconds(TIME_RANGE_1);
                        }
                        else
                        {
                            DateTime dtStartUnit3 = m_curStartUnitTime.ToDateTime();
                            if (dtStartUnit3.Date > m_curPlayTime.ToDateTime().Date)
                            {
                                m_curStartUnitTime = m_curStartUnitTime.AddSeconds((-1) * TIME_RANGE_1);
                                m_curEndUnitTime = m_curEndUnitTime.AddSeconds((-1) * TIME_RANGE_1);
                            }
                        }
                    }
                }
            }

            float nBigUnitGap, nTlBlockRight, nSmallUnitGap, nPos;
            int i, nCntBig, nSmallUnitSubCnt;
            int nCnt = 0;

            DrawTimeLineGraph(graph);

            if (m_bDSTDuplicateRange)
            {
                DrawDSTDuplicateBox(graph);
            }

            nBigUnitGap = 0.0f;
            nTlBlockRight = TimeLineGraphBox.Width;

            // The width is split into 12 equal major gaps. For example, 700 px gives about 58.33
            // px per gap.
            nBigUnitGap = nTlBlockRight / MAX_B_UNIT_NUM;
            nCnt = 0;
            m_nBigUnitPos[nCnt++] = 0.0f;
            int nColorBarHeight, nSmallUnitBarHeight;

            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                nColorBarHeight = 8;
            }
            else
            {
                Size s = TimeLineGraphBox.ClientSize;
                nColorBarHeight = s.Height;
            }

            // Only the 11 interior major ticks are drawn, from y 3 down to the band height.
            // Positions 0 and the full width are stored but not drawn.
            for (i = 1; i < MAX_B_UNIT_NUM; i++)
            {
                m_nBigUnitPos[i] = m_nBigUnitPos[i - 1] + nBigUnitGap;
                graph.DrawLine(m_pn, m_nBigUnitPos[i], 3f, m_nBigUnitPos[i], nColorBarHeight);
            }
            m_nBigUnitPos[MAX_B_UNIT_NUM] = nTlBlockRight;

            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                nSmallUnitBarHeight = 7;
            }
            else
            {
                nSmallUnitBarHeight = TimeLineGraphBox.ClientSize.Height / 2;
            }

            nCnt = 0;
            for (nCntBig = 0; nCntBig < MAX_B_UNIT_NUM; nCntBig++)
            {
                // Each major gap gets 4 interior minor ticks at fifths of the gap, drawn only in
                // detail mode. All 60 start points plus the right edge at index 60 are stored.
                nSmallUnitGap = (m_nBigUnitPos[nCntBig + 1] - m_nBigUnitPos[nCntBig]) / 5f;
                nPos = m_nBigUnitPos[nCntBig];
                m_nSmalluintPos[nCnt++] = nPos;
                for (nSmallUnitSubCnt = 0; nSmallUnitSubCnt < 4; nSmallUnitSubCnt++)
                {
                    nPos += nSmallUnitGap;
                    m_nSmalluintPos[nCnt++] = nPos;
                    if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
                    {
                        graph.DrawLine(m_pn, nPos, 5f, nPos, nSmallUnitBarHeight);
                    }
                }
            }
            m_nSmalluintPos[nCnt] = m_nBigUnitPos[MAX_B_UNIT_NUM];
            // The time box is invalidated after the positions are rebuilt, so its labels use this
            // paint's geometry.
            m_bTimeLineLoad = true;
            TimeLineTimeBox.Invalidate();
            DrawSeekBar(graph);
            DrawBookmark(graph);
        }

        /// <summary>
        /// Maps a record type to its palette color. Pre shares the continuous-recording color, and
        /// NONE and any unlisted type use the unknown color.
        /// </summary>
        private Color GetRecColor(CommonLib.RECORD_TYPE curType)
        {
            if (curType == CommonLib.RECORD_TYPE.Motion)
            {
                return m_recColorArray[(int)RecColor.Motion];
            }
            
            if (curType == CommonLib.RECORD_TYPE.Continue || curType == CommonLib.RECORD_TYPE.Pre)
            {
                return m_recColorArray[(int)RecColor.Continue];
            }

            if (curType == CommonLib.RECORD_TYPE.Alarm)
            {
                return m_recColorArray[(int)RecColor.Alarm];
            }

            if (curType == CommonLib.RECORD_TYPE.UnKnown)
            {
                return m_recColorArray[(int)RecColor.UnKnown];
            }

            if (curType == CommonLib.RECORD_TYPE.IVEvent)
            {
                return m_recColorArray[(int)RecColor.IV];
            }

            if (curType == CommonLib.RECORD_TYPE.Manual)
            {
                return m_recColorArray[(int)RecColor.Manual];
            }

            if (curType == CommonLib.RECORD_TYPE.NONE)
            {
                return m_recColorArray[(int)RecColor.UnKnown];
            }

            if (curType == CommonLib.RECORD_TYPE.VideoLoss)
            {
                return m_recColorArray[(int)RecColor.VideoLoss];
            }

            if (curType == CommonLib.RECORD_TYPE.AudioDetection)
            {
                return m_recColorArray[(int)RecColor.AudioDetect];
            }

            if (curType == CommonLib.RECORD_TYPE.ESB)
            {
                return m_recColorArray[(int)RecColor.EdgeStorageBackup];
            }

            if (curType == CommonLib.RECORD_TYPE.Encrypted)
            {
                return m_recColorArray[(int)RecColor.Encrypted];
            }

            if (curType == CommonLib.RECORD_TYPE.UserDefined)
            {
                return m_recColorArray[(int)RecColor.UserDefinedEvent];
            }

            return m_recColorArray[(int)RecColor.UnKnown];
        }

        /// <summary>
        /// Covers the repeated hour with a black strip in detail and preview modes. In detail mode
        /// the strip sits at y 6 and is 3 px tall. In preview it is centered on the bars: a 20 px
        /// box gives a height of (20 - 8) / 2 = 6 at y 9.
        /// </summary>
        private void DrawDSTDuplicateBox(Graphics gc)
        {
            if (TIME_LINE_MODE.MODE_TIME == m_nTimeLineMode)
            {
                return;
            }

            float nGirdX, nGirdY;
            float nTlBlockBottom;
            
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                nGirdY = 6;
                nTlBlockBottom = 3;
            }
            else
            {
                nTlBlockBottom = (TimeLineGraphBox.ClientRectangle.Height - 8f) / 2f;
                nGirdY = nTlBlockBottom + 3;
            }

            // The brush is created here too, in case painting happens before Load has run.
            if (m_br == null)
            {
                m_br = new SolidBrush(Color.FromArgb(220, m_recColorArray[(int)RecColor.UnKnown]));
            }

            float nStartPos = TimeToPos(m_dstDuplicateRangeStartTime);
            float nEndPos = TimeToPos(m_dstDuplicateRangeEndTime);

            m_br.Color = Color.FromArgb(0, 0, 0);
            nGirdX = nStartPos;
            float nPosStartToEnd = (nEndPos - nStartPos);

            gc.FillRectangle(m_br, nGirdX, nGirdY, nPosStartToEnd, nTlBlockBottom);
        }

        /// <summary>
        /// Draws a red upward triangle at each bookmark's start time, tip at y 6, base 8 px wide at
        /// y 10. Every element of the list must be a Bookmark, because the foreach casts each item
        /// to that type.
        /// </summary>
        private void DrawBookmark(Graphics gc)
        {
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                foreach (CommonLib.Control.Bookmark bmInfo in m_lstBookmarks)
                {
                    float pos = TimeToPos(bmInfo.m_tStart);
                    m_br.Color = Color.Red;

                    PointF[] pt = new PointF[3];
                    pt[0] = new PointF(pos, 6);
                    pt[1] = new PointF(pos - 4, 10);
                    pt[2] = new PointF(pos + 4, 10);
                    gc.FillPolygon(m_br, pt);
                }
            }
        }
        
        /// <summary>
        /// Draws the record bars grouped by type, so overlapping segments show the type painted
        /// later. The order is unknown/NONE, manual, continuous/pre, audio, motion, alarm, IV,
        /// video loss, edge backup, encrypted, user-defined. Pass 11 reaches the default branch,
        /// which filters nothing, so every record is painted once more.
        /// </summary>
        private void DrawTimeLineGraph(Graphics gc)
        {
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_TIME)
            {
                return;
            }
                       
            float nGirdX, nGirdY;
            float nTlBlockBottom;
            
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                nGirdY = 3;
                nTlBlockBottom = 6;
            }
            else
            {
                nGirdY = 4;
                // Preview bars start at y 4 and are the client height minus 11 tall. For example,
                // a 20 px box gives 9 px bars.
                nTlBlockBottom = TimeLineGraphBox.ClientRectangle.Height - (nGirdY + nGirdY + 3);
            }

            bool bSECMode = m_parentPanel.IsSECFileMode();

            float nBlockX = 0;
            float nEndPos = 0;
            float nBlockWidth;

            ulong nDrawRecCnt = 0;

            for (int nSeekColor = 0; nSeekColor < COLOR_CNT; nSeekColor++)
            {
                for (int i = 0; i < m_lstRecData.Count; i++)
                {
                    switch (nSeekColor)
                    {
                        case 0:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.NONE && m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.UnKnown)
                                continue;
                            break;
                        case 1:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Manual)
                                continue;
                            break;
                        case 2:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Continue && m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Pre)
                                continue;
                            break;
                        case 3:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.AudioDetection)
                                continue;
                            break;
                        case 4:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Motion)
                                continue;
                            break;
                        case 5:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Alarm)
                                continue;
                            break;
                        case 6:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.IVEvent)
                                continue;
                            break;
                        case 7:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.VideoLoss)
                                continue;
                            break;
                        case 8:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.ESB)
                                continue;
                            break;
                        case 9:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.Encrypted)
                                continue;
                            break;
                        case 10:
                            if (m_lstRecData[i].m_nRecType != CommonLib.RECORD_TYPE.UserDefined)
                                continue;
                            break;
                        default:
                            break;
                    }

                    // With the repeated hour covered, a record that starts in daylight time and
                    // ends in standard time is drawn in two pieces: from its start to the end of
                    // the repeated hour, then from the start of that hour to the record's end.
                    // Both pieces use the clock-time mapping of TimeToPos.
                    if (m_bDSTDuplicateRange == true && m_lstRecData[i].m_tStart.bDST == 1 && m_lstRecData[i].m_tEnd.bDST == 0)
                    {
                        nBlockX = TimeToPos(m_lstRecData[i].m_tStart);
                        nEndPos = TimeToPos(m_dstDuplicateRangeEndTime);
                        FillRecDataOnTimeLine(gc, m_lstRecData[i], nBlockX, nGirdY, nEndPos - nBlockX, nTlBlockBottom, ref nDrawRecCnt, bSECMode);

                        nBlockX = TimeToPos(m_dstDuplicateRangeStartTime);
                        nEndPos = TimeToPos(m_lstRecData[i].m_tEnd);
                    }
                    else if (bSECMode == true && i == 0 && m_lstRecData[0].m_tStart.wDay != m_lstRecData[i].m_tEnd.wDay)
                    {
                        SYSTEM_TIME endTime = m_lstRecData[i].m_tEnd;
                        nBlockX = TimeToPos(new SYSTEM_TIME((int)endTime.wYear, (int)endTime.wMonth, (int)endTime.wDay, 0, 0, 0, 0));
                        nEndPos = TimeToPos(m_lstRecData[i].m_tEnd);
                    }
                    else
                    {
                        nBlockX = TimeToPos(m_lstRecData[i].m_tStart);
                        nEndPos = TimeToPos(m_lstRecData[i].m_tEnd);
                    }
                    nBlockWidth = nEndPos - nBlockX;

                    FillRecDataOnTimeLine(gc, m_lstRecData[i], nBlockX, nGirdY, nBlockWidth, nTlBlockBottom, ref nDrawRecCnt, bSECMode);
                }
            }

            // Color equality in System.Drawing also compares the known-color name. Rebuilding the
            // selection color from its ARGB value makes it match a back color that was set by
            // value.
            if (TIME_LINE_MODE.MODE_PREVIEW == m_nTimeLineMode && Color.FromArgb(SELECT_ITEM_COLOR.ToArgb()) == TimeLineGraphBox.BackColor)
            {
                SolidBrush br = new SolidBrush(Color.FromArgb(128, SELECT_ITEM_COLOR.R, SELECT_ITEM_COLOR.G, SELECT_ITEM_COLOR.B));
                gc.FillRectangle(br, 0, 0, this.Width, TimeLineGraphBox.Height);
                br.Dispose();
            }

            // Detail mode records whether anything passed the filter. While the parent is enabled,
            // it disables the main time line panel when nothing is shown or a motion search is
            // running, and enables it otherwise.
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                if (nDrawRecCnt > 0)
                {
                    m_bNoDisplayRecType = false;
                }
                else
                {
                    m_bNoDisplayRecType = true;
                }

                if (m_parentPanel.Enabled)
                {
                    if (m_bNoDisplayRecType || m_parentPanel.m_MotionSearchPanel.m_bMotionSearching)
                    {
                        m_parentPanel.SetMainTimeLinePanelEnable(false);
                    }
                    else
                    {
                        m_parentPanel.SetMainTimeLinePanelEnable(true);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one record bar and counts it when it passes the filter. A zero width becomes 0.1
        /// px so instant records still show. Encrypted records appear only in detail mode, as a 2
        /// px strip 3 px above the band, yet they are counted in every mode. In local-file mode all
        /// records are drawn and counted.
        /// </summary>
        private void FillRecDataOnTimeLine(Graphics gc, CommonLib.Control.SearchTime.Record recData, float gBlock_X, float gBlock_Y, float gBlock_Width, float gBlock_Height, ref ulong nDrawRecCnt, bool bSECMode)
        {
            m_br.Color = GetRecColor(recData.m_nRecType);

            if (gBlock_Width == 0)
            {
                gBlock_Width = 0.1f;
            }

            if (bSECMode == false)
            {
                if (m_parentPanel.CheckCategorySearchFilter(recData.m_nRecType, recData.m_nIVEvtType))
                {
                    if (recData.m_nRecType == CommonLib.RECORD_TYPE.Encrypted)
                    {
                        if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
                        {
                            gc.FillRectangle(m_br, gBlock_X, gBlock_Y - 3, gBlock_Width, 2);
                        }
                    }
                    else
                    {
                        gc.FillRectangle(m_br, gBlock_X, gBlock_Y, gBlock_Width, gBlock_Height);
                    }

                    nDrawRecCnt++;
                }
            }
            else
            {
                gc.FillRectangle(m_br, gBlock_X, gBlock_Y, gBlock_Width, gBlock_Height);
                nDrawRecCnt++;
            }
        }

        /// <summary>
        /// Applies the same filter test as painting, without drawing. An empty list leaves the flag
        /// true, and in local-file mode any record at all clears it.
        /// </summary>
        public void CheckNoDisplayRecType()
        {
            m_bNoDisplayRecType = true;
            bool bSECMode = m_parentPanel.IsSECFileMode();

            for (int i = 0; i < m_lstRecData.Count; i++)
            {
                if (bSECMode == false)
                {
                    if (m_parentPanel.CheckCategorySearchFilter(m_lstRecData[i].m_nRecType, m_lstRecData[i].m_nIVEvtType))
                    {
                        m_bNoDisplayRecType = false;
                        return;
                    }
                }
                else
                {
                    m_bNoDisplayRecType = false;
                    return;
                }
            }
        }

        /// <summary>
        /// Draws the seek marker and its time text. The guards skip time mode, unassigned preview
        /// rows, a missing parent and the no-display state.
        /// </summary>
        public void DrawSeekBar(Graphics gc)
        {
            if (TIME_LINE_MODE.MODE_TIME == m_nTimeLineMode)
            {
                return;
            }

            if ((TIME_LINE_MODE.MODE_PREVIEW == m_nTimeLineMode) && (m_bScreenAssign == false))
            {
                return;
            }
            
            if (m_parentPanel == null || m_bNoDisplayRecType == true)
            {
                return;
            }

            // A hidden seek bar comes back once the play time is inside the window again.
            // Otherwise the floating label and the parent's seek bar are hidden.
            if (m_bDrawSeekBar == false)
            {
                if (m_curPlayTime.ToDateTime() >= m_curStartUnitTime.ToDateTime() && m_curPlayTime.ToDateTime() <= m_curEndUnitTime.ToDateTime())
                {
                    m_bDrawSeekBar = true;
                }
                else
                {
                    CurSeekTimeLabel.Hide();
                    m_parentPanel.PlayingSeekBar.Hide();
                    return;
                }
            }

            // Drawing objects are made for each call and are disposed on both return paths below.
            Pen pnSeekBar = new Pen(Color.Red, 1f);
            SolidBrush br = new SolidBrush(Color.FromArgb(255, 0, 0));
            SolidBrush brWhite = new SolidBrush(Color.FromArgb(255, 255, 255));

            Font tinyFont = new Font(CommUtil.GetDefaultFont(), 9f, FontStyle.Bold);

            float curPos = TimeToPos(m_curPlayTime);
            float nTriPosx;
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                // A detail row that has records shows a red arrow at the bottom and moves the
                // parent's playing seek bar to this control's left plus the marker offset.
                if (m_bAssignTileSelect)
                {
                    nTriPosx = curPos + 0.3f;

                    m_ArrowPoint[0] = new PointF(nTriPosx, TimeLineGraphBox.ClientSize.Height - 4);
                    m_ArrowPoint[1] = new PointF(nTriPosx - 4, TimeLineGraphBox.ClientSize.Height);
                    m_ArrowPoint[2] = new PointF(nTriPosx + 4, TimeLineGraphBox.ClientSize.Height);

                    gc.FillPolygon(br, m_ArrowPoint);

                    m_parentPanel.PlayingSeekBar.Left = this.Left + (int)curPos;
                    m_parentPanel.PlayingSeekBar.Show();
                }
                else if (m_parentPanel.PlayingSeekBar.Visible == true)
                {
                    m_parentPanel.PlayingSeekBar.Hide();
                }
            }
            else // mode preview or time
            {
                // Preview and time rows get a 2 px red line across the full height instead.
                Pen tlBarPen = new Pen(Color.Red, 2f);
                gc.DrawLine(tlBarPen, curPos, 0, curPos, TimeLineGraphBox.ClientSize.Height);
                tlBarPen.Dispose();
            }

            // The floating label flips to the left of the marker when its right edge would pass
            // the box. For example, width 700, label 118 px and marker at 620 give 738, so the
            // label moves to 620 - 3 - 118 = 499.
            int nTextRight = (int)curPos + CurSeekTimeLabel.Width;
            int nTextY = 5;

            string strTime = m_curPlayTime.ToDateTime().ToString("HH:mm:ss");

            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                if (m_bAssignTileSelect)
                {
                    CurSeekTimeLabel.Show();
                    nTextY = 8;

                    if (nTextRight > TimeLineGraphBox.ClientSize.Width)
                    {
                        CurSeekTimeLabel.Location = new Point((int)curPos - 3 - CurSeekTimeLabel.Width, CurSeekTimeLabel.Location.Y);
                        CurSeekTimeLabel.SetTime(strTime);

                        // A non-zero speed refreshes the direction icon and the "x" or "x/" speed
                        // text. A zero speed hides the play icon and shows the time only.
                        if (m_nCurPlaySpeed != 0)
                        {
                            if (m_bSlowFlag == true)
                            {
                                CurSeekTimeLabel.SetSpeed("x/" + Math.Abs(m_nCurPlaySpeed).ToString());
                                if (m_nCurPlaySpeed > 0)
                                {
                                    CurSeekTimeLabel.SetForward();
                                }
                                else
                                {
                                    CurSeekTimeLabel.SetBackward();
                                }
                            }
                            else
                            {
                                CurSeekTimeLabel.SetSpeed("x" + Math.Abs(m_nCurPlaySpeed).ToString());
                                if (m_nCurPlaySpeed > 0)
                                {
                                    CurSeekTimeLabel.SetForward();    
                                }
                                else
                                {
                                    CurSeekTimeLabel.SetBackward();
                                }
                            }
                        }
                        else
                        {
                            CurSeekTimeLabel.PlayIconShow(false);
                            CurSeekTimeLabel.SetTime(strTime);
                        }
                    }
                    else
                    {
                        CurSeekTimeLabel.Location = new Point((int)curPos + 3, CurSeekTimeLabel.Location.Y);

                        if (m_nCurPlaySpeed != 0)
                        {
                            if (m_bSlowFlag == true)
                            {
                                if (m_nCurPlaySpeed > 0)
                                {
                                    CurSeekTimeLabel.SetForward();
                                }
                                else
                                {
                                    CurSeekTimeLabel.SetBackward();
                                }
                                CurSeekTimeLabel.SetSpeed("x/" + Math.Abs(m_nCurPlaySpeed).ToString());
                            }
                            else
                            {
                                if (m_nCurPlaySpeed > 0)
                                {
                                    CurSeekTimeLabel.SetForward();
                                }
                                else
                                {
                                    CurSeekTimeLabel.SetBackward();
                                }
                                CurSeekTimeLabel.SetSpeed("x" + Math.Abs(m_nCurPlaySpeed).ToString());
                            }
                            CurSeekTimeLabel.SetTime(strTime);
                        }
                        else
                        {
                            CurSeekTimeLabel.PlayIconShow(false);
                            CurSeekTimeLabel.SetTime(strTime);
                        }
                    }
                }
                else
                {
                    CurSeekTimeLabel.Hide();
                }
            }
            else if (nTextRight > TimeLineGraphBox.ClientSize.Width)
            {
                gc.DrawString(strTime, tinyFont, br, curPos - 6 - TIMESTRING_LENGTH, nTextY);
            }
            else
            {
                gc.DrawString(strTime, tinyFont, br, curPos + 6, nTextY);
            }

            // Preview rows never scroll by themselves. They only turn off the seek bar once the
            // play time leaves the window.
            if (TIME_LINE_MODE.MODE_PREVIEW == m_nTimeLineMode)
            {
                if (m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime() ||
                    m_curPlayTime.ToDateTime() > m_curEndUnitTime.ToDateTime())
                {
                    m_bDrawSeekBar = false;
                }

                pnSeekBar.Dispose();
                br.Dispose();
                brWhite.Dispose();
                tinyFont.Dispose();

                return;
            }

            // The detail window jumps a whole window width when playback runs past either edge.
            // The Move methods keep the window on m_curDate's day.
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                if (m_curPlayTime.ToDateTime() > m_curEndUnitTime.ToDateTime())
                {
                    MoveTimeRangeRight(m_TIME_RANGE_Arry[m_nCurTimeScaleMode]);
                }
                else if (m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime())
                {
                    MoveTimeRangeLeft(m_TIME_RANGE_Arry[m_nCurTimeScaleMode]);
                }
            }

            pnSeekBar.Dispose();
            br.Dispose();
            brWhite.Dispose();
            tinyFont.Dispose();
        }

        /// <summary>
        /// Converts a clock time to an x offset from the window start, using only hour, minute and
        /// second, so the date is ignored. For example, a 2-hour window from 12:00 at 700 px maps
        /// 12:30 to (45000 - 43200) x 700 / 7200 = 175. The math is integer, so the result is a
        /// whole pixel, and times outside the window give offsets below 0 or past the width.
        /// </summary>
        private float TimeToPos(SYSTEM_TIME curTime)
        {
            long nCurLine;
            long nLineBegin;
            float nPosx = 0;

            nCurLine = (curTime.wHour * 60 * 60) + (curTime.wMinute * 60) + curTime.wSecond;
            nLineBegin = (long)m_curStartUnitTime.wHour * 60 * 60 + (long)m_curStartUnitTime.wMinute * 60 + (long)m_curStartUnitTime.wSecond;

            if (m_TIME_RANGE_Arry[m_nCurTimeScaleMode] > 0)
            {
                nPosx = (nCurLine - nLineBegin) * TimeLineGraphBox.Width / m_TIME_RANGE_Arry[m_nCurTimeScaleMode];
            }
            return nPosx;
        }

        /// <summary>
        /// The inverse of TimeToPos, on the day in m_curDate. For example, x 175 in a 2-hour window
        /// from 12:00 at 700 px gives 175 x 7200 / 700 + 43200 = 45000 s, which is 12:30:00. If the
        /// guard fails, the current time is returned.
        /// </summary>
        private SYSTEM_TIME PosToTime(float curPos)
        {
            SYSTEM_TIME curTime = SYSTEM_TIME.Now;
            int nPosSec = 0;

            int nLineBegin;
            nLineBegin = (int)m_curStartUnitTime.wHour * 60 * 60 + (int)m_curStartUnitTime.wMinute * 60 + (int)m_curStartUnitTime.wSecond;
            if (TimeLineGraphBox.Width + nLineBegin > 0)
            {
                nPosSec = (int)((curPos * m_TIME_RANGE_Arry[m_nCurTimeScaleMode]) /
                    (int)TimeLineGraphBox.Width + nLineBegin);

                curTime = new SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 0, 0, 0, 0);
                curTime = curTime.AddSeconds(nPosSec);
            }

            return curTime;
        }

        /// <summary>
        /// Draws the interior time labels under the major ticks, each shifted 17.5 px left to
        /// center it. In detail mode it also sends the window's start and end times to the parent's
        /// edge labels.
        /// </summary>
        private void TimeLineTimeBox_Paint(object sender, PaintEventArgs e)
        {
            float curPosx = 0;
            int drawTimePos = 0;
            Graphics gc = e.Graphics;
            SYSTEM_TIME calTime;

            if (!m_bTimeLineLoad)
            {
                return;
            }
            if (m_nCurTimeTotalNum == 0)
            {
                return;
            }

            Pen pnTimeOutline = new Pen(Color.FromArgb(127, 127, 127));
            SolidBrush timeTextBrush;
            Font timeFont = new Font(CommUtil.GetDefaultFont(), 8f, FontStyle.Bold);

            if (TimeLineControl.TIME_LINE_MODE.MODE_TIME == m_nTimeLineMode)
            {
                timeTextBrush = new SolidBrush(Color.FromArgb(202, 202, 202));
            }
            else
            {
                timeTextBrush = new SolidBrush(Color.FromArgb(127, 127, 127));
            }
            
            int nBigunit;

            // Label step in seconds. For example, 24 hours over 12 divisions gives 7200, so the
            // labels read 02:00, 04:00 and so on up to 22:00.
            nBigunit = m_TIME_RANGE_Arry[m_nCurTimeScaleMode] / m_nCurTimeTotalNum;

            //start time unit
            calTime = m_curStartUnitTime;

            curPosx = 0;
            drawTimePos = 0;
            float nTimeH = TimeLineTimeBox.ClientSize.Height - 14;
            int drawPosJump = 1;
            // With 12 divisions, a label goes at each major tick from 1 to 11. The 5- and
            // 10-minute scales show seconds.
            if (m_nCurTimeTotalNum == MAX_B_UNIT_NUM)
            {
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }

                for (curPosx = m_nBigUnitPos[drawPosJump], drawTimePos = drawPosJump; drawTimePos < m_nCurTimeTotalNum; curPosx = m_nBigUnitPos[drawTimePos += drawPosJump])
                {
                    calTime = calTime.AddSeconds(nBigunit);
                    curPosx -= (float)17.5;
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        gc.DrawString(calTime.ToDateTime().ToString("HH:mm:ss"), timeFont, timeTextBrush, curPosx, nTimeH);
                    }
                    else
                    {
                        // Time-mode headers at the 24- and 12-hour scales show the hour only,
                        // nudged 9 px right.
                        if (TIME_LINE_MODE.MODE_TIME == m_nTimeLineMode)
                        {
                            if (m_nCurTimeScaleMode == (int)TIME_RANGE_MODE.MODE_24H || (int)TIME_RANGE_MODE.MODE_12H == m_nCurTimeScaleMode)
                            {
                                gc.DrawString(calTime.ToDateTime().ToString("HH"), timeFont, timeTextBrush, curPosx + 9, nTimeH);
                                continue;
                            }
                        }

                        gc.DrawString(calTime.ToDateTime().ToString("HH:mm"), timeFont, timeTextBrush, curPosx, nTimeH);
                    }
                }
                //last time unit
                calTime = calTime.AddSeconds(nBigunit);
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }
            }
            else if (m_nCurTimeTotalNum == 6)
            {
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }

                drawTimePos = 2;
                curPosx = m_nBigUnitPos[drawTimePos];
                for (int i = 1; i < m_nCurTimeTotalNum; i++)
                {
                    calTime = calTime.AddSeconds(nBigunit);

                    curPosx -= (float)17.5;
                    gc.DrawString(calTime.ToDateTime().ToString("HH:mm:ss"), timeFont, timeTextBrush, curPosx, nTimeH);

                    drawTimePos += 2;
                    curPosx = m_nBigUnitPos[drawTimePos];
                }
                //last time unit
                calTime = calTime.AddSeconds(nBigunit);
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }
            }
            else if (m_nCurTimeTotalNum == 4)
            {
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetStartTimeLabel(m_curStartUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }

                drawTimePos = 3;
                curPosx = m_nBigUnitPos[drawTimePos];
                for (int i = 1; i < m_nCurTimeTotalNum; i++)
                {
                    calTime = calTime.AddSeconds(nBigunit);

                    curPosx -= (float)17.5;
                    gc.DrawString(calTime.ToDateTime().ToString("HH:mm:ss"), timeFont, timeTextBrush, curPosx, nTimeH);

                    drawTimePos += 3;
                    curPosx = m_nBigUnitPos[drawTimePos];
                }
                //last time unit
                calTime = calTime.AddSeconds(nBigunit);
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL && m_parentPanel != null)
                {
                    if (TIME_RANGE_MODE.MODE_5M == (TIME_RANGE_MODE)m_nCurTimeScaleMode ||
                        TIME_RANGE_MODE.MODE_10M == (TIME_RANGE_MODE)m_nCurTimeScaleMode)
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm:ss"));
                    }
                    else
                    {
                        m_parentPanel.SetEndTimeLabel(m_curEndUnitTime.ToDateTime().ToString("HH:mm"));
                    }
                }
            }

            pnTimeOutline.Dispose();
            timeTextBrush.Dispose();
            timeFont.Dispose();
        }

        /// <summary>
        /// Also moves m_curDate to the start's day, which changes the day PosToTime and the window
        /// clamps use.
        /// </summary>
        public void SetRecTimeRange(SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            m_curDate = startRecTime;
            m_startRecTime = startRecTime;
            m_endRecTime = endRecTime;
        }

        public void GetRecTimeRange(ref SYSTEM_TIME startRecTime, ref SYSTEM_TIME endRecTime)
        {
            startRecTime = m_startRecTime;
            endRecTime = m_endRecTime;
        }

        /// <summary>
        /// Moves seekTime to a neighboring record boundary. Backward scans from the end of the list
        /// for the first record that starts before seekTime, falling back to the first record's
        /// start. Forward takes the first record in list order that starts after seekTime,
        /// otherwise the latest end of any record. With no records, seekTime is unchanged. The
        /// results follow list order, so they are the nearest starts only when the list is sorted
        /// by start.
        /// </summary>
        public void GetRecTimeForStartEndRecording(ref SYSTEM_TIME seekTime, bool bBackword)
        {
            if (bBackword)
            {
                if (m_lstRecData.Count > 0)
                {
                    CommonLib.Control.SearchTime.Record nearRecordTime = null;
                    for (int i = m_lstRecData.Count - 1; i >= 0; i--)
                    {
                        CommonLib.Control.SearchTime.Record recordTime = m_lstRecData[i];
                        if (recordTime.m_tStart < seekTime)
                        {
                            nearRecordTime = recordTime;
                            break;
                        }
                    }

                    if (nearRecordTime == null)
                    {
                        seekTime = m_lstRecData[0].m_tStart;
                    }
                    else
                    {
                        seekTime = nearRecordTime.m_tStart;
                    }
                }
            }
            else
            {
                if (m_lstRecData.Count > 0)
                {
                    // A lambda cannot capture a ref parameter, so the predicate uses a local copy.
                    CommonLib.SYSTEM_TIME copyOfSeekTime = seekTime.Copy();
                    var nearRecordTime = m_lstRecData.Find(r => r.m_tStart > copyOfSeekTime);
                    if (nearRecordTime == null)
                    {
                        nearRecordTime = m_lstRecData.Find(r => (!m_lstRecData.Exists(r2 => r2.m_tEnd > r.m_tEnd)));
                        if (nearRecordTime != null)
                        {
                            seekTime = nearRecordTime.m_tEnd;
                        }
                    }
                    else
                    {
                        seekTime = nearRecordTime.m_tStart;
                    }                    
                }
            }
        }

        /// <summary>
        /// Walks from midnight of m_curDate in steps of one window until a step contains the play
        /// time, then uses that step as the window. For example, on the 6-hour scale, 14:30 gives
        /// 12:00 to 18:00. An end that lands on midnight becomes 23:59:59 of the same day, and the
        /// parent is told to refresh its main time line.
        /// </summary>
        public void SetTimeScaleRange()
        {
            int nBigUnitGapNum = 1;

            nBigUnitGapNum = TIME_RANGE_1 / m_TIME_RANGE_Arry[m_nCurTimeScaleMode];
            m_curStartUnitTime = new SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 0, 0, 0, 0);
            SYSTEM_TIME dayDateTime = m_curStartUnitTime;

            for (int i = 0; i < nBigUnitGapNum; i++)
            {
                dayDateTime = dayDateTime.AddSeconds(m_TIME_RANGE_Arry[m_nCurTimeScaleMode]);

                if (m_curStartUnitTime.ToDateTime() <= m_curPlayTime.ToDateTime() &&
                    m_curPlayTime.ToDateTime() < dayDateTime.ToDateTime())
                {
                    break;
                }

                m_curStartUnitTime = dayDateTime;
            }
            m_curEndUnitTime = dayDateTime;

            if (m_curEndUnitTime.wHour == 0
                && m_curEndUnitTime.wMinute == 0
                && m_curEndUnitTime.wSecond == 0)
            {
                m_curEndUnitTime = new CommonLib.SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 23, 59, 59, 0);
            }

            if(m_parentPanel != null)
            {
                m_parentPanel.SetAssignCH_MainTimeLine();
            }
        }

        /// <summary>
        /// Same walk as SetTimeScaleRange, but centered on the given time instead of the play time.
        /// For example, on the 1-hour scale a click at 09:40 gives 09:00 to 10:00.
        /// </summary>
        public void SetTimeScaleRange(CommonLib.SYSTEM_TIME curClickPosTime)
        {
            int nBigUnitGapNum = 1;

            nBigUnitGapNum = TIME_RANGE_1 / m_TIME_RANGE_Arry[m_nCurTimeScaleMode];
            m_curStartUnitTime = new SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 0, 0, 0, 0);
            SYSTEM_TIME dayDateTime = m_curStartUnitTime;

            for (int i = 0; i < nBigUnitGapNum; i++)
            {
                dayDateTime = dayDateTime.AddSeconds(m_TIME_RANGE_Arry[m_nCurTimeScaleMode]);

                if (m_curStartUnitTime.ToDateTime() <= curClickPosTime.ToDateTime() &&
                    curClickPosTime.ToDateTime() < dayDateTime.ToDateTime())
                {
                    break;
                }

                m_curStartUnitTime = dayDateTime;
            }
            m_curEndUnitTime = dayDateTime;

            if (m_curEndUnitTime.wHour == 0
                && m_curEndUnitTime.wMinute == 0
                && m_curEndUnitTime.wSecond == 0)
            {
                m_curEndUnitTime = new CommonLib.SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 23, 59, 59, 0);
            }

            if (m_parentPanel != null)
            {
                m_parentPanel.SetAssignCH_MainTimeLine();
            }
        }

        /// <summary>
        /// Scales of one hour or more get 12 labeled divisions, shorter ones get 6. Any other value
        /// leaves the count unchanged.
        /// </summary>
        private void SetTimeTotalNum(int nMode)
        {
            TIME_RANGE_MODE mode = (TIME_RANGE_MODE)nMode;
            switch (mode)
            {
                case TIME_RANGE_MODE.MODE_24H:
                case TIME_RANGE_MODE.MODE_12H:
                case TIME_RANGE_MODE.MODE_6H:
                case TIME_RANGE_MODE.MODE_2H:
                case TIME_RANGE_MODE.MODE_1H:
                {
                    m_nCurTimeTotalNum = 12;
                    break;
                }
                case TIME_RANGE_MODE.MODE_30M:
                case TIME_RANGE_MODE.MODE_10M:
                case TIME_RANGE_MODE.MODE_5M:
                {
                    m_nCurTimeTotalNum = 6;
                    break;
                }
            }
        }

        /// <summary>
        /// The mode must be stored before SetTimeScaleRange runs, because the window width comes
        /// from it. Changing the zoom always re-enables the seek bar.
        /// </summary>
        public void SetTimeScaleMode(int nMode)
        {
            m_nCurTimeScaleMode = nMode;
            SetTimeTotalNum(nMode);
            SetTimeScaleRange();

            if (TimeLineGraphBox != null)
            {
                TimeLineGraphBox.Invalidate();
            }
            if (TimeLineTimeBox != null)
            {
                TimeLineTimeBox.Invalidate();
            }

            m_bDrawSeekBar = true;
        }

        public int GetTimeScaleMode()
        {
            return m_nCurTimeScaleMode;
        }

        /// <summary>
        /// Moves the shown day to curTime and builds the window around it. The seek bar is drawn
        /// only when the play time is inside the half-open window [start, end).
        /// </summary>
        public void SetItemTimeScaleMode(int nMode, CommonLib.SYSTEM_TIME curTime)
        {
            m_curDate = curTime;
            m_nCurTimeScaleMode = nMode;
            SetTimeTotalNum(nMode);
            SetTimeScaleRange(curTime);

            if (m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime() || 
                m_curPlayTime.ToDateTime() >= m_curEndUnitTime.ToDateTime())
            {
                m_bDrawSeekBar = false;
            }
            else
            {
                m_bDrawSeekBar = true;
            }

            if (TimeLineGraphBox != null)
            {
                TimeLineGraphBox.Invalidate();
            }
            if (TimeLineTimeBox != null)
            {
                TimeLineTimeBox.Invalidate();
            }
        }

        /// <summary>
        /// Changes only what the paint code draws. Size, positions and handlers set up by the
        /// constructor stay as they are.
        /// </summary>
        public void SetTimeLineMode(int nCurMode)
        {
            m_nTimeLineMode = (TIME_LINE_MODE)nCurMode;
            TimeLineGraphBox.Invalidate();
        }
      
        /// <summary>
        /// Returns false when the window already starts at midnight. Otherwise it shifts by half a
        /// window, so 12:00 to 14:00 becomes 11:00 to 13:00.
        /// </summary>
        public bool MoveLeft()
        {
            if (m_curStartUnitTime.ToDateTime() == new CommonLib.SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 0, 0, 0, 0).ToDateTime())
            {
                return false;
            }
            MoveTimeRangeLeft(m_TIME_RANGE_Arry[m_nCurTimeScaleMode] / 2);

            TimeLineTimeBox.Invalidate();
            TimeLineGraphBox.Invalidate();
            return true;
        }

        /// <summary>
        /// Shifts both ends left when the new start stays on the end's day. Otherwise it moves only
        /// when the new start is 23:59:59 of the previous day, so that one second later is
        /// midnight. In every other case the window stays where it is. It then decides whether the
        /// seek bar fits the new window.
        /// </summary>
        private void MoveTimeRangeLeft(int nMoveTotalSec)
        {
            int nMoveSec = 0;

            nMoveSec = nMoveTotalSec;
            SYSTEM_TIME changeStartTime = m_curStartUnitTime.AddSeconds(-nMoveSec);

            if (m_curEndUnitTime.ToDateTime().Date == changeStartTime.ToDateTime().Date)
            {
                m_curStartUnitTime = m_curStartUnitTime.AddSeconds(-nMoveSec);
                m_curEndUnitTime = m_curEndUnitTime.AddSeconds(-nMoveSec);
                if (m_parentPanel != null)
                {
                    m_parentPanel.SetAssignCH_MainTimeLine();
                }
            }
            else
            {
                SYSTEM_TIME tmpEndUnitTime = changeStartTime.AddSeconds(1);

                if (m_curEndUnitTime.ToDateTime().Date == tmpEndUnitTime.ToDateTime().Date)
                {
                    m_curStartUnitTime = tmpEndUnitTime;
                    m_curEndUnitTime = m_curEndUnitTime.AddSeconds(-nMoveSec);
                    if (m_parentPanel != null)
                    {
                        m_parentPanel.SetAssignCH_MainTimeLine();
                    }
                }
            }


            if (m_curPlayTime.ToDateTime() > m_curEndUnitTime.ToDateTime() || m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime())
            {
                m_bDrawSeekBar = false;
            }
            else
            {
                m_bDrawSeekBar = true;
            }
        }

        /// <summary>
        /// Returns false when the window already ends at 23:59:59 of m_curDate. Otherwise it shifts
        /// by half a window.
        /// </summary>
        public bool MoveRight()
        {
            if (m_curEndUnitTime.ToDateTime() == new CommonLib.SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 23, 59, 59, 0).ToDateTime())
            {
                return false;
            }

            MoveTimeRangeRight(m_TIME_RANGE_Arry[m_nCurTimeScaleMode] / 2);
            TimeLineTimeBox.Invalidate();
            TimeLineGraphBox.Invalidate();

            return true;
        }

        /// <summary>
        /// Shifts both ends right when the new end stays on the start's day. If the new end lands
        /// exactly on the next midnight, the end is held at 23:59:59 instead. For example, 21:00 to
        /// 23:00 moved by 3600 s becomes 22:00 to 23:59:59.
        /// </summary>
        private void MoveTimeRangeRight(int nMoveTotalSec)
        {
            int nMoveSec = 0;

            nMoveSec = nMoveTotalSec;
            SYSTEM_TIME changeEndUnitTime = m_curEndUnitTime.AddSeconds(nMoveSec);

            if (m_curStartUnitTime.ToDateTime().Date == changeEndUnitTime.ToDateTime().Date)
            {
                m_curStartUnitTime = m_curStartUnitTime.AddSeconds(nMoveSec);
                m_curEndUnitTime = m_curEndUnitTime.AddSeconds(nMoveSec);
                if (m_parentPanel != null)
                {
                    m_parentPanel.SetAssignCH_MainTimeLine();
                }
            }
            else
            {
                SYSTEM_TIME tmpStartUnitTime = changeEndUnitTime.AddSeconds(-1);

                if (m_curStartUnitTime.ToDateTime().Date == tmpStartUnitTime.ToDateTime().Date)
                {
                    m_curStartUnitTime = m_curStartUnitTime.AddSeconds(nMoveSec);
                    m_curEndUnitTime = tmpStartUnitTime;
                    if (m_parentPanel != null)
                    {
                        m_parentPanel.SetAssignCH_MainTimeLine();
                    }
                }
            }


            if (m_curPlayTime.ToDateTime() > m_curEndUnitTime.ToDateTime() || m_curPlayTime.ToDateTime() < m_curStartUnitTime.ToDateTime())
            {
                m_bDrawSeekBar = false;
            }
            else
            {
                m_bDrawSeekBar = true;
            }
        }

        /// <summary>
        /// Advances the seek position one second per tick and repaints. Playback stops on reaching
        /// 23:59:59 or 00:00:00 of m_curDate.
        /// </summary>
        private void timer1_Tick(object sender, EventArgs e)
        {
            if (m_curPlayTime.ToDateTime() == 
                    DateTime.Parse(string.Format("{0}-{1}-{2} 23:59:59", 
                         m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay)) ||
                m_curPlayTime.ToDateTime() ==
                    DateTime.Parse(string.Format("{0}-{1}-{2} 0:0:0",
                         m_curDate.wYear, m_curDate.wMonth, m_curDate.wDay)))
            {
                StopPlay();
                return;
            }

            m_curPlayTime = m_curPlayTime.AddSeconds(1);
            TimeLineGraphBox.Invalidate();
        }

        /// <summary>
        /// A left double-click on a preview row selects it, provided the camera has sync-play
        /// capability, and clears the parent's calendar-open flag.
        /// </summary>
        private void TimeLineGraphBox_DMouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                if (TimeLineControl.TIME_LINE_MODE.MODE_PREVIEW == m_nTimeLineMode && m_parentItem != null)
                {
                    if (!m_parentPanel.CheckSyncPlayCap(Guid.Parse(this.Tag.ToString())))
                    {
                        return;
                    }
                    m_parentPanel.m_bIsMediaOpenBySelectingCalendar = false;
                    m_parentItem.SelectItemRow(this.Name, true);
                }
            }
        }

        /// <summary>
        /// Any press on a preview row updates the selection color. Holding Ctrl adds to the
        /// selection.
        /// </summary>
        private void TimeLineGraphBox_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressedOnGraph = true;
            }

            if (TimeLineControl.TIME_LINE_MODE.MODE_PREVIEW == m_nTimeLineMode && m_parentItem != null)
            {
                m_parentItem.SelectItemOnlyChangColor(this.Name, ModifierKeys.HasFlag(Keys.Control), true);
            }
        }

        /// <summary>
        /// In detail mode, a left release turns the pointer x into a time, resolves which
        /// daylight-saving occurrence is meant, snaps it to the nearest shown record and hands it
        /// to the parent with the span.
        /// </summary>
        private void TimeLineGraphBox_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressedOnGraph = false;

                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
                {
                    CommonLib.SYSTEM_TIME dtCurPlaytime = m_curPlayTime;

                    if (e.X < 0 || e.X > this.ClientRectangle.Width)
                    {
                        return;
                    }

                    // The last pixel maps to one second before a round window end, so 14:00:00
                    // gives 13:59:59. An end of 23:59:59 is used as it is.
                    if (e.X == this.ClientRectangle.Width)
                    {
                        if (m_curEndUnitTime.wSecond == 0)
                        {
                            dtCurPlaytime = m_curEndUnitTime.AddSeconds(-1);
                        }
                        else
                        {
                            dtCurPlaytime = m_curEndUnitTime;
                        }
                    }
                    else
                    {                  
                        dtCurPlaytime = PosToTime(e.X);
                    }

                    // For recorder sources, the daylight flag comes from the recorder's time zone
                    // at the clicked time.
                    if (m_parentPanel.IsSECFileMode() == false)
                    {
                        Guid uuid = m_parentPanel.m_DataCenter.GetParentUuid(GetUuid());

                        CommonLib.Channels.Recorder rec = m_parentPanel.m_DataCenter.GetChannel(uuid) as CommonLib.Channels.Recorder;
                        if (rec != null)
                        {
                            dtCurPlaytime.bDST = (rec.m_TimeZone.IsDaylightSavingTime(dtCurPlaytime.ToDateTime()) ? (byte)1 : (byte)0);
                        }
                    }

                    // A click inside the repeated hour is ambiguous. When the records cover that
                    // hour, the user picks an occurrence in a dialog, where index 0 means daylight
                    // time. Otherwise the flag is copied from the covering record's start or end,
                    // whichever lies in the hour.
                    if (m_dstDuplicateRangeStartTime.ToDateTime() <= dtCurPlaytime.ToDateTime() && dtCurPlaytime.ToDateTime() <= m_dstDuplicateRangeEndTime.ToDateTime())
                    {
                        if (m_bDSTDuplicateRange == true)
                        {
                            TimeDuplicateBox timeDuplicateBox = new TimeDuplicateBox();
                            timeDuplicateBox.SetDSTTimeList();
                            if (DialogResult.OK == timeDuplicateBox.ShowDialog(this))
                            {
                                int nIndex = timeDuplicateBox.GetDSTIndex();
                                if (nIndex == 0)
                                {
                                    m_bUnderDSTFlag = true;
                                    dtCurPlaytime.bDST = 1;
                                }
                                else
                                {
                                    m_bUnderDSTFlag = false;
                                    dtCurPlaytime.bDST = 0;
                                }
                            }

                            // The parent can be disposed while the modal dialog is open, and then
                            // the handler stops here.
                            if (m_parentPanel.IsDisposed)
                            {
                                return;
                            }
                            timeDuplicateBox.Dispose();
                        }
                        else
                        {
                            var compRecord = m_lstRecData.Find(r => r.m_tStart.ToDateTime() <= dtCurPlaytime.ToDateTime() && dtCurPlaytime.ToDateTime() <= r.m_tEnd.ToDateTime());
                            if (compRecord != null)
                            {
                                if (m_dstDuplicateRangeStartTime.ToDateTime() <= compRecord.m_tStart.ToDateTime() && compRecord.m_tStart.ToDateTime() <= m_dstDuplicateRangeEndTime.ToDateTime())
                                {
                                    dtCurPlaytime.bDST = compRecord.m_tStart.bDST;
                                }
                                else if (m_dstDuplicateRangeStartTime.ToDateTime() <= compRecord.m_tEnd.ToDateTime() && compRecord.m_tEnd.ToDateTime() <= m_dstDuplicateRangeEndTime.ToDateTime())
                                {
                                    dtCurPlaytime.bDST = compRecord.m_tEnd.bDST;
                                }
                            }
                        }
                    }

                    dtCurPlaytime = GetTimeNearRecord(dtCurPlaytime);

                    m_parentPanel.setCurTimeSelectedItem(Guid.Parse(this.Tag.ToString()), dtCurPlaytime, m_startRecTime, m_endRecTime);
                }
            }
        }

        /// <summary>
        /// Scrubbing: dragging in detail mode moves the seek marker live without telling the
        /// parent. Leaving the control sideways snaps the current time to the nearest record. Rows
        /// without a camera Guid are ignored unless the source is a local file.
        /// </summary>
        private void TimeLineGraphBox_MouseMove(object sender, MouseEventArgs e)
        {
            // The same both-axes test as the drag handler, against the last preview press point.
            if (e.X == m_nXOnMouseDown || e.Y == m_nYOnMouseDown)
                return;

            if (e.Button == MouseButtons.Left)
            {
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
                {
                    if (m_parentPanel.IsSECFileMode() == false && GetUuid() == Guid.Empty)
                    {
                        return;
                    }

                    if (e.X < 0 || e.X > this.ClientRectangle.Width)
                    {
                        m_curPlayTime = GetTimeNearRecord(m_curPlayTime);
                    }
                    else
                    {
                        if (e.X == this.ClientRectangle.Width)
                        {
                            if (m_curEndUnitTime.wSecond == 0)
                            {
                                m_curPlayTime = m_curEndUnitTime.AddSeconds(-1);
                            }
                            else
                            {
                                m_curPlayTime = m_curEndUnitTime;
                            }
                        }
                        else
                        {
                            m_curPlayTime = PosToTime(e.X);
                            if (m_parentPanel.IsSECFileMode() == false)
                            {
                                CommonLib.Channels.Recorder rec = m_parentPanel.m_DataCenter.GetChannel(GetUuid()) as CommonLib.Channels.Recorder;
                                if (rec != null)
                                {
                                    m_curPlayTime.bDST = (rec.m_TimeZone.IsDaylightSavingTime(m_curPlayTime.ToDateTime()) ? (byte)1 : (byte)0);
                                }
                            }
                        }
                    }

                    TimeLineGraphBox.Invalidate();
                }
            }
        }

        /// <summary>
        /// The header scrolls itself first, and it scrolls the content rows only when its own
        /// window actually moved.
        /// </summary>
        private void TitleItemTimeMoveLeftBtn_Click(object sender, EventArgs e)
        {
            if (MoveLeft())
            {
                m_parentList.ContentItemTimeMoveLeft();
            }
        }

        private void TitleItemTimeMoveRightBtn_Click(object sender, EventArgs e)
        {
            if (MoveRight())
            {
                m_parentList.ContentItemTimeMoveRight();
            }
        }

        public void ReDrawControl()
        {
            TimeLineGraphBox.Invalidate();
            TimeLineTimeBox.Invalidate();
        }

        /// <summary>
        /// Also resets Tag, so GetUuid returns Guid.Empty until a new camera is assigned.
        /// </summary>
        public void ClearRecData()
        {
            m_lstRecData.Clear();
            m_lstBookmarks.Clear();
            this.Tag = Guid.Empty;
        }

        public void SetBackColor(Color backColor)
        {
            TimeLineGraphBox.BackColor = backColor;
        }

        public void SetPlaySlowFlag(bool bFlag)
        {
            m_bSlowFlag = bFlag;
        }

        /// <summary>
        /// Guid.Parse throws a FormatException when Tag's text is not a Guid.
        /// </summary>
        public Guid GetUuid()
        {
            return Guid.Parse(this.Tag.ToString());
        }

        /// <summary>
        /// Snaps a time onto displayed footage. A time in the daylight-saving start gap moves to
        /// the nearer side of the gap. A time inside a record that passes the filter is kept.
        /// Otherwise the nearest start or end of the closest record is returned. In the no-display
        /// state the input comes back unchanged.
        /// </summary>
        public CommonLib.SYSTEM_TIME GetTimeNearRecord(CommonLib.SYSTEM_TIME curTime)
        {
            if (IsNoDisplayRecType() == true)
            {
                return curTime;
            }

            SYSTEM_TIME returnTime = curTime;
            bool flag = false;
            long differTimeStartToCur = 000;
            long differTiemEndToCur = 0;
            long difftime = 0;
            long nShortestRange = 0;
            int nIndex = 0;
            bool bSECMode = false;

            SYSTEM_TIME dstDuplicateRangeEndTm = CommUtil.GetDaylightSavingStartTime(GetUuid(), m_lstRecData[0].m_tStart.wYear);
            SYSTEM_TIME dstDuplicateRangeStartTm = dstDuplicateRangeEndTm.AddSeconds(TIME_RANGE_5);
            // With the gap from 02:00 to 03:00, a time at or after 02:30 becomes 03:00, and an
            // earlier one becomes 01:59:59 in standard time.
            if ((curTime.ToDateTime().Date == dstDuplicateRangeEndTm.ToDateTime().Date) &&
                (dstDuplicateRangeEndTm.ToDateTime() <= curTime.ToDateTime() && curTime.ToDateTime() <= dstDuplicateRangeStartTm.ToDateTime()))
            {
                if (dstDuplicateRangeEndTm.ToDateTime().AddMinutes(30) <= curTime.ToDateTime())
                {
                    returnTime = dstDuplicateRangeStartTm;
                }
                else
                {
                    returnTime = dstDuplicateRangeEndTm;
                    returnTime.bDST = 0;
                    returnTime = returnTime.AddSeconds(-1);
                }
            }

            lock (m_lstRecData)
            {
                for (int i = 0; i < m_lstRecData.Count; i++)
                {
                    // Here bSECMode means the record counts. In local-file mode every record
                    // counts, and otherwise the parent's category filter decides.
                    if (m_parentPanel.IsSECFileMode() == true)
                    {
                        bSECMode = true;
                    }
                    else
                    {
                        bSECMode = m_parentPanel.CheckCategorySearchFilter(m_lstRecData[i].m_nRecType, m_lstRecData[i].m_nIVEvtType);
                    }

                    if (m_lstRecData[i].m_tStart <= returnTime && m_lstRecData[i].m_tEnd >= returnTime && bSECMode == true)
                    {
                        flag = true;
                        break;
                    }

                    // Daylight-marked times are moved back one hour, so daylight and standard
                    // times are measured on one scale before their distances are compared.
                    DateTime tmTimeDiff = (returnTime.bDST == 1 ? returnTime.ToDateTime().AddHours(-1) : returnTime.ToDateTime());
                    differTimeStartToCur = Math.Abs(tmTimeDiff.Ticks - (m_lstRecData[i].m_tStart.bDST == 1 ? m_lstRecData[i].m_tStart.ToDateTime().AddHours(-1) : m_lstRecData[i].m_tStart.ToDateTime()).Ticks);
                    differTiemEndToCur = Math.Abs((m_lstRecData[i].m_tEnd.bDST == 1 ? m_lstRecData[i].m_tEnd.ToDateTime().AddHours(-1) : m_lstRecData[i].m_tEnd.ToDateTime()).Ticks - (returnTime.bDST == 1 ? returnTime.ToDateTime().AddHours(-1) : returnTime.ToDateTime()).Ticks);
                    if (differTiemEndToCur > differTimeStartToCur)
                    {
                        difftime = differTimeStartToCur;
                    }
                    else
                    {
                        difftime = differTiemEndToCur;
                    }

                    // Zero means no record has been chosen yet, so the first record always becomes
                    // the candidate.
                    if ((nShortestRange - difftime) > 0 || nShortestRange == 0)
                    {
                        nShortestRange = difftime;
                        nIndex = i;
                    }
                }

                // When no record contains the time, the closest record's nearer boundary is
                // returned. A tie goes to its end.
                if (flag == false && m_lstRecData.Count > 0)
                {
                    long durationTimeFromCurToEnd = Math.Abs((returnTime.bDST == 1 ? returnTime.ToDateTime().AddHours(-1) : returnTime.ToDateTime()).Ticks - (m_lstRecData[nIndex].m_tEnd.bDST == 1 ? m_lstRecData[nIndex].m_tEnd.ToDateTime().AddHours(-1) : m_lstRecData[nIndex].m_tEnd.ToDateTime()).Ticks);
                    long durationTimeFromCurToStart = Math.Abs((returnTime.bDST == 1 ? returnTime.ToDateTime().AddHours(-1) : returnTime.ToDateTime()).Ticks - (m_lstRecData[nIndex].m_tStart.bDST == 1 ? m_lstRecData[nIndex].m_tStart.ToDateTime().AddHours(-1) : m_lstRecData[nIndex].m_tStart.ToDateTime()).Ticks);
                    if (durationTimeFromCurToEnd > durationTimeFromCurToStart)
                    {
                        returnTime = m_lstRecData[nIndex].m_tStart;
                    }
                    else
                    {
                        returnTime = m_lstRecData[nIndex].m_tEnd;
                    }
                }
            }

            return returnTime;
        }

        /// <summary>
        /// Resets a detail row to its empty state: no assignment, no records or bookmarks, no
        /// repeated hour, and a 24-hour window around now. Other modes are left untouched.
        /// </summary>
        public void ClearAll()
        {
            if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
            {
                lock (this)
                {
                    m_bAssignTileSelect = false;

                    ForwardPlayIcon.Hide();
                    BackwardPlayIcon.Hide();
                    ClearRecData();

                    m_bDSTDuplicateRange = false;
                    SetItemTimeScaleMode((int)TIME_RANGE_MODE.MODE_24H, CommonLib.SYSTEM_TIME.Now);
                    ReDrawControl();
                }
            }
        }

        public CommonLib.SYSTEM_TIME GetDstDuplicateRangeStartTime()
        {
            return m_dstDuplicateRangeStartTime;
        }

        public CommonLib.SYSTEM_TIME GetDstDuplicateRangeEndTime()
        {
            return m_dstDuplicateRangeEndTime;
        }

        public bool GetScreenAssignFlag()
        {
            return m_bScreenAssign;
        }

        /// <summary>
        /// Calls from other threads are re-run on the UI thread through Invoke. A preview row shows
        /// or hides its seek label and bar only when the flag actually changes. A detail row that
        /// is not assigned moves the parent's seek bar to the main time line's left edge and resets
        /// the label to speed 0 and 00:00:00, since .Date is midnight.
        /// </summary>
        public void SetScreenAssignFlag(bool bAssign)
        {
            if (CurSeekTimeLabel.InvokeRequired)
            {
                SetScreenAssignFlagDelegate myDelegate = new SetScreenAssignFlagDelegate(SetScreenAssignFlag);
                this.Invoke(myDelegate, new object[] { bAssign });
            }
            else
            {
                if (m_nTimeLineMode == TIME_LINE_MODE.MODE_PREVIEW)
                {
                    lock (lockobj)
                    {
                        if (m_bScreenAssign != bAssign)
                        {
                            m_bScreenAssign = bAssign;

                            if (m_bScreenAssign == true)
                            {
                                CurSeekTimeLabel.Show();
                                m_bDrawSeekBar = true;
                            }
                            else
                            {
                                CurSeekTimeLabel.Hide();
                                m_bDrawSeekBar = false;
                            }
                            ReDrawControl();
                        }
                    }
                }
                else if (m_nTimeLineMode == TIME_LINE_MODE.MODE_DETAIL)
                {
                    lock (lockobj)
                    {
                        if (m_bScreenAssign == false)
                        {
                            m_parentPanel.PlayingSeekBar.Location = new Point(m_parentPanel.MainTimelineCtrl.Location.X, m_parentPanel.PlayingSeekBar.Location.Y);
                            CurSeekTimeLabel.SetSpeed("0");
                            CurSeekTimeLabel.PlayIconShow(false);
                            CurSeekTimeLabel.Location = new Point(1, 30);
                            CurSeekTimeLabel.SetTime(m_curDate.ToDateTime().Date.ToString("HH:mm:ss"));
                            CurSeekTimeLabel.Refresh();
                            CurSeekTimeLabel.Invalidate();
                        }
                    }
                }
            }
        }

        public bool IsNoDisplayRecType()
        {
            return m_bNoDisplayRecType;
        }

        /// <summary>
        /// Releases the shared brush and pen when the designer container exists, then detaches
        /// every handler. Detaching one that was never attached, such as the drag handlers outside
        /// preview mode, does nothing.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                Relese();
                components.Dispose();
            }

            if (disposing)
            {
                TimeLineGraphBox.MouseDown -= new MouseEventHandler(TimeLineControl_MouseDown);
                TimeLineGraphBox.MouseMove -= new MouseEventHandler(TimeLineControl_MouseMove);
                TimeLineGraphBox.MouseUp -= new MouseEventHandler(TimeLineControl_MouseUp);
                timer1.Tick -= new EventHandler(timer1_Tick);
                TimeMoveLeftBtn.Click -= new EventHandler(TitleItemTimeMoveLeftBtn_Click);
                TimeMoveRightBtn.Click -= new EventHandler(TitleItemTimeMoveRightBtn_Click);
                TimeLineTimeBox.MouseMove -= new MouseEventHandler(TimeLineGraphBox_MouseMove);
                TimeLineTimeBox.Paint -= new PaintEventHandler(TimeLineTimeBox_Paint);
                TimeLineGraphBox.MouseMove -= new MouseEventHandler(TimeLineGraphBox_MouseMove);
                TimeLineGraphBox.MouseDoubleClick -= new MouseEventHandler(TimeLineGraphBox_DMouseClick);
                TimeLineGraphBox.Paint -= new PaintEventHandler(TimeLineGraphBox_Paint);
                this.Load -= new EventHandler(TimeLineControl_Load);
                this.Resize -= new EventHandler(TimeLineControl_Resize);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a 700 x 50 control with a 16 px label strip above a 34 px graph box,
        /// which the mode constructor then resizes. The label strip sends its mouse move and mouse
        /// up to the graph handlers, and both boxes start at x 0 with equal widths, so scrubbing
        /// works over the labels on the same x scale.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.TimeMoveLeftBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeMoveRightBtn = new CommonCustomControlLib.CustomButtonEx();
            this.ForwardPlayIcon = new CommonCustomControlLib.CustomButtonEx();
            this.BackwardPlayIcon = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineTimeBox = new System.Windows.Forms.PictureBox();
            this.TimeLineGraphBox = new System.Windows.Forms.PictureBox();
            this.CurSeekTimeLabel = new SeekTimeLabel();
            ((System.ComponentModel.ISupportInitialize)(this.TimeLineTimeBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeLineGraphBox)).BeginInit();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // TimeMoveLeftBtn
            // 
            this.TimeMoveLeftBtn.BackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.TimeMoveLeftBtn.BackgroundImageSet = new System.Drawing.Image[] {
                null,
                null,
                null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_arrow_left};
            this.TimeMoveLeftBtn.BtnSelected = false;
            this.TimeMoveLeftBtn.ButtonState = 0;
            this.TimeMoveLeftBtn.ButtonToggled = false;
            this.TimeMoveLeftBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TimeMoveLeftBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeMoveLeftBtn.ForeColor = System.Drawing.Color.White;
            this.TimeMoveLeftBtn.ISToggle = false;
            this.TimeMoveLeftBtn.Location = new System.Drawing.Point(1, 6);
            this.TimeMoveLeftBtn.ManualStateChange = false;
            this.TimeMoveLeftBtn.MaximumSize = new System.Drawing.Size(12, 12);
            this.TimeMoveLeftBtn.MinimumSize = new System.Drawing.Size(12, 12);
            this.TimeMoveLeftBtn.Name = "TimeMoveLeftBtn";
            this.TimeMoveLeftBtn.Size = new System.Drawing.Size(12, 12);
            this.TimeMoveLeftBtn.Style = 0;
            this.TimeMoveLeftBtn.TabIndex = 2;
            this.TimeMoveLeftBtn.Text = "<";
            this.TimeMoveLeftBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TimeMoveLeftBtn.ToggleON = false;
            this.TimeMoveLeftBtn.ToolTipText = "";
            this.TimeMoveLeftBtn.UseVisualStyleBackColor = false;
            this.TimeMoveLeftBtn.Click += new System.EventHandler(this.TitleItemTimeMoveLeftBtn_Click);
            // 
            // TimeMoveRightBtn
            // 
            this.TimeMoveRightBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeMoveRightBtn.BackColor = System.Drawing.Color.FromArgb(42, 42, 42);
            this.TimeMoveRightBtn.BackgroundImageSet = new System.Drawing.Image[] {
                null,
                null,
                null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_arrow_right};
            this.TimeMoveRightBtn.BtnSelected = false;
            this.TimeMoveRightBtn.ButtonState = 0;
            this.TimeMoveRightBtn.ButtonToggled = false;
            this.TimeMoveRightBtn.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.TimeMoveRightBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeMoveRightBtn.ForeColor = System.Drawing.Color.White;
            this.TimeMoveRightBtn.ISToggle = false;
            this.TimeMoveRightBtn.Location = new System.Drawing.Point(687, 6);
            this.TimeMoveRightBtn.ManualStateChange = false;
            this.TimeMoveRightBtn.MaximumSize = new System.Drawing.Size(12, 12);
            this.TimeMoveRightBtn.MinimumSize = new System.Drawing.Size(12, 12);
            this.TimeMoveRightBtn.Name = "TimeMoveRightBtn";
            this.TimeMoveRightBtn.Size = new System.Drawing.Size(12, 12);
            this.TimeMoveRightBtn.Style = 0;
            this.TimeMoveRightBtn.TabIndex = 3;
            this.TimeMoveRightBtn.Text = ">";
            this.TimeMoveRightBtn.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.TimeMoveRightBtn.ToggleON = false;
            this.TimeMoveRightBtn.ToolTipText = "";
            this.TimeMoveRightBtn.UseVisualStyleBackColor = false;
            this.TimeMoveRightBtn.Click += new System.EventHandler(this.TitleItemTimeMoveRightBtn_Click);
            // 
            // ForwardPlayIcon
            // 
            this.ForwardPlayIcon.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.ForwardPlayIcon.BackgroundImageSet = new System.Drawing.Image[] {
                null,
                null,
                null,
                global::DllSearchViewMan.Properties.Resources.ForwardPlayIcon};
            this.ForwardPlayIcon.BtnSelected = false;
            this.ForwardPlayIcon.ButtonState = 0;
            this.ForwardPlayIcon.ButtonToggled = false;
            this.ForwardPlayIcon.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.ForwardPlayIcon.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ForwardPlayIcon.ForeColor = System.Drawing.Color.White;
            this.ForwardPlayIcon.ISToggle = false;
            this.ForwardPlayIcon.Location = new System.Drawing.Point(87, 30);
            this.ForwardPlayIcon.ManualStateChange = false;
            this.ForwardPlayIcon.MaximumSize = new System.Drawing.Size(12, 12);
            this.ForwardPlayIcon.MinimumSize = new System.Drawing.Size(12, 12);
            this.ForwardPlayIcon.Name = "ForwardPlayIcon";
            this.ForwardPlayIcon.Size = new System.Drawing.Size(12, 12);
            this.ForwardPlayIcon.Style = 0;
            this.ForwardPlayIcon.TabIndex = 2;
            this.ForwardPlayIcon.ToggleON = false;
            this.ForwardPlayIcon.ToolTipText = "";
            this.ForwardPlayIcon.UseVisualStyleBackColor = false;
            this.ForwardPlayIcon.Visible = false;
            // 
            // BackwardPlayIcon
            // 
            this.BackwardPlayIcon.BackColor = System.Drawing.Color.FromArgb(0, 0, 0);
            this.BackwardPlayIcon.BackgroundImageSet = new System.Drawing.Image[] {
                null,
                null,
                null,
                global::DllSearchViewMan.Properties.Resources.BackwardPlayIcon};
            this.BackwardPlayIcon.BtnSelected = false;
            this.BackwardPlayIcon.ButtonState = 0;
            this.BackwardPlayIcon.ButtonToggled = false;
            this.BackwardPlayIcon.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.BackwardPlayIcon.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.BackwardPlayIcon.ForeColor = System.Drawing.Color.White;
            this.BackwardPlayIcon.ISToggle = false;
            this.BackwardPlayIcon.Location = new System.Drawing.Point(69, 30);
            this.BackwardPlayIcon.ManualStateChange = false;
            this.BackwardPlayIcon.MaximumSize = new System.Drawing.Size(12, 12);
            this.BackwardPlayIcon.MinimumSize = new System.Drawing.Size(12, 12);
            this.BackwardPlayIcon.Name = "BackwardPlayIcon";
            this.BackwardPlayIcon.Size = new System.Drawing.Size(12, 12);
            this.BackwardPlayIcon.Style = 0;
            this.BackwardPlayIcon.TabIndex = 3;
            this.BackwardPlayIcon.ToggleON = false;
            this.BackwardPlayIcon.ToolTipText = "";
            this.BackwardPlayIcon.UseVisualStyleBackColor = false;
            this.BackwardPlayIcon.Visible = false;
            // 
            // TimeLineTimeBox
            // 
            this.TimeLineTimeBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineTimeBox.BackColor = System.Drawing.Color.Transparent;
            this.TimeLineTimeBox.Location = new System.Drawing.Point(0, 0);
            this.TimeLineTimeBox.Margin = new System.Windows.Forms.Padding(0);
            this.TimeLineTimeBox.Name = "TimeLineTimeBox";
            this.TimeLineTimeBox.Size = new System.Drawing.Size(700, 16);
            this.TimeLineTimeBox.TabIndex = 1;
            this.TimeLineTimeBox.TabStop = false;
            this.TimeLineTimeBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_MouseMove);
            this.TimeLineTimeBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_MouseUp);
            this.TimeLineTimeBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeLineTimeBox_Paint);
            // 
            // TimeLineGraphBox
            // 
            this.TimeLineGraphBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineGraphBox.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.TimeLineGraphBox.Location = new System.Drawing.Point(0, 16);
            this.TimeLineGraphBox.Margin = new System.Windows.Forms.Padding(0);
            this.TimeLineGraphBox.Name = "TimeLineGraphBox";
            this.TimeLineGraphBox.Size = new System.Drawing.Size(700, 34);
            this.TimeLineGraphBox.TabIndex = 0;
            this.TimeLineGraphBox.TabStop = false;
            this.TimeLineGraphBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_MouseMove);
            this.TimeLineGraphBox.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_DMouseClick);
            this.TimeLineGraphBox.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeLineGraphBox_Paint);
            this.TimeLineGraphBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_MouseUp);
            this.TimeLineGraphBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeLineGraphBox_MouseDown);
            // 
            // CurSeekTimeLabel
            // 
            this.CurSeekTimeLabel.BackColor = System.Drawing.Color.Transparent;
            this.CurSeekTimeLabel.ForeColor = System.Drawing.Color.Transparent;
            this.CurSeekTimeLabel.Location = new System.Drawing.Point(1, 30);
            this.CurSeekTimeLabel.Margin = new System.Windows.Forms.Padding(0);
            this.CurSeekTimeLabel.Name = "CurSeekTimeLabel";
            this.CurSeekTimeLabel.Size = new System.Drawing.Size(118, 16);
            this.CurSeekTimeLabel.TabIndex = 4;
            // 
            // TimeLineControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(68, 68, 68);
            this.Controls.Add(this.CurSeekTimeLabel);
            this.Controls.Add(this.BackwardPlayIcon);
            this.Controls.Add(this.ForwardPlayIcon);
            this.Controls.Add(this.TimeMoveRightBtn);
            this.Controls.Add(this.TimeMoveLeftBtn);
            this.Controls.Add(this.TimeLineTimeBox);
            this.Controls.Add(this.TimeLineGraphBox);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TimeLineControl";
            this.Size = new System.Drawing.Size(700, 50);
            this.Load += new System.EventHandler(this.TimeLineControl_Load);
            this.Resize += new System.EventHandler(this.TimeLineControl_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.TimeLineTimeBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.TimeLineGraphBox)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
