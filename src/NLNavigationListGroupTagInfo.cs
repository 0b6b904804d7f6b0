using System;
using System.Drawing.Design;


namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Define object that implements the NavigationListGroup TagInfo property. 
    /// </summary>
    public class NLNavigationListGroupTagInfo
    {
        /// <summary>
        /// The current navigation list.
        /// </summary>
        protected NLNavigationList PListBar;

        /// <summary>
        /// The current owner group.
        /// </summary>
        protected NLNavigationListGroup POwnerGroup;

        /// <summary>
        /// Creates new NavigationListGroupTabInfo.
        /// </summary>
        /// <param name="listBar">A Navigation list that contains this group.</param>
        /// <param name="ownerGroup">A group that contains this info.</param>
        public NLNavigationListGroupTagInfo(NLNavigationList listBar, NLNavigationListGroup ownerGroup)
        {
            PListBar = listBar;
            POwnerGroup = ownerGroup;
        }

        /// <summary>
        /// Gets or sets the listbar that contains this entry.
        /// </summary>
        internal NLNavigationList ListBar
        {
            get
            {
                return PListBar;
            }
            set
            {
                PListBar = value;
            }
        }

        /// <summary>
        /// Gets or sets (internal) OwnerGroup of this info.
        /// </summary>
        internal NLNavigationListGroup OwnerGroup
        {
            get
            {
                return POwnerGroup;
            }
            set
            {
                POwnerGroup = value;
            }
        }

        /// <summary>
        /// Gets the index of this info. This push info object serves as a custom tag and the NavigationListGroup "TagInfo" property.
        /// </summary>
        internal int Index
        {
            get
            {
                int myIndex = -1;
                {
                    if (PListBar != null && POwnerGroup != null)
                    {
                        if (PListBar.Groups != null)
                        {
                            myIndex = PListBar.Groups.IndexOf(POwnerGroup);
                        }
                    }
                }
                return myIndex;
            }
        }
    }


}
