/*
 * Enumerates two backup kinds, SEC_TYPE and AVI_TYPE, as a selectable setting.
 */
namespace DllSearchViewMan
{
    public enum BACKUP_TYPE
    {
        SEC_TYPE,
        AVI_TYPE,
    }
}
