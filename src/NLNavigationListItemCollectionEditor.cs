using System;
using System.ComponentModel.Design;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents the NLNavigationListItem CollectionEditor edits collections of <see cref="NavigationLib.NLNavigationListItem">NavigationListItem</see> items.
	/// </summary>
	public class NLNavigationListItemCollectionEditor : CollectionEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="NavigationLib.NLNavigationListItemCollectionEditor">NLNavigationListItemCollectionEditor</see> class with the specified type.
		/// </summary>
		/// <param name="type">The type</param>
		public NLNavigationListItemCollectionEditor(Type type) : base(type)
		{
		}

		protected override Type[] CreateNewItemTypes()
		{
			return(new Type[] {
				typeof(NLNavigationListButtonItem),
				typeof(NLNavigationListSeparatorItem)});
		}

	}
}
