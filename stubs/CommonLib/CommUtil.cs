// Stand-in for CommonLib.CommUtil (the maker's common library): shared helpers of the client.
using System.Drawing;

namespace CommonLib
{
    public static class CommUtil
    {
        public static string GetDefaultFont()
        {
            return SystemFonts.DefaultFont.FontFamily.Name;
        }
    }
}
