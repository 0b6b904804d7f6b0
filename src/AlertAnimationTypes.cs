namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Describes the kind of animation to use when working with an NLAlert.
  /// </summary>
  public enum AlertAnimationTypes
  {
    /// <summary>
    /// No animation.
    /// </summary>
    None,
    /// <summary>
    /// Animated from the bottom to the top.
    /// </summary>
    BottomToTop,
    /// <summary>
    /// Animated from the top to the bottom.
    /// </summary>
    TopToBottom,
    /// <summary>
    /// Animated from the left to the right.
    /// </summary>
    LeftToRight,
    /// <summary>
    /// Animated from the right to the left.
    /// </summary>
    RightToLeft,
    /// <summary>
    /// Animated with a fade.
    /// </summary>
    Fade
  }
}
