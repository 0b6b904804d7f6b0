/*
 * Carries the button item a user clicked in an NLNavigationList to the handlers of its ItemClick
 * event, with the delegate of that event.
 */
using System;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents the method that will handle the ItemClick event of an NLNavigationList.
	/// </summary>
	public delegate void NLNavigationListItemClickEventHandler(object sender, NLNavigationListItemClickEventArgs e);

	/// <summary>
	/// The data of the ItemClick event: the clicked button item.
	/// </summary>
	public class NLNavigationListItemClickEventArgs : EventArgs
	{
		protected NLNavigationListButtonItem PItem;

		public NLNavigationListItemClickEventArgs(NLNavigationListButtonItem item)
		{
			PItem = item;
		}

		/// <summary>
		/// The clicked item.
		/// </summary>
		public NLNavigationListButtonItem Item
		{
			get { return PItem; }
		}
	}
}
