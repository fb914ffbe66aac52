// Stand-in for CommonCustomControlLib.WPFControls' receipt list (the maker's WPF controls): a plain WinForms list, as Mono has no WPF.
using System;
using System.Windows.Forms;

namespace CommonCustomControlLib.WPFControls.ReceiptControls.View
{
    // The POS receipt list: raises Notify_ReceiptSelected when a receipt is chosen.
    public class ReceiptListControl : ListBox
    {
        public event EventHandler Notify_ReceiptSelected;

        public void Clear()
        {
            Items.Clear();
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            base.OnSelectedIndexChanged(e);
            Notify_ReceiptSelected?.Invoke(this, e);
        }
    }
}
