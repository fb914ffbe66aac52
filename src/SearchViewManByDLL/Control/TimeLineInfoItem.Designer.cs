using System;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    partial class TimeLineInfoItem
    {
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

            // 모든 블릭과 줄에 대한 핸들러를 삭제하여 불필요한 메모리 핸들러가 발생하는 것을 방지하기 위함
            if (disposing)
            {                                

                if (m_camNumBoxTitle != null)
                {
                    m_camNumBoxTitle.Click -= new EventHandler(CamNumTitle_Click);
                }

                if (m_camNameBoxTitle != null)
                {
                    m_camNameBoxTitle.Click -= new EventHandler(CamNameTitle_Click);
                }

                if (m_recStartTimeBoxTitle != null)
                {
                    m_recStartTimeBoxTitle.Click -= new EventHandler(StartTimeTitle_Click);
                }

                if (m_recEndTimeBoxTitle != null)
                {
                    m_recEndTimeBoxTitle.Click -= new EventHandler(EndTimeTitle_Click);
                }

                spCamRecInfo.Panel2.Resize -= new System.EventHandler(spCamRecInfo_Panel2_Resize);

                spCamRecInfo.SplitterMoved -= new System.Windows.Forms.SplitterEventHandler(spCamRecInfo_SplitterMoved);
                spCamInfo.SplitterMoved -= new System.Windows.Forms.SplitterEventHandler(spCamInfo_SplitterMoved);
                spCamNumInfo.SplitterMoved -= new System.Windows.Forms.SplitterEventHandler(spCamNumInfo_SplitterMoved);
                spRecTimeInfo.SplitterMoved -= new System.Windows.Forms.SplitterEventHandler(spRecTimeInfo_SplitterMoved);

                Load -= new System.EventHandler(TimeLineInfoItem_Load); 
                
                Layout -= new System.Windows.Forms.LayoutEventHandler(TimeLineInfoItem_Layout);
                Resize -= new System.EventHandler(TimeLineInfoItem_Resize);
            }

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.spCamRecInfo = new System.Windows.Forms.SplitContainer();
            this.spCamInfo = new System.Windows.Forms.SplitContainer();
            this.spCamNumInfo = new System.Windows.Forms.SplitContainer();
            this.spRecTimeInfo = new System.Windows.Forms.SplitContainer();
            this.spCamRecInfo.Panel1.SuspendLayout();
            this.spCamRecInfo.SuspendLayout();
            this.spCamNumInfo.SuspendLayout();
            this.spCamNumInfo.Panel2.SuspendLayout();
            this.spCamInfo.Panel2.SuspendLayout();
            this.spCamInfo.SuspendLayout();
            this.spRecTimeInfo.SuspendLayout();
            this.SuspendLayout();
            // 
            // spCamRecInfo
            // 
            this.spCamRecInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spCamRecInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.spCamRecInfo.Location = new System.Drawing.Point(0, 0);
            this.spCamRecInfo.Margin = new System.Windows.Forms.Padding(0);
            this.spCamRecInfo.Name = "spCamRecInfo";
            // 
            // spCamRecInfo.Panel1
            // 
            this.spCamRecInfo.Panel1.Controls.Add(this.spCamNumInfo);
            this.spCamRecInfo.Panel1MinSize = 94;
            // 
            // spCamRecInfo.Panel2
            // 
            this.spCamRecInfo.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.spCamRecInfo.Panel2.Resize += new System.EventHandler(this.spCamRecInfo_Panel2_Resize);
            this.spCamRecInfo.Panel2MinSize = 30;
            this.spCamRecInfo.Size = new System.Drawing.Size(729, 50);
            this.spCamRecInfo.SplitterDistance = 298;
            this.spCamRecInfo.SplitterWidth = 1;
            this.spCamRecInfo.TabIndex = 0;
            this.spCamRecInfo.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spCamRecInfo_SplitterMoved);
            // 
            // spCamNumInfo
            // 
            this.spCamNumInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spCamNumInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.spCamNumInfo.Location = new System.Drawing.Point(0, 0);
            this.spCamNumInfo.Margin = new System.Windows.Forms.Padding(0);
            this.spCamNumInfo.Name = "spCamNumInfo";
            // 
            // spCamNumInfo.Panel1
            // 
            this.spCamNumInfo.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.spCamNumInfo.Panel1MinSize = 10;
            // 
            // spCamNumInfo.Panel2
            // 
            this.spCamNumInfo.Panel2.Controls.Add(this.spCamInfo);
            this.spCamNumInfo.Panel2MinSize = 94;
            this.spCamNumInfo.Size = new System.Drawing.Size(298, 50);
            this.spCamNumInfo.SplitterDistance = 30;
            this.spCamNumInfo.SplitterWidth = 1;
            this.spCamNumInfo.TabIndex = 0;
            this.spCamNumInfo.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spCamNumInfo_SplitterMoved);
            // 
            // spCamInfo
            // 
            this.spCamInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spCamInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.spCamInfo.Location = new System.Drawing.Point(0, 0);
            this.spCamInfo.Margin = new System.Windows.Forms.Padding(0);
            this.spCamInfo.Name = "spCamInfo";
            // 
            // spCamInfo.Panel1
            // 
            this.spCamInfo.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.spCamInfo.Panel1MinSize = 30;
            this.spCamInfo.Panel2MinSize = 62;
            this.spCamInfo.Panel2.Controls.Add(this.spRecTimeInfo);
            this.spCamInfo.Size = new System.Drawing.Size(268, 50);
            this.spCamInfo.SplitterDistance = 153;
            this.spCamInfo.SplitterWidth = 1;
            this.spCamInfo.TabIndex = 0;
            this.spCamInfo.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spCamInfo_SplitterMoved);
            // 
            // spRecTimeInfo
            // 
            this.spRecTimeInfo.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.spRecTimeInfo.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.spRecTimeInfo.Location = new System.Drawing.Point(0, 0);
            this.spRecTimeInfo.Margin = new System.Windows.Forms.Padding(0);
            this.spRecTimeInfo.Name = "spRecTimeInfo";
            // 
            // spRecTimeInfo.Panel1
            // 
            this.spRecTimeInfo.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.spRecTimeInfo.Panel1MinSize = 30;
            // 
            // spRecTimeInfo.Panel2
            // 
            this.spRecTimeInfo.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(68)))), ((int)(((byte)(68)))), ((int)(((byte)(68)))));
            this.spRecTimeInfo.Panel2MinSize = 30;
            this.spRecTimeInfo.Size = new System.Drawing.Size(114, 50);
            this.spRecTimeInfo.SplitterDistance = 59;
            this.spRecTimeInfo.SplitterWidth = 1;
            this.spRecTimeInfo.TabIndex = 0;
            this.spRecTimeInfo.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.spRecTimeInfo_SplitterMoved);
            // 
            // TimeLineInfoItem
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(42)))), ((int)(((byte)(42)))), ((int)(((byte)(42)))));
            this.Controls.Add(this.spCamRecInfo);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TimeLineInfoItem";
            this.Size = new System.Drawing.Size(729, 50);
            this.Load += new System.EventHandler(this.TimeLineInfoItem_Load);
            this.Layout += new System.Windows.Forms.LayoutEventHandler(this.TimeLineInfoItem_Layout);
            this.Resize += new System.EventHandler(this.TimeLineInfoItem_Resize);
            this.spCamRecInfo.Panel1.ResumeLayout(false);
            this.spCamRecInfo.ResumeLayout(false);
            this.spCamNumInfo.Panel2.ResumeLayout(false);
            this.spCamNumInfo.ResumeLayout(false);
            this.spCamInfo.Panel2.ResumeLayout(false);
            this.spCamInfo.ResumeLayout(false);
            this.spRecTimeInfo.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private SplitContainer spCamRecInfo;
        private SplitContainer spCamInfo;
        private SplitContainer spCamNumInfo;
        private SplitContainer spRecTimeInfo;
    }
}
