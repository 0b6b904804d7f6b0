/*
 * Internal enum of four item paint states, separating full from partial hover.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum ItemPaintTypes
  {
    Normal,
    Clicked,
    FullHovered,
    PartiallyHovered
  }
}
