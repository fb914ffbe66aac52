/*
 * A UserControl that hosts four advanced-search modes (video summary, forensic "smart" search,
 * motion/thumbnail search and heatmap search) and switches between them with a row of toggle
 * buttons. The active mode lives in AdvSubSearchMode, and almost every public method routes its
 * call only to the sub-panel for that mode. SetSearchMode is the central step: it hides all
 * panels, clears the shared XScreen overlays, reads the selected tile's camera capabilities and
 * recording range, opens media when the camera supports the mode, and finally sizes the parent's
 * video area. SetParent must run first, because it supplies the parent view and the four sub-panel
 * instances that the other methods use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using CommonLib;
using CommonLib.Control;
using LogLib;
using DllSearchViewMan.Popup;
using CommonModuleLib;
using XScreenCtrl;
using System.Runtime.InteropServices;

namespace DllSearchViewMan
{
    /// <summary>
    /// Acts as a router between the parent SearchViewMan and its four search sub-panels; it owns no
    /// search logic itself.
    /// </summary>
    public class AdvSmartSearchPanel : UserControl
    {
        // Adv Search Mode
        public SUB_SEARCH_MODE AdvSubSearchMode;

        /// <summary>
        /// Screen handed in by SetSmartXScreen and forwarded to the motion panel; SetSearchMode and
        /// SelectCamera instead use m_parent.m_SmartXScreen directly.
        /// </summary>
        private XScreenCtrl.XScreen SmartXScreen;

        /// <summary>
        /// Request sender shared with all four sub-panels by SetReqeust; RespondToMediaOpen calls
        /// it directly to send GetVideoProfile requests.
        /// </summary>
        private IManager.DeleRequest Del_Request;

        private SearchViewMan m_parent;
        /// <summary>
        /// Camera uuid of the last media open, set through SetUid; SetVideoProfile matches against
        /// it and the motion branch of SetSearchMode passes it to IsIPCam.
        /// </summary>
        public Guid m_nUuid;

        /// <summary>
        /// Recording range last given to SetRecTimeRange.
        /// </summary>
        private SYSTEM_TIME m_dtStartRecTime;
        private SYSTEM_TIME m_dtEndRecTime;
        /// <summary>
        /// Date shared with the motion and heatmap panels; SetRecTimeRange sets it to the range
        /// start and SetCurDate overwrites it.
        /// </summary>
        private SYSTEM_TIME m_curDate;

        /// <summary>
        /// Last media request passed to RespondToMediaOpen; SetSearchMode passes it back in so that
        /// a newly chosen mode receives the stream that is already open.
        /// </summary>
        public CommonLib.Control.MediaReq m_medReq;

        /// <summary>
        /// The four sub-panels below belong to the parent; in this class they are assigned only in
        /// SetParent.
        /// </summary>
        public MotionSearchPanel motionSearchPanel;
        public SmartSearchPanel smartSearchPanel;
        public VideoSummaryPanel videoSummaryPanel;
        public HeatmapPanel heatmapPanel;
        /// <summary>
        /// Profile kept by SetVideoProfile only when it belongs to m_nUuid;
        /// GetSensorResolutionAndTruncatedValue returns false while it is null.
        /// </summary>
        private CommonLib.Control.VideoProfile m_curProfile;
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Delegate types used to call SetSmartSearchResult and ClearAdvancedSearchResult again on
        /// the UI thread.
        /// </summary>
        public delegate void DeleSetSmartSearchResult(CommonLib.Control.ForensicSearch fsResult, uint sqeId);
        public delegate void DeleClearAdvancedSearchResult();

        private CommonCustomControlLib.CustomTextButtonEx btnVideoSummary;
        private CommonCustomControlLib.CustomTextButtonEx btnSmartSearch;
        private CommonCustomControlLib.CustomTextButtonEx btnThumbnailSearch;
        private CommonCustomControlLib.CustomTextButtonEx btnHeatmapSearch;

        public Panel panVideoSummary;
        public Panel panSmartSearch;
        public Panel panThumbnailSearch;
        public Panel panHitmapSearch;

        /// <summary>
        /// The layout depends on the license: with a video-summary license that button stays at
        /// x=185 and the next two buttons move one 185-pixel step to the right. Without it the
        /// button is hidden and the others shift left to fill its slot.
        /// </summary>
        public AdvSmartSearchPanel()
        {
            InitializeComponent();
            // GetLicenseFeatureID is called up to twice here; either of the two summary feature
            // IDs enables the Video Summary button.
            if(LicenseHandler.GetLicenseFeatureID() == LICENSE_FEATURE_ID.VIDEO_SUMMARY_ENABLED
                || LicenseHandler.GetLicenseFeatureID() == LICENSE_FEATURE_ID.VIDEO_PLUS_SUMMARY_ENABLED)
            {
                btnVideoSummary.Visible = true;
                btnThumbnailSearch.Location = new System.Drawing.Point(370, 39);
                btnHeatmapSearch.Location = new System.Drawing.Point(555, 39);
            }
            else
            {
                btnVideoSummary.Visible = false;
                btnThumbnailSearch.Location = new System.Drawing.Point(185, 39);
                btnHeatmapSearch.Location = new System.Drawing.Point(370, 39);
            }
        }

        ~AdvSmartSearchPanel()
        {

        }

        /// <summary>
        /// Reads localized labels from the parent, so m_parent must already be set. SetParent calls
        /// this at its end. btnSmartSearch shows the forensic-search string and btnThumbnailSearch
        /// shows the smart-search string.
        /// </summary>
        public void Init_Language()
        {
            btnSmartSearch.Text = m_parent.m_Strings.strFORENSIC_SEARCH;
            btnVideoSummary.Text = m_parent.m_Strings.strVIDEO_SUMMARY;
            btnThumbnailSearch.Text = m_parent.m_Strings.strSMART_SEARCH;
            btnHeatmapSearch.Text = m_parent.m_Strings.strHEATMAP_SEARCH;
        }

        /// <summary>
        /// Stores the screen and passes it on to the motion panel; motionSearchPanel must already
        /// be assigned by SetParent.
        /// </summary>
        public void SetSmartXScreen(XScreenCtrl.XScreen xscreen)
        {
            SmartXScreen = xscreen;
            motionSearchPanel.SetMotionXScreen(SmartXScreen);
        }

        public XScreenCtrl.XScreen GetSmartXScreen()
        {
            return SmartXScreen;
        }

        /// <summary>
        /// Gives one request delegate to all four sub-panels so that every search request goes
        /// through the same sender; call it after SetParent, because it dereferences the
        /// sub-panels.
        /// </summary>
        public void SetReqeust(IManager.DeleRequest Send_Request)
        {
            Del_Request = Send_Request;
            motionSearchPanel.SetRequest(Send_Request);
            smartSearchPanel.SetRequest(Send_Request);
            heatmapPanel.SetRequest(Send_Request);
            videoSummaryPanel.SetRequest(Send_Request);
        }

        /// <summary>
        /// Takes the parent's sub-panel instances rather than creating its own, points each one
        /// back at both the parent and this control, and then applies localized labels.
        /// </summary>
        public void SetParent(SearchViewMan parent)
        {
            m_parent = parent;

            motionSearchPanel = m_parent.m_MotionSearchPanel;
            smartSearchPanel = m_parent.m_SmartSearchPanel;
            videoSummaryPanel = m_parent.m_VideoSummaryPanel;
            heatmapPanel = m_parent.m_HeatmapPanel;            

            motionSearchPanel.SetParent(parent, this);
            smartSearchPanel.SetParent(parent, this);
            videoSummaryPanel.SetParent(parent, this);
            heatmapPanel.SetParent(parent, this);

            Init_Language();
        }

        /// <summary>
        /// Stores the uuid for every mode, but only the motion panel also receives it; the other
        /// modes just keep the field.
        /// </summary>
        public void SetUid(Guid uuid)
        {
            m_nUuid = uuid;

            if (this.AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
            {                
                // nothing
                return;
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                this.motionSearchPanel.SetUid(uuid);
                return;
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                // nothing
                return;
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                // nothing
                return;
            }

            // nothing
        }

        /// <summary>
        /// This button clears the history and switches only when the mode actually changes, so a
        /// repeated click keeps the current video-summary results.
        /// </summary>
        private void btnVideoSummary_Click(object sender, EventArgs e)
        {
            if (AdvSubSearchMode != SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                ClearAllAdvSearchHistory();

                SetSearchMode(SUB_SEARCH_MODE.VIDEO_SUMMARY);
            }
        }

        /// <summary>
        /// Clears before checking the mode; since ClearAllAdvSearchHistory acts only in
        /// VIDEO_SUMMARY mode, the call matters only when leaving video summary.
        /// </summary>
        private void btnSmartSearch_Click(object sender, EventArgs e)
        {
            ClearAllAdvSearchHistory();

            if (AdvSubSearchMode != SUB_SEARCH_MODE.SMART_SEARCH)
            {
                SetSearchMode(SUB_SEARCH_MODE.SMART_SEARCH);
            }

        }

        /// <summary>
        /// This button selects MOTION_SEARCH mode, which shows panThumbnailSearch.
        /// </summary>
        private void btnThumbnailSearch_Click(object sender, EventArgs e)
        {
            ClearAllAdvSearchHistory();

            if (AdvSubSearchMode != SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                SetSearchMode(SUB_SEARCH_MODE.MOTION_SEARCH);
            }

        }

        private void btnHeatmapSearch_Click(object sender, EventArgs e)
        {
            ClearAllAdvSearchHistory();

            if (AdvSubSearchMode != SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                SetSearchMode(SUB_SEARCH_MODE.HITMAP_SEARCH);
            }
        }

        /// <summary>
        /// Only video summary keeps history to clear; in the other modes this does nothing. Callers
        /// run it while the old mode is still set, before SetSearchMode changes it.
        /// </summary>
        public void ClearAllAdvSearchHistory()
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                videoSummaryPanel.ClearVideoSummaryResult();
                videoSummaryPanel.ClearAllVideoSummaryHistory();
            }
        }

        /// <summary>
        /// Setting the mode first matters because SelectCamera and RespondToMediaOpen, which are
        /// called below, branch on AdvSubSearchMode.
        /// </summary>
        public void SetSearchMode(SUB_SEARCH_MODE sMode)
        {
            AdvSubSearchMode = sMode;

            // All panels are hidden and all toggles cleared, so that after the switch only the
            // chosen mode's panel and button are active.
            panVideoSummary.Hide();
            panSmartSearch.Hide();
            panThumbnailSearch.Hide();
            panHitmapSearch.Hide();

            btnVideoSummary.ButtonToggled = false;
            btnSmartSearch.ButtonToggled = false;
            btnThumbnailSearch.ButtonToggled = false;
            btnHeatmapSearch.ButtonToggled = false;

            // Defaults used when no valid tile is selected: the capability stays 0, so the
            // capability branches below check it against NONE, and the time range is the current
            // time unless a timeline supplies one.
            ENTITY_CAPABILITY nUnitCap = 0;
            Guid nUuid = Guid.Empty;
            SYSTEM_TIME dtStartRecTime = SYSTEM_TIME.Now;
            SYSTEM_TIME dtEndRecTime = SYSTEM_TIME.Now;

            // A tile counts only if the status exists and both its device and camera uuids are
            // non-empty.
            if (m_parent.m_curTileStatus != null && m_parent.m_curTileStatus.m_DeviceUuid != Guid.Empty && m_parent.m_curTileStatus.m_CamUuid != Guid.Empty)
            {
                nUnitCap = m_parent.m_curTileStatus.m_nUnitCapV2;
                nUuid = m_parent.m_curTileStatus.m_CamUuid;

                // Leaves the two times at Now when the camera has no timeline control.
                GetItemInfoByUuid(nUuid, ref dtStartRecTime, ref dtEndRecTime);
            }


            // Clears motion-grid state, drawn figures and heatmap on the shared screen so that no
            // overlay from the previous mode survives the switch.
            m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);
            m_parent.m_SmartXScreen.ResetFigureList_SelectedTile();
            m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);

            m_parent.m_SmartXScreen.ClearHeatmap_SelectedTile();

            m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.NONE, FIGURE_SCREEN_TYPE.VIDEO);            

            switch (sMode)
            {
                // In each mode case, the capability check decides between opening the camera's
                // media for search and closing all playback when the camera lacks that capability;
                // when no tile was found, neither happens.
                case SUB_SEARCH_MODE.VIDEO_SUMMARY:
                    panVideoSummary.Show();
                    btnVideoSummary.ButtonToggled = true;

                    m_parent.panXScreen.Location = new System.Drawing.Point(10, 78);
                    m_parent.panXScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    m_parent.panXScreen.Dock = System.Windows.Forms.DockStyle.None;

                    videoSummaryPanel.InitPanel();

                    if (nUnitCap != ENTITY_CAPABILITY.NONE)
                    {
                        // Bit test: every bit of CAP_VIDEO_SUMMARY must be set in the tile
                        // capability.
                        if ((nUnitCap & ENTITY_CAPABILITY.CAP_VIDEO_SUMMARY) == ENTITY_CAPABILITY.CAP_VIDEO_SUMMARY)
                        {
                            m_parent.RequestMediaControl(nUuid, MEDIA_CONTROL.MEDIA_OPEN, 0, m_parent.m_curDate);

                            // Video summary and smart search take DateTime ranges, while heatmap
                            // and motion take SYSTEM_TIME directly.
                            videoSummaryPanel.SetSearchTimeRage(dtStartRecTime.ToDateTime(), dtEndRecTime.ToDateTime());
                            videoSummaryPanel.UILockAll(false);

                            // Passes the stored request back in so that the new panel reacts to
                            // the stream already on record.
                            RespondToMediaOpen(m_medReq);
                        }
                        else
                        {
                            m_parent.ClosePlayAll(true, true);
                        }
                    }

                    m_parent.m_CommonMenu.UpdateSearchTreeView(SEARCH_MODE.VIDEO_SUMMARY);
                    m_parent.m_CommonMenu.CallAddObjectTree(SEARCH_MODE.VIDEO_SUMMARY);

                    break;
                case SUB_SEARCH_MODE.SMART_SEARCH:
                    panSmartSearch.Show();
                    btnSmartSearch.ButtonToggled = true;

                    m_parent.panXScreen.Location = new System.Drawing.Point(10, 78);
                    m_parent.panXScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    m_parent.panXScreen.Dock = System.Windows.Forms.DockStyle.None;

                    smartSearchPanel.InitPanel();

                    if (nUnitCap != ENTITY_CAPABILITY.NONE)
                    {
                        if ((nUnitCap & ENTITY_CAPABILITY.CAP_FORENSIC_SEARCH) == ENTITY_CAPABILITY.CAP_FORENSIC_SEARCH)
                        {
                            m_parent.RequestMediaControl(nUuid, MEDIA_CONTROL.MEDIA_OPEN, 0, m_parent.m_curDate);

                            smartSearchPanel.SetSearchTimeRage(dtStartRecTime.ToDateTime(), dtEndRecTime.ToDateTime());
                            smartSearchPanel.UILockAll(false);

                            RespondToMediaOpen(m_medReq);
                        }
                        else
                        {
                            m_parent.ClosePlayAll(true, true);
                        }
                    }

                    m_parent.m_CommonMenu.UpdateSearchTreeView(SEARCH_MODE.FORENSIC_SEARCH);
                    m_parent.m_CommonMenu.CallAddObjectTree(SEARCH_MODE.FORENSIC_SEARCH);
                    break;
                case SUB_SEARCH_MODE.HITMAP_SEARCH:
                    panHitmapSearch.Show();
                    btnHeatmapSearch.ButtonToggled = true;

                    // Heatmap places the video area 20 pixels lower (y=98) than the other modes
                    // (y=78); SetSizeSmartXscreen also subtracts a different height for it.
                    m_parent.panXScreen.Location = new System.Drawing.Point(10, 98);
                    m_parent.panXScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    m_parent.panXScreen.Dock = System.Windows.Forms.DockStyle.None;

                    heatmapPanel.InitPanel();

                    if (nUnitCap != ENTITY_CAPABILITY.NONE)
                    {
                        if ((nUnitCap & ENTITY_CAPABILITY.CAP_HEATMAP) == ENTITY_CAPABILITY.CAP_HEATMAP)
                        {
                            m_parent.RequestMediaControl(nUuid, MEDIA_CONTROL.MEDIA_OPEN, 0, m_parent.m_curDate);

                            heatmapPanel.SetSearchTimeRage(dtStartRecTime, dtEndRecTime);
                            heatmapPanel.UILockAll(false);

                            RespondToMediaOpen(m_medReq);
                            // The heatmap motion area is set up only after the media-open response
                            // has been passed on.
                            heatmapPanel.InitMotionArea();
                        }
                        else
                        {
                            m_parent.ClosePlayAll(true, true);
                        }
                    }

                    m_parent.m_CommonMenu.UpdateSearchTreeView(SEARCH_MODE.HEAT_MAP_SEARCH);
                    m_parent.m_CommonMenu.CallAddObjectTree(SEARCH_MODE.HEAT_MAP_SEARCH);
                    break;
                case SUB_SEARCH_MODE.MOTION_SEARCH:
                    
                    panThumbnailSearch.Show();
                    btnThumbnailSearch.ButtonToggled = true;

                    m_parent.panXScreen.Location = new System.Drawing.Point(10, 78);
                    m_parent.panXScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    m_parent.panXScreen.Dock = System.Windows.Forms.DockStyle.None;

                    motionSearchPanel.InitPanel();

                    if (nUnitCap != ENTITY_CAPABILITY.NONE)
                    {
                        // Uses the m_nUuid field from the last SetUid, not the local nUuid from
                        // the tile; when that uuid is an IP camera, playback is closed instead of
                        // opening motion search.
                        if (true == m_parent.IsIPCam(m_nUuid))
                        {
                            m_parent.ClosePlayAll(true, true);                     
                        }
                        else
                        {
                            // SelectCamera runs before the media open so that the motion panel's
                            // motion and thumbnail capabilities are set before it handles the
                            // stream.
                            SelectCamera(nUnitCap);	// common

                            m_parent.RequestMediaControl(nUuid, MEDIA_CONTROL.MEDIA_OPEN, 0, m_parent.m_curDate);

                            motionSearchPanel.SetSearchTimeRage(dtStartRecTime, dtEndRecTime);
                            motionSearchPanel.UILockAll(false);

                            RespondToMediaOpen(m_medReq);
                        }
                    }

                    m_parent.m_CommonMenu.UpdateSearchTreeView(SEARCH_MODE.MOTION_SEARCH);
                    m_parent.m_CommonMenu.CallAddObjectTree(SEARCH_MODE.MOTION_SEARCH);
                    break;
                // For an unknown mode no panel is shown and the video area gets a fixed 348x222;
                // SetSizeSmartXscreen has no case for it, so that size is kept.
                default:
                    m_parent.panXScreen.Location = new System.Drawing.Point(10, 78);
                    m_parent.panXScreen.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
                    m_parent.panXScreen.Dock = System.Windows.Forms.DockStyle.None;
                    m_parent.panXScreen.Size = new Size(348, 222);
                    break;
            }
            // TAKE CARE OF WINDOW RESIE EVENT
            SetSizeSmartXscreen();
        }

        /// <summary>
        /// Keeps the parent's video area in step with this control's size whenever it is resized.
        /// </summary>
        private void AdvSmartSearchPanel_Resize(object sender, EventArgs e)
        {
            SetSizeSmartXscreen();
        }

        /// <summary>
        /// Width is always half the control minus 15; the height deducted depends on the mode.
        /// Example at the designer size 761x516: width is 761/2-15 = 380-15 = 365 (integer
        /// division), and height is 281 for video summary (516-235), 316 for smart search
        /// (516-200), 286 for heatmap (516-230) and 274 for motion (516-242).
        /// </summary>
        public void SetSizeSmartXscreen()
        {
            int newClientHeight = this.Height;
            int newClientWidth = this.Width;

            switch (AdvSubSearchMode)
            {
                case SUB_SEARCH_MODE.VIDEO_SUMMARY:
                    m_parent.panXScreen.Size = new Size(newClientWidth / 2 - 15, newClientHeight - 185 - 50);
                    break;
                case SUB_SEARCH_MODE.SMART_SEARCH:
                    m_parent.panXScreen.Size = new Size(newClientWidth / 2 - 15, newClientHeight - 130 - 70);
                    break;
                case SUB_SEARCH_MODE.HITMAP_SEARCH:
                    m_parent.panXScreen.Size = new Size(newClientWidth / 2 - 15, newClientHeight - 230);
                    break;
                case SUB_SEARCH_MODE.MOTION_SEARCH:
                    m_parent.panXScreen.Size = new Size(newClientWidth / 2 - 15, newClientHeight - 242);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fills the range from the camera's timeline control; when none is found the ref arguments
        /// keep whatever the caller passed in.
        /// </summary>
        public void GetItemInfoByUuid(Guid nUuid, ref SYSTEM_TIME startTime, ref SYSTEM_TIME endTime)
        {
            TimeLineControl tl = m_parent.m_ltTimeSearch.getTimeLineControlbyUuid(nUuid);

            if (tl != null)
            {
                tl.GetRecTimeRange(ref startTime, ref endTime);
            }
        }       

        /// <summary>
        /// Resets overlays on the shared screen, then in motion mode copies the two capability bits
        /// into the motion panel and clears its grid. Other modes only get the reset.
        /// </summary>
        public void SelectCamera(ENTITY_CAPABILITY unitcap)
        {
            m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);
            m_parent.m_SmartXScreen.ClearHeatmap_SelectedTile();

            m_parent.m_SmartXScreen.SetFigureMode(FIGURE_MODE.NONE, FIGURE_SCREEN_TYPE.VIDEO);

            switch (AdvSubSearchMode)
            {              
                case SUB_SEARCH_MODE.SMART_SEARCH:
                    break;
                case SUB_SEARCH_MODE.MOTION_SEARCH:

                    // Each flag is tested separately, so a camera may support motion search,
                    // thumbnail search, both or neither.
                    if ((unitcap & ENTITY_CAPABILITY.CAP_MOTION_SEARCH) == ENTITY_CAPABILITY.CAP_MOTION_SEARCH)
                    {
                        motionSearchPanel.SetMotionSearchCap(true);
                    }
                    else
                    {
                        motionSearchPanel.SetMotionSearchCap(false);
                    }

                    if ((unitcap & ENTITY_CAPABILITY.CAP_THUMBNAIL_SEARCH) == ENTITY_CAPABILITY.CAP_THUMBNAIL_SEARCH)
                    {
                        motionSearchPanel.SetThumbnailSearchCap(true);
                    }
                    else
                    {
                        motionSearchPanel.SetThumbnailSearchCap(false);
                    }
                    motionSearchPanel.ClearMotionGrid();
                    break;
                case SUB_SEARCH_MODE.HITMAP_SEARCH:
                    //nothing
                    break;
                default:
                    //nothing
                    break;
            }
        }

        /// <summary>
        /// Stores the request and its uuid, then passes it only to the active mode's panel, and
        /// only for SEARCH streams; other stream types are recorded but otherwise ignored.
        /// </summary>
        public void RespondToMediaOpen(CommonLib.Control.MediaReq medReq)
        {
            m_medReq = medReq;
            SetUid(medReq.Uuid);

            if (AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
            {
                if (smartSearchPanel != null && medReq.m_nStreamType == STREAM_TYPE.SEARCH)
                {
                    // Smart search does not forward the request to its panel; it only sends a
                    // GetVideoProfile request for the camera.
                    VideoProfile profileInfo = new VideoProfile();
                    profileInfo.Uuid = medReq.Uuid;
                    profileInfo.m_lstUuid.Add(medReq.Uuid);

                    RequestObj profileReq = new RequestObj(REQ_TYPE.GetVideoProfile);
                    profileReq.m_lstData.Add(profileInfo);

                    // Send Request
                    Del_Request(ref profileReq);
                }
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                if (motionSearchPanel != null && medReq.m_nStreamType == STREAM_TYPE.SEARCH)
                {
                    motionSearchPanel.RespondToMediaOpen(medReq);
                }
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                if (heatmapPanel != null && medReq.m_nStreamType == STREAM_TYPE.SEARCH)
                {
                    heatmapPanel.RespondToMediaOpen(medReq);
                }
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {

                if (videoSummaryPanel != null && medReq.m_nStreamType == STREAM_TYPE.SEARCH)
                {
                    // Video summary both forwards the request to its panel and asks for the video
                    // profile.
                    videoSummaryPanel.RespondToMediaOpen(medReq);

                    VideoProfile profileInfo = new VideoProfile();
                    profileInfo.Uuid = medReq.Uuid;
                    profileInfo.m_lstUuid.Add(medReq.Uuid);

                    RequestObj profileReq = new RequestObj(REQ_TYPE.GetVideoProfile);
                    profileReq.m_lstData.Add(profileInfo);

                    // Send Request
                    Del_Request(ref profileReq);
                }
            }
        }
        
        /// <summary>
        /// Stores the range and resets the current date to its start, then gives the range to the
        /// active panel in the type that panel expects.
        /// </summary>
        public void SetRecTimeRange(SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            m_dtStartRecTime = startRecTime;
            m_dtEndRecTime = endRecTime;

            m_curDate = startRecTime;

            if (AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                motionSearchPanel.SetSearchTimeRage(startRecTime, endRecTime);
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
            {
                smartSearchPanel.SetSearchTimeRage(startRecTime.ToDateTime(), endRecTime.ToDateTime());
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                videoSummaryPanel.SetSearchTimeRage(startRecTime.ToDateTime(), endRecTime.ToDateTime());
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                heatmapPanel.SetSearchTimeRage(startRecTime, endRecTime);
            }
        }


        /// <summary>
        /// Only motion and heatmap modes have a grid; in other modes the call does nothing.
        /// </summary>
        public void ClearMotionGrid()
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                motionSearchPanel.ClearMotionGrid();
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                heatmapPanel.ClearHeatmapGrid();
            }
        }

        public SYSTEM_TIME GetCurDate()
        {
            return m_curDate;
        }

        public Guid GetUuid()
        {
            return m_nUuid;
        }

        /// <summary>
        /// Takes a profile only if its first uuid is the current camera; null, empty or mismatched
        /// profiles leave the previous one in place.
        /// </summary>
        public void SetVideoProfile(CommonLib.Control.VideoProfile profile)
        {
            if (profile != null &&
                0 < profile.m_lstUuid.Count &&
                this.m_nUuid == profile.m_lstUuid[0])
            {
                m_curProfile = profile;
            }
        }
        
        /// <summary>
        /// May arrive on a worker thread; Invoke runs this method again on the UI thread and waits
        /// for it to finish.
        /// </summary>
        public void SetSmartSearchResult(CommonLib.Control.ForensicSearch fsResult, uint seqId)
        {
            if (this.InvokeRequired)
            {                
                var del = new DeleSetSmartSearchResult(SetSmartSearchResult);
                Invoke(del, new object[] { fsResult, seqId });                                
            }
            else
            {
                // A result is shown only in smart-search mode and only if its sequence id matches
                // the panel's current one, so replies to earlier searches are dropped.
                if (AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH
                && smartSearchPanel != null
                && seqId == this.smartSearchPanel.m_nCurrentSeqId)
                {
                    this.smartSearchPanel.SetSearchResult(fsResult);
                    this.smartSearchPanel.ShowSearchResult((uint)SERCH_RESULT_STATUSCODE.SEARCH_SUCCESS);
                }
            }            
        }

        /// <summary>
        /// The three heatmap result setters below forward data only while heatmap mode is active
        /// and the panel exists; otherwise the data is dropped.
        /// </summary>
        public void SetHeatmapGridInfo(CommonLib.Control.HeatmapGrid fsResult)
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH && heatmapPanel != null)
            {
                heatmapPanel.SetHeatmapGridInfo(fsResult);
            }
        }

        public void SetHeatmapSearchColorResult(CommonLib.Control.HeatmapGridSearchQuery fsResult)
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH && heatmapPanel != null)
            {
                heatmapPanel.SetSearchColorResult(fsResult);
            }
        }

        public void SetHeatmapSearchResult(CommonLib.Control.SearchTime fsResult)
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH && heatmapPanel != null)
            {
                heatmapPanel.SetSearchResult(fsResult);
            }
        }

        public void CancelHeatmapSearch()
        {
            if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH && heatmapPanel != null)
            {
                heatmapPanel.CancelHeatmapSearch();
            }
        }

        /// <summary>
        /// Stops whatever the active mode is running; resCode is passed only to video summary and
        /// smart search.
        /// </summary>
        public void StopAdvancedSearching(RES_CODE resCode = RES_CODE.SUCCESS)
        {
            if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                // if this is "playing" state, stop it;;
                if (this.motionSearchPanel.m_bMotionSearching == true)
                {
                    this.motionSearchPanel.DoStopMotionSearch();
                }
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                // Heatmap overlays are cleared on the shared screen before the search is stopped,
                // and DoStopSearch runs only when the search was not already cancelled.
                m_parent.m_SmartXScreen.SetMotionGridStatus_SelectedTile(false);
                m_parent.m_SmartXScreen.ClearHeatmap_SelectedTile();

                if (heatmapPanel.bSearchCancel == false)
                {
                    this.heatmapPanel.DoStopSearch();
                }
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                this.videoSummaryPanel.StopVideoSummary(resCode);
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
            {
                this.smartSearchPanel.StopSmartSearch(resCode);
            }
        }

        /// <summary>
        /// Same UI-thread marshalling as SetSmartSearchResult, then clears only the active mode's
        /// results.
        /// </summary>
        public void ClearAdvancedSearchResult()
        {
            if (this.InvokeRequired)
            {
                var del = new DeleClearAdvancedSearchResult(ClearAdvancedSearchResult);
                Invoke(del, new object[] {  });                
            }
            else
            {
                if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
                {
                    this.motionSearchPanel.ClearThumbnailTile();
                }
                else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
                {
                    this.smartSearchPanel.ClearSmartSearchResult();
                }
                else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY) 
                {
                    this.videoSummaryPanel.ClearVideoSummaryResult();
                }
                else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
                {
                    heatmapPanel.ClearHeatmpaSearchResult();
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the active sub-panel only; the mode buttons here are handled by UILock.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                this.motionSearchPanel.UILockAll(bLock);
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.SMART_SEARCH)
            {
                this.smartSearchPanel.UILockAll(bLock);
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                heatmapPanel.UILockAll(bLock);
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.VIDEO_SUMMARY)
            {
                    videoSummaryPanel.UILockAll(bLock);
            }
        }

        private delegate void DeleUILock(bool bLock);

        /// <summary>
        /// bLock : lock whole UI.
        /// !bLock : bLock only button.
        /// </summary>
        /// <param name="bLock"></param>
        public void UILock(bool bLock)
        {
            if (this.btnSmartSearch.InvokeRequired) // need to be update
            {
                var del = new DeleUILock(UILock);
                Invoke(del, new object[] { bLock });
            }
            else
            {
                if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
                {
                    this.motionSearchPanel.UILock(bLock);
                }

                btnSmartSearch.Enabled = !bLock;
                btnHeatmapSearch.Enabled = !bLock;
                btnThumbnailSearch.Enabled = !bLock;
                btnVideoSummary.Enabled = !bLock;
            }
        }

        /// <summary>
        /// Asks the user which events apply to a drawn figure and returns them as one OR-combined
        /// flag set; it returns false with 0 when the dialog is cancelled or the figure type has no
        /// options.
        /// </summary>
        public bool SetXScreenAreaEventType(XTile.Figure.FIGURE_TYPE nFigureType, XTile.Figure.EVENT_TYPE nEventTypeNow, out XTile.Figure.EVENT_TYPE nEventTypeSet)
        {
            nEventTypeSet = 0;
            string[] items = null;

            object[] values = null;
            object[] selectedValues = null;
            bool[] checks = null;

            // Lines offer left and right crossing; rectangles and polygons offer enter, exit and
            // motion detection. Each checkbox starts ticked when its flag is already set.
            if(nFigureType == XTile.Figure.FIGURE_TYPE.LINE)
            {
                items = new string[2] { "Left", "Right" };
                values = new object[] { XTile.Figure.EVENT_TYPE.LINE_LEFT, XTile.Figure.EVENT_TYPE.LINE_RIGHT };
                checks = new bool[2] { ((nEventTypeNow & XTile.Figure.EVENT_TYPE.LINE_LEFT) == XTile.Figure.EVENT_TYPE.LINE_LEFT), (nEventTypeNow & XTile.Figure.EVENT_TYPE.LINE_RIGHT) == XTile.Figure.EVENT_TYPE.LINE_RIGHT };
            }
            else if(nFigureType == XTile.Figure.FIGURE_TYPE.RECTANGLE 
                || nFigureType == XTile.Figure.FIGURE_TYPE.POLYGON)
            {
                items = new string[3] { m_parent.m_Strings.strENTERING, m_parent.m_Strings.strEXTING, m_parent.m_Strings.strMOTION_DETECTION};
                values = new object[] {  XTile.Figure.EVENT_TYPE.ENTER, XTile.Figure.EVENT_TYPE.EXIT, XTile.Figure.EVENT_TYPE.MD };
                // Example: nEventTypeNow = ENTER|MD gives checks {true, false, true}.
                checks = new bool[3] { ((nEventTypeNow & XTile.Figure.EVENT_TYPE.ENTER) == XTile.Figure.EVENT_TYPE.ENTER), (nEventTypeNow & XTile.Figure.EVENT_TYPE.EXIT) == XTile.Figure.EVENT_TYPE.EXIT, (nEventTypeNow & XTile.Figure.EVENT_TYPE.MD) == XTile.Figure.EVENT_TYPE.MD};
            }

            // Short-circuit order matters: with no options (items null) the dialog is never shown.
            if(items != null && ShowOptionWindow(items, values, checks, out selectedValues))
            {     
                // Example: if the user picks ENTER and EXIT, the result is ENTER|EXIT. An empty
                // selection array leaves the result at 0 but still returns true.
                foreach(XTile.Figure.EVENT_TYPE nType in selectedValues)
                {
                    nEventTypeSet |= nType;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Shows a modal option dialog on the parent's screen with localized labels; on OK it
        /// returns the chosen values from sourceKeys, otherwise null.
        /// </summary>
        private bool ShowOptionWindow(string[] options, object[] sourceKeys, bool[] checkedKeys, out object[] selectedKeys)
        {
            var scrn = Screen.FromControl(m_parent);

            OptionPopUp optionPopup = new OptionPopUp(options, sourceKeys, checkedKeys, scrn, m_parent);
            optionPopup.WindowTitle = m_parent.m_Strings.strEVENT;
            optionPopup.BtnOKText = m_parent.m_Strings.strOK;
            optionPopup.BtnCancelText = m_parent.m_Strings.strCANCEL;

            DialogResult res = optionPopup.ShowDialog();
            if (res == DialogResult.OK)
            {
                selectedKeys = optionPopup.GetOptionValues();
                return true;
            }
            else
            {
                selectedKeys = null;
                return false;
            }
        }

        /// <summary>
        /// Only motion and heatmap panels follow the playback time; other modes ignore it.
        /// </summary>
        public void SetCurrTime(SYSTEM_TIME curTime)
        {
            if (this.AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                this.motionSearchPanel.SetCurrTime(curTime);
            }
            else if (this.AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                heatmapPanel.SetCurrTime(curTime);
            }
        }

        /// <summary>
        /// The date is stored for every mode but passed on only to motion and heatmap panels.
        /// </summary>
        public void SetCurDate(SYSTEM_TIME selectDate)
        {
            m_curDate = selectDate;
            if (AdvSubSearchMode == SUB_SEARCH_MODE.MOTION_SEARCH)
            {
                motionSearchPanel.SetCurDate(selectDate);
            }
            else if (AdvSubSearchMode == SUB_SEARCH_MODE.HITMAP_SEARCH)
            {
                heatmapPanel.SetCurDate(selectDate);
            }
        }

        /// <summary>
        /// Finds the sensor size and the truncated area for the current camera's LIVE profile. It
        /// returns true only when the resolution is marked truncated and the frame aspect ratio
        /// differs from the sensor's.
        /// </summary>
        public bool GetSensorResolutionAndTruncatedValue(int frameHeight, int frameWidth,
            ref int sensorHeight, ref int sensorWidth, ref int truncatedHeight, ref int truncatedWidth, ref int truncatedX, ref int truncatedY)
        {
            if (m_curProfile == null)
            {
                return false;
            }

            // The channel is looked up by the current uuid; the profile entry used must belong to
            // that channel and match its LIVE profile number.
            CommonLib.Channels.Camera chInfo = m_parent.m_DataCenter.GetChannel(this.GetUuid()) as CommonLib.Channels.Camera;

            ushort nTargetProfile = chInfo.GetVideoProfile(PROFILE_TYPE.LIVE);
            VideoProfileInfo curProInfo = m_curProfile.m_lstProfile.Find(
                delegate(VideoProfileInfo u)
                {
                    return u.ParentUuid == chInfo.Uuid &&
                        u.m_nProfile == nTargetProfile;
                });

            if (curProInfo == null)
            {
                LogManager.OutputDebugString(1, this, "VideoProfile or VideoProfileInfo Not Found", SUB_LOG_TYPE.WARNING);
                return false;
            }

            // m_nCurrentCodecID is 1-based: it must lie in 1..Count, and element ID-1 is used.
            // Example: with 3 codecs, ID 3 picks index 2 and ID 4 is rejected.
            if (curProInfo.m_VideoGetInfo.m_lstCodecInfo.Count == 0 ||
                curProInfo.m_VideoGetInfo.m_nCurrentCodecID < 1 ||
                curProInfo.m_VideoGetInfo.m_lstCodecInfo.Count < curProInfo.m_VideoGetInfo.m_nCurrentCodecID)
            {
                LogManager.OutputDebugString(1, this, "CodecInfo Not Found", SUB_LOG_TYPE.WARNING);
                return false;
            }

            CodecInfo curCodInfo = curProInfo.m_VideoGetInfo.m_lstCodecInfo[curProInfo.m_VideoGetInfo.m_nCurrentCodecID - 1];

            // m_nResolutionValue follows the same 1-based rule within the codec's resolution list.
            if (curCodInfo.m_lstResolutionInfo.Count == 0 ||
                curCodInfo.m_nResolutionValue < 1 ||
                curCodInfo.m_lstResolutionInfo.Count < curCodInfo.m_nResolutionValue)
            {
                LogManager.OutputDebugString(1, this, "CameraResolution Not Found", SUB_LOG_TYPE.WARNING);
                return false;
            }

            CameraResolution curResInfo = curCodInfo.m_lstResolutionInfo[curCodInfo.m_nResolutionValue - 1];

            // Ratios are compared by cross-multiplying to avoid division. Example: sensor
            // 1920x1080 and frame 1280x720 give 1920*720 = 1280*1080 = 1382400, so the ratios are
            // equal; a 1280x1024 frame gives 1966080 against 1382400, so they differ.
            bool bSensorRatioDiff = (curCodInfo.m_nSensorResolutionWidth * frameHeight == frameWidth * curCodInfo.m_nSensorResolutionHeight) ? false : true;

            // The sensor outputs are written whenever the lookups succeed, even if the method then
            // returns false; the truncated outputs are written only on the true path.
            sensorHeight = curCodInfo.m_nSensorResolutionHeight;
            sensorWidth = curCodInfo.m_nSensorResolutionWidth;
            if (curResInfo.m_nIsTruncated == 1)
            {
                if (bSensorRatioDiff == true)
                {
                    CommUtil.CaculateResolutionRateDifferences(sensorHeight, sensorWidth, frameHeight, frameWidth,
                        ref truncatedHeight, ref truncatedWidth, ref truncatedX, ref truncatedY);

                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// On cancel, the outputs are the unchanged input times and false is returned.
        /// </summary>
        public bool ShowMaskTimePopup(SYSTEM_TIME tStart, SYSTEM_TIME tEnd, out SYSTEM_TIME tStartOut, out SYSTEM_TIME tEndOut)
        {
            if (ShowTimeWindow(tStart, tEnd, out tStartOut, out tEndOut))
            {
               return true;
            }
            else
            {
                tStartOut = tStart;
                tEndOut = tEnd;
                return false;
            }
        }

        /// <summary>
        /// Shows a modal time-range dialog on the parent's screen, seeded with the given range and
        /// the parent's current date. On OK, element 0 of the returned array is the start and
        /// element 1 is the end.
        /// </summary>
        private bool ShowTimeWindow(SYSTEM_TIME tStart, SYSTEM_TIME tEnd, out SYSTEM_TIME tStartOut, out SYSTEM_TIME tEndOut)
        {         
            var scrn = Screen.FromControl(m_parent);

            TimePopUp timePopup = new TimePopUp(scrn, m_parent, tStart, tEnd, m_parent.m_curDate);
            timePopup.WindowTitle = m_parent.m_Strings.strTimeOfDay;
            timePopup.BtnOKText = m_parent.m_Strings.strOK;
            timePopup.BtnCancelText = m_parent.m_Strings.strCANCEL;
            timePopup.AlertText = m_parent.m_Strings.strINVALID_TIME_RANGE;

            DialogResult res = timePopup.ShowDialog();
            if (res == DialogResult.OK)
            {
                SYSTEM_TIME[] times = timePopup.GetTimeValues();
                tStartOut = times[0];
                tEndOut = times[1];

                return true;

            }
            else
            {
                tStartOut = tStart;
                tEndOut = tEnd;
                return false;
            }
        }

        #region C
        /// <summary> 
        /// 사용 중인 모든 리소스를 정리합니다.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing with a components container, the button and Resize handlers wired in
            // InitializeComponent are detached before the base class disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();

                this.btnVideoSummary.BtnClick -= new EventHandler(this.btnVideoSummary_Click);
                this.btnHeatmapSearch.BtnClick -= new EventHandler(this.btnHeatmapSearch_Click);
                this.btnSmartSearch.BtnClick -= new EventHandler(this.btnSmartSearch_Click);
                this.btnThumbnailSearch.BtnClick -= new EventHandler(this.btnThumbnailSearch_Click);
                this.Resize -= new EventHandler(this.AdvSmartSearchPanel_Resize);
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this.panVideoSummary = new System.Windows.Forms.Panel();
            this.panSmartSearch = new System.Windows.Forms.Panel();
            this.panThumbnailSearch = new System.Windows.Forms.Panel();
            this.panHitmapSearch = new System.Windows.Forms.Panel();
            this.btnVideoSummary = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnHeatmapSearch = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnSmartSearch = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnThumbnailSearch = new CommonCustomControlLib.CustomTextButtonEx();
            this.SuspendLayout();

            // panVideoSummary
            //
            this.panVideoSummary.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panVideoSummary.BackColor = System.Drawing.Color.Black;
            this.panVideoSummary.Location = new System.Drawing.Point(0, 66);
            this.panVideoSummary.Name = "panVideoSummary";
            this.panVideoSummary.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panVideoSummary.Size = new System.Drawing.Size(761, 450);
            this.panVideoSummary.TabIndex = 4;

            // panSmartSearch
            // 
            this.panSmartSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panSmartSearch.BackColor = System.Drawing.Color.Black;
            this.panSmartSearch.Location = new System.Drawing.Point(0, 66);
            this.panSmartSearch.Name = "panSmartSearch";
            this.panSmartSearch.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panSmartSearch.Size = new System.Drawing.Size(761, 450);
            this.panSmartSearch.TabIndex = 5;

            // panThumbnailSearch
            // 
            this.panThumbnailSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panThumbnailSearch.BackColor = System.Drawing.Color.Black;
            this.panThumbnailSearch.Location = new System.Drawing.Point(0, 66);
            this.panThumbnailSearch.Name = "panThumbnailSearch";
            this.panThumbnailSearch.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panThumbnailSearch.Size = new System.Drawing.Size(761, 450);
            this.panThumbnailSearch.TabIndex = 6;

            // panHitmapSearch
            // 
            this.panHitmapSearch.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom |
                System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.panHitmapSearch.BackColor = System.Drawing.Color.Black;
            this.panHitmapSearch.Location = new System.Drawing.Point(0, 66);
            this.panHitmapSearch.Name = "panHitmapSearch";
            this.panHitmapSearch.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.panHitmapSearch.Size = new System.Drawing.Size(761, 450);
            this.panHitmapSearch.TabIndex = 7;

            // btnVideoSummary
            //
            this.btnVideoSummary.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.btnVideoSummary.ButtonState = 0;
            this.btnVideoSummary.ButtonToggled = false;
            this.btnVideoSummary.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11F);
            this.btnVideoSummary.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.btnVideoSummary.Location = new System.Drawing.Point(185, 39);
            this.btnVideoSummary.ManualStateChange = false;
            this.btnVideoSummary.Name = "btnVideoSummary";
            this.btnVideoSummary.Padding = new System.Windows.Forms.Padding(1, 0, 1, 1);
            this.btnVideoSummary.Size = new System.Drawing.Size(186, 28);
            this.btnVideoSummary.Style = 3;
            this.btnVideoSummary.TabIndex = 0;
            this.btnVideoSummary.Text = "Video Summary";
            this.btnVideoSummary.TextBounds = new System.Drawing.Rectangle(5, 7, 105, 20);
            this.btnVideoSummary.TransparentColor = System.Drawing.Color.Empty;
            this.btnVideoSummary.UseVisualStyleBackColor = false;
            this.btnVideoSummary.BtnClick += new System.EventHandler(this.btnVideoSummary_Click);

            // btnHeatmapSearch
            //
            this.btnHeatmapSearch.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.btnHeatmapSearch.ButtonState = 0;
            this.btnHeatmapSearch.ButtonToggled = false;
            this.btnHeatmapSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11F);
            this.btnHeatmapSearch.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.btnHeatmapSearch.Location = new System.Drawing.Point(555, 39);
            this.btnHeatmapSearch.ManualStateChange = false;
            this.btnHeatmapSearch.Name = "btnHeatmapSearch";
            this.btnHeatmapSearch.Size = new System.Drawing.Size(186, 28);
            this.btnHeatmapSearch.Style = 3;
            this.btnHeatmapSearch.TabIndex = 3;
            this.btnHeatmapSearch.Text = "Heatmap Search";
            this.btnHeatmapSearch.TextBounds = new System.Drawing.Rectangle(0, 7, 115, 20);
            this.btnHeatmapSearch.TransparentColor = System.Drawing.Color.Empty;
            this.btnHeatmapSearch.UseVisualStyleBackColor = false;
            this.btnHeatmapSearch.BtnClick += new System.EventHandler(this.btnHeatmapSearch_Click);

            // btnSmartSearch
            // 
            this.btnSmartSearch.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.btnSmartSearch.ButtonState = 0;
            this.btnSmartSearch.ButtonToggled = true;
            this.btnSmartSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11F);
            this.btnSmartSearch.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.btnSmartSearch.Location = new System.Drawing.Point(0, 39);
            this.btnSmartSearch.ManualStateChange = false;
            this.btnSmartSearch.Name = "btnSmartSearch";
            this.btnSmartSearch.Size = new System.Drawing.Size(186, 28);
            this.btnSmartSearch.Style = 3;
            this.btnSmartSearch.TabIndex = 1;
            this.btnSmartSearch.Text = "Smart Search";
            this.btnSmartSearch.TextBounds = new System.Drawing.Rectangle(5, 7, 94, 19);
            this.btnSmartSearch.TransparentColor = System.Drawing.Color.Empty;
            this.btnSmartSearch.UseVisualStyleBackColor = false;
            this.btnSmartSearch.BtnClick += new System.EventHandler(this.btnSmartSearch_Click);

            // btnThumbnailSearch
            //
            this.btnThumbnailSearch.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.btnThumbnailSearch.ButtonState = 0;
            this.btnThumbnailSearch.ButtonToggled = false;
            this.btnThumbnailSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11F);
            this.btnThumbnailSearch.ForeColor = System.Drawing.Color.FromArgb(140, 140, 140);
            this.btnThumbnailSearch.Location = new System.Drawing.Point(370, 39);
            this.btnThumbnailSearch.ManualStateChange = false;
            this.btnThumbnailSearch.Name = "btnThumbnailSearch";
            this.btnThumbnailSearch.Size = new System.Drawing.Size(186, 28);
            this.btnThumbnailSearch.Style = 3;
            this.btnThumbnailSearch.TabIndex = 2;
            this.btnThumbnailSearch.Text = "Motion Search";
            this.btnThumbnailSearch.TextBounds = new System.Drawing.Rectangle(5, 7, 100, 20);
            this.btnThumbnailSearch.TransparentColor = System.Drawing.Color.Empty;
            this.btnThumbnailSearch.UseVisualStyleBackColor = false;
            this.btnThumbnailSearch.BtnClick += new System.EventHandler(this.btnThumbnailSearch_Click);

            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(56, 56, 56);
            this.Controls.Add(this.panHitmapSearch);
            this.Controls.Add(this.panThumbnailSearch);
            this.Controls.Add(this.panSmartSearch);
            this.Controls.Add(this.panVideoSummary);
            this.Controls.Add(this.btnVideoSummary);
            this.Controls.Add(this.btnHeatmapSearch);
            this.Controls.Add(this.btnSmartSearch);
            this.Controls.Add(this.btnThumbnailSearch);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "AdvSmartSearchPanel";
            this.Size = new System.Drawing.Size(761, 516);
            this.Resize += new System.EventHandler(this.AdvSmartSearchPanel_Resize);
            this.ResumeLayout(false);
        }
        #endregion

    }
}
