using System.Windows.Forms;

namespace Draterio.Windows.Forms.v1.NavigationLib
{
  #region Helpers

  /// <summary>
  /// Represents the method that will handle the Alert button click event.
  /// </summary>
  /// <param name="sender">An NLAlert.</param>
  /// <param name="e">A NLAlertButtonClickEventArgs that contains the event data.</param>
  public delegate void NLAlertButtonEventHandler(object sender, NLAlertButtonClickEventArgs e);

  #endregion

  /// <summary>
  /// Specifies the types of an NLAlert button.
  /// </summary>
  public enum NLAlertButtonTypes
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
