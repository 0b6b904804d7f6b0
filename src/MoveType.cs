/*
 * Internal enum with two move directions: up and down.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum MoveType
  {
    MoveUp, MoveDown
  }
}
