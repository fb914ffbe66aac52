/*
 * Shows a borderless overlay above a SearchViewMan parent, disables the parent, and cycles twelve
 * animation frames until an end condition picked by LOADING_STYLE is met. LoadingStart or
 * LoadingStartWithNoParam move onto the parent's thread, center the picture box, show the form and
 * hook DrawImage to a 100 ms timer. Each tick of DrawImage advances a frame and checks its style's
 * end condition: a frame budget, the m_bNeedLoading flag, or the m_counter countdown. When the
 * condition is met it stops the timer, calls the parent's flush and closes the form. OnFormClosing
 * then re-enables and repaints the parent and disposes the timer and picture box.
 */
namespace DllSearchViewMan
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Threading;
    using System.Windows.Forms;

    public class LoadingForm : Form
    {
        private IContainer components;
        /// <summary>
        /// Index into loadingImages, kept in 0..11 by the modulo in DrawImage.
        /// </summary>
        private int loadingImageNum;
        private System.Drawing.Image[] loadingImages;
        private PictureBox loadingImage;
        /// <summary>
        /// Frames left for LOAD_PLAYER_START, counted down once per tick.
        /// </summary>
        private int selecCamCount;
        private System.Timers.Timer m_ImageDrawer = new System.Timers.Timer();
        public CommonLib.LOADING_STYLE m_style;
        public SearchViewMan m_ParentForm;
        public bool m_bNeedLoading;
        /// <summary>
        /// Budget for INTESYS_SERVER_RECONNECT, reduced by 100 per tick, so the default 5000 gives
        /// 50 frames before the form closes.
        /// </summary>
        public long m_counter = 5000L;
        /// <summary>
        /// Called directly on most ticks, so it must be assigned before the timer starts; if it is
        /// null, the call throws, and the general catch in DrawImage logs the exception.
        /// </summary>
        public DeleFlushMouseMessage FlushMouseMessage;

        public LoadingForm(CommonLib.LOADING_STYLE style, SearchViewMan parent)
        {
            this.InitializeComponent();
            // With a SynchronizingObject set, System.Timers.Timer raises Elapsed through this
            // form's Invoke, so DrawImage runs on the UI thread and can touch the controls.
            this.m_ImageDrawer.SynchronizingObject = this;
            this.m_ParentForm = parent;
            this.m_style = style;
        }

        public CommonLib.LOADING_STYLE Style
        {
            get
            {
                return this.m_style;
            }
        }

        public void LoadingStart(int selectCamCount)
        {
            // Called from a worker thread, it re-enters itself through the parent's Invoke so that
            // all form work happens on the UI thread.
            if (this.m_ParentForm.InvokeRequired)
            {
                DeleLoadingStart method = new DeleLoadingStart(this.LoadingStart);
                this.m_ParentForm.Invoke(method, new object[] { selectCamCount });
            }
            else
            {
                // Centers the frame; at the designed size, (331/2 - 58/2, 242/2 - 46/2) gives
                // (136, 98).
                this.loadingImage.Location = new System.Drawing.Point((base.Size.Width / 2) - (this.loadingImage.Size.Width / 2), (base.Size.Height / 2) - (this.loadingImage.Size.Height / 2));
                // Three frames per selected camera: 4 cameras gives 12 ticks. A value of zero or
                // less closes the form on the first tick.
                this.selecCamCount = selectCamCount * 3;
                base.Show(this.m_ParentForm);
                base.TopMost = false;
                // The parent stays disabled until OnFormClosing enables it again.
                this.m_ParentForm.Enabled = false;
                this.m_ImageDrawer.Interval = 100.0;
                // DrawImage is hooked here, not in the constructor, so ticks only begin once the
                // form is shown.
                this.m_ImageDrawer.Elapsed += new System.Timers.ElapsedEventHandler(this.DrawImage);
                this.m_ImageDrawer.Start();
            }
        }

        /// <summary>
        /// Same as LoadingStart but sets no frame budget, for styles that end on a flag or a
        /// counter instead.
        /// </summary>
        public void LoadingStartWithNoParam()
        {
            if (this.m_ParentForm.InvokeRequired)
            {
                DeleLoadingStartWithNoParam method = new DeleLoadingStartWithNoParam(this.LoadingStartWithNoParam);
                this.m_ParentForm.Invoke(method, new object[0]);
            }
            else
            {
                this.loadingImage.Location = new System.Drawing.Point((base.Size.Width / 2) - (this.loadingImage.Size.Width / 2), (base.Size.Height / 2) - (this.loadingImage.Size.Height / 2));
                base.Show(this.m_ParentForm);
                base.TopMost = false;
                this.m_ParentForm.Enabled = false;
                this.m_ImageDrawer.Interval = 100.0;
                this.m_ImageDrawer.Elapsed += new System.Timers.ElapsedEventHandler(this.DrawImage);
                this.m_ImageDrawer.Start();
            }
        }

        private void DrawImage(object o, System.Timers.ElapsedEventArgs e)
        {
            try
            {
                // Each style has its own end condition. For any other style, a tick does nothing.
                if (this.m_style == CommonLib.LOADING_STYLE.LOAD_PLAYER_START)
                {
                    if (this.selecCamCount > 0)
                    {
                        this.loadingImage.BackgroundImage = this.loadingImages[this.loadingImageNum];
                        this.loadingImageNum = (this.loadingImageNum + 1) % 12;
                        this.selecCamCount--;
                        this.FlushMouseMessage();
                    }
                    else
                    {
                        // Budget used up: flush the parent, then stop and close, unless the form
                        // is already disposed.
                        if (this.m_ParentForm.InvokeRequired)
                        {
                            this.m_ParentForm.Invoke(this.FlushMouseMessage);
                        }
                        else
                        {
                            this.m_ParentForm.FlushMouseMessage();
                        }
                        if (!base.IsDisposed)
                        {
                            this.m_ImageDrawer.Stop();
                            if (base.InvokeRequired)
                            {
                                DeleClose method = new DeleClose(this.Close);
                                base.Invoke(method, new object[0]);
                            }
                            else
                            {
                                this.Close();
                            }
                        }
                    }
                }
                else if (this.m_style == CommonLib.LOADING_STYLE.ALARM_LIST_DOWNLOAD_START)
                {
                    // m_bNeedLoading is public and false by default, so the caller must set it
                    // true before ticks arrive or the form closes on the first one. The caller
                    // clears it again to end the animation.
                    if (this.m_bNeedLoading)
                    {
                        this.loadingImage.BackgroundImage = this.loadingImages[this.loadingImageNum];
                        this.loadingImage.Location = new System.Drawing.Point((base.Size.Width / 2) - (this.loadingImage.Size.Width / 2), (base.Size.Height / 2) - (this.loadingImage.Size.Height / 2));
                        this.loadingImageNum = (this.loadingImageNum + 1) % 12;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        // The timer is stopped first so no further tick runs while the form is
                        // closing.
                        this.m_ImageDrawer.Stop();
                        this.FlushMouseMessage();
                        if (this.m_ParentForm.InvokeRequired)
                        {
                            this.m_ParentForm.Invoke(this.FlushMouseMessage);
                        }
                        else
                        {
                            this.m_ParentForm.FlushMouseMessage();
                        }
                        if (base.InvokeRequired)
                        {
                            DeleClose method = new DeleClose(this.Close);
                            base.Invoke(method, new object[0]);
                        }
                        else
                        {
                            this.Close();
                        }
                    }
                }
                else if (this.m_style == CommonLib.LOADING_STYLE.INTESYS_SERVER_RECONNECT)
                {
                    // Counts down m_counter until it reaches zero or below, then closes the form.
                    if (this.m_counter > 0L)
                    {
                        this.loadingImage.BackgroundImage = this.loadingImages[this.loadingImageNum];
                        this.FlushMouseMessage();
                        this.loadingImage.Location = new System.Drawing.Point((base.Size.Width / 2) - (this.loadingImage.Size.Width / 2), (base.Size.Height / 2) - (this.loadingImage.Size.Height / 2));
                        this.loadingImageNum = (this.loadingImageNum + 1) % 12;
                        this.m_counter -= 100L;
                        Thread.Sleep(100);
                    }
                    else
                    {
                        if (this.m_ParentForm.InvokeRequired)
                        {
                            this.m_ParentForm.Invoke(this.FlushMouseMessage);
                        }
                        else
                        {
                            this.m_ParentForm.FlushMouseMessage();
                        }
                        if (this.m_counter <= 0L)
                        {
                            this.m_ImageDrawer.Stop();
                            if (base.InvokeRequired)
                            {
                                DeleClose method = new DeleClose(this.Close);
                                base.Invoke(method, new object[0]);
                            }
                            else
                            {
                                this.Close();
                            }
                        }
                    }
                }
            }
            catch (ThreadAbortException)
            {
                LogLib.LogManager.OutputDebugString(4, this, "loading thread aborted", LogLib.SUB_LOG_TYPE.FILE_TRACE_FUNCTION);
                // ResetAbort cancels the pending abort, so the exception is not raised again when
                // the catch block ends.
                Thread.ResetAbort();
            }
            catch (Exception)
            {
                // Any other failure is only logged. The timer is not stopped here, so later ticks
                // still run.
                LogLib.LogManager.OutputDebugString(1, this, "loading form abnormally aborted.\r\n", LogLib.SUB_LOG_TYPE.EXCEPTION);
            }
        }

        /// <summary>
        /// Whichever path closes the form, this gives the parent back its input and refreshes its
        /// controls. Disposing the timer here ends any further DrawImage calls.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);
            this.m_ParentForm.Enabled = true;
            this.m_ParentForm.UpdateControlState();
            this.m_ParentForm.Invalidate();
            this.m_ImageDrawer.Dispose();
            this.loadingImage.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// components is never assigned in this class, so it stays null here and this method only
        /// passes on to the base Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds a 58x46 picture box showing the first frame inside a 331x242 borderless form kept
        /// out of the taskbar. LoadingStart turns off the TopMost set here after showing the form.
        /// </summary>
        private void InitializeComponent()
        {
            this.loadingImage = new PictureBox();
            ((ISupportInitialize)this.loadingImage).BeginInit();
            base.SuspendLayout();
            this.loadingImage.BackgroundImageLayout = ImageLayout.Center;
            this.loadingImage.BackColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.loadingImage.Location = new System.Drawing.Point(0x3a, 0x2e);
            this.loadingImage.Name = "loadingImage";
            this.loadingImage.Size = new System.Drawing.Size(0x3a, 0x2e);
            this.loadingImage.TabIndex = 0;
            this.loadingImage.TabStop = false;
            this.loadingImages = new System.Drawing.Image[] {
                DllSearchViewMan.Properties.Resources.loading_01, DllSearchViewMan.Properties.Resources.loading_02, 
                DllSearchViewMan.Properties.Resources.loading_03, DllSearchViewMan.Properties.Resources.loading_04, 
                DllSearchViewMan.Properties.Resources.loading_05, DllSearchViewMan.Properties.Resources.loading_06, 
                DllSearchViewMan.Properties.Resources.loading_07, DllSearchViewMan.Properties.Resources.loading_08, 
                DllSearchViewMan.Properties.Resources.loading_09, DllSearchViewMan.Properties.Resources.loading_10, 
                DllSearchViewMan.Properties.Resources.loading_11, DllSearchViewMan.Properties.Resources.loading_12
             };
            this.loadingImage.BackgroundImage = this.loadingImages[this.loadingImageNum];
            base.AutoScaleDimensions = new SizeF(7f, 12f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(0x44, 0x44, 0x44);
            this.BackgroundImageLayout = ImageLayout.Center;
            base.ClientSize = new System.Drawing.Size(0x14b, 0xf2);
            base.Controls.Add(this.loadingImage);
            this.ForeColor = Color.White;
            base.FormBorderStyle = FormBorderStyle.None;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            base.Name = "LoadingForm";
            base.ShowIcon = false;
            base.ShowInTaskbar = false;
            base.SizeGripStyle = SizeGripStyle.Hide;
            base.StartPosition = FormStartPosition.CenterParent;
            this.Text = "LoadingForm";
            base.TopMost = true;
            ((ISupportInitialize)this.loadingImage).EndInit();
            base.ResumeLayout(false);
        }

        private delegate void DeleClose();

        public delegate void DeleFlushMouseMessage();

        /// <summary>
        /// These delegates let LoadingStart, LoadingStartWithNoParam and Close be passed to Invoke
        /// to run on the UI thread.
        /// </summary>
        private delegate void DeleLoadingStart(int selecCamCount);

        private delegate void DeleLoadingStartWithNoParam();
    }
}
