namespace DllSearchViewMan
{
    partial class SmartSearchPanel
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SmartSearchPanel));
            this.splitterTopMain = new CommonCustomControlLib.CustomSplitter();
            this.panLeftBottom = new System.Windows.Forms.Panel();
            this.btnAreaROE = new CommonCustomControlLib.CustomButtonEx();
            this.lblTime = new System.Windows.Forms.Label();
            this.btnAreaPolygon = new CommonCustomControlLib.CustomButtonEx();
            this.lblArea = new System.Windows.Forms.Label();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.btnAreaLine = new CommonCustomControlLib.CustomButtonEx();
            this.lblTimeSpliter = new System.Windows.Forms.Label();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.btnAreaRect = new CommonCustomControlLib.CustomButtonEx();
            this.tableLeftTop = new System.Windows.Forms.TableLayoutPanel();
            this.lblTitle = new System.Windows.Forms.Label();
            this.ListSmartSearch = new CommonCustomControlLib.DataListViewEx();
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnExport = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnSearch = new CommonCustomControlLib.CustomTextButtonEx();
            this.fsResultPaging = new CustomPaging();
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).BeginInit();
            this.splitterTopMain.Panel1.SuspendLayout();
            this.splitterTopMain.Panel2.SuspendLayout();
            this.splitterTopMain.SuspendLayout();
            this.panLeftBottom.SuspendLayout();
            this.tableLeftTop.SuspendLayout();
            this.panBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitterTopMain
            // 
            this.splitterTopMain._SplitterDistance = 398;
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
            // 
            // splitterTopMain.Panel2
            // 
            this.splitterTopMain.Panel2.Controls.Add(this.tableLeftTop);
            this.splitterTopMain.Panel2MaxSize = 0;
            this.splitterTopMain.Size = new System.Drawing.Size(800, 414);
            this.splitterTopMain.SplitterDistance = 398;
            this.splitterTopMain.SplitterWidth = 2;
            this.splitterTopMain.TabIndex = 30;
            this.splitterTopMain.Resize += new System.EventHandler(this.splitterTopMain_Resize);
            // 
            // panLeftBottom
            // 
            this.panLeftBottom.BackColor = System.Drawing.Color.Transparent;
            this.panLeftBottom.Controls.Add(this.btnAreaROE);
            this.panLeftBottom.Controls.Add(this.lblTime);
            this.panLeftBottom.Controls.Add(this.btnAreaPolygon);
            this.panLeftBottom.Controls.Add(this.lblArea);
            this.panLeftBottom.Controls.Add(this.StartTimePicker);
            this.panLeftBottom.Controls.Add(this.btnAreaLine);
            this.panLeftBottom.Controls.Add(this.lblTimeSpliter);
            this.panLeftBottom.Controls.Add(this.EndTimePicker);
            this.panLeftBottom.Controls.Add(this.btnAreaRect);
            this.panLeftBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panLeftBottom.Location = new System.Drawing.Point(0, 341);
            this.panLeftBottom.Name = "panLeftBottom";
            this.panLeftBottom.Size = new System.Drawing.Size(398, 73);
            this.panLeftBottom.TabIndex = 0;
            // 
            // btnAreaROE
            // 
            this.btnAreaROE.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.btnAreaROE.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaROE.BtnSelected = false;
            this.btnAreaROE.ButtonState = 0;
            this.btnAreaROE.ButtonToggled = false;
            this.btnAreaROE.ISToggle = false;
            this.btnAreaROE.Location = new System.Drawing.Point(94, 13);
            this.btnAreaROE.ManualStateChange = false;
            this.btnAreaROE.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaROE.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaROE.Name = "btnAreaROE";
            this.btnAreaROE.Size = new System.Drawing.Size(29, 23);
            this.btnAreaROE.Style = 0;
            this.btnAreaROE.TabIndex = 38;
            this.btnAreaROE.ToggleON = true;
            this.btnAreaROE.ToolTipText = "";
            this.btnAreaROE.UseVisualStyleBackColor = false;
            this.btnAreaROE.Click += new System.EventHandler(this.btnAreaROE_Click);
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTime.Location = new System.Drawing.Point(9, 46);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(34, 14);
            this.lblTime.TabIndex = 12;
            this.lblTime.Text = "Time";
            // 
            // btnAreaPolygon
            // 
            this.btnAreaPolygon.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.btnAreaPolygon.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaPolygon.BtnSelected = false;
            this.btnAreaPolygon.ButtonState = 0;
            this.btnAreaPolygon.ButtonToggled = false;
            this.btnAreaPolygon.ISToggle = false;
            this.btnAreaPolygon.Location = new System.Drawing.Point(59, 13);
            this.btnAreaPolygon.ManualStateChange = false;
            this.btnAreaPolygon.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.Name = "btnAreaPolygon";
            this.btnAreaPolygon.Size = new System.Drawing.Size(29, 23);
            this.btnAreaPolygon.Style = 0;
            this.btnAreaPolygon.TabIndex = 37;
            this.btnAreaPolygon.ToggleON = true;
            this.btnAreaPolygon.ToolTipText = "";
            this.btnAreaPolygon.UseVisualStyleBackColor = false;
            this.btnAreaPolygon.Click += new System.EventHandler(this.btnAreaPolygon_Click);
            // 
            // lblArea
            // 
            this.lblArea.AutoSize = true;
            this.lblArea.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArea.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblArea.Location = new System.Drawing.Point(10, 17);
            this.lblArea.Name = "lblArea";
            this.lblArea.Size = new System.Drawing.Size(32, 14);
            this.lblArea.TabIndex = 29;
            this.lblArea.Text = "Area";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(56, 42);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(86, 22);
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
            // btnAreaLine
            // 
            this.btnAreaLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.btnAreaLine.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaLine.BtnSelected = false;
            this.btnAreaLine.ButtonState = 0;
            this.btnAreaLine.ButtonToggled = false;
            this.btnAreaLine.ISToggle = false;
            this.btnAreaLine.Location = new System.Drawing.Point(129, 13);
            this.btnAreaLine.ManualStateChange = false;
            this.btnAreaLine.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaLine.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaLine.Name = "btnAreaLine";
            this.btnAreaLine.Size = new System.Drawing.Size(29, 23);
            this.btnAreaLine.Style = 0;
            this.btnAreaLine.TabIndex = 35;
            this.btnAreaLine.Text = "btnAreaLine";
            this.btnAreaLine.ToggleON = false;
            this.btnAreaLine.ToolTipText = "";
            this.btnAreaLine.UseVisualStyleBackColor = false;
            this.btnAreaLine.Click += new System.EventHandler(this.btnAreaLine_Click);
            // 
            // lblTimeSpliter
            // 
            this.lblTimeSpliter.AutoSize = true;
            this.lblTimeSpliter.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(202)))), ((int)(((byte)(202)))), ((int)(((byte)(202)))));
            this.lblTimeSpliter.Location = new System.Drawing.Point(149, 47);
            this.lblTimeSpliter.Name = "lblTimeSpliter";
            this.lblTimeSpliter.Size = new System.Drawing.Size(14, 12);
            this.lblTimeSpliter.TabIndex = 26;
            this.lblTimeSpliter.Text = "~";
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(170, 42);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.Size = new System.Drawing.Size(86, 22);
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
            // btnAreaRect
            // 
            this.btnAreaRect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(91)))), ((int)(((byte)(91)))), ((int)(((byte)(91)))));
            this.btnAreaRect.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        null};
            this.btnAreaRect.BtnSelected = false;
            this.btnAreaRect.ButtonState = 0;
            this.btnAreaRect.ButtonToggled = false;
            this.btnAreaRect.ISToggle = false;
            this.btnAreaRect.Location = new System.Drawing.Point(164, 13);
            this.btnAreaRect.ManualStateChange = false;
            this.btnAreaRect.MaximumSize = new System.Drawing.Size(29, 23);
            this.btnAreaRect.MinimumSize = new System.Drawing.Size(29, 23);
            this.btnAreaRect.Name = "btnAreaRect";
            this.btnAreaRect.Size = new System.Drawing.Size(29, 23);
            this.btnAreaRect.Style = 0;
            this.btnAreaRect.TabIndex = 34;
            this.btnAreaRect.Text = "btnAreaRect";
            this.btnAreaRect.ToggleON = true;
            this.btnAreaRect.ToolTipText = "";
            this.btnAreaRect.UseVisualStyleBackColor = false;
            this.btnAreaRect.Visible = false;
            this.btnAreaRect.Click += new System.EventHandler(this.btnAreaRect_Click);
            // 
            // tableLeftTop
            // 
            this.tableLeftTop.ColumnCount = 1;
            this.tableLeftTop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTop.Controls.Add(this.fsResultPaging, 0, 2);
            this.tableLeftTop.Controls.Add(this.lblTitle, 0, 0);
            this.tableLeftTop.Controls.Add(this.ListSmartSearch, 0, 1);
            this.tableLeftTop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLeftTop.Location = new System.Drawing.Point(0, 0);
            this.tableLeftTop.Name = "tableLeftTop";
            this.tableLeftTop.RowCount = 3;
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLeftTop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLeftTop.Size = new System.Drawing.Size(400, 414);
            this.tableLeftTop.TabIndex = 0;
            // 
            // lblTitle
            // 
            this.lblTitle.AutoSize = true;
            this.lblTitle.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblTitle.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 11F);
            this.lblTitle.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))), ((int)(((byte)(229)))));
            this.lblTitle.Location = new System.Drawing.Point(3, 0);
            this.lblTitle.Name = "lblTitle";
            this.lblTitle.Size = new System.Drawing.Size(394, 30);
            this.lblTitle.TabIndex = 35;
            this.lblTitle.Text = "Smart Search";
            this.lblTitle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ListSmartSearch
            // 
            this.ListSmartSearch.AbleSelectEmptyCell = false;
            this.ListSmartSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(49)))), ((int)(((byte)(49)))), ((int)(((byte)(49)))));
            this.ListSmartSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ListSmartSearch.DateFormatType = CommonLib.DATE_FORMAT_TYPE.YYYYMMDD;
            this.ListSmartSearch.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ListSmartSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(129)));
            this.ListSmartSearch.FontSize = 8F;
            this.ListSmartSearch.ForeColor = System.Drawing.Color.Transparent;
            this.ListSmartSearch.IsAbleChoiceSelect = false;
            this.ListSmartSearch.IsAbleSelect = true;
            this.ListSmartSearch.Location = new System.Drawing.Point(3, 33);
            this.ListSmartSearch.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.ListSmartSearch.Name = "ListSmartSearch";
            this.ListSmartSearch.Size = new System.Drawing.Size(387, 348);
            this.ListSmartSearch.TabIndex = 34;
            this.ListSmartSearch.TimeFormatType = CommonLib.TIME_FORMAT_TYPE.HOUR24;
            // 
            // panBottom
            // 
            this.panBottom.Controls.Add(this.btnExport);
            this.panBottom.Controls.Add(this.btnSearch);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 413);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(800, 57);
            this.panBottom.TabIndex = 29;
            this.panBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottom_Paint);
            // 
            // btnExport
            // 
            this.btnExport.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExport.ButtonState = 0;
            this.btnExport.ButtonToggled = false;
            this.btnExport.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.btnExport.Location = new System.Drawing.Point(404, 16);
            this.btnExport.ManualStateChange = false;
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(135, 25);
            this.btnExport.Style = 2;
            this.btnExport.TabIndex = 36;
            this.btnExport.Text = "Export";
            this.btnExport.TextBounds = new System.Drawing.Rectangle(5, 5, 39, 15);
            this.btnExport.TransparentColor = System.Drawing.Color.Empty;
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.BtnClick += new System.EventHandler(this.btnExport_Click);
            // 
            // btnSearch
            // 
            this.btnSearch.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnSearch.ButtonState = 0;
            this.btnSearch.ButtonToggled = false;
            this.btnSearch.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.btnSearch.Location = new System.Drawing.Point(264, 16);
            this.btnSearch.ManualStateChange = false;
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(135, 25);
            this.btnSearch.Style = 2;
            this.btnSearch.TabIndex = 35;
            this.btnSearch.Text = "Search";
            this.btnSearch.TextBounds = new System.Drawing.Rectangle(5, 5, 40, 15);
            this.btnSearch.TransparentColor = System.Drawing.Color.Empty;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.BtnClick += new System.EventHandler(this.btnSmartSearch_Click);
            // 
            // fsResultPaging
            // 
            this.fsResultPaging.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.fsResultPaging.AutoSize = true;
            this.fsResultPaging.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.fsResultPaging.BackColor = System.Drawing.Color.Transparent;
            this.fsResultPaging.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.fsResultPaging.Location = new System.Drawing.Point(128, 387);
            this.fsResultPaging.Margin = new System.Windows.Forms.Padding(0);
            this.fsResultPaging.Name = "fsResultPaging";
            this.fsResultPaging.NowPage = 1;
            this.fsResultPaging.RowNumPerPage = 500;
            this.fsResultPaging.Size = new System.Drawing.Size(143, 27);
            this.fsResultPaging.TabIndex = 36;
            this.fsResultPaging.TotalRowCount = 0;
            this.fsResultPaging.PreviewPageClicked += new System.EventHandler(this.fsResultPaging_PreviewPageClicked);
            this.fsResultPaging.NextPageClicked += new System.EventHandler(this.fsResultPaging_NextPageClicked);
            // 
            // SmartSearchPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(80)))), ((int)(((byte)(80)))), ((int)(((byte)(80)))));
            this.Controls.Add(this.panBottom);
            this.Controls.Add(this.splitterTopMain);
            this.Name = "SmartSearchPanel";
            this.Size = new System.Drawing.Size(800, 470);
            this.Resize += new System.EventHandler(this.SmartSearchPanel_Resize);
            this.splitterTopMain.Panel1.ResumeLayout(false);
            this.splitterTopMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitterTopMain)).EndInit();
            this.splitterTopMain.ResumeLayout(false);
            this.panLeftBottom.ResumeLayout(false);
            this.panLeftBottom.PerformLayout();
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
        private System.Windows.Forms.Panel panBottom;
        private CommonCustomControlLib.CustomSplitter splitterTopMain;
        private System.Windows.Forms.Label lblArea;
        public CommonCustomControlLib.DataListViewEx ListSmartSearch;
        private CommonCustomControlLib.CustomButtonEx btnAreaRect;
        private CommonCustomControlLib.CustomButtonEx btnAreaLine;
        private CommonCustomControlLib.CustomTextButtonEx btnSearch;
        private CommonCustomControlLib.CustomTextButtonEx btnExport;
        private System.Windows.Forms.Label lblTitle;
        private CommonCustomControlLib.CustomButtonEx btnAreaROE;
        private CommonCustomControlLib.CustomButtonEx btnAreaPolygon;
        public CustomPaging fsResultPaging;
        private System.Windows.Forms.Panel panLeftBottom;
        private System.Windows.Forms.TableLayoutPanel tableLeftTop;
    }
}
