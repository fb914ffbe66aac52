// Stand-in for CommonMenuControlLib.HideButtonCotrol (the maker's menu library): the small arrow that hides or shows a frame part; HideEvent's sender names the part ("Above", "Below" or "Side").
using System;
using System.Drawing;
using System.Windows.Forms;

namespace CommonMenuControlLib
{
    public class HideButtonCotrol : Control
    {
        public delegate void EventHandler(object sender, EventArgs e);

        public event EventHandler HideEvent;

        public HideButtonCotrol()
        {
            BackColor = Color.DimGray;
            Cursor = Cursors.Hand;
        }

        // A tall arrow hides the side menu, one anchored at the bottom the lower list, any other the upper menu.
        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            HideEvent?.Invoke(Height > Width ? "Side" : (Anchor & AnchorStyles.Bottom) != 0 ? "Below" : "Above", e);
        }
    }
}
