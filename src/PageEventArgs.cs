/*
 * The data of a page event (PageEventHandler in EventHandlers.cs). No event of the library raises it
 * today; it carries nothing beyond EventArgs.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	public class PageEventArgs : System.EventArgs
	{
	}
}
