namespace Draterio.Windows.Forms.v1.NavigationLib
{
    using System;

    /// <summary>
    /// Provides data for the click event of an NLAlertButton.
    /// </summary>
    public class NLAlertButtonClickEventArgs : EventArgs
    {
        #region ' Fields '

        /// <summary>
        /// The current NLAlertButton.
        /// </summary>
        protected NLAlertButton PNLAlertButton;

        /// <summary>
        /// The current NLAlertItem.
        /// </summary>
        protected NLAlertItem PNLAlertItem;

        #endregion

        #region ' Constructors / Destructors '

        /// <summary>
        /// Initializes a new instance of the NLAlertButtonClickEventArgs class.
        /// </summary>
        /// <param name="nLAlertButton">The NLAlertButton.</param>
        /// <param name="nLAlertItem">The NLAlertItem.</param>
        public NLAlertButtonClickEventArgs(NLAlertButton nLAlertButton, NLAlertItem nLAlertItem)
        {
            this.PNLAlertButton = nLAlertButton;
            this.PNLAlertItem = nLAlertItem;
        }

        #endregion

        #region ' Properties '

        /// <summary>
        /// Gets the NLAlertButton.
        /// </summary>
        public NLAlertButton NLAlertButton
        {
            get { return this.PNLAlertButton; }
        }

        /// <summary>
        /// Gets the NLAlertItem.
        /// </summary>
        public NLAlertItem NLAlertItem
        {
            get { return this.PNLAlertItem; }
        }

        #endregion
    }
}
