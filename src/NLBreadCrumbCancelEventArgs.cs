namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a NLBreadCrumbCancel Event
    /// </summary>
    public class NLBreadCrumbCancelEventArgs : NLBreadCrumbEventArgs
    {
        /// <summary>
        /// Constructor of class NLBreadCrumbCancelEventArgs
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cancel"></param>
        public NLBreadCrumbCancelEventArgs(NLBreadCrumbItem item, bool cancel)
        {
            PItem = item;
            PCancel = cancel;
        }

        #region "Fields"

        protected bool PCancel;
        /// <summary>
        /// Indicates if the event should be cancelled.
        /// </summary>
        public bool Cancel
        {
            get
            {
                return PCancel;
            }
            set
            {
                PCancel = value;
            }
        }

        #endregion
    }
}
