// Stand-in for CommonMessageForms.BaseForm (the maker's message-form library): a borderless form with a title bar and a close button.
using System.Drawing;
using System.Windows.Forms;

namespace CommonMessageForms
{
    public class BaseForm : Form
    {
        protected Label titleBar = new Label { Dock = DockStyle.Top, Height = 33, TextAlign = ContentAlignment.MiddleLeft, BackColor = Color.FromArgb(42, 42, 42), ForeColor = Color.White };

        public BaseForm()
        {
            FormBorderStyle = FormBorderStyle.None;
            Button btnClose = new Button { Text = "X", Dock = DockStyle.Right, Width = 33, FlatStyle = FlatStyle.Flat };
            btnClose.Click += (s, e) => CloseTitle();
            titleBar.Controls.Add(btnClose);
            Controls.Add(titleBar);
        }

        public string TitleText
        {
            get { return titleBar.Text; }
            set { titleBar.Text = value; }
        }

        public Screen ParentScreeen { get; set; }

        public virtual void CloseTitle()
        {
            Close();
        }
    }
}
