/*
 * Drives a heatmap search for one video channel and shows its results in a paged list and as
 * colored cells over the parent's selected tile. RespondToMediaOpen stores the channel's MediaReq
 * and asks for grid info, which SetHeatmapGridInfo takes in as the grid size. btnHeatmap_Click
 * builds a HeatmapGridSearchQuery from the picked times, type and selected cells, opens a progress
 * popup, starts a 60-second timer and sends the request. SetSearchColorResult and SetSearchResult
 * then fill the color grid and record list, and repaint the area. bSearchCancel is shared by these
 * handlers: once true, any later result is dropped.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Windows.Forms;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using DllSearchViewMan.Popup;
using System.Drawing;
using CommonMessageForms;

namespace DllSearchViewMan
{
    public partial class HeatmapPanel : UserControl
    {
        /// <summary>
        /// The grid arrays below are fixed at 64x64, so m_nGridRow and m_nGridCol must stay at or
        /// under these bounds or the loops that index up to them go out of range.
        /// </summary>
        private const int MAX_GRID_ROW = 64;
        private const int MAX_GRID_COL = 64;
        private const uint MAX_LIST_COUNT = 500;

        /// <summary>
        /// Live grid size taken from SetHeatmapGridInfo or SetSearchColorResult; zero in either
        /// dimension makes the area buttons and grid setup return early.
        /// </summary>
        private int m_nGridRow = 0;
        private int m_nGridCol = 0;
        /// <summary>
        /// Selection mask pushed to the parent's XScreen, one byte per cell: 1 for selected, 0 for
        /// not.
        /// </summary>
        private byte[,] m_bXscreenGridArray = new byte[MAX_GRID_ROW, MAX_GRID_COL];
        private int[,] m_iHeatmapGridArray = new int[MAX_GRID_ROW, MAX_GRID_COL];
        /// <summary>
        /// Per-cell color data sent with the query and used by InitMotionArea; each value is used
        /// as an index into HeatmapColor when converted to colors.
        /// </summary>
        private int[,] m_iHeatmapGridColorArrar = new int[MAX_GRID_ROW, MAX_GRID_COL];
        private SYSTEM_TIME m_curDate;
        private SYSTEM_TIME m_curStartTime;
        private SYSTEM_TIME m_curEndTime;
        private SYSTEM_TIME m_startRecTime;
        private SYSTEM_TIME m_endRecTime;
        private SYSTEM_TIME m_OrgStartRecTime;
        private SYSTEM_TIME m_OrgEndRecTime;

        /// <summary>
        /// Ten ARGB values, with matching brushes for the legend; entries 0 and 1 have zero alpha,
        /// so they draw nothing.
        /// </summary>
        int[] HeatmapColor = new int[10];
        SolidBrush[] HeatmapBrush = new SolidBrush[10];

        private SearchViewMan m_parent = null;
        private AdvSmartSearchPanel m_parentPan = null;
        private IManager.DeleRequest Del_Request = null;
        MediaReq mediaReq;

        ProgressPopUp progress;
        /// <summary>
        /// One-shot 60-second watchdog: if no final result arrives after ShowProgress starts it,
        /// ElapsedCancelHeatmapSearch cancels the search.
        /// </summary>
        System.Timers.Timer HeatmapRequestTimer;
        /// <summary>
        /// These delegates let the public entry points call Invoke on themselves when reached from
        /// a thread other than the UI thread.
        /// </summary>
        private delegate void UILockDelegate(bool bLock);
        private delegate void UILockAllDelegate(bool bLock);

        HeatmapGridSearchQuery heatmapGridSearch;
        RECORD_TYPE nMotionType;
        int intTypeSelectedIndex = 0;

        /// <summary>
        /// Records of the last completed search; SetHeatmapList reads pages out of this list by
        /// index.
        /// </summary>
        List<SearchTime.Record> m_searchResults;
        /// <summary>
        /// True whenever no search is running; SetSearchResult and SetSearchColorResult drop any
        /// result that arrives while it is true.
        /// </summary>
        public bool bSearchCancel;

        private delegate void CancelHeatmapSearchDelegate();
        private delegate void SetHeatmapGridDelegate(HeatmapGrid fsResult);
        private delegate void SetSearchResultDelegate(HeatmapGridSearchQuery fsResult);
        private delegate void SetSearchTimeDelegate(SearchTime fsResult);

        public HeatmapPanel()
        {
            InitializeComponent();

            m_curDate = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            m_curStartTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            m_curEndTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);

            // AutoReset is false, so each Start raises Elapsed at most once; Elapsed runs on a
            // thread-pool thread, which is why CancelHeatmapSearch marshals with Invoke.
            HeatmapRequestTimer = new System.Timers.Timer();
            HeatmapRequestTimer.Interval = 60000;
            HeatmapRequestTimer.Elapsed += ElapsedCancelHeatmapSearch;
            HeatmapRequestTimer.AutoReset = false;
            HeatmapRequestTimer.Stop();
            
            // The combo items must be added before InitPanel sets comboType.SelectedIndex to 0.
            InitListVideoSummary();
            InitPanel();
        }

        ~HeatmapPanel()
        {
        }

        /// <summary>
        /// Must be called before Init_Language or any handler that reads m_parent, since none of
        /// them check it for null.
        /// </summary>
        public void SetParent(SearchViewMan parent, AdvSmartSearchPanel parentPanel)
        {
            m_parent = parent;
            m_parentPan = parentPanel;

            Init_Language();
        }

        public void SetRequest(CommonLib.IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
        }

        /// <summary>
        /// Takes the grid size for the opened channel, resets colors and clears every cell of the
        /// selection. With a zero width or height it stops after clearing colors and leaves the
        /// XScreen untouched. Setting Checked to true raises CheckedChanged only if the box was
        /// unchecked, and that handler then runs InitMotionArea.
        /// </summary>
        public void SetHeatmapGridInfo(HeatmapGrid fsResult)
        {
            if (ShowAreaChkbox.InvokeRequired)
            {
                SetHeatmapGridDelegate d = SetHeatmapGridInfo;
                Invoke(d, fsResult);
            }
            else
            {
                m_nGridCol = fsResult.m_nGridWidth;
                m_nGridRow = fsResult.m_nGridHeight;

                ClearGridColorArrar();
                if ((m_nGridCol == 0) || (m_nGridRow == 0))
                {
                    return;
                }
                for (int i = 0; i < m_nGridRow; i++)
                {
                    for (int j = 0; j < m_nGridCol; j++)
                    {
                        m_bXscreenGridArray[i, j] = 0;
                    }
                }
                if (m_parent.m_SmartXScreen != null)
                {
                    m_parent.m_SmartXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_bXscreenGridArray);
                    m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(true);

                    ShowAreaChkbox.Checked = true;
                    ShowAreaChkbox.Invalidate();
                }
            }
        }

        /// <summary>
        /// Returns the panel to its idle state: marks any search as cancelled, closes an open
        /// popup, resets the type, the buttons, the list and the colors, and then disables the
        /// whole control through UILockAll(true).
        /// </summary>
        public void InitPanel()
        {
            bSearchCancel = true;
            if (progress != null)
            {
                progress.Close(false);
                progress.Dispose();
            }
            InitColorTable();

            comboType.SelectedIndex = 0;
            AllAreaCheckBtn.ButtonToggled = false;
            AllAreaClearBtn.ButtonToggled = false;

            // Zero TotalRowCount clears the paging control so no stale page can be reloaded.
            ListHeatmapSearch.Clear();
            heatmapListPaging.TotalRowCount = 0;
            ClearGridColorArrar();             
            ShowAreaChkbox.Checked = true;
           
            UILockAll(true);
        }

        /// <summary>
        /// Sets up the three list columns and the three type items; Init_Language later overwrites
        /// both with strings from the parent. Double-clicking a row jumps playback through
        /// ListHeatmapSearch_DoubleClick.
        /// </summary>
        private void InitListVideoSummary()
        {
            ListHeatmapSearch.DataListViewStyle = DataListViewEx.DATALISTVIEW_STYLE.LIST_VIEW_STYLE;
            ListHeatmapSearch.ClearColumn();
            ListHeatmapSearch.InsertTextBoxColumn("No.", 40, true);
            ListHeatmapSearch.InsertTextBoxColumn("시작", 120, true);
            ListHeatmapSearch.InsertTextBoxColumn("끝", 120, true);
            ListHeatmapSearch.EndInsertColumn();
            ListHeatmapSearch.AddDoubleClickEventHandler(ListHeatmapSearch_DoubleClick);

            comboType.Font = new Font(CommUtil.GetDefaultFont(), 9);
            comboType.Clear();
            comboType.Add("전체");
            comboType.Add("사람");
            comboType.Add("자동차");
            comboType.SelectedIndex = 0;

            // 500 rows per page, the same value the designer gives.
            heatmapListPaging.RowNumPerPage = 500;
        }

        /// <summary>
        /// Reads every text from m_parent.m_Strings, so SetParent has to run first. The combo is
        /// cleared and filled again, then intTypeSelectedIndex is restored, so a type chosen before
        /// a language change stays selected.
        /// </summary>
        public void Init_Language()
        {
            lblTime.Text = m_parent.m_Strings.strTimeOfDay;
            lblType.Text = m_parent.m_Strings.strTYPE;
            ShowAreaChkbox.Text = m_parent.m_Strings.strSHOW_AREA;
            AllAreaCheckBtn.Text = m_parent.m_Strings.strSELECT_ALL;
            AllAreaClearBtn.Text = m_parent.m_Strings.strDESELECT_ALL;
            lblTitle.Text = m_parent.m_Strings.strHEATMAP_SEARCH;
            btnViewHeatmap.Text = m_parent.m_Strings.strVIEW_HEATMAP;

            comboType.Clear();
            comboType.Add(m_parent.m_Strings.strALL);
            comboType.Add(m_parent.m_Strings.strHUMAN);
            comboType.Add(m_parent.m_Strings.strAUTOMOBILE);           
            this.comboType.SelectedIndex = intTypeSelectedIndex;       

            ListHeatmapSearch.Update_Language(new string[] { m_parent.m_Strings.strNumber,
                                                              m_parent.m_Strings.strSTART_TIME,
                                                              m_parent.m_Strings.strEND_TIME });
        }

        /// <summary>
        /// Indexes 2 to 9 run from blue through green and yellow to red at alpha 125, so the tile
        /// stays visible under the overlay. Each brush is built from the matching ARGB value for
        /// the legend painter.
        /// </summary>
        private void InitColorTable()
        {
            HeatmapColor[0] = Color.FromArgb(0, 0, 0, 0).ToArgb();
            HeatmapColor[1] = Color.FromArgb(0, 0, 0, 0).ToArgb();
            HeatmapColor[2] = Color.FromArgb(125, 0, 71, 190).ToArgb();
            HeatmapColor[3] = Color.FromArgb(125, 0, 125, 190).ToArgb();
            HeatmapColor[4] = Color.FromArgb(125, 42, 198, 238).ToArgb();
            HeatmapColor[5] = Color.FromArgb(125, 0, 173, 60).ToArgb();
            HeatmapColor[6] = Color.FromArgb(125, 104, 219, 27).ToArgb();
            HeatmapColor[7] = Color.FromArgb(125, 232, 186, 4).ToArgb();
            HeatmapColor[8] = Color.FromArgb(125, 255, 102, 0).ToArgb();
            HeatmapColor[9] = Color.FromArgb(125, 232, 22, 22).ToArgb();
            HeatmapBrush[0] = new SolidBrush(Color.FromArgb(HeatmapColor[0]));
            HeatmapBrush[1] = new SolidBrush(Color.FromArgb(HeatmapColor[1]));
            HeatmapBrush[2] = new SolidBrush(Color.FromArgb(HeatmapColor[2]));
            HeatmapBrush[3] = new SolidBrush(Color.FromArgb(HeatmapColor[3]));
            HeatmapBrush[4] = new SolidBrush(Color.FromArgb(HeatmapColor[4]));
            HeatmapBrush[5] = new SolidBrush(Color.FromArgb(HeatmapColor[5]));
            HeatmapBrush[6] = new SolidBrush(Color.FromArgb(HeatmapColor[6]));
            HeatmapBrush[7] = new SolidBrush(Color.FromArgb(HeatmapColor[7]));
            HeatmapBrush[8] = new SolidBrush(Color.FromArgb(HeatmapColor[8]));
            HeatmapBrush[9] = new SolidBrush(Color.FromArgb(HeatmapColor[9]));
        }
        #region ScreenResize & Component Event Method
        /// <summary>
        /// Keeps the fixed splitter in the middle, for example a width of 800 gives 400, as in the
        /// designer.
        /// </summary>
        private void VideoSummaryPanel_Resize(object sender, EventArgs e)
        {

            splitterTopMain._SplitterDistance = this.Width / 2;

        }

        /// <summary>
        /// Draws legend bands 1 to 9 side by side and skips brush 0. With the designer's 164-pixel
        /// box, each band is 164 / 9 = 18 pixels wide, so the nine bands cover 162 pixels; band 1
        /// has zero alpha and shows as a gap.
        /// </summary>
        private void picColorTable_Paint(object sender, PaintEventArgs e)
        {
            int width = picColorTable.Width / (HeatmapBrush.Length - 1);
            int height = picColorTable.Height;
            int x = 0, y = 0;
            for (int i = 1; i < HeatmapBrush.Length; i++)
            {
                e.Graphics.FillRectangle(HeatmapBrush[i], x, y, width, height);
                x += width;
            }
        }

        /// <summary>
        /// Runs only once the parent panel has a channel uuid. Only the time of day is taken from
        /// the pickers, and it is joined to the parent's current date, so both ends always fall on
        /// that date.
        /// </summary>
        private void btnHeatmap_Click(object sender, EventArgs e)
        {
            if (m_parentPan.GetUuid() != Guid.Empty)
            {
                SYSTEM_TIME CurDate = m_parentPan.GetCurDate();
                DateTime startTime = StartTimePicker.GetTime();
                DateTime endTime = EndTimePicker.GetTime();


                startTime = new DateTime((int)CurDate.wYear, (int)CurDate.wMonth, (int)CurDate.wDay, startTime.Hour, startTime.Minute, startTime.Second);
                endTime = new DateTime((int)CurDate.wYear, (int)CurDate.wMonth, (int)CurDate.wDay, endTime.Hour, endTime.Minute, endTime.Second);
                SYSTEM_TIME sysStart = new SYSTEM_TIME((int)CurDate.wYear, (int)CurDate.wMonth, (int)CurDate.wDay, startTime.Hour, startTime.Minute, startTime.Second, 0);
                SYSTEM_TIME sysEnd = new SYSTEM_TIME((int)CurDate.wYear, (int)CurDate.wMonth, (int)CurDate.wDay, endTime.Hour, endTime.Minute, endTime.Second, 0);

                // An end earlier than the start is refused before any request is sent.
                if (startTime > endTime)
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING,
                        MSG_IMAGE_TYPE.MSG_WARNING_IMG,
                        m_parent,
                        m_parent,
                        m_parent.m_Strings.strINVALID_TIME_RANGE);
                    return;
                }

                Guid uuid = m_parentPan.GetUuid();                
                // Also refuses a range the parent reports as not available for this channel's
                // video.
                bool bRes = m_parent.CheckAvailabilityOfVideoRange(uuid, sysStart, sysEnd);

                if (!bRes)
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.MSG_WARNING_IMG, this, m_parent, m_parent.m_Strings.strINVALID_TIME_RANGE);
                    return;
                }
                
                // strStDST to strEdST is the first hour of daylight saving, and strStDST_ to
                // strEdST_ is the last hour before it ends, which has a range of 3599 seconds, so
                // it stops one second short of the end.
                SYSTEM_TIME strStDST = CommUtil.GetDaylightSavingStartTime(m_parentPan.GetUuid(), CurDate.wYear);
                SYSTEM_TIME strEdST = strStDST.AddSeconds(3600); //(1970~2006년까지는 2시간이 아닌 1시간 넘어서까지 S.T로 인식하여 +3600을 더해줌)
                SYSTEM_TIME strEdDST = CommUtil.GetDaylightSavingEndTime(m_parentPan.GetUuid(), CurDate.wYear);
                SYSTEM_TIME strStDST_ = strEdDST.AddSeconds(-3600);
                SYSTEM_TIME strEdST_ = strStDST_.AddSeconds(3599);

                Recorder recorder = m_parent.m_DataCenter.GetParentChannel(m_parentPan.GetUuid()) as Recorder;
                if (recorder != null)
                {
                    // Each bound starts with the recorder's own time zone DST flag; the steps
                    // below override it near the two transitions.
                    sysStart.bDST = (byte)((recorder.m_TimeZone.IsDaylightSavingTime(sysStart.ToDateTime())) ? 1 : 0);
                    sysEnd.bDST = (byte)((recorder.m_TimeZone.IsDaylightSavingTime(sysEnd.ToDateTime())) ? 1 : 0);
                }
                // A start inside the spring-forward hour is moved to that hour's end and flagged
                // DST. For example, with DST starting at 02:00, a start of 02:30 becomes 03:00
                // with bDST 1.
                if (strStDST.ToDateTime() <= sysStart.ToDateTime() && strEdST.ToDateTime() >= sysStart.ToDateTime())
                {
                    sysStart = strEdST;
                    sysStart.bDST = 1;
                }
                // An end inside the same hour is pulled back to one second before the transition
                // and flagged standard time. For example, with DST starting at 02:00, an end of
                // 02:40 becomes 01:59:59 with bDST 0.
                if (strStDST.ToDateTime() <= sysEnd.ToDateTime() && strEdST.ToDateTime() >= sysEnd.ToDateTime())
                {
                    sysEnd = strStDST.AddSeconds(-1);
                    sysEnd.bDST = 0;
                }
                // In the hour before DST ends, the start is read as the first, daylight-saving
                // pass and the end as the second, standard pass, so the range covers the whole
                // repeated hour.
                if ( strStDST_.ToDateTime() <= sysStart.ToDateTime() && strEdST_.ToDateTime() >= sysStart.ToDateTime())
                {
                    sysStart.bDST = 1;
                }
                if (strStDST_.ToDateTime() <= sysEnd.ToDateTime() && strEdST_.ToDateTime() >= sysEnd.ToDateTime())
                {
                    sysEnd.bDST = 0;
                }

                heatmapGridSearch = new HeatmapGridSearchQuery();
                heatmapGridSearch.m_tStart = sysStart;
                heatmapGridSearch.m_tEnd = sysEnd;
                // Uses the mediaReq stored by RespondToMediaOpen, so a channel must have been
                // opened first.
                heatmapGridSearch.Uuid = mediaReq.Uuid;
                heatmapGridSearch.ParentUuid = mediaReq.ParentUuid;
                heatmapGridSearch.m_nMotionType = nMotionType;
                heatmapGridSearch.m_nGridWidth = m_nGridCol;
                heatmapGridSearch.m_nGridHeight = m_nGridRow;
                SearchViewMan.ASSIGN_CH_INFO assign = m_parent.m_ltSmartChannelInfo.Find(ci => ci.nUuid == heatmapGridSearch.Uuid);
                // The track ID comes from the parent's entry whose nUuid matches this channel.
                heatmapGridSearch.m_nTrackID = assign.nTrackID; 

                int Width = 0;
                int Height = 0;
                byte[,] GridTmp = new byte[MAX_GRID_ROW, MAX_GRID_COL];


                // The cells now selected on the tile become the query's grid, with each nonzero
                // byte turned into 1.
                m_parent.m_SmartXScreen.GetMotionGrid_SelectedTile(ref Height, ref Width, ref GridTmp);
                m_iHeatmapGridArray = ConvertbyteArrayTointArray(Width, Height, GridTmp);
                heatmapGridSearch.m_arrGrid = m_iHeatmapGridArray;
                heatmapGridSearch.m_arrGridColor = m_iHeatmapGridColorArrar;

                // ShowProgress must run before the request, because it clears bSearchCancel;
                // results arriving while that flag is still true would be dropped.
                ShowProgress();
                RequestObj req = new RequestObj(REQ_TYPE.REQ_GET_HEATMAP_SEARCH);
                req.m_lstData.Add(heatmapGridSearch);
                Del_Request(ref req);
            }
        }

        /// <summary>
        /// Maps combo index 0, 1 or 2 to the motion type put in the next query and remembers the
        /// index for Init_Language; any other index, such as -1 while the combo is cleared, leaves
        /// both as they were.
        /// </summary>
        private void comboType_SelectionChanged(object sender, EventArgs e)
        {
            if (comboType.SelectedIndex == 0)
            {
                nMotionType = RECORD_TYPE.EVENT_MOTION_ALL;
                intTypeSelectedIndex = 0;
            }
            else if (comboType.SelectedIndex == 1)
            {
                nMotionType = RECORD_TYPE.EVENT_PPD;
                intTypeSelectedIndex = 1;
            }
            else if (comboType.SelectedIndex == 2)
            {
                nMotionType = RECORD_TYPE.EVENT_VPD;
                intTypeSelectedIndex = 2;
            }
        }

        /// <summary>
        /// Marks every cell of the current grid as selected and pushes the mask to the tile; there
        /// is nothing to do while the grid size is unknown.
        /// </summary>
        private void AllAreaCheckBtn_Click(object sender, EventArgs e)
        {
            if ((m_nGridCol == 0) || (m_nGridRow == 0))
            {
                return;
            }
            for (int i = 0; i < m_nGridRow; i++)
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_bXscreenGridArray[i, j] = 1;
                }
            }

            m_parent.m_SmartXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_bXscreenGridArray);
        }

        /// <summary>
        /// Same as the check-all handler but clears every cell to 0.
        /// </summary>
        private void AllAreaClearBtn_Click(object sender, EventArgs e)
        {
            if ((m_nGridCol == 0) || (m_nGridRow == 0))
            {
                return;
            }
            for (int i = 0; i < m_nGridRow; i++)
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_bXscreenGridArray[i, j] = 0;
                }
            }

            m_parent.m_SmartXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_bXscreenGridArray);
        }

        private void ShowMotionAreaChkbox_CheckedChanged(object sender, EventArgs e)
        {
            InitMotionArea();
        }
        /// <summary>
        /// When checked, shows the selection grid, paints the heatmap colors over the tile and
        /// turns zoom off, because zoom is turned back on only when the area is hidden. When
        /// unchecked, hides the grid, clears the colors, turns zoom back on and disables the two
        /// area buttons.
        /// </summary>
        public void InitMotionArea()
        {
            if (ShowAreaChkbox.Checked)
            {
                AllAreaClearBtn.Enabled = true;
                AllAreaCheckBtn.Enabled = true;

                m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(true);
                // Each value in m_iHeatmapGridColorArrar must lie between 0 and 9, since it
                // indexes HeatmapColor during this conversion.
                m_parent.m_SmartXScreen.SetHeatmap_SelectedTile(m_nGridCol, m_nGridRow, ConvertintArrayToColorArray(m_nGridRow, m_nGridCol, m_iHeatmapGridColorArrar));

                m_parent.EnableZoom(false);
            }
            else
            {
                AllAreaClearBtn.Enabled = false;
                AllAreaCheckBtn.Enabled = false;

                m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);
                m_parent.m_SmartXScreen.ClearHeatmap_SelectedTile();

                m_parent.EnableZoom(true);
            }
        }

        /// <summary>
        /// The paging control has already moved NowPage when this fires; the page is reloaded only
        /// while it is still within TotalPage.
        /// </summary>
        private void heatmapListPaging_NextPageClicked(object sender, EventArgs e)
        {
           

            int TotalPage = heatmapListPaging.TotalPage;
            int NowPage = heatmapListPaging.NowPage;

            if (NowPage <= TotalPage)
                SetHeatmapList(NowPage);
        }

        private void heatmapListPaging_PreviewPageClicked(object sender, EventArgs e)
        {
          

            int NowPage = heatmapListPaging.NowPage;

            if (NowPage >= 1)
                SetHeatmapList(NowPage);
        }

        /// <summary>
        /// The row tag is the SearchTime.Record that SetHeatmapList inserted, so a double-click
        /// jumps playback to that record's start time.
        /// </summary>
        private void ListHeatmapSearch_DoubleClick(object sender, EventArgs args)
        {
            if (ListHeatmapSearch.SelectedTag != null)
            {
                SearchTime.Record record = ListHeatmapSearch.SelectedTag as SearchTime.Record;

                if (record != null)
                {
                    m_parent.RequestMediaControl(m_parentPan.GetUuid(), MEDIA_CONTROL.CONTROL_JUMP, 1, record.m_tStart);
                }
            }
        }

        /// <summary>
        /// Centers the pager under the list. With the designer sizes, (398 - 143) / 2 = 127, which
        /// is the designer's x position.
        /// </summary>
        private void heatmapListPaging_Resize(object sender, EventArgs e)
        {
            

            heatmapListPaging.Location = new Point((splitterTopMain.Panel2.Width - heatmapListPaging.Width) / 2, heatmapListPaging.Location.Y);
        }
        #endregion

        #region UI 동작 Method
        /// <summary>
        /// Partial lock: disables the list side, the filter panel and the parent's XScreen, but
        /// leaves the View Heatmap button usable; the call marshals to the UI thread when needed.
        /// </summary>
        public void UILock(bool bLock)
        {
            if (btnViewHeatmap.InvokeRequired)
            {
                UILockDelegate d = UILock;
                Invoke(d, bLock);
            }
            else
            {
                if (bLock)
                {
                    splitterTopMain.Enabled = false;
                    panLeftBottom.Enabled = false;                    
                    m_parent.m_SmartXScreen.Enabled = false;
                }
                else
                {
                   
                    splitterTopMain.Enabled = true;
                    panLeftBottom.Enabled = true;                    
                    m_parent.m_SmartXScreen.Enabled = true;
                  
                }
            }
        }
        /// <summary>
        /// Full lock: enables or disables the whole control, including the View Heatmap button.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (btnViewHeatmap.InvokeRequired)
            {
                UILockAllDelegate d = UILockAll;
                Invoke(d, bLock);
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
        #endregion

        #region 설정
        /// <summary>
        /// Hides the grid and unchecks Show Area; if the box was checked, CheckedChanged then runs
        /// InitMotionArea, which clears the heatmap and turns zoom back on.
        /// </summary>
        public void ClearHeatmapGrid()
        {
            if (m_parent.m_SmartXScreen != null)
            {
                m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);

                ShowAreaChkbox.Checked = false;
                ShowAreaChkbox.Invalidate();
            }
        }

        public void ClearHeatmpaSearchResult()
        {
            InitPanel();
        }

        /// <summary>
        /// Stores the channel's MediaReq for later queries and stop requests, and asks the parent
        /// for the channel's grid info.
        /// </summary>
        public void RespondToMediaOpen(MediaReq MedReq)
        {
            mediaReq = MedReq;

            RequestObj req = new RequestObj();
            HeatmapGrid fsGridInfo = new HeatmapGrid();

            fsGridInfo.Uuid = MedReq.Uuid;
            fsGridInfo.ParentUuid = MedReq.ParentUuid;
            req.m_lstData.Add(fsGridInfo);
            req.m_nCommand = REQ_TYPE.REQ_GET_HEATMAP_GRID_INFO;
            m_parent.Request(ref req);
        }

        /// <summary>
        /// Always returns a 64x64 array; cells outside nRow x nCol keep the default Color, which
        /// has zero ARGB.
        /// </summary>
        private Color[,] ConvertintArrayToColorArray(int nRow, int nCol, int[,] intArray)
        {
            Color[,] returnArray = new Color[64, 64];
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    returnArray[i, j] = Color.FromArgb(HeatmapColor[intArray[i, j]]);
                }
            }
            return returnArray;
        }

        private byte[,] ConvertintArrayTobyteArray(int nRow, int nCol, int[,] intArray)
        {
            byte[,] returnArray = new byte[64, 64];
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    if (intArray[i, j] == 0)
                        returnArray[i, j] = 0;
                    else
                        returnArray[i, j] = 1;
                }
            }

            return returnArray;
        }

        /// <summary>
        /// Unlike the other converters, the result is sized exactly nRow x nCol. Any nonzero byte
        /// becomes 1, so a byte of 5 gives 1.
        /// </summary>
        private int[,] ConvertbyteArrayTointArray(int nRow, int nCol, byte[,] byteArray)
        {
            int[,] returnArray = new int[nRow, nCol];
            for (int i = 0; i < nRow; i++)
            {
                for (int j = 0; j < nCol; j++)
                {
                    if (byteArray[i, j] == 0)
                        returnArray[i, j] = 0;
                    else
                        returnArray[i, j] = 1;
                }
            }
            return returnArray;
        }

        /// <summary>
        /// Keeps only the date for m_curDate and sets a one-hour window, so 14:20 fills the pickers
        /// with 14:20 and 15:20.
        /// </summary>
        public void SetCurrTime(SYSTEM_TIME curTime)
        {
            m_curDate = new SYSTEM_TIME(curTime.wYear, curTime.wMonth, curTime.wDay, 0, 0, 0, 0);

            DateTime tmpDate = curTime.ToDateTime();
            StartTimePicker.SetTime( tmpDate);
            EndTimePicker.SetTime(tmpDate.AddHours(1));
        }

        /// <summary>
        /// Resets the stored date and times only when the calendar day changes, so calls within the
        /// same day keep them.
        /// </summary>
        public void SetCurDate(SYSTEM_TIME curDate)
        {
            DateTime curDT = m_curDate.ToDateTime();

            if (curDT.Date != curDate.ToDateTime().Date)
            {

                m_curDate = new SYSTEM_TIME(curDate.wYear, curDate.wMonth, curDate.wDay, 0, 0, 0, 0);
                m_curStartTime = new SYSTEM_TIME(curDate.wYear, curDate.wMonth, curDate.wDay, 0, 0, 0, 0);
                m_curEndTime = new SYSTEM_TIME(curDate.wYear, curDate.wMonth, curDate.wDay, 0, 0, 0, 0);
               
            }
        }

        public void SetSearchTimeRage(SYSTEM_TIME searchStartTime, SYSTEM_TIME searchEndTime)
        {

            m_OrgStartRecTime = searchStartTime;
            m_OrgEndRecTime = searchEndTime;

            StartTimePicker.SetTime(searchStartTime.ToDateTime());
            EndTimePicker.SetTime(searchEndTime.ToDateTime());

        }

        /// <summary>
        /// Fills the whole array, sized by GetLength rather than the grid size, with
        /// HeatmapColor[0]; after SetSearchColorResult replaces the array, its own size applies.
        /// </summary>
        private void ClearGridColorArrar()
        {
            for (int i = 0; i < m_iHeatmapGridColorArrar.GetLength(0); i++)
            {
                for (int j = 0; j < m_iHeatmapGridColorArrar.GetLength(1); j++)
                {
                    m_iHeatmapGridColorArrar[i, j] = HeatmapColor[0];
                }
            }
        }

        /// <summary>
        /// Final step of a search. A result that arrives while the search is live is stored and
        /// shown from page 1; an empty result clears the colors and shows a modal notice. In every
        /// branch the search is then marked as finished, the watchdog stops and InitMotionArea
        /// repaints the tile.
        /// </summary>
        public void SetSearchResult(SearchTime fsResult)
        {
            if (btnViewHeatmap.InvokeRequired)
            {
                SetSearchTimeDelegate d = SetSearchResult;
                Invoke(d, fsResult);
            }
            else
            {
                if ((fsResult != null) && (!bSearchCancel))
                {
                    progress.iProgress = 100;
                    m_searchResults = fsResult.m_lstRecData;

                    if (m_searchResults.Count == 0)
                    {
                        ClearGridColorArrar();
                        Screen screen = Screen.FromControl(m_parent);
                        OneBtnForm nomatchForm = new OneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.MSG_WARNING_IMG, screen);
                        nomatchForm.MessageText = m_parent.m_Strings.strHEATMAP_SEARCH_NORESULT;
                        nomatchForm.ShowDialog();
                    }

                    else
                    {

                        heatmapListPaging.TotalRowCount = m_searchResults.Count;
                        SetHeatmapList(1);
                    }
                }
                else
                {
                    ClearGridColorArrar();
                    progress.iProgress = 100;
                }
                bSearchCancel = true;
                HeatmapRequestTimer.Stop();
                InitMotionArea();

            }

           
            
        }

        /// <summary>
        /// Intermediate step: adopts the grid size and color array from the result, then sends
        /// REQ_GET_HEATMAP_COLOR with the query built in btnHeatmap_Click rather than fsResult.
        /// </summary>
        public void SetSearchColorResult(HeatmapGridSearchQuery fsResult)
        {
            if (btnViewHeatmap.InvokeRequired)
            {
                SetSearchResultDelegate d = SetSearchColorResult;
                Invoke(d, fsResult);
            }
            else
            {
                if ((fsResult != null) && (!bSearchCancel))
                {
                    m_nGridCol = fsResult.m_nGridWidth;
                    m_nGridRow = fsResult.m_nGridHeight;

                    m_iHeatmapGridColorArrar = fsResult.m_arrGridColor;
                    RequestObj req = new RequestObj(REQ_TYPE.REQ_GET_HEATMAP_COLOR);
                    req.m_lstData.Add(heatmapGridSearch);
                    Del_Request(ref req);
                }
                else
                {
                    progress.iProgress = 100;
                }
            }

            
        }
        /// <summary>
        /// Marks the search as cancelled, drops the colors, repaints the area and drives the popup
        /// to 100; when the watchdog timer calls this off the UI thread, it marshals through
        /// Invoke.
        /// </summary>
        public void CancelHeatmapSearch()
        {
            if (btnViewHeatmap.InvokeRequired)
            {
                CancelHeatmapSearchDelegate d = CancelHeatmapSearch;
                Invoke(d);
            }
            else
            {
                bSearchCancel = true;
                ClearGridColorArrar();
                InitMotionArea();
                progress.iProgress = 100;
            }
        }

        public void ElapsedCancelHeatmapSearch(object o, System.Timers.ElapsedEventArgs e)
        {
            HeatmapRequestTimer.Stop();
            CancelHeatmapSearch();
        }

        /// <summary>
        /// Sets the page and then reads the index range the paging control computes for it; -1 from
        /// either side means there is nothing to show. Rows are inserted from the last index down
        /// to the first, each tagged with its record and numbered from 1, and only the first index
        /// passes true as the last argument.
        /// </summary>
        private void SetHeatmapList(int nowPage)
        {
            heatmapListPaging.NowPage = nowPage;

            int startIndex = heatmapListPaging.StartRowIndex;
            int endIndex = heatmapListPaging.EndRowIndex;

            ListHeatmapSearch.Clear();

            if (startIndex != -1 && endIndex != -1)
            {
                for (int i = endIndex; i >= startIndex; i--)
                {
                    SearchTime.Record record = m_searchResults[i];
                    ListHeatmapSearch.Insert(new object[] { (i + 1).ToString(),
                                                        record.m_tStart,
                                                        record.m_tEnd }, 
                                                        record, i == startIndex);
                }
            }
        }

        /// <summary>
        /// Prepares a new search: starts the watchdog, clears bSearchCancel, empties the list and
        /// records, and zeroes the colors for the current grid. It then replaces any old popup with
        /// a new one wired to finish and cancel, and disables the parent window.
        /// </summary>
        private void ShowProgress()
        {

            HeatmapRequestTimer.Start();
            bSearchCancel = false;
            ListHeatmapSearch.Clear();
            heatmapListPaging.TotalRowCount = 0;
            if (m_searchResults != null)
                m_searchResults.Clear();
            for (int i = 0; i < m_nGridRow; i++)
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_iHeatmapGridColorArrar[i, j] = 0;
                }
            }

            
            if (progress != null)
            {
                progress.Dispose();
            }
            progress = new ProgressPopUp(m_parent);
            progress.ProgressFinish += progress_ProgressFinish;
            progress.ProgressCancel += progress_ProgressCancel;
            progress.WindowTitle = m_parent.m_Strings.strHEATMAP_SEARCH;
            progress.sMessage = m_parent.m_Strings.strHEATMAP_SEARCH_PROGRESS;
            progress.sCancelText = m_parent.m_Strings.strHEATMAP_SEARCH_CANCEL;
            progress.BtnStopText = m_parent.m_Strings.strCANCEL;

            progress.iProgress = 0;
            progress.iProgressORLoading = 1;

            m_parent.EnableWindow(false);

            progress.Show();


        }

        /// <summary>
        /// Runs when the popup reports it is finished; it re-enables the parent window that
        /// ShowProgress disabled.
        /// </summary>
        private void progress_ProgressFinish()
        {
            m_parent.EnableWindow(true);
            progress.Dispose();
        }

        private void progress_ProgressCancel()
        {
            DoStopSearch();
        }
        /// <summary>
        /// Marks the search as cancelled before sending the stop request, so a result already on
        /// its way is dropped. It also re-enables the parent window here, since the finish handler
        /// may not run after a cancel.
        /// </summary>
        public void DoStopSearch()
        {
            bSearchCancel = true;
            HeatmapRequestTimer.Stop();
            HeatmapGridSearchQuery query = new HeatmapGridSearchQuery();
            query.Uuid = mediaReq.Uuid;
            query.ParentUuid = mediaReq.ParentUuid;
            RequestObj req = new RequestObj(REQ_TYPE.REQ_STOP_HEATMAP_SEARCH);
            req.m_lstData.Add(query);
            Del_Request(ref req);
            InitMotionArea();
            m_parent.EnableWindow(true);
        }
        #endregion

        /// <summary>
        /// Draws a two-pixel divider along the top of the bottom bar, dark at y 1 and lighter at y
        /// 2, inset 8 pixels from each side. The pens and brushes are created on every paint and
        /// disposed at the end.
        /// </summary>
        private void panBottom_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush Brush1 = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen Pen1 = new Pen(Brush1);
            SolidBrush Brush2 = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen Pen2 = new Pen(Brush2);

            e.Graphics.DrawLine(Pen1, new Point(8, 1), new Point(this.Width - 8, 1));
            e.Graphics.DrawLine(Pen2, new Point(8, 2), new Point(this.Width - 8, 2));

            Pen1.Dispose(); Pen2.Dispose(); Brush1.Dispose(); Brush2.Dispose();
        }

        /// <summary>
        /// Keeps the splitter centered whenever the splitter itself is resized, in addition to the
        /// control's own resize handler.
        /// </summary>
        private void splitterTopMain_Resize(object sender, EventArgs e)
        {
            splitterTopMain.SplitterDistance = splitterTopMain.Width / 2;
        }
    }
}
