// Stand-in for XScreenCtrl.XScreen (the maker's video screen, a device): a grid of video tiles in one Control. It asks for media through the request path the view hands it (Init), keeps each tile's status from the answers, runs each playing tile's clock, draws the tiles with GDI+ and raises the tile-selected, playback-time and decoded-frame notifications.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Backup;
using CommonLib.Control;
using XTile;

namespace XScreenCtrl
{
    public class XScreen : Panel
    {
        private const int MAX_TILE = 36;
        private static uint s_nMediaID = 0x10000;

        private readonly List<Tile> m_lstTile = new List<Tile> { new Tile() };
        private readonly System.Windows.Forms.Timer m_Timer = new System.Windows.Forms.Timer { Interval = 200 };
        private CommonLib.IManager.DeleRequest m_Request;
        private int m_nSelected;
        private DateTime m_dtLastTick = DateTime.Now;
        private string m_strTimeFormat = "yyyy-MM-dd HH:mm:ss";
        private FIGURE_MODE m_nFigureMode;
        private FIGURE_SCREEN_TYPE m_nFigureScreenType;
        // The figure being drawn; rectangles and lines start at the anchor (rectangles keep their corners top-left, top-right, bottom-right, bottom-left).
        private Figure m_Drawing;
        private Point m_ptAnchor;
        private int m_nPaint = -1;
        // Time-synchronised play: one clock (a tile without media) that all tiles follow, and the recordings of their cameras.
        private readonly Tile m_SyncClock = new Tile();
        private SYSTEM_TIME m_tSync;
        private List<SearchTime> m_lstSyncTimeline = new List<SearchTime>();
        private volatile bool m_bVerifyCancel;

        // The view's number for the screen: its requests and the answers to them carry it (the view's own file-mode answers say 1).
        public uint nScreenID = 1;
        public bool bSelectedScreen;
        public bool bShowSearchModeMenu = true;
        public bool bParentFormClosing;

        public event NotifySelectedTile OnNotifySelectedTileStatus;
        public event NotifyPlaybackTime OnNotifyPlaybackTime;
        public event NotifyDecodedVideoFrame OnNotifyDecodedVideoFrame;
        public event SetAreaEventType OnSetAreaEventType;
        public event SetMaskTime OnSetMaskTime;
        public event Action<double> OnNotifyVerifyProgress;
        // The tile's menu (bShowSearchModeMenu): search the camera in another mode (the view's XScreenOnChangeSearchMode).
        public event Action<SEARCH_MODE_CONTEXT> OnChangeSearchMode;

        public XScreen()
        {
            DoubleBuffered = true;
            BackColor = Color.Black;
            m_Timer.Tick += OnTick;
            m_Timer.Start();
            ContextMenuStrip = new ContextMenuStrip();
            string[] names = { "Recorder search", "Forensic search", "Video summary", "Motion search", "Heatmap search", "POS search", "Masking" };
            foreach (SEARCH_MODE_CONTEXT mode in Enum.GetValues(typeof(SEARCH_MODE_CONTEXT)))
                ContextMenuStrip.Items.Add(names[(int)mode], null, (s, e) => OnChangeSearchMode(mode)).Visible = mode != SEARCH_MODE_CONTEXT.SEARCH_MODE_CONTEXT_VIDEO_SUMMARY
                    || LicenseHandler.GetLicenseFeatureID() != LICENSE_FEATURE_ID.NONE;
            ContextMenuStrip.Opening += (s, e) => e.Cancel = !bShowSearchModeMenu || Selected.m_Req == null || OnChangeSearchMode == null;
        }

        private Tile Selected
        {
            get { return m_lstTile[m_nSelected]; }
        }

        // The request path: the view's Request, which passes media requests down to the recorders.
        public void Init(CommonLib.IManager.DeleRequest request)
        {
            m_Request = request;
        }

        // Only the date format shows (the time is always 24-hour); the other settings are the decoder's.
        public void SetParam(int nDisplayOSD, DATE_FORMAT_TYPE nDateFormat, TIME_FORMAT_TYPE nTimeFormat, bool bViewCamName2, bool bKeepAspectRatio,
            int nEventSingleMode, int nUseLowVideoUID, int nFullDecChannel, int nDeblockingChannel, int nParam, bool bParam)
        {
            m_strTimeFormat = (nDateFormat == DATE_FORMAT_TYPE.MDYHMS ? "MM/dd/yyyy" : nDateFormat == DATE_FORMAT_TYPE.DMYHMS ? "dd/MM/yyyy" : "yyyy-MM-dd") + " HH:mm:ss";
            Invalidate();
        }

