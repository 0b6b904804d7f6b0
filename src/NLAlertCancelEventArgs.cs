namespace Draterio.Windows.Forms.v1.NavigationLib
{
    /// <summary>
    /// Represents a cancelable event for the NLAlert/NLAlertItem
    /// </summary>
    public class NLAlertCancelEventArgs : NLAlertEventArgs
    {
        /// <summary>
        /// Constructor of class NLAlertCancelEventArgs
        /// </summary>
        /// <param name="item"></param>
        /// <param name="cancel"></param>
        public NLAlertCancelEventArgs(NLAlertItem item, bool cancel)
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
