/*
 * Internal enum with three collapse-button paint states: normal, selected and mouse-over.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum CollapseButtonPaintType
  {
    Normal,
    Selected,
    MouseOver
  }
}
