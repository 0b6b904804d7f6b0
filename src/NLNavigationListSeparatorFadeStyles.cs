namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Describes a navigation list separator fade direction.
  /// </summary>
  public enum NLNavigationListSeparatorFadeStyles
  {
    /// <summary>
    /// Fading direction is none.
    /// </summary>
    None,
    /// <summary>
    /// Fading direction is forward.
    /// </summary>
    ForwardSide,
    /// <summary>
    /// Fading direction is backward.
    /// </summary>
    BackwardSide,
    /// <summary>
    /// Fading direction is from the center.
    /// </summary>
    Center
  } 
}
