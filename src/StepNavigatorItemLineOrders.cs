namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Used to define the order in which lines are drawn to connect step items.
  /// </summary>
  public enum StepNavigatorItemLineOrders
  {
    /// <summary>
    /// Lines are drawn from the end of the items.
    /// </summary>
    Before,
    /// <summary>
    /// Lines are drawn from the start of the items.
    /// </summary>
    After,
    /// <summary>
    /// Lines are drawn in a cross-like fashion and starting before each item.
    /// </summary>
    CrossStartingBefore,
    /// <summary>
    /// Lines are drawn in a cross-like fashion and starting after each item.
    /// </summary>
    CrossStartingAfter
  }
}
