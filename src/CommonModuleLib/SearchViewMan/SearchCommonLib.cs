/*
 * Tiles one source rectangle over a destination area, each tile at the source's own size; the
 * destination size only bounds the tiling, so a 1×1 destination draws the tile once.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    public class SearchCommonLib
    {
        #region UI Image Utilities
        public static void DrawImage(Graphics g, Image source, int destX, int destY, int destWidth, int destHeight, int srcX, int srcY, int srcWidth, int srcHeight)
        {
            for(int i=destY; i<destY+destHeight; )
            {
                for(int j=destX; j<destX+destWidth; )
                {
                    g.DrawImage(source, new Rectangle(j, i, srcWidth, srcHeight), srcX, srcY, srcWidth, srcHeight, GraphicsUnit.Pixel);
                    // Steps a full tile only while a whole further tile still fits.
                    if(j+srcWidth*2<=destX+destWidth)
                        j += srcWidth;
                    else if(j+srcWidth*2>destX+destWidth)
                        j = destX+destWidth;
                }
                if(i+srcHeight*2<=destY+destHeight)
                    i += srcHeight;
                else if(i+srcHeight*2>destY+destHeight)
                    i = destY+destHeight;
            }
        }
        #endregion
    }
}
