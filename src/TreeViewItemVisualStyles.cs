namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies the visual appearance of the NLTreeView according to node-related items.
  /// </summary>
  public enum TreeViewItemVisualStyles
  {
    /// <summary>
    /// Use the visual appearance specific for NavigationLib.
    /// </summary>
    Custom,
    /// <summary>
    /// Use the default visual appearance specific for the operating system.
    /// </summary>
    System
  }
}
