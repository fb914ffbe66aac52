// Stand-in for CommonCustomControlLib.CustomVScrollEx (the maker's UI library): a vertical scroll bar with the maker's image and colour properties.
using System.Drawing;
using System.Windows.Forms;

namespace CommonCustomControlLib
{
    public class CustomVScrollEx : VScrollBar
    {
        public CustomVScrollEx(int nStyle)
        {
        }

        public Color ChannelColor { get; set; }
        public Image DownArrowImage { get; set; }
        public Image UpArrowImage { get; set; }
        public Image ScrollAreaImage { get; set; }
        public bool ScrollVisible { get; set; }
        public Image ThumbBottomImage { get; set; }
        public Image ThumbBottomSpanImage { get; set; }
        public Image ThumbMiddleImage { get; set; }
        public Image ThumbShadowImage { get; set; }
        public Image ThumbTopImage { get; set; }
        public Image ThumbTopSpanImage { get; set; }
    }
}
