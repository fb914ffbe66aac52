/*
 * Hosts a search-result timeline list built from two TimeLineInfoItem controls: a title row in
 * TitlePanel, and a content item in ContentPanel that holds one timeline row per camera and has a
 * custom vertical scroll bar. Callers wire it with SetParentPanel, size it with Init, prepare the
 * content item with InitTimeLineList, then feed SearchTime results through AddTimeLineItem or
 * SetTimeLineList, which lay out rows and show the scroll bar once more than five rows exist.
 * ApplyLayOutResize copies column widths between the title and content items, and
 * ContentPanel_Paint draws the row and column grid from those widths. Zoom, time, sort, format and
 * selection calls are forwarded to the two items, while selection and media opening go up to the
 * SearchViewMan parent.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using CommonCustomControlLib;
using CommonLib;
using CommonLib.Control;
using CommonLib.IManager;


namespace DllSearchViewMan
{
    public class TimeLineList : UserControl
    {
        /// <summary>
        /// Delegates used to re-enter the matching methods on the UI thread through Control.Invoke
        /// when they are called from another thread.
        /// </summary>
        private delegate void DeleSetTimeLineList(SearchTime searchTimeInfo, int nListWidth, int nListHeight, String secFileName);
        private delegate void SetTimeListDelegate(SearchTime searchTimeInfo);
        // constant value
        private const int SCROLL_MARGIN = 12;
        /// <summary>
        /// Pixel height of one content row; the grid drawn in ContentPanel_Paint and the row layout
        /// passed to SetContentLayOut both use it, so changing it moves both together.
        /// </summary>
        private const int CONTENT_ITEM_HEIGHT = 20;
        /// <summary>
        /// Height handed to the title layout and used as TitlePanel's height and ContentPanel's top
        /// offset in InitializeComponent.
        /// </summary>
        private const int TITLE_ITEM_HEIGHT = 23;
        private delegate void InitTimeLineListDelegate();
        // member value
        private SearchViewMan      m_parentPanel = null;
        /// <summary>
        /// Single title row placed in TitlePanel; Init creates it, and InitTimeLineList,
        /// ContentPanel_Paint and the zoom methods use it without creating it, so Init must run
        /// first.
        /// </summary>
        private TimeLineInfoItem   m_titleItem = null;
        /// <summary>
        /// One content item holds every camera row; it is reused across searches, being removed
        /// from ContentPanel by ClearTimeLineList and added back by InitTimeLineList.
        /// </summary>
        private TimeLineInfoItem   m_contentItem = null;
        /// <summary>
        /// Zoom step shared by the title and content items, kept between 0 and 7 by the zoom
        /// methods and reset to 0 by InitTimeLineList.
        /// </summary>
        private int               m_nTimeScaleMode = 0;
        /// <summary>
        /// Last date format set through SetDateTimeFormat, kept so InitTimeLineList can apply it to
        /// the content item it sets up.
        /// </summary>
        private DATE_FORMAT_TYPE  m_nDateFormat = DATE_FORMAT_TYPE.yymmdd;
        private TIME_FORMAT_TYPE  m_nTimeFormat = TIME_FORMAT_TYPE.E24;
        /// <summary>
        /// Height of one timeline row as last read from the first row control in SetTimeLineScroll;
        /// it stays 0 until a row exists, and the scroll handler moves nothing while it is 0.
        /// </summary>
        private int               m_nUnitHeight = 0;
        //member value 20160628 add
        private bool[] m_bCategorySearchFilter = new bool[18];
        // designer controls
        private System.ComponentModel.IContainer components = null;
        public CustomVScrollEx TimeLineList_vScrollBar;
        private Panel TitlePanel;
        public Panel ContentPanel;
        //
        public TimeLineList()
        {
            // ContentPanel exists only after InitializeComponent, so the Paint handler is attached
            // afterwards.
            InitializeComponent();

            this.ContentPanel.Paint += new PaintEventHandler(ContentPanel_Paint);
        }

        public void SetParentPanel(SearchViewMan tlPanel)
        {
            // Kept for selection, media opening, zoom-button updates, camera names and responses;
            // InitTimeLineList uses it without a null check, so this must be called before that.
            m_parentPanel = tlPanel;
        }

        /// <summary>
        /// Creates the title item on first use and reuses both items on later calls. nListHeight is
        /// not read here.
        /// </summary>
        public void Init(int nCamCnt, int nListWidth, int nListHeight)
        {
            // title box Item resize
            if (m_titleItem == null)
                m_titleItem = new TimeLineInfoItem();

            m_titleItem.SetParentList(this);
            m_titleItem.SetTitleMode();
            m_titleItem.Location = new Point(0, 0);
            // With more than six cameras the title is narrowed by SCROLL_MARGIN to leave room for
            // the bar, for example 730 becomes 718; otherwise it takes the full width.
            if (nCamCnt > 6)
            {
                m_titleItem.Width = nListWidth - SCROLL_MARGIN;
                this.TimeLineList_vScrollBar.Show();
                TimeLineList_vScrollBar.Value = 0;
            }
            else
            {
                m_titleItem.Width = nListWidth;
                this.TimeLineList_vScrollBar.Hide();
                TimeLineList_vScrollBar.Value = 0;
            }
            // Whichever branch ran, the bar ends hidden here; the SetTimeLineList methods show it
            // again once more than five rows exist.
            TimeLineList_vScrollBar.Hide();
            m_titleItem.Height = 25;
            m_titleItem.SetTitleLayOut(TITLE_ITEM_HEIGHT);

            m_titleItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            TitlePanel.Controls.Add(m_titleItem);
            // Same dark grey as the grid pen in ContentPanel_Paint and the designer colour of
            // TitlePanel.
            TitlePanel.BackColor = Color.FromArgb(42, 42, 42);
 
            // content item resize
            if (m_contentItem == null)
                m_contentItem = new TimeLineInfoItem();

            m_contentItem.SetParentList(this);
            m_contentItem.Location = new Point(0, 0);
            m_contentItem.Width = nListWidth;           
            m_contentItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;

            int nSplitterWidth1Title = 0;
            int nSplitterWidth2Title = 0;
            int nSplitterWidth3Title = 0;
            int nSplitterWidth4Title = 0;

            int nSplitterWidth1Content = 0;
            int nSplitterWidth2Content = 0;
            int nSplitterWidth3Content = 0;
            int nSplitterWidth4Content = 0;

            int nSplitterSumWidthTitle = 0;
            // Fills nine values by ref: four title column widths, four content column widths and
            // the title's total width. They start at 0, so anything the title item leaves unset
            // stays 0.
            m_titleItem.GetCurTitleboxSize(ref nSplitterWidth1Title,
                                            ref nSplitterWidth2Title,
                                            ref nSplitterWidth3Title,
                                            ref nSplitterWidth4Title,
                                            ref nSplitterWidth1Content,
                                            ref nSplitterWidth2Content,
                                            ref nSplitterWidth3Content,
                                            ref nSplitterWidth4Content,
                                            ref nSplitterSumWidthTitle);

            // Gives the content item the same column widths as the title so that row columns line
            // up under the headings.
            m_contentItem.SetCurContentboxSize(nSplitterWidth1Title,
                                            nSplitterWidth2Title,
                                            nSplitterWidth3Title,
                                            nSplitterWidth4Title,
                                            nSplitterWidth1Content,
                                            nSplitterWidth2Content,
                                            nSplitterWidth3Content,
                                            nSplitterWidth4Content,
                                            nSplitterSumWidthTitle);
        }

        /// <summary>
        /// Re-applies language text on whichever of the two items exist; safe to call before Init.
        /// </summary>
        public void Init_Language()
        {
            if (m_titleItem != null)
            {
                m_titleItem.Init_Language();
            }

            if (m_contentItem != null)
            {
                m_contentItem.Init_Language();
            }
        }

        /// <summary>
        /// Counts the entries of m_lstCamUuid that have at least one recording in m_lstRecData. For
        /// example, cameras [A, B, C] with recordings for A, A and C give 2. A camera listed twice
        /// is counted twice, and each camera scans the whole recording list.
        /// </summary>
        private int FindCamCnt(SearchTime searchTimeInfo)
        {
            bool bSame = false;
            int nCamCnt = 0;
            for (int i = 0; i < searchTimeInfo.m_lstCamUuid.Count; i++)
            {
                bSame = false;
                for (int j = 0; j < searchTimeInfo.m_lstRecData.Count; j++)
                {
                    if (searchTimeInfo.m_lstCamUuid[i] == searchTimeInfo.m_lstRecData[j].m_CamUuid)
                    {
                        bSame = true;
                        break;
                    }
                }

                if (bSame == true)
                {
                    nCamCnt++;
                }
            }

            return nCamCnt;
        }

        /// <summary>
        /// Lays out rows for a search result, passing the list width and secFileName on to the
        /// content item. Called off the UI thread, it re-invokes itself synchronously through
        /// Invoke and returns once the UI thread has run it.
        /// </summary>
        public void SetTimeLineList(SearchTime searchTimeInfo, int nListWidth, int nListHeight, String secFileName)
        {
            if (this.TitlePanel.InvokeRequired == true)
            {
                DeleSetTimeLineList deleSet = new DeleSetTimeLineList(SetTimeLineList);
                this.Invoke(deleSet, new Object[] { searchTimeInfo, nListWidth, nListHeight, secFileName });
                return;
            }

            int nCamCnt = FindCamCnt(searchTimeInfo);

            // Unlike the one-argument overload, this uses the current row count as it stands, not
            // the existing count plus the new one; the new camera count is used only when the item
            // is empty.
            int nTotalCamCnt = 0;
            if (m_contentItem != null)
            {
                nTotalCamCnt = m_contentItem.GetCurTotalContentItemCnt();
                if (nTotalCamCnt == 0)
                {
                    nTotalCamCnt = nCamCnt;
                }
              
            }
            else
            {
                nTotalCamCnt = nCamCnt;
            }

            if (nTotalCamCnt > 5)
            {
                // m_titleItem is used without a null check, so Init must have run. The title is
                // narrowed by SCROLL_MARGIN so the bar does not cover it.
                m_titleItem.Width = nListWidth - SCROLL_MARGIN;
                if(TimeLineList_vScrollBar.Visible == false)
                    this.TimeLineList_vScrollBar.Show();
            }

            if (m_contentItem != null)
            {
                if(m_contentItem.Visible == false)
                    m_contentItem.Show();

                // Builds one row per camera that has recordings, each CONTENT_ITEM_HEIGHT pixels
                // tall.
                m_contentItem.SetContentLayOut(searchTimeInfo, nCamCnt, nListWidth, CONTENT_ITEM_HEIGHT, secFileName);
            }

            // Scrolls back to the top after every relayout so the new rows start from the first
            // one.
            TimeLineList_vScrollBar.Value = 0;

            // Checked again after layout, because the real row count is known only once
            // SetContentLayOut has run; SetTimeLineScroll then sets the bar's range from that
            // count.
            if (m_contentItem != null && m_contentItem.GetCurTotalContentItemCnt() > 5)
            {
                if (TimeLineList_vScrollBar.Visible == false)
                    this.TimeLineList_vScrollBar.Show();
                SetTimeLineScroll();
            }

            return;
        }

        /// <summary>
        /// Returns the fixed row height as uint; the constant is positive, so the conversion cannot
        /// lose its value.
        /// </summary>
        public uint GetContentItemHeight()
        {
            return CONTENT_ITEM_HEIGHT;
        }

        /// <summary>
        /// Resets the list to an empty state ready for a new search: zoom level 0, full-width
        /// title, hidden bar, and a content item that has been added back to ContentPanel but stays
        /// hidden until rows are set. Needs Init and SetParentPanel to have run first, since the
        /// title item and parent are used without null checks.
        /// </summary>
        public void InitTimeLineList()
        {
            if (this.TitlePanel.InvokeRequired == true)
            {
                InitTimeLineListDelegate deleInit = new InitTimeLineListDelegate(InitTimeLineList);
                this.Invoke(deleInit);
                return;
            }
            int nListWidth = this.Width;
            int nListHeight = this.Height;

            m_titleItem.Width = nListWidth;
            this.TimeLineList_vScrollBar.Hide();            
            // Resets the title's time scale to its starting layout at the given title height.
            m_titleItem.IntiTitleTime(TITLE_ITEM_HEIGHT);

            m_nTimeScaleMode = 0;
            // After m_nTimeScaleMode returns to 0, the parent refreshes its zoom buttons to match.
            m_parentPanel.SetTimeLineListZoomBtn();

            int nSplitterWidth1Title = 0;
            int nSplitterWidth2Title = 0;
            int nSplitterWidth3Title = 0;
            int nSplitterWidth4Title = 0;

            int nSplitterWidth1Content = 0;
            int nSplitterWidth2Content = 0;
            int nSplitterWidth3Content = 0;
            int nSplitterWidth4Content = 0;

            int nSplitterSumWidthTitle = 0;
            // Reads the title's current column widths so a fresh content item starts aligned with
            // the headings, including any splitter moves the user has made.
            m_titleItem.GetCurTitleboxSize(ref nSplitterWidth1Title,
                                                ref nSplitterWidth2Title,
                                                ref nSplitterWidth3Title,
                                                ref nSplitterWidth4Title,
                                                ref nSplitterWidth1Content,
                                                ref nSplitterWidth2Content,
                                                ref nSplitterWidth3Content,
                                                ref nSplitterWidth4Content,
                                                ref nSplitterSumWidthTitle);

            // content item resize
            if (m_contentItem == null)
                m_contentItem = new TimeLineInfoItem();
            m_contentItem.SetParentList(this);
            m_contentItem.SetParentPanel(m_parentPanel);
            // Applies the stored date and time formats and category filter, so settings made while
            // no content item existed still reach it.
            m_contentItem.SetDateFormat(m_nDateFormat);
            m_contentItem.SetTimeFormat(m_nTimeFormat);
            m_contentItem.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            m_contentItem.Location = new Point(0, 0);
            m_contentItem.SetCategorySearchInfo(m_bCategorySearchFilter);
            m_contentItem.Width = nListWidth;


            m_contentItem.SetCurContentboxSize(nSplitterWidth1Title,
                                                nSplitterWidth2Title,
                                                nSplitterWidth3Title,
                                                nSplitterWidth4Title,
                                                nSplitterWidth1Content,
                                                nSplitterWidth2Content,
                                                nSplitterWidth3Content,
                                                nSplitterWidth4Content,
                                                nSplitterSumWidthTitle);

            // Adding the item again after ClearTimeLineList removed it puts it back under
            // ContentPanel; Hide keeps it out of view until SetTimeLineList shows it.
            ContentPanel.Controls.Add(m_contentItem);
            m_contentItem.Hide();
            this.TimeLineList_vScrollBar.Hide();

            ContentPanel.Invalidate();
        }

        /// <summary>
        /// Appending form used by the one-argument AddTimeLineItem. It marshals to the UI thread
        /// the same way, and lays out rows at the content item's current width with no file name.
        /// </summary>
        public void SetTimeLineList(SearchTime searchTimeInfo)
        {
            if (this.TitlePanel.InvokeRequired == true)
            {
                SetTimeListDelegate deleSet = new SetTimeListDelegate(SetTimeLineList);
                this.Invoke(deleSet, new Object[] { searchTimeInfo });
                return;
            }         

            int nCamCnt = FindCamCnt(searchTimeInfo);

            int nTotalCamCnt = 0;
            if (m_contentItem != null)
            {
                nTotalCamCnt = m_contentItem.GetCurTotalContentItemCnt();
                if (nTotalCamCnt == 0)
                {
                    nTotalCamCnt = nCamCnt;                    
                }
                else
                {
                    // Adds the new cameras to the rows already shown, for example 4 existing plus
                    // 3 new gives 7, which is above five, so the bar is shown before layout.
                    nTotalCamCnt += nCamCnt;
                }

            }
            else
            {
                nTotalCamCnt = nCamCnt;
            }

            if (nTotalCamCnt > 5)
            {
               if (TimeLineList_vScrollBar.Visible == false)
                    this.TimeLineList_vScrollBar.Show();
            }

            if (m_contentItem != null)
            {
                if(m_contentItem.Visible == false)
                    m_contentItem.Show();

                m_contentItem.SetContentLayOut(searchTimeInfo, nCamCnt, m_contentItem.Width, CONTENT_ITEM_HEIGHT);
            }

            TimeLineList_vScrollBar.Value = 0;

            if (m_contentItem != null && m_contentItem.GetCurTotalContentItemCnt() > 5)
            {
                if (TimeLineList_vScrollBar.Visible == false)
                    this.TimeLineList_vScrollBar.Show();
                SetTimeLineScroll();
            }

            return;
        }

        /// <summary>
        /// Hides the bar, empties the content item and removes it from ContentPanel; the field
        /// keeps the object, so InitTimeLineList can add it back later.
        /// </summary>
        public void ClearTimeLineList()
        {
            if (m_contentItem != null)
            {
                TimeLineList_vScrollBar.Hide();
                m_contentItem.ClearContentItem();
                ContentPanel.Controls.Remove(m_contentItem);
            }
        }

        /// <summary>
        /// Removes the rows of the given camera ids, then scrolls to the top and recomputes the
        /// bar's range from the rows left.
        /// </summary>
        public void RemoveContentLayOut(List<Guid> RemoveCamUIDList)
        {
            if(m_contentItem != null)
            {
                m_contentItem.RemoveContentLayOut(RemoveCamUIDList, this.Width, CONTENT_ITEM_HEIGHT);
                TimeLineList_vScrollBar.Value = 0;
                // With old and new values both 0, TimeLineList_Scroll takes its reset branch and
                // moves the content item back to Y = 0.
                ScrollEventArgs arg = new ScrollEventArgs(ScrollEventType.First, 0, 0);
                TimeLineList_Scroll(arg);

                int nTotalCamCnt = m_contentItem.GetCurTotalContentItemCnt();

                if (m_contentItem != null && nTotalCamCnt > 5)
                {
                    if (TimeLineList_vScrollBar.Visible == false)
                        this.TimeLineList_vScrollBar.Show();
                    SetTimeLineScroll();
                }

                ContentPanel.Invalidate();
            }
        }

        /// <summary>
        /// Syncs column widths after a splitter drag: true copies the title's widths onto the
        /// content rows, false copies the content's widths onto the title. Nothing happens unless
        /// both items exist, and the grid is repainted either way.
        /// </summary>
        public void ApplyLayOutResize(bool bTiltle)
        {
            if (bTiltle == true)
            {
                int nSplitterWidth1Title = 0;
                int nSplitterWidth2Title = 0;
                int nSplitterWidth3Title = 0;
                int nSplitterWidth4Title = 0;
                int nSplitterWidth1Content = 0;
                int nSplitterWidth2Content = 0;
                int nSplitterWidth3Content = 0;
                int nSplitterWidth4Content = 0;
                int nSplitterSumWidthTitle = 0;

                if (m_contentItem != null && m_titleItem != null)
                {
                    m_titleItem.GetTitleSplitterWidth(out nSplitterWidth1Title,
                                                        out nSplitterWidth2Title,
                                                        out nSplitterWidth3Title,
                                                        out nSplitterWidth4Title,
                                                        out nSplitterWidth1Content,
                                                        out nSplitterWidth2Content,
                                                        out nSplitterWidth3Content,
                                                        out nSplitterWidth4Content,
                                                        out nSplitterSumWidthTitle);
                    // Move flags on both items are cleared while the four widths are applied and
                    // set again afterwards; ContentPanel_Paint also sets them true on every
                    // repaint.
                    m_contentItem.setSplitterMoveFlag(false);
                    m_titleItem.setSplitterMoveFlag(false);
                    m_contentItem.SetContentSplitterWidth(nSplitterWidth1Title, nSplitterWidth2Title, nSplitterWidth3Title, nSplitterWidth4Title);
                    m_contentItem.setSplitterMoveFlag(true);
                    m_titleItem.setSplitterMoveFlag(true);
                }
            }
            else
            {
                int nSplitterWidth1Title = 0;
                int nSplitterWidth2Title = 0;
                int nSplitterWidth3Title = 0;
                int nSplitterWidth4Title = 0;
                int nSplitterWidth1Content = 0;
                int nSplitterWidth2Content = 0;
                int nSplitterWidth3Content = 0;
                int nSplitterWidth4Content = 0;
                int nSplitterSumWidthContent = 0;

                if (m_contentItem != null && m_titleItem != null)
                {
                    m_contentItem.GetContentSplitterWidth(out nSplitterWidth1Title,
                                                        out nSplitterWidth2Title,
                                                        out nSplitterWidth3Title,
                                                        out nSplitterWidth4Title,
                                                        out nSplitterWidth1Content,
                                                        out nSplitterWidth2Content,
                                                        out nSplitterWidth3Content,
                                                        out nSplitterWidth4Content,
                                                        out nSplitterSumWidthContent);
                    m_contentItem.setSplitterMoveFlag(false);
                    m_titleItem.setSplitterMoveFlag(false);
                    m_titleItem.SetTitleSplitterWidth(nSplitterWidth1Title, nSplitterWidth2Title, nSplitterWidth3Title, nSplitterWidth4Title);
                    m_contentItem.setSplitterMoveFlag(true);
                    m_titleItem.setSplitterMoveFlag(true);
                }

            }

            ContentPanel.Invalidate();

        }

        /// <summary>
        /// Draws the grid behind the rows: a border, a horizontal line every CONTENT_ITEM_HEIGHT
        /// pixels and four vertical column lines. It also sets both items' splitter move flags back
        /// on.
        /// </summary>
        private void ContentPanel_Paint(Object sender, PaintEventArgs e)
        {
            if (m_contentItem != null && m_titleItem != null)
            {
                m_contentItem.setSplitterMoveFlag(true);
                m_titleItem.setSplitterMoveFlag(true);
            }

            if (m_titleItem != null)
            {
                Graphics g = e.Graphics;

                Pen myPenGray = new Pen(Color.FromArgb(42, 42, 42), 1);


                Point start = new Point(0, 0);
                Point end = new Point(this.Width, 0);

                // Border around the panel area; the right edge sits at Width - 1 so it stays
                // inside the visible area.
                g.DrawRectangle(myPenGray, 0, 0, this.Width - 1, ContentPanel.Height);

                int j;
                // Draws a line at the bottom of every full row. For a height of 77, 77 / 20 + 1 =
                // 4, so lines are drawn at Y = 20, 40 and 60.
                int nRowCnt = ContentPanel.Height / CONTENT_ITEM_HEIGHT + 1;
                for (j = 1; j < nRowCnt; j++)
                {
                    start.Y = j * CONTENT_ITEM_HEIGHT;
                    end.Y = j * CONTENT_ITEM_HEIGHT;
                    g.DrawLine(myPenGray, start, end);
                }

                Point start1 = new Point(0, 0);
                Point end1 = new Point(0, this.Height);

                int nSplitterWidth1Title = 0;
                int nSplitterWidth2Title = 0;
                int nSplitterWidth3Title = 0;
                int nSplitterWidth4Title = 0;
                int nSplitterWidth1Content = 0;
                int nSplitterWidth2Content = 0;
                int nSplitterWidth3Content = 0;
                int nSplitterWidth4Content = 0;
                int nSplitterSumWidthTitle = 0;
                int nSplitterSumWidthContent = 0;

                // Takes the column widths from the content rows when any exist, and from the title
                // otherwise, so the grid follows whichever item has the current layout.
                if (m_contentItem != null && m_contentItem.GetCurTotalContentItemCnt() > 0)
                {
                    m_contentItem.GetContentSplitterWidth(out nSplitterWidth1Title,
                                                        out nSplitterWidth2Title,
                                                        out nSplitterWidth3Title,
                                                        out nSplitterWidth4Title,
                                                        out nSplitterWidth1Content,
                                                        out nSplitterWidth2Content,
                                                        out nSplitterWidth3Content,
                                                        out nSplitterWidth4Content,
                                                        out nSplitterSumWidthContent);
                }               
                else
                {
                    m_titleItem.GetTitleSplitterWidth(out nSplitterWidth1Title,
                                                        out nSplitterWidth2Title,
                                                        out nSplitterWidth3Title,
                                                        out nSplitterWidth4Title,
                                                        out nSplitterWidth1Content,
                                                        out nSplitterWidth2Content,
                                                        out nSplitterWidth3Content,
                                                        out nSplitterWidth4Content,
                                                        out nSplitterSumWidthTitle);
                }

                // The first three lines sit at running sums of the first three widths, plus one
                // pixel per column already passed. For widths 100, 150 and 200, X is 101, 252 and
                // 453.
                start1.X = nSplitterWidth1Title + 1;
                end1.X = nSplitterWidth1Title + 1;
                g.DrawLine(myPenGray, start1, end1);

                start1.X = nSplitterWidth1Title + nSplitterWidth2Title + 2;
                end1.X = nSplitterWidth1Title + nSplitterWidth2Title + 2;
                g.DrawLine(myPenGray, start1, end1);

                start1.X = nSplitterWidth1Title + nSplitterWidth2Title + nSplitterWidth3Title + 3;
                end1.X = nSplitterWidth1Title + nSplitterWidth2Title + nSplitterWidth3Title + 3;
                g.DrawLine(myPenGray, start1, end1);

                // The fourth line is placed at the fourth width alone plus one, not at a running
                // sum.
                start1.X = nSplitterWidth4Title + 1;
                end1.X = nSplitterWidth4Title + 1;
                g.DrawLine(myPenGray, start1, end1);

                // The pen is created on every paint, so it is disposed here to release its GDI
                // handle.
                myPenGray.Dispose();
            }
        }

        /// <summary>
        /// Steps one zoom level in, up to a limit of 7, around the content's current time, and
        /// applies it to both the title scale and the row graphs. m_contentItem is used without a
        /// null check.
        /// </summary>
        public void TimeLineItemZoomIn()
        {
            //시간버튼 Zoom-In 버튼입니다.
            SYSTEM_TIME curMSTime = m_contentItem.GetCurTime();
            // A current time equal to 1970-01-01 00:00:00 is taken as no time selected, and both
            // zoom methods then do nothing.
            SYSTEM_TIME Deftime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);

            if (curMSTime.ToDateTime() == Deftime.ToDateTime())
            {
                return;
            }

            // At level 7 the level stays 7 but both items are still asked to zoom in at that
            // level.
            m_nTimeScaleMode++;
            if (m_nTimeScaleMode > 7)
            {
                m_nTimeScaleMode = 7;
            }

            m_titleItem.ZoomInTimeBoxItem(m_nTimeScaleMode, curMSTime);
            m_contentItem.ZoomInGraphItem(m_nTimeScaleMode, curMSTime);
        }

        /// <summary>
        /// Steps one zoom level out, down to 0, with the same no-time check and the same order:
        /// title first, then content.
        /// </summary>
        public void TimeLineItemZoomOut()
        {

            SYSTEM_TIME curMSTime = m_contentItem.GetCurTime();
            SYSTEM_TIME Deftime = new SYSTEM_TIME(1970, 1, 1, 0, 0, 0, 0);

            if (curMSTime.ToDateTime() == Deftime.ToDateTime())
            {
                return;
            }

            m_nTimeScaleMode--;
            if (m_nTimeScaleMode < 0)
            {
                m_nTimeScaleMode = 0;
            }

            m_titleItem.ZoomOutTimeBoxItem(m_nTimeScaleMode, curMSTime);
            m_contentItem.ZoomOutGraphItem(m_nTimeScaleMode, curMSTime);
        }

        public int GetCurTimeListScaleMode()
        {
            return m_nTimeScaleMode;
        }

        /// <summary>
        /// Opens media for the row at the given index through the parent; getTimeLineControl may
        /// return whatever the content item gives for an index out of range, and that value is
        /// passed on as it is.
        /// </summary>
        public void SelectListItemAndMediaOpen(int nSelListIndex)
        {
            if (m_parentPanel != null)
            {
                 TimeLineControl timeLineCntl = getTimeLineControl(nSelListIndex);
                m_parentPanel.SetMainTimeLineAndMediaOpen(timeLineCntl, false, 0);
            }
        }

        /// <summary>
        /// Selects the row in the parent's main timeline without opening media; bFindTile is passed
        /// through unchanged.
        /// </summary>
        public void SelectListItem(int nSelListIndex, bool bFindTile)
        {
            if (m_parentPanel != null)
            {
                m_parentPanel.SetMainTimeLineOnly(nSelListIndex, bFindTile);
            }
        }

        /// <summary>
        /// Updates the title's recording range and time marker; the content rows are updated only
        /// when at least one row exists.
        /// </summary>
        public void SetCurTimeSelectedItem(SYSTEM_TIME curTime, SYSTEM_TIME startRecTime, SYSTEM_TIME endRecTime)
        {
            if (m_titleItem != null)
            {
                m_titleItem.SetTitleItemRecTimeRange(startRecTime, endRecTime);
                m_titleItem.SetCurTime(curTime);                
            }

            if (m_contentItem != null && m_contentItem.GetCurTotalContentItemCnt() > 0)
            {
                m_contentItem.SetCurTime(curTime);
            }
        }

        /// <summary>
        /// Moves the time marker only on the row belonging to the given camera id, and only when
        /// rows exist.
        /// </summary>
        public void SetCurTime(Guid uID, SYSTEM_TIME curTime)
        {
            if (m_contentItem != null && m_contentItem.GetCurTotalContentItemCnt() > 0)
            {
                m_contentItem.SetCurTime(uID, curTime);
            }
        }

        public TimeLineControl getTimeLineControl(int nIndex)
        {
            return m_contentItem.GetTimeLineControl(nIndex);
        }

        /// <summary>
        /// Linear search over the rows. Each control's Tag must hold text that Guid.Parse accepts,
        /// because anything else throws FormatException. Returns null when no row matches.
        /// </summary>
        public TimeLineControl getTimeLineControlbyUuid(Guid nUuid)
        {
            int nIndex = -1;
            TimeLineControl item;
            for (int i = 0; i < m_contentItem.GetCurTotalContentItemCnt(); i++)
            {
                item = m_contentItem.GetTimeLineControl(i);
                if (item == null) continue;
                if ((nUuid == Guid.Parse(item.Tag.ToString())))
                {
                    nIndex = i;
                    break;
                }
            }

            if (nIndex > -1)
            {
                return m_contentItem.GetTimeLineControl(nIndex);
            }
            return null;
        }

        /// <summary>
        /// Shifts the visible time window of the rows left; the direction buttons reach the content
        /// item only through these two methods.
        /// </summary>
        public void ContentItemTimeMoveLeft()
        {
            if (m_contentItem != null)
            {
                m_contentItem.ContentItemTimeMoveLeft();
            }
        }

        public void ContentItemTimeMoveRight()
        {
            if (m_contentItem != null)
            {
                m_contentItem.ContentItemTimeMoveRight();
            }
        }

        /// <summary>
        /// Null results are ignored. This overload appends to the rows already shown, through the
        /// one-argument SetTimeLineList.
        /// </summary>
        public void AddTimeLineItem(SearchTime searchTimeInfo)
        {
            if (searchTimeInfo == null)
            {
                return;
            }

            int nListWidth = this.Width;
            int nListHeight = this.Height;
            SetTimeLineList(searchTimeInfo);
        }

        /// <summary>
        /// Null results are ignored. This overload goes through the four-argument SetTimeLineList
        /// with the control's current size and the given file name.
        /// </summary>
        public void AddTimeLineItem(SearchTime searchTimeInfo, String secFileName)
        {
            if (searchTimeInfo == null)
            {
                return;
            }

            int nListWidth = this.Width;
            int nListHeight = this.Height;
            SetTimeLineList(searchTimeInfo, nListWidth, nListHeight, secFileName);
        }

        /// <summary>
        /// Moves every row to the given time; m_contentItem must already exist.
        /// </summary>
        public void GotoAllTimeLine(SYSTEM_TIME gotoTime)
        {
            m_contentItem.GotoAllTimeLine(gotoTime);
        }

        #region Scroll
        /// <summary>
        /// Pins the bar to the right edge of ContentPanel at its full height and sets its range
        /// from the row count and the height of the first row.
        /// </summary>
        private void SetTimeLineScroll()
        {
            int nHeight = ContentPanel.Height;
            int nWidth = ContentPanel.Width;

            TimeLineList_vScrollBar.Location = new Point(nWidth - SCROLL_MARGIN, 0);
            TimeLineList_vScrollBar.Size = new Size(SCROLL_MARGIN, nHeight);

            int nTotalCamCnt = 0;
            if (m_contentItem != null)
            {
                nTotalCamCnt = m_contentItem.GetCurTotalContentItemCnt();
                TimeLineControl control = m_contentItem.GetTimeLineControl(0);
                if (control != null)
                {
                    m_nUnitHeight = control.Height;
                }
            }

            // With four rows or fewer the range is the nominal value 5. Otherwise it is row height
            // times row count, so 8 rows of 20 pixels give a maximum of 160.
            if (nTotalCamCnt <= 4)
            {
                TimeLineList_vScrollBar.Maximum = 5;
            }
            else
            {

                TimeLineList_vScrollBar.Maximum = m_nUnitHeight * nTotalCamCnt;
            }
            // One arrow step moves one row; LargeChange stays at 100 whatever the row height.
            TimeLineList_vScrollBar.SmallChange = m_nUnitHeight;
            TimeLineList_vScrollBar.LargeChange = 100;
        }

        /// <summary>
        /// Scrolls by moving the content item up inside ContentPanel, snapping the offset down to
        /// whole rows. With a row height of 20, a value of 47 gives 47 / 20 * 20 = 40, so the item
        /// moves to Y = -40.
        /// </summary>
        private void TimeLineList_Scroll(ScrollEventArgs e)
        {            
            if (e.NewValue > e.OldValue)
            {
                if (m_nUnitHeight > 0)
                {
                    int height = (e.NewValue / m_nUnitHeight) * m_nUnitHeight;
                    m_contentItem.SetBounds(m_contentItem.Bounds.X, -height, m_contentItem.Bounds.Width, m_contentItem.Bounds.Height);
                }
            }
            else if (e.NewValue < e.OldValue)
            {
                if (m_nUnitHeight > 0)
                {
                    int height = (e.NewValue / m_nUnitHeight) * m_nUnitHeight;
                    m_contentItem.SetBounds(m_contentItem.Bounds.X, -height, m_contentItem.Bounds.Width, m_contentItem.Bounds.Height);
                }
            }
            else if (e.NewValue == 0)
            {
                m_contentItem.SetBounds(m_contentItem.Bounds.X, 0, m_contentItem.Bounds.Width, m_contentItem.Bounds.Height);
            }
        }

        /// <summary>
        /// Bar events are forwarded to the shared scroll logic, which RemoveContentLayOut also
        /// calls directly.
        /// </summary>
        private void TimeLineList_vScrollBar_Scroll(object sender, ScrollEventArgs e)
        {
            TimeLineList_Scroll( e );
        }

        private void TimeLineList_vScrollBar_ValueChanged(object sender, EventArgs e)
        {

        }
        #endregion

        /// <summary>
        /// Copies the flags one by one into the fixed 18-entry field, so later changes to the
        /// caller's array do not reach it. A longer input throws IndexOutOfRangeException, and a
        /// shorter one leaves the remaining flags as they were.
        /// </summary>
        public void SetCategorySearchInfo(bool[] categorySearchFilter)
        {
            for (int i = 0; i < categorySearchFilter.Length; i++)
                m_bCategorySearchFilter[i] = categorySearchFilter[i];

            // When no content item exists yet, the copy is kept, and InitTimeLineList passes it on
            // later.
            if (m_contentItem != null)
             m_contentItem.SetCategorySearchInfo(m_bCategorySearchFilter);
        }

        public void ReDrawList()
        {
            if (m_contentItem != null)
            {
                m_contentItem.RedrawContentItem();
            }
        }

        /// <summary>
        /// The four sort methods pass the reverse flag to the content item, which reorders its
        /// rows; they do nothing before a content item exists.
        /// </summary>
        public void Sort_CamNum(bool bReverse)
        {
            if (m_contentItem != null)
            {
                m_contentItem.Sort_CamNum(bReverse);
            }
        }

        public void Sort_CamName(bool bReverse)
        {
            if (m_contentItem != null)
            {
                m_contentItem.Sort_CamName(bReverse);
            }
        }

        public void Sort_StartTime(bool bReverse)
        {
            if (m_contentItem != null)
            {
                m_contentItem.Sort_StartTime(bReverse);
            }
        }

        public void Sort_EndTime(bool bReverse)
        {
            if (m_contentItem != null)
            {
                m_contentItem.Sort_EndTime(bReverse);
            }
        }
  
        /// <summary>
        /// Finds the row whose Tag matches the camera id, selects it by its control Name and gets
        /// the row index, then, outside the lock, asks the parent to show that row in the main
        /// timeline. Returns true only when the row was found and selection gave an index of zero
        /// or more.
        /// </summary>
        public bool DoSelectTimeLineControl(Guid nCamUID)
        {
            bool bFind = false;
            int nIndex = -1;
            TimeLineControl item;
            String strNameTextBox = "";
            int i;

            // The lock uses the content item object as its key, so rows are not read here while
            // another thread holds a lock on the same object.
            lock (m_contentItem)
            {
                if (m_contentItem != null)
                {
                    strNameTextBox = "";
                    for (i = 0; i < m_contentItem.GetCurTotalContentItemCnt(); i++)
                    {
                        item = m_contentItem.GetTimeLineControl(i);
                        if (item == null) continue;
                        if ((Guid.Parse(item.Tag.ToString()) == nCamUID))
                        {
                            bFind = true;
                            strNameTextBox = item.Name.ToString();
                            break;
                        }
                    }

                    if (bFind)
                    {
                        nIndex = m_contentItem.SelectItemRow(strNameTextBox, false);
                    }
                }
            }
            if ((bFind == true) && (nIndex >= 0))
            {
                SelectListItem(nIndex, false);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Same as DoSelectTimeLineControl; the main timeline is refreshed by selecting the
        /// camera's row again.
        /// </summary>
        public bool RefreshMainTimeLineControl(Guid nUID)
        {
            return DoSelectTimeLineControl(nUID);
        }

        // 20160411 Multi-account, Find Selected Camera Id
        public int GetCurSelIndexRow()
        {
            if(m_contentItem != null)
            {
                return m_contentItem.GetCurSelContentItemRowIndex();
            }
            // -1 means no content item, and so no selection.
            return -1;
        }

        public int GetContentTotalCnt()
        {
            if(m_contentItem == null) return 0;

            return m_contentItem.GetCurTotalContentItemCnt();
        }

        /// <summary>
        /// Camera names come from the parent panel; m_parentPanel must be set.
        /// </summary>
        public String GetCameraName(String strUID)
        {
            return m_parentPanel.GetCameraName(strUID);
        }

        //20160707 device name 변경시 자동 변경
        public void UpdateCameraName(UInt32 bViewCameraNameOfDevice)
        {
            if (m_contentItem != null)
            {
                m_contentItem.UpdateCameraName(bViewCameraNameOfDevice);
            }
        }

        /// <summary>
        /// Stores the date format for content items set up later and applies it to every existing
        /// row; null rows are skipped.
        /// </summary>
        public void SetDateTimeFormat(DATE_FORMAT_TYPE dateFormat)
        {
            m_nDateFormat = dateFormat;
            if (m_contentItem == null)
                return;
            int nContentCnt = GetContentTotalCnt();
            if (nContentCnt <= 0)
                return;

            for (int i = 0; i < m_contentItem.GetCurTotalContentItemCnt(); i++)
            {
                TimeLineControl item = m_contentItem.GetTimeLineControl(i);
                if (item == null) continue;
                item.SetDateFormat(dateFormat);
            }
        }

        /// <summary>
        /// Same as the date overload, for the time format; the stored value is used by
        /// InitTimeLineList.
        /// </summary>
        public void SetDateTimeFormat(TIME_FORMAT_TYPE timeFormat)
        {
            m_nTimeFormat = timeFormat;
            if (m_contentItem == null)
                return;
            int nContentCnt = GetContentTotalCnt();
            if (nContentCnt <= 0)
                return;

            for (int i = 0; i < m_contentItem.GetCurTotalContentItemCnt(); i++)
            {
                TimeLineControl item = m_contentItem.GetTimeLineControl(i);
                if (item == null) continue;
                item.SetTimeFormat(timeFormat);
            }
        }


        /// <summary>
        /// Fills the ref values from the row at nIndex; with no content item they are left as the
        /// caller passed them.
        /// </summary>
        public void GetItemInfo(int nIndex, ref String strName, ref String startRecTime, ref String endRecTime, ref Guid nUID)
        {
            if (m_contentItem != null)
            {
                m_contentItem.GetItemInfo(nIndex, ref strName, ref startRecTime, ref endRecTime, ref nUID);
            }
        }

        /// <summary>
        /// The parent must derive from BaseFormMan, otherwise the cast throws InvalidCastException;
        /// with no parent the response is dropped.
        /// </summary>
        public void Response(RequestObj ReqObj)
        {
            if (m_parentPanel != null)
                ((BaseFormMan)m_parentPanel).OnResponse(ReqObj); 
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Handlers are detached with new delegate instances; this still removes them, because
            // delegates with the same target and method compare as equal.
            if (disposing)
            {
                this.ContentPanel.Paint -= new PaintEventHandler(ContentPanel_Paint);
                this.TimeLineList_vScrollBar.ValueChanged -= new EventHandler(TimeLineList_vScrollBar_ValueChanged);
                this.TimeLineList_vScrollBar.Scroll -= new ScrollEventHandler(TimeLineList_vScrollBar_Scroll);
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the designer layout: a 730 by 100 control with TitlePanel across the top at
        /// TITLE_ITEM_HEIGHT and ContentPanel below it from Y = 23. The custom scroll bar lives
        /// inside ContentPanel and is anchored right, and its skin images are loaded from the
        /// control's resources. Layout is suspended while the controls are added and resumed
        /// without an immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TimeLineList));
            this.TitlePanel = new Panel();
            this.ContentPanel = new Panel();
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // TimeLineList_vScrollBar
            // 
            this.TimeLineList_vScrollBar = new CustomVScrollEx(0);
            this.TimeLineList_vScrollBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
            this.TimeLineList_vScrollBar.ChannelColor = Color.FromArgb(192, 192, 192);
            this.TimeLineList_vScrollBar.DownArrowImage = null;
            this.TimeLineList_vScrollBar.LargeChange = 100;
            this.TimeLineList_vScrollBar.Location = new Point(716, 3);
            this.TimeLineList_vScrollBar.Maximum = 100;
            this.TimeLineList_vScrollBar.Minimum = 0;
            this.TimeLineList_vScrollBar.MinimumSize = new Size(SCROLL_MARGIN, 18);
            this.TimeLineList_vScrollBar.Name = "TimeLineList_vScrollBar";
            this.TimeLineList_vScrollBar.ScrollAreaImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ScrollAreaImage");
            this.TimeLineList_vScrollBar.ScrollVisible = true;
            this.TimeLineList_vScrollBar.Size = new Size(SCROLL_MARGIN, 74);
            this.TimeLineList_vScrollBar.SmallChange = 25;
            this.TimeLineList_vScrollBar.TabIndex = 0;
            this.TimeLineList_vScrollBar.ThumbBottomImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbBottomImage");
            this.TimeLineList_vScrollBar.ThumbBottomSpanImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbBottomSpanImage");
            this.TimeLineList_vScrollBar.ThumbMiddleImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbMiddleImage");
            this.TimeLineList_vScrollBar.ThumbShadowImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbShadowImage");
            this.TimeLineList_vScrollBar.ThumbTopImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbTopImage");
            this.TimeLineList_vScrollBar.ThumbTopSpanImage = (Image)resources.GetObject("TimeLineList_vScrollBar.ThumbTopSpanImage");
            this.TimeLineList_vScrollBar.UpArrowImage = null;
            this.TimeLineList_vScrollBar.Value = 0;
            this.TimeLineList_vScrollBar.ValueChanged += new EventHandler(this.TimeLineList_vScrollBar_ValueChanged);
            this.TimeLineList_vScrollBar.Scroll += new ScrollEventHandler(this.TimeLineList_vScrollBar_Scroll);
            // 
            // TitlePanel
            // 
            this.TitlePanel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.TitlePanel.BackColor = Color.FromArgb(42, 42, 42);
            this.TitlePanel.Location = new Point(0, 0);
            this.TitlePanel.Margin = new Padding(0);
            this.TitlePanel.Name = "TitlePanel";
            this.TitlePanel.Size = new Size(730, TITLE_ITEM_HEIGHT);
            this.TitlePanel.TabIndex = 1;
            // 
            // ContentPanel
            // 
            this.ContentPanel.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.ContentPanel.BackColor = Color.FromArgb(68, 68, 68);
            this.ContentPanel.Controls.Add(this.TimeLineList_vScrollBar);
            this.ContentPanel.Location = new Point(0, TITLE_ITEM_HEIGHT);
            this.ContentPanel.Margin = new Padding(0);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new Size(730, 77);
            this.ContentPanel.TabIndex = 2;
            // 
            // TimeLineList
            // 
            this.AutoScaleDimensions = new SizeF(7F, 12F);
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.FromArgb(68, 68, 68);
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.TitlePanel);
            this.Margin = new Padding(0);
            this.Name = "TimeLineList";
            this.Size = new Size(730, 100);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
