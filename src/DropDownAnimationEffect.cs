/*
 * Internal enum of six drop-down animation effects, from none to fade.
 */
namespace Draterio.Windows.Forms.v1.NavigationLib
{
  internal enum DropDownAnimationEffect
  {
    None,
    BottomToTop,
    TopToBottom,
    LeftToRight,
    RightToLeft,
    Fade
  }
}
