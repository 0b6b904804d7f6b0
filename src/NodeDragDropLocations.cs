namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Indicates the position of a node in an NLTreeView with relation to the node being dragged and dropped on another node.
  /// </summary>
  public enum NodeDragDropLocations
  {
    /// <summary>
    /// Anywhere within the NLTreeView control's left and top tags.
    /// </summary>
    Control,
    /// <summary>
    /// Before the node relative of the current one.
    /// </summary>
    Before,
    /// <summary>
    /// After the node relative of the current one.
    /// </summary>
    After,
    /// <summary>
    /// Under the node relative of the current one.
    /// </summary>
    Under
  }
}