        #region Tiles and media
        // The tile showing the camera becomes the selected one (a timeline row chosen brings its tile up).
        public Tile FindTile(Guid camUuid)
        {
            Tile tile = GetTileFromCamUID(camUuid);
            if (tile != null && tile != Selected)
            {
                m_nSelected = m_lstTile.IndexOf(tile);
                NotifySelected();
                Invalidate();
            }
            return tile;
        }

        public Tile GetTileFromCamUID(Guid camUuid)
        {
            return m_lstTile.Find(t => t.m_Req != null && t.m_Req.Uuid == camUuid);
        }

        public TileStatus GetTileStatusFromCamUID(Guid camUuid)
        {
            Tile tile = GetTileFromCamUID(camUuid);
            return tile == null ? null : tile.Status;
        }

        public TileStatus GetSelectedTileStatus()
        {
            return Selected.Status;
        }

        public int MediaOpen_FromEmptyTile(ref List<MediaReq> lstReq, bool bParam1 = false, bool bParam2 = false)
        {
            return OpenAll(null, lstReq);
        }

        public int MediaOpen_FromTileID(uint nTileID, ref List<MediaReq> lstReq)
        {
            if (nTileID >= m_lstTile.Count && nTileID < MAX_TILE)
                Grow((int)nTileID + 1);
            return OpenAll(nTileID < m_lstTile.Count ? m_lstTile[(int)nTileID] : null, lstReq);
        }

        public void MediaClose_WithCamUID(Guid camUuid)
        {
            foreach (Tile tile in m_lstTile.Where(t => t.m_Req != null && t.m_Req.Uuid == camUuid).ToList())
                Close(tile);
        }

        // A new calendar day keeps the layout, so that the channels come back in their tiles.
        public void MediaClose_AllTiles(bool bBySelectCalendar)
        {
            foreach (Tile tile in m_lstTile.Where(t => t.m_Req != null).ToList())
                Close(tile);
            if (!bBySelectCalendar)
            {
                m_lstTile.RemoveRange(1, m_lstTile.Count - 1);
                m_nSelected = 0;
                Arrange();
            }
        }

        // The answers the view hands back (media open/close, and its own answers in file mode).
        public int OnResponse(RequestObj ResObj)
        {
            if (InvokeRequired)
                return (int)Invoke(new Func<RequestObj, int>(OnResponse), ResObj);
            MediaReq req = ResObj.m_lstData.Count > 0 ? ResObj.m_lstData[0] as MediaReq : null;
            Tile tile = req == null ? null : m_lstTile.Find(t => t.m_Req != null && t.m_Req.m_nMediaID == req.m_nMediaID);
            if (tile == null || ResObj.m_nCommand == REQ_TYPE.RES_MEDIA_CLOSE)
                return 0;
            if (ResObj.m_nResCode == RES_CODE.OK)
            {
                tile.Status.m_bMediaOpen = true;
                tile.Status.m_nPlayCapV2 = uint.MaxValue;
                tile.Status.m_nPlaySpeedCapV2 = tile.Status.m_nPlaySpeedSlowCapV2 = (PLAYBACK_SPEED_CAP)0xFFFF;
                tile.m_lstRec = ResObj.m_lstData.OfType<SearchTime>().Select(st => st.m_lstRecData).FirstOrDefault();
            }
            else
                tile.Clear();
            m_nSelected = m_lstTile.IndexOf(tile);
            // Told once the view has taken the answer (it registers the channel after handing it here), as from the screen's own thread.
            BeginInvoke((Action)NotifySelected);
            Invalidate();
            return 0;
        }

        private Tile EmptyTile()
        {
            if (!m_lstTile.Exists(t => t.m_Req == null) && m_lstTile.Count < MAX_TILE)
                Grow(m_lstTile.Count + 1);
            return m_lstTile.Find(t => t.m_Req == null);
        }

