namespace DllSearchViewMan
{
    partial class HeatmapPanel
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.AllAreaClearBtn.BtnClick -= new System.EventHandler(this.AllAreaClearBtn_Click);
                this.AllAreaCheckBtn.BtnClick -= new System.EventHandler(this.AllAreaCheckBtn_Click);
                this.ShowAreaChkbox.CheckedChanged -= new System.EventHandler(this.ShowMotionAreaChkbox_CheckedChanged);
                this.comboType.SelectionChanged -= new System.EventHandler(this.comboType_SelectionChanged);
                this.picColorTable.Paint -= new System.Windows.Forms.PaintEventHandler(this.picColorTable_Paint);
                this.btnViewHeatmap.BtnClick -= new System.EventHandler(this.btnHeatmap_Click);
                this.splitterTopMain.Resize -= new System.EventHandler(this.splitterTopMain_Resize);
                this.heatmapListPaging.PreviewPageClicked -= new System.EventHandler(this.heatmapListPaging_PreviewPageClicked);
                this.heatmapListPaging.NextPageClicked -= new System.EventHandler(this.heatmapListPaging_NextPageClicked);
                this.heatmapListPaging.Resize -= new System.EventHandler(this.heatmapListPaging_Resize);
                this.Resize -= new System.EventHandler(this.VideoSummaryPanel_Resize);

                if (m_searchResults != null)
                    m_searchResults.Clear();

