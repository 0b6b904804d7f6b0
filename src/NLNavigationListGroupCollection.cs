using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents a collection of <see cref="NLNavigationListGroup"/> objects within the <see cref="NLNavigationList"/> instance.
	/// </summary>
	[Editor(typeof(CollectionEditor), typeof(System.Drawing.Design.UITypeEditor))]
	public class NLNavigationListGroupCollection : CollectionBase
	{
		protected NLNavigationList POwner;

		/// <summary>
		/// Initializes a new instance of the <see cref="NLNavigationListGroupCollection"/> class using the owner of the collection.
		/// </summary>
		/// <param name="owner">Owner of this collection.</param>
		public NLNavigationListGroupCollection(NLNavigationList owner)
		{
			POwner = owner;
		}

		/// <summary>
		/// Initializes a new empty instance of the <see cref="NLNavigationListGroupCollection"/> class.
		/// </summary>
		public NLNavigationListGroupCollection() :
			base()
		{
		}

		/// <summary>
		/// Gets or sets the <see cref="NLNavigationList"/> owner of this collection.
		/// </summary>
		internal NLNavigationList OwnerListBar
		{
			[DebuggerStepThrough()]
			get {return POwner;}
			set {POwner = value;} 
		}

		/// <summary>
		/// Gets the <see cref="NLNavigationListGroup"/> at the specified index.
		/// </summary>
		public NLNavigationListGroup this[int index]
		{
			[DebuggerStepThrough()]
			get
			{
				// Look up group by its index
				return (NLNavigationListGroup)List[index];
			}
		}

		/// <summary>
		/// Adds a new group to the end of the collection.
		/// </summary>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to be added to the end of the collection.</param>
		/// <returns>Index of new entry.</returns>
		public int Add(NLNavigationListGroup group)
		{
			// We must always have an items container before adding groups
			if ((group != null) && (group.ItemsContainer == null))
			{
				IDesignerHost host = (IDesignerHost)group.GetService(typeof(IDesignerHost));
				if(host != null)
				{
					ListBarItemHost items = (ListBarItemHost)host.CreateComponent(typeof(ListBarItemHost));
					group.ItemsContainer = items;
				}
			}

			// Perform add on the inner list so the group is
			// not reported as added twice
			int index = InnerList.Add(group);	
			group.OwnerCollection = this;	
			group.OnAdd();
			return index;
		}

		/// <summary>
		/// Inserts a new group to the collection.
		/// </summary>
		/// <param name="position">Position to add entry.</param>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to be added to the end of the collection.</param>
		public void Insert(int position, NLNavigationListGroup group)
		{
			InnerList.Insert(position, group);
		}

		/// <summary>
		/// Removes all group in the collection.
		/// </summary>
		public new void Clear()
		{
			// Clear entire collection
			base.Clear();
		}

		/// <summary>
		/// Removes specific group from the collection.
		/// </summary>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to be removed from the collection.</param>
		public void Remove(NLNavigationListGroup group)
		{
			this.InnerList.Remove(group);
			group.OwnerCollection = null;
		}

		/// <summary>
		/// Gets the index corresponding to the group.
		/// </summary>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to find index for.</param>
		/// <returns>Zero based index if found, otherwise -1.</returns>
		public int IndexOf(NLNavigationListGroup group)
		{
			return InnerList.IndexOf(group);
		}
	}
}