        // The grid stays square: 1, 4, 9, ... tiles.
        private void Grow(int nCount)
        {
            int nSide = (int)Math.Ceiling(Math.Sqrt(nCount));
            while (m_lstTile.Count < nSide * nSide)
                m_lstTile.Add(new Tile());
            Arrange();
        }

        private void Arrange()
        {
            int nCols = (int)Math.Ceiling(Math.Sqrt(m_lstTile.Count)), nRows = (m_lstTile.Count + nCols - 1) / nCols;
            Size size = ClientSize;
            for (int i = 0; i < m_lstTile.Count; i++)
            {
                int c = i % nCols, r = i / nCols;
                Tile tile = m_lstTile[i];
                tile.m_rcArea = Rectangle.FromLTRB(c * size.Width / nCols, r * size.Height / nRows, (c + 1) * size.Width / nCols, (r + 1) * size.Height / nRows);
                tile.Status.m_nImgWidth = tile.m_rcArea.Width;
                tile.Status.m_nImgHeight = tile.m_rcArea.Height;
            }
            Invalidate();
        }

        private int OpenAll(Tile first, List<MediaReq> lstReq)
        {
            int nRes = (int)RES_CODE.OK;
            foreach (MediaReq req in lstReq)
            {
                nRes = Open(first ?? EmptyTile(), req);
                first = null;
            }
            return nRes;
        }

        // A tile plays a camera's recording (asked of the recorder) or a local file (opened here; the view answers itself).
        private int Open(Tile tile, MediaReq req)
        {
            if (tile == null)
                return (int)RES_CODE.RES_CAM_FULL;
            if (tile.m_Req != null)
                Close(tile);
            req.m_nScreenID = nScreenID;
            req.m_nTileID = (uint)m_lstTile.IndexOf(tile);
            req.m_nMediaID = ++s_nMediaID;
            // Whatever stream the view names (SD/HD, RECV_STREAM, Playback, ...), a tile plays a recording (PLAY) or a local file (PLAY_NOTRTP).
            req.m_nStreamType = string.IsNullOrEmpty(req.m_strFileName) ? STREAM_TYPE.PLAY : STREAM_TYPE.PLAY_NOTRTP;
            BaseUnit camera = DataCenter.GetInstance().GetChannel(req.Uuid);
            tile.m_Req = req;
            m_nSelected = m_lstTile.IndexOf(tile);
            tile.m_strName = camera != null ? camera.Name : Path.GetFileNameWithoutExtension(req.m_strFileName ?? "");
            tile.Status = new TileStatus { m_CamUuid = req.Uuid, m_DeviceUuid = camera != null ? camera.ParentUuid : req.ParentUuid,
                m_nUnitCapV2 = camera != null ? (ENTITY_CAPABILITY)camera.Capability : ENTITY_CAPABILITY.NONE };
            tile.Control(req.m_bPause ? MEDIA_CONTROL.PAUSE : MEDIA_CONTROL.PLAY, req.m_bPause ? 0 : 1, req.m_lstTime.Count > 0 ? req.m_lstTime[0].m_tStart : SYSTEM_TIME.Now);
            Arrange();
            if (req.m_nStreamType == STREAM_TYPE.PLAY_NOTRTP)
                return (int)(File.Exists(req.m_strFileName) && new SecReader(req.m_strFileName).ReadFrames(req.m_strPassword) != null ? RES_CODE.OK : RES_CODE.FAIL);
            return Send(REQ_TYPE.MEDIA_OPEN, req);
        }

        private void Close(Tile tile)
        {
            MediaReq req = tile.m_Req;
            tile.Clear();
            Arrange();
            Send(REQ_TYPE.MEDIA_CLOSE, req);
            if (tile == Selected)
                NotifySelected();
        }

        private int Send(REQ_TYPE nCommand, BaseObj obj)
        {
            RequestObj reqObj = new RequestObj(nCommand) { m_nScreenID = nScreenID };
            reqObj.m_lstData.Add(obj);
            return m_Request == null ? (int)RES_CODE.FAIL : m_Request(ref reqObj);
        }

        private void NotifySelected()
        {
            if (OnNotifySelectedTileStatus != null)
                OnNotifySelectedTileStatus(this, new TileEventArgs { Status = Selected.Status });
        }
        #endregion

