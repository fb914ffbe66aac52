using System;
using System.Windows.Forms;
using CommonLib;

namespace DllSearchViewMan.Popup
{
    // The progress of a long job (search, backup, video summary, signature check) with a button that stops it.
    public partial class ProgressPopUp : CommonMessageForms.BaseForm
    {
        public event ProgressDelegate ProgressCancel;   // the user stopped the job
        public event ProgressDelegate ProgressFinish;   // the job reached 100 %

        public string sCancelText = "";   // shown while the job stops
        private SearchViewMan m_ParentForm;
        private double m_dProgress;

        public ProgressPopUp(SearchViewMan parentForm)
        {
            InitializeComponent();
            m_ParentForm = parentForm;
            this.ParentScreeen = Screen.FromControl(parentForm);
        }

        public string WindowTitle
        {
            get { return TitleText; }
            set { TitleText = value; }
        }

        public string sMessage
        {
            get { return lblMessage.Text; }
            set { lblMessage.Text = value; }
        }

        public string BtnStopText
        {
            get { return btnStop.Text; }
            set { btnStop.Text = value; }
        }

        // 1: a running bar for jobs that give no percentage; 0: the percentage.
        public int iProgressORLoading
        {
            set
            {
                progressBar.Style = (value == 1) ? ProgressBarStyle.Marquee : ProgressBarStyle.Continuous;
                lblPercent.Visible = (value != 1);
            }
        }

        public double iProgress
        {
            get { return m_dProgress; }
            set
            {
                if (IsDisposed)
                    return;
                bool bFinished = (m_dProgress < 100 && value >= 100);
                m_dProgress = Math.Max(0, Math.Min(100, value));
                progressBar.Value = (int)m_dProgress;
                lblPercent.Text = (int)m_dProgress + "%";
                if (bFinished && ProgressFinish != null)
                    ProgressFinish();
            }
        }

        // Closes the popup; bCancel first tells the job's owner to stop it.
        public void Close(bool bCancel)
        {
            if (bCancel && ProgressCancel != null && !IsDisposed)
                ProgressCancel();
            if (!IsDisposed)
                Close();
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            lblMessage.Text = sCancelText;
            btnStop.Enabled = false;
            Close(true);
        }

        public override void CloseTitle()
        {
            Close(true);
        }

        private void ProgressPopUp_Load(object sender, EventArgs e)
        {
            CommUtil.SetCenterParent(this, m_ParentForm.Location.X, m_ParentForm.Location.Y, m_ParentForm.Width, m_ParentForm.Height);
        }
    }
}
