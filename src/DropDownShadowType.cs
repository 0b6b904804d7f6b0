/*
 * Internal enum of four drop-down shadow kinds: none, system, path, rectangle.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum DropDownShadowType
  {
    None,
    System,
    Path,
    Rectangle
  }
}