        #region Play control and time synchronisation
        public void MediaControl(uint nMediaID, MEDIA_CONTROL nCtrl, int nSpeed, SYSTEM_TIME time, int nTrackID = 0, object objParam = null, bool bSyncByTimeline = false, bool bParam = false)
        {
            Control(m_lstTile.Find(t => t.m_Req != null && t.m_Req.m_nMediaID == nMediaID), nCtrl, nSpeed, time);
        }

        public void MediaControl_SelectedTile(MEDIA_CONTROL nCtrl, int nSpeed, SYSTEM_TIME time, int nTrackID = 0)
        {
            if (InvokeRequired)
            {
                if (IsHandleCreated && !IsDisposed)
                    Invoke(new Action(() => MediaControl_SelectedTile(nCtrl, nSpeed, time, nTrackID)));
            }
            else
                Control(Selected, nCtrl, nSpeed, time);
        }

        private void Control(Tile tile, MEDIA_CONTROL nCtrl, int nSpeed, SYSTEM_TIME time)
        {
            if (tile == null || tile.m_Req == null)
                return;
            tile.Control(nCtrl, nSpeed, time);
            Send(REQ_TYPE.MEDIA_CONTROL, new MediaCtrl { Uuid = tile.m_Req.Uuid, m_nControl = nCtrl, m_nSpeed = nSpeed, m_tStart = tile.Time });
            Invalidate();
        }

        public void SetTimeLine(List<SearchTime> lstTimeline)
        {
            m_lstSyncTimeline = lstTimeline;
        }

        public List<SearchTime> GetSyncTimeline()
        {
            return m_lstSyncTimeline;
        }

        public void SetSyncTime(SYSTEM_TIME time)
        {
            m_tSync = time;
        }

        public SYSTEM_TIME GetSyncTime()
        {
            return m_SyncClock.Time;
        }

        public int GetSyncSpeed()
        {
            return m_SyncClock.Status.m_nPbSpeed;
        }

        public void BeginTimeSyncMode(MEDIA_CONTROL nCtrl, SYSTEM_TIME time, int nSpeed = 1, bool bParam = true)
        {
            m_tSync = time;
            DoSynchronization(nCtrl, nSpeed);
        }

        // Every tile takes the same command from the same time, so their clocks stay together.
        public void DoSynchronization(MEDIA_CONTROL nCtrl, int nSpeed = 0)
        {
            m_SyncClock.Control(nCtrl, nSpeed, m_tSync);
            foreach (Tile tile in m_lstTile.Where(t => t.m_Req != null))
                tile.Control(nCtrl, nSpeed, m_tSync);
            Invalidate();
        }

        public void EndTimeSyncMode()
        {
            m_lstSyncTimeline = new List<SearchTime>();
        }

