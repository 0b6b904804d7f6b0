/*
 * Holds the items of one navigation list group and tells that group to redo its layout after each
 * change. The typed Add, Insert and Remove work on InnerList, which skips CollectionBase's hooks,
 * so they set the item's owner and call UpdateLayout themselves. Changes made through the IList
 * interface, as a collection editor makes them, reach the same notification through the
 * On...Complete overrides. Nothing is notified while no owner group is set.
 */
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing.Design;
using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
    [Editor(typeof(CollectionEditor), typeof(UITypeEditor))]
    public class NLNavigationListItemCollection : CollectionBase
    {
        /// <summary>
        /// Group to notify of changes; it stays null after the parameterless constructor until
        /// OwnerGroup is assigned.
        /// </summary>
        protected NLNavigationListGroup POwner;

        public NLNavigationListItemCollection(NLNavigationListGroup owner) 
        {
            POwner = owner;
        }
        
        public NLNavigationListItemCollection() 
        {
        }

        internal NLNavigationListGroup OwnerGroup { [DebuggerStepThrough] get { return POwner; } set { POwner = value; } }

        public NLNavigationListBaseItem this[int index] {
            [DebuggerStepThrough]
            get { return (NLNavigationListBaseItem)List[index]; }
        }

        public int Add(NLNavigationListBaseItem item) 
        {
            // InnerList.Add fires no OnInsert hooks, so the owner and the layout update below are
            // done by hand; the returned index is where the item landed.
            int i = InnerList.Add(item);
            item.OwnerCollection = this;
            UpdateLayout();
            return i;
        }

        public void Insert(int position, NLNavigationListBaseItem item) 
        {
            // ArrayList throws here if position is outside 0 to Count, before any owner is set or
            // layout updated.
            InnerList.Insert(position, item);
            if (item != null)
            {
                item.OwnerCollection = this;
            }
            UpdateLayout();
        }

        public new void Clear() {
            // base.Clear runs the CollectionBase hooks, so OnClearComplete does the layout update.
            base.Clear();
        }

        public void Remove(NLNavigationListBaseItem item) 
        {
            // An item not in the list leaves the list unchanged, yet its owner is still cleared
            // and the layout still updated.
            InnerList.Remove(item);
            item.OwnerCollection = null;
            UpdateLayout();
        }

        public int IndexOf(NLNavigationListBaseItem item) {
            return InnerList.IndexOf(item);
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            UpdateLayout();
        }

        protected override void OnInsertComplete(int index, object value)
        {
            // Items added through IList (the collection editor) get their owner as Add gives it
            ((NLNavigationListBaseItem)value).OwnerCollection = this;
            base.OnInsertComplete(index, value);
            UpdateLayout();
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            UpdateLayout();
        }

        protected override void OnSetComplete(int index, object oldValue, object newValue)
        {
            base.OnSetComplete(index, oldValue, newValue);
            UpdateLayout();
        }

        private void UpdateLayout()
        {
            if (POwner != null)
            {
                POwner.ItemsListChanged();
            }
        }
    }
}
