using System.Windows.Forms;

using CommonMessageForms;
using XTile;
using Constants;

namespace DllSearchViewMan
{
    public enum BACKUP_CHECKER_OPERATION
    {
        START,
        STOP,
        RESTART,

    }
}
