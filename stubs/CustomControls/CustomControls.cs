// Stand-in for CustomControls (the maker's older control library, used by the two-man-rule popup): its text box and button, with the colour and image sets of that library.
using System.Drawing;

namespace CustomControls
{
    public class CustomTextBoxEx : CommonCustomControlLib.CustomTextBoxEx
    {
        public Image[] BackgroundImageSet { get; set; }
        public Color[] ForeColorSet { get; set; }
    }

    public class CustomButtonEx : CommonCustomControlLib.CustomButtonEx
    {
        public bool bMultiLine { get; set; }
        public Color[] ForeColorSet { get; set; }
        public Color[] ShadowForeColorSet { get; set; }
        public Rectangle IconBounds { get; set; }
        public Image[] IconImageSet { get; set; }
        public Rectangle TextBounds { get; set; }
        public Color TransparentColor { get; set; }
        public bool UsingTextShadow { get; set; }
    }
}
