namespace DllSearchViewMan
{
    partial class MaskingBackupPanel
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
                this.panBottom.Paint -= new System.Windows.Forms.PaintEventHandler(this.panBottom_Paint);
                this.btnBackup.BtnClick -= new System.EventHandler(this.btnBackup_Click);
                this.btn_BackupPath.Click -= new System.EventHandler(this.btn_BackupPath_Click);
                this.rdoPasswordNotUse.CheckedChanged -= new System.EventHandler(this.rdoPasswordUse_CheckedChanged);
                this.btnAreaRect.Click -= new System.EventHandler(this.btnAreaRect_Click);
                this.rdoPasswordUse.CheckedChanged -= new System.EventHandler(this.rdoPasswordUse_CheckedChanged);
                this.VisibleChanged -= new System.EventHandler(this.MaskingBackupPanel_VisibleChanged);
                this.Paint -= new System.Windows.Forms.PaintEventHandler(this.MaskingBackupPanel_Paint);
                this.Resize -= new System.EventHandler(this.MaskingBackupPanel_Resize);
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaskingBackupPanel));
            this.panBottom = new System.Windows.Forms.Panel();
            this.btnBackup = new CommonCustomControlLib.CustomTextButtonEx();
            this.ConfirmPasswordlbl = new System.Windows.Forms.Label();
            this.NewPasswordlbl = new System.Windows.Forms.Label();
            this.Passwordlbl = new System.Windows.Forms.Label();
            this.Pathlbl = new System.Windows.Forms.Label();
            this.lblTime = new System.Windows.Forms.Label();
            this.Arealbl = new System.Windows.Forms.Label();
            this.lblTimeSpliter = new System.Windows.Forms.Label();
            this.spliterTopMain = new System.Windows.Forms.SplitContainer();
            this.panPassword = new System.Windows.Forms.Panel();
            this.txtNewPassword = new CommonCustomControlLib.CustomTextBoxEx();
            this.txtConfirmPassword = new CommonCustomControlLib.CustomTextBoxEx();
            this.EndTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.txt_BackupPath = new CommonCustomControlLib.CustomTextBoxEx();
            this.btn_BackupPath = new CommonCustomControlLib.CustomButtonEx();
            this.rdoPasswordNotUse = new CommonCustomControlLib.CustomRadioButtonEx();
            this.btnAreaRect = new CommonCustomControlLib.CustomButtonEx();
            this.rdoPasswordUse = new CommonCustomControlLib.CustomRadioButtonEx();
            this.StartTimePicker = new CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker();
            this.panBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliterTopMain)).BeginInit();
            this.spliterTopMain.Panel2.SuspendLayout();
            this.spliterTopMain.SuspendLayout();
            this.panPassword.SuspendLayout();
            this.SuspendLayout();
            // 
            // panBottom
            // 
            this.panBottom.BackColor = System.Drawing.Color.Transparent;
            this.panBottom.Controls.Add(this.btnBackup);
            this.panBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panBottom.Location = new System.Drawing.Point(0, 433);
            this.panBottom.Margin = new System.Windows.Forms.Padding(5);
            this.panBottom.Name = "panBottom";
            this.panBottom.Size = new System.Drawing.Size(838, 57);
            this.panBottom.TabIndex = 0;
            this.panBottom.Paint += new System.Windows.Forms.PaintEventHandler(this.panBottom_Paint);
            // 
            // btnBackup
            // 
            this.btnBackup.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnBackup.ButtonState = 0;
            this.btnBackup.ButtonToggled = false;
            this.btnBackup.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.btnBackup.Location = new System.Drawing.Point(352, 14);
            this.btnBackup.ManualStateChange = false;
            this.btnBackup.Name = "btnBackup";
            this.btnBackup.Size = new System.Drawing.Size(135, 25);
            this.btnBackup.Style = 2;
            this.btnBackup.TabIndex = 208;
            this.btnBackup.Text = "Backup";
            this.btnBackup.TextBounds = new System.Drawing.Rectangle(5, 5, 43, 15);
            this.btnBackup.TransparentColor = System.Drawing.Color.Empty;
            this.btnBackup.UseVisualStyleBackColor = true;
            this.btnBackup.BtnClick += new System.EventHandler(this.btnBackup_Click);
            // 
            // ConfirmPasswordlbl
            // 
            this.ConfirmPasswordlbl.AutoSize = true;
            this.ConfirmPasswordlbl.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ConfirmPasswordlbl.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.ConfirmPasswordlbl.Location = new System.Drawing.Point(10, 50);
            this.ConfirmPasswordlbl.Name = "ConfirmPasswordlbl";
            this.ConfirmPasswordlbl.Size = new System.Drawing.Size(117, 14);
            this.ConfirmPasswordlbl.TabIndex = 206;
            this.ConfirmPasswordlbl.Text = "Confirmed Password";
            // 
            // NewPasswordlbl
            // 
            this.NewPasswordlbl.AutoSize = true;
            this.NewPasswordlbl.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.NewPasswordlbl.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.NewPasswordlbl.Location = new System.Drawing.Point(10, 22);
            this.NewPasswordlbl.Name = "NewPasswordlbl";
            this.NewPasswordlbl.Size = new System.Drawing.Size(87, 14);
            this.NewPasswordlbl.TabIndex = 205;
            this.NewPasswordlbl.Text = "New Password";
            // 
            // Passwordlbl
            // 
            this.Passwordlbl.AutoSize = true;
            this.Passwordlbl.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Passwordlbl.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.Passwordlbl.Location = new System.Drawing.Point(5, 158);
            this.Passwordlbl.Name = "Passwordlbl";
            this.Passwordlbl.Size = new System.Drawing.Size(58, 14);
            this.Passwordlbl.TabIndex = 201;
            this.Passwordlbl.Text = "Password";
            // 
            // Pathlbl
            // 
            this.Pathlbl.AutoSize = true;
            this.Pathlbl.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Pathlbl.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.Pathlbl.Location = new System.Drawing.Point(5, 124);
            this.Pathlbl.Name = "Pathlbl";
            this.Pathlbl.Size = new System.Drawing.Size(32, 14);
            this.Pathlbl.TabIndex = 70;
            this.Pathlbl.Text = "Path";
            // 
            // lblTime
            // 
            this.lblTime.AutoSize = true;
            this.lblTime.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTime.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.lblTime.Location = new System.Drawing.Point(5, 46);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(34, 14);
            this.lblTime.TabIndex = 66;
            this.lblTime.Text = "Time";
            // 
            // Arealbl
            // 
            this.Arealbl.AutoSize = true;
            this.Arealbl.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Arealbl.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.Arealbl.Location = new System.Drawing.Point(5, 86);
            this.Arealbl.Name = "Arealbl";
            this.Arealbl.Size = new System.Drawing.Size(32, 14);
            this.Arealbl.TabIndex = 68;
            this.Arealbl.Text = "Area";
            // 
            // lblTimeSpliter
            // 
            this.lblTimeSpliter.AutoSize = true;
            this.lblTimeSpliter.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.lblTimeSpliter.Location = new System.Drawing.Point(177, 47);
            this.lblTimeSpliter.Name = "lblTimeSpliter";
            this.lblTimeSpliter.Size = new System.Drawing.Size(14, 12);
            this.lblTimeSpliter.TabIndex = 67;
            this.lblTimeSpliter.Text = "~";
            // 
            // spliterTopMain
            // 
            this.spliterTopMain.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spliterTopMain.BackColor = System.Drawing.Color.Transparent;
            this.spliterTopMain.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.spliterTopMain.IsSplitterFixed = true;
            this.spliterTopMain.Location = new System.Drawing.Point(3, 3);
            this.spliterTopMain.Name = "spliterTopMain";
            // 
            // spliterTopMain.Panel2
            // 
            this.spliterTopMain.Panel2.Controls.Add(this.panPassword);
            this.spliterTopMain.Panel2.Controls.Add(this.lblTime);
            this.spliterTopMain.Panel2.Controls.Add(this.Arealbl);
            this.spliterTopMain.Panel2.Controls.Add(this.Pathlbl);
            this.spliterTopMain.Panel2.Controls.Add(this.Passwordlbl);
            this.spliterTopMain.Panel2.Controls.Add(this.EndTimePicker);
            this.spliterTopMain.Panel2.Controls.Add(this.txt_BackupPath);
            this.spliterTopMain.Panel2.Controls.Add(this.btn_BackupPath);
            this.spliterTopMain.Panel2.Controls.Add(this.rdoPasswordNotUse);
            this.spliterTopMain.Panel2.Controls.Add(this.lblTimeSpliter);
            this.spliterTopMain.Panel2.Controls.Add(this.btnAreaRect);
            this.spliterTopMain.Panel2.Controls.Add(this.rdoPasswordUse);
            this.spliterTopMain.Panel2.Controls.Add(this.StartTimePicker);
            this.spliterTopMain.Size = new System.Drawing.Size(832, 427);
            this.spliterTopMain.SplitterDistance = 465;
            this.spliterTopMain.SplitterWidth = 2;
            this.spliterTopMain.TabIndex = 1;
            // 
            // panPassword
            // 
            this.panPassword.BackColor = System.Drawing.Color.FromArgb(69, 69, 69);
            this.panPassword.Controls.Add(this.txtNewPassword);
            this.panPassword.Controls.Add(this.txtConfirmPassword);
            this.panPassword.Controls.Add(this.NewPasswordlbl);
            this.panPassword.Controls.Add(this.ConfirmPasswordlbl);
            this.panPassword.Location = new System.Drawing.Point(87, 181);
            this.panPassword.Name = "panPassword";
            this.panPassword.Size = new System.Drawing.Size(279, 87);
            this.panPassword.TabIndex = 204;
            // 
            // txtNewPassword
            // 
            this.txtNewPassword.BackAlpha = 255;
            this.txtNewPassword.BackColor = System.Drawing.Color.FromArgb(145, 145, 145);
            this.txtNewPassword.CharacterSet = "";
            this.txtNewPassword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.txtNewPassword.HorizontalMargin = 3;
            this.txtNewPassword.Location = new System.Drawing.Point(132, 18);
            this.txtNewPassword.MaxLength = 256;
            this.txtNewPassword.MultiLine = false;
            this.txtNewPassword.Name = "txtNewPassword";
            this.txtNewPassword.PasswordChar = '*';
            this.txtNewPassword.ReadOnly = false;
            this.txtNewPassword.ShortcutsEnabled = true;
            this.txtNewPassword.Size = new System.Drawing.Size(138, 21);
            this.txtNewPassword.Style = 3;
            this.txtNewPassword.TabIndex = 204;
            this.txtNewPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtNewPassword.UpperCaseOnly = false;
            this.txtNewPassword.UseSystemPasswordChar = false;
            // 
            // txtConfirmPassword
            // 
            this.txtConfirmPassword.BackAlpha = 255;
            this.txtConfirmPassword.BackColor = System.Drawing.Color.FromArgb(145, 145, 145);
            this.txtConfirmPassword.CharacterSet = "";
            this.txtConfirmPassword.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.txtConfirmPassword.HorizontalMargin = 3;
            this.txtConfirmPassword.Location = new System.Drawing.Point(132, 46);
            this.txtConfirmPassword.MaxLength = 256;
            this.txtConfirmPassword.MultiLine = false;
            this.txtConfirmPassword.Name = "txtConfirmPassword";
            this.txtConfirmPassword.PasswordChar = '*';
            this.txtConfirmPassword.ReadOnly = false;
            this.txtConfirmPassword.ShortcutsEnabled = true;
            this.txtConfirmPassword.Size = new System.Drawing.Size(138, 21);
            this.txtConfirmPassword.Style = 3;
            this.txtConfirmPassword.TabIndex = 207;
            this.txtConfirmPassword.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txtConfirmPassword.UpperCaseOnly = false;
            this.txtConfirmPassword.UseSystemPasswordChar = false;
            // 
            // EndTimePicker
            // 
            this.EndTimePicker.Location = new System.Drawing.Point(197, 43);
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
            this.EndTimePicker.Style = 0;
            this.EndTimePicker.TabIndex = 65;
            // 
            // txt_BackupPath
            // 
            this.txt_BackupPath.BackAlpha = 255;
            this.txt_BackupPath.BackColor = System.Drawing.Color.FromArgb(145, 145, 145);
            this.txt_BackupPath.CharacterSet = "";
            this.txt_BackupPath.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.txt_BackupPath.HorizontalMargin = 3;
            this.txt_BackupPath.Location = new System.Drawing.Point(90, 122);
            this.txt_BackupPath.MaxLength = 256;
            this.txt_BackupPath.MultiLine = false;
            this.txt_BackupPath.Name = "txt_BackupPath";
            this.txt_BackupPath.PasswordChar = '\0';
            this.txt_BackupPath.ReadOnly = true;
            this.txt_BackupPath.ShortcutsEnabled = true;
            this.txt_BackupPath.Size = new System.Drawing.Size(231, 21);
            this.txt_BackupPath.Style = 3;
            this.txt_BackupPath.TabIndex = 119;
            this.txt_BackupPath.TextAlign = System.Windows.Forms.HorizontalAlignment.Left;
            this.txt_BackupPath.UpperCaseOnly = false;
            this.txt_BackupPath.UseSystemPasswordChar = false;
            // 
            // btn_BackupPath
            // 
            this.btn_BackupPath.BackgroundImageSet = new System.Drawing.Image[] {
        null,
        null,
        null,
        global::DllSearchViewMan.Properties.Resources.popup_folder_load};
            this.btn_BackupPath.BtnSelected = false;
            this.btn_BackupPath.ButtonState = 0;
            this.btn_BackupPath.ButtonToggled = false;
            this.btn_BackupPath.ISToggle = false;
            this.btn_BackupPath.Location = new System.Drawing.Point(320, 122);
            this.btn_BackupPath.ManualStateChange = false;
            this.btn_BackupPath.MaximumSize = new System.Drawing.Size(46, 21);
            this.btn_BackupPath.MinimumSize = new System.Drawing.Size(46, 21);
            this.btn_BackupPath.Name = "btn_BackupPath";
            this.btn_BackupPath.Size = new System.Drawing.Size(46, 21);
            this.btn_BackupPath.Style = 0;
            this.btn_BackupPath.TabIndex = 200;
            this.btn_BackupPath.Text = "...";
            this.btn_BackupPath.ToggleON = false;
            this.btn_BackupPath.ToolTipText = "";
            this.btn_BackupPath.UseVisualStyleBackColor = true;
            this.btn_BackupPath.Click += new System.EventHandler(this.btn_BackupPath_Click);
            // 
            // rdoPasswordNotUse
            // 
            this.rdoPasswordNotUse.AutoSize = true;
            this.rdoPasswordNotUse.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.rdoPasswordNotUse.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.rdoPasswordNotUse.Location = new System.Drawing.Point(157, 156);
            this.rdoPasswordNotUse.Name = "rdoPasswordNotUse";
            this.rdoPasswordNotUse.Size = new System.Drawing.Size(69, 18);
            this.rdoPasswordNotUse.Style = 0;
            this.rdoPasswordNotUse.TabIndex = 203;
            this.rdoPasswordNotUse.Text = "Not Use";
            this.rdoPasswordNotUse.UseVisualStyleBackColor = true;
            this.rdoPasswordNotUse.CheckedChanged += new System.EventHandler(this.rdoPasswordUse_CheckedChanged);
            // 
            // btnAreaRect
            // 
            this.btnAreaRect.BackColor = System.Drawing.Color.FromArgb(83, 83, 83);
            this.btnAreaRect.BackgroundImageSet = new System.Drawing.Image[4];
            this.btnAreaRect.BtnSelected = false;
            this.btnAreaRect.ButtonState = 0;
            this.btnAreaRect.ButtonToggled = false;
            this.btnAreaRect.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.btnAreaRect.ISToggle = false;
            this.btnAreaRect.Location = new System.Drawing.Point(87, 82);
            this.btnAreaRect.ManualStateChange = false;
            this.btnAreaRect.Name = "btnAreaRect";
            this.btnAreaRect.Size = new System.Drawing.Size(29, 23);
            this.btnAreaRect.Style = 0;
            this.btnAreaRect.TabIndex = 69;
            this.btnAreaRect.Text = "btnAreaRect";
            this.btnAreaRect.ToggleON = true;
            this.btnAreaRect.ToolTipText = "";
            this.btnAreaRect.UseVisualStyleBackColor = false;
            this.btnAreaRect.Click += new System.EventHandler(this.btnAreaRect_Click);
            // 
            // rdoPasswordUse
            // 
            this.rdoPasswordUse.AutoSize = true;
            this.rdoPasswordUse.Checked = true;
            this.rdoPasswordUse.Font = new System.Drawing.Font(CommonLib.CommUtil.GetDefaultFont(), 9F);
            this.rdoPasswordUse.ForeColor = System.Drawing.Color.FromArgb(202, 202, 202);
            this.rdoPasswordUse.Location = new System.Drawing.Point(87, 156);
            this.rdoPasswordUse.Name = "rdoPasswordUse";
            this.rdoPasswordUse.Size = new System.Drawing.Size(45, 18);
            this.rdoPasswordUse.Style = 0;
            this.rdoPasswordUse.TabIndex = 202;
            this.rdoPasswordUse.TabStop = true;
            this.rdoPasswordUse.Text = "Use";
            this.rdoPasswordUse.UseVisualStyleBackColor = true;
            this.rdoPasswordUse.CheckedChanged += new System.EventHandler(this.rdoPasswordUse_CheckedChanged);
            // 
            // StartTimePicker
            // 
            this.StartTimePicker.Location = new System.Drawing.Point(83, 43);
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
            this.StartTimePicker.Style = 0;
            this.StartTimePicker.TabIndex = 64;
            // 
            // MaskingBackupPanel
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(80, 80, 80);
            this.Controls.Add(this.spliterTopMain);
            this.Controls.Add(this.panBottom);
            this.Name = "MaskingBackupPanel";
            this.Size = new System.Drawing.Size(838, 490);
            this.VisibleChanged += new System.EventHandler(this.MaskingBackupPanel_VisibleChanged);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.MaskingBackupPanel_Paint);
            this.Resize += new System.EventHandler(this.MaskingBackupPanel_Resize);
            this.panBottom.ResumeLayout(false);
            this.spliterTopMain.Panel2.ResumeLayout(false);
            this.spliterTopMain.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spliterTopMain)).EndInit();
            this.spliterTopMain.ResumeLayout(false);
            this.panPassword.ResumeLayout(false);
            this.panPassword.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panBottom;
        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label Arealbl;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker StartTimePicker;
        private CommonCustomControlLib.CustomDateTimePicker.CustomDateTimePicker EndTimePicker;
        private System.Windows.Forms.Label lblTimeSpliter;
        private System.Windows.Forms.Label Pathlbl;
        private CommonCustomControlLib.CustomButtonEx btnAreaRect;
        private CommonCustomControlLib.CustomButtonEx btn_BackupPath;
        private CommonCustomControlLib.CustomTextBoxEx txt_BackupPath;
        private System.Windows.Forms.Label Passwordlbl;
        private CommonCustomControlLib.CustomRadioButtonEx rdoPasswordUse;
        private CommonCustomControlLib.CustomRadioButtonEx rdoPasswordNotUse;
        private System.Windows.Forms.Label NewPasswordlbl;
        private CommonCustomControlLib.CustomTextBoxEx txtNewPassword;
        private CommonCustomControlLib.CustomTextBoxEx txtConfirmPassword;
        private System.Windows.Forms.Label ConfirmPasswordlbl;
        private CommonCustomControlLib.CustomTextButtonEx btnBackup;
        private System.Windows.Forms.SplitContainer spliterTopMain;
        private System.Windows.Forms.Panel panPassword;
    }
}
