// Stand-in for CommonCustomControlLib's image button (the maker's UI library): a Button that paints its state image and a toggled frame.
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public enum ButtonState
    {
        NORMAL = 0,
        OVER,
        DOWN,
        DISABLE
    }

    public class CustomButton : Button
    {
        // Style and state names as the callers spell them.
        public static class CustomStyle { public const int Default = 0; }
        public static class ButtonStyle { public const int DEFAULT = 0; }
        public static class STATE { public const ButtonState NORMAL = CommonCustomControlLib.ButtonState.NORMAL; }
    }

    public class CustomButtonEx : CustomButton
    {
        public static class STYLE { public const int FILLED_IN = 1; }

        private bool m_bToggled;
        private ToolTip m_toolTip;

        public Image[] BackgroundImageSet { get; set; }
        public bool BtnSelected { get; set; }
        public ButtonState ButtonState { get; set; }
        public bool ISToggle { get; set; }
        public bool ManualStateChange { get; set; }
        public int Style { get; set; }
        public bool ToggleON { get; set; }

        public bool ButtonToggled
        {
            get { return m_bToggled; }
            set { m_bToggled = value; Invalidate(); }
        }

        public string ToolTipText
        {
            get { return m_toolTip == null ? "" : m_toolTip.GetToolTip(this); }
            set { (m_toolTip = m_toolTip ?? new ToolTip()).SetToolTip(this, value); }
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image img = null;
            if (BackgroundImageSet != null && BackgroundImageSet.Length > 0)
            {
                int nIndex = Enabled ? (int)ButtonState : (int)CommonCustomControlLib.ButtonState.DISABLE;
                if (nIndex < BackgroundImageSet.Length) img = BackgroundImageSet[nIndex];
                if (img == null) img = BackgroundImageSet[BackgroundImageSet.Length - 1];
            }
            if (img != null)
                pevent.Graphics.DrawImage(img, ClientRectangle);
            if (m_bToggled)
                pevent.Graphics.DrawRectangle(SystemPens.Highlight, 0, 0, Width - 1, Height - 1);
        }
    }
}
