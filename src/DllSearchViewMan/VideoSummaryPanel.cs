/*
 * Runs a video summary of one channel's recording for one day and then plays, exports or deletes
 * the result. A summary click sets filter, density and time zone on m_vsProvider, and StartSummary
 * returns metadata chunks. Each chunk is opened through Del_Request and written to a text file by
 * OnMetadata, and after the last chunk the file list goes back to the provider. The provider's
 * CallbackSummaryMetadata names the video sections, which OnMedia writes into .sec files for the
 * provider. CallbackComplete then makes the result playable through RequestMediaControl and
 * CallbackFrame. Provider and stream callbacks can arrive off the UI thread: CurrentPhase gates
 * each of them, and UI changes go through Invoke.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Threading;
using System.Runtime.InteropServices;

using CommonLib;
using CommonCustomControlLib;

using VSM;

using DllSearchViewMan.Popup;
using CommonMessageForms;
using LogLib;
using VSW;
using XScreenCtrl;
using XTile;
using CommonLib.Control;
using System.Drawing;
using CommonLib.Channels;
using CommonLib.Backup;

namespace DllSearchViewMan
{
    /// <summary>
    /// Before a summary can start, SetParent, SetRequest and RespondToMediaOpen must all have run.
    /// m_parent, Del_Request and m_parentDev are dereferenced directly in btnVideoSummary_Click,
    /// RequestMetadata and the callbacks. The panel holds one provider for its whole lifetime, so
    /// only one session, open stream and output writer exist at a time.
    /// </summary>
    public class VideoSummaryPanel : UserControl
    {
        /// <summary>
        /// Processing moves NONE, METADATA, VIDEO, SUMMARY and then STARTED;
        /// CallbackSummaryMetadata skips VIDEO when no video sections are returned. EXPORT runs
        /// from STARTED and returns to STARTED. StopVideoSummary returns any processing phase to
        /// NONE.
        /// </summary>
        private enum VIDEO_SUMMARY_PHASE
        {
            NONE,
            STARTED,
            METADATA,
            VIDEO,
            SUMMARY,
            EXPORT,
            DELETE
        }

        private SearchViewMan m_parent;
        private AdvSmartSearchPanel m_parentPanel;
        private Language language;

        private VIDEO_SUMMARY_PHASE m_currentPhase;
        /// <summary>
        /// The setter relabels btnVideoSummary for STARTED and NONE; in STARTED a further click
        /// re-filters the loaded session instead of creating one. Other phases keep the current
        /// label. The label is written through Invoke when called from a callback thread, and the
        /// field is stored only after that. While m_parent is null, as during construction, only
        /// the field changes.
        /// </summary>
        private VIDEO_SUMMARY_PHASE CurrentPhase
        {
            get { return m_currentPhase; }
            set
            { 
                if(value == VIDEO_SUMMARY_PHASE.STARTED)
                {
                    if(m_parent != null && btnVideoSummary != null)
                    {
                        if(this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => btnVideoSummary.Text = m_parent.m_Strings.strPOST_FILTER));
                        }
                        else
                        {
                            btnVideoSummary.Text = m_parent.m_Strings.strPOST_FILTER;
                        }
                    }
                }
                else if(value == VIDEO_SUMMARY_PHASE.NONE)
                {
                    if (m_parent != null && btnVideoSummary != null)
                    {
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => btnVideoSummary.Text = m_parent.m_Strings.strVIDEO_SUMMARY));
                        }
                        else
                        {
                            btnVideoSummary.Text = m_parent.m_Strings.strVIDEO_SUMMARY;
                        }
                    }
                }
                m_currentPhase = value; 
            }
        }

        /// <summary>
        /// Set by SetRequest. It carries every MEDIA_OPEN and MEDIA_CLOSE for the metadata and
        /// backup streams, which are answered through OnMetadata and OnMedia.
        /// </summary>
        private IManager.DeleRequest Del_Request;

        private ProgressPopUp m_progress;
        /// <summary>
        /// Holds the file of the metadata chunk now downloading. RequestMetadata opens it, and a
        /// chunk-end frame in OnMetadata or a stop in METADATA closes it and sets it back to null.
        /// </summary>
        private FileStream m_metadataWriter;
        /// <summary>
        /// Sized to the chunk count when the summary starts, with each slot filled as its chunk is
        /// requested. After the last chunk ends, the whole array goes to SetMetaDataInfo in chunk
        /// order.
        /// </summary>
        private string[] m_arrMetaFileName;
        /// <summary>
        /// Recomputed on every read from the path box, so changing the path moves the work folder.
        /// For example, a path of D:\Work gives D:\Work\VideoSummaryFiles.
        /// </summary>
        private string m_strTempFilePath { get { return string.Format("{0}\\{1}", txt_SummaryPath.Text, "VideoSummaryFiles"); } }

        /// <summary>
        /// The validated search range in recorder-local time. It clamps the video sections, is the
        /// base for progress in CaculateProgress, and sets the day against which OnMedia filters
        /// frames.
        /// </summary>
        private SYSTEM_TIME m_searchStartTime;
        private SYSTEM_TIME m_searchEndTime;
        /// <summary>
        /// Sum of inclusive section lengths, in SYSTEM_TIME Ticks units, built in
        /// CallbackSummaryMetadata. It is the denominator of VIDEO-phase progress.
        /// </summary>
        private uint m_sectionTotalTime;
        /// <summary>
        /// Along with m_validPosition, this counts how many distinct frame positions have arrived
        /// during VIDEO, so repeated frames at the same position add no progress.
        /// </summary>
        private uint m_previousPositon;
        private uint m_validPosition;
        /// <summary>
        /// GetTickCount value of the last progress push; UpdateVideoSummaryProgress uses it to
        /// throttle updates to one per 500 ticks.
        /// </summary>
        private uint m_nUpdateProgressTime = Win32API.GetTickCount();
        /// <summary>
        /// Set by CallbackCompleteDelete. The delete paths clear it before calling the provider and
        /// then poll it until the completion callback arrives.
        /// </summary>
        private bool m_bDeleteCompleted;

        private VideoSummaryManager m_vsProvider;
        /// <summary>
        /// Name of the session currently created or loaded, and empty when none is.
        /// ListVideoSummary_Click compares a row's session against it to decide whether to close
        /// playback first.
        /// </summary>
        private string m_strCurrentVsSession;

        /// <summary>
        /// Recorder that owns the channel, set in RespondToMediaOpen. Its time zone converts every
        /// time between UTC, time_t and local SYSTEM_TIME here, and its Uuid is the parent for
        /// stream requests.
        /// </summary>
        private Recorder m_parentDev;
        private FolderBrowserDialog dlg;

        // target meta chunks to get from server side
        private List<TimeSection> m_currentMetaChunks;
        // target backup chunks to get from server side
        private List<TimeSection> m_currentBackupChunks;
        /// <summary>
        /// Media id of the stream currently open, metadata or backup, so that later close requests
        /// address the right stream.
        /// </summary>
        private uint m_nCurrentMediaID;
        /// <summary>
        /// Index of the metadata chunk in flight. OnMetadata uses it to tell whether the chunk that
        /// just ended was the last one.
        /// </summary>
        private int m_nCurrentMetaChunkIndex;

        /// <summary>
        /// Writer for incoming backup video, guarded by lock in OnMedia. It is closed and nulled at
        /// each slice end, and the next data frame creates a new one.
        /// </summary>
        private SecWriter m_secWriter;
        /// <summary>
        /// Base name of the .sec output. OnMedia uses it as the file pattern when handing written
        /// files to the provider.
        /// </summary>
        private string m_strCurrentSecFileName;

        public string result;

        /// <summary>
        /// The renderer gets a request delegate that does nothing and returns 0, so it only draws
        /// frames pushed through OnMedia. One CallbackProgress handles four provider progress
        /// events and one CallbackComplete handles both summary and export completion; each tells
        /// its case apart by CurrentPhase. Setting NONE at the end only stores the field, because
        /// m_parent is still null here.
        /// </summary>
        public VideoSummaryPanel()
        {
            InitializeComponent();

            d2dSwapRender.Init(new CommonLib.IManager.DeleRequest((ref RequestObj x) => 0));
            d2dSwapRender.ShowOSDText(false);
            d2dSwapRender.ShowPTZPanel(false);
            d2dSwapRender.ShowContextMenu(false);

            language = Language.GetInstance();

            btnAreaRect.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.smartsearch_icon_all_check };
            btnAreaPolygon.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.forensic_search_area_btn01 };
            btnAreaROE.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.forensic_search_area_btn02 };
            btnAreaLine.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.forensic_search_area_btn03 };

            FastBackwardBtn.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.video_play_control_01 };
            StopBtn.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.video_play_control_02 };
            PlayBtn.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.video_playbtn_play };
            FastForwardBtn.BackgroundImageSet = new Image[] { null, null, null, global::DllSearchViewMan.Properties.Resources.video_play_control_04 };

            InitListVideoSummary();

            m_vsProvider = new VideoSummaryManager();
            m_vsProvider.CallbackProgressMeta += new dNotify_Progress_Float(CallbackProgress);
            m_vsProvider.CallbackProgressDeleteSession += new dNotify_Progress_Float(CallbackProgress);
            m_vsProvider.CallbackProgressDeleteAll += new dNotify_Progress_Float(CallbackProgress);
            m_vsProvider.CallbackProgressExport += new dNotify_Progress_Float(CallbackProgress);
            m_vsProvider.CallbackProgressSummary += new dNotify_Progress_Integer(CallbackProgressSummary);
            m_vsProvider.CallbackSummaryMetaData += new dNotify_Summary_Meta(CallbackSummaryMetadata);
            m_vsProvider.CallbackCompleteSummary += new dNotify_Complete(CallbackComplete);
            m_vsProvider.CallbackCompleteExport += new dNotify_Complete(CallbackComplete);
            m_vsProvider.CallbackCompleteDeleteAll += new dNotify_Complete_String(CallbackCompleteDelete);
            m_vsProvider.CallbackCompleteDeleteSession += new dNotify_Complete_String(CallbackCompleteDelete);
            m_vsProvider.CallbackFrame += new dNotify_Frame(CallbackFrame);
            m_vsProvider.CallbackError += new dNotify_Error(CallbackError);
            // Caps the provider's memory with configured limits. Exceeding them is reported
            // through CallbackError as NotEnoughMemory.
            m_vsProvider.SetLimitMemory(INI_VALUE.nMaxWorkingSetMemForMedia, INI_VALUE.nMaxVirtualMem);

            m_strCurrentVsSession = string.Empty;
            CurrentPhase = VIDEO_SUMMARY_PHASE.NONE;
        }

        /// <summary>
        /// Must run before any summary is started: Init_Language reads m_parent's strings, and the
        /// NOMEDIA call disables the transport buttons until a summary is loaded.
        /// </summary>
        public void SetParent(SearchViewMan parent, AdvSmartSearchPanel parentPanel)
        {
            m_parent = parent;
            m_parentPanel = parentPanel;

            Init_Language();

            SetPlayControl("NOMEDIA", 0);
        }

        /// <summary>
        /// Resets the inputs for a newly chosen channel. The history list is reloaded only when a
        /// work path is set and the channel id is non-empty. UILockAll(true) runs before the phase
        /// is reset, so the path controls follow the previous phase until the next unlock.
        /// </summary>
        public void InitPanel()
        {
            SYSTEM_TIME systime = new SYSTEM_TIME();
            systime.Reset();

            StartTimePicker.SetTime(systime.ToDateTime());
            EndTimePicker.SetTime(systime.ToDateTime());

            cnbDensity.SelectedIndex = 0;

            btnAreaRect.ButtonToggled = false;
            btnAreaPolygon.ButtonToggled = false;
            btnAreaROE.ButtonToggled = false;
            btnAreaLine.ButtonToggled = false;

            chkTimeStamp.Checked = true;

            vsTimeLine.PlayStatus = false;
            ListVideoSummary.Clear();

            if (txt_SummaryPath.Text != "" && m_parentPanel.GetUuid() != Guid.Empty)
            {
                SearchVideoSummaryHistory(txt_SummaryPath.Text, m_parentPanel.GetUuid());
            }
            
            UILockAll(true);
            CurrentPhase = VIDEO_SUMMARY_PHASE.NONE;
        }

        /// <summary>
        /// The column order matters: index 3 is the delete button, which ListVideoSummary_Click
        /// tests by index. Density entries "1" to "5" sit at indices 0 to 4, so SelectedIndex + 1
        /// is the density sent to SetDensity. Loading a session selects Density - 1; for example,
        /// index 2 sends 3, and a stored 3 reselects index 2.
        /// </summary>
        private void InitListVideoSummary()
        {
            ListVideoSummary.DataListViewStyle = DataListViewEx.DATALISTVIEW_STYLE.COLOR_MULTI;
            ListVideoSummary.ClearColumn();
            ListVideoSummary.InsertTextBoxColumn("No.", 40, true);
            ListVideoSummary.InsertTextBoxColumn("Start Time", 150, true);
            ListVideoSummary.InsertTextBoxColumn("End Time", 150, true);
            ListVideoSummary.InsertImageButtonColumn("Delete", 40, true);
            ListVideoSummary.EndInsertColumn();
            ListVideoSummary.AddDoubleClickEventHandler(ListVideoSummary_DoubleClick);
            ListVideoSummary.AddCellMouseClickEventHandler(ListVideoSummary_Click);

            cnbDensity.Font = new Font(CommUtil.GetDefaultFont(), 9);
            cnbDensity.Clear();
            cnbDensity.Add("1");
            cnbDensity.Add("2");
            cnbDensity.Add("3");
            cnbDensity.Add("4");
            cnbDensity.Add("5");
            cnbDensity.SelectedIndex = 0;
        }

        /// <summary>
        /// The header strings passed last must stay in the same order as the four columns inserted
        /// in InitListVideoSummary.
        /// </summary>
        public void Init_Language()
        {
            lblTime.Text = m_parent.m_Strings.strTimeOfDay;
            lblDensity.Text = m_parent.m_Strings.strDENSITY;
            lblArea.Text = m_parent.m_Strings.strAREA;
            btnExport.Text = m_parent.m_Strings.strEXPORT;
            lbl_Path.Text = m_parent.m_Strings.strPATH;
            PlayBtn.ToolTipText = m_parent.m_Strings.strPLAY;
            StopBtn.ToolTipText = m_parent.m_Strings.strSTOP;
            FastBackwardBtn.ToolTipText = m_parent.m_Strings.strFAST_BACKWARD;
            FastForwardBtn.ToolTipText = m_parent.m_Strings.strFAST_FORWORD;
            lblRightTitle.Text = m_parent.m_Strings.strVIDEO_SUMMARY;

            ListVideoSummary.Update_Language(new String[] { m_parent.m_Strings.strNumber, m_parent.m_Strings.strSTART_TIME, m_parent.m_Strings.strEND_TIME, m_parent.m_Strings.strDELETE });
        }

        /// <summary>
        /// Keeps both splitters at half the panel width, so the top and bottom halves stay aligned
        /// when resized.
        /// </summary>
        private void VideoSummaryPanel_Resize(object sender, EventArgs e)
        {
            splitterTopMain._SplitterDistance = this.Width / 2;
            splitterBottomMain._SplitterDistance = this.Width / 2;
        }

        private void txtDensity_KeyDown(object sender, KeyEventArgs e)
        {
            if (!isNumberKey(e))
            {
                e.SuppressKeyPress = true;
            }
        }

        /// <summary>
        /// Accepts only 0 to 5 on the top row or keypad, plus Back and Delete. For example, D3 and
        /// NumPad5 return true, while D7 returns false, so txtDensity_KeyDown suppresses it.
        /// </summary>
        public bool isNumberKey(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.D0 ||
                e.KeyCode == Keys.D1 ||
                e.KeyCode == Keys.D2 ||
                e.KeyCode == Keys.D3 ||
                e.KeyCode == Keys.D4 ||
                e.KeyCode == Keys.D5)
            {
                return true;
            }
            else if (e.KeyCode == Keys.NumPad0 ||
                    e.KeyCode == Keys.NumPad1 ||
                    e.KeyCode == Keys.NumPad2 ||
                    e.KeyCode == Keys.NumPad3 ||
                    e.KeyCode == Keys.NumPad4 ||
                    e.KeyCode == Keys.NumPad5)
            {
                return true;
            }
            else if (e.KeyCode == Keys.Back || e.KeyCode == Keys.Delete)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each area button handler does the same two steps: make the clicked button the only
        /// toggled one, then apply its drawing mode to the screen.
        /// </summary>
        private void btnAreaRect_Click(object sender, EventArgs e)
        {
            CustomButton btnSelete = (CustomButton)sender;
            SetButtonState(btnSelete.Name);
            StartOrStopDrawingArea();
        }

        private void btnAreaPolygon_Click(object sender, EventArgs e)
        {
            CustomButton btnSelete = (CustomButton)sender;
            SetButtonState(btnSelete.Name);
            StartOrStopDrawingArea();
        }

        private void btnAreaROE_Click(object sender, EventArgs e)
        {
            CustomButton btnSelete = (CustomButton)sender;
            SetButtonState(btnSelete.Name);
            StartOrStopDrawingArea();
        }

        private void btnAreaLine_Click(object sender, EventArgs e)
        {
            CustomButton btnSelete = (CustomButton)sender;
            SetButtonState(btnSelete.Name);
            StartOrStopDrawingArea();
        }

        /// <summary>
        /// The first toggled button in the order rect, polygon, ROE, line picks the figure mode on
        /// the parent's single screen and turns zoom off so clicks draw. With none toggled, drawing
        /// ends and zoom is turned back on. SetButtonState keeps at most one button toggled, so the
        /// order only matters if that rule is broken.
        /// </summary>
        private void StartOrStopDrawingArea()
        {
            if (btnAreaRect.ButtonToggled)
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.RECT, FIGURE_SCREEN_TYPE.SINGLE_SCREEN);
                m_parent.EnableZoom(false);
            }
            else if (btnAreaPolygon.ButtonToggled)
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.POLYGON, FIGURE_SCREEN_TYPE.SINGLE_SCREEN);
                m_parent.EnableZoom(false);
            }
            else if (btnAreaROE.ButtonToggled)
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.ROE, FIGURE_SCREEN_TYPE.SINGLE_SCREEN);
                m_parent.EnableZoom(false);
            }
            else if (btnAreaLine.ButtonToggled)
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.LINE, FIGURE_SCREEN_TYPE.SINGLE_SCREEN);
                m_parent.EnableZoom(false);
            }
            else
            {
                m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.NONE, FIGURE_SCREEN_TYPE.NONE);
                m_parent.EnableZoom(true);
            }
        }

        /// <summary>
        /// Flips the named button and forces every other area button off. For example, with polygon
        /// on, clicking line turns polygon off and line on; clicking line again leaves all four
        /// off.
        /// </summary>
        private void SetButtonState(string strName)
        {
            if (strName == btnAreaRect.Name)
            {
                if (btnAreaRect.ButtonToggled)
                {
                    btnAreaRect.ButtonToggled = false;
                }
                else
                {
                    btnAreaRect.ButtonToggled = true;
                }
            }
            else
            {
                btnAreaRect.ButtonToggled = false;
            }

            if (strName == btnAreaPolygon.Name)
            {
                if (btnAreaPolygon.ButtonToggled)
                {
                    btnAreaPolygon.ButtonToggled = false;
                }
                else
                {
                    btnAreaPolygon.ButtonToggled = true;
                }
            }
            else
            {
                btnAreaPolygon.ButtonToggled = false;
            }

            if (strName == btnAreaROE.Name)
            {
                if (btnAreaROE.ButtonToggled)
                {
                    btnAreaROE.ButtonToggled = false;
                }
                else
                {
                    btnAreaROE.ButtonToggled = true;
                }
            }
            else
            {
                btnAreaROE.ButtonToggled = false;
            }

            if (strName == btnAreaLine.Name)
            {
                if (btnAreaLine.ButtonToggled)
                {
                    btnAreaLine.ButtonToggled = false;
                }
                else
                {
                    btnAreaLine.ButtonToggled = true;
                }
            }
            else
            {
                btnAreaLine.ButtonToggled = false;
            }
        }

        private void btnVideoSummary_Click(object sender, EventArgs e)
        {
            // A work path is needed because metadata files, .sec files and sessions are all
            // written under it.
            if (this.txt_SummaryPath.Text == null || txt_SummaryPath.Text == string.Empty)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strNO_FILE_PATH);
                return;
            }

            // Deletes leftover chunk and .sec files from an earlier run so their names can't
            // collide with the new ones. A file that can't be deleted is only logged.
            if (Directory.Exists(m_strTempFilePath))
            {
                string[] arrFileName = Directory.GetFiles(m_strTempFilePath);
                foreach(string strFileName in arrFileName)
                {
                    try
                    {
                        File.Delete(strFileName);
                    }
                    catch(Exception)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("File Delete Error: {0}, {1}", "btnVideoSummary_Click", strFileName), SUB_LOG_TYPE.RESULT);
                    }
                }
            }

            // In NONE a new session is created over the chosen time range. In STARTED the loaded
            // session is kept and only playback is stopped, so the filter below re-runs on that
            // session.
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.NONE)
            {
                #region Video Summary
                string message = string.Empty;
                // In NONE this needs at least 500MB free on the path's drive; the message explains
                // why it failed.
                if (!CheckCurFreeSpace(out message))
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, message);
                    return;
                }

                // Only the time of day comes from the pickers; the date is the parent panel's
                // current day. For example, pickers at 08:00:00 and 09:30:00 give that range on
                // that day.
                DateTime inputStart = StartTimePicker.GetTime();
                DateTime inputEnd = EndTimePicker.GetTime();
                SYSTEM_TIME curDate = m_parentPanel.GetCurDate();

                DateTime dtStartTime = new DateTime(curDate.wYear, curDate.wMonth, curDate.wDay, inputStart.Hour, inputStart.Minute, inputStart.Second);
                DateTime dtEndTime = new DateTime(curDate.wYear, curDate.wMonth, curDate.wDay, inputEnd.Hour, inputEnd.Minute, inputEnd.Second);

                SYSTEM_TIME stStartTime = SYSTEM_TIME.Now;
                SYSTEM_TIME stEndTime = SYSTEM_TIME.Now;

                // Moves endpoints that fall inside a daylight-saving gap or a repeated hour, and
                // sets their DST flags.
                ConvertDateTimeRangeToSystemTimeRange(dtStartTime, dtEndTime, out stStartTime, out stEndTime);

                // An empty or reversed range is rejected; start equal to end counts as invalid.
                if(stStartTime >= stEndTime)
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strINVALID_TIME_RANGE);
                    return;
                }

                // Stops here when the recorder has no video for the range on this channel, before
                // any session is created.
                if(!m_parent.CheckAvailabilityOfVideoRange(m_parentPanel.GetUuid(), stStartTime, stEndTime))
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strNO_VIDEO_AT_TIME);
                    return;
                }

                // The range is stored in local time for later clamping and progress, and converted
                // to UTC for the session. The conversion uses the zone's base offset in seconds,
                // which leaves out any daylight-saving shift.
                m_searchStartTime = stStartTime;
                m_searchEndTime = stEndTime;
                TimeSection ts = new TimeSection(CommUtil.ConvertSystemTimeToUTCDateTime(m_searchStartTime, (int)m_parentDev.m_TimeZone.GetTimeZoneInfo().BaseUtcOffset.TotalSeconds),
                    CommUtil.ConvertSystemTimeToUTCDateTime(m_searchEndTime, (int)m_parentDev.m_TimeZone.GetTimeZoneInfo().BaseUtcOffset.TotalSeconds));

                // The channel's track id is looked up by uuid; it selects the track in the session
                // and in every later stream request.
                SearchViewMan.ASSIGN_CH_INFO smartChannelInfo = m_parent.m_ltSmartChannelInfo.Find(delegate(SearchViewMan.ASSIGN_CH_INFO c)
                {
                    return c.nUuid == m_parentPanel.GetUuid();
                });

                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CreateSession"), SUB_LOG_TYPE.CALL);
                // The provider writes the new session's name into m_strCurrentVsSession through
                // the ref parameter. A failure is shown to the user as a disk write failure.
                ResultCode errCode = m_vsProvider.CreateSession(ts, m_parentPanel.GetUuid().ToString(), smartChannelInfo.nTrackID, ref m_strCurrentVsSession);
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CreateSession", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strDISK_WRITE_FAIL);
                    return;
                }
                
                #endregion
            }
            else if (CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
            {
                // Stops frame delivery, resets the transport and timeline, and closes the renderer
                // before the loaded session is filtered again.
                RequestMediaControl(false, 0, 0);
                SetPlayControl("NOMEDIA", 0);
                d2dSwapRender.MediaClose();
            }

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetFilter"), SUB_LOG_TYPE.CALL);
            // The filter is built from the figures now drawn on the selected tile, normalized by
            // GetVSFilterInfo. Any failure in this chain only logs and returns, leaving the phase
            // unchanged.
            ResultCode setFilterErrCode = m_vsProvider.SetFilter(GetVSFilterInfo());
            if (setFilterErrCode != ResultCode.Success)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetFilter", setFilterErrCode.ToString()), SUB_LOG_TYPE.RESULT);
                return;
            }

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetDensity"), SUB_LOG_TYPE.CALL);
            // Density is the 1-based combo value, so index 0 sends 1.
            setFilterErrCode = m_vsProvider.SetDensity(cnbDensity.SelectedIndex + 1);
            if (setFilterErrCode != ResultCode.Success)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetDensity", setFilterErrCode.ToString()), SUB_LOG_TYPE.RESULT);
                return;
            }

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetTimeZone"), SUB_LOG_TYPE.CALL);
            // The provider gets the recorder's time zone so that its times match the local times
            // used for requests here.
            setFilterErrCode = m_vsProvider.SetTimeZone(m_parentDev.m_TimeZone.GetTimeZoneInfo());
            if (setFilterErrCode != ResultCode.Success)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetTimeZone", setFilterErrCode.ToString()), SUB_LOG_TYPE.RESULT);
                return;
            }

            // The popup must exist and the phase must be METADATA before StartSummary. Progress
            // and metadata callbacks check both, and callbacks that arrive earlier would otherwise
            // be dropped.
            ShowProgress(true);
            CurrentPhase = VIDEO_SUMMARY_PHASE.METADATA;

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "StartSummary"), SUB_LOG_TYPE.CALL);
            // StartSummary returns the metadata chunks still needed. With one or more, the first
            // chunk is requested here, and OnMetadata chains through the rest one at a time. Only
            // one metadata stream is open at any moment.
            List<TimeSection> arrMetaChunks = m_vsProvider.StartSummary();
            if (arrMetaChunks.Count > 0)
            {
                SetProgressMessage(string.Format("{0} ({1})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strDOWNLOAD_METADATA));
                m_currentMetaChunks = arrMetaChunks;
                m_arrMetaFileName = new string[arrMetaChunks.Count];
                RequestMetadata(0);
                // Locks both the parent and this panel for the whole run; CallbackComplete or
                // StopVideoSummary unlocks them.
                m_parent.UILock(false);
                UILockAll(true);
            }
            else
            {
                // With no chunks to download, an empty file list goes straight to SetMetaDataInfo.
                // It runs on a worker thread so the UI thread doesn't wait on the call.
                SetProgressMessage(string.Format("{0} ({1})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strANALYZE_METADATA));
                Thread thr = new Thread(delegate()
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetMetaDataInfo"), SUB_LOG_TYPE.CALL);
                        ResultCode errCode = m_vsProvider.SetMetaDataInfo(new List<string>());
                        if (errCode != ResultCode.Success)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetMetadataInfo", errCode.ToString()), SUB_LOG_TYPE.RESULT);

                            // VideoDataNotFound leaves the run going, while any other error stops
                            // and closes the session. NoMatchingVideoFound also tells the user
                            // that nothing matched the filter.
                            if (errCode != ResultCode.VideoDataNotFound)
                            {
                                StopVideoSummary();
                            }

                            if (errCode == ResultCode.NoMatchingVideoFound)
                            {
                                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strNO_SEARCH_RESULT);
                            }
                        }
                        else
                        {
                            m_parent.UILock(false);
                            UILockAll(true);
                        }
                    });
                thr.Start();
            }
        }

        /// <summary>
        /// Builds SYSTEM_TIME endpoints with a DST flag taken from the recorder's zone, then
        /// adjusts them around the daylight-saving edges. The skipped hour starts at the DST start
        /// time and lasts 3600 seconds, and the repeated hour is the 3600 seconds before the DST
        /// end time. Both edges come from CommUtil for this channel and year.
        /// </summary>
        private void ConvertDateTimeRangeToSystemTimeRange(DateTime dtStartTime, DateTime dtEndTime, out SYSTEM_TIME stStartTime, out SYSTEM_TIME stEndTime)
        {
            SYSTEM_TIME st = new SYSTEM_TIME(dtStartTime.Year, dtStartTime.Month, dtStartTime.Day, dtStartTime.Hour, dtStartTime.Minute, dtStartTime.Second, 0);
            SYSTEM_TIME et = new SYSTEM_TIME(dtEndTime.Year, dtEndTime.Month, dtEndTime.Day, dtEndTime.Hour, dtEndTime.Minute, dtEndTime.Second, 0);

            SYSTEM_TIME summerDSTStart = CommUtil.GetDaylightSavingStartTime(m_parentPanel.GetUuid(), st.wYear);
            SYSTEM_TIME summerDSTEnd = summerDSTStart.AddSeconds(3600);

            SYSTEM_TIME dstEnd = CommUtil.GetDaylightSavingEndTime(m_parentPanel.GetUuid(), st.wYear);
            SYSTEM_TIME winterDSTEnd = dstEnd.AddSeconds(-3600);

            if (m_parentDev != null)
            {
                st.bDST = m_parentDev.m_TimeZone.IsDaylightSavingTime(st.ToDateTime()) ? (byte)1 : (byte)0;
                et.bDST = m_parentDev.m_TimeZone.IsDaylightSavingTime(et.ToDateTime()) ? (byte)1 : (byte)0;
            }
            // A start inside the skipped hour moves to its end and is flagged DST. For example, if
            // the DST start is 02:00, a start of 02:30 becomes 03:00.
            if (summerDSTStart.ToDateTime() <= st.ToDateTime() && summerDSTEnd.ToDateTime() >= st.ToDateTime())
            {
                st = summerDSTEnd;
                st.bDST = 1;
            }
            // An end inside the skipped hour moves one second before the gap, without the DST
            // flag. With the same 02:00 start, an end of 02:30 becomes 01:59:59.
            if (summerDSTStart.ToDateTime() <= et.ToDateTime() && summerDSTEnd.ToDateTime() >= et.ToDateTime())
            {
                et = summerDSTStart.AddSeconds(-1);
                et.bDST = 0;
            }
            // In the repeated hour, the start is flagged as the first, DST occurrence and the end
            // as the second, standard occurrence. A range inside that hour therefore covers both
            // passes through it.
            if (winterDSTEnd.ToDateTime() <= st.ToDateTime() && st.ToDateTime() <= winterDSTEnd.AddSeconds(3599).ToDateTime())
            {
                st.bDST = 1;
            }
            if (winterDSTEnd.ToDateTime() <= et.ToDateTime() && et.ToDateTime() <= winterDSTEnd.AddSeconds(3599).ToDateTime())
            {
                et.bDST = 0;
            }

            stStartTime = st;
            stEndTime = et;
        }

        /// <summary>
        /// Opens a metadata stream for one chunk. The chunk's UTC bounds become recorder-local
        /// SYSTEM_TIMEs through CommUtil's time_t conversion and the recorder's zone. The request
        /// carries XML metadata over TCP and sends frames to OnMetadata.
        /// </summary>
        private void RequestMetadata(int metaChunkIndex)
        {
            MediaReq medReq = new MediaReq();
            medReq.Uuid = m_parentPanel.GetUuid();
            medReq.ParentUuid = m_parentDev.ParentUuid;

            MediaReq.TimeInfo timeInfo = new MediaReq.TimeInfo();
            
            timeInfo.m_tStart = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)CommUtil.ConvertDateTimeToLocalTimeT(m_currentMetaChunks[metaChunkIndex].StartTime));
            timeInfo.m_tEnd = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)CommUtil.ConvertDateTimeToLocalTimeT(m_currentMetaChunks[metaChunkIndex].EndTime));

            medReq.m_lstTime = new List<MediaReq.TimeInfo>() { timeInfo };

            SearchViewMan.ASSIGN_CH_INFO smartChannelInfo = m_parent.m_ltSmartChannelInfo.Find(delegate(SearchViewMan.ASSIGN_CH_INFO c)
            {
                return c.nUuid == medReq.Uuid;
            });

            medReq.m_nTrackID = smartChannelInfo.nTrackID;
            medReq.m_nStreamType = STREAM_TYPE.STREAM_TCPMETA;
            medReq.m_nMetadataType = METADATA_TYPE.METADATA_XML;
            medReq.D_OnMedia = OnMetadata;

            // The id and index are stored before the request is sent, so OnMetadata and
            // StopVideoSummary can close this stream and find its chunk.
            m_nCurrentMediaID = medReq.m_nMediaID;
            m_nCurrentMetaChunkIndex = metaChunkIndex;

            // The file name holds the chunk's start date and time, its end time and the four-digit
            // track id. For example, a chunk from 10:00:00 to 10:05:00 on track 3 gives
            // <work>\VideoSummaryFiles\yyyyMMdd_100000_100500_ID_0003.txt.
            String strFilePath = String.Format("{0}\\{1}_{2}_ID_{3:d04}.txt", m_strTempFilePath, m_currentMetaChunks[metaChunkIndex].StartTime.ToString("yyyyMMdd_HHmmss"),
                                            m_currentMetaChunks[metaChunkIndex].EndTime.ToString("HHmmss"), smartChannelInfo.nTrackID);
            m_arrMetaFileName[metaChunkIndex] = strFilePath;
            // The file is opened before MEDIA_OPEN goes out, so the first frames already have a
            // target. FileMode.Create truncates any file of the same name.
            m_metadataWriter = new FileStream(m_arrMetaFileName[metaChunkIndex], FileMode.Create, FileAccess.Write);

            RequestObj reqObj = new RequestObj(REQ_TYPE.MEDIA_OPEN);
            reqObj.m_lstData.Add(medReq);
            Del_Request(ref reqObj);
        }

        /// <summary>
        /// Works only when a summary is loaded; clicks in any other phase do nothing.
        /// </summary>
        private void btnExport_Click(object sender, EventArgs e)
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
            {
                string strFilePath = string.Empty;

                SaveFileDialog dlg = new SaveFileDialog();
                dlg.Title = "Select a location to export a video summary.";
                dlg.Filter = "SEC|*.sec";
                dlg.FileName = "VideoSummary";

                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    strFilePath = dlg.FileName;
                }
                else
                {
                    return;
                }

                // Playback is stopped at the current timeline position, and the parent window is
                // disabled until CallbackComplete or a cancel re-enables it.
                RequestMediaControl(false, 0, vsTimeLine.Value);

                m_parent.EnableWindow(false);
                ShowProgress(true);
                SetProgressMessage(m_parent.m_Strings.strEXPORT_IN_PROGRESS);

                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "ExportResultVideo"), SUB_LOG_TYPE.CALL);
                // The second argument points the export at the install folder's System directory.
                // On failure the window and popup are restored, and only DiskNoFreeSpace is shown
                // to the user.
                ResultCode errCode = m_vsProvider.ExportResultVideo(strFilePath, System.IO.Path.Combine(CommUtil.GetInstPathRegValue(), "System"));
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "Export", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                    m_parent.EnableWindow(true);
                    ShowProgress(false);

                    if (errCode == ResultCode.DiskNoFreeSpace)
                    {
                        m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strDISK_WRITE_FAIL);
                    }
                    return;
                }

                // EXPORT is set only after the call succeeds. Export progress or completion that
                // arrives before this line sees STARTED and is ignored.
                CurrentPhase = VIDEO_SUMMARY_PHASE.EXPORT;
            }
        }

        /// <summary>
        /// Locking first clears every toggled area button and re-runs StartOrStopDrawingArea, so
        /// drawing mode ends and zoom returns. When unlocking, the phase decides the rest: STARTED
        /// enables the transport and export and freezes the time pickers, while other phases do the
        /// reverse. Play and stop are chosen by whether the timeline speed is 0. The path controls
        /// follow the phase alone, enabled in NONE and STARTED whether locked or not.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (btnVideoSummary.InvokeRequired)
            {
                // Callers on provider threads are re-posted to the UI thread with the same
                // argument.
                this.Invoke(new UILockAllDelegate(UILockAll), bLock);
                return;
            }

            if (bLock)
            {
                if (btnAreaLine.ButtonToggled)
                {
                    btnAreaLine.ButtonToggled = false;
                }
                if (btnAreaPolygon.ButtonToggled)
                {
                    btnAreaPolygon.ButtonToggled = false;
                }
                if (btnAreaRect.ButtonToggled)
                {
                    btnAreaRect.ButtonToggled = false;
                }
                if (btnAreaROE.ButtonToggled)
                {
                    btnAreaROE.ButtonToggled = false;
                }

                StartOrStopDrawingArea();
            }

            d2dSwapRender.Enabled = !bLock;
            lblRightTitle.Enabled = !bLock;
            
            cnbDensity.Enabled = !bLock;

            lblArea.Enabled = !bLock;
            btnAreaLine.Enabled = !bLock;
            btnAreaPolygon.Enabled = !bLock;
            btnAreaRect.Enabled = !bLock;
            btnAreaROE.Enabled = !bLock;
            btnVideoSummary.Enabled = !bLock;

            lblDensity.Enabled = !bLock;
            lblRightTitle.Enabled = !bLock;
            ListVideoSummary.Enabled = !bLock;

            if (!bLock)
            {
                if (CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
                {
                    StartTimePicker.Enabled = false;
                    EndTimePicker.Enabled = false;
                    lblTime.Enabled = false;
                    lblTimeSpliter.Enabled = false;

                    vsTimeLine.Enabled = true;
                    FastBackwardBtn.Enabled = true;

                    if (vsTimeLine.Speed == 0)
                    {
                        StopBtn.Enabled = false;
                        PlayBtn.Enabled = true;
                    }
                    else
                    {
                        StopBtn.Enabled = true;
                        PlayBtn.Enabled = false;
                    }

                    FastForwardBtn.Enabled = true;
                    chkTimeStamp.Enabled = true;
                    btnExport.Enabled = true;
                }
                else
                {
                    StartTimePicker.Enabled = true;
                    EndTimePicker.Enabled = true;
                    lblTime.Enabled = true;
                    lblTimeSpliter.Enabled = true;

                    vsTimeLine.Enabled = false;
                    FastBackwardBtn.Enabled = false;
                    StopBtn.Enabled = false;
                    PlayBtn.Enabled = false;
                    FastForwardBtn.Enabled = false;
                    chkTimeStamp.Enabled = false;
                    btnExport.Enabled = false;
                }
            }
            else
            {
                StartTimePicker.Enabled = false;
                EndTimePicker.Enabled = false;
                lblTime.Enabled = false;
                lblTimeSpliter.Enabled = false;

                chkTimeStamp.Enabled = false;
                btnExport.Enabled = false;
            }

            if (CurrentPhase == VIDEO_SUMMARY_PHASE.NONE || CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
            {
                btn_SummaryPath.Enabled = true;
                txt_SummaryPath.Enabled = true;
                lbl_Path.Enabled = true;
            }
            else
            {
                btn_SummaryPath.Enabled = false;
                txt_SummaryPath.Enabled = false;
                lbl_Path.Enabled = false;
            }
        }

        /// <summary>
        /// Fills the pickers from an outside search range; only their time of day is used when a
        /// summary starts.
        /// </summary>
        public void SetSearchTimeRage(DateTime searchStartTime, DateTime searchEndTime)
        {
            StartTimePicker.SetTime(searchStartTime);
            EndTimePicker.SetTime(searchEndTime);
        }

        public void SetRequest(IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
        }

        /// <summary>
        /// Handles frames of the open metadata stream. Either event type ends the current chunk:
        /// its file is closed, its stream is closed, and the next chunk is requested. If the chunk
        /// was the last, the files go to the provider instead. Data frames are appended to the
        /// chunk file while free space holds.
        /// </summary>
        public int OnMetadata(MediaObj medObj)
        {
            foreach (MetaFrame metaFrame in medObj.m_lstFrame)
            {
                if ((metaFrame.nMediaType == MEDIA_TYPE.METADATA_EVENT) || (metaFrame.nMediaType == MEDIA_TYPE.METADATA_EVENT_246)) // EOF
                {
                    if (m_metadataWriter != null)
                    {
                        m_metadataWriter.Close();
                        m_metadataWriter.Dispose();
                        m_metadataWriter = null;
                    }

                    // The stream is closed before anything else is requested, so only one metadata
                    // stream stays open.
                    RequestMediaClose(m_parentPanel.GetUuid(), m_parentDev.Uuid, m_nCurrentMediaID, STREAM_TYPE.STREAM_TCPMETA);

                    // Count equal to index + 1 means the chunk just ended was the last; for
                    // example, with 3 chunks, index 2 ends the download. Only METADATA_EVENT
                    // starts the analysis step.
                    if (m_currentMetaChunks.Count == m_nCurrentMetaChunkIndex + 1)
                    {
                        if (metaFrame.nMediaType == MEDIA_TYPE.METADATA_EVENT)
                        {
                            SetProgressMessage(string.Format("{0} ({1})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strANALYZE_METADATA));

                            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetMetaDataInfo"), SUB_LOG_TYPE.CALL);
                            // Passes all chunk files in chunk order; the provider answers through
                            // CallbackSummaryMetadata.
                            ResultCode errCode = m_vsProvider.SetMetaDataInfo(m_arrMetaFileName.ToList());
                            if (errCode != ResultCode.Success)
                            {
                                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetMetadataInfo", errCode.ToString()), SUB_LOG_TYPE.RESULT);

                                // As when there are no chunks, VideoDataNotFound keeps the run
                                // going, and NoMatchingVideoFound also warns the user.
                                if (errCode != ResultCode.VideoDataNotFound)
                                {
                                    StopVideoSummary();
                                }

                                if (errCode == ResultCode.NoMatchingVideoFound)
                                {
                                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strNO_SEARCH_RESULT);
                                }
                            }
                        }
                    }
                    else
                    {
                        RequestMetadata(m_nCurrentMetaChunkIndex + 1);
                    }
                }
                else if (metaFrame.nMediaType == MEDIA_TYPE.METADATA)
                {
                    string msg = string.Empty;
                    // During METADATA the check needs 20MB free. A failed check stops the run on
                    // the UI thread and shows the reason.
                    if (CheckCurFreeSpace(out msg))
                    {
                        if (m_metadataWriter != null)
                        {
                            m_metadataWriter.Write(metaFrame.m_btFrame, 0, metaFrame.m_btFrame.Length);
                            // Progress comes from the frame's recording time against the search
                            // range, which maps to the 0 to 5 band.
                            UpdateVideoSummaryProgress(CaculateProgress(metaFrame.m_tRecTime.Ticks));
                        }
                        else
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Warning: {0}, {1}", "OnMetadata", "metadata writer is null"), SUB_LOG_TYPE.RESULT);
                        }
                    }
                    else
                    {
                        this.Invoke(new Action(() =>
                        {
                            {
                                StopVideoSummary();
                                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, msg);
                            }
                        }));
                    }
                }
            }

            return 0;
        }

        /// <summary>
        /// Overall progress runs in bands: metadata download 0 to 5, provider metadata progress 5
        /// to 10, video download 10 to 40, summary building 40 to 100. In METADATA a provider value
        /// p maps to 5 + p*5, so 0.5 gives 7.5. In EXPORT it maps to p*100, so 0.5 gives 50. In
        /// other phases the delete progress that also arrives here is ignored.
        /// </summary>
        private void CallbackProgress(float progress)
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA)
            {
                UpdateVideoSummaryProgress(5 + progress * 5);
            }
            else if (CurrentPhase == VIDEO_SUMMARY_PHASE.EXPORT)
            {
                UpdateVideoSummaryProgress(progress * 100);
            }
        }

        /// <summary>
        /// Works during VIDEO and SUMMARY. Once currentTime passes 1000 and nothing is playing yet,
        /// the partial summary starts playing. Duration is checked for zero before dividing.
        /// </summary>
        private void CallbackProgressSummary(int currentTime)
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO || CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
            {
                if (vsTimeLine.PlayStatus == false && currentTime > 1000)
                {
                    StartCurrentVsSession();
                }

                Int64 duration = vsTimeLine.Duration;
                if (duration == 0)
                {
                    if (CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
                    {
                        UpdateVideoSummaryProgress(0);
                    }

                    vsTimeLine.Progress = 0;
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackProgressSummary", "vsTimeLine.Duration is zero"), SUB_LOG_TYPE.RESULT);
                    return;
                }
                if (CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
                {
                    // In SUMMARY overall progress is 40 + 60 * currentTime / duration; for
                    // example, 500 of 1000 gives 70.
                    UpdateVideoSummaryProgress(40 + ((double)currentTime / (double)duration) * 60);
                }

                // The timeline takes an integer percent, so 500 of 1000 gives 50.
                vsTimeLine.Progress = (currentTime * 100) / (int)duration;
                if(vsTimeLine.Duration == 0)
                {
                    if (CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
                    {
                        UpdateVideoSummaryProgress(0);
                    }

                    vsTimeLine.Progress = 0;
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackProgressSummary", "vsTimeLine.Duration is zero"), SUB_LOG_TYPE.RESULT);
                }
            }
        }

        /// <summary>
        /// Acts only in METADATA, when the provider has analysed the metadata and named the
        /// recorded sections it needs as video. A null list is only logged. An empty list has no
        /// video to fetch and goes straight to summary building. Otherwise every section is fetched
        /// in one backup stream.
        /// </summary>
        private void CallbackSummaryMetadata(List<TimeSection> movieSecions, int nTotalVideoTime)
        {
            if (movieSecions == null)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "movie secion is null"), SUB_LOG_TYPE.RESULT);
                return;
            }

            if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA)
            {
                // First video requests
                if (movieSecions.Count == 0)
                {
                    // No entered movie chunks
                    try
                    {
                        // With nothing to download, the provider is told right away that video
                        // data is complete, and the phase skips VIDEO.
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CompleteVideoData"), SUB_LOG_TYPE.CALL);
                        ResultCode errCode = m_vsProvider.CompleteVideoData();
                        if (errCode != ResultCode.Success)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CompleteVideoData", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        }

                        SetProgressMessage(string.Format("{0} ({1})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strCREATE_SUMMARIZED_VIDEO));
                        CurrentPhase = VIDEO_SUMMARY_PHASE.SUMMARY;

                        // The timeline's duration is the provider's total summary length, and
                        // CallbackProgressSummary divides by it.
                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => vsTimeLine.Duration = nTotalVideoTime));
                        }
                        else
                        {
                            vsTimeLine.Duration = nTotalVideoTime;
                        }

                        if (nTotalVideoTime == 0)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "nTotalVideoTime is zero"), SUB_LOG_TYPE.RESULT);
                        }
                    }
                    catch(NullReferenceException)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "null exception while movie section count is zero"), SUB_LOG_TYPE.RESULT);
                    }
                }
                else
                {
                    try
                    {
                        // The previous section's end detects sections that share a boundary tick.
                        UInt32 prevEndTicks = 0;
                        SetProgressMessage(string.Format("{0} ({1}. {2})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strDOWNLOAD_VIDEO, m_parent.m_Strings.strCREATE_SUMMARIZED_VIDEO));

                        // Request movie chunks
                        MediaReq backupReq = new MediaReq();
                        backupReq.Uuid = m_parentPanel.GetUuid();
                        backupReq.ParentUuid = m_parentDev.Uuid;
                        backupReq.m_nStreamType = STREAM_TYPE.STREAM_TCPBACKUP;
                        foreach (TimeSection ts in movieSecions)
                        {
                            if (ts == null)
                            {
                                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "section is null"), SUB_LOG_TYPE.RESULT);
                            }

                            MediaReq.TimeInfo time = new MediaReq.TimeInfo();
                            time.m_tStart = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)(CommUtil.ConvertDateTimeToLocalTimeT(ts.StartTime)));
                            // Sections are clamped to the search range so no video outside it is
                            // downloaded.
                            if (m_searchStartTime > time.m_tStart)
                            {
                                // Replace with search start time
                                time.m_tStart = m_searchStartTime;
                            }

                            time.m_tEnd = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)(CommUtil.ConvertDateTimeToLocalTimeT(ts.EndTime)));
                            if (m_searchEndTime < time.m_tEnd)
                            {
                                // Replace with search end time
                                time.m_tEnd = m_searchEndTime;
                            }

                            // Lengths are inclusive, so a section starting where the previous one
                            // ended would count the shared tick twice; one is subtracted. For
                            // example, 100 to 199 and 199 to 299 give 100 + 101 - 1 = 200.
                            if (time.m_tStart.Ticks == prevEndTicks)
                            {
                                m_sectionTotalTime--;
                            }
                            prevEndTicks = time.m_tEnd.Ticks;

                            m_sectionTotalTime += time.m_tEnd.Ticks - time.m_tStart.Ticks + 1;
                            backupReq.m_lstTime.Add(time);
                        }

                        // The provider's own list is kept, in the provider's order, so
                        // chunk-finish frames can be mapped back to an index it understands.
                        m_currentBackupChunks = movieSecions;

                        SearchViewMan.ASSIGN_CH_INFO smartChannelInfo = m_parent.m_ltSmartChannelInfo.Find(delegate(SearchViewMan.ASSIGN_CH_INFO c)
                        {
                            return c.nUuid == backupReq.Uuid;
                        });
                        backupReq.m_nTrackID = smartChannelInfo.nTrackID;
                        // Backup frames go to OnMedia, which accepts them only in the VIDEO phase.
                        backupReq.D_OnMedia = OnMedia;

                        // File must be stored large storage on normal usage
                        m_strCurrentSecFileName = "VSSource";
                        List<SecWriter.PrivacyMasking> lstPrivacyMask = new List<SecWriter.PrivacyMasking>();
                        
                        // The .sec writer is created before the stream opens, so the first frames
                        // already have a writer. The model and camera name come from the parent
                        // for this channel.
                        m_secWriter = new SecWriter(m_strTempFilePath, m_strCurrentSecFileName + ".sec",
                                                    m_parent.GetModelNamebyCamUID(m_parentPanel.GetUuid().ToString()), m_parent.GetCameraName(m_parentPanel.GetUuid().ToString()),
                                                    string.Empty, smartChannelInfo.nTrackID, 0, (lstPrivacyMask == null) ? null : lstPrivacyMask.ToArray(), false, string.Empty, string.Empty, string.Empty, false, SecWriter.MULTI_BACKUP_TYPE.NONE);

                        RequestObj reqObj = new RequestObj(REQ_TYPE.MEDIA_OPEN);
                        reqObj.m_lstData.Add(backupReq);

                        Del_Request(ref reqObj);

                        // The id is read after Del_Request returns and is used later to close the
                        // backup stream.
                        m_nCurrentMediaID = backupReq.m_nMediaID;

                        if (this.InvokeRequired)
                        {
                            this.Invoke(new Action(() => vsTimeLine.Duration = nTotalVideoTime));
                        }
                        else
                        {
                            vsTimeLine.Duration = nTotalVideoTime;
                        }

                        if (nTotalVideoTime == 0)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "nTotalVideoTime is zero"), SUB_LOG_TYPE.RESULT);
                        }
                    }
                    catch (NullReferenceException)
                    {
                        // Logs each reference that could have been null, to locate the failure.
                        // The method then moves on to VIDEO as after a success.
                        if(m_parentPanel == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parentPanel is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parentDev == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parentDev is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parentDev.m_TimeZone == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parentDev.m_TimeZone is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parent == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parent is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parent.m_ltSmartChannelInfo == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parent.m_ltSmartChannelInfo is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(this == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "this is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_strTempFilePath == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_strTempFilePath is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parent.GetModelNamebyCamUID(m_parentPanel.GetUuid().ToString()) == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parent.GetModelNamebyCamUID(m_parentPanel.GetUuid().ToString()) is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(m_parent.GetCameraName(m_parentPanel.GetUuid().ToString()) == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "m_parent.GetCameraName(m_parentPanel.GetUuid().ToString()) is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(Del_Request == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "Del_Request is null"), SUB_LOG_TYPE.RESULT);
                        }
                        if(vsTimeLine == null)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "vsTimeLine is null"), SUB_LOG_TYPE.RESULT);
                        }

                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "something else is null"), SUB_LOG_TYPE.RESULT);
                    }

                    // VIDEO is set after the request is sent, so OnMedia frames that arrive before
                    // this line are ignored.
                    CurrentPhase = VIDEO_SUMMARY_PHASE.VIDEO;
                }
            }
        }

        /// <summary>
        /// Shared by the single-session and delete-all completions. It only raises the flag that
        /// the waiting loops poll.
        /// </summary>
        private void CallbackCompleteDelete(string deletePath)
        {
            m_bDeleteCompleted = true;

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Info: {0}, {1}. {2}", "CallbackCompleteDelete", "session delete completed", deletePath), SUB_LOG_TYPE.RESULT);
        }

        /// <summary>
        /// One handler for two completions, told apart by phase. After summary building, the
        /// history is refreshed, the result becomes playable and the UI is unlocked. After an
        /// export, the parent window is re-enabled. Both return to STARTED.
        /// </summary>
        private void CallbackComplete()
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
            {
                SearchVideoSummaryHistory(txt_SummaryPath.Text, m_parentPanel.GetUuid());

                CurrentPhase = VIDEO_SUMMARY_PHASE.STARTED;

                ShowProgress(false);

                m_parent.UILock(true);
                UILockAll(false);

                vsTimeLine.Progress = 100;
            }
            else if (CurrentPhase == VIDEO_SUMMARY_PHASE.EXPORT)
            {
                m_parent.EnableWindow(true);
                ShowProgress(false);

                CurrentPhase = VIDEO_SUMMARY_PHASE.STARTED;
            }
        }

        /// <summary>
        /// Receives playback frames from the provider. End of file pauses at the last frame time.
        /// Broken-file frames are skipped. Successful frames move the timeline and are drawn as
        /// MJPEG I-frames. Any other result clears the tile's figures and resets the transport.
        /// </summary>
        private void CallbackFrame(ResultCode result, int frameTime, byte[] frame, int width, int height, string meta)
        {
            if (result == ResultCode.VideoFileReadEnded)
            {
                RequestMediaControl(false, 0, frameTime);
                SetPlayControl("STOP", 0);
            }
            else if (result == ResultCode.SkipFrameCauseOfBrokenFile)
            {
                return;
            }
            else if (result == ResultCode.Success)
            {
                if (this.InvokeRequired)
                {
                    this.Invoke(new Action(() => vsTimeLine.Value = frameTime));
                }
                else
                {
                    vsTimeLine.Value = frameTime;
                }

                VideoFrame videoFrame = new VideoFrame();
                videoFrame.m_btFrame = frame;
                videoFrame.m_nFrameType = FRAME_TYPE.I_FRAME;
                videoFrame.m_nCodecType = CODEC_TYPE.CODEC_MJPEG;
                videoFrame.m_nWidth = (UInt16)width;
                videoFrame.m_nHeight = (UInt16)height;
                videoFrame.m_nTimeStamp = (UInt32)frameTime;

                MediaObj videoList = new MediaObj();

                // The timestamp box turns the metadata overlay on and off. When it is on, a
                // non-empty meta string is parsed into the overlay, and an empty one draws an
                // empty overlay.
                d2dSwapRender.ShowMeta(chkTimeStamp.Checked);
                if (chkTimeStamp.Checked)
                {
                    if (meta != null && meta.Length > 0)
                    {
                        MetaInfo metaInfo = new MetaInfo();
                        metaInfo.m_strMetaData = meta;
                        metaInfo.m_XMLType = typeof(string);
                        metaInfo.ParseMetaDataList();

                        videoList.m_MetaInfo = metaInfo;
                    }
                    else
                    {
                        videoList.m_MetaInfo = new MetaInfo();
                    }
                }

                videoList.m_lstFrame.Add(videoFrame);
                d2dSwapRender.OnMedia(videoList);
            }
            else
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackFrame", result.ToString()), SUB_LOG_TYPE.RESULT);

                m_parentPanel.GetSmartXScreen().ResetFigureList_SelectedTile();
                RequestMediaControl(false, 0, vsTimeLine.Value);
                SetPlayControl("NOMEDIA", 0);
            }
        }

        /// <summary>
        /// NotEnoughMemory stops and clears only while a summary is being built, not when idle or
        /// loaded. DiskFull stops and clears in any phase, and DiskNoFreeSpace only warns. Every
        /// error is logged.
        /// </summary>
        private void CallbackError(ResultCode errorCode, string errorMsg)
        {
            if (errorCode == ResultCode.NotEnoughMemory)
            {
                if (m_currentPhase != VIDEO_SUMMARY_PHASE.NONE && m_currentPhase != VIDEO_SUMMARY_PHASE.STARTED)
                {
                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_SYSTEM_MEMORY_FULL_WARNING").Replace("\\n", "\n"));
                    StopVideoSummary();
                    ClearVideoSummaryResult();
                }
            }
            else if (errorCode == ResultCode.DiskFull)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, Language.GetInstance().GetText("IDS_CMS_HDD_FULL").Replace("\\n", "\n"));
                StopVideoSummary();
                ClearVideoSummaryResult();
            }
            else if (errorCode == ResultCode.DiskNoFreeSpace)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, m_parent, m_parent, m_parent.m_Strings.strDISK_WRITE_FAIL);
            }

            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackError", errorCode.ToString()), SUB_LOG_TYPE.RESULT);
        }

        /// <summary>
        /// Accepts backup frames only in VIDEO; in other phases they are dropped. Control frames
        /// mark chunk and slice ends, end of stream, or an error, and video frames are written to
        /// .sec files. Any exception is logged and the frame batch is dropped, and the method
        /// returns 0.
        /// </summary>
        public int OnMedia(MediaObj medObj)
        {
            try
            {
                if (CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO)
                {
                    int nLength = medObj.m_lstFrame.Count;
                    for (int i = 0; i < nLength; i++)
                    {
                        BaseFrame baseFrame = medObj.m_lstFrame[i];
                        VideoFrame videoFrame = baseFrame as VideoFrame;

                        // A frame that isn't a VideoFrame ends processing of the whole batch,
                        // including the frames after it.
                        if (videoFrame == null)
                        {
                            return 0;
                        }

                        // End of stream closes the backup stream and tells the provider video data
                        // is complete. The phase moves to SUMMARY, and the provider then reports
                        // through CallbackProgressSummary and CallbackComplete.
                        if (videoFrame.nMediaType == MEDIA_TYPE.MEDIA_EOF)
                        {
                            RequestMediaClose(m_parentPanel.GetUuid(), m_parentDev==null? Guid.Empty : m_parentDev.Uuid, m_nCurrentMediaID, STREAM_TYPE.STREAM_TCPBACKUP);
                            SetProgressMessage(string.Format("{0} ({1})", m_parent.m_Strings.strVIDEO_SUMMARY_PROGRESS, m_parent.m_Strings.strCREATE_SUMMARIZED_VIDEO));
                            CurrentPhase = VIDEO_SUMMARY_PHASE.SUMMARY;

                            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CompleteVideoData"), SUB_LOG_TYPE.CALL);
                            ResultCode errCode = m_vsProvider.CompleteVideoData();
                            if (errCode != ResultCode.Success)
                            {
                                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CompleteVideoData", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                            }
                        }
                        else if (videoFrame.nMediaType == MEDIA_TYPE.BACKUP_CHUNK_FINISH)
                        {
                            if (m_currentBackupChunks != null)
                            {
                                // The frame time is converted to UTC with the base offset, the
                                // same way the sections were. A recorder of null uses offset 0.
                                System.DateTime dtFrameTime = CommUtil.ConvertSystemTimeToUTCDateTime(videoFrame.m_tRecTime, m_parentDev == null ? 0 : (int)m_parentDev.m_TimeZone.GetTimeZoneInfo().BaseUtcOffset.TotalSeconds);
                                // Milliseconds are stripped from the section bounds because frame
                                // times carry whole seconds. For example, 10:00:00.400 to
                                // 10:05:00.900 is compared as 10:00:00 to 10:05:00. The first
                                // matching section's index goes to the provider.
                                int chunkIndex = m_currentBackupChunks.FindIndex(m => m.StartTime.AddMilliseconds(-m.StartTime.Millisecond) <= dtFrameTime && m.EndTime.AddMilliseconds(-m.EndTime.Millisecond) >= dtFrameTime);
                                if (chunkIndex >= 0)
                                {
                                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "OnChunkFinish"), SUB_LOG_TYPE.CALL);
                                    ResultCode errCode = m_vsProvider.OnChunkFinish(chunkIndex);
                                    if (errCode != ResultCode.Success)
                                    {
                                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "OnChunkFinish", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                                    }
                                }
                            }
                        }
                        else if (videoFrame.nMediaType == MEDIA_TYPE.BACKUP_CHUNK_SLICE_END)
                        {
                            if (m_secWriter != null)
                            {
                                // The lock keeps the close from overlapping a frame write. Setting
                                // the writer to null makes the next data frame open a fresh file.
                                lock (m_secWriter)
                                {
                                    m_secWriter.Close();
                                    m_secWriter = null;
                                }

                                DirectoryInfo dInfo = new DirectoryInfo(m_strTempFilePath);
                                // Every .sec file under the work folder whose name contains the
                                // base name is handed to the provider.
                                FileInfo[] files = dInfo.GetFiles("*" + m_strCurrentSecFileName + "*.sec");
                                foreach (FileInfo fi in files)
                                {
                                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetVideoDataInfo"), SUB_LOG_TYPE.CALL);
                                    ResultCode errCode = m_vsProvider.SetVideoDataInfo(fi.FullName);
                                    if (errCode != ResultCode.Success)
                                    {
                                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetVideoDataInfo", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                                    }
                                }
                            }
                            else
                            {
                                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Error: {0}, {1}", "BACKUP_CHUNK_SLICE_END", "SEC Writer is null"), SUB_LOG_TYPE.RESULT);
                            }
                        }
                        else if (videoFrame.nMediaType == MEDIA_TYPE.ERROR)
                        {
                            // A stream error stops the run on the UI thread.
                            this.Invoke(new Action(() =>
                            {
                                {
                                    StopVideoSummary();
                                }
                            }));
                        }
                        else
                        {
                            string msg = string.Empty;
                            // During VIDEO the check needs 20MB free. A failed check stops the run
                            // and warns, unless the run has already ended.
                            if (CheckCurFreeSpace(out msg))
                            {
                                // Frames whose day of month differs from the search start's day
                                // are dropped.
                                if (videoFrame.m_tRecTime.wDay != m_searchStartTime.wDay) // Drop different day video
                                    return 0;

                                // Created on first use after each slice end, with the same
                                // settings as in CallbackSummaryMetadata.
                                if (m_secWriter == null)
                                {
                                    SearchViewMan.ASSIGN_CH_INFO smartChannelInfo = m_parent.m_ltSmartChannelInfo.Find(delegate(SearchViewMan.ASSIGN_CH_INFO c)
                                    {
                                        return c.nUuid == medObj.m_Uuid;
                                    });

                                    // File must be stored large storage on normal usage
                                    m_strCurrentSecFileName = "VSSource";
                                    List<SecWriter.PrivacyMasking> lstPrivacyMask = new List<SecWriter.PrivacyMasking>();
                                    m_secWriter = new SecWriter(m_strTempFilePath, m_strCurrentSecFileName + ".sec",
                                                                                m_parent.GetModelNamebyCamUID(m_parentPanel.GetUuid().ToString()), m_parent.GetCameraName(m_parentPanel.GetUuid().ToString()),
                                                                                string.Empty, smartChannelInfo.nTrackID, 0, (lstPrivacyMask == null) ? null : lstPrivacyMask.ToArray(), false, string.Empty, string.Empty, string.Empty, false, SecWriter.MULTI_BACKUP_TYPE.NONE);
                                }

                                UpdateVideoSummaryProgress(CaculateProgress(videoFrame.m_tRecTime.Ticks));

                                // The recording time is rewritten to UTC, with milliseconds
                                // zeroed, before it is stored. Progress above used the local time.
                                System.DateTime dt = CommUtil.ConvertSystemTimeToUTCDateTime(videoFrame.m_tRecTime, m_parentDev == null ? 0 : (int)m_parentDev.m_TimeZone.GetTimeZoneInfo().BaseUtcOffset.TotalSeconds);
                                videoFrame.m_tRecTime = new SYSTEM_TIME(dt.Year, dt.Month, dt.Day, dt.Hour, dt.Minute, dt.Second, 0);

                                int nRet = 0;
                                lock (m_secWriter)
                                {
                                    nRet = m_secWriter.WriteVideoFrame(videoFrame);
                                }
                                // A failed write is only logged, and the next frame is still
                                // written.
                                if (nRet != (int)RES_CODE.RES_SUCCESS)
                                {
                                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Error: {0}, {1}", "WriteVideoFrame error", ((RES_CODE)nRet).ToString()), SUB_LOG_TYPE.RESULT);
                                }
                            }
                            else
                            {
                                if (CurrentPhase != VIDEO_SUMMARY_PHASE.NONE && CurrentPhase != VIDEO_SUMMARY_PHASE.STARTED)
                                {
                                    StopVideoSummary();
                                    m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, msg);
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Error: {0}, {1}", "OnMedia", ex.ToString()), SUB_LOG_TYPE.RESULT);
            }

            return 0;
        }

        /// <summary>
        /// Each show builds a new popup whose cancel button calls StopVideoSummary. Hiding closes
        /// and disposes it and sets m_progress to null, so later message and progress updates are
        /// skipped.
        /// </summary>
        public void ShowProgress(bool bShow)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeleShowProgress(ShowProgress), bShow);
                return;
            }

            if (bShow)
            {
                m_progress = new DllSearchViewMan.Popup.ProgressPopUp(m_parent);
                m_progress.WindowTitle = m_parent.m_Strings.strVIDEO_SUMMARY;
                m_progress.iProgress = 0;
                m_progress.sCancelText = m_parent.m_Strings.strVIDEO_SUMMARY_CANCEL;
                m_progress.BtnStopText = m_parent.m_Strings.strCANCEL;
                m_progress.ProgressCancel += new DllSearchViewMan.Popup.ProgressDelegate(StopVideoSummary);
                m_progress.TopMost = true;
                m_progress.Show();
            }
            else
            {
                if (m_progress != null)
                {
                    if (!m_progress.IsDisposed)
                    {
                        m_progress.Close(false);
                        m_progress.Dispose();
                    }
                    m_progress = null;
                }

            }
        }

        /// <summary>
        /// Posts to the UI thread, and does nothing when the popup is missing or already disposed.
        /// </summary>
        private void SetProgressMessage(string message)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeleSetProgressMessage(SetProgressMessage), message);
                return;
            }

            if (m_progress != null && !m_progress.IsDisposed)
            {
                m_progress.sMessage = message;
            }
        }

        /// <summary>
        /// Turns a frame time into overall progress for the current phase; phases other than
        /// METADATA and VIDEO return 0.
        /// </summary>
        private double CaculateProgress(UInt32 currentTicks)
        {
            // An unsigned subtraction: a time before the search start wraps to a very large value,
            // and the clamps below turn it into 100 percent.
            UInt32 nPosition = currentTicks - m_searchStartTime.Ticks;
            double progress = 0;

            if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA)
            {
                // METADATA progress is the position in the search range, clamped to 0 to 100 and
                // scaled into the 0 to 5 band. For example, 1800 into a range of 3600 gives 50,
                // which becomes 2.5.
                UInt32 nTotalRange = m_searchEndTime.Ticks - m_searchStartTime.Ticks;
                progress = (Convert.ToDouble(nPosition) / Convert.ToDouble(nTotalRange)) * 100;

                if (progress < 0)
                {
                    progress = 0;
                }
                else if (progress > 100)
                {
                    progress = 100;
                }

                progress = progress * 0.05; // (UPDPROGRESS META)
            }
            else if (CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO)
            {
                // VIDEO progress counts distinct frame positions instead of elapsed time, so gaps
                // between sections don't skip ahead.
                if (nPosition != m_previousPositon)
                {
                    m_previousPositon = nPosition;
                    m_validPosition++;
                }
                progress = (Convert.ToDouble(m_validPosition) / Convert.ToDouble(m_sectionTotalTime)) * 100;

                if (progress < 0)
                {
                    progress = 0;
                }
                else if (progress > 100)
                {
                    progress = 100;
                }

                // The share of distinct positions out of m_sectionTotalTime maps into the 10 to 40
                // band. For example, 50 of 200 gives 25 percent, which becomes 17.5.
                progress = 10 + (progress * 0.3); //(UPDPROGRESS VIDEO)
            }

            return progress;
        }

        /// <summary>
        /// Used as the popup's cancel handler and from the callbacks; it never adds the
        /// device-in-use warning.
        /// </summary>
        public void StopVideoSummary()
        {
            StopVideoSummary(RES_CODE.RES_SUCCESS);
        }

        /// <summary>
        /// During METADATA, VIDEO or SUMMARY, this closes the open stream and its writer, then
        /// cancels and closes the provider session and returns to NONE with the UI unlocked. In
        /// SUMMARY the backup stream was already closed at end of stream. During EXPORT only the
        /// export is cancelled, and the loaded summary stays in STARTED. In STARTED and NONE only
        /// the popup is hidden.
        /// </summary>
        public void StopVideoSummary(RES_CODE resCode)
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA ||
                    CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO ||
                    CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
            {
                if (CurrentPhase != VIDEO_SUMMARY_PHASE.SUMMARY)
                {
                    RequestMediaClose(m_parentPanel.GetUuid(), m_parentDev.Uuid, m_nCurrentMediaID, CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA ? STREAM_TYPE.STREAM_TCPMETA : STREAM_TYPE.STREAM_TCPBACKUP);
                }

                if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA)
                {
                    if (m_metadataWriter != null)
                    {
                        m_metadataWriter.Close();
                        m_metadataWriter.Dispose();
                        m_metadataWriter = null;
                    }
                }
                else if(CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO || CurrentPhase == VIDEO_SUMMARY_PHASE.SUMMARY)
                {
                    d2dSwapRender.MediaClose();

                    if (m_secWriter != null)
                    {
                        if (!m_secWriter.IsClose)
                        {
                            m_secWriter.Close();
                        }
                        m_secWriter = null;
                    }
                }

                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CancelSummary"), SUB_LOG_TYPE.CALL);
                ResultCode errCode = m_vsProvider.CancelSummary();
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CancelSummary", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                }

                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CloseSession"), SUB_LOG_TYPE.CALL);
                errCode = m_vsProvider.CloseSession();
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CloseSession", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                }

                CurrentPhase = VIDEO_SUMMARY_PHASE.NONE;
                vsTimeLine.Progress = 0;
                SetPlayControl("NOMEDIA", 0);
                if(m_parent != null)
                {
                    m_parent.UILock(true);
                    UILockAll(false);
                }
            }
            else if (CurrentPhase == VIDEO_SUMMARY_PHASE.EXPORT)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CancelSessionExport"), SUB_LOG_TYPE.CALL);
                ResultCode errCode = m_vsProvider.CancelSessionExport();
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CancelSessionExport", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                }

                // Speed 0 makes RequestMediaControl fetch the single frame at the current
                // position, so the loaded summary shows again without playing.
                RequestMediaControl(true, 0, vsTimeLine.Value);
                CurrentPhase = VIDEO_SUMMARY_PHASE.STARTED;
                if(m_parent != null)
                {
                    m_parent.EnableWindow(true);
                }
            }

            ShowProgress(false);
            // RES_CAM_FULL also tells the user the device is in use.
            if (resCode == RES_CODE.RES_CAM_FULL && m_parent != null)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strDEVICE_IN_USE);
            }
        }

        /// <summary>
        /// Mirrors the open request's uuid, parent, stream type and media id. Metadata streams also
        /// repeat the XML metadata type so the close matches the open.
        /// </summary>
        private void RequestMediaClose(Guid uuid, Guid parentUuid, UInt32 mediaID, STREAM_TYPE streamType)
        {
            MediaReq medReq = new MediaReq();
            medReq.Uuid = uuid;
            medReq.ParentUuid = parentUuid;
            medReq.m_nStreamType = streamType;
            medReq.m_nMediaID = mediaID;

            if (streamType == STREAM_TYPE.STREAM_TCPMETA)
            {
                medReq.m_nMetadataType = METADATA_TYPE.METADATA_XML;
            }

            RequestObj reqObj = new RequestObj(REQ_TYPE.MEDIA_CLOSE);
            reqObj.m_lstData.Add(medReq);
            Del_Request(ref reqObj);
        }

        /// <summary>
        /// Binds the panel to the recorder that owns the opened channel; the as cast leaves
        /// m_parentDev null if it isn't a Recorder. It then reloads that channel's summaries.
        /// </summary>
        public void RespondToMediaOpen(MediaReq medReq)
        {
            m_parentDev = m_parent.m_DataCenter.GetChannel(medReq.ParentUuid) as Recorder;
            SearchVideoSummaryHistory(txt_SummaryPath.Text, medReq.Uuid);
        }

        /// <summary>
        /// Lists the saved sessions under workingDir that match this channel and the parent panel's
        /// current day. A session matches when CameraNumber equals the uuid string given at
        /// CreateSession and its start date is the panel's date. Each row stores the SessionInfo as
        /// its tag for loading and deleting. An empty or missing folder leaves the list empty.
        /// </summary>
        private void SearchVideoSummaryHistory(string workingDir, Guid uuid)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeleSearchVideoSummaryHistory(SearchVideoSummaryHistory), workingDir, uuid);
                return;
            }

            ListVideoSummary.Clear();

            if (workingDir == string.Empty)
                return;

            if (!Directory.Exists(workingDir))
                return;

            List<string> lstSession = new List<string>();

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "GetSessions"), SUB_LOG_TYPE.CALL);
            lstSession = m_vsProvider.GetSessions(workingDir);
            if (lstSession == null)
                return;

            int nIndex = 0;
            for (int i = 0; i < lstSession.Count; i++)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "GetSessionInfo"), SUB_LOG_TYPE.CALL);
                SessionInfo info = m_vsProvider.GetSessionInfo(lstSession[i]);
                if (info != null)
                {
                    // Session times are UTC; they become recorder-local through time_t before the
                    // date is compared.
                    SYSTEM_TIME stStart = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)CommUtil.ConvertDateTimeToLocalTimeT(info.OriginTimeInfo.StartTime));
                    SYSTEM_TIME stEnd = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)CommUtil.ConvertDateTimeToLocalTimeT(info.OriginTimeInfo.EndTime));

                    if (info.CameraNumber == uuid.ToString())
                    {
                        DateTime dtStart = stStart.ToDateTime();
                        if (dtStart.Date == m_parentPanel.GetCurDate().ToDateTime().Date)
                        {
                            ListVideoSummary.Insert(new object[] { nIndex.ToString(), stStart.ToDateTime(), stEnd.ToDateTime(), "Delete Button" }, info, false);
                            nIndex++;
                        }
                    }
                }
            }

            if (nIndex > 0)
            {
                ListVideoSummary.RefreshListView();
            }
        }

        /// <summary>
        /// Loads a saved session into playback. Any loaded session is closed first. The provider is
        /// switched to the chosen one, and its time range, density and filter figures are restored
        /// to the controls and the tile. Playback then starts at speed 1. If SetSession fails,
        /// nothing is changed except the closed session.
        /// </summary>
        private void ListVideoSummary_DoubleClick(object sender, EventArgs args)
        {
            if (ListVideoSummary.SelectedTag != null)
            {
                SessionInfo selectedSessionInfo = ListVideoSummary.SelectedTag as SessionInfo;
                if (selectedSessionInfo != null)
                {
                    if (CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
                    {
                        CloseCurrentVsSession();
                    }

                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetSession"), SUB_LOG_TYPE.CALL);
                    ResultCode errCode = m_vsProvider.SetSession(selectedSessionInfo.SessionName);
                    if (errCode != ResultCode.Success)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetSession", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strDISK_WRITE_FAIL);
                        return;
                    }

                    m_strCurrentVsSession = selectedSessionInfo.SessionName;

                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "GetSessionInfo"), SUB_LOG_TYPE.CALL);
                    SessionInfo sessionInfo = m_vsProvider.GetSessionInfo(selectedSessionInfo.SessionName);

                    // Stored times are UTC and are shown in the recorder's zone; only their time
                    // of day affects a later re-run.
                    StartTimePicker.SetTime(TimeZoneInfo.ConvertTime(sessionInfo.OriginTimeInfo.StartTime, m_parentDev.m_TimeZone.GetTimeZoneInfo()));
                    EndTimePicker.SetTime(TimeZoneInfo.ConvertTime(sessionInfo.OriginTimeInfo.EndTime, m_parentDev.m_TimeZone.GetTimeZoneInfo()));
                    
                    cnbDensity.SelectedIndex = sessionInfo.Density - 1;

                    List<Figure> lstFigure = new List<Figure>();
                    if (sessionInfo.Filter.Roi != null)
                    {
                        foreach (VSWMDPolygon roi in sessionInfo.Filter.Roi)
                        {
                            Figure figure = new Figure();
                            figure.m_nFigureType = Figure.FIGURE_TYPE.ROI;
                            figure.m_nEventType = Figure.EVENT_TYPE.EMPTY;

                            // Each event type is set only if all bits of the matching appearance
                            // flag are present; GetVSFilterInfo builds those flags in reverse.
                            if ((roi.appearanceType & (int)VSWAppearanceType.vsWAppearanceAll) == (int)VSWAppearanceType.vsWAppearanceAll)
                            {
                                figure.m_nEventType |= Figure.EVENT_TYPE.APPEAR;
                            }
                            if ((roi.appearanceType & (int)VSWAppearanceType.vsWDisappearanceAll) == (int)VSWAppearanceType.vsWDisappearanceAll)
                            {
                                figure.m_nEventType |= Figure.EVENT_TYPE.DISAPPEAR;
                            }
                            if ((roi.appearanceType & (int)VSWAppearanceType.vsWStopAll) == (int)VSWAppearanceType.vsWStopAll)
                            {
                                figure.m_nEventType |= Figure.EVENT_TYPE.STOP;
                            }

                            ConvertVsPointToXScreenPoint(roi.points, ref figure);
                            lstFigure.Add(figure);
                        }
                    }
                    if (sessionInfo.Filter.Exclusive != null)
                    {
                        foreach (VSWMDPolygon ed in sessionInfo.Filter.Exclusive)
                        {
                            Figure figure = new Figure();
                            figure.m_nFigureType = Figure.FIGURE_TYPE.ED;
                            figure.m_nEventType = Figure.EVENT_TYPE.EMPTY;

                            ConvertVsPointToXScreenPoint(ed.points, ref figure);
                            lstFigure.Add(figure);
                        }
                    }
                    if (sessionInfo.Filter.Line != null)
                    {
                        foreach (VSWMDPolyLine lf in sessionInfo.Filter.Line)
                        {
                            Figure figure = new Figure();
                            figure.m_nFigureType = Figure.FIGURE_TYPE.LINE;
                            figure.m_nEventType = Figure.EVENT_TYPE.EMPTY;

                            if ((lf.passType & (int)VSWDirectionType.vsWDirectionRight) == (int)VSWDirectionType.vsWDirectionRight)
                            {
                                figure.m_nEventType |= Figure.EVENT_TYPE.ARROW_RIGHT;
                            }
                            if ((lf.passType & (int)VSWDirectionType.vsWDirectionLeft) == (int)VSWDirectionType.vsWDirectionLeft)
                            {
                                figure.m_nEventType |= Figure.EVENT_TYPE.ARROW_LEFT;
                            }

                            ConvertVsPointToXScreenPoint(lf.points, ref figure);
                            lstFigure.Add(figure);
                        }
                    }
                    // Replaces the figures on the selected tile with the restored ones, so a
                    // post-filter click starts from this filter.
                    m_parentPanel.GetSmartXScreen().SetFigureList_SelectedTile(lstFigure);

                    if (this.InvokeRequired)
                    {
                        this.Invoke(new Action(() =>
                        {
                            {
                                vsTimeLine.Duration = sessionInfo.SummaryLength;
                                vsTimeLine.Progress = 100;
                            }
                        }));
                    }
                    else
                    {
                        vsTimeLine.Duration = sessionInfo.SummaryLength;
                        vsTimeLine.Progress = 100;
                    }

                    if (sessionInfo.SummaryLength == 0)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CallbackSummaryMetadata", "sessionInfo.SummaryLength is zero"), SUB_LOG_TYPE.RESULT);
                    }

                    StartCurrentVsSession();
                    CurrentPhase = VIDEO_SUMMARY_PHASE.STARTED;
                    UILockAll(false);
                }
            }
        }

        /// <summary>
        /// Handles only the delete column. After confirmation, the session is closed if it is the
        /// loaded one, then deleted. The calling thread sleeps in one-second steps until
        /// CallbackCompleteDelete raises the flag. The row is removed from the list whether or not
        /// DeleteSession returned success.
        /// </summary>
        private void ListVideoSummary_Click(object sender, DataGridViewCellMouseEventArgs args)
        {
            if (args.ColumnIndex == 3)
            {
                Screen scr = Screen.FromControl(m_parent);

                DialogResult dlgRslt = new TwoBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, MSG_FORM_TYPE.TOP_INVISIBLE, scr, m_parent)
                {
                    MessageText = m_parent.m_Strings.strCONFIRM_DELETE
                }.ShowDialog();

                if (dlgRslt == System.Windows.Forms.DialogResult.OK)
                {
                    SessionInfo deleteSession = ListVideoSummary.SelectedTag as SessionInfo;

                    if (deleteSession != null)
                    {
                        if (deleteSession.SessionName == m_strCurrentVsSession)
                        {
                            CloseCurrentVsSession();
                        }

                        m_bDeleteCompleted = false;
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "DeleteSession"), SUB_LOG_TYPE.CALL);
                        ResultCode errCode = m_vsProvider.DeleteSession(deleteSession.SessionName);
                        if (errCode != ResultCode.Success)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "DeleteSession", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        }
                        else
                        {
                            while (!m_bDeleteCompleted)
                            {
                                Thread.Sleep(1000);
                                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Info: {0}, {1}", "btn_SummaryPath_Click", "waiting for delete session complete"), SUB_LOG_TYPE.CALL);
                            }
                            m_bDeleteCompleted = false;
                        }

                        ListVideoSummary.DeleteByRowIndex(args.RowIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Drops updates that come within 500 ticks of the last one. Unsigned subtraction keeps
        /// this correct when the tick count wraps. For example, with the last update at 10000, a
        /// call at 10300 is skipped and a call at 10600 goes through.
        /// </summary>
        private void UpdateVideoSummaryProgress(double progress)
        {
            UInt32 nCurrentCheckTime = Win32API.GetTickCount();
            if (nCurrentCheckTime - m_nUpdateProgressTime < 500)
            {
                return;
            }
            else
            {
                m_nUpdateProgressTime = nCurrentCheckTime;
            }

            DoUpdateVideoSummaryProgress(progress);
        }

        /// <summary>
        /// Re-posts itself to the UI thread when the popup needs it, and does nothing while no
        /// popup exists.
        /// </summary>
        private void DoUpdateVideoSummaryProgress(double progress)
        {
            if (m_progress != null)
            {
                if (m_progress.InvokeRequired)
                {
                    this.Invoke(new DeleDoUpdateVideoSummaryProgress(DoUpdateVideoSummaryProgress), progress);
                    return;
                }

                m_progress.iProgress = progress;
            }
        }

        /// <summary>
        /// Maps a point on the tile to a 0 to 1 fraction of the sensor. When the image is cropped,
        /// the point is first scaled into the cropped region and then offset by the crop origin.
        /// For example, with tile width 640, crop width 1280 at X 320 and sensor width 1920, x =
        /// 320 gives (320*1280/640 + 320)/1920 = 0.5. Without a crop, it is x over the tile width:
        /// 320/640 = 0.5.
        /// </summary>
        private VSWMDPoint NormalizePoint(Point orgPoint, bool isTruncated, int truncatedHeight, int truncatedWidth, int truncatedX, int truncatedY, int sensorHeight, int sensorWidth, int tileHeight, int tileWidth)
        {
            if (isTruncated)
            {
                float newX = ((orgPoint.X * (float)truncatedWidth / tileWidth) + truncatedX) / sensorWidth;
                float newY = ((orgPoint.Y * (float)truncatedHeight / tileHeight) + truncatedY) / sensorHeight;

                return new VSWMDPoint(newX, newY);
            }
            else
            {
                float newX = orgPoint.X / (float)tileWidth;
                float newY = orgPoint.Y / (float)tileHeight;

                return new VSWMDPoint(newX, newY);
            }
        }

        /// <summary>
        /// The inverse of NormalizePoint, used when restoring a saved filter. The same crop example
        /// gives (0.5*1920 - 320)*640/1280 = 320. The int casts truncate, so a round trip can lose
        /// up to one pixel. The figure's original size is set to the tile's image size so later
        /// normalization uses the same base.
        /// </summary>
        private void ConvertVsPointToXScreenPoint(VSWMDPoint[] vsPoints, ref Figure area)
        {
            List<Point> lstPoint = new List<Point>();

            XScreen xstream = m_parentPanel.GetSmartXScreen();
            TileStatus status = xstream.GetSelectedTileStatus();

            int nSetHeight = status.m_nImgHeight;
            int nSetWidth = status.m_nImgWidth;

            int nSensorWidth = 0;
            int nSensorHeight = 0;
            int nTruncatedWidth = 0;
            int nTruncatedHeight = 0;
            int nPosX = 0;
            int nPosY = 0;
            int nPointX = 0;
            int nPointY = 0;
            bool bIsTruncated;
            foreach (VSWMDPoint point in vsPoints)
            {
                nPointX = 0;
                nPointY = 0;
                bIsTruncated = m_parentPanel.GetSensorResolutionAndTruncatedValue(nSetHeight, nSetWidth, ref nSensorHeight, ref nSensorWidth, ref nTruncatedHeight, ref nTruncatedWidth, ref nPosX, ref nPosY);
                if (bIsTruncated)
                {
                    nPointX = (int)((point.x * nSensorWidth - nPosX) * nSetWidth / nTruncatedWidth);
                    nPointY = (int)((point.y * nSensorHeight - nPosY) * nSetHeight / nTruncatedHeight);
                }
                else
                {
                    nPointX = (int)(point.x * nSetWidth);
                    nPointY = (int)(point.y * nSetHeight);
                }
                lstPoint.Add(new Point(nPointX, nPointY));
            }

            area.m_lstPoints = lstPoint;
            area.m_SizeOrg = new Size(nSetWidth, nSetHeight);
        }

        /// <summary>
        /// Builds the provider filter from the tile's figures. ROI and TRIPWIRE become polygons
        /// with appearance flags, ED becomes an exclusion polygon, and LINE becomes a polyline with
        /// direction flags. Other figure types are left out. Points are normalized against each
        /// figure's own original size. With no figures, all three lists are empty.
        /// </summary>
        private FilterInfo GetVSFilterInfo()
        {
            List<VSWMDPolygon> lstRoi = new List<VSWMDPolygon>();
            List<VSWMDPolygon> lstEd = new List<VSWMDPolygon>();
            List<VSWMDPolyLine> lstLf = new List<VSWMDPolyLine>();

            XScreen xtream = m_parentPanel.GetSmartXScreen();
            List<Figure> figureList = xtream.GetSelecteTileFigure();
            TileStatus tileStatus = xtream.GetSelectedTileStatus();

            if (figureList != null)
            {
                foreach (Figure area in figureList)
                {
                    int nSensorWidth = 0;
                    int nSensorHeight = 0;
                    int nTruncatedWidth = 0;
                    int nTruncatedHeight = 0;
                    int nPosX = 0;
                    int nPosY = 0;
                    bool bIsTruncated = m_parentPanel.GetSensorResolutionAndTruncatedValue(tileStatus.m_nImgHeight, tileStatus.m_nImgWidth, ref nSensorHeight, ref nSensorWidth, ref nTruncatedHeight, ref nTruncatedWidth, ref nPosX, ref nPosY);
                    VSWMDPoint[] fixedPoint = area.m_lstPoints.Select(p =>
                    {
                        return NormalizePoint(p, bIsTruncated, nTruncatedHeight, nTruncatedWidth, nPosX, nPosY, nSensorHeight, nSensorWidth, area.m_SizeOrg.Height, area.m_SizeOrg.Width);
                    }).ToArray();

                    if (area.m_nFigureType == Figure.FIGURE_TYPE.ROI || area.m_nFigureType == Figure.FIGURE_TYPE.TRIPWIRE)
                    {
                        VSWAppearanceType flag = 0;
                        if ((area.m_nEventType & Figure.EVENT_TYPE.APPEAR) == Figure.EVENT_TYPE.APPEAR)
                        {
                            flag |= VSWAppearanceType.vsWAppearanceAll;
                        }
                        if ((area.m_nEventType & Figure.EVENT_TYPE.DISAPPEAR) == Figure.EVENT_TYPE.DISAPPEAR)
                        {
                            flag |= VSWAppearanceType.vsWDisappearanceAll;
                        }
                        if ((area.m_nEventType & Figure.EVENT_TYPE.STOP) == Figure.EVENT_TYPE.STOP)
                        {
                            flag |= VSWAppearanceType.vsWStopAll;
                        }

                        VSWMDPolygon roi = new VSWMDPolygon();
                        roi.appearanceType = (int)flag;
                        roi.points = fixedPoint;
                        roi.numPoints = fixedPoint.Length;

                        lstRoi.Add(roi);
                    }
                    else if (area.m_nFigureType == Figure.FIGURE_TYPE.ED)
                    {
                        VSWMDPolygon ed = new VSWMDPolygon();
                        ed.points = fixedPoint;
                        ed.numPoints = fixedPoint.Length;

                        lstEd.Add(ed);
                    }
                    else if (area.m_nFigureType == Figure.FIGURE_TYPE.LINE)
                    {
                        VSWDirectionType flag = 0;
                        if ((area.m_nEventType & Figure.EVENT_TYPE.ARROW_LEFT) == Figure.EVENT_TYPE.ARROW_LEFT)
                        {
                            flag |= VSWDirectionType.vsWDirectionLeft;
                        }
                        if ((area.m_nEventType & Figure.EVENT_TYPE.ARROW_RIGHT) == Figure.EVENT_TYPE.ARROW_RIGHT)
                        {
                            flag |= VSWDirectionType.vsWDirectionRight;
                        }

                        VSWMDPolyLine line = new VSWMDPolyLine();
                        line.passType = (int)flag;
                        line.points = fixedPoint;
                        line.pointsNum = fixedPoint.Length;

                        lstLf.Add(line);
                    }
                }
            }

            return new FilterInfo() { Roi = lstRoi, Exclusive = lstEd, Line = lstLf };
        }

        /// <summary>
        /// Draws a two-pixel divider at the top: a dark line on row 0 and a lighter one on row 1.
        /// Pens and brushes are disposed after each paint.
        /// </summary>
        private void panBottomLeft_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush scb = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen myPen2 = new Pen(scb);
            SolidBrush scb2 = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen myPen3 = new Pen(scb2);
            e.Graphics.DrawLine(myPen2, new Point(0, 0), new Point(((Panel)sender).Width, 0));
            e.Graphics.DrawLine(myPen3, new Point(0, 1), new Point(((Panel)sender).Width, 1));
            myPen2.Dispose();
            myPen3.Dispose();
            scb.Dispose();
            scb2.Dispose();
        }

        private void panBottomRight_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush scb = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen myPen2 = new Pen(scb);
            SolidBrush scb2 = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen myPen3 = new Pen(scb2);
            e.Graphics.DrawLine(myPen2, new Point(0, 0), new Point(((Panel)sender).Width, 0));
            e.Graphics.DrawLine(myPen3, new Point(0, 1), new Point(((Panel)sender).Width, 1));
            myPen2.Dispose();
            myPen3.Dispose();
            scb.Dispose();
            scb2.Dispose();
        }

        /// <summary>
        /// The phase is set to NONE before UILockAll, so the controls switch to the idle layout.
        /// Playback is stopped, the renderer closed and the session name cleared before the
        /// provider session is closed.
        /// </summary>
        private void CloseCurrentVsSession()
        {
            ShowProgress(false);
            CurrentPhase = VIDEO_SUMMARY_PHASE.NONE;

            UILockAll(false);

            RequestMediaControl(false, 0, 0);
            SetPlayControl("NOMEDIA", 0);

            d2dSwapRender.MediaClose();

            m_strCurrentVsSession = string.Empty;

            LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "CloseSession"), SUB_LOG_TYPE.CALL);
            ResultCode errCode = m_vsProvider.CloseSession();
            if (errCode != ResultCode.Success)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "CloseSession", errCode.ToString()), SUB_LOG_TYPE.RESULT);
            }
        }

        /// <summary>
        /// Starts playback from position 0 at speed 1 and enables the renderer. It can be called
        /// from a progress callback thread, so it re-posts itself to the UI thread.
        /// </summary>
        private void StartCurrentVsSession()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeleStartCurrentVsSession(StartCurrentVsSession));
                return;
            }

            RequestMediaControl(true, 1, 0);
            SetPlayControl("PLAY", 1);

            d2dSwapRender.MediaEnable = true;
        }

        /// <summary>
        /// Play with a non-zero speed streams frames from ticks, and a negative speed plays
        /// backward. Play with speed 0 fetches the single frame at ticks. Any stop request halts
        /// frame delivery. The frames arrive in CallbackFrame. ticks is cast to int for the
        /// provider.
        /// </summary>
        private void RequestMediaControl(bool bPlay, int speed, Int64 ticks)
        {
            if (bPlay)
            {
                if (speed != 0)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "PlaybackVideoFrame"), SUB_LOG_TYPE.CALL);
                    ResultCode errCode = m_vsProvider.PlaybackVideoFrame((int)ticks, speed);
                    if (errCode != ResultCode.Success)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "PlaybackVideoFrame", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        return;
                    }
                }
                else
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "GetSummaryFrame"), SUB_LOG_TYPE.CALL);
                    ResultCode errCode = m_vsProvider.GetSummaryFrame((int)ticks);
                    if (errCode != ResultCode.Success)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "GetSummaryFrame", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        return;
                    }
                }
            }
            else
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "StopVideoFrame"), SUB_LOG_TYPE.CALL);
                ResultCode errCode = m_vsProvider.StopVideoFrame();
                if (errCode != ResultCode.Success)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "StopVideoFrame", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                }
            }
        }

        /// <summary>
        /// Paused playback also has PlayStatus set, with speed 0, so the current frame is fetched
        /// again and the overlay change shows at once.
        /// </summary>
        private void chkTimeStamp_CheckedChanged(object sender, EventArgs args)
        {
            if (vsTimeLine.PlayStatus)
            {
                RequestMediaControl(true, vsTimeLine.Speed, vsTimeLine.Value);
            }
        }

        /// <summary>
        /// Rewind speed doubles from -1 down to -64, then wraps to -1; from pause or forward play
        /// it starts at -1. For example, -8 becomes -16.
        /// </summary>
        private void FastBackwardBtn_Click(object sender, EventArgs e)
        {
            {
                int currentSpeed = vsTimeLine.Speed;

                if (currentSpeed >= 0 || currentSpeed == -64)
                {
                    currentSpeed = -1;
                }
                else
                {
                    currentSpeed = currentSpeed * 2;
                }

                if(this.InvokeRequired)
                {
                    this.Invoke(new Action(() => vsTimeLine.Speed = currentSpeed));
                }
                else
                {
                    vsTimeLine.Speed = currentSpeed;
                }

                RequestMediaControl(true, currentSpeed, vsTimeLine.Value);
            }
        }

        /// <summary>
        /// Pauses at the current timeline position; the timeline stays enabled for seeking.
        /// </summary>
        private void StopBtn_Click(object sender, EventArgs e)
        {
            SetPlayControl("STOP", 0);
            RequestMediaControl(false, 0, vsTimeLine.Value);
        }

        /// <summary>
        /// Resumes at normal speed from the current timeline position.
        /// </summary>
        private void PlayBtn_Click(object sender, EventArgs e)
        {
            SetPlayControl("PLAY", 1);
            RequestMediaControl(true, 1, vsTimeLine.Value);
        }

        /// <summary>
        /// Forward speed doubles from 1 up to 64, then wraps to 1; from pause or rewind it starts
        /// at 1. For example, 4 becomes 8.
        /// </summary>
        private void FastForwardBtn_Click(object sender, EventArgs e)
        {
            {
                int currentSpeed = vsTimeLine.Speed;

                if (currentSpeed <= 0 || currentSpeed == 64)
                {
                    currentSpeed = 1;
                }
                else
                {
                    currentSpeed = currentSpeed * 2;
                }

                if(this.InvokeRequired)
                {
                    this.Invoke(new Action(() => vsTimeLine.Speed = currentSpeed));
                }
                else
                {
                    vsTimeLine.Speed = currentSpeed;
                }

                RequestMediaControl(true, currentSpeed, vsTimeLine.Value);
            }
        }

        /// <summary>
        /// NOMEDIA disables the transport and resets the timeline, including Duration to 0, which
        /// CallbackProgressSummary guards against. PLAY sets the given speed. STOP keeps PlayStatus
        /// true with speed 0, so seeks and timestamp toggles fetch single frames.
        /// </summary>
        private void SetPlayControl(string sMode, int speed)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new DeleSetPlayControl(SetPlayControl), sMode, speed);
                return;
            }

            if (sMode == "NOMEDIA")
            {
                FastBackwardBtn.Enabled = false;
                StopBtn.Enabled = false;
                PlayBtn.Enabled = false;
                FastForwardBtn.Enabled = false;
                vsTimeLine.Enabled = false;

                PlayBtn.Tag = "PLAY";
                vsTimeLine.Value = 0;
                vsTimeLine.Duration = 0;
                vsTimeLine.Speed = 0;
                vsTimeLine.PlayStatus = false;
            }
            else if (sMode == "PLAY")
            {
                FastBackwardBtn.Enabled = true;
                StopBtn.Enabled = true;
                PlayBtn.Enabled = false;
                FastForwardBtn.Enabled = true;
                vsTimeLine.Enabled = true;
                if (vsTimeLine.PlayStatus == false)
                {
                    vsTimeLine.PlayStatus = true;
                }
                vsTimeLine.Speed = speed;
            }
            else if (sMode == "STOP")
            {
                FastBackwardBtn.Enabled = false;
                StopBtn.Enabled = false;
                PlayBtn.Enabled = true;
                FastForwardBtn.Enabled = false;
                vsTimeLine.Enabled = true;

                if (vsTimeLine.PlayStatus == false)
                {
                    vsTimeLine.PlayStatus = true;
                }
                vsTimeLine.Speed = 0;
            }
        }

        /// <summary>
        /// Seeks at the current speed; when paused, speed 0 fetches only the frame at the clicked
        /// point.
        /// </summary>
        private void vsTimeLine_ProgressClick(long goTickValue)
        {
            RequestMediaControl(true, vsTimeLine.Speed, goTickValue);
        }

        /// <summary>
        /// Changing the path first closes the loaded result, clears the list and deletes the work
        /// folder's temp files. It asks for confirmation only when a path is set and the list has
        /// rows. ClearAllVideoSummaryHistory then asks separately before deleting every saved
        /// session. The folder dialog repeats until a fixed drive is chosen or the user cancels. On
        /// cancel, the old path text is kept.
        /// </summary>
        private void btn_SummaryPath_Click(object sender, EventArgs e)
        {
            bool bClearHistory = false;

            if (this.txt_SummaryPath.Text != "" && ListVideoSummary.RowCount > 0)
            {
                Screen scr = Screen.FromControl(m_parent);

                DialogResult dlgRslt = new TwoBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, MSG_FORM_TYPE.TOP_INVISIBLE, scr, m_parent)
                {
                    MessageText = m_parent.m_Strings.strVIDEO_SUMMARY_INITIALIZED_WHEN_CHANGE_PATH
                }.ShowDialog();

                if (dlgRslt == System.Windows.Forms.DialogResult.OK)
                {
                    bClearHistory = true;
                }
            }
            else
            {
                bClearHistory = true;
            }

            if (bClearHistory)
            {
                ClearVideoSummaryResult();
                ClearAllVideoSummaryHistory();

                DialogResult dlgResult = DialogResult.None;
                System.IO.DriveType driveType = System.IO.DriveType.Unknown;
                do
                {
                    dlg = new FolderBrowserDialog();
                    dlg.Description = Language.GetInstance().GetText("IDS_CMS_BACKUP_PATH");
                    dlg.ShowNewFolderButton = true;
                    dlg.RootFolder = Environment.SpecialFolder.MyComputer;
                    dlgResult = dlg.ShowDialog(this);

                    if (dlgResult != DialogResult.OK)
                    {
                        break;
                    }

                    System.IO.DriveInfo di = new System.IO.DriveInfo(dlg.SelectedPath);
                    driveType = di.DriveType;

                    if (dlgResult == DialogResult.OK && driveType != System.IO.DriveType.Fixed)
                    {
                        m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strHARDDISK_ONLY);
                    }
                } while (dlgResult == DialogResult.OK && driveType != System.IO.DriveType.Fixed);

                if (dlgResult == DialogResult.OK)
                {
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "SetWorkingDir"), SUB_LOG_TYPE.CALL);
                    // The path text and list change only after the provider accepts the new
                    // working folder.
                    ResultCode errCode = m_vsProvider.SetWorkingDir(dlg.SelectedPath);
                    if (errCode != ResultCode.Success)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "SetWorkingDir", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, this, m_parent, m_parent.m_Strings.strDISK_WRITE_FAIL);
                        return;
                    }

                    txt_SummaryPath.Text = dlg.SelectedPath;
                    SearchVideoSummaryHistory(txt_SummaryPath.Text, m_parentPanel.GetUuid());
                }
            }
        }

        /// <summary>
        /// Shared by both splitters' Resize events, and keeps each split at half its own width.
        /// </summary>
        private void splitterTopMain_Resize(object sender, EventArgs e)
        {
            splitterTopMain.SplitterDistance = splitterTopMain.Width / 2;
            splitterBottomMain.SplitterDistance = splitterBottomMain.Width / 2;
        }

        /// <summary>
        /// Only acts when the parent is alive and the path exists. After confirmation, every
        /// session under the path is deleted. The calling thread sleeps in one-second steps until
        /// CallbackCompleteDelete raises the flag. If DeleteAll returns an error, it doesn't wait.
        /// </summary>
        public void ClearAllVideoSummaryHistory()
        {
            if (!m_parent.IsDisposed && Directory.Exists(txt_SummaryPath.Text))
            {
                Screen scr = Screen.FromControl(m_parent);

                DialogResult dlgResult = new TwoBtnForm(m_parent.m_Strings.strWARNING, MSG_IMAGE_TYPE.WARNING, MSG_FORM_TYPE.TOP_INVISIBLE, scr, m_parent)
                {
                    MessageText = m_parent.m_Strings.strDELETE_VIDEO_SUMMARY_HISTORY
                }.ShowDialog();

                if (dlgResult == System.Windows.Forms.DialogResult.OK)
                {
                    m_bDeleteCompleted = false;
                    LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "DeleteAll"), SUB_LOG_TYPE.CALL);
                    ResultCode errCode = m_vsProvider.DeleteAll(txt_SummaryPath.Text);
                    if (errCode != ResultCode.Success)
                    {
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("VideoSummary Library Error: {0}, {1}", "DeleteAll", errCode.ToString()), SUB_LOG_TYPE.RESULT);
                        return;
                    }

                    while (!m_bDeleteCompleted)
                    {
                        Thread.Sleep(1000);
                        LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Info: {0}, {1}", "btn_SummaryPath_Click", "waiting for delete all complete"), SUB_LOG_TYPE.CALL);
                    }
                    m_bDeleteCompleted = false;
                }
            }
        }

        /// <summary>
        /// Closes a loaded summary, empties the history list and deletes the temp files. Files that
        /// can't be deleted are only logged.
        /// </summary>
        public void ClearVideoSummaryResult()
        {
            if (CurrentPhase == VIDEO_SUMMARY_PHASE.STARTED)
            {
                CloseCurrentVsSession();
            }

            if (ListVideoSummary.RowCount > 0)
            {
                ListVideoSummary.Clear();
            }

            if (txt_SummaryPath.txtBox != null)
            {
                if (Directory.Exists(m_strTempFilePath))
                {
                    string[] arrFileName = Directory.GetFiles(m_strTempFilePath);
                    foreach (string strFileName in arrFileName)
                    {
                        try
                        {
                            File.Delete(strFileName);
                        }
                        catch(Exception)
                        {
                            LogLib.LogManager.OutputDebugString(LOG_TYPE.ERROR, this, string.Format("File Delete Error: {0}, {1}", "ClearVideoSummaryResult", strFileName), SUB_LOG_TYPE.RESULT);
                        }
                    }
                }
            }
        }

        // This function check current disk status.
        private bool CheckCurFreeSpace(out string message)
        {
            // Compares total free bytes on the path's drive with a phase-dependent minimum: 500MB
            // in NONE, 20MB in METADATA and VIDEO, and 0 otherwise. For example, 15MB free in
            // VIDEO fails. When the path folder is gone, the message reports a disk error instead
            // of low space. If the free-space query throws, it returns false with an empty
            // message.
            UInt64 lpFreeBytesAvailable;
            UInt64 lpTotalNumberOfBytes;
            UInt64 lpTotalNumberOfFreeBytes;
            message = string.Empty;

            try
            {
                SearchViewMan.GetDiskFreeSpaceEx(txt_SummaryPath.Text, out lpFreeBytesAvailable, out lpTotalNumberOfBytes, out lpTotalNumberOfFreeBytes);

                UInt64 lowStandardBytes = 0;

                // Set Use Case, branch by video summary phase
                if (CurrentPhase == VIDEO_SUMMARY_PHASE.NONE)
                {
                    // 500MB
                    lowStandardBytes = (UInt64)524288000;
                }
                else if (CurrentPhase == VIDEO_SUMMARY_PHASE.METADATA || CurrentPhase == VIDEO_SUMMARY_PHASE.VIDEO)
                {
                    // 20MB
                    lowStandardBytes = (UInt64)(1024 * 1024 * 20);
                }

                if (lpTotalNumberOfFreeBytes < lowStandardBytes)
                {
                    if (Directory.Exists(txt_SummaryPath.Text))
                    {
                        message = m_parent.m_Strings.strVIDEO_SUMMARY_LACK_OF_FREE_SPACE;
                    }
                    else
                    {
                        message = m_parent.m_Strings.strVIDEO_SUMMARY_DISK_ERROR;
                    }

                    return false;
                }

                return true;
            }
            catch (Exception)
            {
                // Path is Lost
                return false;
            }
        }

        /// <summary>
        /// A left click on the summary picture asks the provider which event lies at that point.
        /// The point is given as a 0 to 1 fraction of the renderer size, at the current timeline
        /// position. If an event is found, the parent's playback for this channel jumps to that
        /// event's time, converted to recorder-local time.
        /// </summary>
        public void OnLeftMouseButtonClick(object sender, MouseEventArgs args)
        {
            if (args.Button == MouseButtons.Left)
            {
                LogLib.LogManager.OutputDebugString(LOG_TYPE.VS_LIB, this, string.Format("VideoSummary Library Called: {0}", "GetEventInfo"), SUB_LOG_TYPE.CALL);
                var eventInfo = m_vsProvider.GetEventInfo(new System.Windows.Point((float)args.X / (float)d2dSwapRender.Width, (float)args.Y / (float)d2dSwapRender.Height), (int)(vsTimeLine.Value));
                if (eventInfo != null)
                {
                    SYSTEM_TIME backTime = m_parentDev.m_TimeZone.ConvertTimeTToSystemTime((UInt32)CommUtil.ConvertDateTimeToLocalTimeT(eventInfo.CurrentTime));
                    m_parent.RequestMediaControl(m_parentPanel.GetUuid(), MEDIA_CONTROL.BACK_TIME_JUMP, 1, backTime);
                }
            }
        }

        /// <summary>
        /// Removes the handlers attached in the designer code and the constructor. Removal with new
        /// delegate instances works because delegates compare by target and method. The provider is
        /// disposed and the renderer released after the callbacks are detached.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }

                btnAreaLine.Click -= new EventHandler(btnAreaLine_Click);
                btnAreaPolygon.Click -= new EventHandler(btnAreaPolygon_Click);
                btnAreaRect.Click -= new EventHandler(btnAreaRect_Click);
                btnAreaROE.Click -= new EventHandler(btnAreaROE_Click);
                btnVideoSummary.Click -= new EventHandler(btnVideoSummary_Click);
                btnExport.Click -= new EventHandler(btnExport_Click);
                chkTimeStamp.CheckedChanged -= new EventHandler(chkTimeStamp_CheckedChanged);
                d2dSwapRender.MouseClick -= new MouseEventHandler(OnLeftMouseButtonClick);

                m_vsProvider.CallbackProgressMeta -= new dNotify_Progress_Float(CallbackProgress);
                m_vsProvider.CallbackProgressDeleteSession -= new dNotify_Progress_Float(CallbackProgress);
                m_vsProvider.CallbackProgressDeleteAll -= new dNotify_Progress_Float(CallbackProgress);
                m_vsProvider.CallbackProgressExport -= new dNotify_Progress_Float(CallbackProgress);
                m_vsProvider.CallbackProgressSummary -= new dNotify_Progress_Integer(CallbackProgressSummary);
                m_vsProvider.CallbackSummaryMetaData -= new dNotify_Summary_Meta(CallbackSummaryMetadata);
                m_vsProvider.CallbackCompleteSummary -= new dNotify_Complete(CallbackComplete);
                m_vsProvider.CallbackCompleteExport -= new dNotify_Complete(CallbackComplete);
                m_vsProvider.CallbackFrame -= new dNotify_Frame(CallbackFrame);
                m_vsProvider.CallbackError -= new dNotify_Error(CallbackError);
                m_vsProvider.CallbackCompleteDeleteAll -= new dNotify_Complete_String(CallbackCompleteDelete);
                m_vsProvider.CallbackCompleteDeleteSession -= new dNotify_Complete_String(CallbackCompleteDelete);
                m_vsProvider.Dispose();
                m_vsProvider = null;

                d2dSwapRender.Release();
            }
            base.Dispose(disposing);
        }

        #region Initialize Component

        /// <summary>
        /// These signatures let the matching methods re-post themselves through Invoke when called
        /// from provider or stream threads.
        /// </summary>
        private delegate void DeleDoUpdateVideoSummaryProgress(double progress);
        private delegate void DeleSearchVideoSummaryHistory(string workingDir, Guid uid);
        private delegate void DeleSetProgressMessage(string message);
        private delegate void DeleShowProgress(bool bShow);
        private delegate void DeleStartCurrentVsSession();
        private delegate void DeleSetPlayControl(string sMode, int speed);
        private delegate void UILockDelegate(bool bLock);
        private delegate void UILockAllDelegate(bool bLock);

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTime;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private System.Windows.Forms.Label lblTimeSpliter;
        private System.Windows.Forms.Label lblDensity;
        private System.Windows.Forms.Panel panLeftBottom;
        private CommonCustomControlLib.CustomSplitter splitterTopMain;
        private CommonCustomControlLib.CustomSplitter splitterBottomMain;
        private System.Windows.Forms.Panel panRightBottom;
        private System.Windows.Forms.Label lblArea;
        private System.Windows.Forms.Panel panRightTop;
        public CommonCustomControlLib.DataListViewEx ListVideoSummary;
        private CommonCustomControlLib.CustomButtonEx btnAreaRect;
        private CommonCustomControlLib.CustomButtonEx btnAreaLine;
        private CommonCustomControlLib.CustomTextButtonEx btnVideoSummary;
        private CommonCustomControlLib.CustomTextButtonEx btnExport;
        private CommonCustomControlLib.CustomButtonEx btnAreaROE;
        private CommonCustomControlLib.CustomButtonEx btnAreaPolygon;
        private System.Windows.Forms.Panel panBottomLeft;
        private System.Windows.Forms.Panel panBottomRight;
        private CommonCustomControlLib.CustomCheckBoxEx chkTimeStamp;
        private System.Windows.Forms.Label lblRightTitle;
        private CommonCustomControlLib.CustomButtonEx FastBackwardBtn;
        private CommonCustomControlLib.CustomButtonEx StopBtn;
        private CommonCustomControlLib.CustomButtonEx PlayBtn;
        private CommonCustomControlLib.CustomButtonEx FastForwardBtn;
        private DllSearchViewMan.CustomTrackBar vsTimeLine;
        private System.Windows.Forms.Label lbl_Path;
        private CommonCustomControlLib.CustomTextBoxEx txt_SummaryPath;
        private CommonCustomControlLib.CustomButtonEx btn_SummaryPath;
        private System.Windows.Forms.TableLayoutPanel tableRightTop;
        private CustomComboBoxEx cnbDensity;
        private Direct2DScreen.D2dSwapRender d2dSwapRender;

        /// <summary>
        /// Designer layout. The export and summary buttons fire through BtnClick, while the other
        /// buttons use Click. Both splitters share one Resize handler, and btnAreaRect starts
        /// hidden.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VideoSummaryPanel));
            this.panBottomLeft = new System.Windows.Forms.Panel();
            this.lbl_Path = new System.Windows.Forms.Label();
            this.btn_SummaryPath = new CommonCustomControlLib.CustomButtonEx();
            this.txt_SummaryPath = new CommonCustomControlLib.CustomTextBoxEx();
            this.panBottomRight = new System.Windows.Forms.Panel();
            this.ListVideoSummary = new CommonCustomControlLib.DataListViewEx();
            this.btnExport = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnVideoSummary = new CommonCustomControlLib.CustomTextButtonEx();
            this.splitterTopMain = new CommonCustomControlLib.CustomSplitter();
            this.panLeftBottom = new System.Windows.Forms.Panel();
            this.cnbDensity = new CustomComboBoxEx();
            this.lblTimeSpliter = new System.Windows.Forms.Label();
            this.btnAreaROE = new CommonCustomControlLib.CustomButtonEx();
            this.btnAreaPolygon = new CommonCustomControlLib.CustomButtonEx();
            this.btnAreaLine = new CommonCustomControlLib.CustomButtonEx();
            this.btnAreaRect = new CommonCustomControlLib.CustomButtonEx();
            this.lblArea = new System.Windows.Forms.Label();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.lblDensity = new System.Windows.Forms.Label();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.tableRightTop = new System.Windows.Forms.TableLayoutPanel();
            this.panRightTop = new System.Windows.Forms.Panel();
            this.lblRightTitle = new System.Windows.Forms.Label();
            this.chkTimeStamp = new CommonCustomControlLib.CustomCheckBoxEx();
            this.d2dSwapRender = new Direct2DScreen.D2dSwapRender();
            this.panRightBottom = new System.Windows.Forms.Panel();
            this.vsTimeLine = new DllSearchViewMan.CustomTrackBar();
            this.FastBackwardBtn = new CommonCustomControlLib.CustomButtonEx();
            this.StopBtn = new CommonCustomControlLib.CustomButtonEx();
            this.PlayBtn = new CommonCustomControlLib.CustomButtonEx();
            this.FastForwardBtn = new CommonCustomControlLib.CustomButtonEx();
            this.splitterBottomMain = new CommonCustomControlLib.CustomSplitter();
            this.panBottomLeft.SuspendLayout();
            this.panBottomRight.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).BeginInit();
            this.splitterTopMain.Panel1.SuspendLayout();
            this.splitterTopMain.Panel2.SuspendLayout();
            this.splitterTopMain.SuspendLayout();
            this.panLeftBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnbDensity)).BeginInit();
            this.tableRightTop.SuspendLayout();
            this.panRightTop.SuspendLayout();
            this.panRightBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterBottomMain)).BeginInit();
            this.splitterBottomMain.Panel1.SuspendLayout();
            this.splitterBottomMain.Panel2.SuspendLayout();
            this.splitterBottomMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottomLeft
            // 
            this.panBottomLeft.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panBottomLeft.Controls.Add(this.lbl_Path);
            this.panBottomLeft.Controls.Add(this.btn_SummaryPath);
            this.panBottomLeft.Controls.Add(this.txt_SummaryPath);
            this.panBottomLeft.Location = new System.Drawing.Point(0, 0);
            this.panBottomLeft.Name = "panBottomLeft";
            this.panBottomLeft.Size = new System.Drawing.Size(380, 92);
            this.panBottomLeft.TabIndex = 31;
            this.panBottomLeft.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottomLeft_Paint);
            // 
            // lbl_Path
            // 
            this.lbl_Path.AutoSize = true;
            this.lbl_Path.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_Path.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lbl_Path.Location = new System.Drawing.Point(7, 10);
            this.lbl_Path.Name = "lbl_Path";
            this.lbl_Path.Size = new System.Drawing.Size(32, 14);
            this.lbl_Path.TabIndex = 201;
            this.lbl_Path.Text = "Path";
            // 
            // btn_SummaryPath
            // 
            this.btn_SummaryPath.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.btn_SummaryPath.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.popup_folder_load};
            this.btn_SummaryPath.BtnSelected = false;
            this.btn_SummaryPath.ButtonState = 0;
            this.btn_SummaryPath.ButtonToggled = false;
            this.btn_SummaryPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btn_SummaryPath.ISToggle = false;
            this.btn_SummaryPath.Location = new System.Drawing.Point(322, 8);
            this.btn_SummaryPath.ManualStateChange = false;
            this.btn_SummaryPath.MaximumSize = new System.Drawing.Size(46, 21);
            this.btn_SummaryPath.MinimumSize = new System.Drawing.Size(46, 21);
            this.btn_SummaryPath.Name = "btn_SummaryPath";
            this.btn_SummaryPath.Size = new System.Drawing.Size(46, 21);
            this.btn_SummaryPath.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.btn_SummaryPath.TabIndex = 203;
            this.btn_SummaryPath.Text = "...";
            this.btn_SummaryPath.ToggleON = false;
            this.btn_SummaryPath.ToolTipText = "";
            this.btn_SummaryPath.UseVisualStyleBackColor = false;
            this.btn_SummaryPath.Click += new System.EventHandler(this.btn_SummaryPath_Click);
            // 
            // txt_SummaryPath
            // 
            this.txt_SummaryPath.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.txt_SummaryPath.BackAlpha = 255;
            this.txt_SummaryPath.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(145)))), ((int)(((byte)(145)))), ((int)(((byte)(145)))));
            this.txt_SummaryPath.CharacterSet = "";
            this.txt_SummaryPath.Font = new System.Drawing.Font("Tahoma", 9F);
            this.txt_SummaryPath.HorizontalMargin = 3;
            this.txt_SummaryPath.Location = new System.Drawing.Point(57, 8);
            this.txt_SummaryPath.MaxLength = 256;
            this.txt_SummaryPath.MultiLine = false;
            this.txt_SummaryPath.Name = "txt_SummaryPath";
            this.txt_SummaryPath.PasswordChar = '\0';
            this.txt_SummaryPath.ReadOnly = true;
            this.txt_SummaryPath.ShortcutsEnabled = true;
            this.txt_SummaryPath.Size = new System.Drawing.Size(259, 21);
            this.txt_SummaryPath.Style = CommonCustomControlLib.CustomTextBox.TextBoxStyle.LOGIN;
            this.txt_SummaryPath.TabIndex = 202;
            this.txt_SummaryPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_SummaryPath.UpperCaseOnly = false;
            this.txt_SummaryPath.UseSystemPasswordChar = false;
            this.txt_SummaryPath.Text = "";
            // 
            // panBottomRight
            // 
            this.panBottomRight.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.panBottomRight.Controls.Add(this.ListVideoSummary);
            this.panBottomRight.Location = new System.Drawing.Point(0, 0);
            this.panBottomRight.Name = "panBottomRight";
            this.panBottomRight.Size = new System.Drawing.Size(396, 92);
            this.panBottomRight.TabIndex = 31;
            this.panBottomRight.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottomRight_Paint);
            // 
            // ListVideoSummary
            // 
            this.ListVideoSummary.AbleSelectEmptyCell = false;
            this.ListVideoSummary.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.ListVideoSummary.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.ListVideoSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListVideoSummary.DateFormatType = CommonLib.DATE_FORMAT_TYPE.MM_DD_YY;
            this.ListVideoSummary.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ListVideoSummary.FontSize = 8F;
            this.ListVideoSummary.ForeColor = System.Drawing.Color.Transparent;
            this.ListVideoSummary.IsAbleChoiceSelect = false;
            this.ListVideoSummary.IsAbleSelect = true;
            this.ListVideoSummary.Location = new System.Drawing.Point(0, 2);
            this.ListVideoSummary.Name = "ListVideoSummary";
            this.ListVideoSummary.Size = new System.Drawing.Size(392, 90);
            this.ListVideoSummary.TabIndex = 34;
            this.ListVideoSummary.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.HH_MM_SS_24H;
            // 
            // btnExport
            // 
            this.btnExport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnExport.ButtonState = 0;
            this.btnExport.ButtonToggled = false;
            this.btnExport.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnExport.Location = new System.Drawing.Point(238, 32);
            this.btnExport.ManualStateChange = false;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(135, 25);
            this.btnExport.Style = CommonCustomControlLib.CustomTextButton.ButtonStyle.LARGE;
            this.btnExport.TabIndex = 36;
            this.btnExport.Text = "Export";
            this.btnExport.TextBounds = new System.Drawing.Rectangle(5, 5, 39, 15);
            this.btnExport.TransparentColor = System.Drawing.Color.Empty;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.BtnClick += new System.EventHandler(this.btnExport_Click);
            // 
            // btnVideoSummary
            // 
            this.btnVideoSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnVideoSummary.ButtonState = 0;
            this.btnVideoSummary.ButtonToggled = false;
            this.btnVideoSummary.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnVideoSummary.Location = new System.Drawing.Point(268, 52);
            this.btnVideoSummary.ManualStateChange = false;
            this.btnVideoSummary.Name = "btnVideoSummary";
            this.btnVideoSummary.Size = new System.Drawing.Size(110, 25);
            this.btnVideoSummary.Style = CommonCustomControlLib.CustomTextButton.ButtonStyle.LARGE;
            this.btnVideoSummary.TabIndex = 35;
            this.btnVideoSummary.Text = "Video Summary";
            this.btnVideoSummary.TextBounds = new System.Drawing.Rectangle(5, 5, 89, 15);
            this.btnVideoSummary.TransparentColor = System.Drawing.Color.Empty;
            this.btnVideoSummary.UseVisualStyleBackColor = true;
            this.btnVideoSummary.BtnClick += new System.EventHandler(this.btnVideoSummary_Click);
            // 
            // splitterTopMain
            // 
            this.splitterTopMain._SplitterDistance = 380;
            this.splitterTopMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitterTopMain.IsSplitterFixed = true;
            this.splitterTopMain.Location = new System.Drawing.Point(0, 0);
            this.splitterTopMain.Name = "splitterTopMain";
            // 
            // splitterTopMain.Panel1
            // 
            this.splitterTopMain.Panel1.Controls.Add(this.panLeftBottom);
            // 
            // splitterTopMain.Panel2
            // 
            this.splitterTopMain.Panel2.Controls.Add(this.tableRightTop);
            this.splitterTopMain.Panel2.Controls.Add(this.panRightBottom);
            this.splitterTopMain.Panel2MaxSize = 0;
            this.splitterTopMain.Size = new System.Drawing.Size(763, 378);
            this.splitterTopMain.SplitterDistance = 380;
            this.splitterTopMain.SplitterWidth = 2;
            this.splitterTopMain.TabIndex = 30;
            this.splitterTopMain.Resize += new System.EventHandler(this.splitterTopMain_Resize);
            // 
            // panLeftBottom
            // 
            this.panLeftBottom.Controls.Add(this.btnVideoSummary);
            this.panLeftBottom.Controls.Add(this.cnbDensity);
            this.panLeftBottom.Controls.Add(this.lblTimeSpliter);
            this.panLeftBottom.Controls.Add(this.btnAreaROE);
            this.panLeftBottom.Controls.Add(this.btnAreaPolygon);
            this.panLeftBottom.Controls.Add(this.btnAreaLine);
            this.panLeftBottom.Controls.Add(this.btnAreaRect);
            this.panLeftBottom.Controls.Add(this.lblArea);
            this.panLeftBottom.Controls.Add(this.StartTimePicker);
            this.panLeftBottom.Controls.Add(this.lblDensity);
            this.panLeftBottom.Controls.Add(this.EndTimePicker);
            this.panLeftBottom.Controls.Add(this.lblTime);
            this.panLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLeftBottom.Location = new System.Drawing.Point(0, 297);
            this.panLeftBottom.Name = "panLeftBottom";
            this.panLeftBottom.Size = new System.Drawing.Size(380, 81);
            this.panLeftBottom.TabIndex = 29;
            // 
            // cnbDensity
            // 
            this.cnbDensity.BackColor = System.Drawing.Color.Transparent;
            this.cnbDensity.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("cnbDensity.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("cnbDensity.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("cnbDensity.BackgroundImageSet2")))};
            this.cnbDensity.Direction = 0;
            this.cnbDensity.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("cnbDensity.DropDownAreaImageSet")))};
            this.cnbDensity.DropDownListColor = new Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.cnbDensity.Font = new System.Drawing.Font("Tahoma", 10F);
            this.cnbDensity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.cnbDensity.ForeColorSet = new Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(161)))), ((int)(((byte)(161)))))};
            this.cnbDensity.HorizontalMargin = 10;
            this.cnbDensity.Location = new System.Drawing.Point(268, 23);
            this.cnbDensity.Name = "cnbDensity";
            this.cnbDensity.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ScrollAreaImage")));
            this.cnbDensity.SearchEnabled = true;
            this.cnbDensity.SelectedIndex = -1;
            this.cnbDensity.Size = new System.Drawing.Size(70, 22);
            this.cnbDensity.Style = 15;
            this.cnbDensity.TabIndex = 204;
            this.cnbDensity.TabStop = false;
            this.cnbDensity.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ThumbBottomImage")));
            this.cnbDensity.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ThumbBottomSpanImage")));
            this.cnbDensity.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ThumbMiddleImage")));
            this.cnbDensity.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ThumbTopImage")));
            this.cnbDensity.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("cnbDensity.ThumbTopSpanImage")));
            // 
            // lblTimeSpliter
            // 
            this.lblTimeSpliter.AutoSize = true;
            this.lblTimeSpliter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTimeSpliter.Location = new System.Drawing.Point(137, 58);
            this.lblTimeSpliter.Name = "lblTimeSpliter";
            this.lblTimeSpliter.Size = new System.Drawing.Size(14, 12);
            this.lblTimeSpliter.TabIndex = 26;
            this.lblTimeSpliter.Text = "~";
            // 
            // btnAreaROE
            // 
            this.btnAreaROE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnAreaROE.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaROE.BtnSelected = false;
            this.btnAreaROE.ButtonState = 0;
            this.btnAreaROE.ButtonToggled = false;
            this.btnAreaROE.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAreaROE.ISToggle = false;
            this.btnAreaROE.Location = new System.Drawing.Point(96, 22);
            this.btnAreaROE.ManualStateChange = false;
            this.btnAreaROE.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaROE.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaROE.Name = "btnAreaROE";
            this.btnAreaROE.Size = new System.Drawing.Size(29, 23);
            this.btnAreaROE.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.btnAreaROE.TabIndex = 40;
            this.btnAreaROE.ToggleON = true;
            this.btnAreaROE.ToolTipText = "";
            this.btnAreaROE.UseVisualStyleBackColor = false;
            this.btnAreaROE.Click += new System.EventHandler(this.btnAreaROE_Click);
            // 
            // btnAreaPolygon
            // 
            this.btnAreaPolygon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnAreaPolygon.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaPolygon.BtnSelected = false;
            this.btnAreaPolygon.ButtonState = 0;
            this.btnAreaPolygon.ButtonToggled = false;
            this.btnAreaPolygon.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAreaPolygon.ISToggle = false;
            this.btnAreaPolygon.Location = new System.Drawing.Point(58, 22);
            this.btnAreaPolygon.ManualStateChange = false;
            this.btnAreaPolygon.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.Name = "btnAreaPolygon";
            this.btnAreaPolygon.Size = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.btnAreaPolygon.TabIndex = 39;
            this.btnAreaPolygon.ToggleON = true;
            this.btnAreaPolygon.ToolTipText = "";
            this.btnAreaPolygon.UseVisualStyleBackColor = false;
            this.btnAreaPolygon.Click += new System.EventHandler(this.btnAreaPolygon_Click);
            // 
            // btnAreaLine
            // 
            this.btnAreaLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnAreaLine.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaLine.BtnSelected = false;
            this.btnAreaLine.ButtonState = 0;
            this.btnAreaLine.ButtonToggled = false;
            this.btnAreaLine.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAreaLine.ISToggle = false;
            this.btnAreaLine.Location = new System.Drawing.Point(131, 22);
            this.btnAreaLine.ManualStateChange = false;
            this.btnAreaLine.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaLine.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaLine.Name = "btnAreaLine";
            this.btnAreaLine.Size = new System.Drawing.Size(29, 23);
            this.btnAreaLine.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.btnAreaLine.TabIndex = 35;
            this.btnAreaLine.Text = "btnAreaLine";
            this.btnAreaLine.ToggleON = false;
            this.btnAreaLine.ToolTipText = "";
            this.btnAreaLine.UseVisualStyleBackColor = false;
            this.btnAreaLine.Click += new System.EventHandler(this.btnAreaLine_Click);
            // 
            // btnAreaRect
            // 
            this.btnAreaRect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.btnAreaRect.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaRect.BtnSelected = false;
            this.btnAreaRect.ButtonState = 0;
            this.btnAreaRect.ButtonToggled = false;
            this.btnAreaRect.Font = new System.Drawing.Font("Tahoma", 9F);
            this.btnAreaRect.ISToggle = false;
            this.btnAreaRect.Location = new System.Drawing.Point(169, 22);
            this.btnAreaRect.ManualStateChange = false;
            this.btnAreaRect.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaRect.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaRect.Name = "btnAreaRect";
            this.btnAreaRect.Size = new System.Drawing.Size(29, 23);
            this.btnAreaRect.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.btnAreaRect.TabIndex = 34;
            this.btnAreaRect.Text = "btnAreaRect";
            this.btnAreaRect.ToggleON = true;
            this.btnAreaRect.ToolTipText = "";
            this.btnAreaRect.UseVisualStyleBackColor = false;
            this.btnAreaRect.Visible = false;
            this.btnAreaRect.Click += new System.EventHandler(this.btnAreaRect_Click);
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblArea.Location = new System.Drawing.Point(7, 26);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(32, 14);
            this.lblArea.TabIndex = 29;
            this.lblArea.Text = "Area";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(54, 52);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(85, 22);
            this.StartTimePicker.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("StartTimePicker.SpinDownBackgroundImageSet")))};
            this.StartTimePicker.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.StartTimePicker.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("StartTimePicker.SpinUpBackgroundImageSet")))};
            this.StartTimePicker.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.StartTimePicker.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.DateTimePickerStyle.LARGE;
            this.StartTimePicker.TabIndex = 10;
            // 
            // lblDensity
            // 
            this.lblDensity.AutoSize = true;
            this.lblDensity.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDensity.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblDensity.Location = new System.Drawing.Point(215, 26);
            this.lblDensity.Name = "lblDensity";
            this.lblDensity.Size = new System.Drawing.Size(47, 14);
            this.lblDensity.TabIndex = 28;
            this.lblDensity.Text = "Density";
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(150, 52);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.Size = new System.Drawing.Size(85, 22);
            this.EndTimePicker.SpinDownBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("EndTimePicker.SpinDownBackgroundImageSet")))};
            this.EndTimePicker.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.EndTimePicker.SpinUpBackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        ((System.Drawing.Image)(resources.GetObject("EndTimePicker.SpinUpBackgroundImageSet")))};
            this.EndTimePicker.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.EndTimePicker.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.DateTimePickerStyle.LARGE;
            this.EndTimePicker.TabIndex = 11;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTime.Location = new System.Drawing.Point(7, 56);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(34, 14);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "Time";
            // 
            // tableRightTop
            // 
            this.tableRightTop.ColumnCount = 1;
            this.tableRightTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRightTop.Controls.Add(this.panRightTop, 0, 0);
            this.tableRightTop.Controls.Add(this.d2dSwapRender, 0, 1);
            this.tableRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableRightTop.Location = new System.Drawing.Point(0, 0);
            this.tableRightTop.Name = "tableRightTop";
            this.tableRightTop.RowCount = 2;
            this.tableRightTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableRightTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableRightTop.Size = new System.Drawing.Size(381, 317);
            this.tableRightTop.TabIndex = 1;
            // 
            // panRightTop
            // 
            this.panRightTop.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.panRightTop.Controls.Add(this.lblRightTitle);
            this.panRightTop.Controls.Add(this.chkTimeStamp);
            this.panRightTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panRightTop.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.panRightTop.Location = new System.Drawing.Point(3, 3);
            this.panRightTop.Name = "panRightTop";
            this.panRightTop.Size = new System.Drawing.Size(375, 24);
            this.panRightTop.TabIndex = 33;
            // 
            // lblRightTitle
            // 
            this.lblRightTitle.AutoSize = true;
            this.lblRightTitle.Font = new System.Drawing.Font("Tahoma", 11.25F);
            this.lblRightTitle.Location = new System.Drawing.Point(3, 3);
            this.lblRightTitle.Margin = new System.Windows.Forms.Padding(0);
            this.lblRightTitle.Name = "lblRightTitle";
            this.lblRightTitle.Size = new System.Drawing.Size(111, 18);
            this.lblRightTitle.TabIndex = 1;
            this.lblRightTitle.Text = "Video Summary";
            // 
            // chkTimeStamp
            // 
            this.chkTimeStamp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.chkTimeStamp.AutoSize = true;
            this.chkTimeStamp.Font = new System.Drawing.Font("Tahoma", 9F);
            this.chkTimeStamp.Location = new System.Drawing.Point(278, 3);
            this.chkTimeStamp.Margin = new System.Windows.Forms.Padding(0);
            this.chkTimeStamp.Name = "chkTimeStamp";
            this.chkTimeStamp.Size = new System.Drawing.Size(92, 18);
            this.chkTimeStamp.Style = CommonCustomControlLib.CustomCheckBox.CheckBoxStyle.LARGE;
            this.chkTimeStamp.TabIndex = 0;
            this.chkTimeStamp.Text = "Time Stamp";
            this.chkTimeStamp.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.chkTimeStamp.UseVisualStyleBackColor = true;
            this.chkTimeStamp.CheckedChanged += new System.EventHandler(this.chkTimeStamp_CheckedChanged);
            // 
            // d2dSwapRender
            // 
            this.d2dSwapRender.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.d2dSwapRender.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.d2dSwapRender.Location = new System.Drawing.Point(3, 33);
            this.d2dSwapRender.m_bIsMouseDown = false;
            this.d2dSwapRender.MediaEnable = false;
            this.d2dSwapRender.Name = "d2dSwapRender";
            this.d2dSwapRender.Size = new System.Drawing.Size(375, 287);
            this.d2dSwapRender.TabIndex = 34;
            this.d2dSwapRender.MouseClick += new System.Windows.Forms.MouseEventHandler(this.OnLeftMouseButtonClick);
            // 
            // panRightBottom
            // 
            this.panRightBottom.Controls.Add(this.btnExport);
            this.panRightBottom.Controls.Add(this.vsTimeLine);
            this.panRightBottom.Controls.Add(this.FastBackwardBtn);
            this.panRightBottom.Controls.Add(this.StopBtn);
            this.panRightBottom.Controls.Add(this.PlayBtn);
            this.panRightBottom.Controls.Add(this.FastForwardBtn);
            this.panRightBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panRightBottom.Location = new System.Drawing.Point(0, 317);
            this.panRightBottom.Name = "panRightBottom";
            this.panRightBottom.Size = new System.Drawing.Size(381, 61);
            this.panRightBottom.TabIndex = 0;
            // 
            // vsTimeLine
            // 
            this.vsTimeLine.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.vsTimeLine.Duration = 0;
            this.vsTimeLine.Font = new System.Drawing.Font("Tahoma", 9F);
            this.vsTimeLine.Location = new System.Drawing.Point(0, 8);
            this.vsTimeLine.Margin = new System.Windows.Forms.Padding(0);
            this.vsTimeLine.Name = "vsTimeLine";
            this.vsTimeLine.PlayStatus = true;
            this.vsTimeLine.Progress = 0;
            this.vsTimeLine.ProgressBackColor = System.Drawing.Color.Gray;
            this.vsTimeLine.ProgressBarColor = System.Drawing.Color.Silver;
            this.vsTimeLine.ProgressPositionColor = System.Drawing.Color.Red;
            this.vsTimeLine.Size = new System.Drawing.Size(250, 20);
            this.vsTimeLine.Speed = 1;
            this.vsTimeLine.TabIndex = 56;
            this.vsTimeLine.UseProgress = true;
            this.vsTimeLine.Value = 0;
            this.vsTimeLine.ProgressClick += new DllSearchViewMan.ProgressClickEventHandler(this.vsTimeLine_ProgressClick);
            // 
            // FastBackwardBtn
            // 
            this.FastBackwardBtn.AccessibleDescription = "";
            this.FastBackwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FastBackwardBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.FastBackwardBtn.BtnSelected = false;
            this.FastBackwardBtn.ButtonState = 0;
            this.FastBackwardBtn.ButtonToggled = false;
            this.FastBackwardBtn.ISToggle = false;
            this.FastBackwardBtn.Location = new System.Drawing.Point(263, 11);
            this.FastBackwardBtn.ManualStateChange = false;
            this.FastBackwardBtn.Name = "FastBackwardBtn";
            this.FastBackwardBtn.Size = new System.Drawing.Size(13, 11);
            this.FastBackwardBtn.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.FastBackwardBtn.TabIndex = 55;
            this.FastBackwardBtn.Text = "<<";
            this.FastBackwardBtn.ToggleON = false;
            this.FastBackwardBtn.ToolTipText = "";
            this.FastBackwardBtn.UseVisualStyleBackColor = false;
            this.FastBackwardBtn.Click += new System.EventHandler(this.FastBackwardBtn_Click);
            // 
            // StopBtn
            // 
            this.StopBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.StopBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.StopBtn.BtnSelected = false;
            this.StopBtn.ButtonState = 0;
            this.StopBtn.ButtonToggled = false;
            this.StopBtn.ISToggle = false;
            this.StopBtn.Location = new System.Drawing.Point(293, 11);
            this.StopBtn.ManualStateChange = false;
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Size = new System.Drawing.Size(13, 11);
            this.StopBtn.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.StopBtn.TabIndex = 54;
            this.StopBtn.Text = "||";
            this.StopBtn.ToggleON = false;
            this.StopBtn.ToolTipText = "";
            this.StopBtn.UseVisualStyleBackColor = false;
            this.StopBtn.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // PlayBtn
            // 
            this.PlayBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.PlayBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.PlayBtn.BtnSelected = false;
            this.PlayBtn.ButtonState = 0;
            this.PlayBtn.ButtonToggled = false;
            this.PlayBtn.ISToggle = false;
            this.PlayBtn.Location = new System.Drawing.Point(323, 11);
            this.PlayBtn.ManualStateChange = false;
            this.PlayBtn.Name = "PlayBtn";
            this.PlayBtn.Size = new System.Drawing.Size(13, 11);
            this.PlayBtn.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.PlayBtn.TabIndex = 53;
            this.PlayBtn.Text = ">";
            this.PlayBtn.ToggleON = false;
            this.PlayBtn.ToolTipText = "";
            this.PlayBtn.UseVisualStyleBackColor = false;
            this.PlayBtn.Click += new System.EventHandler(this.PlayBtn_Click);
            // 
            // FastForwardBtn
            // 
            this.FastForwardBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.FastForwardBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.FastForwardBtn.BtnSelected = false;
            this.FastForwardBtn.ButtonState = 0;
            this.FastForwardBtn.ButtonToggled = false;
            this.FastForwardBtn.ISToggle = false;
            this.FastForwardBtn.Location = new System.Drawing.Point(352, 11);
            this.FastForwardBtn.ManualStateChange = false;
            this.FastForwardBtn.Name = "FastForwardBtn";
            this.FastForwardBtn.Size = new System.Drawing.Size(13, 11);
            this.FastForwardBtn.Style = CommonCustomControlLib.CustomButton.ButtonStyle.DEFAULT;
            this.FastForwardBtn.TabIndex = 52;
            this.FastForwardBtn.Text = ">>";
            this.FastForwardBtn.ToggleON = false;
            this.FastForwardBtn.ToolTipText = "";
            this.FastForwardBtn.UseVisualStyleBackColor = false;
            this.FastForwardBtn.Click += new System.EventHandler(this.FastForwardBtn_Click);
            // 
            // splitterBottomMain
            // 
            this.splitterBottomMain._SplitterDistance = 380;
            this.splitterBottomMain.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.splitterBottomMain.IsSplitterFixed = true;
            this.splitterBottomMain.Location = new System.Drawing.Point(0, 378);
            this.splitterBottomMain.Name = "splitterBottomMain";
            // 
            // splitterBottomMain.Panel1
            // 
            this.splitterBottomMain.Panel1.Controls.Add(this.panBottomLeft);
            // 
            // splitterBottomMain.Panel2
            // 
            this.splitterBottomMain.Panel2.Controls.Add(this.panBottomRight);
            this.splitterBottomMain.Panel2MaxSize = 0;
            this.splitterBottomMain.Size = new System.Drawing.Size(763, 92);
            this.splitterBottomMain.SplitterDistance = 380;
            this.splitterBottomMain.SplitterWidth = 2;
            this.splitterBottomMain.TabIndex = 30;
            this.splitterBottomMain.Resize += new System.EventHandler(this.splitterTopMain_Resize);
            // 
            // VideoSummaryPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Controls.Add(this.splitterBottomMain);
            this.Controls.Add(this.splitterTopMain);
            this.Name = "VideoSummaryPanel";
            this.Size = new System.Drawing.Size(763, 470);
            this.Resize += new System.EventHandler(this.VideoSummaryPanel_Resize);
            this.panBottomLeft.ResumeLayout(false);
            this.panBottomLeft.PerformLayout();
            this.panBottomRight.ResumeLayout(false);
            this.splitterTopMain.Panel1.ResumeLayout(false);
            this.splitterTopMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).EndInit();
            this.splitterTopMain.ResumeLayout(false);
            this.panLeftBottom.ResumeLayout(false);
            this.panLeftBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.cnbDensity)).EndInit();
            this.tableRightTop.ResumeLayout(false);
            this.panRightTop.ResumeLayout(false);
            this.panRightTop.PerformLayout();
            this.panRightBottom.ResumeLayout(false);
            this.splitterBottomMain.Panel1.ResumeLayout(false);
            this.splitterBottomMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterBottomMain)).EndInit();
            this.splitterBottomMain.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
