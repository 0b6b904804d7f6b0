namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies NLTreeView plus and minus button appearance depending on Plus, Minus, Expanded and Collapsed node. 
  /// </summary>
  public enum PlusMinusSystemVisualStyles
  {
    /// <summary>
    /// Shows a default image for all the buttons.
    /// </summary>
    Default,
    /// <summary>
    /// Shows an image that is similar to those in Vista's tree views.
    /// </summary>
    Vista
  }
}
