using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  /// <summary>
  /// Specifies the types of a MessageBar button.
  /// </summary>
  public enum NLMessageBarButtonTypes
  {
    /// <summary>
    /// The button displays default image and may fire an event.
    /// </summary>
    Standard,
    /// <summary>
    /// The button shows a drop-down menu.
    /// </summary>
    DropDown,
    /// <summary>
    /// The button displays the default image to close the associated NLAlert when clicked.
    /// </summary>
    Close
  }
}
