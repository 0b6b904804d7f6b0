/*
 * Internal enum: drop-down animation on opening, closing, both or never.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum DropDownAnimationType
  {
    None,
    OnOpening,
    OnClosing,
    OnOpeningAndClosing
  }
}
