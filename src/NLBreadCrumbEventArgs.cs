using System;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents an NLBreadCrumb Event
    /// </summary>
    public class NLBreadCrumbEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of class NLBreadCrumbEventArgs
        /// </summary>
        public NLBreadCrumbEventArgs()
        {

        }
        /// <summary>
        /// Constructor of class NLBreadCrumbEventArgs
        /// </summary>
        /// <param name="item"></param>
        public NLBreadCrumbEventArgs(NLBreadCrumbItem item)
        {
            PItem = item;
        }

        #region "Fields"

        protected NLBreadCrumbItem PItem;
        /// <summary>
        /// The NLBreadCrumbItem
        /// </summary>
        public NLBreadCrumbItem Item
        {
            get
            {
                return PItem;
            }
        }

        #endregion
    }
}
