namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Used for enabling or disabling highlighting nodes of a tree view.
  /// </summary>
  public enum NLTreeViewNodeHighlightTypes
  {
    /// <summary>
    /// Use the default processing in which only content is highlighted.
    /// </summary>
    Content,
    /// <summary>
    /// The image area is also highlighted.
    /// </summary>
    FullContent,
    /// <summary>
    /// The entire row will be highlighted.
    /// </summary>
    FullRow
  }
}
