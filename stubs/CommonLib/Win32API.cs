// Stand-in for CommonLib.Win32API (the maker's common library): the few Windows calls the view makes, as managed code that also runs under Mono.
using System;
using System.Windows.Forms;

namespace CommonLib
{
    public static class Win32API
    {
        public static readonly IntPtr HWND_TOP = IntPtr.Zero;

        // Milliseconds since the system started.
        public static uint GetTickCount()
        {
            return (uint)Environment.TickCount;
        }

        public static bool MoveWindow(IntPtr hWnd, int nX, int nY, int nWidth, int nHeight, bool bRepaint)
        {
            System.Windows.Forms.Control ctrl = System.Windows.Forms.Control.FromHandle(hWnd);
            if (ctrl == null) return false;
            ctrl.SetBounds(nX, nY, nWidth, nHeight);
            if (bRepaint) ctrl.Refresh();
            return true;
        }

        // Places the window (z-order is left as it is); flag 0x40 shows it.
        public static bool SetWindowPos(IntPtr hWnd, IntPtr hWndInsertAfter, int nX, int nY, int nWidth, int nHeight, uint uFlags)
        {
            if (!MoveWindow(hWnd, nX, nY, nWidth, nHeight, false)) return false;
            if ((uFlags & 0x40) != 0) System.Windows.Forms.Control.FromHandle(hWnd).Show();
            return true;
        }
    }
}