                for (int i = 0; i < HeatmapBrush.Length; i++)
                {
                    HeatmapBrush[i].Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HeatmapPanel));
            this.panLeftBottom = new System.Windows.Forms.Panel();
            this.AllAreaClearBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.AllAreaCheckBtn = new CommonCustomControlLib.CustomTextButtonEx();
            this.lblTimeSpliter = new System.Windows.Forms.Label();
            this.ShowAreaChkbox = new System.Windows.Forms.CheckBox();
            this.comboType = new CustomComboBoxEx();
            this.lblType = new System.Windows.Forms.Label();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.lblTime = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picColorTable = new System.Windows.Forms.PictureBox();
            this.lblMany = new System.Windows.Forms.Label();
            this.lblFew = new System.Windows.Forms.Label();
            this.btnViewHeatmap = new CommonCustomControlLib.CustomTextButtonEx();
            this.splitterTopMain = new CommonCustomControlLib.CustomSplitter();
            this.tableLeftTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.ListHeatmapSearch = new CommonCustomControlLib.DataListViewEx();
            this.heatmapListPaging = new CustomPaging();
            this.panBottom = new System.Windows.Forms.Panel();
            this.panLeftBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboType)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picColorTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).BeginInit();
            this.splitterTopMain.Panel1.SuspendLayout();
            this.splitterTopMain.Panel2.SuspendLayout();
            this.splitterTopMain.SuspendLayout();
            this.tableLeftTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // panLeftBottom
            // 
            this.panLeftBottom.Controls.Add(this.AllAreaClearBtn);
            this.panLeftBottom.Controls.Add(this.AllAreaCheckBtn);
            this.panLeftBottom.Controls.Add(this.lblTimeSpliter);
            this.panLeftBottom.Controls.Add(this.ShowAreaChkbox);
            this.panLeftBottom.Controls.Add(this.comboType);
            this.panLeftBottom.Controls.Add(this.lblType);
            this.panLeftBottom.Controls.Add(this.StartTimePicker);
            this.panLeftBottom.Controls.Add(this.EndTimePicker);
            this.panLeftBottom.Controls.Add(this.lblTime);
            this.panLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLeftBottom.Location = new System.Drawing.Point(0, 335);
            this.panLeftBottom.Name = "panLeftBottom";
            this.panLeftBottom.Size = new System.Drawing.Size(400, 95);
            this.panLeftBottom.TabIndex = 29;
            // 
            // AllAreaClearBtn
            // 
            this.AllAreaClearBtn.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.AllAreaClearBtn.ButtonState = 0;
            this.AllAreaClearBtn.ButtonToggled = false;
            this.AllAreaClearBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.AllAreaClearBtn.Location = new System.Drawing.Point(244, 9);
            this.AllAreaClearBtn.ManualStateChange = false;
            this.AllAreaClearBtn.Name = "AllAreaClearBtn";
            this.AllAreaClearBtn.Size = new System.Drawing.Size(100, 25);
            this.AllAreaClearBtn.Style = 2;
            this.AllAreaClearBtn.TabIndex = 66;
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
            this.AllAreaCheckBtn.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.AllAreaCheckBtn.Location = new System.Drawing.Point(138, 9);
            this.AllAreaCheckBtn.ManualStateChange = false;
            this.AllAreaCheckBtn.Name = "AllAreaCheckBtn";
            this.AllAreaCheckBtn.Size = new System.Drawing.Size(100, 25);
            this.AllAreaCheckBtn.Style = 2;
            this.AllAreaCheckBtn.TabIndex = 65;
            this.AllAreaCheckBtn.Text = "All Check";
            this.AllAreaCheckBtn.TextBounds = new System.Drawing.Rectangle(5, 5, 53, 15);
            this.AllAreaCheckBtn.TransparentColor = System.Drawing.Color.Empty;
            this.AllAreaCheckBtn.UseVisualStyleBackColor = true;
            this.AllAreaCheckBtn.BtnClick += new System.EventHandler(this.AllAreaCheckBtn_Click);
            // 
            // lblTimeSpliter
            // 
            this.lblTimeSpliter.AutoSize = true;
            this.lblTimeSpliter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTimeSpliter.Location = new System.Drawing.Point(139, 46);
            this.lblTimeSpliter.Name = "lblTimeSpliter";
            this.lblTimeSpliter.Size = new System.Drawing.Size(14, 12);
            this.lblTimeSpliter.TabIndex = 26;
            this.lblTimeSpliter.Text = "~";
            // 
            // ShowAreaChkbox
            // 
            this.ShowAreaChkbox.AutoSize = true;
            this.ShowAreaChkbox.Checked = true;
            this.ShowAreaChkbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ShowAreaChkbox.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.ShowAreaChkbox.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.ShowAreaChkbox.Location = new System.Drawing.Point(13, 13);
            this.ShowAreaChkbox.Name = "ShowAreaChkbox";
            this.ShowAreaChkbox.Size = new System.Drawing.Size(86, 18);
            this.ShowAreaChkbox.TabIndex = 64;
            this.ShowAreaChkbox.Text = "Show Area";
            this.ShowAreaChkbox.UseVisualStyleBackColor = true;
            this.ShowAreaChkbox.CheckedChanged += new System.EventHandler(this.ShowMotionAreaChkbox_CheckedChanged);
            // 
            // comboType
            // 
            this.comboType.BackColor = System.Drawing.Color.Transparent;
            this.comboType.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("comboType.BackgroundImageSet"))),
        ((System.Drawing.Image)(resources.GetObject("comboType.BackgroundImageSet1"))),
        ((System.Drawing.Image)(resources.GetObject("comboType.BackgroundImageSet2")))};
            this.comboType.Direction = 0;
            this.comboType.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("comboType.DropDownAreaImageSet")))};
            this.comboType.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(94)))), ((int)(((byte)(94)))), ((int)(((byte)(94))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(44)))), ((int)(((byte)(44)))), ((int)(((byte)(44))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(69)))), ((int)(((byte)(69)))), ((int)(((byte)(69))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(110)))), ((int)(((byte)(224)))))};
            this.comboType.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 10F);
            this.comboType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(171)))), ((int)(((byte)(171)))), ((int)(((byte)(171)))));
            this.comboType.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(223)))), ((int)(((byte)(223))))),
        System.Drawing.Color.FromArgb(((int)(((byte)(161)))), ((int)(((byte)(161)))), ((int)(((byte)(161)))))};
            this.comboType.HorizontalMargin = 10;
            this.comboType.Location = new System.Drawing.Point(54, 69);
            this.comboType.Name = "comboType";
            this.comboType.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("comboType.ScrollAreaImage")));
            this.comboType.SearchEnabled = true;
            this.comboType.SelectedIndex = -1;
            this.comboType.Size = new System.Drawing.Size(106, 22);
            this.comboType.Style = 0;
            this.comboType.TabIndex = 38;
            this.comboType.TabStop = false;
            this.comboType.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("comboType.ThumbBottomImage")));
            this.comboType.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("comboType.ThumbBottomSpanImage")));
            this.comboType.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("comboType.ThumbMiddleImage")));
            this.comboType.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("comboType.ThumbTopImage")));
            this.comboType.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("comboType.ThumbTopSpanImage")));
            this.comboType.SelectionChanged += new System.EventHandler(this.comboType_SelectionChanged);
            // 
            // lblType
            // 
            this.lblType.AutoSize = true;
            this.lblType.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblType.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblType.Location = new System.Drawing.Point(10, 73);
            this.lblType.Name = "lblType";
            this.lblType.Size = new System.Drawing.Size(35, 14);
            this.lblType.TabIndex = 36;
            this.lblType.Text = "Type";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(51, 41);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(93, 22);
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
            this.StartTimePicker.TabIndex = 10;
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(154, 41);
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
            this.EndTimePicker.TabIndex = 11;
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTime.Location = new System.Drawing.Point(10, 45);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(34, 14);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "Time";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(82)))), ((int)(((byte)(82)))), ((int)(((byte)(82)))));
            this.panel1.Controls.Add(this.picColorTable);
            this.panel1.Controls.Add(this.lblMany);
            this.panel1.Controls.Add(this.lblFew);
            this.panel1.Location = new System.Drawing.Point(153, 8);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(244, 22);
            this.panel1.TabIndex = 44;
            // 
            // picColorTable
            // 
            this.picColorTable.BackColor = System.Drawing.Color.Transparent;
            this.picColorTable.Location = new System.Drawing.Point(32, 4);
            this.picColorTable.Name = "picColorTable";
            this.picColorTable.Size = new System.Drawing.Size(164, 14);
            this.picColorTable.TabIndex = 44;
            this.picColorTable.TabStop = false;
            this.picColorTable.Paint += new System.Windows.Forms.PaintEventHandler(this.picColorTable_Paint);
            // 
            // lblMany
            // 
            this.lblMany.AutoSize = true;
            this.lblMany.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMany.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblMany.Location = new System.Drawing.Point(202, 4);
            this.lblMany.Name = "lblMany";
            this.lblMany.Size = new System.Drawing.Size(35, 14);
            this.lblMany.TabIndex = 43;
            this.lblMany.Text = "Many";
            // 
            // lblFew
            // 
            this.lblFew.AutoSize = true;
            this.lblFew.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblFew.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblFew.Location = new System.Drawing.Point(3, 4);
            this.lblFew.Name = "lblFew";
            this.lblFew.Size = new System.Drawing.Size(30, 14);
            this.lblFew.TabIndex = 42;
            this.lblFew.Text = "Few";
            // 
            // btnViewHeatmap
            // 
            this.btnViewHeatmap.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnViewHeatmap.ButtonState = 0;
            this.btnViewHeatmap.ButtonToggled = false;
            this.btnViewHeatmap.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.btnViewHeatmap.Location = new System.Drawing.Point(332, 7);
            this.btnViewHeatmap.ManualStateChange = false;
            this.btnViewHeatmap.Name = "btnViewHeatmap";
            this.btnViewHeatmap.Size = new System.Drawing.Size(135, 25);
            this.btnViewHeatmap.Style = 2;
            this.btnViewHeatmap.TabIndex = 35;
            this.btnViewHeatmap.Text = "View Heatmap";
            this.btnViewHeatmap.TextBounds = new System.Drawing.Rectangle(5, 5, 82, 15);
            this.btnViewHeatmap.TransparentColor = System.Drawing.Color.Empty;
            this.btnViewHeatmap.UseVisualStyleBackColor = true;
            this.btnViewHeatmap.BtnClick += new System.EventHandler(this.btnHeatmap_Click);
            // 
            // splitterTopMain
            // 
            this.splitterTopMain._SplitterDistance = 400;
            this.splitterTopMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.splitterTopMain.IsSplitterFixed = true;
            this.splitterTopMain.Location = new System.Drawing.Point(0, 0);
            this.splitterTopMain.Name = "splitterTopMain";
            // 
            // splitterTopMain.Panel1
            // 
            this.splitterTopMain.Panel1.Controls.Add(this.panLeftBottom);
            this.splitterTopMain.Panel1.Controls.Add(this.panel1);
            // 
            // splitterTopMain.Panel2
            // 
            this.splitterTopMain.Panel2.Controls.Add(this.tableLeftTop);
            this.splitterTopMain.Panel2MaxSize = 0;
            this.splitterTopMain.Size = new System.Drawing.Size(800, 430);
            this.splitterTopMain.SplitterDistance = 400;
            this.splitterTopMain.SplitterWidth = 2;
            this.splitterTopMain.TabIndex = 30;
            this.splitterTopMain.Resize += new System.EventHandler(this.splitterTopMain_Resize);
            // 
            // tableLeftTop
            // 
            this.tableLeftTop.ColumnCount = 1;
            this.tableLeftTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTop.Controls.Add(this.lblTitle, 0, 0);
            this.tableLeftTop.Controls.Add(this.ListHeatmapSearch, 0, 1);
            this.tableLeftTop.Controls.Add(this.heatmapListPaging, 0, 2);
            this.tableLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLeftTop.Location = new System.Drawing.Point(0, 0);
            this.tableLeftTop.Name = "tableLeftTop";
            this.tableLeftTop.RowCount = 3;
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLeftTop.Size = new System.Drawing.Size(398, 430);
            this.tableLeftTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(392, 30);
            this.lblTitle.TabIndex = 36;
            this.lblTitle.Text = "Heatmap List";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListHeatmapSearch
            // 
            this.ListHeatmapSearch.AbleSelectEmptyCell = false;
            this.ListHeatmapSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.ListHeatmapSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListHeatmapSearch.DateFormatType = CommonLib.DATE_FORMAT_TYPE.YYYYMMDD;
            this.ListHeatmapSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListHeatmapSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ListHeatmapSearch.FontSize = 8F;
            this.ListHeatmapSearch.ForeColor = System.Drawing.Color.Transparent;
            this.ListHeatmapSearch.IsAbleChoiceSelect = false;
            this.ListHeatmapSearch.IsAbleSelect = true;
            this.ListHeatmapSearch.Location = new System.Drawing.Point(3, 33);
            this.ListHeatmapSearch.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.ListHeatmapSearch.Name = "ListHeatmapSearch";
            this.ListHeatmapSearch.Size = new System.Drawing.Size(385, 364);
            this.ListHeatmapSearch.TabIndex = 34;
            this.ListHeatmapSearch.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.HOUR_24;
            // 
            // heatmapListPaging
            // 
            this.heatmapListPaging.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.heatmapListPaging.AutoSize = true;
            this.heatmapListPaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.heatmapListPaging.BackColor = System.Drawing.Color.Transparent;
            this.heatmapListPaging.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.heatmapListPaging.Location = new System.Drawing.Point(127, 403);
            this.heatmapListPaging.Margin = new System.Windows.Forms.Padding(0);
            this.heatmapListPaging.Name = "heatmapListPaging";
            this.heatmapListPaging.NowPage = 1;
            this.heatmapListPaging.RowNumPerPage = 500;
            this.heatmapListPaging.Size = new System.Drawing.Size(143, 27);
            this.heatmapListPaging.TabIndex = 37;
            this.heatmapListPaging.TotalRowCount = 0;
            this.heatmapListPaging.PreviewPageClicked += new System.EventHandler(this.heatmapListPaging_PreviewPageClicked);
            this.heatmapListPaging.NextPageClicked += new System.EventHandler(this.heatmapListPaging_NextPageClicked);
            this.heatmapListPaging.Resize += new System.EventHandler(this.heatmapListPaging_Resize);
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnViewHeatmap);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 433);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(800, 37);
            this.panBottom.TabIndex = 31;
            this.panBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottom_Paint);
            // 
            // HeatmapPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.splitterTopMain);
            this.Name = "HeatmapPanel";
            this.Size = new System.Drawing.Size(800, 470);
            this.Resize += new System.EventHandler(this.VideoSummaryPanel_Resize);
            this.panLeftBottom.ResumeLayout(false);
            this.panLeftBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.comboType)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picColorTable)).EndInit();
            this.splitterTopMain.Panel1.ResumeLayout(false);
            this.splitterTopMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).EndInit();
            this.splitterTopMain.ResumeLayout(false);
            this.tableLeftTop.ResumeLayout(false);
            this.tableLeftTop.PerformLayout();
            this.panBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblTime;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private System.Windows.Forms.Label lblTimeSpliter;
        private System.Windows.Forms.Panel panLeftBottom;
        private CommonCustomControlLib.CustomSplitter splitterTopMain;
        public CommonCustomControlLib.DataListViewEx ListHeatmapSearch;
        private CommonCustomControlLib.CustomTextButtonEx btnViewHeatmap;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.Label lblType;
        private CustomComboBoxEx comboType;
        private System.Windows.Forms.Label lblMany;
        private System.Windows.Forms.Label lblFew;
        private System.Windows.Forms.Panel panel1;
        public CustomPaging heatmapListPaging;
        private System.Windows.Forms.PictureBox picColorTable;
        public System.Windows.Forms.CheckBox ShowAreaChkbox;
        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.TableLayoutPanel tableLeftTop;
        private CommonCustomControlLib.CustomTextButtonEx AllAreaClearBtn;
        private CommonCustomControlLib.CustomTextButtonEx AllAreaCheckBtn;
    }
}
