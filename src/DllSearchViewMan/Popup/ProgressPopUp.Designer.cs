namespace DllSearchViewMan.Popup
{
    partial class ProgressPopUp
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
            this.lblMessage = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.lblPercent = new System.Windows.Forms.Label();
            this.btnStop = new CommonCustomControlLib.CustomTextButtonEx();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Size = new System.Drawing.Size(320, 33);
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(16, 45);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(288, 30);
            this.lblMessage.TabIndex = 0;
            // 
            // progressBar
            // 
            this.progressBar.Location = new System.Drawing.Point(16, 80);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(240, 18);
            this.progressBar.TabIndex = 1;
            // 
            // lblPercent
            // 
            this.lblPercent.Location = new System.Drawing.Point(262, 80);
            this.lblPercent.Name = "lblPercent";
            this.lblPercent.Size = new System.Drawing.Size(42, 18);
            this.lblPercent.TabIndex = 2;
            this.lblPercent.Text = "0%";
            this.lblPercent.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // btnStop
            // 
            this.btnStop.Location = new System.Drawing.Point(122, 112);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(75, 31);
            this.btnStop.Style = 1;
            this.btnStop.TabIndex = 3;
            this.btnStop.BtnClick += new System.EventHandler(this.btnStop_Click);
            // 
            // ProgressPopUp
            // 
            this.ClientSize = new System.Drawing.Size(320, 155);
            this.Controls.Add(this.lblMessage);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.btnStop);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ProgressPopUp";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.ProgressPopUp_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.ProgressBar progressBar;
        private System.Windows.Forms.Label lblPercent;
        private CommonCustomControlLib.CustomTextButtonEx btnStop;
    }
}
