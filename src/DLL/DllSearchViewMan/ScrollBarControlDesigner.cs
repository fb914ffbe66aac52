/*
 * Lets the control be shown, moved and stretched only at its top and bottom edges, so its width
 * cannot be dragged at design time.
 */
using System.Windows.Forms.Design;

namespace DllSearchViewMan
{
    /// <summary>
    /// CustomVScrollBar 의 디자이너 (세로 크기만 조절)
    /// </summary>
    public class ScrollBarControlDesigner : ControlDesigner
    {
        public override SelectionRules SelectionRules
        {
            get
            {
                return SelectionRules.Visible | SelectionRules.Moveable | SelectionRules.TopSizeable | SelectionRules.BottomSizeable;
            }
        }
    }
}
