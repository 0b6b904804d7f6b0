/*
 * NLBreadCrumbItemStyleConverter serializes NLBreadCrumbItemStyle through its parameterless
 * constructor. NLBreadCrumbItemCollection holds NLBreadCrumbItem objects owned either by an
 * NLBreadCrumb (the root list) or by a parent NLBreadCrumbItem (a child list). Adding, inserting
 * or setting an item points its OwnerCollection at this collection, and Remove and Clear set it to
 * null. After an insert, the owning bar rebuilds its path for the selected item. After a removal
 * or a clear, the bar's OnItemsRemoved is told which item owned the list.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing.Design;
using System.ComponentModel;
using System.Reflection;
using Draterio.Windows.Forms.v1.Common;
using System.ComponentModel.Design;

using Draterio.Windows.Forms.v1.Common.Design;


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    internal class NLBreadCrumbItemStyleConverter : ExpandableObjectConverter
    {

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                return true;
            }

            return base.CanConvertTo(context, destType);
        }

        public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, object value, Type destType)
        {
            if (destType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
            {
                Type[] types = Type.EmptyTypes;
                ConstructorInfo ctor = typeof(NLBreadCrumbItemStyle).GetConstructor(types);
                return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, null, false);
            }
            else if (destType == typeof(string))
            {
                return "";
            }

            return base.ConvertTo(context, culture, value, destType);
        }

    }

    public class NLBreadCrumbItemCollection : System.Collections.CollectionBase
    {
        protected NLBreadCrumb POwnerCrumbBar;
        protected NLBreadCrumbItem POwnerCrumbBarItem;

        /// <summary>
        /// Each constructor sets exactly one owner; the other owner field stays null until its
        /// setter is used.
        /// </summary>
        public NLBreadCrumbItemCollection(NLBreadCrumb parent)
        {
            POwnerCrumbBar = parent;
        }

        public NLBreadCrumbItemCollection(NLBreadCrumbItem parent)
        {
            POwnerCrumbBarItem = parent;
        }

        #region Properties and related

            public NLBreadCrumb OwnerCrumbBar
            {
                get
                {
                    return POwnerCrumbBar;
                }
		        set 
                {
                    POwnerCrumbBar = value;
                }
            }

            public NLBreadCrumbItem OwnerCrumbBarItem
            {
                get
                {
                    return POwnerCrumbBarItem;
                }
                set
                {
                    POwnerCrumbBarItem = value;
                }
            }

            public NLBreadCrumbItem this[int index] 
            {
                get
                {
                    return ((NLBreadCrumbItem)(List[index]));
                }
		        set
                {
                    value.OwnerCollection = this;
                    List[index] = value;
                }
            }

        #endregion

        public int Add(NLBreadCrumbItem value)
        {
            value.OwnerCollection = this;
            return List.Add(value);
        }

        /// <summary>
        /// Every item goes through List.Add, so OnInsertComplete, and with it the path reset, runs
        /// once per item.
        /// </summary>
        public void AddRange(NLBreadCrumbItem[] items)
        {
            foreach (NLBreadCrumbItem i in items)
            {
                i.OwnerCollection = this;
                List.Add(i);
            }
        }

        public int IndexOf(NLBreadCrumbItem value) 
        {
            return List.IndexOf(value);
        }

        /// <summary>
        /// OwnerCollection is assigned only after List.Insert returns, so the OnInsertComplete
        /// refresh runs before the item points back to this collection. Add assigns it first.
        /// </summary>
        public void Insert(int index, NLBreadCrumbItem value)
        {
            List.Insert(index, value);
            value.OwnerCollection = this;
        }

        public void Remove(NLBreadCrumbItem value) 
        {            
            value.OwnerCollection = null;
            List.Remove(value);
        }

        /// <summary>
        /// Hides CollectionBase.Clear, but base.Clear still raises OnClear and OnClearComplete
        /// below.
        /// </summary>
        public new void Clear()
        {
            base.Clear();
        }

        public Boolean Contains(NLBreadCrumbItem value)
        {
            return List.Contains(value);
        }

        /// <summary>
        /// A child list reaches its bar through the owning item's GetCrumbBar. The path is rebuilt
        /// only when the bar already has a SelectedItem.
        /// </summary>
        protected override void OnInsertComplete(int index, object value)
        {
            base.OnInsertComplete(index, value);

            NLBreadCrumb ownerBar = (POwnerCrumbBar != null)? POwnerCrumbBar : POwnerCrumbBarItem.GetCrumbBar();
            if (ownerBar != null && ownerBar.SelectedItem !=null)
            {
                ownerBar.ResetPathItems(ownerBar.SelectedItem);
            }
        }

        protected override void OnRemoveComplete(int index, object value)
        {
            base.OnRemoveComplete(index, value);
            OnItemsRemoved();
        }

        /// <summary>
        /// Items are detached here, before the list is emptied, because they can no longer be
        /// enumerated once the clear has run.
        /// </summary>
        protected override void OnClear()
        {
            foreach (NLBreadCrumbItem item in List)
            {
                item.OwnerCollection = null;
            }
            base.OnClear();
        }

        protected override void OnClearComplete()
        {
            base.OnClearComplete();
            OnItemsRemoved();
        }

        // Lays the path out again, and moves the selection up when the selected item went away.
        private void OnItemsRemoved()
        {
            // For a root list, POwnerCrumbBarItem is null and that null is passed on. For a child
            // list, the bar is found through the owning item, and nothing happens when neither
            // owner is set.
            NLBreadCrumb ownerBar = (POwnerCrumbBar != null) ? POwnerCrumbBar : ((POwnerCrumbBarItem != null) ? POwnerCrumbBarItem.GetCrumbBar() : null);
            if (ownerBar != null)
            {
                ownerBar.OnItemsRemoved(POwnerCrumbBarItem);
            }
        }
        
    }
   
}
