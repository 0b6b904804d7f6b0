namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Describes the border geometry of an NLAlert.
  /// </summary>
  public enum GeometryTypes
  {
    /// <summary>
    /// Use an elliptical geometry for an NLAlert.
    /// </summary>
    Ellipse,
    /// <summary>
    /// Use a square geometry (with slightly rounded corners) for an NLAlert.
    /// </summary>
    Rectangle
  }
}
