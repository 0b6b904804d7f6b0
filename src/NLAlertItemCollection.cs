/*
 * Holds an NLAlert's alert items and keeps each item linked to this collection and to the owning
 * NLAlert: adding or inserting sets the item's OwnerCollection and Parent, and removing clears
 * them. After every insert, the insert-complete hook gives the item the size taken from the
 * owner's AlertStyle.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System.Collections;

    public class NLAlertItemCollection : CollectionBase
    {
        /// <summary>
        /// Becomes the Parent of every item added or inserted; it may be null, and then items get a
        /// null Parent and no size.
        /// </summary>
        protected NLAlert POwnerManager;

        public NLAlertItemCollection(NLAlert owner)
        {
            this.POwnerManager = owner;
        }

        /// <summary>
        /// Gets or sets the reference to the owner alert manager.
        /// </summary>
        internal NLAlert OwnerManager
        {
            set
            {
                this.POwnerManager = value;
            }
            get
            {
                return this.POwnerManager;
            }
        }

        public NLAlertItem this[int index]
        {
            get
            {
                return (NLAlertItem)this.List[index];
            }
            // Replacing an item goes through CollectionBase's set hooks, not OnInsertComplete, so
            // the new item's Size, OwnerCollection and Parent are left as they were.
            set
            {
                this.List[index] = value;
            }
        }

        /// <summary>
        /// Adds a new alert item to the collection.
        /// </summary>
        /// <param name="value">The new item to add to the collection.</param>
        public int Add(NLAlertItem value)
        {
            // Set the owner and parent
            value.OwnerCollection = this;
            value.Parent = POwnerManager;

            // List.Add runs OnInsertComplete, which applies the owner's alert size; the returned
            // index is the item's position, for example 0 in an empty collection.
            return List.Add(value);
        }

        /// <summary>
        /// Adds an array of alert items to the collection.
        /// </summary>
        /// <param name="items">The array of items to add to the collection</param>
        public void AddRange(NLAlertItem[] items)
        {
            // Items are linked and added one at a time in array order, and each add runs
            // OnInsertComplete.
            foreach (NLAlertItem item in items)
            {
                // Set the owner and parent
                item.OwnerCollection = this;
                item.Parent = POwnerManager;
                List.Add(item);
            }
        }

        /// <summary>
        /// Gets the index of the item specified.
        /// </summary>
        /// <param name="value">The item to retrieve the index of.</param>
        public int IndexOf(NLAlertItem value)
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// Inserts an item into the collection at the given index location.
        /// </summary>
        /// <param name="index">The location to insert the item into.</param>
        /// <param name="value">The item to insert in to the collection.</param>
        public void Insert(int index, NLAlertItem value)
        {
            // Unlike Add, the item is placed first and linked afterwards, so OnInsertComplete runs
            // before Parent is set; index must be from 0 to Count.
            List.Insert(index, value);
            value.OwnerCollection = this;
            value.Parent = POwnerManager;
        }

        /// <summary>
        /// Removes an item from the collection.
        /// </summary>
        /// <param name="value">The item to remove from the collection.</param>
        public void Remove(NLAlertItem value)
        {
            // A displayed item is closed at once while it is still linked, so its cell and
            // DisplayedAlerts entry are freed and it is not painted without a Parent.
            if (POwnerManager != null && POwnerManager.DisplayedAlerts.Contains(value))
            {
                value.CloseNow();
            }

            // Links are cleared before List.Remove, so an item that is not in the collection still
            // loses its OwnerCollection and Parent even though List.Remove then throws
            // ArgumentException.
            value.OwnerCollection = null;
            value.Parent = null;

            List.Remove(value);
        }

        /// <summary>
        /// Clears the collection.
        /// </summary>
        public new void Clear()
        {
            // CollectionBase.Clear runs the clear hooks, not the remove hooks, so the items keep
            // their OwnerCollection and Parent.
            base.Clear();
        }

        /// <summary>
        /// Determines if an item is contained within the collection.
        /// </summary>
        /// <param name="value">The item to search for.</param>
        public bool Contains(NLAlertItem value)
        {
            return List.Contains(value);
        }

        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete (index, value);
            // Only NLAlertItem values get a size, and the check is skipped entirely while there is
            // no owner.
            if(OwnerManager != null)
            {
                NLAlertItem item = (value as NLAlertItem);
                if (item != null)
                {
                    item.Size = OwnerManager.AlertStyle.Size;
                }
            }        
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete (index, value);
        }
    }
}
