/*
 * Shows one block of rows in a recording-search timeline list. The block is either a header row,
 * with sortable column labels and a header timeline, or a content block with one row per camera,
 * made of four TimeLineLabel cells and one TimeLineControl placed in nested SplitContainers. Five
 * parallel ArrayLists hold each row's controls in the same order. Each control's Tag holds the
 * camera Guid string and its Name holds a row name string, and selection, sorting, removal and
 * drag-and-drop use these to find rows. The parent list and parent panel must be set before
 * layout, because most paths call into them without checking for null.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Collections;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using LogLib;


namespace DllSearchViewMan
{
    public partial class TimeLineInfoItem : UserControl
    {
        #region DECLARE
        /// <summary>
        /// Decides what GetTimeLineControl returns: in TITLE_MODE it is the single header timeline
        /// whatever index is passed, and in CONTENT_MODE it is the timeline of one row from the
        /// list. Only SetTitleMode switches an item to TITLE_MODE.
        /// </summary>
        private enum ITEM_MODE : int
        {
            TITLE_MODE = 0,
            CONTENT_MODE = 1,
        }

        /// <summary>
        /// Header texts looked up by resource key in Init_Language and shown on the four title
        /// labels; they are kept here so a rebuilt title row can reuse them.
        /// </summary>
        public struct TimeLineInfoItemStrings
        {
            public string strDEVICE;
            public string strSTART_TIME;
            public string strEND_TIME;
            public string strNUM;
        }

        /// <summary>
        /// Public so callers can read the localised header texts; the constructor fills it through
        /// Init_Language before any title label exists.
        /// </summary>
        public TimeLineInfoItemStrings m_strings;

        /// <summary>
        /// Background of a selected row, applied to all five cells by Box_ChangeColor with white
        /// text.
        /// </summary>
        readonly private Color SELECT_ITEM_COLOR = Color.FromArgb(0, 154, 252);
        /// <summary>
        /// Background of an unselected row; it equals the default BgColor set in MakeControlBox, so
        /// a deselected row looks the same as a freshly built one.
        /// </summary>
        readonly private Color UNSELECT_ITEM_COLOR = Color.FromArgb(68, 68, 68);

        /// <summary>
        /// Starts as CONTENT_MODE in the constructor and is changed only by SetTitleMode.
        /// </summary>
        private ITEM_MODE m_curMode;

        /// <summary>
        /// Owning search view, used for capability and authority checks, data-center lookups and
        /// the SEC file list. SetContentLayOut, FindRecTimeRange and the mouse handlers call into
        /// it without a null check, so SetParentPanel must run first.
        /// </summary>
        private SearchViewMan m_parentPanel;
        /// <summary>
        /// Owning list; it supplies camera names, row height, sort dispatch, resize coordination
        /// and the scroll bar that takes focus after clicks.
        /// </summary>
        private TimeLineList m_parentList;

        /// <summary>
        /// Header cells are created only by SetTitleLayOut and stay null on content items, which is
        /// why Dispose and Init_Language check them for null.
        /// </summary>
        private Label m_camNumBoxTitle;
        private Label m_camNameBoxTitle;
        private Label m_recStartTimeBoxTitle;
        private Label m_recEndTimeBoxTitle;
        /// <summary>
        /// Header timeline; GetTimeLineControl returns it in title mode, and the zoom methods for
        /// the title box drive it directly.
        /// </summary>
        private TimeLineControl m_timeLineControlTitle;
        

        /// <summary>
        /// First of five parallel lists with one entry per content row. Index i in each list is the
        /// same camera, and every add, remove, clear and sort changes all five together. Several
        /// methods index one list with a count or index taken from another (ClearContentItem loops
        /// on the name list count, for example), so the lists must always have equal length.
        /// </summary>
        private ArrayList m_camNumBoxArrayList;
        private ArrayList m_camNameBoxArrayList;
        private ArrayList m_recStartTimeBoxArrayList;
        private ArrayList m_recEndTimeBoxArrayList;
        private ArrayList m_timeLineControlArrayList;

        /// <summary>
        /// True once the item has been laid out as the header row; the splitter handlers pass it to
        /// ApplyLayOutResize so the parent knows which kind of row moved.
        /// </summary>
        private bool m_bTitleRow;
        /// <summary>
        /// Set by the Load handler; splitter moves before that are not forwarded to the parent
        /// list.
        /// </summary>
        private bool m_bLoaded;
        /// <summary>
        /// Gate for forwarding splitter moves. Every Layout event clears it, every Resize event
        /// sets it, and the parent list can set it through setSplitterMoveFlag. A moved splitter
        /// reaches ApplyLayOutResize only while it is true.
        /// </summary>
        private bool m_bSplitterMoveFlag;

        /// <summary>
        /// Number of content rows on this item; the sort, play, zoom and move loops run from 0 up
        /// to this value.
        /// </summary>
        private int m_nCamCnt;
        /// <summary>
        /// Index into the parallel lists of the most recently selected row, or -1 when there is
        /// none. GetTimeLineControl returns null for -1 in content mode.
        /// </summary>
        private int m_nCurSelItemRow;
        /// <summary>
        /// Counter used to give each new row a distinct Name string. RemoveContentLayOut resets it
        /// to the remaining row count, so names stay consecutive after a removal.
        /// </summary>
        private int m_nCurTotalItemCnt;

        /// <summary>
        /// Column widths that new content cells are sized from. A title item records them from its
        /// own panels; a content item gets them through SetCurContentboxSize.
        /// </summary>
        private int m_nCamNumBoxWidth;
        private int m_nCamNameBoxWidth;
        private int m_nRecStartTimeBoxWidth;
        private int m_nRecEndTimeBoxWidth;
        private int m_nTimeLineControlBoxWidth;

        /// <summary>
        /// Direction toggles for the header sorts, flipped on each click so that clicks alternate
        /// between the two orders. The number header and the name header both flip
        /// m_bReverseFlagSortCamname.
        /// </summary>
        private bool m_bReverseFlagSortCamname;
        private bool m_bReverseFlagSortStartTime;
        private bool m_bReverseFlagSortEndTime;

        /// <summary>
        /// Filled element by element by SetCategorySearchInfo, so an input array may hold no more
        /// than 18 entries.
        /// </summary>
        private bool[] m_bCategorySearchFilter = new bool[18];
        /// <summary>
        /// Row Name strings of the selected rows. It holds more than one entry only in NVR search
        /// mode with Ctrl held; RemoveContentLayOut remaps these names when it renames rows.
        /// </summary>
        private List<string> m_strSelName = new List<string>();
        /// <summary>
        /// Set on a left press in NVR mode and cleared by click, double click, release and a
        /// finished move; Item_MouseMove starts a drag only while it is true.
        /// </summary>
        private bool m_bMousePressed;


        /// <summary>
        /// Lets RemoveContentLayOut re-invoke itself on the thread that owns the controls.
        /// </summary>
        private delegate void RemoveContentLayOutDelegate(List<System.Guid> RemoveCamUIDList, int panelWidth, int nItemBoxHeight);

        /// <summary>
        /// Passed to every new row timeline through SetDateFormat; changing it with this item's
        /// SetDateFormat affects only rows built afterwards.
        /// </summary>
        private DATE_FORMAT_TYPE m_nDateFormat = DATE_FORMAT_TYPE.YYYY_MM_DD;
        private TIME_FORMAT_TYPE m_nTimeFormat = TIME_FORMAT_TYPE.HH_MM_SS;

        /// <summary>
        /// True after the file-name overload of SetContentLayOut and false after the device
        /// overload. Item_MouseMove uses it to build either file requests, with file name and lock
        /// state, or backup-video requests, with the parent device.
        /// </summary>
        private bool m_bSECFileMode;
        /// <summary>
        /// Lets SetSortItemResult re-invoke itself on the thread that owns the controls.
        /// </summary>
        private delegate void SetSortItemResultDelegate(ArrayList camNumBoxArrayList, ArrayList camNameBoxArrayList, ArrayList recStartTimeBoxArrayList, ArrayList recEndTimeBoxArrayList, ArrayList timeLineControlArrayList);

        #region LANGUAGE
        /// <summary>
        /// Shared instance from Language.GetInstance; Init_Language reads header texts through it.
        /// </summary>
        private Language m_timeLineInfoItemLanguage;
        #endregion

        private string m_strSECFileName;

        #endregion

        #region CONSTRUCTOR
        /// <summary>
        /// Sets defaults before InitializeComponent. m_bLoaded starts false, so splitter events
        /// raised while the split containers are built are ignored. m_nCurSelItemRow starts at -1,
        /// meaning no row is selected.
        /// </summary>
        public TimeLineInfoItem()
        {
            m_parentPanel = null;
                       
            m_bTitleRow = false;
            m_bLoaded = false;
            m_bSplitterMoveFlag = true;

            m_nCurSelItemRow = -1;

            m_camNumBoxArrayList = new ArrayList();
            m_camNameBoxArrayList = new ArrayList();
            m_recStartTimeBoxArrayList = new ArrayList();
            m_recEndTimeBoxArrayList = new ArrayList();
            m_timeLineControlArrayList = new ArrayList();

            m_curMode = ITEM_MODE.CONTENT_MODE;
            m_nCamNumBoxWidth = 0;
            m_nCamNameBoxWidth = 0;
            m_nRecStartTimeBoxWidth = 0;
            m_nRecEndTimeBoxWidth = 0;
            m_nTimeLineControlBoxWidth = 0;

            m_bReverseFlagSortCamname = false;
            m_bReverseFlagSortStartTime = false;
            m_bReverseFlagSortEndTime = false;
            m_bMousePressed = false;
            

            // Init_Language runs after the split containers exist. The title labels are still null
            // at this point, so the call only fills m_strings.
            InitializeComponent();
            Init_Language();
        }
        #endregion

        /// <summary>
        /// Looks up the four header texts by resource key and, if the title labels already exist,
        /// pushes the new texts into them. Calling it again later relabels an existing title row.
        /// </summary>
        public void Init_Language()
        {
            m_timeLineInfoItemLanguage = Language.GetInstance();
            m_strings.strNUM = m_timeLineInfoItemLanguage.GetText("IDS_CMS_NO");
            m_strings.strDEVICE = m_timeLineInfoItemLanguage.GetText("IDS_CMS_DEVICE");
            m_strings.strSTART_TIME = m_timeLineInfoItemLanguage.GetText("IDS_CMS_START_TIME");
            m_strings.strEND_TIME = m_timeLineInfoItemLanguage.GetText("IDS_CMS_END_TIME");

            if (m_camNumBoxTitle != null)
            {
                m_camNumBoxTitle.Text = m_strings.strNUM;
            }
            if (m_camNameBoxTitle != null)
            {
                m_camNameBoxTitle.Text = m_strings.strDEVICE;
            }
            if (m_recStartTimeBoxTitle != null)
            {
                m_recStartTimeBoxTitle.Text = m_strings.strSTART_TIME;
            }
            if (m_recEndTimeBoxTitle != null)
            {
                m_recEndTimeBoxTitle.Text = m_strings.strEND_TIME;
            }
        }

        #region CLEAR_ITEM
        /// <summary>
        /// Detaches the header cells from their panels without disposing them. SetTitleLayOut
        /// disposes the previous instances when it builds new ones.
        /// </summary>
        public void ClearTitelItem()
        {                        
            spCamNumInfo.Panel1.Controls.Remove(m_camNumBoxTitle);
            spCamInfo.Panel1.Controls.Remove(m_camNameBoxTitle);
            spRecTimeInfo.Panel1.Controls.Remove(m_recStartTimeBoxTitle);
            spRecTimeInfo.Panel2.Controls.Remove(m_recEndTimeBoxTitle);
            spCamRecInfo.Panel2.Controls.Remove(m_timeLineControlTitle);
        }

        /// <summary>
        /// 제목행 모드로 설정하고 배경색을 변경한다.
        /// </summary>
        public void SetTitleMode()
        {
            // A non-negative index, so title-mode callers such as GetCurTime and SetCurTime do not
            // pass -1; GetTimeLineControl ignores the index in title mode anyway.
            m_nCurSelItemRow = 0;
            // From here on GetTimeLineControl returns m_timeLineControlTitle for any index.
            m_curMode = ITEM_MODE.TITLE_MODE;
            // The header starts with RGB 68 grey on every panel; IntiTitleTime later switches all
            // of them to RGB 42.
            this.BackColor   = Color.FromArgb(68, 68, 68);
            spCamNumInfo.Panel1.BackColor = Color.FromArgb(68, 68, 68);
            spCamNumInfo.Panel2.BackColor = Color.FromArgb(68, 68, 68);
            spCamInfo.Panel1.BackColor = Color.FromArgb(68, 68, 68);
            spCamInfo.Panel2.BackColor = Color.FromArgb(68, 68, 68);
            spRecTimeInfo.Panel1.BackColor = Color.FromArgb(68, 68, 68);
            spRecTimeInfo.Panel2.BackColor = Color.FromArgb(68, 68, 68);
            spCamRecInfo.Panel1.BackColor = Color.FromArgb(68, 68, 68);
            spCamRecInfo.Panel2.BackColor = Color.FromArgb(68, 68, 68);
        }

        /// <summary>
        /// 검색 결과가 나오고 적용되는 레이아웃
        /// </summary>
        /// <param name="nTitleBoxHeight"></param>
        public void SetTitleLayOut(int nTitleBoxHeight)
        {
            // Marks the item as the header row, so its splitter moves report true to
            // ApplyLayOutResize.
            m_bTitleRow = true;

            // Height adjustment kept at zero, so each header cell is exactly nTitleBoxHeight tall.
            int nHeigthTweakValue = 0;

            #region LABEL_NUM
            // A rebuild disposes the previous label first, so repeated calls replace the header
            // cells instead of stacking new ones on top of the old.
            if (m_camNumBoxTitle != null)
            {
                this.Controls.Remove(m_camNumBoxTitle);
                m_camNumBoxTitle.Dispose();
            }

            m_camNumBoxTitle = new Label();
            // Anchored left and right, so the label keeps stretching with its panel when a
            // splitter moves.
            m_camNumBoxTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            m_camNumBoxTitle.Location = new Point(0, 0);
            // The width is read from the panel at call time; the same widths are stored in the
            // width fields at the end of this method.
            m_camNumBoxTitle.Size = new Size(spCamNumInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_camNumBoxTitle.Margin = new Padding(0);
            m_camNumBoxTitle.Text = m_strings.strNUM;
            m_camNumBoxTitle.Name = "Number";
            m_camNumBoxTitle.BackColor = Color.FromArgb(42, 42, 42);
            m_camNumBoxTitle.Font = new Font(CommUtil.GetDefaultFont(), 8);
            m_camNumBoxTitle.ForeColor = Color.FromArgb(202, 202, 202);
            // Clicking the header sorts the whole list by this column through the parent list.
            // Dispose removes this handler again.
            m_camNumBoxTitle.Click += CamNumTitle_Click;
            m_camNumBoxTitle.TextAlign = ContentAlignment.MiddleCenter;
            spCamNumInfo.Panel1.Controls.Add(m_camNumBoxTitle);
            #endregion LABEL_NUM

            #region LABEL_CAM_NAME
            if (m_camNameBoxTitle != null)
            {
                this.Controls.Remove(m_camNameBoxTitle);
                m_camNameBoxTitle.Dispose();
            }

            m_camNameBoxTitle = new Label();
            m_camNameBoxTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            m_camNameBoxTitle.Location = new Point(0, 0);
            m_camNameBoxTitle.Size = new Size(spCamInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_camNameBoxTitle.Margin = new Padding(0);
            m_camNameBoxTitle.Text = m_strings.strDEVICE;
            m_camNameBoxTitle.Name = "Device";
            m_camNameBoxTitle.BackColor = Color.FromArgb(42, 42, 42);
            m_camNameBoxTitle.Font = new Font(CommUtil.GetDefaultFont(), 8);
            m_camNameBoxTitle.ForeColor = Color.FromArgb(202, 202, 202);
            // Shares its direction flag with the number header through CamNameTitle_Click.
            m_camNameBoxTitle.Click += CamNameTitle_Click;
            m_camNameBoxTitle.TextAlign = ContentAlignment.MiddleCenter;
            spCamInfo.Panel1.Controls.Add(m_camNameBoxTitle);
            #endregion LABEL_CAM_NAME

            #region LABEL_REC_STARTTIME
            if (m_recStartTimeBoxTitle != null)
            {
                this.Controls.Remove(m_recStartTimeBoxTitle);
                m_recStartTimeBoxTitle.Dispose();
            }

            m_recStartTimeBoxTitle = new Label();
            m_recStartTimeBoxTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            m_recStartTimeBoxTitle.Location = new Point(0, 0);
            m_recStartTimeBoxTitle.Size = new Size(spRecTimeInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_recStartTimeBoxTitle.Margin = new Padding(0);
            m_recStartTimeBoxTitle.Text = m_strings.strSTART_TIME;
            m_recStartTimeBoxTitle.Name = "StartTime";
            m_recStartTimeBoxTitle.BackColor = Color.FromArgb(42, 42, 42);
            m_recStartTimeBoxTitle.Font = new Font(CommUtil.GetDefaultFont(), 8);
            m_recStartTimeBoxTitle.ForeColor = Color.FromArgb(202, 202, 202);
            // Sorts by the start-time text through StartTimeTitle_Click.
            m_recStartTimeBoxTitle.Click += StartTimeTitle_Click;
            m_recStartTimeBoxTitle.TextAlign = ContentAlignment.MiddleCenter;
            spRecTimeInfo.Panel1.Controls.Add(m_recStartTimeBoxTitle);
            #endregion LABEL_REC_STARTTIME

            #region LABEL_REC_ENDTIME
            if (m_recEndTimeBoxTitle != null)
            {
                this.Controls.Remove(m_recEndTimeBoxTitle);
                m_recEndTimeBoxTitle.Dispose();
            }

            m_recEndTimeBoxTitle = new Label();
            m_recEndTimeBoxTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            m_recEndTimeBoxTitle.Location = new Point(0, 0);
            m_recEndTimeBoxTitle.Size = new Size(spRecTimeInfo.Panel2.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_recEndTimeBoxTitle.Margin = new Padding(0);
            m_recEndTimeBoxTitle.Text = m_strings.strEND_TIME;
            m_recEndTimeBoxTitle.Name = "EndTime";
            m_recEndTimeBoxTitle.BackColor = Color.FromArgb(42, 42, 42);
            m_recEndTimeBoxTitle.Font = new Font(CommUtil.GetDefaultFont(), 8);
            m_recEndTimeBoxTitle.ForeColor = Color.FromArgb(202, 202, 202);
            // Sorts by the end-time text through EndTimeTitle_Click.
            m_recEndTimeBoxTitle.Click += EndTimeTitle_Click;
            m_recEndTimeBoxTitle.TextAlign = ContentAlignment.MiddleCenter;
            spRecTimeInfo.Panel2.Controls.Add(m_recEndTimeBoxTitle);
            #endregion LABEL_REC_ENDTIME

            #region PANEL_TIMELINE
            if (m_timeLineControlTitle != null)
            {
                this.Controls.Remove(m_timeLineControlTitle);
                m_timeLineControlTitle.Dispose();
            }

            // The header timeline gets the parent list here, so SetParentList should be called
            // before this method.
            m_timeLineControlTitle = new TimeLineControl(2);
            m_timeLineControlTitle.Anchor = (AnchorStyles.Left | AnchorStyles.Right);
            m_timeLineControlTitle.Location = new Point(0, 0);
            // The timeline uses the height without the adjustment value, which is zero anyway.
            m_timeLineControlTitle.Size = new Size(spCamRecInfo.Panel2.Width, nTitleBoxHeight);
            m_timeLineControlTitle.Margin = new Padding(0);
            m_timeLineControlTitle.SetParentList(m_parentList);
            spCamRecInfo.Panel2.Controls.Add(m_timeLineControlTitle);
            #endregion PANEL_TIMELINE


            // Saves the header column widths. GetCurTitleboxSize hands them out, and
            // SetCurContentboxSize copies them into content items, whose SetContentLayOut sizes
            // new cells from them.
            m_nCamNumBoxWidth = spCamNumInfo.Panel1.Width;
            m_nCamNameBoxWidth = spCamInfo.Panel1.Width;
            m_nRecStartTimeBoxWidth = spRecTimeInfo.Panel1.Width;
            m_nRecEndTimeBoxWidth = spRecTimeInfo.Panel2.Width;
            m_nTimeLineControlBoxWidth = spCamRecInfo.Panel2.Width;
        }

        /// <summary>
        /// Resizes the existing header cells to the new height and the current panel widths, resets
        /// the header timeline's scale mode and turns every panel RGB 42 grey. It uses all five
        /// header controls without null checks, so SetTitleLayOut must have run first.
        /// </summary>
        public void IntiTitleTime(int nTitleBoxHeight)
        {
            // Keeps the header flag set even if SetTitleLayOut was not the last layout call.
            m_bTitleRow = true;

            int nHeigthTweakValue = 0;

            m_camNumBoxTitle.Size = new Size(spCamNumInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_camNameBoxTitle.Size = new Size(spCamInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_recStartTimeBoxTitle.Size = new Size(spRecTimeInfo.Panel1.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_recEndTimeBoxTitle.Size = new Size(spRecTimeInfo.Panel2.Width, (nTitleBoxHeight + nHeigthTweakValue));
            m_timeLineControlTitle.Size = new Size(spCamRecInfo.Panel2.Width, nTitleBoxHeight);
            // Resets the header timeline's scale mode after the resize.
            m_timeLineControlTitle.SetTimeScaleMode(0);

            this.BackColor = Color.FromArgb(42, 42, 42);
            spCamNumInfo.Panel1.BackColor = Color.FromArgb(42, 42, 42);
            spCamNumInfo.Panel2.BackColor = Color.FromArgb(42, 42, 42);
            spCamInfo.Panel1.BackColor = Color.FromArgb(42, 42, 42);
            spCamInfo.Panel2.BackColor = Color.FromArgb(42, 42, 42);
            spRecTimeInfo.Panel1.BackColor = Color.FromArgb(42, 42, 42);
            spRecTimeInfo.Panel2.BackColor = Color.FromArgb(42, 42, 42);
            spCamRecInfo.Panel1.BackColor = Color.FromArgb(42, 42, 42);
            spCamRecInfo.Panel2.BackColor = Color.FromArgb(42, 42, 42);

            // Saves the widths again, because the panels may have changed size since
            // SetTitleLayOut.
            m_nCamNumBoxWidth = spCamNumInfo.Panel1.Width;
            m_nCamNameBoxWidth = spCamInfo.Panel1.Width;
            m_nRecStartTimeBoxWidth = spRecTimeInfo.Panel1.Width;
            m_nRecEndTimeBoxWidth = spRecTimeInfo.Panel2.Width;
            m_nTimeLineControlBoxWidth = spCamRecInfo.Panel2.Width;
        }

        /// <summary>
        /// Detaches every content control, then disposes all rows and removes them from the five
        /// lists, walking from the end so that RemoveAt never shifts an index still to be visited.
        /// Finally it resets the counters and the selected row.
        /// </summary>
        public void ClearContentItem()
        {
            // Must run before m_nCamCnt is zeroed below, because ClearContentControl only clears
            // the panels while m_nCamCnt is above 0.
            ClearContentControl();

            // The loop bound comes from the name list, and the other four lists are indexed with
            // the same i.
            for (int i = m_camNameBoxArrayList.Count - 1; i >= 0; i--)
            {
                ((TimeLineLabel)m_camNumBoxArrayList[i]).Dispose();
                ((TimeLineLabel)m_camNameBoxArrayList[i]).Dispose();
                ((TimeLineLabel)m_recStartTimeBoxArrayList[i]).Dispose();
                ((TimeLineLabel)m_recEndTimeBoxArrayList[i]).Dispose();
                ((TimeLineControl)m_timeLineControlArrayList[i]).Dispose();

                m_camNumBoxArrayList.RemoveAt(i);
                m_camNameBoxArrayList.RemoveAt(i);
                m_recStartTimeBoxArrayList.RemoveAt(i);
                m_recEndTimeBoxArrayList.RemoveAt(i);
                m_timeLineControlArrayList.RemoveAt(i);
            }

            // With the counts at zero, the next SetContentLayOut starts row numbering and
            // positions from the top again.
            m_nCamCnt = 0;
            m_nCurTotalItemCnt = 0;
            m_nCurSelItemRow = -1;
        }

        /// <summary>
        /// Removes every control from the five content panels, but leaves the controls alive and
        /// still held by the array lists. The sort methods use this to detach rows before adding
        /// them back in a new order. Nothing happens while m_nCamCnt is 0.
        /// </summary>
        public void ClearContentControl()
        {
            if (m_nCamCnt > 0)
            {
                spCamNumInfo.Panel1.Controls.Clear();
                spCamInfo.Panel1.Controls.Clear();
                spRecTimeInfo.Panel1.Controls.Clear();
                spRecTimeInfo.Panel2.Controls.Clear();
                spCamRecInfo.Panel2.Controls.Clear();
            }
        }
        #endregion CLEAR_ITEM

        /// <summary>
        /// Writes into nCamIdArray, in m_lstCamUuid order, each camera Guid that has at least one
        /// entry in m_lstRecData. Example: cameras A, B and C with records only for A and C give
        /// [A, C], and any remaining slots keep Guid.Empty. With null input it returns and leaves
        /// the array as it is.
        /// </summary>
        public void FindRecCamId(SearchTime searchTimeInfo, Guid[] nCamIdArray)
        {
            if (searchTimeInfo == null)
            {
                return;
            }

            bool bRecodeExist = false;
            int nArrayCount = 0;

            // Nested scan: each camera is checked against the record list until the first match,
            // so the cost grows with cameras × records.
            for (int nRow = 0; nRow < searchTimeInfo.m_lstCamUuid.Count; nRow++)
            {
                bRecodeExist = false;

                for (int nCol = 0; nCol < searchTimeInfo.m_lstRecData.Count; nCol++)
                {
                    if (searchTimeInfo.m_lstCamUuid[nRow] == searchTimeInfo.m_lstRecData[nCol].m_CamUuid)
                    {
                        bRecodeExist = true;
                        break;
                    }
                }
                if (bRecodeExist)
                {
                    // The write index advances only on a match, which packs the found Guids at the
                    // front of the array.
                    nCamIdArray[nArrayCount++] = searchTimeInfo.m_lstCamUuid[nRow];
                }
            }
        }

        /// <summary>
        /// For every slot of nCamIdArray, asks the parent panel for the start and end of that
        /// camera's recordings in m_lstRecData and stores them at the same index. Slots left as
        /// Guid.Empty by FindRecCamId are looked up as well.
        /// </summary>
        public void FindRecTimeRange(SearchTime searchTimeInfo, SYSTEM_TIME[] startTimeArray, SYSTEM_TIME[] endTimeArray, Guid[] nCamIdArray)
        {
            if (searchTimeInfo == null)
            {
                return;
            }

            for(int nArrayCount = 0; nArrayCount < nCamIdArray.Length; nArrayCount++)
            {
                // Both values start as the current time and are passed by ref, so the current time
                // remains whenever the parent panel leaves them unassigned.
                SYSTEM_TIME tempStartTime = SYSTEM_TIME.Now;
                SYSTEM_TIME tempEndTime = SYSTEM_TIME.Now;

                m_parentPanel.GetStartOrEndTimeFromRecDataList(searchTimeInfo.m_lstRecData, nCamIdArray[nArrayCount], ref tempStartTime, ref tempEndTime);
                startTimeArray[nArrayCount] = tempStartTime;
                endTimeArray[nArrayCount] = tempEndTime;
            }
        }

        /// <summary>
        /// 리스트의 아이템 컨트롤에 대한 색상, 리사이징 속성, 이벤트 핸들러 설정
        /// </summary>
        /// <param name="box">컨트롤</param>
        /// <returns>설정이 완료된 컨트롤</returns>
        private TimeLineLabel MakeControlBox(TimeLineLabel box)
        {
            // Row cells start with the unselected colours, which Box_ChangeColor later swaps for
            // selection.
            box.BgColor = Color.FromArgb(68, 68, 68);
            box.ForeColor = Color.FromArgb(202, 202, 202);
            // Anchored top, left and right: cells stretch with their column but keep the vertical
            // position that the row layout sets.
            box.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
        
            box.SetEvt(this);

            return box;
        }

        #region SET_ITEM
        /// <summary>
        /// Adds camCnt device-search rows below the existing rows. It finds the recorded cameras,
        /// skips the call if the first of them is already listed, looks up the time ranges and
        /// builds the five cells of each row. Finally it adds the controls to the panels and grows
        /// m_nCamCnt.
        /// </summary>
        public void SetContentLayOut(SearchTime searchTimeInfo, int camCnt, int panelWidth, int nItemBoxHeight)
        {
            // Device mode: a drag from these rows builds backup-video requests that carry the
            // parent device Guid.
            m_bSECFileMode = false;

            int nHeigthTweakValue = 0;

            // Grows the item to cover the existing and the new rows; for example 3 existing rows
            // plus 2 new ones at 20 px give 100. This runs before the early returns below, so the
            // height changes even when no row is added.
            this.Height = nItemBoxHeight * (m_nCamCnt + camCnt) + nHeigthTweakValue;
            this.Width = panelWidth;

            TimeLineLabel camNumBox = null;
            TimeLineLabel camNameBox = null;
            TimeLineLabel recStartTimeBox = null;
            TimeLineLabel recEndTimeBox = null;

            TimeLineControl timeLineControl = null;

            // Bottom edge of the current last row, where the new rows begin; 0 when the item is
            // empty. Example: a last row at Y=40 with height 20 puts the first new row at 60.
            int nComPareHeight = 0;
            if(m_camNameBoxArrayList.Count > 0)
            {
                TimeLineLabel tempControl = (TimeLineLabel)m_camNameBoxArrayList[m_camNameBoxArrayList.Count - 1];
                nComPareHeight = tempControl.Height + tempControl.Location.Y;
            }

            Guid[] nCamIdArray = new Guid[camCnt];
            SYSTEM_TIME[] startTimeArray = new SYSTEM_TIME[camCnt];
            SYSTEM_TIME[] endTimeArray = new SYSTEM_TIME[camCnt];

            FindRecCamId(searchTimeInfo, nCamIdArray);

            // Duplicate guard: only the first found Guid is compared with the Tags of the existing
            // rows, and a match ends the call without adding anything. A camCnt of 0 leaves an
            // empty array and returns through the else branch.
            if (nCamIdArray.Length > 0)
            {
                Guid compareGuid = nCamIdArray[0];
                for (int compareCount = 0; compareCount < m_camNameBoxArrayList.Count; compareCount++)
                {
                    TimeLineLabel atempCam = (TimeLineLabel)m_camNameBoxArrayList[compareCount];

                    if (compareGuid == System.Guid.Parse(atempCam.Tag.ToString()))
                    {
                        return;
                    }
                }
            }
            else
            {
                return;
            }

            // Time ranges are looked up only once the duplicate check has passed.
            FindRecTimeRange(searchTimeInfo, startTimeArray, endTimeArray, nCamIdArray);

            for (int nCamCount = 0; nCamCount < camCnt; nCamCount++)
            {
                #region LABEL_NUM
                camNumBox = MakeControlBox(new TimeLineLabel());

                // Y is the row's offset within this call plus the existing bottom edge; the second
                // new row with 20 px rows and a bottom of 60 lands at 80.
                camNumBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                camNumBox.Size = new Size(m_nCamNumBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                camNumBox.TextAlign = ContentAlignment.MiddleCenter;
                // Shows the 1-based position in the list. Sort_CamNum later parses this text with
                // int.Parse, so it must stay a plain integer.
                camNumBox.Text = (m_camNumBoxArrayList.Count+1).ToString();
                // The row Name is the running counter as a string, and all five cells of a row get
                // the same value. Selection, the duplicate checks in sorting and the renumbering
                // in RemoveContentLayOut identify rows by it.
                camNumBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                // The Tag holds the camera Guid as a string; removal, dragging, double click and
                // UpdateCameraName read it back with Guid.Parse, so it must stay a valid Guid
                // string.
                camNumBox.Tag = nCamIdArray[nCamCount].ToString();

                m_camNumBoxArrayList.Add(camNumBox);
                #endregion LABEL_NUM

                #region LABEL_CAM_NAME
                camNameBox = MakeControlBox(new TimeLineLabel());

                camNameBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                camNameBox.Size = new Size(m_nCamNameBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                camNameBox.TextAlign = ContentAlignment.MiddleLeft;
                if (searchTimeInfo != null)
                {
                    // The display name comes from the parent list; when it returns null the label
                    // keeps its default text.
                    string strCameName = m_parentList.GetCameraName(nCamIdArray[nCamCount].ToString()); 
                    if ( strCameName != null ) 
                        camNameBox.Text = strCameName;
                }
                camNameBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                camNameBox.Tag = nCamIdArray[nCamCount].ToString();

                m_camNameBoxArrayList.Add(camNameBox);
                #endregion LABEL_CAM_NAME

                #region LABEL_REC_STARTTIME
                recStartTimeBox = MakeControlBox(new TimeLineLabel());

                recStartTimeBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                recStartTimeBox.Size = new Size(m_nRecStartTimeBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                if (searchTimeInfo != null)
                {                  
                        // Only the time of day is shown and the date is dropped. Sort_StartTime
                        // compares these strings as text, which follows clock order only within a
                        // single day.
                        recStartTimeBox.Text = startTimeArray[nCamCount].ToDateTime().ToString("HH:mm:ss");
                }
                recStartTimeBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                recStartTimeBox.Tag = nCamIdArray[nCamCount].ToString();

                m_recStartTimeBoxArrayList.Add(recStartTimeBox);
                #endregion LABEL_REC_STARTTIME

                #region LABEL_REC_ENDTIME
                recEndTimeBox = MakeControlBox(new TimeLineLabel());

                recEndTimeBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                recEndTimeBox.Size = new Size(m_nRecEndTimeBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                if (searchTimeInfo != null)
                {
                        // Same format as the start column; Sort_EndTime sorts on this text.
                        recEndTimeBox.Text = endTimeArray[nCamCount].ToDateTime().ToString("HH:mm:ss");
                }
                recEndTimeBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                recEndTimeBox.Tag = nCamIdArray[nCamCount].ToString();

                m_recEndTimeBoxArrayList.Add(recEndTimeBox);
                #endregion LABEL_REC_ENDTIME

                #region RECORD_TIMELINE
                // The row timeline, sized to the timeline column and positioned like the cells of
                // the same row.
                timeLineControl = new TimeLineControl(1);
                timeLineControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                timeLineControl.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                timeLineControl.Margin = new Padding(0);
                timeLineControl.Size = new Size(m_nTimeLineControlBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                timeLineControl.Name = string.Format("{0}", m_nCurTotalItemCnt);

                // The timeline keeps a reference to this item and to the parent panel.
                timeLineControl.SetParentItem(this);
                timeLineControl.SetParentPanel(this.m_parentPanel);
                // Device mode, with no file attached, unlike the file-name overload.
                timeLineControl.SetLocalMode(false, null);
                timeLineControl.SetDateFormat(m_nDateFormat);
                timeLineControl.Tag = nCamIdArray[nCamCount].ToString();

                // Rows whose camera the parent panel reports through CheckAssignUID get the
                // screen-assign flag; only this overload makes the check.
                if (m_parentPanel.CheckAssignUID(nCamIdArray[nCamCount]))
                {
                    timeLineControl.SetScreenAssignFlag(true);
                }

                if (searchTimeInfo != null)
                {
                    // The timeline receives the whole record list together with this row's camera
                    // Guid.
                    timeLineControl.SetRecData(searchTimeInfo.m_lstRecData, nCamIdArray[nCamCount]);
                    timeLineControl.SetTimeScaleMode(0);
                }

                m_timeLineControlArrayList.Add(timeLineControl);
                #endregion RECORD_TIMELINE
                // Advances the counter so that the next row gets a different Name.
                m_nCurTotalItemCnt++;
            }

            // The total grows by camCnt even if some of the slots carried Guid.Empty.
            m_nCamCnt = m_nCamCnt + camCnt;

            // After the loop these variables hold the controls built in the last pass, and only
            // those are added to the panels here; with camCnt of 1 that is the single new row.
            // Controls from earlier passes are held only in the array lists.
            if (camNumBox != null)
            {
                spCamNumInfo.Panel1.Controls.Add(camNumBox);
            }

            if (camNameBox != null)
            {
                spCamInfo.Panel1.Controls.Add(camNameBox);
            }

            if (recStartTimeBox != null)
            {
                spRecTimeInfo.Panel1.Controls.Add(recStartTimeBox);
            }

            if (recEndTimeBox != null)
            {
                spRecTimeInfo.Panel2.Controls.Add(recEndTimeBox);
            }
            
            if (timeLineControl != null)
            {
                spCamRecInfo.Panel2.Controls.Add(timeLineControl);
            }            
        }

        /// <summary>
        /// Removes the rows whose camera Guid is in the list, from both the array lists and the
        /// panels, then renumbers and restacks the rows that remain in panel order. It also remaps
        /// the selected names and sets the height to the new row count.
        /// </summary>
        public void RemoveContentLayOut(List<Guid> RemoveCamUIDList, int panelWidth, int nItemBoxHeight)
        {
            // When called from another thread, it runs itself synchronously on the UI thread
            // through Invoke and returns, so the work below always runs on the thread that owns
            // the controls.
            if (this.spCamInfo.Panel1.InvokeRequired)
            {
                RemoveContentLayOutDelegate temp = new RemoveContentLayOutDelegate(RemoveContentLayOut);
                this.Invoke(temp, new object[] { RemoveCamUIDList, panelWidth, nItemBoxHeight });
                return;
            }

            // A null list, or an item with no rows, leaves everything unchanged.
            if (null == RemoveCamUIDList) return;
            if (null == m_camNameBoxArrayList) return;
            if (0 == m_camNameBoxArrayList.Count) return;

            for (int i = 0; i < RemoveCamUIDList.Count; ++i)
            {
                // Each column is searched by parsing every Tag as a Guid; only the first match of
                // each column is removed below, which assumes one row per camera.
                List<TimeLineLabel> findCamNumBoxs = m_camNumBoxArrayList.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findCamNameBoxs = m_camNameBoxArrayList.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findRecStartTimeBoxs = m_recStartTimeBoxArrayList.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findRecEndTimeBoxs = m_recEndTimeBoxArrayList.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineControl> findTimeLineControls = m_timeLineControlArrayList.Cast<TimeLineControl>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();

                // The removal is keyed on the number column. When a match is found there, the
                // first match from each of the other four columns is removed too, so each of them
                // must also contain a row for that Guid.
                if (findCamNumBoxs.Count > 0)
                {
                    m_camNumBoxArrayList.Remove(findCamNumBoxs[0]);
                    m_camNameBoxArrayList.Remove(findCamNameBoxs[0]);
                    m_recStartTimeBoxArrayList.Remove(findRecStartTimeBoxs[0]);
                    m_recEndTimeBoxArrayList.Remove(findRecEndTimeBoxs[0]);
                    m_timeLineControlArrayList.Remove(findTimeLineControls[0]);
                }

                // The panels are searched again, because removing a control from the array lists
                // does not detach it. The casts assume every panel holds only content cells of
                // these types. Removed controls are detached but not disposed.
                List<TimeLineLabel> findCtrlCamNumBoxs = spCamNumInfo.Panel1.Controls.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findCtrlCamNameBoxs = spCamInfo.Panel1.Controls.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findCtrlRecStartTimeBoxs = spRecTimeInfo.Panel1.Controls.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineLabel> findCtrlRecEndTimeBoxs = spRecTimeInfo.Panel2.Controls.Cast<TimeLineLabel>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();
                List<TimeLineControl> findCtrlTimeLineControls = spCamRecInfo.Panel2.Controls.Cast<TimeLineControl>().ToList().Where(lb => Guid.Parse(lb.Tag.ToString()) == RemoveCamUIDList[i]).ToList();

                if (findCtrlCamNumBoxs.Count > 0)
                {
                    spCamNumInfo.Panel1.Controls.Remove(findCtrlCamNumBoxs[0]);
                    spCamInfo.Panel1.Controls.Remove(findCtrlCamNameBoxs[0]);
                    spRecTimeInfo.Panel1.Controls.Remove(findCtrlRecStartTimeBoxs[0]);
                    spRecTimeInfo.Panel2.Controls.Remove(findCtrlRecEndTimeBoxs[0]);
                    spCamRecInfo.Panel2.Controls.Remove(findCtrlTimeLineControls[0]);
                }
            }

            // Both counters are reset to the number of rows left on screen, so later rows get
            // names after the renumbered ones.
            m_nCamCnt = spCamNumInfo.Panel1.Controls.Count;
            m_nCurTotalItemCnt = spCamNumInfo.Panel1.Controls.Count;
            
            // Positions use the parent list's item height; the final item height uses the
            // nItemBoxHeight parameter.
            int nItemHeight = (int)m_parentList.GetContentItemHeight();
            List<string> newSelName = new List<string>();
            // The panel order sets the new row order, and index lLoop must be the same camera in
            // all five panels.
            for (int lLoop = 0; lLoop < m_nCamCnt; ++lLoop)
            {
                TimeLineLabel camNumBoxLb = (TimeLineLabel)spCamNumInfo.Panel1.Controls[lLoop];
                string strNewName = string.Format("{0}", lLoop);
                // Keeps the selection across renaming. Example: rows "0", "1", "2" with "2"
                // selected; removing row "1" renames "2" to "1", and the selection becomes ["1"].
                if (m_strSelName.Contains(camNumBoxLb.Name)) newSelName.Add(strNewName);
                camNumBoxLb.Name = strNewName;
                // Rewrites the visible numbers to 1..n, so they stay consecutive after rows are
                // removed.
                camNumBoxLb.Text = (lLoop + 1).ToString();
                camNumBoxLb.Location = new Point(camNumBoxLb.Location.X, lLoop * nItemHeight);

                TimeLineLabel camNameBoxLb = (TimeLineLabel)spCamInfo.Panel1.Controls[lLoop];
                camNameBoxLb.Location = new Point(camNameBoxLb.Location.X, lLoop * nItemHeight);
                camNameBoxLb.Name = strNewName;
                
                TimeLineLabel recStartTimeBoxLb = (TimeLineLabel)spRecTimeInfo.Panel1.Controls[lLoop];
                recStartTimeBoxLb.Location = new Point(recStartTimeBoxLb.Location.X, lLoop * nItemHeight);
                recStartTimeBoxLb.Name = strNewName;
                
                TimeLineLabel recEndTimeBoxLb = (TimeLineLabel)spRecTimeInfo.Panel2.Controls[lLoop];
                recEndTimeBoxLb.Location = new Point(recEndTimeBoxLb.Location.X, lLoop * nItemHeight);
                recEndTimeBoxLb.Name = strNewName;
                
                TimeLineControl timeLineControlLb = (TimeLineControl)spCamRecInfo.Panel2.Controls[lLoop];
                timeLineControlLb.Location = new Point(timeLineControlLb.Location.X, lLoop * nItemHeight);
                timeLineControlLb.Name = strNewName;
            }

            // The remapped list replaces the old one, so names of removed rows drop out of the
            // selection.
            m_strSelName = newSelName;
            this.Height = m_nCamCnt * nItemBoxHeight;
        }

        /// <summary>
        /// Returns the part after the last backslash or forward slash; for example
        /// "C:\clips/cam1.sec" gives "cam1.sec". A path that ends in a separator gives an empty
        /// string, and a path without any separator comes back whole.
        /// </summary>
        protected string GetPathName(string stringPath)
        {
            string[] stringSeparators = new string[] { "\\", "/" };
            string[] result = stringPath.Split(stringSeparators, StringSplitOptions.None);
            int resultLength = result.Length;
            return result[resultLength - 1];
        }

        /// <summary>
        /// 검색 결과를 Layout에 적용하는 함수
        /// </summary>
        /// <param name="searchTimeInfo">검색결과가 포함되어 있는 SearchTime 구조체 Index</param>
        /// <param name="camCnt">검색된 카메라의 Index</param>
        /// <param name="panelWidth">TimeLineList 컨테이너의 Panel1의 Width</param>
        /// <param name="nItemBoxHeight">한 행의 Height</param>
        public void SetContentLayOut(SearchTime searchTimeInfo, int camCnt, int panelWidth, int nItemBoxHeight, string secFileName)
        {
            // File mode: a drag from these rows builds file requests with the file name and lock
            // state instead of a parent device.
            m_bSECFileMode = true;

            int nHeigthTweakValue = 0;

            // Unlike the device overload, this one does not set Width, has no duplicate-camera
            // check and never returns early.
            this.Height = nItemBoxHeight * (m_nCamCnt + camCnt) + nHeigthTweakValue;

            TimeLineLabel camNumBox = null;
            TimeLineLabel camNameBox = null;
            TimeLineLabel recStartTimeBox = null;
            TimeLineLabel recEndTimeBox = null;

            TimeLineControl timeLineControl = null;


            // Bottom edge of the last existing row, or 0 for an empty item, as in the device
            // overload.
            int nComPareHeight = 0;
            if (m_camNameBoxArrayList.Count > 0)
            {
                TimeLineLabel tempControl = (TimeLineLabel)m_camNameBoxArrayList[m_camNameBoxArrayList.Count - 1];
                nComPareHeight = tempControl.Height + tempControl.Location.Y;
            }

            Guid[] nCamIdArray = new Guid[camCnt];
            SYSTEM_TIME[] startTimeArray = new SYSTEM_TIME[camCnt];
            SYSTEM_TIME[] endTimeArray = new SYSTEM_TIME[camCnt];

            FindRecCamId(searchTimeInfo, nCamIdArray);
            // Time ranges are looked up for every slot, including Guid.Empty ones when fewer
            // cameras were found than camCnt.
            FindRecTimeRange(searchTimeInfo, startTimeArray, endTimeArray, nCamIdArray);

            for (int nCamCount = 0; nCamCount < camCnt; nCamCount++)
            {
                #region LABEL_NUM
                camNumBox = MakeControlBox(new TimeLineLabel());

                camNumBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                camNumBox.Size = new Size(m_nCamNumBoxWidth, (nItemBoxHeight - nHeigthTweakValue));
                camNumBox.TextAlign = ContentAlignment.MiddleCenter;
                camNumBox.Text = (m_camNumBoxArrayList.Count + 1).ToString();
                camNumBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                camNumBox.Tag = nCamIdArray[nCamCount].ToString();

                m_camNumBoxArrayList.Add(camNumBox);
                #endregion LABEL_NUM

                #region LABEL_CAM_NAME
                camNameBox = MakeControlBox(new TimeLineLabel());

                camNameBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                camNameBox.Size = new Size(m_nCamNameBoxWidth, (nItemBoxHeight - nHeigthTweakValue));
                if (searchTimeInfo != null)
                {
                    // The name column shows the file name without its folder and without the last
                    // ".sec", compared case-insensitively, then trimmed. For example
                    // "D:\exports\Lobby Cam.SEC" gives "Lobby Cam"; a name without the extension
                    // is shown whole.
                    string secInfo = GetPathName(secFileName); 
                    int nPos = secInfo.LastIndexOf(".sec", StringComparison.OrdinalIgnoreCase);
                    String strName = nPos >= 0 ? secInfo.Substring(0, nPos) : secInfo;

                    camNameBox.Text = strName.Trim(); 
                }
                camNameBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                camNameBox.Tag = nCamIdArray[nCamCount].ToString();

                m_camNameBoxArrayList.Add(camNameBox);
                #endregion LABEL_CAM_NAME

                #region LABEL_REC_STARTTIME
                recStartTimeBox = MakeControlBox(new TimeLineLabel());

                recStartTimeBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                recStartTimeBox.Size = new Size(m_nRecStartTimeBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                if (searchTimeInfo != null)
                {
                    recStartTimeBox.Text = startTimeArray[nCamCount].ToDateTime().ToString("HH:mm:ss");
                }
                recStartTimeBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                recStartTimeBox.Tag = nCamIdArray[nCamCount].ToString();

                m_recStartTimeBoxArrayList.Add(recStartTimeBox);
                #endregion LABEL_REC_STARTTIME

                #region LABEL_REC_ENDTIME
                recEndTimeBox = MakeControlBox(new TimeLineLabel());

                recEndTimeBox.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);
                recEndTimeBox.Size = new Size(m_nRecEndTimeBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                if (searchTimeInfo != null)
                {
                    recEndTimeBox.Text = endTimeArray[nCamCount].ToDateTime().ToString("HH:mm:ss");
                }
                recEndTimeBox.Name = string.Format("{0}", m_nCurTotalItemCnt);
                recEndTimeBox.Tag = nCamIdArray[nCamCount].ToString();

                m_recEndTimeBoxArrayList.Add(recEndTimeBox);
                #endregion LABEL_REC_ENDTIME

                #region RECORD_TIMELINE
                timeLineControl = new TimeLineControl(1);
                timeLineControl.Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right);
                timeLineControl.Location = new Point(0, nCamCount * nItemBoxHeight + nComPareHeight);

                timeLineControl.Margin = new Padding(0);
                timeLineControl.Size = new Size(m_nTimeLineControlBoxWidth, nItemBoxHeight - nHeigthTweakValue);
                timeLineControl.Name = string.Format("{0}", m_nCurTotalItemCnt);

                timeLineControl.SetParentItem(this);
                timeLineControl.SetParentPanel(this.m_parentPanel);
                // Ties the timeline to the file rather than a device; this overload sets no
                // screen-assign flag.
                timeLineControl.SetLocalMode(true, secFileName);
                timeLineControl.SetDateFormat(m_nDateFormat);

                timeLineControl.Tag = nCamIdArray[nCamCount].ToString();

                if (searchTimeInfo != null)
                {
                    // Record data and scale mode are applied as in the device overload.
                    timeLineControl.SetRecData(searchTimeInfo.m_lstRecData, nCamIdArray[nCamCount]);
                    timeLineControl.SetTimeScaleMode(0);
                }

                m_timeLineControlArrayList.Add(timeLineControl);
                #endregion RECORD_TIMELINE
                m_nCurTotalItemCnt++;
            }

            // As in the device overload, only the controls from the last loop pass are added to
            // the panels below.
            m_nCamCnt = m_nCamCnt + camCnt;

            if (camNumBox != null)
            {
                spCamNumInfo.Panel1.Controls.Add(camNumBox);
            }

            if (camNameBox != null)
            {
                spCamInfo.Panel1.Controls.Add(camNameBox);
            }

            if (recStartTimeBox != null)
            {
                spRecTimeInfo.Panel1.Controls.Add(recStartTimeBox);
            }

            if (recEndTimeBox != null)
            {
                spRecTimeInfo.Panel2.Controls.Add(recEndTimeBox);
            }

            if (timeLineControl != null)
            {
                spCamRecInfo.Panel2.Controls.Add(timeLineControl);
            }
        }

        /// <summary>
        /// Must be set before SetTitleLayOut, which hands the list to the header timeline, and
        /// before any content layout, which asks it for camera names.
        /// </summary>
        public void SetParentList(TimeLineList tlList)
        {
            m_parentList = tlList;
        }

        /// <summary>
        /// Must be set before content rows are built, because new timelines receive it and many
        /// lookups go through it.
        /// </summary>
        public void SetParentPanel(SearchViewMan parentPanel)
        {
            m_parentPanel = parentPanel;
        }
        #endregion SET_ITEM

        #region RESIZE_EVENT
        /// <summary>
        /// Item이 Resizing 될 때 발생하는 EVENT(Resizing 4 Times)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spCamNumInfo_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // m_bSplitterMoveFlag : 리스트의 다른 행에서 Resizing 된 경우에는 처리하지 않는다.
            // m_bLoaded : 초기화 단계에서 처리하지 않기 위함

            if (m_bLoaded == true && m_bSplitterMoveFlag == true)
            {
                // Asks the parent list to bring the other rows in line with this row's new column
                // layout, telling it whether the moved row is the header.
                m_parentList.ApplyLayOutResize(m_bTitleRow);

            }
        }

        /// <summary>
        /// Item이 Resizing 될 때 발생하는 EVENT(Resizing 4 Times)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spCamInfo_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // m_bSplitterMoveFlag : 리스트의 다른 행에서 Resizing 된 경우에는 처리하지 않는다.
            // m_bLoaded : 초기화 단계에서 처리하지 않기 위함
            if (m_bLoaded == true && m_bSplitterMoveFlag == true)
            {
                // Forwarded only after Load and while the move flag is set, like the other
                // splitter handlers.
                m_parentList.ApplyLayOutResize(m_bTitleRow);
            }
        }

        /// <summary>
        /// Item이 Resizing 될 때 발생하는 EVENT(Resizing 4 Times)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spRecTimeInfo_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // m_bSplitterMoveFlag : 리스트의 다른 행에서 Resizing 된 경우에는 처리하지 않는다.
            // m_bLoaded : 초기화 단계에서 처리하지 않기 위함                        
            if (m_bLoaded == true && m_bSplitterMoveFlag == true)
            {
                // The start/end splitter; it goes through the same parent call as the other three.
                m_parentList.ApplyLayOutResize(m_bTitleRow);
            }
        }

        /// <summary>
        /// Item이 Resizing 될 때 발생하는 EVENT(Resizing 4 Times)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spCamRecInfo_SplitterMoved(object sender, SplitterEventArgs e)
        {
            // m_bSplitterMoveFlag : 리스트의 다른 행에서 Resizing 된 경우에는 처리하지 않는다.
            // m_bLoaded : 초기화 단계에서 처리하지 않기 위함
            if (m_bLoaded == true && m_bSplitterMoveFlag == true)
            {
                // The outermost splitter, which divides the text columns from the timeline column.
                m_parentList.ApplyLayOutResize(m_bTitleRow);
            }
        }

        /// <summary>
        /// TimeLineControl Resize 될 때 발생하는 EVENT(Resizing 4 Times)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void spCamRecInfo_Panel2_Resize(object sender, EventArgs e)
        {
            // Content items built before SetParentList have no parent list yet, so the redraw is
            // skipped for them.
            if (m_parentList != null)
            {
                // Repaints the parent's content panel after the timeline column changes size.
                m_parentList.ContentPanel.Invalidate();
            }
        }

        /// <summary>
        /// TimeLineControl이 Resizing 될 때 발생하는 이벤트를 조절할 수 있는 Flag
        /// </summary>
        /// <param name="bFlag"></param>
        public void setSplitterMoveFlag(bool bFlag)
        {
            // Lets the parent list stop or allow forwarding of splitter moves, for example while
            // it applies positions to many rows.
            m_bSplitterMoveFlag = bFlag;
        }
        #endregion RESIZE_EVENT

        /// <summary>
        /// Reads the header layout. nSp0 to nSp3 are the splitters after the number, name and start
        /// columns and after all text columns, and nCw0 to nCw4 are the header cell widths. It
        /// requires the title labels from SetTitleLayOut.
        /// </summary>
        public void GetTitleSplitterWidth(out int nSp0, out int nSp1, out int nSp2, out int nSp3,
            out int nCw0, out int nCw1, out int nCw2, out int nCw3, out int nCw4)
        {
            nSp0 = spCamNumInfo.SplitterDistance;
            nSp1 = spCamInfo.SplitterDistance;
            nSp2 = spRecTimeInfo.SplitterDistance;
            nSp3 = spCamRecInfo.SplitterDistance;

            nCw0 = m_camNumBoxTitle.Width;
            nCw1 = m_camNameBoxTitle.Width;
            nCw2 = m_recStartTimeBoxTitle.Width;
            nCw3 = m_recEndTimeBoxTitle.Width;
            nCw4 = m_timeLineControlTitle.Width;
        }

        /// <summary>
        /// Sets the four splitters directly with no range check; SetCurContentboxSize is the
        /// variant that clamps each value.
        /// </summary>
        public void SetContentSplitterWidth(int nSp0, int nSp1, int nSp2, int nSp3)
        {
            spCamNumInfo.SplitterDistance = nSp0;
            spCamInfo.SplitterDistance = nSp1;
            spRecTimeInfo.SplitterDistance = nSp2;
            spCamRecInfo.SplitterDistance = nSp3;
        }

        /// <summary>
        /// Item이 Resize 된 후, Width 정보를 구하기 위한 함수
        /// </summary>
        /// <param name="nSp0"></param>
        /// <param name="nSp1"></param>
        /// <param name="nSp2"></param>
        /// <param name="nSp3"></param>
        /// <param name="nCw0"></param>
        /// <param name="nCw1"></param>
        /// <param name="nCw2"></param>
        /// <param name="nCw3"></param>
        /// <param name="nCw4"></param>
        public void GetContentSplitterWidth(out int nSp0, out int nSp1, out int nSp2, out int nSp3, out int nCw0, out int nCw1,
            out int nCw2, out int nCw3, out int nCw4)
        {
            // Same splitter order as GetTitleSplitterWidth, with the cell widths taken from the
            // first content row.
            nSp0 = spCamNumInfo.SplitterDistance;

            nSp1 = spCamInfo.SplitterDistance;

            nSp2 = spRecTimeInfo.SplitterDistance;
            nSp3 = spCamRecInfo.SplitterDistance;

            // All widths stay 0 when the item has no rows.
            nCw0 = 0;
            nCw1 = 0;
            nCw2 = 0;
            nCw3 = 0;
            nCw4 = 0;

            if (m_camNameBoxArrayList.Count > 0)
            {
                nCw0 = ((TimeLineLabel)m_camNumBoxArrayList[0]).Width;
                nCw1 = ((TimeLineLabel)m_camNameBoxArrayList[0]).Width;
                nCw2 = ((TimeLineLabel)m_recStartTimeBoxArrayList[0]).Width;
                nCw3 = ((TimeLineLabel)m_recEndTimeBoxArrayList[0]).Width;
                nCw4 = ((TimeLineControl)m_timeLineControlArrayList[0]).Width;
            }
        }

        /// <summary>
        /// Applies header splitter positions with no range check, in the same order as
        /// SetContentSplitterWidth.
        /// </summary>
        public void SetTitleSplitterWidth(int nSp0, int nSp1, int nSp2, int nSp3)
        {
            spCamNumInfo.SplitterDistance = nSp0;
            spCamInfo.SplitterDistance = nSp1;
            spRecTimeInfo.SplitterDistance = nSp2;
            spCamRecInfo.SplitterDistance = nSp3;
        }

        #region LOAD_EVENT
        /// <summary>
        /// ContatinerForm1가 Load 된 이후에 EVENT를 초기 한다.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeLineInfoItem_Load(object sender, EventArgs e)
        {
            // From now on splitter moves can reach the parent list.
            m_bLoaded = true;
        }

        /// <summary>
        /// ContatinerForm1가 Resize 되었을 경우
        /// 리스트 Item의 Resize를 적용하게 하기 위함
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimeLineInfoItem_Resize(object sender, EventArgs e)
        {
            // A size change allows splitter moves to be forwarded again.
            m_bSplitterMoveFlag = true;
        }

        private void TimeLineInfoItem_Layout(object sender, LayoutEventArgs e)
        {
            // Every layout pass stops forwarding until the next Resize event.
            m_bSplitterMoveFlag = false;
        }
        #endregion LOAD_EVENT

        #region SORT_ITEM
        /// <summary>
        /// Takes the sorted row lists, moves each row to Y = i × item height, stores the lists as
        /// the item's own and adds the controls back to the panels in that order. The caller must
        /// have detached the controls first, so that each panel's control order matches the list
        /// order; RemoveContentLayOut relies on that order.
        /// </summary>
        private void SetSortItemResult(ArrayList camNumBoxArrayList, ArrayList camNameBoxArrayList, ArrayList recStartTimeBoxArrayList, ArrayList recEndTimeBoxArrayList, ArrayList timeLineControlArrayList)
        {
            // Marshals to the thread that owns the controls, as RemoveContentLayOut does.
            if (this.spCamInfo.Panel1.InvokeRequired)
            {
                SetSortItemResultDelegate temp = new SetSortItemResultDelegate(SetSortItemResult);
                this.Invoke(temp, new object[] { camNumBoxArrayList, camNameBoxArrayList, recStartTimeBoxArrayList, recEndTimeBoxArrayList, timeLineControlArrayList });
                return;
            }

            int i = 0;

            // The lists passed in hold the same control instances, so clearing the member lists
            // loses no control.
            if (m_camNameBoxArrayList.Count > 0)
            {
                m_camNumBoxArrayList.Clear();
                m_camNameBoxArrayList.Clear();
                m_recStartTimeBoxArrayList.Clear();
                m_recEndTimeBoxArrayList.Clear();
                m_timeLineControlArrayList.Clear();
            }

            int nItemHeight = (int)m_parentList.GetContentItemHeight();
            // Runs m_nCamCnt times, so each sorted list must hold at least that many rows. Example
            // with 20 px rows: the third sorted row moves to Y=40.
            for (i = 0; i < m_nCamCnt; i++)
            {
                TimeLineLabel tempControl = (TimeLineLabel)camNumBoxArrayList[i];
                tempControl.Location = new Point(tempControl.Location.X, i * nItemHeight);
                tempControl = (TimeLineLabel)camNameBoxArrayList[i];
                tempControl.Location = new Point(tempControl.Location.X, i * nItemHeight);
                tempControl = (TimeLineLabel)recStartTimeBoxArrayList[i];
                tempControl.Location = new Point(tempControl.Location.X, i * nItemHeight);
                tempControl = (TimeLineLabel)recEndTimeBoxArrayList[i];
                tempControl.Location = new Point(tempControl.Location.X, i * nItemHeight);
                TimeLineControl tempTimeLineControl = (TimeLineControl)timeLineControlArrayList[i];
                tempTimeLineControl.Location = new Point(tempTimeLineControl.Location.X, i * nItemHeight);
                m_camNumBoxArrayList.Add(camNumBoxArrayList[i]);
                m_camNameBoxArrayList.Add(camNameBoxArrayList[i]);
                m_recStartTimeBoxArrayList.Add(recStartTimeBoxArrayList[i]);
                m_recEndTimeBoxArrayList.Add(recEndTimeBoxArrayList[i]);
                m_timeLineControlArrayList.Add(timeLineControlArrayList[i]);
            }

            // Adding in list order makes panel index equal list index again.
            for (i = 0; i < m_nCamCnt; i++)
            {
                spCamNumInfo.Panel1.Controls.Add((TimeLineLabel)m_camNumBoxArrayList[i]);
                spCamInfo.Panel1.Controls.Add((TimeLineLabel)m_camNameBoxArrayList[i]);
                spRecTimeInfo.Panel1.Controls.Add((TimeLineLabel)m_recStartTimeBoxArrayList[i]);
                spRecTimeInfo.Panel2.Controls.Add((TimeLineLabel)m_recEndTimeBoxArrayList[i]);
                spCamRecInfo.Panel2.Controls.Add((TimeLineControl)m_timeLineControlArrayList[i]);
            }
        }



        /// <summary>
        /// TimeLineControl List의 결과를 '장비번호' 컬럼을 기준으로 정렬하여 상태 바꾸기
        /// </summary>
        /// <param name="bReverse">오름차순/내림차순</param>
        public void Sort_CamNum(bool bReverse)
        {
            // Sorts by the displayed row number: it reads the numbers, sorts them, matches each
            // sorted value back to an unused row and passes the reordered rows to
            // SetSortItemResult.
            int i = 0;
            int j = 0;

            // Item 컨트롤 제거
            ClearContentControl();

            TimeLineLabel tempCamNumBox;

            ArrayList tempSortArrayList = new ArrayList();
            ArrayList sortCamNumBoxArrayList = new ArrayList();
            ArrayList sortCamNameBoxArrayList = new ArrayList();
            ArrayList sortRecStartTimeBoxArrayList = new ArrayList();
            ArrayList sortRecEndTimeBoxArrayList = new ArrayList();
            ArrayList sortTimeLineControlArrayList = new ArrayList();



            // Parses the numbers as integers, so 10 sorts after 9 instead of between 1 and 2 as
            // text would.
            for (i = 0; i < m_nCamCnt; i++)
            {
                tempCamNumBox = (TimeLineLabel)m_camNumBoxArrayList[i];
                tempSortArrayList.Add(int.Parse(tempCamNumBox.Text));
            }

            // The comparer from SortReverserClass is used when bReverse is set; otherwise
            // ArrayList's default comparer is used.
            IComparer mySorter = new SortReverserClass();
            if (bReverse)
            {
                tempSortArrayList.Sort(mySorter);
            }
            else
            {
                tempSortArrayList.Sort();
            }

            int nIndex = 0;
            // For each sorted value, picks the first row in current order whose text matches and
            // whose Name is not yet in the result, so equal values map to different rows. Example:
            // values [5, 5] map to row 0 and then to row 1.
            for (i = 0; i < m_nCamCnt; i++)
            {
                // Falls back to row 0 when no unused matching row is found.
                nIndex = 0;
                for (j = 0; j < m_nCamCnt; j++)
                {
                    tempCamNumBox = (TimeLineLabel)m_camNumBoxArrayList[j];

                    if (tempCamNumBox.Text.Equals((tempSortArrayList[i]).ToString()))
                    {
                        bool bExist = false;
                        for (int k = 0; k < sortCamNumBoxArrayList.Count; k++)
                        {
                            if (tempCamNumBox.Name == ((TimeLineLabel)sortCamNumBoxArrayList[k]).Name)
                            {
                                bExist = true;
                            }
                        }
                        if (!bExist)
                        {
                            nIndex = j;
                            break;
                        }
                    }
                }
                // The whole row moves together, which keeps the five lists aligned.
                sortCamNumBoxArrayList.Add(m_camNumBoxArrayList[nIndex]);
                sortCamNameBoxArrayList.Add(m_camNameBoxArrayList[nIndex]);
                sortRecStartTimeBoxArrayList.Add(m_recStartTimeBoxArrayList[nIndex]);
                sortRecEndTimeBoxArrayList.Add(m_recEndTimeBoxArrayList[nIndex]);
                sortTimeLineControlArrayList.Add(m_timeLineControlArrayList[nIndex]);
            }

            // Item 컨트롤 다시 붙이기
            SetSortItemResult(sortCamNumBoxArrayList, sortCamNameBoxArrayList, sortRecStartTimeBoxArrayList, sortRecEndTimeBoxArrayList, sortTimeLineControlArrayList);
        }


        /// <summary>
        /// TimeLineControl List의 결과를 '검색 장비명' 컬럼을 기준으로 정렬하여 상태 바꾸기
        /// </summary>
        /// <param name="bReverse">오름차순/내림차순</param>
        public void Sort_CamName(bool bReverse)
        {
            // Sorts by the name column's text, with the same value-to-row matching as Sort_CamNum.
            int i = 0;
            int j = 0;

            // Item 컨트롤 제거
            ClearContentControl();

            TimeLineLabel tempCamNameBox;

            ArrayList tempSortArrayList = new ArrayList();
            ArrayList sortCamNumBoxArrayList = new ArrayList();
            ArrayList sortCamNameBoxArrayList = new ArrayList();
            ArrayList sortRecStartTimeBoxArrayList = new ArrayList();
            ArrayList sortRecEndTimeBoxArrayList = new ArrayList();
            ArrayList sortTimeLineControlArrayList = new ArrayList();

            // Names are collected as strings; the default comparer orders them by the current
            // culture's string comparison.
            for (i = 0; i < m_nCamCnt; i++)
            {
                tempCamNameBox = (TimeLineLabel)m_camNameBoxArrayList[i];
                tempSortArrayList.Add(tempCamNameBox.Text);
            }

            IComparer mySorter = new SortReverserClass();
            if (bReverse)
            {
                tempSortArrayList.Sort(mySorter);
            }
            else
            {
                tempSortArrayList.Sort();
            }

            int nIndex = 0;
            // Duplicate names resolve to different rows through the Name check, in their current
            // order.
            for (i = 0; i < m_nCamCnt; i++)
            {
                nIndex = 0;
                for (j = 0; j < m_nCamCnt; j++)
                {
                    tempCamNameBox = (TimeLineLabel)m_camNameBoxArrayList[j];
                    if (tempCamNameBox.Text.Equals((string)tempSortArrayList[i]))
                    {
                        bool bExist = false;
                        for (int k = 0; k < sortCamNameBoxArrayList.Count; k++)
                        {
                            if (tempCamNameBox.Name == ((TimeLineLabel)sortCamNameBoxArrayList[k]).Name)
                            {
                                bExist = true;
                            }
                        }
                        if (!bExist)
                        {
                            nIndex = j;
                            break;
                        }
                    }
                }
                // Moves all five cells of the chosen row.
                sortCamNumBoxArrayList.Add(m_camNumBoxArrayList[nIndex]);
                sortCamNameBoxArrayList.Add(m_camNameBoxArrayList[nIndex]);
                sortRecStartTimeBoxArrayList.Add(m_recStartTimeBoxArrayList[nIndex]);
                sortRecEndTimeBoxArrayList.Add(m_recEndTimeBoxArrayList[nIndex]);
                sortTimeLineControlArrayList.Add(m_timeLineControlArrayList[nIndex]);
            }
            // Item 컨트롤 다시 붙이기
            SetSortItemResult(sortCamNumBoxArrayList, sortCamNameBoxArrayList, sortRecStartTimeBoxArrayList, sortRecEndTimeBoxArrayList, sortTimeLineControlArrayList);
        }

        /// <summary>
        /// TimeLineControl List의 결과를 '녹화 시작시간' 컬럼을 기준으로 정렬하여 상태 바꾸기
        /// </summary>
        /// <param name="bReverse">오름차순/내림차순</param>
        public void Sort_StartTime(bool bReverse)
        {
            // Sorts by the start-time text, with the same value-to-row matching as the other
            // sorts.
            int i = 0;
            int j = 0;

            // Item 컨트롤 제거
            ClearContentControl();


            TimeLineLabel tempCamRecStartTime;

            ArrayList tempSortArrayList = new ArrayList();
            ArrayList sortCamNumBoxArrayList = new ArrayList();
            ArrayList sortCamNameBoxArrayList = new ArrayList();
            ArrayList sortRecStartTimeBoxArrayList = new ArrayList();
            ArrayList sortRecEndTimeBoxArrayList = new ArrayList();
            ArrayList sortTimeLineControlArrayList = new ArrayList();


            // The values are "HH:mm:ss" strings with fixed width and leading zeros, so text order
            // matches clock order within a day; the date plays no part.
            for (i = 0; i < m_nCamCnt; i++)
            {
                tempCamRecStartTime = (TimeLineLabel)m_recStartTimeBoxArrayList[i];
                tempSortArrayList.Add(tempCamRecStartTime.Text);
            }

            IComparer mySorter = new SortReverserClass();
            if (bReverse)
            {
                tempSortArrayList.Sort(mySorter);
            }
            else
            {
                tempSortArrayList.Sort();
            }

            int nIndex = 0;
            for (i = 0; i < m_nCamCnt; i++)
            {
                nIndex = 0;
                // Equal start times map to different rows through the Name check against rows
                // already taken.
                for (j = 0; j < m_nCamCnt; j++)
                {
                    tempCamRecStartTime = (TimeLineLabel)m_recStartTimeBoxArrayList[j];
                    if (tempCamRecStartTime.Text.Equals((string)tempSortArrayList[i]))
                    {
                        bool bExist = false;
                        for (int k = 0; k < sortRecStartTimeBoxArrayList.Count; k++)
                        {
                            if (tempCamRecStartTime.Name == ((TimeLineLabel)sortRecStartTimeBoxArrayList[k]).Name)
                            {
                                bExist = true;
                            }
                        }
                        if (!bExist)
                        {
                            nIndex = j;
                            break;
                        }
                    }
                }
                sortCamNumBoxArrayList.Add(m_camNumBoxArrayList[nIndex]);
                sortCamNameBoxArrayList.Add(m_camNameBoxArrayList[nIndex]);
                sortRecStartTimeBoxArrayList.Add(m_recStartTimeBoxArrayList[nIndex]);
                sortRecEndTimeBoxArrayList.Add(m_recEndTimeBoxArrayList[nIndex]);
                sortTimeLineControlArrayList.Add(m_timeLineControlArrayList[nIndex]);
            }

            // Item 컨트롤 다시 붙이기
            SetSortItemResult(sortCamNumBoxArrayList, sortCamNameBoxArrayList, sortRecStartTimeBoxArrayList, sortRecEndTimeBoxArrayList, sortTimeLineControlArrayList);
        }

        /// <summary>
        /// TimeLineControl List의 결과를 '녹화 종료시간' 컬럼을 기준으로 정렬하여 상태 바꾸기
        /// </summary>
        /// <param name="bReverse">오름차순/내림차순</param>
        public void Sort_EndTime(bool bReverse)
        {
            // Sorts by the end-time text, in the same way as Sort_StartTime.
            int i = 0;
            int j = 0;

            // Item 컨트롤 제거
            ClearContentControl();

            TimeLineLabel tempCamRecEndTime;

            ArrayList tempSortArrayList = new ArrayList();
            ArrayList sortCamNumBoxArrayList = new ArrayList();
            ArrayList sortCamNameBoxArrayList = new ArrayList();
            ArrayList sortRecStartTimeBoxArrayList = new ArrayList();
            ArrayList sortRecEndTimeBoxArrayList = new ArrayList();
            ArrayList sortTimeLineControlArrayList = new ArrayList();


            // Collects the "HH:mm:ss" texts; as with start times, only the time of day is
            // compared.
            for (i = 0; i < m_nCamCnt; i++)
            {
                tempCamRecEndTime = (TimeLineLabel)m_recEndTimeBoxArrayList[i];
                tempSortArrayList.Add(tempCamRecEndTime.Text);
            }

            IComparer mySorter = new SortReverserClass();
            if (bReverse)
            {
                tempSortArrayList.Sort(mySorter);
            }
            else
            {
                tempSortArrayList.Sort();
            }

            int nIndex = 0;
            for (i = 0; i < m_nCamCnt; i++)
            {
                nIndex = 0;
                for (j = 0; j < m_nCamCnt; j++)
                {
                    tempCamRecEndTime = (TimeLineLabel)m_recEndTimeBoxArrayList[j];
                    if (tempCamRecEndTime.Text.Equals((string)tempSortArrayList[i]))
                    {
                        bool bExist = false;
                        for (int k = 0; k < sortRecEndTimeBoxArrayList.Count; k++)
                        {
                            if (tempCamRecEndTime.Name == ((TimeLineLabel)sortRecEndTimeBoxArrayList[k]).Name)
                            {
                                bExist = true;
                            }
                        }
                        if (!bExist)
                        {
                            nIndex = j;
                            break;
                        }
                    }
                }

                // Moves all five cells of the chosen row.
                sortCamNumBoxArrayList.Add(m_camNumBoxArrayList[nIndex]);
                sortCamNameBoxArrayList.Add(m_camNameBoxArrayList[nIndex]);
                sortRecStartTimeBoxArrayList.Add(m_recStartTimeBoxArrayList[nIndex]);
                sortRecEndTimeBoxArrayList.Add(m_recEndTimeBoxArrayList[nIndex]);
                sortTimeLineControlArrayList.Add(m_timeLineControlArrayList[nIndex]);
            }
            // Item 컨트롤 다시 붙이기
            SetSortItemResult(sortCamNumBoxArrayList, sortCamNameBoxArrayList, sortRecStartTimeBoxArrayList, sortRecEndTimeBoxArrayList, sortTimeLineControlArrayList);
        }

        /// <summary>
        /// Title임의 TextBlock을 Click할 경우, '장비번호' 컬럼을 기준으로 정렬
        /// </summary>
        /// <param name="sender">이벤트를 일으킨 객체</param>
        /// <param name="e">이벤트에 대한 정보</param>
        private void CamNumTitle_Click(object sender, EventArgs e)
        {
            // Flips the direction and sorts through the parent list rather than calling this
            // item's Sort_CamNum directly.
            m_bReverseFlagSortCamname = !m_bReverseFlagSortCamname;
            m_parentList.Sort_CamNum(m_bReverseFlagSortCamname);

            // bugbug : workaround for bug that scroll position is changed by selecting cams
            this.m_parentList.TimeLineList_vScrollBar.Focus();
        }

        /// <summary>
        /// Title임의 TextBlock을 Click할 경우, '검색 장비명' 컬럼을 기준으로 정렬
        /// </summary>
        /// <param name="sender">이벤트를 일으킨 객체</param>
        /// <param name="e">이벤트에 대한 정보</param>
        private void CamNameTitle_Click(object sender, EventArgs e)
        {
            // Flips the same flag as the number header, so a click on one of these two headers
            // also changes the next direction of the other.
            m_bReverseFlagSortCamname = !m_bReverseFlagSortCamname;
            m_parentList.Sort_CamName(m_bReverseFlagSortCamname);

            // bugbug : workaround for bug that scroll position is changed by selecting cams
            this.m_parentList.TimeLineList_vScrollBar.Focus();
        }

        /// <summary>
        /// Title임의 TextBlock을 Click할 경우, '녹화 시작시간' 컬럼을 기준으로 정렬
        /// </summary>
        /// <param name="sender">이벤트를 일으킨 객체</param>
        /// <param name="e">이벤트에 대한 정보</param>
        private void StartTimeTitle_Click(object sender, EventArgs e)
        {
            // The start-time header has its own direction flag.
            m_bReverseFlagSortStartTime = !m_bReverseFlagSortStartTime;
            m_parentList.Sort_StartTime(m_bReverseFlagSortStartTime);

            // bugbug : workaround for bug that scroll position is changed by selecting cams
            this.m_parentList.TimeLineList_vScrollBar.Focus();
        }

        /// <summary>
        /// Title임의 TextBlock을 Click할 경우, '녹화 종료시간' 컬럼을 기준으로 정렬
        /// </summary>
        /// <param name="sender">이벤트를 일으킨 객체</param>
        /// <param name="e">이벤트에 대한 정보</param>
        private void EndTimeTitle_Click(object sender, EventArgs e)
        {
            // The end-time header has its own direction flag.
            m_bReverseFlagSortEndTime = !m_bReverseFlagSortEndTime;
            m_parentList.Sort_EndTime(m_bReverseFlagSortEndTime);

            // bugbug : workaround for bug that scroll position is changed by selecting cams
            this.m_parentList.TimeLineList_vScrollBar.Focus();
        }
        #endregion SORT_ITEM

        #region MOUSE_EVENT
        /// <summary>
        /// A completed left click ends any pending press, so a later move does not start a drag.
        /// </summary>
        public void Box_Click(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressed = false;
            }
        }

        /// <summary>
        /// Content의 Row를 더블 클릭하면 해당 방송을 보여주기 위함
        /// </summary>
        /// <param name="sender">이벤트를 발생시킨 컨트롤</param>
        /// <param name="e">이벤트에 대한 아규먼트</param>
        public void Box_DClick(object sender, MouseEventArgs e)
        {
            // A left double click opens the row's media: it checks that the camera can sync-play,
            // then selects the row and asks the parent list to open the media.
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressed = false;
                Label lb = (Label)sender;
                // Rows whose camera fails the parent's CheckSyncPlayCap ignore the double click
                // completely, without changing the selection.
                if (!m_parentPanel.CheckSyncPlayCap(Guid.Parse(lb.Tag.ToString())))
                    return;

                // Clears the parent panel's calendar flag before the media is opened from the
                // list.
                m_parentPanel.m_bIsMediaOpenBySelectingCalendar = false;
                // The sender's Name is the row name that all five cells share, so double-clicking
                // any cell selects the whole row.
                SelectItemRow(lb.Name, true);

                // bugbug : workaround for bug that scroll position is changed by selecting cams
                this.m_parentList.TimeLineList_vScrollBar.Focus();
            }

        }
        #endregion MOUSE_EVENT

        #region ETC
        /// <summary>
        /// TimeLineControl From TimeLineControlArrayList
        /// </summary>
        /// <param name="nIndex">Index</param>
        /// <returns>검색된 TimeLineControl</returns>
        public TimeLineControl GetTimeLineControl(int nIndex)
        {
            // In title mode the index is ignored and the header timeline is returned. Otherwise an
            // index outside the list, including -1 when nothing is selected, returns null.
            if (m_curMode == ITEM_MODE.TITLE_MODE)
            {
                return m_timeLineControlTitle;
            }
            else
            {
                if ((nIndex < 0) || (nIndex >= m_timeLineControlArrayList.Count))
                {
                    return null;
                }
                else
                {
                    return ((TimeLineControl)m_timeLineControlArrayList[nIndex]);
                }
            }
        }


        /// <summary>
        /// Box의 Play
        /// </summary>
        public void Play()
        {
            // The selected row's timeline is fetched and its GetCurTime called before the loop.
            TimeLineControl curTimeLineControl = GetTimeLineControl(m_nCurSelItemRow);
            curTimeLineControl.GetCurTime();
            // StarPlay is called on every row's timeline, not only the selected one.
            for (int i = 0; i < m_nCamCnt; i++)
            {
                curTimeLineControl = GetTimeLineControl(i);
                curTimeLineControl.StarPlay();
            }
        }

        /// <summary>
        /// Recolours all five cells of one row; nIndex must be valid in all five lists.
        /// </summary>
        private void Box_ChangeColor(int nIndex, Color foreColor, Color backColor)
        {
            ((TimeLineLabel)m_camNumBoxArrayList[nIndex]).BgColor = backColor;
            ((TimeLineLabel)m_camNumBoxArrayList[nIndex]).ForeColor = foreColor;
            ((TimeLineLabel)m_camNameBoxArrayList[nIndex]).BgColor = backColor;
            ((TimeLineLabel)m_camNameBoxArrayList[nIndex]).ForeColor = foreColor;
            ((TimeLineLabel)m_recStartTimeBoxArrayList[nIndex]).BgColor = backColor;
            ((TimeLineLabel)m_recStartTimeBoxArrayList[nIndex]).ForeColor = foreColor;
            ((TimeLineLabel)m_recEndTimeBoxArrayList[nIndex]).BgColor = backColor;
            ((TimeLineLabel)m_recEndTimeBoxArrayList[nIndex]).ForeColor = foreColor;
            ((TimeLineControl)m_timeLineControlArrayList[nIndex]).SetBackColor(backColor);
            ((TimeLineControl)m_timeLineControlArrayList[nIndex]).ForeColor = foreColor;
        }

        /// <summary>
        /// Selects the row named strName and colours it. Several rows can be selected only in NVR
        /// search mode when bMultiSelect is true; otherwise the previous selection is uncoloured
        /// and cleared first. If no row has that name, m_nCurSelItemRow keeps its earlier value and
        /// that row is coloured again.
        /// </summary>
        public void SelectItemOnlyChangColor(string strName, bool bMultiSelect, bool bNotifyToParent)
        {
            int i, j;
            // search 모드에서만 여러개  선택을 허용 (playback은 한개만 허용)
            if (m_parentPanel.m_nCurSearchMode != SearchViewMan.SEARCH_MODE.SEARCH_MODE_NVR || !bMultiSelect)
            {
                if (m_strSelName.Count > 0)
                {
                    // Looks up each old name's current row; when a name matches no row, i stays 0
                    // and row 0 gets the unselected colours.
                    foreach(string strSelName in m_strSelName)
                    {                        
                        i = 0;
                        for (j = 0; j < m_camNameBoxArrayList.Count; j++)
                        {
                            if (((TimeLineLabel)m_camNameBoxArrayList[j]).Name == strSelName)
                            {
                                i = j;
                                break;
                            }
                        }
                        Box_ChangeColor(i, Color.FromArgb(202, 202, 202), UNSELECT_ITEM_COLOR);
                    }
                    m_strSelName.Clear();
                }
            }

            // Rows are matched by the Name of the name-column cell.
            for (i = 0; i < m_camNameBoxArrayList.Count; i++)
            {
                if (((TimeLineLabel)m_camNameBoxArrayList[i]).Name == strName)
                {
                    m_nCurSelItemRow = i;
                    // Guards against adding the same name twice when an already selected row is
                    // clicked again with Ctrl.
                    if (!m_strSelName.Exists(name => name.Equals(strName)))
                    {
                        m_strSelName.Add(strName);
                    }
                    break;
                }
            }
            // The newly selected row gets white text on the selection colour.
            Box_ChangeColor(m_nCurSelItemRow, Color.White, SELECT_ITEM_COLOR);

            // Optionally tells the parent list about the row, for callers such as Item_MouseDown.
            if (bNotifyToParent && m_parentList != null)
            {
                m_parentList.SelectListItem(m_nCurSelItemRow, true);
            }
        }

        /// <summary>
        /// Item을 선택(Set a Border)한다. 배경 및 글꼴색 변경
        /// </summary>
        /// <param name="strName">Item Name</param>
        /// <returns>선택된 Row Index</returns>
        public int SelectItemRow(string strName, bool bMediaOpen)
        {

            // Ctrl held at call time allows multi-select; the parent is not notified here, because
            // the media-open call below informs it instead.
            SelectItemOnlyChangColor(strName, Control.ModifierKeys.HasFlag(Keys.Control), false);
            // With bMediaOpen set, the parent list both selects the row and opens its media.
            if (bMediaOpen && m_parentList != null)
            {
                m_parentList.SelectListItemAndMediaOpen(m_nCurSelItemRow);
            }

            this.Invalidate();
            return m_nCurSelItemRow;
        }

        /// <summary>
        /// 선택되었던 Item을 선택 해제하는 함수
        /// </summary>
        public void NoSelectItem()
        {
            // Uncolours every selected row, with the same row-0 fallback for names that no longer
            // match a row, then clears the selection.
            int i = 0;
            int j;
            foreach(String strSelName in m_strSelName)
            {                
                i = 0;
                for (j = 0; j < m_camNameBoxArrayList.Count; j++)
                {
                    if (((TimeLineLabel)m_camNameBoxArrayList[j]).Name == strSelName)
                    {
                        i = j;
                        break;
                    }
                }
                Box_ChangeColor(i, Color.FromArgb(202, 202, 202), UNSELECT_ITEM_COLOR);
            }
            m_nCurSelItemRow = -1;
            m_strSelName.Clear();
            this.Invalidate();
            
        }

        /// <summary>
        /// Returns -1 whenever the item has no rows, whatever m_nCurSelItemRow holds.
        /// </summary>
        public int GetCurSelContentItemRowIndex()
        {
            if (m_nCurTotalItemCnt > 0)
            {
                return m_nCurSelItemRow;
            }
            else
            {
                return -1;
            }
        }

        /// <summary>
        /// Turns the selected names into current row indices, in selection order; names with no
        /// matching row are left out.
        /// </summary>
        public List<int> GetCurSelContentItemIndexes()
        {
            List<int> selNames = new List<int>();
            int j;

            foreach (String strSelName in m_strSelName)
            {
                for (j = 0; j < m_camNameBoxArrayList.Count; j++)
                {
                    if (((TimeLineLabel)m_camNameBoxArrayList[j]).Name == strSelName)
                    {
                        selNames.Add(j);
                        break;
                    }
                }
            }

            return selNames;
        }

        /// <summary>
        /// Returns 1970-01-01 00:00:00 when there is no timeline for the selected row, for example
        /// with no selection in content mode.
        /// </summary>
        public SYSTEM_TIME GetCurTime()
        {
            TimeLineControl timeLineControl = GetTimeLineControl(m_nCurSelItemRow);
            if (timeLineControl != null)
            {
                return timeLineControl.GetCurTime();
            }
            else
            {
                SYSTEM_TIME unknown = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
                return unknown;
            }
        }

        /// <summary>
        /// Moves the selected row's marker (the header's in title mode) and redraws it; nothing
        /// happens when there is none.
        /// </summary>
        public void SetCurTime(SYSTEM_TIME curTime)
        {
            TimeLineControl curTimeLine = GetTimeLineControl(m_nCurSelItemRow);

            if (curTimeLine != null)
            {
                curTimeLine.SetCurTime(curTime);
                curTimeLine.ReDrawControl();
            }
        }

        /// <summary>
        /// Updates only the first row whose timeline Tag matches the Guid; the loop bound is
        /// m_nCurTotalItemCnt.
        /// </summary>
        public void SetCurTime(System.Guid uID, SYSTEM_TIME curTime)
        {
            int nCamCount = GetCurTotalContentItemCnt();
            for (int i = 0; i < nCamCount; i++)
            {
                TimeLineControl timeLineControl = GetTimeLineControl(i);
                if (timeLineControl != null && Guid.Parse(timeLineControl.Tag.ToString()) == uID)
                {
                    timeLineControl.SetCurTime(curTime);
                    timeLineControl.ReDrawControl();
                    break;
                }
            }
        }

        /// <summary>
        /// Sets the range on the selected row's timeline, or on the header in title mode; a
        /// selection is required.
        /// </summary>
        public void SetTitleItemRecTimeRange(SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            TimeLineControl curTimeLine = GetTimeLineControl(m_nCurSelItemRow);
            curTimeLine.SetRecTimeRange(startRecTime, endRecTime);
        }

        /// <summary>
        /// Reads the range from the row at nIndex, or from the header in title mode.
        /// </summary>
        public void GetRecTimeRange(int nIndex, ref SYSTEM_TIME startRecTime, ref SYSTEM_TIME endRecTime)
        {
            TimeLineControl curGetTimeLine = GetTimeLineControl(nIndex);
            curGetTimeLine.GetRecTimeRange(ref startRecTime, ref endRecTime);
        }

        /// <summary>
        /// Title Item의 Box에 대한 Zoom In/Out 함수 curTime : 현위치
        /// </summary>
        /// <param name="nTimeScaleMode">축적</param>
        public void ZoomInTimeBoxItem(int nTimeScaleMode, SYSTEM_TIME curTime)
        {
            // Changes the scale of the header timeline only.
            m_timeLineControlTitle.SetItemTimeScaleMode(nTimeScaleMode, curTime);
        }

        /// <summary>
        /// Content Item의 Box에 대한 Zoom In/Out 함수 curTime : 현위치
        /// </summary>
        /// <param name="nTimeScaleMode">축적</param>
        public void ZoomInGraphItem(int nTimeScaleMode, SYSTEM_TIME curTime)
        {
            // Applies the new scale to the selected row first, then copies that row's resulting
            // start and end unit times to every other row before applying the same scale there.
            // This keeps all rows on the same time window. A selected row is required.
            TimeLineControl curTimeLine = GetTimeLineControl(m_nCurSelItemRow);
            curTimeLine.SetItemTimeScaleMode(nTimeScaleMode, curTime);
            SYSTEM_TIME sttime = curTimeLine.GetCurStartUnitTime();
            SYSTEM_TIME endtime = curTimeLine.GetCurEndUnitTime();
            TimeLineControl tempTimeLineControl;
            for (int i = 0; i < m_nCamCnt; i++)
            {
                if (m_nCurSelItemRow != i)
                {
                    tempTimeLineControl = GetTimeLineControl(i);
                    tempTimeLineControl.SetCurStartUnitTime(sttime);
                    tempTimeLineControl.SetCurEndUnitTime(endtime);
                    tempTimeLineControl.SetItemTimeScaleMode(nTimeScaleMode, curTime);
                }
            }
        }

        /// <summary>
        /// Title Item의 Box에 대한 Zoom In/Out 함수 curTime : 현위치
        /// </summary>
        /// <param name="nTimeScaleMode">축적</param>
        public void ZoomOutTimeBoxItem(int nTimeScaleMode, SYSTEM_TIME curTime)
        {
            // Same as ZoomInTimeBoxItem; nTimeScaleMode alone sets the zoom direction.
            m_timeLineControlTitle.SetItemTimeScaleMode(nTimeScaleMode, curTime);
        }

        /// <summary>
        /// Content Item의 Box에 대한 Zoom In/Out 함수 curTime : 현위치
        /// </summary>
        /// <param name="nTimeScaleMode">축적</param>
        public void ZoomOutGraphItem(int nTimeScaleMode, SYSTEM_TIME curTime)
        {
            // Same synchronisation as ZoomInGraphItem: the selected row is zoomed first and the
            // others copy its window.
            TimeLineControl curTimeLine = GetTimeLineControl(m_nCurSelItemRow);
            curTimeLine.SetItemTimeScaleMode(nTimeScaleMode, curTime);
            SYSTEM_TIME sttime = curTimeLine.GetCurStartUnitTime();
            SYSTEM_TIME endtime = curTimeLine.GetCurEndUnitTime();
            TimeLineControl tempTimeLineControl;
            for (int i = 0; i < m_nCamCnt; i++)
            {
                if (m_nCurSelItemRow != i)
                {
                    tempTimeLineControl = GetTimeLineControl(i);
                    tempTimeLineControl.SetCurStartUnitTime(sttime);
                    tempTimeLineControl.SetCurEndUnitTime(endtime);
                    tempTimeLineControl.SetItemTimeScaleMode(nTimeScaleMode, curTime);
                }
            }
        }


        /// <summary>
        /// Content Item의 Box에 대한 PageUp/PageDown 함수
        /// </summary>
        public void ContentItemTimeMoveLeft()
        {
            // Moves every row's timeline by calling MoveLeft on each.
            TimeLineControl tempTimeLineControl;
            for (int i = 0; i < m_nCamCnt; i++)
            {
                tempTimeLineControl = GetTimeLineControl(i);
                tempTimeLineControl.MoveLeft();
            }
        }

        public void ContentItemTimeMoveRight()
        {
            // Moves every row's timeline by calling MoveRight on each.
            TimeLineControl tempTimeLineControl;
            for (int i = 0; i < m_nCamCnt; i++)
            {
                tempTimeLineControl = GetTimeLineControl(i);
                tempTimeLineControl.MoveRight();
            }
        }


        /// <summary>
        /// 시간 검색시 모든 Timeline 이 일치되도록 수정
        /// </summary>
        /// <param name="gotoTime"></param>
        public void GotoAllTimeLine(SYSTEM_TIME gotoTime)
        {
            // Walks the list directly rather than counting up to m_nCamCnt, so every stored
            // timeline is updated and redrawn.
            foreach (TimeLineControl timeLine in m_timeLineControlArrayList)
            {
                timeLine.SetCurTime(gotoTime);
                timeLine.ReDrawControl();
            }
        }

        /// <summary>
        /// 조회 시간 범위의 내 카메라의 개수를 얻는 함수
        /// </summary>
        /// <returns></returns>
        public int GetCurTotalContentItemCnt()
        {
            // Counts rows built by SetContentLayOut and is reset by ClearContentItem and
            // RemoveContentLayOut.
            return m_nCurTotalItemCnt;
        }

        public void GetCurTitleboxSize(ref int CamNumBoxWidth, ref int camNameBoxWidth, ref int recStartTimeBoxWidth, ref int recEndTimeBoxWidth, ref int timeLineControlBoxWidth,
           ref int spCamNumInfoDistance, ref int spCamInfoDistance, ref int spCamRecInfoDistance, ref int spRecTimeInfoDistance)
        {
            // Returns the saved column widths and the current splitter distances. The distance
            // parameters put the outer splitter before the start/end splitter, which differs from
            // the order in GetTitleSplitterWidth.
            CamNumBoxWidth = m_nCamNumBoxWidth;
            camNameBoxWidth = m_nCamNameBoxWidth;
            recStartTimeBoxWidth = m_nRecStartTimeBoxWidth;
            recEndTimeBoxWidth = m_nRecEndTimeBoxWidth;
            timeLineControlBoxWidth = m_nTimeLineControlBoxWidth;

            spCamNumInfoDistance = spCamNumInfo.SplitterDistance;
            spCamInfoDistance = spCamInfo.SplitterDistance;
            spCamRecInfoDistance = spCamRecInfo.SplitterDistance;
            spRecTimeInfoDistance = spRecTimeInfo.SplitterDistance;

        }

        /// <summary>
        /// Stores the column widths for cells built later and sets each splitter to its requested
        /// distance, clamped inside the minimum sizes. Example with spCamNumInfo at width 298 and
        /// minimum sizes 10 and 94: values 11 to 203 are applied as given, 5 becomes 11 and 250
        /// becomes 203.
        /// </summary>
        public void SetCurContentboxSize(int camNumBoxWidth, int camNameBoxWidth, int recStartTimeBoxWidth, int recEndTimeBoxWidth, int timeLineControlBoxWidth,
           int spCamNumInfoDistance, int spCamInfoDistance, int spCamRecInfoDistance, int spRecTimeInfoDistance)
        {
            m_nCamNumBoxWidth = camNumBoxWidth;
            m_nCamNameBoxWidth = camNameBoxWidth;
            m_nRecStartTimeBoxWidth = recStartTimeBoxWidth;
            m_nRecEndTimeBoxWidth = recEndTimeBoxWidth;
            m_nTimeLineControlBoxWidth = timeLineControlBoxWidth;

            // Accepted only when strictly between Panel1MinSize and Width minus Panel2MinSize; the
            // two branches below push other values one pixel inside those limits.
            if (spCamNumInfo.Panel1MinSize < spCamNumInfoDistance && spCamNumInfoDistance < spCamNumInfo.Width - spCamNumInfo.Panel2MinSize)
            {
                spCamNumInfo.SplitterDistance = spCamNumInfoDistance;
            }
            else if (spCamNumInfoDistance <= spCamNumInfo.Panel1MinSize)
            {
                spCamNumInfo.SplitterDistance = spCamNumInfo.Panel1MinSize + 1;
            }
            else if (spCamNumInfoDistance >= spCamNumInfo.Width - spCamNumInfo.Panel2MinSize)
            {
                spCamNumInfo.SplitterDistance = spCamNumInfo.Width - spCamNumInfo.Panel2MinSize - 1;
            }
            // The name/times splitter uses the same clamping rule.
            if (spCamInfo.Panel1MinSize < spCamInfoDistance && spCamInfoDistance < spCamInfo.Width - spCamInfo.Panel2MinSize)
            {
                spCamInfo.SplitterDistance = spCamInfoDistance;
            }
            else if (spCamInfoDistance <= spCamInfo.Panel1MinSize)
            {
                spCamInfo.SplitterDistance = spCamInfo.Panel1MinSize + 1;
            }
            else if (spCamInfoDistance >= spCamInfo.Width - spCamInfo.Panel2MinSize)
            {
                spCamInfo.SplitterDistance = spCamInfo.Width - spCamInfo.Panel2MinSize - 1;
            }

            // The outer splitter is clamped against its own width and minimum sizes.
            if (spCamRecInfo.Panel1MinSize < spCamRecInfoDistance && spCamRecInfoDistance < spCamRecInfo.Width - spCamRecInfo.Panel2MinSize)
            {
                spCamRecInfo.SplitterDistance = spCamRecInfoDistance;
            }
            else if (spCamRecInfoDistance <= spCamRecInfo.Panel1MinSize)
            {
                spCamRecInfo.SplitterDistance = spCamRecInfo.Panel1MinSize + 1;
            }
            else if (spCamRecInfoDistance >= spCamRecInfo.Width - spCamRecInfo.Panel2MinSize)
            {
                spCamRecInfo.SplitterDistance = spCamRecInfo.Width - spCamRecInfo.Panel2MinSize - 1;
            }

            // The start/end splitter is clamped last.
            if (spRecTimeInfo.Panel1MinSize < spRecTimeInfoDistance && spRecTimeInfoDistance < spRecTimeInfo.Width - spRecTimeInfo.Panel2MinSize)
            {
                spRecTimeInfo.SplitterDistance = spRecTimeInfoDistance;
            }
            else if (spRecTimeInfoDistance <= spRecTimeInfo.Panel1MinSize)
            {
                spRecTimeInfo.SplitterDistance = spRecTimeInfo.Panel1MinSize + 1;
            }
            else if (spRecTimeInfoDistance >= spRecTimeInfo.Width - spRecTimeInfo.Panel2MinSize)
            {
                spRecTimeInfo.SplitterDistance = spRecTimeInfo.Width - spRecTimeInfo.Panel2MinSize - 1;
            }
        }

        /// <summary>
        /// SearchViewMan에서 Category Menu를 누를때 설정되는 Category 검색 정보를 설정한다.
        /// </summary>
        /// <param name="categorySearchFilter">카테고리 검색 조건</param>
        public void SetCategorySearchInfo(bool[] categorySearchFilter)
        {
            // Copies element by element, so input longer than 18 entries does not fit.
            for (int i = 0; i < categorySearchFilter.Length; i++)
            {
                m_bCategorySearchFilter[i] = categorySearchFilter[i];
            }
        }

        /// <summary>
        /// Redraw Item
        /// </summary>
        public void RedrawContentItem()
        {
            TimeLineControl timeLineControl;
            // Redraws every stored timeline, including rows past m_nCamCnt.
            for (int i = 0; i < m_timeLineControlArrayList.Count; i++)
            {
                timeLineControl = (TimeLineControl)m_timeLineControlArrayList[i];
                timeLineControl.ReDrawControl();
            }
        }

        #endregion ETC

        #region MOUSE
        /// <summary>
        /// On a left press in NVR mode, it saves the press position and attaches the move handler,
        /// removing it first so it is attached only once. In every mode it then selects the row,
        /// honouring Ctrl, and notifies the parent list.
        /// </summary>
        public void Item_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                // Seesion기록이 장비들 검색 조회에 해당되지 않도록 했다
                if (m_parentPanel.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEARCH_MODE_NVR)
                {
                    m_bMousePressed = true;
                    m_nXOnMouseDown = e.X;
                    m_nYOnMouseDown = e.Y;

                    ((Label)sender).MouseMove -= new MouseEventHandler(Item_MouseMove);
                    ((Label)sender).MouseMove += new MouseEventHandler(Item_MouseMove);
                }
                Label lb = (Label)sender;
                SelectItemOnlyChangColor(lb.Name, Control.ModifierKeys.HasFlag(Keys.Control), true);

                // bugbug : workaround for bug that scroll position is changed by selecting cams
                this.m_parentList.TimeLineList_vScrollBar.Focus();
            }
        }

        /// <summary>
        /// Press position; Item_MouseMove ignores move events that report this exact point, so a
        /// press without movement starts no drag.
        /// </summary>
        private int m_nXOnMouseDown, m_nYOnMouseDown;
        /// <summary>
        /// On the first real move after a press, it builds a drag request for the row's camera and,
        /// in NVR mode, for the other selected rows, then starts drag-and-drop. It detaches itself
        /// first, so this runs once per press.
        /// </summary>
        public void Item_MouseMove(object sender, MouseEventArgs e)
        {
            if (e.X == m_nXOnMouseDown && e.Y == m_nYOnMouseDown)
                return;

            ((Label)sender).MouseMove -= new MouseEventHandler(Item_MouseMove);

            if (m_bMousePressed && (e.Button == MouseButtons.Left))
            {
                Label lb = (Label)sender;

                // The drag stops here when the camera fails the search authority or sync-play
                // check; these early returns leave m_bMousePressed set.
                if (!m_parentPanel.CheckSearchAuthority(Guid.Parse(lb.Tag.ToString()))) return;

                if (!m_parentPanel.CheckSyncPlayCap(Guid.Parse(lb.Tag.ToString()))) return;

                // Builds a request addressed to the view side.
                RequestObj reqObj = new RequestObj();
                reqObj.m_DestMan = MAN_TYPE.VIEW;

                MediaReq MedObj = new MediaReq();
                MedObj.Uuid = Guid.Parse(lb.Tag.ToString());

                // Takes the track ID from the first search result whose first camera matches; when
                // none matches, the field keeps its default.
                SearchTime searchTime = m_parentPanel.m_lstSearchTime
                            .Find(delegate(SearchTime s)
                            {
                                return (s.m_lstCamUuid[0] == MedObj.Uuid);
                            }
                        );
                if (searchTime != null)
                    MedObj.m_nTrackID = searchTime.m_nTrackID;// 트랙 id

                // File rows take the file name and lock state from the parent's SEC file entry
                // that matches the camera.
                if (m_bSECFileMode)
                {
                    MedObj.m_nStreamType = STREAM_TYPE.STREAM_SEC_FILE;

                    SearchViewMan.SECFileInfo SECFileInfoObj = m_parentPanel.m_ltSECFileInfo.Find(delegate(SearchViewMan.SECFileInfo s) { return s.nUuid == MedObj.Uuid; });
                    MedObj.m_strFileName = SECFileInfoObj.strFileName;
                    MedObj.m_bEncrypted = SECFileInfoObj.bPasswordLocked;
                }
                else
                {
                    // Device rows carry the parent device Guid and request backup video.
                    MedObj.ParentUuid = m_parentPanel.m_DataCenter.GetParentUuid(MedObj.Uuid);
                    MedObj.m_nStreamType = STREAM_TYPE.STREAM_VIDEO_BACKUP;
                }

                // Both times start as the current time; the matching row timeline below replaces
                // them with its recorded range.
                SYSTEM_TIME tStart, tEnd;
                tStart = tEnd = SYSTEM_TIME.Now;

                for (int i = 0; i < GetCurTotalContentItemCnt(); i++)
                {
                    TimeLineControl timeLineControl = GetTimeLineControl(i);
                    if (timeLineControl != null && lb.Tag.ToString() == timeLineControl.Tag.ToString())
                    {
                        timeLineControl.GetRecTimeRange(ref tStart, ref tEnd);
                        break;
                    }
                }

                if (!m_bSECFileMode)
                {
                    Recorder recorder = m_parentPanel.m_DataCenter.GetParentChannel(MedObj.ParentUuid) as Recorder;
                    if (recorder != null)
                    {
                        // Marks the start as daylight time according to the parent recorder's time
                        // zone, when the recorder is found.
                        tStart.bDST = recorder.m_TimeZone.IsDaylightSavingTime(tStart.ToDateTime()) ? (byte)1 : (byte)0;
                    }

                    // A one-hour window before the DST end: from tempDST minus 3600 s to minus 1
                    // s. If DST ends at 03:00:00, a start between 02:00:00 and 02:59:59 is marked
                    // as daylight time.
                    SYSTEM_TIME tempDST = CommUtil.GetDaylightSavingEndTime(MedObj.Uuid, tStart.wYear);
                    SYSTEM_TIME tempDSTPlus1 = tempDST.AddSeconds(-3600);
                    SYSTEM_TIME tempDSTPlus2 = tempDSTPlus1.AddSeconds(3599);

                    if ((tempDSTPlus1.ToDateTime() <= tStart.ToDateTime()) && (tStart.ToDateTime() <= tempDSTPlus2.ToDateTime()))
                    {
                        tStart.bDST = 1;
                    }
                }

                // The request carries one time entry, holding only the start time.
                MediaReq.TimeInfo tInfo = new MediaReq.TimeInfo();
                tInfo.m_tStart = tStart;
                MedObj.m_lstTime = new List<MediaReq.TimeInfo>() { tInfo };
                reqObj.m_lstData.Add(MedObj);

                // In NVR mode, the other selected rows are added to the same request, so they can
                // play in sync.
                if (m_parentPanel.m_nCurSearchMode == SearchViewMan.SEARCH_MODE.SEARCH_MODE_NVR)
                {
                    //현재 선택된 목록들
                    List<int> selectedItems = GetCurSelContentItemIndexes();
                    // SelectedItem이 있을 경우
                    if (selectedItems.Count > 0)
                    {
                        foreach(int i in selectedItems)
                        {
                            TimeLineControl timeLineControl = GetTimeLineControl(i);
                            if (timeLineControl != null)
                            {
                                Guid uid = Guid.Parse(timeLineControl.Tag.ToString());
                                if (m_parentPanel.CheckSyncPlayCap(uid))// 해당 장비가 NVR Sync Playback을 할 수 있는 지에 대한 판단
                                {
                                    // event log에 의해서 발생한 itemClick은 이미 drop에 의해서 처리한 것이므로 중복 처리를 막음.
                                    if (MedObj.Uuid != uid)
                                    {
                                        // One extra request per other selected camera that passes
                                        // the sync-play check.
                                        MediaReq medReq = new MediaReq();
                                        medReq.Uuid = uid;

                                        // The track ID comes from the first record of that row's
                                        // timeline, when it has any.
                                        if (timeLineControl.GetRecData().Count > 0)
                                            medReq.m_nTrackID = timeLineControl.GetRecData()[0].m_nTrackID;

                                        if (m_bSECFileMode)
                                        {
                                            medReq.m_nStreamType = STREAM_TYPE.STREAM_SEC_FILE;

                                            SearchViewMan.SECFileInfo finalSECFileInfo = m_parentPanel.m_ltSECFileInfo.Find(delegate(SearchViewMan.SECFileInfo s) { return s.nUuid == medReq.Uuid; });
                                            medReq.m_strFileName = finalSECFileInfo.strFileName;
                                            medReq.m_bEncrypted = finalSECFileInfo.bPasswordLocked;
                                        }
                                        else
                                        {
                                            medReq.ParentUuid = m_parentPanel.m_DataCenter.GetParentUuid(medReq.Uuid);
                                            medReq.m_nStreamType = STREAM_TYPE.STREAM_VIDEO_BACKUP;


                                            //동기화 재생이므로 시작시간이 같아야 한다.
                                            tStart = timeLineControl.m_startRecTime;

                                            // Same DST handling as above, except that this window
                                            // runs from one hour before tempDST up to and
                                            // including tempDST.
                                            Recorder recorder = m_parentPanel.m_DataCenter.GetChannel(medReq.ParentUuid) as Recorder;
                                            if (recorder != null)
                                            {
                                                tStart.bDST = recorder.m_TimeZone.IsDaylightSavingTime(tStart.ToDateTime()) ? (byte)1 : (byte)0;
                                            }

                                            SYSTEM_TIME tempDST = CommUtil.GetDaylightSavingEndTime(medReq.Uuid, tStart.wYear);
                                            SYSTEM_TIME tempDSTPlus1 = tempDST.AddSeconds(-3600);

                                            if ((tempDSTPlus1.ToDateTime() <= tStart.ToDateTime()) && (tempDST.ToDateTime() >= tStart.ToDateTime()))
                                            {
                                                tStart.bDST = 1;
                                            }
                                        }

                                        MediaReq.TimeInfo tInfo2 = new MediaReq.TimeInfo();
                                        // In file mode the row's recording start is used directly,
                                        // without DST handling.
                                        tInfo2.m_tStart = m_bSECFileMode ? timeLineControl.m_startRecTime : tStart;
                                        medReq.m_lstTime = new List<MediaReq.TimeInfo>() { tInfo2 };

                                        reqObj.m_lstData.Add(medReq);
                                    }
                                }
                            }
                        }
                    }
                }

                // Marks the request as a drag-over session.
                reqObj.m_nCommand = REQ_TYPE.SESSION_DRAGOVER;

                // Logs the camera Guid of the dragged row.
                LogManager.OutputDebugString(7, this, string.Format("=========================== DoDragDrop : {0} UID ============================", lb.Tag.ToString()), default(SUB_LOG_TYPE));

                //하나의 CamItem이 왼쪽 마우스에 의해서 이동되었을 때
                DragDropEffects result = DoDragDrop(reqObj, DragDropEffects.Copy);
                // DoDragDrop returns only after the drop ends. In file mode, an accepted drop
                // sends the request to the parent list once per entry with screen 1, removing the
                // head each time; three entries give calls with 3, 2 and 1 entries.
                if (result != DragDropEffects.None && m_bSECFileMode)
                {
                    reqObj.m_nScreenID = 1;
                    while (reqObj.m_lstData.Count > 0)
                    {
                        m_parentList.Response(reqObj);
                        reqObj.m_lstData.RemoveAt(0);
                    }
                }                
            }

            // Reached on every path except the early returns above.
            m_bMousePressed = false;
        }

        /// <summary>
        /// A left release cancels the pending drag and detaches the move handler.
        /// </summary>
        public void Item_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                m_bMousePressed = false;

                ((Label)sender).MouseMove -= new MouseEventHandler(Item_MouseMove);
            }
        }
        #endregion MOUSE

        /// <summary>
        /// Rewrites the name column for rows whose channel is a Camera. Mode 0 shows Name(address),
        /// mode 1 shows Name2(address), and any other value shows the Guid string from the Tag.
        /// Rows whose channel is missing or of another type keep their text.
        /// </summary>
        public void UpdateCameraName(uint bViewCameraNameOfDevice)
        {
            for (int i = 0; i < m_camNameBoxArrayList.Count; i++)
            {
                TimeLineLabel atempCamName = (TimeLineLabel)m_camNameBoxArrayList[i];
                BaseUnit camObj = m_parentPanel.m_DataCenter.GetChannel(Guid.Parse(atempCamName.Tag.ToString()));
                if (camObj != null && camObj.GetType() == typeof(Camera))
                {
                    if (bViewCameraNameOfDevice == 0)
                    {
                        ((TimeLineLabel)m_camNameBoxArrayList[i]).Text = camObj.Name + "(" + camObj.PeerAddress + ")";
                    }
                    else if (bViewCameraNameOfDevice == 1)
                    {
                        ((TimeLineLabel)m_camNameBoxArrayList[i]).Text = ((Camera)camObj).Name2 + "(" + camObj.PeerAddress + ")";
                    }
                    else
                    {
                        ((TimeLineLabel)m_camNameBoxArrayList[i]).Text = ((TimeLineLabel)m_camNameBoxArrayList[i]).Tag.ToString();
                    }
                }
            }
        }
        /// <summary>
        /// Affects only rows built after the call, through SetDateFormat on each new timeline.
        /// </summary>
        public void SetDateFormat(DATE_FORMAT_TYPE nDateTimeFormat)
        {
            this.m_nDateFormat = nDateTimeFormat;
        }
        /// <summary>
        /// Only stores the value in m_nTimeFormat.
        /// </summary>
        public void SetTimeFormat(TIME_FORMAT_TYPE nTimeFormat)
        {
            this.m_nTimeFormat = nTimeFormat;
        }       

        /// <summary>
        /// Copies the row's name, start and end texts and its Guid into the refs when nIndex is
        /// below the row count; otherwise the refs keep their values.
        /// </summary>
        public void GetItemInfo(int nIndex, ref string strName, ref string startRecTime, ref string endRecTime, ref System.Guid nUID)
        {
            if (m_camNameBoxArrayList.Count > nIndex)
            {
                strName = ((TimeLineLabel)m_camNameBoxArrayList[nIndex]).Text;
                startRecTime = ((TimeLineLabel)m_recStartTimeBoxArrayList[nIndex]).Text;
                endRecTime = ((TimeLineLabel)m_recEndTimeBoxArrayList[nIndex]).Text;
                nUID = System.Guid.Parse(((TimeLineLabel)m_camNameBoxArrayList[nIndex]).Tag.ToString());
            }
        }

        /// <summary>
        /// Fills the same four refs from the row's cells as the shorter overload; backupCap keeps
        /// the value passed in.
        /// </summary>
        public void GetItemInfo(int nIndex, ref string strName, ref string startRecTime, ref string endRecTime, ref System.Guid nUID, ref bool backupCap)
        {
            if (m_camNameBoxArrayList.Count > nIndex)
            {
                strName = ((TimeLineLabel)m_camNameBoxArrayList[nIndex]).Text;
                startRecTime = ((TimeLineLabel)m_recStartTimeBoxArrayList[nIndex]).Text;
                endRecTime = ((TimeLineLabel)m_recEndTimeBoxArrayList[nIndex]).Text;
                nUID = System.Guid.Parse(((TimeLineLabel)m_camNameBoxArrayList[nIndex]).Tag.ToString());
            }
        }
    }
}
