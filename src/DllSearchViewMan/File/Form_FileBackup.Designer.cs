using System;
using System.Drawing;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    partial class FileBackupForm
    {
        private Image[] HeaderCellImg = new Image[] { global::DllSearchViewMan.Properties.Resources.popup_table_header_bg };


        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing)
            {
                this.dgv_Backup.CellMouseClick -= new DataGridViewCellMouseEventHandler(dgv_Backup_CellMouseClick);
                this.dgv_Backup.MouseWheel -= new MouseEventHandler(vsb_Backup_MouseWheel);
                this.vsb_Backup.ValueChanged -= new EventHandler(vsb_Backup_ValueChanged);
                this.PathBtn.Click -= new EventHandler(PathBtn_Click);
                this.btn_Backup.Click -= new EventHandler(BackupBtn_Click);
                this.btn_Stop.Click -= new EventHandler(StopBtn_Click);
                this.btn_Close.Click -= new EventHandler(CloseBtn_Click);
                this.Allcheck.Click -= new EventHandler(Allcheck_Click);
                this.Load -= new System.EventHandler(BackupForm_Load);

                this.FormClosing -= new FormClosingEventHandler(CloseBtn_Click);

                this.cbo_FileFormat.SelectionChanged -= new EventHandler(cbo_FileFormat_SelectionChanged);

                this.chkSecPassword.CheckedChanged -= new EventHandler(chkSecPassword_Checked);
                this.chk_OneTimeScheduleBackup.CheckedChanged -= new EventHandler(chkOneTimeScheduleBackup_Checked);
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileBackupForm));
            this.TimeLabel = new System.Windows.Forms.Label();
            this.PathLabel = new System.Windows.Forms.Label();
            this.FileFormatLabel = new System.Windows.Forms.Label();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.PathBtn = new CommonCustomControlLib.CustomButtonEx();
            this.DateLabel = new System.Windows.Forms.Label();
            this.ListInfoLabel = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.dgv_Backup = new CommonCustomControlLib.CustomDataGridView();
            this.Allcheck = new CommonCustomControlLib.CustomCheckBoxEx();
            this.vsb_Backup = new CustomVScrollBar();
            this.chkSecPassword = new CommonCustomControlLib.CustomCheckBoxEx();
            this.lblSecPassword = new System.Windows.Forms.Label();
            this.txtSecPassword = new CommonCustomControlLib.CustomTextBoxEx();
            this.lblSecPasswordConfirm = new System.Windows.Forms.Label();
            this.txtSecPasswordConfirm = new CommonCustomControlLib.CustomTextBoxEx();
            this.chk_OneTimeScheduleBackup = new CommonCustomControlLib.CustomCheckBoxEx();
            this.lbl_OneTimeScheduleBackup = new System.Windows.Forms.Label();
            this.dtp_OneTimeScheduleBackup = new System.Windows.Forms.DateTimePicker();
            this.cbo_FileFormat = new CustomComboBoxEx();
            this.txt_Path = new CommonCustomControlLib.CustomTextBoxEx();
            this.btn_Backup = new CommonCustomControlLib.CustomTextButtonEx();
            this.btn_Stop = new CommonCustomControlLib.CustomTextButtonEx();
            this.btn_Close = new CommonCustomControlLib.CustomTextButtonEx();
            this.chk_MultiChannelBackup = new CommonCustomControlLib.CustomCheckBoxEx();
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Backup)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FileFormat)).BeginInit();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Size = new System.Drawing.Size(740, 33);
            this.titleBar.TabIndex = 8;
            // 
            // TimeLabel
            // 
            this.TimeLabel.AutoSize = true;
            this.TimeLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.TimeLabel.Location = new System.Drawing.Point(9, 292);
            this.TimeLabel.Name = "TimeLabel";
            this.TimeLabel.Size = new System.Drawing.Size(31, 13);
            this.TimeLabel.TabIndex = 9;
            this.TimeLabel.Text = "시간";
            // 
            // PathLabel
            // 
            this.PathLabel.AutoSize = true;
            this.PathLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.PathLabel.Location = new System.Drawing.Point(9, 322);
            this.PathLabel.Name = "PathLabel";
            this.PathLabel.Size = new System.Drawing.Size(31, 13);
            this.PathLabel.TabIndex = 10;
            this.PathLabel.Text = "경로";
            // 
            // FileFormatLabel
            // 
            this.FileFormatLabel.AutoSize = true;
            this.FileFormatLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FileFormatLabel.Location = new System.Drawing.Point(9, 352);
            this.FileFormatLabel.Name = "FileFormatLabel";
            this.FileFormatLabel.Size = new System.Drawing.Size(58, 13);
            this.FileFormatLabel.TabIndex = 11;
            this.FileFormatLabel.Text = "파일 포맷";
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StartTimePicker.Location = new System.Drawing.Point(109, 286);
            this.StartTimePicker.Name = "StartTimePicker";
            this.StartTimePicker.Size = new System.Drawing.Size(88, 22);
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
            this.StartTimePicker.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.STYLE.NORMAL;
            this.StartTimePicker.TabIndex = 238;
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.EndTimePicker.Location = new System.Drawing.Point(222, 286);
            this.EndTimePicker.Name = "EndTimePicker";
            this.EndTimePicker.Size = new System.Drawing.Size(88, 22);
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
            this.EndTimePicker.Style = CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker.STYLE.NORMAL;
            this.EndTimePicker.TabIndex = 1;
            // 
            // PathBtn
            // 
            this.PathBtn.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.popup_folder_load};
            this.PathBtn.BtnSelected = false;
            this.PathBtn.ButtonState = CommonCustomControlLib.CustomButton.STATE.NORMAL;
            this.PathBtn.ButtonToggled = false;
            this.PathBtn.ISToggle = false;
            this.PathBtn.Location = new System.Drawing.Point(588, 316);
            this.PathBtn.ManualStateChange = false;
            this.PathBtn.MaximumSize = new System.Drawing.Size(46, 23);
            this.PathBtn.MinimumSize = new System.Drawing.Size(46, 23);
            this.PathBtn.Name = "PathBtn";
            this.PathBtn.Size = new System.Drawing.Size(46, 23);
            this.PathBtn.Style = CommonCustomControlLib.CustomButtonEx.STYLE.FILLED_IN;
            this.PathBtn.TabIndex = 3;
            this.PathBtn.ToggleON = false;
            this.PathBtn.ToolTipText = "";
            this.PathBtn.Click += new System.EventHandler(this.PathBtn_Click);
            // 
            // DateLabel
            // 
            this.DateLabel.AutoSize = true;
            this.DateLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DateLabel.Location = new System.Drawing.Point(17, 38);
            this.DateLabel.Name = "DateLabel";
            this.DateLabel.Size = new System.Drawing.Size(33, 14);
            this.DateLabel.TabIndex = 13;
            this.DateLabel.Text = "Date";
            // 
            // ListInfoLabel
            // 
            this.ListInfoLabel.AutoSize = true;
            this.ListInfoLabel.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ListInfoLabel.Location = new System.Drawing.Point(0, 38);
            this.ListInfoLabel.Name = "ListInfoLabel";
            this.ListInfoLabel.Size = new System.Drawing.Size(0, 14);
            this.ListInfoLabel.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(201, 290);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 14);
            this.label1.TabIndex = 16;
            this.label1.Text = "~";
            // 
            // dgv_Backup
            // 
            this.dgv_Backup.AllowUserToAddRows = false;
            this.dgv_Backup.AllowUserToDeleteRows = false;
            this.dgv_Backup.AllowUserToResizeRows = false;
            this.dgv_Backup.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgv_Backup.BackgroundColor = System.Drawing.Color.White;
            this.dgv_Backup.ColumnHeadersHeight = 29;
            this.dgv_Backup.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgv_Backup.EnableHeadersVisualStyles = false;
            this.dgv_Backup.Location = new System.Drawing.Point(11, 53);
            this.dgv_Backup.Name = "dgv_Backup";
            this.dgv_Backup.RowHeadersVisible = false;
            this.dgv_Backup.RowTemplate.Height = 23;
            this.dgv_Backup.ScrollBars = System.Windows.Forms.ScrollBars.None;
            this.dgv_Backup.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgv_Backup.Size = new System.Drawing.Size(717, 223);
            this.dgv_Backup.Style = CommonCustomControlLib.CustomDataGridView.STYLE.POPUP_FILE;
            this.dgv_Backup.TabIndex = 14;
            // 
            // Allcheck
            // 
            this.Allcheck.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.Allcheck.Location = new System.Drawing.Point(13, 61);
            this.Allcheck.Name = "Allcheck";
            this.Allcheck.Size = new System.Drawing.Size(15, 15);
            this.Allcheck.Style = CommonCustomControlLib.CustomCheckBoxEx.STYLE.DEFAULT;
            this.Allcheck.TabIndex = 18;
            this.Allcheck.UseVisualStyleBackColor = true;
            this.Allcheck.Click += new System.EventHandler(this.Allcheck_Click);
            // 
            // vsb_Backup
            // 
            this.vsb_Backup.ChannelColor = System.Drawing.Color.Empty;
            this.vsb_Backup.DownArrowImage = null;
            this.vsb_Backup.LargeChange = 1;
            this.vsb_Backup.Location = new System.Drawing.Point(717, 83);
            this.vsb_Backup.Maximum = 100;
            this.vsb_Backup.Minimum = 0;
            this.vsb_Backup.Name = "vsb_Backup";
            this.vsb_Backup.ScrollAreaImage = null;
            this.vsb_Backup.ScrollVisible = true;
            this.vsb_Backup.Size = new System.Drawing.Size(10, 192);
            this.vsb_Backup.SmallChange = 1;
            this.vsb_Backup.TabIndex = 15;
            this.vsb_Backup.ThumbBottomImage = null;
            this.vsb_Backup.ThumbBottomSpanImage = null;
            this.vsb_Backup.ThumbMiddleImage = null;
            this.vsb_Backup.ThumbShadowImage = null;
            this.vsb_Backup.ThumbSizeRate = 1F;
            this.vsb_Backup.ThumbTop = 0;
            this.vsb_Backup.ThumbTopImage = null;
            this.vsb_Backup.ThumbTopSpanImage = null;
            this.vsb_Backup.UpArrowImage = null;
            this.vsb_Backup.Value = 0;
            // 
            // chkSecPassword
            // 
            this.chkSecPassword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkSecPassword.Location = new System.Drawing.Point(13, 380);
            this.chkSecPassword.Name = "chkSecPassword";
            this.chkSecPassword.Size = new System.Drawing.Size(200, 21);
            this.chkSecPassword.Style = CommonCustomControlLib.CustomCheckBoxEx.STYLE.DEFAULT;
            this.chkSecPassword.TabIndex = 5;
            this.chkSecPassword.Text = "SEC 파일에 비밀번호 사용";
            this.chkSecPassword.UseVisualStyleBackColor = true;
            this.chkSecPassword.CheckedChanged += new System.EventHandler(this.chkSecPassword_Checked);
            // 
            // lblSecPassword
            // 
            this.lblSecPassword.AutoSize = true;
            this.lblSecPassword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecPassword.Location = new System.Drawing.Point(32, 409);
            this.lblSecPassword.Name = "lblSecPassword";
            this.lblSecPassword.Size = new System.Drawing.Size(46, 13);
            this.lblSecPassword.TabIndex = 6;
            this.lblSecPassword.Text = "새 암호";
            // 
            // txtSecPassword
            // 
            this.txtSecPassword.BackAlpha = 10;
            this.txtSecPassword.CharacterSet = "";
            this.txtSecPassword.Enabled = false;
            this.txtSecPassword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSecPassword.HorizontalMargin = 3;
            this.txtSecPassword.Location = new System.Drawing.Point(111, 407);
            this.txtSecPassword.MaxLength = 32;
            this.txtSecPassword.MultiLine = false;
            this.txtSecPassword.Name = "txtSecPassword";
            this.txtSecPassword.PasswordChar = '*';
            this.txtSecPassword.ReadOnly = false;
            this.txtSecPassword.ShortcutsEnabled = true;
            this.txtSecPassword.Size = new System.Drawing.Size(200, 21);
            this.txtSecPassword.Style = CommonCustomControlLib.CustomTextBox.STYLE.DEFAULT;
            this.txtSecPassword.TabIndex = 6;
            this.txtSecPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtSecPassword.UpperCaseOnly = false;
            this.txtSecPassword.UseSystemPasswordChar = false;
            // 
            // lblSecPasswordConfirm
            // 
            this.lblSecPasswordConfirm.AutoSize = true;
            this.lblSecPasswordConfirm.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 8F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSecPasswordConfirm.Location = new System.Drawing.Point(32, 436);
            this.lblSecPasswordConfirm.Name = "lblSecPasswordConfirm";
            this.lblSecPasswordConfirm.Size = new System.Drawing.Size(58, 13);
            this.lblSecPasswordConfirm.TabIndex = 7;
            this.lblSecPasswordConfirm.Text = "암호 확인";
            // 
            // txtSecPasswordConfirm
            // 
            this.txtSecPasswordConfirm.BackAlpha = 10;
            this.txtSecPasswordConfirm.CharacterSet = "";
            this.txtSecPasswordConfirm.Enabled = false;
            this.txtSecPasswordConfirm.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSecPasswordConfirm.HorizontalMargin = 3;
            this.txtSecPasswordConfirm.Location = new System.Drawing.Point(111, 431);
            this.txtSecPasswordConfirm.MaxLength = 32;
            this.txtSecPasswordConfirm.MultiLine = false;
            this.txtSecPasswordConfirm.Name = "txtSecPasswordConfirm";
            this.txtSecPasswordConfirm.PasswordChar = '*';
            this.txtSecPasswordConfirm.ReadOnly = false;
            this.txtSecPasswordConfirm.ShortcutsEnabled = true;
            this.txtSecPasswordConfirm.Size = new System.Drawing.Size(200, 21);
            this.txtSecPasswordConfirm.Style = CommonCustomControlLib.CustomTextBox.STYLE.DEFAULT;
            this.txtSecPasswordConfirm.TabIndex = 7;
            this.txtSecPasswordConfirm.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtSecPasswordConfirm.UpperCaseOnly = false;
            this.txtSecPasswordConfirm.UseSystemPasswordChar = false;
            // 
            // chk_OneTimeScheduleBackup
            // 
            this.chk_OneTimeScheduleBackup.Font = new System.Drawing.Font("Tahoma", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_OneTimeScheduleBackup.Location = new System.Drawing.Point(389, 380);
            this.chk_OneTimeScheduleBackup.Name = "chk_OneTimeScheduleBackup";
            this.chk_OneTimeScheduleBackup.Size = new System.Drawing.Size(200, 21);
            this.chk_OneTimeScheduleBackup.Style = CommonCustomControlLib.CustomCheckBoxEx.STYLE.DEFAULT;
            this.chk_OneTimeScheduleBackup.TabIndex = 8;
            this.chk_OneTimeScheduleBackup.Text = "OneTime Schedule Backup";
            this.chk_OneTimeScheduleBackup.UseVisualStyleBackColor = true;
            this.chk_OneTimeScheduleBackup.CheckedChanged += new System.EventHandler(this.chkOneTimeScheduleBackup_Checked);
            // 
            // lbl_OneTimeScheduleBackup
            // 
            this.lbl_OneTimeScheduleBackup.AutoSize = true;
            this.lbl_OneTimeScheduleBackup.Enabled = false;
            this.lbl_OneTimeScheduleBackup.Font = new System.Drawing.Font("Tahoma", 9F);
            this.lbl_OneTimeScheduleBackup.Location = new System.Drawing.Point(410, 409);
            this.lbl_OneTimeScheduleBackup.Name = "lbl_OneTimeScheduleBackup";
            this.lbl_OneTimeScheduleBackup.Size = new System.Drawing.Size(65, 14);
            this.lbl_OneTimeScheduleBackup.TabIndex = 9;
            this.lbl_OneTimeScheduleBackup.Text = "Start Time";
            // 
            // dtp_OneTimeScheduleBackup
            // 
            this.dtp_OneTimeScheduleBackup.CustomFormat = "";
            this.dtp_OneTimeScheduleBackup.Location = new System.Drawing.Point(481, 404);
            this.dtp_OneTimeScheduleBackup.Name = "dtp_OneTimeScheduleBackup";
            this.dtp_OneTimeScheduleBackup.Size = new System.Drawing.Size(200, 21);
            this.dtp_OneTimeScheduleBackup.TabIndex = 19;
            // 
            // cbo_FileFormat
            // 
            this.cbo_FileFormat.BackgroundImageSet = new System.Drawing.Image[] {
        ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.BackgroundImageSet")))
        , ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.BackgroundImageSet1")))};
            this.cbo_FileFormat.Direction = 0;
            this.cbo_FileFormat.DropDownAreaImageSet = new System.Drawing.Image[] {
        null,
        ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.DropDownAreaImageSet")))};
            this.cbo_FileFormat.DropDownListColor = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(205, 205, 205),
        System.Drawing.Color.FromArgb(177, 177, 177),
        System.Drawing.Color.FromArgb(220, 220, 220),
        System.Drawing.Color.FromArgb(31, 141, 226)};
            this.cbo_FileFormat.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cbo_FileFormat.ForeColorSet = new System.Drawing.Color[] {
        System.Drawing.Color.FromArgb(0, 0, 0),
        System.Drawing.Color.FromArgb(0, 0, 0),
        System.Drawing.Color.FromArgb(0, 0, 0),
        System.Drawing.Color.FromArgb(153, 153, 153)};
            this.cbo_FileFormat.HorizontalMargin = 10;
            this.cbo_FileFormat.Location = new System.Drawing.Point(112, 348);
            this.cbo_FileFormat.Name = "cbo_FileFormat";
            this.cbo_FileFormat.ScrollAreaImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ScrollAreaImage")));
            this.cbo_FileFormat.SearchEnabled = true;
            this.cbo_FileFormat.SelectedIndex = 0;
            this.cbo_FileFormat.Size = new System.Drawing.Size(152, 23);
            this.cbo_FileFormat.Style = -1;
            this.cbo_FileFormat.TabIndex = 237;
            this.cbo_FileFormat.TabStop = false;
            this.cbo_FileFormat.ThumbBottomImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ThumbBottomImage")));
            this.cbo_FileFormat.ThumbBottomSpanImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ThumbBottomSpanImage")));
            this.cbo_FileFormat.ThumbMiddleImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ThumbMiddleImage")));
            this.cbo_FileFormat.ThumbTopImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ThumbTopImage")));
            this.cbo_FileFormat.ThumbTopSpanImage = ((System.Drawing.Image)(resources.GetObject("cbo_FileFormat.ThumbTopSpanImage")));
            this.cbo_FileFormat.SelectionChanged += new System.EventHandler(this.cbo_FileFormat_SelectionChanged);
            // 
            // txt_Path
            // 
            this.txt_Path.BackAlpha = 10;
            this.txt_Path.CharacterSet = "";
            this.txt_Path.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txt_Path.HorizontalMargin = 3;
            this.txt_Path.Location = new System.Drawing.Point(112, 317);
            this.txt_Path.MaxLength = 100000;
            this.txt_Path.MultiLine = false;
            this.txt_Path.Name = "txt_Path";
            this.txt_Path.ReadOnly = true;
            this.txt_Path.ShortcutsEnabled = true;
            this.txt_Path.Size = new System.Drawing.Size(471, 22);
            this.txt_Path.Style = CommonCustomControlLib.CustomTextBox.STYLE.DEFAULT;
            this.txt_Path.TabIndex = 7;
            this.txt_Path.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_Path.UpperCaseOnly = false;
            this.txt_Path.UseSystemPasswordChar = false;
            // 
            // btn_Backup
            // 
            this.btn_Backup.BackColor = System.Drawing.Color.Transparent;
            this.btn_Backup.ButtonState = CommonCustomControlLib.CustomTextButton.STATE.NORMAL;
            this.btn_Backup.ButtonToggled = false;
            this.btn_Backup.Location = new System.Drawing.Point(233, 464);
            this.btn_Backup.ManualStateChange = false;
            this.btn_Backup.Name = "btn_Backup";
            this.btn_Backup.Size = new System.Drawing.Size(87, 23);
            this.btn_Backup.Style = CommonCustomControlLib.CustomTextButtonEx.STYLE.ROUND_POINT_TEXT;
            this.btn_Backup.TabIndex = 239;
            this.btn_Backup.Text = "Backup";
            this.btn_Backup.TextBounds = new System.Drawing.Rectangle(9, 5, 47, 13);
            this.btn_Backup.TransparentColor = System.Drawing.Color.Empty;
            this.btn_Backup.UseVisualStyleBackColor = false;
            this.btn_Backup.Click += new System.EventHandler(this.BackupBtn_Click);
            // 
            // btn_Stop
            // 
            this.btn_Stop.BackColor = System.Drawing.Color.Transparent;
            this.btn_Stop.ButtonState = CommonCustomControlLib.CustomTextButton.STATE.NORMAL;
            this.btn_Stop.ButtonToggled = false;
            this.btn_Stop.Location = new System.Drawing.Point(326, 464);
            this.btn_Stop.ManualStateChange = false;
            this.btn_Stop.Name = "btn_Stop";
            this.btn_Stop.Size = new System.Drawing.Size(87, 23);
            this.btn_Stop.Style = CommonCustomControlLib.CustomTextButtonEx.STYLE.ROUND_POINT_TEXT;
            this.btn_Stop.TabIndex = 240;
            this.btn_Stop.Text = "Stop";
            this.btn_Stop.TextBounds = new System.Drawing.Rectangle(9, 5, 30, 13);
            this.btn_Stop.TransparentColor = System.Drawing.Color.Empty;
            this.btn_Stop.UseVisualStyleBackColor = false;
            this.btn_Stop.Click += new System.EventHandler(this.StopBtn_Click);
            // 
            // btn_Close
            // 
            this.btn_Close.BackColor = System.Drawing.Color.Transparent;
            this.btn_Close.ButtonState = CommonCustomControlLib.CustomTextButton.STATE.NORMAL;
            this.btn_Close.ButtonToggled = false;
            this.btn_Close.Location = new System.Drawing.Point(419, 464);
            this.btn_Close.ManualStateChange = false;
            this.btn_Close.Name = "btn_Close";
            this.btn_Close.Size = new System.Drawing.Size(87, 23);
            this.btn_Close.Style = CommonCustomControlLib.CustomTextButtonEx.STYLE.ROUND_POINT_TEXT;
            this.btn_Close.TabIndex = 241;
            this.btn_Close.Text = "Close";
            this.btn_Close.TextBounds = new System.Drawing.Rectangle(9, 5, 36, 13);
            this.btn_Close.TransparentColor = System.Drawing.Color.Empty;
            this.btn_Close.UseVisualStyleBackColor = false;
            this.btn_Close.Click += new System.EventHandler(this.CloseBtn_Click);
            // 
            // chk_MultiChannelBackup
            // 
            this.chk_MultiChannelBackup.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_MultiChannelBackup.Location = new System.Drawing.Point(281, 349);
            this.chk_MultiChannelBackup.Name = "chk_MultiChannelBackup";
            this.chk_MultiChannelBackup.Size = new System.Drawing.Size(200, 21);
            this.chk_MultiChannelBackup.Style = CommonCustomControlLib.CustomCheckBoxEx.STYLE.DEFAULT;
            this.chk_MultiChannelBackup.TabIndex = 242;
            this.chk_MultiChannelBackup.Text = "멀티 채널 백업";
            this.chk_MultiChannelBackup.UseVisualStyleBackColor = true;
            // 
            // FileBackupForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(205)))), ((int)(((byte)(205)))), ((int)(((byte)(205)))));
            this.ClientSize = new System.Drawing.Size(740, 500);
            this.ControlBox = false;
            this.Controls.Add(this.chk_MultiChannelBackup);
            this.Controls.Add(this.btn_Close);
            this.Controls.Add(this.btn_Stop);
            this.Controls.Add(this.btn_Backup);
            this.Controls.Add(this.dtp_OneTimeScheduleBackup);
            this.Controls.Add(this.lbl_OneTimeScheduleBackup);
            this.Controls.Add(this.cbo_FileFormat);
            this.Controls.Add(this.chk_OneTimeScheduleBackup);
            this.Controls.Add(this.txtSecPasswordConfirm);
            this.Controls.Add(this.lblSecPasswordConfirm);
            this.Controls.Add(this.txtSecPassword);
            this.Controls.Add(this.lblSecPassword);
            this.Controls.Add(this.chkSecPassword);
            this.Controls.Add(this.Allcheck);
            this.Controls.Add(this.PathBtn);
            this.Controls.Add(this.vsb_Backup);
            this.Controls.Add(this.DateLabel);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txt_Path);
            this.Controls.Add(this.EndTimePicker);
            this.Controls.Add(this.StartTimePicker);
            this.Controls.Add(this.FileFormatLabel);
            this.Controls.Add(this.PathLabel);
            this.Controls.Add(this.TimeLabel);
            this.Controls.Add(this.ListInfoLabel);
            this.Controls.Add(this.dgv_Backup);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileBackupForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FileBackup";
            this.FormClosing += new FormClosingEventHandler(CloseBtn_Click);
            this.Load += new System.EventHandler(this.BackupForm_Load);
            this.Controls.SetChildIndex(this.dgv_Backup, 0);
            this.Controls.SetChildIndex(this.titleBar, 0);
            this.Controls.SetChildIndex(this.ListInfoLabel, 0);
            this.Controls.SetChildIndex(this.TimeLabel, 0);
            this.Controls.SetChildIndex(this.PathLabel, 0);
            this.Controls.SetChildIndex(this.FileFormatLabel, 0);
            this.Controls.SetChildIndex(this.StartTimePicker, 0);
            this.Controls.SetChildIndex(this.EndTimePicker, 0);
            this.Controls.SetChildIndex(this.txt_Path, 0);
            this.Controls.SetChildIndex(this.label1, 0);
            this.Controls.SetChildIndex(this.DateLabel, 0);
            this.Controls.SetChildIndex(this.vsb_Backup, 0);
            this.Controls.SetChildIndex(this.PathBtn, 0);
            this.Controls.SetChildIndex(this.Allcheck, 0);
            this.Controls.SetChildIndex(this.chkSecPassword, 0);
            this.Controls.SetChildIndex(this.lblSecPassword, 0);
            this.Controls.SetChildIndex(this.txtSecPassword, 0);
            this.Controls.SetChildIndex(this.lblSecPasswordConfirm, 0);
            this.Controls.SetChildIndex(this.txtSecPasswordConfirm, 0);
            this.Controls.SetChildIndex(this.chk_OneTimeScheduleBackup, 0);
            this.Controls.SetChildIndex(this.cbo_FileFormat, 0);
            this.Controls.SetChildIndex(this.lbl_OneTimeScheduleBackup, 0);
            this.Controls.SetChildIndex(this.dtp_OneTimeScheduleBackup, 0);
            this.Controls.SetChildIndex(this.btn_Backup, 0);
            this.Controls.SetChildIndex(this.btn_Stop, 0);
            this.Controls.SetChildIndex(this.btn_Close, 0);
            this.Controls.SetChildIndex(this.chk_MultiChannelBackup, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dgv_Backup)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.cbo_FileFormat)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label TimeLabel;
        private System.Windows.Forms.Label PathLabel;
        private System.Windows.Forms.Label FileFormatLabel;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
       

        private CommonCustomControlLib.CustomButtonEx PathBtn;
        private System.Windows.Forms.Label DateLabel;
        private System.Windows.Forms.Label ListInfoLabel;

        private System.Windows.Forms.Label label1;

        private CommonCustomControlLib.CustomCheckBoxEx Allcheck;
        private CommonCustomControlLib.CustomDataGridView dgv_Backup;


        private CustomVScrollBar vsb_Backup;
        private CommonCustomControlLib.CustomCheckBoxEx chkSecPassword;
        private System.Windows.Forms.Label lblSecPassword;
        private CommonCustomControlLib.CustomTextBoxEx txtSecPassword;
        private System.Windows.Forms.Label lblSecPasswordConfirm;
        private CommonCustomControlLib.CustomTextBoxEx txtSecPasswordConfirm;

        private CommonCustomControlLib.CustomCheckBoxEx chk_OneTimeScheduleBackup;
        private System.Windows.Forms.Label lbl_OneTimeScheduleBackup;
        private System.Windows.Forms.DateTimePicker dtp_OneTimeScheduleBackup;
        private CustomComboBoxEx cbo_FileFormat;
        private CommonCustomControlLib.CustomTextBoxEx txt_Path;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private CommonCustomControlLib.CustomTextButtonEx btn_Backup;
        private CommonCustomControlLib.CustomTextButtonEx btn_Stop;
        private CommonCustomControlLib.CustomTextButtonEx btn_Close;
        private CommonCustomControlLib.CustomCheckBoxEx chk_MultiChannelBackup;


    }
}
