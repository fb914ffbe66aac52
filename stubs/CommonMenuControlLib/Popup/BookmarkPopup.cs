// Stand-in for the bookmark popup of CommonMenuControlLib.Popup (the maker's menu library): name, time and camera of a bookmark, evidence locking with its end date, OK/Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonMessageForms;

namespace CommonMenuControlLib.Popup
{
    public class BookmarkPopup : BaseForm
    {
        private Label m_lblName = new Label(), m_lblTime = new Label(), m_lblCamera = new Label();
        private Label m_lblBookmarkTime = new Label { AutoSize = true }, m_lblBookmarkCamera = new Label { AutoSize = true };
        private TextBox m_txtName = new TextBox { Width = 200 };
        private CheckBox m_chkLock = new CheckBox { Text = "Lock", AutoSize = true };
        private DateTimePicker m_dtpEnd = new DateTimePicker { Format = DateTimePickerFormat.Custom, CustomFormat = "yyyy-MM-dd HH:mm:ss", Width = 200, Enabled = false };
        private Button m_btnOk = new Button { Text = "OK", DialogResult = DialogResult.OK };
        private Button m_btnCancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };

        public BookmarkPopup(Form owner)
        {
            ClientSize = new Size(340, 230);
            StartPosition = FormStartPosition.CenterParent;
            TableLayoutPanel table = new TableLayoutPanel { Location = new Point(10, 45), Size = new Size(320, 140), ColumnCount = 2 };
            table.Controls.AddRange(new Control[] { m_lblName, m_txtName, m_lblTime, m_lblBookmarkTime, m_lblCamera, m_lblBookmarkCamera, m_chkLock, m_dtpEnd });
            m_btnOk.Location = new Point(140, 195);
            m_btnCancel.Location = new Point(240, 195);
            Controls.AddRange(new Control[] { table, m_btnOk, m_btnCancel });
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;
            m_chkLock.CheckedChanged += (s, e) => m_dtpEnd.Enabled = m_chkLock.Checked;
        }

        public void SetHeaderText(string strText) { TitleText = strText; }
        public void SetName(string strText) { m_lblName.Text = strText; }
        public void SetTime(string strText) { m_lblTime.Text = strText; }
        public void SetCamera(string strText) { m_lblCamera.Text = strText; }
        public void SetOk(string strText) { m_btnOk.Text = strText; }
        public void SetCancel(string strText) { m_btnCancel.Text = strText; }
        public void SetBookmarkName(string strText) { m_txtName.Text = strText; }
        public void SetBookmarkTime(string strText) { m_lblBookmarkTime.Text = strText; }
        public void SetBookmarkCamera(string strText) { m_lblBookmarkCamera.Text = strText; }
        public void SetUseLocking(bool bUse) { m_chkLock.Checked = bUse; }

        public void SetEndDatePicker(SYSTEM_TIME endTime)
        {
            if (endTime.wYear > 0)
                m_dtpEnd.Value = endTime.ToDateTime();
        }

        public string GetBookmarkName() { return m_txtName.Text; }
        public bool GetUsingEvidenceLocking() { return m_chkLock.Checked; }
        public DateTime GetEndTime() { return m_dtpEnd.Value; }
    }
}
