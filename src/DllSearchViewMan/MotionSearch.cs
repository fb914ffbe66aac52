/*
 * Builds a page of up to twelve thumbnail stills from one camera's recording inside a window of at
 * most one hour. The stills come either at fixed intervals or at motion-search hits inside a
 * selected grid area. SearchBtn_Click checks and clips the window. In motion mode it sends a
 * request to the parent, and the reply comes back through SetSearchMotionInfo; otherwise it calls
 * DoMotionSearch at once. DoMotionSearch builds m_dateTimeSeekArray and plays its first entry.
 * Each decoded frame then reaches MotionXScreen_OnNotifyDecodedVideoFrame, which shrinks it into a
 * tile and requests the next entry. That chain and the page buttons share m_nCurSeekIndex.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonCustomControlLib.CustomDateTimePicker;
using CommonLib;
using CommonLib.Channels;
using CommonLib.Control;
using CommonLib.IManager;
using CommonMessageForms;
using DllSearchViewMan.Popup;
using LogLib;
using XScreenCtrl;

#endregion

namespace DllSearchViewMan
{
    /// <summary>
    /// Most methods dereference m_parent, m_parentPan and MotionXScreen without checks, so
    /// SetParent and SetMotionXScreen must run before any search, mode or capability call.
    /// </summary>
    public class MotionSearchPanel : UserControl
    {
        #region Delegates
        /// <summary>
        /// Delegate types with the same signatures as the public and private methods below. Each
        /// method passes one to Control.Invoke when it is called off the UI thread, then runs again
        /// on the UI thread.
        /// </summary>
        private delegate void ClearThumbnailTileDelegate();
        private delegate void DeleDoLikeStopBtn_Click(IEnumerable<Guid> camUuids);
        private delegate void DrawAllThumnailImageDelegate();
        private delegate void DrawThumnailImageDelegate(System.Drawing.Bitmap thumbNailBitmap, int nTileIndex, SYSTEM_TIME dtTime);
        private delegate void SetMotionSearchCapDelegate(bool bMotionSearchCap);
        private delegate void SetSearchMotionInfoDelegate(SearchMotion searchMotionInfo);
        private delegate void SetThumbnailSearchCapDelegate(bool bThumbnailSearchCap);
        private delegate void SetTimelineCtrlDelegate(int speed, bool bForward, bool bSlow);
        private delegate void UILockAllDelegate(bool bLock);
        /// <summary>
        /// UILock uses this delegate, and so do SetLeftMoveBtn and SetRightMoveBtn, because all
        /// three take a single bool.
        /// </summary>
        private delegate void UILockDelegate(bool bLock);
        private delegate void ReqMotionGridDelegate();
        #endregion

        #region Enums

        /// <summary>
        /// SetMotionSearchMode casts an int to this enum. Only MOTION changes any behaviour in this
        /// class.
        /// </summary>
        public enum SEARCH_MODE
        {
            BASIC = 0,
            MOTION,
            THUMBNAIL,
            POS
        }

        #endregion

        #region Structs

        /// <summary>
        /// One captured frame: the recorded time reported with the frame and the downscaled bitmap.
        /// Entries in m_ltThumbNail own their bitmaps, and Clear and DoMotionSearch dispose them.
        /// </summary>
        private struct THUMBNAIL_INFO
        {
            public SYSTEM_TIME dtTime;
            public System.Drawing.Bitmap bmpImg;
        }
        #endregion


        #region Fields

        /// <summary>
        /// SearchBtn_Click does nothing after its range checks unless this is MOTION.
        /// </summary>
        private SEARCH_MODE m_nCurSearchMode = SEARCH_MODE.BASIC;
        /// <summary>
        /// Motion grid size set by SetMotionGridInfo. Zero in either dimension makes the select-all
        /// and clear-all buttons return without changes. Values must stay within MAX_GRID_ROW and
        /// MAX_GRID_COL, because they bound loops over m_btMotionGridArray.
        /// </summary>
        private int m_nGridRow = 0;
        private int m_nGridCol = 0;
        private const int MAX_GRID_ROW = 64;
        private const int MAX_GRID_COL = 64;
        private const ushort THUMBNAIL_IMG_WIDTH = 88;
        private const ushort THUMBNAIL_IMG_HEIGHT = 60;
        private const ushort THUMBNAIL_MAX_CNT = 120;
        /// <summary>
        /// Number of tile and label controls built by the designer. Loops index m_ltThumbNailTile
        /// and m_ltThumbNailTimeLabel up to this count, so both lists must still hold twelve
        /// entries. The paging code in LeftMoveBtn_Click and SetMoveBtn uses the literal 12 for the
        /// same page size.
        /// </summary>
        private const ushort THUMBNAIL_MAX_TILE_CNT = 12;
        /// <summary>
        /// Only the year, month and day are read in SearchBtn_Click, where they are joined with the
        /// picker times. The 1970 value marks "not set".
        /// </summary>
        private SYSTEM_TIME m_curDate = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0); 
        private SYSTEM_TIME m_curStartTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
        /// <summary>
        /// The frame handler ends a run when the next seek time lies after this value.
        /// </summary>
        private SYSTEM_TIME m_curEndTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);

        private SearchViewMan m_parent = null;
        private AdvSmartSearchPanel m_parentPan = null;
        private IManager.DeleRequest Del_Request;
        /// <summary>
        /// Tiles, stored frames and time labels. The tile list and label list share the same index,
        /// 0 to 11. m_ltThumbNail grows by one entry per captured frame and also serves as the lock
        /// object for it.
        /// </summary>
        List<ThumbTileBox> m_ltThumbNailTile = new List<ThumbTileBox>(); 
        List<THUMBNAIL_INFO> m_ltThumbNail = new List<THUMBNAIL_INFO>(); 
        List<System.Windows.Forms.Label> m_ltThumbNailTimeLabel = new List<System.Windows.Forms.Label>();
        /// <summary>
        /// Camera id. It selects the track id from m_parent.m_ltSmartChannelInfo, the recorder for
        /// time-zone lookups, and the id sent in search requests.
        /// </summary>
        Guid m_nUuid = Guid.Empty;
        /// <summary>
        /// Cached combo index. DoMotionSearch maps 0 to 4 onto 1, 3, 5, 10 and 30 minutes.
        /// </summary>
        int m_nIntervalComboIndex = 0;
        /// <summary>
        /// Grid cells indexed [row, col], with 1 for selected and 0 for cleared. Only the top-left
        /// m_nGridRow by m_nGridCol block is written or sent.
        /// </summary>
        private byte[,] m_btMotionGridArray = new byte[MAX_GRID_ROW, MAX_GRID_COL];
        /// <summary>
        /// Search window after DST correction and clipping to the recorded range. SearchBtn_Click
        /// sets it, and DoMotionSearch and StopPlayer read it.
        /// </summary>
        SYSTEM_TIME m_dtCurStartTime = SYSTEM_TIME.Now;
        SYSTEM_TIME m_dtCurEndTime = SYSTEM_TIME.Now;
        /// <summary>
        /// Recorded range given to SetSearchTimeRage. SearchBtn_Click clips the search window to
        /// it.
        /// </summary>
        SYSTEM_TIME m_dtStartRecTime = SYSTEM_TIME.Now;
        SYSTEM_TIME m_dtEndRecTime = SYSTEM_TIME.Now;
        /// <summary>
        /// Number of frames drawn on the current page. The frame handler clears the tiles when it
        /// is 0 and ends the run when it reaches 12.
        /// </summary>
        int m_nCurThumbnailCnt = 0;
        int m_nStartThumbNailIndex = 0;
        /// <summary>
        /// Number of seek times planned by DoMotionSearch. The frame handler treats the seek index
        /// reaching this count as the last frame.
        /// </summary>
        private int m_nCurSeekCnt = 0;
        private int m_nCurSelectTile = 0;
        /// <summary>
        /// Seek times for the current run. It stays null until DoMotionSearch first builds it, and
        /// the page buttons and SetMoveBtn index it directly.
        /// </summary>
        private List<SYSTEM_TIME> m_dateTimeSeekArray;
        /// <summary>
        /// Index of the next seek to request. Each PLAYSTART is followed by ++, so while a frame is
        /// awaited this points one past that frame's seek.
        /// </summary>
        private int m_nCurSeekIndex = 0;
        private bool m_bExit = false;
        private bool m_bMotionSearchCapability = false;
        private bool m_bThumbnailSearchCapability = false;

        /// <summary>
        /// Copy of MotionSearchChkbox. It decides whether seeks come from motion-search records or
        /// from even intervals.
        /// </summary>
        private bool m_bMotionSearchChk = false;
        /// <summary>
        /// True while a seek-and-capture chain is running. If a frame arrives while it is false,
        /// the handler stops the run instead of drawing.
        /// </summary>
        public bool m_bMotionSearching = false;

        XScreen MotionXScreen;
        #endregion
        /// <summary>
        /// Progress popup shown during a run. ShowProgress(true) creates a new one and
        /// ShowProgress(false) closes and disposes it.
        /// </summary>
        private ProgressPopUp m_progress = null;

        #region Constructors & Disposers

        /// <summary>
        /// Collects the designer tiles and labels into index-aligned lists, so that tile i and
        /// label i describe the same thumbnail. The four interval entries must stay in the order
        /// DoMotionSearch maps from the combo index.
        /// </summary>
        public MotionSearchPanel()
        {
            InitializeComponent();
            m_ltThumbNailTile.Add(thumbTileBox1);
            m_ltThumbNailTile.Add(thumbTileBox2);
            m_ltThumbNailTile.Add(thumbTileBox3);
            m_ltThumbNailTile.Add(thumbTileBox4);
            m_ltThumbNailTile.Add(thumbTileBox5);
            m_ltThumbNailTile.Add(thumbTileBox6);
            m_ltThumbNailTile.Add(thumbTileBox7);
            m_ltThumbNailTile.Add(thumbTileBox8);
            m_ltThumbNailTile.Add(thumbTileBox9);
            m_ltThumbNailTile.Add(thumbTileBox10);
            m_ltThumbNailTile.Add(thumbTileBox11);
            m_ltThumbNailTile.Add(thumbTileBox12);
            for(int i=0; i < m_ltThumbNailTile.Count ; i++)
            {
                ThumbTileBox box = m_ltThumbNailTile[i];
                // The tile's Tag holds its position in m_ltThumbNailTile, which is the same index
                // used for its time label.
                box.Tag = i;
                box.SetParent(this);
            }
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel1);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel2);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel3);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel4);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel5);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel6);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel7);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel8);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel9);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel10);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel11);
            m_ltThumbNailTimeLabel.Add(ThumbnailTimeLabel12);
            IntervalCombo.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9);
            IntervalCombo.Add("1 min");
            IntervalCombo.Add("3 min");
            IntervalCombo.Add("5 min");
            IntervalCombo.Add("10 min");
            IntervalCombo.Add("30 min");
            IntervalCombo.SelectionChanged += IntervalCombo_SelectedIndexChanged;
        }


        /// <summary>
        /// Removes the frame handler from the screen when the object is finalized, so the screen no
        /// longer holds a delegate to this panel.
        /// </summary>
        ~MotionSearchPanel()
        {
            MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
        }
        #endregion


        #region Event Handlers

        private void MotionSearchPanel_Resize(object sender, EventArgs e)
        {
        }

      
        #endregion

        #region Methods

        /// <summary>
        /// Resets the pickers and interval and turns the motion options off. Unchecking
        /// MotionSearchChkbox calls m_parent.EnableZoom through InitMotionSearch, so SetParent must
        /// already have run. The panel is left fully disabled until UILockAll(false).
        /// </summary>
        public void InitPanel()
        {
            SYSTEM_TIME systemTime;
            systemTime = new SYSTEM_TIME();
            systemTime.Reset();
            StartTimePicker.SetTime(systemTime.ToDateTime());
            EndTimePicker.SetTime(systemTime.ToDateTime());
            IntervalCombo.SelectedIndex = 0;
            MotionSearchChkbox.Checked = false;


            InitMotionSearch();
            AllAreaCheckBtn.ButtonToggled = false;
            AllAreaCheckBtn.ButtonToggled = false;
   
            ClearThumbnailTile();
            //UI Lock
            UILockAll(true);

        }

        /// <summary>
        /// Reads every caption from m_parent.m_Strings. SetParent calls it, so the parent's string
        /// table must exist by then.
        /// </summary>
        public void Init_Language()
        {
            MaxLabel.Text = m_parent.m_Strings.strMAX_MIN + "      ";
            this.ShowMotionAreaChkbox.Text = m_parent.m_Strings.strSHOW_AREA;
            this.TimeLabel.Text = m_parent.m_Strings.strTimeOfDay;
            this.IntervalLabel.Text = m_parent.m_Strings.strINTERVAL;
            this.StopBtn.Text = m_parent.m_Strings.strSTOP;
            this.SearchBtn.Text = m_parent.m_Strings.strSEARCH;
            this.AllAreaCheckBtn.Text = m_parent.m_Strings.strSELECT_ALL;
            this.AllAreaClearBtn.Text = m_parent.m_Strings.strDESELECT_ALL;
            this.lblRightTitle.Text = m_parent.m_Strings.strSMART_SEARCH;
        }

        /// <summary>
        /// Stores the index so DoMotionSearch can read the interval without touching the combo
        /// control.
        /// </summary>
        private void IntervalCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            m_nIntervalComboIndex = IntervalCombo.SelectedIndex;
        }

        public void SetMotionXScreen(XScreen xscreen)
        {
            this.MotionXScreen = xscreen;
        }
        public void SetRequest(IManager.DeleRequest Send_Request)
        {
            this.Del_Request = Send_Request;
        }
        /// <summary>
        /// Stores both owners and applies the captions at once. Call it before any other method,
        /// because nearly all of them use m_parent or m_parentPan.
        /// </summary>
        public void SetParent(SearchViewMan parent,AdvSmartSearchPanel parentPan)
        {
            this.m_parent = parent;
            this.m_parentPan = parentPan;
            
            Init_Language();
        }
        public void SetUid(Guid uuid)
        {
            this.m_nUuid = uuid;
        }
        /// <summary>
        /// Keeps only the date part for searches and proposes a one-hour window from the given
        /// time, matching the one-hour cap in SearchBtn_Click. For example, 14:20 gives 14:20 to
        /// 15:20.
        /// </summary>
        public void SetCurrTime(SYSTEM_TIME curTime)
        {
            this.m_curDate = new SYSTEM_TIME((int)curTime.wYear, (int)curTime.wMonth, (int)curTime.wDay, 0, 0, 0, 0);
            DateTime dt = curTime.ToDateTime();
            StartTimePicker.SetTime(dt);
            EndTimePicker.SetTime(dt.AddHours(1));
        }
        /// <summary>
        /// Acts only when the day changes: the date, start and end are reset to midnight of the new
        /// day. The same day leaves them untouched.
        /// </summary>
        public void SetCurDate(SYSTEM_TIME curDate)
        {
            DateTime dt = this.m_curDate.ToDateTime();
            if (dt.Date != curDate.ToDateTime().Date)
            {
                this.m_curDate = new SYSTEM_TIME((int)curDate.wYear, (int)curDate.wMonth, (int)curDate.wDay, 0, 0, 0, 0);
                this.m_curStartTime = new SYSTEM_TIME((int)curDate.wYear, (int)curDate.wMonth, (int)curDate.wDay, 0, 0, 0, 0);
                this.m_curEndTime = new SYSTEM_TIME((int)curDate.wYear, (int)curDate.wMonth, (int)curDate.wDay, 0, 0, 0, 0);
            }

        }
        /// <summary>
        /// Records the available recording range and proposes a one-hour window from its start.
        /// m_curDate keeps the full start time here, but SearchBtn_Click reads only its date
        /// fields.
        /// </summary>
        public void SetSearchTimeRage(SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            this.m_dtStartRecTime = startRecTime;
            this.m_dtEndRecTime = endRecTime;
            this.m_curDate = startRecTime;
            this.m_curStartTime = startRecTime;
            this.m_curEndTime = endRecTime;
            
            DateTime dt = startRecTime.ToDateTime();
            StartTimePicker.SetTime(dt);
            EndTimePicker.SetTime(dt.AddHours(1));

            DateTime dt2 = startRecTime.ToDateTime();
            if (dt2.Date != endRecTime.ToDateTime().Date)
            {
                StartTimePicker.SetTime(dt);

            }
        }

        /// <summary>
        /// Grid size used by the select-all, clear-all and ReqMotionGrid calls. Both values must be
        /// at most 64.
        /// </summary>
        public void SetMotionGridInfo(int nRow, int nCol)
        {
            this.m_nGridRow = nRow;
            this.m_nGridCol = nCol;
        }
        /// <summary>
        /// Marshals to the UI thread first. With false it clears and disables every motion control
        /// and Search, and hides the grid overlay. With true it enables only Search and leaves the
        /// motion controls to SetMotionSearchCap.
        /// </summary>
        public void SetThumbnailSearchCap(bool bThumbnailSearchCap)
        {
            if (MotionSearchChkbox.InvokeRequired)
            {
                SetThumbnailSearchCapDelegate call = new SetThumbnailSearchCapDelegate(SetThumbnailSearchCap);
                Invoke(call, new object[] { bThumbnailSearchCap });
                return;
            }
            this.m_bThumbnailSearchCapability = bThumbnailSearchCap;
            if (bThumbnailSearchCap == false)
            {
                MotionSearchChkbox.Checked = false;
                this.ShowMotionAreaChkbox.Checked = false;
                
                MotionXScreen.SetMotionGridStatus_SelectedTile(false);


                MotionSearchChkbox.Enabled = false;
                this.ShowMotionAreaChkbox.Enabled = false;
                AllAreaCheckBtn.Enabled = false;
                AllAreaClearBtn.Enabled = false;
                SearchBtn.Enabled = false;
                return;
            }

           
            SearchBtn.Enabled = true;
            return;
        }
        /// <summary>
        /// Marshals to the UI thread first. With true it checks both boxes, shows the overlay,
        /// enables the grid buttons and turns zoom off on the parent; checking the boxes also fires
        /// their CheckedChanged handlers. With false it does the reverse and turns zoom back on.
        /// </summary>
        public void SetMotionSearchCap(bool bMotionSearchCap)
        {
            if (MotionSearchChkbox.InvokeRequired)
            {
                SetMotionSearchCapDelegate call = new SetMotionSearchCapDelegate(SetMotionSearchCap);
                Invoke(call, new object[] { bMotionSearchCap });
                return;
            }
            this.m_bMotionSearchCapability = bMotionSearchCap;
            if (m_bMotionSearchCapability == false)
            {
                MotionSearchChkbox.Checked = false;
                this.ShowMotionAreaChkbox.Checked = false;
                MotionXScreen.SetMotionGridStatus_SelectedTile(false);
       

                MotionSearchChkbox.Enabled = false;
                this.ShowMotionAreaChkbox.Enabled = false;
                AllAreaCheckBtn.Enabled = false;
                AllAreaClearBtn.Enabled = false;
                m_parent.EnableZoom(true);
                return;
            }

            MotionSearchChkbox.Checked = true;
            this.ShowMotionAreaChkbox.Checked = true;

            MotionXScreen.SetMotionGridStatus_SelectedTile(true);

            MotionSearchChkbox.Enabled = true;
            this.ShowMotionAreaChkbox.Enabled = true;
            AllAreaCheckBtn.Enabled = true;
            AllAreaClearBtn.Enabled = true;
            m_parent.EnableZoom(false);

        }

        public bool ChkMotionSearching()
        {
            return m_bMotionSearching;
        }

        public bool GetMotionSearchCap()
        {
            return m_bMotionSearchCapability;
        }
        /// <summary>
        /// Switching into MOTION calls ClearAllInfo, which resets the camera id, grid size and
        /// dates. SetUid, SetMotionGridInfo and the time setters must therefore be called after
        /// this, not before.
        /// </summary>
        public void SetMotionSearchMode(int mode)
        {
            this.m_nCurSearchMode = (SEARCH_MODE)mode;

            if (m_nCurSearchMode == SEARCH_MODE.MOTION)
            {
                ClearAllInfo();
                ShowThumbNailList(true);

                this.IntervalLabel.Text = m_parent.m_Strings.strINTERVAL;
                IntervalCombo.Show();
                AllAreaCheckBtn.Show();
                AllAreaClearBtn.Show();
                ShowMotionAreaChkbox.Show();
                IntervalCombo.SelectedIndex = 0;
                MotionSearchChkbox.Show();
            }
        }

        /// <summary>
        /// Hides the grid overlay. Unchecking the box also fires
        /// ShowMotionAreaChkbox_CheckedChanged, which sends the same false status again.
        /// </summary>
        public void ClearMotionGrid()
        {
            if (MotionXScreen != null)
            {
                MotionXScreen.SetMotionGridStatus_SelectedTile(false);
                this.ShowMotionAreaChkbox.Checked = false;
                this.ShowMotionAreaChkbox.Invalidate();
            }
        }

        /// <summary>
        /// Sends the stored grid to the screen and shows it, marshalling to the UI thread first.
        /// The screen call takes columns before rows.
        /// </summary>
        public void ReqMotionGrid()
        {
            if (ShowMotionAreaChkbox.InvokeRequired)
            {
                ReqMotionGridDelegate call = new ReqMotionGridDelegate(ReqMotionGrid);
                Invoke(call, new object[] { });
                return;
            }
            if (MotionXScreen != null)
            {
                MotionXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_btMotionGridArray);

                MotionXScreen.SetMotionGridStatus_SelectedTile(true);
                this.ShowMotionAreaChkbox.Checked = true;
                this.ShowMotionAreaChkbox.Invalidate();
            }
        }
        /// <summary>
        /// Shows or hides the page arrows together with all twelve tile and label pairs.
        /// </summary>
        public void ShowThumbNailList(bool bShow)
        {
            if (bShow == true)
            {
                LeftMoveBtn.Show();
                for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
                {
                    ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                    ThumbNailTile.Show();
                    System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[i];
                    ThumbnailTimeLabel.Show();
                  
                }

                RightMoveBtn.Show();
            }
            else
            {
                LeftMoveBtn.Hide();
                for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
                {
                    ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                    ThumbNailTile.Hide();

                    System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[i];
                    ThumbnailTimeLabel.Hide();
                   
                }
                RightMoveBtn.Hide();
            }
        }

        /// <summary>
        /// Turns the grid overlay on the screen on or off with the checkbox.
        /// </summary>
        private void ShowMotionAreaChkbox_CheckedChanged(object sender, EventArgs e)
        {
            if (ShowMotionAreaChkbox.Checked == true)
            {
                MotionXScreen.SetMotionGridStatus_SelectedTile(true);

            }
            else
            {
                MotionXScreen.SetMotionGridStatus_SelectedTile(false);

            }

        }


        /// <summary>
        /// Sets every cell in the current rows-by-columns block to 1 and pushes the array to the
        /// screen. Cells outside that block of the 64x64 array are not touched.
        /// </summary>
        private void AllAreaCheckBtn_Click(object sender, EventArgs e)
        {
            if (m_nGridCol == 0 || m_nGridRow == 0)
            {
                return;
            }
            for (int i = 0; i < m_nGridRow; i++)
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_btMotionGridArray[i, j] = (byte)1;
                }
            }
        
            MotionXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_btMotionGridArray);
        }

        /// <summary>
        /// Same as AllAreaCheckBtn_Click but writes 0, clearing the selection on the screen.
        /// </summary>
        private void AllAreaClearBtn_Click(object sender, EventArgs e)
        {
            if (m_nGridCol == 0 || m_nGridRow == 0)
            {
                return;
            }
            for (int i = 0; i < m_nGridRow; i++)
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_btMotionGridArray[i, j] = (byte)0;
                }
            }

            MotionXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_btMotionGridArray);
        }

        /// <summary>
        /// Replays the previous page of twelve seeks. On entry the index points one past the last
        /// requested seek. It moves back by 12 plus the number of seeks on the current page, where
        /// a full page counts as 12. For example, index 24 gives 24 % 12 = 0, so 12 is used and the
        /// new index is 24 - 24 = 0; index 17 gives 5, so the new index is 0. SetMoveBtn enables
        /// this button only when the index is above 12.
        /// </summary>
        private void LeftMoveBtn_Click(object sender, EventArgs e)
        {
            StopPlayer();
            m_parent.UILock(false);
            m_parentPan.UILock(true);
            ShowProgress(true);
            ClearThumbnailTile();
            m_nCurThumbnailCnt = 0;
            m_bMotionSearching = true;
            int nStartIndex = 0;
            if(m_nCurSeekIndex >12)
            {
                nStartIndex = m_nCurSeekIndex%12;
                if(nStartIndex == 0)
                {
                    nStartIndex = 12;
                }
            }
            m_nCurSeekIndex -= (12+nStartIndex);
            // Removing before adding keeps exactly one subscription, so each decoded frame is
            // handled once.
            this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
            this.MotionXScreen.OnNotifyDecodedVideoFrame += new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);

            SYSTEM_TIME dtStartTime = m_dateTimeSeekArray[m_nCurSeekIndex];
            int nTrackID = -1;
            nTrackID = m_parent.m_ltSmartChannelInfo.Find(c => c.nUuid == m_nUuid).nTrackID;

            // Starts playback at the first seek of the page. The frame handler draws the result
            // and requests the following seeks.
            MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART,1, dtStartTime, nTrackID);

            m_nCurSeekIndex++;
        }

      
        /// <summary>
        /// Continues with the next seeks. When the index is a multiple of 12, the previous page is
        /// complete, so the tiles and the count are reset and the frame lands in tile 0. After a
        /// stop partway through a page, the count is kept and filling resumes at the next free
        /// tile.
        /// </summary>
        private void RightMoveBtn_Click(object sender, EventArgs e)
        {
            StopPlayer();
            m_parent.UILock(false);
            m_parentPan.UILock(true);
            ShowProgress(true);
            int nMod = 0;
            nMod = m_nCurSeekIndex%12;
            if (nMod == 0)
            {
                ClearThumbnailTile();
                m_nCurThumbnailCnt = 0;
            }
            m_bMotionSearching = true;
            this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
            this.MotionXScreen.OnNotifyDecodedVideoFrame += new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);

            SYSTEM_TIME dtStartTime = m_dateTimeSeekArray[m_nCurSeekIndex];
            int nTrackID = -1;
            nTrackID = m_parent.m_ltSmartChannelInfo.Find(c => c.nUuid == m_nUuid).nTrackID;

            MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART, 1, dtStartTime, nTrackID);

            m_nCurSeekIndex++;
        }
        /// <summary>
        /// Starts a search after checking the picker window. For example, 10:00 to 11:30 is
        /// rejected as over one hour, and a start after the end is rejected. The parent's current
        /// tile must have media open. Only MOTION mode continues past these checks.
        /// </summary>
        private void SearchBtn_Click(object sender, EventArgs e)
        {
            //Clear Thumbnail
            this.ClearThumbnailTile();
            DateTime startTimeTick = StartTimePicker.GetTime();
            DateTime endTimeTick = EndTimePicker.GetTime();
            if( startTimeTick.AddHours(1) < endTimeTick)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, CommonMessageForms.MSG_IMAGE_TYPE.CONFIRM, m_parent, m_parent, m_parent.m_Strings.strSMART_OVER_ONE_HOUR);
                    
                return;
            }
            if(startTimeTick > endTimeTick)
            {
                m_parent.ShowOneBtnForm(m_parent.m_Strings.strWARNING, CommonMessageForms.MSG_IMAGE_TYPE.CONFIRM, m_parent, m_parent, m_parent.m_Strings.strINVALID_TIME_RANGE);
                return;
            }
            if (m_parent.m_curTileStatus == null)
            {
                return;
            }
            if (m_parent.m_curTileStatus.m_bMediaOpen == false)
            {
                return;
            }
            if (m_nCurSearchMode == SEARCH_MODE.MOTION)
            {
                m_bMotionSearchChk = MotionSearchChkbox.Checked ? true : false;

                m_parentPan.UILock(true);


                // Joins the stored date with the picker's time of day, since the pickers carry
                // only the time.
                m_dtCurStartTime = new SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, startTimeTick.Hour, startTimeTick.Minute, startTimeTick.Second, 0);
                m_dtCurEndTime = new SYSTEM_TIME((int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, endTimeTick.Hour, endTimeTick.Minute, endTimeTick.Second, 0);
              
                // DST boundaries for this camera and year. The spring window runs from the DST
                // start to one hour later. The repeated autumn hour runs from one hour before the
                // DST end to one second before it.
                SYSTEM_TIME dstStartTime = CommUtil.GetDaylightSavingStartTime(m_nUuid, (int)m_dtCurStartTime.wYear);
                SYSTEM_TIME dstStartTimeEnd = dstStartTime.AddSeconds(3600);
                SYSTEM_TIME dstEndTime = CommUtil.GetDaylightSavingEndTime(m_nUuid, (int)m_dtCurStartTime.wYear);
                SYSTEM_TIME dstEndTimeStart = dstEndTime.AddSeconds(-3600);
                SYSTEM_TIME dstEndTimeEnd = dstEndTimeStart.AddSeconds(3599);
             
                Recorder Recorder = m_parent.m_DataCenter.GetParentChannel(m_nUuid) as Recorder;
                
                if (Recorder != null)
                {
                    m_dtCurStartTime.bDST = (byte)(Recorder.m_TimeZone.IsDaylightSavingTime(m_dtCurStartTime.ToDateTime()) ? 1 : 0);
                    m_dtCurEndTime.bDST = (byte)(Recorder.m_TimeZone.IsDaylightSavingTime(m_dtCurEndTime.ToDateTime()) ? 1 : 0);
                }


                // A start inside the skipped spring hour moves to the end of that hour and is
                // marked DST. An end inside it moves to one second before the hour and is marked
                // standard time.
                if (dstStartTime.ToDateTime() <= m_dtCurStartTime.ToDateTime() && dstStartTimeEnd.ToDateTime() >= m_dtCurStartTime.ToDateTime())
                { 
                    m_dtCurStartTime = dstStartTimeEnd;
                    m_dtCurStartTime.bDST = 1;
                }

                if (dstStartTime.ToDateTime() <= m_dtCurEndTime.ToDateTime() && dstStartTimeEnd.ToDateTime() >= m_dtCurEndTime.ToDateTime())
                {
                    m_dtCurEndTime = dstStartTime.AddSeconds(-1);
                    m_dtCurEndTime.bDST = 0;
                }


                // Inside the repeated autumn hour, the start takes the first pass (DST) and the
                // end takes the second pass (standard), so the window covers both passes of that
                // hour.
                if (dstEndTimeStart.ToDateTime() <= m_dtCurStartTime.ToDateTime() && m_dtCurStartTime.ToDateTime() <= dstEndTimeEnd.ToDateTime())
                {
                    m_dtCurStartTime.bDST = 1;
                }

                if (dstEndTimeStart.ToDateTime() <= m_dtCurEndTime.ToDateTime() && m_dtCurEndTime.ToDateTime() <= dstEndTimeEnd.ToDateTime())
                {
                    m_dtCurEndTime.bDST = 0;
                }


                // Puts all four times on one clock by taking an hour off any time flagged DST. For
                // example, 01:30 with bDST set is compared as 00:30.
                DateTime currEndTime = m_dtCurEndTime.bDST == 1 ? m_dtCurEndTime.ToDateTime().AddHours(-1) : m_dtCurEndTime.ToDateTime();
                DateTime currStartTime = m_dtCurStartTime.bDST == 1 ? m_dtCurStartTime.ToDateTime().AddHours(-1) : m_dtCurStartTime.ToDateTime();
                
                DateTime recEndTime = m_dtEndRecTime.bDST == 1 ? m_dtEndRecTime.ToDateTime().AddHours(-1) : m_dtEndRecTime.ToDateTime();
                DateTime recStartTime = m_dtStartRecTime.bDST == 1 ? m_dtStartRecTime.ToDateTime().AddHours(-1) : m_dtStartRecTime.ToDateTime();
                
                // A window that does not overlap the recording ends the search and unlocks the
                // panel. Otherwise each end is clipped to the recorded start or end.
                if (currEndTime < recStartTime || recEndTime < currStartTime)
                {
                    ShowProgress(false);
                    m_parentPan.UILock(false);
                        
                    return;
                }
                if (currStartTime < recStartTime)
                {
                    m_dtCurStartTime = m_dtStartRecTime;
                }

                if (currEndTime > recEndTime)
                {
                    m_dtCurEndTime = m_dtEndRecTime;
                }
                // StopPlayer blocks for one second before the progress popup appears.
                StopPlayer();
                ShowProgress(true);

                // Motion search reads the grid as it currently is on the screen, including any
                // user edits, and asks the parent for matching records. The reply is expected at
                // SetSearchMotionInfo, which continues the run.
                if (m_bMotionSearchChk == true)
                {

                    int nGridRow = 0;
                    int nGridCol = 0;
                    byte[,] ucGrid = new byte[MAX_GRID_ROW, MAX_GRID_COL];
                    MotionXScreen.GetMotionGrid_SelectedTile(ref nGridCol, ref nGridRow, ref ucGrid);
                    RequestObj request = new RequestObj();
                    SearchMotion sendInfo = new SearchMotion();
                    sendInfo.Uuid = this.m_nUuid;
                    sendInfo.m_nGridColumn = nGridCol;
                    sendInfo.m_nGridRow = nGridRow;
                    
                    sendInfo.m_tStart = m_dtCurStartTime;
                    sendInfo.m_tEnd = m_dtCurEndTime;
                    sendInfo.m_ucGrid = ucGrid;
                    request.m_lstData.Add(sendInfo);
                    request.m_nCommand = REQ_TYPE.RECORD_SEARCH_MOTION;
                    m_parent.Request(ref request);
                }
                else
                {
                    // Interval search clears the selected block, updates the screen, and plans
                    // seeks right away without server records.
                    for (int i = 0; i < m_nGridRow; i++)
                    {
                        for (int j = 0; j < m_nGridCol; j++)
                        {
                            m_btMotionGridArray[i, j] = (byte)0;
                        }
                    }

                    MotionXScreen.SetMotionGrid_SelectedTile(m_nGridCol, m_nGridRow, m_btMotionGridArray);
                    DoMotionSearch(null);
                }
            }
        }

        /// <summary>
        /// Stops the run only if one is active and this panel's camera is in the given list,
        /// marshalling to the UI thread first.
        /// </summary>
        public void DoLikeStopBtn_Click(IEnumerable<Guid> camUuids)
        {
            if (m_bMotionSearching && camUuids.Contains(m_nUuid))
            {
                if (SearchBtn.InvokeRequired)
                {
                    DeleDoLikeStopBtn_Click call = new DeleDoLikeStopBtn_Click(DoLikeStopBtn_Click);
                    Invoke(call, new object[] { camUuids });
                    return;
                }
                StopBtn_Click(null, null);
            }
        }

        /// <summary>
        /// After stopping, the index is stepped back by one because it pointed past a seek whose
        /// frame never arrived. The next RightMoveBtn_Click then requests that seek again.
        /// </summary>
        private void StopBtn_Click(object sender, EventArgs e)
        {
            DoStopMotionSearch();
            SetMoveBtn();
            if (m_nCurSeekIndex > 0)
            {
                m_nCurSeekIndex--;
            }
        }

        /// <summary>
        /// Ends a run. The frame handler is detached only if seeks were planned. The parent's
        /// UILock gets true only for users with CAP_CONTROL, which matches the value the frame
        /// handler passes when a run finishes.
        /// </summary>
        public void DoStopMotionSearch()
        {
            //Stop Request Play
            if (m_nCurSeekCnt > 0)
            {
                MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
            }
            ShowProgress(false);

            m_parentPan.UILock(false);
            m_bMotionSearching = false;
            if ((m_parent.m_curUserCap & UserCap.CAP_CONTROL) == UserCap.CAP_CONTROL)
            {
                m_parent.UILock(true);
                
            }
        }
        /// <summary>
        /// Teardown: disposes the time labels, tiles and stored bitmaps and empties their lists.
        /// Methods that index the twelve tiles need those lists, so call this only when the panel
        /// is being discarded.
        /// </summary>
        public void Clear()
        {
            this.m_bMotionSearching = false;
          
            if (m_ltThumbNailTimeLabel.Count > 0)
            {
                for (int i = 0; i < m_ltThumbNailTimeLabel.Count; i++)
                {
                    System.Windows.Forms.Label tempLabel = m_ltThumbNailTimeLabel[i];
                    tempLabel.Dispose();
                }
                m_ltThumbNailTimeLabel.Clear();
            }

            if (m_ltThumbNailTile.Count > 0)
            {
                for (int i = 0; i < m_ltThumbNailTile.Count; i++)
                {
                    ThumbTileBox tempTile = m_ltThumbNailTile[i];
                    tempTile.Dispose();
                }
                m_ltThumbNailTile.Clear();
            }

            if (m_ltThumbNail.Count > 0)
            {
                for (int i = 0; i < m_ltThumbNail.Count; i++)
                {
                    THUMBNAIL_INFO info = m_ltThumbNail[i];
                    if(info.bmpImg != null)
                    {
                        info.bmpImg.Dispose();
                    }
                }
                m_ltThumbNail.Clear();
            }
            IntervalCombo.SelectionChanged -= IntervalCombo_SelectedIndexChanged;
        }

        /// <summary>
        /// Plans the seek list and starts the capture chain. searchMotionInfo carries the server's
        /// motion records in motion mode and is null for interval search. Any previous bitmaps are
        /// disposed first, and all counters and the seek index are reset to 0.
        /// </summary>
        private void DoMotionSearch(SearchMotion searchMotionInfo)
        {

            m_bMotionSearching = true;
            m_parent.UILock(!m_bMotionSearching);

            // Maps the combo position to minutes. Any index outside 0 to 4 keeps the default of 1.
            int nInterval = 1;
            if (m_nIntervalComboIndex == 0)
            {
                nInterval = 1;
            }
            else if (m_nIntervalComboIndex == 1)
            {
                nInterval = 3;
            }
            else if (m_nIntervalComboIndex == 2)
            {
                nInterval = 5;
            }
            else if (m_nIntervalComboIndex == 3)
            {
                nInterval = 10;
            }
            else if (m_nIntervalComboIndex == 4)
            {
                nInterval = 30;
            }

            // The 1970 start makes the first motion record always pass the spacing test below.
            SYSTEM_TIME prevTimeSeek = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            m_nCurThumbnailCnt = 0;
            m_nStartThumbNailIndex = 0;
            this.m_nCurSeekCnt = 0;
            if (m_ltThumbNail.Count > 0)
            {
                for (int i = 0; i < m_ltThumbNail.Count; i++)
                {
                    THUMBNAIL_INFO info = m_ltThumbNail[i];
                    if (info.bmpImg != null)
                    {
                        info.bmpImg.Dispose();
                    }
                }
                m_ltThumbNail.Clear();
            }
            m_nCurSeekIndex = 0;
            if (m_bMotionSearchChk == true)
            {
                if (searchMotionInfo == null)
                {
                    LogManager.OutputDebugString(1, this, "No SearchMotionInfo", SUB_LOG_TYPE.DEBUG);
                    return;
                }
                m_dateTimeSeekArray = new List<SYSTEM_TIME>();
                for (int i = 0; i < searchMotionInfo.m_lstRecData.Count; i++)
                {
                    SearchMotion.Record motionSeekTime = searchMotionInfo.m_lstRecData[i];
                    // Keeps a motion record only if it starts at least nInterval minutes after the
                    // last kept one, with both times on the DST-corrected clock. With a 3-minute
                    // interval, records at 10:00, 10:01 and 10:04 keep 10:00 and 10:04.
                    if ((prevTimeSeek.bDST == 1? prevTimeSeek.ToDateTime().AddMinutes(nInterval-60) :prevTimeSeek.ToDateTime().AddMinutes(nInterval))
                        <= (motionSeekTime.m_tStart.bDST == 1 ? motionSeekTime.m_tStart.ToDateTime().AddHours(-1) : motionSeekTime.m_tStart.ToDateTime()))
                    
                    {
                        m_dateTimeSeekArray.Add(motionSeekTime.m_tStart);
                        prevTimeSeek = motionSeekTime.m_tStart;
                        m_nCurSeekCnt++;
                    }

                    

                }
            }
            else
            {
                // Number of evenly spaced candidates: the Ticks difference divided by 60, then by
                // the interval, plus one for the start. For a difference of 3600 and a 5-minute
                // interval, 3600 / 60 = 60 and 60 / 5 + 1 = 13.
                long lTickRange= m_dtCurEndTime.Ticks - m_dtCurStartTime.Ticks;
                long lMinRange = lTickRange / 60;
                m_nCurSeekCnt = (int)lMinRange / nInterval + 1;
                m_dateTimeSeekArray = new List<SYSTEM_TIME>();
                Recorder recorder = m_parent.m_DataCenter.GetParentChannel(this.m_nUuid) as Recorder;
                for (int i = 0; i < m_nCurSeekCnt; i++)
                {
                    // Steps forward in the recorder's time zone. When no recorder is found, an
                    // empty time-zone record is used. Each candidate is then moved to the nearest
                    // recorded time by the parent timeline.
                    SYSTEM_TIME seekTime = m_dtCurStartTime.AddSeconds(i * nInterval * 60,
                        recorder == null ? new TimeZoneInfo2(new TimeZoneInfo2.TIME_ZONE_INFORMATION()) : recorder.m_TimeZone);//Server Timezone
                    seekTime = m_parent.MainTimelineCtrl.GetTimeNearRecord(seekTime);
                    //중복 검색 금지

                    bool isIn = m_dateTimeSeekArray.Exists(st =>
                    (seekTime.ToDateTime() == st.ToDateTime() && seekTime.bDST == st.bDST));

                    // Candidates with the same time and DST flag as an existing one are dropped.
                    // Candidates before the start or after the end, compared on the DST-corrected
                    // clock, are also dropped.
                    if (isIn == false)
                    {
                        //범위 검색 금지
                        if (!((m_dtCurStartTime.bDST == 1 ? m_dtCurStartTime.ToDateTime().AddHours(-1) : m_dtCurStartTime.ToDateTime()) 
                            > (seekTime.bDST == 1 ? seekTime.ToDateTime().AddHours(-1) : seekTime.ToDateTime())))
                        {
                            if (!((m_dtCurEndTime.bDST == 1 ? m_dtCurEndTime.ToDateTime().AddHours(-1) : m_dtCurEndTime.ToDateTime()) 
                            < (seekTime.bDST == 1 ? seekTime.ToDateTime().AddHours(-1) : seekTime.ToDateTime())))
                            {
                                m_dateTimeSeekArray.Add(seekTime);
                            }
                        }
                    }
                    
                    
                }
                // Snapping can merge or drop candidates, so the planned count is reset to the
                // list's real size.
                m_nCurSeekCnt = m_dateTimeSeekArray.Count; // TimeLine의 시간차이로 인해서 실재 건수를 넘어갈 수있기때문에 다시 재조정함.
            }
            
            // With at least one seek, it subscribes and plays the first one; the frame handler
            // then drives the rest. With none, the popup closes and both parents are unlocked.
            if (m_nCurSeekCnt > 0)
            {
                this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
                this.MotionXScreen.OnNotifyDecodedVideoFrame += new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);

                SYSTEM_TIME dtStartTime = m_dateTimeSeekArray[m_nCurSeekIndex];
                int nTrackID = -1;
                nTrackID = m_parent.m_ltSmartChannelInfo.Find(c => c.nUuid == m_nUuid).nTrackID;

                MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART, 1, dtStartTime, nTrackID);

                m_nCurSeekIndex++;
                return;

            }
            else
            {
                ShowProgress(false);
                m_parentPan.UILock(false);
                m_parent.UILock(true);
                m_bMotionSearching = false;
                return;
            }


        }
        /// <summary>
        /// Entry point for the motion-search reply. An empty record list only closes the popup and
        /// unlocks m_parentPan.
        /// </summary>
        public void SetSearchMotionInfo(SearchMotion searchMotionInfo)
        {
            
            if (searchMotionInfo.m_lstRecData.Count > 0)
            {
                DoMotionSearch(searchMotionInfo);
            }

            else
            {
                ShowProgress(false);
                m_parentPan.UILock(false);
            }

        }

        /// <summary>
        /// Handles one decoded frame per requested seek. It turns the frame into a thumbnail, then
        /// either ends the run or requests the next seek. It may run off the UI thread, so drawing
        /// and locking go through Invoke.
        /// </summary>
        private void MotionXScreen_OnNotifyDecodedVideoFrame(object Sender, DecodedFrameEventArgs frame)
        {
            if (frame.m_nHeight <= 0 || frame.m_nWidth <= 0)//Invalid 
            {
                return;
            }
            // Because the index already points past the current seek, index - 2 is the seek before
            // it. A frame stamped with that time is left over from the previous playback and is
            // skipped.
            if (m_nCurSeekIndex > 1)
            {
                if (frame.m_tRecTime.ToDateTime() == m_dateTimeSeekArray[m_nCurSeekIndex - 2].ToDateTime()
                    && frame.m_tRecTime.bDST == m_dateTimeSeekArray[m_nCurSeekIndex - 2].bDST)//같은 시간에 발생하는 이벤트 제거.
                {
                    return;
                }
            }

            if (m_bMotionSearching == false)
            {
                DoStopMotionSearch();
                return;
            }

            byte[] tmp = new byte[frame.m_nHeight * frame.m_nWidth * 3];
            tmp = frame.m_btFrame;

            // Integer shrink steps toward a 352 x 240 target, with a minimum of 1. For example,
            // 1920 x 1080 gives steps 5 and 4 and a 384 x 270 bitmap.
            int WIDTH = 352;
            int HEIGHT = 240;
            int nInterWidth = frame.m_nWidth / WIDTH;
            int nInterHeight = frame.m_nHeight / HEIGHT;
            if (nInterWidth <= 0)
            {
                nInterWidth = 1;
            }
            if (nInterHeight <= 0)
            {
                nInterHeight = 1;
            }
            int nWidth = frame.m_nWidth / nInterWidth;
            int nHeight = frame.m_nHeight / nInterHeight;
            System.Drawing.Bitmap resizingBitmap = new System.Drawing.Bitmap(nWidth, nHeight);
            int nNumber = 0;
            int nNumber2 = 0;
            int nY = 0;
            int nY2 = 0;
            // Samples every step-th pixel of a 3-byte-per-pixel, row-major buffer in blue, green,
            // red order. The bounds check drops the extra column or row that appears when the size
            // is not a multiple of the step: width 1001 with step 2 samples 501 columns into a
            // 500-wide bitmap.
            for (int i = 0; i < frame.m_nWidth; i += nInterWidth)
            {
                for (int j = 0; j < frame.m_nHeight; j += nInterHeight)
                {
                    nNumber = i * 3 + j * frame.m_nWidth * 3;
                    if ((nNumber2 < nWidth) && nY2 < nHeight)
                    {
                        resizingBitmap.SetPixel(nNumber2, nY2, System.Drawing.Color.FromArgb(255, (int)tmp[nNumber + 2], (int)tmp[nNumber + 1], (int)tmp[nNumber]));
                    }

                    nY2++;
                }
                nNumber2++;
                nY2 = 0;
            }

            lock (m_ltThumbNail)
            {
                THUMBNAIL_INFO thumbNail = new THUMBNAIL_INFO();
                thumbNail.bmpImg = resizingBitmap;
                thumbNail.dtTime = frame.m_tRecTime;
                this.m_ltThumbNail.Add(thumbNail);
            }

            int nIdx = 0;
            nIdx = m_nCurThumbnailCnt;
            // The first frame of a page wipes the old tiles before it is drawn into tile 0.
            if (nIdx == 0)
            {
                ClearThumbnailTile();
            }
            DrawThumnailImage(resizingBitmap, nIdx, frame.m_tRecTime);


            m_nCurThumbnailCnt++;
            m_nStartThumbNailIndex = 0;
            // The run ends when the last planned seek has been shown, when the next seek lies
            // after m_curEndTime, or when twelve tiles are filled. Each end detaches the handler,
            // closes the popup, unlocks both parents and updates the arrows.
            if (m_nCurSeekCnt == m_nCurSeekIndex)
            {
                //Last Thumbnail
                this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
                ShowProgress(false);
                m_parentPan.UILock(false);
                m_bMotionSearching = false;
                m_parent.UILock(!m_bMotionSearching);

                this.SetMoveBtn();
                return;
            }
           

            if (m_curEndTime < m_dateTimeSeekArray[m_nCurSeekIndex])
            {
                this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
                ShowProgress(false);
                m_parentPan.UILock(false);
                m_bMotionSearching = false;
                m_parent.UILock(!m_bMotionSearching);
                SetMoveBtn();
                return;
            }
          
            if (m_nCurThumbnailCnt == THUMBNAIL_MAX_TILE_CNT)
            {
                this.MotionXScreen.OnNotifyDecodedVideoFrame -= new NotifyDecodedVideoFrame(MotionXScreen_OnNotifyDecodedVideoFrame);
                ShowProgress(false);
                m_parentPan.UILock(false);
                m_bMotionSearching = false;
                m_parent.UILock(!m_bMotionSearching);
                SetMoveBtn();
                
                return;
            }

            // Waits one second on the event's thread before requesting the next seek.
            System.Threading.Thread.Sleep(1000);
            SYSTEM_TIME dtStartTime = m_dateTimeSeekArray[m_nCurSeekIndex];
            int nTrackID = -1;
            SearchViewMan.ASSIGN_CH_INFO ac = m_parent.m_ltSmartChannelInfo.Find(c => c.nUuid == m_nUuid);
            nTrackID = ac.nTrackID;

            MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART, 1, dtStartTime, nTrackID);

            m_nCurSeekIndex++;
        }
        /// <summary>
        /// Stops playback on the screen, waits one second, then resets the parent's timeline and
        /// play buttons to the stopped state. The caller is blocked for that second.
        /// </summary>
        private void StopPlayer()
        {
            MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.STOP,0,this.m_dtCurStartTime);
            System.Threading.Thread.Sleep(1000);
            m_parent.SetMainTimeLineCtrl(0, false);
            m_parent.SetPlayControlBtn(false, false, true);
        }
        /// <summary>
        /// Left is enabled only past the first page, when the index is above 12. Right is enabled
        /// while planned seeks remain. With 30 seeks: index 12 gives left off and right on, and
        /// index 30 gives right off.
        /// </summary>
        private void SetMoveBtn()
        {
            if(m_nCurSeekIndex >12)
            {
                SetLeftMoveBtn(true);
            }
            else
            {
                SetLeftMoveBtn(false);
            }
            if (m_dateTimeSeekArray.Count > m_nCurSeekIndex)
            {
                SetRightMoveBtn(true);
            }
            else
            {
                SetRightMoveBtn(false);
            }
        }

        private void SetLeftMoveBtn(bool bLeftMove)
        {
            if (SearchBtn.InvokeRequired)
            {
                UILockDelegate call = new UILockDelegate(SetLeftMoveBtn);
                Invoke(call, new object[] { bLeftMove });
                return;
            }
            this.LeftMoveBtn.Enabled = bLeftMove;
        }

        private void SetRightMoveBtn(bool bRightMove)
        {
            if (SearchBtn.InvokeRequired)
            {
                UILockDelegate call = new UILockDelegate(SetRightMoveBtn);
                Invoke(call, new object[] { bRightMove });
                return;
            }
            this.RightMoveBtn.Enabled = bRightMove;
        }
        /// <summary>
        /// Marshals to the UI thread first. Indexes of 12 or more are ignored. The label's Tag
        /// keeps the full SYSTEM_TIME, including the DST flag, so UpdateThumbnailTile can replay
        /// the exact moment.
        /// </summary>
        private void DrawThumnailImage(System.Drawing.Bitmap thumbNailBitmap, int nTileIndex, SYSTEM_TIME dtTime)
        {
            if (thumbTileBox1.InvokeRequired)
            {
                DrawThumnailImageDelegate call = new DrawThumnailImageDelegate(DrawThumnailImage);
                Invoke(call, new object[] { thumbNailBitmap, nTileIndex, dtTime });
                return;
            }
            if (nTileIndex < THUMBNAIL_MAX_TILE_CNT)
            {
                ThumbTileBox ThumbNailTile = m_ltThumbNailTile[nTileIndex];
                System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[nTileIndex];
                ThumbnailTimeLabel.Text = dtTime.ToDateTime().ToString("HH:mm:ss");
                ThumbnailTimeLabel.Tag = dtTime;
                ThumbNailTile.SetImage(thumbNailBitmap);
            }
        }

        /// <summary>
        /// When motion search is available, it asks the parent for the motion grid of the camera
        /// that has just been opened.
        /// </summary>
        public void RespondToMediaOpen(MediaReq MedReq)
        {
           
            if (GetMotionSearchCap() == true)
            {
                RequestObj request = new RequestObj();
                SearchMotionGrid sendInfo = new SearchMotionGrid();
                sendInfo.Uuid = MedReq.Uuid;
                request.m_lstData.Add(sendInfo);
                request.m_nCommand = REQ_TYPE.RECORD_SEARCH_MOTION_GRID;
                m_parent.Request(ref request);

            }


        }
        /// <summary>
        /// Marshals to the UI thread first, then redraws the page from stored frames starting at
        /// m_nStartThumbNailIndex. Tiles past the end of the list stay empty. The arrows stay
        /// disabled while the list is locked.
        /// </summary>
        private void DrawAllThumnailImage()
        {
            if (thumbTileBox1.InvokeRequired)
            {
                DrawAllThumnailImageDelegate call = new DrawAllThumnailImageDelegate(DrawAllThumnailImage);
                Invoke(call);
                return;
            }
            ClearThumbnailTile();
            LeftMoveBtn.Enabled = false;
            RightMoveBtn.Enabled = false;
            int nIndex = m_nStartThumbNailIndex;
            lock (m_ltThumbNail)
            {
                for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
                {
                    ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                    if (nIndex >= m_ltThumbNail.Count)
                    {
                        break;
                    }
                    System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[i];
                    ThumbnailTimeLabel.Text = m_ltThumbNail[nIndex].dtTime.ToDateTime().ToString("HH:mm:ss");
                    ThumbnailTimeLabel.Tag = m_ltThumbNail[nIndex].dtTime;
                    ThumbNailTile.SetImage(m_ltThumbNail[nIndex++].bmpImg);
                }
                LeftMoveBtn.Enabled = true;
                RightMoveBtn.Enabled = true;
            }
        }


        /// <summary>
        /// Marshals to the UI thread first, then empties all twelve tiles, deselects them and
        /// blanks their labels. An empty label text is what UpdateThumbnailTile reads as an empty
        /// tile.
        /// </summary>
        public void ClearThumbnailTile()
        {
            if (thumbTileBox1.InvokeRequired)
            {
                ClearThumbnailTileDelegate call = new ClearThumbnailTileDelegate(ClearThumbnailTile);
                Invoke(call);
                return;
            }
            for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
            {
                ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                ThumbNailTile.SetImage(null);
                ThumbNailTile.UnSelect();
              
                System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[i];
              
                ThumbnailTimeLabel.Text = "";
                ThumbnailTimeLabel.Tag = null;
                

            }

        }

        /// <summary>
        /// Zeroes the grid block under the old size before the size is reset, then clears the
        /// camera id, dates and counters back to their initial values.
        /// </summary>
        private void ClearAllInfo()
        {
            ClearThumbnailTile();


            for (int i = 0; i < m_nGridRow; i++)//Empty Motion Info
            {
                for (int j = 0; j < m_nGridCol; j++)
                {
                    m_btMotionGridArray[i, j] = (byte)0;
                }
            }

            this.m_nGridRow = 0;
            this.m_nGridCol = 0;
            this.m_curDate = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            this.m_curStartTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            this.m_curEndTime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);
            this.m_nUuid = Guid.Empty;
            this.m_nIntervalComboIndex = 0;
            this.m_nCurThumbnailCnt = 0;
            this.m_nStartThumbNailIndex = 0;

            m_nCurSeekCnt = 0;
        }

        private void MotionSearchChkbox_CheckedChanged(object sender, EventArgs e)
        {
            InitMotionSearch();
        }

        /// <summary>
        /// Follows MotionSearchChkbox. When checked, it enables the area controls, shows the
        /// overlay and turns zoom off on the parent. When unchecked, it does the reverse.
        /// </summary>
        public void InitMotionSearch()
        {
            if (MotionSearchChkbox.Checked == true)
            {
                ShowMotionAreaChkbox.Enabled = true;
                ShowMotionAreaChkbox.Checked = true;
                AllAreaCheckBtn.Enabled = true;
                AllAreaClearBtn.Enabled = true;
                m_bMotionSearchChk = true;
                m_parent.EnableZoom(false);
                return;
            }

            ShowMotionAreaChkbox.Enabled = false;
            ShowMotionAreaChkbox.Checked = false;
            AllAreaCheckBtn.Enabled = false;
            AllAreaClearBtn.Enabled = false;
            m_bMotionSearchChk = false;
            m_parent.EnableZoom(true);

        }


        /// <summary>
        /// Keeps the end after the start and no more than one hour later. Start 10:30 with end
        /// 12:00 moves the end to 11:30, and start 11:00 with end 10:00 moves it to 12:00. A start
        /// hour of 23 caps the end at 23:59:59 instead of rolling past midnight.
        /// </summary>
        private void StartTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTime startTimeTick = StartTimePicker.GetTime();
            DateTime endTimeTick = EndTimePicker.GetTime();
            DateTime dt = startTimeTick.AddHours(1);
            if (startTimeTick.Ticks > endTimeTick.Ticks)
            {
                endTimeTick = dt;
            }
            else if (endTimeTick.Ticks > dt.Ticks)
            {
                endTimeTick = dt;
            }
            else
            {
                return;
            }
            if (startTimeTick.Hour == 23)
            {
                endTimeTick = new DateTime(1970, 1, 1, 23, 59, 59);
                EndTimePicker.SetTime(endTimeTick);
            }
            EndTimePicker.SetTime(endTimeTick);

        }

        /// <summary>
        /// Keeps the start before the end and at most one hour earlier. End 12:00 with start 10:00
        /// moves the start to 11:00. When the end is in hour 00 and the start falls in hour 23, the
        /// end is pinned to 23:59:59.
        /// </summary>
        private void EndTimePicker_ValueChanged(object sender, EventArgs e)
        {
            DateTime startTimeTick = StartTimePicker.GetTime();
            DateTime endTimeTick = EndTimePicker.GetTime();
            DateTime dt = endTimeTick.AddHours(-1);
            if (startTimeTick.Ticks > endTimeTick.Ticks)
            {
               
                startTimeTick = dt;
            }
            else if (startTimeTick.Ticks < dt.Ticks)
            {
                startTimeTick = dt;
            }
            else
            {
                return;
            }
            if (endTimeTick.Hour == 00 && startTimeTick.Hour == 23)
            {
               
                endTimeTick = new DateTime(1970, 1, 1, 23, 59, 59);
                EndTimePicker.SetTime(endTimeTick);
            }
            
            StartTimePicker.SetTime(startTimeTick);
        }

        #region * Update Thumbnail *

        /// <summary>
        /// Called with a tile index. It deselects the previous tile, and an empty tile only records
        /// the new selection. Otherwise it replays from the tile's stored time. A forward timeline
        /// keeps its current speed and slow mode, while any other direction switches to normal
        /// speed 1.
        /// </summary>
        public void UpdateThumbnailTile(int nIndex)
        {
            lock (m_ltThumbNailTile)
            {
                // Update For Prev
                ThumbTileBox currSelectIndex = m_ltThumbNailTile[m_nCurSelectTile];
                currSelectIndex.UnSelect();
                System.Windows.Forms.Label ThumbnailTimeLabel = m_ltThumbNailTimeLabel[nIndex];
                if (ThumbnailTimeLabel.Text.Length == 0)
                {
                    m_nCurSelectTile = nIndex;
                    return;
                }

                System.DateTime dtDateTime = System.DateTime.Parse(ThumbnailTimeLabel.Text);
                SYSTEM_TIME dtTime = (SYSTEM_TIME)ThumbnailTimeLabel.Tag;
                
                int nTrackID = -1;
                SearchViewMan.ASSIGN_CH_INFO ac = m_parent.m_ltSmartChannelInfo.Find(c => c.nUuid == m_nUuid);
                nTrackID = ac.nTrackID;

                uint speed = 0;
                SYSTEM_TIME dtStartTime = SYSTEM_TIME.Now;
                SYSTEM_TIME dtEndTime = SYSTEM_TIME.Now;
                uint Tick = 12;
                bool bForward = false;
                int nPlaySpeed = 0;
                bool bSlow = false;

                m_parent.MainTimelineCtrl.GetTimeLineConfigInfo(ref speed, ref dtStartTime, ref dtEndTime, ref Tick, ref bForward, ref nPlaySpeed, ref bSlow);

                if (bForward)
                {
                    MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART, 1, dtTime, nTrackID);
                    m_parent.SetMainTimeLineCtrl(nPlaySpeed, bSlow);
                }
                else
                {
                    MotionXScreen.MediaControl_SelectedTile(MEDIA_CONTROL.PLAYSTART, 1, dtTime, nTrackID);
                    m_parent.SetMainTimeLineCtrl(1, false);
                }


                m_nCurSelectTile = nIndex;
                m_parent.SetPlayControlBtn(true, false, true);
            }

        }

        #endregion

        /// <summary>
        /// Marshals to the UI thread first. With true it disables every input and the tile click
        /// handlers, leaving Stop enabled. With false it restores inputs according to the two
        /// capabilities and the checkbox. The arrows are disabled either way, and SetMoveBtn
        /// enables them again.
        /// </summary>
        public void UILock(bool bLock)
        {
            if (SearchBtn.InvokeRequired)
            {
                UILockDelegate call = new UILockDelegate(UILock);
                Invoke(call, new object[] { bLock });
                return;
            }
            if(bLock == true)
            {
                this.SearchBtn.Enabled = false;
                LeftMoveBtn.Enabled = false;
                RightMoveBtn.Enabled = false;
                for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
                {
                    ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                    ThumbNailTile.RemoveHandelerForMouseClickEvent();
                }
               
               
                StartTimePicker.Enabled = false;
                EndTimePicker.Enabled = false;
                MotionSearchChkbox.Enabled = false;
                ShowMotionAreaChkbox.Enabled = false;
                AllAreaCheckBtn.Enabled = false;
                AllAreaClearBtn.Enabled = false;
                IntervalCombo.Enabled = false;
                m_parent.m_SmartXScreen.Enabled = false;
                StopBtn.Enabled = true;
                return;
            }

            StopBtn.Enabled = false;
            LeftMoveBtn.Enabled = false;
            RightMoveBtn.Enabled = false;
            for (int i = 0; i < THUMBNAIL_MAX_TILE_CNT; i++)
            {
                ThumbTileBox ThumbNailTile = m_ltThumbNailTile[i];
                ThumbNailTile.AddHandlerForMouseClickEvent();
            }
            
            StartTimePicker.Enabled = true;
            EndTimePicker.Enabled = true;
            IntervalCombo.Enabled = true;
            if(m_bMotionSearchCapability == true )
            {
                MotionSearchChkbox.Enabled = true;
                if (MotionSearchChkbox.Checked == true)
                {
                    ShowMotionAreaChkbox.Enabled = true;
                    AllAreaCheckBtn.Enabled = true;
                    AllAreaClearBtn.Enabled = true;
                }
                else
                {
                    ShowMotionAreaChkbox.Enabled = false;
                    AllAreaCheckBtn.Enabled = false;
                    AllAreaClearBtn.Enabled = false;
                }
            }
            else
            {
                MotionSearchChkbox.Enabled = false;
                ShowMotionAreaChkbox.Enabled = false;
                AllAreaCheckBtn.Enabled = false;
                AllAreaClearBtn.Enabled = false;
            }

            m_parent.m_SmartXScreen.Enabled = true;


            if (m_bThumbnailSearchCapability == true)
            {
                SearchBtn.Enabled = true;
            }
            else
            {
                SearchBtn.Enabled = false;
            }

        }
        /// <summary>
        /// Marshals to the UI thread first, then enables or disables the whole panel with all its
        /// child controls.
        /// </summary>
        public void UILockAll(bool bLock)
        {
            if (SearchBtn.InvokeRequired)
            {
                UILockAllDelegate call = new UILockAllDelegate(UILockAll);
                Invoke(call, new object[] { bLock });
                return;
            }
            if (bLock == true)
            {
                this.Enabled = false;
                return;

            }

            this.Enabled = true;
        }

        private void MotionSearchPanel_Paint(object sender, PaintEventArgs e)
        {
        }
        /// <summary>
        /// Keeps the splitter centred whenever the panel or the splitter resizes.
        /// </summary>
        private void MotionSearchPanel_Resize_1(object sender, EventArgs e)
        {
            this.splitterTopMain.SplitterDistance = this.Width / 2;
        }

        /// <summary>
        /// Draws a one-pixel dark line with a lighter line under it, inset 8 pixels, as a separator
        /// above the buttons.
        /// </summary>
        private void panBottom_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush darkLine = new SolidBrush(Color.FromArgb(44, 44, 44));
            Pen darkpen = new Pen(darkLine);

            SolidBrush lightLine = new SolidBrush(Color.FromArgb(116, 115, 115));
            Pen lightpen = new Pen(lightLine);
            
            e.Graphics.DrawLine(darkpen, new Point(8, 1), new Point(this.Width - 8, 1));
            e.Graphics.DrawLine(lightpen, new Point(8, 2), new Point(this.Width - 8, 2));

            darkpen.Dispose();
            lightpen.Dispose();
            darkLine.Dispose();
            lightLine.Dispose();

            
        }

        private void splitterTopMain_Resize(object sender, EventArgs e)
        {
            this.splitterTopMain.SplitterDistance = this.splitterTopMain.Width / 2;

        }

        /// <summary>
        /// Marshals to the UI thread first. Each true call builds a new popup whose cancel routes
        /// to progress_ProgressCancel. A false call closes and disposes the current one, if any.
        /// </summary>
        public void ShowProgress(bool bShow)
        {
            if (this.InvokeRequired)
            {
                DeleShowProgress call = new DeleShowProgress(ShowProgress);
                Invoke(call, new object[] {bShow} );
                return;
            }

            if (bShow)
            {
                m_progress = new ProgressPopUp(m_parent);
                m_progress.WindowTitle = m_parent.m_Strings.strMOTION_SEARCH;
                m_progress.sMessage = m_parent.m_Strings.strMOTION_SEARCHING;
                m_progress.iProgress = 0;
                m_progress.iProgressORLoading = 1;
                m_progress.sCancelText = m_parent.m_Strings.strSTOP_SEARCH;
                m_progress.BtnStopText = m_parent.m_Strings.strCANCEL;
                m_progress.ProgressCancel += new ProgressDelegate(progress_ProgressCancel);
                m_progress.TopMost = true;
                m_progress.Show();
            }
            else
            {
                if (m_progress != null)
                {
                    
                    m_progress.Close(false);
                    m_progress.Dispose();
                    m_progress = null;

                }
            }
        }
        
        

        /// <summary>
        /// Cancel from the popup does the same as Stop: it ends the run, updates the arrows and
        /// steps the index back to the seek that was not captured.
        /// </summary>
        void progress_ProgressCancel()
        {
            DoStopMotionSearch();
            SetMoveBtn();
            if (m_nCurSeekIndex > 0)
            {
                m_nCurSeekIndex--;
            }
        }

        private delegate void DeleShowProgress(bool bShow);

        #endregion

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
        private CustomComboBoxEx IntervalCombo;
        private System.Windows.Forms.CheckBox ShowMotionAreaChkbox;
        private CommonCustomControlLib.CustomTextButtonEx SearchBtn;
        private CommonCustomControlLib.CustomTextButtonEx StopBtn;
        private System.Windows.Forms.Label MaxLabel;
        private System.Windows.Forms.Label IntervalLabel;
        private CommonCustomControlLib.CustomButtonEx LeftMoveBtn;
        private CommonCustomControlLib.CustomButtonEx RightMoveBtn;
        private System.Windows.Forms.Label ThumbnailTimeLabel1;
        private System.Windows.Forms.Label ThumbnailTimeLabel2;
        private System.Windows.Forms.Label ThumbnailTimeLabel3;
        private System.Windows.Forms.Label ThumbnailTimeLabel4;
        private System.Windows.Forms.Label ThumbnailTimeLabel5;
        private System.Windows.Forms.Label ThumbnailTimeLabel6;
        private System.Windows.Forms.Label ThumbnailTimeLabel12;
        private System.Windows.Forms.Label ThumbnailTimeLabel11;
        private System.Windows.Forms.Label ThumbnailTimeLabel10;
        private System.Windows.Forms.Label ThumbnailTimeLabel9;
        private System.Windows.Forms.Label ThumbnailTimeLabel8;
        private System.Windows.Forms.Label ThumbnailTimeLabel7;
        private System.Windows.Forms.CheckBox MotionSearchChkbox;
        private ThumbTileBox thumbTileBox1;
        private ThumbTileBox thumbTileBox2;
        private ThumbTileBox thumbTileBox3;
        private ThumbTileBox thumbTileBox4;
        private ThumbTileBox thumbTileBox5;
        private ThumbTileBox thumbTileBox6;
        private ThumbTileBox thumbTileBox7;
        private ThumbTileBox thumbTileBox8;
        private ThumbTileBox thumbTileBox9;
        private ThumbTileBox thumbTileBox10;
        private ThumbTileBox thumbTileBox11;
        private ThumbTileBox thumbTileBox12;
        private System.Windows.Forms.TableLayoutPanel tableThumbnail;
        private System.Windows.Forms.SplitContainer splitterTopMain;
        private System.Windows.Forms.Panel panRightBottom;
        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Label lblRightTitle;
        private System.Windows.Forms.TableLayoutPanel tableLeftTopParent;
        private CommonCustomControlLib.CustomTextButtonEx AllAreaClearBtn;
        private CommonCustomControlLib.CustomTextButtonEx AllAreaCheckBtn;

        /// <summary>
        /// Besides disposing designer components, it detaches the event handlers this panel
        /// attached to its own controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.IntervalCombo.SelectionChanged -= IntervalCombo_SelectedIndexChanged;
                this.EndTimePicker.UpdateChanged -= EndTimePicker_ValueChanged;
                this.Resize -= MotionSearchPanel_Resize;
                this.ShowMotionAreaChkbox.CheckedChanged -= ShowMotionAreaChkbox_CheckedChanged;
                this.AllAreaCheckBtn.Click -= AllAreaCheckBtn_Click;
                this.AllAreaClearBtn.Click -= AllAreaClearBtn_Click;
                this.LeftMoveBtn.Click -= LeftMoveBtn_Click;
                this.RightMoveBtn.Click -= RightMoveBtn_Click;
                this.MotionSearchChkbox.CheckedChanged -= MotionSearchChkbox_CheckedChanged;
                this.StopBtn.BtnClick -= StopBtn_Click;
                this.SearchBtn.BtnClick -= SearchBtn_Click;
                this.Paint -= MotionSearchPanel_Paint;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. The thumbnail table has four columns, with 20-pixel label rows
        /// alternating with image rows. Tile k sits at column (k - 1) % 4 and row 2 * ((k - 1) / 4)
        /// + 1, and its label sits in the row above.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MotionSearchPanel));
            this.ShowMotionAreaChkbox = new System.Windows.Forms.CheckBox();
            this.MaxLabel = new System.Windows.Forms.Label();
            this.IntervalLabel = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel1 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel2 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel3 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel4 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel5 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel6 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel12 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel11 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel10 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel9 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel8 = new System.Windows.Forms.Label();
            this.ThumbnailTimeLabel7 = new System.Windows.Forms.Label();
            this.MotionSearchChkbox = new System.Windows.Forms.CheckBox();
            this.tableThumbnail = new System.Windows.Forms.TableLayoutPanel();
            this.thumbTileBox4 = new ThumbTileBox();
            this.thumbTileBox5 = new ThumbTileBox();
            this.thumbTileBox6 = new ThumbTileBox();
            this.thumbTileBox7 = new ThumbTileBox();
            this.thumbTileBox8 = new ThumbTileBox();
            this.thumbTileBox9 = new ThumbTileBox();
            this.thumbTileBox10 = new ThumbTileBox();
            this.thumbTileBox11 = new ThumbTileBox();
            this.thumbTileBox12 = new ThumbTileBox();
            this.thumbTileBox3 = new ThumbTileBox();
            this.thumbTileBox2 = new ThumbTileBox();
            this.thumbTileBox1 = new ThumbTileBox();
            this.splitterTopMain = new System.Windows.Forms.SplitContainer();
            this.panRightBottom = new System.Windows.Forms.Panel();
            this.AllAreaClearBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.AllAreaCheckBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.TimeLabel = new System.Windows.Forms.Label();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.IntervalCombo = new CustomComboBoxEx();
            this.label1 = new System.Windows.Forms.Label();
            this.tableLeftTopParent = new System.Windows.Forms.TableLayoutPanel();
            this.LeftMoveBtn = new CommonCustomControlLib.CustomButtonEx();
            this.RightMoveBtn = new CommonCustomControlLib.CustomButtonEx();
            this.lblRightTitle = new System.Windows.Forms.Label();
            this.panBottom = new System.Windows.Forms.Panel();
            this.StopBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.SearchBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.tableThumbnail.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).BeginInit();
            this.splitterTopMain.Panel1.SuspendLayout();
            this.splitterTopMain.Panel2.SuspendLayout();
            this.splitterTopMain.SuspendLayout();
            this.panRightBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalCombo)).BeginInit();
            this.tableLeftTopParent.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // ShowMotionAreaChkbox
            // 
            this.ShowMotionAreaChkbox.AutoSize = true;
            this.ShowMotionAreaChkbox.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ShowMotionAreaChkbox.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.ShowMotionAreaChkbox.Location = new System.Drawing.Point(13, 14);
            this.ShowMotionAreaChkbox.Name = "ShowMotionAreaChkbox";
            this.ShowMotionAreaChkbox.Size = new System.Drawing.Size(86, 18);
            this.ShowMotionAreaChkbox.TabIndex = 4;
            this.ShowMotionAreaChkbox.Text = "Show Area";
            this.ShowMotionAreaChkbox.UseVisualStyleBackColor = true;
            this.ShowMotionAreaChkbox.CheckedChanged += new System.EventHandler(this.ShowMotionAreaChkbox_CheckedChanged);
            // 
            // MaxLabel
            // 
            this.MaxLabel.AutoSize = true;
            this.MaxLabel.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MaxLabel.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.MaxLabel.Location = new System.Drawing.Point(243, 54);
            this.MaxLabel.Name = "MaxLabel";
            this.MaxLabel.Size = new System.Drawing.Size(86, 14);
            this.MaxLabel.TabIndex = 10;
            this.MaxLabel.Text = "(Max. 60 Min.)";
            // 
            // IntervalLabel
            // 
            this.IntervalLabel.AutoSize = true;
            this.IntervalLabel.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.IntervalLabel.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.IntervalLabel.Location = new System.Drawing.Point(155, 82);
            this.IntervalLabel.Name = "IntervalLabel";
            this.IntervalLabel.Size = new System.Drawing.Size(48, 14);
            this.IntervalLabel.TabIndex = 11;
            this.IntervalLabel.Text = "Interval";
            // 
            // ThumbnailTimeLabel1
            // 
            this.ThumbnailTimeLabel1.AutoSize = true;
            this.ThumbnailTimeLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel1.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel1.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel1.Location = new System.Drawing.Point(0, 0);
            this.ThumbnailTimeLabel1.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel1.Name = "ThumbnailTimeLabel1";
            this.ThumbnailTimeLabel1.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel1.TabIndex = 34;
            this.ThumbnailTimeLabel1.Text = "00:00:00";
            this.ThumbnailTimeLabel1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel2
            // 
            this.ThumbnailTimeLabel2.AutoSize = true;
            this.ThumbnailTimeLabel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel2.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel2.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel2.Location = new System.Drawing.Point(88, 0);
            this.ThumbnailTimeLabel2.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel2.Name = "ThumbnailTimeLabel2";
            this.ThumbnailTimeLabel2.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel2.TabIndex = 35;
            this.ThumbnailTimeLabel2.Text = "00:00:00";
            this.ThumbnailTimeLabel2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel3
            // 
            this.ThumbnailTimeLabel3.AutoSize = true;
            this.ThumbnailTimeLabel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel3.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel3.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel3.Location = new System.Drawing.Point(176, 0);
            this.ThumbnailTimeLabel3.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel3.Name = "ThumbnailTimeLabel3";
            this.ThumbnailTimeLabel3.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel3.TabIndex = 36;
            this.ThumbnailTimeLabel3.Text = "00:00:00";
            this.ThumbnailTimeLabel3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel4
            // 
            this.ThumbnailTimeLabel4.AutoSize = true;
            this.ThumbnailTimeLabel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel4.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel4.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel4.Location = new System.Drawing.Point(264, 0);
            this.ThumbnailTimeLabel4.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel4.Name = "ThumbnailTimeLabel4";
            this.ThumbnailTimeLabel4.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel4.TabIndex = 37;
            this.ThumbnailTimeLabel4.Text = "00:00:00";
            this.ThumbnailTimeLabel4.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel5
            // 
            this.ThumbnailTimeLabel5.AutoSize = true;
            this.ThumbnailTimeLabel5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel5.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel5.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel5.Location = new System.Drawing.Point(0, 138);
            this.ThumbnailTimeLabel5.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel5.Name = "ThumbnailTimeLabel5";
            this.ThumbnailTimeLabel5.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel5.TabIndex = 38;
            this.ThumbnailTimeLabel5.Text = "00:00:00";
            this.ThumbnailTimeLabel5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel6
            // 
            this.ThumbnailTimeLabel6.AutoSize = true;
            this.ThumbnailTimeLabel6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel6.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel6.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel6.Location = new System.Drawing.Point(88, 138);
            this.ThumbnailTimeLabel6.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel6.Name = "ThumbnailTimeLabel6";
            this.ThumbnailTimeLabel6.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel6.TabIndex = 39;
            this.ThumbnailTimeLabel6.Text = "00:00:00";
            this.ThumbnailTimeLabel6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel12
            // 
            this.ThumbnailTimeLabel12.AutoSize = true;
            this.ThumbnailTimeLabel12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel12.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel12.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel12.Location = new System.Drawing.Point(264, 276);
            this.ThumbnailTimeLabel12.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel12.Name = "ThumbnailTimeLabel12";
            this.ThumbnailTimeLabel12.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel12.TabIndex = 45;
            this.ThumbnailTimeLabel12.Text = "00:00:00";
            this.ThumbnailTimeLabel12.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel11
            // 
            this.ThumbnailTimeLabel11.AutoSize = true;
            this.ThumbnailTimeLabel11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel11.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel11.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel11.Location = new System.Drawing.Point(176, 276);
            this.ThumbnailTimeLabel11.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel11.Name = "ThumbnailTimeLabel11";
            this.ThumbnailTimeLabel11.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel11.TabIndex = 44;
            this.ThumbnailTimeLabel11.Text = "00:00:00";
            this.ThumbnailTimeLabel11.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel10
            // 
            this.ThumbnailTimeLabel10.AutoSize = true;
            this.ThumbnailTimeLabel10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel10.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel10.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel10.Location = new System.Drawing.Point(88, 276);
            this.ThumbnailTimeLabel10.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel10.Name = "ThumbnailTimeLabel10";
            this.ThumbnailTimeLabel10.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel10.TabIndex = 43;
            this.ThumbnailTimeLabel10.Text = "00:00:00";
            this.ThumbnailTimeLabel10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel9
            // 
            this.ThumbnailTimeLabel9.AutoSize = true;
            this.ThumbnailTimeLabel9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel9.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel9.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel9.Location = new System.Drawing.Point(0, 276);
            this.ThumbnailTimeLabel9.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel9.Name = "ThumbnailTimeLabel9";
            this.ThumbnailTimeLabel9.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel9.TabIndex = 42;
            this.ThumbnailTimeLabel9.Text = "00:00:00";
            this.ThumbnailTimeLabel9.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel8
            // 
            this.ThumbnailTimeLabel8.AutoSize = true;
            this.ThumbnailTimeLabel8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel8.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel8.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel8.Location = new System.Drawing.Point(264, 138);
            this.ThumbnailTimeLabel8.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel8.Name = "ThumbnailTimeLabel8";
            this.ThumbnailTimeLabel8.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel8.TabIndex = 41;
            this.ThumbnailTimeLabel8.Text = "00:00:00";
            this.ThumbnailTimeLabel8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ThumbnailTimeLabel7
            // 
            this.ThumbnailTimeLabel7.AutoSize = true;
            this.ThumbnailTimeLabel7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ThumbnailTimeLabel7.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ThumbnailTimeLabel7.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.ThumbnailTimeLabel7.Location = new System.Drawing.Point(176, 138);
            this.ThumbnailTimeLabel7.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.ThumbnailTimeLabel7.Name = "ThumbnailTimeLabel7";
            this.ThumbnailTimeLabel7.Size = new System.Drawing.Size(85, 20);
            this.ThumbnailTimeLabel7.TabIndex = 40;
            this.ThumbnailTimeLabel7.Text = "00:00:00";
            this.ThumbnailTimeLabel7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MotionSearchChkbox
            // 
            this.MotionSearchChkbox.AutoSize = true;
            this.MotionSearchChkbox.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.MotionSearchChkbox.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.MotionSearchChkbox.Location = new System.Drawing.Point(13, 81);
            this.MotionSearchChkbox.Name = "MotionSearchChkbox";
            this.MotionSearchChkbox.Size = new System.Drawing.Size(104, 18);
            this.MotionSearchChkbox.TabIndex = 46;
            this.MotionSearchChkbox.Text = "Motion Search";
            this.MotionSearchChkbox.UseVisualStyleBackColor = true;
            this.MotionSearchChkbox.CheckedChanged += new System.EventHandler(this.MotionSearchChkbox_CheckedChanged);
            // 
            // tableThumbnail
            // 
            this.tableThumbnail.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableThumbnail.ColumnCount = 4;
            this.tableThumbnail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableThumbnail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableThumbnail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableThumbnail.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 25F));
            this.tableThumbnail.Controls.Add(this.thumbTileBox4, 3, 1);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel4, 3, 0);
            this.tableThumbnail.Controls.Add(this.thumbTileBox5, 0, 3);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel5, 0, 2);
            this.tableThumbnail.Controls.Add(this.thumbTileBox6, 1, 3);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel6, 1, 2);
            this.tableThumbnail.Controls.Add(this.thumbTileBox7, 2, 3);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel7, 2, 2);
            this.tableThumbnail.Controls.Add(this.thumbTileBox8, 3, 3);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel8, 3, 2);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel9, 0, 4);
            this.tableThumbnail.Controls.Add(this.thumbTileBox9, 0, 5);
            this.tableThumbnail.Controls.Add(this.thumbTileBox10, 1, 5);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel10, 1, 4);
            this.tableThumbnail.Controls.Add(this.thumbTileBox11, 2, 5);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel11, 2, 4);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel12, 3, 4);
            this.tableThumbnail.Controls.Add(this.thumbTileBox12, 3, 5);
            this.tableThumbnail.Controls.Add(this.thumbTileBox3, 2, 1);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel3, 2, 0);
            this.tableThumbnail.Controls.Add(this.thumbTileBox2, 1, 1);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel2, 1, 0);
            this.tableThumbnail.Controls.Add(this.thumbTileBox1, 0, 1);
            this.tableThumbnail.Controls.Add(this.ThumbnailTimeLabel1, 0, 0);
            this.tableThumbnail.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableThumbnail.Location = new System.Drawing.Point(23, 33);
            this.tableThumbnail.Name = "tableThumbnail";
            this.tableThumbnail.RowCount = 6;
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableThumbnail.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 33.33333F));
            this.tableThumbnail.Size = new System.Drawing.Size(352, 414);
            this.tableThumbnail.TabIndex = 0;
            // 
            // thumbTileBox4
            // 
            this.thumbTileBox4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox4.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox4.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox4.Location = new System.Drawing.Point(264, 21);
            this.thumbTileBox4.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox4.Name = "thumbTileBox4";
            this.thumbTileBox4.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox4.TabIndex = 50;
            // 
            // thumbTileBox5
            // 
            this.thumbTileBox5.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox5.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox5.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox5.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox5.Location = new System.Drawing.Point(0, 159);
            this.thumbTileBox5.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox5.Name = "thumbTileBox5";
            this.thumbTileBox5.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox5.TabIndex = 51;
            // 
            // thumbTileBox6
            // 
            this.thumbTileBox6.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox6.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox6.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox6.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox6.Location = new System.Drawing.Point(88, 159);
            this.thumbTileBox6.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox6.Name = "thumbTileBox6";
            this.thumbTileBox6.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox6.TabIndex = 52;
            // 
            // thumbTileBox7
            // 
            this.thumbTileBox7.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox7.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox7.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox7.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox7.Location = new System.Drawing.Point(176, 159);
            this.thumbTileBox7.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox7.Name = "thumbTileBox7";
            this.thumbTileBox7.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox7.TabIndex = 53;
            // 
            // thumbTileBox8
            // 
            this.thumbTileBox8.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox8.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox8.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox8.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox8.Location = new System.Drawing.Point(264, 159);
            this.thumbTileBox8.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox8.Name = "thumbTileBox8";
            this.thumbTileBox8.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox8.TabIndex = 54;
            // 
            // thumbTileBox9
            // 
            this.thumbTileBox9.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox9.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox9.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox9.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox9.Location = new System.Drawing.Point(0, 297);
            this.thumbTileBox9.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox9.Name = "thumbTileBox9";
            this.thumbTileBox9.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox9.TabIndex = 55;
            // 
            // thumbTileBox10
            // 
            this.thumbTileBox10.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox10.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox10.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox10.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox10.Location = new System.Drawing.Point(88, 297);
            this.thumbTileBox10.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox10.Name = "thumbTileBox10";
            this.thumbTileBox10.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox10.TabIndex = 56;
            // 
            // thumbTileBox11
            // 
            this.thumbTileBox11.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox11.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox11.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox11.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox11.Location = new System.Drawing.Point(176, 297);
            this.thumbTileBox11.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox11.Name = "thumbTileBox11";
            this.thumbTileBox11.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox11.TabIndex = 57;
            // 
            // thumbTileBox12
            // 
            this.thumbTileBox12.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox12.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox12.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox12.Location = new System.Drawing.Point(264, 297);
            this.thumbTileBox12.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox12.Name = "thumbTileBox12";
            this.thumbTileBox12.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox12.TabIndex = 58;
            // 
            // thumbTileBox3
            // 
            this.thumbTileBox3.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox3.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox3.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox3.Location = new System.Drawing.Point(176, 21);
            this.thumbTileBox3.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox3.Name = "thumbTileBox3";
            this.thumbTileBox3.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox3.TabIndex = 49;
            // 
            // thumbTileBox2
            // 
            this.thumbTileBox2.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox2.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox2.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox2.Location = new System.Drawing.Point(88, 21);
            this.thumbTileBox2.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox2.Name = "thumbTileBox2";
            this.thumbTileBox2.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox2.TabIndex = 48;
            // 
            // thumbTileBox1
            // 
            this.thumbTileBox1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.thumbTileBox1.BackColor = System.Drawing.Color.Black;
            this.thumbTileBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.thumbTileBox1.ForeColor = System.Drawing.Color.FromArgb(24, 24, 24);
            this.thumbTileBox1.Location = new System.Drawing.Point(0, 21);
            this.thumbTileBox1.Margin = new System.Windows.Forms.Padding(0, 1, 0, 15);
            this.thumbTileBox1.Name = "thumbTileBox1";
            this.thumbTileBox1.Size = new System.Drawing.Size(88, 102);
            this.thumbTileBox1.TabIndex = 47;
            // 
            // splitterTopMain
            // 
            this.splitterTopMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitterTopMain.IsSplitterFixed = true;
            this.splitterTopMain.Location = new System.Drawing.Point(0, 0);
            this.splitterTopMain.Name = "splitterTopMain";
            // 
            // splitterTopMain.Panel1
            // 
            this.splitterTopMain.Panel1.Controls.Add(this.panRightBottom);
            // 
            // splitterTopMain.Panel2
            // 
            this.splitterTopMain.Panel2.Controls.Add(this.tableLeftTopParent);
            this.splitterTopMain.Panel2.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.splitterTopMain.Size = new System.Drawing.Size(800, 454);
            this.splitterTopMain.SplitterDistance = 400;
            this.splitterTopMain.SplitterWidth = 2;
            this.splitterTopMain.TabIndex = 61;
            this.splitterTopMain.Resize += new System.EventHandler(this.splitterTopMain_Resize);
            // 
            // panRightBottom
            // 
            this.panRightBottom.Controls.Add(this.AllAreaClearBtn);
            this.panRightBottom.Controls.Add(this.AllAreaCheckBtn);
            this.panRightBottom.Controls.Add(this.TimeLabel);
            this.panRightBottom.Controls.Add(this.StartTimePicker);
            this.panRightBottom.Controls.Add(this.EndTimePicker);
            this.panRightBottom.Controls.Add(this.IntervalCombo);
            this.panRightBottom.Controls.Add(this.ShowMotionAreaChkbox);
            this.panRightBottom.Controls.Add(this.MotionSearchChkbox);
            this.panRightBottom.Controls.Add(this.MaxLabel);
            this.panRightBottom.Controls.Add(this.label1);
            this.panRightBottom.Controls.Add(this.IntervalLabel);
            this.panRightBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panRightBottom.Location = new System.Drawing.Point(0, 344);
            this.panRightBottom.Name = "panRightBottom";
            this.panRightBottom.Size = new System.Drawing.Size(400, 110);
            this.panRightBottom.TabIndex = 64;
            // 
            // AllAreaClearBtn
            // 
            this.AllAreaClearBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.AllAreaClearBtn.ButtonState = 0;
            this.AllAreaClearBtn.ButtonToggled = false;
            this.AllAreaClearBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F);
            this.AllAreaClearBtn.Location = new System.Drawing.Point(244, 10);
            this.AllAreaClearBtn.ManualStateChange = false;
            this.AllAreaClearBtn.Name = "AllAreaClearBtn";
            this.AllAreaClearBtn.Size = new System.Drawing.Size(100, 25);
            this.AllAreaClearBtn.Style = 2;
            this.AllAreaClearBtn.TabIndex = 68;
            this.AllAreaClearBtn.Text = "All Uncheck";
            this.AllAreaClearBtn.TextBounds = new System.Drawing.Rectangle(5, 5, 66, 15);
            this.AllAreaClearBtn.TransparentColor = System.Drawing.Color.Empty;
            this.AllAreaClearBtn.UseVisualStyleBackColor = true;
            this.AllAreaClearBtn.BtnClick += new System.EventHandler(this.AllAreaClearBtn_Click);
            // 
            // AllAreaCheckBtn
            // 
            this.AllAreaCheckBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.AllAreaCheckBtn.ButtonState = 0;
            this.AllAreaCheckBtn.ButtonToggled = false;
            this.AllAreaCheckBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F);
            this.AllAreaCheckBtn.Location = new System.Drawing.Point(138, 10);
            this.AllAreaCheckBtn.ManualStateChange = false;
            this.AllAreaCheckBtn.Name = "AllAreaCheckBtn";
            this.AllAreaCheckBtn.Size = new System.Drawing.Size(100, 25);
            this.AllAreaCheckBtn.Style = 2;
            this.AllAreaCheckBtn.TabIndex = 67;
            this.AllAreaCheckBtn.Text = "All Check";
            this.AllAreaCheckBtn.TextBounds = new System.Drawing.Rectangle(5, 5, 53, 15);
            this.AllAreaCheckBtn.TransparentColor = System.Drawing.Color.Empty;
            this.AllAreaCheckBtn.UseVisualStyleBackColor = true;
            this.AllAreaCheckBtn.BtnClick += new System.EventHandler(this.AllAreaCheckBtn_Click);
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeLabel.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.TimeLabel.Location = new System.Drawing.Point(10, 50);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(34, 14);
            this.TimeLabel.TabIndex = 9;
            this.TimeLabel.Text = "Time";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(50, 46);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(88, 22);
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
            this.StartTimePicker.Style = 0;
            this.StartTimePicker.TabIndex = 1;
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(153, 46);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.Size = new System.Drawing.Size(91, 22);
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
            this.EndTimePicker.Style = 0;
            this.EndTimePicker.TabIndex = 2;
            // 
            // IntervalCombo
            // 
            this.IntervalCombo.BackColor = System.Drawing.Color.Transparent;
            this.IntervalCombo.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("IntervalCombo.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("IntervalCombo.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("IntervalCombo.BackgroundImageSet2")))};
            this.IntervalCombo.Direction = 0;
            this.IntervalCombo.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("IntervalCombo.DropDownAreaImageSet")))};
            this.IntervalCombo.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(94, 94, 94),
        System.Drawing.Color.FromArgb(44, 44, 44),
        System.Drawing.Color.FromArgb(69, 69, 69),
        System.Drawing.Color.FromArgb(0, 110, 224)};
            this.IntervalCombo.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 10F);
            this.IntervalCombo.ForeColor = System.Drawing.Color.FromArgb(171, 171, 171);
            this.IntervalCombo.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(223, 223, 223),
        System.Drawing.Color.FromArgb(223, 223, 223),
        System.Drawing.Color.FromArgb(223, 223, 223),
        System.Drawing.Color.FromArgb(161, 161, 161)};
            this.IntervalCombo.HorizontalMargin = 10;
            this.IntervalCombo.Location = new System.Drawing.Point(211, 78);
            this.IntervalCombo.Name = "IntervalCombo";
            this.IntervalCombo.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ScrollAreaImage")));
            this.IntervalCombo.SearchEnabled = true;
            this.IntervalCombo.SelectedIndex = -1;
            this.IntervalCombo.Size = new System.Drawing.Size(98, 22);
            this.IntervalCombo.Style = 0;
            this.IntervalCombo.TabIndex = 3;
            this.IntervalCombo.TabStop = false;
            this.IntervalCombo.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ThumbBottomImage")));
            this.IntervalCombo.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ThumbBottomSpanImage")));
            this.IntervalCombo.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ThumbMiddleImage")));
            this.IntervalCombo.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ThumbTopImage")));
            this.IntervalCombo.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("IntervalCombo.ThumbTopSpanImage")));
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.label1.Location = new System.Drawing.Point(136, 51);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(14, 12);
            this.label1.TabIndex = 25;
            this.label1.Text = "~";
            // 
            // tableLeftTopParent
            // 
            this.tableLeftTopParent.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.tableLeftTopParent.ColumnCount = 3;
            this.tableLeftTopParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLeftTopParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTopParent.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLeftTopParent.Controls.Add(this.tableThumbnail, 1, 1);
            this.tableLeftTopParent.Controls.Add(this.LeftMoveBtn, 0, 1);
            this.tableLeftTopParent.Controls.Add(this.RightMoveBtn, 2, 1);
            this.tableLeftTopParent.Controls.Add(this.lblRightTitle, 0, 0);
            this.tableLeftTopParent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLeftTopParent.Location = new System.Drawing.Point(0, 4);
            this.tableLeftTopParent.Margin = new System.Windows.Forms.Padding(3, 20, 3, 20);
            this.tableLeftTopParent.Name = "tableLeftTopParent";
            this.tableLeftTopParent.RowCount = 2;
            this.tableLeftTopParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLeftTopParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTopParent.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLeftTopParent.Size = new System.Drawing.Size(398, 450);
            this.tableLeftTopParent.TabIndex = 26;
            // 
            // LeftMoveBtn
            // 
            this.LeftMoveBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.LeftMoveBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.smartsearch_icon_arrow_left};
            this.LeftMoveBtn.BtnSelected = false;
            this.LeftMoveBtn.ButtonState = 0;
            this.LeftMoveBtn.ButtonToggled = false;
            this.LeftMoveBtn.ISToggle = false;
            this.LeftMoveBtn.Location = new System.Drawing.Point(3, 224);
            this.LeftMoveBtn.ManualStateChange = false;
            this.LeftMoveBtn.MaximumSize = new System.Drawing.Size(15, 32);
            this.LeftMoveBtn.MinimumSize = new System.Drawing.Size(15, 32);
            this.LeftMoveBtn.Name = "LeftMoveBtn";
            this.LeftMoveBtn.Size = new System.Drawing.Size(15, 32);
            this.LeftMoveBtn.Style = 0;
            this.LeftMoveBtn.TabIndex = 23;
            this.LeftMoveBtn.Text = "<";
            this.LeftMoveBtn.ToggleON = false;
            this.LeftMoveBtn.ToolTipText = "";
            this.LeftMoveBtn.UseVisualStyleBackColor = false;
            this.LeftMoveBtn.Click += new System.EventHandler(this.LeftMoveBtn_Click);
            // 
            // RightMoveBtn
            // 
            this.RightMoveBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.RightMoveBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.smartsearch_icon_arrow_right};
            this.RightMoveBtn.BtnSelected = false;
            this.RightMoveBtn.ButtonState = 0;
            this.RightMoveBtn.ButtonToggled = false;
            this.RightMoveBtn.ISToggle = false;
            this.RightMoveBtn.Location = new System.Drawing.Point(381, 224);
            this.RightMoveBtn.ManualStateChange = false;
            this.RightMoveBtn.MaximumSize = new System.Drawing.Size(15, 32);
            this.RightMoveBtn.MinimumSize = new System.Drawing.Size(15, 32);
            this.RightMoveBtn.Name = "RightMoveBtn";
            this.RightMoveBtn.Size = new System.Drawing.Size(15, 32);
            this.RightMoveBtn.Style = 0;
            this.RightMoveBtn.TabIndex = 24;
            this.RightMoveBtn.Text = ">";
            this.RightMoveBtn.ToggleON = false;
            this.RightMoveBtn.ToolTipText = "";
            this.RightMoveBtn.UseVisualStyleBackColor = false;
            this.RightMoveBtn.Click += new System.EventHandler(this.RightMoveBtn_Click);
            // 
            // lblRightTitle
            // 
            this.lblRightTitle.AutoSize = true;
            this.tableLeftTopParent.SetColumnSpan(this.lblRightTitle, 3);
            this.lblRightTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblRightTitle.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 11.25F);
            this.lblRightTitle.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.lblRightTitle.Location = new System.Drawing.Point(3, 0);
            this.lblRightTitle.Name = "lblRightTitle";
            this.lblRightTitle.Size = new System.Drawing.Size(392, 30);
            this.lblRightTitle.TabIndex = 25;
            this.lblRightTitle.Text = "Motion Search";
            this.lblRightTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.StopBtn);
            this.panBottom.Controls.Add(this.SearchBtn);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 460);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(800, 37);
            this.panBottom.TabIndex = 62;
            this.panBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottom_Paint);
            // 
            // StopBtn
            // 
            this.StopBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.StopBtn.ButtonState = 0;
            this.StopBtn.ButtonToggled = false;
            this.StopBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.StopBtn.ForeColor = System.Drawing.Color.White;
            this.StopBtn.Location = new System.Drawing.Point(475, 6);
            this.StopBtn.ManualStateChange = false;
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Size = new System.Drawing.Size(135, 25);
            this.StopBtn.Style = 2;
            this.StopBtn.TabIndex = 8;
            this.StopBtn.Text = "Stop";
            this.StopBtn.TextBounds = new System.Drawing.Rectangle(5, 5, 28, 15);
            this.StopBtn.TransparentColor = System.Drawing.Color.Empty;
            this.StopBtn.UseVisualStyleBackColor = true;
            this.StopBtn.Visible = false;
            this.StopBtn.BtnClick += new System.EventHandler(this.StopBtn_Click);
            // 
            // SearchBtn
            // 
            this.SearchBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.SearchBtn.ButtonState = 0;
            this.SearchBtn.ButtonToggled = false;
            this.SearchBtn.Font = new System.Drawing.Font(CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.SearchBtn.ForeColor = System.Drawing.Color.White;
            this.SearchBtn.Location = new System.Drawing.Point(334, 6);
            this.SearchBtn.ManualStateChange = false;
            this.SearchBtn.Name = "SearchBtn";
            this.SearchBtn.Size = new System.Drawing.Size(135, 25);
            this.SearchBtn.Style = 2;
            this.SearchBtn.TabIndex = 59;
            this.SearchBtn.Text = "Search";
            this.SearchBtn.TextBounds = new System.Drawing.Rectangle(5, 5, 40, 15);
            this.SearchBtn.TransparentColor = System.Drawing.Color.Empty;
            this.SearchBtn.UseVisualStyleBackColor = true;
            this.SearchBtn.BtnClick += new System.EventHandler(this.SearchBtn_Click);
            // 
            // MotionSearchPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.splitterTopMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "MotionSearchPanel";
            this.Size = new System.Drawing.Size(800, 497);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MotionSearchPanel_Paint);
            this.Resize += new System.EventHandler(this.MotionSearchPanel_Resize_1);
            this.tableThumbnail.ResumeLayout(false);
            this.tableThumbnail.PerformLayout();
            this.splitterTopMain.Panel1.ResumeLayout(false);
            this.splitterTopMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).EndInit();
            this.splitterTopMain.ResumeLayout(false);
            this.panRightBottom.ResumeLayout(false);
            this.panRightBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.IntervalCombo)).EndInit();
            this.tableLeftTopParent.ResumeLayout(false);
            this.tableLeftTopParent.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