        private void OnTick(object sender, EventArgs e)
        {
            DateTime dtNow = DateTime.Now;
            double dSeconds = (dtNow - m_dtLastTick).TotalSeconds;
            m_dtLastTick = dtNow;
            if (bParentFormClosing)
                return;
            m_SyncClock.m_dtTime = m_SyncClock.m_dtTime.AddSeconds(m_SyncClock.m_dRate * dSeconds);
            for (int i = 0; i < m_lstTile.Count; i++)
            {
                Tile tile = m_lstTile[i];
                if (!tile.Status.m_bMediaOpen)
                    continue;
                long nSecond = tile.m_dtTime.Ticks / TimeSpan.TicksPerSecond;
                bool bNewFrame = tile.m_bNewFrame;
                tile.m_bNewFrame = false;
                // The first frame after a jump is the frame at the jump's time.
                if (!bNewFrame)
                    tile.m_dtTime = tile.m_dtTime.AddSeconds(tile.m_dRate * dSeconds);
                SYSTEM_TIME time = tile.Time;
                SearchTime timeline = m_lstSyncTimeline.Find(s => s.m_lstCamUuid.Contains(tile.m_Req.Uuid));
                if (timeline != null)
                    tile.bNoData = !timeline.m_lstRecData.Exists(r => r.m_tStart <= time && time <= r.m_tEnd);
                else if (tile.m_lstRec != null && tile.m_dRate != 0 && !tile.m_lstRec.Exists(r => r.m_tStart <= time && time <= r.m_tEnd))
                {
                    // The recorder's stream goes on at the next recording (backward: the one before); after the last (before the first) it stops where that one ends.
                    bool bForward = tile.m_dRate > 0;
                    List<SearchTime.Record> lstRec = (bForward ? tile.m_lstRec.OrderBy(r => r.m_tStart.ToDateTime()) : tile.m_lstRec.OrderByDescending(r => r.m_tEnd.ToDateTime())).ToList();
                    SearchTime.Record next = lstRec.FirstOrDefault(r => bForward ? r.m_tStart > time : r.m_tEnd < time), last = lstRec.LastOrDefault(r => bForward ? r.m_tEnd < time : r.m_tStart > time);
                    tile.Control(next != null ? tile.Status.m_nPbCtrl : MEDIA_CONTROL.STOP, next != null ? tile.Status.m_nPbSpeed : 0,
                        next != null ? (bForward ? next.m_tStart : next.m_tEnd) : last == null ? time : bForward ? last.m_tEnd : last.m_tStart);
                    time = tile.Time;
                }
                if (bNewFrame || tile.m_dtTime.Ticks / TimeSpan.TicksPerSecond != nSecond)
                {
                    if (OnNotifyPlaybackTime != null)
                        OnNotifyPlaybackTime(this, new PlaybackEventArgs { m_nMediaID = tile.m_Req.m_nMediaID, m_nTileID = (uint)i, m_tRecTime = time });
                    if (bNewFrame && i == m_nSelected && OnNotifyDecodedVideoFrame != null && tile.m_rcArea.Width > 0 && tile.m_rcArea.Height > 0)
                    {
                        // The decoder hands its frames over from its own thread.
                        DecodedFrameEventArgs frame = Render(tile, time);
                        ThreadPool.QueueUserWorkItem(o => { NotifyDecodedVideoFrame notify = OnNotifyDecodedVideoFrame; if (notify != null) notify(this, frame); });
                    }
                }
            }
            if (m_lstTile.Exists(t => t.Status.m_bMediaOpen))
                Invalidate();
        }

