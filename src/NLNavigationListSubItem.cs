/*
 * The sub-item of a navigation list button item and the icon sizes of sub-items, in the plain form
 * that Design/NavigationListErrorHandler needs to compile. Nothing in the list creates or draws
 * sub-items; the error handler, which checks their image sizes, is not called either.
 */
using System.Drawing;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// The icon size a button item gives its sub-items.
	/// </summary>
	internal enum NavigationListSubItemIconSizes
	{
		Small,
		Large
	}

	/// <summary>
	/// A sub-item of a button item: only its image.
	/// </summary>
	internal class NLNavigationListSubItem
	{
		internal Image Image;
	}
}
