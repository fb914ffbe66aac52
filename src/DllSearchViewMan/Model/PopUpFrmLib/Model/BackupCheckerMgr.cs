/*
 * Lists three control operations for a backup checker: START, STOP and RESTART.
 */
using System.Windows.Forms;

using CommonMessageForms;
using XTile;

namespace DllSearchViewMan
{
    public enum BACKUP_CHECKER_OPERATION
    {
        START,
        STOP,
        RESTART,

    }
}
