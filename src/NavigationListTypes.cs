namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Defines possible type of a NavigationList.
  /// </summary>
  public enum NavigationListTypes
  {
    /// <summary>
    /// The navigator type.
    /// </summary>
    Navigator,
    /// <summary>
    /// The listbar type.
    /// </summary>
    ListBar,
    /// <summary>
    /// The navigationbar type.
    /// </summary>
    NavigationBar,
    /// <summary>
    /// The explorerbar type.
    /// </summary>
    ExplorerBar
  }
}
