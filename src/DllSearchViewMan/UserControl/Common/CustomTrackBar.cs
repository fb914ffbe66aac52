/*
 * A media seek bar that paints a skinned track with a progress fill and a handle, shows
 * elapsed/total time and a speed label, and raises ProgressClick with a target position in
 * milliseconds when the user clicks or drags. Duration and Value are exposed in milliseconds but
 * kept internally as TimeSpan ticks (10,000 per millisecond). SetResize derives the track geometry
 * from the widths of panTime and lblSpeed, and painting and the mouse handlers convert between
 * pixels and ticks with that geometry. A press moves the handle at once, a drag keeps moving it,
 * and the release either raises ProgressClick or restores the earlier position. While a drag is in
 * progress, outside writes to Value are ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DllSearchViewMan {
    /// <summary>
    /// Receives the chosen position in milliseconds, computed from ticks divided by 10,000.
    /// </summary>
    public delegate void ProgressClickEventHandler(long e);

    public partial class CustomTrackBar : UserControl {
        /// <summary>
        /// Client-pixel bounds of the clickable track, written only by SetResize.
        /// </summary>
        private int _ClickAreaStartX;
        private int _ClickAreaEndX;
        private int _ClickAreaStartY;
        private int _ClickAreaEndY;

        /// <summary>
        /// Raised only from MouseUp, while PlayStatus is true and after a press that started inside
        /// the click area.
        /// </summary>
        public event ProgressClickEventHandler ProgressClick;

        private TimeSpan _Duration = new TimeSpan(0);

        private int _Speed;

        /// <summary>
        /// _PreValue holds the position before the last Value write or press and is restored when a
        /// seek past the progress fill is refused; _Value is the current position in ticks.
        /// </summary>
        private long _PreValue;
        private long _Value;

        /// <summary>
        /// Percentage from 0 to 100 of the track drawn with the filled center image.
        /// </summary>
        private int _Progress;

        private Color _ProgressBackColor = Color.Gray;
        private Color _ProgressBarColor = Color.Green;
        private Color _ProgressPositionColor = Color.Red;

        private bool _UseProgress;
        private bool _PlayStatus;

        private Image imgSliderBgLeft;
        private Image imgSliderBgCenter;
        private Image imgSliderBgCenterEmpty;
        private Image imgSliderBgRight;
        /// <summary>
        /// Sprite strip of equal frames laid side by side, each Width / 4 wide; Paint picks frame 0
        /// while playing, frame 1 when stopped or with no duration, and frame 2 when hovered or
        /// dragging.
        /// </summary>
        private Image imgSliderBar;

        private int _TrackBarWidth = 100;
        private int _TrackBarHeight = 10;

        /// <summary>
        /// Last computed handle position; the Value setter compares against it so it repaints only
        /// when the handle actually moves by a pixel.
        /// </summary>
        private Point trbPosition;

        /// <summary>
        /// enableDrag is set when a press lands in the click area while playing; doDrag becomes
        /// true once the left button moves after such a press and blocks the Value setter.
        /// </summary>
        private bool doDrag;
        private bool enableDrag;

        private bool _isSliserBarHover;

        public CustomTrackBar() {
            InitializeComponent();


            imgSliderBgLeft = DllSearchViewMan.Properties.Resources.video_slider_bg_left;
            imgSliderBgCenter = DllSearchViewMan.Properties.Resources.video_slider_bg_center;
            imgSliderBgCenterEmpty = DllSearchViewMan.Properties.Resources.video_slider_bg_center_empty;
            imgSliderBgRight = DllSearchViewMan.Properties.Resources.video_slider_bg_right;
            imgSliderBar = DllSearchViewMan.Properties.Resources.video_slider_handle;
        }

        /// <summary>
        /// Example: setting 90000 stores 900,000,000 ticks and shows a total of 00:01:30; every set
        /// also resets Speed and Value to 0, which refreshes the label, the time text and the
        /// handle.
        /// </summary>
        public long Duration {
            get {
                return _Duration.Ticks / 10000;
            }
            set {
                _Duration = new TimeSpan(value * 10000);

                this.Speed = 0;
                this.Value = 0;
            }
        }

        public int Speed {
            get {
                return _Speed;
            }
            set {
                this._Speed = value;

                SetSpeedText();

                this.Invalidate();
            }
        }

        /// <summary>
        /// Speed 2 gives "x2▶", -4 gives "◀x4", and zero or a stopped state gives an empty label;
        /// changing PlayStatus alone does not call this, so the label follows PlayStatus only on
        /// the next Speed write.
        /// </summary>
        private void SetSpeedText() {
            if (_PlayStatus) {
                if (this._Speed > 0) {
                    this.lblSpeed.Text = "x" + this._Speed.ToString() + "▶";
                }
                else if (this._Speed < 0) {
                    this.lblSpeed.Text = "◀x" + Math.Abs(this._Speed).ToString();
                }
                else {
                    this.lblSpeed.Text = "";
                }
            }
            else {
                this.lblSpeed.Text = "";
            }
        }

        /// <summary>
        /// Input is milliseconds, clamped to 0..Duration; for example, with Duration 60000 a write
        /// of 70000 stores the full duration and reads back 60000.
        /// </summary>
        public long Value {
            get {
                return _Value / 10000;
            }
            set {
                if (!this.doDrag) {
                    _PreValue = _Value;

                    if (value < 0) {
                        _Value = 0;
                    }
                    else if ((_Duration.Ticks) < (value * 10000)) {
                        _Value = _Duration.Ticks;
                    }
                    else {
                        _Value = value * 10000;
                    }

                    Point tmpPos = GetTrackBarPosition();
                    if ((trbPosition.X != tmpPos.X) || (trbPosition.Y != tmpPos.Y)) {
                        trbPosition = tmpPos;
                        this.Invalidate();
                    }

                    // The time text is refreshed on every accepted write, even when the handle
                    // stays on the same pixel.
                    SetTimeText();
                }
            }
        }

        /// <summary>
        /// With UseProgress off, reads return 100 and writes are ignored; otherwise input is
        /// clamped, so 150 becomes 100 and -5 becomes 0.
        /// </summary>
        public int Progress {
            get {
                if (this._UseProgress) {
                    return this._Progress;
                }
                else {
                    return 100;
                }
            }
            set {
                if (this._UseProgress) {
                    if (value < 0) {
                        value = 0;
                    }
                    else if (value > 100) {
                        value = 100;
                    }

                    if (this._Progress != value) {
                        this._Progress = value;
                        this.Invalidate();
                    }
                }
            }
        }

        public bool UseProgress {
            get {
                return this._UseProgress;
            }
            // Turning UseProgress on starts the fill empty and turning it off fills the whole
            // track.
            set {
                if (this._UseProgress != value) {
                    this._UseProgress = value;
                    if (value) {
                        this._Progress = 0;
                    }
                    else {
                        this._Progress = 100;
                    }

                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Hours come from the floored TotalHours, so a 25-hour duration shows 25:00:00 instead of
        /// wrapping to 01:00:00.
        /// </summary>
        private void SetTimeText() {
            String strTotal = string.Format("{0}:{1:00}:{2:00}",
                                                Math.Floor(_Duration.TotalHours).ToString("00"),
                                                _Duration.Minutes,
                                                _Duration.Seconds);

            TimeSpan cur = new TimeSpan(_Value);
            String strCurrent = Math.Floor(cur.TotalHours).ToString("00") + ":" +
                                                cur.Minutes.ToString("00") + ":" +
                                                cur.Seconds.ToString("00");

            lblPlayTime.Text = strCurrent + "/" + strTotal;
        }

        public bool PlayStatus {
            get {
                return this._PlayStatus;
            }
            set {
                this._PlayStatus = value;
                this.Invalidate();
            }
        }

        public Color ProgressBackColor {
            get {
                return this._ProgressBackColor;
            }
            set {
                this._ProgressBackColor = value;
            }
        }

        public Color ProgressBarColor {
            get {
                return this._ProgressBarColor;
            }
            set {
                this._ProgressBarColor = value;
            }
        }

        public Color ProgressPositionColor {
            get {
                return this._ProgressPositionColor;
            }
            set {
                this._ProgressPositionColor = value;
            }
        }

        #region Override...
        /// <summary>
        /// The background spans from 5 px before the track start to 5 px past its end; with a track
        /// width of 200 and Progress 50, the filled part is (200 - 2 + 10) * 50 / 100 = 104 px wide
        /// over the empty image.
        /// </summary>
        private void CustomTrackBar_Paint(object sender, PaintEventArgs e) {
            Graphics g = e.Graphics;

            //  Draw sliderBg
            g.DrawImage(imgSliderBgLeft, this._ClickAreaStartX - 5, (this.Height - imgSliderBgLeft.Height) / 2);
            g.DrawImage(imgSliderBgCenterEmpty, this._ClickAreaStartX + 2 - 5, (this.Height - imgSliderBgCenter.Height) / 2, this._TrackBarWidth - 2 + 10, imgSliderBgCenter.Height);
            g.DrawImage(imgSliderBgCenter, this._ClickAreaStartX + 2 - 5, (this.Height - imgSliderBgCenter.Height) / 2, (this._TrackBarWidth - 2 + 10) * this._Progress / 100, imgSliderBgCenter.Height);
            g.DrawImage(imgSliderBgRight, this._ClickAreaStartX + this._TrackBarWidth + 5, (this.Height - imgSliderBgRight.Height) / 2);

            // Recomputed here so trbPosition matches what was just drawn.
            trbPosition = GetTrackBarPosition();
            Rectangle imgRect = new Rectangle(trbPosition.X, trbPosition.Y, imgSliderBar.Width / 4, imgSliderBar.Height);
            if (this._PlayStatus && (_Duration.Ticks > 0)) {
                if ((this._isSliserBarHover) || (doDrag)) {
                    g.DrawImage(imgSliderBar, imgRect, imgSliderBar.Width / 4 * 2, 0, imgSliderBar.Width / 4, imgSliderBar.Height, GraphicsUnit.Pixel);
                }
                else {
                    g.DrawImage(imgSliderBar, imgRect, 0, 0, imgSliderBar.Width / 4, imgSliderBar.Height, GraphicsUnit.Pixel);
                }
            }
            else {
                g.DrawImage(imgSliderBar, imgRect, imgSliderBar.Width / 4, 0, imgSliderBar.Width / 4, imgSliderBar.Height, GraphicsUnit.Pixel);
            }
        }
        #endregion


        /// <summary>
        /// Maps _Value to pixels through a decimal so that ticks times width cannot overflow a
        /// long; for example, half the duration on a 200 px track gives 100, and subtracting (frame
        /// width - 3) / 2 centers the handle frame on that point.
        /// </summary>
        private Point GetTrackBarPosition() {
            int width = 0;
            if (_Duration.Ticks > 0) {
                width = (int)((decimal)_Value * this._TrackBarWidth / _Duration.Ticks);
            }

            int pos = width + this._ClickAreaStartX - ((imgSliderBar.Width / 4 - 3) / 2);
            return new Point(pos, (this.Height - imgSliderBar.Height + 3) / 2);
        }

        private void CustomTrackBar_Resize(object sender, EventArgs e) {
            SetResize();
        }

        private void panTime_Resize(object sender, EventArgs e) {
            SetResize();
        }

        private void lblSpeed_Resize(object sender, EventArgs e) {
            SetResize();
        }

        /// <summary>
        /// Enforces a minimum size of 200 x 14, pins lblSpeed to the right edge and gives the track
        /// the space between the two labels; for example, Width 477 with panTime 105 and lblSpeed
        /// 37 gives a track width of 331, from x 107 to x 438, and y runs from 5 to Height - 5.
        /// </summary>
        private void SetResize() {
            if (this.Height < 14) {
                this.Height = 14;
            }
            if (this.Width < 200) {
                this.Width = 200;
            }

            lblSpeed.Location = new Point(this.Width - lblSpeed.Width, lblSpeed.Location.Y);

            this._TrackBarWidth = this.Width - panTime.Width - lblSpeed.Width - 4;
            this._TrackBarHeight = this.Height - 10;
            this._ClickAreaStartX = panTime.Width + 2;
            this._ClickAreaEndX = panTime.Width + 2 + this._TrackBarWidth;
            this._ClickAreaStartY = 5;
            this._ClickAreaEndY = 5 + this._TrackBarHeight;
        }

        /// <summary>
        /// Any button pressed inside the track jumps the handle to the click; for example, x 272 on
        /// a track from 107 with width 331 maps to about half the duration. ProgressClick waits for
        /// MouseUp.
        /// </summary>
        private void CustomTrackBar_MouseDown(object sender, MouseEventArgs e) {
            doDrag = false;
            enableDrag = false;

            if (this._PlayStatus) {
                if ((e.X >= _ClickAreaStartX) &&
                (e.X <= _ClickAreaEndX) &&
                (e.Y >= _ClickAreaStartY) &&
                (e.Y <= _ClickAreaEndY)) {
                    enableDrag = true;
                    _PreValue = _Value;

                    // 클릭 위치로 이동
                    long curPos = (long)((decimal)(e.X - _ClickAreaStartX) * _Duration.Ticks / _TrackBarWidth);
                    _Value = curPos;
                    _isSliserBarHover = true;
                    this.Invalidate();

                    SetTimeText();
                }
            }
        }

        /// <summary>
        /// A drag uses the release x clamped to the track, while a plain click counts only if the
        /// release is also inside the click area; either way, a point past the right edge of the
        /// progress fill restores _PreValue instead of raising the event.
        /// </summary>
        private void CustomTrackBar_MouseUp(object sender, MouseEventArgs e) {
            if (this._PlayStatus) {
                if (ProgressClick != null) {
                    if (enableDrag) {
                        if (this.doDrag) {
                            doDrag = false;

                            // 범위 체크
                            int startX = e.X;
                            if (startX < _ClickAreaStartX) {
                                startX = _ClickAreaStartX;
                            }
                            else if (startX > _ClickAreaEndX) {
                                startX = _ClickAreaEndX;
                            }

                            // 현재 재생중인 위치보다 앞 부분까지만 이동
                            if (_UseProgress && (startX > ((_ClickAreaStartX + 2 - 5) + (((this._TrackBarWidth - 2 + 10) * this._Progress) / 100)))) {
                                _Value = _PreValue;
                                this.Invalidate();

                                SetTimeText();
                            }
                            else {
                                // 이벤트 콜백
                                long curPos = (long)((decimal)(startX - _ClickAreaStartX) * _Duration.Ticks / _TrackBarWidth);
                                ProgressClick(curPos / 10000);
                            }
                        }
                        else {
                            if ((e.X >= _ClickAreaStartX) &&
                                (e.X <= _ClickAreaEndX) &&
                                (e.Y >= _ClickAreaStartY) &&
                                (e.Y <= _ClickAreaEndY)) {

                                // 현재 재생중인 위치보다 앞 부분까지만 이동
                                if (_UseProgress && (e.X > ((_ClickAreaStartX + 2 - 5) + (((this._TrackBarWidth - 2 + 10) * this._Progress) / 100)))) {
                                    _Value = _PreValue;
                                    this.Invalidate();

                                    SetTimeText();
                                }
                                else {
                                    // 이벤트 콜백
                                    long curPos = (long)((decimal)(e.X - _ClickAreaStartX) * _Duration.Ticks / _TrackBarWidth);
                                    ProgressClick(curPos / 10000);
                                }
                            }
                        }
                    }
                }
            }
            // Cleared on every release so later Value writes from playback take effect again.
            doDrag = false;
        }

        /// <summary>
        /// A left-button drag only moves the handle and the time text; the event is raised on
        /// release, and the hover state is updated on every move whatever the button.
        /// </summary>
        private void CustomTrackBar_MouseMove(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Left) {
                if (this._PlayStatus) {
                    if (enableDrag) {
                        this.doDrag = true;

                        // 범위 체크
                        int startX = e.X;
                        if (startX < _ClickAreaStartX) {
                            startX = _ClickAreaStartX;
                        }
                        else if (startX > _ClickAreaEndX) {
                            startX = _ClickAreaEndX;
                        }

                        long curPos = (long)((decimal)(startX - _ClickAreaStartX) * _Duration.Ticks / _TrackBarWidth);
                        _Value = curPos;
                        this.Invalidate();

                        SetTimeText();
                    }
                }
            }
            
            if (this._PlayStatus) {
                Point posPosition = GetTrackBarPosition();

                if (CheckMouseOnTrackBar()) {
                    if (!this._isSliserBarHover) {
                        this._isSliserBarHover = true;
                        this.Invalidate();
                    }
                }
                else {
                    if (this._isSliserBarHover) {
                        this._isSliserBarHover = false;
                        this.Invalidate();
                    }
                }
            }
            else {
                this._isSliserBarHover = false;
            }
        }

        /// <summary>
        /// Reads the live cursor position through Control.MousePosition, converted to client
        /// coordinates, and tests it against one handle frame, edges included.
        /// </summary>
        private bool CheckMouseOnTrackBar() {
            Point trbPos = GetTrackBarPosition();
            Point cursorPos = this.PointToClient(new Point(Control.MousePosition.X, Control.MousePosition.Y));

            if ((trbPos.X <= cursorPos.X && trbPos.X + (imgSliderBar.Width / 4) >= cursorPos.X) &&
                (trbPos.Y <= cursorPos.Y && trbPos.Y + imgSliderBar.Height >= cursorPos.Y)) {
                return true;
            }
            else {
                return false;
            }
        }

        /// <summary>
        /// Clears the hover state so the handle returns to its normal frame once the pointer leaves
        /// the control.
        /// </summary>
        private void CustomTrackBar_MouseLeave(object sender, EventArgs e) {
            this._isSliserBarHover = false;
            this.Invalidate();
        }
    }
}
