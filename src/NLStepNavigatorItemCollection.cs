/*
 * The steps of an NLStepNavigator. The collection is created by the navigator with itself as owner.
 * Inserting an item gives it this collection as Parent and the navigator as MyOwner, so a change of its
 * Text or Image repaints the navigator; removing an item unhooks it. Every insert, remove and clear
 * tells the owner, which moves its SelectedIndex so that it keeps pointing at the same item, or at
 * nothing when that item is gone.
 */
using System;
using System.Collections;
using System.Drawing;

using Draterio.Windows.Forms.v1.Common;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
	#region NLStepNavigatorItemCollection class.

	/// <summary>
	/// Represents a collection of NLStepNavigatorItems.
	/// </summary>
	[Serializable]
	public class NLStepNavigatorItemCollection : CollectionBase, IRefreshable
	{
		#region Fields

		/// <summary>
		/// Receives the repaint requests of the items; the navigator sets itself here.
		/// </summary>
		internal IRefreshable Parent;

		/// <summary>
		/// The navigator whose selection follows the changes of this collection.
		/// </summary>
		protected NLStepNavigator POwner;

		#endregion

		#region Constructor

		public NLStepNavigatorItemCollection(NLStepNavigator owner)
		{
			POwner = owner;
		}

		#endregion

		#region IRefreshable interface.

		public void DoRefresh()
		{
			if (Parent != null)
			{
				Parent.DoRefresh();
			}
		}

		public void DoRefresh(Rectangle RefreshRectangle)
		{
			if (Parent != null)
			{
				Parent.DoRefresh(RefreshRectangle);
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Retrieves the NLStepNavigatorItem at the specified index.
		/// </summary>
		public NLStepNavigatorItem this[int index]
		{
			get
			{
				return (NLStepNavigatorItem)List[index];
			}
		}

		/// <summary>
		/// Adds the specified item at the end and returns its index.
		/// </summary>
		public int Add(NLStepNavigatorItem item)
		{
			return List.Add(item);
		}

		/// <summary>
		/// Adds the specified items at the end, in order.
		/// </summary>
		public void AddRange(NLStepNavigatorItem[] items)
		{
			foreach (NLStepNavigatorItem MyItem in items)
			{
				List.Add(MyItem);
			}
		}

		/// <summary>
		/// Returns the index of the specified item, or -1 when it is not in the collection.
		/// </summary>
		public int IndexOf(NLStepNavigatorItem item)
		{
			return List.IndexOf(item);
		}

		#endregion

		#region Overridden methods

		protected override void OnValidate(Object value)
		{
			if (!(value is NLStepNavigatorItem))
			{
				throw new ArgumentException("Only NLStepNavigatorItem objects can be added.");
			}
		}

		protected override void OnInsertComplete(int index, Object value)
		{
			Join((NLStepNavigatorItem)value);
			if (POwner != null)
			{
				POwner.OnItemsChanged(index, 1);
			}
			DoRefresh();
		}

		protected override void OnRemoveComplete(int index, Object value)
		{
			Leave((NLStepNavigatorItem)value);
			if (POwner != null)
			{
				POwner.OnItemsChanged(index, -1);
			}
			DoRefresh();
		}

		protected override void OnSetComplete(int index, Object oldValue, Object newValue)
		{
			Leave((NLStepNavigatorItem)oldValue);
			Join((NLStepNavigatorItem)newValue);
			DoRefresh();
		}

		protected override void OnClear()
		{
			foreach (NLStepNavigatorItem MyItem in List)
			{
				Leave(MyItem);
			}
		}

		protected override void OnClearComplete()
		{
			if (POwner != null)
			{
				POwner.OnItemsChanged(-1, 0);
			}
			DoRefresh();
		}

		private void Join(NLStepNavigatorItem item)
		{
			item.Parent = this;
			item.MyOwner = POwner;
		}

		private void Leave(NLStepNavigatorItem item)
		{
			item.Parent = null;
			item.MyOwner = null;
			item.MyControlState = ControlStates.Normal;
		}

		#endregion
	}

	#endregion
}
