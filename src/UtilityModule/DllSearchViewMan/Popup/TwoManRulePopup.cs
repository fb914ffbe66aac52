/*
 * Shows a modal dialog that asks a second user for an ID and password and has the main form
 * validate them before the caller goes on. The constructor builds the controls, sets their texts,
 * places the buttons and hooks the key, load and paint events. Pressing OK, or Enter in the
 * password box or on the form, packs the credentials into a request and sends it through the main
 * form. A known failure code shows a red message and keeps the dialog open. Any other code closes
 * it with OK, while Cancel and the title-bar close both end with Cancel.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Control;
using CommonMessageForms;
using CustomControls;

namespace DllSearchViewMan.Popup
{
    public class TwoManRulePopup : BaseForm
    {
        /// <summary>
        /// btn_OK_Click sends every validation request through this form, so it must be set before
        /// OK can work.
        /// </summary>
        private SearchViewMan m_MainForm;
        public TwoManRulePopup(SearchViewMan mainForm)
        {
            InitializeComponent();

            m_MainForm = mainForm;

            InitLanguage();
            InitLocations();

            this.Paint += UILockForm_Paint;
            this.Load += UILockForm_Load;
            this.KeyDown += UILockForm_KeyDown;
            this.txt_PW.KeyDown += tb_PWBox_KeyDown;
            StartPosition = FormStartPosition.CenterScreen;
            // This replaces the 32767 limit that InitializeComponent sets, so it has to run after
            // that call.
            txt_PW.MaxLength = 32;
        }
        /// <summary>
        /// Enter runs the same check as the OK button.
        /// </summary>
        void tb_PWBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btn_OK_Click(sender, e);
            }
        }
        void UILockForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                btn_OK_Click(sender, e);
            }
        }
        void UILockForm_Load(object sender, EventArgs e)
        {
            // This places the form again at load time, after the CenterScreen start position from
            // the constructor.
            CommUtil.FormLocate_MonitorCenter(this, ParentScreeen);
        }
        void UILockForm_Paint(object sender, PaintEventArgs e)
        {
            SolidBrush b = new SolidBrush(Color.FromArgb(179, 178, 178));
            Pen pen = new Pen(b);
            SolidBrush f = new SolidBrush(Color.FromArgb(220, 220, 220));
            Pen pen2 = new Pen(f);
            Graphics g = CreateGraphics();
            // A darker line sits 41 px above the bottom edge over a lighter one at 40 px, which
            // draws a separator just above the buttons at Height - 32.
            g.DrawLine(pen, new Point(10, Height - 41), new Point(Width - 10, Height - 41));
            g.DrawLine(pen2, new Point(10, Height - 40), new Point(Width - 10, Height - 40));

            g.Dispose();
            pen.Dispose();
            pen2.Dispose();
            b.Dispose();
            f.Dispose();
        }
        private void InitLanguage()
        {
            TitleText = "Two-Man Rule";
            lbl_Msg.Text = "Two-Man Rule이 적용되어 있는 사용자입니다.";
            lbl_Msg2.Text = "백업을 하기 위해서는 Approval Group 사용자의 인증이 필요합니다.";
            lbl_ID.Text = Language.GetInstance().GetText("IDS_CMS_ID");
            lbl_PW.Text = Language.GetInstance().GetText("IDS_CMS_PASSWORD");
            btn_OK.Text = Language.GetInstance().GetText("IDS_CMS_OK");
            btn_Cancel.Text = Language.GetInstance().GetText("IDS_CMS_CANCEL");
        }
        private void InitLocations()
        {
            //Btn
            int okWidth = btn_OK.Width;
            int cancelWidth = btn_Cancel.Width;
            int width = Width;
            // The gap is split into three equal parts. For a width of 418 and two 110-wide
            // buttons, inv = (418 - 220) / 3 = 66, which puts OK at x 66 and Cancel at 242 and
            // leaves 66 px on the right.
            int inv = (width - (okWidth + cancelWidth)) / 3;

            btn_OK.Location = new Point(inv, Height - 32);
            btn_Cancel.Location = new Point(inv + btn_OK.Width + inv, Height - 32);
        }
        void btn_OK_Click(object sender, EventArgs e)
        {
            //ID 인증
            var reqObj = new RequestObj();
            var logOfLogOutInfo = new LogInInfo();
            logOfLogOutInfo.m_strID = txt_ID.Text;
            logOfLogOutInfo.m_strPassword = txt_PW.Text;

            reqObj.m_lstData.Add(logOfLogOutInfo);

            // 계정 확인
            reqObj.m_nCommand = REQ_TYPE.REQUEST_VALIDATION_CHECK;

            // Request takes reqObj by ref, and the result code is read back from that same object.
            m_MainForm.Request(ref reqObj);

            // Only these four codes count as failure and keep the dialog open with lbl_Msg3
            // filled.
            if(reqObj.m_nResCode == ResCode.INVALID_ID)
            {
                lbl_Msg3.Text = Language.GetInstance().GetText("IDS_CMS_POP_WRONG_ID");
            }
            else if(reqObj.m_nResCode == ResCode.INVALID_PASSWORD)
            {
                lbl_Msg3.Text = Language.GetInstance().GetText("IDS_CMS_POP_NOTMATCH_PW");
            }
            else if (reqObj.m_nResCode == ResCode.NOT_ALLOWED_GROUP)
            {
                lbl_Msg3.Text = "Approval Group 사용자가 아닙니다.";
            }
            else if (reqObj.m_nResCode == ResCode.Error)
            {
                lbl_Msg3.Text = "인증에 실패했습니다. 다시 시도해 주세요.";
            }
            else
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }
        void btn_Cancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }
        /// <summary>
        /// Closing from the title bar reports Cancel, the same as the Cancel button.
        /// </summary>
        public override void CloseTitle()
        {
            DialogResult = DialogResult.Cancel;

            Close();
        }

        /// <summary>
        /// Nothing in this class adds to components, so Dispose only disposes it if it is set
        /// elsewhere.
        /// </summary>
        private IContainer components = null;
        private Label lbl_ID;
        private Label lbl_PW;
        private CustomTextBoxEx txt_PW;
        private CustomButtonEx btn_OK;
        private TextBox lbl_Msg;
        private CustomButtonEx btn_Cancel;
        private CustomTextBoxEx txt_ID;
        private TextBox lbl_Msg2;
        private TextBox lbl_Msg3;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// txt_ID and txt_PW take tab stops 1 and 2, and lbl_Msg3 draws in red because it holds the
        /// error text.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TwoManRulePopup));
            this.lbl_ID = new Label();
            this.lbl_PW = new Label();
            this.txt_PW = new CustomTextBoxEx();
            this.btn_OK = new CustomButtonEx();
            this.lbl_Msg = new TextBox();
            this.btn_Cancel = new CustomButtonEx();
            this.txt_ID = new CustomTextBoxEx();
            this.lbl_Msg2 = new TextBox();
            this.lbl_Msg3 = new TextBox();
            this.SuspendLayout();
            // 
            // titleBar
            // 
            this.titleBar.Size = new Size(418, 33);
            // 
            // lbl_ID
            // 
            this.lbl_ID.Font = new Font("Tahoma", 9F);
            this.lbl_ID.Location = new Point(79, 143);
            this.lbl_ID.Name = "lbl_ID";
            this.lbl_ID.Size = new Size(80, 14);
            this.lbl_ID.TabIndex = 4;
            this.lbl_ID.Text = "label2";
            // 
            // lbl_PW
            // 
            this.lbl_PW.Font = new Font("Tahoma", 9F);
            this.lbl_PW.Location = new Point(79, 169);
            this.lbl_PW.Name = "lbl_PW";
            this.lbl_PW.Size = new Size(80, 14);
            this.lbl_PW.TabIndex = 5;
            this.lbl_PW.Text = "label3";
            // 
            // txt_PW
            // 
            this.txt_PW.BackAlpha = 255;
            this.txt_PW.BackgroundImageSet = new Image[] {
                ((Image)(resources.GetObject("txt_PW.BackgroundImageSet"))),
                ((Image)(resources.GetObject("txt_PW.BackgroundImageSet1"))),
                ((Image)(resources.GetObject("txt_PW.BackgroundImageSet2"))),
                null};
            this.txt_PW.CharacterSet = "";
            this.txt_PW.ForeColorSet = new Color[] {
                Color.Black,
                Color.Black,
                Color.Black,
                Color.Black};
            this.txt_PW.HorizontalMargin = 3;
            this.txt_PW.Location = new Point(181, 166);
            this.txt_PW.MaxLength = 32767;
            this.txt_PW.MultiLine = false;
            this.txt_PW.Name = "txt_PW";
            this.txt_PW.PasswordChar = '*';
            this.txt_PW.ReadOnly = false;
            this.txt_PW.ShortcutsEnabled = true;
            this.txt_PW.Size = new Size(154, 23);
            this.txt_PW.Style = 0;
            this.txt_PW.TabIndex = 2;
            this.txt_PW.TabStop = true;
            this.txt_PW.TextAlign = HorizontalAlignment.Left;
            this.txt_PW.UpperCaseOnly = false;
            this.txt_PW.UseSystemPasswordChar = false;
            // 
            // btn_OK
            // 
            this.btn_OK.BackgroundImageSet = new Image[] {
                ((Image)(resources.GetObject("btn_OK.BackgroundImageSet"))),
                ((Image)(resources.GetObject("btn_OK.BackgroundImageSet1"))),
                ((Image)(resources.GetObject("btn_OK.BackgroundImageSet2")))};
            this.btn_OK.bMultiLine = false;
            this.btn_OK.ButtonState = 0;
            this.btn_OK.ButtonToggled = false;
            this.btn_OK.Font = new Font("Tahoma", 9F);
            this.btn_OK.ForeColorSet = new Color[] {
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(123, 123, 123)};
            this.btn_OK.IconBounds = new Rectangle(0, 0, 0, 0);
            this.btn_OK.IconImageSet = null;
            this.btn_OK.Location = new Point(0, 0);
            this.btn_OK.ManualStateChange = false;
            this.btn_OK.Name = "btn_OK";
            this.btn_OK.ShadowForeColorSet = new Color[] {
                Color.Empty,
                Color.Empty,
                Color.Empty,
                Color.Empty};
            this.btn_OK.Size = new Size(110, 25);
            this.btn_OK.Style = 0;
            this.btn_OK.TabIndex = 7;
            this.btn_OK.Text = "OK";
            this.btn_OK.TextBounds = new Rectangle(33, 5, 20, 15);
            this.btn_OK.ToolTipText = "";
            this.btn_OK.TransparentColor = Color.Empty;
            this.btn_OK.UseVisualStyleBackColor = true;
            this.btn_OK.UsingTextShadow = false;
            this.btn_OK.Click += new EventHandler(this.btn_OK_Click);
            // 
            // lbl_Msg
            // 
            this.lbl_Msg.BackColor = Color.FromArgb(205, 205, 205);
            this.lbl_Msg.BorderStyle = BorderStyle.None;
            this.lbl_Msg.Font = new Font("Tahoma", 9F);
            this.lbl_Msg.Location = new Point(20, 48);
            this.lbl_Msg.Multiline = true;
            this.lbl_Msg.Name = "lbl_Msg";
            this.lbl_Msg.ReadOnly = true;
            this.lbl_Msg.Size = new Size(381, 23);
            this.lbl_Msg.TabIndex = 6;
            this.lbl_Msg.TabStop = false;
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.BackgroundImageSet = new Image[] {
                ((Image)(resources.GetObject("btn_Cancel.BackgroundImageSet"))),
                ((Image)(resources.GetObject("btn_Cancel.BackgroundImageSet1"))),
                ((Image)(resources.GetObject("btn_Cancel.BackgroundImageSet2")))};
            this.btn_Cancel.bMultiLine = false;
            this.btn_Cancel.ButtonState = 0;
            this.btn_Cancel.ButtonToggled = false;
            this.btn_Cancel.Font = new Font("Tahoma", 9F);
            this.btn_Cancel.ForeColorSet = new Color[] {
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(0, 0, 0),
                Color.FromArgb(123, 123, 123)};
            this.btn_Cancel.IconBounds = new Rectangle(0, 0, 0, 0);
            this.btn_Cancel.IconImageSet = null;
            this.btn_Cancel.Location = new Point(0, 0);
            this.btn_Cancel.ManualStateChange = false;
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.ShadowForeColorSet = new Color[] {
                Color.Empty,
                Color.Empty,
                Color.Empty,
                Color.Empty};
            this.btn_Cancel.Size = new Size(110, 25);
            this.btn_Cancel.Style = 0;
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Logout";
            this.btn_Cancel.TextBounds = new Rectangle(34, 5, 41, 15);
            this.btn_Cancel.ToolTipText = "";
            this.btn_Cancel.TransparentColor = Color.Empty;
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.UsingTextShadow = false;
            this.btn_Cancel.Click += new EventHandler(this.btn_Cancel_Click);
            // 
            // txt_ID
            // 
            this.txt_ID.BackAlpha = 255;
            this.txt_ID.BackgroundImageSet = new Image[] {
                ((Image)(resources.GetObject("txt_ID.BackgroundImageSet"))),
                ((Image)(resources.GetObject("txt_ID.BackgroundImageSet1"))),
                ((Image)(resources.GetObject("txt_ID.BackgroundImageSet2"))),
                null};
            this.txt_ID.CharacterSet = "";
            this.txt_ID.ForeColorSet = new Color[] {
                Color.Black,
                Color.Black,
                Color.Black,
                Color.Black};
            this.txt_ID.HorizontalMargin = 3;
            this.txt_ID.Location = new Point(181, 137);
            this.txt_ID.MaxLength = 32767;
            this.txt_ID.MultiLine = false;
            this.txt_ID.Name = "txt_ID";
            this.txt_ID.PasswordChar = '\0';
            this.txt_ID.ReadOnly = false;
            this.txt_ID.ShortcutsEnabled = true;
            this.txt_ID.Size = new Size(154, 23);
            this.txt_ID.Style = 0;
            this.txt_ID.TabIndex = 1;
            this.txt_ID.TabStop = true;
            this.txt_ID.TextAlign = HorizontalAlignment.Left;
            this.txt_ID.UpperCaseOnly = false;
            this.txt_ID.UseSystemPasswordChar = false;
            // 
            // lbl_Msg2
            // 
            this.lbl_Msg2.BackColor = Color.FromArgb(205, 205, 205);
            this.lbl_Msg2.BorderStyle = BorderStyle.None;
            this.lbl_Msg2.Font = new Font("Tahoma", 9F);
            this.lbl_Msg2.Location = new Point(20, 76);
            this.lbl_Msg2.Multiline = true;
            this.lbl_Msg2.Name = "lbl_Msg2";
            this.lbl_Msg2.ReadOnly = true;
            this.lbl_Msg2.Size = new Size(381, 40);
            this.lbl_Msg2.TabIndex = 2;
            this.lbl_Msg2.TabStop = false;
            // 
            // lbl_Msg3
            // 
            this.lbl_Msg3.BackColor = Color.FromArgb(205, 205, 205);
            this.lbl_Msg3.BorderStyle = BorderStyle.None;
            this.lbl_Msg3.Font = new Font("Tahoma", 9F);
            this.lbl_Msg3.ForeColor = Color.Red;
            this.lbl_Msg3.Location = new Point(20, 105);
            this.lbl_Msg3.Multiline = true;
            this.lbl_Msg3.Name = "lbl_Msg3";
            this.lbl_Msg3.ReadOnly = true;
            this.lbl_Msg3.Size = new Size(381, 23);
            this.lbl_Msg3.TabIndex = 1;
            this.lbl_Msg3.TabStop = false;
            // 
            // TwoManRulePopup
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.ClientSize = new Size(418, 242);
            this.Controls.Add(this.lbl_Msg3);
            this.Controls.Add(this.lbl_Msg2);
            this.Controls.Add(this.txt_ID);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.lbl_ID);
            this.Controls.Add(this.lbl_PW);
            this.Controls.Add(this.lbl_Msg);
            this.Controls.Add(this.txt_PW);
            this.Controls.Add(this.btn_OK);
            this.Name = "TwoManRulePopup";
            this.Text = "UILockForm";
            this.Controls.SetChildIndex(this.btn_OK, 0);
            this.Controls.SetChildIndex(this.txt_PW, 0);
            this.Controls.SetChildIndex(this.lbl_Msg, 0);
            this.Controls.SetChildIndex(this.lbl_PW, 0);
            this.Controls.SetChildIndex(this.lbl_ID, 0);
            this.Controls.SetChildIndex(this.titleBar, 0);
            this.Controls.SetChildIndex(this.btn_Cancel, 0);
            this.Controls.SetChildIndex(this.txt_ID, 0);
            this.Controls.SetChildIndex(this.lbl_Msg2, 0);
            this.Controls.SetChildIndex(this.lbl_Msg3, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
