/*
 * Splits a row count into fixed-size pages and shows the current page's row range in lblPage.
 * Setting TotalRowCount or RowNumPerPage clamps the value and returns to page 1. Setting NowPage
 * clamps it to at least 1 and calls SetNowPage, which recomputes the page count and the first and
 * last row numbers. The buttons move one page within 1 to TotalPage and raise their event after
 * that recalculation, so handlers can read StartRowIndex and EndRowIndex for the new page.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    public partial class CustomPaging : UserControl
    {
        #region 페이지 번호 클릭 이벤트

        /// <summary>
        /// 이전 페이지 버튼을 눌렀을 때 발생하는 이벤트
        /// </summary>
        public event EventHandler PreviewPageClicked;

        /// <summary>
        /// 다음 페이지 버튼을 눌렀을 때 발생하는 이벤트
        /// </summary>
        public event EventHandler NextPageClicked;

        #endregion

        #region 변수
        private int _totalRowNum;
        /// <summary>
        /// Defaults to 500; the setter turns zero or negative values into 1, so SetNowPage never
        /// divides by zero.
        /// </summary>
        private int _rowNumPerPage = 500;
        private int _totalPage;
        private int _nowPage = 1;
        private int _startRowNum;
        private int _endRowNum;

        #endregion

        #region 프로퍼티

        /// <summary>
        /// 전체 로우 수
        /// </summary>
        public int TotalRowCount
        {
            get
            {
                return _totalRowNum;
            }
            set
            {
                if (value < 0)
                {
                    _totalRowNum = 0;
                }
                else
                {
                    _totalRowNum = value;
                }

                // Resetting through NowPage rather than _nowPage recomputes the page count and row
                // range for the new total.
                this.NowPage = 1;
            }
        }

        /// <summary>
        /// 페이지당 로우 수
        /// </summary>
        public int RowNumPerPage
        {
            get
            {
                return _rowNumPerPage;
            }

            set
            {
                if (value > 0)
                {
                    _rowNumPerPage = value;
                }
                else
                {
                    _rowNumPerPage = 1;
                }

                this.NowPage = 1;
            }
        }

        /// <summary>
        /// 전체 페이지 수
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int TotalPage
        {
            get
            {
                return _totalPage;
            }
        }

        /// <summary>
        /// 현재 페이지 번호
        /// </summary>
        public int NowPage
        {
            get
            {
                return _nowPage;
            }
            set
            {
                // Only the lower bound is applied: a value above TotalPage is kept, and only the
                // buttons keep the page inside the range.
                if (value > 0)
                {
                    _nowPage = value;
                }
                else
                {
                    _nowPage = 1;
                }

                SetNowPage();
            }
        }

        /// <summary>
        /// 현재 페이지 시작 로우 인덱스
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int StartRowIndex
        {
            get
            {
                // Turns the one-based row number into a zero-based index; with no rows both
                // numbers are 0, so StartRowIndex and EndRowIndex return -1.
                return (_startRowNum - 1);
            }
        }

        /// <summary>
        /// 현재 페이지 끝 로우 인덱스
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public int EndRowIndex
        {
            get
            {
                return (_endRowNum - 1);
            }
        }

        #endregion

        #region 생성자

        public CustomPaging()
        {
            InitializeComponent();

            // The designer fills all four image slots with null, so only the fourth slot gets an
            // image, after InitializeComponent has created the buttons.
            btnPreviewPage.BackgroundImageSet = new System.Drawing.Image[4] { null, null, null, global::DllSearchViewMan.Properties.Resources.searchmode_forensic_table_index_01 };
            btnNextPage.BackgroundImageSet = new System.Drawing.Image[4] { null, null, null, global::DllSearchViewMan.Properties.Resources.searchmode_forensic_table_index_02 };
        }

        #endregion

        #region 이벤트 처리

        private void btnPreviewPage_Click(object sender, EventArgs e)
        {
            // On page 1 a click neither changes the page nor raises the event.
            if (_nowPage > 1)
            {
                this.NowPage = _nowPage - 1;

                if (PreviewPageClicked != null)
                {
                    PreviewPageClicked(sender, e);
                }
            }
        }

        private void btnNextPage_Click(object sender, EventArgs e)
        {
            // With zero rows TotalPage is 0, so this button never moves the page.
            if (_nowPage < _totalPage)
            {
                this.NowPage = _nowPage + 1;

                if (NextPageClicked != null)
                {
                    NextPageClicked(sender, e);
                }
            }
        }

        #endregion

        #region 메서드

        /// <summary>
        /// 현재 페이지 정보 출력
        /// </summary>
        private void SetNowPage()
        {
            // The fields are copied into doubles so the division below keeps its fraction for
            // Math.Ceiling.
            double totalPage = _totalPage;
            double startNum = _startRowNum;
            double endNum = _endRowNum;
            double nowPage = _nowPage;
            double total = _totalRowNum;
            double rowPerPage = _rowNumPerPage;

            if (total > 0)
            {
                // For example, 4756 rows at 500 per page give ceil(9.512) = 10 pages; page 10
                // starts at 4501, and its end of 5000 is capped to 4756.
                totalPage = Math.Ceiling(total / rowPerPage);
                startNum = rowPerPage * (nowPage - 1) + 1;
                endNum = rowPerPage * nowPage;

                if (endNum > total)
                {
                    endNum = total;
                }
            }
            else
            {
                // An empty total sets every count to 0, so the label reads 0~0 : 0.
                totalPage = 0;
                startNum = 0;
                endNum = 0;
            }

            _totalPage = (int)totalPage;
            _startRowNum = (int)startNum;
            _endRowNum = (int)endNum;
            // _nowPage, _totalRowNum and _rowNumPerPage are written back unchanged; only the page
            // count and row range change.
            _nowPage = (int)nowPage;
            _totalRowNum = (int)total;
            _rowNumPerPage = (int)rowPerPage;

            lblPage.Text = _startRowNum.ToString() + "~" + _endRowNum + " : " + _totalRowNum;

        }

        #endregion
    }
}
