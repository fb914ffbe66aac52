namespace DllSearchViewMan.Popup
{
    partial class OptionPopUp
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lstOption = new System.Windows.Forms.CheckedListBox();
            this.btnCancel = new CommonCustomControlLib.CustomTextButtonEx();
            this.btnOK = new CommonCustomControlLib.CustomTextButtonEx();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Size = new System.Drawing.Size(259, 33);
            // 
            // lstOption
            // 
            this.lstOption.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.lstOption.CheckOnClick = true;
            this.lstOption.Location = new System.Drawing.Point(26, 45);
            this.lstOption.Name = "lstOption";
            this.lstOption.Size = new System.Drawing.Size(207, 70);
            this.lstOption.TabIndex = 0;
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(132, 123);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 31);
            this.btnCancel.Style = 1;
            this.btnCancel.TabIndex = 2;
            this.btnCancel.BtnClick += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(51, 123);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 31);
            this.btnOK.Style = 1;
            this.btnOK.TabIndex = 1;
            this.btnOK.BtnClick += new System.EventHandler(this.btnOK_Click);
            // 
            // OptionPopUp
            // 
            this.ClientSize = new System.Drawing.Size(259, 166);
            this.Controls.Add(this.lstOption);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionPopUp";
            this.ShowIcon = false;
            this.Load += new System.EventHandler(this.OptionPopUp_Load);
            this.VisibleChanged += new System.EventHandler(this.OptionPopUp_VisibleChanged);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckedListBox lstOption;
        private CommonCustomControlLib.CustomTextButtonEx btnOK;
        private CommonCustomControlLib.CustomTextButtonEx btnCancel;
    }
}
