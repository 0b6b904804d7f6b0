namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies the orientation for the StepNavigator.
  /// </summary>
  public enum StepNavigatorOrientations
  {
    /// <summary>
    /// Step items are displayed side by side.
    /// </summary>
    Horizontal,
    /// <summary>
    /// Step items are displayed vertically, one below the other.
    /// </summary>
    Vertical
  }
}
