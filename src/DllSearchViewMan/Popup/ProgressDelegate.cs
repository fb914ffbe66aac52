/*
 * Declares a parameterless, void progress callback that passes no data to its handlers.
 */
namespace DllSearchViewMan.Popup
{
	public delegate void ProgressDelegate();
}
