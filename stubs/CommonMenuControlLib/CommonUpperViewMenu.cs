// Stand-in for CommonMenuControlLib.CommonUpperViewMenu (the maker's menu library): the upper bar with the login name, the login/logout and lock buttons and the arrow that hides it.
using System;
using System.Windows.Forms;
using CommonLib;
using CommonLib.Channels;

namespace CommonMenuControlLib
{
    public class CommonUpperViewMenu : Panel
    {
        public delegate void EventHandler(object sender, EventArgs e);

        public HideButtonCotrol HideTopHeaderArrow = new HideButtonCotrol { Size = new System.Drawing.Size(20, 9) };
        public Label Login_ID = new Label { Dock = DockStyle.Right, AutoSize = true, Visible = false };
        public Label LogOut = new Label { Dock = DockStyle.Right, AutoSize = true, Cursor = Cursors.Hand, Text = "Login" };

        // ControlEvent: login/logout clicked; UiLockEvent: lock clicked.
        public event EventHandler ControlEvent;
        public event EventHandler UiLockEvent;

        public CommonUpperViewMenu()
        {
            Label lblLock = new Label { Dock = DockStyle.Right, AutoSize = true, Cursor = Cursors.Hand, Text = "Lock" };
            LogOut.Click += (s, e) => ControlEvent?.Invoke(this, e);
            lblLock.Click += (s, e) => UiLockEvent?.Invoke(this, e);
            Controls.AddRange(new Control[] { HideTopHeaderArrow, Login_ID, LogOut, lblLock });
        }

        // The host's answers name the user logged in to the data center.
        public int OnResponse(RequestObj resObj)
        {
            User user = DataCenter.GetInstance().GetConfig(DataCenter.GetInstance().UserUuid) as User;
            if (user != null)
                Login_ID.Text = user.Name;
            return 0;
        }
    }
}
