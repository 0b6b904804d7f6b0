/*
 * Internal enum of three hidden-arrow paint states: normal, clicked, hovered.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum HiddenArrowsPaintTypes
  {
    Normal,
    Clicked,
    Hovered
  }
}
