using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Collections;
using Draterio.Windows.Forms.v1.Common;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	/// <summary>
	/// Represents a collection of NLWizard pages.
	/// </summary>
    public class NLWizardPageCollection : CollectionBase
	{
        private NLWizard PParent;
        /// <summary>
        /// Initializes a new instance of the NLWizardPageCollection class.
        /// </summary>
        /// <param name="parent">Indicates the parent wizard.</param>
        public NLWizardPageCollection(NLWizard parent)
        {
            PParent=parent;
        }
        public NLWizard Parent
        {
            get
            {
                return(PParent);
            }
        }
        /// <summary>
        /// Indicates the NLWizardBasePage item as specified in the index.
        /// </summary>
        public NLWizardBasePage this[int index]
		{
			get
			{
				return ((NLWizardBasePage)(List[index]));
			}
			set
			{
				List[index] = value;
			}
		}
        /// <summary>
        /// Adds a NLWizardBasePage object to the end of the NLWizardPageCollection.
        /// </summary>
        public int Add(NLWizardBasePage value)
		{
            int index = List.Add(value);
            value.OwnerCollection=this;
            return (index);
		}
        /// <summary>
        /// Adds an array of NLWizardBasePage objects to the end of the NLWizardPageCollection.
        /// </summary>
        public void AddRange(NLWizardBasePage[] pages)
		{
			foreach(NLWizardBasePage item in pages) 
			{
				List.Add(item);
                item.OwnerCollection=this;
			}
		}
        /// <summary>
        /// Searches for the specified NLWizardBasePage and returns the zero-based index of the first occurrence within the entire NLWizardPageCollection.
        /// </summary>
        public int IndexOf(NLWizardBasePage value)
		{
			return List.IndexOf(value);
		}
        /// <summary>
        /// Inserts a NLWizardBasePage object into the NLWizardPageCollection at the specified index.
        /// </summary>
        public void Insert(int index, NLWizardBasePage value)
		{
			List.Insert(index, value);
            value.OwnerCollection=this;
		}
        /// <summary>
        /// Removes a specific NLWizardBasePage object from the NLWizardPageCollection.
        /// </summary>
        public void Remove(NLWizardBasePage value) 
		{
			value.OwnerCollection=null;
			List.Remove(value);
		}
		/// <summary>
		/// Removes all page items from the collection.
		/// </summary>
        public new void Clear()
		{
			base.Clear();
			if (PParent==null)
				return;
			PParent.Invalidate();
		}
        /// <summary>
        /// Indicates whether a specific NLWizardBasePage object is within the NLWizardPageCollection.
        /// </summary>
        public bool Contains(NLWizardBasePage value)
		{
			return List.Contains(value);
		}
		protected override void OnInsertComplete(int index,object value)
		{
			base.OnInsertComplete (index, value);
			if (PParent!=null) 
			{
				NLWizardBasePage page = value as NLWizardBasePage;
				PParent.UpdateContentBounds(page);
				PParent.Invalidate(true);
			}
		}
		protected override void OnRemoveComplete(int index,object value)
		{
			base.OnRemoveComplete (index, value);
			if (PParent.ActivePage==value) 
			{
				// The removed page was shown: hide it and show the page now at its place.
				((NLWizardBasePage)value).Visible=false;
				if (index<InnerList.Count) 
				{
					PParent.ActivePageIndex=index;
				}
				else 
				{
				    PParent.ActivePageIndex=InnerList.Count-1;
				}
				PParent.Invalidate(true);
			}
		}
    }
}
