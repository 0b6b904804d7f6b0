namespace Draterio.Windows.Forms.v1.NavigationLib {
    /// <summary>
	/// Represents a wizard introduction page.
	/// </summary>
	public class NLWizardIntroductionPage : NLWizardSpecialPage {
		/// <summary>
		/// <para>Initializes a new instance of the Draterio.Windows.Forms.NavigationLib.NLWizardIntroductionPage class.
		/// This constructor is parameterless.</para>
		/// </summary>
		public NLWizardIntroductionPage() {
		}
	}

}
