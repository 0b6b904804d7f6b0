namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies the type of a NLWizard page change.
  /// </summary>
  public enum WizardPageChangeTypes
  {
    /// <summary>
    /// An unknown page change.
    /// </summary>
    Unknown,
    /// <summary>
    /// A change to step back to a previous page.
    /// </summary>
    Previous,
    /// <summary>
    /// A change to step forward to a next page.
    /// </summary>
    Next
  }
}
