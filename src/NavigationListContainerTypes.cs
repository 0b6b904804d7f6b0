namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Defines the possible type of the NavigationList container.
  /// </summary>
  public enum NavigationListContainerTypes
  {
    /// <summary>
    /// The containter should contain items.
    /// </summary>
    ItemList,
    /// <summary>
    /// The container should contain its own ClientArea as a host for controls.
    /// </summary>
    Container
  }
}
