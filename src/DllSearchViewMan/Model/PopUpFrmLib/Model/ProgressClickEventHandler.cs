/*
 * Defines a callback signature for progress clicks that hands handlers one long tick value.
 */
namespace DllSearchViewMan
{
    public delegate void ProgressClickEventHandler(long goTickValue);
}
