/*
 * Draws a skinned vertical scroll bar: a channel image plus a thumb built from five stacked
 * images. Each skin image is a horizontal strip of four equal-width frames, and the current state
 * number (0 idle, 1 after mouse enter, 2 pressed, 3 disabled) picks the column to copy. Value is
 * clamped to Minimum..Maximum, and the thumb top is derived from it in proportion to the free
 * track height. The mouse handlers update the state numbers and Value: clicks above or below the
 * thumb step by SmallChange, dragging the thumb maps pixel movement to value units, and the wheel
 * steps by SmallChange per notch. The Value setter raises a cancellable ValueChanging event before
 * the change and ValueChanged after it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;

namespace DllSearchViewMan
{
    /// <summary>
    /// 세로 슬라이더
    /// </summary>
    [Designer(typeof(ScrollBarControlDesigner))]
    public class CustomVScrollBar : UserControl
    {
        #region ScrollBar에 사용되는 기본 Image

        /// <summary>
        /// 위화살표 Image
        /// </summary>
        protected Image moUpArrowImage = null;

        /// <summary>
        /// 아래화살표 Image
        /// </summary>
        protected Image moDownArrowImage = null;

        /// <summary>
        /// 몸통 Thum Image
        /// </summary>
        protected Image moThumbArrowImage = null;

        /// <summary>
        /// 값 변화 이벤트 유발
        /// </summary>
        public event CancelEventHandler ValueChanging = null;

        /// <summary>
        /// 값 변화 이벤트 유발
        /// </summary>
        public event EventHandler ValueChanged = null;

        #endregion

        #region GDI리소스

        /// <summary>
        /// Thumb에 그림자 Image
        /// </summary>
        protected Image moThumbShadowImage = null;

        #endregion

        #region 변수

        /// <summary>
        /// ScrollBar Thumb 위치
        /// </summary>
        protected int moThumbTop = 0;

        /// <summary>
        /// ScrollBar Channel 색깔
        /// </summary>
        protected Color moChannelColor = Color.Empty;

        /// <summary>
        /// ScrollBar LargeChange 값
        /// </summary>
        protected int moLargeChange = 1;

        #endregion

        #region 내부변수

        /// <summary>
        /// 최소값
        /// </summary>
        private int _Minimum = 0;

        /// <summary>
        /// 현재값
        /// </summary>
        private int _Value = 0;

        /// <summary>
        /// 스크롤 자동숨김
        /// </summary>
        private bool _ScrollVisible = true;
        /// <summary>
        /// Thumb 사이즈 비율
        /// </summary>
        private float _ThumbSizeRate = 1f;
        /// <summary>
        /// 스크롤 이동간격
        /// </summary>
        private int _SmallChange = 1;
        /// <summary>
        /// The thumb is drawn top to bottom as the top cap, top span, middle, bottom span and
        /// bottom cap; only the two spans are stretched to fill the thumb height.
        /// </summary>
        private Image _ThumbTopImage = null;
        private Image _ThumbTopSpanImage = null;
        private Image _ThumbBottomImage = null;
        private Image _ThumbBottomSpanImage = null;
        private Image _ThumbMiddleImage = null;
        /// <summary>
        /// The channel image, stretched to the full control height behind the thumb.
        /// </summary>
        private Image _ScrollAreaImage = null;
        /// <summary>
        /// 최대값
        /// </summary>
        private int _Maximum = 100;

        #endregion


        #region 스크롤상태 변수

        /// <summary>
        /// Frame column for the channel: 0 when the mouse is outside, 1 when it is inside, 2 while
        /// a button is pressed.
        /// </summary>
        private int _BackState = 0;
        /// <summary>
        /// Frame column for the thumb; the value 2 also marks a drag in progress, which makes
        /// OnPaint use _MoveTop and makes MouseMove translate motion into Value.
        /// </summary>
        private int _ThumbState = 0;

        #endregion

        #region 마우스드레그 이동변수

        /// <summary>
        /// Drag anchors taken at mouse-down: the mouse Y, Value and the thumb top at that moment.
        /// _MoveTop is the thumb top drawn while dragging, so the thumb follows the pointer pixel
        /// for pixel instead of snapping to the rounded value.
        /// </summary>
        private int _DownY = 0;
        private int _DownValue = 0;
        private int _DownTop = 0;
        private int _MoveTop = 0;

        #endregion

        public CustomVScrollBar()
        {
            InitializeComponent();
            // Thumb geometry depends on Height, so a resize must repaint; double buffering with
            // AllPaintingInWmPaint avoids flicker from the frequent Refresh calls.
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.DoubleBuffer, true);

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Detaches the six handlers that InitializeComponent attached.
                this.MouseDown -= new MouseEventHandler(this.CustomScrollBar_MouseDown);
                this.MouseMove -= new MouseEventHandler(this.CustomScrollBar_MouseMove);
                this.MouseUp -= new MouseEventHandler(this.CustomScrollBar_MouseUp);
                this.MouseLeave -= new EventHandler(this.CustomScrollBar_MouseLeave);
                this.MouseEnter -= new EventHandler(this.CustomScrollBar_MouseEnter);
                this.MouseWheel -= new MouseEventHandler(this.CustomScrollBar_MouseWheel);
            }
            base.Dispose(disposing);
        }

        #region property

        /// <summary>
        /// When false, only the channel is painted and the thumb is hidden.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(true), Category("Behavior"), Description("ScrollVisible")]
        public bool ScrollVisible
        {
            get { return _ScrollVisible; }
            set
            {
                if (_ScrollVisible == value) return;
                _ScrollVisible = value;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("ThumbSizeRate")]
        public float ThumbSizeRate
        {
            get { return _ThumbSizeRate; }
            set
            {
                if (_ThumbSizeRate == value) return;
                // Only values strictly between 0 and 1 are kept, and any other value becomes 1, a
                // thumb as tall as the control. For example, 0.25 on a 200 px bar gives a 50 px
                // thumb.
                _ThumbSizeRate = value > 0f && value < 1f ? value : 1f;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("SmallChange")]
        public int SmallChange
        {
            get { return _SmallChange; }
            set
            {
                if (_SmallChange == value) return;
                // Values below 1 become 1, so wheel and click steps always move by at least one
                // unit.
                _SmallChange = value > 1 ? value : 1;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("Minimum")]
        public int Minimum
        {
            get { return _Minimum; }
            set
            {
                int n = value;
                // Minimum is never allowed above Maximum. The current value is pulled up directly,
                // so no ValueChanging or ValueChanged event is raised for that adjustment.
                if (n > _Maximum) n = _Maximum;
                if (_Minimum != n)
                {
                    _Minimum = n;
                    if (_Value < _Minimum) _Value = _Minimum;
                    this.Invalidate();
                }
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("Maximum")]
        public int Maximum
        {
            get { return _Maximum; }
            set
            {
                int n = value;
                // Mirror of Minimum: Maximum cannot go below Minimum, and an out-of-range value is
                // pulled down without raising events.
                if (n < _Minimum) n = _Minimum;
                if (_Maximum != n)
                {
                    _Maximum = n;
                    if (_Value > _Maximum) _Value = _Maximum;
                    this.Invalidate();
                }
            }
        }

       [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("Value")]
        public int Value
        {
            get { return _Value; }
            set
            {
                // Clamps before comparing. With range 0..100, setting 150 stores 100, and if 100
                // is already stored nothing happens.
                int n = value;
                if (n < _Minimum) n = _Minimum;
                if (n > _Maximum) n = _Maximum;
                if (_Value != n)
                {
                    // A ValueChanging handler can set Cancel to veto the change, which leaves both
                    // the value and the display untouched. Refresh paints synchronously, so the
                    // new thumb position is on screen before ValueChanged fires.
                    CancelEventArgs ce = new CancelEventArgs();
                    if (this.ValueChanging != null) this.ValueChanging(this, ce);
                    if (ce.Cancel) return;
                    _Value = n;
                    this.Refresh();
                    if (this.ValueChanged != null) this.ValueChanged(this, EventArgs.Empty);
                }
            }
        }
        
        /// <summary>
        /// The skin image setters do not invalidate; a new image appears at the next repaint.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Background Graphic")]
        public Image ScrollAreaImage
        {
            get { return _ScrollAreaImage; }
            set { _ScrollAreaImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Up Arrow Graphic")]
        public Image ThumbTopImage
        {
            get { return _ThumbTopImage; }
            set { _ThumbTopImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Up Arrow Graphic")]
        public Image ThumbTopSpanImage
        {
            get { return _ThumbTopSpanImage; }
            set { _ThumbTopSpanImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Scroll Center Graphic")]
        public Image ThumbMiddleImage
        {
            get { return _ThumbMiddleImage; }
            set { _ThumbMiddleImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Down Arrow Graphic")]
        public Image ThumbBottomImage
        {
            get { return _ThumbBottomImage; }
            set { _ThumbBottomImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Down Arrow Graphic")]
        public Image ThumbBottomSpanImage
        {
            get { return _ThumbBottomSpanImage; }
            set { _ThumbBottomSpanImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Channel Color")]
        public Color ChannelColor
        {
            get { return moChannelColor; }
            set { moChannelColor = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Up Arrow Graphic")]
        public Image UpArrowImage
        {
            get { return moUpArrowImage; }
            set { moUpArrowImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Up Arrow Graphic")]
        public Image DownArrowImage
        {
            get { return moDownArrowImage; }
            set { moDownArrowImage = value; }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Behavior"), Description("LargeChange")]
        public int LargeChange
        {
            get { return moLargeChange; }
            set
            {
                moLargeChange = value;
                this.Invalidate();
            }
        }

        [EditorBrowsable(EditorBrowsableState.Always), Browsable(true), DefaultValue(false), Category("Skin"), Description("Up Arrow Graphic")]
        public Image ThumbShadowImage
        {
            get { return moThumbShadowImage; }
            set { moThumbShadowImage = value; }
        }

        public int ThumbTop
        {
            get { return moThumbTop; }
            set { moThumbTop = value; }
        }


       

        #endregion

        #region DrawScroll
        /// <summary>
        /// The thumb is never shorter than its two end caps together; a missing cap image counts as
        /// zero height.
        /// </summary>
        private int GetMinScrollHeight()
        {
            return (_ThumbTopImage != null ? _ThumbTopImage.Height : 0) + (_ThumbBottomImage != null ? _ThumbBottomImage.Height : 0);
        }

        /// <summary>
        /// 슬라이드 위치 계산
        /// </summary>
        /// <returns></returns>
        private int GetThumbTop()
        {
            // Maps Value onto the free track (Height minus thumb height), rounding to the nearest
            // pixel. Example: Height 200, thumb 50, range 0..100 and Value 40 give 150*40/100 =
            // 60. When Maximum equals Minimum the thumb stays at 0.
            int nThumbHeight = GetThumbHeight();

            int nThumbTop = 0;

            if (_Maximum - _Minimum > 0)
            {
                nThumbTop = (int)((float)((this.Height - nThumbHeight) * (_Value - _Minimum)) / (float)(_Maximum - _Minimum)+0.5f);
                // Keeps the thumb bottom inside the control.
                if (nThumbTop + nThumbHeight > this.Height) nThumbTop = this.Height - nThumbHeight;
            }
            return nThumbTop;
        }

        private int GetThumbHeight()
        {
            // Example: Height 200 and rate 0.25 give 50 px; if the caps total 60 px, the result is
            // raised to 60.
            int nThumbHeight = (int)(this.Height * _ThumbSizeRate + 0.5f);
            int nMinThumbHeight = GetMinScrollHeight();
            if (nThumbHeight < nMinThumbHeight) nThumbHeight = nMinThumbHeight;
            return nThumbHeight;
        }

        /// <summary>
        /// Reads Cursor.Position rather than event coordinates, so it also works from MouseEnter,
        /// which carries none. It returns -1 above the thumb, 0 on it (the bottom edge counts as on
        /// the thumb) and 1 below it.
        /// </summary>
        private int GetMousePosition()
        {
            Point pt = this.PointToClient(Cursor.Position);
            int nThumbTop = GetThumbTop();
            int nThumbHeight = GetThumbHeight();
            if (pt.Y < nThumbTop) return -1;
            if (pt.Y <= nThumbTop + nThumbHeight) return 0;
            return 1;
        }
        private void DrawScroll(Graphics g, int nThumbTop, int nThumbHeight)
        {
            // Nothing is painted at all unless all six images are set.
            if(ScrollAreaImage == null || ThumbTopImage == null || ThumbTopSpanImage == null ||
                ThumbMiddleImage == null || ThumbBottomSpanImage == null || ThumbBottomImage == null)return;

            g.InterpolationMode = InterpolationMode.NearestNeighbor;
            // Each image holds four frames side by side, so Width/4 is one frame. A 40 px strip
            // has 10 px frames, and state 2 copies source x 20..30.
            int nWidth = ScrollAreaImage.Width / 4;
            int nThumbTopWidth = ThumbTopImage.Width / 4;
            int nThumbTopSpanWidth = ThumbTopSpanImage.Width / 4;
            int nThumbMiddleWidth = ThumbMiddleImage.Width / 4;
            int nThumbBottomSpanWidth = ThumbBottomSpanImage.Width / 4;
            int nThumbBottomWidth = ThumbBottomImage.Width / 4;
            // A disabled control always uses frame column 3, whatever the mouse state.
            int nBackImgIndex = this.Enabled ? _BackState : 3;
            int nThumbTopImgIndex = this.Enabled ? _ThumbState : 3;
            int nThumbTopSpanImgIndex = this.Enabled ? _ThumbState : 3;
            int nThumbMiddleImgIndex = this.Enabled ? _ThumbState : 3;
            int nThumbBottomSpanImgIndex = this.Enabled ? _ThumbState : 3;
            int nThumbBottomImgIndex = this.Enabled ? _ThumbState : 3;

            // Copies one full-height channel frame and stretches it over the whole control height.
            SearchCommonLib.DrawImage(g, ScrollAreaImage, 0, 0, nWidth, this.Height,
                nWidth * nBackImgIndex, 0, nWidth, ScrollAreaImage.Height);
            // The thumb is skipped when hidden or when the control is shorter than the two end
            // caps.
            if (_ScrollVisible && this.Height >= this.GetMinScrollHeight())
            {
                int nY = nThumbTop;

                // The height left after the caps and the middle is split between the spans, and an
                // odd pixel goes to the bottom span. Example: thumb 50 and fixed parts 6+10+6 = 22
                // leave 28, giving 14 and 14; a thumb of 51 gives 14 and 15.
                int nThumbTopSpanHeight = (nThumbHeight - (ThumbTopImage.Height + ThumbMiddleImage.Height + ThumbBottomImage.Height)) / 2;
                int nThumbBottomSpanHeight = nThumbHeight - (ThumbTopImage.Height + ThumbMiddleImage.Height + ThumbBottomImage.Height+nThumbTopSpanHeight);

                // Each piece is drawn at the running nY, which then advances by that piece's
                // height, so the five pieces stack without gaps.
                SearchCommonLib.DrawImage(g, ThumbTopImage, 0, nY, nThumbTopWidth, ThumbTopImage.Height,
                    nThumbTopWidth * nThumbTopImgIndex, 0, nThumbTopWidth, ThumbTopImage.Height);
                nY += ThumbTopImage.Height;
                SearchCommonLib.DrawImage(g, ThumbTopSpanImage, 0, nY, nThumbTopSpanWidth, nThumbTopSpanHeight,
                    nThumbTopSpanWidth * nThumbTopSpanImgIndex, 0, nThumbTopSpanWidth, ThumbTopSpanImage.Height);
                nY += nThumbTopSpanHeight;
                SearchCommonLib.DrawImage(g, ThumbMiddleImage, 0, nY, nThumbMiddleWidth, ThumbMiddleImage.Height,
                    nThumbMiddleWidth * nThumbMiddleImgIndex, 0, nThumbMiddleWidth, ThumbMiddleImage.Height);
                nY += ThumbMiddleImage.Height;
                SearchCommonLib.DrawImage(g, ThumbBottomSpanImage, 0, nY, nThumbBottomSpanWidth, nThumbBottomSpanHeight,
                    nThumbBottomSpanWidth * nThumbBottomSpanImgIndex, 0, nThumbBottomSpanWidth, ThumbBottomSpanImage.Height);

                nY += nThumbBottomSpanHeight;
                SearchCommonLib.DrawImage(g, ThumbBottomImage, 0, nY, nThumbBottomWidth, ThumbBottomImage.Height,
                    nThumbBottomWidth * nThumbBottomImgIndex, 0, nThumbBottomWidth, ThumbBottomImage.Height);
                nY += ThumbBottomImage.Height;
            }
        }
        #endregion

        #region Override
        protected override void OnPaint(PaintEventArgs e)
        {
            // During a drag the thumb is drawn at the pointer-driven _MoveTop; otherwise its
            // position comes from Value.
            if (_ThumbState == 2)
            {
                this.DrawScroll(e.Graphics, _MoveTop, this.GetThumbHeight());

            }
            else
            {
                this.DrawScroll(e.Graphics, this.GetThumbTop(), this.GetThumbHeight());
            }
        }
        #endregion

        #region Mouse Event

        private void InitializeComponent()
        {
            this.SuspendLayout();

            this.Name = "CustomScrollBar";
            this.MouseDown += new MouseEventHandler(this.CustomScrollBar_MouseDown);
            this.MouseMove += new MouseEventHandler(this.CustomScrollBar_MouseMove);
            this.MouseUp += new MouseEventHandler(this.CustomScrollBar_MouseUp);
            this.MouseLeave += new EventHandler(this.CustomScrollBar_MouseLeave);
            this.MouseEnter += new EventHandler(this.CustomScrollBar_MouseEnter);
            this.MouseWheel += new MouseEventHandler(this.CustomScrollBar_MouseWheel);

            this.ResumeLayout(false);
        }
        /// <summary>
        /// AniPlaybox.cs의 LogView를 제외한 곳에서 LogView에서 발생한 Mouse Wheel에 대해서 LogView에서의 행동과 같은 동작 발생
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SendMouseWheelEvent(object sender, MouseEventArgs e)
        {
            // Lets another control forward its wheel events so they scroll this bar exactly as a
            // wheel over the bar would.
            this.CustomScrollBar_MouseWheel(sender, e);
        }

        private void CustomScrollBar_MouseWheel(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (!this.Visible)
                return;
            // Wheel Delta comes in multiples of 120 per notch, and a positive (upward) delta
            // lowers Value. Delta 240 with SmallChange 3 subtracts 6. Integer division makes any
            // delta under 120 in magnitude move nothing.
            this.Value -= e.Delta/120*_SmallChange;
        }

        private void CustomScrollBar_MouseEnter(object sender, EventArgs e)
        {
            _BackState = 1;
            // The thumb is highlighted on entry only if the pointer lands on it.
            if (this.GetMousePosition() == 0) _ThumbState = 1;
            this.Refresh();
        }

        private void CustomScrollBar_MouseLeave(object sender, EventArgs e)
        {
            _BackState = 0;
            _ThumbState = 0;
            this.Refresh();
        }

        private void CustomScrollBar_MouseDown(object sender, MouseEventArgs e)
        {
            // A press in the channel steps once by SmallChange toward the click; a press on the
            // thumb starts a drag instead.
            _BackState = 2;
            int nPos = this.GetMousePosition();
            switch (nPos)
            {
                case -1: this.Value -= _SmallChange; break;
                case 0:
                    // Records the drag anchors; from here MouseMove measures every offset from
                    // these values.
                    _ThumbState = 2;
                    _DownY = e.Y;
                    _DownValue = this.Value;
                    _DownTop = this.GetThumbTop();
                    _MoveTop = _DownTop;
                    this.Refresh();
                    break;
                case 1: this.Value += _SmallChange; break;
                default: break;
            }
        }

        private void CustomScrollBar_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing ends any drag. The thumb shows frame 1 regardless of where the pointer is
            // until the next MouseMove recomputes it.
            _BackState = 1;
            _ThumbState = 1;
            this.Refresh();
        }

        private void CustomScrollBar_MouseMove(object sender, MouseEventArgs e)
        {
            if (_ThumbState == 2)
            {
                int nThumbHeight = this.GetThumbHeight();
                if (this.Height - nThumbHeight > 0)
                {                    
                    // Converts pixel travel to value units as pixels * range / free track length,
                    // rounded. Example: Height 200, thumb 50, range 100 and a 30 px move give
                    // 30*100/150 = 20. The absolute value is rounded first and the sign reapplied,
                    // so up and down moves round the same way.
                    int _Distance = (int)((float)System.Math.Abs(e.Y - _DownY) * (float)(_Maximum - _Minimum) / (this.Height - nThumbHeight) + 0.5f);
                    this.Value = _DownValue + (e.Y > _DownY ? _Distance : -_Distance);
                    // The drawn thumb follows the raw pointer offset, clamped to the track,
                    // independent of any clamping or cancelling of Value.
                    _MoveTop = _DownTop + e.Y - _DownY;
                    if (_MoveTop < 0) _MoveTop = 0;
                    if (_MoveTop > this.Height - nThumbHeight) _MoveTop = this.Height - nThumbHeight;
                }
            }
            else _ThumbState = this.GetMousePosition() == 0 ? 1 : 0;
            // Repaints on every move so hover and drag frames stay current.
            this.Refresh();
        }
        #endregion

    }
}
