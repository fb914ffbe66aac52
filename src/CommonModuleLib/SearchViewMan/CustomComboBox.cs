/*
 * Draws a skinned drop-down selector and manages its item list. When closed, the control is a
 * picture box that paints one cached bitmap built from four-frame sprite strips. The frame is
 * chosen by a state of 0 (idle), 1 (hover) or 2 (open), and a label on top shows the selected
 * item's text. Opening the list shows a separate borderless, top-most form holding a text box, a
 * panel of ten reused row labels and a scroll bar; scrolling refills the rows from the item
 * collection or from a filtered index list. Mouse handlers move the state, and each state or look
 * change rebuilds the bitmap, which is only drawn once the first paint has run.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using CommonLib;

namespace DllSearchViewMan
{
    public class CustomComboBox : PictureBox
    {
        #region Private Variables
        private Label lblText = null;
        private TextBox txtBox = null;
        /// <summary>
        /// Separate top-level form, not a child of this control, so the list is not clipped by the
        /// parent window; Dispose releases it explicitly.
        /// </summary>
        private Form frmList = null;
        private Panel pnlListMain = null;
        private Panel pnlList = null;
        /// <summary>
        /// Ten fixed row labels at a 25-pixel pitch; each Tag holds the source index of the item
        /// shown, or -1 for an empty row. Rows are reused, never added, so a longer list scrolls
        /// through them.
        /// </summary>
        private Label[] lblItemList = null;
        private CustomVScrollBar vScroll = null;

        private Image[] _BackgroundImageSet = null;     // 0: Left Side
        private Image[] _DropDownAreaImageSet = null;   // 0: Arrow Image 1: Box Image
        private Color[] _DropDownListColor = null;      // 0: Item Backcolor 1: Border Color 2: Dot Color 3: Highlight Color
        private Color[] _ForeColorSet = null;
        /// <summary>
        /// 0 idle, 1 hovered, 2 list open; also used as the frame index into each four-frame sprite
        /// strip and into ForeColorSet.
        /// </summary>
        private int _State = 0;
        private int _StateArrow = 0;
        private bool _SearchEnabled = false;
        private int _Direction = 0; // Direction of Drop Down (0: ComboBox Down, 1: ComboBox Up)

        public event EventHandler SelectionChanged = null;

        public Collection<object> _ObjectList = new Collection<object>();
        private int _SelectedIndex = -1;

        /// <summary>
        /// Source indices of items matching the current filter text; left empty when the whole list
        /// is shown, in which case row i maps straight to item i plus the scroll value.
        /// </summary>
        private Collection<int> _SearchList = new Collection<int>();
        private int _HorizontalMargin = 3;

        /// <summary>
        /// Stays false until the first OnPaint, so images set during construction or layout are not
        /// composed before the control can draw them.
        /// </summary>
        private bool _StartPaint = false;
        /// <summary>
        /// Composite of all skin parts at the current size and state; rebuilt by
        /// UpdateBackgroundImage and only painted by OnPaint.
        /// </summary>
        private Image _ControlImage = null;

        private IContainer components = null;
        #endregion

        #region Constructors
        public CustomComboBox()
        {
            InitializeComponent();

            // txtBox
            this.txtBox = new TextBox();
            this.txtBox.BorderStyle = BorderStyle.None;
            this.txtBox.Visible = false;
            this.txtBox.TabIndex = 0;
            this.txtBox.Text = "";
            this.txtBox.ShortcutsEnabled = true;
            this.txtBox.TextAlign = HorizontalAlignment.Center;
            this.txtBox.TextChanged += new EventHandler(txtBox_TextChanged);
            this.txtBox.MouseLeave += new EventHandler(txtBox_MouseLeave);
            this.txtBox.MouseDown += new MouseEventHandler(txtBox_MouseDown);
            this.txtBox.MouseUp += new MouseEventHandler(txtBox_MouseUp);
            this.txtBox.MouseEnter += new EventHandler(txtBox_MouseEnter);
            this.txtBox.KeyDown += new KeyEventHandler(txtBox_KeyDown);
            this.txtBox.MouseWheel += new MouseEventHandler(txtBox_MouseWheel);

            // pnlList
            this.pnlList = new Panel();
            this.pnlList.Visible = true;
            this.pnlList.Paint += new PaintEventHandler(pnlList_Paint);
            this.pnlList.Click += new EventHandler(pnlList_Click);

            // lblItemList
            this.lblItemList = new Label[10];
            // Row i sits at y = 25 * i and gets height 24 in SetList, leaving a one-pixel gap
            // where pnlList_Paint draws the separator.
            for (int i = 0; i < this.lblItemList.Length; i++)
            {
                this.lblItemList[i] = new Label();
                this.lblItemList[i].AutoSize = false;
                this.lblItemList[i].TextAlign = ContentAlignment.MiddleLeft;
                this.lblItemList[i].Text = "";
                this.lblItemList[i].Tag = -1;
                this.lblItemList[i].Click += new EventHandler(lblItem_Click);
                this.lblItemList[i].MouseEnter += new EventHandler(lblItem_MouseEnter);
                this.lblItemList[i].MouseLeave += new EventHandler(lblItem_MouseLeave);
                this.lblItemList[i].SetBounds(0, 25 * i, 0, 0, BoundsSpecified.Location);
                this.pnlList.Controls.Add(lblItemList[i]);
            }

            // vScroll
            this.vScroll = new CustomVScrollBar();
            this.vScroll.Visible = false;
            this.vScroll.Enabled = false;
            this.vScroll.ScrollVisible = true;
            this.vScroll.ValueChanged += new EventHandler(vScroll_ValueChanged);

            // pnlListMain
            this.pnlListMain = new Panel();
            this.pnlListMain.Visible = true;
            this.pnlListMain.Paint += new PaintEventHandler(pnlListMain_Paint);
            this.pnlListMain.SizeChanged += new EventHandler(pnlListMain_SizeChanged);
            this.pnlListMain.Controls.Add(pnlList);
            this.pnlListMain.Controls.Add(vScroll);

            // frmList
            this.frmList = new Form();
            this.frmList.TopMost = true;
            this.frmList.FormBorderStyle = FormBorderStyle.None;
            this.frmList.AutoScaleMode = AutoScaleMode.None;
            this.frmList.ShowInTaskbar = false;
            this.frmList.StartPosition = FormStartPosition.Manual;
            // Areas of the form painted in its own background colour match the transparency key
            // and show through, so only the panel and text box appear.
            this.frmList.TransparencyKey = this.frmList.BackColor;
            this.frmList.SizeChanged += new EventHandler(frmList_SizeChanged);
            this.frmList.VisibleChanged += new EventHandler(frmList_VisibleChanged);
            this.frmList.Activated += new EventHandler(frmList_Activated);
            this.frmList.Deactivate += new EventHandler(frmList_Deactivate);

            this.frmList.Controls.Add(this.txtBox);
            this.frmList.Controls.Add(this.pnlListMain);
            // Showing and hiding the form at zero opacity makes it create its window up front
            // without appearing on screen.
            this.frmList.Opacity = 0;
            this.frmList.Visible = true;
            this.frmList.Visible = false;
            this.frmList.Opacity = 100;
        }
        #endregion

        #region Public Properties
        #region UI Design
        public Image[] BackgroundImageSet
        {
            get
            {
                return _BackgroundImageSet;
            }
            set
            {
                _BackgroundImageSet = value;
                // Each look setter rebuilds the composite, which does nothing until the first
                // paint and until both image sets are present.
                UpdateBackgroundImage();
            }
        }

        public Image[] DropDownAreaImageSet
        {
            get
            {
                return _DropDownAreaImageSet;
            }
            set
            {
                _DropDownAreaImageSet = value;
                UpdateBackgroundImage();
            }
        }

        public Color[] DropDownListColor
        {
            get
            {
                return _DropDownListColor;
            }
            set
            {
                _DropDownListColor = value;
                if (_DropDownListColor != null)
                    pnlList.BackColor = _DropDownListColor[0];
                UpdateBackgroundImage();
            }
        }

        public Color[] ForeColorSet
        {
            get
            {
                return _ForeColorSet;
            }
            set
            {
                _ForeColorSet = value;
                for (int i = 0; i < this.lblItemList.Length; i++)
                    this.lblItemList[i].ForeColor = _ForeColorSet[0];
                UpdateBackgroundImage();
            }
        }
        #endregion

        public void SetTextColor(Color txtColor)
        {
            lblText.ForeColor = txtColor;
            txtBox.ForeColor = txtColor;
        }

        public int SelectedIndex
        {
            get
            {
                return _SelectedIndex;
            }
            set
            {
                // Out-of-range values are ignored and leave the selection unchanged; setting the
                // current index again only refreshes the text, without raising SelectionChanged.
                if (value >= 0 && value < _ObjectList.Count)
                {
                    if (_SelectedIndex != value)
                    {
                        _SelectedIndex = value;
                        UpdateText();
                        if (SelectionChanged != null)
                            SelectionChanged(this, EventArgs.Empty);
                    }
                    else
                        UpdateText();
                }
            }
        }

        public void UpdateText()
        {
            // Does nothing when nothing is selected, so the label keeps whatever text it had.
            if (_SelectedIndex >= 0 && _SelectedIndex < _ObjectList.Count)
                lblText.Text = _ObjectList[_SelectedIndex].ToString();
        }

        public bool SearchEnabled
        {
            get
            {
                return _SearchEnabled;
            }
            set
            {
                _SearchEnabled = value;
            }
        }
        
        public int Direction
        {
            get
            {
                return _Direction;
            }
            set
            {
                _Direction = value;
            }
        }
        #endregion

        #region Public Methods
        #region Collection Methods
        public int Count
        {
            get
            {
                return _ObjectList.Count;
            }
        }

        public void Clear()
        {
            // Clears without raising SelectionChanged.
            _ObjectList.Clear();
            lblText.Text = "";
            _SelectedIndex = -1;
        }

        public void Add(object obj)
        {
            _ObjectList.Add(obj);
        }

        public void Insert(int index, object obj)
        {
            if (index >= 0 && index <= _ObjectList.Count)
                _ObjectList.Insert(index, obj);
        }

        public int IndexOf(object obj)
        {
            return _ObjectList.IndexOf(obj);
        }

        public void Remove(object obj)
        {
            // An object not in the list gives index -1, which RemoveAt ignores.
            RemoveAt(IndexOf(obj));
        }

        public void RemoveAt(int index)
        {
            if (index >= 0 && index < _ObjectList.Count )
            {
                _ObjectList.RemoveAt(index);
                // Keeps the selection on the same item: with item 5 selected, removing item 2
                // moves the selection to 4, while removing the selected item itself clears it,
                // with no SelectionChanged event.
                if (Count == 0 || index == _SelectedIndex)
                {
                    lblText.Text = "";
                    _SelectedIndex = -1;
                }
                else if (index < _SelectedIndex)
                    _SelectedIndex--;
            }
        }

        public object GetObject(int index)
        {
            // Returns null for any out-of-range index, including -1, so GetSelectedObject gives
            // null when nothing is selected.
            if (index >= 0 && index < _ObjectList.Count )
                return _ObjectList[index];
            return null;
        }

        public object GetSelectedObject()
        {
            return GetObject(SelectedIndex);
        }
        #endregion

        #region Control Properties
        public override Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
                // Pushes the font to the text label, search box and all ten rows, so the widths
                // measured in SetList match what is drawn.
                lblText.Font = value;
                txtBox.Font = value;
                for (int i = 0; i < this.lblItemList.Length; i++)
                    this.lblItemList[i].Font = value;
            }
        }

        public int HorizontalMargin
        {
            get
            {
                return _HorizontalMargin;
            }
            set
            {
                _HorizontalMargin = value;
                // Padding starts the row text 4 pixels left of the margin; the text label is then
                // laid out again for the new margin.
                for (int i = 0; i < this.lblItemList.Length; i++)
                    this.lblItemList[i].Padding = new Padding(this.HorizontalMargin - 4, 0, 0, 0);
                CustomComboBox_SizeChanged(this, EventArgs.Empty);
            }
        }

        public Image ScrollAreaImage
        {
            get
            {
                return vScroll.ScrollAreaImage;
            }
            set
            {
                vScroll.ScrollAreaImage = value;
            }
        }

        public Image ThumbTopImage
        {
            get
            {
                return vScroll.ThumbTopImage;
            }
            set
            {
                vScroll.ThumbTopImage = value;
            }
        }

        public Image ThumbTopSpanImage
        {
            get
            {
                return vScroll.ThumbTopSpanImage;
            }
            set
            {
                vScroll.ThumbTopSpanImage = value;
            }
        }

        public Image ThumbMiddleImage
        {
            get
            {
                return vScroll.ThumbMiddleImage;
            }
            set
            {
                vScroll.ThumbMiddleImage = value;
            }
        }

        public Image ThumbBottomImage
        {
            get
            {
                return vScroll.ThumbBottomImage;
            }
            set
            {
                vScroll.ThumbBottomImage = value;
            }
        }

        public Image ThumbBottomSpanImage
        {
            get
            {
                return vScroll.ThumbBottomSpanImage;
            }
            set
            {
                vScroll.ThumbBottomSpanImage = value;
            }
        }

        #endregion
        #endregion

        #region Protected Methods
        protected override void OnPaint(PaintEventArgs e)
        {
            // The first paint only enables composition and builds the bitmap, whose Invalidate
            // triggers a second paint that actually draws it.
            if (!_StartPaint)
            {
                _StartPaint = true;
                UpdateBackgroundImage();
                return;
            }

            base.OnPaintBackground(e); // 배경 투명처리
            e.Graphics.DrawImage(_ControlImage, 0, 0);
        }
        #endregion

        #region Private Methods
        private void UpdateBackgroundImage()
        {
            // Nothing is composed before the first paint or while either image set is missing.
            if (_StartPaint && _BackgroundImageSet != null && _DropDownAreaImageSet != null)
            {
                _ControlImage = new Bitmap(this.Width, this.Height);
                Graphics g = Graphics.FromImage(_ControlImage);

                if (_BackgroundImageSet[0] != null && _DropDownAreaImageSet[1] != null)
                {
                    // Left Side
                    int w = _BackgroundImageSet[0].Width / 4;
                    int h = _BackgroundImageSet[0].Height;
                    int x = _State * _BackgroundImageSet[0].Width / 4;
                    SearchCommonLib.DrawImage(g, _BackgroundImageSet[0], 0, 0, 1, 1, x, 0, w, h);

                    // Box Area
                    int w1 = _BackgroundImageSet[1].Width / 4;
                    int h1 = _BackgroundImageSet[1].Height;
                    int x1 = _State * _BackgroundImageSet[1].Width / 4;
                    // Tiled from x = 1 across the full width and height; the drop-down piece drawn
                    // next covers its right end.
                    SearchCommonLib.DrawImage(g, _BackgroundImageSet[1], 1, 0, this.Width, this.Height, x1, 0, w1, h1);

                    // Drop Down Area
                    int w2 = _DropDownAreaImageSet[1].Width / 4;
                    int h2 = _DropDownAreaImageSet[1].Height;
                    int x2 = _State * _DropDownAreaImageSet[1].Width / 4;
                    // One frame of the box image pinned so its right edge meets the control's
                    // right edge.
                    int x3 = _ControlImage.Width - w2;
                    SearchCommonLib.DrawImage(g, _DropDownAreaImageSet[1], x3, 0, w2, h2, x2, 0, w2, h2);
                }

                if (_ForeColorSet != null)
                    lblText.ForeColor = txtBox.ForeColor = _ForeColorSet[_State];

                // Invalidate makes OnPaint draw the new bitmap.
                Invalidate();
                g.Dispose();
            }
        }

        private void CustomComboBox_VisibleChanged(object sender, EventArgs e)
        {
            // Layout is redone on becoming visible, since SizeChanged skips it while hidden.
            if (this.Visible)
                CustomComboBox_SizeChanged(this, EventArgs.Empty);
        }

        private void CustomComboBox_SizeChanged(object sender, EventArgs e)
        {
            if (this.Visible)
            {
                // Width of one arrow frame, or 15 pixels without an arrow image; this and the box
                // frame width are taken off the label's room. With Width 120, margin 3, arrow
                // frame 15 and box frame 10, the label starts at x = 10 and is 89 wide.
                int w = _DropDownAreaImageSet[0] != null ? _DropDownAreaImageSet[0].Width / 4 : 15;
                lblText.SetBounds(
                        _HorizontalMargin - 3 + _BackgroundImageSet[1].Width / 4, 
                        (this.Height - this.Font.Height) / 2, 
                        this.Width - _HorizontalMargin * 2 - w - _BackgroundImageSet[1].Width / 4,
                        this.Font.Height + 3);  // Mono's label draws no text in a box only the font's height tall
                
                UpdateBackgroundImage();
            }
        }

        private void CustomComboBox_MouseDown(object sender, MouseEventArgs e)
        {
            // Any press first hides the open list.
            frmList.Visible = false;

            int w = _DropDownAreaImageSet[0] != null ? _DropDownAreaImageSet[0].Width / 4 : 15;
            // Without search the whole control toggles the list; with search only a press inside
            // the arrow frame at the right edge does.
            if (SearchEnabled == false || (e.X > Width - w - 1 && e.X < Width)) // OnMouseClick
            {
                // Any state but open opens the list (2); open closes it to hover (1).
                int state = _State != 2 ? 2 : 1;
                txtBox.Visible = false;
                // Fills the rows with every item before showing, so the form already has its final
                // size when frmList_VisibleChanged positions it.
                SetList("");
                frmList.Visible = (state == 2);
                lblText.Visible = true;
                _State = state;
                _StateArrow = state;
                UpdateBackgroundImage();
            }
        }

        private void CustomComboBox_MouseUp(object sender, MouseEventArgs e)
        {
            // After a press that did not open the list, returns to hover and notes whether the
            // pointer is over the arrow area.
            if (_State != 1 && _State != 2)
            {
                _State = 1;

                _StateArrow = 0;
                int w = _DropDownAreaImageSet[0] != null ? _DropDownAreaImageSet[0].Width / 4 : 15;
                if (e.X > Width - w - 1 && e.X < Width)
                    _StateArrow = 1;

                UpdateBackgroundImage();
            }
        }

        private void CustomComboBox_MouseMove(object sender, MouseEventArgs e)
        {
            // Tracks whether the pointer is over the arrow area while the list is closed,
            // rebuilding the bitmap only when that changes.
            if (_State != 2 && _State != 2)
            {
                int stateArrow = 0;
                int w = _DropDownAreaImageSet[0] != null ? _DropDownAreaImageSet[0].Width / 4 : 15;
                if (e.X > Width - w - 1 && e.X < Width)
                    stateArrow = (_StateArrow == 0) ? 1 : _StateArrow;
                if (_StateArrow != stateArrow)
                {
                    _StateArrow = stateArrow;
                    UpdateBackgroundImage();
                }
            }
        }

        private void CustomComboBox_MouseEnter(object sender, EventArgs e)
        {
            if (_State != 1 && _State != 2)
            {
                _State = 1;
                UpdateBackgroundImage();
            }
        }

        private void CustomComboBox_MouseLeave(object sender, EventArgs e)
        {
            // Leaving drops back to idle unless the list is open, so an open combo keeps its open
            // frame.
            if (_State != 0 && _State != 2)
            {
                _State = 0;
                _StateArrow = 0;
                UpdateBackgroundImage();
            }
        }

        private void CustomComboBox_EnabledChanged(object sender, EventArgs e)
        {
            UpdateBackgroundImage();
        }

        /// <summary>
        /// Refills the ten rows for a filter key and resizes the list form. A null key shows no
        /// rows and shrinks the form to the combo's own area, and an empty key shows every item.
        /// Any other key keeps items whose text contains it, ignoring case, and records their
        /// indices in _SearchList.
        /// </summary>
        private void SetList(string key)
        {
            int w = this.Width - 2;
            int h = this.Height - 1;
            int n = 0;

            _SearchList.Clear();

            // Clears every row first, so rows past the last match stay empty with Tag -1.
            for (int i = 0; i < lblItemList.Length; i++)
            {
                lblItemList[i].Text = "";
                lblItemList[i].Tag = -1;
                lblItemList[i].BackColor = Color.Transparent;
                lblItemList[i].ForeColor = _ForeColorSet[0];
            }

            if (key != null)
            {
                int maxStrLen = 0;
                for (int i = 0; i < _ObjectList.Count; i++)
                {
                    string name = _ObjectList[i].ToString();
                    if (key == "" || name.ToUpper().Contains(key.ToUpper()))
                    {
                        // Only a real filter records indices; with the empty key _SearchList stays
                        // empty and scrolling maps rows directly to items.
                        if (key != "")
                            _SearchList.Add(i);
                        if (n < lblItemList.Length)
                        {
                            lblItemList[n].Text = name;
                            lblItemList[n].Tag = i;
                        }
                        // Width follows the name with the most characters, measured in the current
                        // font, which need not be the widest one in pixels.
                        if (maxStrLen < name.Length)
                        {
                            w = CommonLib.CommUtil.MeasureString(name, Font).Width + HorizontalMargin * 2 - 8;
                            maxStrLen = name.Length;
                        }
                        n++;
                    }
                }

                // More than ten matches turns on the scroll bar. This is set before
                // frmList.SetBounds below, because its resize handlers read vScroll.Enabled to lay
                // out the panels.
                vScroll.Enabled = (n > lblItemList.Length);
                vScroll.Visible = vScroll.Enabled;
                if (vScroll.Enabled)
                {
                    // The list is at least as wide as the control less 11 pixels, which leaves
                    // room for the 9-pixel scroll bar and two border pixels.
                    if (w < Width - 11)
                        w = Width - 11;

                    vScroll.Minimum = 0;
                    // Scrolling stops when the last ten matches are showing: 30 matches give a
                    // range of 0 to 20 and a thumb of 10/30 of the track.
                    vScroll.Maximum = n - lblItemList.Length;
                    vScroll.SmallChange = 1;
                    vScroll.ThumbSizeRate = (float)lblItemList.Length / n;
                    // Centres the selection: with item 12 selected the list starts at 8, which
                    // puts it in the fifth row. The handler call then fills the rows from that
                    // start.
                    vScroll.Value = _SelectedIndex - ((lblItemList.Length -1) / 2);
                    vScroll_ValueChanged(this, EventArgs.Empty);

                    if (w < Width - 11)
                        w = Width - 11;
                }
                else
                {
                    if (w < Width - 2)
                        w = Width - 2;
                }

                for (int i = 0; i < lblItemList.Length; i++)
                {
                    // Only filled rows are resized. With the empty key the selected item's row is
                    // highlighted as if hovered, through pnlList.Controls[i], which is
                    // lblItemList[i] because they were added in order.
                    if ((int)lblItemList[i].Tag != -1)
                    {
                        lblItemList[i].SetBounds(0, 0, w, 24, BoundsSpecified.Size);
                        if (key == "" && (int)lblItemList[i].Tag == _SelectedIndex)
                            lblItem_MouseEnter(pnlList.Controls[i], EventArgs.Empty);
                    }
                }

                // One 25-pixel row per match, at most ten, and one row's height even with no
                // match, on top of the control's own height: 4 matches give Height + 100.
                h = Height + ((n == 0) ? 25 : ((n > lblItemList.Length) ? 25 * lblItemList.Length : n * 25));
            }

            // Adds 9 for the scroll bar; frmList_SizeChanged then lays out the text box and list
            // panel inside the form.
            frmList.SetBounds(0, 0, w + 2 + (vScroll.Enabled ? 9 : 0), h, BoundsSpecified.Size);
        }

        private void txtBox_TextChanged(object sender, EventArgs e)
        {
            // Empty search text collapses the list form to the text box area alone.
            SetList((txtBox.Text == "") ? null : txtBox.Text);
        }

        private void txtBox_MouseLeave(object sender, EventArgs e)
        {
            // Forwards the event so that hovering the text box or text label counts as hovering
            // the control.
            this.OnMouseLeave(e);
        }

        private void txtBox_MouseDown(object sender, MouseEventArgs e)
        {
        }

        private void txtBox_MouseUp(object sender, MouseEventArgs e)
        {
        }

        private void txtBox_MouseEnter(object sender, EventArgs e)
        {
            this.OnMouseEnter(e);
        }

        private void txtBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape closes the list and swaps the search box back for the plain text label.
            if (e.KeyCode == Keys.Escape)
            {
                lblText.Visible = true;
                txtBox.Visible = false;
                frmList.Visible = false;
            }
        }

        private void txtBox_MouseWheel(object sender, MouseEventArgs e)
        {
            // The wheel over the search box scrolls the list.
            vScroll.SendMouseWheelEvent(sender, e);
        }

        private void lblItem_Click(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            // Empty rows carry Tag -1 and ignore clicks.
            if ((int)ctrl.Tag != -1)
            {
                // May raise SelectionChanged before the list closes.
                SelectedIndex = (int)ctrl.Tag;
                pnlList_Click(this, EventArgs.Empty);
            }
        }

        private void lblItem_MouseEnter(object sender, EventArgs e)
        {
            // Highlights only the hovered row, and only if it shows an item, resetting all the
            // others; does nothing without list colours.
            if (_DropDownListColor != null)
            {
                Control ctrl = (Control)sender;
                for (int i = 0; i < lblItemList.Length; i++)
                {
                    if (ctrl.Equals(lblItemList[i]) && (int)ctrl.Tag != -1)
                    {
                        lblItemList[i].BackColor = _DropDownListColor[3];
                        lblItemList[i].ForeColor = Color.White;
                    }
                    else
                    {
                        lblItemList[i].BackColor = Color.Transparent;
                        lblItemList[i].ForeColor = _ForeColorSet[0];
                    }
                }
            }
        }

        private void lblItem_MouseLeave(object sender, EventArgs e)
        {
            Control ctrl = (Control)sender;
            ctrl.BackColor = Color.Transparent;
            ctrl.ForeColor = _ForeColorSet[0];
        }

        private void pnlList_Paint(object sender, PaintEventArgs e)
        {
            if (_DropDownListColor != null)
            {
                // Draws nine separators at y = 24, 49 and so on, in the gaps between the 25-pixel
                // rows; the lines are drawn under empty rows too.
                for (int i = 1; i < lblItemList.Length; i++)
                {
                    Pen pen = new Pen(_DropDownListColor[2], 1);
                    e.Graphics.DrawLine(pen, 0, i * 25 - 1, pnlList.Width, i * 25 - 1);
                    pen.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes the list and returns to idle; also used by row clicks and when the list form is
        /// deactivated.
        /// </summary>
        private void pnlList_Click(object sender, EventArgs e)
        {
            frmList.Visible = false;
            lblText.Visible = true;
            txtBox.Visible = false;
            _State = 0;
            _StateArrow = 0;
            UpdateBackgroundImage();
        }

        private void vScroll_ValueChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lblItemList.Length; i++)
            {
                // Row i shows item Value + i, or the (Value + i)-th match when filtering: with
                // Value 3 and matches {2, 7, 9, 15, …}, row 0 shows item 15.
                int j = (_SearchList.Count == 0) ? i + vScroll.Value : _SearchList[i + vScroll.Value];
                lblItemList[i].Text = _ObjectList[j].ToString();
                lblItemList[i].Tag = j;

                if (_DropDownListColor != null)
                {
                    // Rows change under a still pointer, so the hover highlight is recomputed from
                    // the screen pointer position.
                    Point pos = lblItemList[i].PointToClient(Control.MousePosition);
                    Rectangle rect = new Rectangle(0, 0, lblItemList[i].Width, lblItemList[i].Height);
                    if (rect.Contains(pos))
                    {
                        lblItemList[i].BackColor = _DropDownListColor[3];
                        lblItemList[i].ForeColor = Color.White;
                    }
                    else
                    {
                        lblItemList[i].BackColor = Color.Transparent;
                        lblItemList[i].ForeColor = _ForeColorSet[0];
                    }
                }
            }
        }

        private void pnlListMain_Paint(object sender, PaintEventArgs e)
        {
            using (Pen pen = new Pen(_DropDownListColor[1], 1))
            {
                // One-pixel border around the whole list; the inner panel is inset by 1 on each
                // side to leave room for it.
                e.Graphics.DrawRectangle(pen, 0, 0, pnlListMain.Width - 1, pnlListMain.Height - 1);
            }
        }

        private void pnlListMain_SizeChanged(object sender, EventArgs e)
        {
            if (vScroll.Enabled)
            {
                // The scroll bar takes a 9-pixel column on the right, inside the border.
                pnlList.SetBounds(1, 1, pnlListMain.Width - 11, pnlListMain.Height - 2);
                vScroll.SetBounds(pnlList.Right, 1, 9, pnlListMain.Height - 2);
            }
            else
                pnlList.SetBounds(1, 1, pnlListMain.Width - 2, pnlListMain.Height - 2);
        }

        private void frmList_SizeChanged(object sender, EventArgs e)
        {
            // txtBox covers the combo's own area inside the form, less the margins and the arrow;
            // where that area sits depends on Direction.
            int w = (_DropDownAreaImageSet != null && _DropDownAreaImageSet[0] != null) ? _DropDownAreaImageSet[0].Width / 4 : 15;
            if (_Direction == 0)    // ComboBox Down
            {
                txtBox.SetBounds(_HorizontalMargin, (Height - txtBox.Height) / 2, Width - _HorizontalMargin * 2 - w, txtBox.Height);
                // Down: the combo area is at the top and the list starts 1 pixel above its bottom,
                // so the two share a border line. The panel height is the form height less the
                // combo height plus 1, so 4 rows give 101.
                pnlListMain.SetBounds(0, Height - 1, frmList.Width, frmList.Height - Height + 1);
            }
            else   // ComboBox Up
            {
                // Up: the list is on top and the combo area at the bottom.
                pnlListMain.SetBounds(0, 0, frmList.Width, frmList.Height - Height + 1);
                txtBox.SetBounds(_HorizontalMargin, pnlListMain.Height + (Height - txtBox.Height) / 2, Width - _HorizontalMargin * 2 - w, txtBox.Height);
            }
        }

        private void frmList_VisibleChanged(object sender, EventArgs e)
        {
            if (Visible && IsHandleCreated)  // not before the combo has its window: made here, parentless, Mono never moves a hidden combo into its parent
            {
                Point loc;
                // Up: the form moves up by its extra height, so its bottom edge lines up with the
                // combo's bottom edge.
                if (_Direction == 0)    // ComboBox Down
                    loc = PointToScreen(new Point(0, 0));
                else                    // ComboBox Up
                    loc = PointToScreen(new Point(0, Height - frmList.Height));
                // Only the position changes; SetList has already set the size.
                frmList.SetBounds(loc.X, loc.Y, 0, 0, BoundsSpecified.Location);
            }
        }

        private void frmList_Activated(object sender, EventArgs e)
        {
            // Gives keyboard focus to the search box if it is shown, otherwise to the scroll bar,
            // so keys and the wheel act on the list.
            if (txtBox.Visible)
                txtBox.Focus();
            else if (vScroll.Visible)
                vScroll.Focus();
        }

        private void frmList_Deactivate(object sender, EventArgs e)
        {
            // Clicking anywhere outside the list form closes it.
            pnlList_Click(this, EventArgs.Empty);
        }
        #endregion

        #region Dispose Methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // Removes each handler added in the constructor and InitializeComponent; a new
            // delegate for the same method and instance compares equal, so -= finds the original.
            if (disposing)
            {
                // txtBox
                this.txtBox.TextChanged -= new EventHandler(txtBox_TextChanged);
                this.txtBox.MouseLeave -= new EventHandler(txtBox_MouseLeave);
                this.txtBox.MouseDown -= new MouseEventHandler(txtBox_MouseDown);
                this.txtBox.MouseUp -= new MouseEventHandler(txtBox_MouseUp);
                this.txtBox.MouseEnter -= new EventHandler(txtBox_MouseEnter);
                this.txtBox.KeyDown -= new KeyEventHandler(txtBox_KeyDown);
                this.txtBox.MouseWheel -= new MouseEventHandler(txtBox_MouseWheel);
 
                // pnlList
                this.pnlList.Paint -= new PaintEventHandler(pnlList_Paint);
                this.pnlList.Click -= new EventHandler(pnlList_Click);

                // lblItemList
                for (int i = 0; i < this.lblItemList.Length; i++)
                {
                    this.lblItemList[i].Click -= new EventHandler(lblItem_Click);
                    this.lblItemList[i].MouseEnter -= new EventHandler(lblItem_MouseEnter);
                    this.lblItemList[i].MouseLeave -= new EventHandler(lblItem_MouseLeave);
                }

                // vScroll
                this.vScroll.ValueChanged -= new EventHandler(vScroll_ValueChanged);

                // pnlListMain
                this.pnlListMain.Paint -= new PaintEventHandler(pnlListMain_Paint);
                this.pnlListMain.SizeChanged -= new EventHandler(pnlListMain_SizeChanged);

                // frmList
                if (this.frmList != null)
                {
                    this.frmList.SizeChanged -= new EventHandler(frmList_SizeChanged);
                    this.frmList.VisibleChanged -= new EventHandler(frmList_VisibleChanged);
                    this.frmList.Activated -= new EventHandler(frmList_Activated);
                    this.frmList.Deactivate -= new EventHandler(frmList_Deactivate);
                    this.frmList.Dispose();
                }

                // lblText
                this.lblText.MouseLeave -= new EventHandler(txtBox_MouseLeave);
                this.lblText.MouseDown -= new MouseEventHandler(txtBox_MouseDown);
                this.lblText.MouseUp -= new MouseEventHandler(txtBox_MouseUp);
                this.lblText.MouseEnter -= new EventHandler(txtBox_MouseEnter);

                // CustomComboBox
                this.MouseLeave -= new EventHandler(CustomComboBox_MouseLeave);
                this.MouseDown -= new MouseEventHandler(CustomComboBox_MouseDown);
                this.MouseUp -= new MouseEventHandler(CustomComboBox_MouseUp);
                this.MouseMove -= new MouseEventHandler(CustomComboBox_MouseMove);
                this.SizeChanged -= new EventHandler(CustomComboBox_SizeChanged);
                this.MouseEnter -= new EventHandler(CustomComboBox_MouseEnter);
                this.VisibleChanged -= new EventHandler(CustomComboBox_VisibleChanged);
                this.EnabledChanged -= new EventHandler(CustomComboBox_EnabledChanged);
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code
        /// <summary>
        /// Creates the text label, the control's only direct child, and attaches the control's own
        /// mouse, size, visibility and enabled handlers; the constructor builds the rest after this
        /// returns.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.lblText = new Label();
            this.SuspendLayout();

            // lblText
            this.lblText.Visible = true;
            this.lblText.BackColor = Color.Transparent;
            this.lblText.TabIndex = 0;
            this.lblText.Text = "";
            this.lblText.AutoEllipsis = true;
            this.lblText.AutoSize = false;
            this.lblText.TextAlign = ContentAlignment.MiddleLeft;
            this.lblText.MouseLeave += new EventHandler(txtBox_MouseLeave);
            this.lblText.MouseDown += new MouseEventHandler(txtBox_MouseDown);
            this.lblText.MouseUp += new MouseEventHandler(txtBox_MouseUp);
            this.lblText.MouseEnter += new EventHandler(txtBox_MouseEnter);
            this.Controls.Add(this.lblText);

            // CustomComboBox
            this.MouseLeave += new EventHandler(CustomComboBox_MouseLeave);
            this.MouseDown += new MouseEventHandler(CustomComboBox_MouseDown);
            this.MouseUp += new MouseEventHandler(CustomComboBox_MouseUp);
            this.MouseMove += new MouseEventHandler(CustomComboBox_MouseMove);
            this.SizeChanged += new EventHandler(CustomComboBox_SizeChanged);
            this.MouseEnter += new EventHandler(CustomComboBox_MouseEnter);
            this.VisibleChanged += new EventHandler(CustomComboBox_VisibleChanged);
            this.EnabledChanged += new EventHandler(CustomComboBox_EnabledChanged);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
