namespace DllSearchViewMan
{
    partial class SearchViewMan
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager(typeof(SearchViewMan));
            this.m_xScreen = new XScreenCtrl.XScreen();
            this.spScreenTimeLine = new System.Windows.Forms.SplitContainer();
            this.spTreeScreen = new System.Windows.Forms.SplitContainer();
            this.CreateEPosContainer();
            this.SearchMenu = new CommonMenuControlLib.CommonViewMenu();
            this.pic_VerticalFramedevider = new System.Windows.Forms.PictureBox();
            this.PlayingSeekBar = new System.Windows.Forms.PictureBox();
            this.EndTimeLabel = new System.Windows.Forms.Label();
            this.StartTimeLabel = new System.Windows.Forms.Label();
            this.endLogTimePickerCtrl = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.MainTimeLineBackGroundOutLine = new System.Windows.Forms.PictureBox();
            this.pic_HorFramedevider = new System.Windows.Forms.PictureBox();
            this.lbWaveForTimePicker = new System.Windows.Forms.Label();
            this.startLogTimePickerCtrl = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.endLogDatePickerCtrl = new CommonCustomControlLib.CustomDateTimePicker.CustomCalendarPicker();
            this.startLogDatePickerCtrl = new CommonCustomControlLib.CustomDateTimePicker.CustomCalendarPicker();
            this.startCalendar = new CommonCustomControlLib.CustomButtonEx();
            this.endCalendar = new CommonCustomControlLib.CustomButtonEx();
            this.GotoBtn = new CommonCustomControlLib.CustomButtonEx();
            this.GotoLabel = new System.Windows.Forms.Label();
            this.POSTimeLabel = new System.Windows.Forms.Label();
            this.POSStartTime = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.POSEndTime = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.POSKeywordLabel = new System.Windows.Forms.Label();
            this.m_txtPOSKeyword = new System.Windows.Forms.TextBox();
            this.m_cbPOSMatchWholeWord = new CommonCustomControlLib.CustomCheckBoxEx();
            this.m_cbPOSMatchCase = new CommonCustomControlLib.CustomCheckBoxEx();
            this.GoToTimePickerCtrl = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.EndRecordingBtn = new CommonCustomControlLib.CustomButtonEx();
            this.PreviousFrameBtn = new CommonCustomControlLib.CustomButtonEx();
            this.NextFrameBtn = new CommonCustomControlLib.CustomButtonEx();
            this.StartRecordingBtn = new CommonCustomControlLib.CustomButtonEx();
            this.FastBackwardBtn = new CommonCustomControlLib.CustomButtonEx();
            this.StopBtn = new CommonCustomControlLib.CustomButtonEx();
            this.PlayBtn = new CommonCustomControlLib.CustomButtonEx();
            this.FastForwardBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeSyncBtn = new CommonCustomControlLib.CustomButtonEx();
            this.BookmarkBtn = new CommonCustomControlLib.CustomButtonEx();
            this.BackupBtn = new CommonCustomControlLib.CustomButtonEx();
            this.ExecuteOTSBackupStatusBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineListZoomOutBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineListZoomInBtn = new CommonCustomControlLib.CustomButtonEx();
            this.POSSearchStartBtn = new CommonCustomControlLib.CustomButtonEx();
            this.POSSearchStopBtn = new CommonCustomControlLib.CustomButtonEx();
            this.POSResultExportBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineLeftMoveBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineRightMoveBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineRefreshBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineZoomOutBtn = new CommonCustomControlLib.CustomButtonEx();
            this.TimeLineZoomInBtn = new CommonCustomControlLib.CustomButtonEx();
            this.MainTimelineCtrl = new TimeLineControl();
            this.TabBackground = new System.Windows.Forms.Panel();
            this.ListSearchCtrl = new CommonCustomControlLib.DataListViewEx();
            this.BookmarkSearchCtrl = new CommonCustomControlLib.DataListViewEx();
            this.MainTimeLineBackGround = new System.Windows.Forms.Panel();
            this.MainTimeLineBackGroundInLine = new System.Windows.Forms.PictureBox();
            this.BottomFrameLine = new System.Windows.Forms.PictureBox();
            this.BookmarkSearchBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.ListSearchBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.TimeLineSearchBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.No = new System.Windows.Forms.ColumnHeader();
            this.Type = new System.Windows.Forms.ColumnHeader();
            this.Device = new System.Windows.Forms.ColumnHeader();
            this.StartDatetime = new System.Windows.Forms.ColumnHeader();
            this.EndDatetime = new System.Windows.Forms.ColumnHeader();
            this.m_ListItemMargin = new System.Windows.Forms.ImageList(this.components);
            this.SearchListBgPanel = new System.Windows.Forms.Panel();
            this.BottomFrameTopLine = new System.Windows.Forms.PictureBox();
            this.BottomFrameBgTopLine = new System.Windows.Forms.PictureBox();
            this.m_FrameLeft = new CommonMenuControlLib.HideButtonCotrol();
            this.FormUpper = new System.Windows.Forms.Panel();
            this.SearchUpperMenu = new CommonMenuControlLib.CommonUpperViewMenu();
            this.m_Framedown = new CommonMenuControlLib.HideButtonCotrol();
            this.EventStateImg = new System.Windows.Forms.ImageList(this.components);
            this.iPOLiSTitleForSearch = new System.Windows.Forms.Panel();
            this.BottomFrameBgPanel = new System.Windows.Forms.Panel();
            this.FullPanel = new System.Windows.Forms.Panel();
            this.FormHeader.SuspendLayout();
            this.FormBody.SuspendLayout();
            this.spScreenTimeLine.Panel1.SuspendLayout();
            this.spScreenTimeLine.Panel2.SuspendLayout();
            this.spScreenTimeLine.SuspendLayout();
            this.spTreeScreen.Panel2.SuspendLayout();
            this.spTreeScreen.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pic_VerticalFramedevider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTimeLineBackGroundOutLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_HorFramedevider)).BeginInit();
            this.TabBackground.SuspendLayout();
            this.MainTimeLineBackGround.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainTimeLineBackGroundInLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameTopLine)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameBgTopLine)).BeginInit();
            this.FormUpper.SuspendLayout();
            this.SuspendLayout();
            // 
            // FormHeader
            // 
            this.FormHeader.BackColor = System.Drawing.Color.Transparent;
            this.FormHeader.BackgroundImage = global::DllSearchViewMan.Properties.Resources.top_window_bg;
            this.FormHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.FormHeader.Location = new System.Drawing.Point(0, 0);
            this.FormHeader.Size = new System.Drawing.Size(1152, 29);
            // 
            // FormBody
            // 
            this.FormBody.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.FormBody.Controls.Add(this.m_Framedown);
            this.FormBody.Controls.Add(this.m_FrameLeft);
            this.FormBody.Controls.Add(this.spScreenTimeLine);
            this.FormBody.Controls.Add(this.BottomFrameBgPanel);
            this.FormBody.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.FormBody.Location = new System.Drawing.Point(0, 29);
            this.FormBody.Margin = new System.Windows.Forms.Padding(0);
            this.FormBody.Padding = new System.Windows.Forms.Padding(12, 0, 12, 12);
            this.FormBody.Size = new System.Drawing.Size(1152, 739);
            // 
            // m_xScreen
            // 
            this.m_xScreen.AllowDrop = true;
            this.m_xScreen.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_xScreen.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_xScreen.bSelectedScreen = true;
            this.m_xScreen.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_xScreen.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.m_xScreen.Location = new System.Drawing.Point(0, 0);
            this.m_xScreen.Margin = new System.Windows.Forms.Padding(0);
            this.m_xScreen.Name = "m_xScreen";
            this.m_xScreen.Size = new System.Drawing.Size(744, 457);
            this.m_xScreen.TabIndex = 0;
            // 
            // spScreenTimeLine
            // 
            this.spScreenTimeLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.spScreenTimeLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spScreenTimeLine.ForeColor = System.Drawing.Color.Transparent;
            this.spScreenTimeLine.Location = new System.Drawing.Point(12, 0);
            this.spScreenTimeLine.Margin = new System.Windows.Forms.Padding(0);
            this.spScreenTimeLine.Name = "spScreenTimeLine";
            this.spScreenTimeLine.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.spScreenTimeLine.Panel1.Controls.Add(this.spTreeScreen);
            this.spScreenTimeLine.Panel2.Controls.Add(this.PlayingSeekBar);
            this.spScreenTimeLine.Panel2.Controls.Add(this.EndTimeLabel);
            this.spScreenTimeLine.Panel2.Controls.Add(this.StartTimeLabel);
            this.spScreenTimeLine.Panel2.Controls.Add(this.endLogTimePickerCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.MainTimeLineBackGroundOutLine);
            this.spScreenTimeLine.Panel2.Controls.Add(this.pic_HorFramedevider);
            this.spScreenTimeLine.Panel2.Controls.Add(this.lbWaveForTimePicker);
            this.spScreenTimeLine.Panel2.Controls.Add(this.startLogTimePickerCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.endLogDatePickerCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.startLogDatePickerCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.startCalendar);
            this.spScreenTimeLine.Panel2.Controls.Add(this.endCalendar);
            this.spScreenTimeLine.Panel2.Controls.Add(this.GotoBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.GotoLabel);
            this.spScreenTimeLine.Panel2.Controls.Add(this.GoToTimePickerCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.EndRecordingBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.PreviousFrameBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.NextFrameBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.StartRecordingBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.FastBackwardBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.StopBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.PlayBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.FastForwardBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeSyncBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.BookmarkBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.BackupBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.ExecuteOTSBackupStatusBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineListZoomOutBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineListZoomInBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSSearchStartBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSSearchStopBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSResultExportBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineLeftMoveBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineRightMoveBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineRefreshBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineZoomOutBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineZoomInBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.MainTimelineCtrl);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TabBackground);
            this.spScreenTimeLine.Panel2.Controls.Add(this.MainTimeLineBackGround);
            this.spScreenTimeLine.Panel2.Controls.Add(this.BottomFrameLine);
            this.spScreenTimeLine.Panel2.Controls.Add(this.BookmarkSearchBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.ListSearchBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.TimeLineSearchBtn);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSTimeLabel);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSStartTime);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSEndTime);
            this.spScreenTimeLine.Panel2.Controls.Add(this.POSKeywordLabel);
            this.spScreenTimeLine.Panel2.Controls.Add(this.m_txtPOSKeyword);
            this.spScreenTimeLine.Panel2.Controls.Add(this.m_cbPOSMatchWholeWord);
            this.spScreenTimeLine.Panel2.Controls.Add(this.m_cbPOSMatchCase);
            this.spScreenTimeLine.Size = new System.Drawing.Size(1000, 727);
            this.spScreenTimeLine.SplitterDistance = 495;
            this.spScreenTimeLine.SplitterWidth = 3;
            this.spScreenTimeLine.TabIndex = 0;
            this.spScreenTimeLine.Panel1MinSize = 400;
            this.spScreenTimeLine.Panel2MinSize = 210;
            // 
            // spTreeScreen
            // 
            this.spTreeScreen.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.spTreeScreen.Dock = System.Windows.Forms.DockStyle.Fill;
            this.spTreeScreen.Location = new System.Drawing.Point(0, 0);
            this.spTreeScreen.Margin = new System.Windows.Forms.Padding(0);
            this.spTreeScreen.Name = "spTreeScreen";
            this.spTreeScreen.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.spTreeScreen.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.spTreeScreen.Panel1.Padding = new System.Windows.Forms.Padding(0, 13, 0, 0);
            this.spTreeScreen.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.spTreeScreen.Panel2.Controls.Add(this.SearchMenu);
            this.spTreeScreen.Panel2.Controls.Add(this.pic_VerticalFramedevider);
            this.spTreeScreen.Panel2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.spTreeScreen.Size = new System.Drawing.Size(1000, 495);
            this.spTreeScreen.SplitterDistance = 251;
            this.spTreeScreen.Panel1MinSize = 247;
            this.spTreeScreen.Panel2MinSize = 700;
            this.spTreeScreen.SplitterWidth = 3;
            this.spTreeScreen.TabIndex = 0;
            //
            // SearchMenu
            //
            this.SearchMenu.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.SearchMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchMenu.Location = new System.Drawing.Point(0,0);
            this.SearchMenu.Name = "SearchMenu";
            this.SearchMenu.Size = new System.Drawing.Size(788, 38);
            this.SearchMenu.TabIndex = 1;
            // 
            // pic_VerticalFramedevider
            // 
            this.pic_VerticalFramedevider.BackgroundImage = global::DllSearchViewMan.Properties.Resources.frame_devider_vertical;
            this.pic_VerticalFramedevider.Location = new System.Drawing.Point(-1, 210);
            this.pic_VerticalFramedevider.Margin = new System.Windows.Forms.Padding(0);
            this.pic_VerticalFramedevider.Name = "pic_VerticalFramedevider";
            this.pic_VerticalFramedevider.Size = new System.Drawing.Size(2, 11);
            this.pic_VerticalFramedevider.TabIndex = 0;
            this.pic_VerticalFramedevider.TabStop = false;
            // 
            // PlayingSeekBar
            // 
            this.PlayingSeekBar.BackColor = System.Drawing.Color.Red;
            this.PlayingSeekBar.Location = new System.Drawing.Point(551, 11);
            this.PlayingSeekBar.Margin = new System.Windows.Forms.Padding(0);
            this.PlayingSeekBar.Name = "PlayingSeekBar";
            this.PlayingSeekBar.Size = new System.Drawing.Size(1, 50);
            this.PlayingSeekBar.TabStop = false;
            this.PlayingSeekBar.TabIndex = 77;
            // 
            // EndTimeLabel
            // 
            this.EndTimeLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.EndTimeLabel.AutoSize = true;
            this.EndTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.EndTimeLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Bold);
            this.EndTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.EndTimeLabel.Location = new System.Drawing.Point(894, 16);
            this.EndTimeLabel.Name = "EndTimeLabel";
            this.EndTimeLabel.Size = new System.Drawing.Size(38, 13);
            this.EndTimeLabel.TabIndex = 73;
            this.EndTimeLabel.Text = "24:00";
            // 
            // StartTimeLabel
            // 
            this.StartTimeLabel.AutoSize = true;
            this.StartTimeLabel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.StartTimeLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Bold);
            this.StartTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(127)))), ((int)(((byte)(127)))), ((int)(((byte)(127)))));
            this.StartTimeLabel.Location = new System.Drawing.Point(431, 16);
            this.StartTimeLabel.Name = "StartTimeLabel";
            this.StartTimeLabel.Size = new System.Drawing.Size(38, 13);
            this.StartTimeLabel.TabIndex = 72;
            this.StartTimeLabel.Text = "00:00";
            // 
            // endLogTimePickerCtrl
            // 
            this.endLogTimePickerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endLogTimePickerCtrl.Location = new System.Drawing.Point(778, 66);
            this.endLogTimePickerCtrl.Name = "endLogTimePickerCtrl";
            this.endLogTimePickerCtrl.Size = new System.Drawing.Size(79, 21);
            this.endLogTimePickerCtrl.SpinDownBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("endLogTimePickerCtrl.SpinDownBackgroundImageSet")))
            };
            this.endLogTimePickerCtrl.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.endLogTimePickerCtrl.SpinUpBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("endLogTimePickerCtrl.SpinUpBackgroundImageSet")))
            };
            this.endLogTimePickerCtrl.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.endLogTimePickerCtrl.TabIndex = 62;

            // 
            // MainTimeLineBackGroundOutLine
            // 
            this.MainTimeLineBackGroundOutLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTimeLineBackGroundOutLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(61)))), ((int)(((byte)(61)))), ((int)(((byte)(61)))));
            this.MainTimeLineBackGroundOutLine.Location = new System.Drawing.Point(430, 63);
            this.MainTimeLineBackGroundOutLine.Margin = new System.Windows.Forms.Padding(0);
            this.MainTimeLineBackGroundOutLine.Name = "MainTimeLineBackGroundOutLine";
            this.MainTimeLineBackGroundOutLine.Size = new System.Drawing.Size(570, 1);
            this.MainTimeLineBackGroundOutLine.TabIndex = 74;
            this.MainTimeLineBackGroundOutLine.TabStop = false;
            // 
            // pic_HorFramedevider
            // 
            this.pic_HorFramedevider.BackgroundImage = global::DllSearchViewMan.Properties.Resources.frame_devider_horizontal;
            this.pic_HorFramedevider.Location = new System.Drawing.Point(512, 0);
            this.pic_HorFramedevider.Margin = new System.Windows.Forms.Padding(0);
            this.pic_HorFramedevider.Name = "pic_HorFramedevider";
            this.pic_HorFramedevider.Size = new System.Drawing.Size(10, 3);
            this.pic_HorFramedevider.TabIndex = 76;
            this.pic_HorFramedevider.TabStop = false;
            // 
            // lbWaveForTimePicker
            // 
            this.lbWaveForTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lbWaveForTimePicker.AutoSize = true;
            this.lbWaveForTimePicker.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.lbWaveForTimePicker.Location = new System.Drawing.Point(754, 69);
            this.lbWaveForTimePicker.Name = "lbWaveForTimePicker";
            this.lbWaveForTimePicker.Size = new System.Drawing.Size(14, 12);
            this.lbWaveForTimePicker.TabIndex = 64;
            this.lbWaveForTimePicker.Text = "~";
            // 
            // startLogTimePickerCtrl
            // 
            this.startLogTimePickerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startLogTimePickerCtrl.Location = new System.Drawing.Point(661, 66);
            this.startLogTimePickerCtrl.Name = "startLogTimePickerCtrl";
            this.startLogTimePickerCtrl.Size = new System.Drawing.Size(79, 21);
            this.startLogTimePickerCtrl.SpinDownBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("startLogTimePickerCtrl.SpinDownBackgroundImageSet")))
            };
            this.startLogTimePickerCtrl.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.startLogTimePickerCtrl.SpinUpBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("startLogTimePickerCtrl.SpinUpBackgroundImageSet")))
            };
            this.startLogTimePickerCtrl.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.startLogTimePickerCtrl.TabIndex = 61;

            // 
            // endLogDatePickerCtrl
            // 
            this.endLogDatePickerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endLogDatePickerCtrl.Location = new System.Drawing.Point(717, 66);
            this.endLogDatePickerCtrl.Name = "endLogDatePickerCtrl";
            this.endLogDatePickerCtrl.Size = new System.Drawing.Size(74, 21);
            this.endLogDatePickerCtrl.TabIndex = 63;
            this.endLogDatePickerCtrl.Visible = false;
            // 
            // startLogDatePickerCtrl
            // 
            this.startLogDatePickerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startLogDatePickerCtrl.Location = new System.Drawing.Point(662, 66);
            this.startLogDatePickerCtrl.Name = "startLogDatePickerCtrl";
            this.startLogDatePickerCtrl.Size = new System.Drawing.Size(74, 21);
            this.startLogDatePickerCtrl.TabIndex = 60;
            this.startLogDatePickerCtrl.Visible = false;
            // 
            // startCalendar
            // 
            this.startCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.startCalendar.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_search_calender_icon};
            this.startCalendar.BtnSelected = false;
            this.startCalendar.ButtonState = 0;
            this.startCalendar.ButtonToggled = false;
            this.startCalendar.ISToggle = false;
            this.startCalendar.Location = new System.Drawing.Point(583, 66);
            this.startCalendar.ManualStateChange = false;
            this.startCalendar.MaximumSize = new System.Drawing.Size(019, 21);
            this.startCalendar.MinimumSize = new System.Drawing.Size(019, 21);
            this.startCalendar.Name = "startCalendar";
            this.startCalendar.Size = new System.Drawing.Size(019, 21);
            this.startCalendar.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.startCalendar.TabIndex = 57;
            this.startCalendar.Text = "customButtonEx2";
            this.startCalendar.ToggleON = false;
            this.startCalendar.ToolTipText = "";
            this.startCalendar.UseVisualStyleBackColor = true;
            this.startCalendar.Visible = false;
            // 
            // endCalendar
            // 
            this.endCalendar.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.endCalendar.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_search_calender_icon};
            this.endCalendar.BtnSelected = false;
            this.endCalendar.ButtonState = 0;
            this.endCalendar.ButtonToggled = false;
            this.endCalendar.ISToggle = false;
            this.endCalendar.Location = new System.Drawing.Point(556, 66);
            this.endCalendar.ManualStateChange = false;
            this.endCalendar.MaximumSize = new System.Drawing.Size(019, 21);
            this.endCalendar.MinimumSize = new System.Drawing.Size(019, 21);
            this.endCalendar.Name = "endCalendar";
            this.endCalendar.Size = new System.Drawing.Size(019, 21);
            this.endCalendar.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.endCalendar.TabIndex = 59;
            this.endCalendar.Text = "customButtonEx2";
            this.endCalendar.ToggleON = false;
            this.endCalendar.ToolTipText = "";
            this.endCalendar.UseVisualStyleBackColor = true;
            this.endCalendar.Visible = false;
            // 
            // GotoBtn
            // 
            this.GotoBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GotoBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_search};
            this.GotoBtn.BtnSelected = false;
            this.GotoBtn.ButtonState = 0;
            this.GotoBtn.ButtonToggled = false;
            this.GotoBtn.ISToggle = false;
            this.GotoBtn.Location = new System.Drawing.Point(830, 66);
            this.GotoBtn.ManualStateChange = false;
            this.GotoBtn.MaximumSize = new System.Drawing.Size(040, 23);
            this.GotoBtn.MinimumSize = new System.Drawing.Size(040, 23);
            this.GotoBtn.Name = "GotoBtn";
            this.GotoBtn.Size = new System.Drawing.Size(030, 023);
            this.GotoBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.GotoBtn.TabIndex = 58;
            this.GotoBtn.Text = "Play";
            this.GotoBtn.ToggleON = false;
            this.GotoBtn.ToolTipText = "";
            this.GotoBtn.UseVisualStyleBackColor = true;
            // 
            // GotoLabel
            // 
            this.GotoLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GotoLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.GotoLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.GotoLabel.Location = new System.Drawing.Point(650, 70);
            this.GotoLabel.Name = "GotoLabel";
            this.GotoLabel.Size = new System.Drawing.Size(100, 15);
            this.GotoLabel.TabIndex = 67;
            this.GotoLabel.Text = "Go to";
            this.GotoLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // POSTimeLabel
            // 
            this.POSTimeLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.POSTimeLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.POSTimeLabel.Location = new System.Drawing.Point(253, 70);
            this.POSTimeLabel.Name = "POSTimeLabel";
            this.POSTimeLabel.Size = new System.Drawing.Size(033, 15);
            this.POSTimeLabel.TabIndex = 68;
            // 
            // POSStartTime
            // 
            this.POSStartTime.Location = new System.Drawing.Point(283, 67);
            this.POSStartTime.Name = "POSStartTime";
            this.POSStartTime.Size = new System.Drawing.Size(82, 24);
            this.POSStartTime.SpinDownBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("startLogTimePickerCtrl.SpinDownBackgroundImageSet")))
            };
            this.POSStartTime.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.POSStartTime.SpinUpBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("startLogTimePickerCtrl.SpinUpBackgroundImageSet")))
            };
            this.POSStartTime.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.POSStartTime.TabIndex = 31;
            // 
            // POSEndTime
            // 
            this.POSEndTime.Location = new System.Drawing.Point(376, 67);
            this.POSEndTime.Name = "POSEndTime";
            this.POSEndTime.Size = new System.Drawing.Size(82, 24);
            this.POSEndTime.SpinDownBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("endLogTimePickerCtrl.SpinDownBackgroundImageSet")))
            };
            this.POSEndTime.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.POSEndTime.SpinUpBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("endLogTimePickerCtrl.SpinUpBackgroundImageSet")))
            };
            this.POSEndTime.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.POSEndTime.TabIndex = 30;
            // 
            // POSKeywordLabel
            // 
            this.POSKeywordLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.POSKeywordLabel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.POSKeywordLabel.Location = new System.Drawing.Point(780, 70);
            this.POSKeywordLabel.Name = "POSKeywordLabel";
            this.POSKeywordLabel.Size = new System.Drawing.Size(70, 15);
            this.POSKeywordLabel.TabIndex = 67;
            this.POSKeywordLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // m_txtPOSKeyword
            //
            this.m_txtPOSKeyword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.m_txtPOSKeyword.ForeColor = System.Drawing.Color.Black;
            this.m_txtPOSKeyword.Location = new System.Drawing.Point(860,67);
            this.m_txtPOSKeyword.Name = "m_txtPOSKeyword";
            this.m_txtPOSKeyword.Size = new System.Drawing.Size(120, 15);
            this.m_txtPOSKeyword.TabIndex = 70;
            // 
            // m_cbPOSMatchWholeWord
            // 
            this.m_cbPOSMatchWholeWord.Location = new System.Drawing.Point(480, 68);
            this.m_cbPOSMatchWholeWord.Name = "m_cbPOSMatchWholeWord";
            this.m_cbPOSMatchWholeWord.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.m_cbPOSMatchWholeWord.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.m_cbPOSMatchWholeWord.Size = new System.Drawing.Size(170, 20);
            this.m_cbPOSMatchWholeWord.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.m_cbPOSMatchWholeWord.TabIndex = 90;
            this.m_cbPOSMatchWholeWord.UseVisualStyleBackColor = true;
            // 
            // m_cbPOSMatchCase
            // 
            this.m_cbPOSMatchCase.Location = new System.Drawing.Point(650, 68);
            this.m_cbPOSMatchCase.Size = new System.Drawing.Size(170, 20);
            this.m_cbPOSMatchCase.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F);
            this.m_cbPOSMatchCase.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(170)))), ((int)(((byte)(170)))), ((int)(((byte)(170)))));
            this.m_cbPOSMatchCase.Name = "m_cbPOSMatchCase";
            this.m_cbPOSMatchCase.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.m_cbPOSMatchCase.TabIndex = 110;
            this.m_cbPOSMatchCase.UseVisualStyleBackColor = true;
            // 
            // GoToTimePickerCtrl
            // 
            this.GoToTimePickerCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.GoToTimePickerCtrl.Location = new System.Drawing.Point(748, 66);
            this.GoToTimePickerCtrl.Name = "GoToTimePickerCtrl";
            this.GoToTimePickerCtrl.Size = new System.Drawing.Size(79, 21);
            this.GoToTimePickerCtrl.SpinDownBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("GoToTimePickerCtrl.SpinDownBackgroundImageSet")))
            };
            this.GoToTimePickerCtrl.SpinDownLocation = new System.Drawing.Point(59, 11);
            this.GoToTimePickerCtrl.SpinUpBackgroundImageSet = new System.Drawing.Image[4] {
                null,
                null,
                null,
                ((System.Drawing.Image)(resources.GetObject("GoToTimePickerCtrl.SpinUpBackgroundImageSet")))
            };
            this.GoToTimePickerCtrl.SpinUpBtSize = new System.Drawing.Size(23, 11);
            this.GoToTimePickerCtrl.TabIndex = 56;

            // 
            // EndRecordingBtn
            // 
            this.EndRecordingBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_nextrecording};
            this.EndRecordingBtn.BtnSelected = false;
            this.EndRecordingBtn.ButtonState = 0;
            this.EndRecordingBtn.ButtonToggled = false;
            this.EndRecordingBtn.ISToggle = false;
            this.EndRecordingBtn.Location = new System.Drawing.Point(365, 36);
            this.EndRecordingBtn.ManualStateChange = false;
            this.EndRecordingBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.EndRecordingBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.EndRecordingBtn.Name = "EndRecordingBtn";
            this.EndRecordingBtn.Size = new System.Drawing.Size(030, 31);
            this.EndRecordingBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.EndRecordingBtn.TabIndex = 52;
            this.EndRecordingBtn.Text = ">|";
            this.EndRecordingBtn.ToggleON = false;
            this.EndRecordingBtn.ToolTipText = "";
            this.EndRecordingBtn.UseVisualStyleBackColor = true;
            // 
            // PreviousFrameBtn
            // 
            this.PreviousFrameBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_previousframe};
            this.PreviousFrameBtn.BtnSelected = false;
            this.PreviousFrameBtn.ButtonState = 0;
            this.PreviousFrameBtn.ButtonToggled = false;
            this.PreviousFrameBtn.ISToggle = false;
            this.PreviousFrameBtn.Location = new System.Drawing.Point(306, 36);
            this.PreviousFrameBtn.ManualStateChange = false;
            this.PreviousFrameBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.PreviousFrameBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.PreviousFrameBtn.Name = "PreviousFrameBtn";
            this.PreviousFrameBtn.Size = new System.Drawing.Size(030, 31);
            this.PreviousFrameBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.PreviousFrameBtn.TabIndex = 54;
            this.PreviousFrameBtn.Text = "<|";
            this.PreviousFrameBtn.ToggleON = false;
            this.PreviousFrameBtn.ToolTipText = "";
            this.PreviousFrameBtn.UseVisualStyleBackColor = true;
            // 
            // NextFrameBtn
            // 
            this.NextFrameBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_nextframe};
            this.NextFrameBtn.BtnSelected = false;
            this.NextFrameBtn.ButtonState = 0;
            this.NextFrameBtn.ButtonToggled = false;
            this.NextFrameBtn.ISToggle = false;
            this.NextFrameBtn.Location = new System.Drawing.Point(336, 36);
            this.NextFrameBtn.ManualStateChange = false;
            this.NextFrameBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.NextFrameBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.NextFrameBtn.Name = "NextFrameBtn";
            this.NextFrameBtn.Size = new System.Drawing.Size(030, 31);
            this.NextFrameBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.NextFrameBtn.TabIndex = 53;
            this.NextFrameBtn.Text = "|>";
            this.NextFrameBtn.ToggleON = false;
            this.NextFrameBtn.ToolTipText = "";
            this.NextFrameBtn.UseVisualStyleBackColor = true;
            // 
            // StartRecordingBtn
            // 
            this.StartRecordingBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_previousrecording};
            this.StartRecordingBtn.BtnSelected = false;
            this.StartRecordingBtn.ButtonState = 0;
            this.StartRecordingBtn.ButtonToggled = false;
            this.StartRecordingBtn.ISToggle = false;
            this.StartRecordingBtn.Location = new System.Drawing.Point(276, 36);
            this.StartRecordingBtn.ManualStateChange = false;
            this.StartRecordingBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.StartRecordingBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.StartRecordingBtn.Name = "StartRecordingBtn";
            this.StartRecordingBtn.Size = new System.Drawing.Size(030, 31);
            this.StartRecordingBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.StartRecordingBtn.TabIndex = 55;
            this.StartRecordingBtn.Text = "|<";
            this.StartRecordingBtn.ToggleON = false;
            this.StartRecordingBtn.ToolTipText = "";
            this.StartRecordingBtn.UseVisualStyleBackColor = true;
            // 
            // Backward
            // 
            this.FastBackwardBtn.AccessibleDescription = "";
            this.FastBackwardBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_fastbackward};
            this.FastBackwardBtn.BtnSelected = false;
            this.FastBackwardBtn.ButtonState = 0;
            this.FastBackwardBtn.ButtonToggled = false;
            this.FastBackwardBtn.ISToggle = false;
            this.FastBackwardBtn.Location = new System.Drawing.Point(261, 7);
            this.FastBackwardBtn.ManualStateChange = false;
            this.FastBackwardBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.FastBackwardBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.FastBackwardBtn.Name = "FastBackwardBtn";
            this.FastBackwardBtn.Size = new System.Drawing.Size(030, 31);
            this.FastBackwardBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.FastBackwardBtn.TabIndex = 51;
            this.FastBackwardBtn.Text = "<<";
            this.FastBackwardBtn.ToggleON = false;
            this.FastBackwardBtn.ToolTipText = "";
            this.FastBackwardBtn.UseVisualStyleBackColor = true;
            // 
            // Stop
            // 
            this.StopBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_stop};
            this.StopBtn.BtnSelected = false;
            this.StopBtn.ButtonState = 0;
            this.StopBtn.ButtonToggled = false;
            this.StopBtn.ISToggle = false;
            this.StopBtn.Location = new System.Drawing.Point(291, 7);
            this.StopBtn.ManualStateChange = false;
            this.StopBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.StopBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.StopBtn.Name = "StopBtn";
            this.StopBtn.Size = new System.Drawing.Size(030, 31);
            this.StopBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.StopBtn.TabIndex = 50;
            this.StopBtn.Text = "||";
            this.StopBtn.ToggleON = false;
            this.StopBtn.ToolTipText = "";
            this.StopBtn.UseVisualStyleBackColor = true;
            // 
            // Play
            // 
            this.PlayBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
    global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_play}; 
            this.PlayBtn.BtnSelected = false;
            this.PlayBtn.ButtonState = 0;
            this.PlayBtn.ButtonToggled = false;
            this.PlayBtn.ISToggle = false;
            this.PlayBtn.Location = new System.Drawing.Point(321, 7);
            this.PlayBtn.ManualStateChange = false;
            this.PlayBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.PlayBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.PlayBtn.Name = "PlayBtn";
            this.PlayBtn.Size = new System.Drawing.Size(030, 31);
            this.PlayBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.PlayBtn.TabIndex = 49;
            this.PlayBtn.Text = ">";
            this.PlayBtn.ToggleON = false;
            this.PlayBtn.ToolTipText = "";
            this.PlayBtn.UseVisualStyleBackColor = true;
            // 
            // Forward
            // 
            this.FastForwardBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_playbutton_fastforward};
            this.FastForwardBtn.BtnSelected = false;
            this.FastForwardBtn.ButtonState = 0;
            this.FastForwardBtn.ButtonToggled = false;
            this.FastForwardBtn.ISToggle = false;
            this.FastForwardBtn.Location = new System.Drawing.Point(350, 7);
            this.FastForwardBtn.ManualStateChange = false;
            this.FastForwardBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.FastForwardBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.FastForwardBtn.Name = "FastForwardBtn";
            this.FastForwardBtn.Size = new System.Drawing.Size(030, 31);
            this.FastForwardBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.FastForwardBtn.TabIndex = 48;
            this.FastForwardBtn.Text = ">>";
            this.FastForwardBtn.ToggleON = false;
            this.FastForwardBtn.ToolTipText = "";
            this.FastForwardBtn.UseVisualStyleBackColor = true;

            // TimelineSyncButton
            // 
            this.TimeSyncBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
             global::DllSearchViewMan.Properties.Resources.bottomframe_link_btn};
            this.TimeSyncBtn.BtnSelected = false;
            this.TimeSyncBtn.ButtonState = 0;
            this.TimeSyncBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.TimeSyncBtn.Location = new System.Drawing.Point(400, 5);
            this.TimeSyncBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.TimeSyncBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.TimeSyncBtn.Name = "TimeSyncBtn";
            this.TimeSyncBtn.Size = new System.Drawing.Size(030, 31);
            this.TimeSyncBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeSyncBtn.TabIndex = 47;
            this.TimeSyncBtn.Text = "b";
            this.TimeSyncBtn.ToggleON = true;
            this.TimeSyncBtn.UseVisualStyleBackColor = false;
            this.TimeSyncBtn.ToolTipText = "";
            this.TimeSyncBtn.UseVisualStyleBackColor = false;
            // 
            // Bookmark Btn
            // 
            this.BookmarkBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
                global::DllSearchViewMan.Properties.Resources.Bookmark_Timeline_Btn};

            this.BookmarkBtn.BtnSelected = false;
            this.BookmarkBtn.ButtonState = 0;
            this.BookmarkBtn.ButtonToggled = false;
            this.BookmarkBtn.ISToggle = false;
            this.BookmarkBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.BookmarkBtn.Location = new System.Drawing.Point(400, 36);
            this.BookmarkBtn.MaximumSize = new System.Drawing.Size(030, 31);
            this.BookmarkBtn.MinimumSize = new System.Drawing.Size(030, 31);
            this.BookmarkBtn.Name = "BookmarkBtn";
            this.BookmarkBtn.Size = new System.Drawing.Size(030, 31);
            this.BookmarkBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.BookmarkBtn.TabIndex = 47;
            this.BookmarkBtn.Text = "b";
            this.BookmarkBtn.ToggleON = false;
            this.BookmarkBtn.UseVisualStyleBackColor = false;
            this.BookmarkBtn.ToolTipText = "";
            this.BookmarkBtn.UseVisualStyleBackColor = true;
            // 
            // BackupBtn
            // 
            this.BackupBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BackupBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null, 
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_backup};

            this.BackupBtn.Location = LOCATION_OF_BACKUPBTN;
            this.BackupBtn.Size     = SIZE_OF_BACKUPBTN;
            this.BackupBtn.BtnSelected = false;
            this.BackupBtn.ButtonState = 0;
            this.BackupBtn.ButtonToggled = false;
            this.BackupBtn.ISToggle = false;
            this.BackupBtn.ManualStateChange = false;
            this.BackupBtn.Name = "BackupBtn";
            this.BackupBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.BackupBtn.TabIndex = 47;
            this.BackupBtn.ToggleON = false;
            this.BackupBtn.ToolTipText = "";
            this.BackupBtn.UseVisualStyleBackColor = true;
            // 
            // ExecuteOTSBackupStatusBtn
            // 
            this.ExecuteOTSBackupStatusBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ExecuteOTSBackupStatusBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null, 
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_backup};

            this.ExecuteOTSBackupStatusBtn.Location = LOCATION_OF_EXEOTSBTN;
            this.ExecuteOTSBackupStatusBtn.Size = SIZE_OF_BACKUPBTN;
            this.ExecuteOTSBackupStatusBtn.BtnSelected = false;
            this.ExecuteOTSBackupStatusBtn.ButtonState = 0;
            this.ExecuteOTSBackupStatusBtn.ButtonToggled = false;

            this.ExecuteOTSBackupStatusBtn.ISToggle = false;
            this.ExecuteOTSBackupStatusBtn.ManualStateChange = false;
            this.ExecuteOTSBackupStatusBtn.Name = "OTSBackupBtn";
            this.ExecuteOTSBackupStatusBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.ExecuteOTSBackupStatusBtn.TabIndex = 47;
            this.ExecuteOTSBackupStatusBtn.ToggleON = false;
            this.ExecuteOTSBackupStatusBtn.ToolTipText = "";
            this.ExecuteOTSBackupStatusBtn.UseVisualStyleBackColor = true;
            // 
            // POSResultExportBtn
            // 
            this.POSResultExportBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.POSResultExportBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null, 
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.bottomframe_search_save_btn};

            this.POSResultExportBtn.Location = LOCATION_OF_POSSAVEBTN;
            this.POSResultExportBtn.Size     = SIZE_OF_POSSAVEBTN;
            this.POSResultExportBtn.BtnSelected = false;
            this.POSResultExportBtn.ButtonState = 0;
            this.POSResultExportBtn.ButtonToggled = false;
            this.POSResultExportBtn.ISToggle = false;
            this.POSResultExportBtn.ManualStateChange = false;
            this.POSResultExportBtn.Name = "POSResultExportBtn";
            this.POSResultExportBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.POSResultExportBtn.TabIndex = 47;
            this.POSResultExportBtn.ToggleON = false;
            this.POSResultExportBtn.ToolTipText = "";
            this.POSResultExportBtn.UseVisualStyleBackColor = true;
            // 
            // TimeLineListZoomOutBtn
            // 
            this.TimeLineListZoomOutBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineListZoomOutBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_minus};

            this.TimeLineListZoomOutBtn.Location          = LOCATION_OF_TIMELINELISTZOOMOUTBTN;
            this.TimeLineListZoomOutBtn.Size              = SIZE_OF_TIMELINELISTZOOMOUTBTN;
            this.TimeLineListZoomOutBtn.BtnSelected       = false;
            this.TimeLineListZoomOutBtn.ButtonState       = 0;
            this.TimeLineListZoomOutBtn.ButtonToggled = false;
            this.TimeLineListZoomOutBtn.ISToggle          = false;
            this.TimeLineListZoomOutBtn.ManualStateChange = false;
            this.TimeLineListZoomOutBtn.Name              = "TimeLineListZoomOutBtn";
            this.TimeLineListZoomOutBtn.Style             = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineListZoomOutBtn.TabIndex          = 46;
            this.TimeLineListZoomOutBtn.Text              = "-";
            this.TimeLineListZoomOutBtn.ToggleON          = false;
            this.TimeLineListZoomOutBtn.ToolTipText       = "";
            this.TimeLineListZoomOutBtn.UseVisualStyleBackColor = false;
            // 
            // POSSearchStopBtn
            // 
            this.POSSearchStopBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.POSSearchStopBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_stop};
            this.POSSearchStopBtn.Location                = LOCATION_OF_POSSEARCHSTOPBTN;
            this.POSSearchStopBtn.Size                    = SIZE_OF_POSSEARCHSTOPBTN;
            this.POSSearchStopBtn.BtnSelected             = false;
            this.POSSearchStopBtn.ButtonState             = 0;
            this.POSSearchStopBtn.ButtonToggled           = false;
            this.POSSearchStopBtn.ISToggle                = false;
            this.POSSearchStopBtn.Name                    = "POSSearchStopBtn";
            this.POSSearchStopBtn.ManualStateChange       = false;
            this.POSSearchStopBtn.Style                   = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.POSSearchStopBtn.TabIndex                = 46;
            this.POSSearchStopBtn.Text                    = "-";
            this.POSSearchStopBtn.ToggleON                = false;
            this.POSSearchStopBtn.ToolTipText             = "";
            this.POSSearchStopBtn.UseVisualStyleBackColor = false;


            // 
            // TimeLineListZoomInBtn
            // 
            this.TimeLineListZoomInBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineListZoomInBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_pluse};
            this.TimeLineListZoomInBtn.Location           = LOCATION_OF_TIMELINELISTZOOMINBTN;
            this.TimeLineListZoomInBtn.Size               = SIZE_OF_TIMELINELISTZOOMINBTN;
            this.TimeLineListZoomInBtn.BtnSelected        = false;
            this.TimeLineListZoomInBtn.ButtonState        = 0;
            this.TimeLineListZoomInBtn.ButtonToggled      = false;
            this.TimeLineListZoomInBtn.ISToggle           = false;
            this.TimeLineListZoomInBtn.ManualStateChange  = false;
            this.TimeLineListZoomInBtn.Name               = "TimeLineListZoomInBtn";
            this.TimeLineListZoomInBtn.Style              = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineListZoomInBtn.TabIndex           = 45;
            this.TimeLineListZoomInBtn.Text               = "+";
            this.TimeLineListZoomInBtn.ToggleON           = false;
            this.TimeLineListZoomInBtn.ToolTipText        = "";
            this.TimeLineListZoomInBtn.UseVisualStyleBackColor = false;

            // 
            // POSSearchStartBtn
            // 
            this.POSSearchStartBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.POSSearchStartBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
                global::DllSearchViewMan.Properties.Resources.bottomframe_timesearch_search};
            this.POSSearchStartBtn.Location               = LOCATION_OF_POSSEARCHBTN;
            this.POSSearchStartBtn.Size                   = SIZE_OF_POSSEARCHBTN;
            this.POSSearchStartBtn.BtnSelected            = false;
            this.POSSearchStartBtn.ButtonState            = 0;
            this.POSSearchStartBtn.ButtonToggled          = false;
            this.POSSearchStartBtn.ISToggle               = false;
            this.POSSearchStartBtn.ManualStateChange      = false;
            this.POSSearchStartBtn.Name                   = "POSSearchStartBtn";
            this.POSSearchStartBtn.Style                  = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.POSSearchStartBtn.TabIndex               = 45;
            this.POSSearchStartBtn.Text                   = "+";
            this.POSSearchStartBtn.ToggleON               = false;
            this.POSSearchStartBtn.ToolTipText            = "";
            this.POSSearchStartBtn.UseVisualStyleBackColor = false;
            // 
            // TimeLineLeftMoveBtn
            // 
            this.TimeLineLeftMoveBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.TimeLineLeftMoveBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_playcontrol_previousarrow};
            this.TimeLineLeftMoveBtn.BtnSelected = false;
            this.TimeLineLeftMoveBtn.ButtonState = 0;
            this.TimeLineLeftMoveBtn.ButtonToggled = false;
            this.TimeLineLeftMoveBtn.ISToggle = false;
            this.TimeLineLeftMoveBtn.Location = new System.Drawing.Point(436, 32);
            this.TimeLineLeftMoveBtn.ManualStateChange = false;
            this.TimeLineLeftMoveBtn.MaximumSize = new System.Drawing.Size(8, 7);
            this.TimeLineLeftMoveBtn.MinimumSize = new System.Drawing.Size(8, 7);
            this.TimeLineLeftMoveBtn.Name = "TimeLineLeftMoveBtn";
            this.TimeLineLeftMoveBtn.Size = new System.Drawing.Size(8, 7);
            this.TimeLineLeftMoveBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineLeftMoveBtn.TabIndex = 44;
            this.TimeLineLeftMoveBtn.Text = "<";
            this.TimeLineLeftMoveBtn.ToggleON = false;
            this.TimeLineLeftMoveBtn.ToolTipText = "";
            this.TimeLineLeftMoveBtn.UseVisualStyleBackColor = false;
            // 
            // TimeLineRightMoveBtn
            // 
            this.TimeLineRightMoveBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineRightMoveBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.TimeLineRightMoveBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_playcontrol_nextarrow_png};
            this.TimeLineRightMoveBtn.BtnSelected = false;
            this.TimeLineRightMoveBtn.ButtonState = 0;
            this.TimeLineRightMoveBtn.ButtonToggled = false;
            this.TimeLineRightMoveBtn.ISToggle = false;
            this.TimeLineRightMoveBtn.Location = new System.Drawing.Point(916, 32);
            this.TimeLineRightMoveBtn.ManualStateChange = false;
            this.TimeLineRightMoveBtn.MaximumSize = new System.Drawing.Size(8, 7);
            this.TimeLineRightMoveBtn.MinimumSize = new System.Drawing.Size(8, 7);
            this.TimeLineRightMoveBtn.Name = "TimeLineRightMoveBtn";
            this.TimeLineRightMoveBtn.Size = new System.Drawing.Size(8, 7);
            this.TimeLineRightMoveBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineRightMoveBtn.TabIndex = 42;
            this.TimeLineRightMoveBtn.Text = ">";
            this.TimeLineRightMoveBtn.ToggleON = false;
            this.TimeLineRightMoveBtn.ToolTipText = "";
            this.TimeLineRightMoveBtn.UseVisualStyleBackColor = false;
            // 
            // TimeLineRefreshBtn
            // 
            this.TimeLineRefreshBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineRefreshBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_playcontrol_arrow_reloading};
            this.TimeLineRefreshBtn.BtnSelected = false;
            this.TimeLineRefreshBtn.ButtonState = 0;
            this.TimeLineRefreshBtn.ButtonToggled = false;
            this.TimeLineRefreshBtn.ISToggle = false;
            this.TimeLineRefreshBtn.Location = new System.Drawing.Point(973, 24);
            this.TimeLineRefreshBtn.ManualStateChange = false;
            this.TimeLineRefreshBtn.MaximumSize = new System.Drawing.Size(23, 24);
            this.TimeLineRefreshBtn.MinimumSize = new System.Drawing.Size(23, 24);
            this.TimeLineRefreshBtn.Name = "TimeLineRefreshBtn";
            this.TimeLineRefreshBtn.Size = new System.Drawing.Size(23, 24);
            this.TimeLineRefreshBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineRefreshBtn.TabIndex = 41;
            this.TimeLineRefreshBtn.Text = "R";
            this.TimeLineRefreshBtn.ToggleON = false;
            this.TimeLineRefreshBtn.ToolTipText = "";
            this.TimeLineRefreshBtn.UseVisualStyleBackColor = false;
            // 
            // TimeLineZoomOutBtn
            // 
            this.TimeLineZoomOutBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineZoomOutBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_playcontrol_minus};
            this.TimeLineZoomOutBtn.BtnSelected = false;
            this.TimeLineZoomOutBtn.ButtonState = 0;
            this.TimeLineZoomOutBtn.ButtonToggled = false;
            this.TimeLineZoomOutBtn.ISToggle = false;
            this.TimeLineZoomOutBtn.Location = new System.Drawing.Point(949, 37);
            this.TimeLineZoomOutBtn.ManualStateChange = false;
            this.TimeLineZoomOutBtn.MaximumSize = new System.Drawing.Size(23, 24);
            this.TimeLineZoomOutBtn.MinimumSize = new System.Drawing.Size(23, 24);
            this.TimeLineZoomOutBtn.Name = "TimeLineZoomOutBtn";
            this.TimeLineZoomOutBtn.Size = new System.Drawing.Size(23, 24);
            this.TimeLineZoomOutBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineZoomOutBtn.TabIndex = 40;
            this.TimeLineZoomOutBtn.Text = "-";
            this.TimeLineZoomOutBtn.ToggleON = false;
            this.TimeLineZoomOutBtn.ToolTipText = "";
            this.TimeLineZoomOutBtn.UseVisualStyleBackColor = false;
            // 
            // TimeLineZoomInBtn
            // 
            this.TimeLineZoomInBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.TimeLineZoomInBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_playcontrol_plus};
            this.TimeLineZoomInBtn.BtnSelected = false;
            this.TimeLineZoomInBtn.ButtonState = 0;
            this.TimeLineZoomInBtn.ButtonToggled = false;
            this.TimeLineZoomInBtn.ISToggle = false;
            this.TimeLineZoomInBtn.Location = new System.Drawing.Point(949, 12);
            this.TimeLineZoomInBtn.ManualStateChange = false;
            this.TimeLineZoomInBtn.MaximumSize = new System.Drawing.Size(23, 24);
            this.TimeLineZoomInBtn.MinimumSize = new System.Drawing.Size(23, 24);
            this.TimeLineZoomInBtn.Name = "TimeLineZoomInBtn";
            this.TimeLineZoomInBtn.Size = new System.Drawing.Size(23, 24);
            this.TimeLineZoomInBtn.Style = CommonCustomControlLib.CustomButton.CustomStyle.Default;
            this.TimeLineZoomInBtn.TabIndex = 39;
            this.TimeLineZoomInBtn.Text = "+";
            this.TimeLineZoomInBtn.ToggleON = false;
            this.TimeLineZoomInBtn.ToolTipText = "";
            this.TimeLineZoomInBtn.UseVisualStyleBackColor = false;
            // 
            // MainTimelineCtrl
            // 
            this.MainTimelineCtrl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTimelineCtrl.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.MainTimelineCtrl.Location = new System.Drawing.Point(447, 13);
            this.MainTimelineCtrl.Margin = new System.Windows.Forms.Padding(0);
            this.MainTimelineCtrl.Name = "MainTimelineCtrl";
            this.MainTimelineCtrl.Size = new System.Drawing.Size(466, 50);
            this.MainTimelineCtrl.TabIndex = 38;
            this.MainTimelineCtrl.Tag = System.Guid.Empty;
            // 
            // TabBackground
            //
            this.TabBackground.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.TabBackground.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.TabBackground.Controls.Add(this.ListSearchCtrl);
            this.TabBackground.Controls.Add(this.BookmarkSearchCtrl);
            this.TabBackground.Location = new System.Drawing.Point(253, 89);
            this.TabBackground.Margin = new System.Windows.Forms.Padding(0);
            this.TabBackground.Name = "TabBackground";
            this.TabBackground.Padding = new System.Windows.Forms.Padding(3);
            this.TabBackground.Size = new System.Drawing.Size(749, 142);
            this.TabBackground.TabIndex = 70;

            // 
            // ListSearchCtrl
            //
            this.ListSearchCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSearchCtrl.Location = new System.Drawing.Point(3, 3);
            this.ListSearchCtrl.Name = "ListSearchCtrl";
            this.ListSearchCtrl.ScrollLock = false;
            this.ListSearchCtrl.Size = new System.Drawing.Size(743, 136);
            this.ListSearchCtrl.DataListViewStyle = CommonCustomControlLib.DataListViewEx.DATALISTVIEW_STYLE.DEFAULT;
            this.ListSearchCtrl.TabIndex = 2;

            // 
            // BookmarkSearchCtrl
            //
            this.BookmarkSearchCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BookmarkSearchCtrl.Location = new System.Drawing.Point(3, 3);
            this.BookmarkSearchCtrl.Name = "BookmarkSearchCtrl";
            this.BookmarkSearchCtrl.ScrollLock = false;
            this.BookmarkSearchCtrl.Size = new System.Drawing.Size(743, 136);
            this.BookmarkSearchCtrl.DataListViewStyle = CommonCustomControlLib.DataListViewEx.DATALISTVIEW_STYLE.DEFAULT;
            this.BookmarkSearchCtrl.TabIndex = 2;

            // 
            // MainTimeLineBackGround
            // 
            this.MainTimeLineBackGround.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTimeLineBackGround.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(19)))), ((int)(((byte)(19)))), ((int)(((byte)(19)))));
            this.MainTimeLineBackGround.Controls.Add(this.MainTimeLineBackGroundInLine);
            this.MainTimeLineBackGround.Location = new System.Drawing.Point(430, 11);
            this.MainTimeLineBackGround.Name = "MainTimeLineBackGround";
            this.MainTimeLineBackGround.Size = new System.Drawing.Size(570, 53);
            this.MainTimeLineBackGround.TabIndex = 71;
            // 
            // MainTimeLineBackGroundInLine
            // 
            this.MainTimeLineBackGroundInLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.MainTimeLineBackGroundInLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.MainTimeLineBackGroundInLine.Location = new System.Drawing.Point(0, 0);
            this.MainTimeLineBackGroundInLine.Margin = new System.Windows.Forms.Padding(0);
            this.MainTimeLineBackGroundInLine.Name = "MainTimeLineBackGroundInLine";
            this.MainTimeLineBackGroundInLine.Size = new System.Drawing.Size(592, 1);
            this.MainTimeLineBackGroundInLine.TabIndex = 75;
            this.MainTimeLineBackGroundInLine.TabStop = false;
            // 
            // BottomFrameLine
            // 
            this.BottomFrameLine.BackgroundImage = global::DllSearchViewMan.Properties.Resources.searchviewer_bottomframe_line;
            this.BottomFrameLine.Location = new System.Drawing.Point(253, 10);
            this.BottomFrameLine.Name = "BottomFrameLine";
            this.BottomFrameLine.Size = new System.Drawing.Size(2, 55);
            this.BottomFrameLine.TabIndex = 43;
            this.BottomFrameLine.TabStop = false;

            // 
            // BookmarkSearchBtn
            // 
            this.BookmarkSearchBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.BookmarkSearchBtn.ButtonState = 0;
            this.BookmarkSearchBtn.ButtonToggled = false;
            this.BookmarkSearchBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.BookmarkSearchBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.BookmarkSearchBtn.Location = new System.Drawing.Point(497, 67);
            this.BookmarkSearchBtn.ManualStateChange = false;
            this.BookmarkSearchBtn.Name = "BookmarkSearchBtn";
            this.BookmarkSearchBtn.Size = new System.Drawing.Size(123, 28);
            this.BookmarkSearchBtn.Style = CommonCustomControlLib.CustomTextButton.CustomStyle.CustomTextTabButton;
            this.BookmarkSearchBtn.TabIndex = 67;
            this.BookmarkSearchBtn.Text = "Bookmark";
            this.BookmarkSearchBtn.TextBounds = new System.Drawing.Rectangle(12, 7, 128, 12);
            this.BookmarkSearchBtn.TransparentColor = System.Drawing.Color.Empty;
            this.BookmarkSearchBtn.UseVisualStyleBackColor = false;
            this.BookmarkSearchBtn.BtnClick += new System.EventHandler(this.BookmarkSearchBtn_Click);
            // 
            // ListSearchBtn
            // 
            this.ListSearchBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.ListSearchBtn.ButtonState = 0;
            this.ListSearchBtn.ButtonToggled = false;
            this.ListSearchBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.ListSearchBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.ListSearchBtn.Location = new System.Drawing.Point(375, 67);
            this.ListSearchBtn.ManualStateChange = false;
            this.ListSearchBtn.Name = "ListSearchBtn";
            this.ListSearchBtn.Size = new System.Drawing.Size(123, 28);
            this.ListSearchBtn.Style = CommonCustomControlLib.CustomTextButton.CustomStyle.CustomTextTabButton;
            this.ListSearchBtn.TabIndex = 68;
            this.ListSearchBtn.Text = "List";
            this.ListSearchBtn.TextBounds = new System.Drawing.Rectangle(12, 7, 128, 12);
            this.ListSearchBtn.TransparentColor = System.Drawing.Color.Empty;
            this.ListSearchBtn.UseVisualStyleBackColor = false;
            this.ListSearchBtn.BtnClick += new System.EventHandler(this.ListSearchBtn_Click);
            //
            // TimeLineSearchBtn
            //
            this.TimeLineSearchBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(83)))), ((int)(((byte)(83)))), ((int)(((byte)(83)))));
            this.TimeLineSearchBtn.ButtonState = 0;
            this.TimeLineSearchBtn.ButtonToggled = true;
            this.TimeLineSearchBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.TimeLineSearchBtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(140)))), ((int)(((byte)(140)))), ((int)(((byte)(140)))));
            this.TimeLineSearchBtn.Location = new System.Drawing.Point(253, 67);
            this.TimeLineSearchBtn.ManualStateChange = false;
            this.TimeLineSearchBtn.Name = "TimeLineSearchBtn";
            this.TimeLineSearchBtn.Size = new System.Drawing.Size(123, 28);
            this.TimeLineSearchBtn.Style = CommonCustomControlLib.CustomTextButton.CustomStyle.CustomTextTabButton;
            this.TimeLineSearchBtn.TabIndex = 69;
            this.TimeLineSearchBtn.Text = "TimeLine";
            this.TimeLineSearchBtn.TextBounds = new System.Drawing.Rectangle(12, 7, 128, 12);
            this.TimeLineSearchBtn.TransparentColor = System.Drawing.Color.Empty;
            this.TimeLineSearchBtn.UseVisualStyleBackColor = false;
            this.TimeLineSearchBtn.BtnClick += new System.EventHandler(this.TimeLineSearchBtn_Click);
            // 
            // m_ListItemMargin
            // 
            this.m_ListItemMargin.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.m_ListItemMargin.ImageSize = new System.Drawing.Size(15, 15);
            this.m_ListItemMargin.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // SearchListBgPanel
            // 
            this.SearchListBgPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.SearchListBgPanel.BackColor = System.Drawing.Color.Transparent;
            this.SearchListBgPanel.Location = new System.Drawing.Point(0, 0);
            this.SearchListBgPanel.Margin = new System.Windows.Forms.Padding(0);
            this.SearchListBgPanel.Name = "SearchListBgPanel";
            this.SearchListBgPanel.Size = new System.Drawing.Size(746, 136);
            this.SearchListBgPanel.TabIndex = 1;
            // 
            // BottomFrameTopLine
            // 
            this.BottomFrameTopLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BottomFrameTopLine.BackgroundImage = (global::DllSearchViewMan.Properties.Resources.bottomframe_top_bg);
            this.BottomFrameTopLine.Location = new System.Drawing.Point(0, 3);
            this.BottomFrameTopLine.Margin = new System.Windows.Forms.Padding(0);
            this.BottomFrameTopLine.Name = "BottomFrameTopLine";
            this.BottomFrameTopLine.Size = new System.Drawing.Size(1000, 1);
            this.BottomFrameTopLine.TabIndex = 33;
            this.BottomFrameTopLine.TabStop = false;
            // 
            // BottomFrameBgTopLine
            // 
            this.BottomFrameBgTopLine.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.BottomFrameBgTopLine.BackgroundImage = (global::DllSearchViewMan.Properties.Resources.bottomframe_top_bg);
            this.BottomFrameBgTopLine.Location = new System.Drawing.Point(0, 1);
            this.BottomFrameBgTopLine.Margin = new System.Windows.Forms.Padding(0);
            this.BottomFrameBgTopLine.Name = "BottomFrameBgTopLine";
            this.BottomFrameBgTopLine.Size = new System.Drawing.Size(1152, 6);
            this.BottomFrameBgTopLine.TabIndex = 98;
            this.BottomFrameBgTopLine.TabStop = false;
            // 
            // m_FrameLeft
            // 
            this.m_FrameLeft.Anchor = (System.Windows.Forms.AnchorStyles.Left);
            this.m_FrameLeft.Location = new System.Drawing.Point(2, 240);
            this.m_FrameLeft.Margin = new System.Windows.Forms.Padding(0);
            this.m_FrameLeft.Name = "m_FrameLeft";
            this.m_FrameLeft.Size = new System.Drawing.Size(10, 14);
            this.m_FrameLeft.TabIndex = 1;
            // 
            // FormUpper
            // 
            this.FormUpper.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.FormUpper.BackgroundImage = (global::DllSearchViewMan.Properties.Resources.top_header_bg);
            this.FormUpper.Controls.Add(this.SearchUpperMenu);
            this.FormUpper.Location = new System.Drawing.Point(0, 29);
            this.FormUpper.Name = "FormUpper";
            this.FormUpper.Size = new System.Drawing.Size(1152, 38);
            this.FormUpper.TabIndex = 3;
            // 
            // SearchUpperMenu
            // 
            this.SearchUpperMenu.BackColor = System.Drawing.Color.Transparent;
            this.SearchUpperMenu.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.SearchUpperMenu.Dock = System.Windows.Forms.DockStyle.Top;
            this.SearchUpperMenu.Location = new System.Drawing.Point(0, 0);
            this.SearchUpperMenu.Margin = new System.Windows.Forms.Padding(0);
            this.SearchUpperMenu.Name = "SearchUpperMenu";
            this.SearchUpperMenu.Size = new System.Drawing.Size(1152, 38);
            this.SearchUpperMenu.TabIndex = 1;
            // 
            // m_Framedown
            // 
            this.m_Framedown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_Framedown.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.m_Framedown.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.m_Framedown.Location = new System.Drawing.Point(575, 825);
            this.m_Framedown.Margin = new System.Windows.Forms.Padding(0);
            this.m_Framedown.Name = "m_Framedown";
            this.m_Framedown.Size = new System.Drawing.Size(20, 9);
            this.m_Framedown.TabIndex = 37;
            // 
            // EventStateImg
            // 
            this.EventStateImg.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("EventStateImg.ImageStream")));
            this.EventStateImg.TransparentColor = System.Drawing.Color.Transparent;
            this.EventStateImg.Images.SetKeyName(0, "alarm_event.png");
            this.EventStateImg.Images.SetKeyName(1, "videoloss_event.png");
            this.EventStateImg.Images.SetKeyName(2, "iv_event.png");
            this.EventStateImg.Images.SetKeyName(3, "motion_event.png");
            this.EventStateImg.Images.SetKeyName(4, "bottomframe_icon_device.png");
            this.EventStateImg.Images.SetKeyName(5, "bottomframe_icon_connect_callback_arlam.png");
            this.EventStateImg.Images.SetKeyName(6, "bottomframe_icon_connect_callback_IV.png");
            this.EventStateImg.Images.SetKeyName(7, "bottomframe_icon_connect_callback_motion.png");
            this.EventStateImg.Images.SetKeyName(8, "bottomframe_icon_connect_callback_videoloss.png");
            // 
            // iPOLiSTitleForSearch
            // 
            this.iPOLiSTitleForSearch.BackgroundImage = global::DllSearchViewMan.Properties.Resources.window_title_ipolis;
            this.iPOLiSTitleForSearch.Location = new System.Drawing.Point(15, 7);
            this.iPOLiSTitleForSearch.Name = "iPOLiSTitleForSearch";
            this.iPOLiSTitleForSearch.Size = new System.Drawing.Size(172, 14);
            this.iPOLiSTitleForSearch.TabIndex = 0;
            // 
            // BottomFrameBgPanel
            // 
            this.BottomFrameBgPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left;
            this.BottomFrameBgPanel.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.BottomFrameBgPanel.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.BottomFrameBgPanel.Location = new System.Drawing.Point(1, 495);
            this.BottomFrameBgPanel.Margin = new System.Windows.Forms.Padding(0);
            this.BottomFrameBgPanel.Name = "BottomFrameBgPanel";
            this.BottomFrameBgPanel.Size = new System.Drawing.Size(1022, 10);
            this.BottomFrameBgPanel.TabIndex = 38;
            // 
            // FullPanel
            // 
            this.FullPanel.BackColor = System.Drawing.Color.Transparent;
            this.FullPanel.ForeColor = System.Drawing.Color.Transparent;
            this.FullPanel.Location = new System.Drawing.Point(8, 101);
            this.FullPanel.Margin = new System.Windows.Forms.Padding(0);
            this.FullPanel.Name = "FullPanel";
            this.FullPanel.Size = new System.Drawing.Size(1, 1);
            this.FullPanel.TabIndex = 99;
            this.FullPanel.Visible = false;
            // 
            // SearchViewMan
            // 
            this.Icon = DllSearchViewMan.Properties.Resources.iPOLiS;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(56)))), ((int)(((byte)(56)))), ((int)(((byte)(56)))));
            this.ClientSize = new System.Drawing.Size(1152, 864);
            this.CloseButtonImageSet = global::DllSearchViewMan.Properties.Resources.window_close;
            this.Controls.Add(this.FormUpper);
            this.Controls.Add(this.FullPanel);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(1);
            this.MaximizeButtonImageSet = global::DllSearchViewMan.Properties.Resources.window_max;
            this.MinimizeButtonImageSet = global::DllSearchViewMan.Properties.Resources.window_mini;
            this.MinimumSize = new System.Drawing.Size(1152, 864);
            this.Name = "SearchViewMan";
            this.RestoreButtonImageSet = global::DllSearchViewMan.Properties.Resources.window_max;
            this.SizeChangeMode = true;
            this.SizeChanged += new System.EventHandler(this.SearchViewMan_SizeChanged);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SearchViewMan_KeyDown);
            this.Controls.SetChildIndex(this.FullPanel, 0);
            this.Controls.SetChildIndex(this.FormBody, 0);
            this.Controls.SetChildIndex(this.FormUpper, 0);
            this.Controls.SetChildIndex(this.FormHeader, 0);
            this.FormHeader.ResumeLayout(false);
            this.FormBody.ResumeLayout(false);
            this.spScreenTimeLine.Panel1.ResumeLayout(false);
            this.spScreenTimeLine.Panel2.ResumeLayout(false);
            this.spScreenTimeLine.Panel2.PerformLayout();
            this.spScreenTimeLine.ResumeLayout(false);
            this.spTreeScreen.Panel2.ResumeLayout(false);
            this.spTreeScreen.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pic_VerticalFramedevider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.MainTimeLineBackGroundOutLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pic_HorFramedevider)).EndInit();
            this.TabBackground.ResumeLayout(false);
            this.MainTimeLineBackGround.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainTimeLineBackGroundInLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameTopLine)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.BottomFrameBgTopLine)).EndInit();
            this.FormUpper.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
