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
			CreateItemsContainer(group);

			// Perform add on the inner list so the group is
			// not reported as added twice
			int index = InnerList.Add(group);	
			group.OwnerCollection = this;	
			group.OnAdd();
			return index;
		}

		private void CreateItemsContainer(NLNavigationListGroup group)
		{
			// We must always have an items container before adding groups
			if ((group != null) && (group.ItemsContainer == null))
			{
				IDesignerHost host = (IDesignerHost)group.GetService(typeof(IDesignerHost));
				if(host != null)
				{
					ListBarItemHost itemHost = (ListBarItemHost)host.CreateComponent(typeof(ListBarItemHost));
					group.ItemsContainer = itemHost;
				}
				else
				{
					group.ItemsContainer = new ListBarItemHost(group);
				}
			}
		}

		/// <summary>
		/// Inserts a new group to the collection.
		/// </summary>
		/// <param name="position">Position to add entry.</param>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to be added to the end of the collection.</param>
		public void Insert(int position, NLNavigationListGroup group)
		{
			CreateItemsContainer(group);
			int selected = POwner != null ? POwner.SelectedIndexGroup : -1;
			InnerList.Insert(position, group);
			group.OwnerCollection = this;
			group.OnAdd();
			// The open group stays open
			if (selected >= position)
				POwner.SelectedIndexGroup = selected + 1;
		}

		/// <summary>
		/// Removes all group in the collection.
		/// </summary>
		public new void Clear()
		{
			// Clear entire collection
			for (int i = Count - 1; i >= 0; i--)
				Remove(this[i]);
		}

		/// <summary>
		/// Removes specific group from the collection.
		/// </summary>
		/// <param name="group"><see cref="NLNavigationListGroup"/> to be removed from the collection.</param>
		public void Remove(NLNavigationListGroup group)
		{
			int index = this.InnerList.IndexOf(group);
			if (index < 0)
				return;
			this.InnerList.Remove(group);
			group.OwnerCollection = null;
			if (POwner != null)
				POwner.OnGroupRemoved(group, index);
		}

		/// <summary>
		/// Groups added through IList (the collection editor) get their owner and panel as Add gives them.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			base.OnInsertComplete(index, value);
			NLNavigationListGroup group = (NLNavigationListGroup)value;
			CreateItemsContainer(group);
			group.OwnerCollection = this;
			group.OnAdd();
		}

		/// <summary>
		/// IList.Clear (the collection editor) takes the groups' panels off the list.
		/// </summary>
		protected override void OnClear()
		{
			foreach (NLNavigationListGroup group in InnerList)
			{
				if (POwner != null && group.ItemsContainer != null && POwner.Controls.Contains(group.ItemsContainer))
					POwner.Controls.Remove(group.ItemsContainer);
				group.OwnerCollection = null;
			}
			base.OnClear();
		}

		protected override void OnClearComplete()
		{
			base.OnClearComplete();
			if (POwner != null)
				POwner.DoRefresh();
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
