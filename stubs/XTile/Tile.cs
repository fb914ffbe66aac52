// Stand-in for XTile.Tile (the maker's video-tile library): one tile of the video screen, with its media, status, play clock, figures and grids, drawn with GDI+ (camera name, play state, frame time).
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using CommonLib;
using CommonLib.Control;

namespace XTile
{
    public class Tile
    {
        public TileStatus Status = new TileStatus();
        public bool bNoData;

        internal Rectangle m_rcArea;
        internal MediaReq m_Req;
        internal string m_strName;
        internal DateTime m_dtTime;
        internal byte m_bDST;
        // Seconds of recording per second: below 0 backward, 0 paused.
        internal double m_dRate;
        internal bool m_bNewFrame;
        internal List<Figure> m_lstFigure = new List<Figure>();
        internal byte[,] m_btGrid;
        internal int m_nGridCol, m_nGridRow;
        internal bool m_bShowGrid;
        internal Color[,] m_Heatmap;
        internal string m_strPtz;
        // The played file's digital-signature verification result.
        internal string m_strSignature;
        // The recordings of the stream played (from the recorder's answer): the clock goes from one to the next and stops after the last.
        internal List<SearchTime.Record> m_lstRec;

        internal SYSTEM_TIME Time
        {
            get { return new SYSTEM_TIME(m_dtTime, m_bDST); }
        }

        internal void Clear()
        {
            m_Req = null;
            bNoData = false;
            m_lstFigure.Clear();
            m_Heatmap = null;
            m_bShowGrid = false;
            m_strPtz = null;
            m_strSignature = null;
            m_lstRec = null;
            Status = new TileStatus();
        }

        // A play command: a jump to the time (frame steps go one second from where the tile is) and, but for plain jumps, a new rate.
        internal void Control(MEDIA_CONTROL nCtrl, int nSpeed, SYSTEM_TIME time)
        {
            bool bStep = nCtrl == MEDIA_CONTROL.FORWARD || nCtrl == MEDIA_CONTROL.PREV_FRAME;
            m_dtTime = bStep ? m_dtTime.AddSeconds(nCtrl == MEDIA_CONTROL.FORWARD ? 1 : -1) : time.ToDateTime();
            m_bDST = bStep ? m_bDST : time.bDST;
            m_bNewFrame = true;
            if (bStep || nCtrl == MEDIA_CONTROL.PAUSE || nCtrl == MEDIA_CONTROL.STOP || nCtrl == MEDIA_CONTROL.TIMELINE_SYNC)
                m_dRate = 0;
            else if (nCtrl == MEDIA_CONTROL.PLAY_SLOW)
                m_dRate = nSpeed == 0 ? 0 : 1.0 / nSpeed;
            else if (nCtrl == MEDIA_CONTROL.FBSTART || nCtrl == MEDIA_CONTROL.REWIND || nCtrl == MEDIA_CONTROL.PLAY_IFRAME_BACKWARD)
                m_dRate = -Math.Abs(nSpeed);
            else if (nCtrl == MEDIA_CONTROL.PLAY || nCtrl == MEDIA_CONTROL.RESUME || nCtrl == MEDIA_CONTROL.SYNC || nCtrl == MEDIA_CONTROL.TIMESYNC)
                m_dRate = nSpeed;
            else
                return;
            Status.m_nPbCtrl = nCtrl;
            Status.m_nPbSpeed = nCtrl == MEDIA_CONTROL.TIMELINE_SYNC ? 0 : nSpeed;   // a timeline sync shows the time's frame, paused
        }

        internal void Draw(Graphics g, Font font, bool bSelected, string strTimeFormat)
        {
            g.FillRectangle(Brushes.Black, m_rcArea);
            g.DrawRectangle(bSelected ? Pens.Orange : Pens.DimGray, m_rcArea.X, m_rcArea.Y, m_rcArea.Width - 1, m_rcArea.Height - 1);
            if (m_Req == null)
                return;
            g.SetClip(m_rcArea);
            g.TranslateTransform(m_rcArea.X, m_rcArea.Y);
            int nWidth = m_rcArea.Width, nHeight = m_rcArea.Height;
            for (int r = 0; r < m_nGridRow; r++)
            {
                for (int c = 0; c < m_nGridCol; c++)
                {
                    Rectangle rcCell = Rectangle.FromLTRB(c * nWidth / m_nGridCol, r * nHeight / m_nGridRow, (c + 1) * nWidth / m_nGridCol, (r + 1) * nHeight / m_nGridRow);
                    if (m_Heatmap != null)
                        using (Brush brush = new SolidBrush(Color.FromArgb(128, m_Heatmap[r, c])))
                            g.FillRectangle(brush, rcCell);
                    if (m_bShowGrid && m_btGrid != null && m_btGrid[r, c] != 0)
                        using (Brush brush = new SolidBrush(Color.FromArgb(96, Color.Red)))
                            g.FillRectangle(brush, rcCell);
                }
            }
            foreach (Figure figure in m_lstFigure)
            {
                PointF[] pts = figure.m_lstPoints.Select(p => new PointF(p.X * nWidth / (float)figure.m_SizeOrg.Width, p.Y * nHeight / (float)figure.m_SizeOrg.Height)).ToArray();
                if (pts.Length > 2)
                    g.DrawPolygon(Pens.Yellow, pts);
                else if (pts.Length == 2)
                    g.DrawLine(Pens.Yellow, pts[0], pts[1]);
            }
            string strState = !Status.m_bMediaOpen ? "Connecting" : bNoData ? "No Data" : m_dRate == 0 ? (Status.m_nPbCtrl == MEDIA_CONTROL.STOP ? "Stop" : "Pause") : (m_dRate > 0 ? "Play x" : "Reverse x") + Math.Abs(m_dRate);
            g.DrawString(m_strName + "\n" + strState + (m_strPtz == null ? "" : "\nPTZ " + m_strPtz) + (m_strSignature == null ? "" : "\n" + m_strSignature), font, Brushes.White, 4, 4);
            g.DrawString(m_dtTime.ToString(strTimeFormat), font, Brushes.White, 4, nHeight - font.Height - 4);
            g.ResetTransform();
            g.ResetClip();
        }
    }
}