        // The tile as it is shown, as a decoder hands out a frame.
        private DecodedFrameEventArgs Render(Tile tile, SYSTEM_TIME time)
        {
            int nWidth = tile.m_rcArea.Width, nHeight = tile.m_rcArea.Height;
            byte[] btFrame = new byte[nWidth * nHeight * 3];
            using (Bitmap bmp = new Bitmap(nWidth, nHeight, PixelFormat.Format24bppRgb))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.TranslateTransform(-tile.m_rcArea.X, -tile.m_rcArea.Y);
                    tile.Draw(g, Font, false, m_strTimeFormat);
                }
                BitmapData data = bmp.LockBits(new Rectangle(0, 0, nWidth, nHeight), ImageLockMode.ReadOnly, PixelFormat.Format24bppRgb);
                for (int y = 0; y < nHeight; y++)
                    Marshal.Copy(data.Scan0 + y * data.Stride, btFrame, y * nWidth * 3, nWidth * 3);
                bmp.UnlockBits(data);
            }
            return new DecodedFrameEventArgs { m_nWidth = nWidth, m_nHeight = nHeight, m_btFrame = btFrame, m_tRecTime = time };
        }
        #endregion

        #region Figures, grids, zoom, PTZ
        public void SetFigureMode(FIGURE_MODE nMode, FIGURE_SCREEN_TYPE nScreenType)
        {
            if (m_Drawing != null)
                Selected.m_lstFigure.Remove(m_Drawing);
            m_Drawing = null;
            m_nFigureMode = nMode;
            m_nFigureScreenType = nScreenType;
            Invalidate();
        }

        public List<Figure> GetSelecteTileFigure()
        {
            return Selected.m_lstFigure.Where(f => f != m_Drawing).ToList();
        }

        public void SetFigureList_SelectedTile(List<Figure> lstFigure)
        {
            Selected.m_lstFigure = new List<Figure>(lstFigure);
            Invalidate();
        }

        public void ResetFigureList_SelectedTile()
        {
            SetFigureList_SelectedTile(new List<Figure>());
        }

        // Grids are [row, column]; a cell is 1 when motion there counts.
        public void SetMotionGrid_SelectedTile(int nCols, int nRows, byte[,] btGrid)
        {
            Selected.m_nGridCol = nCols;
            Selected.m_nGridRow = nRows;
            Selected.m_btGrid = (byte[,])btGrid.Clone();
            Invalidate();
        }

        public void GetMotionGrid_SelectedTile(ref int nCols, ref int nRows, ref byte[,] btGrid)
        {
            if (Selected.m_btGrid == null)
                return;
            nCols = Selected.m_nGridCol;
            nRows = Selected.m_nGridRow;
            btGrid = (byte[,])Selected.m_btGrid.Clone();
        }

        public void SetMotionGridStatus_SelectedTile(bool bShow)
        {
            Selected.m_bShowGrid = bShow;
            Invalidate();
        }

        public void SetHeatmap_SelectedTile(int nCols, int nRows, Color[,] colors)
        {
            Selected.m_nGridCol = nCols;
            Selected.m_nGridRow = nRows;
            Selected.m_Heatmap = colors;
            Invalidate();
        }

        public void ClearHeatmap_SelectedTile()
        {
            Selected.m_Heatmap = null;
            Invalidate();
        }

        // Zooms the selected tile in or out by two; off sets it back to 1.
        public void SetDigitalZoom_SelectedTile(bool bEnable, bool bZoomIn, ref float fRatio)
        {
            fRatio = Selected.Status.m_fDzRatio = bEnable ? Math.Max(1f, Math.Max(1f, Selected.Status.m_fDzRatio) * (bZoomIn ? 2f : 0.5f)) : 1f;
            Invalidate();
        }

        public void XScreen_DeleteKeyDown()
        {
            if (m_nFigureMode != FIGURE_MODE.NONE && Selected.m_lstFigure.Count > 0)
                Selected.m_lstFigure.RemoveAt(Selected.m_lstFigure.Count - 1);
            else if (Selected.m_Req != null)
                Close(Selected);
            Invalidate();
        }

        public void IMVAreaZoom_EnabledChange(PtzCtrl msg, bool bEnable) { Ptz(msg, bEnable); }
        public void IMVAreaZoom_X1(PtzCtrl msg) { Ptz(msg, true); }
        public void IMVPtzEvent(PtzCtrl msg) { Ptz(msg, true); }
        public void IMVPtzEventStop(PtzCtrl msg) { Ptz(msg, false); }
        public void SetIMVPreset(PtzCtrl msg) { Ptz(msg, true); }
        public void StopIMVPreset(PtzCtrl msg) { Ptz(msg, false); }
        public void FisheyeAreaZoom_EnabledChange(PtzCtrl msg, bool bEnable) { Ptz(msg, bEnable); }
        public void FisheyeAreaZoom_X1(PtzCtrl msg) { Ptz(msg, true); }
        public void FisheyePtzEvent(PtzCtrl msg) { Ptz(msg, true); }
        public void FisheyePtzEventStop(PtzCtrl msg) { Ptz(msg, false); }
        public void SetFisheyePreset(PtzCtrl msg) { Ptz(msg, true); }
        public void StopFisheyePreset(PtzCtrl msg) { Ptz(msg, false); }

        // Dewarping is the renderer's: the selected tile shows the PTZ action it is doing.
        private void Ptz(PtzCtrl msg, bool bOn)
        {
            Selected.m_strPtz = bOn ? msg.m_nAction.ToString() : null;
            Invalidate();
        }
        #endregion

        #region Signature verification of the files played
        // Each file read through shows its result on its tile: verified (signed, the digest of its frames recomputed matches), invalid (signed, changed) or not signed.
        public void Request_verifySignature()
        {
            Tile[] tiles = m_lstTile.Where(t => t.m_Req != null && File.Exists(t.m_Req.m_strFileName)).ToArray();
            string[] files = tiles.Select(t => t.m_Req.m_strFileName).ToArray();
            m_bVerifyCancel = false;
            new Thread(() =>
            {
                long nTotal = Math.Max(1, files.Sum(f => new FileInfo(f).Length)), nDone = 0;
                byte[] btBuffer = new byte[1 << 20];
                for (int i = 0; i < files.Length; i++)
                {
                    using (FileStream fs = File.OpenRead(files[i]))
                    {
                        for (int n; !m_bVerifyCancel && (n = fs.Read(btBuffer, 0, btBuffer.Length)) > 0; )
                            if (OnNotifyVerifyProgress != null)
                                OnNotifyVerifyProgress(Math.Min(99.0, 100.0 * (nDone += n) / nTotal));
                    }
                    if (!m_bVerifyCancel)
                        tiles[i].m_strSignature = VerifyFile(files[i]);
                }
                if (!m_bVerifyCancel && OnNotifyVerifyProgress != null)
                    OnNotifyVerifyProgress(100.0);
            }) { IsBackground = true }.Start();
        }

        private static string VerifyFile(string strFile)
        {
            SecReader reader = new SecReader(strFile);
            return !reader.bSigned ? "No digital signature" : reader.VerifySignature() ? "Signature verified" : "Signature invalid";
        }

        public void Cancel_verifySignature()
        {
            m_bVerifyCancel = true;
        }
        #endregion

        #region Mouse and painting
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            Arrange();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            for (int i = 0; i < m_lstTile.Count; i++)
                m_lstTile[i].Draw(e.Graphics, Font, i == m_nSelected && bSelectedScreen, m_strTimeFormat);
        }

        private Point InTile(Point pt)
        {
            return new Point(pt.X - Selected.m_rcArea.X, pt.Y - Selected.m_rcArea.Y);
        }

        // A click focuses the screen and selects the tile; in a figure mode it draws on it; with the motion grid shown it paints grid cells.
        protected override void OnMouseDown(MouseEventArgs e)
        {
            Focus();
            int nTile = m_lstTile.FindIndex(t => t.m_rcArea.Contains(e.Location));
            if (nTile >= 0 && nTile != m_nSelected && m_Drawing == null)
            {
                m_nSelected = nTile;
                NotifySelected();
            }
            Point pt = InTile(e.Location);
            if (m_nFigureMode != FIGURE_MODE.NONE && Selected.m_Req != null && e.Button == MouseButtons.Left)
            {
                if (m_Drawing == null)
                {
                    m_Drawing = new Figure { m_SizeOrg = Selected.m_rcArea.Size };
                    Selected.m_lstFigure.Add(m_Drawing);
                }
                if (m_nFigureMode == FIGURE_MODE.POLYGON)
                {
                    if (m_Drawing.m_lstPoints.Count == 0 || m_Drawing.m_lstPoints.Last() != pt)
                        m_Drawing.m_lstPoints.Add(pt);
                }
                else
                    m_Drawing.m_lstPoints = Enumerable.Repeat(m_ptAnchor = pt, m_nFigureMode == FIGURE_MODE.LINE ? 2 : 4).ToList();
            }
            else if (m_nFigureMode == FIGURE_MODE.NONE && Selected.m_bShowGrid && Selected.m_btGrid != null)
                PaintCell(pt, true);
            base.OnMouseDown(e);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            Point pt = InTile(e.Location);
            if (m_Drawing != null && m_nFigureMode != FIGURE_MODE.POLYGON && e.Button == MouseButtons.Left)
            {
                Rectangle rc = Rectangle.FromLTRB(Math.Min(m_ptAnchor.X, pt.X), Math.Min(m_ptAnchor.Y, pt.Y), Math.Max(m_ptAnchor.X, pt.X), Math.Max(m_ptAnchor.Y, pt.Y));
                m_Drawing.m_lstPoints = m_nFigureMode == FIGURE_MODE.LINE ? new List<Point> { m_ptAnchor, pt }
                    : new List<Point> { rc.Location, new Point(rc.Right, rc.Top), new Point(rc.Right, rc.Bottom), new Point(rc.Left, rc.Bottom) };
                Invalidate();
            }
            else if (m_nPaint >= 0)
                PaintCell(pt, false);
            base.OnMouseMove(e);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            m_nPaint = -1;
            if (m_Drawing != null && m_nFigureMode != FIGURE_MODE.POLYGON)
                FinishFigure(m_Drawing.m_lstPoints[0] != m_Drawing.m_lstPoints[m_Drawing.m_lstPoints.Count / 2]);
            base.OnMouseUp(e);
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            if (m_Drawing != null && m_nFigureMode == FIGURE_MODE.POLYGON)
                FinishFigure(m_Drawing.m_lstPoints.Count > 2);
            else if (m_nFigureScreenType == FIGURE_SCREEN_TYPE.SEC_SCREEN)
                AskMaskTime(InTile(e.Location));
            base.OnMouseDoubleClick(e);
        }

        // A double-click on a mask asks the time of day it hides (OnSetMaskTime); a mask not given one hides the whole length.
        private void AskMaskTime(Point pt)
        {
            Size size = Selected.m_rcArea.Size;
            Figure mask = Selected.m_lstFigure.LastOrDefault(f => f.m_nFigureType >= Figure.FIGURE_TYPE.PRIVACY_MASKING_OVERLAP && Rectangle.FromLTRB(f.m_lstPoints[0].X,
                f.m_lstPoints[0].Y, f.m_lstPoints[2].X, f.m_lstPoints[2].Y).Contains(pt.X * f.m_SizeOrg.Width / size.Width, pt.Y * f.m_SizeOrg.Height / size.Height));
            if (mask != null && OnSetMaskTime != null && OnSetMaskTime(mask.m_tStart, mask.m_tEnd, out mask.m_tStart, out mask.m_tEnd))
                mask.m_nFigureType = Figure.FIGURE_TYPE.PRIVACY_MASKING_OVERLAP;
            Invalidate();
        }

        // The kind of figure follows the drawing mode and the search; it watches every event until the user chooses.
        private void FinishFigure(bool bKeep)
        {
            Figure figure = m_Drawing;
            m_Drawing = null;
            if (!bKeep)
            {
                Selected.m_lstFigure.Remove(figure);
                return;
            }
            bool bSummary = m_nFigureScreenType == FIGURE_SCREEN_TYPE.SINGLE_SCREEN;
            figure.m_nFigureType = m_nFigureMode == FIGURE_MODE.LINE ? (m_nFigureScreenType == FIGURE_SCREEN_TYPE.SMART ? Figure.FIGURE_TYPE.RULE : Figure.FIGURE_TYPE.LINE)
                : m_nFigureMode == FIGURE_MODE.ROE ? (bSummary ? Figure.FIGURE_TYPE.ED : Figure.FIGURE_TYPE.ROI)
                : bSummary ? Figure.FIGURE_TYPE.ROI
                : m_nFigureMode == FIGURE_MODE.POLYGON ? Figure.FIGURE_TYPE.POLYGON
                : m_nFigureScreenType == FIGURE_SCREEN_TYPE.SEC_SCREEN ? Figure.FIGURE_TYPE.PRIVACY_MASKING_FULL_LENGTH : Figure.FIGURE_TYPE.RECT;
            figure.m_nEventType = m_nFigureMode == FIGURE_MODE.LINE ? Figure.EVENT_TYPE.LINE_LEFT | Figure.EVENT_TYPE.LINE_RIGHT
                : Figure.EVENT_TYPE.APPEAR | Figure.EVENT_TYPE.DISAPPEAR | Figure.EVENT_TYPE.STOP;
            figure.m_tStart = figure.m_tEnd = Selected.Time;
            Figure.EVENT_TYPE nEventType;
            if (OnSetAreaEventType != null && OnSetAreaEventType(figure.m_nFigureType, figure.m_nEventType, out nEventType))
                figure.m_nEventType = nEventType;
            Invalidate();
        }

        // Pressing a cell flips it; dragging gives the cells passed over the same value.
        private void PaintCell(Point pt, bool bFlip)
        {
            Tile tile = Selected;
            int c = pt.X * tile.m_nGridCol / Math.Max(1, tile.m_rcArea.Width), r = pt.Y * tile.m_nGridRow / Math.Max(1, tile.m_rcArea.Height);
            if (c < 0 || r < 0 || c >= tile.m_nGridCol || r >= tile.m_nGridRow)
                return;
            if (bFlip)
                m_nPaint = 1 - tile.m_btGrid[r, c];
            tile.m_btGrid[r, c] = (byte)m_nPaint;
            Invalidate();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                m_Timer.Dispose();
            base.Dispose(disposing);
        }
        #endregion
    }
}
