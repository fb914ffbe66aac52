/*
 * Lets the user pick a time-of-day range and draw areas or lines on the parent's smart video
 * screen, then builds a ForensicSearch request from them and sends it through the request
 * delegate. A progress popup stays open until SetSearchResult or StopSmartSearch closes it.
 * Results are then shown in pages of up to 500 rows, the shown rows can be exported to CSV, and
 * double-clicking a row moves playback to that event. SetParent and SetRequest must be called
 * before searching. The control starts disabled until UILockAll(false) is called, and
 * m_nCurrentSeqId is zero whenever no search is outstanding.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using XScreenCtrl;
using XTile;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonCustomControlLib;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using System.Linq;
using System.IO;
using System.Runtime.InteropServices;

namespace DllSearchViewMan
{
    public partial class SmartSearchPanel : UserControl
    {
        /// <summary>
        /// Page size for the result list; it also caps the fill loop in ShowSearchResult and is
        /// copied into the paging control's RowNumPerPage.
        /// </summary>
        private const uint MAX_LIST_COUNT = 500;
        /// <summary>
        /// Owner view set by SetParent; it supplies strings, the smart screen, dialogs and the data
        /// center, and most methods dereference it without a check.
        /// </summary>
        private SearchViewMan m_parent;
        /// <summary>
        /// Sibling panel set by SetParent; it supplies the channel uuid, the current date, the
        /// selected tile's figures and the sensor geometry for a search.
        /// </summary>
        private AdvSmartSearchPanel m_parentPanel;
        private Language language;
		/// <summary>
		/// Set by SetRequest and called directly in btnSmartSearch_Click, so it must be assigned
		/// before the Search button is used.
		/// </summary>
		private CommonLib.IManager.DeleRequest Del_Request;
		/// <summary>
		/// Full result set across all pages; SetSearchResult replaces it with the report's own list
		/// reference rather than copying it.
		/// </summary>
		private List<ForensicSearchReport> m_searchResults;
        /// <summary>
        /// Popup created by ShowProgress(true) and disposed and nulled by ShowProgress(false); it
        /// is null while no popup is open.
        /// </summary>
        private ProgressPopUp m_progress;
        private delegate void DeleShowProgress(bool bShow);
        /// <summary>
        /// Sequence id of the outstanding search request, taken from the request object after
        /// sending; zero means none, and StopSmartSearch relies on that.
        /// </summary>
        public uint m_nCurrentSeqId = 0;

        public SmartSearchPanel()
        {
            // Must run first because every control touched below is created inside
            // InitializeComponent.
            InitializeComponent();

            this.language = CommonLib.Language.GetInstance();
            // Only the fourth of the four image slots is filled here; the designer left all four
            // null.
            this.btnAreaRect.BackgroundImageSet = new Image[]{
                null, null, null, Properties.Resources.smartsearch_icon_all_check};
            this.btnAreaPolygon.BackgroundImageSet = new Image[]{
                null, null, null, Properties.Resources.forensic_search_area_btn01};
            this.btnAreaROE.BackgroundImageSet = new Image[]{
                null, null, null, Properties.Resources.forensic_search_area_btn02};
            this.btnAreaLine.BackgroundImageSet = new Image[]{
                null, null, null, Properties.Resources.forensic_search_area_btn03};

            this.InitListSmartSearch();
            // InitPanel ends with UILockAll(true), so the freshly built control is disabled until
            // someone unlocks it.
            this.InitPanel();
        }

        ~SmartSearchPanel()
        {            
        }

        /// <summary>
        /// Puts the panel back to its empty state: both pickers get the value from a reset
        /// SYSTEM_TIME, every area button is untoggled, the list and row count are cleared, the
        /// sequence id is zeroed, and the whole control is locked.
        /// </summary>
        public void InitPanel()
        {
            SYSTEM_TIME stTime = new SYSTEM_TIME();
            stTime.Reset();
            this.StartTimePicker.SetTime(stTime.ToDateTime());
            this.EndTimePicker.SetTime(stTime.ToDateTime());

            this.btnAreaRect.ButtonToggled = false;
            this.btnAreaPolygon.ButtonToggled = false;
            this.btnAreaROE.ButtonToggled = false;
            this.btnAreaLine.ButtonToggled = false;            

            this.ListSmartSearch.Clear();            
            this.fsResultPaging.TotalRowCount = 0;
            this.m_nCurrentSeqId = 0;
            // UILockAll(true) also calls StartOrStopDrawingArea, which does nothing while m_parent
            // is still null, as it is when the constructor runs.
            this.UILockAll(true);
        }

        /// <summary>
        /// Column order TYPE, TIME, DESCRIPTION must match both the three-value arrays inserted in
        /// ShowSearchResult and the header strings in Init_Language.
        /// </summary>
        private void InitListSmartSearch()
        {
            this.ListSmartSearch.DataListViewStyle = DataListViewEx.DATALISTVIEW_STYLE.ROW_SINGLE_SELECT;

            this.ListSmartSearch.ClearColumn();
            this.ListSmartSearch.InsertImageBoxColumn("TYPE", 50);
            this.ListSmartSearch.InsertTextBoxColumn("TIME", 200);
            this.ListSmartSearch.InsertTextBoxColumn("DESCRIPTION", 120);
            this.ListSmartSearch.EndInsertColumn();
            this.ListSmartSearch.AddDoubleClickEventHandler(ListSmartSearch_DoubleClick);

            m_searchResults = new List<ForensicSearchReport>();

            // Keeps the paging control's page size equal to the loop bound in ShowSearchResult, so
            // a page never holds more rows than the loop can add.
            this.fsResultPaging.RowNumPerPage = (int)MAX_LIST_COUNT;
        }

		public void Init_Language()
		{
            // Reads m_parent without a null check, so this is only safe after SetParent has stored
            // the parent, which is where it is called.
            this.lblTime.Text = this.m_parent.m_Strings.strTimeOfDay;
            this.lblArea.Text = this.m_parent.m_Strings.strAREA;
            this.btnSearch.Text = this.m_parent.m_Strings.strSEARCH;
            this.btnExport.Text = this.m_parent.m_Strings.strEXPORT;
            this.lblTitle.Text = this.m_parent.m_Strings.strFORENSIC_SEARCH;

            // Header texts are positional and follow the column insertion order in
            // InitListSmartSearch.
            ListSmartSearch.Update_Language(new string[]
                { this.m_parent.m_Strings.strTYPE,
                  this.m_parent.m_Strings.strTIME,
                  this.m_parent.m_Strings.strDESCRIPTION });
        }

        private void SmartSearchPanel_Resize(object sender, EventArgs e)
        {
            // Keeps the split at half the control width; an 800-pixel-wide panel gives a distance
            // of 400.
            this.splitterTopMain._SplitterDistance = this.Width / 2;
        }

        /// <summary>
        /// Each of the four area buttons uses the same two steps: SetButtonState toggles the
        /// clicked button by its Name and turns off the others, then StartOrStopDrawingArea
        /// switches the screen's figure mode to match.
        /// </summary>
        private void btnAreaRect_Click(object sender, EventArgs e)
        {
            CustomButton btn = (CustomButton)sender;
            this.SetButtonState(btn.Name);
            this.StartOrStopDrawingArea();
        }

        private void btnAreaPolygon_Click(object sender, EventArgs e)
        {
            CustomButton btn = (CustomButton)sender;
            this.SetButtonState(btn.Name);
            this.StartOrStopDrawingArea();
        }

        private void btnAreaROE_Click(object sender, EventArgs e)
        {
            CustomButton btn = (CustomButton)sender;
            this.SetButtonState(btn.Name);
            this.StartOrStopDrawingArea();
        }

        private void btnAreaLine_Click(object sender, EventArgs e)
        {
            CustomButton btn = (CustomButton)sender;
            this.SetButtonState(btn.Name);
            this.StartOrStopDrawingArea();
        }

        /// <summary>
        /// Gives the four area buttons toggle-radio behaviour. The clicked button flips and every
        /// other button is forced off, so at most one is ever on. For example, with Polygon on,
        /// clicking ROE turns Polygon off and ROE on; clicking ROE again leaves all four off. A
        /// name matching no button turns all four off.
        /// </summary>
        private void SetButtonState(string strName)
        {
            if (strName == this.btnAreaRect.Name)
            {
                if (this.btnAreaRect.ButtonToggled == true)
                {
                    this.btnAreaRect.ButtonToggled = false;
                }
                else
                {
                    this.btnAreaRect.ButtonToggled = true;
                }
            }
            else
            {
                this.btnAreaRect.ButtonToggled = false;
            }

            if (strName == this.btnAreaPolygon.Name)
            {
                if (this.btnAreaPolygon.ButtonToggled == true)
                {
                    this.btnAreaPolygon.ButtonToggled = false;
                }
                else
                {
                    this.btnAreaPolygon.ButtonToggled = true;
                }
            }
            else
            {
                this.btnAreaPolygon.ButtonToggled = false;
            }

            if (strName == this.btnAreaROE.Name)
            {
                if (this.btnAreaROE.ButtonToggled == true)
                {
                    this.btnAreaROE.ButtonToggled = false;
                }
                else
                {
                    this.btnAreaROE.ButtonToggled = true;
                }
            }
            else
            {
                this.btnAreaROE.ButtonToggled = false;
            }

            if (strName == this.btnAreaLine.Name)
            {
                if (this.btnAreaLine.ButtonToggled == true)
                {
                    this.btnAreaLine.ButtonToggled = false;
                }
                else
                {
                    this.btnAreaLine.ButtonToggled = true;
                }
            }
            else
            {
                this.btnAreaLine.ButtonToggled = false;
            }
        }

        /// <summary>
        /// Maps the single toggled area button to a figure mode on the parent's smart screen, with
        /// FIGURE_SCREEN_TYPE.SMART. Zoom is turned off while a draw mode is active and back on
        /// when no button is toggled. Nothing happens until m_parent is set.
        /// </summary>
        private void StartOrStopDrawingArea()
        {
            if (m_parent != null)
            {
                if (this.btnAreaRect.ButtonToggled == true)
                {
                    this.m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.DRAW_MODE_RECTANGLE, FIGURE_SCREEN_TYPE.SMART);
                    this.m_parent.EnableZoom(false);
                }
                else if (this.btnAreaPolygon.ButtonToggled == true)
                {
                    this.m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.DRAW_MODE_POLYGON, FIGURE_SCREEN_TYPE.SMART);
                    this.m_parent.EnableZoom(false);
                }
                else if (this.btnAreaROE.ButtonToggled == true)
                {
                    this.m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.DRAW_MODE_CIRCLE, FIGURE_SCREEN_TYPE.SMART);
                    this.m_parent.EnableZoom(false);
                }
                else if (this.btnAreaLine.ButtonToggled == true)
                {
                    this.m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.DRAW_MODE_LINE, FIGURE_SCREEN_TYPE.SMART);
                    this.m_parent.EnableZoom(false);
                }
                else
                {
                    // No button toggled: drawing stops, the screen type becomes NONE, and zoom
                    // returns.
                    this.m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.DRAW_MODE_NONE, FIGURE_SCREEN_TYPE.NONE);
                    this.m_parent.EnableZoom(true);
                }
            }
        }

        /// <summary>
        /// Converts a pixel point in a frame of frameWidth by frameHeight into coordinates from -1
        /// to 1, with X growing right and Y growing up. For a truncated view, the point is first
        /// scaled to the truncated region, offset by that region's origin and divided by the full
        /// sensor size, so the result is relative to the whole sensor.
        /// </summary>
        private POINTF NormalizePoint(Point orgPoint, bool isTruncated, int truncatedHeight, int truncatedWidth
            , int truncatedX, int truncatedY, int sensorHeight, int sensorWidth
            , int frameHeight, int frameWidth)
        {
            if (isTruncated)
            {
                // Worked example: X 320 in a 640-wide frame of a 1280-wide region at truncatedX
                // 320 on a 1920-wide sensor gives 320*1280/640 = 640, plus 320 = 960, divided by
                // 1920 = 0.5, and 0.5*2-1 = 0.
                float normalizedX = (((orgPoint.X * (float)truncatedWidth / (float)frameWidth) + truncatedX) / (float)sensorWidth) * 2.0f - 1.0f;
                float normalizedY = 1.0f - (((orgPoint.Y * (float)truncatedHeight / (float)frameHeight) + truncatedY) / (float)sensorHeight) * 2.0f;
                return new POINTF(normalizedX, normalizedY);
            }
            else
            {
                // Worked example: X 160 of 640 gives 0.25*2-1 = -0.5; Y 120 of 480 gives 1-0.25*2
                // = 0.5.
                float normalizedX = ((float)orgPoint.X / (float)frameWidth) * 2.0f - 1.0f;
                float normalizedY = 1.0f - ((float)orgPoint.Y / (float)frameHeight) * 2.0f;
                return new POINTF(normalizedX, normalizedY);
            }
        }

        /// <summary>
        /// Builds and sends one search. The steps are: clear old results, combine the parent's
        /// current date with the pickers' time of day, adjust the ends around the daylight-saving
        /// changes, reject an empty range, turn the drawn figures into detection areas and virtual
        /// rules, send RES_FSEARCH_START and show progress.
        /// </summary>
        private void btnSmartSearch_Click(object sender, EventArgs e)
        {
            m_parentPanel.GetUuid();
            this.ClearSmartSearchResult();
            SYSTEM_TIME dateTime = m_parentPanel.GetCurDate();
            DateTime start = this.StartTimePicker.GetTime();
            DateTime end = this.EndTimePicker.GetTime();

            // Only the hour, minute and second of each picker are used; year, month and day come
            // from the parent panel's current date.
            SYSTEM_TIME startTime = new SYSTEM_TIME((int)dateTime.wYear, (int)dateTime.wMonth, (int)dateTime.wDay, start.Hour, start.Minute, start.Second, 0);
            SYSTEM_TIME endTime = new SYSTEM_TIME((int)dateTime.wYear, (int)dateTime.wMonth, (int)dateTime.wDay, end.Hour, end.Minute, end.Second, 0);
            // dstStart to dstEnd is the first hour after the DST start time. stdEnd to
            // stdEndBoundary is the last hour before the DST end time: with an end time of 02:00,
            // stdEnd is 01:00 and the boundary is 01:59:59.
            SYSTEM_TIME dstStart = CommUtil.GetDaylightSavingStartTime(m_parentPanel.GetUuid(), (int)dateTime.wYear);
            SYSTEM_TIME dstEnd = dstStart.AddSeconds(3600);
            SYSTEM_TIME stdStart = CommUtil.GetDaylightSavingEndTime(m_parentPanel.GetUuid(), (int)dateTime.wYear);
            SYSTEM_TIME stdEnd = stdStart.AddSeconds(-3600);
            SYSTEM_TIME stdEndBoundary = stdEnd.AddSeconds(3599);
            var recorder = m_parent.m_DataCenter.GetParentChannel(m_parentPanel.GetUuid()) as Recorder;
            if (recorder != null)
            {
                // The DST flag is set from the recorder's time zone only when the channel's parent
                // is a Recorder; otherwise each time keeps the flag its constructor gave it.
                startTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(startTime.ToDateTime()) ? (byte)1 : (byte)0;
                endTime.bDST = recorder.m_TimeZone.IsDaylightSavingTime(endTime.ToDateTime()) ? (byte)1 : (byte)0;
            }

            // A start inside the first DST hour, both ends included, is moved to the end of that
            // hour. With dstStart at 02:00, a start of 02:30 becomes 03:00 with bDST 1.
            if (dstStart.ToDateTime() <= startTime.ToDateTime() && dstEnd.ToDateTime() >= startTime.ToDateTime())
            {
                startTime = dstEnd;
                startTime.bDST = 1;
            }
            // An end inside that same hour is pulled back to one second before dstStart, for
            // example 01:59:59, and marked as standard time.
            if (dstStart.ToDateTime() <= endTime.ToDateTime() && dstEnd.ToDateTime() >= endTime.ToDateTime())
            {
                endTime = dstStart.AddSeconds(-1); 
                endTime.bDST = 0;
            }

            // Inside the last hour before the DST end, the start is marked as daylight time and
            // the end as standard time; the clock values themselves are kept.
            if (stdEnd.ToDateTime() <= startTime.ToDateTime() && stdEndBoundary.ToDateTime() >= startTime.ToDateTime())
            {
                startTime.bDST = 1;
            }
            if (stdEnd.ToDateTime() <= endTime.ToDateTime() && stdEndBoundary.ToDateTime() >= endTime.ToDateTime())
            {
                endTime.bDST = 0;
            }

            // Checked after all the adjustments; equal times are rejected too, so both pickers at
            // 10:00 show the invalid-range warning and nothing is sent.
            if (startTime >= endTime)
            {
                this.m_parent.ShowOneBtnForm(this.m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this.m_parent, this.m_parent, this.m_parent.m_Strings.strINVALID_TIME_RANGE);
                return;
            }

            ForensicSearch smartSearch = new ForensicSearch();
            // The area type is fixed, and both lists start empty, so a search with no drawn
            // figures sends empty lists.
            smartSearch.m_nDetectionAreaType = IV_RULE_DETECTION_AREA_TYPE.IV_RULE_DETECTION_AREA_TYPE_OVERAP;
            smartSearch.m_lstDetectionArea = new List<CommonLib.Control.DetectionArea>();
            smartSearch.m_lstVirtualRule = new List<CommonLib.Control.VirtualRule>();

            // Figures come from the tile currently selected on the smart screen; null means there
            // is nothing to add.
            List<XTile.Figure> areaFigures = this.m_parentPanel.GetSmartXScreen().GetSelecteTileFigure();
            if (areaFigures != null)
            {
                foreach (Figure area in areaFigures)
                {
                    // Plain LINE figures are not sent; line rules come from RULE figures instead.
                    if (area.m_nFigureType == Figure.FIGURE_TYPE.LINE)
                    {
                        continue;                        
                    }

                    int sensorWidth = 0;
                    int sensorHeight = 0;
                    int truncatedX = 0;
                    int truncatedY = 0;
                    int truncatedWidth = 0;
                    int truncatedHeight = 0;
                    // Sensor size and truncation are looked up from each figure's original frame
                    // size, and are then passed unchanged to NormalizePoint for every point of
                    // that figure.
                    bool isTruncated = m_parentPanel.GetSensorResolutionAndTruncatedValue(area.m_SizeOrg.Height, area.m_SizeOrg.Width, ref sensorHeight, ref sensorWidth, ref truncatedHeight, ref truncatedWidth, ref truncatedX, ref truncatedY);
                    // ROI figures become enabled detection areas; every other figure type becomes
                    // a virtual rule.
                    if (area.m_nFigureType == Figure.FIGURE_TYPE.ROI)
                    {
                        CommonLib.Control.DetectionArea detectionArea = new CommonLib.Control.DetectionArea();
                        detectionArea.m_lstPoint = area.m_lstPoints.Select(p => NormalizePoint(p, isTruncated, truncatedHeight, truncatedWidth, truncatedX, truncatedY, sensorHeight, sensorWidth, area.m_SizeOrg.Height, area.m_SizeOrg.Width)).ToList();
                        detectionArea.m_bEnable = true;
                        smartSearch.m_lstDetectionArea.Add(detectionArea);
                    }
                    else
                    {
                        CommonLib.Control.VirtualRule virtualRule = new CommonLib.Control.VirtualRule();
                        // RULE figures become line rules. The detect type starts at NONE and gains
                        // one flag for each matching event bit, so an event type of
                        // PASSING|ENTERING yields PASSING|ENTERING.
                        if (area.m_nFigureType == Figure.FIGURE_TYPE.RULE)
                        {
                            virtualRule.m_nIvRuleType = IV_RULE_TYPE.IV_RULE_TYPE_DETECT_LINE;
                            virtualRule.m_nIvRuleDetectType = IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_NONE;
                            if ((area.m_nEventType & IV_DETECT_TYPE.PASSING) == IV_DETECT_TYPE.PASSING)
                            {
                                virtualRule.m_nIvRuleDetectType |= IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_PASSING;
                            }
                            if ((area.m_nEventType & IV_DETECT_TYPE.ENTERING) == IV_DETECT_TYPE.ENTERING)
                            {
                                virtualRule.m_nIvRuleDetectType |= IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_ENTERING;
                            }
                        }
                        else if(area.m_nFigureType == Figure.FIGURE_TYPE.RECT || area.m_nFigureType == Figure.FIGURE_TYPE.POLYGON)
                        {
                            virtualRule.m_nIvRuleType = IV_RULE_TYPE.IV_RULE_TYPE_OBJECT_IN_OUT;
                            virtualRule.m_nIvRuleDetectType = IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_NONE;
                            if ((area.m_nEventType & IV_DETECT_TYPE.INSERTION) == IV_DETECT_TYPE.INSERTION)
                            {
                                virtualRule.m_nIvRuleDetectType |= IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_INSERTION;
                            }
                            if ((area.m_nEventType & IV_DETECT_TYPE.REMOVAL) == IV_DETECT_TYPE.REMOVAL)
                            {
                                virtualRule.m_nIvRuleDetectType |= IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_REMOVAL;
                            }
                            if ((area.m_nEventType & IV_DETECT_TYPE.DWELLING) == IV_DETECT_TYPE.DWELLING)
                            {
                                virtualRule.m_nIvRuleDetectType |= IV_RULE_DETECT_TYPE.IV_RULE_DETECT_TYPE_DWELLING;
                            }
                        }

                        // Rule points use the same normalization as detection areas.
                        virtualRule.m_lstPoint = area.m_lstPoints.Select(p => NormalizePoint(p, isTruncated, truncatedHeight, truncatedWidth, truncatedX, truncatedY, sensorHeight, sensorWidth, area.m_SizeOrg.Height, area.m_SizeOrg.Width)).ToList();
                        virtualRule.m_bEnable = true;
                        smartSearch.m_lstVirtualRule.Add(virtualRule);
                    }
                }
            }

            smartSearch.m_tStart = startTime;
            smartSearch.m_tEnd = endTime;
            smartSearch.Uuid = this.m_parentPanel.GetUuid();

            // The track id is taken from the parent's smart channel entry whose uuid matches this
            // search.
            var p_pTIDRes = this.m_parent.m_ltSmartChannelInfo.Find((ci) => ci.nUuid == smartSearch.Uuid);
            smartSearch.m_nTrackID = p_pTIDRes.nTrackID;

			// The main window stays disabled until ShowProgress(false) or the popup's cancel
			// handler re-enables it.
			m_parent.EnableWindow(false);

			RequestObj reqObj = new RequestObj(REQ_TYPE.RES_FSEARCH_START);
			reqObj.m_lstData.Add(smartSearch);			
			// The delegate takes the request by ref and fills in its sequence id, which is read
			// right after the call.
			this.Del_Request(ref reqObj);
			this.m_nCurrentSeqId = reqObj.m_nSeqID; 

			// Opened after sending; SetSearchResult or StopSmartSearch closes it.
			this.ShowProgress(true);
		}

        /// <summary>
        /// Must be called before a search, because btnSmartSearch_Click invokes the stored delegate
        /// with no null check.
        /// </summary>
        public void SetRequest(CommonLib.IManager.DeleRequest Send_Request)
		{
			this.Del_Request = Send_Request;
		}

        /// <summary>
        /// Exports only the rows currently loaded in the list, which is at most one page. Nothing
        /// happens when the total row count is zero or the save dialog is not confirmed.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (this.fsResultPaging.TotalRowCount > 0)
            {
                string filePath = string.Empty;
                SaveFileDialog saveFileDlg = new SaveFileDialog();
                saveFileDlg.Title = "Select a location to export Smart Search results.";
                saveFileDlg.Filter = "CSV|*.csv";
                saveFileDlg.FileName = "Smart_Search_Result";
                if (saveFileDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    filePath = saveFileDlg.FileName;
                }
                else
                {
                    return;
                }

                // A loading overlay is laid over the list at its screen position, 2 pixels smaller
                // on each axis, and it is removed in the finally block.
                this.m_parent.ShowLoadingImage(LOADING_STYLE.STYLE_FORM, new Size(this.ListSmartSearch.Size.Width - 2, this.ListSmartSearch.Size.Height - 2)
                    , new Point(this.ListSmartSearch.PointToScreen(new Point(0, 0)).X, this.ListSmartSearch.PointToScreen(new Point(0, 0)).Y));
                try
                {
                    using (var csv = new CsvWriter(filePath))
                    {
                        var row = new CsvRow();
                        var headerTxt = this.ListSmartSearch.GetHeaderText();
                        // Header and row loops both start at index 1, so column 0 is never
                        // written.
                        for (int i = 1; i < headerTxt.Count; i++)
                        {
                            row.Add(headerTxt[i]);
                        }
                        // WriteRow returns -1 on failure; a failed header skips every row, and a
                        // failed row stops the loop.
                        if (csv.WriteRow(row) != -1)
                        {
                            for (int i = 0; i < this.ListSmartSearch.RowCount; i++)
                            {
                                row.Clear();
                                DataGridViewRow rowData = this.ListSmartSearch.GetRowByIndex(i);
                                for (int j = 1; j < this.ListSmartSearch.GetColumnCount(); j++)
                                {
                                    row.Add(Convert.ToString(rowData.Cells[j].Value));
                                }
                                if (csv.WriteRow(row) == -1)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch (IOException ioExcp)
                {
                    const int WIN_ERROR_NOTENOUGH_STORAGE = 112;
                    const int WIN_ERROR_DISK_FULL = 39;

                    long HrResult;

                    // Keeps the low 16 bits of the exception's HRESULT, which carry the Win32
                    // error code compared below.
                    HrResult = Marshal.GetHRForException(ioExcp) & 0xFFFF;

                    if ((HrResult == WIN_ERROR_NOTENOUGH_STORAGE) || (HrResult == WIN_ERROR_DISK_FULL))
                    {
                        this.m_parent.ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.IMG_WARNING, this, this.m_parent, Language.GetInstance().GetText("IDS_CMS_NOTENOUGH_STORAGE"));
                    }
                    else
                    {
                        this.m_parent.ShowOneBtnForm(Language.GetInstance().GetText("IDS_CMS_WARNING"), CommonMessageForms.MSG_IMAGE_TYPE.IMG_WARNING, this, this.m_parent, ioExcp.Message);
                    }
                }
                finally
                {
                    // Runs on success and on every exception; exceptions other than IOException
                    // still propagate after the overlay is hidden.
                    this.m_parent.HideLoadingImage();
                }
            }
        }

        /// <summary>
        /// Redraws whatever page the paging control now reports, provided it is at least 1;
        /// ShowSearchResult checks the range again.
        /// </summary>
        private void fsResultPaging_PreviewPageClicked(object sender, EventArgs e)
        {
            if(this.fsResultPaging.NowPage >= 1)
            {
                this.ShowSearchResult((uint)this.fsResultPaging.NowPage);
            }
        }

        /// <summary>
        /// Same as the previous-page handler, bounded above by the paging control's TotalPage.
        /// </summary>
        private void fsResultPaging_NextPageClicked(object sender, EventArgs e)
        {
            if(this.fsResultPaging.NowPage <= this.fsResultPaging.TotalPage)
            {
                this.ShowSearchResult((uint)this.fsResultPaging.NowPage);
            }            
        }

        private delegate void UILockDelegate(bool bLock);
        /// <summary>
        /// A partial lock covering the splitter, the bottom buttons and the parent's smart screen;
        /// unlike UILockAll it leaves the control itself enabled. Calls from other threads are
        /// re-run on the UI thread through Invoke.
        /// </summary>
        public void UILock(bool bLock)
        {
            if (this.btnSearch.InvokeRequired == true)
            {
                UILockDelegate SetUI = new UILockDelegate(UILock);
                this.Invoke(SetUI, new object[] { bLock });
            }
            else
            {
                if (bLock)
                {
                    this.splitterTopMain.Enabled = false;
                    this.panBottom.Enabled = false;
                    this.m_parent.m_SmartXScreen.Enabled = false;
                }
                else
                {
                    this.splitterTopMain.Enabled = true;
                    this.panBottom.Enabled = true;
                    this.m_parent.m_SmartXScreen.Enabled = true;
                }                
            }
        }

        private delegate void UILockAllDelegate(bool bLock);
        /// <summary>
        /// A full lock: it untoggles every area button, ends any drawing mode and disables the
        /// whole control. Unlocking only re-enables the control, so all area buttons stay off.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (this.btnSearch.InvokeRequired == true)
            {
                UILockAllDelegate SetUI = new UILockAllDelegate(UILockAll);
                this.Invoke(SetUI, new object[] { bLock });
            }
            else
            {
                if (bLock == true)
                {
                    if(this.btnAreaLine.ButtonToggled == true)
                    {
                        this.btnAreaLine.ButtonToggled = false;
                    }

                    if (this.btnAreaPolygon.ButtonToggled == true)
                    {
                        this.btnAreaPolygon.ButtonToggled = false;
                    }

                    if (this.btnAreaRect.ButtonToggled == true)
                    {
                        this.btnAreaRect.ButtonToggled = false;
                    }

                    if (this.btnAreaROE.ButtonToggled == true)
                    {
                        this.btnAreaROE.ButtonToggled = false;
                    }
                    // Must follow the untoggling so that the screen's figure mode returns to NONE
                    // and zoom is turned back on.
                    this.StartOrStopDrawingArea();

                    this.Enabled = false;
                }
                else
                {
                    this.Enabled = true;
                }

            }
        }

        /// <summary>
        /// Stores both owners and then applies localized texts; Init_Language needs m_parent, so
        /// the assignments have to come first.
        /// </summary>
        public void SetParent(SearchViewMan parent, AdvSmartSearchPanel parentPan)
        {
            this.m_parent = parent;
            this.m_parentPanel = parentPan;
            this.Init_Language();
        }

        /// <summary>
        /// Stores the results and closes the progress popup, but does not fill the list; rows
        /// appear only when ShowSearchResult is called. A null argument changes nothing, so the
        /// popup stays open.
        /// </summary>
        public void SetSearchResult(ForensicSearch fsResult)
        {
            if (fsResult != null)
            {
                m_searchResults = fsResult.m_lstReport;
                this.fsResultPaging.TotalRowCount = m_searchResults.Count;
                m_nCurrentSeqId = 0;
                ShowProgress(false);
            }
        }

        /// <summary>
        /// Loads one page, which must lie between 1 and TotalPage, otherwise nothing changes. Rows
        /// StartRowIndex through EndRowIndex of the paging control are inserted, at most
        /// MAX_LIST_COUNT of them. An empty result set shows a no-result message instead.
        /// </summary>
        public void ShowSearchResult(uint page)
        {
            if (m_searchResults != null)
            {
                if (m_searchResults.Count > 0)
                {
                    if (page >= 1 && page <= this.fsResultPaging.TotalPage)
                    {
                        if (this.ListSmartSearch.RowCount > 0)
                        {
                            this.ListSmartSearch.Clear();
                        }
                        this.fsResultPaging.NowPage = (int)page;
                        for (int i = 0; i < MAX_LIST_COUNT; ++i)
                        {
                            ForensicSearchReport curData = m_searchResults[fsResultPaging.StartRowIndex + i];
                            string msg = String.Empty;
                            // Builds the description text; an IV event with a type other than the
                            // three shown keeps an empty description.
                            if (curData.m_nEventType == EVENT_TYPE.MOTION_DETECTION)
                            {
                                msg = this.m_parent.m_Strings.strMOTION_DETECTION;
                            }
                            else if (curData.m_nEventType == EVENT_TYPE.IV_EVENT)
                            {
                                if (curData.m_nIvEventType == IV_EVENT_TYPE.IV_EVENT_OBJECT_CROSS_LINE)
                                {
                                    msg = m_parent.m_Strings.strPASSING;
                                }
                                else if (curData.m_nIvEventType == IV_EVENT_TYPE.IV_EVENT_OBJECT_IN_AREA)
                                {
                                    msg = m_parent.m_Strings.strENTERING;
                                }
                                else if (curData.m_nIvEventType == IV_EVENT_TYPE.IV_EVENT_OBJECT_OUT_AREA)
                                {
                                    msg = m_parent.m_Strings.strEXTING;
                                }
                            }

                            if (curData.m_nEventType == EVENT_TYPE.MOTION_DETECTION)
                            {
                                // Motion rows use the continuous-recording type as their TYPE
                                // value, and IV rows use the IV event type. The report itself is
                                // attached to each row for the double-click handler. The last
                                // argument is true only for the final row of the page.
                                this.ListSmartSearch.Insert(new object[] 
                                { 
                                    RECORD_TYPE.VIDEO_CONTINUOUS, 
                                    curData.m_tEvent,
                                    msg
                                }, curData, this.fsResultPaging.StartRowIndex + i == this.fsResultPaging.EndRowIndex);
                            }
                            else if (curData.m_nEventType == EVENT_TYPE.IV_EVENT)
                            {
                                this.ListSmartSearch.Insert(new object[] 
                                { 
                                    curData.m_nIvEventType, 
                                    curData.m_tEvent,
                                    msg
                                }, curData, this.fsResultPaging.StartRowIndex + i == this.fsResultPaging.EndRowIndex);
                            }
                            // Stops at the page's last row, so a short final page ends before the
                            // 500-row bound.
                            if (this.fsResultPaging.StartRowIndex + i == this.fsResultPaging.EndRowIndex)
                            {
                                return;
                            }
                        }
                    }
                }
                else
                {
                    this.m_parent.ShowOneBtnForm(this.m_parent.m_Strings.strFORENSIC_SEARCH, MSG_IMAGE_TYPE.IMG_INFO, this.m_parent, this.m_parent, this.m_parent.m_Strings.strNO_SEARCH_RESULT);
                }
            }
        }

        /// <summary>
        /// Seeks playback of the panel's channel to the chosen event's time. If the timeline was
        /// playing, playback resumes and keeps its speed and direction. Otherwise it pauses there,
        /// with the timeline set to speed 1 forward.
        /// </summary>
        private void ListSmartSearch_DoubleClick(object sender, EventArgs args)
        {
            if (this.ListSmartSearch.SelectedTag != null)
            {
                ForensicSearchReport curResult = this.ListSmartSearch.SelectedTag as ForensicSearchReport;

                if (curResult != null)
                {
                    uint frameRate = 0;
                    SYSTEM_TIME timelineStart = SYSTEM_TIME.Now;
                    SYSTEM_TIME timelineEnd = SYSTEM_TIME.Now;
                    uint peroid = 12;
                    bool bPlaying = false;
                    int playingSpeed = 0;
                    bool playingReverse = false;
                    // All seven values are overwritten by this call; the initial values, such as
                    // the period of 12, only fill the ref parameters.
                    this.m_parent.MainTimelineCtrl.GetTimeLineConfigInfo(ref frameRate, ref timelineStart, ref timelineEnd, ref peroid, ref bPlaying, ref playingSpeed, ref playingReverse);
                    if (bPlaying)
                    {
                        m_parent.RequestMediaControl(m_parentPanel.GetUuid(), MEDIA_CONTROL.RESUME, 1, curResult.m_tEvent);
                        m_parent.SetMainTimeLineCtrl(playingSpeed, playingReverse);
                    }
                    else
                    {
                        m_parent.RequestMediaControl(m_parentPanel.GetUuid(), MEDIA_CONTROL.PAUSE, 1, curResult.m_tEvent);
                        m_parent.SetMainTimeLineCtrl(1, false);
                    }
                }
            }
        }

        /// <summary>
        /// Clears only the visible list and the row count; m_searchResults keeps its contents until
        /// SetSearchResult replaces it.
        /// </summary>
        public void ClearSmartSearchResult()
        {
            this.ListSmartSearch.Clear();
            this.fsResultPaging.TotalRowCount = 0;
        }

        /// <summary>
        /// Only the time-of-day part of these values is used when a search starts, because the date
        /// comes from the parent panel.
        /// </summary>
        public void SetSearchTimeRage(DateTime searchStartTime, DateTime searchEndTime)
        {
            StartTimePicker.SetTime(searchStartTime);
            EndTimePicker.SetTime(searchEndTime);
        }

        /// <summary>
        /// Draws a two-pixel separator along the top of the bottom panel: a dark line at y=1 over a
        /// lighter one at y=2. It is inset 8 pixels on each side of this control's width, and all
        /// pens and brushes are disposed on every paint.
        /// </summary>
        private void panBottom_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush shadowBrush = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen shadowPen = new Pen(shadowBrush);
            SolidBrush borderBrush = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen borderPen = new Pen(borderBrush);

            e.Graphics.DrawLine(shadowPen, new Point(8, 1), new Point(this.Width - 8, 1));
            e.Graphics.DrawLine(borderPen, new Point(8, 2), new Point(this.Width - 8, 2));

            shadowPen.Dispose();
            borderPen.Dispose();
            shadowBrush.Dispose();
            borderBrush.Dispose();

        }

        private void splitterTopMain_Resize(object sender, EventArgs e)
        {
            // Keeps the divider at half the splitter's own width; with the designer's 800-pixel
            // splitter that is 400.
            this.splitterTopMain.SplitterDistance = this.splitterTopMain.Width / 2;
        }

        /// <summary>
        /// Opens or closes the search progress popup, re-running itself on the UI thread through
        /// Invoke when called from another thread. Each show builds a new popup.
        /// </summary>
        public void ShowProgress(bool bShow)
        {
            if (this.InvokeRequired == true)
            {
                DeleShowProgress DeleShowProgress = new DeleShowProgress(ShowProgress);
                this.Invoke(DeleShowProgress, new object[] { bShow });
            }
            else
            {
                if (bShow == true)
                {
                    this.m_progress = new ProgressPopUp(this.m_parent);

                    this.m_progress.WindowTitle = this.m_parent.m_Strings.strFORENSIC_SEARCH;
                    this.m_progress.sMessage = this.m_parent.m_Strings.strSMART_SEARCHING;
                    this.m_progress.iProgress = 0;
                    this.m_progress.iProgressORLoading = 1;
                    this.m_progress.sCancelText = this.m_parent.m_Strings.strSTOP_SEARCH;
                    this.m_progress.BtnStopText = this.m_parent.m_Strings.strCANCEL;

                    // A cancel marks no search as outstanding and re-enables the main window.
                    this.m_progress.ProgressCancel += () =>
                    {
                        this.m_nCurrentSeqId = 0;
                        this.m_parent.EnableWindow(true);
                    };

                    this.m_progress.TopMost = true;
                    this.m_progress.Show();
                }
                else
                {
                    // Closing is skipped when no popup exists; otherwise the window is re-enabled
                    // and the popup is closed, disposed and released.
                    if (this.m_progress != null)
                    {
                        this.m_parent.EnableWindow(true);

                        this.m_progress.Close(false);

                        this.m_progress.Dispose();
                        this.m_progress = null;
                    }
                }
            }
        }

        /// <summary>
        /// Ends an outstanding search by zeroing the sequence id and closing the progress popup
        /// when a parent is set. A DEVICE_IN_USE code shows a warning even when no search was
        /// outstanding.
        /// </summary>
        public void StopSmartSearch(RES_CODE resCode = RES_CODE.SUCCESS)
        {
            if(m_nCurrentSeqId != 0)
            {
                m_nCurrentSeqId = 0;
                if (this.m_parent != null)
				{
					this.ShowProgress(false);
				}
            }
			if (resCode == RES_CODE.DEVICE_IN_USE && this.m_parent != null)
			{
				this.m_parent.ShowOneBtnForm(this.m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.IMG_WARNING, this, this.m_parent, this.m_parent.m_Strings.strDEVICE_IN_USE);
			}
		}

        #region Dispose
        // Clean up any resources being used.
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }           

            // Unhooks the handlers attached in the designer file and clears the results. The list
            // may be the report's own list stored by SetSearchResult, and if so that list is
            // emptied as well.
            if (disposing == true)
            {
                this.splitterTopMain.Resize -= this.splitterTopMain_Resize;

                this.btnAreaROE.Click -= this.btnAreaROE_Click;
                this.btnAreaPolygon.Click -= this.btnAreaPolygon_Click;
                this.btnAreaLine.Click -= this.btnAreaLine_Click;
                this.btnAreaRect.Click -= this.btnAreaRect_Click;
                panBottom.Paint -= this.panBottom_Paint;
                this.btnExport.BtnClick -= this.btnExport_Click;
                this.btnSearch.BtnClick -= this.btnSmartSearch_Click;
                this.fsResultPaging.PreviewPageClicked -= this.fsResultPaging_PreviewPageClicked;
                this.fsResultPaging.NextPageClicked -= this.fsResultPaging_NextPageClicked;
                this.Resize -= this.SmartSearchPanel_Resize;
                this.m_searchResults.Clear();
            }

            base.Dispose(disposing);
        }
        #endregion
    }
}
