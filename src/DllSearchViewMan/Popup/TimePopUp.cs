/*
 * A dialog for picking a start and end time of day on one fixed date. The constructor moves both
 * incoming times onto the date of curDate and loads them into the two pickers. OK closes the
 * dialog only when start is not later than end; otherwise it shows the red alert, and that label's
 * visibility change resizes the bottom panel and the form. After OK, the caller reads
 * GetTimeValues, which again puts the picked hour, minute and second onto the stored date.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;

namespace DllSearchViewMan.Popup
{
    public partial class TimePopUp : CommonMessageForms.BaseForm
    {
        public string WindowTitle
        {
            get { return TitleText; }
            set { TitleText = value; }
        }

        //컨트롤별 표시 언어 
        public string BtnOKText = "확인";
        public string BtnCancelText = "취소";
        public string AlertText = "시간 범위를 올바르게 설정하십시오.";
        /// <summary>
        /// Only the year, month and day of this value are used, both when loading the pickers and
        /// in GetTimeValues, so the date part of the pickers never reaches the caller.
        /// </summary>
        private CommonLib.SYSTEM_TIME m_curDate; // 현재 날짜 정보
        private Form m_ParentForm;

        // 화면 Control 수행 함수들
        public TimePopUp(Screen send_ParentScreeen, Form parentForm, SYSTEM_TIME startTime, SYSTEM_TIME endTime, SYSTEM_TIME curDate)
        {
            InitializeComponent();

            m_ParentForm = parentForm;
            this.ParentScreeen = send_ParentScreeen;
            lblAlert.Visible = false;
            m_curDate = curDate;

            // 현재 날짜에 시:분:초 시간을 적용한다
            startTime = new SYSTEM_TIME(
                    (int)curDate.wYear, (int)curDate.wMonth, (int)curDate.wDay,
                    (int) startTime.wHour,
                    (int) startTime.wMinute,
                    (int) startTime.wSecond,
                    0
                );
            // A start of 09:15:30 taken from any day becomes curDate's day at 09:15:30, with the
            // millisecond field set to 0; the end time is handled the same way.
            endTime = new SYSTEM_TIME(
                    (int)curDate.wYear, (int)curDate.wMonth, (int)curDate.wDay,
                    (int) endTime.wHour,
                    (int) endTime.wMinute,
                    (int) endTime.wSecond,
                    0
                );
            StartTimePicker.SetTime(startTime.ToDateTime());
            EndTimePicker.SetTime(endTime.ToDateTime());
        }
       
        private void EventType_VisibleChanged(object sender, EventArgs e)
        {
            // These public text fields are copied to the controls on each visibility change, so
            // values set after construction but before showing replace the designer defaults.
            btnOK.Text = BtnOKText;
            btnCancel.Text = BtnCancelText;
            lblAlert.Text = AlertText;
          
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // 시작 <= 종료 인지 검사하여 만족하지 않으면 호출 취소
            DateTime startTime = StartTimePicker.GetTime();
            DateTime endTime = EndTimePicker.GetTime();

            // Equal times pass; only a start strictly after the end fails. Returning without
            // setting DialogResult keeps the dialog open, and nothing here hides the alert again.
            if (startTime > endTime)
            {
                lblAlert.Visible = true;
                return;
            }

            DialogResult = DialogResult.OK;

        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }
        
        private void OptionPopUp_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush SB = new SolidBrush(Color.FromArgb(179, 178, 178));
            Pen P = new Pen(SB);
            SolidBrush SB1 = new SolidBrush(Color.FromArgb(220, 220, 220));
            Pen P1 = new Pen(SB1);
            // Draws a darker line and a lighter line one pixel apart, 41 and 40 pixels above the
            // form's bottom and 10 pixels in from each side, as a separator above the buttons.
            e.Graphics.DrawLine(P, new Point(10, this.Height - 41), new Point(this.Width - 10, this.Height - 41));
            e.Graphics.DrawLine(P1, new Point(10, this.Height - 40), new Point(this.Width - 10, this.Height - 40));

            P.Dispose();
            P1.Dispose();
            SB.Dispose();
            SB1.Dispose();
        }
        private void lblAlert_VisibleChanged(object sender, EventArgs e)
        {
            if (lblAlert.Visible)
            {
                FormBottom.Height = 64;
            }
            else
            {
                FormBottom.Height = 44;
            }

            // With the designer's 33-pixel title bar, this gives 50+33+64=147 pixels while the
            // alert shows and 50+33+44=127 while it is hidden.
            Height = 50 + titleBar.Height + FormBottom.Height;
        }
        private void OptionPopUp_Load(object sender, EventArgs e)
        {
            if (m_ParentForm == null)
            {
                CommUtil.FormLocate_MonitorCenter(this, ParentScreeen);
            }
            else if (m_ParentForm.WindowState == FormWindowState.Minimized)
            {
                CommUtil.FormLocate_MonitorCenter(this, ParentScreeen);
            }
            else
            {
                CommUtil.SetCenterParent(this, m_ParentForm.Location.X, m_ParentForm.Location.Y, m_ParentForm.Width, m_ParentForm.Height);
            }

        }

        /// <summary>
        /// Index 0 holds the start and index 1 the end. The start-before-end check is not repeated
        /// here; it is only done in btnOK_Click.
        /// </summary>
        public SYSTEM_TIME[] GetTimeValues()
        {
            SYSTEM_TIME[] sysTime = new SYSTEM_TIME[2];
            DateTime startTime = StartTimePicker.GetTime();
            DateTime endTime = EndTimePicker.GetTime();

            sysTime[0] = new SYSTEM_TIME(
                            (int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay,
                            startTime.Hour,
                            startTime.Minute,
                            startTime.Second,
                            0
                        );
            sysTime[1] = new SYSTEM_TIME(
                            (int)m_curDate.wYear, (int)m_curDate.wMonth, (int)m_curDate.wDay, 
                           endTime.Hour,
                           endTime.Minute,
                           endTime.Second,
                           0
                       );

            return sysTime;
        }

        public override void CloseTitle()
        {
            // Closing from the title bar counts as Cancel.
            this.DialogResult = DialogResult.Cancel;
        }
    }
}
