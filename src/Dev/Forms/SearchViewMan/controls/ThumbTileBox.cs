/*
 * Displays one thumbnail tile whose background shows as a 1-pixel frame around the picture. A left
 * or middle click paints that frame in the selection blue and reports the tile's index, read from
 * Tag, to the MotionSearchPanel given by SetParent. UnSelect returns the frame to black.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DllSearchViewMan
{
    public partial class ThumbTileBox : UserControl
    {
        private MotionSearchPanel m_parent = null;
        private Color m_SelColor = Color.FromArgb(0, 154, 252);

        public ThumbTileBox()
        {
            InitializeComponent();
            Thumbnail.BringToFront();
        }

        private void Thumbnail_MouseClick(object sender, MouseEventArgs e)
        {
            if (e.Button.Equals(MouseButtons.Right))
            {
                return;
            }

            if (BackColor != m_SelColor)
            {
                BackColor = m_SelColor;
            }
            
            if (m_parent != null)
            {
                // Tag must hold a value whose text parses as an int; otherwise int.Parse throws
                // and the parent is not notified.
                int nIndex = int.Parse(Tag.ToString());
                m_parent.UpdateThumbnailTile(nIndex);
            }
        }

        public void AddHandlerForMouseClickEvent()
        {
            // Removing first keeps at most one subscription, since the designer already subscribes
            // and removing an absent handler does nothing.
            Thumbnail.MouseClick -= Thumbnail_MouseClick;
            Thumbnail.MouseClick += Thumbnail_MouseClick;
        }

        public void RemoveHandelerForMouseClickEvent()
        {
            Thumbnail.MouseClick -= Thumbnail_MouseClick;
        }
        public void UnSelect()
        {
            if (BackColor != Color.Black)
            {
                BackColor = Color.Black;
            }
        }

        public void SetParent(MotionSearchPanel parent)
        {
            m_parent = parent;
        }

        public void SetImage(Bitmap bmp)
        {
            Thumbnail.Image = bmp;
            Thumbnail.BackgroundImageLayout = ImageLayout.Stretch;
        }
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            if (disposing)
                this.Thumbnail.MouseClick -= Thumbnail_MouseClick;

            base.Dispose(disposing);
        }
    }
}
