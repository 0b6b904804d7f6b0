/*
 * The data of NLWizard's cancelable Finishing and Canceling events: the page that is active when the
 * user finishes or cancels, and Cancel, which a handler sets to keep the wizard (and its form) open.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
	public class NLWizardCancelEventArgs : NLWizardEventArgs
	{
		protected bool PCancel;

		public NLWizardCancelEventArgs(NLWizardBasePage page, bool cancel)
			: base(page)
		{
			PCancel = cancel;
		}

		/// <summary>
		/// Set to true to stop the wizard from finishing or cancelling.
		/// </summary>
		public bool Cancel
		{
			get { return PCancel; }
			set { PCancel = value; }
		}
	}
}
