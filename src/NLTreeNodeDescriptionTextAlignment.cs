namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies options for alignment of the NLTreeNode Description text in a tree view.
  /// </summary>
  public enum NLTreeNodeDescriptionTextAlignment
  {
    /// <summary>
    /// The text is aligned to the right of the node. There is no padding.
    /// </summary>
    After,
    /// <summary>
    /// The text is aligned below the node. There is no padding.
    /// </summary>
    Below
  }
}
