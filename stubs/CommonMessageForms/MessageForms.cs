// Stand-in for CommonMessageForms' message boxes (the maker's message-form library): title, icon, text and one or two buttons; ShowDialog returns the button pressed.
using System.Drawing;
using System.Windows.Forms;

namespace CommonMessageForms
{
    public enum MSG_IMAGE_TYPE
    {
        WARNING, IMG_WARNING = WARNING, MESSAGE_WARNING = WARNING, MIT_WARNING = WARNING, MSG_WARNING_70 = WARNING, MSG_WARNING_IMG = WARNING, WARN = WARNING, Travle = WARNING,
        ERROR, MSG_ERROR = ERROR,
        INFORMATION, IMG_INFO = INFORMATION, NOTICE = INFORMATION, NORMAL = INFORMATION, MEMO = INFORMATION,
        CONFIRM
    }

    public enum MSG_FORM_TYPE { NONE, OK, CANCEL, OK_CANCEL, YES, TYPE_YES_NO, TYPE_OK_FOLDER, TOP_INVISIBLE, Client }

    public class OneBtnForm : BaseForm
    {
        private Label m_lblMessage = new Label { Location = new Point(64, 45), Size = new Size(280, 60), TextAlign = ContentAlignment.MiddleLeft };

        public OneBtnForm(string title, MSG_IMAGE_TYPE imgType, Screen screen, Form owner = null) : this(title, imgType, screen, owner, "OK") { }

        // The first button answers OK, the second Cancel.
        internal OneBtnForm(string title, MSG_IMAGE_TYPE imgType, Screen screen, Form owner, params string[] buttons)
        {
            TitleText = title;
            ParentScreeen = screen;
            ClientSize = new Size(360, 180);
            Icon icon = imgType == MSG_IMAGE_TYPE.ERROR ? SystemIcons.Error : imgType == MSG_IMAGE_TYPE.INFORMATION ? SystemIcons.Information
                : imgType == MSG_IMAGE_TYPE.CONFIRM ? SystemIcons.Question : SystemIcons.Warning;
            Controls.Add(new PictureBox { Image = icon.ToBitmap(), Location = new Point(16, 60), Size = new Size(32, 32) });
            Controls.Add(m_lblMessage);
            for (int i = 0; i < buttons.Length; i++)
            {
                Button btn = new Button { Text = buttons[i], DialogResult = i == 0 ? DialogResult.OK : DialogResult.Cancel, Size = new Size(90, 28) };
                btn.Location = new Point(ClientSize.Width - (buttons.Length - i) * 100, ClientSize.Height - 40);
                Controls.Add(btn);
                if (i == 0) AcceptButton = btn;
                CancelButton = btn;
            }
            StartPosition = FormStartPosition.Manual;
            Rectangle rcArea = owner != null ? owner.Bounds : (screen ?? Screen.PrimaryScreen).WorkingArea;
            Location = new Point(rcArea.X + (rcArea.Width - Width) / 2, rcArea.Y + (rcArea.Height - Height) / 2);
        }

        public string MessageText
        {
            get { return m_lblMessage.Text; }
            set { m_lblMessage.Text = value; }
        }
    }

    public class TwoBtnForm : OneBtnForm
    {
        public TwoBtnForm(string title, MSG_IMAGE_TYPE imgType, MSG_FORM_TYPE formType, Screen screen, Form owner)
            : base(title, imgType, screen, owner, formType == MSG_FORM_TYPE.YES || formType == MSG_FORM_TYPE.TYPE_YES_NO ? new[] { "Yes", "No" } : new[] { "OK", "Cancel" })
        {
        }
    }

    public class PasswordInputForm : OneBtnForm
    {
        private TextBox m_txtPassword = new TextBox { PasswordChar = '*', Location = new Point(64, 110), Width = 280 };

        public PasswordInputForm(string strPrompt, Screen screen) : base("", MSG_IMAGE_TYPE.CONFIRM, screen, null, "OK", "Cancel")
        {
            MessageText = strPrompt;
            Controls.Add(m_txtPassword);
        }

        public string Password
        {
            get { return m_txtPassword.Text; }
        }
    }
}
