using System;
namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents the NLAlert event.
    /// </summary>
    public class NLAlertEventArgs : EventArgs
    {
        /// <summary>
        /// Constructor of class NLAlertEventArgs
        /// </summary>
        public NLAlertEventArgs()
        {

        }
        /// <summary>
        /// Constructor of class NLAlertEventArgs
        /// </summary>
        /// <param name="item"></param>
        public NLAlertEventArgs(NLAlertItem item)
        {
            PItem = item;
        }

        #region "Fields"

        protected NLAlertItem PItem;
        /// <summary>
        /// The related NLAlertItem
        /// </summary>
        public NLAlertItem Item
        {
            get
            {
                return PItem;
            }
        }

        #endregion
    }
}
