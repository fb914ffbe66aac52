// Stand-in for CommonCustomControlLib's image button (the maker's UI library): a Button that paints its state image.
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
        public enum CustomStyle
        {
            Default = 0
        }
    }

    public class CustomButtonEx : CustomButton
    {
        public Image[] BackgroundImageSet { get; set; }
        public bool BtnSelected { get; set; }
        public ButtonState ButtonState { get; set; }
        public bool ButtonToggled { get; set; }
        public bool ISToggle { get; set; }
        public bool ManualStateChange { get; set; }
        public CustomStyle Style { get; set; }
        public bool ToggleON { get; set; }
        public string ToolTipText { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            base.OnPaint(pevent);
            Image img = null;
            if (BackgroundImageSet != null)
            {
                int nIndex = Enabled ? (int)ButtonState : (int)ButtonState.DISABLE;
                if (nIndex < BackgroundImageSet.Length) img = BackgroundImageSet[nIndex];
                if (img == null) img = BackgroundImageSet[BackgroundImageSet.Length - 1];
            }
            if (img != null)
                pevent.Graphics.DrawImage(img, ClientRectangle);
        }
    }
}
