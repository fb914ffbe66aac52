// Stand-in for CommonCustomControlLib's text button (the maker's UI library): a Button that raises BtnClick and shows its checked (toggled) state.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public class CustomTextButton : Button
    {
        public static class CustomStyle { public const int CustomTextTabButton = 1; }
        public static class ButtonStyle { public const int LARGE = 2; }
        public static class STATE { public const int NORMAL = 0; }
    }

    public class CustomTextButtonEx : CustomTextButton
    {
        public static class STYLE { public const int ROUND_POINT_TEXT = 3; }

        private bool m_bToggled;

        public event EventHandler BtnClick;

        public int ButtonState { get; set; }
        public bool ManualStateChange { get; set; }
        public int Style { get; set; }
        public Rectangle TextBounds { get; set; }
        public Color TransparentColor { get; set; }

        public bool ButtonToggled
        {
            get { return m_bToggled; }
            set { m_bToggled = value; Invalidate(); }
        }

        public void SetCheck(bool bCheck)
        {
            ButtonToggled = bCheck;
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            BtnClick?.Invoke(this, e);
        }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            if (m_bToggled)
                pevent.Graphics.DrawRectangle(SystemPens.Highlight, 1, 1, Width - 3, Height - 3);
        }
    }
}
