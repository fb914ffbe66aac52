/*
 * Shows a 44x23 flat button whose background cycles through twelve loading-animation frames while
 * it runs. Start shows the control and starts a 50 ms Windows Forms timer. Each tick puts the
 * current frame on the button and advances the frame counter, so one full cycle takes 12 ticks,
 * about 600 ms. Stop hides the control and halts the timer, and it re-enters itself on the UI
 * thread when called from another thread. The m_bTimerStart flag makes repeated Start or Stop
 * calls do nothing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    public class CustomAniButton : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so timer_Tick can change the button
        /// image directly without Invoke.
        /// </summary>
        System.Windows.Forms.Timer m_timer;
        /// <summary>
        /// Number of the frame the next tick shows, kept in the range 1 to 12; it starts at 1,
        /// which matches the image set in InitializeComponent.
        /// </summary>
        int m_imgIndex;
        /// <summary>
        /// True between a Start and the matching Stop; both methods check it so a second call does
        /// not restart or re-hide anything.
        /// </summary>
        bool m_bTimerStart;
        CalendarPanel m_parentPanel;
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button anibtn;
        /// <summary>
        /// Lets Stop call itself through Control.Invoke when it is entered off the UI thread.
        /// </summary>
        delegate void StopDelegate();
        public CustomAniButton()
        {

            InitializeComponent();
            this.m_imgIndex = 1;
            this.m_parentPanel = null;
            m_bTimerStart = false;
            this.m_timer = new System.Windows.Forms.Timer();
            // Each frame stays up for 50 ms.
            this.m_timer.Interval = 50;
            this.m_timer.Tick += new System.EventHandler(this.timer_Tick);
        }
        public void SetParent(CalendarPanel parent)
        {
            m_parentPanel = parent;
        }
        private void timer_Tick(object sender, System.EventArgs e)
        {
            // After frame 12 the counter reaches 13 and is reset here, before a frame is chosen,
            // so the sequence runs 1..12, 1..12.
            if (m_imgIndex > 12)
            {
                m_imgIndex = 1;
            }

            if (m_imgIndex == 1)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani01;
            }
            else if (m_imgIndex == 2)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani02;
            }
            else if (m_imgIndex == 3)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani03;
            }
            else if (m_imgIndex == 4)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani04;
            }
            else if (m_imgIndex == 5)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani05;
            }
            else if (m_imgIndex == 6)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani06;
            }
            else if (m_imgIndex == 7)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani07;
            }
            else if (m_imgIndex == 8)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani08;
            }
            else if (m_imgIndex == 9)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani09;
            }
            else if (m_imgIndex == 10)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani10;
            }
            else if (m_imgIndex == 11)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani11;
            }
            else if (m_imgIndex == 12)
            {
                this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani12;
            }
            // Advanced after drawing, so the field always holds the frame for the next tick.
            m_imgIndex++;
        }

        public void Start()
        {
            if (m_bTimerStart == true)
                return;
            this.Show();
            this.anibtn.Show();
            this.m_timer.Start();
            m_bTimerStart = true;
        }
        public void Stop()
        {
            // Invoke runs Stop synchronously on the thread that owns the control, and that nested
            // call takes the else branch and does the actual work.
            if (this.anibtn.InvokeRequired == true)
            {
                StopDelegate stopDelegate = new StopDelegate(Stop);
                this.Invoke(stopDelegate);
            }
            else
            {
                if (m_bTimerStart == false)
                    return;
                this.Hide();
                this.anibtn.Hide();
                this.m_timer.Stop();
                m_bTimerStart = false;
            }
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            if (disposing)
            {
                // Detaches the Tick handler that the constructor attached.
                this.m_timer.Tick -= new System.EventHandler(this.timer_Tick);
            }
            base.Dispose(disposing);
        }
        private void InitializeComponent()
        {
            this.anibtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // anibtn
            // 
            this.anibtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.anibtn.BackgroundImage = global::DllSearchViewMan.Properties.Resources.bottomframe_datetime_loaddata_ani01;
            this.anibtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.anibtn.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(39)))), ((int)(((byte)(39)))), ((int)(((byte)(39)))));
            this.anibtn.Location = new System.Drawing.Point(0, 0);
            this.anibtn.Margin = new System.Windows.Forms.Padding(0);
            this.anibtn.Name = "anibtn";
            this.anibtn.Size = new System.Drawing.Size(44, 23);
            this.anibtn.TabIndex = 0;
            this.anibtn.UseVisualStyleBackColor = false;
            // 
            // CustomAniButton
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.anibtn);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "CustomAniButton";
            this.Size = new System.Drawing.Size(44, 23);
            this.ResumeLayout(false);
        }
    }
}
